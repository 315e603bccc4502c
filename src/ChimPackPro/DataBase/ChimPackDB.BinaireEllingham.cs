/*
 * Seeds and maintains the binary-diagram, Ellingham, thermodynamic and equilibrium tables of the
 * program's database. prepareDBBinaireFactSage builds binary entries from text files found under
 * the data folder and passes them to Add. prepareDBEllingham empties the Ellingham table and
 * inserts a fixed list of diagrams. Each Add overload asks existe for the row index under a key
 * column, then calls insert when it gets a negative index and modif otherwise. Every insert and
 * modif writes a parameterised SQL statement and passes a list of parameter names and a matching
 * list of values to executeNonQuery. The lookup methods read the first row whose Titre matches and
 * turn it into an object through ThermoDB.
 */
using DataBase;
using Simulation;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows;
using Thermo;
using JalteNex;
using System.Xml.Serialization;
using System.Windows.Markup;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        /// <summary>
        /// Scans only the immediate subfolders of the FactSage folder and reads every file in each
        /// one. A file that cannot be read or converted is skipped silently. The folder lookup
        /// itself is outside the try, so an exception raised while listing the subfolders
        /// propagates to the caller.
        /// </summary>
        static void prepareDBBinaireFactSage()
        {
            string folderSage = Path.Combine(Global.CheminDataSource, DossierBinaireFactSage);
            DirectoryInfo d = new DirectoryInfo(folderSage);
            // Files placed directly in the FactSage folder, or in folders nested more than one
            // level down, are never visited.
            foreach (var item in d.EnumerateDirectories())
            {
                var FileList = item.EnumerateFiles();
                string sousDossier = item.ToString();
                string chemin = Path.Combine(folderSage, sousDossier);
                foreach (FileInfo fi in FileList)
                {
                    string titre = fi.ToString();
                    string PathTitre = Path.Combine(chemin, titre);
                    // The empty catch drops any failure for this one file (read error, Binaire
                    // construction, Add) and moves on to the next file.
                    try
                    {
                        // Builds the title from the file name: "Cu-Ni.v2.xml" loses every ".xml"
                        // and becomes "Cu-Ni.v2", and the next line strips the remaining dots to
                        // give "Cu-Niv2".
                        titre = titre.Replace(fi.Extension, "");
                        titre = titre.Replace(".", "");
                        // The whole file is read as text and handed unparsed to the Binaire
                        // constructor, together with the subfolder and title.
                        var sr = new StreamReader(PathTitre);
                        var xml = sr.ReadToEnd();
                        // Add upserts on entry.Titre across the whole table. Two files whose
                        // entries share a Titre replace each other even when they sit in different
                        // subfolders, and the later one wins.
                        Add(new Binaire(sousDossier, titre, xml));
                    }
                    catch
                    {

                    }
                }
            }

        }

        /// <summary>
        /// No code holds the FactSage diagrams: prepareDBBinaireFactSage reads them from their
        /// folder, so there is nothing to add here.
        /// </summary>
        private static void prepareDBBinaireSage()
        {
        }

        /// <summary>
        /// Builds a file-origin binary tagged with the AD_FACTSAGE format and the default author,
        /// then calls insert directly. Because it skips the existence check that Add performs,
        /// calling it twice with the same title produces two rows.
        /// </summary>
        private static void createAndAddSage(string titre, string dossier, Thermo.BINAIRE type, string nomA, string nomB, Thermo.BINAIRE_UNITE uniteAbscisse, Simulation.UNITE_TEMPERATURE uniteTemp, string info)
        {
            insert(new Thermo.Binaire(Simulation.ORIGINE_SIMULATION.FICHIER, Simulation.FORMAT_DATA.AD_FACTSAGE, titre, dossier, ChimPackDB.AuteurOrigine, nomA, nomB, uniteAbscisse, info));
        }

        /// <summary>
        /// Turns one flat record of binary-diagram parameters into a Thermo.Binaire and inserts it
        /// without the duplicate check that Add performs. Temperatures gain ThermoUtil.TABSOLUE, so
        /// t_A = 100 is passed as 100 + TABSOLUE. Latent heats are multiplied by 1000, so l_A =
        /// 40.7 is passed as 40700. Pressures, masses and x_Az are passed unchanged.
        /// </summary>
        private static void createAndAdd(string titre, string dossier, string auteur, string cache, string typeBinaireStr, int typeIso, int uniteAbscisse, double tRef, double pRef, string nom_A, double masse_A, double t_A, double p_A, double l_A, string nom_B, double masse_B, double t_B, double p_B, double l_B, double x_Az, double t_Az, double p_Az, int nbDef, string infoDefini, string infoEutectique, string infoMiscA, string infoMiscB, string infoRefroid, string infoActivite, int flagExo, string enonce)
        {
            string folder;
            // The four short codes select configured folder names. Any other value, including an
            // empty string, is used verbatim as the folder.
            switch (dossier)
            {
                case "LVT":
                    folder = ChimPackDB.DossierBinaireLiquideVapeurIsoT;
                    break;
                case "LV":
                    folder = ChimPackDB.DossierBinaireLiquideVapeur;
                    break;
                case "SL":
                    folder = ChimPackDB.DossierBinaireSolideLiquide;
                    break;
                case "Exo":
                    folder = ChimPackDB.DossierExercice;
                    break;
                default:
                    folder = dossier;
                    break;
            }
            // An unknown or empty type code leaves the diagram as SL (solid–liquid).
            BINAIRE typeBinaire = BINAIRE.SL;
            // The match is exact and case-sensitive: "lgi" matches nothing and the diagram keeps
            // the SL default set above.
            switch (typeBinaireStr)
            {
                case "LGI":
                    typeBinaire = BINAIRE.LGI;
                    break;
                case "LG":
                    typeBinaire = BINAIRE.LG;
                    break;
                case "LGA":
                    typeBinaire = BINAIRE.LGA;
                    break;
                case "LLG":
                    typeBinaire = BINAIRE.LLG;
                    break;
                case "LPMG":
                    typeBinaire = BINAIRE.LPMG;
                    break;
                case "SLI":
                    typeBinaire = BINAIRE.SLI;
                    break;
                case "SL":
                    typeBinaire = BINAIRE.SL;
                    break;
                case "SLA":
                    typeBinaire = BINAIRE.SLA;
                    break;
                case "SSL":
                    typeBinaire = BINAIRE.SSL;
                    break;
                case "SPML":
                    typeBinaire = BINAIRE.SPML;
                    break;
                case "SSLC":
                    typeBinaire = BINAIRE.SSLC;
                    break;
                default:
                    break;
            }
            // on suppose que t_Az, t_A, t_B sont en °C, l_A et l_B en kJ/mol et tRef en Celsius
            insert(new Thermo.Binaire(titre, folder, auteur, cache, typeBinaire, typeIso, uniteAbscisse, tRef + Thermo.ThermoUtil.TABSOLUE, pRef, nom_A, masse_A, t_A + Thermo.ThermoUtil.TABSOLUE, p_A, l_A * 1000, nom_B, masse_B, t_B + Thermo.ThermoUtil.TABSOLUE, p_B, l_B * 1000, x_Az, t_Az + Thermo.ThermoUtil.TABSOLUE, p_Az, nbDef, infoDefini, infoEutectique, infoMiscA, infoMiscB, infoRefroid, infoActivite, flagExo, enonce));
        }

        static void updateDBBinaire()
        {
        }

        /// <summary>
        /// Empties the binary table by passing its name to delete.
        /// </summary>
        static void clearDBBinaire()
        {
            delete(TableBinaire);
        }

        static void constructBinaire()
        {
        }
        static void constructEllingham()
        {
        }
        static void constructDBEllingham()
        {
        }
        /// <summary>
        /// Rebuilds the Ellingham table from scratch: 23 oxide diagrams in DossierEllinghamO2, then
        /// 11 chloride diagrams in DossierEllinghamCl2, all with display value 1.
        /// </summary>
        static void prepareDBEllingham()
        {
            // Clearing must come first because createAndAdd calls insert directly without checking
            // for existing rows, so running this method again would otherwise duplicate every
            // diagram.
            clearDBEllingham();

            // The third argument is the content string stored as-is in the Contenu column. Most
            // entries hold one symbol, while the last two oxide entries hold "Fe#C" and "Zn#C".
            createAndAdd("Diagramme du carbone", DossierEllinghamO2, "C", 1);
            createAndAdd("Diagramme du fer", DossierEllinghamO2, "Fe", 1);
            createAndAdd("Diagramme du zinc", DossierEllinghamO2, "Zn", 1);
            createAndAdd("Diagramme du cuivre", DossierEllinghamO2, "Cu", 1);
            createAndAdd("Diagramme de l'aluminium", DossierEllinghamO2, "Al", 1);
            createAndAdd("Diagramme de l'argent", DossierEllinghamO2, "Ag", 1);
            createAndAdd("Diagramme du baryum", DossierEllinghamO2, "Ba", 1);
            createAndAdd("Diagramme du cadmium", DossierEllinghamO2, "Cd", 1);
            createAndAdd("Diagramme du cobalt", DossierEllinghamO2, "Co", 1);
            createAndAdd("Diagramme de l'étain", DossierEllinghamO2, "Sn", 1);
            createAndAdd("Diagramme du germanium", DossierEllinghamO2, "Ge", 1);
            createAndAdd("Diagramme du magnésium", DossierEllinghamO2, "Mg", 1);
            createAndAdd("Diagramme du manganèse", DossierEllinghamO2, "Mn", 1);
            createAndAdd("Diagramme du mercure", DossierEllinghamO2, "Hg", 1);
            createAndAdd("Diagramme du nickel", DossierEllinghamO2, "Ni", 1);
            createAndAdd("Diagramme de l'or", DossierEllinghamO2, "Au", 1);
            createAndAdd("Diagramme du plomb", DossierEllinghamO2, "Pb", 1);
            createAndAdd("Diagramme du silicium", DossierEllinghamO2, "Si", 1);
            createAndAdd("Diagramme du titane", DossierEllinghamO2, "Ti", 1);
            createAndAdd("Diagramme du zirconium", DossierEllinghamO2, "Zr", 1);
            createAndAdd("Diagramme de l'hydrogène", DossierEllinghamO2, "H", 1);
            createAndAdd("Réduction des oxydes de fer par le carbone", DossierEllinghamO2, "Fe#C", 1);
            createAndAdd("Réduction de ZnO par le carbone", DossierEllinghamO2, "Zn#C", 1);

            // The same symbols return for the chloride group. The titles differ from the oxide
            // titles and the folder is DossierEllinghamCl2, so the two groups stay separate rows.
            createAndAdd("Diagramme des chlorure du fer", DossierEllinghamCl2, "Fe", 1);
            createAndAdd("Diagramme des chlorure du cuivre", DossierEllinghamCl2, "Cu", 1);
            createAndAdd("Diagramme des chlorure de l'aluminium", DossierEllinghamCl2, "Al", 1);
            createAndAdd("Diagramme des chlorure de l'argent", DossierEllinghamCl2, "Ag", 1);
            createAndAdd("Diagramme des chlorure du baryum", DossierEllinghamCl2, "Ba", 1);
            createAndAdd("Diagramme des chlorure du magnésium", DossierEllinghamCl2, "Mg", 1);
            createAndAdd("Diagramme des chlorure du manganèse", DossierEllinghamCl2, "Mn", 1);
            createAndAdd("Diagramme des chlorure du mercure", DossierEllinghamCl2, "Hg", 1);
            createAndAdd("Diagramme des chlorure du nickel", DossierEllinghamCl2, "Ni", 1);
            createAndAdd("Diagramme des chlorure du silicium", DossierEllinghamCl2, "Si", 1);
            createAndAdd("Diagramme des chlorure du titane", DossierEllinghamCl2, "Ti", 1);
        }

        /// <summary>
        /// Overload used by prepareDBEllingham: wraps the four values in a DiagrammeEllingham and
        /// inserts it directly.
        /// </summary>
        static void createAndAdd(string titre, string type, string contenu, int affichage)
        {
            insert(new Thermo.DiagrammeEllingham(titre, type, contenu, affichage));
        }

        static void updateDBEllingham()
        {

        }
        
        /// <summary>
        /// Empties the Ellingham table by passing its name to delete.
        /// </summary>
        static void clearDBEllingham()
        {
            delete(TableEllingham);
        }
        /// <summary>
        /// Upserts a thermodynamic record keyed on its formula. The returned flag comes from the
        /// class-wide DbError after the write, not from the value insert returns.
        /// </summary>
        public static bool Add(Thermo.DataThermo entry)
        {
            // Vérifier s'il existe une fiche de l'atome ou molécule contenu dans entry
            int idx = existe(TableThermo, entry.Formule);

            // A negative index means no row carries this key yet. Any other value is taken as the
            // Idx of the row to overwrite.
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);

            return DbError == DBERROR.AUCUNE;
        }

        /// <summary>
        /// Writes a new TableThermo row. The formula is stored in the Titre column, which is why
        /// DataThermoByFormule searches on Titre.
        /// </summary>
        private static int insert(Thermo.DataThermo entry)
        {
            string sql = "INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation" +
                       ", DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap" +
                       ", Ellingham) VALUES(@Titre, @Atomes, @Bac, @Ligne, @Colonne, @Tabulation" +
                       ", @DeltaFH0_s, @DeltaFG0_s, @S0_s, @Cp0_s, @DeltaFH0_l, @DeltaFG0_l, @S0_l, @Cp0_l, @DeltaFH0_g, @DeltaFG0_g, @S0_g, @Cp0_g, @DeltaFH0_sol, @DeltaFG0_sol, @S0_sol, @Densite, @Tfus, @Tvap, @Lfus, @Lvap" +
                       ", @Ellingham)";

            // The parameter names and the values below are written in the same order, 27 of each.
            // A new column must be added to the SQL, this list and the value list at matching
            // positions.
            StringCollection cle = new StringCollection() { "@Titre", "@Atomes", "@Bac", "@Ligne", "@Colonne", "@Tabulation", "@DeltaFH0_s", "@DeltaFG0_s", "@S0_s", "@Cp0_s", "@DeltaFH0_l", "@DeltaFG0_l", "@S0_l", "@Cp0_l", "@DeltaFH0_g", "@DeltaFG0_g", "@S0_g", "@Cp0_g", "@DeltaFH0_sol", "@DeltaFG0_sol", "@S0_sol", "@Densite", "@Tfus", "@Tvap", "@Lfus", "@Lvap", "@Ellingham" };
            List<object> valeur = new List<object>()
                {entry.Formule, entry.Atomes, entry.Bac, entry.Ligne, entry.Colonne, entry.Tabulation, entry.DeltaFH0_s, entry.DeltaFG0_s, entry.S0_s, entry.Cp0_s, entry.DeltaFH0_l, entry.DeltaFG0_l, entry.S0_l, entry.Cp0_l, entry.DeltaFH0_g, entry.DeltaFG0_g, entry.S0_g, entry.Cp0_g, entry.DeltaFH0_sol, entry.DeltaFG0_sol, entry.S0_sol, entry.Densite, entry.Tfus, entry.Tvap, entry.Lfus, entry.Lvap
                ,entry.Ellingham};

            // Passes on executeNonQuery's return value; the Add overloads ignore it.
            return executeNonQuery(sql, cle, valeur);
        }

        /// <summary>
        /// Overwrites every column of the row whose Idx matches, Titre included, which receives the
        /// formula again.
        /// </summary>
        private static void modif(int idx, Thermo.DataThermo entry)
        {
            string sql = "UPDATE TableThermo SET Titre = @Titre, Atomes = @Atomes, Bac = @Bac, Ligne = @Ligne, Colonne = @Colonne" +
                       ", Tabulation = @Tabulation, DeltaFH0_s = @DeltaFH0_s, DeltaFG0_s = @DeltaFG0_s, S0_s = @S0_s, Cp0_s = @Cp0_s, DeltaFH0_l = @DeltaFH0_l, DeltaFG0_l = @DeltaFG0_l, S0_l = @S0_l, Cp0_l = @Cp0_l" +
                       ", DeltaFH0_g = @DeltaFH0_g, DeltaFG0_g = @DeltaFG0_g, S0_g = @S0_g, Cp0_g = @Cp0_g, DeltaFH0_sol = @DeltaFH0_sol, DeltaFG0_sol = @DeltaFG0_sol, S0_sol = @S0_sol, Densite = @Densite, Tfus = @Tfus, Tvap = @Tvap, Lfus = @Lfus, Lvap = @Lvap, Ellingham = @Ellingham" +
                       " WHERE Idx = @idx";

            // @idx leads both lists here, so every other name and value sits one place later than
            // in insert.
            StringCollection cle = new StringCollection() { "@idx", "@Titre", "@Atomes", "@Bac", "@Ligne", "@Colonne", "@Tabulation", "@DeltaFH0_s", "@DeltaFG0_s", "@S0_s", "@Cp0_s", "@DeltaFH0_l", "@DeltaFG0_l", "@S0_l", "@Cp0_l", "@DeltaFH0_g", "@DeltaFG0_g", "@S0_g", "@Cp0_g", "@DeltaFH0_sol", "@DeltaFG0_sol", "@S0_sol", "@Densite", "@Tfus", "@Tvap", "@Lfus", "@Lvap", "@Ellingham" };
            List<object> valeur = new List<object>() { idx, entry.Formule, entry.Atomes, entry.Bac, entry.Ligne, entry.Colonne, entry.Tabulation, entry.DeltaFH0_s, entry.DeltaFG0_s, entry.S0_s, entry.Cp0_s, entry.DeltaFH0_l, entry.DeltaFG0_l, entry.S0_l, entry.Cp0_l, entry.DeltaFH0_g, entry.DeltaFG0_g, entry.S0_g, entry.Cp0_g, entry.DeltaFH0_sol, entry.DeltaFG0_sol, entry.S0_sol, entry.Densite, entry.Tfus, entry.Tvap, entry.Lfus, entry.Lvap,  entry.Ellingham
                };

            executeNonQuery(sql, cle, valeur);
        }

        /// <summary>
        /// Looks up by the Titre column because insert stores the formula there. Returns null when
        /// the query yields no table, no rows, or a first row flagged with errors. When several
        /// rows match, only the first is used.
        /// </summary>
        public static DataThermo DataThermoByFormule(string formule)
        {
            DataTable table = executeQuery(TableThermo, "Titre", formule);

            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return null;

            return ThermoDB.RecupereDataThermo(table.Rows[0]);
        }
        
        /// <summary>
        /// Upserts an Ellingham diagram keyed on its title. The result is read from DbError after
        /// the write.
        /// </summary>
        public static bool Add(Thermo.DiagrammeEllingham entry)
        {
            int idx = existe(TableEllingham, entry.Titre);

            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);

            return DbError == DBERROR.AUCUNE;
        }

        /// <summary>
        /// Writes a new TableEllingham row; 12 column names, 12 parameter names and 12 values, all
        /// in the same order.
        /// </summary>
        private static int insert(Thermo.DiagrammeEllingham entry)
        {
            string sql = "INSERT INTO TableEllingham (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache" +
                       ", Grandeur, Contenu, Affichage) VALUES(@Titre" +
                       ", @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache" +
                       ", @Grandeur, @Contenu, @Affichage)";

            StringCollection cle = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Grandeur", "@Contenu", "@Affichage" };
            // FlagExercice is derived rather than copied: an EnonceExercice of null or "" stores
            // false, and any other text stores true.
            List<object> valeur = new List<object>()
                { entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache
                    , entry.Grandeur, entry.Contenu, entry.Affichage };

            return executeNonQuery(sql, cle, valeur);
        }

        /// <summary>
        /// Replaces all 12 columns of the row with the given Idx. FlagExercice is recomputed from
        /// EnonceExercice just as insert does.
        /// </summary>
        private static void modif(int idx, Thermo.DiagrammeEllingham entry)
        {
            string sql = "UPDATE TableEllingham SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version" +
                       ", Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache" +
                       ", Grandeur = @Grandeur, Contenu = @Contenu, Affichage = @Affichage" +
                       " WHERE Idx = @idx";

            StringCollection cle = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache",
                 "@Grandeur", "@Contenu", "@Affichage"};
            List<object> valeur = new List<object>() { idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache
                 , entry.Grandeur, entry.Contenu, entry.Affichage };

            executeNonQuery(sql, cle, valeur);
        }

        /// <summary>
        /// Returns the first row whose Titre equals the argument, converted by ThermoDB. Returns
        /// null for no table, no rows or a first row flagged with errors.
        /// </summary>
        public static DiagrammeEllingham DiagrammeEllinghamByTitre(string titre)
        {
            DataTable table = executeQuery(TableEllingham, "Titre", titre);

            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return null;

            return ThermoDB.RecupereDiagrammeEllingham(table.Rows[0]);
        }
        
        /// <summary>
        /// Upserts a binary diagram keyed on its title. Entries built by prepareDBBinaireFactSage
        /// arrive here, so a reread file replaces its row instead of adding one.
        /// </summary>
        public static bool Add(Thermo.Binaire entry)
        {
            int idx = existe(TableBinaire, entry.Titre);

            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);

            return DbError == DBERROR.AUCUNE;
        }

        /// <summary>
        /// Writes a new TableBinaire row: 39 columns, parameter names and values in one shared
        /// order. FlagExercice is derived from EnonceExercice as in the Ellingham insert.
        /// </summary>
        private static int insert(Thermo.Binaire entry)
        {
            string sql = "INSERT INTO TableBinaire (Titre, Dossier, SousDossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache" +
                       ", FlagIso, GrandeurBinaire, GrandeurAbscisse, TRef, PRef, FormuleA, MasseA, TA, PA, LA, FormuleB, MasseB, TB, PB, LB" +
                       ", XAz, TAz, PAz, InfoMiscibiliteA, InfoMiscibiliteB, InfoActivite, InfoDefini, InfoEutectique, InfoRefroidissement, OrigineSimulation, FlagGenerique, Data, FormatData, Biblio) VALUES(@Titre" +
                       ", @Dossier, @SousDossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache" +
                       ", @FlagIso, @GrandeurBinaire, @GrandeurAbscisse, @TRef, @PRef, @FormuleA, @MasseA, @TA, @PA, @LA, @FormuleB, @MasseB, @TB, @PB, @LB" +
                       ", @XAz, @TAz, @PAz, @InfoMiscibiliteA, @InfoMiscibiliteB, @InfoActivite, @InfoDefini, @InfoEutectique, @InfoRefroidissement,@OrigineSimulation, @FlagGenerique,@Data, @FormatData, @Biblio)";


            StringCollection cle = new StringCollection() { "@Titre", "@Dossier", "@SousDossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache"
                                                  , "@FlagIso", "@GrandeurBinaire", "@GrandeurAbscisse", "@TRef", "@PRef", "@FormuleA", "@MasseA", "@TA", "@PA", "@LA", "@FormuleB", "@MasseB", "@TB", "@PB", "@LB"
                                                  , "@XAz", "@TAz", "@PAz", "@InfoMiscibiliteA", "@InfoMiscibiliteB", "@InfoActivite", "@InfoDefini", "@InfoEutectique", "@InfoRefroidissement", "@OrigineSimulation","@FlagGenerique", "@Data", "@FormatData", "@Biblio"};

            List<object> valeur = new List<object>()
                {entry.Titre, entry.Dossier, entry.SousDossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache
                    , entry.FlagIso, entry.GrandeurBinaire, entry.GrandeurAbscisse, entry.TRef, entry.PRef, entry.FormuleA, entry.MasseA, entry.TA, entry.PA, entry.LA, entry.FormuleB, entry.MasseB, entry.TB, entry.PB, entry.LB
                    , entry.XAz, entry.TAz, entry.PAz, entry.InfoMiscibiliteA, entry.InfoMiscibiliteB, entry.InfoActivite, entry.InfoDefini, entry.InfoEutectique, entry.InfoRefroidissement, entry.OrigineSimulation, entry.FlagGenerique, entry.Data, entry.FormatData, entry.Biblio};

            return executeNonQuery(sql, cle, valeur);
        }

        private static void modif(int idx, Thermo.Binaire entry)
        {
            string sql = "UPDATE TableBinaire SET Titre = @Titre, Dossier = @Dossier, SousDossier=@SousDossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache" +
                       ", FlagIso = @FlagIso, GrandeurBinaire = @GrandeurBinaire, GrandeurAbscisse = @GrandeurAbscisse, TRef = @TRef, PRef = @PRef, FormuleA = @FormuleA, MasseA = @MasseA, TA = @TA, PA = @PA, LA = @LA, FormuleB = @FormuleB" +
                       ", MasseB = @MasseB, TB = @TB, PB = @PB, LB = @LB, XAz = @XAz, TAz = @TAz, PAz = @PAz, InfoMiscibiliteA = @InfoMiscibiliteA, InfoMiscibiliteB = @InfoMiscibiliteB, InfoActivite = @InfoActivite, InfoDefini = @InfoDefini, InfoEutectique = @InfoEutectique, InfoRefroidissement = @InfoRefroidissement, OrigineSimulation = @OrigineSimulation, FlagGenerique = @FlagGenerique, Data = @Data, FormatData = @FormatData, Biblio = @Biblio" +
                       " WHERE Idx = @idx";

            StringCollection cle = new StringCollection() { "@idx", "@Titre", "@Dossier", "@SousDossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache"
                                                  , "@FlagIso", "@GrandeurBinaire", "@GrandeurAbscisse", "@TRef", "@PRef", "@FormuleA", "@MasseA", "@TA", "@PA", "@LA", "@FormuleB", "@MasseB", "@TB", "@PB", "@LB"
                                                  , "@XAz", "@TAz", "@PAz", "@InfoMiscibiliteA", "@InfoMiscibiliteB", "@InfoActivite", "@InfoDefini", "@InfoEutectique", "@InfoRefroidissement", "@OrigineSimulation","@FlagGenerique", "@Data", "@FormatData", "@Biblio"};

            List<object> valeur = new List<object>() { idx, entry.Titre, entry.Dossier, entry.SousDossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache
                    , entry.FlagIso, entry.GrandeurBinaire, entry.GrandeurAbscisse, entry.TRef, entry.PRef, entry.FormuleA, entry.MasseA, entry.TA, entry.PA, entry.LA, entry.FormuleB, entry.MasseB, entry.TB, entry.PB, entry.LB
                    , entry.XAz, entry.TAz, entry.PAz, entry.InfoMiscibiliteA, entry.InfoMiscibiliteB, entry.InfoActivite, entry.InfoDefini, entry.InfoEutectique, entry.InfoRefroidissement, entry.OrigineSimulation, entry.FlagGenerique, entry.Data, entry.FormatData, entry.Biblio
                };

            executeNonQuery(sql, cle, valeur);
        }

        /// <summary>
        /// Despite the parameter name, the argument is matched against the Titre column, for
        /// example a FactSage title such as "Cu-Niv2". Returns null when nothing usable comes back.
        /// </summary>
        public static Binaire BinaireByFormule(string formule)
        {
            DataTable table = executeQuery(TableBinaire, "Titre", formule);

            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return null;

            return ThermoDB.RecupereBinaire(table.Rows[0]);
        }
        #region Equilibre
        /// <summary>
        /// Upserts an equilibrium keyed on its title in TableEquilibre. The result is read from
        /// DbError after the write.
        /// </summary>
        public static bool Add(Thermo.Equilibre entry)
        {
            // Vérifier s'il existe une fiche de l'atome ou molécule contenu dans entry
            int idx = existe(TableEquilibre, entry.Titre);

            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);

            return DbError == DBERROR.AUCUNE;
        }

        /// <summary>
        /// Writes a new TableEquilibre row with 14 columns, including DataImposed and QuantitesStr.
        /// FlagExercice is true only when EnonceExercice holds text.
        /// </summary>
        private static int insert(Thermo.Equilibre entry)
        {
            string sql = "INSERT INTO TableEquilibre (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache" +
                       ", Grandeur, Contenu, Affichage, DataImposed, QuantitesStr) VALUES(@Titre" +
                       ", @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache" +
                       ", @Grandeur, @Contenu, @Affichage, @DataImposed, @QuantitesStr)";

            StringCollection cle = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Grandeur", "@Contenu", "@Affichage", "@DataImposed", "@QuantitesStr" };
            List<object> valeur = new List<object>()
                { entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache
                    , entry.Grandeur, entry.Contenu, entry.Affichage, entry.DataImposed, entry.QuantitesStr };

            return executeNonQuery(sql, cle, valeur);
        }

        private static void modif(int idx, Thermo.Equilibre entry)
        {
            string sql = "UPDATE TableEquilibre SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version" +
       ", Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache" +
       ", Grandeur = @Grandeur, Contenu = @Contenu, Affichage = @Affichage, DataImposed = @DataImposed, QuantitesStr = @QuantitesStr" +
       " WHERE Idx = @idx";

            StringCollection cle = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache",
                 "@Grandeur", "@Contenu", "@Affichage", "@DataImposed", "@QuantitesStr"};
            List<object> valeur = new List<object>() { idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache
                 , entry.Grandeur, entry.Contenu, entry.Affichage, entry.DataImposed, entry.QuantitesStr };

            executeNonQuery(sql, cle, valeur);
        }

        /// <summary>
        /// Fetches the first TableEquilibre row with this title and converts it through ThermoDB.
        /// Returns null for no table, no rows or a first row flagged with errors.
        /// </summary>
        public static Equilibre EquilibreByTitre(string titre)
        {
            DataTable table = executeQuery(TableEquilibre, "Titre", titre);

            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return null;

            return ThermoDB.RecupereEquilibre(table.Rows[0]);
        }
        #endregion
        #region Equilibres
        /// <summary>
        /// Same upsert pattern against the separate TableEquilibres table, keyed on Titre. It
        /// dispatches to the insert and modif overloads that take a Thermo.Equilibres.
        /// </summary>
        public static bool Add(Thermo.Equilibres entry)
        {
            // Vérifier s'il existe une fiche de l'atome ou molécule contenu dans entry
            int idx = existe(TableEquilibres, entry.Titre);

            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);

            return DbError == DBERROR.AUCUNE;
        }
        #endregion
    }
}
