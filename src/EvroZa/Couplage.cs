/*
 * Measures the spacing between two positions on the X axis and labels it in Hz. The first point
 * comes from the base Construction, add sets the second, and Finalise moves the second to the
 * first point's height. draw drops a vertical from the first point and, from step 3, from the
 * second, then prints the X distance times frequence above them.
 */
using System;
using System.Windows;
using System.Windows.Media;
using JalteNex;
using GalaSoft.MvvmLight.Messaging;


namespace EvroZa
{
  public class Couplage : Construction
  {
    PointControle ptControle2;
    double frequence;

    public Couplage(Point pt1,double freq) : base(pt1) { nbEtape = 4; frequence = freq; }    
    public void add(Point newPt)
    {
      ptControle2 = new PointControle(newPt);
      incrementeEtape();
    }
    public void modifier(int indice,Point newPt)
    {
      switch (indice)
      {
        case 0: base.modifier(newPt); break;
        case 1: ptControle2.modifier(newPt); break;
      }
    }

    public override void Finalise()
    {
      // Keeps the second point's X but replaces its Y with the first point's, so both verticals
      // start at the same height.
      ptControle2 = new PointControle(new Point(ptControle2.Position.X, ptControle.Position.Y));
    }

    public override void draw(DrawingContext dc, GrapheViewModel gC)
    {
      if (!Show) return;
      base.draw(dc, gC);
      ptControle.draw(dc, gC);
      Pen penV = new Pen(new SolidColorBrush(Couleur), 1);
      // verticale sur ptControle 
      Point b = gC.GetVerticalBasOfValeur(ptControle.Position.X);
      dc.DrawLine(penV, gC.GetPoint(AXE.Y, ptControle.Position), b);
      if (this.Etape >= 3)
      {
        ptControle2.draw(dc, gC);
        Point b2 = gC.GetVerticalBasOfValeur(ptControle2.Position.X);
        dc.DrawLine(penV,
            new Point(gC.GetPoint(AXE.Y, ptControle2.Position).X, gC.GetPoint(AXE.Y, ptControle.Position).Y),
            b2);
        // Distance in axis units times frequence, rounded to one decimal: x 2.00 and 2.02 with
        // frequence 400 give 8 Hz.
        Double jAB = Math.Round(Math.Abs(ptControle.Position.X - ptControle2.Position.X) * frequence, 1);
        String cpl = jAB.ToString() + " Hz";
        Size useS = Util.SizeOfString(cpl, new Typeface("Verdana"), 10);
        // Centres the label horizontally between the two verticals and places it 4 units above the
        // first point.
        Util.PrintString(dc, new Point((b.X + b2.X) / 2.0 - useS.Width / 2.0, gC.GetPoint(AXE.Y, ptControle.Position).Y - useS.Height - 4),
            cpl, new Typeface("Verdana"), 10, Couleur, TextAlignment.Left, 0);
      }
    }

    public override void setControlePointVisibility(bool visible)
    {
      if (ConstructionComplete)
      {
        base.setControlePointVisibility(visible);
        ptControle2.Visible = visible;
        ptControle2.Hilight = false;
      }
    }

    public bool hit(GrapheViewModel gC, System.Windows.Point ptEcran, out int indiceControle)
    {
      Boolean res = false;
      indiceControle = 0;
      if (!ConstructionComplete) return false;
      if (ptControle.hit(gC, ptEcran))
      {
        res = true;
        indiceControle = 0;
      }
      // Tested after the first point, so index 1 wins when both overlap.
      if (ptControle2.hit(gC, ptEcran))
      {
        res = true;
        indiceControle = 1;
      }
      return res;
    }

  }
}
