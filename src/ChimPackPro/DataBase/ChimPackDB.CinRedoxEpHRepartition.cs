/*
 * Stores and reads the records behind three kinds of chemistry simulation: CinRedox studies,
 * potential-pH diagrams and distribution (Repartition) curves. It also looks up redox equations
 * and systems. Each kind follows one pattern. A prepareDB method empties its table and seeds fixed
 * entries through a createAndAdd helper that calls insert. Add looks the title up with existe and
 * then inserts or overwrites by Idx, and a ByTitre method turns the first matching row back into
 * an object through ChimSolDB. Add reports success through the class's shared DbError state rather
 * than through any return value of the write.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Windows;
using ChimSol;
using DataBase;
using Simulation;


namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        #region Sauces Redox
        /// <summary>
        /// Writes every field of eq back to TableSaucesEquationsRedox, in the row whose
        /// EquationRedoxID equals eq.EquationRedoxID. Being an UPDATE, it changes nothing when no
        /// row has that ID. The key also sits in the SET list, so it is rewritten with its own
        /// value. The EquationRedox argument type selects this overload over the modif(int, ...)
        /// ones below.
        /// </summary>
        private static void modif(EquationRedox eq)
        {
            // @EquationRedoxID is used in both SET and WHERE but appears only once in champsTable
            // and once in valeurs.
            string requete = "UPDATE TableSaucesEquationsRedox SET EquationRedoxID = @EquationRedoxID, RefRedoxID = @RefRedoxID, E0 = @E0, FormuleOx = @FormuleOx, FormuleRed = @FormuleRed, FormuleAutre = @FormuleAutre, DemiEquation = @DemiEquation, NNernst = @NNernst, CoeffOx = @CoeffOx, CoeffRed = @CoeffRed, CoeffH = @CoeffH, CoeffH2O = @CoeffH2O, CoeffH2 = @CoeffH2, CoeffO2 = @CoeffO2, CoeffAutre = @CoeffAutre,AutoRedox = @AutoRedox, DataCinRedox = @DataCinRedox, LogJ0 = @LogJ0, EtaOx = @EtaOx, EtaRed = @EtaRed, CourantDiffusionOx = @CourantDiffusionOx, CourantDiffusionRed = @CourantDiffusionRed ,CourantDiffusionAutre = @CourantDiffusionAutre, Alpha = @Alpha, IntensiteFlade = @IntensiteFlade, PotentielFlade = @PotentielFlade, CinetiqueReaction = @CinetiqueReaction WHERE EquationRedoxID = @EquationRedoxID";
            // champsTable and valeurs are written in the same order, name by name. A new column
            // needs its name and its value added at the same position in both lists.
            StringCollection champsTable = new StringCollection()
                {"@EquationRedoxID", "@RefRedoxID", "@E0", "@FormuleOx", "@FormuleRed", "@FormuleAutre", "@DemiEquation", "@NNernst", "@CoeffOx", "@CoeffRed", "@CoeffH", "@CoeffH2O", "@CoeffH2", "@CoeffO2", "@CoeffAutre", "@AutoRedox", "@DataCinRedox", "@LogJ0", "@EtaOx", "@EtaRed", "@CourantDiffusionOx", "@CourantDiffusionRed","@CourantDiffusionAutre", "@Alpha", "@IntensiteFlade", "@PotentielFlade", "@CinetiqueReaction"};
            // CinetiqueReaction is the only value converted before storing, through
            // ChimSolUtil.CinetiqueReactionToInt. Every other field goes in as it is.
            List<object> valeurs = new List<object>()
                {eq.EquationRedoxID, eq.RefRedoxID,eq.E0, eq.FormuleOx, eq.FormuleRed, eq.FormuleAutre, eq.DemiEquation, eq.NNernst, eq.CoeffOx, eq.CoeffRed, eq.CoeffH, eq.CoeffH2O, eq.CoeffH2, eq.CoeffO2, eq.CoeffAutre, eq.AutoRedox, eq.DataCinRedox, eq.LogJ0, eq.EtaOx, eq.EtaRed, eq.CourantDiffusionOx, eq.CourantDiffusionRed,eq.CourantDiffusionAutre, eq.Alpha, eq.IntensiteFlade, eq.PotentielFlade, ChimSolUtil.CinetiqueReactionToInt(eq.CinetiqueReaction)};
            executeNonQuery(requete, champsTable, valeurs);
        }

        /// <summary>
        /// Selects the rows whose EquationRedoxID equals the argument and converts only the first
        /// one through ChimSolDB.RecupereEquationRedox.
        /// </summary>
        public static EquationRedox EquationRedoxByEquationRedoxID(int equationRedoxID)
        {
            DataTable dataTable = executeQuery(ChimPackDB.TableSaucesEquationsRedox, "EquationRedoxID", equationRedoxID);
            // Null comes back when there is no table, no row, or a first row flagged with errors,
            // so callers must test for null. SystemeRedoxByFormule answers the same cases with an
            // empty object instead.
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
                return null;
            return ChimSolDB.RecupereEquationRedox(dataTable.Rows[0]);
        }

        /// <summary>
        /// The redox system whose formula is given (the label of the editors' system lists); an
        /// empty system when none has it, as ChimSolDB.SystemeRedoxBySymbole gives.
        /// </summary>
        public static SystemeRedox SystemeRedoxByFormule(string formule)
        {
            DataTable dataTable = executeQuery(ChimPackDB.TableSaucesSystemesRedox, "Formule", formule);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
                return new SystemeRedox();
            DataRow r = dataTable.Rows[0];
            // Each column is read through ToString, so EspeceRefID reaches the constructor as text
            // whatever its stored type, and a DBNull value becomes an empty string.
            return new SystemeRedox(r["Formule"].ToString(), r["Symbole"].ToString(), r["EspeceRefID"].ToString());
        }

        #endregion Sauces Redox

        #region CinRedox

        private static void constructDBCinRedox()
        {
        }

        /// <summary>
        /// Rebuilds the CinRedox table with four fixed studies. createAndAddC goes through insert,
        /// not Add, so no title is checked. The clear beforehand is what stops a second run from
        /// leaving every title twice.
        /// </summary>
        private static void prepareDBCinRedox()
        {
            clearDBCinRedox();


            createAndAddC("Etude du système Ag+/Ag en présence de Br-", DossierCinRedoxIE,
                ETUDE_CINREDOX.I_E, -1.0, 2.0, -1.0, 1.0,
                false, false,
                "1#7#5$1$0,071$-3$0,5$0$0$0$0$2$0$0$3$1$1$0,1$1$1$1#4$1$0,8$-3$0,5$0$0$0$2$0$0$0$3$0,1$1$0$1$1$1", "", "",
                0, "");

            // This is the only seeded study passing FlagDosage 1 with a non-empty InfoDosage. The
            // other three pass 0 and "", including the Hg2+ study filed under the same titration
            // folder.
            createAndAddC("Dosage de Fe2+ par Ce4+", DossierCinRedoxDosage,
                ETUDE_CINREDOX.I_E, 0.5, 1.5, -1.0, 1.0,
                false, false,
                "1#7#1$1$0,77$-3$0,5$0$0$2$2$0$0$0$3$0,1$0,1$0$x;1$1-x;0$0#3$1$1,72$-3$0,5$0$0$2$2$0$0$0$3$0,1$0,1$0$0;x-1$x;1$1", "", "",
                1, "0/0,25/0,5/0,75/1/1,5/2");

            createAndAddC("Pile Daniell", DossierCinRedoxIE,
                ETUDE_CINREDOX.I_E, -1.0, 1.0, -2.0, 2.0,
                false, false,
                "", "1#7#6$1$0,34$-3$0,5$0,1$0,1$0$2$0$0$0$3$0,1$1$0$1$1$1", "1#7#7$1$-0,76$-3$0,5$0,1$0,1$0$2$0$0$0$3$0,1$1$0$1$1$1",
                0, "");

            createAndAddC("Dosage de Hg2+ par Y4- en présence de Hg", DossierCinRedoxDosage,
                ETUDE_CINREDOX.I_E, -1.0, 2.0, -5.0, 5.0,
                false, false,
                "1#7#8$1$0,85$-3$0,5$0$0$0$2$0$0$0$3$0,1$1$0$1$1$1#9$1$0,21$-3$0,5$0$0$0$2$2$0$0$3$0,1$1$0,1$1$1$1", "", "",
                0, "");
        }

        /// <summary>
        /// Builds an EtudeCinRedox from its arguments and writes it straight through insert. The
        /// count that insert returns is dropped, and DbError is not read here.
        /// </summary>
        private static void createAndAddC(string titre, string dossier,
            ETUDE_CINREDOX etude, double minE, double maxE, double minI, double maxI, bool flagSomme, bool flagEau, string systeme0, string systeme1, string systeme2,
            int flagDosage, string infoDosage)
        {
            ChimPackDB.insert(new EtudeCinRedox(titre, dossier,
               etude, minE, maxE, minI, maxI, flagSomme, flagEau,systeme0, systeme1, systeme2,
                flagDosage, infoDosage));
        }


        private static void updateDBCinRedox()
        {
        }

        private static void clearDBCinRedox()
        {
            delete(ChimPackDB.TableCinRedox);
        }

        private static void constructCinRedox()
        {
        }

        /// <summary>
        /// Insert-or-update keyed by title. A negative result from existe means no row of
        /// TableCinRedox has entry.Titre, so the entry is inserted; any other result is used as the
        /// Idx of the row to overwrite. Success is read from the shared DbError afterwards, not
        /// from what insert returns.
        /// </summary>
        public static bool Add(EtudeCinRedox entry)
        {
            int idx = existe(ChimPackDB.TableCinRedox, entry.Titre);
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);
            return DbError == DBERROR.AUCUNE;
        }
        private static int insert(EtudeCinRedox entry)
        {
            // FlagExercice is not taken from the entry. It is true exactly when EnonceExercice is
            // neither null nor empty, so an exercise statement of "" stores false.
            string requete = "INSERT INTO " + ChimPackDB.TableCinRedox + " (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, Etude, EMin, EMax, IMin, IMax, FlagSomme, FlagEau, Systeme0, Systeme1, Systeme2, FlagDosage, InfoDosage) VALUES"
                + "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @Etude, @EMin, @EMax, @IMin, @IMax, @FlagSomme, @FlagEau, @Systeme0, @Systeme1, @Systeme2, @FlagDosage, @InfoDosage)";
            StringCollection champsTable = new StringCollection()
                {"@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Etude", "@EMin", "@EMax", "@IMin", "@IMax", "@FlagSomme", "@FlagEau", "@Systeme0", "@Systeme1", "@Systeme2", "@FlagDosage", "@InfoDosage"};
            // Etude goes in as the text of its integer value, not its enum name: a value cast to 2
            // is stored as "2".
            List<object> valeurs = new List<object>()
                {entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice,entry.ReponseExercice, entry.Cache, ((int)entry.Etude).ToString(), entry.EMin, entry.EMax, entry.IMin, entry.IMax, entry.FlagSomme, entry.FlagEau, entry.Systeme0, entry.Systeme1, entry.Systeme2, entry.FlagDosage, entry.InfoDosage};
            return executeNonQuery(requete, champsTable, valeurs);
        }
        /// <summary>
        /// Overwrites every column of the row whose Idx equals idx, Titre included. Add passes the
        /// idx it found by title, so the title is rewritten with the same text.
        /// </summary>
        private static void modif(int idx, EtudeCinRedox entry)
        {
            string requete = "UPDATE " + ChimPackDB.TableCinRedox + " SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, Etude = @Etude, EMin = @EMin, EMax = @EMax, IMin = @IMin, IMax = @IMax, FlagSomme = @FlagSomme, FlagEau = @FlagEau, Systeme0 = @Systeme0, Systeme1 = @Systeme1, Systeme2 = @Systeme2, FlagDosage = @FlagDosage, InfoDosage = @InfoDosage"
                + " WHERE Idx = @idx";
            StringCollection champsTable = new StringCollection()
                {"@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Etude", "@EMin","@EMax","@IMin", "@IMax", "@FlagSomme", "@FlagEau", "@Systeme0", "@Systeme1", "@Systeme2", "@FlagDosage", "@InfoDosage"};
            // idx comes first to match "@idx" at the head of the parameter list. The rest follow
            // the same order as in insert.
            List<object> valeurs = new List<object>()
                {idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache, ((int)entry.Etude).ToString(), entry.EMin, entry.EMax, entry.IMin, entry.IMax, entry.FlagSomme, entry.FlagEau, entry.Systeme0, entry.Systeme1, entry.Systeme2, entry.FlagDosage, entry.InfoDosage};
            executeNonQuery(requete, champsTable, valeurs);
        }
        /// <summary>
        /// The title must match the stored text exactly. Only the first matching row is converted,
        /// and null is returned under the same conditions as the other lookups.
        /// </summary>
        public static EtudeCinRedox EtudeCinRedoxByTitre(string titre)
        {
            DataTable dataTable = executeQuery(ChimPackDB.TableCinRedox, "Titre", titre);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
                return null;
            return ChimSolDB.RecupereEtudeCinRedox(dataTable.Rows[0]);
        }

        #endregion CinRedox

        #region Diagramme pH

        private static void constructDBEpH()
        {
        }

        /// <summary>
        /// Same rebuild as for CinRedox: the table is emptied first because createAndAddEpH inserts
        /// without any title check.
        /// </summary>
        private static void prepareDBEpH()
        {
            clearDBEpH();

            // Titles are the keys used by existe and DiagrammeEpHByTitre, so trailing spaces and
            // tabs count. This aluminium title ends with a space, and the later aluminium title
            // has none, so both are stored as separate rows.
            createAndAddEpH("Diagramme potentiel-pH de l'argent ", DossierEpH,
                "pH", "Ag#0,01#DATA1_1DATA50060:0,8DATA6:0:0:0:0_5:0:0:0:0DATA6002:7,6:0:0:0:0:0:0");
            createAndAddEpH("Diagramme potentiel-pH du fer ", DossierEpH,
                 "pH", "Fe#0.1");
            createAndAddEpH("Diagramme potentiel-pH du cuivre ", DossierEpH,
                 "pH", "Cu#0.1");
            createAndAddEpH("Diagramme potentiel-pH de l'aluminium ", DossierEpH,
                 "pH", "Al#0.1");
            createAndAddEpH("Diagramme potentiel-pH du zinc", DossierEpH,
                 "pH", "Zn#0.1");
            createAndAddEpH("Diagramme potentiel-pH du mercure", DossierEpH,
                 "pH", "Hg#0.1");
            createAndAddEpH("Diagramme potentiel-pH du manganèse", DossierEpH,
                 "pH", "Mn#0.1");
            createAndAddEpH("Diagramme potentiel-pH du chrome", DossierEpH,
                 "pH", "Cr#0.1");
            createAndAddEpH("Diagramme potentiel-pH du cérium", DossierEpH,
                 "pH", "Ce#0.1");
            createAndAddEpH("Diagramme potentiel-pH du fluor", DossierEpH,
                 "pH", "F#0.1");
            createAndAddEpH("Diagramme potentiel-pH du chlore", DossierEpH,
                 "pH", "Cl#0.1");
            createAndAddEpH("Diagramme potentiel-pH du brome", DossierEpH,
                 "pH", "Br#0.1");
            createAndAddEpH("Diagramme potentiel-pH de l'iode", DossierEpH,
                 "pH", "I#0.1");
            createAndAddEpH("Diagramme potentiel-pH de l'azote", DossierEpH,
                 "pH", "N#0.1");
            createAndAddEpH("Diagramme potentiel-pH de l'arsenic", DossierEpH,
                 "pH", "As#0.1");
            createAndAddEpH("Diagramme potentiel-pH du baryum", DossierEpH,
                 "pH", "Ba#0.1");
            createAndAddEpH("Diagramme potentiel-pH du bismuth", DossierEpH,
                "pH", "Bi#0.1");
            createAndAddEpH("Diagramme potentiel-pH du cadmium", DossierEpH,
                 "pH", "Cd#0.1");
            createAndAddEpH("Diagramme potentiel-pH du carbone", DossierEpH,
                 "pH", "C#0.1");
            createAndAddEpH("Diagramme potentiel-pH du cobalt", DossierEpH,
                 "pH", "Co#0.1");
            createAndAddEpH("Diagramme potentiel-pH de l'étain", DossierEpH,
                 "pH", "Sn#0.1");
            createAndAddEpH("Diagramme potentiel-pH du magnésium", DossierEpH,
                 "pH", "Mg#0.1");
            createAndAddEpH("Diagramme potentiel-pH du nickel", DossierEpH,
                 "pH", "Ni#0.1");
            createAndAddEpH("Diagramme potentiel-pH de l'or", DossierEpH,
                 "pH", "Au#0.1");
            createAndAddEpH("Diagramme potentiel-pH de l'osmium", DossierEpH,
                 "pH", "Os#0.1");
            createAndAddEpH("Diagramme potentiel-pH du plomb", DossierEpH,
                 "pH", "Pb#0.1");

            createAndAddEpH("Diagramme potentiel-pH fer/permanganate\t", DossierEpH,
                 "pH", "Fe#0.1$Mn#0.1");
            // This is the only seeded diagram that passes flagEau as true. Every other call keeps
            // the default false.
            createAndAddEpH("Diagramme potentiel-pH fer + eau\t", DossierEpH,
                 "pH", "Fe#0.1", true);

            // pX

            createAndAddEpH("Diagramme potentiel-pCl du cuivre", DossierEpX,
                "Cl-", "Cu#0.1");

            // From the pCl entry on, the diagrams go to DossierEpX, and the third argument names a
            // species instead of "pH".
            createAndAddEpH("Diagramme potentiel-pI du cuivre", DossierEpX,
                "I-", "Cu#0.1");

            createAndAddEpH("Diagramme potentiel-pNH3 de l'argent", DossierEpX,
                "NH3", "Ag#0,1#DATA1_1DATA50060:0,8DATA6:0:0:0:0_5:0:0:0:0DATA6016:0:0:7,2:0:0:0:0");

            createAndAddEpH("Diagramme potentiel-pCN de l'or", DossierEpX,
                "CN-", "Au#1");

            createAndAddEpH("Cyanuration de l'or", DossierEpX,
                "CN-", "Au#0.1$Zn#0.1");

            createAndAddEpH("Diagramme potentiel-pH de l'aluminium", DossierEpH,
                "pH", "Al#1.000E-002");

            createAndAddEpH("Diagramme potentiel-pH simplifié du soufre", DossierEpH,
               "pH\t", "S#0.01#0_0_0_1_0_1_1");

             createAndAddEpH("Influence de C sur potentiel-pH du fer", DossierEpH,
               "pH\t", "Fe#0.1$Fe#0.001");
        }

        /// <summary>
        /// The object initializer runs after the constructor, so FlagEau and OrigineSimulation
        /// override whatever the constructor set. Every seeded diagram is therefore marked
        /// ORIGINE_SIMULATION.SIMULATION.
        /// </summary>
        private static void createAndAddEpH(string titre, string dossier, string type, string contenu, bool flagEau=false)
        {
            ChimPackDB.insert(new DiagrammeEpH(titre, dossier, type, contenu)
            {
                FlagEau = flagEau, OrigineSimulation = ORIGINE_SIMULATION.SIMULATION
            });
        }

        private static void updateDBEpH()
        {
            
        }


        private static void clearDBEpH()
        {
            delete(ChimPackDB.TableEpH);
        }

        private static void constructEpH()
        {
        }

        /// <summary>
        /// Same insert-or-update by title as for CinRedox, against TableEpH, with success read from
        /// DbError.
        /// </summary>
        public static bool Add(DiagrammeEpH entry)
        {
            int idx = existe(ChimPackDB.TableEpH, entry.Titre);
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);
            return DbError == DBERROR.AUCUNE;
        }
        private static int insert(DiagrammeEpH entry)
        {
            // PrepareToSave runs before any property is read below, so whatever it changes on
            // entry is what gets written. modif calls it in the same place.
            entry.PrepareToSave();
            string requete = "INSERT INTO " + ChimPackDB.TableEpH + " (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, Grandeur, Contenu, Affichage, FlagEau, OrigineSimulation, Data) VALUES"
                + "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @Grandeur, @Contenu, @Affichage, @FlagEau, @OrigineSimulation, @Data)";
            StringCollection champsTable = new StringCollection()
                {"@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Grandeur", "@Contenu", "@Affichage", "@FlagEau", "@OrigineSimulation", "@Data"};
            // OrigineSimulation is stored as its integer, and a null Data is written as "", so
            // this statement never passes null for Data. FlagExercice is derived from
            // EnonceExercice as in the other inserts.
            List<object> valeurs = new List<object>()
                {entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice,entry.ReponseExercice, entry.Cache, entry.Grandeur, entry.Contenu, entry.Affichage, entry.FlagEau, (int)entry.OrigineSimulation, entry.Data==null ? "" : entry.Data};
            return executeNonQuery(requete, champsTable, valeurs);
        }
        /// <summary>
        /// Overwrites all columns of the row whose Idx equals idx, after the same PrepareToSave
        /// step as insert.
        /// </summary>
        private static void modif(int idx, DiagrammeEpH entry)
        {
            entry.PrepareToSave();
            string requete = "UPDATE " + ChimPackDB.TableEpH + " SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, Grandeur = @Grandeur, Contenu = @Contenu, Affichage = @Affichage, FlagEau = @FlagEau, OrigineSimulation=@OrigineSimulation, Data=@Data"
                + " WHERE Idx = @idx";
            StringCollection champsTable = new StringCollection()
                {"@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Grandeur","@Contenu","@Affichage", "@FlagEau", "@OrigineSimulation", "@Data"};
            // idx leads the list to pair with "@idx". Data is replaced by "" when it is null, as
            // in insert.
            List<object> valeurs = new List<object>()
                {idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache, entry.Grandeur, entry.Contenu, entry.Affichage, entry.FlagEau, (int)entry.OrigineSimulation, entry.Data == null ? "" : entry.Data};
            executeNonQuery(requete, champsTable, valeurs);
        }
        public static DiagrammeEpH DiagrammeEpHByTitre(string titre)
        {
            // Exact-title lookup. Only the first row is converted through
            // ChimSolDB.RecupereDiagrammeEpH, and null is returned when there is no table, no row
            // or a faulty first row.
            DataTable dataTable = executeQuery(ChimPackDB.TableEpH, "Titre", titre);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
                return null;
            return ChimSolDB.RecupereDiagrammeEpH(dataTable.Rows[0]);
        }

        #endregion Diagramme pH

        #region Répartitions

        private static void constructDBRepartition()
        {
        }

        /// <summary>
        /// Empties the distribution table, then seeds nine curves without any title check.
        /// </summary>
        private static void prepareDBRepartition()
        {
            clearDBRepartition();

            // Each call gives the REPARTITION kind, the GRANDEUR quantity, the name stored as
            // AbscisseName and the data string. All nine seeded entries use GRANDEUR.PCT.
            createAndAddR("Acide éthanoïque", DossierRepartitionAcide,
                REPARTITION.ACIDE, GRANDEUR.PCT, "H+", "CH3COO-#0.1");

            createAndAddR("Acide citrique", DossierRepartitionAcide,
                REPARTITION.ACIDE, GRANDEUR.PCT, "H+", "Cit3-#0.1");

            createAndAddR("Acide phosphorique", DossierRepartitionAcide,
                REPARTITION.ACIDE, GRANDEUR.PCT, "H+", "(PO4)3-#0.1");

            createAndAddR("EDTA", DossierRepartitionAcide,
                REPARTITION.ACIDE, GRANDEUR.PCT, "H+", "Y4-#0.1");

            createAndAddR("Solubilité de l'aluminium en fonction du pH", DossierRepartitionCplx,
                REPARTITION.PCPT_PH, GRANDEUR.PCT, "H+", "Al3+#0.01");

            createAndAddR("Complexes Ca2+ et Ba2+ par l'EDTA", DossierRepartitionCplx,
                REPARTITION.CPLX_PL, GRANDEUR.PCT, "Y4-", "Ca2+#0.1$Ba2+#0.1");

            createAndAddR("Complexes du cuivre et de l'ammoniac", DossierRepartitionCplx,
                REPARTITION.CPLX_PL, GRANDEUR.PCT, "NH3", "Cu2+#0.1");

            // These two entries use the same two species with their roles swapped: PCPT_PM with
            // "Ag+" as the abscissa name, and PCPT_PL with "CN-".
            createAndAddR("AgCN et complexe en fonction de pAg", DossierRepartitionCplx,
                REPARTITION.PCPT_PM, GRANDEUR.PCT, "Ag+", "CN-#0.01");
            createAndAddR("AgCN et complexe en fonction de pCN", DossierRepartitionCplx,
                REPARTITION.PCPT_PL, GRANDEUR.PCT, "CN-", "Ag+#0.01");
        }

        /// <summary>
        /// Builds a Repartition and writes it straight through insert. The returned count is
        /// dropped, and DbError is not read.
        /// </summary>
        private static void createAndAddR(string titre, string dossier,
            REPARTITION type, 
           GRANDEUR grandeur, string abscisseName, string data)
        {
            ChimPackDB.insert(new Repartition(titre, dossier,
               type, grandeur, abscisseName, data));
        }


        private static void updateDBRepartition()
        {
            
        }


        private static void clearDBRepartition()
        {
            delete(ChimPackDB.TableRepartition);
        }

        private static void constructRepartition()
        {
        }

        /// <summary>
        /// Insert-or-update by title against TableRepartition, with success read from the shared
        /// DbError.
        /// </summary>
        public static bool Add(Repartition entry)
        {
            int idx = existe(ChimPackDB.TableRepartition, entry.Titre);
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);
            return DbError == DBERROR.AUCUNE;
        }
        private static int insert(Repartition entry)
        {
            // Min and Max are written from the entry's own properties. The seeding helper passes
            // neither, so they hold whatever the Repartition constructor leaves.
            string requete = "INSERT INTO " + ChimPackDB.TableRepartition + " (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, AbscisseName, Data, Min, Max, TypeRepartition, GrandeurRepartition) VALUES"
                + "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @AbscisseName, @Data, @Min, @Max, @TypeRepartition, @GrandeurRepartition)";
            StringCollection champsTable = new StringCollection()
                {"@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@AbscisseName", "@Data", "@Min", "@Max", "@TypeRepartition", "@GrandeurRepartition"};
            // TypeRepartition and GrandeurRepartition are stored as their integer values.
            // FlagExercice is again computed from whether EnonceExercice is empty.
            List<object> valeurs = new List<object>()
                {entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice,entry.ReponseExercice, entry.Cache, entry.AbscisseName, entry.Data, entry.Min, entry.Max,  (int)entry.TypeRepartition, (int)entry.GrandeurRepartition};
            return executeNonQuery(requete, champsTable, valeurs);
        }
        /// <summary>
        /// Overwrites every column of the row whose Idx equals idx, Titre included.
        /// </summary>
        private static void modif(int idx, Repartition entry)
        {
            string requete = "UPDATE " + ChimPackDB.TableRepartition + " SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, AbscisseName = @AbscisseName, Data = @Data, Min = @Min, Max = @Max, TypeRepartition = @TypeRepartition, GrandeurRepartition = @GrandeurRepartition"
                + " WHERE Idx = @idx";
            StringCollection champsTable = new StringCollection()
                {"@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@AbscisseName", "@Data", "@Min", "@Max", "@TypeRepartition", "@GrandeurRepartition"};
            // idx leads the list to pair with "@idx". The remaining values follow the insert
            // order.
            List<object> valeurs = new List<object>()
                {idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache, entry.AbscisseName, entry.Data, entry.Min, entry.Max, (int)entry.TypeRepartition, (int)entry.GrandeurRepartition};
            executeNonQuery(requete, champsTable, valeurs);
        }
        public static Repartition RepartitionByTitre(string titre)
        {
            // Exact-title lookup returning null on no table, no row or a faulty first row.
            // Otherwise the first row goes to ChimSolDB.RecupereRepartition.
            DataTable dataTable = executeQuery(ChimPackDB.TableRepartition, "Titre", titre);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
                return null;
            return ChimSolDB.RecupereRepartition(dataTable.Rows[0]);
        }

        #endregion Répartitions

        #region Méthodes dosages
        private static void constructDBDosage()
        {
        }

        #endregion 
    }
}
