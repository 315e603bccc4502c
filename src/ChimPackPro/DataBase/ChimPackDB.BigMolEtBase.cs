/*
 * Stores and reads the ChimPackDB libraries in a SQLite file. It upserts molecule,
 * spectroscopy-exercise and catalytic-cycle entries, starts and closes the database, and copies
 * snapshots between the live, _origine and _reserve tables. Each helper opens its own
 * SQLiteConnection from the shared static ConnectionString, runs one command and closes it. Most
 * helpers record failures in the shared DbError and ExceptionError properties instead of throwing.
 * OnStartup must run first: it sets ConnectionString and Auteur, seeds a new base once through
 * prepareDB, then runs updateDB. Writes are upserts: existe finds a row's Idx by a key column,
 * then insert or modif runs a parameterised statement whose names and values are paired by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Windows;
using TelbeTra;
using ChimPackPro.Properties;
using DataBase;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {

        /// <summary>
        /// Adds one spectroscopy exercise row and returns its new rowid, or -1 when executeNonQuery
        /// catches an error. The fourteen names in param and the values in paramValue are matched
        /// by position, so a column added to one list must go at the same place in the other.
        /// </summary>
        static int insert(Spectrosopie.ExerciceSpectroEntryDB entry)
        {
            string cmdStr = "INSERT INTO TableExercicesSpectro (Titre, Dossier, Auteur, Version, Info, EnonceExercice, InfoExercice, ReponseExercice, Cache, CASMol, SpectreIRName, SpectreRMNSimuleName, SpectreRMNExpName, SpectreUVName) VALUES" +
                "(@Titre, @Dossier, @Auteur, @Version, @Info, @EnonceExercice,@InfoExercice, @ReponseExercice, @Cache, @CASMol, @SpectreIRName, @SpectreRMNSimuleName, @SpectreRMNExpName, @SpectreUVName)";

            StringCollection param = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@EnonceExercice", "@InfoExercice", "@ReponseExercice", "@Cache", "@CASMol", "@SpectreIRName", "@SpectreRMNSimuleName", "@SpectreRMNExpName", "@SpectreUVName" };
            List<Object> paramValue = new List<object> { entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, entry.EnonceExercice, entry.InfoExercice, entry.ReponseExercice, entry.Cache, entry.CASMol, entry.SpectreIRName, entry.SpectreRMNSimuleName, entry.SpectreRMNExpName, entry.SpectreUVName };
            return executeNonQuery(cmdStr, param, paramValue);
        }

        /// <summary>
        /// modification
        /// </summary>
        static void modif(int idx, Spectrosopie.ExerciceSpectroEntryDB entry)
        {
            // Overwrites every column of the row whose Idx equals idx. @idx leads the name list,
            // so idx leads the value list to keep them aligned. When no row has that Idx, nothing
            // changes and no error is recorded.
            string cmdStr = "UPDATE TableExercicesSpectro SET " +
                "Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, EnonceExercice = @EnonceExercice, InfoExercice = @InfoExercice, "+
                "ReponseExercice = @ReponseExercice, Cache = @Cache, CASMol = @CASMol, SpectreIRName = @SpectreIRName, SpectreRMNSimuleName = @SpectreRMNSimuleName, " +
                "SpectreRMNExpName = @SpectreRMNExpName, SpectreUVName = @SpectreUVName " +
                "WHERE Idx = @idx";

            StringCollection param = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info","@EnonceExercice", "@InfoExercice", "@ReponseExercice", "@Cache", "@CASMol", "@SpectreIRName", "@SpectreRMNSimuleName", "@SpectreRMNExpName", "@SpectreUVName" };
            List<Object> paramValue = new List<object> { idx, entry.Titre, entry.Dossier, entry.Auteur,  entry.Version, entry.Info, entry.EnonceExercice, entry.InfoExercice, entry.ReponseExercice, entry.Cache, entry.CASMol, entry.SpectreIRName, entry.SpectreRMNSimuleName, entry.SpectreRMNExpName, entry.SpectreUVName };
            executeNonQuery(cmdStr, param, paramValue);
        }


        /// <summary>
        /// Looks up an exercise by Titre and maps the first returned row through
        /// RecupereExerciceSpectro. It returns null when nothing matches or when that row carries
        /// errors. The executeQuery overload used here catches nothing, so a SQLite failure reaches
        /// the caller as an exception.
        /// </summary>
        public static Spectrosopie.ExerciceSpectroEntryDB ExerciceSpectroByTitre(string titre)
        {
            DataTable dt = executeQuery(TableExercicesSpectro, "Titre", titre);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
                return null;
            return Spectrosopie.ExerciceSpectroDB.RecupereExerciceSpectro(dt.Rows[0]);
        }



        #region construction de la base

        static void constructDBBigMol()
        {

        }

        /// <summary>
        /// Prepare la table TableBigMol à partir de fichiers xml
        /// </summary>
        static void prepareDBBigMol()
        {
            // The table is emptied first, so afterwards the library holds only what the folders
            // below parse into. Within the rebuild, two files giving the same Nom leave a single
            // row, the later one, because Add updates by Nom.
            clearDBBigMol();
            // Each subfolder of ChemStructPack is handled in turn, and its name is passed to
            // BigMol.Parse as the folder value.
            string path = Path.Combine(JalteNex.Global.CheminDataSource, "ChemStructPack");

            DirectoryInfo di = new DirectoryInfo(path);
            foreach (var folder in di.EnumerateDirectories())
            {
                var lsFiles = folder.EnumerateFiles();
                StringCollection molList = new StringCollection() ;
                string pathDossier = Path.Combine(path, folder.Name);
                foreach (var file in lsFiles)
                {
                    // lit les fichiers fr
                    string f = file.ToString();
                    // Only files whose text contains _fr are read as descriptions, and each needs
                    // a .mol file with the same base name in the same folder.
                    if (f.Contains("_fr"))
                    {
                        string xmlPath = Path.Combine(pathDossier,  f);
                        try
                        {
                            // The base name loses the extension, then every remaining dot, then
                            // _fr. For example, benzene_fr.xml becomes benzene_fr, stays
                            // benzene_fr, then becomes benzene, giving benzene.mol.
                            f = f.Replace(file.Extension,"");
                            f = f.Replace(".","");
                            f = f.Replace("_fr", "");
                            string molName = f + ".mol";
                            // A missing .mol file throws here; the empty catch below skips that
                            // molecule and the loop goes on with the next file.
                            string mol = new StreamReader(Path.Combine(pathDossier, molName)).ReadToEnd();
                            string xml = new StreamReader(xmlPath).ReadToEnd();

                            // The molecule text is passed with the format tag MOL; a null result
                            // adds nothing.
                            BigMol chimPackMol = BigMol.Parse(folder.Name, xml, mol,"MOL");
                            if(chimPackMol != null)
                                Add(chimPackMol);
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        // supprime hiérarchiquement les Html et XML
                        if (file.Extension.ToUpper() == ".HTML" || file.Extension.ToUpper() == ".XML"|| file.Extension.ToUpper() == ".SMI")
                        {
                            // Files without _fr whose extension is HTML, XML or SMI, in any letter
                            // case, are removed from disk. They are gone for later runs, while
                            // .mol files and other extensions stay.
                            file.Delete();
                        }
                    }

                }
            }
        }

        static void updateDBBigMol()
        {

        }
        
        static void clearDBBigMol()
        {
            // A one-argument call binds to delete(string) rather than the overload with the
            // optional force0, by C# overload rules. Rows are removed, and the sequence is reset
            // to 0 only when at least one row was deleted.
            delete(TableBigMol);
        }

        #endregion

        #region requetes
        /// <summary>
        /// Crée et sauvegarde l'entry BigMol
        /// </summary>
        /// <returns></returns>
        static int createAndSaveBigMol()
        {
            // Writes a BigMol with its default field values and returns its rowid, or -1 on error.
            return insert(new BigMol());
        }
        /// <summary>
        /// Upsert keyed on Nom: existe gives the Idx of the first row with that name, or -1, then
        /// the row is inserted or overwritten. The result reflects only DbError, which in this code
        /// only OnStartup resets to AUCUNE. Any earlier failure therefore makes every later Add
        /// return false too.
        /// </summary>
        public static bool Add(BigMol BigMol)
        {
            int idx = existe(TableBigMol, "Nom", BigMol.Nom);
            if (idx < 0)
                insert(BigMol);
            else
                modif(idx, BigMol);

            return DbError == DBERROR.AUCUNE;
        }

        /// <summary>
        /// Inserts all sixteen BigMol fields and returns the new rowid from the insert's
        /// connection, or -1. Names and values are paired by position.
        /// </summary>
        static int insert(BigMol BigMol)
        {
            string cmdStr = "INSERT INTO TableBigMol (Version, Auteur, Dossier, Nom, IUPAC, Synonyme, CAS, Smiles, Inchy, Formule, Format, Geometrie, Info, Masse, Fusion, Ebullition) VALUES" +
                "(@Version, @Auteur, @Dossier, @Nom, @IUPAC, @Synonyme, @CAS, @Smiles, @Inchy, @Formule, @Format, @Geometrie, @Info, @Masse, @Fusion, @Ebullition)";

            StringCollection param = new StringCollection() { "@Version", "@Auteur", "@Dossier", "@Nom", "@IUPAC", "@Synonyme", "@CAS", "@Smiles", "@Inchy", "@Formule", "@Format", "@Geometrie", "@Info", "@Masse", "@Fusion", "@Ebullition" };
            List<Object> paramValue = new List<object> { BigMol.Version, BigMol.Auteur, BigMol.Dossier, BigMol.Nom, BigMol.IUPAC, BigMol.Synonyme, BigMol.CAS, BigMol.Smiles, BigMol.Inchy, BigMol.Formule, BigMol.Format, BigMol.Geometrie, BigMol.Info, BigMol.Masse, BigMol.Fusion, BigMol.Ebullition };
            return executeNonQuery(cmdStr, param, paramValue);
        }

        /// <summary>
        /// modification
        /// </summary>
        static void modif(int idx, BigMol BigMol)
        {
            // Rewrites all sixteen fields of the row with that Idx, Nom included. @idx comes first
            // in the name list, so idx leads the value list.
            string cmdStr = "UPDATE TableBigMol SET " +
                "Version = @Version, Auteur = @Auteur, Dossier = @Dossier, Nom = @Nom, IUPAC = @IUPAC, Synonyme = @Synonyme, " +
                "CAS = @CAS, Smiles = @Smiles, Inchy = @Inchy, Formule = @Formule, Format = @Format, Geometrie = @Geometrie, Info = @Info, " +
                "Masse = @Masse, Fusion = @Fusion, Ebullition = @Ebullition " +
                "WHERE Idx = @idx";

            StringCollection param = new StringCollection() { "@idx", "@Version", "@Auteur", "@Dossier", "@Nom", "@IUPAC", "@Synonyme", "@CAS", "@Smiles", "@Inchy", "@Formule", "@Format", "@Geometrie", "@Info", "@Masse", "@Fusion", "@Ebullition" };
            List<Object> paramValue = new List<object> { idx, BigMol.Version, BigMol.Auteur, BigMol.Dossier, BigMol.Nom, BigMol.IUPAC, BigMol.Synonyme, BigMol.CAS, BigMol.Smiles, BigMol.Inchy, BigMol.Formule, BigMol.Format, BigMol.Geometrie, BigMol.Info, BigMol.Masse, BigMol.Fusion, BigMol.Ebullition };
            executeNonQuery(cmdStr, param, paramValue);
        }

        /// <summary>
        /// Never returns null: with no match, or an errored first row, it returns a fresh BigMol
        /// with default fields, so callers see a miss as those defaults.
        /// </summary>
        public static BigMol BigMolByName(string titre)
        {
            BigMol mol = new BigMol();
            DataTable dt = executeQuery(TableBigMol, "Nom", titre);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
                return mol;
            DataRow row = dt.Rows[0];
            // Idx and Version go through ToString and int.Parse, so the integer type the provider
            // returns does not matter.
            mol.Idx = int.Parse(row["Idx"].ToString());
            // Nom is set from the argument rather than read from the row.
            mol.Nom = titre;
            // Each text column must hold a non-null string: a DBNull value makes the cast throw,
            // and the exception leaves the method.
            mol.Dossier = (string)row["Dossier"];
            mol.Version = int.Parse(row["Version"].ToString());
            mol.Auteur = (string)row["Auteur"];
            mol.IUPAC = (string)row["IUPAC"];
            mol.Synonyme = (string)row["Synonyme"];
            mol.CAS = (string)row["CAS"];
            mol.Smiles = (string)row["Smiles"];
            mol.Inchy = (string)row["Inchy"];
            mol.Formule = (string)row["Formule"];
            mol.Format = (string)row["Format"];
            mol.Geometrie = (string)row["Geometrie"];
            mol.Info = (string)row["Info"];
            // Numbers are read back as text, dots are turned into commas, then the text is parsed
            // with the current culture. For example, a stored 78.11 is parsed from 78,11.
            mol.Masse = double.Parse(row["Masse"].ToString().Replace(".", ","));
            mol.Fusion = double.Parse(row["Fusion"].ToString().Replace(".", ","));
            mol.Ebullition = double.Parse(row["Ebullition"].ToString().Replace(".", ","));

            return mol;
        }
        #endregion

        #region propriétés

        /// <summary>
        /// Every helper in this class opens a new connection from this string; OnStartup sets it.
        /// </summary>
        public static string ConnectionString { get; set; }

        public static string ConnectionStringTest { get; set; }

        /// <summary>
        /// Holds AuteurOrigine during OnStartup's preparation and updates. Afterwards it holds the
        /// prof or élève author, chosen by Settings.Default.Mode.
        /// </summary>
        public static string Auteur { get; set; }

        /// <summary>
        /// Error state shared by all helpers. The SQLite helpers set SQLITEERROR on a caught
        /// exception, OnStartup sets AUCUNE or ERROR_CHARGEMENT, and the Add methods read it to
        /// report success.
        /// </summary>
        public static DBERROR DbError { get; set; }

        /// <summary>
        /// Last exception caught by execute(string), the executeNonQuery overloads or the
        /// parameterised executeQuery; it is kept for inspection, not rethrown.
        /// </summary>
        static System.Exception ExceptionError { get; set; }

        /// <summary>
        /// Text written to errorWriter during the last OnStartup, copied at its end whether or not
        /// the start failed.
        /// </summary>
        public static string DataBaseInstallError { get; private set; }

        /// <summary>
        /// A new collection is built on each read, so a caller may change the returned list without
        /// affecting later reads. Divers is the only entry written as a literal.
        /// </summary>
        public static StringCollection ListeDossiersMol
        {
            get
            {
                return new StringCollection() { DossierAlcanes, DossierAlcanesCycliques, DossierAlcenes, DossierAlcynes, DossierAromatiques, DossierAromatiquesPolycycliques, DossierHeteroaromatiques, DossierHalogenoalcanes, DossierEthers, DossierAlcools, DossierAmines, DossierAldehydes, DossierCetones, DossierAcidesCarboxyliques, DossierChlorureAcides, DossierAnhydrideAcides, DossierEsters, DossierAmides, DossierNitriles, DossierNitroalcanes, DossierAcidesAmines, DossierDerivesSoufres, DossierComposesPolycycliques, DossierProduitsNaturels, DossierBasesNucleiques, DossierPeptides, DossierAcidesGras, DossierDrogues, DossierHydrateCarbone, DossierMacrocycles, DossierIons, DossierDiatomiques, DossierMine, DossierComplexes, "Divers", DossierPersonnel };
            }
        }

        #endregion

        #region démarrage et fermeture

        /// <summary>
        /// Order matters: errorWriter is replaced, and ConnectionString and DbError are set before
        /// any query. The one-time preparation runs before updateDB, so the updates see a seeded
        /// base. Any exception in these steps shows a message box, sets ERROR_CHARGEMENT and
        /// returns false. If the exception comes before Initialized is saved, the next start
        /// prepares again. The final Auteur and DataBaseInstallError are set in both cases.
        /// </summary>
        public static bool OnStartup(string connectionString)
        {
            bool ret = true;
            errorWriter = new StringWriter();
            try
            {
                Auteur = AuteurOrigine;
                ConnectionString = connectionString;
                DbError = DBERROR.AUCUNE;
                // The preparation runs once, on the database the start (or Reinitialise) has just built: it
                // empties and reseeds the libraries, so running it again would drop the entries
                // saved since.
                if (!Settings.Default.Initialized)
                {
                    string dbPath = Path.Combine(JalteNex.Global.CheminDataSource, Settings.Default.DataBaseName);
                    string sauvePath = Path.Combine(JalteNex.Global.CheminDataSource, Settings.Default.DataBaseNameSauvegarde);
                    // The first copy of the database file becomes the saved copy, and an existing
                    // one is never overwritten, so it keeps the file as it was when first made.
                    if (!new FileInfo(sauvePath).Exists)
                        File.Copy(dbPath, sauvePath);
                    // WinUserData is where Close copies the database at shutdown, so it must
                    // exist.
                    DirectoryInfo di = new DirectoryInfo(JalteNex.Global.WinUserData);
                    if (!di.Exists)
                        di.Create();
                    prepareDB();
                    // Saved right after preparation, so a later start, or an exception in
                    // updateDB, does not run prepareDB again.
                    Settings.Default.Initialized = true;
                    Settings.Default.Save();
                }
                // Runs at every start, first or not.
                updateDB();
            }
            catch
            {
                DbError = DBERROR.ERROR_CHARGEMENT;
                MessageBox.Show("Erreur dans le chargement de la base chimpack");
                ret = false;
            }
            // Placed after the catch, so a failed start still sets the prof or élève author.
            Auteur = Settings.Default.Mode == JalteNex.MODE.PROF ? AuteurProf : AuteurEleve;
            DataBaseInstallError = errorWriter.ToString();
            return ret;
        }

        /// <summary>
        /// Builds the tables and reference rows of data/ChimPackPro.sql (copied beside the program): the
        /// start on a new file, the full reinitialisation.
        /// </summary>
        public static void ConstruitBase(string connectionString)
        {
            // The script is read whole and passed to BaseDB.Execute with the given connection
            // string, not with the ConnectionString property.
            BaseDB.Execute(connectionString, File.ReadAllText(Path.Combine(JalteNex.Global.CheminApp, "data", "ChimPackPro.sql")));
        }

        public static void Close()
        {
            // Copies the live file from CheminDataSource over any earlier copy in WinUserData.
            // OnStartup creates that folder on the first start, and File.Copy throws if it is
            // missing.
            string source = Path.Combine(JalteNex.Global.CheminDataSource, Settings.Default.DataBaseName);
            string dest = Path.Combine(JalteNex.Global.WinUserData, Settings.Default.DataBaseName);
            File.Copy(source, dest, true);
        }

        /// <summary>
        /// Fills the libraries whose entries the code holds (the seeders of RegenereDB that need no
        /// outside program; the documents are the files copied beside the executable) on the database
        /// built from data/ChimPackPro.sql, then keeps their first state in the _origine tables that
        /// Reinitialise copies back. prepareDBMol needs Open Babel: the rows it writes ship in the SQL.
        /// </summary>
        static void prepareDB()
        {
            // dossiers lus par prepareDB_CIF et prepareDBBinaireFactSage
            Directory.CreateDirectory(JalteNex.Global.CheminCristaux);
            Directory.CreateDirectory(Path.Combine(JalteNex.Global.CheminDataSource, DossierBinaireFactSage));

            // All seeders run before any transfert, so each _origine table receives the finished
            // seeded state. Because transfert empties the destination first, nothing from an
            // earlier copy remains.
            prepareDBDosage();
            prepareDBIndicateurs();
            prepareDBRepartition();
            prepareDBEpH();
            prepareDBCinRedox();
            prepareDBCinetique();
            prepareDBMecanisme();
            prepareDBEquilibre();
            prepareDBEquilibres();
            prepareDBEllingham();
            prepareDBStability();
            prepareDBBinaire();
            prepareDBCristal();
            prepareDBSpectresIR();
            prepareDBSpectresRMN();
            prepareDBSpectresUV();
            prepareDBExercicesSpectro();
            prepareDBEpotCR();
            prepareDBCycle();
            prepareDBOrbitalesFrontieres();
            prepareDBDocuments();

            // These nine tables are the same ones that Sauvegarde, Restaure and
            // Reinitialise(TABLE) copy. A table whose source is empty leaves its _origine copy
            // empty.
            transfert(TableDosage, "TableDosage_origine");
            transfert(TableCinetique, "TableCinetique_origine");
            transfert(TableMol, "TableMol_origine");
            transfert(TableBarriereRotation, "TableBarriereRotation_origine");
            transfert(TableEpotCR, "TableEpotCR_origine");
            transfert(TableDocuments, "TableDocuments_origine");
            transfert(TableVibration, "TableVibration_origine");
            transfert(TableSpectresUV, "TableSpectresUV_origine");
            transfert(TableExercicesSpectro, "TableExercicesSpectro_origine");
        }

        #endregion

        #region génome
        /// <summary>
        /// Runs every seeder, including prepareDBMol, prepareDBThermo,
        /// prepareDBProprietesPhysiques, prepareVLE and others that prepareDB leaves out. Unlike
        /// prepareDB, it neither creates the data folders nor refreshes the _origine tables, and it
        /// writes under whatever Auteur is set at the time.
        /// </summary>
        public static void RegenereDB()
        {
            prepareDBMolecularCrossReference();
            prepareDBProprietesPhysiques();
            prepareDBClassification();
            prepareDBSauces();
            prepareDBDosage();
            

            prepareDBIndicateurs();
            prepareDBRepartition();
            prepareDBEpH();
            prepareDBCinRedox();
            prepareDBCinetique();
            prepareDBMecanisme();
            prepareDBThermo();
            prepareDBBigThermo();
            prepareDBThermoNASA();
            prepareDBEquilibre();
            prepareDBEquilibres();
            prepareDBEllingham();
            prepareDBStability();
            prepareDBBinaire();
            prepareDBCristal();
            prepareDBMol();
            prepareDBDocuments();
            prepareDBSpectresIR();
            prepareDBSpectresRMN();
            prepareDBSpectresUV();
            prepareDBExercicesSpectro();
            prepareDBBarriereRotation();
            prepareDBEpotCR();
            prepareDBVibration();
            prepareDBCycle();
            prepareDBOrbitalesFrontieres();
            prepareDBHB();
            prepareDBThermoData();
            prepareVLE();
            prepareDBAzeotrope();
            prepareDBCorpsPur();
            
        }
        /// <summary>
        /// Called by OnStartup at every start, after the one-time preparation. The steps run in
        /// sequence; an exception from any of them stops the rest and is handled by OnStartup's
        /// catch.
        /// </summary>
        static void updateDB()
        {
            updateDBClassification();
            updateDBMol();
            updateDBBigMol();
            updateDBSauces();
            updateDBCinetique();
            updateDBMecanisme();
            updateDBThermo();
            updateDBBigThermo();
            updateDBThermoNASA();

            updateDBBinaire();
            updateDBEllingham();
            updateDBCinRedox();
            updateDBEquilibre();
            updateDBEquilibres();
            updateDBStability();
            updateDBEpH();
            updateDBRepartition();
            updateDBDosage();
            updateDBDocuments();
            updateDBSpectresIR();
            updateDBSpectresRMN();
            updateDBSpectresUV();
            updateDBExercicesSpectro();
            updateDBBarriereRotation();
            updateDBEpotCR();
            updateDBVibration(); 
            updateDBCycle();
            updateDBOrbitalesFrontieres();
            updateDBHB();
        }
        #endregion
        #region clear data


        /// <summary>
        /// Removes every row, then resets the table's SQLITE_SEQUENCE counter to 0, so for an
        /// AUTOINCREMENT table the next key is 1. execute reports true only when at least one row
        /// was deleted, so an already empty table skips the reset and the method returns false. The
        /// reset counts as done when executeNonQuery returns 0 or more.
        /// </summary>
        static bool delete(string tableSource)
        {
            bool ret = execute("DELETE FROM " + tableSource);
            if (ret)
                ret = executeNonQuery("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = @tableName", new StringCollection() { "@tableName" }, new List<object>() { tableSource }) >= 0;

            return ret;
        }


        #endregion

        #region sauvegarde et restauration de la base


        /// <summary>
        /// Sauvegarde la base en supprimant la précédente sauvegarde
        /// </summary>
        /// <returns></returns>
        public static bool Sauvegarde()
        {
            // transfert results are ignored, so Sauvegarde and Restaure always return true.
            bool ret = true;
            // Copies the live contents of each of the nine tables into its _reserve table,
            // replacing what the reserve held.
            transfert(TableDosage, "TableDosage_reserve");
            transfert(TableCinetique, "TableCinetique_reserve");
            transfert(TableMol, "TableMol_reserve");
            transfert(TableBarriereRotation, "TableBarriereRotation_reserve");
            transfert(TableEpotCR, "TableEpotCR_reserve");
            transfert(TableDocuments, "TableDocuments_reserve");
            transfert(TableVibration, "TableVibration_reserve");
            transfert(TableSpectresUV, "TableSpectresUV_reserve");
            transfert(TableExercicesSpectro, "TableExercicesSpectro_reserve");
            return ret;
        }

        /// <summary>
        /// Restauration de la base à partir de la base sauvegardée au démarrage
        /// </summary>
        /// <returns></returns>
        public static bool Restaure()
        {
            // Copies each _reserve table back over its live table. An empty _reserve table leaves
            // the live table empty, since transfert deletes before inserting.
            bool ret = true;
            transfert("TableDosage_reserve", TableDosage);
            transfert("TableCinetique_reserve", TableCinetique);
            transfert("TableMol_reserve", TableMol);
            transfert("TableBarriereRotation_reserve", TableBarriereRotation);
            transfert("TableEpotCR_reserve", TableEpotCR);
            transfert("TableDocuments_reserve", TableDocuments);
            transfert("TableVibration_reserve", TableVibration);
            transfert("TableSpectresUV_reserve", TableSpectresUV);
            transfert("TableExercicesSpectro_reserve", TableExercicesSpectro);
            return ret;
        }

        #endregion

        #region reinitialisation
        /// <summary>
        /// Restores one table from the copy prepareDB made during preparation. TABLE values without
        /// a case, such as SPECTRE_UV, change nothing and return true. Otherwise the result is
        /// false when the _origine table is empty or the copy fails.
        /// </summary>
        public static bool Reinitialise(TABLE table)
        {
            bool res = true;
            switch (table)
            {
                case TABLE.DOSAGE: res = transfert("TableDosage_origine", TableDosage);
                    break;
                case TABLE.CINETIQUE: res = transfert("TableCinetique_origine", TableCinetique);
                    break;
                case TABLE.MOL: res = transfert("TableMol_origine", TableMol);
                    break;
                case TABLE.EXO_UV: res = transfert("TableSpectresUV_origine", TableSpectresUV);
                    break;
                case TABLE.EXO_SPECTRO: res = transfert("TableExercicesSpectro_origine", TableExercicesSpectro);
                    break;
                case TABLE.BARRIERE: res = transfert("TableBarriereRotation_origine", TableBarriereRotation);
                    break;
                case TABLE.EPOTCR: res = transfert("TableEpotCR_origine", TableEpotCR);
                    break;
                case TABLE.DOCUMENT: res = transfert("TableDocuments_origine", TableDocuments);
                    break;
                case TABLE.VIBRATION: res = transfert("TableVibration_origine", TableVibration);
                    break;
            }

            return res;
        }

        /// <summary>
        /// The base is built again as the first start builds it: the tables from data/ChimPackPro.sql,
        /// then OnStartup's preparation of a new base (prepareDB under AuteurOrigine).
        /// </summary>
        public static bool Reinitialise()
        {
            // reconstruit drops and rebuilds the tables first. Clearing Initialized then makes
            // OnStartup take the first-start branch and run prepareDB. The flag is not saved here:
            // OnStartup saves it as true only after preparation succeeds.
            reconstruit();
            Settings.Default.Initialized = false;
            return OnStartup(ConnectionString);
        }

        /// <summary>
        /// Drops every table but the _reserve copies that Restaure reads, then runs the start's SQL again.
        /// </summary>
        static void reconstruit()
        {
            // sqlite_sequence is excluded because SQLite does not allow that internal table to be
            // dropped. In LIKE, _ matches any one character, so every name ending in reserve after
            // at least one character is kept, which covers every _reserve table.
            foreach (DataRow r in executeQuery("SELECT name FROM sqlite_master WHERE type = 'table' AND name <> 'sqlite_sequence' AND name NOT LIKE '%_reserve'", new StringCollection(), new List<object>()).Rows)
                execute("DROP TABLE " + r["name"]);
            // The script then recreates the dropped tables, _origine ones included, with their
            // reference rows.
            ConstruitBase(ConnectionString);
        }
        #endregion

        /// <summary>
        /// Deletes the rows of one table whose Auteur equals auteur. The result of execute is not
        /// used, so the method returns true whatever happens.
        /// </summary>
        static bool supprime(TABLE table, string auteur)
        {
            bool ret = true;
            string cmd = "DELETE FROM ";
            switch (table)
            {
                case TABLE.DOSAGE: cmd += TableDosage;
                    break;
                case TABLE.CINETIQUE: cmd += TableCinetique;
                    break;
                case TABLE.MOL: cmd += TableMol;
                    break;
                case TABLE.EXO_UV: cmd += TableSpectresUV;
                    break;
                case TABLE.EXO_SPECTRO: cmd += TableExercicesSpectro;
                    break;
                case TABLE.BARRIERE: cmd += TableBarriereRotation;
                    break;
                case TABLE.EPOTCR: cmd += TableEpotCR;
                    break;
                case TABLE.DOCUMENT: cmd += TableDocuments;
                    break;
                case TABLE.VIBRATION: cmd += TableVibration;
                    break;
            }
            cmd += " WHERE Auteur = @auteur";
            SQLiteCommand scmd = new SQLiteCommand(cmd);
            scmd.Parameters.AddWithValue("@auteur", auteur);
            execute(scmd);
            return ret;
        }
        /// <summary>
        /// Runs the per-table delete for one author over each listed table in turn. Each call is
        /// independent, so a failure in one does not stop the others.
        /// </summary>
        static bool supprime(string auteur)
        {
            bool ret = true;
            supprime(TABLE.DOSAGE, auteur);
            supprime(TABLE.CINETIQUE, auteur);
            supprime(TABLE.MOL, auteur);
            supprime(TABLE.EXO_SPECTRO, auteur);
            supprime(TABLE.EXO_UV, auteur);
            supprime(TABLE.BARRIERE, auteur);
            supprime(TABLE.EPOTCR, auteur);
            supprime(TABLE.SPECTRE_UV, auteur);
            supprime(TABLE.DOCUMENT, auteur);
            supprime(TABLE.VIBRATION, auteur);
            return ret;
        }
        /// <summary>
        /// suppression au démarrage
        /// </summary>
        /// <returns></returns>
        public static bool SupprimeProf()
        {
            // Removes the rows written under AuteurProf from each of those tables.
            return supprime(AuteurProf);
        }

        /// <summary>
        /// suppression au démarrage
        /// </summary>
        /// <returns></returns>
        public static bool SupprimeEleve()
        {
            // Removes the rows written under AuteurEleve from each of those tables.
            return supprime(AuteurEleve);
        }

        /// <summary>
        /// suppression à l'aide du bounton única
        /// table indiquée
        /// </summary>
        /// <returns></returns>
        public static bool SupprimeProf(TABLE table)
        {
            // Same per-author delete, limited to the table given.
            return supprime(table, AuteurProf);
        }

        /// <summary>
        /// suppression au démarrage
        /// </summary>
        /// <returns></returns>
        public static bool SupprimeEleve(TABLE table)
        {
            // Same per-author delete for AuteurEleve, limited to the table given.
            return supprime(table, AuteurEleve);
        }

        /// <summary>
        /// suppression des entries indiquées dans la liste en même temps et du même auteur
        /// </summary>
        public static bool SupprimeSelection(TABLE table, StringCollection titres)
        {
            // Each title gets its own DELETE on its own connection. Rows are matched on Titre
            // alone, whatever their Auteur, so every row with a listed title is removed. An empty
            // collection deletes nothing, and the result is always true.
            bool ret = true;
            string cmd;
            foreach(string titre in titres)
            {
                cmd = "DELETE FROM ";
                switch (table)
                {
                    case TABLE.DOSAGE: cmd += TableDosage;
                        break;
                    case TABLE.CINETIQUE: cmd += TableCinetique;
                        break;
                    case TABLE.MOL: cmd += TableMol;
                        break;
                    case TABLE.EXO_UV: cmd += TableSpectresUV;
                        break;
                    case TABLE.EXO_SPECTRO: cmd += TableExercicesSpectro;
                        break;
                    case TABLE.BARRIERE: cmd += TableBarriereRotation;
                        break;
                    case TABLE.EPOTCR: cmd += TableEpotCR;
                        break;
                    case TABLE.DOCUMENT: cmd += TableDocuments;
                        break;
                    case TABLE.VIBRATION: cmd += TableVibration;
                        break;
                }
                cmd += " WHERE Titre = @titre";
                SQLiteCommand scmd = new SQLiteCommand(cmd);
                scmd.Parameters.AddWithValue("@titre", titre);
                execute(scmd);
            }
            return ret;
        }

        #region table locale pour selectionner les entrées à supprimer
        /// <summary>
        /// Fills a new table with the Auteur and Titre columns of every row of the chosen library;
        /// the Titre values are what SupprimeSelection matches on. No exception is caught here.
        /// </summary>
        public static DataTable DataTable(TABLE table)
        {
            DataTable dataTable = new DataTable();
            using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
            {
                cnn.Open();

                string cmdStr = "SELECT Auteur, Titre FROM ";
                switch (table)
                {
                    case TABLE.DOSAGE: cmdStr += TableDosage;
                        break;
                    case TABLE.CINETIQUE: cmdStr += TableCinetique;
                        break;
                    case TABLE.MOL: cmdStr += TableMol;
                        break;
                    case TABLE.EXO_UV: cmdStr += TableSpectresUV;
                        break;
                    case TABLE.EXO_SPECTRO: cmdStr += TableExercicesSpectro;
                        break;
                    case TABLE.BARRIERE: cmdStr += TableBarriereRotation;
                        break;
                    case TABLE.EPOTCR: cmdStr += TableEpotCR;
                        break;
                    case TABLE.DOCUMENT: cmdStr += TableDocuments;
                        break;
                    case TABLE.VIBRATION: cmdStr += TableVibration;
                        break;
                }
                SQLiteCommand cmd = new SQLiteCommand(cmdStr, cnn);
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    da.Fill(dataTable);
                cmd.Dispose();
            }
            return dataTable;
        }




        #endregion



        #region private common function

        /// <summary>
        /// Runs a prepared command on a new connection and returns false on any exception. Unlike
        /// execute(string), it does not set DbError or ExceptionError. The command is disposed in
        /// every case, so the caller cannot reuse it.
        /// </summary>
        private static bool execute(SQLiteCommand cmd)
        {
            bool ret = true;
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    cnn.Open();
                    cmd.Connection = cnn;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cnn.Close();
                }
            }
            catch
            {
                ret = false;
            }
            finally
            {
                cmd.Dispose();
            }

            return ret;
        }
        /// <summary>
        /// True only when the statement changed at least one row, so a DELETE on an empty table
        /// reports false without any error being recorded. A caught exception sets DbError and
        /// ExceptionError.
        /// </summary>
        private static bool execute(string cmdStr)
        {
            bool ret = false;
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    cnn.Open();
                    DbCommand cmd = new SQLiteCommand(cnn);
                    cmd.CommandText = cmdStr;
                    ret = cmd.ExecuteNonQuery() > 0;
                    cnn.Close();
                }
            }
            catch (Exception e)
            {
                ret = false;
                ExceptionError = e;
                DbError = DBERROR.SQLITEERROR;
            }
            return ret;
        }


        /// <summary>
        /// Line breaks are stripped before running, so a statement laid out over several lines runs
        /// as one line. Returns the connection's last inserted rowid: the new row's id after an
        /// INSERT, or 0 when nothing was inserted on this fresh connection. It returns -1 on a
        /// negative count or a failure.
        /// </summary>
        private static int executeNonQuery(string cmdStr)
        {
            int ret = -1;
            cmdStr = cmdStr.Replace("\r", "");
            cmdStr = cmdStr.Replace("\n", "");
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    cnn.Open();
                    DbCommand cmd = new SQLiteCommand(cnn);
                    cmd.CommandText = cmdStr;
                    if (cmd.ExecuteNonQuery() >= 0)
                        ret = (int)cnn.LastInsertRowId;
                    cnn.Close();
                }
            }
            catch (Exception e)
            {
                ret = -1;
                ExceptionError = e;
                DbError = DBERROR.SQLITEERROR;
            }
            return ret;
        }
        /// <summary>
        /// Binds param[i] to paramValue[i] for each name in order. Extra values are ignored, and
        /// too few values throw inside the try, giving -1. The rowid rule matches the overload
        /// above, and insert and modif rely on it.
        /// </summary>
        private static int executeNonQuery(string cmdStr, StringCollection param, List<Object> paramValue)
        {
            int ret = -1;
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    cnn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(cnn);
                    cmd.CommandText = cmdStr;
                    int i = 0;
                    foreach (string str in param)
                    {
                        cmd.Parameters.AddWithValue(str, paramValue[i++]);
                    }
                    if (cmd.ExecuteNonQuery() >= 0)
                        ret = (int)cnn.LastInsertRowId;

                    cnn.Close();
                }

            }
            catch (Exception e)
            {
                ret = -1;
                ExceptionError = e;
                DbError = DBERROR.SQLITEERROR;
            }
            return ret;
        }

        /// <summary>
        /// réinitialise la base avec la valeur des autoincrements
        /// </summary>
        /// <returns></returns>
        static bool delete(string tableSource, bool force0 = false)
        {
            // Reached only when force0 is passed explicitly, since a one-argument call binds to
            // the other delete. The result of the DELETE is ignored. The return is true when the
            // sequence update ran without error, because executeNonQuery then yields 0 on its
            // fresh connection.
            int ret = 0;
            execute("DELETE FROM " + tableSource);
            if (force0)
                ret = executeNonQuery("UPDATE SQLITE_SEQUENCE SET SEQ = -1 WHERE NAME = @tableName", new StringCollection() { "@tableName" }, new List<object>() { tableSource });
            else
                ret = executeNonQuery("UPDATE SQLITE_SEQUENCE SET SEQ = 0 WHERE NAME = @tableName", new StringCollection() { "@tableName" }, new List<object>() { tableSource });

            return ret == 0;
        }
        /// <summary>
        /// Empties tableDest and fills it with SELECT * from tableSource, so both tables must have
        /// the same columns in the same order. Returns true only if at least one row was copied. An
        /// empty source leaves the destination empty and returns false, as does a failed insert.
        /// </summary>
        static bool transfert(string tableSource, string tableDest)
        {
            execute("DELETE FROM " + tableDest);

            return execute("INSERT INTO " + tableDest + " SELECT * FROM " + tableSource);

        }

        /// <summary>
        /// True when at least one row has champ equal to value; a query error propagates as an
        /// exception.
        /// </summary>
        static bool existeData(string table, string champ, object value)
        {

            bool ret = false;
            DataTable dt = executeQuery(table, champ, value);
            if (dt != null && dt.Rows.Count >= 1)
                ret = true;

            return ret;
        }

        /// <summary>
        /// Returns the Idx of the first row returned for champ = value, or -1 when there is none.
        /// Idx is parsed from its text, so the column's integer type does not matter.
        /// </summary>
        static int existe(string table, string champ, object value)
        {
            int ret = -1;
            DataTable dt = executeQuery(table, champ, value);
            if (dt != null && dt.Rows.Count >= 1)
                ret = int.Parse(dt.Rows[0]["Idx"].ToString());

            return ret;
        }

        /// <summary>
        /// Shortcut keyed on the Titre column, used by the cycle upsert.
        /// </summary>
        static int existe(string table, string titre)
        {
            return existe(table, "Titre", titre);
        }

        /// <summary>
        /// exécution d'une query catégorie select
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        static DataTable executeQuery(string cmdStr, StringCollection param, List<Object> paramValue)
        {
            // Never returns null: on a SQLite error the table holds whatever Fill loaded before
            // the failure, and DbError and ExceptionError record the error. reconstruit calls it
            // with empty lists when no parameter is needed.
            DataTable dataTable = new DataTable();
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    cnn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(cnn);
                    cmd.CommandText = cmdStr;
                    int i = 0;
                    foreach (string str in param)
                    {
                        // str == param[i]
                        cmd.Parameters.AddWithValue(str, paramValue[i++]);
                    }
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        da.Fill(dataTable);
                    cnn.Close();
                }
            }
            catch (Exception e)
            {
                ExceptionError = e;
                DbError = DBERROR.SQLITEERROR;
            }
            return dataTable;
        }
        /// <summary>
        /// Only value is bound as a parameter; table and field go into the SQL text, so they must
        /// be valid identifiers. The connection is not opened here, because Fill opens and closes
        /// it itself. Exceptions are not caught.
        /// </summary>
        static DataTable executeQuery(string table, string @field, object value)
        {
            DataTable dataTable = new DataTable();
            using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + table + " WHERE " + @field + " = @param", cnn);
                cmd.Parameters.AddWithValue("@param", value);
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    da.Fill(dataTable);
            }
            return dataTable;
        }

        /// <summary>
        /// andor is placed between the two conditions. With AND, a row must match both values; with
        /// OR, either one is enough.
        /// </summary>
        static DataTable executeQuery(string table, string field1, object value1, string field2, object value2, string andor)
        {
            DataTable dataTable = new DataTable();
            using (SQLiteConnection cnn = new SQLiteConnection(ConnectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + table + " WHERE " + field1 + " = @param1 " + andor + " " + field2 + " =@param2", cnn);
                cmd.Parameters.AddWithValue("@param1", value1);
                cmd.Parameters.AddWithValue("@param2", value2);
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    da.Fill(dataTable);
            }
            return dataTable;
        }
        #endregion

        #region construction de la base cycles

        static void constructDBCycle()
        {

        }

        /// <summary>
        /// Prepare la table TableCycle
        /// </summary>
        static void prepareDBCycle()
        {
            // The cycle table and its step table are both emptied first. Then six built-in cycles
            // are saved under DossierCycles.
            clearDBCycle();

            createAndAdd(DossierCycles, TelbeTra.Cycle.CycleCatalytique.Wilkinson);
            createAndAdd(DossierCycles, TelbeTra.Cycle.CycleCatalytique.WilkinsonCache);
            createAndAdd(DossierCycles, TelbeTra.Cycle.CycleCatalytique.Hydrosilylation);
            createAndAdd(DossierCycles, TelbeTra.Cycle.CycleCatalytique.Hydrocyanation);
            createAndAdd(DossierCycles, TelbeTra.Cycle.CycleCatalytique.Wacker);
            createAndAdd(DossierCycles, TelbeTra.Cycle.CycleCatalytique.Oxo);

        }

        static void updateDBCycle()
        {

        }

        /// <summary>
        /// Sets Dossier on the given cycle object before saving it, so the object itself keeps the
        /// new folder.
        /// </summary>
        static void createAndAdd(string dossier, TelbeTra.Cycle.CycleCatalytique cycle)
        {
            cycle.Dossier = dossier;
            Add(cycle);
        }

        static void clearDBCycle()
        {
            // Each delete resets the sequence only for a table that had rows, and both run even if
            // the first reports false.
            delete(TableCycle);
            delete(TableStepCycle);
        }


        #endregion

        #region requetes cycles

        /// <summary>
        /// Upsert keyed on Titre: existe returns the first matching Idx or -1, then the cycle is
        /// inserted or updated by Idx. The result reflects DbError, which stays SQLITEERROR after
        /// any earlier failure until OnStartup resets it.
        /// </summary>
        public static bool Add(TelbeTra.Cycle.CycleCatalytique entry)
        {
            int idx = existe(TableCycle, entry.Titre);
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);

            return DbError == DBERROR.AUCUNE;
        }


        #endregion
    }
}
