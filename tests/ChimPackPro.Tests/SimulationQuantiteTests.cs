using Simulation;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// The amounts that the solution editors hand to the simulations (Simulation.Quantite): each unit
    /// converted to a concentration (mol/L) and an amount (mol) for a vessel volume in mL.
    /// </summary>
    public class SimulationQuantiteTests
    {
        [Fact]
        public void ConversionsSelonLUnite()
        {
            // 50 mmol/L, as the recipient writes it when its unit is not mol/L
            var mmol = new Quantite(UNITE.CONCENTRATION_MMOL, 50.0);
            Assert.Equal(0.05, mmol.GetC(200), 10);
            Assert.Equal(0.01, mmol.GetN(200), 10);

            var molaire = new Quantite(UNITE.CONCENTRATION_MOLAIRE, 0.1);
            Assert.Equal(0.025, molaire.GetN(250), 10);

            // 0.002 mol in 50 mL
            var mole = new Quantite(UNITE.MOLE, 0.002);
            Assert.Equal(0.04, mole.GetC(50), 10);

            // 5 g/L of a 50 g/mol solute in 200 mL
            var massique = new Quantite(UNITE.CONCENTRATION_MASSIQUE, 5.0, 0, 50.0);
            Assert.Equal(0.02, massique.GetN(200), 10);
        }

        [Fact]
        public void MasseSansMasseMolaireDonneZero()
        {
            Assert.Equal(0.0, new Quantite(UNITE.MASSE, 3.0).GetN(100));
            Assert.Equal(0.0, new Quantite(UNITE.MOLE, 1.0).GetC(0));
        }
    }
}
