/*
 * Stores two kinds of records in SQLite tables and reads them back by title: cycles, made of a
 * header row in TableCycle plus one TableStepCycle row per step, and orbital entries, each a
 * single TableOrbitalesFrontieres row. For a cycle, insert writes the header, takes the value
 * executeNonQuery returns as the cycle index, and passes it to termineInsert, which writes each
 * step row under that index. modif rewrites the header, deletes that cycle's step rows, and then
 * reuses termineInsert to write them again. Orbital entries go through Add, which calls insert or
 * modif depending on whether existe finds the title. The readers rebuild objects from the first
 * matching row by parsing each column's text back into ints, bools and enums.
 */
using TelbeTra;
using TelbeTra.Cycle;
using Orbitales;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        #region "CycleCatalytique"
        #region "CycleCatalytique > Insert/Modif/Delete"

        /// <summary>
        /// Writes only the header row and then hands off to termineInsert for the steps, so a cycle
        /// is stored in two steps and never in one statement.
        /// </summary>
        private static int insert(CycleCatalytique entry)
        {
            // Every column named here needs a matching name in parametres and a value at the same
            // position in values, so the three lists must be changed together.
            const string query = "INSERT INTO TableCycle (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache)" +
                                              " VALUES (@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache)";
            var parametres = new StringCollection
            {
                "@Titre",
                "@Dossier",
                "@Auteur",
                "@Version",
                "@Info",
                "@FlagExercice",
                "@EnonceExercice",
                "@ReponseExercice",
                "@Cache",
            };
            var values = new List<object>
            {
                entry.Titre,
                entry.Dossier,
                entry.Auteur,
                entry.Version,
                entry.Info,
                !String.IsNullOrEmpty(entry.EnonceExercice),
                entry.EnonceExercice,
                entry.ReponseExercice,
                entry.Cache,
            };
            // The value returned here becomes the CycleIdx of every step row written by
            // termineInsert, which links the steps to this header.
            var cycleIdx = executeNonQuery(query, parametres, values);
            return termineInsert(cycleIdx, entry);
        }

        /// <summary>
        /// Shared by insert and modif, so step rows are written the same way whether the cycle is
        /// new or rewritten. entry.Steps must not be null, because foreach over a null list throws.
        /// An empty list writes no step rows and just returns cycleIdx.
        /// </summary>
        private static int termineInsert(int cycleIdx, CycleCatalytique entry)
        {
            foreach (var step in entry.Steps)
            {
                const string queryStep = "INSERT INTO TableStepCycle (CycleIdx, Entre, Sort, ModifGeometrie, Modif1, Modif2, Modif3, Modif4, Modif5, Modif6, ModifChaine, ModifCharge, NewMolEntry, Cache, Info, Optimise)" +
                                                    " VALUES (@CycleIdx, @Entre, @Sort, @ModifGeometrie, @Modif1, @Modif2, @Modif3, @Modif4, @Modif5, @Modif6, @ModifChaine, @ModifCharge, @NewMolEntry, @Cache, @Info, @Optimise)";
                // Names are listed in the same order as valuesStep, so the value at each position
                // belongs to the name at that position.
                var parametresStep = new StringCollection
                {
                    "@CycleIdx",
                    "@Entre",
                    "@Sort",
                    "@ModifGeometrie",
                    "@Modif1",
                    "@Modif2",
                    "@Modif3",
                    "@Modif4",
                    "@Modif5",
                    "@Modif6",
                    "@ModifChaine",
                    "@ModifCharge",
                    "@NewMolEntry",
                    "@Cache",
                    "@Info",
                    "@Optimise",
                };
                var valuesStep = new List<object>
                {
                    cycleIdx,
                    step.Entre,
                    step.Sort,
                    (int)step.ModifGeometrie,
                    step.Modif1,
                    step.Modif2,
                    step.Modif3,
                    step.Modif4,
                    step.Modif5,
                    step.Modif6,
                    step.ModifChaine,
                    step.ModifCharge,
                    step.NewMolEntry,
                    step.Cache,
                    step.Info,
                    step.Optimise,
                };
                executeNonQuery(queryStep, parametresStep, valuesStep);
            }
            return cycleIdx;
        }

        /// <summary>
        /// Rewrites the header row matched by idx, then replaces all of the cycle's steps rather
        /// than merging them. Stored steps that are not in entry.Steps are removed, and the rest
        /// are written again as new rows.
        /// </summary>
        private static void modif(int idx, CycleCatalytique entry)
        {
            const string query = "UPDATE TableCycle" +
                                    " SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache" +
                                    " WHERE Idx = @idx";
            // @idx comes last in both lists because it fills the WHERE clause after all the SET
            // values.
            var parametres = new StringCollection
            {
                "@Titre",
                "@Dossier",
                "@Auteur",
                "@Version",
                "@Info",
                "@FlagExercice",
                "@EnonceExercice",
                "@ReponseExercice",
                "@Cache",
                "@idx",
            };
            var values = new List<object>
            {
                entry.Titre,
                entry.Dossier,
                entry.Auteur,
                entry.Version,
                entry.Info,
                !String.IsNullOrEmpty(entry.EnonceExercice),
                entry.EnonceExercice,
                entry.ReponseExercice,
                entry.Cache,
                idx,
            };
            executeNonQuery(query, parametres, values);

            // This delete has to run before termineInsert. If the order were reversed, or the
            // delete left out, the old step rows would stay next to the new ones under the same
            // CycleIdx.
            const string queryStepDelete = "DELETE FROM TableStepCycle WHERE CycleIdx = @cycleIdx";
            var parametresStepDelete = new StringCollection
            {
                "@cycleIdx",
            };
            var valuesStepDelete = new List<object>
            {
                idx,
            };
            executeNonQuery(queryStepDelete, parametresStepDelete, valuesStepDelete);
            // The index returned by termineInsert is not needed here, since it is the idx passed
            // in.
            termineInsert(idx, entry);
        }
        #endregion

        /// <summary>
        /// Never returns null. When there is no table, no matching row, or the first row has
        /// errors, it returns a fresh CycleCatalytique with default fields. If several rows share
        /// the title, only the first is used.
        /// </summary>
        public static CycleCatalytique CycleByTitre(string titre)
        {
            var entry = new CycleCatalytique();

            var dataTable = executeQuery(TableCycle, "Titre", titre);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors) return entry;
            var row = dataTable.Rows[0];
            // Int32.Parse throws on empty or non-numeric text, so a NULL in Idx or Version makes
            // the lookup throw instead of returning an empty entry.
            entry.Idx           = Int32.Parse(row["Idx"].ToString());
            entry.Titre         = row["Titre"].ToString();
            entry.Dossier       = row["Dossier"].ToString();
            entry.Auteur        = row["Auteur"].ToString();
            entry.Version       = Int32.Parse(row["Version"].ToString());
            entry.Info          = row["Info"].ToString();
            entry.EnonceExercice= row["EnonceExercice"].ToString();
            entry.ReponseExercice = row["ReponseExercice"].ToString();
            entry.Cache         = row["Cache"].ToString();

            // Steps are looked up by the Idx just parsed, the same key termineInsert wrote into
            // CycleIdx.
            var dataTableS = executeQuery(TableStepCycle, "CycleIdx", entry.Idx);
            // When the step query gives no table, the entry is returned with whatever Steps it had
            // by default. Otherwise Steps is replaced with a new list, which stays empty if there
            // are no step rows.
            if (dataTableS == null) return entry;
            entry.Steps = new List<StepCycle>();
            foreach (System.Data.DataRow rowS in dataTableS.Rows)
            {
                // Rows with errors are skipped without notice, so the returned list can have fewer
                // steps than the table holds.
                if (rowS.HasErrors) continue;

                var step = new StepCycle();
                step.Entre          = rowS["Entre"].ToString();
                step.Sort           = rowS["Sort"].ToString();
                step.Modif1         = rowS["Modif1"].ToString();
                step.Modif2         = rowS["Modif2"].ToString();
                step.Modif3         = rowS["Modif3"].ToString();
                step.Modif4         = rowS["Modif4"].ToString();
                step.Modif5         = rowS["Modif5"].ToString();
                step.Modif6         = rowS["Modif6"].ToString();
                step.ModifChaine    = rowS["ModifChaine"].ToString();
                step.ModifCharge    = Int32.Parse(rowS["ModifCharge"].ToString());
                step.NewMolEntry    = rowS["NewMolEntry"].ToString();
                step.Cache          = rowS["Cache"].ToString();
                step.Info           = rowS["Info"].ToString();
                // Boolean.Parse accepts only the text "True" or "False" (in any letter case, with
                // surrounding spaces allowed), and throws on anything else.
                step.Optimise       = Boolean.Parse(rowS["Optimise"].ToString());
                // This reverses the (int) cast made in termineInsert. Any stored integer is cast,
                // including one with no named enum member.
                step.ModifGeometrie = (GEOMETRIE_COMPLEXE)Int32.Parse(rowS["ModifGeometrie"].ToString());
                entry.Steps.Add(step);
            }
            return entry;
        }
        #endregion

        #region "Orbitales Frontières"

        private static void constructDBOrbitalesFrontieres()
        {
        }

        /// <summary>
        /// Clears the table first, so each of the four Add calls below finds no existing title and
        /// goes down the insert path. Running it again rebuilds the same four rows rather than
        /// adding copies.
        /// </summary>
        private static void prepareDBOrbitalesFrontieres()
        {
            clearDBOrbitalesFrontieres();

            // Each molecule is passed as a format, a text and an orbital label. The text and label
            // are stored exactly as given.
            createAndAddOF(DossierOF, "AN sur carbonyle", false, DataBaseEntry.smiles, "C=O", "BV",
                                                                 DataBaseEntry.smiles, "CC=O", "BV",
                                                                 DataBaseEntry.smiles, "CC(=O)C", "BV",
                                                                 DataBaseEntry.smiles, "C=CC=O", "BV");
            // Slots that are not used are filled with DataBaseEntry.none and empty strings, which
            // are the same values as the optional parameters' defaults.
            createAndAddOF(DossierOF, "Nucléophilie", false, DataBaseEntry.smiles, "CO", "HO",
                                                             DataBaseEntry.smiles, "CS", "HO",
                                                             DataBaseEntry.smiles, "CN", "HO",
                                                             DataBaseEntry.none, "", "");
            createAndAddOF(DossierOF, "Williamson", false, DataBaseEntry.smiles, "CO", "HO",
                                                             DataBaseEntry.smiles, "C[O-]", "HO",
                                                             DataBaseEntry.smiles, "CBr", "BV",
                                                             DataBaseEntry.none, "", "");
            createAndAddOF(DossierOF, "Diels Alder", false, DataBaseEntry.smiles, "C1=CCC=C1", "HO",
                                                             DataBaseEntry.smiles, "C=CC=O", "BV",
                                                             DataBaseEntry.none, "", "",
                                                             DataBaseEntry.none, "", "");
        }

        private static void updateDBOrbitalesFrontieres()
        {

        }

        /// <summary>
        /// Only the first molecule slot is required. Slots two to four default to
        /// DataBaseEntry.none with empty text, so callers can leave out trailing molecules.
        /// </summary>
        private static void createAndAddOF(string dossier, string titre, bool fFragment,
                                                   DataBaseEntry format1, string mol1, string om1,
                                                   DataBaseEntry format2 = DataBaseEntry.none, string mol2 = "", string om2 = "",
                                                   DataBaseEntry format3 = DataBaseEntry.none, string mol3 = "", string om3 = "",
                                                   DataBaseEntry format4 = DataBaseEntry.none, string mol4 = "", string om4 = "")
        {
            var entry = new Orbitales.OrbitalesFrontieres()
            {
                Dossier = dossier,
                Titre = titre,
                FlagFragment = fFragment,
                Format1 = format1,
                Molecule1 = mol1,
                OM1 = om1,
                Format2 = format2,
                Molecule2 = mol2,
                OM2 = om2,
                Format3 = format3,
                Molecule3 = mol3,
                OM3 = om3,
                Format4 = format4,
                Molecule4 = mol4,
                OM4 = om4,
            };
            // Add's bool result is dropped, so a failed write here is not reported to
            // prepareDBOrbitalesFrontieres.
            Add(entry);
            return;
        }

        private static void clearDBOrbitalesFrontieres()
        {
            delete(TableOrbitalesFrontieres);
        }

        /// <summary>
        /// Upserts by title. A negative result from existe means no row has this title, so a new
        /// row is inserted; any other value is taken as the row's index and that row is
        /// overwritten.
        /// </summary>
        public static bool Add(Orbitales.OrbitalesFrontieres entry)
        {
            int idx = existe(TableOrbitalesFrontieres, entry.Titre);
            if (idx < 0)
            {
                insert(entry);
            }
            else
            {
                modif(idx, entry);
            }
            // Success is read from the shared DbError state after the write, not from a value
            // returned by insert or modif.
            return DbError == global::DataBase.DBERROR.AUCUNE;
        }

        private static int insert(Orbitales.OrbitalesFrontieres entry)
        {
            // Each of the four molecule slots takes three columns: molecule text, format and
            // orbital label. The values list keeps them in that same Molecule, Format, OM order.
            const string query = "INSERT INTO TableOrbitalesFrontieres (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, FlagFragment, Molecule1, Format1, OM1, Molecule2, Format2, OM2, Molecule3, Format3, OM3, Molecule4, Format4, OM4)" +
                                              " VALUES (@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @FlagFragment, @Molecule1, @Format1, @OM1, @Molecule2, @Format2, @OM2, @Molecule3, @Format3, @OM3, @Molecule4, @Format4, @OM4)";
            var parametres = new StringCollection
            {
                "@Titre",
                "@Dossier",
                "@Auteur",
                "@Version",
                "@Info",
                "@FlagExercice",
                "@EnonceExercice",
                "@ReponseExercice",
                "@Cache",

                "@FlagFragment",
                "@Molecule1",
                "@Format1",
                "@OM1",
                "@Molecule2",
                "@Format2",
                "@OM2",
                "@Molecule3",
                "@Format3",
                "@OM3",

                "@Molecule4",
                "@Format4",
                "@OM4",
            };
            var values = new List<object>
            {
                entry.Titre,
                entry.Dossier,
                entry.Auteur,
                entry.Version,
                entry.Info,
                !String.IsNullOrEmpty(entry.EnonceExercice),
                entry.EnonceExercice,
                entry.ReponseExercice,
                entry.Cache,

                entry.FlagFragment,
                entry.Molecule1,
                (int)entry.Format1,
                entry.OM1,
                entry.Molecule2,
                (int)entry.Format2,
                entry.OM2,
                entry.Molecule3,
                (int)entry.Format3,
                entry.OM3,

                entry.Molecule4,
                (int)entry.Format4,
                entry.OM4,
            };

            // Returns what executeNonQuery returns, and Add ignores it.
            return executeNonQuery(query, parametres, values);
        }

        /// <summary>
        /// Overwrites every column of the row at idx, Titre included, so the title in entry
        /// replaces the stored one.
        /// </summary>
        private static void modif(int idx, Orbitales.OrbitalesFrontieres entry)
        {
            const string query = "UPDATE TableOrbitalesFrontieres" +
                                    " SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, FlagFragment = @FlagFragment, Molecule1 = @Molecule1, Format1 = @Format1, OM1 = @OM1, Molecule2 = @Molecule2, Format2 = @Format2, OM2 = @OM2, Molecule3 = @Molecule3, Format3 = @Format3, OM3 = @OM3, Molecule4 = @Molecule4, Format4 = @Format4, OM4 = @OM4" +
                                    " WHERE Idx = @idx";
            var parametres = new StringCollection
            {
                "@Titre",
                "@Dossier",
                "@Auteur",
                "@Version",
                "@Info",
                "@FlagExercice",
                "@EnonceExercice",
                "@ReponseExercice",
                "@Cache",

                "@FlagFragment",
                "@Molecule1",
                "@Format1",
                "@OM1",
                "@Molecule2",
                "@Format2",
                "@OM2",
                "@Molecule3",
                "@Format3",
                "@OM3",

                "@Molecule4",
                "@Format4",
                "@OM4",
                "@idx",
            };
            var values = new List<object>
            {
                entry.Titre,
                entry.Dossier,
                entry.Auteur,
                entry.Version,
                entry.Info,
                !String.IsNullOrEmpty(entry.EnonceExercice),
                entry.EnonceExercice,
                entry.ReponseExercice,
                entry.Cache,

                entry.FlagFragment,
                entry.Molecule1,
                (int)entry.Format1,
                entry.OM1,
                entry.Molecule2,
                (int)entry.Format2,
                entry.OM2,
                entry.Molecule3,
                (int)entry.Format3,
                entry.OM3,

                entry.Molecule4,
                (int)entry.Format4,
                entry.OM4,
                idx,
            };

            executeNonQuery(query, parametres, values);
        }

        /// <summary>
        /// Uses the same lookup rules as CycleByTitre: a fresh default entry when nothing usable is
        /// found, the first row when titles repeat, and parse exceptions on malformed numeric or
        /// boolean text.
        /// </summary>
        public static Orbitales.OrbitalesFrontieres OrbitalesFrontieresByTitre(string titre)
        {
            var entry = new Orbitales.OrbitalesFrontieres();

            var dataTable = executeQuery(TableOrbitalesFrontieres, "Titre", titre);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors) return entry;
            var row = dataTable.Rows[0];
            entry.Idx           = Int32.Parse(row["Idx"].ToString());
            entry.Titre         = row["Titre"].ToString();
            entry.Dossier       = row["Dossier"].ToString();
            entry.Auteur        = row["Auteur"].ToString();
            entry.Version       = Int32.Parse(row["Version"].ToString());
            entry.Info          = row["Info"].ToString();
            entry.EnonceExercice= row["EnonceExercice"].ToString();
            entry.ReponseExercice = row["ReponseExercice"].ToString();
            entry.Cache         = row["Cache"].ToString();
            entry.FlagFragment  = Boolean.Parse(row["FlagFragment"].ToString());
            entry.Molecule1     = row["Molecule1"].ToString();
            // Format columns hold the integer written by insert or modif and are cast straight
            // back to the enum.
            entry.Format1       = (DataBaseEntry)Int32.Parse(row["Format1"].ToString());
            entry.OM1           = row["OM1"].ToString();
            entry.Molecule2     = row["Molecule2"].ToString();
            entry.Format2       = (DataBaseEntry)Int32.Parse(row["Format2"].ToString());
            entry.OM2           = row["OM2"].ToString();
            entry.Molecule3     = row["Molecule3"].ToString();
            entry.Format3       = (DataBaseEntry)Int32.Parse(row["Format3"].ToString());
            entry.OM3           = row["OM3"].ToString();
            entry.Molecule4     = row["Molecule4"].ToString();
            entry.Format4       = (DataBaseEntry)Int32.Parse(row["Format4"].ToString());
            entry.OM4           = row["OM4"].ToString();

            return entry;
        }
        #endregion

        #region "HB"
        /// <summary>
        /// Prepares the Cplx part before the Pcpt part.
        /// </summary>
        private static void prepareDBHB()
        {
            prepareDBHBCplx();
            prepareDBHBPcpt();
        }

        /// <summary>
        /// Updates Cplx before Pcpt, in the same order as prepareDBHB.
        /// </summary>
        private static void updateDBHB()
        {
            updateDBHBCplx();
            updateDBHBPcpt();
        }

        /// <summary>
        /// Removes the contents of TableHBCplx.
        /// </summary>
        private static void clearDBHBCplx()
        {
            delete(TableHBCplx);
        }

        private static void updateDBHBCplx()
        {

        }
        #endregion
    }
}
