using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using JalteNex;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// Spectrosopie / JalteNex: the JCAMP-DX reader (file import, then Decompile/Tronque of the
    /// stored text as SpectreEntryDB.GetPts and SpectreRMNEntryDB.Tronque call it), JdxRec and the IR
    /// graph scale. The entry classes derive
    /// from Simulation (PresentationCore fields) and return PointCollection, so they are followed
    /// through the code, not loaded here.
    /// </summary>
    public class SpectroTests
    {
        public SpectroTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        }

        const string irAffn =
            "##TITLE=test\n##JCAMP-DX=4.24\n##DATA TYPE=INFRARED SPECTRUM\n##XUNITS=1/CM\n##YUNITS=TRANSMITTANCE\n" +
            "##FIRSTX=4000\n##LASTX=3986\n##NPOINTS=8\n##XFACTOR=1\n##YFACTOR=0.01\n" +
            "##XYDATA=(X++(Y..Y))\n4000 90 88 86 84\n3992 60 61 70 70\n##END=\n";

        // the same ordinates in DIFDUP: SQZ start, DIF steps, DUP repeat, Y check at line start
        const string irDifDup =
            "##TITLE=test\n##JCAMP-DX=5.01\n##DATA TYPE=INFRARED SPECTRUM\n##XUNITS=1/CM\n##YUNITS=TRANSMITTANCE\n" +
            "##FIRSTX=4000\n##LASTX=3986\n##NPOINTS=8\n##XFACTOR=1\n##YFACTOR=0.01\n" +
            "##XYDATA=(X++(Y..Y))\n4000I0kU\n3994H4k4JR%\n##END=\n";

        [Fact]
        public void JCAMP_IR_XYDATA_AFFN_et_compresse_importe_en_pourcent_T()
        {
            // ParseJDX_IR's reading core: the IR page divides Y by 100 (DataCheck, TRAITEMENT.IR),
            // so a transmittance (0 to 1) comes in %T, as the library's spectra are
            foreach (string texte in new[] { irAffn, irDifDup })
            {
                var p = new JDXParser();
                var textes = new StringCollection();
                Assert.Equal("", p.LitFichier(texte, new[] { "INFRARED", "IR" }, false, textes));
                Assert.Equal(new[] { 4000.0, 3998, 3996, 3994, 3992, 3990, 3988, 3986 }, p.Points.Select(q => q.X).ToArray());
                double[] y = p.Points.Select(q => Math.Round(q.Y, 6)).ToArray();
                Assert.Equal(new[] { 90.0, 88, 86, 84, 60, 61, 70, 70 }, y);
                Assert.Equal("INFRARED SPECTRUM", p.Rec.spectype);
                Assert.Equal(8, p.Rec.npoints);
                Assert.Single(textes);
                // the stored text reads back in %T (GetPts, Decompile)
                var d = new JDXParser();
                Assert.Equal("", d.Lit(textes[0].Replace(".", ",")));
                Assert.Equal(y, d.Points.Select(q => Math.Round(q.Y, 6)).ToArray());
            }

            // an absorbance A gives 100·10^-A %T
            var a = new JDXParser();
            Assert.Equal("", a.LitFichier(irAffn.Replace("YUNITS=TRANSMITTANCE", "YUNITS=ABSORBANCE").Replace("YFACTOR=0.01", "YFACTOR=0.0125"), new[] { "INFRARED", "IR" }, false, new StringCollection()));
            Assert.Equal(100 * Math.Pow(10, -1.125), a.Points[0].Y, 9);
            Assert.Equal(100 * Math.Pow(10, -0.75), a.Points[4].Y, 9);

            // a file already in percent comes in unchanged
            var pc = new JDXParser();
            Assert.Equal("", pc.LitFichier(irAffn.Replace("YUNITS=TRANSMITTANCE", "YUNITS=PERCENT TRANSMITTANCE").Replace("YFACTOR=0.01", "YFACTOR=1"), new[] { "INFRARED", "IR" }, false, new StringCollection()));
            Assert.Equal(new[] { 90.0, 88, 86, 84, 60, 61, 70, 70 }, pc.Points.Select(q => Math.Round(q.Y, 6)).ToArray());
        }

        [Fact]
        public void JCAMP_type_de_donnees_refuse()
        {
            var p = new JDXParser();
            var textes = new StringCollection();
            string msg = p.LitFichier(irAffn, new[] { "NMR", "RMN" }, false, textes);
            Assert.Equal("Le fichier ne contient pas de données NMR", msg);
            Assert.Equal(msg, textes[0]);
            Assert.Equal("Fichier vide", new JDXParser().LitFichier("", new[] { "IR" }, false, new StringCollection()));
        }

        [Fact]
        public void JCAMP_RMN_en_Hz_converti_en_ppm_puis_tronque_apres_virgules()
        {
            string rmn = "##TITLE=essai\n##DATA TYPE=NMR SPECTRUM\n##XUNITS=HZ\n##YUNITS=ARBITRARY UNITS\n" +
                         "##.OBSERVE FREQUENCY=400.0\n##.SOLVENT NAME=CDCl3\n##FIRSTX=2000\n##LASTX=400\n##NPOINTS=5\n" +
                         "##XYDATA=(X++(Y..Y))\n2000 1 5 2 8 3\n##END=\n";
            var p = new JDXParser();
            var textes = new StringCollection();
            Assert.Equal("", p.LitFichier(rmn, new[] { "NMR" }, true, textes));
            Assert.Equal(new[] { 5.0, 4, 3, 2, 1 }, p.Points.Select(q => q.X).ToArray());
            Assert.Equal("PPM", p.Rec.xunits);

            // the stored text comes back through Decompile after '.' -> ',' (GetPts, Tronque)
            var d = new JDXParser();
            Assert.Equal("", d.Lit(textes[0].Replace(".", ",")));
            Assert.Equal(new[] { 1.0, 5, 2, 8, 3 }, d.Points.Select(q => q.Y).ToArray());
            Assert.Equal(400, d.Rec.frequence);
            Tuple<string, string> t = d.Tronque(4.5, 1.5);
            Assert.Equal(new[] { 4.0, 3, 2 }, d.Points.Select(q => q.X).ToArray());
            var info = new JdxRec();
            Assert.True(info.Decompile(t.Item1));
            Assert.Equal("CDCl3", info.solvant);
            Assert.Equal(3, info.npoints);
            var relu = new JDXParser();
            Assert.Equal("", relu.Lit(t.Item2));
            Assert.Equal(3, relu.Points.Count);
        }

        [Fact]
        public void JdxRec_Compile_Decompile()
        {
            var rec = new JdxRec { title = "Acétone #1", spectype = "INFRARED SPECTRUM", xunits = "1/CM", firstx = 4000, lastx = 450.5, npoints = 3550, maxy = 0.98, frequence = 0, solvant = "CCl4" };
            var relu = new JdxRec();
            Assert.True(relu.Decompile(rec.Compile()));
            Assert.Equal("Acétone 1", relu.title);
            Assert.Equal(450.5, relu.lastx);
            Assert.Equal(3550, relu.npoints);
            Assert.Equal("CCl4", relu.solvant);
            Assert.False(new JdxRec().Decompile("a#b#c"));
        }

        [Fact]
        public void Echelle_du_graphe_IR()
        {
            Assert.Equal(0, SpectrumUtil.SigmaToGrapheIR(4000), 9);
            Assert.Equal(20, SpectrumUtil.SigmaToGrapheIR(2000), 9);
            Assert.Equal(50, SpectrumUtil.SigmaToGrapheIR(500), 9);
            Assert.Equal(1000, SpectrumUtil.GrapheIRToSigma(SpectrumUtil.SigmaToGrapheIR(1000)), 9);
        }
    }
}
