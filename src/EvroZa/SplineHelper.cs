using System;
using System.Windows;
using System.Windows.Media;

namespace EvroZa
{
    /// <summary>Courbe lisse (spline cardinale) passant par une suite de points</summary>
    public static class SplineHelper
    {
        /// <summary>
        /// Spline cardinale par les points : chaque arc de Pi à Pi+1 a pour tangentes
        /// tension * (Pi+1 - Pi-1) et tension * (Pi+2 - Pi) ; tensions donne, s'il est fourni, la
        /// tension de chaque point. L'arc est échantillonné tous les tolerance (unités des points).
        /// </summary>
        public static PathGeometry CreateSpline(PointCollection pts, double tension, DoubleCollection tensions,
            bool isClosed, bool isFilled, double tolerance)
        {
            PathGeometry geometry = new PathGeometry();
            int n = pts == null ? 0 : pts.Count;
            if (n < 1)
                return geometry;

            PolyLineSegment segment = new PolyLineSegment();
            int nbArcs = isClosed ? n : n - 1;
            for (int i = 0; i < nbArcs; i++)
            {
                Point p0 = pts[indice(i - 1, n, isClosed)];
                Point p1 = pts[i];
                Point p2 = pts[(i + 1) % n];
                Point p3 = pts[indice(i + 2, n, isClosed)];
                double t1 = tensionDe(tensions, i, tension);
                double t2 = tensionDe(tensions, (i + 1) % n, tension);
                arc(segment.Points, p0, p1, p2, p3, t1, t2, tolerance);
            }

            PathFigure figure = new PathFigure(pts[0], new[] { segment }, isClosed);
            figure.IsFilled = isFilled;
            geometry.Figures.Add(figure);
            return geometry;
        }

        // aux extrémités d'une courbe ouverte, le point voisin manquant est le point lui-même
        private static int indice(int i, int n, bool isClosed)
        {
            if (isClosed)
                return ((i % n) + n) % n;
            return Math.Max(0, Math.Min(n - 1, i));
        }

        private static double tensionDe(DoubleCollection tensions, int i, double tension)
        {
            return (tensions != null && i < tensions.Count) ? tensions[i] : tension;
        }

        private static void arc(PointCollection sortie, Point p0, Point p1, Point p2, Point p3, double t1, double t2, double tolerance)
        {
            // tangentes en p1 et p2 (forme de Hermite)
            Vector m1 = t1 * (p2 - p0);
            Vector m2 = t2 * (p3 - p1);
            double longueur = (p2 - p1).Length;
            int nb = tolerance > 0 ? Math.Max(1, (int)Math.Ceiling(longueur / tolerance)) : 1;
            for (int k = 1; k <= nb; k++)
            {
                double t = (double)k / nb;
                double t2c = t * t, t3c = t2c * t;
                double h00 = 2 * t3c - 3 * t2c + 1;
                double h10 = t3c - 2 * t2c + t;
                double h01 = -2 * t3c + 3 * t2c;
                double h11 = t3c - t2c;
                sortie.Add(new Point(
                    h00 * p1.X + h10 * m1.X + h01 * p2.X + h11 * m2.X,
                    h00 * p1.Y + h10 * m1.Y + h01 * p2.Y + h11 * m2.Y));
            }
        }
    }
}
