/*
 * Draws a simulated multiplet for a signal at the control point's X, in one of two modes chosen at
 * construction. With forConstruction set, draw shows a splitting tree: a trunk, NbCouplage + 1
 * branches spaced by JAB, and under each branch NbSousCouplage + 1 sub-branches spaced by JAX.
 * Otherwise draw rebuilds the peak list on each call through prepareMultiplet and add, which merge
 * peaks landing at the same X, then draws them as vertical sticks labelled with NbH. Coupling
 * constants are divided by Frequence to get axis distances, the inverse of the Hz conversion in
 * Couplage; UpdateWith copies all these settings from an OutilMassifInfo.
 */
using JalteNex;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace EvroZa
{
  public class OutilMassif : Construction
  {
    public double JAB;
    public double JAX;
    public double Frequence;
    public int NbH { get; set; }  // Nombre d'Hydrogene responsable du signal
    public int NbCouplage { get; set; }
    public int NbSousCouplage { get; set; }
    double hauteur;
    bool forConstruction;

    public OutilMassif(bool flagConstruction, Point pt, double frequence, double h = 1.0)
      : base(pt)
    {
      nbEtape = 1;
      NbH = 1;
      NbCouplage = 0;
      NbSousCouplage = 0;
      // Halved peak height; draw multiplies it by each peak's intensity and by multEchelle.
      hauteur = h / 2;
      JAB = 8;
      JAX = 3;
      Frequence = frequence;
      forConstruction = flagConstruction;
      if (forConstruction)
      {
        setControlePointVisibility(false);
      }
    }

    /// <summary>
    /// Parallel lists of peak positions and summed intensities, refilled by each non-tree draw.
    /// </summary>
    List<Double> surX;
    List<Double> surY;
    /// <summary>
    /// Arguments are intensity first, then position. A position already present, by exact double
    /// equality, has its intensity increased instead of getting a new peak, so coincident lines
    /// from two sub-multiplets stack into one taller stick.
    /// </summary>
    void add(Double y, Double x)
    {
      int fnd = surX.IndexOf(x);
      if (fnd < 0)
      {
        surX.Add(x);
        surY.Add(y);
      }
      else
      {
        Double valeur = surY[fnd];
        surY[fnd] = valeur + y;
      }
    }

    /// <summary>
    /// Splits fraction into a binomial pattern of nbPic peaks spaced delta apart and centred on
    /// delta0: 1:1, 1:2:1 or 1:3:3:1, so the parts always sum to fraction. Any other nbPic,
    /// including 1, gives a single peak.
    /// </summary>
    void prepareMultiplet(Double fraction, int nbPic, Double delta0, Double delta)
    {
      switch (nbPic)
      {
        case 2:
          add(fraction / 2.0, delta0 - delta);
          add(fraction / 2.0, delta0 + delta);
          break;
        case 3:
          add(fraction / 4.0, delta0 - delta);
          add(fraction / 2.0, delta0);
          add(fraction / 4.0, delta0 + delta);
          break;
        case 4:
          // The outer peaks sit 1.5 delta from the centre so that adjacent peaks stay delta apart.
          add(fraction / 8.0, delta0 - 1.5 * delta);
          add(3.0 * fraction / 8.0, delta0 - 0.5 * delta);
          add(3.0 * fraction / 8.0, delta0 + 0.5 * delta);
          add(fraction / 8.0, delta0 + 1.5 * delta);
          break;
        default:
          add(fraction, delta0);
          break;
      }
    }

    public override void draw(DrawingContext dc, GrapheViewModel gC)
    {
      if (forConstruction)
      {
        var ptx = ptControle.Position;
        Double cx = ptx.X;
        // Vertical levels of the tree: the trunk runs from level 0 to 1, each branch slants to
        // level 2 then drops to 3, and sub-branches slant to 4 then drop to 5; four levels suffice
        // without sub-couplings.
        var echelle = NbSousCouplage > 0 ? new Double[6] { 1.0, 0.9, 0.8, 0.7, 0.6, 0.5 } : new Double[4] { 1.0, 0.84, 0.67, 0.5 };
        var a = gC.GetPoint(AXE.Y, cx, echelle[0]);
        var b = gC.GetPoint(AXE.Y, cx, echelle[1]);
        var pen1 = new Pen(new SolidColorBrush(Colors.Blue), 3);
        var pen11 = new Pen(new SolidColorBrush(Colors.Blue), 1);
        var pen2 = new Pen(new SolidColorBrush(Colors.Olive), 3);
        var pen22 = new Pen(new SolidColorBrush(Colors.Olive), 1);

        dc.DrawLine(pen1, a, b);

        for (int k = 0; k <= NbCouplage; k++)
        {
          // Example: NbCouplage 2, JAB 8 and Frequence 400 put the three branches at cx - 0.02, cx
          // and cx + 0.02.
          Double cxb = cx + JAB * deplace(k, NbCouplage) / Frequence;
          var pb = gC.GetPoint(AXE.Y, cxb, echelle[2]);
          var ph = gC.GetPoint(AXE.Y, cxb, echelle[3]);
          dc.DrawLine(pen1, b, pb);
          dc.DrawLine(pen1, pb, ph);
          if (NbSousCouplage > 0)
          {
            for (int j = 0; j <= NbSousCouplage; j++)
            {
              // Sub-branches start from the end of their parent branch, ph, and spread by JAX
              // around that branch's X.
              var cxh = cxb + JAX * deplace(j, NbSousCouplage) / Frequence; ;
              var phb = gC.GetPoint(AXE.Y, cxh, echelle[4]);
              var phh = gC.GetPoint(AXE.Y, cxh, echelle[5]);
              dc.DrawLine(pen2, ph, phb);
              dc.DrawLine(pen2, phb, phh);
            }
          }
        }
      }
      else
      {
        Double delta = JAB / Frequence;
        Double delta2 = JAX / Frequence;
        if (!Show) return;
        base.draw(dc, gC);
        ptControle.draw(dc, gC);
        Pen penV = new Pen(new SolidColorBrush(Colors.Purple), 2);
        surX = new List<Double>();
        surY = new List<Double>();
        double multEchelle = 1;
        // The outer switch picks the main pattern (0 none, 1 doublet, 2 triplet 1:2:1, any other
        // value quartet 1:3:3:1) and places one sub-multiplet per line; the inner switch maps
        // NbSousCouplage 0, 1 and 2 to 1, 2 and 3 peaks, and any other value to 4.
        switch (NbCouplage) {
          // With no main coupling a single multiplet of NbSousCouplage + 1 peaks, capped at 4,
          // takes the whole intensity.
          case 0: prepareMultiplet(1, Math.Min(NbSousCouplage + 1, 4), ptControle.Position.X, delta2); break;
          case 1: 
            switch (NbSousCouplage) {
              case 0: prepareMultiplet(0.5, 1, ptControle.Position.X - delta, delta2);
                prepareMultiplet(0.5, 1, ptControle.Position.X + delta, delta2); break;
              case 1: prepareMultiplet(0.5, 2, ptControle.Position.X - delta, delta2);
                prepareMultiplet(0.5, 2, ptControle.Position.X + delta, delta2); break;
              case 2: prepareMultiplet(0.5, 3, ptControle.Position.X - delta, delta2);
                prepareMultiplet(0.5, 3, ptControle.Position.X + delta, delta2); break;
              default:
                prepareMultiplet(0.5, 4, ptControle.Position.X - delta, delta2);
                prepareMultiplet(0.5, 4, ptControle.Position.X + delta, delta2);
              break;
            }
            // multEchelle equals the number of main lines and scales heights back up: for a
            // doublet of singlets at x 3.0 with JAB 8 and Frequence 400, peaks land at 2.98 and
            // 3.02 with intensity 0.5, drawn 0.5 × hauteur × 2 = hauteur high.
            multEchelle = 2;
            break;
          case 2: 
            switch (NbSousCouplage) {
              case 0: prepareMultiplet(0.25, 1, ptControle.Position.X - delta, delta2);
                prepareMultiplet(0.50, 1, ptControle.Position.X, delta2);
                prepareMultiplet(0.25, 1, ptControle.Position.X + delta, delta2); break;
              case 1: prepareMultiplet(0.25, 2, ptControle.Position.X - delta, delta2);
                prepareMultiplet(0.50, 2, ptControle.Position.X, delta2);
                prepareMultiplet(0.25, 2, ptControle.Position.X + delta, delta2); break;
              case 2: prepareMultiplet(0.25, 3, ptControle.Position.X - delta, delta2);
                prepareMultiplet(0.50, 3, ptControle.Position.X, delta2);
                prepareMultiplet(0.25, 3, ptControle.Position.X + delta, delta2); break;
              default:
                prepareMultiplet(0.25, 4, ptControle.Position.X - delta, delta2);
                prepareMultiplet(0.50, 4, ptControle.Position.X, delta2);
                prepareMultiplet(0.25, 4, ptControle.Position.X + delta, delta2); break;
            }
            multEchelle = 3;
            break;
          default: // quadruplet
            switch (NbSousCouplage)
            {
              case 0:
                prepareMultiplet(0.125, 1, ptControle.Position.X - 1.5 * delta, delta2);
                prepareMultiplet(0.375, 1, ptControle.Position.X - 0.5 * delta, delta2);
                prepareMultiplet(0.375, 1, ptControle.Position.X + 0.5 * delta, delta2);
                prepareMultiplet(0.125, 1, ptControle.Position.X + 1.5 * delta, delta2);
                break;
              case 1:
                prepareMultiplet(0.125, 2, ptControle.Position.X - 1.5 * delta, delta2);
                prepareMultiplet(0.375, 2, ptControle.Position.X - 0.5 * delta, delta2);
                prepareMultiplet(0.375, 2, ptControle.Position.X + 0.5 * delta, delta2);
                prepareMultiplet(0.125, 2, ptControle.Position.X + 1.5 * delta, delta2);
                break;
              case 2:
                prepareMultiplet(0.125, 3, ptControle.Position.X - 1.5 * delta, delta2);
                prepareMultiplet(0.375, 3, ptControle.Position.X - 0.5 * delta, delta2);
                prepareMultiplet(0.375, 3, ptControle.Position.X + 0.5 * delta, delta2);
                prepareMultiplet(0.125, 3, ptControle.Position.X + 1.5 * delta, delta2);
                break;
              default:
                prepareMultiplet(0.125, 4, ptControle.Position.X - 1.5 * delta, delta2);
                prepareMultiplet(0.375, 4, ptControle.Position.X - 0.5 * delta, delta2);
                prepareMultiplet(0.375, 4, ptControle.Position.X + 0.5 * delta, delta2);
                prepareMultiplet(0.125, 4, ptControle.Position.X + 1.5 * delta, delta2);
                break;
            }
            multEchelle = 4;
            break;
        };
        // maxY tracks the tallest summed peak so the label can sit above it at the centre X.
        Double maxY = 0;
        for (int k = 0; k < surX.Count(); k++)
        {
          Double x = surX[k];
          Double y = surY[k];
          if (y > maxY) maxY = y;
          dc.DrawLine(penV, gC.GetPoint(AXE.Y, new Point(x, 0.0)), gC.GetPoint(AXE.Y, new Point(x, y * hauteur * multEchelle)));
        }
        if (NbH > 0)
        {
          String txt = NbH.ToString() + " H";
          Size txtS = Util.SizeOfString(txt, new Typeface("Verdana"), 12);
          Point p = gC.GetPoint(AXE.Y, ptControle.Position.X, maxY * hauteur * multEchelle);
          // Lifted 1.5 text heights above the tallest peak.
          Util.PrintString(dc, new Point(p.X - txtS.Width / 2.0, p.Y - 1.5 * txtS.Height), txt, new Typeface("Verdana"), 12, Colors.Purple, TextAlignment.Center, 0);
        }
      }
    }

    /// <summary>
    /// Offset of line i among max + 1 lines with unit spacing centred on zero, that is i - max / 2:
    /// max 3 gives -1.5, -0.5, 0.5, 1.5. A max above 6, or an i outside 0..max, yields 0.
    /// </summary>
    private Double deplace(int i, int max)
    {
      Double w = 0;
      switch (max)
      {
        case 0: w = 0; break;
        case 1: w = (i == 0) ? -0.5 : 0.5; break;
        case 2:
          switch (i)
          {
            case 0: w = -1.0; break;
            case 1: w = 0.0; break;
            case 2: w = 1.0; break;
          };
          break;
        case 3:
          switch (i)
          {
            case 0: w = -1.5; break;
            case 1: w = -0.5; break;
            case 2: w = 0.5; break;
            case 3: w = 1.5; break;
          };
          break;
        case 4:
          switch (i)
          {
            case 0: w = -2.0; break;
            case 1: w = -1.0; break;
            case 2: w = 0.0; break;
            case 3: w = 1.0; break;
            case 4: w = 2.0; break;
          };
          break;
        case 5:
          switch (i)
          {
            case 0: w = -2.5; break;
            case 1: w = -1.5; break;
            case 2: w = -0.5; break;
            case 3: w = 0.5; break;
            case 4: w = 1.5; break;
            case 5: w = 2.5; break;
          };
          break;
        case 6:
          switch (i)
          {
            case 0: w = -3.0; break;
            case 1: w = -2.0; break;
            case 2: w = -1.0; break;
            case 3: w = 0.0; break;
            case 4: w = 1.0; break;
            case 5: w = 2.0; break;
            case 6: w = 3.0; break;
          };
          break;
      }
      return w;
    }

    public override void UpdateWith(OutilInfo info)
    {
      // Every cast assumes info is an OutilMassifInfo; any other OutilInfo type throws
      // InvalidCastException.
      base.UpdateWith(info);
      NbH = ((OutilMassifInfo)info).NbH;
      NbCouplage = ((OutilMassifInfo)info).NbCouplage;
      NbSousCouplage = ((OutilMassifInfo)info).NbSousCouplage;
      JAB = ((OutilMassifInfo)info).JAB;
      JAX = ((OutilMassifInfo)info).JAX;
      Frequence = ((OutilMassifInfo)info).Frequence;
    }

  }
}
