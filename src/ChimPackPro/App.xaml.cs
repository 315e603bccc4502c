using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using JalteNex;
using ChimPackPro.DataBase;
using ChimPackPro.Properties;
using ChimPackPro.ViewModel;
using Spectrosopie;

namespace ChimPackPro
{
    /// <summary>
    /// The program's start: opens the databases, then shows the MainWindow (StartupUri).
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Molecule handed from one module to another (set by PageMolViewModel, read and cleared by
        /// the target page).
        /// </summary>
        public Transfert Transfert { get; set; }

        /// <summary>
        /// The spectroscopy exercise in progress (PageSpectreViewModel, PageRMNViewModel, MainWindow).
        /// </summary>
        public ExerciceSpectroEntryDB ExerciceSpectro { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Les nombres sont lus après Replace(".", ",") : le programme est écrit pour fr-FR.
            var fr = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = fr;
            Thread.CurrentThread.CurrentUICulture = fr;
            CultureInfo.DefaultThreadCurrentCulture = fr;
            CultureInfo.DefaultThreadCurrentUICulture = fr;
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(fr.IetfLanguageTag)));

            // Réglages de l'utilisateur
            Global.Mode = Settings.Default.Mode;
            Global.Phase = PROCESSUS.NORMALE;
            Global.Moteur = Settings.Default.Moteur;
            Global.CheminMopac2012 = Settings.Default.CheminMopac;
            Global.MethodeMopacDefaut = Settings.Default.MethodeMopacDefaut;
            Global.OffsetMopacDefaut = Settings.Default.OffsetMopacDefaut;
            Global.ForceFieldDefaut = Settings.Default.ForceFieldDefaut;

            // Bases de données : toutes les tables sont dans un seul fichier
            Directory.CreateDirectory(Global.WinUserData);
            // the calculations (Hückel, MOPAC, Open Babel) write their files in Tmp
            Directory.CreateDirectory(Global.CheminTmp);
            string connectionString = OuvrirBase();
            global::DataBase.BaseDataBase.ConnectionString = connectionString;
            ChimSol.ChimSolDB.ConnectionString = connectionString;
            ChimSol.HBDB.ConnectionString = connectionString;
            Thermo.ThermoDB.ConnectionString = connectionString;
            Thermo.ThermoDataDB.ConnectionString = connectionString;
            Thermo.ThermoNASADB.ConnectionString = connectionString;
            Thermo.BigThermoDB.ConnectionString = connectionString;
            Thermo.CorpsPurDB.ConnectionString = connectionString;
            Thermo.AzeotropeDB.ConnectionString = connectionString;
            Thermo.UnifacDB.ConnectionString = connectionString;
            TelbeTra.VibrationDB.ConnectionString = connectionString;
            MolecularCrossReference.ConnectionString = connectionString;
            SpectreUVDB.ConnectionString = connectionString;
            SpectreRMNDB.ConnectionString = connectionString;
            SpectreIRDB.ConnectionString = connectionString;
            ExerciceSpectroDB.ConnectionString = connectionString;
            Classification.ClassificationDB.ConnectionString = connectionString;
            ChemSpiderClient.Search.ConnectionString = connectionString;
            // the preparation of a new database runs the seeders, which read through the classes above
            ChimPackDB.OnStartup(connectionString);

            base.OnStartup(e);
        }

        /// <summary>
        /// The database file is Settings.DataBaseName in Global.CheminDataSource; when it does not
        /// exist yet, it is built from the SQL text of data/ChimPackPro.sql (copied beside the program).
        /// </summary>
        static string OuvrirBase()
        {
            string fichier = Path.Combine(Global.CheminDataSource, Settings.Default.DataBaseName);
            string connectionString = "Data Source=" + fichier + ";Version=3;";
            if (!File.Exists(fichier))
            {
                Directory.CreateDirectory(Global.CheminDataSource);
                ChimPackDB.ConstruitBase(connectionString);
                // a new file has not been through ChimPackDB's preparation yet
                Settings.Default.Initialized = false;
            }
            return connectionString;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            ChimPackDB.Close();
            base.OnExit(e);
        }
    }
}
