/*
 * Tests ClassificationUtil's formula tools over the element database: placing an element in the
 * periodic table, splitting charges off formulas, balancing equations into signed coefficients,
 * and analysing a redox half-couple. Each test first points the static ClassificationDB at the
 * test database, since Equilibre reads elements through it. The shared "ClassificationDB"
 * collection keeps xUnit from running these tests in parallel with the other classes that set the
 * same static connection string.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using Classification;
using DataBase;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// Formula tools of 010: place in the table, charges, and balancing an equation (which reads the
    /// elements through ClassificationDB).
    /// </summary>
    [Collection("ClassificationDB")]
    public class ClassificationUtilTests : BaseDeTest
    {
        public ClassificationUtilTests()
        {
            // The connection string is static and shared, so it is set again for every test
            // instance.
            ClassificationDB.ConnectionString = Connexion;
        }

        [Fact]
        public void PositionDansLaClassification()
        {
            int ligne, colonne;
            ClassificationUtil.BLOC bloc;
            ClassificationUtil.position(26, out ligne, out colonne, out bloc);
            // Iron, Z = 26, sits in row 4, column 8, in the d block.
            Assert.Equal(new[] { 4, 8 }, new[] { ligne, colonne });
            Assert.Equal(ClassificationUtil.BLOC.D, bloc);
            ClassificationUtil.position(58, out ligne, out colonne, out bloc);
            Assert.Equal(ClassificationUtil.BLOC.F, bloc);
        }

        [Fact]
        public void ChargeDUneFormule()
        {
            Assert.Equal(-2, ClassificationUtil.GetCharge("SO42-"));
            Assert.Equal(3, ClassificationUtil.GetCharge("Fe3+"));
            Assert.Equal("Fe", ClassificationUtil.EnleverCharge("Fe3+"));
            Assert.Equal("SO4", ClassificationUtil.EnleverCharge("SO42-"));
            // Atomes gives each element as "symbol:count"; the charge +3 is written after "#E" as
            // -3.
            Assert.Equal("Fe:1#E-3", ClassificationUtil.Atomes("Fe3+"));
        }

        [Fact]
        public void AjusteUneEquation()
        {
            var especes = new StringCollection { "H2", "O2", "H2O" };
            // The result carries the success flag, a message (used as the assertion text) and one
            // coefficient per species. Reactants are negative and products positive, scaled so the
            // first species is -1: 2 H2 + O2 = 2 H2O gives -1, -0.5, 1.
            var res = ClassificationUtil.Equilibre(especes);
            Assert.True(res.Item1, res.Item2);
            Assert.Equal(-1.0, res.Item3[0], 6);
            Assert.Equal(-0.5, res.Item3[1], 6);
            Assert.Equal(1.0, res.Item3[2], 6);

            // with charges (the charge row of the system): MnO4- + Fe2+ + H+ = Mn2+ + Fe3+ + H2O : 1, 5, 8, 1, 5, 4
            especes = new StringCollection { "(MnO4)-", "Fe2+", "H+", "Mn2+", "Fe3+", "H2O" };
            res = ClassificationUtil.Equilibre(especes);
            Assert.True(res.Item1, res.Item2);
            // Each coefficient is rounded to six places so the array comparison does not fail on
            // floating-point residue.
            Assert.Equal(new[] { -1.0, -5, -8, 1, 5, 4 }, res.Item3.ConvertAll(x => Math.Round(x, 6)).ToArray());
        }

        [Fact]
        public void DemiEquationAvecDeuxAtomesCommunsDeChaqueCote()
        {
            // frontière d'un diagramme E-pH (PotpH) : O2 + 2 H+ + 2 e- = H2O2
            double coeffOx, coeffRed, n, coeffH, coeffH2, coeffO2, coeffH2O;
            string demiCouple;
            ClassificationUtil.AnalyseDemiCoupleRedox("O2", "H2O2", "O", 0, -1, out coeffOx, out coeffRed, out n, out coeffH, out coeffH2, out coeffO2, out coeffH2O, out demiCouple);
            Assert.Equal(2, n);
            Assert.Equal("O2 + 2 H+ + 2 e- == H2O2", demiCouple);
            Assert.Equal(2, ClassificationUtil.GetNNernst("O2", "H2O2", "O", 0, -1));
        }

        [Fact]
        public void EquationImpossibleAAjuster()
        {
            // With H2 and O2 alone no product can balance them. Na and Cl appear in no other
            // species, so no balance exists.
            Assert.False(ClassificationUtil.Equilibre(new StringCollection { "H2", "O2" }).Item1);
            Assert.False(ClassificationUtil.Equilibre(new StringCollection { "H2", "O2", "NaCl" }).Item1);
        }
    }
}
