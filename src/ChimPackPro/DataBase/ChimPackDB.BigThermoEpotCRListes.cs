/*
 * Stores and reads two tables of the shared static database class and exposes ready-made name
 * lists for many others. add turns raw text for three phases into a DataBigThermo with a Y/N
 * availability mask, scaled formation values, parsed entropies and heat capacities, a composition
 * and derived transition temperatures, then writes it with insert. Each public Add overload
 * inserts or updates: existe finds a row index, insert or modif writes, and the result is read
 * from the shared DbError state. Lookups return the first matching row or null, and every list
 * property delegates to Liste or ListeSousDossier each time it is read.
 */
using EvroZa;
using TelbeTra;
using TelriTia;
using JalteNex;
using Composants;
using DataBase;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Windows;
using System.Windows.Resources;
using Thermo;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        /// <summary>
        /// Turns one row of thermodynamic text into a DataBigThermo and inserts it. For each phase,
        /// in the order solid, liquid, gas, it appends four flags to tabulation: formation enthalpy
        /// read, formation Gibbs energy given or implied, entropy given, heat capacity given. The
        /// result is a 12-character string. Example: dfHs "-100", dfGs "", Ss "50", Cps "" gives
        /// "YNYN" for the solid part.
        /// </summary>
        private static void add(string formule, string name, string dfHs, string dfGs, string Ss, string Cps,
            string dfHl, string dfGl, string Sl, string Cpl, string dfHg, string dfGg, string Sg, string Cpg)
        {
            // Formation values start at 0 and stay 0 when their text is absent or unreadable,
            // because double.TryParse also writes 0 when it fails.
            double dHfs = 0;
            double dHfl = 0;
            double dHfg = 0;
            double dGfs = 0;
            double dGfl = 0;
            double dGfg = 0;
            // Built one character at a time, and each position carries a meaning, so the order of
            // the appends below must be kept.
            string tabulation = "";
            // Solides
            if (string.IsNullOrEmpty(dfHs) || string.IsNullOrWhiteSpace(dfHs))
            {
                // Blank or whitespace-only enthalpy is flagged N, but the Gibbs energy is still
                // read if any text is present.
                tabulation += "N";
                tabulation += string.IsNullOrEmpty(dfGs) ? "N" : "Y";
                // The dot is replaced by a comma before parsing, so the text is read with a comma
                // as decimal separator under the current culture's number rules.
                if (!string.IsNullOrEmpty(dfGs)) double.TryParse(dfGs.Replace(".", ","), out dGfs);
            }
            else if (double.TryParse(dfHs.Replace(".", ","), out dHfs))
            {
                tabulation += "Y";
                // When the Gibbs text is empty, the second flag depends on the enthalpy value:
                // text "0" gives "YY" and "-100" gives "YN". dGfs then stays 0 because TryParse of
                // empty text fails.
                tabulation += string.IsNullOrEmpty(dfGs) ? dHfs == 0 ? "Y" : "N" : "Y";
                double.TryParse(dfGs.Replace(".", ","), out dGfs);
            }
            else
            {
                // Non-blank enthalpy text that does not parse as a number: the flag is N, and dHfs
                // was already set to 0 by the failed TryParse.
                tabulation += "N";
                tabulation += string.IsNullOrEmpty(dfGs) ? "N" : "Y";
                double.TryParse(dfGs.Replace(".", ","), out dGfs);
            }
            // The entropy and heat-capacity flags only test for empty text, not for a parseable
            // number, so whitespace counts as present here.
            tabulation += string.IsNullOrEmpty(Ss) ? "N" : "Y";
            tabulation += string.IsNullOrEmpty(Cps) ? "N" : "Y";

            // liquides
            if (string.IsNullOrEmpty(dfHl) || string.IsNullOrWhiteSpace(dfHl))
            {
                // Same three-way rule as for the solid, applied to the liquid fields, which fill
                // flag positions 5 to 8.
                tabulation += "N";
                tabulation += string.IsNullOrEmpty(dfGl) ? "N" : "Y";
                if (!string.IsNullOrEmpty(dfGl)) double.TryParse(dfGl.Replace(".", ","), out dGfl);
            }
            else if (double.TryParse(dfHl.Replace(".", ","), out dHfl))
            {
                tabulation += "Y";
                // As for the solid, missing Gibbs text with a liquid enthalpy of exactly 0 still
                // marks Gibbs as Y.
                tabulation += string.IsNullOrEmpty(dfGl) ? dHfl == 0 ? "Y" : "N" : "Y";
                double.TryParse(dfGl.Replace(".", ","), out dGfl);
            }
            else
            {
                tabulation += "N";
                tabulation += string.IsNullOrEmpty(dfGl) ? "N" : "Y";
                double.TryParse(dfGl.Replace(".", ","), out dGfl);
            }
            tabulation += string.IsNullOrEmpty(Sl) ? "N" : "Y";
            tabulation += string.IsNullOrEmpty(Cpl) ? "N" : "Y";

            // gaz
            if (string.IsNullOrEmpty(dfHg) || string.IsNullOrWhiteSpace(dfHg))
            {
                // Gas fields follow the same rule and fill flag positions 9 to 12.
                tabulation += "N";
                tabulation += string.IsNullOrEmpty(dfGg) ? "N" : "Y";
                if (!string.IsNullOrEmpty(dfGg)) double.TryParse(dfGg.Replace(".", ","), out dGfg);
            }
            else if (double.TryParse(dfHg.Replace(".", ","), out dHfg))
            {
                tabulation += "Y";
                tabulation += string.IsNullOrEmpty(dfGg) ? dHfg == 0 ? "Y" : "N" : "Y";
                double.TryParse(dfGg.Replace(".", ","), out dGfg);
            }
            else
            {
                tabulation += "N";
                tabulation += string.IsNullOrEmpty(dfGg) ? "N" : "Y";
                double.TryParse(dfGg.Replace(".", ","), out dGfg);
            }
            tabulation += string.IsNullOrEmpty(Sg) ? "N" : "Y";
            tabulation += string.IsNullOrEmpty(Cpg) ? "N" : "Y";

            // Formation enthalpies and Gibbs energies are multiplied by 1000 on storage, so an
            // input of "-100" is stored as -100000. Entropies and heat capacities below are stored
            // as read.
            DataBigThermo entry = new DataBigThermo()
            {
                Formule = formule, Name = name, Tabulation = tabulation,
                DeltaFH0_s = 1000 * dHfs, DeltaFH0_l = 1000 * dHfl, DeltaFH0_g = 1000 * dHfg,
                DeltaFG0_s = 1000 * dGfs, DeltaFG0_l = 1000 * dGfl, DeltaFG0_g = 1000 * dGfg
            };
            // Unlike the formation values, these use double.Parse. Non-empty text that is not a
            // number, whitespace included, throws instead of becoming 0, while empty text gives 0.
            entry.S0_s = string.IsNullOrEmpty(Ss) ? 0 : double.Parse(Ss.Replace(".", ","));
            entry.S0_l = string.IsNullOrEmpty(Sl) ? 0 : double.Parse(Sl.Replace(".", ","));
            entry.S0_g = string.IsNullOrEmpty(Sg) ? 0 : double.Parse(Sg.Replace(".", ","));
            entry.Cp0_s = string.IsNullOrEmpty(Cps) ? 0 : double.Parse(Cps.Replace(".", ","));
            entry.Cp0_l = string.IsNullOrEmpty(Cpl) ? 0 : double.Parse(Cpl.Replace(".", ","));
            entry.Cp0_g = string.IsNullOrEmpty(Cpg) ? 0 : double.Parse(Cpg.Replace(".", ","));
            // Composition is derived from the formula text. The three transition temperatures are
            // computed on the entry last, once every other field has been set.
            entry.Atomes = Classification.ClassificationUtil.Composition(formule);
            entry.TFus = entry.CalculTFus();
            entry.TEb = entry.CalculTEb();
            entry.TSub = entry.CalculTSub();
            // Writes directly through insert, without the existe lookup that Add performs.
            insert(entry);
        }

        /// <summary>
        /// No code holds these rows: they come with the database (data/ChimPackPro.sql), so there is
        /// nothing to rebuild here.
        /// </summary>
        private static void prepareDBBigThermo()
        {
        }

        private static void updateDBBigThermo()
        {
        }

        private static void clearDBBigThermo()
        {
            delete(TableBigThermo);
        }

        /// <summary>
        /// Insert-or-update keyed on the formula: existe returns a negative index when no row
        /// matches, otherwise the Idx that modif rewrites. The int from insert is ignored. Success
        /// is read afterwards from the shared DbError, so the result is true only when that state
        /// is AUCUNE.
        /// </summary>
        public static bool Add(DataBigThermo entry)
        {
            int idx = existe(TableBigThermo, entry.Formule);
            if (idx < 0) insert(entry);
            else modif(idx, entry);
            return (DbError == DBERROR.AUCUNE);
        }

        private static int insert(DataBigThermo entry)
        {
            // The column list, parameter names and values are three parallel sequences of 19 items
            // each. A new column must be added to all three at the same position.
            string command =
                    "INSERT INTO " + TableBigThermo
                    + " (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, "
                    + "DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES"
                    + "(@Formule, @Name, @Tabulation, @DeltaFH0_s, @DeltaFG0_s, @S0_s, @Cp0_s, "
                    + "@DeltaFH0_l, @DeltaFG0_l, @S0_l, @Cp0_l, @DeltaFH0_g, @DeltaFG0_g, @S0_g, @Cp0_g, @Atomes, @TFus, @TEb, @TSub)";
            StringCollection parametres = new StringCollection()
            {
                "@Formule", "@Name", "@Tabulation", "@DeltaFH0_s", "@DeltaFG0_s", "@S0_s", "@Cp0_s",
                "@DeltaFH0_l", "@DeltaFG0_l", "@S0_l", "@Cp0_l", "@DeltaFH0_g", "@DeltaFG0_g", "@S0_g", "@Cp0_g",
                "@Atomes", "@TFus", "@TEb", "@TSub"
            };
            List<object> valeurs = new List<object>()
            {
                entry.Formule, entry.Name, entry.Tabulation, entry.DeltaFH0_s, entry.DeltaFG0_s, entry.S0_s, entry.Cp0_s,
                entry.DeltaFH0_l, entry.DeltaFG0_l, entry.S0_l, entry.Cp0_l, entry.DeltaFH0_g, entry.DeltaFG0_g, entry.S0_g, entry.Cp0_g,
                entry.Atomes, entry.TFus, entry.TEb, entry.TSub
            };
            return executeNonQuery(command, parametres, valeurs);
        }

        private static void modif(int idx, DataBigThermo entry)
        {
            // Rewrites every column of the row whose Idx was found by existe, Formule included.
            // @idx comes first in both lists, followed by the same 19 fields in insert order.
            string command = "UPDATE " + TableBigThermo + " SET " + "Formule = @Formule, "
                        + "Name = @Name, "
                        + "Tabulation = @Tabulation, "
                        + "DeltaFH0_s = @DeltaFH0_s, "
                        + "DeltaFG0_s = @DeltaFG0_s, "
                        + "S0_s = @S0_s, "
                        + "Cp0_s = @Cp0_s, "
                        + "DeltaFH0_l = @DeltaFH0_l, "
                        + "DeltaFG0_l = @DeltaFG0_l, "
                        + "S0_l = @S0_l, "
                        + "Cp0_l = @Cp0_l, "
                        + "DeltaFH0_g = @DeltaFH0_g, "
                        + "DeltaFG0_g = @DeltaFG0_g, "
                        + "S0_g = @S0_g, "
                        + "Cp0_g = @Cp0_g, "
                        + "Atomes = @Atomes, "
                        + "TFus = @TFus, "
                        + "TEb = @TEb, "
                        + "TSub = @TSub WHERE Idx = @idx";
            StringCollection parametres = new StringCollection()
            {
                "@idx", "@Formule", "@Name", "@Tabulation", "@DeltaFH0_s", "@DeltaFG0_s", "@S0_s", "@Cp0_s",
                "@DeltaFH0_l", "@DeltaFG0_l", "@S0_l", "@Cp0_l", "@DeltaFH0_g", "@DeltaFG0_g", "@S0_g", "@Cp0_g",
                "@Atomes", "@TFus", "@TEb", "@TSub"
            };
            List<object> valeurs = new List<object>()
            {
                idx, entry.Formule, entry.Name, entry.Tabulation, entry.DeltaFH0_s, entry.DeltaFG0_s, entry.S0_s, entry.Cp0_s,
                entry.DeltaFH0_l, entry.DeltaFG0_l, entry.S0_l, entry.Cp0_l, entry.DeltaFH0_g, entry.DeltaFG0_g, entry.S0_g, entry.Cp0_g,
                entry.Atomes, entry.TFus, entry.TEb, entry.TSub
            };
            // The int from executeNonQuery is discarded, so callers learn of a failure only
            // through DbError.
            executeNonQuery(command, parametres, valeurs);
        }


        /// <summary>
        /// Queries by the Name column and converts only the first row. It returns null when the
        /// query yields null, no rows, or a first row flagged with errors.
        /// </summary>
        public static DataBigThermo DataBigThermoByName(string name)
        {
            DataTable table = executeQuery(TableBigThermo, "Name", name);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors) return null;
            // Turning the row into an object is left to BigThermoDB.RecupereDataBigThermo.
            return BigThermoDB.RecupereDataBigThermo(table.Rows[0]);
        }

        private static void constructDBEpotCR()
        {
        }

        /// <summary>
        /// Calls clearDBEpotCR before eight fixed inserts. Three entries use FormatEPOTCR and five
        /// use FormatCR. Only the cyclohexane inversion goes to DossierConformations; the rest go
        /// to DossierMecanisme.
        /// </summary>
        private static void prepareDBEpotCR()
        {
            clearDBEpotCR();
            createAndAddECR("Substitution nucléophile SN2", DossierMecanisme, EpotCREntryDB.FormatEPOTCR, EPotCRData.SN2_CH3Cl_I(), AuteurOrigine);
            createAndAddECR("Substitution nucléophile SN1", DossierMecanisme, EpotCREntryDB.FormatCR, EPotCRData.SN1(), AuteurOrigine);
            createAndAddECR("Elimination", DossierMecanisme, EpotCREntryDB.FormatCR, EPotCRData.Elimination(), AuteurOrigine);
            createAndAddECR("Addition HBr", DossierMecanisme, EpotCREntryDB.FormatCR, EPotCRData.AdditionHBr(), AuteurOrigine);
            createAndAddECR("Addition nucléophile", DossierMecanisme, EpotCREntryDB.FormatCR, EPotCRData.ANCyanureAldehyde(), AuteurOrigine);
            createAndAddECR("Réduction aldéhyde", DossierMecanisme, EpotCREntryDB.FormatCR, EPotCRData.ReductionAldehyde(), AuteurOrigine);
            createAndAddECR("Estérification", DossierMecanisme, EpotCREntryDB.FormatEPOTCR, EPotCRData.Esterification(), AuteurOrigine);
            createAndAddECR("Inversion cyclohexane", DossierConformations, EpotCREntryDB.FormatEPOTCR, EPotCRData.InversionCyclohexane(), AuteurOrigine);
        }

        /// <summary>
        /// Builds the entry and inserts it directly, with no existe check. Every call in this file
        /// passes AuteurOrigine, so the default author value is not used here.
        /// </summary>
        private static void createAndAddECR(string titre, string dossier, string format, string data, string auteur = "AD")
        {
            insert(new EpotCREntryDB()
            {
                Titre = titre,
                Dossier = dossier,
                Format = format,
                DataDef = data,
                Auteur = auteur
            });
        }

        private static void updateDBEpotCR()
        {
        }

        private static void clearDBEpotCR()
        {
            delete(TableEpotCR);
        }

        /// <summary>
        /// Same insert-or-update pattern as the thermodynamic Add, but keyed on the Titre column,
        /// so entries with the same title end up on one row.
        /// </summary>
        public static bool Add(EpotCREntryDB entry)
        {
            int idx = existe(TableEpotCR, "Titre", entry.Titre);
            if (idx < 0) insert(entry);
            else modif(idx, entry);
            return (DbError == DBERROR.AUCUNE);
        }

        private static int insert(EpotCREntryDB entry)
        {
            // Five columns, names and values, all in matching order.
            string command =
                    "INSERT INTO " + TableEpotCR + " (Titre, Dossier, Auteur, Format, DataDef) VALUES"
                    + "(@Titre, @Dossier, @Auteur, @Format, @DataDef)";
            StringCollection parametres = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@Format", "@DataDef" };
            List<object> valeurs = new List<object>() { entry.Titre, entry.Dossier, entry.Auteur, entry.Format, entry.DataDef };
            return executeNonQuery(command, parametres, valeurs);
        }

        private static void modif(int idx, EpotCREntryDB entry)
        {
            // Updates all five fields of the row at Idx. @idx is first in both parallel lists.
            string command = "UPDATE " + TableEpotCR + " SET " + "Titre = @Titre, "
                        + "Dossier = @Dossier, "
                        + "Auteur = @Auteur, "
                        + "Format = @Format, "
                        + "DataDef = @DataDef WHERE Idx = @idx";
            StringCollection parametres = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Format", "@DataDef" };
            List<object> valeurs = new List<object>() { idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Format, entry.DataDef };
            // The result is discarded, as in the other modif.
            executeNonQuery(command, parametres, valeurs);
        }


        public static EpotCREntryDB EpotCRByTitre(string titre)
        {
            // Returns the first row matching the title, or null on a null, empty or errored
            // result; the conversion is left to EpotCRDB.RecupereEpotCR.
            DataTable table = executeQuery(TableEpotCR, "Titre", titre);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors) return null;
            return EpotCRDB.RecupereEpotCR(table.Rows[0]);
        }

        /// <summary>
        /// The six GetListe methods differ only in their fixed folder and in the third argument:
        /// the Exercice variants pass true, the others use the two-argument Liste.
        /// </summary>
        public static StringCollection GetListeCollection(string table)
        {
            return Liste(table, DossierCollection);
        }

        public static StringCollection GetListePersonnel(string table)
        {
            return Liste(table, DossierPersonnel);
        }

        public static StringCollection GetListeEleve(string table)
        {
            return Liste(table, DossierEleve);
        }

        public static StringCollection GetListeExerciceCollection(string table)
        {
            return Liste(table, DossierCollection, true);
        }

        public static StringCollection GetListeExercicePersonnel(string table)
        {
            return Liste(table, DossierPersonnel, true);
        }

        public static StringCollection GetListeExerciceEleve(string table)
        {
            return Liste(table, DossierEleve, true);
        }
        
        /// <summary>
        /// Each property below calls Liste or ListeSousDossier every time it is read and returns a
        /// fresh collection. Properties with only a table pass no folder, the Exercices ones add
        /// true, and the Collection ones use DossierCollection.
        /// </summary>
        public static StringCollection ListeDosages { get { return Liste(TableDosage); } }

        public static StringCollection ListeDosageAcide { get { return Liste(TableDosage, DossierDosageAcide); } }

        public static StringCollection ListeDosageCplx { get { return Liste(TableDosage, DossierDosageCplx); } }

        public static StringCollection ListeDosageRedox { get { return Liste(TableDosage, DossierDosageRedox); } }

        public static StringCollection ListeExercicesDosageAcide { get { return Liste(TableDosage, DossierDosageAcide, true); } }

        public static StringCollection ListeExercicesDosageCplx { get { return Liste(TableDosage, DossierDosageCplx, true); } }

        public static StringCollection ListeExercicesDosageRedox { get { return Liste(TableDosage, DossierDosageRedox, true); } }

        public static StringCollection ListeExercicesDosageCollection { get { return Liste(TableDosage, DossierCollection, true); } }

        /// <summary>
        /// The distribution lists follow the same table, folder and true pattern as the titration
        /// lists above.
        /// </summary>
        public static StringCollection ListeRepartitions { get { return Liste(TableRepartition); } }
        
        public static StringCollection ListeRepartitionAcide { get { return Liste(TableRepartition, DossierRepartitionAcide); } }

        public static StringCollection ListeRepartitionCplx { get { return Liste(TableRepartition, DossierRepartitionCplx); } }

        public static StringCollection ListeRepartitionRedox { get { return Liste(TableRepartition, DossierRepartitionRedox); } }

        public static StringCollection ListeExercicesRepartitionAcide { get { return Liste(TableRepartition, DossierRepartitionAcide, true); } }

        public static StringCollection ListeExercicesRepartitionCplx { get { return Liste(TableRepartition, DossierRepartitionCplx, true); } }

        public static StringCollection ListeExercicesRepartitionRedox { get { return Liste(TableRepartition, DossierRepartitionRedox, true); } }

        public static StringCollection ListeExercicesRepartitionCollection { get { return Liste(TableRepartition, DossierCollection, true); } }

        /// <summary>
        /// The EpH table holds two folders, DossierEpH and DossierEpX, and each has its own plain
        /// and exercise list.
        /// </summary>
        public static StringCollection ListeEpH { get { return Liste(TableEpH); } }

        public static StringCollection ListeDiagrammeEpH { get { return Liste(TableEpH, DossierEpH); } }

        public static StringCollection ListeDiagrammeEpX { get { return Liste(TableEpH, DossierEpX); } }

        public static StringCollection ListeExercicesDiagrammeEpH { get { return Liste(TableEpH, DossierEpH,true); } }

        public static StringCollection ListeExercicesDiagrammeEpX { get { return Liste(TableEpH, DossierEpX,true); } }

        public static StringCollection ListeExercicesDiagrammeEpHCollection { get { return Liste(TableEpH, DossierCollection, true); } }

        /// <summary>
        /// Redox-kinetics lists split into an IE folder and a titration folder, plus the shared
        /// collection.
        /// </summary>
        public static StringCollection ListeCinRedox { get { return Liste(TableCinRedox); } }

        public static StringCollection ListeCinRedoxIE { get { return Liste(TableCinRedox, DossierCinRedoxIE); } }

        public static StringCollection ListeCinRedoxDosage { get { return Liste(TableCinRedox, DossierCinRedoxDosage); } }

        public static StringCollection ListeExercicesCinRedoxIE { get { return Liste(TableCinRedox, DossierCinRedoxIE, true); } }

        public static StringCollection ListeExercicesCinRedoxDosage { get { return Liste(TableCinRedox, DossierCinRedoxDosage, true); } }

        public static StringCollection ListeExercicesCinRedoxCollection { get { return Liste(TableCinRedox, DossierCollection, true); } }

        public static StringCollection ListeCinetique { get { return Liste(TableCinetique); } }

        /// <summary>
        /// Kinetics lists split into a formal and an experimental folder.
        /// </summary>
        public static StringCollection ListeCinetiqueFormelle { get { return Liste(TableCinetique, DossierCinetiqueFormelle); } }

        public static StringCollection ListeCinetiqueExperimentale { get { return Liste(TableCinetique, DossierCinetiqueExperimentale); } }

        public static StringCollection ListeExerciceCinetiqueFormelle { get { return Liste(TableCinetique, DossierCinetiqueFormelle, true); } }

        public static StringCollection ListeExerciceCinetiqueExperimentale { get { return Liste(TableCinetique, DossierCinetiqueExperimentale, true); } }

        public static StringCollection ListeExerciceCinetiqueCollection { get { return Liste(TableCinetique, DossierCollection, true); } }

        public static StringCollection ListeMecanismes { get { return Liste(TableMecanisme); } }

        /// <summary>
        /// ListeMecanisme reads DossierCollection, while ListeMecanismePersonnel and
        /// ListeExerciceMecanisme read DossierMecanisme. prepareDBEpotCR uses that same folder
        /// constant for another table.
        /// </summary>
        public static StringCollection ListeMecanisme { get { return Liste(TableMecanisme, DossierCollection); } }

        public static StringCollection ListeMecanismePersonnel { get { return Liste(TableMecanisme, DossierMecanisme); } }

        public static StringCollection ListeExerciceMecanisme { get { return Liste(TableMecanisme, DossierMecanisme, true); } }

        public static StringCollection ListeExerciceMecanismeCollection { get { return Liste(TableMecanisme, DossierCollection, true); } }

        /// <summary>
        /// These four return a new empty collection without calling the database, so the reactor
        /// lists are always empty.
        /// </summary>
        public static StringCollection ListeReacteurs { get { return new StringCollection(); } }

        public static StringCollection ListeReacteur { get { return new StringCollection();  } }

        public static StringCollection ListeExerciceReacteur { get { return new StringCollection();  } }

        public static StringCollection ListeExerciceReacteurCollection { get { return new StringCollection();  } }

        public static StringCollection ListeEquilibres { get { return Liste(TableEquilibre); } }

        /// <summary>
        /// The folders here are the literal strings "HomegeneGaz" and "Heterogene", used as they
        /// stand rather than as Dossier constants.
        /// </summary>
        public static StringCollection ListeEquilibreHomogeneGaz { get { return Liste(TableEquilibre, "HomegeneGaz"); } }

        public static StringCollection ListeEquilibreHeterogene { get { return Liste(TableEquilibre, "Heterogene"); } }

        public static StringCollection ListeExerciceEquilibreHomogeneGaz { get { return Liste(TableEquilibre, "HomegeneGaz", true); } }

        public static StringCollection ListeExerciceEquilibreHeterogene { get { return Liste(TableEquilibre, "Heterogene", true); } }

        public static StringCollection ListeExerciceEquilibreCollection { get { return Liste(TableEquilibre, DossierCollection, true); } }

        /// <summary>
        /// TableEquilibres is a second table, distinct from TableEquilibre, with the same folder
        /// literals and the same six-list layout.
        /// </summary>
        public static StringCollection ListeEquilibress { get { return Liste(TableEquilibres); } }

        public static StringCollection ListeEquilibresHomogeneGaz { get { return Liste(TableEquilibres, "HomegeneGaz"); } }

        public static StringCollection ListeEquilibresHeterogene { get { return Liste(TableEquilibres, "Heterogene"); } }

        public static StringCollection ListeExerciceEquilibresHomogeneGaz { get { return Liste(TableEquilibres, "HomegeneGaz", true); } }

        public static StringCollection ListeExerciceEquilibresHeterogene { get { return Liste(TableEquilibres, "Heterogene", true); } }

        public static StringCollection ListeExerciceEquilibresCollection { get { return Liste(TableEquilibres, DossierCollection, true); } }

        public static StringCollection ListeStabilitys { get { return Liste(TableStability); } }

        public static StringCollection ListeStability { get { return Liste(TableStability, DossierStability); } }

        public static StringCollection ListeExerciceStability { get { return Liste(TableStability, DossierStability, true); } }

        public static StringCollection ListeExerciceStabilityCollection { get { return Liste(TableStability, DossierCollection, true); } }

        public static StringCollection ListeEllingham { get { return Liste(TableEllingham); } }

        public static StringCollection ListeEllinghamO2 { get { return Liste(TableEllingham, DossierEllinghamO2); } }

        public static StringCollection ListeEllinghamCl2 { get { return Liste(TableEllingham, DossierEllinghamCl2); } }

        public static StringCollection ListeExerciceEllinghamO2 { get { return Liste(TableEllingham, DossierEllinghamO2, true); } }

        public static StringCollection ListeExerciceEllinghamCl2 { get { return Liste(TableEllingham, DossierEllinghamCl2, true); } }

        public static StringCollection ListeExerciceEllinghamCollection { get { return Liste(TableEllingham, DossierCollection, true); } }

        public static StringCollection ListeBinaires { get { return Liste(TableBinaire); } }

        public static StringCollection ListeBinaireLiquideVapeurIsoT { get { return Liste(TableBinaire, DossierBinaireLiquideVapeurIsoT); } }

        public static StringCollection ListeBinaireLiquideVapeur { get { return Liste(TableBinaire, DossierBinaireLiquideVapeur); } }

        public static StringCollection ListeBinaireSolideLiquide { get { return Liste(TableBinaire, DossierBinaireSolideLiquide); } }

        public static StringCollection ListeBinaireComplexe { get { return Liste(TableBinaire, DossierBinaireComplexe); } }

        /// <summary>
        /// The FactSage lists go through ListeSousDossier with DossierBinaireFactSage as the parent
        /// and one subfolder each. The last one uses the literal "Divers".
        /// </summary>
        public static StringCollection ListeBinaireFactSage_Al { get { return ListeSousDossier(TableBinaire, DossierBinaireFactSage, DossierBinaireFactSage_Al); } }

        public static StringCollection ListeBinaireFactSage_Cu { get { return ListeSousDossier(TableBinaire, DossierBinaireFactSage, DossierBinaireFactSage_Cu); } }

        public static StringCollection ListeBinaireFactSage_Pb { get { return ListeSousDossier(TableBinaire, DossierBinaireFactSage, DossierBinaireFactSage_Pb); } }

        public static StringCollection ListeBinaireFactSage_Noble { get { return ListeSousDossier(TableBinaire, DossierBinaireFactSage, DossierBinaireFactSage_Noble); } }

        public static StringCollection ListeBinaireFactSage_H2O { get { return ListeSousDossier(TableBinaire, DossierBinaireFactSage, DossierBinaireFactSage_H2O); } }

        public static StringCollection ListeBinaireFactSage_Sels { get { return ListeSousDossier(TableBinaire, DossierBinaireFactSage, DossierBinaireFactSage_Sels); } }

        public static StringCollection ListeBinaireFactSage_Divers { get { return ListeSousDossier(TableBinaire, DossierBinaireFactSage, "Divers"); } }

        public static StringCollection ListeExerciceBinaireLiquideVapeurIsoT { get { return Liste(TableBinaire, DossierBinaireLiquideVapeurIsoT, true); } }

        public static StringCollection ListeExerciceBinaireLiquideVapeur { get { return Liste(TableBinaire, DossierBinaireLiquideVapeur, true); } }

        public static StringCollection ListeExerciceBinaireSolideLiquide { get { return Liste(TableBinaire, DossierBinaireSolideLiquide, true); } }

        public static StringCollection ListeExerciceBinaireCollection { get { return Liste(TableBinaire, DossierCollection, true); } }

        /// <summary>
        /// This is the only binary exercise list that reads DossierExercice.
        /// </summary>
        public static StringCollection ListeExerciceBinaireExercice { get { return Liste(TableBinaire, DossierExercice, true); } }

        public static StringCollection ListeCristaux { get { return Liste(TableCristal); } }

        /// <summary>
        /// The crystal lists pass the string "Titre" as the third argument, which selects a
        /// different Liste overload from the bool one used by the exercise lists below.
        /// </summary>
        public static StringCollection ListeCristauxReseaux { get { return Liste(TableCristal, DossierCristalReseau, "Titre"); } }

        public static StringCollection ListeCristauxMetalliques { get { return Liste(TableCristal, DossierCristalMetallique, "Titre"); } }

        public static StringCollection ListeCristauxIoniques { get { return Liste(TableCristal, DossierCristalIonique, "Titre"); } }

        public static StringCollection ListeCristauxCovalents { get { return Liste(TableCristal, DossierCristalCovalent, "Titre"); } }

        public static StringCollection ListeCristauxMoleculaires { get { return Liste(TableCristal, DossierCristalMoleculaire, "Titre"); } }

        public static StringCollection ListeCristauxCambridge { get { return Liste(TableCristal, DossierCristauxCambridge, "Titre"); } }

        /// <summary>
        /// The miscellaneous crystal folder is the literal "Divers", the same text as the FactSage
        /// subfolder above but in another table.
        /// </summary>
        public static StringCollection ListeCristauxDivers { get { return Liste(TableCristal, "Divers", "Titre"); } }

        /// <summary>
        /// Personal crystals use the shared DossierPersonnel folder inside TableCristal.
        /// </summary>
        public static StringCollection ListeCristauxPersonnel { get { return Liste(TableCristal, DossierPersonnel, "Titre"); } }

        public static StringCollection ListeExerciceCristauxReseaux { get { return Liste(TableCristal, DossierCristalReseau, true); } }

        public static StringCollection ListeExerciceCristauxMetalliques { get { return Liste(TableCristal, DossierCristalMetallique, true); } }

        public static StringCollection ListeExerciceCristauxIoniques { get { return Liste(TableCristal, DossierCristalIonique, true); } }

        public static StringCollection ListeExerciceCristauxCovalents { get { return Liste(TableCristal, DossierCristalCovalent, true); } }

        public static StringCollection ListeExerciceCristauxMoleculaires { get { return Liste(TableCristal, DossierCristalMoleculaire, true); } }

        public static StringCollection ListeExerciceCristauxCollection { get { return Liste(TableCristal, DossierCollection, true); } }
        
        /// <summary>
        /// A single list for TableBarriereRotation, with no folder.
        /// </summary>
        public static StringCollection ListeBarriereRotation { get { return Liste(TableBarriereRotation); } }

        /// <summary>
        /// The molecule lists cover the whole table first, then one family folder constant each.
        /// </summary>
        public static StringCollection ListeMolecules { get { return Liste(TableMol); } }

        public static StringCollection ListeMoleculesAlcanes { get { return Liste(TableMol,DossierAlcanes); } }

        public static StringCollection ListeMoleculesAlcanesCycliques { get { return Liste(TableMol, DossierAlcanesCycliques); } }

        public static StringCollection ListeMoleculesAlcenes { get { return Liste(TableMol, DossierAlcenes); } }

        public static StringCollection ListeMoleculesAlcynes { get { return Liste(TableMol, DossierAlcynes); } }

        public static StringCollection ListeMoleculesCycles { get { return Liste(TableMol, DossierCycles); } }

        public static StringCollection ListeMoleculesAromatiques { get { return Liste(TableMol, DossierAromatiques); } }

        public static StringCollection ListeMoleculesAlcools { get { return Liste(TableMol, DossierAlcools); } }

        public static StringCollection ListeMoleculesAmines { get { return Liste(TableMol, DossierAmines); } }

        public static StringCollection ListeMoleculesAnhydrideAcides { get { return Liste(TableMol, DossierAnhydrideAcides); } }

        public static StringCollection ListeMoleculesAromatiquesPolycycliques { get { return Liste(TableMol, DossierAromatiquesPolycycliques); } }

        public static StringCollection ListeMoleculesBasesNucleiques { get { return Liste(TableMol, DossierBasesNucleiques); } }


    }
}
