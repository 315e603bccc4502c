using System;
using System.IO;

namespace JalteNex
{
    /// <summary>
    /// Réglages et chemins communs à tous les modules : les dossiers du programme sont sous le
    /// dossier de l'exécutable, ceux de l'utilisateur sous son dossier de données (AppData).
    /// </summary>
    public static class Global
    {
        #region Dossiers de base

        /// <summary>
        /// Dossier du programme (celui de l'exécutable)
        /// </summary>
        public static string CheminApp { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        /// <summary>
        /// Dossier des applications externes (Tinker y travaille)
        /// </summary>
        public static string CheminAppli { get { return CheminApp; } }
        /// <summary>
        /// Dossier des données de l'utilisateur
        /// </summary>
        public static string WinUserData { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ChimPackPro"); } }

        #endregion

        #region Dossiers de l'utilisateur

        public static string CheminTmp { get { return Path.Combine(WinUserData, "Tmp"); } }
        public static string CheminResultats { get { return Path.Combine(WinUserData, "Resultats"); } }

        #endregion

        #region Dossiers du programme

        public static string CheminDataSource { get { return Path.Combine(CheminApp, "DataSource"); } }
        public static string CheminDataBases { get { return Path.Combine(CheminApp, "DataBases"); } }
        public static string CheminDataIR { get { return Path.Combine(CheminDataSource, "IR"); } }
        public static string CheminDataRMN { get { return Path.Combine(CheminDataSource, "RMN"); } }
        public static string CheminCristaux { get { return Path.Combine(CheminDataSource, "Cristaux"); } }
        public static string CheminDoc { get { return Path.Combine(CheminApp, "Documents"); } }
        public static string CheminHelp { get { return Path.Combine(CheminApp, "Help"); } }

        #endregion

        #region Programmes de calcul

        /// <summary>
        /// Moteur de calcul quantique choisi dans les préférences
        /// </summary>
        public static MOTEUR Moteur { get; set; }
        public static bool UseMopac2012 { get { return Moteur == MOTEUR.MOPAC2012; } }
        /// <summary>
        /// Exécutable MOPAC 2012 choisi par l'utilisateur
        /// </summary>
        public static string CheminMopac2012 { get; set; }
        public static string CheminMopac { get { return UseMopac2012 ? CheminMopac2012 : Path.Combine(CheminApp, "Mopac", "MOPAC7.exe"); } }
        /// <summary>
        /// Fichiers résultats de MOPAC pour l'entrée calcul.dat écrite dans CheminTmp
        /// </summary>
        public static string CheminMopacRes { get { return Path.Combine(CheminTmp, "calcul.out"); } }
        public static string CheminMopacSlater { get { return Path.Combine(CheminTmp, "calcul.aux"); } }
        public static string MethodeMopacDefaut { get; set; } = "PM7";
        public static int OffsetMopacDefaut { get; set; } = 5;
        public static string CheminHuckel { get { return Path.Combine(CheminApp, "Huckel.exe"); } }
        public static string CheminOptimiseBabel { get { return Path.Combine(CheminApp, "OptimiseBabel.exe"); } }
        public static string CheminTinkerMinimize { get { return Path.Combine(CheminApp, "Tinker", "minimize.exe"); } }
        public static string CheminTinkerOptimize { get { return Path.Combine(CheminApp, "Tinker", "optimize.exe"); } }
        /// <summary>
        /// Champs de force de mécanique moléculaire (OpenBabel), le second si le premier manque
        /// </summary>
        public static string ForceFieldDefaut { get; set; } = "MMFF94";
        public static string ForceFieldAlternatif { get; set; } = "Ghemical";

        #endregion

        #region Etat du programme

        /// <summary>
        /// Licence du programme : rien ne la fixe ici
        /// </summary>
        public static LICENCE Licence { get; }
        /// <summary>
        /// Mode d'utilisation (professeur, élève...)
        /// </summary>
        public static MODE Mode { get; set; }
        /// <summary>
        /// Phase du programme : installation ou fonctionnement normal
        /// </summary>
        public static PROCESSUS Phase { get; set; }

        #endregion
    }
}
