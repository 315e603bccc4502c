/*
 * Loads complexation and precipitate entries from two database tables by their IDx key.
 * ConnectionString is a static setting shared by every call and must be set before any query. Each
 * ByID method queries through BaseDB.ExecuteQuery and returns null when nothing usable comes back.
 * Otherwise it maps the first row with the matching Recupere method.
 */
using System;
using System.Collections.Concurrent;
using JalteNex;
using CalcEngine;


using System.Data;
using System.Data.SqlClient;
using DataBase;

namespace ChimSol
{
    public static class HBDB
    {
        #region Propriétés
        public static string ConnectionString { get; set; }
        public const string TableHBCplx = "TableHBCplx";
        public const string TableHBPcpt = "TableHBPcpt";
        #endregion
        #region hb complexation
        public static HBCplxEntry HBCplxEntryByID(int id)
        {
            DataTable dt = BaseDB.ExecuteQuery(HBDB.ConnectionString, HBDB.TableHBCplx, "IDx", id);
            // Only the first row is used. A null table, no rows, or a first row flagged with
            // errors all give null.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
            {
                return null;
            }
            return RecupereHBCplxEntry(dt.Rows[0]);
        }
        /// <summary>
        /// A row with errors yields a default entry instead of null. Numeric columns are read as
        /// text, each '.' is replaced by ',', and the result goes to double.Parse under the current
        /// culture. A DBNull in a string column makes its cast throw.
        /// </summary>
        public static HBCplxEntry RecupereHBCplxEntry(DataRow r)
        {
            HBCplxEntry a = new HBCplxEntry();
            if (!r.HasErrors)
            {
                a.IDx = int.Parse(r["IDx"].ToString());
                a.Ligand = (string)r["Ligand"];
                a.Metal = (string)r["Metal"];
                a.LogK1 = double.Parse(r["LogK1"].ToString().Replace(".", ","));
                a.LogK2 = double.Parse(r["LogK2"].ToString().Replace(".", ","));
                a.LogK3 = double.Parse(r["LogK3"].ToString().Replace(".", ","));
                a.LogK4 = double.Parse(r["LogK4"].ToString().Replace(".", ","));
                a.LogK5 = double.Parse(r["LogK5"].ToString().Replace(".", ","));
                a.LogK6 = double.Parse(r["LogK6"].ToString().Replace(".", ","));
            }
            return a;
        }
        #endregion
        #region hb pcpt
        public static HBPcptEntry HBPcptEntryByID(int id)
        {
            DataTable dt = BaseDB.ExecuteQuery(HBDB.ConnectionString, HBDB.TableHBPcpt, "IDx", id);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
            {
                return null;
            }
            return RecupereHBPcptEntry(dt.Rows[0]);
        }
        /// <summary>
        /// Same mapping as for complexation, but for the precipitate columns; a row with errors
        /// gives a default entry.
        /// </summary>
        public static HBPcptEntry RecupereHBPcptEntry(DataRow r)
        {
            HBPcptEntry a = new HBPcptEntry();
            if (!r.HasErrors)
            {
                a.IDx = int.Parse(r["IDx"].ToString());
                a.Ligand = (string)r["Ligand"];
                a.Metal = (string)r["Metal"];
                a.Formule = (string)r["Formule"];
                a.PKs = double.Parse(r["PKs"].ToString().Replace(".", ","));
            }
            return a;
        }
        #endregion

    }
}
