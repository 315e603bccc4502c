/*
 * Extends the two-point segment so it can also print its equation y = slope x + intercept along
 * the line. The slope and intercept come from the model coordinates, while the label's angle comes
 * from the slope in screen coordinates, so the text follows the line as drawn. execute switches
 * the label on or off. Compile appends that flag as a sixth field, which the string constructor
 * reads back after the base constructor has parsed the points.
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
    public class EquationDroite : Droite
        {
        public EquationDroite(Point pt1) : base(pt1)
            {
            Format = "0.000";
            nbEtape = 3;
            ShowEquation = true;
            Snaps = true;
            }
        public EquationDroite(string cpl)
            : base(cpl)
            {
            Format = "0.000";
            nbEtape = 3;
            cpl = cpl.Replace(".", ",");
            string[] toks = cpl.Split(new char[] { '#' });
            // Field 5 holds the label flag written by Compile; any value other than "1" hides the
            // label.
            ShowEquation = toks[5] == "1";
            complete();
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
                if (ShowEquation)
                    {
                    // on trace l'équation de la droite
                    // on vérifier que la droite n'est pas verticale
                    if (ptControle.Position.X != ptControle2.Position.X)
                        {
                        // E.g. ends (1, 3) and (3, 7) give a slope of 4 / 2 = 2 and an intercept
                        // of 3 - 2 * 1 = 1, shown as y = 2 x + 1 with the numbers as formatted by
                        // FormatUtil.Formate.
                        double pente = (ptControle2.Position.Y - ptControle.Position.Y) / (ptControle2.Position.X - ptControle.Position.X);
                        Point p1 = gC.GetPoint(AXE.Y, ptControle.Position);
                        Point p2 = gC.GetPoint(AXE.Y, ptControle2.Position);
                        double ps = (p2.Y - p1.Y) / (p2.X - p1.X); // pente sur le graph
                        double ordorg = ptControle.Position.Y - pente * ptControle.Position.X;
                        double teta = MathUtil.RadianToDegree(Math.Atan(ps));
                        string equation = "y = "+FormatUtil.Formate(pente,3) +" x " + (ordorg == 0 ? "" : ordorg > 0 ? " + "+FormatUtil.Formate(ordorg,3) : " - "+FormatUtil.Formate(Math.Abs(ordorg),3));
                        Size s = Util.SizeOfString(equation, new Typeface("Verdana"), 10);
                        // The label is centred on the screen midpoint of the segment, raised by
                        // 1.3 text heights and rotated by teta degrees.
                        Util.PrintString(dc, new Point((p1.X + p2.X) / 2.0, (p1.Y + p2.Y) / 2.0 - 1.3 * s.Height), equation, new Typeface("Verdana"), 10, Couleur, TextAlignment.Center, teta);
                        }
                    }
                }
            }
        public override void execute(MESSAGE_CONSTRUCTION msg, object param = null)
            {
            // Other messages are ignored.
            switch (msg)
                {
                case MESSAGE_CONSTRUCTION.clearEquationSurDroite:
                    ShowEquation = false;
                    break;
                case MESSAGE_CONSTRUCTION.afficherEquationSurDroite:
                    ShowEquation = true;
                    break;
                }
            }
        public override string Compile()
            {
            return "EQUATIONDROITE#" + ptControle.Position.X.ToString() + "#" + ptControle.Position.Y.ToString() + "#"
                + ptControle2.Position.X.ToString() + "#" + ptControle2.Position.Y.ToString() + "#"
                + (ShowEquation? "1":"0");
            }


        }
    }
