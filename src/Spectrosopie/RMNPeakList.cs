/*
 * Turns a list of NMR peaks into a continuous curve for drawing. Process parses '#'-separated
 * pairs of position and intensity. It then samples, every 0.001, the sum of one Lorentzian line
 * per peak across the peak range widened by one on each side. The other public methods return
 * sample molecules as tuples whose last item is a peak string that Process can read.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Spectrosopie
{
    public static class RMNPeakList
    {
        private static double gauss(double delta, double intensite, double deltaRef)
        {
            return intensite * Math.Exp(-10 * Math.Abs(deltaRef - delta));
        }

        /// <summary>
        /// Lorentzian shape: intensite / (1 + u²), with u = (delta − deltaRef) / deltappm. It
        /// equals intensite at the peak, half of it one deltappm away and a tenth at three
        /// deltappm. Example: intensite 2, offset 0.001 and width 0.001 give 2 / (1 + 1) = 1.
        /// </summary>
        private static double lorentz(double delta, double intensite, double deltaRef, double deltappm)
        {
            return intensite / (1 + ((delta - deltaRef) / deltappm * ((delta - deltaRef) / deltappm)));
        }

        public static PointCollection Process(string data) // parsing string centaines de fois donc convertion en POINTS
        {
            PointCollection valeurs = new PointCollection(); // liste de valeurs extraites de la DB SQlite
            PointCollection stick = new PointCollection(); // liste des "sticks"
            // Dots become commas before splitting, so the double.Parse calls below need a culture
            // whose decimal separator is a comma.
            data = data.Replace(".", ",");
            string[] chainesc = data.Split(new char[] { '#' }); // separateur # au lieu de ; car breaker de lignes pour sqlite
            double mini = 100;
            double maxi = -100;
            // Integer division reads the tokens two by two and drops an odd trailing token. An
            // empty string yields no pairs, which leaves mini above maxi, so the sweep below never
            // runs and an empty collection is returned.
            for (int i = 0; i < chainesc.Count() / 2; i++)
            {
                double x = double.Parse(chainesc[2 * i]);
                valeurs.Add(new Point(x, double.Parse(chainesc[2 * i + 1])));
                if (x < mini) mini = x;
                if (x > maxi) maxi = x;
            }

            // determination des bornes min et max du spectre et construction des "sticks"
            const double marge = 1;
            mini -= marge; maxi += marge;

            // calcul des intensités aux points ]-marge,max+marge[
            double de = 0.001; // Pas de l'affichage 0.001 ppm
            // Sweeps from high to low, so the points come out in decreasing x order. Example:
            // peaks from 2.2042 to 7.2146 give a sweep from 8.2146 down to about 1.2042. That is
            // roughly 7000 points, and each one sums every peak.
            for (double i = maxi; i >= mini; i -= de)
            {
                double inte = 0;
                foreach (Point p in valeurs)
                {
                    inte = inte + lorentz(i, p.Y, p.X, de);
                }
                stick.Add(new Point(i, inte));
            }
            return stick;
        }

        /// <summary>
        /// Each sample tuple holds a name, an identifier string, a number, a label and a peak
        /// string. The peak string is in the '#' pair format with dot decimals, ready to pass to
        /// Process.
        /// </summary>
        public static Tuple<string, string, double, string, string> ocresol()
        {
            return new Tuple<string, string, double, string, string>("2-méthylphénol (o-crésol)", "202-423-8", 500, "D2O", "7.2146#1.05#7.1999#1.16#7.1608#0.56#7.1453#1.17#7.1303#0.73#6.9209#0.83#6.9057#1.77#6.9017#1.68#6.8909#0.97#6.8854#1.30#2.2042#12.50");
        }

        public static Tuple<string, string, double, string, string> mcresol()
        {
            return new Tuple<string, string, double, string, string>("3-méthylphénol (m-crésol)", "108-39-4", 500, "D2O", "7.2155#0.89#7.1998#1.78#7.1842#1.06#6.8327#1.14#6.8177#1.08#6.7655#1.37#6.7267#0.82#6.7106#0.78#2.2844#12.50");
        }

        public static Tuple<string, string, double, string, string> cinnamaldehyde()
        {
            return new Tuple<string, string, double, string, string>("(2E)-3-phényl-2-propénal", "108-39-4", 500, "D2O", "9.5783#7.85#9.5623#8.21#8.4451#0.70#7.8067#9.14#7.7749#9.86#7.7378#11.21#7.7245#12.15#7.6218#10.73#7.6083#12.50#7.5452#3.65#7.5268#10.42#7.5118#8.70#7.4987#3.02#7.4597#3.92#7.4468#10.23#7.4315#11.10#7.4138#3.83#7.4012#6.55#7.3691#6.24#6.8597#4.90#6.8437#4.81#6.8280#4.40#6.8120#3.99#6.5305#8.31#6.4984#7.74");
        }

        public static Tuple<string, string, double, string, string> ibuprofen()
        {
            return new Tuple<string, string, double, string, string>("(S)-ibuprofen", "51146-56-6", 400, "D2O", "7.222#220#7.202#275#7.100#267#7.080#193#3.722#38#3.704#103#3.686#103#3.669#37#2.447#264#2.429#274#1.870#35#1.853#62#1.837#76#1.820#62#1.803#34#1.786#14#1.498#467#1.480#456#1.052#10#0.898#1000#0.881#958#0.740#11");
        }


    }
}
