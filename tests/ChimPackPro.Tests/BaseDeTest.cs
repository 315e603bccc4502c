using System;
using System.Globalization;
using System.IO;
using ChimPackPro.DataBase;
using DataBase;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// Tests over a new database file built from the SQL text the start builds the program's database from
    /// (data/ChimPackPro.sql, copied beside the tests), opened for ChimPackDB as the start opens it.
    /// </summary>
    public abstract class BaseDeTest : IDisposable
    {
        public static string Sql => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ChimPackPro.sql"));

        readonly string fichier = Path.Combine(Path.GetTempPath(), "chimpack_" + Guid.NewGuid().ToString("N") + ".db");
        protected readonly string Connexion;

        protected BaseDeTest()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            Connexion = "Data Source=" + fichier;
            BaseDB.Execute(Connexion, Sql);
            ChimPackDB.ConnectionString = Connexion;
            ChimPackDB.Auteur = ChimPackDB.AuteurOrigine;
            ChimPackDB.DbError = DBERROR.AUCUNE;
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(fichier);
        }
    }
}
