/*
 * Builds a spectroscopy exercise entry from one database row, copying each column as text into the
 * matching property and parsing the numeric columns. The table name constant and the connection
 * string are static, so every caller shares them.
 */
using System;
using System.Data;
using Simulation;


namespace Spectrosopie
{
	public static class ExerciceSpectroDB
	{
		public const string TableSpectresRMN = "TableExercicesSpectro";

		public static string ConnectionString { get; set; }

		// rempli un exercice de spectroscopie avec une row de la DB
		public static ExerciceSpectroEntryDB RecupereExerciceSpectro(System.Data.DataRow row)
		{
			ExerciceSpectroEntryDB simu = new ExerciceSpectroEntryDB();
			// A null or error-flagged row gives back a default-constructed entry instead of null.
			// Otherwise int.Parse throws FormatException when Idx or Version is not an integer,
			// and a missing column throws ArgumentException.
			if (row != null && !row.HasErrors)
			{
				simu.Idx = int.Parse(row["Idx"].ToString());
				simu.Titre = row["Titre"].ToString();
				simu.Dossier = row["Dossier"].ToString();
				simu.Auteur = row["Auteur"].ToString();
				simu.Version = int.Parse(row["Version"].ToString());
				simu.Info = row["Info"].ToString();
				simu.EnonceExercice = row["EnonceExercice"].ToString();
				simu.InfoExercice = row["InfoExercice"].ToString();
				simu.ReponseExercice = row["ReponseExercice"].ToString();
				simu.Cache = row["Cache"].ToString();

				simu.CASMol = row["CASMol"].ToString();
				simu.SpectreIRName = row["SpectreIRName"].ToString();
				simu.SpectreRMNSimuleName = row["SpectreRMNSimuleName"].ToString();
				simu.SpectreRMNExpName = row["SpectreRMNExpName"].ToString();
				simu.SpectreUVName = row["SpectreUVName"].ToString();
			}
			return simu;
		}

	}
}
