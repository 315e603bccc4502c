// Stands in for the cursor-coordinate adorner of the chart utilities the graph views were built
// with (not available): written from its callers in GrapheView, Graphe1DView, Graphe2DView and CycleView.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Simulation;

namespace EvroZa
{
    /// <summary>
    /// Curseur en croix du graphe et coordonnées du point visé. L'élément décoré est le calque des
    /// outils, dans le repère des pixels des courbes (retourné, y vers le haut, comme le calque des
    /// courbes) ; la transformée est celle des courbes
    /// (valeurs -> pixels). Quand le point le plus proche d'une courbe est verrouillé (Locked), le
    /// curseur et la valeur se placent sur ce point (LockPoint, en valeurs).
    /// </summary>
    public class AdornerCursorCoordinateDrawer : Adorner
    {
        private MatrixTransform transform;
        private Point mousePoint;
        private Point lockPoint;
        private bool locked;

        public AdornerCursorCoordinateDrawer(UIElement adornedElement, MatrixTransform transform)
            : base(adornedElement)
        {
            this.transform = transform;
            IsHitTestVisible = false;
        }

        public TOOL Tool { get; set; }
        /// <summary>Axe Y affiché opposé (énergies de Hückel)</summary>
        public bool FlagHuckel { get; set; }
        /// <summary>Coupures de l'axe X d'un spectre RMN (quand Tag vaut true)</summary>
        public SupprimeListe SupprimeListe { get; set; }

        public Point MousePoint
        {
            get { return mousePoint; }
            set { mousePoint = value; InvalidateVisual(); }
        }

        public bool Locked
        {
            get { return locked; }
            set { locked = value; InvalidateVisual(); }
        }

        public Point LockPoint
        {
            get { return lockPoint; }
            set { lockPoint = value; InvalidateVisual(); }
        }

        /// <summary>Point visé, en valeurs du graphe</summary>
        public Point Value()
        {
            if (Locked)
                return lockPoint;
            GeneralTransform inverse = transform.Inverse;
            return inverse == null ? new Point() : inverse.Transform(mousePoint);
        }

        /// <summary>Nombre de décimales utiles en X et en Y : celles qui distinguent deux pixels voisins</summary>
        public Point GetNbDigits()
        {
            Matrix m = transform.Matrix;
            return new Point(decimales(m.M11), decimales(m.M22));
        }

        private static int decimales(double pixelsParUnite)
        {
            if (pixelsParUnite == 0 || double.IsNaN(pixelsParUnite) || double.IsInfinity(pixelsParUnite))
                return 0;
            return Math.Max(0, (int)Math.Ceiling(Math.Log10(Math.Abs(pixelsParUnite))));
        }

        protected override void OnRender(DrawingContext dc)
        {
            Size taille = AdornedElement.RenderSize;
            Point p = Locked ? transform.Transform(lockPoint) : mousePoint;
            Pen pen = new Pen(Locked ? Brushes.Red : Brushes.Black, 0.5);
            dc.DrawLine(pen, new Point(0, p.Y), new Point(taille.Width, p.Y));
            dc.DrawLine(pen, new Point(p.X, 0), new Point(p.X, taille.Height));
            if (Tool == TOOL.ZOOM)
                return;

            Point v = Value();
            Point digits = GetNbDigits();
            double x = v.X;
            // spectre RMN : abscisses enregistrées opposées, éventuellement coupées
            if (Tag is bool && (bool)Tag)
                x = -((SupprimeListe != null && SupprimeListe.Actif) ? SupprimeListe.Convert(v).X : v.X);
            double y = FlagHuckel ? -v.Y : v.Y;
            string texte = "(" + x.ToString("F" + (int)digits.X, CultureInfo.CurrentCulture) + " ; "
                + y.ToString("F" + (int)digits.Y, CultureInfo.CurrentCulture) + ")";
            FormattedText ft = new FormattedText(texte, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Verdana"), 10, Locked ? Brushes.Red : Brushes.Black);
            // sur un calque retourné (y vers le haut), le texte est redressé autour de son point
            bool retourne = AdornedElement.RenderTransform.Value.M22 < 0;
            Point origine = retourne ? new Point(p.X + 4, p.Y + 4 + ft.Height) : new Point(p.X + 4, p.Y - 4 - ft.Height);
            dc.PushTransform(new ScaleTransform(1, retourne ? -1 : 1, origine.X, origine.Y));
            dc.DrawRectangle(Brushes.White, null, new Rect(origine, new Size(ft.Width, ft.Height)));
            dc.DrawText(ft, origine);
            dc.Pop();
        }
    }
}
