// Stand-in for the Hückel program that HuckelUtil runs (Global.CheminHuckel), which no part or registry holds.
// It reads the file HuckelUtil.PrepareHuckel writes ("n\tnElectrons", a reference line, then the n rows of the
// secular matrix: h on the diagonal, k between bonded atoms, so that E = α + xβ), diagonalises the matrix with
// MathNet.Numerics and writes res.huck beside it in the layout HuckelUtil.RecupereHuckel reads: two header
// lines, n lines "i\tx" (most bonding first), one separator line, then n rows "i\tc1\t…\tcn\t".
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;

namespace Huckel
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: Huckel calcul.huck");
                return 2;
            }
            try
            {
                string input = Path.GetFullPath(args[0]);
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(input), "res.huck"), Calcule(File.ReadAllText(input)));
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        /// <summary>Text of res.huck for the text of calcul.huck.</summary>
        public static string Calcule(string calcul)
        {
            var inv = CultureInfo.InvariantCulture;
            string[] lignes = calcul.Replace("\r", "").Split('\n');
            string[] entete = lignes[0].Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int n = int.Parse(entete[0], inv);
            int nElectrons = entete.Length > 1 ? int.Parse(entete[1], inv) : 0;
            var h = Matrix<double>.Build.Dense(n, n);
            for (int i = 0; i < n; i++)
            {
                string[] champs = lignes[2 + i].Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < n; j++) h[i, j] = double.Parse(champs[j].Replace(',', '.'), NumberStyles.Float, inv);
            }
            var evd = h.Evd(MathNet.Numerics.LinearAlgebra.Symmetricity.Symmetric);
            // Eigenvalues come in increasing order; the most bonding orbital (largest x) is written first.
            int[] ordre = Enumerable.Range(0, n).OrderByDescending(i => evd.EigenValues[i].Real).ToArray();
            var sw = new StringWriter(inv);
            sw.WriteLine("HUCKEL " + n + " atomes " + nElectrons + " electrons");
            sw.WriteLine("Energies E = alpha + x beta");
            for (int k = 0; k < n; k++) sw.WriteLine((k + 1) + "\t" + evd.EigenValues[ordre[k]].Real.ToString("0.######", inv));
            sw.WriteLine("Coefficients");
            for (int k = 0; k < n; k++)
            {
                var c = evd.EigenVectors.Column(ordre[k]);
                // The sign of an eigenvector is free: the first non-zero coefficient is made positive.
                double premier = c.FirstOrDefault(v => Math.Abs(v) > 1e-9);
                if (premier < 0) c = -c;
                sw.Write(k + 1 + "\t");
                for (int j = 0; j < n; j++) sw.Write(c[j].ToString("0.######", inv) + "\t");
                sw.WriteLine();
            }
            return sw.ToString();
        }
    }
}
