/*
 * Stateless numeric helpers: lenient number parsing, angle conversion, inclusive range and
 * interval-overlap tests, norms, in-place rotation of values, piecewise-linear interpolation over
 * paired lists or point collections, bisection root finding, and formatting of decimals as small
 * fractions. The methods share no state and can be called in any order. Entre is the common
 * building block for the point and interpolation helpers. Several methods report unusable input
 * with 0, false or -1 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace JalteNex
{
    public static class MathUtil
    {
        /// <summary>
        /// Dots become commas and spaces are removed before Double.Parse runs with the current
        /// culture, so "1 234.5" is parsed as "1234,5". Any parse failure, including an empty
        /// string, returns 0.
        /// </summary>
        public static double Parse(string str)
        {
            double valeur = 0;
            str = str.Replace(".",",");
            str = str.Replace(" ", "");
            try
            {
                valeur = Double.Parse(str);
            }
            catch
            { }
            return valeur;
        }

        public static double RadianToDegree(double angle)
        {
            return (180 * angle / Math.PI);
        }

        public static double DegreeToRadian(double angle)
        {
            return (Math.PI * angle / 180);
        }

        /// <summary>
        /// Snaps x1 to x2 when they differ by at most precision: (2.0004, 2, 0.001) gives 2, while
        /// (2.01, 2, 0.001) gives 2.01.
        /// </summary>
        public static double EnvironEgal(double x1, double x2, double precision)
        {
            if (Math.Abs(x1 - x2) <= precision)
                return x2;
            else
                return x1;
        }

        /// <summary>
        /// The test is inclusive, and the bounds may come in either order: Entre(5, 10, 0) is true.
        /// </summary>
        public static bool Entre(double val, double v0, double v1)
        {
            double valMin = Math.Min(v0, v1);
            double valMax = Math.Max(v0, v1);
            return ((valMin <= val) && (val <= valMax));
        }

        /// <summary>
        /// Tests the axis-aligned box spanned by pt1 and pt2, edges included; it does not check
        /// that pt lies on the segment.
        /// </summary>
        public static bool Entre(Point pt, Point pt1, Point pt2)
        {
            return (Entre(pt.X, pt1.X, pt2.X) && Entre(pt.Y, pt1.Y, pt2.Y));
        }

        /// <summary>
        /// Stretches the segment pt1–pt2 to reach pt. If pt1 lies in the box between pt and pt2, pt
        /// replaces pt1; otherwise, if pt2 lies between pt1 and pt, pt replaces pt2. With
        /// pt1=(1,1), pt2=(3,3) and pt=(0,0), pt1 becomes (0,0); pt=(2,2) changes neither end.
        /// </summary>
        public static void Extremites(Point pt, ref Point pt1, ref Point pt2)
        {
            if (Entre(pt1, pt, pt2))
            { pt1 = new Point(pt.X, pt.Y); return; }

            if (Entre(pt2, pt1, pt))
            { pt2 = new Point(pt.X, pt.Y); return; }
        }

        /// <summary>
        /// Gives the overlap length of two intervals whose ends may come in either order; touching
        /// or disjoint intervals give 0. For example, [0,5] and [8,3] share [3,5], so the result is
        /// 2.
        /// </summary>
        public static double Intersection(double x1i, double x1f,
            double x2i, double x2f)
        {
            double x1max = Math.Max(x1i, x1f);
            double x1min = Math.Min(x1i, x1f);
            double x2max = Math.Max(x2i, x2f);
            double x2min = Math.Min(x2i, x2f);

            double xMin = Math.Max(x1min, x2min);
            double xMax = Math.Min(x1max, x2max);

            if (xMin >= xMax)
                return 0;

            return (xMax - xMin);
        }

        /// <summary>
        /// Arrays of different lengths return 0, the same value as identical points.
        /// </summary>
        public static double Distance(double[] pos1, double[] pos2)
        {
            double somme = 0.0;
            if (pos1.Length != pos2.Length)
                return 0.0;

            for (int i = 0; i < pos1.Length; i++)
                somme += (pos2[i] - pos1[i]) * (pos2[i] - pos1[i]);
            return Math.Sqrt(somme);
        }

        public static double Norme(double[] v)
        {
            double somme = 0;
            for (int i = 0; i < v.Length; i++)
                somme += v[i] * v[i];
            return Math.Sqrt(somme);
        }

        public static double Square(double x)
        {
            return x * x;
        }
        public static double Norme(double x, double y, double z)
        {
            return Math.Sqrt(Square(x) + Square(y) + Square(z));
        }

        public static void Permute(ref double x, ref double y)
        {
            double tmp = x;
            x = y;
            y = tmp;
        }

        /// <summary>
        /// Rotates left: x takes y, y takes z and z takes the old x, so 1,2,3 becomes 2,3,1. The
        /// four-value and int overloads follow the same pattern.
        /// </summary>
        public static void Permute(ref double x, ref double y, ref double z)
        {
            double tmp = x;
            x = y; y = z; z = tmp;
        }

        public static void Permute(ref double x, ref double y, ref double z, ref double t)
        {
            double tmp = x;
            x = y; y = z; z = t; t = tmp;
        }

        /// <summary>
        /// Rotates the elements one place left in place, with the first element moving to the end:
        /// {1,2,3} becomes {2,3,1}. The array reference itself is not reassigned, and an empty
        /// array is left untouched.
        /// </summary>
        public static void Permute(ref double[] data)
        {
            int nbValeurs = data.Length;
            if (nbValeurs == 0)
                return;
            double premier = data[0];
            for (int i = 0; i < nbValeurs - 1; i++)
                data[i] = data[i + 1];
            data[nbValeurs - 1] = premier;
        }

        public static void Permute(ref int x, ref int y)
        {
            int tmp = x;
            x = y;
            y = tmp;
        }

        public static void Permute(ref int x, ref int y, ref int z)
        {
            int tmp = x;
            x = y; y = z; z = tmp;
        }

        public static void Permute(ref int x, ref int y, ref int z, ref int t)
        {
            int tmp = x;
            x = y; y = z; z = t; t = tmp;
        }

        public static void Permute(ref int[] data)
        {
            int nbValeurs = data.Length;
            if (nbValeurs == 0)
                return;
            int premier = data[0];
            for (int i = 0; i < nbValeurs - 1; i++)
                data[i] = data[i + 1];
            data[nbValeurs - 1] = premier;
        }

        /// <summary>
        /// Evaluates the line through (x1,y1) and (x2,y2) at x, including outside [x1,x2]: x=3 with
        /// (2,10) and (4,20) gives 15. When x1 equals x2, the mean of y1 and y2 is returned.
        /// </summary>
        public static double Extrapole(double x, double x1, double x2, double y1, double y2)
        {
            if (x2 != x1)
                return (y1 + ((x - x1) * (y2 - y1) / (x2 - x1)));
            return (y1 + y2) / 2;
        }

        /// <summary>
        /// Scans consecutive pairs until x equals a node or lies within a segment (ends in either
        /// order), then puts that node's y or the interpolated y in bestY; the first matching
        /// segment wins. Returns false with bestY 0 when the lists differ in length, hold fewer
        /// than two points, or x lies outside every segment, so nothing is extrapolated past the
        /// data.
        /// </summary>
        public static bool Extrapole(double x, List<double> xArray, List<double> yArray, ref double bestY)
        {
            bestY = 0;

            if (xArray.Count != yArray.Count)
                return false;
            int indice = 0;

            bool fin = false;
            while ((indice < (xArray.Count - 1)) && !fin)
            {
                if (xArray[indice] == x)
                {
                    bestY = yArray[indice];
                    fin = true;
                }
                if (xArray[indice + 1] == x)
                {
                    bestY = yArray[indice + 1];
                    fin = true;
                }
                if (!fin)
                {
                    if (Entre(x, xArray[indice], xArray[indice + 1]))
                    {
                        bestY = Extrapole(x, xArray[indice], xArray[indice + 1],
                            yArray[indice], yArray[indice + 1]);
                        fin = true;
                    }
                }
                indice++;
            }
            return fin;
        }

        /// <summary>
        /// Runs the same segment search over a point collection, without the exact-node shortcut.
        /// No match, or fewer than two points, returns 0, which a caller cannot tell apart from a
        /// real 0.
        /// </summary>
        public static double Extrapole(double x, PointCollection pts)
        {
            double bestY = 0;
            int indice = 0;
            bool fin = false;
            while ((indice < (pts.Count - 1)) && !fin)
            {
                double x1 = pts[indice].X;
                double x2 = pts[indice + 1].X;
                if (Entre(x, x1, x2))
                {
                    fin = true;
                    double y1 = pts[indice].Y;
                    double y2 = pts[indice + 1].Y;
                    if (x2 != x1)
                        bestY = y1 + ((x - x1) * (y2 - y1) / (x2 - x1));
                    else
                        bestY = (y1 + y2) / 2;
                }
                indice++;
            }
            return bestY;
        }

        /// <summary>
        /// Seeded with +1e+100, so an empty collection returns that value; MaxX, MinY and MaxY use
        /// their matching sentinel the same way.
        /// </summary>
        public static double MinX(PointCollection pts)
        {
            double x = +1e+100;
            foreach (Point pt in pts)
            {
                if (pt.X < x)
                    x = pt.X;
            }
            return x;
        }
        public static double MaxX(PointCollection pts)
        {
            double x = -1e+100;
            foreach (Point pt in pts)
            {
                if (pt.X > x)
                    x = pt.X;
            }
            return x;
        }
        public static double MinY(PointCollection pts)
        {
            double y = +1e+100;
            foreach (Point pt in pts)
            {
                if (pt.Y < y)
                    y = pt.Y;
            }
            return y;
        }
        public static double MaxY(PointCollection pts)
        {
            double y = -1e+100;
            foreach (Point pt in pts)
            {
                if (pt.Y > y)
                    y = pt.Y;
            }
            return y;
        }

        /// <summary>
        /// Finds the xArray entry closest to x by absolute difference; the strict comparison keeps
        /// the earliest index on ties. That entry and its yArray partner go to bestX and bestY, so
        /// yArray must be at least as long as xArray.
        /// </summary>
        public static int BestXY(double x, List<double> xArray, List<double> yArray,
                    ref double bestX, ref double bestY)
        {
            double bestDist = 1e+100;
            int bestIndice = -1;
            for (int i = 0; i < xArray.Count; i++)
            {
                double dist = Math.Abs(x - xArray[i]);
                if (dist < bestDist)
                {
                    bestDist = dist;
                    bestIndice = i;
                }
            }
            bestX = xArray[bestIndice];
            bestY = yArray[bestIndice];
            return bestIndice;
        }
        /// <summary>
        /// Only accepts segments with a.X &lt;= xRef &lt;= b.X, so the points must be in increasing
        /// x order. pts[++indice] reads the next point and advances the loop in one step. Returns 0
        /// when no segment contains xRef.
        /// </summary>
        public static double extrapolateValueForX(double xRef, PointCollection pts)
        {
            double bestY = 0;

            bool fin = false;
            int indice = 0;
            while ((indice < (pts.Count - 1)) && !fin)
            {
                Point a = pts[indice];
                Point b = pts[++indice];
                if ((a.X <= xRef) && (xRef <= b.X))
                {
                    fin = true;
                    bestY = a.Y + ((b.Y - a.Y) * (xRef - a.X) / (b.X - a.X));
                }
            }
            return bestY;
        }

        /// <summary>
        /// Orders i1 and i2, then inserts i3 before the first element it is smaller than: (5, 2, 3)
        /// gives [2, 5], then [2, 3, 5].
        /// </summary>
        public static List<int> ordreCroissantOf(int i1, int i2, int i3)
        {
            List<int> ordre = new List<int>();
            ordre.Add((i1 < i2) ? i1 : i2);
            ordre.Add((i1 < i2) ? i2 : i1);
            if (i3 < ordre[0])
                ordre.Insert(0, i3);
            else if (i3 < ordre[1])
                ordre.Insert(1, i3);
            else
                ordre.Add(i3);

            return ordre;
        }
        /// <summary>
        /// Mirror of ordreCroissantOf: (5, 2, 3) gives [5, 2], then [5, 3, 2].
        /// </summary>
        public static List<int> ordreDecroissantOf(int i1, int i2, int i3)
        {
            List<int> ordre = new List<int>();
            ordre.Add((i1 > i2) ? i1 : i2);
            ordre.Add((i1 > i2) ? i2 : i1);
            if (i3 > ordre[0])
                ordre.Insert(0, i3);
            else if (i3 > ordre[1])
                ordre.Insert(1, i3);
            else
                ordre.Add(i3);

            return ordre;
        }

        /// <summary>
        /// Within 10^-precision, integers print as integers and 3/4, 2/3, 1/2, 1/3 and 1/4 print as
        /// fractions. Anything else, 1.5 included, is truncated rather than rounded to precision
        /// decimals. With precision 3, 0.6667 gives "2/3" and 0.1234 prints as 0.123 in the current
        /// culture.
        /// </summary>
        public static string FormateFractionnaire(double valeur, int precision=3)
        {
            string resu = "";
            double precisionD = Math.Pow(10.0, -precision);
            if (Math.Abs(valeur - (int)valeur) < precisionD)
                resu = ((int)valeur).ToString();
            else if (Math.Abs(valeur - 3.0/4.0) < precisionD)
                resu = "3/4";
            else if (Math.Abs(valeur -2.0/3.0) < precisionD)
                resu = "2/3";
            else if (Math.Abs(valeur - 0.5) < precisionD)
                resu = "1/2";
            else if (Math.Abs(valeur - 1.0/3.0) < precisionD)
                resu = "1/3";
            else if (Math.Abs(valeur - 1.0/4.0) < precisionD)
                resu = "1/4";
            else
                resu = ((int)(valeur*Math.Pow(10.0,(double)precision))*Math.Pow(10.0,-(double)precision)).ToString();

            return resu;
        }

        /// <summary>
        /// Intersects y = a1 + b1·x with y = a2 + b2·x, where a is the intercept and b the slope.
        /// Equal slopes return false with x and y left at 0. For example, y = 1 + 2x and y = 4 - x
        /// meet at (1, 3).
        /// </summary>
        public static bool Intersection(double a1, double b1, double a2, double b2, out double x, out double y)
        {
            x = y = 0;
            if (b1 == b2)
                return false;

            x = (a2 - a1) / (b1 - b2);
            y = (b1 * x) + a1;
            return true;
        }

        /// <summary>
        /// Bisection for f(x) = valeur on [x_min, x_max], with delta_x as the tolerance on both f
        /// and x. An endpoint whose f is already within delta_x is accepted, b overriding a if both
        /// qualify. Otherwise the loop needs f - valeur to change sign between the ends, and it
        /// returns false with x_solution 0 when it does not.
        /// </summary>
        public static bool Solve_dichotomie(Func<double, double> f, double valeur, double x_min, double x_max, double delta_x,
            out double x_solution)
        {
            bool fini = false;
            x_solution = 0;

            double a = x_min;
            double b = x_max;

            double fa = f(a) - valeur;
            if (Math.Abs(fa) < delta_x)
            {
                fini = true;
                x_solution = a;
            }

            double fb = f(b) - valeur;
            if(Math.Abs(fb)<delta_x)
            {
                fini = true;
                x_solution = b;
            }

            while ((fa * fb < 0) && !fini)
            {
                // With f(x)=x², valeur 2 on [0,2]: c=1 gives -1, the same sign as fa, so a becomes
                // 1; c=1.5 gives 0.25, so b becomes 1.5; the bracket keeps closing in on about
                // 1.414.
                double c = (a + b) / 2;
                double fc = f(c) - valeur;

                if (fc == 0)
                {
                    fini = true;
                    x_solution = c;
                }
                else
                    if (fc * fa > 0) { fa = fc; a = c; }
                else
                { fb = fc; b = c; }

                // The width test after each halving bounds the loop at about log2((x_max -
                // x_min)/delta_x) steps and returns the bracket midpoint.
                if ((!fini) && (Math.Abs(a - b) < delta_x))
                {
                    fini = true;
                    x_solution = (a + b) / 2;
                }
            }

            return fini;
        }

        /// <summary>
        /// Runs the same bisection as Solve_dichotomie on one argument of a seven-argument
        /// function. parametre must hold seven values; the one at indiceRecherche (0 to 6) is
        /// ignored and replaced by the trial a, b or c, while the rest stay fixed.
        /// </summary>
        public static bool Solve_dichotomie7(Func<double, double, double, double, double, double, double, double> f, double[] parametre, int indiceRecherche,
            double valeur, double x_min, double x_max, double delta_x, out double x_solution)
        {
            bool fini = false;
            x_solution = 0;

            double a = x_min;
            double b = x_max;
            double fa = 0;
            double fb = 0;
            double fc = 0;

            switch (indiceRecherche)
            {
                case 0: fa = f(a, parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                case 1: fa = f(parametre[0], a, parametre[2], parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                case 2: fa = f(parametre[0], parametre[1], a, parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                case 3: fa = f(parametre[0], parametre[1], parametre[2], a, parametre[4], parametre[5], parametre[6]) - valeur; break;
                case 4: fa = f(parametre[0], parametre[1], parametre[2], parametre[3], a, parametre[5], parametre[6]) - valeur; break;
                case 5: fa = f(parametre[0], parametre[1], parametre[2], parametre[3], parametre[4], a, parametre[6]) - valeur; break;
                case 6: fa = f(parametre[0], parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], a) - valeur; break;
            }
            if (Math.Abs(fa) < delta_x)
            {
                fini = true;
                x_solution = a;
            }

            switch (indiceRecherche)
            {
                case 0: fb = f(b, parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                case 1: fb = f(parametre[0], b, parametre[2], parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                case 2: fb = f(parametre[0], parametre[1], b, parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                case 3: fb = f(parametre[0], parametre[1], parametre[2], b, parametre[4], parametre[5], parametre[6]) - valeur; break;
                case 4: fb = f(parametre[0], parametre[1], parametre[2], parametre[3], b, parametre[5], parametre[6]) - valeur; break;
                case 5: fb = f(parametre[0], parametre[1], parametre[2], parametre[3], parametre[4], b, parametre[6]) - valeur; break;
                case 6: fb = f(parametre[0], parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], b) - valeur; break;
            }
            if (Math.Abs(fb) < delta_x)
            {
                fini = true;
                x_solution = b;
            }

            while ((fa * fb < 0) && !fini)
            {
                double c = (a + b) / 2;
                switch (indiceRecherche)
                {
                    case 0: fc = f(c, parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                    case 1: fc = f(parametre[0], c, parametre[2], parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                    case 2: fc = f(parametre[0], parametre[1], c, parametre[3], parametre[4], parametre[5], parametre[6]) - valeur; break;
                    case 3: fc = f(parametre[0], parametre[1], parametre[2], c, parametre[4], parametre[5], parametre[6]) - valeur; break;
                    case 4: fc = f(parametre[0], parametre[1], parametre[2], parametre[3], c, parametre[5], parametre[6]) - valeur; break;
                    case 5: fc = f(parametre[0], parametre[1], parametre[2], parametre[3], parametre[4], c, parametre[6]) - valeur; break;
                    case 6: fc = f(parametre[0], parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], c) - valeur; break;
                }

                if (fc == 0)
                {
                    fini = true;
                    x_solution = c;
                }
                else
                    if (fc * fa > 0) { fa = fc; a = c; }
                else
                { fb = fc; b = c; }

                if ((!fini) && (Math.Abs(a - b) < delta_x))
                {
                    fini = true;
                    x_solution = (a + b) / 2;
                }
            }

            return fini;
        }

        /// <summary>
        /// Writes x as "num/denum", or num alone when the denominator is 1, falling back to the
        /// decimal ToString when no denominator up to maxDenum fits. The sign is kept only with
        /// withSigne: -0.5 gives "1/2", or "-1/2" with withSigne.
        /// </summary>
        public static string Rationnel(double x, bool withSigne = false, double precision=1e-6,int maxDenum=20)
        {
            string resu = "";
            int num, denum;
            // on ajoute le signe
            bool signeP = false;
            if (withSigne && x < 0)
                signeP = true;
            x = Math.Abs(x);

            if (Rationnel(x, out num, out denum, precision,maxDenum))
            {
                resu = (signeP ? -num : num).ToString();
                if (denum != 1)
                {
                    resu += "/";
                    resu += denum.ToString();
                }
            }
            else
                resu = (signeP ? -x: x).ToString();
            return resu;
        }

        /// <summary>
        /// Integers are caught first with denominator 1. Denominators 2 to maxDenum are then tried
        /// in order, and the first i that makes i·x an integer within precision wins, so 0.5 comes
        /// out as 1/2, never 2/4. The two casts compute floor((x + precision)·i) through a scaled
        /// integer: x=0.5 and i=2 give 1000002, then 1, and |1 - 1| &lt; 1e-6 succeeds.
        /// </summary>
        static bool Rationnel(double x, out int numerateur, out int denominateur,double precision=1.0e-6,int maxDenum=20)
        {
            numerateur = 0;
            denominateur = 1;
            int fV = (int)x;

            if (Math.Abs(fV - x) < precision)
            {
                numerateur = fV;
                denominateur = 1;
                return true;
            }
            for (int i = 2; i <= maxDenum; i++)
            {
                fV = (int)((x + precision) * i / precision);
                fV = (int)(fV * precision);
                if (Math.Abs(fV - i * x) < precision)
                {

                    numerateur = fV;
                    denominateur = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same formula as the two-point Extrapole, but x1 == x2 yields 0 instead of the
        /// mean of y1 and y2.
        /// </summary>
        public static double GetYSurDroitePassantParPt1Pt2(double x, double x1, double y1, double x2, double y2)
        {
            double val = 0;
            if ((x1 != x2))
                val = (y1 + ((x - x1) * (y2 - y1) / (x2 - x1)));
            return val;
        }

        /// <summary>
        /// Returns the first index within tolerance (inclusive) of valeur, not the closest one, or
        /// -1 if none matches: [1.0, 1.05] with 1.04 and tolerance 0.1 gives 0.
        /// </summary>
        public static int FindInListe(List<double> liste, double valeur, double tolerance)
        {
            int bestIndice = -1;
            int indice = 0;
            while ((indice < liste.Count) && (bestIndice<0))
            {
                if (Math.Abs(liste[indice] - valeur) <= tolerance)
                    bestIndice = indice;
                else
                    indice++;
            }
            
            return bestIndice;
        }
        /// <summary>
        /// Computes the greatest common divisor by repeated subtraction, for positive arguments:
        /// (12, 18) becomes (12, 6), then (6, 6), returning 6.
        /// </summary>
        public static int PGCD(int a, int b)
        {            
            while (a != b)
            {
                if (a > b)
                    a = a - b;
                else
                    b = b - a;
            }
            return a;    
        }

    }
}
