/*
 * Returns the CAS column of the first row that BaseDB.ExecuteQuery yields for
 * TableMolecularCrossReference, queried on Name with the given name and the current
 * ConnectionString. A null table, no rows, or a first row with errors gives null.
 */
using System.Data;
using DataBase;


namespace JalteNex
{
    public static class MolecularCrossReference
    {
        public const string TableMolecularCrossReference = "TableMolecularCrossReference";

        public static string ConnectionString { get; set; }

        public static string GetCASByName(string name)
        {
            DataTable data = BaseDB.ExecuteQuery(ConnectionString, TableMolecularCrossReference, "Name", name);
            if (data == null || (data.Rows.Count == 0) || (data.Rows[0].HasErrors))
                return null;

            DataRow row = data.Rows[0];
            string cas = "";
            if(row!=null && !row.HasErrors)
            {
                cas = row["CAS"].ToString();
            }

            return cas;
        }
    }
}
