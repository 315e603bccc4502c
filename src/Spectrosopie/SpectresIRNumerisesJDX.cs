/*
 * Turns a text-encoded spectrum into a WPF PointCollection of (x, y) points. A '#'-separated
 * header gives two '1'/'0' flags, a step, a start value and a Y factor, and the body lists one Y
 * reading per step. Only points with x from 500 to 4000 are kept.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Spectrosopie
{
    /// <summary>
    ///     Spectres I.R.
    /// </summary>
    public static partial class SpectresIRNumerisesJDX
    {
        /// <summary>
        /// Does the same conversion over ';'-separated readings, with the settings passed in.
        /// </summary>
        private static PointCollection parse(bool inverse, bool absorbance, double delta, double min, double max,
                                             double multY, String data)
        {
            var P = new PointCollection();

            data.Split(';').ToList().ForEach(s =>
                {
                    var X = inverse ? 1000000 / min : min;
                    if (X >= 500 && X <= 4000)
                    {
                        var Y = double.Parse(s.Replace(".", ","));
                        Y *= multY;
                        Y *= 100;
                        if (absorbance) Y = 100 - Y;
                        P.Add(new Point(X, Y));
                    }
                    min += delta;
                });
            return P;
        }

        public static PointCollection Parse(String data)
        {
            // Turns every '.' into ',' so that double.Parse reads the decimals with a comma
            // separator.
            data = data.Replace(".", ",");

            var P = new PointCollection();

            var s = data.Split('$');
            var s0 = s[0].Split(new[] {'#'}, StringSplitOptions.RemoveEmptyEntries);
            var inverse = s0[0] == "1";
            var absorbance = s0[1] == "1";
            var delta = double.Parse(s0[2]);
            var min = double.Parse(s0[3]);
            var max = double.Parse(s0[4]);
            var multY = double.Parse(s0[5]);

            var s1 = s[1].Split(new[] {'#'}, StringSplitOptions.RemoveEmptyEntries);
            var X = min;
            s1.ToList().ForEach(v =>
                {
                    // With inverse set, x is 1000000 divided by the running value, so 2000 gives
                    // 500, which is still kept.
                    var a = inverse ? 1000000 / X : X;
                    if (a >= 500 && a <= 4000)
                    {
                        var Y = double.Parse(v);
                        Y *= multY;
                        Y *= 100;
                        // For example, a reading of 0.25 with factor 1 gives 25, or 75 when the
                        // absorbance flag is set.
                        if (absorbance) Y = 100 - Y;
                        P.Add(new Point(a, Y));
                    }
                    X += delta;
                });
            return P;
        }
    }
}
