/*
 * Fills the dialog's result table from a titration (Dosage). Each result title becomes a double
 * column, and each row of the 2D result array becomes a row. With no dosage, it builds a sample
 * table instead.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Specialized;
using System.Data;
using System.Windows;

namespace ChimPackPro
{
    public class DlogResultatsDosageViewModel : DlogBaseViewModel
    {
        public DlogResultatsDosageViewModel()
        {
        }

        private bool ouvrirApplication = false;

        public bool OuvrirApplication
        {
            get { return ouvrirApplication; }
            set
            {
                ouvrirApplication = value;
                RaisePropertyChanged("OuvrirApplication");
            }

        }

        public ChimSol.Dosage Dosage { get; set; }

        public void Initialise(ChimSol.Dosage dos)
        {
            Dosage = dos;
            this.SourceTable = new DataTable();
            // The sample table has 10 rows, with Volume from 1 to 10 and pH = ln(Volume) rounded
            // to 3 places. For example, Volume 10 gives pH 2.303 and Volume 1 gives pH 0.
            if (Dosage == null)
            {
                this.SourceTable.Columns.Add(new DataColumn("Volume", typeof(double)));
                this.SourceTable.Columns.Add(new DataColumn("pH", typeof(double)));
                for (int i = 1; i <= 10; i++)
                {
                    DataRow row = this.SourceTable.NewRow();
                    SourceTable.Rows.Add(row);
                    row["Volume"] = i;
                    row["pH"] = Math.Round(Math.Log(i), 3);
                }
                return;
            }
            StringCollection titres;
            double[,] resultats;
            Dosage.AfficheResultats(out titres, out resultats);
            foreach (string titre in titres)
            {
                DataColumn dataColumn = new DataColumn(titre, typeof(double));
                this.SourceTable.Columns.Add(dataColumn);
            }
            // Length counts every element of the 2D array, so 30 values under 3 titles give 10
            // rows. titres must hold at least one title, because the row count is divided by it.
            Int32 longueur = resultats.Length;
            int colonnes = titres.Count;
            Int32 lignes = longueur / colonnes;  // calcul du nber de concentrations
            for (int i = 0; i < lignes; i++)
            {
                DataRow row = this.SourceTable.NewRow();
                for (int j = 0; j < colonnes; j++)
                {
                    // Columns are filled by position in the same order as titres, and each value
                    // is rounded to 2 decimals.
                    row[j] = Math.Round(resultats[i, j], 2);
                }
                SourceTable.Rows.Add(row);
            }
        }
    }
}
