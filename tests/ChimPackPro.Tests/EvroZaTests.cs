using System.Globalization;
using EvroZa;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// EvroZa: the number format of the graph tools, which loads under Mono. The graph view
    /// models, the curves (CourbeParam) and every tool (Construction and its Droite, Pente,
    /// Tangente...) hold Color fields, so they fail to load under Mono; the drawing jobs are
    /// followed through the code instead.
    /// </summary>
    public class EvroZaTests
    {
        public EvroZaTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        }

        [Fact]
        public void CoefficientsDeLEquationDeDroite_TroisChiffresSignificatifs()
        {
            // y = a x + b printed by EquationDroite, Pente and Segments: (1;3)-(3;7) gives "y = 2 x + 1"
            Assert.Equal("2", FormatUtil.Formate(2.0, 3));
            Assert.Equal("1", FormatUtil.Formate(1.0000001, 3));
            Assert.Equal("-0,0123", FormatUtil.Formate(-0.0123456, 3));
            Assert.Equal("12300", FormatUtil.Formate(12345, 3));
            Assert.Equal("0,667", FormatUtil.Formate(2.0 / 3.0, 3));
        }
    }
}
