// Stands in for the closest-point picker of the chart utilities the graph views were built with
// (not available): written from its callers in GrapheView, Graphe1DView, Graphe2DView and CycleView.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Composants;

namespace EvroZa
{
    /// <summary>
    /// Cherche, parmi les points des courbes (en valeurs), le plus proche du curseur dans une boîte
    /// de hitBox pixels centrée sur lui. Locked dit si un point est trouvé ; ClosestPointChanged
    /// est levé quand le point ou cet état change.
    /// </summary>
    public class ClosestPointPicker
    {
        private Size hitBox;

        public event EventHandler<ClosestPointArgs> ClosestPointChanged;

        public ClosestPointPicker(Size hitBox)
        {
            this.hitBox = hitBox;
            Points = new List<Point>();
        }

        public List<Point> Points { get; private set; }
        public Point ClosestPoint { get; private set; }
        public bool Locked { get; private set; }

        /// <param name="mousePoint">position du curseur en pixels</param>
        /// <param name="pixelVersValeur">transformée pixels -> valeurs du graphe</param>
        public void MouseMoved(Point mousePoint, GeneralTransform pixelVersValeur)
        {
            GeneralTransform valeurVersPixel = pixelVersValeur == null ? null : pixelVersValeur.Inverse;
            bool locked = false;
            Point closest = new Point();
            if (valeurVersPixel != null)
            {
                double meilleur = double.MaxValue;
                foreach (Point p in Points)
                {
                    Point ecran = valeurVersPixel.Transform(p);
                    double dx = ecran.X - mousePoint.X;
                    double dy = ecran.Y - mousePoint.Y;
                    if (Math.Abs(dx) > hitBox.Width / 2 || Math.Abs(dy) > hitBox.Height / 2)
                        continue;
                    double d2 = dx * dx + dy * dy;
                    if (d2 < meilleur)
                    {
                        meilleur = d2;
                        closest = p;
                        locked = true;
                    }
                }
            }
            if (locked != Locked || closest != ClosestPoint)
            {
                Locked = locked;
                ClosestPoint = closest;
                if (ClosestPointChanged != null)
                    ClosestPointChanged(this, new ClosestPointArgs(locked, closest));
            }
        }
    }
}
