/*
 * Models a horizontal segment with three handles: two ends kept at the same Y and a middle handle.
 * add derives the second end and the middle from the first point. modifier either moves an end
 * along X while keeping the middle halfway, or moves the whole segment through the middle handle.
 * draw strokes the line, dashed when requested. Compile writes both ends and the two flags, and
 * the string constructor sets the flags before calling add, so anchoring is applied again on load.
 */
using System;

using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Ink;



using System.Xml.Serialization;

namespace EvroZa
    {
    /// <summary>
    /// La droite horizontale est un segment horizontal (donc plus facilite à déplacer)
    /// 
    /// </summary>

    public class DroiteHoriz : Construction
        {
        /// <summary>
        /// When set, an X closer than 0.01 to 0 or 1 is pulled to that value in add and modifier.
        /// </summary>
        private Boolean ancre;
        /// <summary>
        /// Selects a 2-on, 2-off dashed pen in draw.
        /// </summary>
        private Boolean pointille;
        private PointControle ptControle2;
        /// <summary>
        /// Middle handle, placed halfway between the ends by add and kept there by modifier.
        /// </summary>
        private PointControle ptControle3;
        public DroiteHoriz(Point pt1, Boolean dash, Boolean anchor = false)
            : base(pt1)
            {
            pointille = dash;
            ancre = anchor;
            nbEtape = 3;
            }

        public DroiteHoriz(string cpl)
            : base(new Point())
            {
            nbEtape = 3;
            cpl = cpl.Replace(".", ",");
            string[] toks = cpl.Split(new char[] { '#' });
            // The dash and anchor flags are "1" or "0"; lines saved without them load solid and
            // unanchored.
            pointille = toks.Length > 6 && toks[5] == "1";
            ancre = toks.Length > 6 && toks[6] == "1";
            ptControle = new PointControle(new Point(double.Parse(toks[1]), double.Parse(toks[2])));

            // The saved Y2 is not used: add takes Y from the first end.
            add(new Point(double.Parse(toks[3]), double.Parse(toks[4])));
            complete();
            }
        public override string Compile()
            {
            nbEtape = 3;
            string s = "DROITE_HORIZ#";
            s += ptControle.Position.X.ToString() + "#" + ptControle.Position.Y.ToString() + "#";
            s += ptControle2.Position.X.ToString() + "#" + ptControle2.Position.Y.ToString() + "#";
            s += (pointille ? "1" : "0") + "#" + (ancre ? "1" : "0");
            complete();
            return s;
            }
        public void add(Point newPt)
            {
            if (ancre)
                {
                if (newPt.X < 0.01) { newPt.X = 0; } else if (newPt.X > 0.99) { newPt.X = 1; }
                }
            // The second end keeps the first end's Y, so the segment is horizontal whatever Y the
            // pointer has. E.g. first end (0.2, 0.5) and newPt (0.8, 0.9) give a second end (0.8,
            // 0.5) and a middle (0.5, 0.5).
            ptControle2 = new PointControle(new Point(newPt.X, ptControle.Position.Y));
            ptControle3 = new PointControle(new Point((ptControle.Position.X + ptControle2.Position.X) / 2.0, (ptControle.Position.Y + ptControle2.Position.Y) / 2.0));
            incrementeEtape();
            }
        public void modifier(int indice, Point newPt)
            {
            if (ancre) { if (newPt.X < 0.01) { newPt.X = 0; } else if (newPt.X > 0.99) { newPt.X = 1; } }
            // Indices match hit: 0 first end, 1 second end, 2 middle.
            Vector v = new Vector();
            switch (indice)
                {
                case 0:
                    // Only the X change is applied to an end, and the middle moves by half of it
                    // to stay centred. With ends at X 0.2 and 0.8 and the middle at 0.5, dragging
                    // the first end to 0.4 gives v = 0.2 and a middle at 0.6.
                    v = new Vector(newPt.X - ptControle.Position.X, 0);
                    ptControle.translater(v);
                    ptControle3.translater(v / 2);
                    break;
                case 1:
                    v = new Vector(newPt.X - ptControle2.Position.X, 0);
                    ptControle2.translater(v);
                    ptControle3.translater(v / 2);
                    break;
                case 2:
                    // Dragging the middle translates all three handles by the full offset, Y
                    // included, so this is the only way to move the line vertically.
                    v = new Vector(newPt.X - ptControle3.Position.X, newPt.Y - ptControle3.Position.Y);
                    ptControle.translater(v);
                    ptControle2.translater(v);
                    ptControle3.translater(v);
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
            if (pointille)
                {
                DoubleCollection doubleCollection = new DoubleCollection();
                doubleCollection.Add(2);
                doubleCollection.Add(2);
                pen.DashStyle = new DashStyle(doubleCollection, 0);
                }
            if (Etape >= 1) ptControle.draw(dc, gC);
            if (Etape >= 2)
            // puis trais points de contrôle et droite
                {
                ptControle2.draw(dc, gC);
                ptControle3.draw(dc, gC);
                dc.DrawLine(pen, gC.GetPoint(AXE.Y, ptControle.Position), gC.GetPoint(AXE.Y, ptControle2.Position));
                }
            }

        public override Boolean Verifie()
            {
            if (!base.Verifie()) return false;
            if (Etape >= 2)
                {
                // From step 2 on, both derived handles must exist.
                if (ptControle2 == null) return false;
                if (ptControle3 == null) return false;
                }
            return true;
            }

        public override void setControlePointVisibility(bool visible)
            {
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
            // Checked last, so the middle handle wins over the ends when several are under the
            // cursor.
            if (ptControle3.hit(gC, ptEcran))
                {
                cd = true;
                indiceControle = 2;
                }
            return cd;

            }

        }
    }
