/*
 * Lets the user edit the groups ("massifs") of an NMR spectrum: how many there are, the H count
 * and delta of each, and a symmetric table of couplings J. revenir loads the SpectreRMN given to
 * the constructor. It builds the grid with miseAJourNbMassif and fills it with affiche, while a
 * change of count rebuilds the grid through afficheRaz with default values instead. The
 * text-change handlers unlock the radio buttons: rb2 (change delta and J only) stays available
 * only while fatalChange is false, and rb3 (change everything) is always available. OK parses the
 * table through collect into NbH, Delta and Couplage and sets Action, which the caller reads once
 * DialogResult is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Spectrosopie;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogEditeurSpectreRMN.xaml
    /// </summary>
    public partial class DlogEditeurSpectreRMN : Window
    {
        public enum ACTION { aucune, changeDeltaJ, changeTout};
        /// <summary>
        /// Set only by btnOK_Click, so it keeps its default (aucune) until OK is pressed.
        /// </summary>
        public ACTION Action { get; private set; }
        /// <summary>
        /// Source spectrum: revenir reads its group count, and affiche reads its groups and its
        /// coupling table.
        /// </summary>
        SpectreRMN spectre;
        TextBox[] textBoxNbH;
        TextBox[] textBoxDelta;
        /// <summary>
        /// Rebuilt with nbMassif × nbMassif cells on each fill; diagonal cells are never created
        /// and stay null.
        /// </summary>
        TextBox[,] textBoxJ;
        /// <summary>
        /// Table size used by every array and grid loop; textBoxNbMassif_TextChanged may set it to
        /// any parsed positive integer.
        /// </summary>
        int nbMassif;     // les dimensions utilisées dans la table
        /// <summary>
        /// Set by any NbH or count edit and cleared only at the end of revenir; while it is set,
        /// delta and J edits no longer re-enable rb2.
        /// </summary>
        bool fatalChange; // le nombre de massifs, et donc le nb de lignes de la table change entre deux ouvertures de la boite
        /// <summary>
        /// Decides whether rb1 is usable and whether the edit handlers touch the radio buttons at
        /// all.
        /// </summary>
        bool withMolAuDepart;

        #region Proprietes
        public int NbMassif
        {
            get { return nbMassif; }
        }

        /// <summary>
        /// NbH, Delta and Couplage are filled only by collect, that is only after OK with rb2 or
        /// rb3. Couplage is symmetric with a zero diagonal.
        /// </summary>
        public int[] NbH { get; private set; }
        public double[] Delta { get; private set; }
        public double[,] Couplage { get; private set; }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Does not call revenir, so the grid stays empty and the text box arrays stay unset.
        /// </summary>
        public DlogEditeurSpectreRMN()
        {
            InitializeComponent();
            spectre = new SpectreRMN();
        }

        /// <summary>
        /// revenir then copies sp into the table and sets the initial radio-button state.
        /// </summary>
        public DlogEditeurSpectreRMN(SpectreRMN sp, bool withMol)
        {
            InitializeComponent();
            spectre = new SpectreRMN();
            spectre = sp;
            withMolAuDepart = withMol;
            revenir();
        }
        #endregion

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // With rb1 checked (or no radio checked), ok stays false and Action stays aucune, so
            // the dialog returns false.
            bool ok = false;
            Action = ACTION.aucune;
            if (rb2.IsChecked.Value)
            {
                // If parsing fails, collect shows a message and DialogResult still becomes false.
                ok = collect();
                Action = ACTION.changeDeltaJ;
            }
            else if (rb3.IsChecked.Value)
            {
                ok = collect();
                Action = ACTION.changeTout;
            }
            DialogResult = ok;
        }

        /// <summary>
        /// Maps 1 to "A" up to 26 to "Z"; for example 3 gives index 2 and so "C". Any other value,
        /// such as group 27, gives "-".
        /// </summary>
        private string numberToLetter(int indice)
        {
            string s = "-";
            indice--;
            switch(indice)
            {
                case 0: s = "A"; break;
                case 1: s = "B"; break;
                case 2: s = "C"; break;
                case 3: s = "D"; break;
                case 4: s = "E"; break;
                case 5: s = "F"; break;
                case 6: s = "G"; break;
                case 7: s = "H"; break;
                case 8: s = "I"; break;
                case 9: s = "J"; break;
                case 10: s = "K"; break;
                case 11: s = "L"; break;
                case 12: s = "M"; break;
                case 13: s = "N"; break;
                case 14: s = "O"; break;
                case 15: s = "P"; break;
                case 16: s = "Q"; break;
                case 17: s = "R"; break;
                case 18: s = "S"; break;
                case 19: s = "T"; break;
                case 20: s = "U"; break;
                case 21: s = "V"; break;
                case 22: s = "W"; break;
                case 23: s = "X"; break;
                case 24: s = "Y"; break;
                case 25: s = "Z"; break;
           }
            return s;
        }

        private void revenir()
        {
            // rb1 is offered only when a molecule came with the spectrum; rb2 and rb3 stay locked
            // until the first edit.
            rb1.IsChecked = withMolAuDepart;
            rb3.IsChecked = !withMolAuDepart;
            rb1.IsEnabled = withMolAuDepart;
            rb2.IsEnabled = false;
            rb3.IsEnabled = false;
            btnRevenir.IsEnabled = false;
            // A null or empty spectrum still yields one row; a spectrum with 4 groups yields
            // nbMassif 4.
            nbMassif = (spectre==null) ? 1 : spectre.SimulatedSpectrum.Count;
            if (nbMassif == 0) nbMassif = 1;

            miseAJourNbMassif();
            affiche();
            // Cleared last, after the table is rebuilt, so the reloaded table starts with rb2
            // allowed again.
            fatalChange = false;
        }

        /// <summary>
        /// Lays out 2 + n rows (title row 0, column headings in row 1, one row per group) and 3 + n
        /// columns (group letter, Nb H, Delta, one coupling column per group). For example, n = 3
        /// gives 5 rows and 6 columns.
        /// </summary>
        private void miseAJourNbMassif()
        {
            // Writing the count back can raise textBoxNbMassif_TextChanged.
            textBoxNbMassif.Text = nbMassif.ToString();

            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            // Removing the children also drops the previous text boxes, so affiche or afficheRaz
            // must run afterwards to refill the cells.
            grid.Children.Clear();

            for (int i = 0; i < 2 + nbMassif; i++)
            {
                RowDefinition row = new RowDefinition();
                row.Height = GridLength.Auto;
                grid.RowDefinitions.Add(row);
            }

            for (int i = 0; i < 3 + nbMassif; i++)
            {
                ColumnDefinition column = new ColumnDefinition();
                column.Width = GridLength.Auto;
                grid.ColumnDefinitions.Add(column);
            }

            // Ligne 0 haute
            Border borderY = new Border();
            borderY.BorderBrush = new SolidColorBrush(Colors.DarkOliveGreen);
            borderY.BorderThickness = new Thickness(1);
            Grid.SetColumn(borderY, 3);
            Grid.SetRow(borderY, 0);
            // The title spans exactly the n coupling columns, starting at column 3.
            Grid.SetColumnSpan(borderY, nbMassif);
            grid.Children.Add(borderY);

            // matrice des couplages
            for (int y = 1; y < 2 + nbMassif; y++)
            {
                for (int x = 0; x < 3 + nbMassif; x++)
                {
                    Border border = new Border();
                    border.BorderBrush = new SolidColorBrush(Colors.DarkOliveGreen);
                    border.BorderThickness = new Thickness(1);
                    Grid.SetColumn(border, x);
                    Grid.SetRow(border, y);
                    grid.Children.Add(border);
                }
            }

            Label labelH = new Label();
            labelH.HorizontalContentAlignment = HorizontalAlignment.Center;
            labelH.VerticalContentAlignment = VerticalAlignment.Center;
            labelH.Content = "Couplage avec protons de type";
            labelH.Margin = new Thickness(1);
            Grid.SetColumn(labelH, 3);
            Grid.SetRow(labelH, 0);
            Grid.SetColumnSpan(labelH, nbMassif);
            grid.Children.Add(labelH);

            Label labelAni = new Label();
            labelAni.HorizontalContentAlignment = HorizontalAlignment.Center;
            labelAni.VerticalContentAlignment = VerticalAlignment.Center;
            labelAni.Content =  "Type de protons";
            labelAni.Margin = new Thickness(1);
            Grid.SetColumn(labelAni, 0);
            Grid.SetRow(labelAni, 1);
            grid.Children.Add(labelAni);

            Label labelNbH = new Label();
            labelNbH.HorizontalContentAlignment = HorizontalAlignment.Center;
            labelNbH.VerticalContentAlignment = VerticalAlignment.Center;
            labelNbH.Content = "Nb H";
            labelNbH.Margin = new Thickness(1);
            Grid.SetColumn(labelNbH, 1);
            Grid.SetRow(labelNbH, 1);
            grid.Children.Add(labelNbH);

            Label labelNbDelta = new Label();
            labelNbDelta.HorizontalContentAlignment = HorizontalAlignment.Center;
            labelNbDelta.VerticalContentAlignment = VerticalAlignment.Center;
            labelNbDelta.Content = "Delta";
            labelNbDelta.Margin = new Thickness(1);
            Grid.SetColumn(labelNbDelta, 2);
            Grid.SetRow(labelNbDelta, 1);
            grid.Children.Add(labelNbDelta);

            for (int i = 0; i < nbMassif; i++)
            {
                Label label = new Label();
                label.HorizontalContentAlignment = HorizontalAlignment.Center;
                label.VerticalContentAlignment = VerticalAlignment.Center;
                // Group letters head the coupling columns here and the rows in column 0 below, so
                // cell (row i, column j) is the coupling between groups i and j.
                label.Content = numberToLetter(i + 1);
                label.Margin = new Thickness(1);
                Grid.SetColumn(label, 3 + i);
                Grid.SetRow(label, 1);
                grid.Children.Add(label);
            }

            for (int i = 0; i < nbMassif; i++)
            {
                Label label = new Label();
                label.HorizontalContentAlignment = HorizontalAlignment.Center;
                label.VerticalContentAlignment = VerticalAlignment.Center;
                label.Content = numberToLetter(i + 1);
                label.Margin = new Thickness(1);
                Grid.SetColumn(label, 0);
                Grid.SetRow(label, 2 + i);
                grid.Children.Add(label);
            }
        }

        /// <summary>
        /// Fills the table from the spectrum. Each NbH and delta box carries its row index in Tag,
        /// and each J box carries Point(i, j), which the handlers use.
        /// </summary>
        private void affiche()
        {
            textBoxNbH = new TextBox[nbMassif];
            textBoxDelta = new TextBox[nbMassif];
            textBoxJ = new TextBox[nbMassif, nbMassif];

            // After revenir, nb equals nbMassif; an index past the spectrum's groups falls back to
            // a new Massif.
            int nb = (spectre == null || spectre.SimulatedSpectrum.Count == 0) ? 1 : spectre.SimulatedSpectrum.Count;
            for (int i = 0; i < nb; i++)
            {
                Massif massif = (spectre == null || i >= spectre.SimulatedSpectrum.Count) ? new Massif() : spectre.SimulatedSpectrum[i];

                textBoxNbH[i] = new TextBox();
                textBoxNbH[i].IsEnabled = true;
                textBoxNbH[i].HorizontalContentAlignment = HorizontalAlignment.Center;
                textBoxNbH[i].VerticalContentAlignment = VerticalAlignment.Center;
                textBoxNbH[i].Text = massif.NbH.ToString("0");
                textBoxNbH[i].Margin = new Thickness(1);
                textBoxNbH[i].Tag = i;
                // The handler is attached after Text is set, so loading the values does not fire
                // it or unlock the radio buttons.
                textBoxNbH[i].TextChanged += new TextChangedEventHandler(DlogNbH_TextChanged);
                Grid.SetColumn(textBoxNbH[i], 1);
                Grid.SetRow(textBoxNbH[i], 2 + i);
                grid.Children.Add(textBoxNbH[i]);

                textBoxDelta[i] = new TextBox();
                textBoxDelta[i].IsEnabled = true;
                textBoxDelta[i].HorizontalContentAlignment = HorizontalAlignment.Center;
                textBoxDelta[i].VerticalContentAlignment = VerticalAlignment.Center;
                textBoxDelta[i].Text = massif.Delta.ToString("0.0");
                textBoxDelta[i].Margin = new Thickness(1);
                textBoxDelta[i].Tag = i;
                textBoxDelta[i].TextChanged += new TextChangedEventHandler(DlogDelta_TextChanged);
                Grid.SetColumn(textBoxDelta[i], 2);
                Grid.SetRow(textBoxDelta[i], 2 + i);
                grid.Children.Add(textBoxDelta[i]);

                for (int j = 0; j < nbMassif; j++)
                {
                    if (i != j)
                    {
                        textBoxJ[i, j] = new TextBox();
                        // Only the lower triangle (j < i) is editable; each upper cell is kept as
                        // a copy by DlogTable_TextChanged.
                        textBoxJ[i, j].IsEnabled = (j<i);
                        textBoxJ[i, j].HorizontalContentAlignment = HorizontalAlignment.Center;
                        textBoxJ[i, j].VerticalContentAlignment = VerticalAlignment.Center;
                        textBoxJ[i, j].Text = spectre.SimulatedSpectrum.Couplages[i,j].J.ToString("0.0");
                        textBoxJ[i, j].Margin = new Thickness(1);
                        // X holds the row i and Y holds the column j; DlogTable_TextChanged uses
                        // this pair to find the mirror cell.
                        textBoxJ[i, j].Tag = new Point(i, j);
                        textBoxJ[i, j].TextChanged += new TextChangedEventHandler(DlogTable_TextChanged);
                        Grid.SetColumn(textBoxJ[i, j], 3 + j);
                        Grid.SetRow(textBoxJ[i, j], 2 + i);
                        grid.Children.Add(textBoxJ[i, j]);
                    }
                }
            }
            
        }


        /// <summary>
        /// Reads only the editable lower triangle and copies each value to its mirror, with the
        /// diagonal forced to 0. Parsing uses the current culture. Any unparsable or empty cell
        /// shows a message and returns false, leaving the arrays partly filled.
        /// </summary>
        private bool collect()
        {
            bool ok = true;
            NbH = new int[nbMassif];
            Delta = new double[nbMassif];
            Couplage = new double[nbMassif, nbMassif];
            try
            {
                for (int i = 0; i < nbMassif; i++)
                {
                    NbH[i] = int.Parse(textBoxNbH[i].Text);
                    Delta[i] = double.Parse(textBoxDelta[i].Text);
                    Couplage[i, i] = 0.0;
                    for (int j = 0; j < i; j++)
                    {
                        Couplage[i, j] = double.Parse(textBoxJ[i, j].Text);
                        Couplage[j, i] = Couplage[i, j];
                    }
                }
            }
            catch
            {
                MessageBox.Show("Interprétation des données impossible");
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Same layout as affiche, but it ignores the spectrum: NbH "1", delta "1,0" and every J
        /// "0,0". Any earlier entries are lost.
        /// </summary>
        private void afficheRaz()
        {
            textBoxNbH = new TextBox[nbMassif];
            textBoxDelta = new TextBox[nbMassif];
            textBoxJ = new TextBox[nbMassif, nbMassif];

            for (int i = 0; i < nbMassif; i++)
            {
                textBoxNbH[i] = new TextBox();
                textBoxNbH[i].IsEnabled = true;
                textBoxNbH[i].HorizontalContentAlignment = HorizontalAlignment.Center;
                textBoxNbH[i].VerticalContentAlignment = VerticalAlignment.Center;
                textBoxNbH[i].Text = "1";
                textBoxNbH[i].Margin = new Thickness(1);
                textBoxNbH[i].Tag = i;
                textBoxNbH[i].TextChanged += new TextChangedEventHandler(DlogNbH_TextChanged);
                Grid.SetColumn(textBoxNbH[i], 1);
                Grid.SetRow(textBoxNbH[i], 2 + i);
                grid.Children.Add(textBoxNbH[i]);

                textBoxDelta[i] = new TextBox();
                textBoxDelta[i].IsEnabled = true;
                textBoxDelta[i].HorizontalContentAlignment = HorizontalAlignment.Center;
                textBoxDelta[i].VerticalContentAlignment = VerticalAlignment.Center;
                textBoxDelta[i].Text = "1,0";
                textBoxDelta[i].Margin = new Thickness(1);
                textBoxDelta[i].Tag = i;
                textBoxDelta[i].TextChanged += new TextChangedEventHandler(DlogDelta_TextChanged);
                Grid.SetColumn(textBoxDelta[i], 2);
                Grid.SetRow(textBoxDelta[i], 2 + i);
                grid.Children.Add(textBoxDelta[i]);

                for (int j = 0; j < nbMassif; j++)
                {
                    if (i != j)
                    {
                        textBoxJ[i, j] = new TextBox();
                        textBoxJ[i, j].IsEnabled = (j < i);
                        textBoxJ[i, j].HorizontalContentAlignment = HorizontalAlignment.Center;
                        textBoxJ[i, j].VerticalContentAlignment = VerticalAlignment.Center;
                        textBoxJ[i, j].Text = "0,0";
                        textBoxJ[i, j].Margin = new Thickness(1);
                        textBoxJ[i, j].Tag = new Point(i, j);
                        textBoxJ[i, j].TextChanged += new TextChangedEventHandler(DlogTable_TextChanged);
                        Grid.SetColumn(textBoxJ[i, j], 3 + j);
                        Grid.SetRow(textBoxJ[i, j], 2 + i);
                        grid.Children.Add(textBoxJ[i, j]);
                    }
                }
            }
            
        }


        private void DlogTable_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (withMolAuDepart)
            {
                // A coupling edit re-allows rb2 only if no NbH or count change has happened since
                // the last revenir.
                if (fatalChange == false) rb2.IsEnabled = true;
                rb3.IsEnabled = true;
            }
            btnRevenir.IsEnabled = true;

            //sync avec l'autre case
            TextBox textBox = sender as TextBox;
            Point p = (Point)textBox.Tag;

            // Writes to [Y, X], the transposed cell; for example, editing [2,0] (Tag (2,0)) copies
            // its text into [0,2].
            textBoxJ[(int)p.Y, (int)p.X].Text = textBox.Text;
        }

        /// <summary>
        /// Changing an H count invalidates the "delta and J only" choice: a checked rb2 switches to
        /// rb3, and rb2 stays locked until revenir.
        /// </summary>
        private void DlogNbH_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (withMolAuDepart)
            {
                if (rb2.IsChecked.Value) { rb2.IsChecked = false; rb3.IsChecked = true; }
                rb2.IsEnabled = false;
                rb3.IsEnabled = true;
            }
            fatalChange = true;
            btnRevenir.IsEnabled = true;
        }

        /// <summary>
        /// Same unlocking as a coupling edit, without any mirroring.
        /// </summary>
        private void DlogDelta_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (withMolAuDepart)
            {
                if (fatalChange == false) rb2.IsEnabled = true;
                rb3.IsEnabled = true;
            }
            btnRevenir.IsEnabled = true;
        }

        /// <summary>
        /// Any positive integer is accepted; other text is reverted to the last valid count, and
        /// setting that text raises this handler again.
        /// </summary>
        private void textBoxNbMassif_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Non-numeric text throws and is reverted in the catch; "0" or a negative count is
                // reverted directly, so nbMassif stays at least 1.
                int nb = int.Parse(textBoxNbMassif.Text);
                if (nb < 1) { textBoxNbMassif.Text = nbMassif.ToString(); return; }
                nbMassif = nb;
                if (withMolAuDepart)
                {
                    if (rb2.IsChecked.Value) { rb2.IsChecked = false; rb3.IsChecked = true; }
                    rb2.IsEnabled = false;
                    rb3.IsEnabled = true;
                }
                fatalChange = true;
                btnRevenir.IsEnabled = true;
                // Rebuilds the grid for the new count and refills it with defaults, discarding all
                // typed values.
                miseAJourNbMassif();
                afficheRaz();
            }
            catch
            {
                textBoxNbMassif.Text = nbMassif.ToString();
            }
            
        }

        private void btnRevenir_Click(object sender, RoutedEventArgs e)
        {
            // Reloads everything from the original spectrum and resets fatalChange.
            revenir();
        }

        private void CheckedRadioAction(object sender, RoutedEventArgs e)
        {
            // Shared by the radio buttons: rb1 makes OK a plain "Fermer" with cancel disabled, and
            // any other sender makes it "Valider".
            String name = (sender as RadioButton).Name;
            if (name == "rb1")
            {
                btnOK.Content = "Fermer";
                btnAnnuler.IsEnabled = false;
            }
            else
            {
                btnOK.Content = "Valider";
                btnAnnuler.IsEnabled = true;
            }
        }
    }
}
