using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using JalteNex;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// 007 spectroscopy pages: the NMR library seed of ethanol as ChimPackDB.createAndAddSpectre stores
    /// it (JCAMP-DX file under Global.CheminDataRMN, NUMERISE / IMPORT_JDX) and as the NMR page reads it
    /// back (frequency and solvent from Info, points as SpectreEntryDB.GetPts decompiles Data). The
    /// entry, page and dialog classes hold PresentationCore types: they are followed through the code.
    /// </summary>
    public class SpectroPagesTests
    {
        public SpectroPagesTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        }

        [Fact]
        public void Ethanol_seme_par_la_bibliotheque_RMN_puis_lu_par_la_page()
        {
            // the seeder's ParseJDX_RMNFile of "RMN_ethanol_64-17-5.jdx" (filtered, as for every NMR
            // file), through its reading core: the PointCollection it also returns needs PresentationCore
            var lecteur = new JDXParser();
            var textes = new StringCollection();
            Assert.Equal("", lecteur.LitFichier(File.ReadAllText(Path.Combine(Global.CheminDataRMN, "RMN_ethanol_64-17-5.jdx")), new[] { "NMR", "RMN" }, true, textes));
            string info = lecteur.Rec.Compile();
            string data = textes[0];

            // the page (ORIGINE_SPECTRE.NUMERISE): frequency and solvent from the stored Info
            var rec = new JdxRec();
            Assert.True(rec.Decompile(info));
            Assert.Equal(400, rec.frequence);
            Assert.Equal("CDCl3", rec.solvant);

            // the curve: Data decompiled after Replace(".", ","), as GetPts does for IMPORT_JDX
            var p = new JDXParser();
            Assert.Equal("", p.Lit(data.Replace(".", ",")));
            Assert.Equal(8, p.Points.Count);
            Assert.Equal(1.22, p.Points.Where(q => q.X < 1.5).Average(q => q.X), 2);  // CH3 triplet
            Assert.Equal(3.69, p.Points.Where(q => q.X > 3).Average(q => q.X), 2);    // CH2 quartet
            Assert.Equal(3, p.Points.Count(q => q.X < 1.5));
            Assert.Equal(4, p.Points.Count(q => q.X > 3));
            // 3 H : 2 H : 1 H (OH at 2.61 ppm)
            Assert.Equal(3.0, p.Points.Where(q => q.X < 1.5).Sum(q => q.Y), 9);
            Assert.Equal(2.0, p.Points.Where(q => q.X > 3).Sum(q => q.Y), 9);
            Assert.Equal(1.0, p.Points.Where(q => q.X > 2 && q.X < 3).Sum(q => q.Y), 9);
        }
    }
}
