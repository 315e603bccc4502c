/*
 * Stores and reads ligand–metal complex entries, each with up to six LogK values, in the HBCplx
 * table. Each method builds parameterized SQL and passes it, with matching lists of parameter
 * names and values, to the shared executeNonQuery or executeQuery helpers. Rows are keyed by IDx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        /// <summary>
        /// Constants after the first default to 0, so addHBCplx(lig, metal, 4.1, 3.2) stores LogK3
        /// to LogK6 as 0. The id is 0 because the INSERT does not write IDx.
        /// </summary>
        private static void addHBCplx(string ligand, string metal, double k1, double k2 = 0, double k3 = 0, double k4 = 0, double k5 = 0, double k6 = 0)
        {
            insert(new ChimSol.HBCplxEntry(0, ligand, metal, k1, k2, k3, k4, k5, k6));
        }

        private static int insert(ChimSol.HBCplxEntry entry)
        {
            
            string query = "INSERT INTO " + TableHBCplx + " "+
                "(Ligand, Metal, LogK1, LogK2, LogK3, LogK4, LogK5, LogK6) VALUES" + 
                "(@Ligand, @Metal, @LogK1, @LogK2, @LogK3, @LogK4, @LogK5, @LogK6)";
            // The name list and the value list follow the column order, with each name at the same
            // index as its value; a new column must go into both lists at the same position.
            var paramnameList = new System.Collections.Specialized.StringCollection() { "@Ligand", "@Metal", "@LogK1", "@LogK2", "@LogK3", "@LogK4", "@LogK5", "@LogK6" };
            var paramValList = new List<Object>() { entry.Ligand, entry.Metal, entry.LogK1, entry.LogK2, entry.LogK3, entry.LogK4, entry.LogK5, entry.LogK6 
            };
            return executeNonQuery(query, paramnameList, paramValList);
        }

        private static void modif(int idx, ChimSol.HBCplxEntry entry)
        {
            string query = "UPDATE TableHBCplx " +
                " SET Ligand = @Ligand, Metal = @Metal, LogK1 = @LogK1, LogK2 = @LogK2, LogK3 = @LogK3, LogK4 = @LogK4, LogK5 = @LogK5, LogK6 = @LogK6 WHERE IDx = @IDx";
            var paramnameList = new System.Collections.Specialized.StringCollection() { "@IDx", "@Ligand", "@Metal", "@LogK1", "@LogK2", "@LogK3", "@LogK4", "@LogK5", "@LogK6" };
            var paramValList = new List<Object>() { idx, entry.Ligand, entry.Metal, entry.LogK1, entry.LogK2, entry.LogK3, entry.LogK4, entry.LogK5, entry.LogK6 };
            executeNonQuery(query, paramnameList, paramValList);
        }

        public static ChimSol.HBCplxEntry HBCplxEntryByID(int id)
        {
            DataTable dataTable = executeQuery(TableHBCplx, "IDx", id);
            
            // A null table, zero rows or a first row flagged with errors all give null, so callers
            // must check for it. Rows after the first are ignored.
            if (dataTable != null && dataTable.Rows.Count > 0 && !dataTable.Rows[0].HasErrors)
            {
                return ChimSol.HBDB.RecupereHBCplxEntry(dataTable.Rows[0]);
            }
            return null;
        }
        #region Methodes

        private static void clearDBHBPcpt()
        {
            delete(TableHBPcpt);
        }

        private static void updateDBHBPcpt()
        {

        }


        #endregion
    }
}
