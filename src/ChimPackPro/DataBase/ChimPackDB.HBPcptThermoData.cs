/*
 * Stores and loads two kinds of chemistry records through parameterized SQL: entries with ligand,
 * metal, formula and a pKs value, and thermodynamic records made of a parent row in
 * TableThermoData and one child row per temperature interval in TableThermoDataEntry.
 * prepareDBThermoData empties both thermo tables, reads thermodata.txt from the databases folder
 * and passes its text to parseThermoData. parseThermoData walks the fixed-column lines record by
 * record and inserts each record once its last line is read. Add and the private insert and modif
 * overloads keep the parent and child rows linked: inserting writes the parent and then its
 * intervals, while updating rewrites the parent, deletes its intervals and inserts them again.
 * Lookups by id or by name convert the first matching row with a helper, or return null when there
 * is none.
 */
using ChimSol;
using DataBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Thermo;


namespace ChimPackPro.DataBase
{
    /// <summary>
    /// Table kinds, numbered in declaration order from GENERALE = 0 to VIBRATION = 10, so
    /// reordering the members changes their numeric values.
    /// </summary>
    public enum TABLE
    {
        GENERALE, DOSAGE, CINETIQUE, MOL, EXO_UV, EXO_SPECTRO, BARRIERE, EPOTCR, SPECTRE_UV, DOCUMENT, VIBRATION
    }

    public static partial class ChimPackDB
    {
        /// <summary>
        /// No code holds these rows: they come with the database (data/ChimPackPro.sql), so there is
        /// nothing to rebuild here.
        /// </summary>
        private static void prepareDBHBPcpt()
        {
        }

        /// <summary>
        /// Builds an entry with id 0 and stores it through the HBPcptEntry insert overload; the
        /// constructor takes the ligand before the metal, the reverse of this method's parameter
        /// order.
        /// </summary>
        private static void addHBPcpt(string metal, string ligand, string formule, double pks, double ks)
        {
            var entry = new HBPcptEntry(0, ligand, metal, formule, pks);
            insert(entry);
        }

        /// <summary>
        /// IDx is left out of the column list, so only ligand, metal, formula and pKs are written.
        /// Parameter names and values are paired by position, so both lists must keep the same
        /// order. Returns whatever executeNonQuery returns.
        /// </summary>
        private static int insert(HBPcptEntry entry)
        {
            string query = "INSERT INTO " + TableHBPcpt + " (Ligand, Metal, Formule, PKs) VALUES" + "(@Ligand, @Metal, @Formule, @PKs)";
            var paramValues = new System.Collections.Generic.List<object>() { entry.Ligand, entry.Metal, entry.Formule, entry.PKs };
            var paramNames = new System.Collections.Specialized.StringCollection() { "@Ligand", "@Metal", "@Formule", "@PKs" };

            return executeNonQuery(query, paramNames, paramValues);

        }

        private static void modif(int idx, HBPcptEntry entry)
        {
            string query = "UPDATE " + TableHBPcpt +
                " SET Ligand = @Ligand, Metal = @Metal, Formule = @Formule, PKs = @PKs " +
                "WHERE IDx = @IDx";

            var paramValues = new System.Collections.Generic.List<object>() { idx, entry.Ligand, entry.Metal, entry.Formule, entry.PKs };
            var paramNames = new System.Collections.Specialized.StringCollection() { "@IDx", "@Ligand", "@Metal", "@Formule", "@PKs" };

            executeNonQuery(query, paramNames, paramValues);
        }

        /// <summary>
        /// Returns null when the query gives no table, no rows, or a first row flagged with errors;
        /// otherwise only the first matching row is converted.
        /// </summary>
        public static HBPcptEntry HBPcptEntryByID(int id)
        {
            var dbdt = executeQuery(TableHBPcpt, "IDx", id);

            if (dbdt == null || dbdt.Rows.Count == 0 || dbdt.Rows[0].HasErrors)
                return null;

            return HBDB.RecupereHBPcptEntry(dbdt.Rows[0]);
        }

        #region ThemoData

        private static void constructDBThermoData()
        {
        }

        /// <summary>
        /// Both thermo tables are emptied before the file is read, so any failure to open or read
        /// the file is swallowed by the empty catch and leaves the tables empty. Errors on single
        /// lines are handled inside parseThermoData and do not reach this catch.
        /// </summary>
        private static void prepareDBThermoData()
        {
            clearDBThermoData();

            string filePath = Path.Combine(JalteNex.Global.CheminDataBases, "thermodata.txt");

            try
            {
                string fileContent = "";

                using (StreamReader re = new StreamReader(filePath))
                {
                    fileContent = re.ReadToEnd();
                }

                parseThermoData(fileContent);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A record is one name line, one header line, then three lines per temperature interval:
        /// limits, five coefficients, then two more coefficients and two constants. The switch has
        /// slots for four intervals (cases 3 to 14), and each record is inserted as soon as its
        /// last line has been parsed.
        /// </summary>
        private static void parseThermoData(string fileStr)
        {
            int nbErr = 0;

            // Remplacement des retours à la ligne
            fileStr = fileStr.Replace("\r", "\n");
            // After every "\r" becomes "\n", a Windows line end turns into "\n\n", which this loop
            // collapses to a single "\n".
            while (fileStr.Contains("\n\n"))
                fileStr = fileStr.Replace("\n\n", "\n");

            fileStr = fileStr.Replace("\r\n", "\n");

            // Remplacement des cahiffres
            fileStr = fileStr.Replace("D+", "E+");
            // Exponents written with D, such as "1.5D+03", become "1.5E+03" so that double.Parse
            // can read them.
            fileStr = fileStr.Replace("D-", "E-");
            // Decimal points become commas before any number is read, and double.Parse below reads
            // with the current culture's number format.
            fileStr = fileStr.Replace(".", ",");
            // Séparations des lignes
            string[] seps = fileStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // ligne is the 1-based position of the current line within its record; nbReadLine is
            // the record's line count, taken from its header line.
            int ligne = 1;
            int nbReadLine = 0;
            int nbVariation = 1;
            ThermoData entry = null;

            // Boucle sur chaque ligne
            foreach (string eligne in seps)
            {
                // A line that throws is counted in nbErr and skipped, and the next line is read at
                // the next record position. A record whose last line throws (the third line of a
                // record with no interval indexes an empty Datas) is not stored.
                try
                {
                    switch (ligne)
                    {
                        case 1:
                            entry = new ThermoData();

                            // Columns 0 to 17 hold the name: every uppercase L is lowercased, "li"
                            // is turned back to "Li", "(cr)" and "(gr)" both become "(s)", and all
                            // spaces are removed.
                            string nom = eligne.Substring(0, 18);
                            nom = nom.Replace("L", "l");
                            nom = nom.Replace("li", "Li");
                            nom = nom.Replace("(cr)", "(s)");
                            nom = nom.Replace("(gr)", "(s)");
                            entry.Name = nom.Replace(" ", "");

                            // Everything from column 18 onward is kept as free text.
                            entry.Info = eligne.Substring(18);

                            break;

                        case 2:
                            // The first two characters give the number of temperature intervals,
                            // and one empty interval object is added for each.
                            nbVariation = int.Parse(eligne.Substring(0, 2));
                            for (int i = 0; i < nbVariation; i++)
                            {
                                entry.Datas.Add(new ThermoDataEntry());
                            }

                            // A record takes 2 header lines plus 3 lines per interval. For
                            // example, 2 intervals give 2 + 3 × 2 = 8 lines, and 4 intervals give
                            // 14, which is the last case in the switch. With more than 4
                            // intervals, lines past 14 fall to the default branch and the extra
                            // intervals keep default values. With 0 intervals the record is set to
                            // 3 lines.
                            nbReadLine = nbVariation == 0 ? 3 : 2 + 3 * nbVariation; ;
                            string cellStr = "";
                            for (int i = 0; i < 5; i++)
                            {
                                // Five element slots sit 8 columns apart, starting at column 10: a
                                // 2-character symbol, then a 6-character count. For i = 1 the
                                // symbol is at columns 18 and 19 and the count at columns 20 to
                                // 25. A symbol such as "CL" is normalized to "Cl", and blank slots
                                // are skipped.
                                string cell = eligne.Substring(10 + 8 * i, 2);
                                cell = cell.Replace(" ", "");
                                if (cell.Length == 2)
                                {
                                    cell = cell[0].ToString().ToUpper() + cell[1].ToString().ToLower();
                                }

                                if (!string.IsNullOrEmpty(cell))
                                {
                                    // The separator is added whenever i > 0, so a blank first slot
                                    // followed by a filled one gives a string that starts with
                                    // "#".
                                    if (i > 0)
                                        cellStr += "#";

                                    // The count is parsed as a double and truncated to an int, so
                                    // "2,00" gives 2 and the slot is written as "Cl:2".
                                    int compoNum = (int)(double.Parse(eligne.Substring(12 + 8 * i, 6)));
                                    cellStr += cell + ":" + compoNum.ToString();
                                }
                            }
                            entry.Atomes = cellStr;

                            // A "0" in column 51 marks a gas. Otherwise the state is liquid when
                            // the name contains "(l)"; ToUpper is needed because the name's L was
                            // lowercased above.
                            if (eligne.Substring(51, 1) == "0")
                                entry.EtatStr = "G";
                            else
                            {
                                if (entry.Name.ToUpper().Contains("(L)"))
                                    entry.EtatStr = "L";
                                else entry.EtatStr = "S";
                            }
                            // The molar mass is in columns 52 to 64 and Hf298 in columns 65 to 77,
                            // both 13 characters wide.
                            entry.Masse = double.Parse(eligne.Substring(52, 13));
                            entry.Hf298 = double.Parse(eligne.Substring(65, 13));
                            break;

                        case 3:
                            // TMin is in columns 1 to 10 and TMax in columns 11 to 20. DeltaH0 is
                            // read only on the first interval's limits line, at columns 65 to 79.
                            entry.Datas[0].TMin = double.Parse(eligne.Substring(1, 10));
                            entry.Datas[0].TMax = double.Parse(eligne.Substring(11, 10));

                            entry.DeltaH0 = double.Parse(eligne.Substring(65, 15));
                            break;

                        case 4:
                            // Five coefficients of 16 characters each fill columns 0 to 79.
                            entry.Datas[0].Cp1 = double.Parse(eligne.Substring(0, 16));
                            entry.Datas[0].Cp2 = double.Parse(eligne.Substring(16, 16));
                            entry.Datas[0].Cp3 = double.Parse(eligne.Substring(32, 16));
                            entry.Datas[0].Cp4 = double.Parse(eligne.Substring(48, 16));
                            entry.Datas[0].Cp5 = double.Parse(eligne.Substring(64, 16));

                            break;

                        case 5:
                            entry.Datas[0].Cp6 = double.Parse(eligne.Substring(0, 16));
                            entry.Datas[0].Cp7 = double.Parse(eligne.Substring(16, 16));
                            // Columns 32 to 47 are skipped; B1 and B2 are read from columns 48 and
                            // 64.
                            entry.Datas[0].B1 = double.Parse(eligne.Substring(48, 16));
                            entry.Datas[0].B2 = double.Parse(eligne.Substring(64, 16));
                            break;

                        case 6:
                            entry.Datas[1].TMin = double.Parse(eligne.Substring(1, 10));
                            entry.Datas[1].TMax = double.Parse(eligne.Substring(11, 10));
                            break;

                        case 7:
                            entry.Datas[1].Cp1 = double.Parse(eligne.Substring(0, 16));
                            entry.Datas[1].Cp2 = double.Parse(eligne.Substring(16, 16));
                            entry.Datas[1].Cp3 = double.Parse(eligne.Substring(32, 16));
                            entry.Datas[1].Cp4 = double.Parse(eligne.Substring(48, 16));
                            entry.Datas[1].Cp5 = double.Parse(eligne.Substring(64, 16));
                            break;

                        case 8:
                            entry.Datas[1].Cp6 = double.Parse(eligne.Substring(0, 16));
                            entry.Datas[1].Cp7 = double.Parse(eligne.Substring(16, 16));
                            entry.Datas[1].B1 = double.Parse(eligne.Substring(48, 16));
                            entry.Datas[1].B2 = double.Parse(eligne.Substring(64, 16));
                            break;

                        case 9:
                            entry.Datas[2].TMin = double.Parse(eligne.Substring(1, 10));
                            entry.Datas[2].TMax = double.Parse(eligne.Substring(11, 10));
                            break;

                        case 10:
                            entry.Datas[2].Cp1 = double.Parse(eligne.Substring(0, 16));
                            entry.Datas[2].Cp2 = double.Parse(eligne.Substring(16, 16));
                            entry.Datas[2].Cp3 = double.Parse(eligne.Substring(32, 16));
                            entry.Datas[2].Cp4 = double.Parse(eligne.Substring(48, 16));
                            entry.Datas[2].Cp5 = double.Parse(eligne.Substring(64, 16));
                            break;

                        case 11:
                            entry.Datas[2].Cp6 = double.Parse(eligne.Substring(0, 16));
                            entry.Datas[2].Cp7 = double.Parse(eligne.Substring(16, 16));
                            entry.Datas[2].B1 = double.Parse(eligne.Substring(48, 16));
                            entry.Datas[2].B2 = double.Parse(eligne.Substring(64, 16));
                            break;

                        case 12:
                            entry.Datas[3].TMin = double.Parse(eligne.Substring(1, 10));
                            entry.Datas[3].TMax = double.Parse(eligne.Substring(11, 10));
                            break;

                        case 13:
                            entry.Datas[3].Cp1 = double.Parse(eligne.Substring(0, 16));
                            entry.Datas[3].Cp2 = double.Parse(eligne.Substring(16, 16));
                            entry.Datas[3].Cp3 = double.Parse(eligne.Substring(32, 16));
                            entry.Datas[3].Cp4 = double.Parse(eligne.Substring(48, 16));
                            entry.Datas[3].Cp5 = double.Parse(eligne.Substring(64, 16));
                            break;

                        case 14:
                            entry.Datas[3].Cp6 = double.Parse(eligne.Substring(0, 16));
                            entry.Datas[3].Cp7 = double.Parse(eligne.Substring(16, 16));
                            entry.Datas[3].B1 = double.Parse(eligne.Substring(48, 16));
                            entry.Datas[3].B2 = double.Parse(eligne.Substring(64, 16));
                            break;


                        default:
                            break;
                    }

                    // After the record's last line the entry is stored and ligne is set to 0, so
                    // the increment below restarts it at 1. For example, with one interval
                    // nbReadLine is 5, so the fifth line triggers the insert and the sixth line
                    // starts a new record.
                    if (ligne == nbReadLine)
                    {
                        insert(entry);

                        ligne = 0;
                    }
                    ligne++;
                }
                catch
                {
                    nbErr++;
                    // A failed line still advances the position, so later lines stay aligned with
                    // their record.
                    ligne = ligne == nbReadLine ? 1 : ligne + 1;
                }
            }

            return;
        }

        private static void updateDBThermoData()
        {
        }

        private static void clearDBThermoData()
        {
            // Both the parent and child thermo tables are emptied through delete.
            delete(TableThermoData);
            delete(TableThermoDataEntry);
        }


        /// <summary>
        /// A negative result from existe for the name leads to an insert; any other value is used
        /// as the row index to update. Success is judged only by DbError being AUCUNE after the
        /// write.
        /// </summary>
        public static bool Add(ThermoData entry)
        {

            int idx = existe(TableThermoData, entry.Name);

            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);

            return DbError == DBERROR.AUCUNE;
        }

        /// <summary>
        /// Writes the parent row, then passes executeNonQuery's return value to termineInsert,
        /// which uses it as the ThermoDataIdx of every interval row.
        /// </summary>
        private static int insert(ThermoData entry)
        {
            string query = "INSERT INTO " + TableThermoData + " (Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr ) VALUES" +
            "(@Name, @Info, @Atomes, @Hf298, @DeltaH0, @Masse, @EtatStr)";
            var paramValues = new System.Collections.Generic.List<object>()
                { entry.Name, entry.Info, entry.Atomes, entry.Hf298, entry.DeltaH0, entry.Masse, entry.EtatStr };

            var paramNames = new System.Collections.Specialized.StringCollection()
                { "@Name", "@Info", "@Atomes", "@Hf298", "@DeltaH0", "@Masse", "@EtatStr" };

            int dataIdx = executeNonQuery(query, paramNames, paramValues);

            return termineInsert(dataIdx, entry);
        }

        /// <summary>
        /// Inserts one child row per interval, in list order, all carrying dataIdx as their parent
        /// key. An empty Datas list writes no child rows. Returns dataIdx unchanged.
        /// </summary>
        private static int termineInsert(int dataIdx, ThermoData entry)
        {
            foreach (var e in entry.Datas)
            {
                string query2 = "INSERT INTO " + TableThermoDataEntry + " (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES" +
            "(@ThermoDataIdx, @TMin, @TMax, @CP1, @CP2, @CP3, @CP4, @CP5, @CP6, @CP7, @B1, @B2)";

                var paramValues2 = new System.Collections.Generic.List<object>()
                { dataIdx, e.TMin, e.TMax, e.Cp1, e.Cp2, e.Cp3, e.Cp4, e.Cp5, e.Cp6, e.Cp7, e.B1, e.B2 };

                var paramNames2 = new System.Collections.Specialized.StringCollection()
                { "@ThermoDataIdx", "@TMin", "@TMax", "@CP1", "@CP2", "@CP3", "@CP4", "@CP5", "@CP6", "@CP7", "@B1", "@B2" };

                executeNonQuery(query2, paramNames2, paramValues2);
            }

            return dataIdx;
        }

        /// <summary>
        /// Updating replaces the intervals rather than merging them. The parent row is updated,
        /// every child row with ThermoDataIdx = idx is deleted, and the current intervals are
        /// inserted again. The delete must come before termineInsert, or the old and new intervals
        /// would both remain.
        /// </summary>
        private static void modif(int idx, ThermoData entry)
        {
            string query = "UPDATE " + TableThermoData +
                " SET Name = @Name, Info = @Info, Atomes = @Atomes, Hf298 = @Hf298, DeltaH0 = @DeltaH0, Masse = @Masse, EtatStr = @EtatStr " +
                "WHERE Idx = @idx";

            var paramValues = new System.Collections.Generic.List<object>() { idx, entry.Name, entry.Info, entry.Atomes, entry.Hf298, entry.DeltaH0, entry.Masse, entry.EtatStr };
            var paramNames = new System.Collections.Specialized.StringCollection() 
            { "@idx", "@Name", "@Info", "@Atomes", "@Hf298", "@DeltaH0", "@Masse", "@EtatStr" };

            executeNonQuery(query, paramNames, paramValues);

            string query1 = "DELETE FROM " + TableThermoDataEntry + " WHERE ThermoDataIdx = @thermoIdx";
            var paramNames1 = new System.Collections.Specialized.StringCollection() { "@thermoIdx" };
            var paramValues1 = new System.Collections.Generic.List<object>() { idx };

            executeNonQuery(query1, paramNames1, paramValues1);

            termineInsert(idx, entry);

        }

        /// <summary>
        /// Returns null when there is no table, no row, or a first row flagged with errors; if
        /// several rows share the name, only the first is converted.
        /// </summary>
        public static ThermoData DataThermoDataByName(string name)
        {
            var dbdt = executeQuery(TableThermoData, "Name", name);

            if (dbdt == null || dbdt.Rows.Count == 0 || dbdt.Rows[0].HasErrors)
                return null;

            return ThermoDataDB.RecupereThermoData(dbdt.Rows[0]);
        }

        #endregion ThemoData

        /// <summary>
        /// Ordered list of physical-property field names, starting with id and formula. It runs
        /// through critical constants, Antoine, Henry and DIPPR correlation coefficients (each with
        /// its equation and tmin/tmax bounds) and interaction parameters, and ends with smile.
        /// </summary>
        private static System.Collections.Specialized.StringCollection dataProprietesPhysiques = new System.Collections.Specialized.StringCollection()
            { "id", "formula", "nombre", "peso_molecular", "tc", "pc", "vc", "API", "Cp_ideal_A"
                ,"Cp_ideal_B","Cp_ideal_C","Cp_ideal_D","Cp_ideal_E","Cp_ideal_F","antoine_A","antoine_B","antoine_C","henry_A","henry_B"
                ,"henry_C","henry_D","visco_A","visco_B","tension_A","tension_B","rhoS_DIPPR_EQ","rhoS_DIPPR_A","rhoS_DIPPR_B","rhoS_DIPPR_C"
                ,"rhoS_DIPPR_D","rhoS_DIPPR_E","rhoS_DIPPR_tmin","rhoS_DIPPR_tmax","rhoL_DIPPR_EQ","rhoL_DIPPR_A","rhoL_DIPPR_B","rhoL_DIPPR_C"
                ,"rhoL_DIPPR_D","rhoL_DIPPR_E","rhoL_DIPPR_tmin","rhoL_DIPPR_tmax","Pv_DIPPR_EQ","Pv_DIPPR_A","Pv_DIPPR_B","Pv_DIPPR_C"
                ,"Pv_DIPPR_D","Pv_DIPPR_E","Pv_DIPPR_tmin","Pv_DIPPR_tmax","Hv_DIPPR_EQ","Hv_DIPPR_A","Hv_DIPPR_B","Hv_DIPPR_C"
                ,"Hv_DIPPR_D","Hv_DIPPR_E","Hv_DIPPR_tmin","Hv_DIPPR_tmax","CpS_DIPPR_EQ","CpS_DIPPR_A","CpS_DIPPR_B","CpS_DIPPR_C"
                ,"CpS_DIPPR_D","CpS_DIPPR_E","CpS_DIPPR_tmin","CpS_DIPPR_tmax","CpL_DIPPR_EQ","CpL_DIPPR_A","CpL_DIPPR_B","CpL_DIPPR_C"
                ,"CpL_DIPPR_D","CpL_DIPPR_E","CpL_DIPPR_tmin","CpL_DIPPR_tmax","CpG_DIPPR_EQ","CpG_DIPPR_A","CpG_DIPPR_B","CpG_DIPPR_C"
                ,"CpG_DIPPR_D","CpG_DIPPR_E","CpG_DIPPR_tmin","CpG_DIPPR_tmax","muL_DIPPR_EQ","muL_DIPPR_A","muL_DIPPR_B","muL_DIPPR_C"
                ,"muL_DIPPR_D","muL_DIPPR_E","muL_DIPPR_tmin","muL_DIPPR_tmax","muG_DIPPR_EQ","muG_DIPPR_A","muG_DIPPR_B","muG_DIPPR_C"
                ,"muG_DIPPR_D","muG_DIPPR_E","muG_DIPPR_tmin","muG_DIPPR_tmax","ThcondL_DIPPR_EQ","ThcondL_DIPPR_A","ThcondL_DIPPR_B","ThcondL_DIPPR_C"
                ,"ThcondL_DIPPR_D","ThcondL_DIPPR_E","ThcondL_DIPPR_tmin","ThcondL_DIPPR_tmax","ThcondG_DIPPR_EQ","ThcondG_DIPPR_A","ThcondG_DIPPR_B"
                ,"ThcondG_DIPPR_C","ThcondG_DIPPR_D","ThcondG_DIPPR_E","ThcondG_DIPPR_tmin","ThcondG_DIPPR_tmax","tension_DIPPR_EQ","tension_DIPPR_A"
                ,"tension_DIPPR_B","tension_DIPPR_C","tension_DIPPR_D","tension_DIPPR_E","tension_DIPPR_tmin","tension_DIPPR_tmax","momento_dipolar"
                ,"constante_volumen_liquido","constante_rackett","densidad_especifica","factor_acentrico","parametro_solubilidad","watson","MSRK_A"
                ,"MSRK_B","Stiehl","t_ebullicion","t_fusion","CAS_id","formula_alternativa","UNIFAC","diametro_molecular","Eps_k","UNIQUAC_area"
                ,"UNIQUAC_volumen","factor_acentrico_modificado","calor_formacion_gas","energia_libre_gas","volumen_wilson","calor_combustion_neto"
                ,"calor_combustion_bruto","nombre_alternativo","volumen_caracteristico","calor_formacion_solido","energia_libre_solido","parametro_polar", "smile" };
     
    }
}
