/*
 * Keeps an editable open curve as an ordered list of control points and draws a smooth spline
 * through them. The constructor seeds the list with the first point. While the pointer travels,
 * encours moves a separate preview point, add and CompleteConstruction append points, and
 * CompleteConstruction ends the construction. The string constructor rebuilds the same list from
 * the text that Compile writes. The point constructor, add, encours, both modifier overloads and
 * CompleteConstruction all apply the same optional pull of X onto the SnapsMinX or SnapsMaxX edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Ink;



using System.Xml.Serialization;
using JalteNex;

namespace EvroZa
    {
    public class Curve : Construction
        {
        /// <summary>
        /// Control points in drawing order; the spline follows this order, and the indices used by
        /// modifier, AjouterPoint, SupprimerPoint and hit refer to it.
        /// </summary>
        private List<PointControle> pts;
        /// <summary>
        /// Preview point moved by encours and drawn only until the construction is complete; it is
        /// never stored in pts.
        /// </summary>
        private PointControle lastPoint;

        public Curve(Point pt1, bool snaps, double min = 0, double max = 1)
            : base(pt1)
            {
            nbEtape = 2;
            Snaps = snaps;
            SnapsMinX = min;
            SnapsMaxX = max;
            if (Snaps)
                {
                // An X lying within GridX of an edge is pulled onto that edge; e.g. with min 0,
                // max 1 and a GridX of 0.05, X = 0.03 becomes 0 and X = 0.97 becomes 1, while X =
                // 0.5 is kept.
                if (pt1.X < SnapsMinX + GridX) { pt1.X = SnapsMinX; } else if (pt1.X > SnapsMaxX - GridX) { pt1.X = SnapsMaxX; }
                }

            pts = new List<PointControle>();
            lastPoint = new PointControle(pt1);
            pts.Add(new PointControle(pt1));
            }
        public Curve(string cpl)
            : base(new Point())
            {
            nbEtape = 2;
            // Tokens are the tag, the snap flag, the two snap bounds, then X/Y pairs, matching
            // what Compile writes.
            string[] toks = StringUtil.DecompileString(cpl, "#", true);
            Snaps = toks[1] == "1";
            SnapsMinX = double.Parse(toks[2]);
            SnapsMaxX = double.Parse(toks[3]);
            pts = new List<PointControle>();
            // Integer division drops an unpaired trailing token: 9 tokens give (9 - 4) / 2 = 2
            // points.
            for (int i=0;i<(toks.Count()-4)/2;i++)
                {
                pts.Add(new PointControle(new Point(double.Parse(toks[2*i+4]), double.Parse(toks[2*i+5]))));
                }
            complete();
            }
        public override string Compile()
            {
            // A curve with fewer than two points is saved as an empty string.
            if (pts.Count < 2) return "";
            string s = "CURVE#";
            s += Snaps ? "1#":"0#";
            s += SnapsMinX.ToString(); s += "#" ;
            s += SnapsMaxX.ToString();
            foreach (PointControle pt in pts)
                {
                s += "#";
                s += pt.Position.X.ToString();
                s += "#";
                s += pt.Position.Y.ToString();
                }
            return s;
            }

        public bool add(Point newPt)
            {
            bool cd = false;
            if (Snaps)
                {
                if (newPt.X < SnapsMinX + GridX) { newPt.X = SnapsMinX; } else if (newPt.X > SnapsMaxX - GridX) { newPt.X = SnapsMaxX; }
                }
            // Only a point differing from the base control point's position is appended; the
            // result tells the caller whether pts grew.
            if (newPt != ptControle.Position)
                {
                pts.Add(new PointControle(newPt));
                cd = true;
                }

            return cd;
            }

        public void encours(Point pt)
            {
            if (Snaps)
                {
                if (pt.X < SnapsMinX + GridX) { pt.X = SnapsMinX; } else if (pt.X > SnapsMaxX - GridX) { pt.X = SnapsMaxX; }
                }
            lastPoint.modifier(pt);
            }

        public override void modifier(Point pt)
            {
            if (Snaps)
                {
                if (pt.X < SnapsMinX + GridX) { pt.X = SnapsMinX; } else if (pt.X > SnapsMaxX - GridX) { pt.X = SnapsMaxX; }
                }
            // Moves the last stored point, so a drag before completion reshapes the end of the
            // curve.
            pts[pts.Count()-1].modifier(pt);
            }
        public void modifier(int indice, Point newPt)
            {
            if (Snaps)
                {
                if (newPt.X < SnapsMinX + GridX) { newPt.X = SnapsMinX; } else if (newPt.X > SnapsMaxX - GridX) { newPt.X = SnapsMaxX; }
                }

            // Indices outside the list are ignored.
            if (indice >= 0 && indice<pts.Count())
                {
                pts[indice].modifier(newPt);
                }
            }


        public void CompleteConstruction(Point pt)
            {
            if (Snaps)
                {
                if (pt.X < SnapsMinX + GridX) { pt.X = SnapsMinX; } else if (pt.X > SnapsMaxX - GridX) { pt.X = SnapsMaxX; }
                }
            pts.Add(new PointControle(pt));
            complete();
            }
        public void AjouterPoint(int indice)
            {
            if (pts.Count < 2) return;
            // Index 0 has no left neighbour, so it is treated as 1 and the new point lands between
            // the first two; indice must stay below the point count. E.g. with (0, 0) and (2, 4),
            // indice 1 inserts (1, 2) at position 1.
            if (indice == 0) indice = 1;
            PointControle p2 = new PointControle(new Point((pts[indice - 1].Position.X + pts[indice].Position.X) / 2.0, (pts[indice - 1].Position.Y + pts[indice].Position.Y) / 2.0));
            pts.Insert(indice, p2);
            }
        public void SupprimerPoint(int indice)
            {
            pts.RemoveAt(indice);
            }
        public override void draw(DrawingContext dc, GrapheViewModel gC)
            {
            if (!Show) return;
            base.draw(dc, gC);

            PointCollection points = new PointCollection();
            foreach (PointControle pc in pts)
                {
                // Each model position is mapped through gC.GetPoint for the Y axis before joining
                // the spline input.
                Point p1 = gC.GetPoint(AXE.Y, pc.Position);
                points.Add(new Point(p1.X, p1.Y));
                pc.draw(dc, gC);
                }
            if (!ConstructionComplete) lastPoint.draw(dc, gC);
            // The mapped points go to SplineHelper.CreateSpline and the resulting geometry is
            // stroked with a black pen of width 1, without fill.
            PathGeometry sp = SplineHelper.CreateSpline(points, 0.5, null, false, false, 0.25);
            dc.DrawGeometry(null, new Pen(Brushes.Black, 1), sp);
            }
        public override void setControlePointVisibility(bool visible)
            {

            foreach (PointControle po in pts)
                {
                po.Visible = visible;
                po.Hilight = false;
                }
            if (!ConstructionComplete)
                {
                lastPoint.Visible = visible;
                lastPoint.Hilight = false;
                }
            }
        public bool hit(GrapheViewModel gC, Point ptEcran, out int indiceControle)
            {
            bool cd = false;
            indiceControle = 0;
            // Points can only be picked once construction is complete; the loop keeps the last
            // hit, so overlapping points report the highest index.
            if (!ConstructionComplete) return false;
            int i = 0;
            foreach (PointControle pc in pts)
                {
                if (pc.hit(gC, ptEcran))
                    {
                    cd = true;
                    indiceControle = i;
                    }
                i++;
                }
           

            return cd;

            }

        }
    }
