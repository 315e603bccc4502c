using System;
using System.Data;
using EvroZa;
using Simulation;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
 
using JalteNex;

namespace TelbeTra
{
    /// <summary>
    /// Classe statique pour lire les vibrations depuis la base de données
    /// </summary>
    public static class VibrationDB
    {
         
        /// <summary>
        /// Nom de la table contenant les vibrations
        /// </summary>
        public const string TableVibration = "TableVibration";


        /// <summary>
        /// Lit une simulation dans la base et la retourne
        /// </summary>
        /// <param name="row">occurence dans la base</param>
        /// <returns></returns>
        public static VibrationEntryDB RecupereVibration(DataRow row)
        {
            // A null row or a row with errors gives a default entry, not null.
            VibrationEntryDB sim = new VibrationEntryDB();
            if (row != null && row.HasErrors == false)
            {
                // int.Parse throws when Idx or IndiceVibration is empty or not an integer.
                sim.Idx = int.Parse(row["Idx"].ToString());
                sim.Titre = row["Titre"].ToString();
                sim.Dossier = row["Dossier"].ToString();
                sim.Auteur = row["Auteur"].ToString();
                sim.MolName = row["MolName"].ToString();
                sim.MolSmile = row["MolSmile"].ToString();
                sim.IndiceVibration = int.Parse(row["IndiceVibration"].ToString());
                sim.MolDef = row["MolDef"].ToString();
                sim.VibrationDef = row["VibrationDef"].ToString();
                // Dots are turned into commas before parsing, so the result depends on the current
                // culture's decimal separator.
                sim.Frequence = double.Parse(row["Frequence"].ToString().Replace(".", ",") ); 
            }
            return sim;
        }
        public static string ConnectionString { get; set; }
    }
}
