/*
 * Builds synthetic spectra as text strings from lists of band triplets. Each public method passes
 * its triplets to the private formatter of its class. That formatter walks a fixed grid of
 * wavenumbers or wavelengths and evaluates the band sum from BandesSpectre at each point. IR bands
 * are Lorentz profiles turned into transmittance, and UV-visible bands are Gauss profiles summed
 * as absorbance. Every number goes through BandesSpectre.F, so the strings are the same whatever
 * the machine's culture. Nothing is cached, so each call recomputes the whole string.
 */
using System;
using System.Globalization;
using System.Text;

namespace Spectrosopie
{
    /// <summary>
    /// Spectres intégrés, reconstruits à partir des bandes relevées sur des spectres réels
    /// (position, absorbance au maximum, demi-largeur à mi-hauteur). IR : bandes de Lorentz en
    /// absorbance, rendues en transmittance ; UV-visible : bandes de Gauss en absorbance.
    /// </summary>
    internal static class BandesSpectre
    {
        /// <summary>
        /// Transmittance (0 à 1) au nombre d'onde sigma ; b : triplets (sigma0, A, demi-largeur).
        /// </summary>
        internal static double TransmittanceIR(double sigma, double[] b)
        {
            double a = 0;
            // The loop reads b three values at a time and stops before an incomplete last group,
            // so one or two extra values are ignored. An empty array leaves a at 0, which gives a
            // transmittance of 1.
            for (int i = 0; i + 2 < b.Length; i += 3)
            {
                // x is the distance to the band centre measured in half-widths. At the centre x is
                // 0 and the band adds its full A. One half-width away x is 1 and it adds A/2,
                // which is what makes the third value the half-width at half height.
                double x = (sigma - b[i]) / b[i + 2];
                a += b[i + 1] / (1 + x * x);
            }
            // The summed absorbance becomes transmittance as 10^-a. For example, a total of 1
            // gives 0.1 and a total of 2 gives 0.01, so overlapping bands deepen each other
            // multiplicatively.
            return Math.Pow(10, -a);
        }

        /// <summary>
        /// Absorbance à la longueur d'onde l (nm) ; b : triplets (lambda0, A, écart-type).
        /// </summary>
        internal static double AbsorbanceUV(double l, double[] b)
        {
            double a = 0;
            for (int i = 0; i + 2 < b.Length; i += 3)
            {
                // Here the third value is a standard deviation, not a half-width. One deviation
                // from the centre, the band is down to exp(-0.5) ≈ 0.607 of its height.
                double x = (l - b[i]) / b[i + 2];
                a += b[i + 1] * Math.Exp(-x * x / 2);
            }
            // The absorbance is returned as the plain sum, with no upper cap. An empty array gives
            // 0.
            return a;
        }

        /// <summary>
        /// Writes at most four decimals, with a dot separator and no trailing zeros. For example,
        /// 12.3456789 gives "12.3457" and 4000 gives "4000". A transmittance below 0.00005 is
        /// written as "0".
        /// </summary>
        internal static string F(double v)
        {
            return v.ToString("0.####", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Spectres IR numérisés (format XY : "x#y#x#y…", transmittance en %, de 4000 à 500 cm-1).
    /// </summary>
    public static class SpectresIRNumerises
    {
        /// <summary>
        /// Each output pair is wavenumber then transmittance in percent, so a value of 0.1 is
        /// written as 10.
        /// </summary>
        private static string xy(params double[] b)
        {
            StringBuilder sb = new StringBuilder();
            // The loop goes from 4000 down to 500 inclusive in steps of 4, which makes 876 pairs.
            // The steps are whole numbers, so repeated subtraction hits 500 exactly.
            for (double s = 4000; s >= 500; s -= 4)
            {
                // The '#' goes only between pairs, because F never returns an empty string and sb
                // is therefore non-empty after the first pair.
                if (sb.Length > 0) sb.Append('#');
                sb.Append(BandesSpectre.F(s)).Append('#').Append(BandesSpectre.F(100 * BandesSpectre.TransmittanceIR(s, b)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The order of the triplets does not matter, since the band contributions are summed. Near
        /// 2960 the first band gives 1.2, and the 2930 band, three half-widths away, adds 1.0/10 =
        /// 0.1.
        /// </summary>
        public static string pentane() { return xy(2960, 1.2, 10, 2930, 1.0, 10, 2875, 0.7, 10, 2860, 0.6, 10, 1467, 0.5, 8, 1380, 0.3, 6, 730, 0.15, 8); }
        public static string ethylvinylether() { return xy(3120, 0.15, 10, 2980, 0.8, 12, 2930, 0.5, 10, 2880, 0.4, 10, 1640, 0.6, 8, 1610, 0.9, 8, 1320, 0.5, 8, 1200, 1.0, 15, 1080, 0.5, 10, 960, 0.6, 8, 815, 0.7, 8); }
        public static string isoprene() { return xy(3090, 0.5, 8, 2980, 0.6, 10, 2950, 0.4, 10, 1600, 0.8, 8, 1380, 0.3, 6, 990, 0.8, 6, 895, 1.2, 6); }
        public static string limonene() { return xy(3080, 0.2, 8, 2965, 0.8, 10, 2920, 1.0, 10, 2835, 0.5, 8, 1645, 0.4, 6, 1440, 0.6, 8, 1375, 0.3, 6, 885, 1.0, 6, 800, 0.3, 6); }
        public static string hex1yne() { return xy(3310, 1.0, 12, 2960, 0.9, 10, 2935, 0.8, 10, 2875, 0.5, 10, 2120, 0.3, 6, 1465, 0.4, 8, 630, 1.0, 15); }
        public static string cyclohexane() { return xy(2925, 1.5, 10, 2852, 1.2, 8, 1450, 0.7, 6, 1260, 0.1, 6, 903, 0.3, 5, 863, 0.2, 5); }
        public static string cyclohexene() { return xy(3025, 0.6, 8, 2930, 1.2, 10, 2860, 0.9, 10, 2840, 0.7, 8, 1650, 0.2, 6, 1440, 0.5, 8, 1140, 0.2, 6, 720, 0.8, 10); }
        public static string cyclohexylamine() { return xy(3360, 0.3, 25, 3280, 0.25, 25, 2925, 1.2, 10, 2850, 0.9, 10, 1600, 0.3, 15, 1450, 0.5, 8, 1080, 0.2, 10, 890, 0.3, 15, 780, 0.4, 20); }
        public static string cyclohexenone() { return xy(3040, 0.2, 8, 2945, 0.6, 10, 2870, 0.3, 8, 1680, 1.5, 10, 1620, 0.4, 6, 1390, 0.4, 8, 1250, 0.5, 8, 1120, 0.3, 8, 750, 0.4, 8); }
        public static string benzene() { return xy(3090, 0.4, 6, 3035, 0.6, 6, 1960, 0.1, 6, 1815, 0.1, 6, 1478, 0.8, 5, 1035, 0.5, 4, 673, 1.5, 6); }
        public static string anisole() { return xy(3060, 0.3, 8, 3000, 0.3, 8, 2955, 0.4, 8, 2835, 0.4, 6, 1600, 0.9, 6, 1497, 1.0, 6, 1248, 1.5, 10, 1040, 0.9, 8, 755, 1.0, 6, 690, 0.8, 6); }
        /// <summary>
        /// The first triplet has a half-width of 80, much wider than the others. Its Lorentz tail
        /// still adds 0.4/2 = 0.2 at 2920 and 3080.
        /// </summary>
        public static string aspirine() { return xy(3000, 0.4, 80, 1755, 1.2, 8, 1690, 1.3, 10, 1605, 0.6, 6, 1305, 0.7, 8, 1190, 1.0, 8, 915, 0.4, 8, 755, 0.7, 6); }
        public static string vanilline() { return xy(3180, 0.6, 60, 2860, 0.2, 10, 2740, 0.1, 8, 1665, 1.3, 10, 1590, 0.9, 6, 1510, 0.8, 6, 1270, 1.0, 8, 1155, 0.9, 8, 1030, 0.6, 6, 730, 0.4, 8); }
        public static string styrene() { return xy(3085, 0.4, 8, 3060, 0.4, 8, 3025, 0.5, 8, 1630, 0.5, 6, 1600, 0.4, 6, 1495, 0.6, 6, 1450, 0.5, 6, 990, 0.8, 6, 910, 1.0, 6, 775, 0.9, 6, 695, 1.2, 6); }
        public static string chloro2propane() { return xy(2980, 1.0, 10, 2930, 0.5, 10, 2870, 0.3, 8, 1465, 0.5, 8, 1385, 0.5, 6, 1370, 0.4, 6, 1255, 0.6, 6, 1160, 0.5, 6, 610, 0.8, 8); }
        /// <summary>
        /// A half-width of 100 spreads this band over hundreds of cm-1. At 3130 and 3530 it still
        /// adds 0.6, and at 2830 it adds 1.2/26 ≈ 0.046.
        /// </summary>
        public static string propan1ol() { return xy(3330, 1.2, 100, 2960, 1.0, 12, 2935, 0.8, 10, 2875, 0.7, 10, 1460, 0.4, 8, 1380, 0.2, 6, 1060, 1.0, 12, 970, 0.5, 8); }
        public static string propan2ol() { return xy(3340, 1.2, 100, 2970, 1.1, 12, 2930, 0.5, 10, 1380, 0.5, 8, 1160, 0.6, 8, 1130, 0.7, 8, 950, 0.6, 8, 815, 0.3, 8); }
        public static string butan2ol() { return xy(3340, 1.2, 100, 2965, 1.1, 12, 2930, 0.7, 10, 2880, 0.6, 10, 1460, 0.5, 8, 1375, 0.4, 6, 1110, 0.6, 10, 990, 0.6, 8); }
        public static string cyclobutanol() { return xy(3330, 1.2, 100, 2980, 0.8, 10, 2945, 0.8, 10, 1245, 0.4, 8, 1100, 0.5, 8, 1050, 0.6, 8, 930, 0.4, 8); }
        public static string but3en1ol() { return xy(3340, 1.1, 100, 3080, 0.4, 8, 2940, 0.7, 10, 2880, 0.5, 10, 1640, 0.4, 6, 1050, 1.0, 10, 995, 0.6, 6, 915, 0.9, 6); }
        public static string ethoxyethane() { return xy(2980, 1.2, 10, 2935, 0.7, 10, 2870, 0.7, 8, 1445, 0.3, 8, 1380, 0.5, 6, 1125, 1.5, 15, 845, 0.2, 6); }
        public static string propanone() { return xy(3005, 0.2, 8, 2965, 0.3, 8, 1715, 1.6, 10, 1420, 0.6, 8, 1365, 0.9, 8, 1220, 1.0, 10, 1095, 0.2, 6, 530, 0.3, 6); }
        public static string butanal() { return xy(2965, 0.9, 10, 2880, 0.6, 10, 2820, 0.3, 8, 2720, 0.35, 8, 1728, 1.6, 10, 1460, 0.5, 8, 1390, 0.3, 6); }
        public static string butan2one() { return xy(2980, 0.6, 10, 2940, 0.4, 10, 1715, 1.6, 10, 1460, 0.4, 8, 1365, 0.6, 8, 1170, 0.7, 10, 950, 0.3, 6, 760, 0.2, 6); }
        public static string but2enal() { return xy(3040, 0.2, 8, 2940, 0.4, 10, 2820, 0.3, 8, 2730, 0.3, 8, 1690, 1.6, 10, 1640, 0.9, 8, 1380, 0.4, 6, 1150, 0.6, 8, 970, 0.9, 6); }
        public static string methyl4penten2one() { return xy(2975, 0.5, 10, 2915, 0.4, 10, 1690, 1.4, 10, 1620, 1.2, 8, 1445, 0.5, 8, 1380, 0.6, 6, 1360, 0.5, 6, 1220, 0.7, 8, 1165, 0.6, 8); }
        public static string h4ydroxy4methylpentan2one() { return xy(3450, 1.0, 90, 2975, 1.0, 10, 2935, 0.5, 10, 1710, 1.5, 10, 1365, 0.8, 8, 1170, 0.8, 10, 950, 0.4, 8); }
        /// <summary>
        /// With a half-width of 200, the first band adds 0.5 at 2800 and 3200. Near 2000 it still
        /// adds 1/26 ≈ 0.038, which lowers the baseline across much of the grid.
        /// </summary>
        public static string acideAcetique() { return xy(3000, 1.0, 200, 1712, 1.6, 15, 1410, 0.7, 10, 1295, 1.0, 12, 940, 0.6, 25, 620, 0.5, 10); }
        public static string acetatedethyle() { return xy(2985, 0.7, 10, 2940, 0.3, 8, 1742, 1.6, 10, 1445, 0.3, 6, 1373, 0.8, 6, 1240, 1.5, 15, 1047, 0.9, 10, 938, 0.3, 6, 848, 0.2, 6); }
        public static string methanoatedethyle() { return xy(2985, 0.5, 10, 2940, 0.3, 8, 1725, 1.6, 10, 1385, 0.4, 6, 1185, 1.5, 15, 1020, 0.4, 8, 850, 0.3, 6); }
        public static string acetoAcetateEthyle() { return xy(2985, 0.6, 10, 1745, 1.4, 10, 1720, 1.5, 10, 1650, 0.3, 8, 1630, 0.2, 8, 1365, 0.7, 8, 1315, 0.7, 8, 1240, 1.0, 12, 1150, 0.9, 10, 1035, 0.7, 8); }
        public static string acetatedevinyle() { return xy(3100, 0.2, 8, 1765, 1.6, 10, 1650, 0.9, 8, 1370, 0.8, 6, 1220, 1.5, 15, 1140, 0.9, 8, 955, 0.8, 8, 875, 0.6, 8); }
        public static string acrylatedemethyle() { return xy(3040, 0.2, 8, 2955, 0.4, 8, 1730, 1.6, 10, 1637, 0.7, 6, 1620, 0.5, 6, 1440, 0.7, 6, 1410, 0.6, 6, 1280, 1.0, 10, 1200, 1.1, 10, 985, 0.6, 6, 810, 0.6, 6); }
        public static string anhydrideacetique() { return xy(3000, 0.2, 8, 1825, 1.4, 8, 1755, 1.5, 10, 1370, 0.8, 8, 1225, 0.7, 10, 1125, 1.2, 12, 1000, 0.8, 10); }
        public static string dmf() { return xy(2930, 0.5, 10, 2860, 0.4, 10, 1675, 1.6, 15, 1500, 0.5, 8, 1440, 0.5, 8, 1390, 0.7, 8, 1255, 0.6, 8, 1095, 0.7, 8, 660, 0.5, 8); }
        public static string acidemalonique() { return xy(3000, 0.9, 180, 1735, 1.2, 12, 1700, 1.4, 12, 1430, 0.6, 10, 1310, 0.7, 10, 1220, 0.8, 10, 920, 0.4, 20); }
        public static string isopropylamine() { return xy(3360, 0.3, 25, 3280, 0.25, 25, 2960, 1.0, 10, 2870, 0.6, 10, 1600, 0.3, 15, 1460, 0.4, 8, 1375, 0.4, 6, 1170, 0.3, 8, 840, 0.6, 20); }
        public static string butylamine() { return xy(3370, 0.3, 25, 3290, 0.25, 25, 2960, 1.0, 10, 2930, 0.9, 10, 2860, 0.7, 10, 1605, 0.3, 15, 1465, 0.5, 8, 1070, 0.3, 8, 800, 0.6, 25); }
        public static string triethylamine() { return xy(2970, 1.2, 10, 2935, 0.7, 10, 2800, 0.7, 10, 1460, 0.5, 8, 1380, 0.6, 6, 1205, 0.6, 8, 1070, 0.6, 8, 735, 0.3, 8); }
        public static string isopentylamine() { return xy(3370, 0.3, 25, 3290, 0.25, 25, 2955, 1.1, 10, 2870, 0.7, 10, 1605, 0.3, 15, 1465, 0.5, 8, 1385, 0.3, 6, 1365, 0.3, 6, 1075, 0.3, 8, 790, 0.5, 25); }
        public static string Nmethylisobutylamine() { return xy(3300, 0.15, 25, 2955, 1.1, 10, 2870, 0.6, 10, 2790, 0.6, 10, 1470, 0.5, 8, 1385, 0.3, 6, 1365, 0.3, 6, 1120, 0.5, 8, 730, 0.4, 20); }
        public static string alanine() { return xy(3080, 1.0, 150, 2600, 0.3, 40, 2100, 0.2, 40, 1595, 1.2, 15, 1520, 0.8, 10, 1410, 0.8, 10, 1360, 0.6, 8, 1305, 0.4, 8, 1115, 0.3, 8, 850, 0.3, 8, 650, 0.4, 10); }
        public static string glucose() { return xy(3300, 1.2, 150, 2940, 0.4, 15, 1460, 0.3, 10, 1340, 0.4, 12, 1150, 0.6, 10, 1110, 0.7, 10, 1050, 1.2, 15, 1025, 1.0, 10, 915, 0.4, 8, 840, 0.4, 8, 775, 0.3, 8); }
    }

    /// <summary>
    /// Spectres IR au format de Parse : "inverse#absorbance#delta#min#max#multY$y#y#…" (ici
    /// transmittance de 0 à 1, de 4000 à 500 cm-1 par pas de 4).
    /// </summary>
    public static partial class SpectresIRNumerisesJDX
    {
        /// <summary>
        /// Unlike the XY formatter, this one writes only the y values, as fractions from 0 to 1
        /// rather than percent. The positions follow from the header.
        /// </summary>
        private static string jdx(params double[] b)
        {
            // The header fields follow the format in the class summary. The -4 step and the 4000
            // and 500 bounds match the loop below, so the reader can rebuild the x axis for all
            // 876 values.
            StringBuilder sb = new StringBuilder("0#0#-4#4000#500#1$");
            for (double s = 4000; s >= 500; s -= 4)
                sb.Append(BandesSpectre.F(BandesSpectre.TransmittanceIR(s, b))).Append('#');
            return sb.ToString();
        }

        /// <summary>
        /// Each triplet list goes through the same 876-point grid as in SpectresIRNumerises, with
        /// the output written in the JDX-style layout.
        /// </summary>
        public static string hexane() { return jdx(2960, 1.2, 10, 2930, 1.1, 10, 2875, 0.7, 10, 2860, 0.7, 10, 1467, 0.5, 8, 1380, 0.3, 6, 725, 0.2, 8); }
        public static string but1ene_gaz() { return jdx(3095, 0.5, 6, 2975, 0.8, 6, 2940, 0.4, 6, 2890, 0.3, 6, 1645, 0.3, 4, 1460, 0.2, 5, 1420, 0.2, 5, 995, 0.5, 4, 912, 0.9, 4); }
        public static string but2ene_E_gaz() { return jdx(2980, 0.8, 6, 2940, 0.5, 6, 2890, 0.4, 6, 1450, 0.3, 5, 1380, 0.2, 5, 964, 1.0, 4); }
        public static string paracetamol() { return jdx(3325, 0.9, 25, 3160, 0.6, 60, 1655, 1.2, 10, 1610, 0.7, 6, 1565, 0.9, 8, 1505, 1.2, 8, 1440, 0.5, 6, 1370, 0.5, 6, 1260, 0.8, 8, 1225, 0.8, 8, 835, 0.6, 6); }
        public static string paracetamol_gaz() { return jdx(3660, 0.4, 6, 3450, 0.3, 6, 3050, 0.2, 8, 1715, 0.9, 6, 1610, 0.4, 5, 1515, 0.9, 5, 1235, 0.5, 6, 1175, 0.6, 6, 830, 0.3, 5); }
        public static string ethanol() { return jdx(3340, 1.3, 100, 2975, 1.1, 12, 2930, 0.6, 10, 2885, 0.5, 10, 1455, 0.3, 8, 1380, 0.3, 6, 1330, 0.3, 8, 1090, 0.8, 10, 1050, 1.3, 10, 880, 0.6, 8); }
        public static string ethanol_gaz() { return jdx(3675, 0.4, 6, 2990, 0.8, 6, 2950, 0.5, 6, 2900, 0.4, 6, 1395, 0.2, 5, 1240, 0.2, 6, 1065, 0.9, 6, 890, 0.2, 5); }
        public static string ethanal_gaz() { return jdx(3010, 0.2, 6, 2825, 0.4, 6, 2715, 0.4, 6, 1745, 1.2, 6, 1400, 0.4, 5, 1350, 0.3, 5, 1115, 0.3, 6); }
        public static string ethanaloxime_gaz() { return jdx(3640, 0.5, 6, 2990, 0.3, 6, 2930, 0.2, 6, 1665, 0.3, 5, 1420, 0.2, 5, 1360, 0.2, 5, 945, 0.9, 6); }
        public static string cyclohex3ene1carbaldéhyde_gaz() { return jdx(3040, 0.3, 6, 2940, 0.7, 6, 2850, 0.4, 6, 2815, 0.3, 6, 2705, 0.3, 6, 1745, 1.0, 6, 1650, 0.15, 5, 1440, 0.3, 5, 660, 0.3, 6); }
        public static string acetonitrile() { return jdx(3000, 0.3, 8, 2940, 0.4, 8, 2290, 0.3, 6, 2254, 0.9, 6, 1445, 0.4, 8, 1375, 0.6, 6, 1040, 0.4, 6, 920, 0.4, 6); }
        public static string ethanamide() { return jdx(3350, 1.0, 40, 3170, 0.9, 50, 1670, 1.4, 15, 1610, 0.8, 10, 1395, 0.9, 10, 1350, 0.5, 8, 1150, 0.4, 8, 1005, 0.3, 8); }
        public static string ethanamide_gaz() { return jdx(3560, 0.4, 6, 3440, 0.4, 6, 2990, 0.2, 6, 1735, 1.0, 6, 1585, 0.4, 6, 1370, 0.4, 6, 1320, 0.3, 6); }
    }

    /// <summary>
    /// Spectres UV-visible au format XY : "lambda;A;lambda;A…", de 250 à 800 nm par pas de 2.
    /// </summary>
    public static class SpectreUVNumerises
    {
        /// <summary>
        /// Each output pair is a wavelength in nm then an absorbance, separated by ';', which is
        /// also the separator between pairs.
        /// </summary>
        private static string xy(params double[] b)
        {
            StringBuilder sb = new StringBuilder();
            // The loop runs from 250 to 800 nm inclusive in steps of 2, which gives 276 pairs.
            for (double l = 250; l <= 800; l += 2)
            {
                if (sb.Length > 0) sb.Append(';');
                sb.Append(BandesSpectre.F(l)).Append(';').Append(BandesSpectre.F(BandesSpectre.AbsorbanceUV(l, b)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The band centred at 250 sits on the first grid point, so only its long-wavelength half
        /// appears in the output.
        /// </summary>
        public static string BleuMethylene() { return xy(664, 1.0, 20, 612, 0.45, 20, 292, 0.8, 15, 250, 0.35, 12); }
        public static string Carotene() { return xy(450, 1.0, 18, 478, 0.88, 14, 425, 0.75, 15, 275, 0.15, 20); }
        /// <summary>
        /// The triplets do not need to be in wavelength order. Here 430 comes before 410 and then
        /// 662, and the sum is the same.
        /// </summary>
        public static string ChlorophylleA() { return xy(430, 1.0, 12, 410, 0.7, 12, 662, 0.78, 9, 615, 0.12, 12, 578, 0.08, 12); }
        public static string ChlorophylleB() { return xy(453, 1.0, 12, 430, 0.55, 12, 642, 0.35, 9, 595, 0.07, 12); }
        public static string ChlorureDeCobalt() { return xy(510, 1.0, 30, 470, 0.5, 25); }
        public static string PhenolphtaleineBasique() { return xy(553, 1.0, 40, 374, 0.2, 25); }
        public static string VertMalachite() { return xy(617, 1.0, 30, 425, 0.18, 25, 317, 0.15, 20); }
    }

    /// <summary>
    /// Spectres UV-visible au format DELTA : absorbances "A;A;…" de nm en nm à partir du minimum
    /// que donne la base (400 à 650 nm, 400 à 700 pour I2, 350 à 700 pour NiSO4).
    /// </summary>
    public static class SpectreUVNumerisesChimGene
    {
        /// <summary>
        /// Only absorbances are written, one per nm from min to max inclusive, so the caller must
        /// know min to place them. For example, 400 to 650 gives 251 values.
        /// </summary>
        private static string delta(double min, double max, params double[] b)
        {
            StringBuilder sb = new StringBuilder();
            // The step of 1 is a whole number, so the loop reaches max exactly.
            for (double l = min; l <= max; l += 1)
            {
                if (sb.Length > 0) sb.Append(';');
                sb.Append(BandesSpectre.F(BandesSpectre.AbsorbanceUV(l, b)));
            }
            return sb.ToString();
        }

        public static string BBT_acide() { return delta(400, 650, 432, 1.0, 35); }
        /// <summary>
        /// The second band, centred at 400, is cut at the start of the window, so only its
        /// long-wavelength half is written.
        /// </summary>
        public static string BBT_basique() { return delta(400, 650, 616, 1.0, 35, 400, 0.1, 20); }
        public static string BBT_neutre() { return delta(400, 650, 432, 0.45, 35, 616, 0.5, 35); }
        /// <summary>
        /// The main band is centred at 353, below the 400 nm start, so only its falling tail shows
        /// here. Over the 301 values up to 700 it adds to the 460 band.
        /// </summary>
        public static string I2() { return delta(400, 700, 353, 1.6, 30, 460, 0.25, 50); }
        public static string KMnO4() { return delta(400, 650, 490, 0.35, 12, 507, 0.72, 12, 525, 1.0, 14, 545, 0.95, 12, 566, 0.5, 12); }
        /// <summary>
        /// The band centre of 810 lies above the 650 nm end. The 251 values only show the side
        /// rising toward it, from about 0.41 at 400 to about 0.86 at 650.
        /// </summary>
        public static string CuSO4() { return delta(400, 650, 810, 1.0, 120); }
        /// <summary>
        /// The band is centred at 320, below the window. At 400 it is two deviations away and adds
        /// 2.0·exp(-2) ≈ 0.27, and it fades further toward 650.
        /// </summary>
        public static string Cerium4() { return delta(400, 650, 320, 2.0, 40); }
        /// <summary>
        /// The window is wider here, 350 to 700, which gives 351 values. The 720 band is centred
        /// beyond the end, so only its rising side appears.
        /// </summary>
        public static string NiSO4() { return delta(350, 700, 395, 1.0, 25, 656, 0.35, 35, 720, 0.4, 35); }
    }
}
