// Stands in for the pan/zoom calculator of the chart utilities the graph views were built with
// (not available): written from its callers in GrapheView, Graphe1DView, Graphe2DView and CycleView.
using System;
using System.Windows;

namespace EvroZa
{
    /// <summary>Déplacement et zoom courants, transmis à la fin de chaque changement</summary>
    public class PanZoomArgs : EventArgs
    {
        public PanZoomArgs(Point pan, Point zoom)
        {
            Pan = pan;
            Zoom = zoom;
        }

        public Point Pan { get; private set; }
        public Point Zoom { get; private set; }
    }

    /// <summary>
    /// Déplacement (Pan) et zoom (Zoom) d'un graphe à la souris, dans la fenêtre Window en pixels
    /// (y vers le bas). Pan est une fraction du rectangle des données : le graphe montre la zone
    /// décalée de (-Pan.X, +Pan.Y), réduite de 1/Zoom autour de son centre. Le bouton gauche fait
    /// glisser le graphe avec la souris ; le bouton droit zoome (souris vers le haut) ou dézoome
    /// (vers le bas). Seuls les déplacements de la souris comptent.
    /// </summary>
    public class PanZoomCalculator
    {
        // facteur de zoom par pixel de déplacement vertical
        private const double ZOOM_PAR_PIXEL = 1.01;

        private Point pan;
        private Point zoom;
        private Point dernierPoint;

        public event EventHandler<PanZoomArgs> PanZoomChanged;

        public PanZoomCalculator(Rect window)
        {
            Window = window;
            pan = new Point(0, 0);
            zoom = new Point(1, 1);
        }

        public Rect Window { get; set; }
        public Point Pan { get { return pan; } }
        public Point Zoom { get { return zoom; } }
        public bool IsPanning { get; private set; }
        public bool IsZooming { get; private set; }

        public void StartPan(Point position)
        {
            IsPanning = true;
            dernierPoint = position;
        }

        public void StartZoom(Point position)
        {
            IsZooming = true;
            dernierPoint = position;
        }

        public void StopPanning()
        {
            IsPanning = false;
        }

        public void StopZooming()
        {
            IsZooming = false;
        }

        public void MouseMoved(Point position)
        {
            Vector d = position - dernierPoint;
            dernierPoint = position;
            if ((!IsPanning && !IsZooming) || Window.Width <= 0 || Window.Height <= 0)
                return;
            if (IsPanning)
            {
                // le point saisi suit la souris
                pan.X += d.X / (Window.Width * zoom.X);
                pan.Y += d.Y / (Window.Height * zoom.Y);
            }
            if (IsZooming)
            {
                double facteur = Math.Pow(ZOOM_PAR_PIXEL, -d.Y);
                zoom = new Point(zoom.X * facteur, zoom.Y * facteur);
            }
            OnPanZoomChanged();
        }

        /// <summary>Revient au graphe entier</summary>
        public void Reset()
        {
            pan = new Point(0, 0);
            zoom = new Point(1, 1);
            OnPanZoomChanged();
        }

        private void OnPanZoomChanged()
        {
            if (PanZoomChanged != null)
                PanZoomChanged(this, new PanZoomArgs(pan, zoom));
        }
    }
}
