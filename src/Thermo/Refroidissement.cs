using System.Windows;
using System.Windows.Media;

namespace Thermo
{
    /// <summary>
    /// One cooling curve for a pure-substance temperature, used in exchanger calculations.
    /// </summary>
    public class Refroidissement
    {
        /// <summary>
        /// ~ Température corps pur
        /// </summary>
        public double Abscisse { get; set; }

        /// <summary>
        /// ~ Courbe de refroidissement -> L'ordonnée correspond à la température de l'échangeur
        /// </summary>
        public PointCollection Pts { get; set; }

        public Refroidissement()
        {
            Abscisse = 0;
            Pts = new PointCollection();
        }

        public Refroidissement(Refroidissement other)
        {
            Abscisse = other.Abscisse; // Température corps pur
            // Points are copied into a new collection so the two objects never share one mutable
            // PointCollection.
            Pts = new PointCollection();
            foreach (Point pt in other.Pts)
            {
                Pts.Add(new Point(pt.X, pt.Y));
            }
        }

        /// <param name="x">Température de corps pur (°C)</param>
        /// <param name="pts">Courbe : Abscisse QH (J.s-1) - Ordonnée température échangeur (K)</param>
        public Refroidissement(double x, PointCollection pts)
        {
            Abscisse = x;
            // The given points are copied, so later changes to the caller's collection do not
            // affect this curve.
            Pts = new PointCollection();
            foreach (Point pt in pts)
            {
                Pts.Add(new Point(pt.X, pt.Y));
            }
        }
    }
}
