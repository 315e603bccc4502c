/*
 * Represents a straight segment given by two control points, built in steps. The base point comes
 * from the constructor, add sets the second point after snapping and advances the step, and draw
 * shows whatever the current step allows. Compile writes both points as a DROITE record for the
 * string constructor.
 */
using System;

using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Ink;



using System.Xml.Serialization;

using JalteNex;

namespace EvroZa
    {
    public class Droite : Construction
        {
        /// <summary>
        /// Second end of the segment; null until add runs, which draw guards against.
        /// </summary>
        protected PointControle ptControle2;

        public Droite(Point pt1) : base(pt1)
            {
            nbEtape = 3;
            }
        public Droite(string cpl)
            : base(new Point())
            {
            // Dots are turned into commas before parsing, and fields are split on '#': tag, then
            // X1, Y1, X2, Y2.
            cpl = cpl.Replace(".", ",");
            string[] toks = cpl.Split(new char[] { '#' });
            ptControle = new PointControle(new Point(double.Parse(toks[1]), double.Parse(toks[2])));

            // Goes through add, so the second point is snapped and the step is incremented, as in
            // interactive use. If it equals the first point, add refuses it and ptControle2 is set
            // directly.
            Point pt2 = new Point(double.Parse(toks[3]), double.Parse(toks[4]));
            if (!add(pt2)) { ptControle2 = new PointControle(snaps(pt2)); incrementeEtape(); }
            complete();
            }
        public bool add(Point newPt)
            {
            bool cd = false;

            // A point equal to the first end is refused and the step stays put.
            if (newPt != ptControle.Position)
                {
                ptControle2 = new PointControle(snaps(newPt));
                incrementeEtape();
                cd = true;
                }
            return cd;
            }
        public void modifier(int indice, Point newPt)
            {
            // Index 0 moves the first end through the base class and 1 moves the snapped second
            // end; other indices are ignored. These match the indices returned by hit.
            switch (indice)
                {

                case 0:
                    base.modifier(newPt);
                    break;
                case 1:
                    ptControle2.modifier(snaps(newPt));
                    break;
                default:
                    return;
                }
            }
        public override void draw(DrawingContext dc, GrapheViewModel gC)
            {
            if (!Show) return;
            base.draw(dc, gC);
            Pen pen = new Pen(new SolidColorBrush(Colors.Black), 1);

            if (Etape >= 1) ptControle.draw(dc, gC);
            if (Etape >= 2 && ptControle2 != null)
                {
                ptControle2.draw(dc, gC);
                dc.DrawLine(pen, gC.GetPoint(AXE.Y, ptControle.Position), gC.GetPoint(AXE.Y, ptControle2.Position));
                }
            }
        public override void setControlePointVisibility(bool visible)
            {
            // Before completion nothing changes, since ptControle2 may still be null.
            if (ConstructionComplete)
                {
                base.setControlePointVisibility(visible);
                ptControle2.Visible = visible;
                ptControle2.Hilight = false;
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
            // Checked after the first end, so when both ends are under the cursor index 1 wins.
            if (ptControle2.hit(gC, ptEcran))
                {
                cd = true;
                indiceControle = 1;
                }

            return cd;

            }
        public override string Compile()
            {
            return "DROITE#"+ptControle.Position.X.ToString()+"#"+ptControle.Position.Y.ToString()+"#"
                +ptControle2.Position.X.ToString()+"#"+ptControle2.Position.Y.ToString();
            }
        }
    }
