/*
 * Loads NASA-format thermodynamic rows from the table named by TableThermoNASA through the BaseDB
 * query helpers, and turns each row into a DataThermoNASA with RecupereDataThermoNASA. Lookups go
 * by Idx or by name; a name lookup can fall back to state suffixes, and GetDataThermoNASA then
 * picks, among rows with the same composition, the one whose first interval covers a temperature.
 * The collection methods build LIKE queries from atom symbols, escaped by EchappeSql, and filter
 * the rows with the symbol tests on DataThermoNASA. Every method reads the static
 * ConnectionString, so it must be set before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data.Common;
using System.Data;
using DataBase;

namespace Thermo
{
    public static class ThermoNASADB
    {
        public const string TableThermoNASA = "TableThermoNASA";
        /// <summary>
        /// Shared by every query in this class; nothing here assigns it.
        /// </summary>
        public static string ConnectionString { get; set; }
        /// <summary>
        /// protège une valeur insérée dans une chaîne SQL
        /// </summary>
        /// <param name="valeur"></param>
        /// <returns></returns>
        private static string EchappeSql(string valeur)
        {
            // Doubles each single quote so the value stays inside a '...' SQL literal. Null comes
            // back as null, and string concatenation turns that into empty text, so a pattern
            // built from it becomes '%%' and matches any Atomes.
            return valeur == null ? null : valeur.Replace("'", "''");
        }
        /// <summary>
        /// recherche par identifiant
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public static DataThermoNASA GetDataThermoByIdx(int idx)
        {
            // Only the first returned row is used. A null table, an empty result or an error flag
            // on the first row gives null.
            DataTable dt = BaseDB.ExecuteQuery(ConnectionString, TableThermoNASA, "Idx", idx);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors) return null;
            return RecupereDataThermoNASA(dt.Rows[0]);
        }
        /// <summary>
        /// recherche par nom
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static DataThermoNASA GetDataThermoNASAByName(string name)
        {
            // When several rows share the name, only the first one returned is converted.
            DataTable dt = BaseDB.ExecuteQuery(ConnectionString, TableThermoNASA, "Name", name);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors) return null;
            return RecupereDataThermoNASA(dt.Rows[0]);
        }
        /// <summary>
        /// recherche par nom et etat
        /// </summary>
        /// <param name="name"></param>
        /// <param name="forceSLG"></param>
        /// <param name="etat"></param>
        /// <returns></returns>
        public static DataThermoNASA GetDataThermoNASAByName(string name, bool forceSLG, out string etat)
        {
            // Tries the bare name, then the suffixes (s), (a), (b), (c), (cr), (l) and (g) in that
            // order, and stops at the first that finds a row. For example, if only "X(l)" exists,
            // the lookups for "X" through "X(cr)" return null and "X(l)" succeeds.
            etat = "";
            DataThermoNASA nasa = GetDataThermoNASAByName(name);
            if (nasa == null)
            {
                etat = "(s)";
                nasa = GetDataThermoNASAByName(name + etat);
            }
            if (nasa == null)
            {
                etat = "(a)";
                nasa = GetDataThermoNASAByName(name + etat);
            }
            if (nasa == null)
            {
                etat = "(b)";
                nasa = GetDataThermoNASAByName(name + etat);
            }
            if (nasa == null)
            {
                etat = "(c)";
                nasa = GetDataThermoNASAByName(name + etat);
            }
            if (nasa == null)
            {
                etat = "(cr)";
                nasa = GetDataThermoNASAByName(name + etat);
            }
            if (nasa == null)
            {
                etat = "(l)";
                nasa = GetDataThermoNASAByName(name + etat);
            }
            // This runs with nasa null only when every earlier lookup failed. So etat ends as
            // "(g)" whenever the (g) lookup runs, found or not, and as "" when any earlier lookup
            // matched.
            if (nasa == null)
            {
                etat = "(g)";
                nasa = GetDataThermoNASAByName(name + etat);
            }
            else
            {
                etat = "";
            }
            return nasa;
        }

        /// <summary>
        /// recherche par nom pour température donnée
        /// </summary>
        /// <param name="name"></param>
        /// <param name="T"></param>
        /// <returns></returns>
        public static DataThermoNASA GetDataThermoNASA(string name, double T)
        {
            string strEtat = "";
            // Strips "(g)" wherever it occurs, so "CO(g)" is looked up as "CO" first and then with
            // each suffix.
            name = name.Replace("(g)", "");
            DataThermoNASA nasa = GetDataThermoNASAByName(name);
            if (nasa == null) nasa = GetDataThermoNASAByName(name, true, out strEtat);
            if (nasa == null) return null;
            // H2O returns the first match directly, without the scan over rows of the same
            // composition.
            if (name == "H2O") return nasa; // hard way
            string atomes = nasa.Atomes;
            // Fetches every row queried on the same Atomes value as the matched species, so its
            // other states can be considered.
            DataTable dt = BaseDB.ExecuteQuery(ConnectionString, TableThermoNASA, "Atomes", atomes);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors) return null;
            List<DataThermoNASA> nasas = new List<DataThermoNASA>();
            int i = 0;
            int iS = -1, iG = -1;
            foreach (DataRow row in dt.Rows)
            {
                DataThermoNASA nasaX = RecupereDataThermoNASA(row);
                nasas.Add(nasaX);
                // A row is a candidate when its Name contains name as a substring and T lies
                // within its first interval. Rows with Etat "G" go to iG and all others go to iS;
                // a later candidate overwrites an earlier one, so the last one of each kind is
                // kept.
                if (nasaX.Name.Contains(name) && JalteNex.MathUtil.Entre(T, nasaX.TMin_1, nasaX.TMax_1))
                {
                    if (nasaX.Etat == "G") iG = i; else iS = i;
                }
                i++;
            }
            // Prefers the non-gas candidate, then the gas one, and otherwise the row first found
            // by name. If a gas row and a condensed row both cover T, the condensed row is
            // returned.
            if (iS < 0) { if (iG < 0) return nasa; else return nasas[iG]; } else return nasas[iS];
        }

        /// <summary>
        /// recupère une donnée thermo (format NASA)
        /// </summary>
        /// <param name="row"></param>
        /// <returns>null si invalide</returns>
        public static DataThermoNASA RecupereDataThermoNASA(DataRow row)
        {
            // A null or error-flagged row still yields a new object with the Effacer defaults, not
            // null.
            DataThermoNASA nasa = new DataThermoNASA();
            if (row != null && !row.HasErrors)
            {
                nasa.IDx = int.Parse(row["Idx"].ToString());
                nasa.Name = row["Name"].ToString();
                nasa.Info = row["Info"].ToString();
                nasa.Atomes = row["Atomes"].ToString();
                // The point is replaced with a comma before double.Parse, which uses the current
                // culture. The values therefore read correctly only where the comma is the decimal
                // separator; under such a culture "1.5" becomes "1,5" and parses as 1.5.
                nasa.Hf298 = double.Parse(row["Hf298"].ToString().Replace(".", ","));
                nasa.DeltaH0 = double.Parse(row["DeltaH0"].ToString().Replace(".", ","));
                nasa.TMin_1 = double.Parse(row["TMin_1"].ToString().Replace(".", ","));
                nasa.TMax_1 = double.Parse(row["TMax_1"].ToString().Replace(".", ","));
                nasa.CP1_1 = double.Parse(row["CP1_1"].ToString().Replace(".", ","));
                nasa.CP2_1 = double.Parse(row["CP2_1"].ToString().Replace(".", ","));
                nasa.CP3_1 = double.Parse(row["CP3_1"].ToString().Replace(".", ","));
                nasa.CP4_1 = double.Parse(row["CP4_1"].ToString().Replace(".", ","));
                nasa.CP5_1 = double.Parse(row["CP5_1"].ToString().Replace(".", ","));
                nasa.CP6_1 = double.Parse(row["CP6_1"].ToString().Replace(".", ","));
                nasa.CP7_1 = double.Parse(row["CP7_1"].ToString().Replace(".", ","));
                nasa.B1_1 = double.Parse(row["B1_1"].ToString().Replace(".", ","));
                nasa.B2_1 = double.Parse(row["B2_1"].ToString().Replace(".", ","));
                nasa.TMin_2 = double.Parse(row["TMin_2"].ToString().Replace(".", ","));
                nasa.TMax_2 = double.Parse(row["TMax_2"].ToString().Replace(".", ","));
                nasa.CP1_2 = double.Parse(row["CP1_2"].ToString().Replace(".", ","));
                nasa.CP2_2 = double.Parse(row["CP2_2"].ToString().Replace(".", ","));
                nasa.CP3_2 = double.Parse(row["CP3_2"].ToString().Replace(".", ","));
                nasa.CP4_2 = double.Parse(row["CP4_2"].ToString().Replace(".", ","));
                nasa.CP5_2 = double.Parse(row["CP5_2"].ToString().Replace(".", ","));
                nasa.CP6_2 = double.Parse(row["CP6_2"].ToString().Replace(".", ","));
                nasa.CP7_2 = double.Parse(row["CP7_2"].ToString().Replace(".", ","));
                nasa.B1_2 = double.Parse(row["B1_2"].ToString().Replace(".", ","));
                nasa.B2_2 = double.Parse(row["B2_2"].ToString().Replace(".", ","));
                nasa.Masse = double.Parse(row["Masse"].ToString().Replace(".", ","));
                nasa.VMolaire = double.Parse(row["VMolaire"].ToString().Replace(".", ","));
                // Kept as raw text; GetEtat maps "G" to gas, "L" to liquid and any other value to
                // condensed.
                nasa.Etat = row["Etat"].ToString();
            }
            return nasa;
        }

        public static List<DataThermoNASA> GetDataThermoWithAtomes_old(string atome1, string atome2, string atome3, double T, bool filtreStability)
        {
            List<DataThermoNASA> l0 = new List<DataThermoNASA>();
            // Atomes holds symbol:stoichiometry pairs joined by '#', so excluding '#' keeps only
            // the single-element compositions that contain atome1.
            string cmd0 = "SELECT * FROM TableThermoNASA WHERE Atomes LIKE '%" + EchappeSql(atome1) + "%' AND NOT Atomes LIKE '%#%'";
            DataTable dt = BaseDB.ExecuteQueryCmd(ConnectionString, cmd0);
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0].HasErrors)
            {
                foreach (DataRow row in dt.Rows)
                {
                    DataThermoNASA nasa = RecupereDataThermoNASA(row);
                    // FiltreForStability removes each given symbol once from the row's symbol list
                    // and passes only when nothing is left.
                    if ((!filtreStability) || nasa.FiltreForStability(atome1, atome2, atome3)) l0.Add(nasa);
                }
            }

            // Rows with atome1 and either atome2 or atome3. Single-element rows can match both
            // queries, which is why the grouping below skips repeated Idx values.
            cmd0 = "SELECT * FROM TableThermoNASA WHERE Atomes LIKE '%" + EchappeSql(atome1) + "%' AND ( Atomes LIKE '%" + EchappeSql(atome2) + "%' OR Atomes LIKE '%" + EchappeSql(atome3) + "%' )";
            dt = BaseDB.ExecuteQueryCmd(ConnectionString, cmd0);
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0].HasErrors)
            {
                foreach (DataRow row in dt.Rows)
                {
                    DataThermoNASA nasa = RecupereDataThermoNASA(row);
                    if ((!filtreStability) || nasa.FiltreForStability(atome1, atome2, atome3)) l0.Add(nasa);
                }
            }
            List<DataThermoNASA> nasas = new List<DataThermoNASA>();
            // Each pass takes l0[0]'s composition, gathers all rows with the same Atomes into
            // nasas0, and adds at most one of them to nasas.
            while (l0.Count > 0)
            {
                string atomes = l0[0].Atomes;
                List<DataThermoNASA> nasas0 = new List<DataThermoNASA> { l0[0] };
                // Goes backwards so that Remove does not shift the indexes still to visit. It
                // stops at j > 0, since l0[0] itself is already in nasas0. A row that both queries
                // returned (same Idx) is removed without being added again.
                for (int j = l0.Count - 1; j > 0; j--) if (l0[j].Atomes == atomes) { if (!nasas0.Any(n => n.IDx == l0[j].IDx)) nasas0.Add(l0[j]); l0.Remove(l0[j]); } // extraction
                // A composition with a single row is added as it is; two or more distinct rows go
                // through the state and temperature choice below.
                if (nasas0.Count == 1) nasas.Add(nasas0[0]);
                else
                {
                    // Takes the first non-gas row whose first interval covers T, or the first
                    // non-gas row at all when T is negative.
                    bool trouve = false;
                    for (int j = 0; j < nasas0.Count; j++)
                    {
                        if (nasas0[j].GetEtat() != JalteNex.ETAT.GAZ && !trouve)
                        {
                            if (T < 0 || JalteNex.MathUtil.Entre(T, nasas0[j].TMin_1, nasas0[j].TMax_1)) { trouve = true; nasas.Add(nasas0[j]); }
                        }
                    }
                    // Falls back to the first gas row without any temperature test. A group with
                    // neither contributes nothing.
                    if (!trouve)
                    {
                        for (int j = 0; j < nasas0.Count; j++)
                        {
                            if (nasas0[j].GetEtat() == JalteNex.ETAT.GAZ && !trouve) { trouve = true; nasas.Add(nasas0[j]); }
                        }
                    }
                }
                // Removes the group head last, because the backward loop never visits index 0.
                l0.Remove(l0[0]); // extraction         
            }
            return nasas;
        }
        /// <summary>
        /// collecte de nasa pour écriture équation les stricts pour des équations couple
        /// </summary>
        /// <param name="atome1"></param>
        /// <param name="atome2"></param>
        /// <param name="atome3"></param>
        /// <param name="strict"></param>
        /// <returns></returns>
        public static List<DataThermoNASA> GetDataThermoWithAtomes(string atome1, string atome2, string atome3, bool strict)
        {
            List<DataThermoNASA> NASA = new List<DataThermoNASA>();
            // atome1 is always part of the query; atome2 and atome3 add AND clauses only when they
            // are non-empty. The LIKE patterns are substring matches, so one symbol also matches
            // any Atomes text that contains it inside another symbol.
            string cmd0 = "SELECT * FROM TableThermoNASA WHERE Atomes LIKE '%" + EchappeSql(atome1) + "%'";
            if (!string.IsNullOrEmpty(atome2)) cmd0 += " AND Atomes LIKE '%" + EchappeSql(atome2) + "%'";
            if (!string.IsNullOrEmpty(atome3)) cmd0 += " AND Atomes LIKE '%" + EchappeSql(atome3) + "%'";
            cmd0 += " ORDER BY Name";
            DataTable dt = BaseDB.ExecuteQueryCmd(ConnectionString, cmd0);
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0].HasErrors)
            {
                foreach (DataRow row in dt.Rows)
                {
                    DataThermoNASA nasa = RecupereDataThermoNASA(row);
                    // In strict mode a row is kept only if all its symbols are among the three
                    // arguments, with any ":stoichiometry" stripped from the arguments. Otherwise
                    // every substring match is kept, in Name order.
                    if (!strict || nasa.RienDAutreQue(atome1, atome2, atome3)) NASA.Add(nasa);
                }
            }
            return NASA;
        }
        /// <summary>
        /// collecte de nasa pour écriture des couples de stabilité
        /// </summary>
        /// <param name="atome1">atome pivot</param>
        /// <param name="atome2">null</param>
        /// <param name="atome3">null</param>
        /// <param name="temperature"></param>
        /// <returns></returns>
        public static List<DataThermoNASA> GetDataThermoForStability(string atome1, string atome2, string atome3, double temperature)
        {
            List<DataThermoNASA> NASAs = new List<DataThermoNASA>();
            // Appends ':' when atome1 has none. For example, "O" becomes '%O:%', so the symbol
            // must be followed by its stoichiometry separator; an argument such as "O:2" is used
            // as given.
            string cmd0 = "SELECT * FROM TableThermoNASA WHERE Atomes LIKE '%" + EchappeSql(atome1) + (atome1.Contains(":") ? "" : ":") + "%'";
            // on veut le bon état pour calcul pot. chimique par exemple (l'espèce sans etat)
            cmd0 += " ORDER BY Name";
            DataTable dt = BaseDB.ExecuteQueryCmd(ConnectionString, cmd0);
            List<DataThermoNASA> nasasG = new List<DataThermoNASA>();
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0].HasErrors)
            {
                foreach (DataRow row in dt.Rows)
                {
                    DataThermoNASA nasa = RecupereDataThermoNASA(row);
                    if (nasa.RienDAutreQue(atome1, atome2, atome3))
                    {
                        // A negative temperature disables the range test on the first interval.
                        if (temperature < 0 || JalteNex.MathUtil.Entre(temperature, nasa.TMin_1, nasa.TMax_1))
                        {
                            // Gas rows are held back only when a positive temperature is given;
                            // otherwise they go straight into the result with the other rows.
                            if (temperature > 0 && nasa.GetEtat() == JalteNex.ETAT.GAZ) nasasG.Add(nasa); else NASAs.Add(nasa);
                        }
                    }
                }
                // l'espece sans etat en priorité sauf choix du Gazeux
                foreach (DataThermoNASA nasa in nasasG)
                {
                    // A held-back gas row is added only if no already kept row has the same
                    // Atomes. The result therefore lists the kept rows in Name order, followed by
                    // the gas rows whose composition had no other row.
                    bool trouve = false;
                    foreach (DataThermoNASA nasa2 in NASAs) if (nasa2.Atomes == nasa.Atomes) trouve = true;
                    if (!trouve) NASAs.Add(nasa);
                }
            }
            return NASAs;
        }
    }
}
