/*
 * Part of the static ChimPackDB class that stores spectroscopy data in SQLite tables: updates and
 * lookups for IR and NMR spectra, UV spectra, computed vibration modes and spectroscopy exercises.
 * Writes are parameterised INSERT or UPDATE statements passed to executeNonQuery as a SQL string
 * plus a list of parameter names and a list of values built in the same order. Reads call
 * executeQuery with a table, a column and a value, then turn the first row into an entry object.
 * Each public Add looks the title up with existe and then calls insert or modif, so Titre is the
 * key for these upserts. The prepare methods empty their table and then insert a built-in set of
 * sample records, and their helpers call insert directly rather than Add.
 */
namespace ChimPackPro.DataBase
{
    using TelbeTra;
    using Spectrosopie;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Collections.Specialized;
    using System.Data;
    using global::DataBase;
    using System.Data.SQLite;

    public static partial class ChimPackDB
    {
        #region Spectre IR

        /// <summary>
        /// Rewrites all listed columns of the IR row whose Idx matches, so fields left null or at
        /// their default on entry replace the stored values too. FlagExercice is not taken from the
        /// entry: it is true exactly when EnonceExercice is non-empty, so giving a spectrum a
        /// statement text is what marks it as an exercise.
        /// </summary>
        private static void modif(int idx, SpectreIREntryDB entry)
        {
            string sql = @"UPDATE TableSpectresIR SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, MolName = @MolName, CAS = @CAS, TypeSpectre = @TypeSpectre, OrigineSpectre = @OrigineSpectre, FormatSpectre = @FormatSpectre, Min = @Min, Max = @Max, Delta = @Delta, Data = @Data WHERE Idx = @idx";
            // The names here and the values below follow the same order, with @idx first. A column
            // added to the SQL needs its name and its value at the same position in both lists.
            StringCollection paramName = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@MolName", "@CAS", "@TypeSpectre", "@OrigineSpectre", "@FormatSpectre", "@Min", "@Max", "@Delta", "@Data" };
            List<object> paramValue = new List<object>() { idx, 
                entry.Titre,entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
                entry.MolName, entry.CAS, (int)entry.TypeSpectre, (int)entry.OrigineSpectre, (int)entry.FormatSpectre, entry.Min, entry.Max, entry.Delta, entry.Data};
            executeNonQuery(sql, paramName, paramValue);
        }

        /// <summary>
        /// Same update as the IR overload, with the three NMR-only columns Frequence, Solvant and
        /// Points appended last in the SQL, the names and the values.
        /// </summary>
        private static void modif(int idx, SpectreRMNEntryDB entry)
        {
            string sql = @"UPDATE TableSpectresRMN SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, MolName = @MolName, CAS = @CAS, TypeSpectre = @TypeSpectre, OrigineSpectre = @OrigineSpectre, FormatSpectre = @FormatSpectre, Min = @Min, Max = @Max, Delta = @Delta, Data = @Data, Frequence = @Frequence, Solvant = @Solvant, Points = @Points WHERE Idx = @idx";
            StringCollection paramName = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@MolName", "@CAS", "@TypeSpectre", "@OrigineSpectre", "@FormatSpectre", "@Min", "@Max", "@Delta", "@Data", "@Frequence", "@Solvant", "@Points" };
            List<object> paramValue = new List<object>() { idx, 
                entry.Titre,entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
                entry.MolName, entry.CAS, (int)entry.TypeSpectre, (int)entry.OrigineSpectre, (int)entry.FormatSpectre, entry.Min, entry.Max, entry.Delta, entry.Data,
            entry.Frequence, entry.Solvant, entry.Points};
            executeNonQuery(sql, paramName, paramValue);
        }

        /// <summary>
        /// Returns the first row whose Titre equals titre, converted by SpectreIRDB. It returns
        /// null when the query gives no table, finds no row, or the first row has errors. Any
        /// further matching rows are ignored.
        /// </summary>
        public static SpectreIREntryDB SpectreIRByTitre(string titre)
        {
            DataTable dt = executeQuery(TableSpectresIR, "Titre", titre);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return null;
            return SpectreIRDB.RecupereSpectre(dt.Rows[0]);
        }

        /// <summary>
        /// Same as SpectreIRByTitre but matches the CAS column. If several spectra share a CAS
        /// number, only the first returned row is converted.
        /// </summary>
        public static SpectreIREntryDB SpectreIRByCAS(string cas)
        {
            DataTable dt = executeQuery(TableSpectresIR, "CAS", cas);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return null;
            return SpectreIRDB.RecupereSpectre(dt.Rows[0]);
        }

        /// <summary>
        /// Runs the same CAS query with the same three checks, but only reports whether a usable
        /// first row exists. The row is not converted.
        /// </summary>
        public static bool PossedeSpectreIRWithCAS(string cas)
        {
            DataTable dt = executeQuery(TableSpectresIR, "CAS", cas);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return false;
            return true;
        }
        #endregion

        #region Spectre RMN
        /// <summary>
        /// NMR counterpart of SpectreIRByTitre, reading TableSpectresRMN and converting through
        /// SpectreRMNDB. It returns null in the same three cases.
        /// </summary>
        public static SpectreRMNEntryDB SpectreRMNByTitre(string titre)
        {
            DataTable dt = executeQuery(TableSpectresRMN, "Titre", titre);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return null;
            return SpectreRMNDB.RecupereSpectre(dt.Rows[0]);
        }

        /// <summary>
        /// NMR counterpart of SpectreIRByCAS. Only the first matching row is used.
        /// </summary>
        public static SpectreRMNEntryDB SpectreRMNByCAS(string cas)
        {
            DataTable dt = executeQuery(TableSpectresRMN, "CAS", cas);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return null;
            return SpectreRMNDB.RecupereSpectre(dt.Rows[0]);
        }

        /// <summary>
        /// True only when the CAS query on TableSpectresRMN returns a first row without errors.
        /// </summary>
        public static bool PossedeSpectreRMNWithCAS(string cas)
        {
            DataTable dt = executeQuery(TableSpectresRMN, "CAS", cas);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return false;
            return true;
        }
        #endregion

        #region Spectre UV
        #region privé
        private static void constructDBSpectresUV()
        {
        }

        /// <summary>
        /// Rebuilds the UV table from scratch: it is emptied first, then each built-in spectrum is
        /// inserted. createAndAdd calls insert with no title check, so without the clear every run
        /// would insert these titles again.
        /// </summary>
        private static void prepareDBSpectresUV()
        {
            clearDBSpectresUV();
            // inorga

            const string numerise = "RGB";
            // DELTA entries give Min, Max and Delta explicitly, here 400, 650 and 1, and take
            // their data from SpectreUVNumerisesChimGene. The last three numbers, 5, 110 and 255,
            // become Red, Green and Blue.
            createAndAdd("Sulfate de cuivre", DossierInorganique, "CuSO4", "", "7758-99-8", 1, "", FORMAT_SPECTRE.DELTA, 400, 650, 1, SpectreUVNumerisesChimGene.CuSO4(), numerise, 5, 110, 255);
            createAndAdd("Sulfate de nickel", DossierInorganique, "NiSO4", "", "", 0.01, "", FORMAT_SPECTRE.DELTA, 350, 700, 1, SpectreUVNumerisesChimGene.NiSO4(), numerise, 75, 160, 62);
            // XY entries pass 0, 0, 0 for Min, Max and Delta, which are stored as given, and take
            // their data from SpectreUVNumerises.
            createAndAdd("Chlorure de cobalt", DossierInorganique, "CoCl2", "", "", 1, "", FORMAT_SPECTRE.XY, 0, 0, 0, SpectreUVNumerises.ChlorureDeCobalt(), numerise, 242, 149, 178);
            createAndAdd("I2 dans KI", DossierInorganique, "I2", "", "", 0.005, "", FORMAT_SPECTRE.DELTA, 400, 700, 1, SpectreUVNumerisesChimGene.I2(), numerise, 230, 188, 57);
            createAndAdd("Permanganate de potassium", DossierInorganique, "KMnO4", "", "", 0.001, "", FORMAT_SPECTRE.DELTA, 400, 650, 1, SpectreUVNumerisesChimGene.KMnO4(), numerise, 184, 46, 163);
            createAndAdd("Sulfate de cérium IV", DossierInorganique, "Ce(SO4)2", "", "", 0.1, "", FORMAT_SPECTRE.DELTA, 400, 650, 1, SpectreUVNumerisesChimGene.Cerium4(), numerise, 224, 173, 17);
            // orga

            createAndAdd("BBT milieu acide", DossierOrganique, "BBT (acide)", "Bleu de bromothymol (acide)", "", 0.008, "", FORMAT_SPECTRE.DELTA, 400, 650, 1, SpectreUVNumerisesChimGene.BBT_acide(), numerise, 250, 254, 199);
            createAndAdd("BBT milieu basique", DossierOrganique, "BBT (basique)", "", "", 0.008, "", FORMAT_SPECTRE.DELTA, 400, 650, 1, SpectreUVNumerisesChimGene.BBT_basique(), numerise, 35, 110, 177);
            createAndAdd("BBT teinte sensible", DossierOrganique, "BBT (neutre)", "", "", 0.008, "", FORMAT_SPECTRE.DELTA, 400, 650, 1, SpectreUVNumerisesChimGene.BBT_neutre(), numerise, 103, 144, 76);
            createAndAdd("Phénolphtaléine milieu basique", DossierOrganique, "Phénolphtaléine (basique)", "Phénolphtaléine (forme acide)", "", 1, "", FORMAT_SPECTRE.XY, 0, 0, 0, SpectreUVNumerises.PhenolphtaleineBasique(), numerise, 254, 51, 203);
            createAndAdd("Bleu de méthylène", DossierOrganique, "Bleu de méthylène", "", "", 1, "", FORMAT_SPECTRE.XY, 0, 0, 0, SpectreUVNumerises.BleuMethylene(), numerise, 79, 130, 187);

            createAndAdd("Chlorophylle A", DossierOrganique, "Chlorophylle A", "", "", 1, "", FORMAT_SPECTRE.XY, 0, 0, 0, SpectreUVNumerises.ChlorophylleA(), numerise, 132, 204, 67);
            createAndAdd("Chlorophylle B", DossierOrganique, "Chlorophylle A", "", "", 1, "", FORMAT_SPECTRE.XY, 0, 0, 0, SpectreUVNumerises.ChlorophylleB(), numerise, 132, 204, 67);
            createAndAdd("Carotene", DossierOrganique, "Carotène", "Carotène (beta)", "", 1, "", FORMAT_SPECTRE.XY, 0, 0, 0, SpectreUVNumerises.Carotene(), numerise, 239, 167, 1);
            createAndAdd("Vert malachite", DossierOrganique, "Vert malachite", "", "", 1, "", FORMAT_SPECTRE.XY, 0, 0, 0, SpectreUVNumerises.VertMalachite(), numerise, 50, 150, 137);
        }

        /// <summary>
        /// Fills a SpectreUVEntryDB from the arguments and inserts it as a new row. The optional
        /// multiplicateur, dataY and auteur default to 1, "A" and AuteurOrigine, and end up in
        /// Multiplicateur, FormatOrd and Auteur. moE goes to MolEntry. Version, Info and the
        /// exercise fields are not set here, so the entry's own defaults are written for them.
        /// </summary>
        private static void createAndAdd(string titre, string doss, string moleculeName, string moE, string cas,
                                     double concentration, string conditions, FORMAT_SPECTRE format,
                                     double min, double max, double delta, string spectreDef, string formatCouleur, 
                                     int r, int g, int b, double multiplicateur = 1, string dataY = "A", string auteur = AuteurOrigine)
        {
            SpectreUVEntryDB entry = new SpectreUVEntryDB() { Titre = titre, Dossier = doss };
            entry.MolName = moleculeName;
            entry.CAS = cas;
            entry.Concentration = concentration;
            entry.Conditions = conditions;
            entry.FormatSpectre = format;
            entry.Min = min;
            entry.Max = max;
            entry.Delta = delta;
            // Data is stored as bytes, so spectreDef passes through JalteNex.Util.StringToByte
            // first.
            entry.Data = JalteNex.Util.StringToByte(spectreDef);
            entry.Auteur = auteur;
            entry.MolEntry = moE;
            entry.Couleur = formatCouleur;
            entry.Red = r;
            entry.Green = g;
            entry.Blue = b;
            entry.FormatOrd = dataY;
            entry.Multiplicateur = multiplicateur;
            insert(entry);
        }

        private static void updateDBSpectresUV()
        {
        }

        private static void clearDBSpectresUV()
        {
            delete(TableSpectresUV);
        }
        /// <summary>
        /// Upserts by title. existe searches the Titre column of TableSpectresUV: a negative result
        /// leads to an insert, and any other value is used as the Idx of the row to update. The
        /// returned flag comes from the shared DbError status read after the write, not from
        /// insert's return value.
        /// </summary>
        public static bool Add(SpectreUVEntryDB entry)
        {
            int idx = existe(TableSpectresUV, "Titre", entry.Titre);
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);
            return (DbError == DBERROR.AUCUNE);
        }
        /// <summary>
        /// Inserts a UV row with the 27 listed columns. Idx is not supplied, so the table assigns
        /// it. As in modif, FlagExercice is derived from EnonceExercice, and the three enum fields
        /// are written as their int values. The int from executeNonQuery is returned, but
        /// createAndAdd and Add both ignore it.
        /// </summary>
        private static int insert(SpectreUVEntryDB entry)
        {
            string sqlStatement = "INSERT INTO TableSpectresUV (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, MolName, CAS, TypeSpectre, OrigineSpectre, FormatSpectre, Min, Max, Delta, Data, MolEntry, FormatOrd, Concentration, Conditions, Couleur, Red, Green, Blue, Multiplicateur) VALUES"
                            + "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @MolName, @CAS, @TypeSpectre, @OrigineSpectre, @FormatSpectre, @Min, @Max, @Delta, @Data, @MolEntry, @FormatOrd, @Concentration, @Conditions, @Couleur, @Red, @Green, @Blue, @Multiplicateur)";

            StringCollection paramName = new StringCollection() { 
                "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache",
                "@MolName", "@CAS", "@TypeSpectre", "@OrigineSpectre", "@FormatSpectre", "@Min", "@Max", "@Delta", "@Data",
                "@MolEntry", "@FormatOrd", "@Concentration", "@Conditions", "@Couleur", "@Red", "@Green", "@Blue", "@Multiplicateur"};
            List<object> paramValue = new List<object>() { 
                entry.Titre,  entry.Dossier,  entry.Auteur,  entry.Version,  entry.Info,  !String.IsNullOrEmpty(entry.EnonceExercice),  entry.EnonceExercice,
                entry.ReponseExercice,  entry.Cache,  entry.MolName,  entry.CAS,  (int)entry.TypeSpectre,  (int)entry.OrigineSpectre,  (int)entry.FormatSpectre,  entry.Min, 
                entry.Max,  entry.Delta,  entry.Data,  entry.MolEntry,  entry.FormatOrd,  entry.Concentration,  entry.Conditions,  entry.Couleur,  entry.Red,  entry.Green, 
                entry.Blue,  entry.Multiplicateur};
            return executeNonQuery(sqlStatement, paramName, paramValue);
        }

        private static void modif(int idx, SpectreUVEntryDB entry)
        {
            string sql = @"UPDATE TableSpectresUV SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, MolName = @MolName, CAS = @CAS, TypeSpectre = @TypeSpectre, OrigineSpectre = @OrigineSpectre, FormatSpectre = @FormatSpectre, Min = @Min, Max = @Max, Delta = @Delta, Data = @Data, MolEntry = @MolEntry, FormatOrd = @FormatOrd, Concentration = @Concentration, Conditions = @Conditions, Couleur = @Couleur, Red = @Red, Green = @Green, Blue = @Blue, Multiplicateur = @Multiplicateur WHERE Idx = @idx";
            StringCollection paramName = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@MolName", "@CAS", "@TypeSpectre", "@OrigineSpectre", "@FormatSpectre", "@Min", "@Max", "@Delta", "@Data",
                "@MolEntry", "@FormatOrd", "@Concentration", "@Conditions", "@Couleur", "@Red", "@Green", "@Blue", "@Multiplicateur"};
            List<object> paramValue = new List<object>() { idx, 
                entry.Titre,entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
                entry.MolName, entry.CAS, (int)entry.TypeSpectre, (int)entry.OrigineSpectre, (int)entry.FormatSpectre, entry.Min, entry.Max, entry.Delta, entry.Data,
                entry.MolEntry, entry.FormatOrd, entry.Concentration, entry.Conditions, entry.Couleur, entry.Red, entry.Green, entry.Blue, entry.Multiplicateur};
            executeNonQuery(sql, paramName, paramValue);
        }
        #endregion

        #region public
        /// <summary>
        /// Looks up the first UV row by Titre and converts it with SpectreUVDB. It returns null
        /// when there is no table, no row, or the first row has errors.
        /// </summary>
        public static SpectreUVEntryDB SpectreUVByTitre(string titre)
        {
            DataTable dt = executeQuery(TableSpectresUV, "Titre", titre);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return null;
            return SpectreUVDB.RecupereSpectre(dt.Rows[0]);
        }

        /// <summary>
        /// Same as SpectreUVByTitre but matches on CAS. With duplicate CAS numbers, only the first
        /// row counts.
        /// </summary>
        public static SpectreUVEntryDB SpectreUVByCAS(string cas)
        {
            DataTable dt = executeQuery(TableSpectresUV, "CAS", cas);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return null;
            return SpectreUVDB.RecupereSpectre(dt.Rows[0]);
        }

        /// <summary>
        /// Reports whether the CAS query on TableSpectresUV yields a first row without errors,
        /// without converting it.
        /// </summary>
        public static bool PossedeSpectreUVWithCAS(string cas)
        {
            DataTable dt = executeQuery(TableSpectresUV, "CAS", cas);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return false;
            return true;
        }
        #endregion
        #endregion

        #region Vibration
        #region privé

        private static void constructDBVibration()
        {
        }

        /// <summary>
        /// Rebuilds the vibration table. After it is cleared, each call computes one molecule and
        /// stores one of its modes, chosen by its position in the computed vibration list. Methanol
        /// and propan-2-amine appear in several calls, and each call runs its own calculation.
        /// </summary>
        private static void prepareDBVibration()
        {
            clearDBVibration();
            createAndSaveModeVibration("Elongation OH alcool", "Méthanol", "CO", 11);
            createAndSaveModeVibration("Elongation CO alcool", "Méthanol", "CO", 2);
            createAndSaveModeVibration("Elongation C=O carbonyle", "Ethanal", "CC=O", 10);
            createAndSaveModeVibration("Elongation C=C alcène", "Ethène", "C=C", 7);
            createAndSaveModeVibration("Vibration dissymétrique amine primaire", "Propan-2-amine", "CC(N)C", 31);
            createAndSaveModeVibration("Vibration symétrique amine primaire", "Propan-2-amine", "CC(N)C", 32);
            createAndSaveModeVibration("Vibration CC (exemple)", "Pentane", "CCCCC", 30);
            createAndSaveModeVibration("Vibration CH dans un alcane (exemple)", "Pentane", "CCCCC", 37);
            createAndSaveModeVibration("Vibration CH dans une amine (exemple)", "Propan-2-amine", "CC(N)C", 28);
        }

        /// <summary>
        /// Computes the vibrations of the molecule given by smile, then inserts one
        /// VibrationEntryDB holding the serialised molecule, the mode at position indice and that
        /// mode's frequency.
        /// </summary>
        private static void createAndSaveModeVibration(string name, string molName, string smile, int indice)
        {
            // The Mol is built only from molName and the SMILES string; the other constructor
            // arguments are fixed placeholders.
            Mol mol = new Mol("tmp", "tmp", molName, smile, "?");
            // If the calculation reports failure in Item1, nothing is inserted, so that mode is
            // simply absent from the table and no error is raised here.
            if (!MopacUtil.VibrationMopac(ref mol).Item1)
                return;
            // Serialised after the call because mol is passed by ref, so the stored definition
            // reflects the object the calculation left.
            string molDef = mol.Serialise();
            double fr = 0;
            string vibrationDef = "";
            // An index outside the computed list still produces a row, with Frequence 0 and an
            // empty VibrationDef. For example, indice 11 on a molecule with only 9 computed modes
            // stores the molecule alone.
            if ((indice >= 0) && (indice < mol.Geometrie.Vibrations.Count))
            {
                Vibration vib = mol.Geometrie.Vibrations[indice];
                fr = vib.Frequence;
                vibrationDef = vib.Serialise();
            }
            // Dossier and Auteur are not set, so the entry's defaults are inserted for them.
            insert(new VibrationEntryDB() { Titre = name, MolName = molName, MolSmile = smile, IndiceVibration = indice, MolDef = molDef, VibrationDef = vibrationDef, Frequence = fr });
        }

        private static void updateDBVibration()
        {
        }

        private static void clearDBVibration()
        {
            delete(TableVibration);
        }

        /// <summary>
        /// Same title-based upsert as the UV Add, against TableVibration. The result is read from
        /// DbError after the write.
        /// </summary>
        public static bool Add(VibrationEntryDB entry)
        {
            int idx = existe(TableVibration, "Titre", entry.Titre);
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);
            return (DbError == DBERROR.AUCUNE);
        }
        /// <summary>
        /// Inserts the nine listed columns in matching name and value order. Idx is left to the
        /// table.
        /// </summary>
        private static int insert(VibrationEntryDB entry)
        {
            string sqlStatement = "INSERT INTO TableVibration (Titre, Dossier, Auteur, MolName, MolSmile, IndiceVibration, MolDef, VibrationDef, Frequence) VALUES"
                            + "(@Titre, @Dossier, @Auteur, @MolName, @MolSmile, @IndiceVibration, @MolDef, @VibrationDef, @Frequence)";

            StringCollection paramName = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@MolName", "@MolSmile", "@IndiceVibration", "@MolDef", "@VibrationDef", "@Frequence" };
            List<object> paramValue = new List<object>() {
                entry.Titre,  entry.Dossier,  entry.Auteur,  entry.MolName,  entry.MolSmile,  entry.IndiceVibration,  entry.MolDef,  entry.VibrationDef,  entry.Frequence};
            return executeNonQuery(sqlStatement, paramName, paramValue);
        }

        private static void modif(int idx, VibrationEntryDB entry)
        {
            string sql = @"UPDATE TableVibration SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, MolName = @MolName, MolSmile = @MolSmile, IndiceVibration = @IndiceVibration, MolDef = @MolDef, VibrationDef = @VibrationDef, Frequence = @Frequence WHERE Idx = @idx";
            StringCollection paramName = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@MolName", "@MolSmile", "@IndiceVibration", "@MolDef", "@VibrationDef", "@Frequence" };
            List<object> paramValue = new List<object>() { idx, 
                entry.Titre,entry.Dossier, entry.Auteur, entry.MolName, entry.MolSmile, entry.IndiceVibration, entry.MolDef, entry.VibrationDef, entry.Frequence};
            executeNonQuery(sql, paramName, paramValue);
        }
        #endregion
        #region public
        /// <summary>
        /// Returns the first vibration row whose Titre matches, converted by VibrationDB, or null
        /// in the same three cases as the spectrum lookups.
        /// </summary>
        public static VibrationEntryDB VibrationByTitre(string titre)
        {
            DataTable dt = executeQuery(TableVibration, "Titre", titre);
            if ((dt == null) || (dt.Rows.Count == 0) || dt.Rows[0].HasErrors)
                return null;
            return VibrationDB.RecupereVibration(dt.Rows[0]);
        }
        #endregion
        #endregion

        #region ExerciceSpectro
        #region privé

        private static void constructDBExercicesSpectro()
        {
        }

        /// <summary>
        /// Rebuilds the exercise table from built-in exercises. In each call, the last three flags
        /// choose whether the formula, the molar mass and the mass composition of the molecule
        /// found by CAS are added to the exercise's info text.
        /// </summary>
        private static void prepareDBExercicesSpectro()
        {
            clearDBSpectres(TableExercicesSpectro);
            
            // Only the simulated NMR name is set, which counts as one spectrum kind, so no summary
            // line is added. Because donneMasse and donneComposition are true, the info text has
            // two lines.
            createAndAddExerciceSpectro("Cherchez l'alcool !", DossierRMN, "Alcool en C4 \n RMNSimule - cache : MI", "Butan-2-ol", 
                "MI", "78-92-2", "", "Butan-2-ol", "", "",
                false, true, true);
            createAndAddExerciceSpectro("Cherchez le carbonyle !", DossierRMN, "Carbonyle en C4 \n RMNExp - cache : MI", "Butanone", 
                "MI", "78-92-3", "", "", "Butanone", "",
                true, false, false);

            createAndAddExerciceSpectro("C'est quoi ?", DossierIR, "Fonction ? \n RMN IR  - cache : MI", "phénol", 
                "M", "108-95-2", "Phénol", "", "Phénol", "", 
                false, true, true);
            createAndAddExerciceSpectro("C'est quoi la fonction ?", DossierIR, "Fonction ? \n IR  - cache : M", "Carbonyle", 
                "M", "107-87-9", "Pentan-2-one", "", "", "",
                false, false, false);
            createAndAddExerciceSpectro("C'est quoi la fonction 2 ?", DossierIR, "Fonction ? \n IR  - cache : M", "Carbonyle", 
                "M", "78-92-2", "Butan-2-ol", "", "", "", 
                true, false, false);
            createAndAddExerciceSpectro("C'est quoi la fonction 3 ?", DossierIR, "Fonction ? \n IR  - cache : M", "Carbonyle", 
                "M", "105-54-4", "Butanoate d'éthyle", "", "", "", 
                true, false, false);

            // The IR and experimental NMR names are set, so two kinds are counted. With all three
            // flags false, the info text is the single line "Exploite les spectres : IR RMN."
            createAndAddExerciceSpectro("Cherchez l'autre carbonyle !", "Divers", "Carbonyle en C5 +IR \n RMNSimule + IR - cache : M", "Pentan-2-one", 
                "M", "107-87-9", "Pentan-2-one", "", "Pentan-2-one", "", 
                false, false, false);
            createAndAddExerciceSpectro("Trouvez le spectre RMN !", "Divers", "Pentan-2-one \n RMNexp + IR - cache S", "yakacliquer", 
                "S", "107-87-9", "Pentan-2-one", "", "Pentan-2-one", "", 
                false, false, false);
        }

        private static void updateDBExercicesSpectro()
        {
        }

        /// <summary>
        /// Builds an ExerciceSpectroEntryDB from the arguments, assembles its InfoExercice text
        /// from the molecule data and the spectrum kinds used, then inserts it as a new row.
        /// </summary>
        private static void createAndAddExerciceSpectro(string titre, string dossier, string enonce, string reponse, 
            string cache, string casMol, string irName, string rmnSimulName, string rmnExpName, string uvName,
            bool donneFormule, bool donneMasse, bool donneComposition)
        {
            ExerciceSpectroEntryDB entry = new ExerciceSpectroEntryDB() { 
                Titre = titre, 
                Dossier = dossier, 
                EnonceExercice = enonce, 
                ReponseExercice = reponse,
                Cache = cache, 
                CASMol = casMol,
                SpectreIRName = irName, 
                SpectreRMNSimuleName = rmnSimulName, 
                SpectreRMNExpName = rmnExpName, 
                SpectreUVName = uvName};

            StringCollection sc = new StringCollection();
            // casMol is looked up through MolByCAS. When no molecule comes back, the three flags
            // have no effect, and only the spectrum summary can be added.
            if (casMol != null)
            {
                Mol mol = MolByCAS("bidon", casMol);
                if (mol != null)
                {
                    if (donneFormule)
                        sc.Add("Formule brute : " + mol.FormuleBrute);
                    if (donneMasse)
                        sc.Add("Masse molaire : " + mol.MasseMolaire.ToString(".0") + " g/mol");
                    if (donneComposition)
                        sc.Add("Composition (en masse) : " + mol.CompositionCentesimale);
                }
            }
            bool doIr = !String.IsNullOrEmpty(irName);
            bool doUv = !String.IsNullOrEmpty(uvName);
            // Experimental and simulated NMR count as one kind, so an exercise naming both still
            // adds only 1 to the count below.
            bool doRmn = (!String.IsNullOrEmpty(rmnExpName) || !String.IsNullOrEmpty(rmnSimulName));
            // The summary line is added only when at least two kinds are used. It always lists
            // them in the order UV, IR, RMN, whatever the order of the arguments.
            if ((doIr?1:0) + (doUv ? 1 : 0) + (doRmn ? 1 : 0) > 1)
            {
                string exploite = "Exploite les spectres :";
                if (doUv)
                    exploite += " UV";
                if (doIr)
                    exploite += " IR";
                if (doRmn)
                    exploite += " RMN";
                exploite += ".";
                sc.Add(exploite);
            }
            // Joins the collected lines with "\n" between them and none at the end; f marks the
            // first line. With no lines, InfoExercice is the empty string.
            bool f = true;
            string detail = "";
            foreach (string s in sc)
            {
                if (f)
                    f = false;
                else
                    detail += "\n";
                detail += s;
            }
            entry.InfoExercice = detail;
            // Inserted directly with no title check; prepareDBExercicesSpectro clears the table
            // before calling this.
            insert(entry);
        }

        private static void clearDBExercicesSpectro()
        {
            delete(TableExercicesSpectro);
        }
        /// <summary>
        /// Same title-based upsert against TableExercicesSpectro: a negative existe result inserts,
        /// otherwise that Idx is updated. The returned flag is read from DbError after the write.
        /// </summary>
        public static bool Add(ExerciceSpectroEntryDB entry)
        {
            int idx = existe(TableExercicesSpectro, "Titre", entry.Titre);
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);
            return (DbError == DBERROR.AUCUNE);
        }
        #endregion
        #endregion
    }
}
