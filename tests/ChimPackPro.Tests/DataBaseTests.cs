/*
 * Each test builds its own temporary SQLite file with two identical tables and two seeded rows,
 * then calls BaseDB on it by connection string. The tests check the returned ids and row counts,
 * the error state, and how Transfert and Delete rewrite table contents. Dispose releases pooled
 * connections and then removes the file.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using DataBase;
using Xunit;

namespace ChimPackPro.Tests
{
    public class DataBaseTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid per instance gives every fact its own database file, because xUnit builds a
        /// new instance for each test.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "basedb_" + Guid.NewGuid().ToString("N") + ".db");
        readonly string conn;

        public DataBaseTests()
        {
            // The seed inserts give HCl Idx 1 and CH3COOH Idx 2, which the id assertions below
            // count on.
            conn = "Data Source=" + file + ";";
            Assert.True(BaseDB.Execute(conn,
                "CREATE TABLE TableTest (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Valeur REAL);" +
                "CREATE TABLE TableCopie (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Valeur REAL);" +
                "INSERT INTO TableTest (Titre, Valeur) VALUES ('HCl', -7.0);" +
                "INSERT INTO TableTest (Titre, Valeur) VALUES ('CH3COOH', 4.76);"));
        }

        public void Dispose()
        {
            // Pooled connections can keep the file open, so they are cleared before File.Delete
            // removes it.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(file);
        }

        [Fact]
        public void InsertWithParametersThenQuery()
        {
            // Parameter names pair by position with the values. With two seeded rows, the new
            // row's returned id is 3.
            int id = BaseDB.ExecuteNonQuery(conn, "INSERT INTO TableTest (Titre, Valeur) VALUES (@Titre, @Valeur)",
                new StringCollection() { "@Titre", "@Valeur" }, new List<object>() { "NH4+", 9.25 });
            Assert.Equal(3, id);

            var dt = BaseDB.ExecuteQuery(conn, "TableTest", "Titre", "NH4+");
            Assert.Single(dt.Rows);
            Assert.Equal(9.25, Convert.ToDouble(dt.Rows[0]["Valeur"]));
            // Existe returns the Idx of the row with that title, or -1 when no row matches.
            Assert.Equal(2, BaseDB.Existe(conn, "TableTest", "CH3COOH"));
            Assert.Equal(-1, BaseDB.Existe(conn, "TableTest", "H2SO4"));

            // The -1 sorts by Valeur in descending order (9.25, 4.76, -7.0), so NH4+ comes first
            // and HCl third.
            var ordered = BaseDB.ExecuteQueryAll(conn, "TableTest", "Valeur", -1);
            Assert.Equal("NH4+", ordered.Rows[0]["Titre"]);
            Assert.Equal("HCl", ordered.Rows[2]["Titre"]);
        }

        [Fact]
        public void FailedCommandsReportTheSqliteError()
        {
            // DbError is static, so it is reset first; the check then sees only this command's
            // error.
            BaseDB.DbError = DBERROR.AUCUNE;
            Assert.False(BaseDB.Execute(conn, "INSERT INTO TableAbsente VALUES (1)"));
            Assert.Equal(DBERROR.SQLITEERROR, BaseDB.DbError);

            BaseDB.DbError = DBERROR.AUCUNE;
            // A failed ExecuteNonQuery returns -1 instead of a row id.
            Assert.Equal(-1, BaseDB.ExecuteNonQuery(conn, "INSERT INTO TableTest (Inconnue) VALUES (@v)",
                new StringCollection() { "@v" }, new List<object>() { 1 }));
            Assert.Equal(DBERROR.SQLITEERROR, BaseDB.DbError);
        }

        [Fact]
        public void ACommandThatChangesNoRowSucceeds()
        {
            // A command that matches no row still counts as success.
            Assert.True(BaseDB.Execute(conn, "BEGIN; DELETE FROM TableTest WHERE Titre = 'H2SO4'; COMMIT;"));
        }

        [Fact]
        public void TransfertReplacesRowsAndDeleteRestartsTheIds()
        {
            // Running Transfert twice still leaves 2 rows, so it replaces the target's rows rather
            // than appending.
            Assert.True(BaseDB.Transfert(conn, "TableTest", "TableCopie"));
            Assert.True(BaseDB.Transfert(conn, "TableTest", "TableCopie"));
            Assert.Equal(2, BaseDB.ExecuteQueryAll(conn, "TableCopie").Rows.Count);

            Assert.True(BaseDB.Delete(conn, "TableTest"));
            Assert.Empty(BaseDB.ExecuteQueryAll(conn, "TableTest").Rows);
            // An id of 1 after Delete shows that Delete also restarts the AUTOINCREMENT counter.
            Assert.Equal(1, BaseDB.ExecuteNonQuery(conn, "INSERT INTO TableTest (Titre) VALUES (@t)",
                new StringCollection() { "@t" }, new List<object>() { "HF" }));
        }
    }
}
