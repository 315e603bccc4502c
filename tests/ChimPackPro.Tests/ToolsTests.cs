using System;
using System.IO;
using Classification;
using DataBase;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// Tool pages: the element card of the periodic table.
    /// </summary>
    [Collection("ClassificationDB")]
    public class ToolsTests : IDisposable
    {
        readonly string fichier = Path.Combine(Path.GetTempPath(), "outils_" + Guid.NewGuid().ToString("N") + ".db");

        public ToolsTests()
        {
            ClassificationDB.ConnectionString = "Data Source=" + fichier;
            string sql = BaseDeTest.Sql;
            Assert.True(BaseDB.Execute(ClassificationDB.ConnectionString, sql));
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(fichier);
        }

        /// <summary>
        /// The element card (DlogElement, a window: followed through the code) reads one ElementDB
        /// by Z: the symbol, the name, the mass, the atomic radius (nm, shown in pm), the
        /// electronegativity, the ionisation energy, the electron affinity and the configuration.
        /// </summary>
        [Fact]
        public void FicheDuFer()
        {
            ElementDB fe = ClassificationDB.ElementByZ(26);
            Assert.Equal("Fe", fe.Symbole);
            Assert.Equal("Fer", fe.Nom);
            Assert.Equal(55.845, fe.Masse, 3);
            Assert.Equal(0.126, fe.Rayon_atomique, 3);
            Assert.Equal(1.83, fe.Electroneg, 2);
            Assert.Equal(7.9024, fe.PI, 4);
            Assert.Equal(0.151, fe.AE, 3);
            Assert.Equal("[Ar] 3d6 4s2", fe.Configuration);
        }
    }
}
