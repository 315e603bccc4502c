/*
 * Turns fixed choices of table and folder into lists of record titles read from the SQLite
 * database named by ChimPackDB.ConnectionString. Each public property or method picks a table and,
 * usually, a Dossier value, then hands off to a private query builder that creates an
 * SQLiteCommand with the folder bound as a parameter. Every builder passes its command to one of
 * three readers (liste, liste with a field name, listeExerciceSpectro). Each reader opens its own
 * connection, fills a DataSet and copies one text column of each row into a new StringCollection.
 * Nothing is cached, so every property read runs a new query, and an empty connection string
 * yields an empty list without touching the database.
 */
using ChimSol;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        #region --------------------- Tables -----------------------------

        #region ----------- Tous --------------------

        /// <summary>
        /// Titles of TableMol rows whose Dossier equals this folder constant. Every ListeMolecules
        /// property below follows the same pattern with a different folder. Each read builds a new
        /// command and opens a new connection, so reading a property twice costs two queries and
        /// returns two separate collections.
        /// </summary>
        public static StringCollection ListeMoleculesCetones { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierCetones); } }

        public static StringCollection ListeMoleculesDerivesSoufres { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierDerivesSoufres); } }

        public static StringCollection ListeMoleculesDrogues { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierDrogues); } }

        public static StringCollection ListeMoleculesEsters { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierEsters); } }

        public static StringCollection ListeMoleculesEthers { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierEthers); } }

        public static StringCollection ListeMoleculesHalogenoalcanes { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierHalogenoalcanes); } }

        public static StringCollection ListeMoleculesHeteroaromatiques { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierHeteroaromatiques); } }

        public static StringCollection ListeMoleculesHydrateCarbone { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierHydrateCarbone); } }

        public static StringCollection ListeMoleculesMacrocycles { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierMacrocycles); } }

        public static StringCollection ListeMoleculesNitriles { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierNitriles); } }

        public static StringCollection ListeMoleculesNitroalcanes { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierNitroalcanes); } }

        public static StringCollection ListeMoleculesPeptides { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierPeptides); } }

        public static StringCollection ListeMoleculesProduitsNaturels { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierProduitsNaturels); } }

        #region --- Molécules double dossiers ---

        /// <summary>
        /// Same single-folder query as the other molecule lists: a molecule is listed here only
        /// when its Dossier column holds exactly this folder value, so one row can appear in just
        /// one of these lists.
        /// </summary>
        public static StringCollection ListeMoleculesComposesPolycycliques { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierComposesPolycycliques); } }
        #endregion

        #endregion

        #region ------------ Molecules --------------

        /// <summary>
        /// The molecule lists in this region differ from those above only by the folder constant
        /// passed to Liste(table, dossier).
        /// </summary>
        public static StringCollection ListeMoleculesAmides { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierAmides); } }

        public static StringCollection ListeMoleculesAcidesGras { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierAcidesGras); } }

        public static StringCollection ListeMoleculesAcidesAmines { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierAcidesAmines); } }

        public static StringCollection ListeMoleculesAldehydes { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierAldehydes); } }

        public static StringCollection ListeMoleculesChlorureAcides { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierChlorureAcides); } }

        public static StringCollection ListeMoleculesRX { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierRX); } }

        public static StringCollection ListeMoleculesCarbonyles { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierCarbonyles); } }

        /// <summary>
        /// The property name says Acides, but the folder it matches is DossierAcidesCarboxyliques.
        /// The IR and RMN Acides lists use the same folder.
        /// </summary>
        public static StringCollection ListeMoleculesAcides { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierAcidesCarboxyliques); } }

        public static StringCollection ListeMoleculesBio { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierBio); } }

        /// <summary>
        /// The folder here is the literal "Divers" rather than a ChimPackDB constant. The IR, RMN
        /// and exercise lists and the IR and RMN folder lists use the same literal, so renaming
        /// that folder in the database means changing every occurrence.
        /// </summary>
        public static StringCollection ListeMoleculesDivers { get { return Liste(ChimPackDB.TableMol, "Divers"); } }

        public static StringCollection ListeMoleculesPersonnel { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierPersonnel); } }

        public static StringCollection ListeMoleculesMine { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierMine); } }

        public static StringCollection ListeMoleculesComplexes { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierComplexes); } }

        public static StringCollection ListeMoleculesIons { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierIons); } }

        public static StringCollection ListeMoleculesDiatomiques { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierDiatomiques); } }

        public static StringCollection ListeMoleculesFragments { get { return Liste(ChimPackDB.TableMol, ChimPackDB.DossierFragments); } } 

        #endregion

        #region ----------- TableSpectreIR ------------

        #region --- Tous ---
        
        /// <summary>
        /// This "all" list still goes through the TypeSpectre = 1 condition of ListeSpectresIR(),
        /// so IR rows of any other TypeSpectre are left out. The RMN and UV "all" lists have no
        /// such condition.
        /// </summary>
        public static StringCollection ListeSpectresIRAll { get { return ListeSpectresIR(); } }

        /// <summary>
        /// The folders of the IR page's gallery (PageIRViewModel.UpdateBibliotheque), which its
        /// save dialog offers.
        /// </summary>
        public static StringCollection ListeDossiersSpectresIR { get { return new StringCollection() { DossierAlcanes, DossierAlcenes, DossierAlcynes, DossierCycles, DossierAromatiques, DossierRX, DossierAlcools, DossierAmines, DossierCarbonyles, DossierAcidesCarboxyliques, DossierEsters, DossierAmides, DossierAnhydrideAcides, DossierNitriles, DossierBio, "Divers", DossierPersonnel }; } }

        #endregion

        #region ------------ Molecules --------------

        /// <summary>
        /// Folder-filtered IR titles. ListeSpectresIR(string) also requires TypeSpectre = 1, so a
        /// row in this folder with another type does not appear.
        /// </summary>
        public static StringCollection ListeSpectresIRAlcanes { get { return ListeSpectresIR(ChimPackDB.DossierAlcanes); } }

        public static StringCollection ListeSpectresIRAlcenes { get { return ListeSpectresIR(ChimPackDB.DossierAlcenes); } }

        public static StringCollection ListeSpectresIRAlcynes { get { return ListeSpectresIR(ChimPackDB.DossierAlcynes); } }

        public static StringCollection ListeSpectresIRCycles { get { return ListeSpectresIR(ChimPackDB.DossierCycles); } }

        public static StringCollection ListeSpectresIRAromatiques { get { return ListeSpectresIR(ChimPackDB.DossierAromatiques); } }

        public static StringCollection ListeSpectresIRRX { get { return ListeSpectresIR(ChimPackDB.DossierRX); } }

        public static StringCollection ListeSpectresIRAlcools { get { return ListeSpectresIR(ChimPackDB.DossierAlcools); } }

        public static StringCollection ListeSpectresIRAmines { get { return ListeSpectresIR(ChimPackDB.DossierAmines); } }

        public static StringCollection ListeSpectresIRCarbonyles { get { return ListeSpectresIR(ChimPackDB.DossierCarbonyles); } }

        /// <summary>
        /// Matches the DossierAcidesCarboxyliques folder, the same one used by
        /// ListeMoleculesAcides.
        /// </summary>
        public static StringCollection ListeSpectresIRAcides { get { return ListeSpectresIR(ChimPackDB.DossierAcidesCarboxyliques); } }

        public static StringCollection ListeSpectresIRBio { get { return ListeSpectresIR(ChimPackDB.DossierBio); } }

        /// <summary>
        /// Uses the literal "Divers" folder, as do the other Divers lists in this file.
        /// </summary>
        public static StringCollection ListeSpectresIRDivers { get { return ListeSpectresIR("Divers"); } }

        public static StringCollection ListeSpectresIRPersonnel { get { return ListeSpectresIR(ChimPackDB.DossierPersonnel); } }
        
        #endregion

        #endregion

        #region ----------- TableSpectreRMN -----------

        #region --- Tous ---
        /// <summary>
        /// Every row of TableSpectresRMN, with no folder or type condition, so experimental and
        /// image entries appear here alongside the per-folder ones.
        /// </summary>
        public static StringCollection ListeSpectresRMNAll { get { return ListeSpectresRMN(); } }

        /// <summary>
        /// The folders of the NMR page's gallery of recorded spectra
        /// (PageRMNViewModel.UpdateBibliothequeExperimental), which its save dialog offers.
        /// </summary>
        public static StringCollection ListeDossiersSpectresRMN { get { return new StringCollection() { DossierAlcanes, DossierAlcenes, DossierAlcynes, DossierCycles, DossierAromatiques, DossierRX, DossierAlcools, DossierAmines, DossierCarbonyles, DossierAcidesCarboxyliques, DossierBio, "Divers", DossierPersonnel, DossierImage }; } }
        #endregion

        #region ------------ Molecules --------------

        /// <summary>
        /// RMN folder lists match on Dossier only. Unlike the IR ones, no TypeSpectre condition
        /// applies.
        /// </summary>
        public static StringCollection ListeSpectresRMNAlcanes { get { return ListeSpectresRMN(ChimPackDB.DossierAlcanes); } }

        public static StringCollection ListeSpectresRMNAlcenes { get { return ListeSpectresRMN(ChimPackDB.DossierAlcenes); } }

        public static StringCollection ListeSpectresRMNAlcynes { get { return ListeSpectresRMN(ChimPackDB.DossierAlcynes); } }

        public static StringCollection ListeSpectresRMNCycles { get { return ListeSpectresRMN(ChimPackDB.DossierCycles); } }

        public static StringCollection ListeSpectresRMNAromatiques { get { return ListeSpectresRMN(ChimPackDB.DossierAromatiques); } }

        public static StringCollection ListeSpectresRMNRX { get { return ListeSpectresRMN(ChimPackDB.DossierRX); } }

        public static StringCollection ListeSpectresRMNAlcools { get { return ListeSpectresRMN(ChimPackDB.DossierAlcools); } }

        public static StringCollection ListeSpectresRMNAmines { get { return ListeSpectresRMN(ChimPackDB.DossierAmines); } }

        public static StringCollection ListeSpectresRMNCarbonyles { get { return ListeSpectresRMN(ChimPackDB.DossierCarbonyles); } }

        public static StringCollection ListeSpectresRMNAcides { get { return ListeSpectresRMN(ChimPackDB.DossierAcidesCarboxyliques); } }

        public static StringCollection ListeSpectresRMNBio { get { return ListeSpectresRMN(ChimPackDB.DossierBio); } }

        public static StringCollection ListeSpectresRMNDivers { get { return ListeSpectresRMN("Divers"); } }

        public static StringCollection ListeSpectresRMNPersonnel { get { return ListeSpectresRMN(ChimPackDB.DossierPersonnel); } }

        #endregion

        #region ------------ Experimentaux --------------

        /// <summary>
        /// Titles stored under DossierExperimental. That folder does not appear in
        /// ListeDossiersSpectresRMN.
        /// </summary>
        public static StringCollection ListeSpectresRMNExperimental { get { return ListeSpectresRMN(ChimPackDB.DossierExperimental); } }
        #endregion

        #region --- Images ---
        /// <summary>
        /// Titles stored under DossierImage, which ListeDossiersSpectresRMN does include.
        /// </summary>
        public static StringCollection ListeSpectresRMNImages { get { return ListeSpectresRMN(ChimPackDB.DossierImage); } }
        #endregion

        #endregion

        #region ----------- TableSpectreUV ------------

        #region ----------- Tous -----------

        /// <summary>
        /// Every row of TableSpectresUV with no condition, whatever its folder.
        /// </summary>
        public static StringCollection ListeSpectresUVAll { get { return ListeSpectresUV(); } }

        /// <summary>
        /// The folders of the UV page's gallery, which its save dialog offers.
        /// </summary>
        public static StringCollection ListeDossiersSpectresUV { get { return new StringCollection() { DossierInorganique, DossierOrganique, DossierPersonnel }; } }
        #endregion


        #region ------------ Molecules --------------

        /// <summary>
        /// UV lists filter on Dossier alone. The three folders read here are the same three
        /// returned by ListeDossiersSpectresUV.
        /// </summary>
        public static StringCollection ListeSpectresUVInorganique { get { return ListeSpectresUV(ChimPackDB.DossierInorganique); } }

        public static StringCollection ListeSpectresUVOrganique { get { return ListeSpectresUV(ChimPackDB.DossierOrganique); } }

        public static StringCollection ListeSpectresUVPersonnel { get { return ListeSpectresUV(ChimPackDB.DossierPersonnel); } }
        #endregion

        #endregion

        #region ----------- TableExercicesSpectro -----------
        /// <summary>
        /// Titles of every exercise row, whatever its folder and whichever spectra it holds. This
        /// differs from the filtered ListeExercicesSpectro methods below.
        /// </summary>
        public static StringCollection ListeExercicesSpectro { get { return Liste(ChimPackDB.TableExercicesSpectro); } }

        /// <summary>
        /// filtre picks which spectrum column must be non-empty: 0 UV, 1 IR, 2 RMN. Any other value
        /// returns an empty list. The folder and the filter are independent, so
        /// ListeExercicesSpectroIR(0) returns the exercises of the IR folder that have a UV
        /// spectrum name.
        /// </summary>
        public static StringCollection ListeExercicesSpectroUV(int filtre) { return ListeExerciceSpectro(ChimPackDB.DossierUV, filtre); }

        public static StringCollection ListeExercicesSpectroIR(int filtre) { return ListeExerciceSpectro(ChimPackDB.DossierIR, filtre); }

        public static StringCollection ListeExercicesSpectroRMN(int filtre) { return ListeExerciceSpectro(ChimPackDB.DossierRMN, filtre); }

        /// <summary>
        /// Exercises of the literal "Divers" folder, filtered by filtre as in the other methods of
        /// this group.
        /// </summary>
        public static StringCollection ListeExercicesSpectroDivers(int filtre) { return ListeExerciceSpectro("Divers", filtre); }

        public static StringCollection ListeExercicesSpectroPersonnel(int filtre) { return ListeExerciceSpectro(ChimPackDB.DossierPersonnel, filtre); }
        #endregion

        #region ------------------- Cycles -------------------

        #region ------------- Tous ----------------

        /// <summary>
        /// Whole-table listing through the public Liste(table), with no folder or exercise
        /// condition.
        /// </summary>
        public static StringCollection ListeCyclesAll { get { return ChimPackDB.Liste(ChimPackDB.TableCycle); } }  
        #endregion

        #region ------------- Molécules ----------------

        /// <summary>
        /// No FlagExercice condition, so both exercise and non-exercise cycle rows of this folder
        /// appear. ListeExercicesCycles below keeps only rows with FlagExercice = 1.
        /// </summary>
        public static StringCollection ListeCyclesMecanismes { get { return Liste(ChimPackDB.TableCycle, ChimPackDB.DossierCycles); } }
        #endregion

        #region ------------- Images ----------------

        /// <summary>
        /// Rows of TableCycle stored under DossierImage. Any FlagExercice value is accepted.
        /// </summary>
        public static StringCollection ListeCyclesImages { get { return Liste(ChimPackDB.TableCycle, ChimPackDB.DossierImage); } }
        #endregion

        #region ------------- Perso ----------------

        public static StringCollection ListeCyclesPersonnel { get { return Liste(ChimPackDB.TableCycle, ChimPackDB.DossierPersonnel); } }
        #endregion

        #region ------------- Exercices ----------------

        public static StringCollection ListeExercicesCycles { get { return Liste(ChimPackDB.TableCycle, ChimPackDB.DossierCycles, true); } }  
        /// <summary>
        /// Same exercise condition, applied to the DossierCollection folder of TableCycle.
        /// </summary>
        public static StringCollection ListeExercicesCyclesCollection { get { return Liste(ChimPackDB.TableCycle, ChimPackDB.DossierCollection, true); } }
        #endregion

        #endregion

        #region ------------- Orbitales Frontières ----------------

        #region ------------- Tous ----------------

        /// <summary>
        /// Every row of TableOrbitalesFrontieres, including exercises and personal entries.
        /// </summary>
        public static StringCollection ListeOrbitalesFrontieresAll { get { return Liste(ChimPackDB.TableOrbitalesFrontieres); } }
        #endregion


        #region ------------- Réactivité ----------------
        /// <summary>
        /// Folder DossierOF with no FlagExercice condition, so it is a superset of
        /// ListeExercicesOrbitalesFrontieres.
        /// </summary>
        public static StringCollection ListeOrbitalesFrontieres { get { return Liste(ChimPackDB.TableOrbitalesFrontieres, ChimPackDB.DossierOF); } }

        #region ------------- Mécanisme ----------------

        public static StringCollection ListeOrbitalesFrontieresPersonnel { get { return Liste(ChimPackDB.TableOrbitalesFrontieres, ChimPackDB.DossierPersonnel); } }
        #endregion

        #region ------------- Exercices ----------------

        /// <summary>
        /// Only the DossierOF rows whose FlagExercice is 1.
        /// </summary>
        public static StringCollection ListeExercicesOrbitalesFrontieres { get { return Liste(ChimPackDB.TableOrbitalesFrontieres, ChimPackDB.DossierOF, true); } }  
        public static StringCollection ListeExercicesOrbitalesFrontieresCollection { get { return Liste(ChimPackDB.TableOrbitalesFrontieres, ChimPackDB.DossierCollection, true); } }
        #endregion
        #endregion
        #endregion

        #region ------------- TableIndicateurs ----------------

        #region --- tous ---

        /// <summary>
        /// Indicator lists are split by the Nature column, which holds the integer value of an
        /// INDICATEUR member, not by folder.
        /// </summary>
        public static StringCollection ListeIndicateursAcide { get { return ListeIndicateurs(INDICATEUR.ACIDE); } }

        public static StringCollection ListeIndicateursRedox { get { return ListeIndicateurs(INDICATEUR.REDOX); } }

        #endregion

        #endregion

        #region ------------- TableEpotCR ----------------

        /// <summary>
        /// The three EpotCR lists read the same table and differ only in the folder they match.
        /// </summary>
        public static StringCollection ListeEpotCR { get { return Liste(ChimPackDB.TableEpotCR, ChimPackDB.DossierEpotCR); } }

        public static StringCollection ListeEpotCRReaction { get { return Liste(ChimPackDB.TableEpotCR, ChimPackDB.DossierMecanisme); } }

        public static StringCollection ListeEpotCRConformation { get { return Liste(ChimPackDB.TableEpotCR, ChimPackDB.DossierConformations); } }

        #endregion

        #region ------------- TableVibrations ----------------
        /// <summary>
        /// Whole-table listing of TableVibration, with no folder condition.
        /// </summary>
        public static StringCollection ListeVibrations { get { return Liste(ChimPackDB.TableVibration); } }
        #endregion

        #region ------------- TableDocuments ----------------

        /// <summary>
        /// Every document title, including both the PDF and the image folders listed below.
        /// </summary>
        public static StringCollection ListeDocuments { get { return Liste(ChimPackDB.TableDocuments); } }
        public static StringCollection ListeDocumentsPDF { get { return ChimPackDB.Liste(ChimPackDB.TableDocuments, ChimPackDB.DossierPDF); } }
        public static StringCollection ListeDocumentsImages { get { return ChimPackDB.Liste(ChimPackDB.TableDocuments, ChimPackDB.DossierImage); } }

        #endregion
        #endregion

        #region -------------------------------------- Requêtes ----------------------------------------

        /// <summary>
        /// Builds the Nature query for one kind of indicator. The enum is cast to int because the
        /// column is compared with a number, so renumbering INDICATEUR members changes which rows
        /// match.
        /// </summary>
        private static StringCollection ListeIndicateurs(INDICATEUR nature)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"SELECT Titre FROM TableIndicateurs WHERE Nature = @nature");
            cmd.Parameters.AddWithValue(@"@nature", (int)nature);
            return liste(cmd);
        }

        #region -------------- Spectres --------------

        #region --- IR ---

        /// <summary>
        /// TypeSpectre = 1 is written into the SQL text, so both IR overloads apply it and callers
        /// cannot ask for another type through them.
        /// </summary>
        public static StringCollection ListeSpectresIR(string dossier)
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT Titre FROM TableSpectresIR WHERE Dossier = @dossier AND TypeSpectre = 1");
            cmd.Parameters.AddWithValue("@dossier", dossier);
            return liste(cmd);
        }

        /// <summary>
        /// Same type condition as the folder overload, applied over all folders.
        /// </summary>
        public static StringCollection ListeSpectresIR()
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT Titre FROM TableSpectresIR WHERE TypeSpectre = 1");
            return liste(cmd);
        }
        #endregion

        #region --- RMN ---

        /// <summary>
        /// Matches Dossier only. A null dossier binds NULL, and = never matches NULL in SQLite, so
        /// it yields an empty list.
        /// </summary>
        public static StringCollection ListeSpectresRMN(string dossier)
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT Titre FROM TableSpectresRMN WHERE Dossier = @dossier");
            cmd.Parameters.AddWithValue("@dossier", dossier);
            return liste(cmd);
        }

        /// <summary>
        /// No WHERE clause, so the result holds every title in TableSpectresRMN.
        /// </summary>
        public static StringCollection ListeSpectresRMN()
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT Titre FROM TableSpectresRMN");
            return liste(cmd);
        }
        #endregion

        #region --- UV ---
        /// <summary>
        /// No WHERE clause, so the result holds every title in TableSpectresUV.
        /// </summary>
        public static StringCollection ListeSpectresUV()
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT Titre FROM TableSpectresUV");
            return liste(cmd);
        }

        public static StringCollection ListeSpectresUV(string dossier)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"SELECT Titre FROM TableSpectresUV WHERE Dossier = @dossier");
            cmd.Parameters.AddWithValue(@"@dossier", dossier);
            return liste(cmd);
        }
        #endregion
        #endregion

        #region ------------- Exercices ----------------
        /// <summary>
        /// Uses SELECT * because listeExerciceSpectro reads the spectrum name columns as well as
        /// Titre to apply filtre.
        /// </summary>
        public static StringCollection ListeExerciceSpectro(string dossier, int filtre)
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM TableExercicesSpectro WHERE Dossier = @dossier");
            cmd.Parameters.AddWithValue("@dossier", dossier);
            return listeExerciceSpectro(cmd, filtre);
        }
        #endregion

        #region ------------- Molécules ----------------
        /// <summary>
        /// With flagIR true, the query adds SpectreIRNumerise = 1 and lists only the folder's
        /// molecules carrying that flag. With false, it lists every molecule of the folder.
        /// </summary>
        public static StringCollection ListeMoleculesInDossier(string dossier, bool flagIR)
        {
            SQLiteCommand cmd = new SQLiteCommand(flagIR ? @"SELECT Titre FROM TableMol WHERE Dossier = @dossier AND SpectreIRNumerise = 1" : "SELECT Titre FROM TableMol WHERE Dossier = @dossier");
            cmd.Parameters.AddWithValue("@dossier", dossier);
            return liste(cmd);
        }
        #endregion

        #region ------------------------------------------- Liste -------------------------------------------
        #region --- simple tri ---
        private static StringCollection Liste(string table, string dossier, string orderedField)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"SELECT Titre FROM " + table + " WHERE Dossier = @dossier ORDER BY " + orderedField);
            cmd.Parameters.AddWithValue("@dossier", dossier);
            return liste(cmd);
        }

        /// <summary>
        /// Most properties above end up here: the titles of table rows whose Dossier equals
        /// dossier, with no FlagExercice or other condition.
        /// </summary>
        private static StringCollection Liste(string table, string dossier)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"SELECT Titre FROM " + table + " WHERE Dossier = @dossier");
            cmd.Parameters.AddWithValue("@dossier", dossier);
            return liste(cmd);
        }

        /// <summary>
        /// Narrows Liste(table, dossier) to one SousDossier. Both values are parameters and a row
        /// must match both.
        /// </summary>
        private static StringCollection ListeSousDossier(string table, string dossier, string sousDossier)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"SELECT Titre FROM " + table + " WHERE Dossier = @dossier AND SousDossier = @sousDossier");
            cmd.Parameters.AddWithValue("@dossier", dossier);
            cmd.Parameters.AddWithValue("@sousDossier", sousDossier);
            return liste(cmd);
        }

        /// <summary>
        /// Chosen over the ordered overload by the bool argument type. flagExercice is stored as 1
        /// or 0, so true returns only exercise rows of the folder and false only non-exercise rows.
        /// </summary>
        private static StringCollection Liste(string table, string dossier, bool flagExercice)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"SELECT Titre FROM " + table + " WHERE Dossier = @dossier AND FlagExercice = @flag");
            cmd.Parameters.AddWithValue("@dossier", dossier);
            cmd.Parameters.AddWithValue("@flag", (flagExercice) ? 1 : 0);
            return liste(cmd);
        }

        /// <summary>
        /// The only public Liste overload. It has no WHERE clause, and the table name becomes part
        /// of the SQL text.
        /// </summary>
        public static StringCollection Liste(string table)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"SELECT Titre FROM " + table);
            return liste(cmd);
        }

        /// <summary>
        /// Filters the whole table on FlagExercice alone, whatever the folder, using the same 1 or
        /// 0 encoding as the folder overload.
        /// </summary>
        private static StringCollection Liste(string table, bool flagExercice)
        {
            SQLiteCommand cmd = new SQLiteCommand(@"SELECT Titre FROM " + table + " WHERE FlagExercice = @flag");
            cmd.Parameters.AddWithValue("@flag", (flagExercice) ? 1 : 0);
            return liste(cmd);
        }
        #endregion
        #endregion

        #region ------------------ Utilitaires ------------------
        /// <summary>
        /// Same reading steps as liste(cmd), but copies the column named fieldName. The command's
        /// SELECT must return that column, or the row indexer throws ArgumentException.
        /// </summary>
        private static StringCollection liste(SQLiteCommand cmd, string fieldName)
        {
            StringCollection tempAtLeaseOneParam = new StringCollection();
            // With no connection string, the method returns the empty collection without opening a
            // connection or disposing cmd.
            if (string.IsNullOrEmpty(ChimPackDB.ConnectionString)) return tempAtLeaseOneParam;

            // Each call gets its own connection, closed by the using block, so these readers share
            // no open connection between calls.
            using (SQLiteConnection connection = new SQLiteConnection(ChimPackDB.ConnectionString))
            {
                connection.Open();

                // Builders create commands without a connection. Attaching it here is what lets
                // the adapter run them.
                cmd.Connection = connection;
                using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(cmd))
                {
                    DataSet dsTemp = new DataSet();
                    // Fill runs the SELECT and loads every matching row into memory before any
                    // title is copied. A query that matches nothing still creates a table, which
                    // has zero rows and leaves the result empty.
                    dataAdapter.Fill(dsTemp);

                    #region Parsage de la table
                    // Tables[0] is the single result set, since each command holds one SELECT.
                    foreach (DataRow row in dsTemp.Tables[0].Rows)
                    {
                        // il faut verifier la collection de propriétés de la ligne                       
                        if (!row.HasErrors)
                        {
                            // The cast expects text. A NULL in the column would arrive as DBNull,
                            // which cannot be cast to string.
                            tempAtLeaseOneParam.Add((string)row[fieldName]);
                        }
                    }
                    #endregion
                }
                // The command is disposed after use, so it cannot be passed to a reader twice.
                // Every builder therefore creates a fresh one per call.
                cmd.Dispose();
            }

            return tempAtLeaseOneParam;
        }

        /// <summary>
        /// The reader behind all list builders in this file except ListeExerciceSpectro. It copies
        /// the Titre column of each row that has no errors.
        /// </summary>
        private static StringCollection liste(SQLiteCommand cmd)
        {
            StringCollection tempAtLeaseOneParam = new StringCollection();
            // An empty or null connection string short-circuits to an empty list, which callers
            // cannot tell apart from a folder with no rows.
            if (string.IsNullOrEmpty(ChimPackDB.ConnectionString)) return tempAtLeaseOneParam;

            using (SQLiteConnection connection = new SQLiteConnection(ChimPackDB.ConnectionString))
            {
                connection.Open();

                cmd.Connection = connection;
                using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(cmd))
                {
                    DataSet dsTemp = new DataSet();
                    // All rows are loaded into the DataSet first, then copied in the order the
                    // adapter returned them.
                    dataAdapter.Fill(dsTemp);

                    #region Parsage de la table
                    // Duplicates are kept, because StringCollection accepts repeated strings: two
                    // rows with the same Titre give two entries.
                    foreach (DataRow row in dsTemp.Tables[0].Rows)
                    {
                        // il faut verifier la collection de propriétés de la ligne                       
                        if (!row.HasErrors)
                        {
                            // Titre
                            tempAtLeaseOneParam.Add((string)row["Titre"]);
                        }
                    }
                    #endregion
                }
                // Disposed here for the same reason as in the other readers: each command serves
                // one query.
                cmd.Dispose();
            }

            return tempAtLeaseOneParam;
        }

        /// <summary>
        /// Like liste(cmd), but keeps a row's Titre only when the spectrum column chosen by filtre
        /// is non-empty. It relies on the SELECT * of ListeExerciceSpectro to supply those columns.
        /// </summary>
        private static StringCollection listeExerciceSpectro(SQLiteCommand cmd, int filtre)
        {
            StringCollection tempAtLeaseOneParam = new StringCollection();
            // No connection string means an empty list, whatever filtre is.
            if (string.IsNullOrEmpty(ChimPackDB.ConnectionString)) return tempAtLeaseOneParam;

            using (SQLiteConnection connection = new SQLiteConnection(ChimPackDB.ConnectionString))
            {
                connection.Open();

                cmd.Connection = connection;
                using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(cmd))
                {
                    DataSet dsTemp = new DataSet();
                    dataAdapter.Fill(dsTemp);

                    #region Parsage de la table
                    foreach (DataRow row in dsTemp.Tables[0].Rows)
                    {
                        // il faut verifier la collection de propriétés de la ligne                       
                        if (!row.HasErrors)
                        {
                            // filtre is checked per row. For example, a row with an empty
                            // SpectreUVName and a set SpectreIRName is skipped with filtre 0 and
                            // added with filtre 1.
                            switch (filtre)
                            {
                                case 0:
                                    // SpectreUV
                                    if (!string.IsNullOrEmpty((string)row["SpectreUVName"]))
                                        tempAtLeaseOneParam.Add((string)row["Titre"]);
                                    break;
                                // An IR exercise counts only when SpectreIRName holds a non-empty
                                // string.
                                case 1:
                                    // SpectreIR
                                    if (!string.IsNullOrEmpty((string)row["SpectreIRName"]))
                                        tempAtLeaseOneParam.Add((string)row["Titre"]);
                                    break;
                                // An RMN exercise counts when either the experimental or the
                                // simulated name is non-empty, so a row with only a simulated
                                // spectrum is still listed.
                                case 2:
                                    // SpectreRMN
                                    if (!string.IsNullOrEmpty((string)row["SpectreRMNExpName"]) || !string.IsNullOrEmpty((string)row["SpectreRMNSimuleName"]))
                                        tempAtLeaseOneParam.Add((string)row["Titre"]);
                                    break;
                                // Any other filtre adds nothing for any row, so the query runs but
                                // the result is empty.
                                default:
                                    break;
                            }
                        }
                    }
                    #endregion
                }
                // Disposed after the rows are read, as in the other readers.
                cmd.Dispose();
            }

            return tempAtLeaseOneParam;
        }

        private static void constructDBMol()
        {
        }
        #endregion
        #endregion
    }
}
