/*
 * Draws a segment centred on its first control point, with the second point setting the direction,
 * and labels it with the line's equation. The far end is the reflection of the second point
 * through the first, so dragging the second point turns the line around the first point.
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
    public class Pente : Droite
        {
        private string Format;
        public Pente(Point pt1) : base(pt1)
            {
            Format = "0.00";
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
                // Reflection of the second point through the first: with (1, 1) and (2, 3) the
                // other end is (0, -1).
                Point pt = new Point(2*ptControle.Position.X-ptControle2.Position.X,2*ptControle.Position.Y-ptControle2.Position.Y);
                dc.DrawLine(pen, gC.GetPoint(AXE.Y, pt), gC.GetPoint(AXE.Y, ptControle2.Position));
                // A small circle of radius 2 marks the centre point on screen.
                dc.DrawEllipse(null, pen, gC.GetPoint(AXE.Y, ptControle.Position), 2, 2);
                // A vertical line has no slope, so it gets no label.
                if (ptControle.Position.X != ptControle2.Position.X)
                    {
                    double pente = (ptControle2.Position.Y - ptControle.Position.Y) / (ptControle2.Position.X - ptControle.Position.X);
                    Point p1 = gC.GetPoint(AXE.Y, ptControle.Position);
                    Point p2 = gC.GetPoint(AXE.Y, ptControle2.Position);
                    double ps = (p2.Y - p1.Y) / (p2.X - p1.X); // pente sur le graph
                    double ordorg = ptControle.Position.Y - pente * ptControle.Position.X;
                    double teta = MathUtil.RadianToDegree(Math.Atan(ps));
                    // Like the other equations, this one puts " x" after the slope.
                    string equation = "y = " + FormatUtil.Formate(pente, 3) + " x" + (ordorg == 0 ? "" : ordorg > 0 ? " + " + FormatUtil.Formate(ordorg, 3) : " - " + FormatUtil.Formate(Math.Abs(ordorg), 3));
                    Size s = Util.SizeOfString(equation, new Typeface("Verdana"), 10);
                    // Unlike the two-point equation label, this one sits above the first point
                    // rather than above the midpoint.
                    Util.PrintString(dc, new Point(p1.X, p1.Y - 1.3 * s.Height), equation, new Typeface("Verdana"), 10, Couleur, TextAlignment.Center, teta);
                    
                    }
                }
             }
        }
    }
