/*
 * Holds one set of Antoine coefficients valid over a Celsius interval. Kelvin inputs are shifted
 * to Celsius by ThermoUtil.TABSOLUE. InRange and Distance let a caller choose among several sets,
 * PSat_bar returns the saturation pressure in bar, and TEb_celcius inverts the same equation to
 * get a boiling temperature.
 */
using System;

namespace Thermo
{
    public class AntoineField
    {
        public double A { get; set; }

        public double B { get; set; }

        public double C { get; set; }

        /// <summary>
        /// T_C
        /// </summary>
        public double TMin { get; set; }

        /// <summary>
        /// T_C
        /// </summary>
        public double TMax { get; set; }

        public AntoineField() { }

        public AntoineField(double a, double b, double c, double tmin, double tmax)
        {
            A = a;
            B = b;
            C = c;
            TMin = tmin;
            TMax = tmax;
        }

        public AntoineField(AntoineField other)
        {
            A = other.A;
            B = other.B;
            C = other.C;
            TMin = other.TMin;
            TMax = other.TMax;
        }

        public bool InRange(double T_K)
        {
            double T_C = T_K-ThermoUtil.TABSOLUE;
            // Both bounds are exclusive, so a temperature exactly at TMin or TMax counts as out of
            // range.
            return T_C > TMin && T_C < TMax;
        }

        public double Distance(double T_K)
        {
            double T_C = T_K - ThermoUtil.TABSOLUE;
            // Distance is to the midpoint of the interval: for a 0–100 °C range at 30 °C it is |30
            // − 50| = 20.
            return Math.Abs(T_C - (TMin + TMax) / 2);
        }

        /// <summary>
        /// Log10(PSat_mmHg[T_C]) = A - B/(C + T_C)
        /// </summary>
        public double PSat_bar(double T_K)
        {
            double T_C = T_K - ThermoUtil.TABSOLUE;
            double lp = A - B / (T_C + C);
            // 10^lp is in mmHg; multiplying by 133.322368 gives Pa and dividing by 100000 gives
            // bar, so lp = 2 gives 100 mmHg ≈ 0.1333 bar.
            return Math.Pow(10, lp) * 133.322368 / 100000d;
        }

        public double TEb_celcius(double P_bar = 1)
        {
            // Converts bar to mmHg (1 bar ≈ 750.06 mmHg, log10 ≈ 2.875), then solves A − B/(T + C)
            // = lp for T, giving the result in °C.
            double lp = Math.Log10(P_bar * 100000d / 133.322368);
            return B / (A - lp) - C;
        }
    }
}
