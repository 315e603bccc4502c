using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace TelriTia
{
    /// <summary>
    /// Cycles d'une molécule 2D : chaque chemin est la suite des indices d'atomes d'un cycle.
    /// </summary>
    public class ringpath : List<List<int>> { }

    /// <summary>
    /// Systèmes de cycles accolés : chacun regroupe les cycles qui partagent une liaison.
    /// </summary>
    public class multiring : List<ringpath> { }

    /// <summary>
    /// Données des éléments pour la molécule 2D (symbole, groupe, valence usuelle) et tracé des liaisons.
    /// </summary>
    public static class TelbeTraUtil
    {
        public static readonly string[] symbol = ("? H He Li Be B C N O F Ne Na Mg Al Si P S Cl Ar K Ca Sc Ti V Cr Mn Fe Co Ni Cu Zn Ga Ge As Se Br Kr " +
            "Rb Sr Y Zr Nb Mo Tc Ru Rh Pd Ag Cd In Sn Sb Te I Xe Cs Ba La Ce Pr Nd Pm Sm Eu Gd Tb Dy Ho Er Tm Yb Lu Hf Ta W Re Os Ir Pt Au Hg " +
            "Tl Pb Bi Po At Rn Fr Ra Ac Th Pa U Np Pu Am Cm Bk Cf Es Fm Md No Lr").Split(' ');

        /// <summary>
        /// Groupe (1 à 18) de l'élément Z ; lanthanides et actinides comptent dans le groupe 3, 0 hors table.
        /// </summary>
        public static int group(int Z)
        {
            if (Z <= 0 || Z >= symbol.Length) return 0;
            if (Z == 1) return 1;
            if (Z == 2) return 18;
            int[] debutPeriode = { 3, 11, 19, 37, 55, 87 };
            int p = debutPeriode.Length - 1;
            while (Z < debutPeriode[p]) p--;
            int rang = Z - debutPeriode[p];
            if (p < 2) return rang < 2 ? rang + 1 : rang + 11; // périodes 2 et 3 : groupes 1, 2, 13 à 18
            if (p < 4) return rang + 1;                        // périodes 4 et 5 : groupes 1 à 18
            if (rang < 2) return rang + 1;                     // périodes 6 et 7 : 14 lanthanides ou actinides
            return rang < 17 ? 3 : rang - 13;
        }

        /// <summary>
        /// Valence usuelle, nombre d'hydrogènes de l'atome neutre seul : 1, 2, 3, 4, 3, 2, 1, 0 selon le groupe
        /// (1, 2, 13 à 18) ; 0 pour les métaux de transition.
        /// </summary>
        public static int valence(int Z)
        {
            int g = group(Z);
            if (g <= 2) return Z > 0 ? g : 0;
            if (g < 13) return 0;
            return g <= 14 ? g - 10 : 18 - g;
        }

        /// <summary>
        /// Trace une liaison d'ordre 1 à 3 entre (x1, y1) et (x2, y2). Une liaison UP est un coin plein vers
        /// (x2, y2), DOWN un coin hachuré.
        /// </summary>
        public static void draw_bond(DrawingContext dc, Color colorBond, Color bkColor, double x1, double y1, double x2, double y2, int order, BOND_POS pos)
        {
            Pen pen = new Pen(new SolidColorBrush(colorBond), 1.5);
            Vector v = new Vector(x2 - x1, y2 - y1);
            if (v.Length == 0) return;
            Vector n = new Vector(-v.Y, v.X);
            n.Normalize();
            Point p1 = new Point(x1, y1), p2 = new Point(x2, y2);
            if (order <= 1 && pos != BOND_POS.PLAN)
            {
                if (pos == BOND_POS.UP)
                {
                    var figure = new PathFigure(p1, new PathSegment[] { new LineSegment(p2 + 3 * n, true), new LineSegment(p2 - 3 * n, true) }, true);
                    dc.DrawGeometry(pen.Brush, pen, new PathGeometry(new[] { figure }));
                }
                else
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        Point p = p1 + v * (i / 6.0);
                        dc.DrawLine(pen, p + 3 * n * (i / 6.0), p - 3 * n * (i / 6.0));
                    }
                }
                return;
            }
            switch (order)
            {
                case 2:
                    dc.DrawLine(pen, p1 + 2 * n, p2 + 2 * n);
                    dc.DrawLine(pen, p1 - 2 * n, p2 - 2 * n);
                    break;
                case 3:
                    dc.DrawLine(pen, p1, p2);
                    dc.DrawLine(pen, p1 + 3 * n, p2 + 3 * n);
                    dc.DrawLine(pen, p1 - 3 * n, p2 - 3 * n);
                    break;
                default:
                    dc.DrawLine(pen, p1, p2);
                    break;
            }
        }
    }
}
