/*
 * Reads a pure component by name from TableCorpsPur in SQLite and builds a CorpsPur whose
 * vapour-pressure model depends on the row's LnPVap_Formule text. The static ConnectionString must
 * be set before use. The query runs on its own connection, which is disposed before the rows are
 * parsed.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace Thermo
{
    public static class CorpsPurDB
    {
        public const string TableCorpsPur = "TableCorpsPur";

        public static string ConnectionString { get; set; }

        public static CorpsPur CorpsPurByName(string name)
        {
            DataTable tab = new DataTable();
            // This empty CorpsPur, with no name or coefficients, is what gets returned when
            // nothing matches or the first row has errors. Callers therefore cannot detect a miss
            // by checking for null.
            CorpsPur res = new CorpsPur();

            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + TableCorpsPur + " WHERE Nom = @param", connection);
                cmd.Parameters.AddWithValue("@param", name);
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(tab);
                }
            }
            if (tab == null || tab.Rows.Count == 0) { return res; }
            if (tab.Rows[0].HasErrors) { return res; }
            // Each row replaces res, so when a name has several rows only the last one is kept.
            // The earlier rows are not merged through Add.
            for (int i = 0; i < tab.Rows.Count; i++)
            {
                DataRow row = tab.Rows[i];
                // Formula text containing DIPPPR selects the seven-coefficient constructor and
                // therefore the DPPR model. Any other text is treated as Antoine, which leaves
                // LnPVap_D and LnPVap_E unread.
                if (row["LnPVap_Formule"].ToString().Contains("DIPPPR"))
                {
                    // The same TMin/TMax columns are read in both branches, but DPPRField compares
                    // them in kelvin while AntoineField compares them in Celsius. HVap_A fills
                    // HVap and TEbNormale fills TEb. Values are parsed after replacing '.' with
                    // ',', and a non-numeric cell throws.
                    res = new CorpsPur(row["Nom"].ToString(), row["CAS"].ToString(),
                                           double.Parse(row["MasseMolaire"].ToString().Replace(".", ",")),
                                           double.Parse(row["HVap_A"].ToString().Replace(".", ",")),
                                           double.Parse(row["TEbNormale"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_A"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_B"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_C"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_D"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_E"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_TMin"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_TMax"].ToString().Replace(".", ",")),
                                           row["UnifacGroups"].ToString());
                }
                else
                {
                    res = new CorpsPur(row["Nom"].ToString(), row["CAS"].ToString(),
                                           double.Parse(row["MasseMolaire"].ToString().Replace(".", ",")),
                                           double.Parse(row["HVap_A"].ToString().Replace(".", ",")),
                                           double.Parse(row["TEbNormale"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_A"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_B"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_C"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_TMin"].ToString().Replace(".", ",")),
                                           double.Parse(row["LnPVap_TMax"].ToString().Replace(".", ",")),
                                           row["UnifacGroups"].ToString());
                }
            }
            return res;
        }
    }
}
