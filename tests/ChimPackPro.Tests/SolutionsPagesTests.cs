// The solution-chemistry pages (Dosage, Répartition, E-pH, CinRedox) and their dialogs hold WPF
// types and their entries (Dosage, Repartition, DiagrammeEpH, EtudeCinRedox) derive from
// Simulation: none loads under Mono, so their jobs are followed through the code. What loads on their paths is the database side the dialogs read, in ChimPackDB.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using ChimPackPro.DataBase;
using ChimSol;
using DataBase;
using Xunit;

namespace ChimPackPro.Tests
{
    public class SolutionsPagesTests : BaseDeTest
    {
        public SolutionsPagesTests()
        {
            ChimSolDB.ConnectionString = Connexion;
        }

        [Fact]
        public void LesClaviersDeLEditeurDeDosageRangentLesComposesDeLeurPlacard()
        {
            // DlogEditeurDosage.populateGrid: one button per compound at (row, column), nbLignes rows.
            int nbLignes;
            var general = ChimPackDB.ComposesInPlacard(PLACARD.GENE1, out nbLignes);
            Assert.Equal(Tuple.Create("HCl", 0, 0), general[0]);
            Assert.Contains(Tuple.Create("NaOH", 0, 1), general);
            Assert.Contains(Tuple.Create("CH3COOH", 0, 2), general);
            Assert.Equal(general.Max(c => c.Item2) + 1, nbLignes);
            Assert.Contains(Tuple.Create("AgNO3", 0, 0), ChimPackDB.ComposesInPlacard(PLACARD.CATION, out nbLignes));

            Assert.Empty(ChimPackDB.ComposesInPlacard(PLACARD.TRAVAIL, out nbLignes));
            Assert.Equal(0, nbLignes);
        }

        [Fact]
        public void RegenererLesSaucesMetLesFamillesAcidoBasiquesSurLeursClaviers()
        {
            // RegenereDB's prepareDBSauces: the species seeds, then the compounds, an acid-base
            // species taking one cell per protonated form.
            typeof(ChimPackDB).GetMethod("prepareDBSauces", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Equal(NATURE.BASEBRONSTED, ChimPackDB.EspeceByID("CH3COO-").Nature);
            int nbLignes;
            var organique = ChimPackDB.ComposesInPlacard(PLACARD.ORGA, out nbLignes);
            Assert.Contains(Tuple.Create("CH3COO-", 0, 0), organique);
            Assert.Contains(Tuple.Create("CH3COOH", 0, 1), organique);
            Assert.Contains(Tuple.Create("H+", 0, 0), ChimPackDB.ComposesInPlacard(PLACARD.GENE1, out nbLignes));
            Assert.Contains(Tuple.Create("Fe3+", 12, 2), ChimPackDB.ComposesInPlacard(PLACARD.CATION, out nbLignes));
        }

        [Fact]
        public void LEditeurEpHEcritLIDQueLeDiagrammeRelit()
        {
            // DlogEditeurEpHViewModel.Finalise writes the system's ID into Contenu;
            // DiagrammeEpH.FromCollection reads the system back by that ID.
            SystemeRedox fer = ChimPackDB.SystemeRedoxByFormule("Fe");
            Assert.Equal("Fe", fer.EspeceRefID);
            Assert.Equal("Fe", ChimSolDB.SystemeRedoxByID(fer.EspeceRefID).EspeceRefID);

            Assert.True(string.IsNullOrEmpty(ChimPackDB.SystemeRedoxByFormule("Xx").EspeceRefID));
        }
    }
}
