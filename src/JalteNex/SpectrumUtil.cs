/*
 * Converts visible wavelengths to colours, and maps infrared wavenumbers to a graph axis and back.
 * RGBFromLambda gives piecewise-linear RGB over 380–780 and black elsewhere. ColorFromSpectre
 * averages its attenuated, gamma-corrected components over a sampled spectrum.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Linq;

namespace JalteNex
{
    public static class SpectrumUtil
    {
        /// <summary>
        /// The returned Color uses the raw components; only the out values get the edge attenuation
        /// and gamma 0.8. For example, 600 nm gives red 1, green (645-600)/65 ≈ 0.69 and blue 0.
        /// </summary>
        public static Color RGBFromLambda(double lambda, out double red, out double green, out double blue)
        {
            double Gamma = 0.80;

            red = 0;
            green = 0;
            blue = 0;

            if ((lambda >= 380) && (lambda <= 440))
            {
                red = -(lambda - 440.0) / (440.0 - 380.0);
                green = 0.0;
                blue = 1.0;
            }
            else if ((lambda >= 440) && (lambda <= 490))
            {
                red = 0.0;
                green = (lambda - 440) / (490 - 440);
                blue = 1.0;
            }
            else if ((lambda >= 490) && (lambda <= 510))
            {
                red = 0.0;
                green = 1.0;
                blue = -(lambda - 510) / (510 - 490);
            }
            else if ((lambda >= 510) && (lambda <= 580))
            {
                red = (lambda - 510) / (580 - 510);
                green = 1.0;
                blue = 0.0;
            }
            else if ((lambda >= 580) && (lambda <= 645))
            {
                red = 1.0;
                green = -(lambda - 645) / (645 - 580);
                blue = 0.0;
            }
            else if ((lambda >= 645) && (lambda <= 780))
            {
                red = 1.0;
                green = 0.0;
                blue = 0.0;
            }

            Color couleur = Color.FromRgb((byte)(255 * red), (byte)(255 * green), (byte)(255 * blue));

            // intensity is lower at the edges of the visible spectrum.
            double coeffAtt = 1.0;
            // Attenuation falls linearly from 1 to 0.3 toward each end of the range: 740 gives 0.3
            // + 0.7·40/80 = 0.65.
            if (lambda >= 700)
                coeffAtt = 0.3 + 0.7 * (780 - lambda) / (780 - 700);
            else if (lambda <= 420)
                coeffAtt = 0.3 + 0.7 * (lambda - 380) / (420 - 380);

            red = Math.Pow(coeffAtt * red, Gamma);
            green = Math.Pow(coeffAtt * green, Gamma);
            blue = Math.Pow(coeffAtt * blue, Gamma);

            return couleur;
        }
        public static Color RGBFromLambda(double lambda)
        {
            double red, green, blue;
            return RGBFromLambda(lambda, out red, out green, out blue);
        }


        /// <summary>
        /// Each point's out components are weighted by 1 - Y and averaged over all points; a single
        /// point at 650 with Y = 0.25 gives red 0.75, which becomes byte 191. An empty spectrum
        /// returns white.
        /// </summary>
        public static Color ColorFromSpectre(PointCollection spectre)
        {
            if (spectre.Count == 0)
                return Colors.White;

            double red = 0;
            double green = 0;
            double blue = 0;
            foreach (Point pt in spectre)
            {
                double ca, cb, cc;
                RGBFromLambda(pt.X, out ca, out cb, out cc);
                red += ca * (1 - pt.Y);
                green += cb * (1 - pt.Y);
                blue += cc * (1 - pt.Y);
            }

            red = red / spectre.Count();
            green = green / spectre.Count();
            blue = blue / spectre.Count();

            return Color.FromRgb((byte)(255 * red), (byte)(255 * green), (byte)(255 * blue));
        }


        /// <summary>
        /// Two linear pieces meet at 2000, where both give 20: 4000 maps to 0 and 1000 to 40.
        /// GrapheIRToSigma inverts each piece, so 40 returns 1000.
        /// </summary>
        public static double SigmaToGrapheIR(double sigma)
        {
            if (sigma > 2000)
                return -0.01 * sigma + 40;
            else
                return -0.02 * sigma + 60;
        }
        public static double GrapheIRToSigma(double x)
        {
            if (x < 20)
                return 4000 - 100 * x;
            else
                return 3000 - 50 * x;
        }


    }
}
