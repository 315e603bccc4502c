/*
 * Looks up an azeotrope for an unordered pair of component names in an SQLite table and maps the
 * first matching row onto an Azeotrope. ConnectionString is static shared state and must be set
 * before the first call. Each call uses its own connection, fills a DataTable and disposes the
 * connection before any row is parsed.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace Thermo
{
    public static class AzeotropeDB
    {
        public static string ConnectionString { get; set; }

        public static Azeotrope AzeotropeByNames(string name1, string name2)
        {
            DataTable tab = new DataTable();
            Azeotrope res = new Azeotrope();

            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                // The OR clause matches the pair in either order, so (x, y) and (y, x) find the
                // same row. The resulting A and B follow the table's order, not the caller's.
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM TableAzeotrope WHERE (A = @param1 AND B = @param2) OR (A = @param2 AND B = @param1)", connection);
                cmd.Parameters.AddWithValue("@param1", name1);
                cmd.Parameters.AddWithValue("@param2", name2);
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(tab);
                }
            }
            // With no match the result is null, whereas CorpsPurDB returns an empty object. Only
            // the first row is read, even when several rows match.
            if (tab == null || tab.Rows.Count == 0) { return null; }
            if (tab.Rows[0].HasErrors) { return null; }
            DataRow row = tab.Rows[0];
            // Numbers are read as text and '.' is replaced by ',' before double.Parse, so a
            // non-numeric cell throws rather than yielding null. Type and Molaire are integer
            // codes cast to the two enums. Composition1/Densite1 fill the Up pair, and
            // Composition2/Densite2 fill the Low pair.
            res = new Azeotrope(row["Source"].ToString(), row["A"].ToString(), row["CASA"].ToString(),
                                   double.Parse(row["MasseA"].ToString().Replace(".", ",")),
                                   double.Parse(row["TEbA"].ToString().Replace(".", ",")),
                                   row["B"].ToString(), row["CASB"].ToString(),
                                   double.Parse(row["MasseB"].ToString().Replace(".", ",")),
                                   double.Parse(row["TEbB"].ToString().Replace(".", ",")),
                                   double.Parse(row["Pression"].ToString().Replace(".", ",")),
                                   (AZEOTROPE_TYPE)int.Parse(row["Type"].ToString()),
                                   (BINAIRE_UNITE)int.Parse(row["Molaire"].ToString()),
                                   double.Parse(row["TKelvin"].ToString().Replace(".", ",")),
                                   double.Parse(row["CompositionB"].ToString().Replace(".", ",")),
                                   double.Parse(row["Densite"].ToString().Replace(".", ",")),
                                   double.Parse(row["Composition1"].ToString().Replace(".", ",")),
                                   double.Parse(row["Densite1"].ToString().Replace(".", ",")),
                                   double.Parse(row["Composition2"].ToString().Replace(".", ",")),
                                   double.Parse(row["Densite2"].ToString().Replace(".", ",")));
            return res;
        }
    }
}
