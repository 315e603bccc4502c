/*
 * Shows a grid of text cells that other code drives through MvvmLight messages carrying the same
 * Identifier. ADTableInfo messages resize the backing DataTable, set its headers or its minimum
 * column width, and internal ADCelluleInfo messages write single cells. Edits that parse as
 * numbers go back out as user ADCelluleInfo messages. The bloc flag, raised around every change
 * made by the program, keeps those changes from being sent back.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace Composants
{
    /// <summary>Message de mise en forme d'une table : la grandeur visée (ADTABLE_TARGET) et sa valeur</summary>
    public class ADTableInfo
    {
        public string Identifier { get; set; }
        public ADTABLE_TARGET Target { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// Table de saisie pilotée par messages : les ADTableInfo de même Identifier fixent ses
    /// dimensions et ses en-têtes, les ADCelluleInfo internes remplissent ses cellules. Chaque
    /// saisie numérique de l'utilisateur repart en ADCelluleInfo de source user.
    /// </summary>
    public class ADTable : DataGrid
    {
        /// <summary>
        /// Every column is typed string, and the grid shows the table through its DefaultView.
        /// </summary>
        private DataTable table;
        private StringCollection rowHeaders;
        // vrai pendant un remplissage par le programme : rien n'est renvoyé
        private bool bloc;

        public string Identifier { get; set; }

        public ADTable()
        {
            table = new DataTable();
            rowHeaders = new StringCollection();
            AutoGenerateColumns = true;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            CanUserSortColumns = false;
            ItemsSource = table.DefaultView;

            // ColumnChanged fires for edits by the program and by the user, so celluleModifiee
            // relies on bloc to tell them apart.
            table.ColumnChanged += celluleModifiee;
            LoadingRow += (s, e) =>
            {
                int i = e.Row.GetIndex();
                // Rows beyond the end of rowHeaders get an empty header.
                e.Row.Header = (i >= 0 && i < rowHeaders.Count) ? rowHeaders[i] : "";
            };
            AutoGeneratingColumn += (s, e) =>
            {
                // Columns are named "C0", "C1" and so on, so the visible header comes from the
                // Caption set by ColHeaders.
                e.Column.Header = table.Columns[e.PropertyName].Caption;
            };

            Messenger.Default.Register<GenericMessage<ADTableInfo>>(this, traiteTable);
            Messenger.Default.Register<GenericMessage<ADCelluleInfo>>(this, traiteCellule);
        }

        private void traiteTable(GenericMessage<ADTableInfo> parametre)
        {
            if (parametre.Content.Identifier != Identifier)
                return;
            object value = parametre.Content.Value;
            // Set for the whole switch, so no change made while a message is handled is sent back
            // as a user edit.
            bloc = true;
            switch (parametre.Content.Target)
            {
                case ADTABLE_TARGET.NbCol:
                    // With 5 columns and nbCol 3, C4 and then C3 are removed. With 1 column, C1
                    // and C2 are added, because each new name comes from the current count.
                    int nbCol = Convert.ToInt32(value);
                    while (table.Columns.Count > nbCol)
                        table.Columns.RemoveAt(table.Columns.Count - 1);
                    while (table.Columns.Count < nbCol)
                        table.Columns.Add("C" + table.Columns.Count, typeof(string));
                    rebind();
                    break;
                case ADTABLE_TARGET.NbRow:
                    int nbRow = Convert.ToInt32(value);
                    while (table.Rows.Count > nbRow)
                        table.Rows.RemoveAt(table.Rows.Count - 1);
                    while (table.Rows.Count < nbRow)
                        table.Rows.Add(table.NewRow());
                    rebind();
                    break;
                case ADTABLE_TARGET.ColHeaders:
                    StringCollection colHeaders = (StringCollection)value;
                    // Extra headers are ignored, and columns without a header keep their old
                    // caption.
                    for (int i = 0; i < table.Columns.Count && i < colHeaders.Count; i++)
                        table.Columns[i].Caption = colHeaders[i];
                    rebind();
                    break;
                case ADTABLE_TARGET.RowHeaders:
                    rowHeaders = (StringCollection)value;
                    rebind();
                    break;
                case ADTABLE_TARGET.MinColWidth:
                    // This is a grid property, so no rebind is needed.
                    MinColumnWidth = Convert.ToDouble(value);
                    break;
            }
            bloc = false;
        }

        private void traiteCellule(GenericMessage<ADCelluleInfo> parametre)
        {
            ADCelluleInfo info = parametre.Content;
            // les saisies renvoyées par une table ne reviennent pas dans les tables
            if (info.Source != ADCelluleSource.interne || info.Identifier != Identifier)
                return;
            // Positions outside the current table are dropped without any notice.
            if (info.Row < 0 || info.Row >= table.Rows.Count || info.Col < 0 || info.Col >= table.Columns.Count)
                return;
            bloc = true;
            // The value is stored as text in the current culture, because every column is a string
            // column.
            table.Rows[info.Row][info.Col] = Convert.ToString(info.Value, CultureInfo.CurrentCulture);
            bloc = false;
        }

        private void celluleModifiee(object sender, DataColumnChangeEventArgs e)
        {
            if (bloc)
                return;
            double valeur;
            // Dots become commas, so "3.5" is read as "3,5". A culture that uses the comma as its
            // decimal separator then gives 3.5.
            string texte = Convert.ToString(e.ProposedValue).Replace(".", ",");
            // A value that does not parse stays in the cell, but no message is sent.
            if (!double.TryParse(texte, NumberStyles.Float, CultureInfo.CurrentCulture, out valeur))
                return;
            Messenger.Default.Send(new GenericMessage<ADCelluleInfo>(new ADCelluleInfo()
            {
                Identifier = Identifier,
                Source = ADCelluleSource.user,
                Row = table.Rows.IndexOf(e.Row),
                Col = e.Column.Ordinal,
                Value = valeur
            }));
        }

        private void rebind()
        {
            // Clearing ItemsSource first makes the grid regenerate its columns and rows, which
            // picks up new captions and row headers.
            ItemsSource = null;
            ItemsSource = table.DefaultView;
        }
    }
}
