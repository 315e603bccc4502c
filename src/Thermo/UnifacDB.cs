/*
 * Static lookups of UNIFAC parameters in SQLite tables, through one ConnectionString set before
 * use. Group R and Q values come from TableUnifacRQ or TableModifiedUnifacRQ; the modified table
 * also supplies each subgroup's main group index. Interaction parameters come from
 * TableUnifacResidu, matched by group names, or from TableModifiedUnifacResidu, matched by index
 * pair. A missing row returns zeros, or −1 for the index. Numbers are parsed after turning dots
 * into commas.
 */
using DataBase;
using System;

namespace Thermo
{
    public static class UnifacDB
    {
        #region Noms des tables
        public const string TableResidu = "TableUnifacResidu";
        public const string TableRQ = "TableUnifacRQ";
        public const string TableModifiedResidu = "TableModifiedUnifacResidu";
        public const string TableModifiedRQ = "TableModifiedUnifacRQ";
        #endregion
        /// <summary>
        /// Shared by all lookups here. As an auto-property it is null until assigned.
        /// </summary>
        public static string ConnectionString { get; set; }

        #region Paramètres file://UnifacResidu.sqlite3
        /// <summary>
        /// The pair is ordered: (group1, group2) and (group2, group1) are separate rows. Only Aij
        /// is read, with B and C returned as 0. A missing row gives (0, 0, 0), which makes Psi =
        /// exp(0) = 1 in UnifacCalculator.
        /// </summary>
        public static Tuple<double, double, double> UnifacResiduByGroups(string group1, string group2)
        {

            System.Data.DataTable dataTable = new System.Data.DataTable();
            using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(UnifacDB.ConnectionString))
            {
                System.Data.SQLite.SQLiteCommand dataCommand = new System.Data.SQLite.SQLiteCommand("SELECT * FROM TableUnifacResidu WHERE Group1 = @param1 AND Group2 = @param2", connection);
                dataCommand.Parameters.AddWithValue("@param1", group1);
                dataCommand.Parameters.AddWithValue("@param2", group2);
                using (System.Data.SQLite.SQLiteDataAdapter dataReader = new System.Data.SQLite.SQLiteDataAdapter(dataCommand))
                {
                    dataReader.Fill(dataTable);
                }
            }
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
            {
                return new Tuple<double, double, double>(0.0, 0.0, 0.0);
            }
            // Dots become commas before double.Parse, so "0.5" is parsed as "0,5" under the
            // current culture.
            return new Tuple<double, double, double>(
                double.Parse(
                dataTable.Rows[0]["Aij"].ToString().Replace(".", ",")),
                0.0, 0.0);
        }
        /// <summary>
        /// UnifacCalculator passes values from MainGroupIndexOfSubGroup here, as the ordered pair
        /// (I, J). It returns Aij, Bij and Cij, or zeros when no row matches.
        /// </summary>
        public static Tuple<double, double, double> ModifiedUnifacResiduByGroupIndex(int subGroupIndex1, int subGroupIndex2)
        {

            System.Data.DataTable dataTable = new System.Data.DataTable();
            using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(UnifacDB.ConnectionString))
            {
                System.Data.SQLite.SQLiteCommand dataCommand = new System.Data.SQLite.SQLiteCommand("SELECT * FROM TableModifiedUnifacResidu WHERE I = @param1 AND J = @param2", connection);
                dataCommand.Parameters.AddWithValue("@param1", subGroupIndex1);
                dataCommand.Parameters.AddWithValue("@param2", subGroupIndex2);
                using (System.Data.SQLite.SQLiteDataAdapter dataReader = new System.Data.SQLite.SQLiteDataAdapter(dataCommand))
                {
                    dataReader.Fill(dataTable);
                }
            }
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
            {
                return new Tuple<double, double, double>(0.0, 0.0, 0.0);
            }
            System.Data.DataRow row = dataTable.Rows[0];
            return new Tuple<double, double, double>(
                double.Parse(
                row["Aij"].ToString().Replace(".", ",")),
                double.Parse(
                row["Bij"].ToString().Replace(".", ",")),
                double.Parse(
                row["Cij"].ToString().Replace(".", ","))
                );
        }
        /// <summary>
        /// A missing group yields (0, 0), which leaves that group out of the r and q sums.
        /// </summary>
        public static Tuple<double, double> UnifacRQByGroup(string group)
        {
            System.Data.DataTable dataTable = DataBase.BaseDB.ExecuteQuery(UnifacDB.ConnectionString, UnifacDB.TableRQ, "Groupe", group);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
            {
                return new Tuple<double, double>(0.0, 0.0);
            }
            System.Data.DataRow row = dataTable.Rows[0];
            return new Tuple<double, double>(
                double.Parse(row["R"].ToString().Replace(".", ",")),
                double.Parse(row["Q"].ToString().Replace(".", ","))
                );
        }
        public static Tuple<double, double> ModifiedUnifacRQBySubGroup(string subGroup)
        {

            System.Data.DataTable dataTable = DataBase.BaseDB.ExecuteQuery(UnifacDB.ConnectionString, UnifacDB.TableModifiedRQ, "SubGroup", subGroup);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
            {
                return new Tuple<double, double>(0.0, 0.0);
            }
            System.Data.DataRow row = dataTable.Rows[0];
            return new Tuple<double, double>(
            double.Parse(row["R"].ToString().Replace(".", ",")),
            double.Parse(row["Q"].ToString().Replace(".", ",")));
        }
        /// <summary>
        /// Reads the same table and key as ModifiedUnifacRQBySubGroup and returns −1 when the
        /// subgroup is absent.
        /// </summary>
        public static int MainGroupIndexOfSubGroup(string subGroup)
        {

            System.Data.DataTable dataTable = DataBase.BaseDB.ExecuteQuery(UnifacDB.ConnectionString, UnifacDB.TableModifiedRQ, "SubGroup", subGroup);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
            {
                return -1;
            }
            return int.Parse(
            dataTable.Rows[0]["MainGroupIndex"].ToString());
        }
        #endregion

    }
}
