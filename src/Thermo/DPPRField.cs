/*
 * Holds the five coefficients of an exponential vapour-pressure correlation with a kelvin validity
 * range and evaluates it in bar. Unlike AntoineField, temperatures stay in kelvin throughout.
 * PSat_bar does not consult InRange.
 */
using System;

namespace Thermo
{
    public class DPPRField
    {
        /// <summary>
        /// LnPVap_A
        /// </summary>
        public double A { get; set; }

        /// <summary>
        /// LnPVap_B
        /// </summary>
        public double B { get; set; }

        /// <summary>
        /// LnPVap_C
        /// </summary>
        public double C { get; set; }

        /// <summary>
        /// LnPVap_D
        /// </summary>
        public double D { get; set; }

        /// <summary>
        /// LnPVap_E
        /// </summary>
        public double E { get; set; }

        /// <summary>
        /// T_K
        /// </summary>
        public double TMin { get; set; }

        /// <summary>
        /// T_K
        /// </summary>
        public double TMax { get; set; }

        public DPPRField() { }

        public DPPRField(double a, double b, double c, double d, double e, double tmin, double tmax)
        {
            A = a;
            B = b;
            C = c;
            D = d;
            E = e;
            TMin = tmin;
            TMax = tmax;
        }

        public DPPRField(DPPRField other)
        {
            A = other.A;
            B = other.B;
            C = other.C;
            D = other.D;
            E = other.E;
            TMin = other.TMin;
            TMax = other.TMax;
        }

        public bool InRange(double T_K)
        {
            // Both bounds are exclusive and compared directly in kelvin.
            return T_K > TMin && T_K < TMax;
        }

        /// <summary>
        ///  LnPVap_A + LnPVap_B/T_K + LnPVap_C*Log(T_K) + LnPVap_D*System.Math.Pow( T_K, LnPVap_E)
        /// </summary>
        public double PSat_bar(double T_K)
        {
            // lp is the natural log of the pressure in Pa; exp and division by 100000 convert it
            // to bar, so lp = ln(100000) ≈ 11.513 gives 1 bar. T_K must be positive for Math.Log.
            double lp = A + B / T_K + C * Math.Log(T_K) + D * Math.Pow(T_K, E);
            return Math.Exp(lp) / 100000d;
        }
    }
}
