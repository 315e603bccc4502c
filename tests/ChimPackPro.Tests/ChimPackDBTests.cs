/*
 * Checks ChimPackDB against the database that the inherited Connexion points to, and compares it
 * with a fresh build from the inherited Sql script. Private seeders and parsers are reached by
 * reflection, either through seme or through a direct GetMethod call, and each one is run on the
 * shared connection. Several tests first change rows with BaseDB.Execute and then read them back
 * through the ChimPackDB lists, so their asserts depend on what the shipped script already holds.
 * The xUnit collection keeps these tests from running in parallel with other classes in
 * "ClassificationDB".
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ChimPackPro.DataBase;
using ChimSol;
using Classification;
using DataBase;
using JalteNex;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// ChimPackDB over a database built as the start builds it: data/ChimPackPro.sql into
    /// one file. prepareDB seeds the libraries with the code's own seeders; under Mono only the
    /// seeders whose entry class loads run here, called by name as prepareDB calls them (the others
    /// build Simulation classes, which need PresentationCore).
    /// </summary>
    [Collection("ClassificationDB")]
    public class ChimPackDBTests : BaseDeTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test points ClassificationDB at the
        /// test database before it runs.
        /// </summary>
        public ChimPackDBTests()
        {
            ClassificationDB.ConnectionString = Connexion;
        }

        static void seme(string preparation)
        {
            // GetMethod returns null for an unknown name, so a misspelt name fails with a
            // NullReferenceException. An exception thrown by the seeder itself arrives wrapped in
            // a TargetInvocationException.
            typeof(ChimPackDB).GetMethod(preparation, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void LaBibliothequeDesCristauxEstSemeeParLeCode()
        {
            // CreateDirectory does nothing if the folder already exists, so the seeder always has
            // the crystals folder to work in.
            Directory.CreateDirectory(Global.CheminCristaux);
            seme("prepareDBCristal");

            StringCollection metaux = ChimPackDB.ListeCristauxMetalliques;
            Assert.Contains("Fer (alpha)", metaux.Cast<string>());
            Assert.Contains("Sodium", metaux.Cast<string>());
            // Cuprite must appear in the ionic list and not in the metallic one, which shows the
            // seeder sorts crystals by kind.
            Assert.DoesNotContain("Structure cuprite : Cu2O", metaux.Cast<string>());
            Assert.Contains("Structure cuprite : Cu2O", ChimPackDB.ListeCristauxIoniques.Cast<string>());


            // a second seeding replaces the library instead of doubling it
            seme("prepareDBCristal");
            // If the second seeding appended rows instead of replacing them, this count would
            // double.
            Assert.Equal(metaux.Count, ChimPackDB.ListeCristauxMetalliques.Count);
        }

        [Fact]
        public void UneMoleculeAjouteePuisModifieeSeRelit()
        {
            BigMol ethanol = new BigMol() { Nom = "Ethanol", Dossier = ChimPackDB.DossierAlcools, CAS = "64-17-5", Formule = "C2H6O", Smiles = "CCO", Masse = 46.07, Fusion = 159.0, Ebullition = 351.0 };
            // The same object is added twice. The second Add must also return true, and the reread
            // shows 351.4, so it updates the existing row.
            Assert.True(ChimPackDB.Add(ethanol));
            ethanol.Ebullition = 351.4;
            Assert.True(ChimPackDB.Add(ethanol));

            BigMol lu = ChimPackDB.BigMolByName("Ethanol");
            Assert.Equal("64-17-5", lu.CAS);
            Assert.Equal(ChimPackDB.DossierAlcools, lu.Dossier);
            // With precision 2, xUnit rounds both values to two decimals before comparing them.
            Assert.Equal(46.07, lu.Masse, 2);
            Assert.Equal(351.4, lu.Ebullition, 1);
            // An unknown name yields an object whose Idx is 0, not null.
            Assert.Equal(0, ChimPackDB.BigMolByName("Méthanol").Idx);
        }

        [Fact]
        public void LesConstantesDePrecipitationSeLisentDansLeurTable()
        {
            // Row ID 1 of the precipitation table comes from the shipped script and must be AgCl
            // with pKs 9.75.
            HBPcptEntry agcl = ChimPackDB.HBPcptEntryByID(1);
            Assert.Equal("AgCl", agcl.Formule);
            Assert.Equal(9.75, agcl.PKs, 2);
        }

        [Fact]
        public void LesComposesSemesGardentLeursEspecesEtLeurMasseMolaire()
        {
            seme("prepareDBSauces");
            // ChimSolDB keeps its own connection string, so it must point at the freshly seeded
            // file before it is read.
            ChimSolDB.ConnectionString = Connexion;
            Compose nh4cl = ChimSolDB.ComposeByFormule("NH4Cl");
            Assert.Equal(3, nh4cl.NbEsp);
            Assert.Equal("Cl-", nh4cl.EspeceID2);
            // Precision 0 rounds the molar mass of sodium acetate (about 82.03) to 82.
            Assert.Equal(82, ChimSolDB.ComposeByFormule("CH3COONa").MasseMolaire, 0);
        }

        [Fact]
        public void LaBaseSauvegardeeSeRestaure()
        {
            StringCollection avant = ChimPackDB.ListeMolecules;
            Assert.NotEmpty(avant);
            // The save must come before the deletion; otherwise Restaure would bring back the
            // table without the deleted molecule.
            ChimPackDB.Sauvegarde();
            ChimPackDB.SupprimeSelection(ChimPackPro.DataBase.TABLE.MOL, new StringCollection() { avant[0] });
            Assert.DoesNotContain(avant[0], ChimPackDB.ListeMolecules.Cast<string>());

            ChimPackDB.Restaure();
            Assert.Equal(avant.Count, ChimPackDB.ListeMolecules.Count);
            Assert.Contains(avant[0], ChimPackDB.ListeMolecules.Cast<string>());
        }

        /// <summary>
        /// Every table but the _reserve copies, its rows in order (blobs in base 64).
        /// </summary>
        static SortedDictionary<string, string> contenu(string connexion)
        {
            // Ordinal sorting gives both dictionaries the same key order, so Assert.Equal compares
            // them table by table.
            var tables = new SortedDictionary<string, string>(StringComparer.Ordinal);
            using (var cnn = new SQLiteConnection(connexion).OpenAndReturn())
            {
                var noms = new List<string>();
                // The _reserve tables hold saved copies and would differ from those of a fresh
                // build.
                using (var r = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE '%_reserve'", cnn).ExecuteReader())
                    while (r.Read()) noms.Add(r.GetString(0));
                foreach (string nom in noms)
                {
                    var lignes = new StringBuilder();
                    // Ordering by rowid makes the row order the same in both databases.
                    using (var r = new SQLiteCommand("SELECT * FROM " + nom + " ORDER BY rowid", cnn).ExecuteReader())
                        while (r.Read())
                            for (int i = 0; i < r.FieldCount; i++)
                                lignes.Append(r.GetValue(i) is byte[] b ? Convert.ToBase64String(b) : r.GetValue(i)).Append(i + 1 < r.FieldCount ? '|' : '\n');
                    tables[nom] = lignes.ToString();
                }
            }
            return tables;
        }

        [Fact]
        public void LaReinitialisationRendLaBaseDuPremierDemarrage()
        {
            // a teacher's titration and UV spectrum and a renamed kinetics preset, in the _reserve copies the preferences take on opening
            Assert.True(BaseDB.Execute(Connexion, "INSERT INTO TableDosage (Titre, Dossier, Auteur) VALUES ('Dosage ajouté', 'Acide', 'PROF')"));
            Assert.True(BaseDB.Execute(Connexion, "UPDATE TableCinetique SET Titre = 'N2O5' WHERE Titre = 'Décomposition de N2O5'"));
            Assert.True(BaseDB.Execute(Connexion, "INSERT INTO TableSpectresUV (Titre, Dossier, Auteur) VALUES ('Spectre ajouté', 'Colorants', 'PROF')"));
            // Sauvegarde copies the three changed tables into their reserves before the rebuild
            // wipes them.
            ChimPackDB.Sauvegarde();

            // Reinitialise() builds the tables again, then runs OnStartup's prepareDB (its seeders need PresentationCore)
            seme("reconstruit");

            // The GUID gives each run its own temporary file.
            string neuve = Path.Combine(Path.GetTempPath(), "chimpack_" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                BaseDB.Execute("Data Source=" + neuve, Sql);
                // Every non-reserve table of the rebuilt base must match the fresh build row for
                // row.
                Assert.Equal(contenu("Data Source=" + neuve), contenu(Connexion));
            }
            finally { File.Delete(neuve); }

            // Revenir gives back what the reserve held
            ChimPackDB.Restaure();
            // The joined result must be exactly one entry, so after Restaure the titration table
            // holds only the added row.
            Assert.Equal("PROF/Dosage ajouté", string.Join(";", ChimPackDB.DataTable(ChimPackPro.DataBase.TABLE.DOSAGE).Rows.Cast<DataRow>().Select(r => r["Auteur"] + "/" + r["Titre"])));
            Assert.Contains("N2O5", ChimPackDB.DataTable(ChimPackPro.DataBase.TABLE.CINETIQUE).Rows.Cast<DataRow>().Select(r => (string)r["Titre"]));
            Assert.Contains("PROF/Spectre ajouté", ChimPackDB.DataTable(ChimPackPro.DataBase.TABLE.EXO_UV).Rows.Cast<DataRow>().Select(r => r["Auteur"] + "/" + r["Titre"]));
        }

        [Fact]
        public void LaBibliothequeDesMoleculesEstSemeeAuDemarrage()
        {
            // the rows prepareDBMol writes ship in the SQL (the start runs no Open Babel): the orbitals tab's
            // Fragments gallery and the molecule the spectroscopy exercises name
            Assert.Equal(new[] { "CH2", "CH3", "Chrome", "H4 plan carré", "H4 tétraédrique", "H6 octaédrique" },
                ChimPackDB.ListeMoleculesFragments.Cast<string>().OrderBy(t => t, StringComparer.Ordinal));
            Assert.Contains("Butan-2-ol", ChimPackDB.ListeMoleculesAlcools.Cast<string>());
        }

        [Fact]
        public void LaCollectionDesDiagrammesDeStabiliteListeSonDossier()
        {
            Assert.True(BaseDB.Execute(Connexion, "INSERT INTO TableStability (Titre, Dossier, Auteur, FlagExercice) VALUES ('Stabilité du cuivre', 'Diagramme de stabilité', 'PROF', 1)"));
            Assert.True(BaseDB.Execute(Connexion, "INSERT INTO TableStability (Titre, Dossier, Auteur, FlagExercice) VALUES ('Stabilité du fer', 'Collection', 'PROF', 1)"));

            // Both rows are exercises and differ only by Dossier, so each list keeps only the
            // titles in its own folder.
            Assert.Equal(new[] { "Stabilité du cuivre" }, ChimPackDB.ListeExerciceStability.Cast<string>());
            Assert.Equal(new[] { "Stabilité du fer" }, ChimPackDB.ListeExerciceStabilityCollection.Cast<string>());
        }

        [Fact]
        public void UnEnregistrementSansIntervalleNeDecalePasLesSuivants()
        {
            // n writes each value in E8 invariant format padded to 16 characters, so 2.5 becomes "
            // 2.50000000E+000".
            string n(params double[] v) => string.Concat(v.Select(x => x.ToString("E8", CultureInfo.InvariantCulture).PadLeft(16)));
            // The first record's interval count is 0 and only a line with 298.150 follows it. Ar
            // then has one 200–6000 interval and two coefficient lines. If Ar's lines were taken
            // as Jet-A's coefficients, Ar would not be found.
            string texte = "Jet-A(L)          McBride,1996\n 0 g 6/96 C  12.00H  23.00" + new string(' ', 24) + " 1" + "167.31102".PadLeft(13) + "-303403.000".PadLeft(15) +
                "\n" + "298.150".PadLeft(11) + new string(' ', 69) +
                "\nAr                Ref-Elm.\n 1 g 5/97 AR  1.00" + new string(' ', 32) + " 0" + "39.94800".PadLeft(13) + "0.000".PadLeft(15) +
                "\n" + "200.000".PadLeft(11) + "6000.000".PadLeft(10) + "6197.428".PadLeft(59) + "\n" + n(0, 0, 2.5, 0, 0) + "\n" + n(0, 0, 0, -745.375, 4.37967491);
            typeof(ChimPackDB).GetMethod("parseThermoData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { texte });

            // Single fails if Ar is missing or stored twice.
            DataRow ar = BaseDB.ExecuteQuery(Connexion, ChimPackDB.TableThermoData, "Name", "Ar").Rows.Cast<DataRow>().Single();
            Assert.Equal(39.948, Convert.ToDouble(ar["Masse"]), 3);
            // The interval rows are linked to their record through ThermoDataIdx, which holds the
            // record's Idx.
            Assert.Equal(6000.0, Convert.ToDouble(BaseDB.ExecuteQuery(Connexion, ChimPackDB.TableThermoDataEntry, "ThermoDataIdx", ar["Idx"]).Rows[0]["TMax"]));
        }

        [Fact]
        public void UnChampIllisibleDeThermodatNeDecalePasLesEnregistrementsSuivants()
        {
            // Five fields of 15 characters each make a 75-character coefficient line.
            string c = string.Concat(Enumerable.Repeat("1.0E+00".PadLeft(15), 5));
            // Each record is a name line, a second line, three lines of c, and a fourth line given
            // by fin.
            string rec(string nom, string fin) => nom.PadRight(18) + "Ref".PadRight(28) + "G" + "200.0".PadLeft(10) + "6000.0".PadLeft(10) +
                "\n" + "AR  1".PadRight(50) + "22.414".PadLeft(14) + "\n" + c + "\n" + c + "\n" + c + "\n" + fin;
            // Replacing the first three characters with "abc" keeps N2's last line at 75
            // characters while making its first field unreadable.
            string texte = rec("N2", "abc" + c.Substring(3)) + "\n" + rec("Ar", c);
            typeof(ChimPackDB).GetMethod("parseThermodat", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { texte });

            DataRow ar = BaseDB.ExecuteQuery(Connexion, ChimPackDB.TableThermoNASA, "Name", "Ar").Rows.Cast<DataRow>().Single();
            // Ar must still be read with its own TMax_1 of 6000, so the bad field does not shift
            // later records.
            Assert.Equal(6000.0, Convert.ToDouble(ar["TMax_1"]));
        }

        [Fact]
        public void SansBaseLesListesSontVides()
        {
            // With no connection string, the lists come back empty instead of throwing.
            ChimPackDB.ConnectionString = null;
            Assert.Empty(ChimPackDB.ListeCristauxMetalliques);
            Assert.Empty(ChimPackDB.ListeExercicesSpectro);
        }
    }
}
