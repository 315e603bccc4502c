/*
 * Reads NMR spectrum entries from database rows. GetSpectresRMNByCAS queries the table for one CAS
 * value, sorted by MolName, and passes each returned row to RecupereSpectre, which copies the
 * columns into a new entry. The connection string is a static property that callers set before
 * querying.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataBase;
using CDK;

namespace Spectrosopie
{
    public static class SpectreRMNDB
    {
        public const string TableSpectresRMN = "TableSpectresRMN";

        public static string ConnectionString { get; set; }

        // rempli un spectre RMN avec une row de la DB
        public static SpectreRMNEntryDB RecupereSpectre(System.Data.DataRow row)
        {
            SpectreRMNEntryDB simu = new SpectreRMNEntryDB();
            // A null or error-flagged row gives back an empty entry instead of null. A missing
            // column or a number that does not parse throws.
            if (row != null && !row.HasErrors)
            {
                simu.Idx = int.Parse(row["Idx"].ToString());
                simu.Titre = row["Titre"].ToString();
                simu.Dossier = row["Dossier"].ToString();
                simu.Auteur = row["Auteur"].ToString();
                simu.Version = int.Parse(row["Version"].ToString());
                simu.Info = row["Info"].ToString();
                simu.EnonceExercice = row["EnonceExercice"].ToString();
                simu.ReponseExercice = row["ReponseExercice"].ToString();
                simu.Cache = row["Cache"].ToString();
                simu.MolName = row["MolName"].ToString();
                simu.CAS = row["CAS"].ToString();
                // The three enum columns are stored as integers and cast without a range check, so
                // a number outside the enum becomes an unnamed enum value.
                simu.TypeSpectre = (TYPE_SPECTRE)int.Parse(row["TypeSpectre"].ToString());
                simu.OrigineSpectre = (ORIGINE_SPECTRE)int.Parse(row["OrigineSpectre"].ToString());
                simu.FormatSpectre = (FORMAT_SPECTRE)int.Parse(row["FormatSpectre"].ToString());
                // Dots are replaced by commas before parsing, so the current culture must use a
                // comma as decimal separator.
                simu.Min = double.Parse(row["Min"].ToString().Replace(".", ","));
                simu.Max = double.Parse(row["Max"].ToString().Replace(".", ","));
                simu.Delta = double.Parse(row["Delta"].ToString().Replace(".", ","));
                // Data keeps the raw column object with no conversion.
                simu.Data = row["Data"];
                simu.Frequence = double.Parse(row["Frequence"].ToString().Replace(".", ","));
                simu.Solvant = row["Solvant"].ToString();
                simu.Points = row["Points"].ToString();
            }
            return simu;
        }

        public static List<SpectreRMNEntryDB> GetSpectresRMNByCAS(string cas) // mol : nom, cas, peut-être le SMILES
        {
            List<SpectreRMNEntryDB> liste = new List<SpectreRMNEntryDB>();
            DataTable tbl = BaseDB.ExecuteQuery(ConnectionString, TableSpectresRMN, "CAS", cas, "MolName", 1);// 1=ordre croissant
            // Only the first row's error flag is checked here. A later row with errors still goes
            // to RecupereSpectre, which turns it into an empty entry.
            if (tbl == null || tbl.Rows.Count == 0 || tbl.Rows[0].HasErrors)
            {
                return liste;
            }
            foreach (DataRow row in tbl.Rows)
            {
                liste.Add(RecupereSpectre(row));
            }
            return liste;
        }

    }
}
