using System.Windows;
using System.Windows.Media;
using JalteNex;
namespace EvroZa
{
    /// <summary>
    /// Code pour tracer une règle graduée verticale
    /// </summary>
    public class Regle : Construction 
    {
        private PointControle ptControle2;
        private PointControle ptControle3;

        public double Echelle
        {
            get; set;
        }
        /// <summary>
        /// Création d'une règle à partir du point pt1 avec l'échelle ech
        /// </summary>
        public Regle(Point pt1, double ech) : base(pt1)
        {
            this.nbEtape = 3;
            Echelle = ech;
        }

        /// <summary>
        /// Ajout du second point de la règle
        /// La seule chose trackée est l'ordonnée de newPt, en gardant x1
        /// </summary>
        /// <param name="newPT"></param>
        public void add(Point newPt)
        {
            // The second point keeps the first point's X, so the ruler stays vertical.
            ptControle2 = new PointControle(new Point(ptControle.Position.X, newPt.Y));
            ptControle3 = new PointControle(new Point((ptControle.Position.X + ptControle2.Position.X) / 2, (ptControle.Position.Y + ptControle2.Position.Y) / 2));
            this.incrementeEtape();
        }

        /// <summary>
        /// Modification de la règle
        /// Pour indice=0, on déplace verticalement le premier point
        /// Pour Indice=1, on déplace verticalement le second point
        /// Pour indice=2, on déplace l'ensemble
        /// </summary>
        /// <param name="indice"></param>
        /// <param name="newPT"></param>
        public void modifier(int indice, Point newPt)
        {
            Vector v = new Vector();
            switch (indice)
            {
                case 0:
                    v = new Vector(0, newPt.Y - ptControle.Position.Y);
                    ptControle.translater(v);
                    ptControle3.translater(v / 2);
                    break;
                case 1:
                    v = new Vector(0, newPt.Y - ptControle2.Position.Y);
                    ptControle2.translater(v);
                    ptControle3.translater(v / 2);
                    break;
                case 2:
                    v = new Vector(newPt.X - ptControle3.Position.X, newPt.Y - ptControle3.Position.Y);
                    ptControle.translater(v);
                    ptControle2.translater(v);
                    ptControle3.translater(v);
                    break;
            }
        }
        /// <summary>
        /// Affichage de la règle
        /// </summary>
        /// <param name="dg"></param>
        /// <param name="gC"></param>
        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (!this.Show) return;
            base.draw(dc, gC);

            Pen pen = new Pen(new SolidColorBrush(Colors.Plum), 2);
            double width = 20;
            if (Etape >= 2)
            {
                Point p2 = gC.GetPoint(AXE.Y, ptControle2.Position);
                // The rectangle runs from the first point to a corner 20 pixels left of the second
                // point, so its width is fixed in screen pixels.
                Rect rect = new Rect(gC.GetPoint(AXE.Y, ptControle.Position), new Point(p2.X-width, p2.Y));
                SolidColorBrush colorBrush = new SolidColorBrush(Colors.PapayaWhip);
                colorBrush.Opacity = 0.5;
                dc.DrawRectangle(colorBrush, pen, rect);

                Point ptBasGauche = rect.BottomLeft;
                Point ptHautGauche = rect.TopLeft;

                // Ticks start 5 pixels above the bottom edge and climb by Echelle pixels, numbered
                // 0, 1, 2, and so on.
                Point pt = new Point(ptBasGauche.X, ptBasGauche.Y - 5);
                int cpt = 0;
                Size taille = Util.SizeOfString("0",new Typeface("Verdana"),10);
                // Echelle must be positive: zero or a negative value never gets past the top edge,
                // so this loop never ends.
                while (pt.Y > ptHautGauche.Y)
                {
                    dc.DrawLine(pen, pt, new Point(pt.X+5, pt.Y));
                    Util.PrintString(dc, new Point(pt.X + 7, pt.Y - taille.Height/2),
                        cpt.ToString(), new Typeface("Verdana"),10, Colors.Black, TextAlignment.Left, 0);
                    cpt++;
                    // Echelle is in screen pixels, e.g. 10 on a 55-pixel ruler gives ticks 0 to 5.
                    pt = new Point(pt.X, pt.Y - this.Echelle);
                }

                ptControle2.draw(dc, gC);
                ptControle3.draw(dc, gC);
            }
            if (Etape >= 1)
            {
                ptControle.draw(dc, gC);
            }
        }

        /// <summary>
        /// Verification de la construction en cours
        /// Vérifie que tous les points de contrôle existent si nécessaire
        /// </summary>
        /// <returns></returns>
        public override bool Verifie()
        {
            if (!base.Verifie()) return false;
            // Unlike DroiteVert, only the second point is checked; add always creates the third
            // point along with it.
            if (Etape >= 2 && ptControle2 == null) return false;
            return true;
        }

        /// <summary>
        /// Activation/Désactivation des centres de contrôle
        /// </summary>
        /// <param name="visible"></param>
        public override void setControlePointVisibility(bool visible)
        {
            if (this.ConstructionComplete)
            {
                base.setControlePointVisibility(visible);
                ptControle2.Visible = visible;
                ptControle2.Hilight = false;
                ptControle3.Visible = visible;
                ptControle3.Hilight = false;
            }
        }
        /// <summary>
        /// Test de capture d'un des points de contrôle
        /// 0,1 et 2 pour les 3 points
        /// </summary>
        /// <param name="gC"></param>
        /// <param name="ptEcran"></param>
        /// <param name="indiceControle"></param>
        /// <returns></returns>
        public bool hit(GrapheViewModel gC, Point ptEcran, out int indiceControle)
        {
            bool contenu = false;
            indiceControle = 0;
            if (!this.ConstructionComplete) return false;
            if (ptControle.hit(gC, ptEcran)) { contenu = true; indiceControle = 0; }
            // The last match wins, so the middle handle has priority when the handles overlap.
            if (ptControle2.hit(gC, ptEcran)) { contenu = true; indiceControle = 1; }
            if (ptControle3.hit(gC, ptEcran)) { contenu = true; indiceControle = 2; }
            return contenu;
        }
    }
}
