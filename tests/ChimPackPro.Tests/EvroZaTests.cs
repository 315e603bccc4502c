using System.Globalization;
using EvroZa;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// 001_EvroZa: the rules of the graph tools and options that load under Mono. The graph view
    /// models, the curves (CourbeParam) and every tool (Construction and its Droite, Pente,
    /// Tangente...) hold Color fields, so they fail to load under Mono; the drawing jobs are
    /// followed through the code instead (see the issue note).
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

        [Fact]
        public void OptionsDuGraphe_LaCopieGardeSesPropresEchelles()
        {
            // The options dialog edits a copy and keeps another to restore on cancel.
            GrapheInfo info = new GrapheInfo();
            info.AxeInfoX.EchelleParam.Impose(0, 14);
            GrapheInfo reserve = new GrapheInfo(info);

            info.AxeInfoX.EchelleParam.Impose(2, 10);
            info.AxeInfoX.Label = "V (mL)";

            Assert.Equal(ECHELLE.IMPOSE, reserve.AxeInfoX.EchelleParam.Echelle);
            Assert.Equal(0, reserve.AxeInfoX.EchelleParam.Min);
            Assert.Equal(14, reserve.AxeInfoX.EchelleParam.Max);
            Assert.Equal("", reserve.AxeInfoX.Label);
        }

        [Fact]
        public void ValeursParDefaut_PasDOutilNiDAction()
        {
            // Graphe1DView leaves the mouse alone when Tool == default(TOOL); a fresh GrapheAction
            // is idle; a graph without second axis draws none.
            Assert.Equal(TOOL.AUCUN, default(TOOL));
            Assert.Equal(ACTION.aucune, default(GrapheAction).action);
            Assert.Equal(GRANDEUR_AXE_YY.NONTRACE, default(GRANDEUR_AXE_YY));
            Assert.Equal(ECHELLE.AUTOMATIQUE, new EchelleParam().Echelle);
        }
    }
}
