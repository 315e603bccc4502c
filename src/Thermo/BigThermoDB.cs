using DataBase;
using System;
using System.Collections.Generic;
using System.Data;

namespace Thermo
{
    /// <summary>
    /// classe REGROUPANT les differentes fonctions publiques emanant de la base BigThermo
    /// </summary>
    public static class BigThermoDB
    {
        /// <summary>
        /// Table name passed to BaseDB.ExecuteQuery. The hand-written queries below repeat the same
        /// name literally.
        /// </summary>
        public const string TableBigThermo = "TableBigThermo";

        /// <summary>
        /// le chemin de la base BigThermo
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// renvoi la data concernant l'idx
        /// </summary>
        public static DataBigThermo GetDataThermoByIdx(int idx)
        {
            DataTable table = BaseDB.ExecuteQuery(BigThermoDB.ConnectionString, TableBigThermo, "Idx", idx);
            // Only the first matching row is read. A null table, an empty table or a first row
            // with errors all give null.
            if (table == null || table.Rows.Count < 1 || table.Rows[0].HasErrors) return null;
            return RecupereDataBigThermo(table.Rows[0]);
        }

        /// <summary>
        /// renvoi la data concernant le nom de l'espèce
        /// </summary>
        public static DataBigThermo GetDataBigThermoByName(string name)
        {
            DataTable table = BaseDB.ExecuteQuery(BigThermoDB.ConnectionString, TableBigThermo, "Name", name);
            if (table == null || table.Rows.Count < 1 || table.Rows[0].HasErrors) return null;
            return RecupereDataBigThermo(table.Rows[0]);
        }

        /// <summary>
        /// Renvoi les data des éléments présentant la même formule
        /// </summary>
        public static List<DataBigThermo> GetListeDataBigThermoByFormule(string formule)
        {
            List<DataBigThermo> ldata = new List<DataBigThermo>();
            DataTable table = BaseDB.ExecuteQuery(BigThermoDB.ConnectionString, TableBigThermo, "Formule", formule);
            if (table == null) return null;
            foreach (DataRow row in table.Rows)
            {
                DataBigThermo data = RecupereDataBigThermo(row);
                // Each result is copied into a new DataBigThermo before it is added. A null table
                // returns null, while a table with no rows returns an empty list.
                if (data != null) ldata.Add(new DataBigThermo(data));
            }
            return ldata;
        }

        /// <summary>
        /// Renvoi la liste des data des composes composés, au moins partiellement, des atomes "atome1", "atome2", "atome3"
        /// </summary>
        /// <param name="atome1">le premier atome</param>
        /// <param name="atome2">le deuxième atome</param>
        /// <param name="atome3">le troisième atome</param>
        /// <param name="filtreStability">si true on respete les regles de stabilité</param>
        /// <returns></returns>
        public static List<DataBigThermo> GetDataThermoWithAtomes_old(string atome1,  string atome2, string atome3, bool filtreStability)
        {
            List<DataBigThermo> ldataRes = new List<DataBigThermo>();
            // Rows whose Atomes contain '#' are left out here. The second query has no such
            // exclusion, so a row can come back from both queries, and the deduplication below
            // handles that.
            string cmd = "SELECT * FROM TableBigThermo WHERE Atomes LIKE '%"+EscapeSql(atome1)+"%' AND NOT Atomes LIKE '%#%'";
            DataTable table = BaseDB.ExecuteQueryCmd(BigThermoDB.ConnectionString , cmd);

            // Les lignes ne comportant qu'un Idx
            if (table != null && table.Rows.Count > 0 && !table.Rows[0].HasErrors)
            {
                foreach (DataRow row in table.Rows)
                {
                    DataBigThermo cdr = RecupereDataBigThermo(row);
                    // cdr is never null, because RecupereDataBigThermo always returns an object. A
                    // row with errors gives an empty DataBigThermo instead.
                    if(!filtreStability || cdr.FiltreForStability(atome1, atome2, atome3))
                    ldataRes.Add(cdr);
                }
            }
            // Les lignes faisant intervenir les deux atomes
            cmd = "SELECT * FROM TableBigThermo WHERE Atomes LIKE '%" + EscapeSql(atome1) + "%' AND ( Atomes LIKE '%" + EscapeSql(atome2) + "%' OR Atomes LIKE '%"+EscapeSql(atome3)+"%' )";
            table = BaseDB.ExecuteQueryCmd(BigThermoDB.ConnectionString , cmd);
            if (table != null && table.Rows.Count > 0 && !table.Rows[0].HasErrors)
            {
                foreach (DataRow row in table.Rows)
                {
                    DataBigThermo cdr = RecupereDataBigThermo(row);
                    if (!filtreStability || cdr.FiltreForStability(atome1, atome2, atome3))
                        ldataRes.Add(cdr);
                }
            }
            // on retire les doublants
            List<DataBigThermo> lres = new List<DataBigThermo>();
            // Removes duplicates: each pass takes the head entry, pulls every later entry with the
            // same Atomes string into lcomparaison, keeps one, then drops the head. The list
            // always shrinks, so the loop ends.
            while (ldataRes.Count > 0)
            {
                string atomes = ldataRes[0].Atomes;
                List<DataBigThermo> lcomparaison = new List<DataBigThermo> { ldataRes[0] };
                // Runs from the end down to index 1 so that removing an entry never shifts an
                // index still to be visited. Index 0 is the head itself, already in lcomparaison,
                // and is removed after the choice is made. A row that both queries returned (same
                // Idx) is removed without being added again.
                for(int dd = ldataRes.Count-1; dd> 0; dd --)
                    if (ldataRes[dd].Atomes == atomes) { if (!lcomparaison.Exists(l => l.IDx == ldataRes[dd].IDx)) lcomparaison.Add(ldataRes[dd]); ldataRes.Remove(ldataRes[dd]); }
                // A composition with a single row is kept as it is; two or more distinct rows are
                // weighed against each other, the head included.
                if (lcomparaison.Count == 1) { lres.Add(lcomparaison[0]); }
                else
                {
                    bool found = false;
                    foreach (DataBigThermo data in lcomparaison)
                    {
                        // Among several duplicates, the first one that is not gas at 298 is kept.
                        // Only if all of them are gas is the first gas one kept.
                        if (data.GetEtat(298) != JalteNex.ETAT.GAZ && !found) { found = true; lres.Add(data); }
                    }
                    if (!found)
                        foreach (DataBigThermo data in lcomparaison)
                        {
                            if (data.GetEtat(298) == JalteNex.ETAT.GAZ && !found) { found = true; lres.Add(data); }
                        }
                }
                ldataRes.Remove(ldataRes[0]);
            }
            return lres;
        }

        /// <summary>
        /// Renvoi la liste des data des composes composés, au moins partiellement, des atomes "atome1", "atome2", "atome3"
        /// </summary>
        public static List<DataBigThermo> GetDataThermoWithAtomes(string atome1, string atome2, string atome3, bool strict)
        {
            List<DataBigThermo> ldataRes = new List<DataBigThermo>();
            string cmd = "SELECT * FROM TableBigThermo WHERE Atomes LIKE '%" + EscapeSql(atome1) + "%'";
            // Empty or null atome2 and atome3 add no condition, so the search narrows only on the
            // atoms that are given. Each added LIKE is joined with AND.
            if (!string.IsNullOrEmpty(atome2))
                cmd += " AND Atomes LIKE '%" + EscapeSql(atome2) + "%'";
            if (!string.IsNullOrEmpty(atome3))
                cmd += " AND Atomes LIKE '%" + EscapeSql(atome3) + "%'";
            cmd += " ORDER BY Formule";
            DataTable table = BaseDB.ExecuteQueryCmd(BigThermoDB.ConnectionString, cmd);
            if (table != null && table.Rows.Count > 0 && !table.Rows[0].HasErrors)
            {
                foreach (DataRow row in table.Rows)
                {
                    DataBigThermo cdr = RecupereDataBigThermo(row);
                    // When strict is false, every row matching the LIKE filters is returned,
                    // including compounds that hold other atoms too.
                    if (!strict || cdr.RienDAutreQue(atome1, atome2, atome3))
                        ldataRes.Add(cdr);
                }
            }
            return ldataRes;
        }


        public static List<DataBigThermo> GetDataThermoForStability(string atome1, string atome2, string atome3, double temperature)
        {
            List<DataBigThermo> ldataRes = new List<DataBigThermo>();
            // A ':' is added after atome1 unless it already holds one, so the LIKE matches the
            // atom followed by its separator. The rows are then kept only when they hold nothing
            // but the three given atoms. atome1 must not be null, since Contains is called on it.
            string cmd = "SELECT * FROM TableBigThermo WHERE Atomes LIKE '%" + EscapeSql(atome1) + (atome1.Contains(":") ? "" : ":") + "%'" ;
            cmd += " ORDER BY Formule";
            DataTable table = BaseDB.ExecuteQueryCmd(BigThermoDB.ConnectionString, cmd);
            if (table != null && table.Rows.Count > 0 && !table.Rows[0].HasErrors)
            {
                foreach (DataRow row in table.Rows)
                {
                    DataBigThermo cdr = RecupereDataBigThermo(row);
                        if(cdr.RienDAutreQue(atome1, atome2, atome3)  )
                        ldataRes.Add(cdr);
                }
            }
            return ldataRes;
        }


        /// <summary>
        /// Permet de récupérer une bigThermo à partir d'un DataRow
        /// </summary>
        public static DataBigThermo RecupereDataBigThermo(DataRow row)
        {
            DataBigThermo cdr = new DataBigThermo() ;
            // A null row or a row with errors yields a DataBigThermo with default values, not
            // null.
            if (row != null && !row.HasErrors)
            {
                // The row must hold all of these columns, or the indexer throws.
                cdr.IDx = int.Parse(row["Idx"].ToString());
                cdr.Formule = row["Formule"].ToString();
                cdr.Name = row["Name"].ToString();
                cdr.Tabulation = row["Tabulation"].ToString();
                // The '.' is replaced by ',' before double.Parse, which uses the current culture.
                // For example "12.5" becomes "12,5". This parses as 12.5 only when the culture's
                // decimal separator is ','. Any column that is empty or not numeric throws here.
                cdr.DeltaFH0_s = double.Parse(row["DeltaFH0_s"].ToString().Replace(".", ","));
                cdr.DeltaFG0_s = double.Parse(row["DeltaFG0_s"].ToString().Replace(".", ","));
                cdr.S0_s = double.Parse(row["S0_s"].ToString().Replace(".", ","));
                cdr.Cp0_s = double.Parse(row["Cp0_s"].ToString().Replace(".", ","));
                cdr.DeltaFH0_l = double.Parse(row["DeltaFH0_l"].ToString().Replace(".", ","));
                cdr.DeltaFG0_l = double.Parse(row["DeltaFG0_l"].ToString().Replace(".", ","));
                cdr.S0_l = double.Parse(row["S0_l"].ToString().Replace(".", ","));
                cdr.Cp0_l = double.Parse(row["Cp0_l"].ToString().Replace(".", ","));
                cdr.DeltaFH0_g = double.Parse(row["DeltaFH0_g"].ToString().Replace(".", ","));
                cdr.DeltaFG0_g = double.Parse(row["DeltaFG0_g"].ToString().Replace(".", ","));
                cdr.S0_g = double.Parse(row["S0_g"].ToString().Replace(".", ","));
                cdr.Cp0_g = double.Parse(row["Cp0_g"].ToString().Replace(".", ","));
                cdr.Atomes = row["Atomes"].ToString();
                cdr.TFus = double.Parse(row["TFus"].ToString().Replace(".", ","));
                cdr.TEb = double.Parse(row["TEb"].ToString().Replace(".", ","));
                cdr.TSub = double.Parse(row["TSub"].ToString().Replace(".", ","));
            }
            return cdr;
        }

        /// <summary>
        /// Double les apostrophes pour insérer une valeur dans une chaîne SQL
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each apostrophe keeps the value inside the quoted SQL literal. For example
            // O'X becomes O''X. A null value stays null and is concatenated as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
