using System;
using System.IO;
using Classification;
using DataBase;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// The periodic table page and the formula tools read the elements through ClassificationDB,
    /// over a database built from data/ChimPackPro.sql as the start builds it.
    /// </summary>
    [Collection("ClassificationDB")]
    public class ClassificationTests : BaseDeTest
    {
        public ClassificationTests()
        {
            ClassificationDB.ConnectionString = Connexion;
        }

        [Fact]
        public void LitLesElementsParZEtParSymbole()
        {
            Assert.Equal("Fe", ClassificationDB.SymbolByZ(26));
            Assert.Equal(26, ClassificationDB.ZBySymbol("Fe"));
            Assert.Equal("Fer", ClassificationDB.NomByZ(26));
            Assert.Equal(55.845, ClassificationDB.Masse(26), 3);
            Assert.Equal(0.126, ClassificationDB.RayonByZ(26), 3);
            Assert.Equal(1.83, ClassificationDB.Electronegativite(26), 2);
            Assert.Equal("Rg", ClassificationDB.SymbolByZ(111));
            // the element card (DlogElement, a window: followed through the code) reads one ElementDB by Z
            ElementDB fe = ClassificationDB.ElementByZ(26);
            Assert.Equal("Fer", fe.Nom);
            Assert.Equal(55.845, fe.Masse, 3);
            Assert.Equal("[Ar] 3d6 4s2", fe.Configuration);
            Assert.Equal(7.9024, fe.PI, 4);
            Assert.Equal(0.151, fe.AE, 3);
        }

        [Fact]
        public void ElementInconnu()
        {
            Assert.Equal(0, ClassificationDB.ZBySymbol("Xy"));
            Assert.Equal("", ClassificationDB.SymbolByZ(150));
        }

        [Fact]
        public void EtatALaTemperatureAmbiante()
        {
            Assert.Equal(ElementDB.ETAT.solide, ClassificationDB.EtatByZ(26));
            Assert.Equal(ElementDB.ETAT.liquide, ClassificationDB.EtatByZ(35));
            Assert.Equal(ElementDB.ETAT.gaz, ClassificationDB.EtatByZ(8));
            Assert.Equal(ElementDB.ETAT.radioactif, ClassificationDB.EtatByZ(43));
        }

        /// <summary>
        /// The colourings by electronegativity and by radius: the page takes the bounds from
        /// min_max and gives Util.gradient each element's value; gradient (PresentationCore, not run
        /// under Mono) blends with (1000 * value - min) / (max - min). Unknown values (0) are left
        /// out of the bounds (Fr, 0.7, is the lowest electronegativity).
        /// </summary>
        [Fact]
        public void ProportionDuDegradeEntreZeroEtUn()
        {
            double min, max;
            ClassificationDB.min_max_Electronegativite(out min, out max);
            double cs = (1000 * ClassificationDB.Electronegativite(55) - min) / (max - min);
            double cu = (1000 * ClassificationDB.Electronegativite(29) - min) / (max - min);
            double f = (1000 * ClassificationDB.Electronegativite(9) - min) / (max - min);
            Assert.Equal(0.0274, cs, 4);
            Assert.True(0 <= cs && cs < cu && cu < f && f <= 1);
            Assert.Equal(1, f, 6);

            ClassificationDB.min_max_Rayon(out min, out max);
            double h = (1000 * ClassificationDB.RayonByZ(1) - min) / (max - min);
            double csR = (1000 * ClassificationDB.RayonByZ(55) - min) / (max - min);
            Assert.True(0 <= h && h < csR && csR <= 1);
        }

        [Fact]
        public void ElectronsDeValenceDuMetal()
        {
            Assert.Equal(8, ClassificationDB.NbElectronValence("Fe"));
            Assert.Equal(12, ClassificationDB.NbElectronValence("Zn"));
            Assert.Equal(4, ClassificationDB.NbElectronValence("Sn"));
        }
    }
}
