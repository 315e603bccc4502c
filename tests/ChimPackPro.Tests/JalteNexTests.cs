/*
 * Checks three groups of helpers. EquationDeReaction.CompileEquationReaction parses an equation
 * text into species, signed coefficients and states. ThermoUtil fills μ0/RT so that every
 * reaction's ΔG/RT matches its log10 K. StringUtil cuts fields out of text the way the MOPAC
 * reader counts them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using DotNumerics.LinearAlgebra;
using JalteNex;
using Xunit;

namespace ChimPackPro.Tests
{
    public class JalteNexTests
    {
        [Fact]
        public void CompileEquationListsSpeciesCoefficientsAndStates()
        {
            StringCollection especes; List<double> nus; List<ETAT> etats;
            // Reactant coefficients come out negative and product coefficients positive, so 3/2
            // becomes -1.5. A state in parentheses is stripped from the name and recorded.
            var err = EquationDeReaction.CompileEquationReaction("ZnS(s) + 3/2 O2(g) = ZnO(s) + SO2(g)", out especes, out nus, out etats);
            Assert.Equal(ERREUR_EQUATION_REACTION.aucune, err);
            Assert.Equal(new[] { "ZnS", "O2", "ZnO", "SO2" }, especes.Cast<string>());
            Assert.Equal(new[] { -1, -1.5, 1, 1 }, nus);
            Assert.Equal(new[] { ETAT.SOLIDE, ETAT.GAZ, ETAT.SOLIDE, ETAT.GAZ }, etats.ToArray());

            // H2O appears twice on the product side and is merged into one entry with 2 + 1 = 3,
            // so only three species remain. An unmarked species gets INCONNU.
            EquationDeReaction.CompileEquationReaction("2 H2O2 -> 2 H2O + O2(g) + H2O", out especes, out nus, out etats);
            Assert.Equal(new[] { -2.0, 3, 1 }, nus);
            Assert.Equal(ETAT.INCONNU, etats[0]);
        }

        // An enum in InlineData keeps a theory from being discovered under Mono: the cases run in one fact.
        [Fact]
        public void CompileEquationRejectsMalformedEquations()
        {
            // A letter used as a coefficient and a zero denominator are both reported as syntaxe.
            var cas = new (string, ERREUR_EQUATION_REACTION)[] {
                ("", ERREUR_EQUATION_REACTION.vide),
                ("N2 + 3 H2", ERREUR_EQUATION_REACTION.manqueEgal),
                ("A = B = C", ERREUR_EQUATION_REACTION.plusdunEgal),
                ("x N2 = 2 N", ERREUR_EQUATION_REACTION.syntaxe),
                ("1/0 N2 = 2 N", ERREUR_EQUATION_REACTION.syntaxe) };
            foreach (var (equation, attendu) in cas)
            {
                StringCollection especes; List<double> nus; List<ETAT> etats;
                Assert.Equal(attendu, EquationDeReaction.CompileEquationReaction(equation, out especes, out nus, out etats));
            }
        }

        [Theory]
        [InlineData("N2 + 3 H2 = 2 NH3", "2 NH3 + 5/2 O2 = 2 NO + 3 H2O", "N2 H2 NH3 O2 NO H2O")]
        [InlineData("N2 + 3 H2 = 2 NH3", "2 NH3 + 5/2 O2 = 2 NO + 3 H2O", "O2 NO N2 H2O H2 NH3")]
        [InlineData("C + O2 = CO2", "2 CO + O2 = 2 CO2", "CO CH4 C O2 CO2")]
        public void Mu0FromReactionsMatchesEachEquilibriumConstant(string r1, string r2, string especesOrdre)
        {
            // The Nasa preparation: stoichiometric matrix from the equations, log10 K, then mu0/RT.
            string[] reactions = { r1, r2 };
            // Any values serve here: the test only checks that each reaction reproduces its own
            // log K.
            double[] logK = { 5.8, 40.0 };
            // The column order differs between cases, and CH4 takes part in no reaction. The
            // result must not depend on either.
            var noms = new List<string>(especesOrdre.Split(' '));
            var stoechio = new Matrix(2, noms.Count);
            var logk = new Vector(2);
            for (int r = 0; r < 2; r++)
            {
                StringCollection especes; List<double> nus; List<ETAT> etats;
                EquationDeReaction.CompileEquationReaction(reactions[r], out especes, out nus, out etats);
                // The column is found by name, so a coefficient lands in its species' column
                // whatever its place in the equation.
                for (int j = 0; j < especes.Count; j++) stoechio[r, noms.IndexOf(especes[j])] = nus[j];
                logk[r] = logK[r];
            }
            var mu0 = new Vector(noms.Count);
            // The arguments are the species count, the reaction count and the temperature in K.
            ThermoUtil.DetermineMu0SurRT(stoechio, logk, ref mu0, noms.Count, 2, 298.15);

            for (int r = 0; r < 2; r++)
            {
                double deltaG = 0;
                for (int j = 0; j < noms.Count; j++) deltaG += stoechio[r, j] * mu0[j];
                // ΔG°/RT = Σ νj·μ0j/RT must equal -ln10·log10 K; for log K = 5.8 that is
                // -2.302585·5.8 ≈ -13.355.
                Assert.Equal(-Math.Log(10) * logK[r], deltaG, 6);
            }
        }

        [Fact]
        public void OldMu0SwapsWithTheRowBelowAZeroPivot()
        {
            // B = C and A = C: the first pivot (A in the first reaction) is 0, the row below holds A.
            var stoechio = new Matrix(new double[,] { { 0, -1, 1 }, { -1, 0, 1 } });
            var logk = new Vector(2); logk[0] = 5.8; logk[1] = 40.0;
            var mu0 = new Vector(3);
            // The first row has 0 under A. oldDetermineMu0SurRT still satisfies both reactions,
            // which requires swapping with the row below.
            ThermoUtil.oldDetermineMu0SurRT(stoechio, logk, ref mu0, 3, 2, 298.15);
            for (int r = 0; r < 2; r++)
                Assert.Equal(-Math.Log(10) * logk[r], stoechio[r, 0] * mu0[0] + stoechio[r, 1] * mu0[1] + stoechio[r, 2] * mu0[2], 6);
        }

        [Fact]
        public void FieldsAreCutTheWayTheMopacReaderCountsThem()
        {
            // Numbers use decimal commas, as in the French-culture output.
            string sortie = "  CARTESIAN COORDINATES\n\n NO. ATOM X Y Z\n\n 1 C 0,1 0,2 0,3\n 2 O 1,1 1,2 1,3\n\n ATOMIC ORBITAL";
            // The block starts and ends on a blank, so it becomes
            // "#1#C#0,1#0,2#0,3#2#O#1,1#1,2#1,3#", with empty first and last fields.
            string bloc = StringUtil.GetDelimitedField(sortie, "Z", "ATOMIC").Replace("\n", "#").Replace(" ", "#");
            while (bloc.Contains("##")) bloc = bloc.Replace("##", "#");
            Assert.Equal(12, StringUtil.GetFieldCount(bloc, "#"));
            // Because of the empty leading field, index 4 + 5·atom is that atom's Y: for atom 1 it
            // is field 9, "1,2".
            Assert.Equal("1,2", StringUtil.GetField(bloc, "#", 4 + 5 * 1));
            // An index past the end and absent delimiters both give an empty string.
            Assert.Equal("", StringUtil.GetField(bloc, "#", 40));
            Assert.Equal("", StringUtil.GetDelimitedField(sortie, "DIPOLE", "SUM"));

            // The empty piece before the first separator is dropped. With true, pieces are trimmed
            // and the empty trailing piece is dropped too.
            Assert.Equal(new[] { "1_1", "50060:0,8", "6:0:0:0:0" }, StringUtil.DecompileString("DATA1_1DATA50060:0,8DATA6:0:0:0:0", "DATA"));
            Assert.Equal(new[] { "x", "2" }, StringUtil.DecompileString(" x ; 2 ;", ";", true));
        }
    }
}
