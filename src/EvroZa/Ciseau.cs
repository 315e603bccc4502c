/*
 * Models a two-point range marker on a graph: the first control point comes from the base
 * Construction, the second is set by add, and draw shades the band between their X values as a
 * translucent rectangle. It can be rebuilt from the text produced by Compile, whose fields are
 * tag, x1, y1, x2 and y2 separated by '#'. Hit testing and visibility changes act only once the
 * construction is complete.
 */
using JalteNex;
using System;
using System.Windows;
using System.Windows.Media;

namespace EvroZa
{
    public class Ciseau : Construction
    {
        /// <summary>
        /// Second control point; null until add succeeds or the string constructor sets it.
        /// </summary>
        protected PointControle ptControle2;

        public Ciseau(Point pt1) : base(pt1) { nbEtape = 3; }
        public Ciseau(String cpl) : base(new Point()) 
        { 
          cpl = cpl.Replace(".", ",");
          // tab[0] holds the tag written by Compile and is not read; tab[1] to tab[4] are the two
          // points' coordinates.
          String[] tab = cpl.Split('#');
          ptControle = new PointControle(new Point(Double.Parse(tab[1]), Double.Parse(tab[2])));
          Point pt2 = new Point(Double.Parse(tab[3]), Double.Parse(tab[4]));
          if (!add(pt2)) { ptControle2 = new PointControle(snaps(pt2)); incrementeEtape(); }
          // complete() runs even when add() refuses a second point equal to the first. In that
          // case ptControle2 is set directly.
          complete();
        }

        /// <summary>
        /// Packs the range into a Point: X is the first control point's X and Y is the second's X,
        /// in placement order, so X may exceed Y.
        /// </summary>
        public Point Domaine()
        {
          return new Point(ptControle.Position.X, ptControle2.Position.X);
        }

        /// <summary>
        /// Refuses a point exactly equal to the first control point, so a click cannot create a
        /// zero-size range; returns whether the second point was set.
        /// </summary>
        public Boolean add(Point newPt)
        {
          Boolean effectif = false;
          if (newPt != ptControle.Position)
          {
            ptControle2 = new PointControle(snaps(newPt));
            incrementeEtape();
            effectif = true;
          }
          return effectif;
        }

        public void modifier(int indice,Point newPt)
        {
            switch (indice)
            {
                case 0 : base.modifier(newPt); break;
                case 1: ptControle2.modifier(snaps(newPt)); break;
            }
        }

        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (!Show) return;
            base.draw(dc, gC);
            Pen penV = new Pen(new SolidColorBrush(Colors.Black), 1);
            if (Etape >= 1)
            { 
                ptControle.draw(dc, gC);
            }
            if ((Etape >= 2) && (ptControle2 != null))
            {
                ptControle2.draw(dc, gC);
                Point b = gC.GetVerticalBasOfValeur(ptControle.Position.X);
                Point h = gC.GetVerticalHautOfValeur(ptControle2.Position.X);
                var coul = Colors.LightSteelBlue;
                coul.A = 100;
                SolidColorBrush fill = new SolidColorBrush(coul);
                Rect rect = new Rect(b, h);
                dc.DrawRectangle(fill,penV, rect);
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

        public bool hit(GrapheViewModel gC, System.Windows.Point ptEcran,out int indiceControle)
        {
            Boolean res = false;
            indiceControle = 0;
            if (!ConstructionComplete) return false;
            if (ptControle.hit(gC, ptEcran))
            {
                res = true;
                indiceControle = 0;
            }
            // Checked after the first point, so when both points are under the cursor index 1
            // wins.
            if (ptControle2.hit(gC, ptEcran))
            {
                res = true;
                indiceControle = 1;
            }
            return res;
        }

        public override string Compile() 
        {
          return "CISEAU#" + ptControle.Position.X.ToString() + "#" + ptControle.Position.Y.ToString() +
            "#" + ptControle2.Position.X.ToString() + "#" + ptControle2.Position.Y.ToString();
        }

    }
}
