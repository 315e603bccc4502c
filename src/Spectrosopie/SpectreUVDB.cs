/*
 * Maps one database row onto a UV spectrum entry. It copies the spectrum columns shared with other
 * entries and the UV-only ones, such as concentration, the colour channels and the ordinate
 * multiplier. A null or error-flagged row returns a default entry.
 */
using System;
using System.Data;
using DataBase;
using CDK;



namespace Spectrosopie
{
    public static class SpectreUVDB
    {
        public const string TableSpectresUV = "TableSpectresUV";

        public static string ConnectionString { get; set; }

        // rempli un spectre UV avec une row de la DB
        public static SpectreUVEntryDB RecupereSpectre(System.Data.DataRow row)
        {
            SpectreUVEntryDB simu = new SpectreUVEntryDB();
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
                simu.TypeSpectre = (TYPE_SPECTRE)int.Parse(row["TypeSpectre"].ToString());
                simu.OrigineSpectre = (ORIGINE_SPECTRE)int.Parse(row["OrigineSpectre"].ToString());
                simu.FormatSpectre = (FORMAT_SPECTRE)int.Parse(row["FormatSpectre"].ToString());
                // Decimal columns swap '.' for ',' before double.Parse, so the current culture has
                // to use a comma separator.
                simu.Min = double.Parse(row["Min"].ToString().Replace(".", ","));
                simu.Max = double.Parse(row["Max"].ToString().Replace(".", ","));
                simu.Delta = double.Parse(row["Delta"].ToString().Replace(".", ","));
                // The cast needs the Data column to hold a byte array; a DBNull or text value
                // throws InvalidCastException. The entry's GetPts later decodes these bytes as
                // ASCII.
                simu.Data = (byte[])row["Data"];
                simu.MolEntry = row["MolEntry"].ToString();
                simu.FormatOrd = row["FormatOrd"].ToString();
                simu.Concentration = double.Parse(row["Concentration"].ToString().Replace(".", ","));
                simu.Conditions = row["Conditions"].ToString();
                simu.Couleur = row["Couleur"].ToString();
                // Red, Green and Blue are plain integers with no range check here.
                // SpectreUVEntryDB.Color uses them only when Couleur is non-empty.
                simu.Red = int.Parse(row["Red"].ToString());
                simu.Green = int.Parse(row["Green"].ToString());
                simu.Blue = int.Parse(row["Blue"].ToString());
                simu.Multiplicateur = double.Parse(row["Multiplicateur"].ToString().Replace(".", ","));
            }
            return simu;
        }

    }
}
