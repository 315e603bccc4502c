/*
 * Keeps a polyline as an ordered list of points joined by straight pieces, each optionally
 * labelled with the equation of its own line. Points are collected interactively: the first comes
 * from the constructor, encours moves a preview point, add and CompleteConstruction append, and
 * CompleteConstruction ends the build. Compile writes the points as a SEGMENTS record that the
 * string constructor reads back, and execute turns the labels on or off.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Effects;

using System.Xml.Serialization;

using JalteNex;

namespace EvroZa
{
    public class Segments : Construction
        {
        /// <summary>
        /// Points in drawing order; each consecutive pair is one piece, and editing indices refer
        /// to this list.
        /// </summary>
        private List<PointControle> pts;
        /// <summary>
        /// Preview point that follows the pointer during construction and is drawn only until
        /// completion.
        /// </summary>
        private PointControle lastPoint;

        public Segments(Point pt1) : base(pt1)
            {
            Format = "0.000";
            ShowEquation = true; nbEtape = 2;


            pts = new List<PointControle>();
            lastPoint = new PointControle(pt1);
            pts.Add(new PointControle(pt1));
            }

        public Segments(string cpl)
            : base(new Point())
            {
            Format = "0.000";
            ShowEquation = true; nbEtape = 2;
            cpl = cpl.Replace(".", ",");
            string[] toks = cpl.Split(new char[] { '#' });

            pts = new List<PointControle>();
            // Token 0 is the tag, then X/Y pairs; (count - 1) / 2 drops an unpaired trailing
            // token, so 6 tokens yield 2 points.
            for (int i = 0; i < (toks.Count() - 1) / 2; i++)
                {
                pts.Add(new PointControle(new Point(double.Parse(toks[2 * i + 1]), double.Parse(toks[2 * i + 2]))));
                }
            complete();
            }
        public override string Compile()
            {
            // With fewer than two points nothing is saved and an empty string is returned.
            if (pts.Count < 2) return "";
            string s = "SEGMENTS";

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

            // Appends only when the point differs from the base control point; the return value
            // reports whether it did.
            if (newPt != ptControle.Position)
                {
                pts.Add(new PointControle(newPt));
                cd = true;
                }

            return cd;
            }

        public void encours(Point pt)
            {
            lastPoint.modifier(pt);
            }

        public override void modifier(Point pt)
            {
            // Moves the last stored point, not the preview point.
            pts[pts.Count() - 1].modifier(pt);
            }
        public void modifier(int indice, Point newPt)
            {
            if (indice >= 0 && indice < pts.Count())
                {
                pts[indice].modifier(newPt);
                }
            }


        public void CompleteConstruction(Point pt)
            {

            pts.Add(new PointControle(pt));

            complete();
            }
        public void AjouterPoint(int indice)
            {
            if (pts.Count < 2) return;
            // Index 0 is raised to 1 so the new midpoint always has a left neighbour; indice must
            // be below the point count. E.g. points (0, 0), (4, 2) and indice 1 insert (2, 1)
            // between them.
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
            Pen pen = new Pen(new SolidColorBrush(Colors.Black), 1);

            PointCollection points = new PointCollection();
            int i = 0;
            foreach (PointControle pc in pts)
                {
                Point p1 = gC.GetPoint(AXE.Y, pc.Position);
                points.Add(new Point(p1.X, p1.Y));
                pc.draw(dc, gC);
                if (i > 0)
                    {
                    // points[i - 1] is the previous point already mapped to the screen, so each
                    // piece is drawn once from its left end.
                    dc.DrawLine(pen, points[i - 1], p1);
                    if (ShowEquation)
                        {
                        // on affiche une équation entre deux points
                        Point p1en = pts[i - 1].Position;
                        Point p2en = pc.Position;
                        // A vertical piece has no slope, so it gets no label.
                        if (p1en.X != p2en.X)
                            {
                            // Slope and intercept use model coordinates: (0, 1) to (2, 5) gives a
                            // slope of 2 and an intercept of 1. The screen slope ps only sets the
                            // label angle.
                            double pe = (p2en.Y - p1en.Y) / (p2en.X - p1en.X);
                            Point pq = gC.GetPoint(AXE.Y, p1en);
                            Point pr = gC.GetPoint(AXE.Y, p2en);
                            double ps = (pr.Y - pq.Y) / (pr.X - pq.X); // pente sur le graph
                            double ordorg = p1en.Y - pe * p1en.X;
                            double teta = MathUtil.RadianToDegree(Math.Atan(ps));
                            string equation = "y = " + FormatUtil.Formate(pe, 3) + " x " + (ordorg == 0 ? "" : ordorg > 0 ? " + " + FormatUtil.Formate(ordorg, 3) : " - " + FormatUtil.Formate(Math.Abs(ordorg), 3));
                            Size s = Util.SizeOfString(equation, new Typeface("Verdana"), 10);
                            // Each label is centred over its piece's screen midpoint, raised by
                            // 1.3 text heights.
                            Util.PrintString(dc, new Point((pq.X + pr.X) / 2.0, (pq.Y + pr.Y) / 2.0 - 1.3 * s.Height), equation, new Typeface("Verdana"), 10, Couleur, TextAlignment.Center, teta);
                            }
                        }

                    }

                i++;
                }
            if (!ConstructionComplete) lastPoint.draw(dc, gC);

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

            // Only a complete polyline can be picked; later matches overwrite earlier ones, so the
            // highest overlapping index is reported.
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
        public override void execute(MESSAGE_CONSTRUCTION msg, object param = null)
            {
            switch (msg)
                {
                case MESSAGE_CONSTRUCTION.clearEquationSurSegments:
                    ShowEquation = false;
                    break;
                case MESSAGE_CONSTRUCTION.afficherEquationSurSegments:
                    ShowEquation = true;
                    break;
                }
            }
        }
    }
