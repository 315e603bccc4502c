using System.Windows;
using System.Windows.Media;
using JalteNex;

namespace EvroZa
{
    /// <summary>
    /// Création d'une ligne d'analyse thermique
    /// </summary>
    public class AnalyseThermique : Construction 
    {
        /// <summary>
        /// Création d'une ligne verticale à l'abscisse x
        /// </summary>
        public AnalyseThermique(Point pt) : base(pt)
        {
        }

        public AnalyseThermique(double x, double y)
            : base(new Point(x, y))
        {
        }
        /// <summary>
        /// Affichage de la ligne verticale
        /// </summary>
        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (!this.Show) return;
            base.draw(dc, gC);
            // Only the X of the control point matters; the line spans the whole plot height.
            ptControle.draw(dc, gC);

            Pen pen = new Pen(new SolidColorBrush(this.Couleur), 1);
            Point p1 = gC.GetVerticalHautOfValeur( ptControle.Position.X);
            Point p2 = gC.GetVerticalBasOfValeur(ptControle.Position.X);
            dc.DrawLine(pen, p1, p2);

        }
    }
}
