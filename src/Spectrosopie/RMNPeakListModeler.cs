using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Spectrosopie
{
    /// <summary>
    /// Builds a continuous NMR curve from a peak list by summing one exponential line shape per
    /// peak, sampled every 0.01 ppm.
    /// </summary>
    public class RMNPeakListModeler
    {
        public RMNPeakListModeler()
        {
        }

        private double gauss(double delta, double intensite, double deltaRef)
        {
            // Peak of height intensite decaying as exp(-10·|Δδ|): at 0.1 ppm away it falls to
            // about 37 %.
            return intensite * Math.Exp(-10 * Math.Abs(deltaRef - delta));
        }

        private double lorentz(double delta, double intensite, double deltaRef, double deltappm)
        {
            return intensite / (1 + ((delta - deltaRef) / deltappm * ((delta - deltaRef) / (10 * deltappm))));
        }

        public PointCollection Process(string data) // parsing string centaines de fois donc convertion en POINTS
        {
            PointCollection valeurs = new PointCollection(); // liste de valeurs extraites de la DB SQlite
            PointCollection stick = new PointCollection(); // liste des "sticks"
            // The decimal point becomes a comma before double.Parse, so parsing relies on a
            // culture using a comma as decimal separator.
            data = data.Replace(".", ",");
            string[] chainesc = data.Split(new char[] { '#' }); // separateur # au lieu de ; car breaker de lignes pour sqlite
            double mini = 100;
            double maxi = -100;
            // Values alternate shift and intensity; an odd trailing value is dropped by the
            // integer division.
            for (int i = 0; i < chainesc.Count() / 2; i++)
            {
                double x = double.Parse(chainesc[2 * i]);
                valeurs.Add(new Point(x, double.Parse(chainesc[2 * i + 1])));
                if (x < mini) mini = x;
                if (x > maxi) maxi = x;
            }

            // determination des bornes min et max du spectre et construction des "sticks"
            const double marge = 1;
            // Widens the range by 1 ppm on each side so the tails of the outer peaks are drawn;
            // with no peaks the range stays from -99 to 99.
            mini -= marge; maxi += marge;

            // calcul des intensités aux points ]-marge,max+marge[
            double de = 0.01; // Pas de l'affichage 0.01 ppm
            // Walks downwards from maxi, matching the usual right-to-left ppm axis; accumulated
            // floating-point steps may stop just short of mini.
            for (double i = maxi; i >= mini; i -= de)
            {
                double inte = 0;
                foreach (Point p in valeurs)
                {
                    inte = inte + gauss(i, p.Y, p.X);
                }
                stick.Add(new Point(i, inte));
            }
            return stick;
        }
    }
}
