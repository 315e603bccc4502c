using System.Globalization;
using System.Linq;
using Spectrosopie;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// Spectrosopie: the NMR spectrum that the editor's table builds (SpectreRMNEntryDB.CalculSpectre →
    /// SpectreRMN → ModeleurRMN → SimulatedRMNSpectrum), through the classes that load under Mono.
    /// </summary>
    public class SpectroRMNTests
    {
        public SpectroRMNTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        }

        [Fact]
        public void Ethyle_triplet_et_quadruplet()
        {
            var modele = new ModeleurRMN(2, new[] { 3, 2 }, new[] { 1.2, 3.6 }, new double[,] { { 0, 7 }, { 7, 0 } });
            var spectre = new SimulatedRMNSpectrum();
            spectre.CalculSpectre(modele.TypeHVector, 100);

            Assert.Equal(2, spectre.Count);
            Assert.Equal(5, spectre.nbProtonsEnTout());
            Assert.Equal(3.6, spectre.getDeltaMax(), 9);

            // CH3 split by 2 H: triplet 1:2:1, lines 7 Hz = 0.07 ppm apart at 100 MHz
            Pic[] t = spectre[0].Cast<Pic>().OrderBy(p => p.Delta).ToArray();
            Assert.Equal(new[] { 1.13, 1.2, 1.27 }, t.Select(p => System.Math.Round(p.Delta, 6)).ToArray());
            Assert.Equal(new[] { 0.75, 1.5, 0.75 }, t.Select(p => System.Math.Round(p.NbH, 6)).ToArray());

            // CH2 split by 3 H: quartet 1:3:3:1
            Pic[] q = spectre[1].Cast<Pic>().OrderBy(p => p.Delta).ToArray();
            Assert.Equal(new[] { 3.495, 3.565, 3.635, 3.705 }, q.Select(p => System.Math.Round(p.Delta, 6)).ToArray());
            Assert.Equal(new[] { 0.25, 0.75, 0.75, 0.25 }, q.Select(p => System.Math.Round(p.NbH, 6)).ToArray());
        }

        [Fact]
        public void Sans_couplage_un_singulet_par_massif()
        {
            var modele = new ModeleurRMN(2, new[] { 3, 2 }, new[] { 1.2, 3.6 }, new double[,] { { 0, 7 }, { 7, 0 } });
            var spectre = new SimulatedRMNSpectrum();
            spectre.CalculSpectre(modele.TypeHVector, 100);
            spectre.MiseAJourSansCouplage(100);
            Assert.All(spectre, m => Assert.Single(m));
            Assert.Equal(3.0, ((Pic)spectre[0][0]).NbH, 9);
        }

        [Fact]
        public void Echangeable_efface_en_D2O()
        {
            var oh = new Massif(1, 2.6, new System.Collections.Generic.List<int> { 0 }, new System.Collections.Generic.List<int>(), new System.Collections.Generic.List<double>(), true);
            oh.CalculMassif(100);
            Assert.True(oh.GetIntensite(2.6, PIC.LORENTZ, 0.0) > 0);
            Assert.Equal(0.0, oh.GetIntensite(2.6, PIC.LORENTZ, 1.0), 12);
        }
    }
}
