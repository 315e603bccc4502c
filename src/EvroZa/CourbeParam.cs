using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using JalteNex;

namespace EvroZa
{
    /// <summary>
    /// Une courbe du graphe : ses points (en valeurs), son libellé, sa couleur et son trait. La vue
    /// lui donne la transformée valeurs -> pixels (GeometryTransform) puis place GetUIElement() sur
    /// le calque des courbes.
    /// </summary>
    public class CourbeParam
    {
        public string Label { get; set; }
        public Color Color { get; set; }
        public bool Dashed { get; set; }
        /// <summary>Marges (en valeurs) ajoutées sous et au-dessus des points pour l'échelle automatique</summary>
        public double OffsetBas { get; set; }
        public double OffsetHaut { get; set; }
        public bool ShowInLegend { get; set; }
        /// <summary>Les points participent à la recherche du point le plus proche du curseur</summary>
        public bool HitTest { get; set; }
        public bool ATracer { get; set; }
        public PointCollection Points { get; private set; }
        public Transform GeometryTransform { get; set; }

        public CourbeParam()
        {
            Label = "";
            Color = Colors.Black;
            ShowInLegend = true;
            HitTest = true;
            ATracer = true;
            Points = new PointCollection();
        }

        /// <summary>Ajoute une copie des points donnés</summary>
        public void Add(IEnumerable<Point> pts)
        {
            foreach (Point p in pts)
                Points.Add(p);
        }

        public void AddPoint(Point p)
        {
            Points.Add(p);
        }

        public void AddPoint(double x, double y)
        {
            Points.Add(new Point(x, y));
        }

        public void RemovePoint(int indice)
        {
            if (indice >= 0 && indice < Points.Count)
                Points.RemoveAt(indice);
        }

        /// <summary>Ordonnée de la courbe en x (interpolation linéaire), 0 hors de la courbe</summary>
        public double Extrapole(double x)
        {
            return MathUtil.Extrapole(x, Points);
        }

        /// <summary>Trait de la courbe, en pixels par GeometryTransform</summary>
        public UIElement GetUIElement()
        {
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext ctx = geometry.Open())
            {
                if (Points.Count > 0)
                {
                    ctx.BeginFigure(Points[0], false, false);
                    for (int i = 1; i < Points.Count; i++)
                        ctx.LineTo(Points[i], true, false);
                }
            }
            geometry.Transform = GeometryTransform;

            Path path = new Path();
            path.Data = geometry;
            path.Stroke = new SolidColorBrush(Color);
            path.StrokeThickness = 1.5;
            if (Dashed)
                path.StrokeDashArray = new DoubleCollection { 4, 2 };
            return path;
        }
    }
}
