/*
 * Builds a tangent aid in four steps from three control points: the tangency point, a direction
 * point and an offset point. add stores the direction point at step 1 and the offset point at step
 * 2. draw adds a line per step: first the line through the tangency point towards the direction
 * point, then the same line shifted by the offset, and finally the line halfway between the two.
 * modifier moves the points either all at once or by the index that hit reports.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Ink;

using System.Xml.Serialization;

namespace EvroZa
    {
    /// <summary>
    /// Définit une tangente à une courbe
    /// Nécessite trois points (le point de tangence et deux points de contrôle)
    /// </summary>
    public class Tangente : Construction
        {
        private PointControle ptControle2;
        private PointControle ptControle3;

        public Tangente(Point pt1) : base(pt1)
            {
            nbEtape = 4;
            }


        public void add(Point newPt)
            {
            // à l'étape 1, il s'agit de la définition du point de contrôle
            switch (Etape)
                {
                // Only steps 1 and 2 take a point; any other step leaves the construction
                // unchanged.
                case 1:
                    ptControle2 = new PointControle(newPt);
                    incrementeEtape();
                    break;
                case 2:
                    ptControle3 = new PointControle(newPt);
                    incrementeEtape();
                    break;

                }


            }
        /// <summary>
        /// Moves all three points in one call; both extra points must already exist.
        /// </summary>
        public void modifier(Point pt1, Point pt2, Point pt3)
            {
            base.modifier(pt1);
            ptControle2.modifier(pt2);
            ptControle3.modifier(pt3);
            }
        public void modifier(int indice, Point newPt)
            {
            switch (indice)
                {
                case 0:
                    base.modifier(newPt);
                    break;
                case 1:
                    ptControle2.modifier(newPt);
                    break;
                case 2:
                    ptControle3.modifier(newPt);
                    break;
                default:
                    return;
                }
            }
        public override void draw(DrawingContext dc, GrapheViewModel gC)
            {
            // on affiche ptControle bien sûr
            if (!Show) return;
            base.draw(dc, gC);
            Pen pen = new Pen(new SolidColorBrush(Colors.Black), 1);
            Point p = new Point(), p0, p2, p3, p30;
            Vector v = new Vector();
            if (Etape >= 1) ptControle.draw(dc, gC);
            if (Etape >= 2)
            // puis une droite entre pt1 et ptControle2
                {
                ptControle2.draw(dc, gC);
                // p is the reflection of the direction point through the tangency point, so this
                // line is centred on the tangency point: with (0, 0) and (1, 1), p is (-1, -1).
                p = new Point(2 * ptControle.Position.X - ptControle2.Position.X,
                    2 * ptControle.Position.Y - ptControle2.Position.Y);
                dc.DrawLine(pen, gC.GetPoint(AXE.Y, p), gC.GetPoint(AXE.Y, ptControle2.Position));
                }

            if (Etape >= 3)
                // puis la même droite translatée jusqu'à ptControle3
                {
                ptControle3.draw(dc, gC);
                // v is the offset from the tangency point to the third point; with the third point
                // at (0, 2), the shifted line runs from (-1, 1) to (1, 3).
                v = new Vector(ptControle3.Position.X - ptControle.Position.X,
                    ptControle3.Position.Y - ptControle.Position.Y);
                p0 = p + v;
                p2 = ptControle2.Position + v;
                dc.DrawLine(pen, gC.GetPoint(AXE.Y, p0), gC.GetPoint(AXE.Y, p2));
                }
            if (Etape >= 4)
            // on trace la droite à mi-chemin entre les deux précédentes
                {
                // Uses v set in the step-3 block, which always runs when the step is at least 4.
                // Half of (0, 2) puts the middle line from (-1, 0) to (1, 2).
                p3 = p + v/2;
                p30 = ptControle2.Position + v/2;
                dc.DrawLine(pen, gC.GetPoint(AXE.Y, p3), gC.GetPoint(AXE.Y, p30));
                }
            }
        public override void setControlePointVisibility(bool visible)
            {
            // Before completion the extra points may not exist, so nothing changes.
            if (ConstructionComplete)
                {
                base.setControlePointVisibility(visible);
                ptControle2.Visible = visible;
                ptControle2.Hilight = false;
                ptControle3.Visible = visible;
                ptControle3.Hilight = false;
                }
            }
        public bool hit(GrapheViewModel gC, Point ptEcran, out int indiceControle)
            {
            bool cd = false;
            indiceControle = 0;
            if (!ConstructionComplete) return false;
            if (ptControle.hit(gC, ptEcran))
                {
                cd = true;
                indiceControle = 0;
                }
            if (ptControle2.hit(gC, ptEcran))
                {
                cd = true;
                indiceControle = 1;
                }
            // The third point is checked last and wins when several points are under the cursor.
            if (ptControle3.hit(gC, ptEcran))
                {
                cd = true;
                indiceControle = 2;
                }

            return cd;

            }
        }
    }
