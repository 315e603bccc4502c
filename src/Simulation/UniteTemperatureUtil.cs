/*
 * Converts temperatures between Celsius and Kelvin with a fixed offset, and maps UNITE_TEMPERATURE
 * to and from its display text.
 */
using System;
using System.Linq;

namespace Simulation
{
    /// <summary>
    /// Classe pour gérer les températures
    /// T en °C
    /// T0 en K
    /// </summary>
    public static class UniteTemperatureUtil
    {
        /// <summary>
        /// The offset is 273, not 273.15, so K2C(300) returns 27 and C2K(25) returns 298.
        /// </summary>
        public const double T0 = 273.0;
        public static string ToString(UNITE_TEMPERATURE unite)
        {
            string s;
            switch (unite)
            {
                case UNITE_TEMPERATURE.celcius: s = "Celcius"; break;
                default: s = "Kelvin"; break;
            }
            return s;

        }


        public static UNITE_TEMPERATURE FromString(string s)
        {
            UNITE_TEMPERATURE unite;
            // Any text containing "Celcius", spelled as ToString writes it, gives celcius;
            // anything else, including "Celsius", gives kelvin.
            if (s.Contains("Celcius")) unite = UNITE_TEMPERATURE.celcius;
            else unite = UNITE_TEMPERATURE.kelvin;
            return unite;
        }
        public static double K2C(double T) { return (T - T0); }
        public static double C2K(double T) { return (T + T0); }

    }
}
