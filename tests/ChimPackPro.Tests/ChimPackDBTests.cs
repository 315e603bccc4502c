using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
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
        public ChimPackDBTests()
        {
            ClassificationDB.ConnectionString = Connexion;
        }

        static void seme(string preparation)
        {
            typeof(ChimPackDB).GetMethod(preparation, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void LaBibliothequeDesCristauxEstSemeeParLeCode()
        {
            Directory.CreateDirectory(Global.CheminCristaux);
            seme("prepareDBCristal");

            StringCollection metaux = ChimPackDB.ListeCristauxMetalliques;
            Assert.Contains("Fer (alpha)", metaux.Cast<string>());
            Assert.Contains("Sodium", metaux.Cast<string>());
            Assert.DoesNotContain("Structure cuprite : Cu2O", metaux.Cast<string>());
            Assert.Contains("Structure cuprite : Cu2O", ChimPackDB.ListeCristauxIoniques.Cast<string>());


            // a second seeding replaces the library instead of doubling it
            seme("prepareDBCristal");
            Assert.Equal(metaux.Count, ChimPackDB.ListeCristauxMetalliques.Count);
        }

        [Fact]
        public void UneMoleculeAjouteePuisModifieeSeRelit()
        {
            BigMol ethanol = new BigMol() { Nom = "Ethanol", Dossier = ChimPackDB.DossierAlcools, CAS = "64-17-5", Formule = "C2H6O", Smiles = "CCO", Masse = 46.07, Fusion = 159.0, Ebullition = 351.0 };
            Assert.True(ChimPackDB.Add(ethanol));
            ethanol.Ebullition = 351.4;
            Assert.True(ChimPackDB.Add(ethanol));

            BigMol lu = ChimPackDB.BigMolByName("Ethanol");
            Assert.Equal("64-17-5", lu.CAS);
            Assert.Equal(ChimPackDB.DossierAlcools, lu.Dossier);
            Assert.Equal(46.07, lu.Masse, 2);
            Assert.Equal(351.4, lu.Ebullition, 1);
            Assert.Equal(0, ChimPackDB.BigMolByName("Méthanol").Idx);
        }

        [Fact]
        public void LesConstantesDePrecipitationSeLisentDansLeurTable()
        {
            HBPcptEntry agcl = ChimPackDB.HBPcptEntryByID(1);
            Assert.Equal("AgCl", agcl.Formule);
            Assert.Equal(9.75, agcl.PKs, 2);
        }

        [Fact]
        public void LaBaseSauvegardeeSeRestaure()
        {
            StringCollection avant = ChimPackDB.ListeMolecules;
            Assert.NotEmpty(avant);
            ChimPackDB.Sauvegarde();
            ChimPackDB.SupprimeSelection(ChimPackPro.DataBase.TABLE.MOL, new StringCollection() { avant[0] });
            Assert.DoesNotContain(avant[0], ChimPackDB.ListeMolecules.Cast<string>());

            ChimPackDB.Restaure();
            Assert.Equal(avant.Count, ChimPackDB.ListeMolecules.Count);
            Assert.Contains(avant[0], ChimPackDB.ListeMolecules.Cast<string>());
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
        public void SansBaseLesListesSontVides()
        {
            ChimPackDB.ConnectionString = null;
            Assert.Empty(ChimPackDB.ListeCristauxMetalliques);
            Assert.Empty(ChimPackDB.ListeExercicesSpectro);
        }
    }
}
