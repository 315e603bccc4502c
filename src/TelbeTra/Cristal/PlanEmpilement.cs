using System;
using System.Windows.Media.Media3D;

namespace TelbeTra.Cristal
{
    /// <summary>
    /// A plane Ax + By + Cz = D, together with an atom said to lie in it.
    /// </summary>
    public class PlanEmpilement
    {
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
        public double D { get; set; }
        public Point3D Atome { get; set; }

        /// <summary>
        ///  Création d'un plan d'empilement
        /// </summary>
        public PlanEmpilement()
        {
            // Default plane x + y + z = 1 with the reference atom at (0, 0, 1). That point
            // satisfies the equation: 0 + 0 + 1 = 1.
            A = B = C = D = 1.0;
            Atome = new Point3D(0.0, 0.0, 1.0);
        }

        public PlanEmpilement(PlanEmpilement other)
        {
            A = other.A;
            B = other.B;
            C = other.C;
            D = other.D;
            Atome = new Point3D(other.Atome.X, other.Atome.Y, other.Atome.Z);
        }

        /// <summary>
        ///  Création d'un plan d'empilement
        /// </summary>
        /// <param name="atm">un atome dans ce plan</param>
        /// <param name="a">la valeur de A pour ax+by+cz=d</param>
        /// <param name="b">la valeur de B</param>
        /// <param name="c">la valeur de C</param>
        /// <param name="d">la valeur de D</param>

        public PlanEmpilement(Point3D atm, double a, double b, double c, double d)
        {
            A = a;
            B = b;
            C = c;
            D = d;
            Atome = new Point3D(atm.X, atm.Y, atm.Z);

        }

        /// <summary>
        ///  Création d'un plan d'empilement
        /// </summary>
        /// <param name="atm">un atome dans ce plan</param>
        /// <param name="h">la valeur de A/D pour ax+by+cz=d</param>
        /// <param name="k">la valeur de B/D</param>
        /// <param name="l">la valeur de C/D</param>

        public PlanEmpilement(Point3D atm, double h, double k, double l)
        {
            DefinirPlan(h, k, l);
            Atome = new Point3D(atm.X, atm.Y, atm.Z);
        }

        /// <summary>
        ///  Création d'un plan d'empilement
        /// </summary>
        /// <param name="atm">un atome dans ce plan</param>
        /// <param name="v1">le vecteur forme par les atomes 0 et 1 du plan</param>
        /// <param name="v2">le vecteur forme par les atomes 0 et 2 du plan</param>
        /// <param name="v3">le vecteur forme par les atomes 0 et 3 du plan</param>
        public PlanEmpilement(Point3D atm, Vector3D v1, Vector3D v2, Vector3D v3)
        {
            DefinirPlan(atm, v1, v2, v3);
            Atome = new Point3D(atm.X, atm.Y, atm.Z);
        }

        /// <summary>
        /// fixe les valeurs du plan d'empilement pour l'equation du plan ax+by+cz=d
        /// </summary>
        /// <param name="a">valeur de a</param>
        /// <param name="b">valeur de b</param>
        /// <param name="c">valeur de c</param>
        /// <param name="d">valeur de d</param>
        public void DefinirPlan(double a, double b, double c, double d)
        {
            A = a;
            B = b;
            C = c;
            D = d;
        }

        /// <summary>
        /// fixe les valeurs du plan d'empilement pour l'equation du plan h/a+k/b+k/c=1
        /// </summary>
        /// <param name="h">valeur de h en 1/h</param>
        /// <param name="k">valeur de k en 1/k</param>
        /// <param name="l">valeur de l en 1/l</param>
        public void DefinirPlan(double h, double k, double l)
        {
            A = h;
            B = k;
            C = l;
            D = 1.0;
        }

        /// <summary>
        /// Calcul les valeurs du plan pour l'equation h/a+k/b+k/c=1 à partir de 3 points 
        /// </summary>
        public void DefinirPlan(Point3D pt1, Point3D pt2, Point3D pt3)
        {
            // Treats the three points as position vectors. That form passes them on to the vector
            // overload.
            DefinirPlan(pt1, new Vector3D(pt1.X, pt1.Y, pt1.Z), new Vector3D(pt2.X, pt2.Y, pt2.Z), new Vector3D(pt3.X, pt3.Y, pt3.Z));
            Atome = new Point3D(pt1.X, pt1.Y, pt1.Z);
        }

        /// <summary>
        ///  Création d'un plan d'empilement
        /// </summary>
        /// <param name="atm">un atome dans ce plan</param>
        /// <param name="v1">le vecteur forme par les atomes 0 et 1 du plan</param>
        /// <param name="v2">le vecteur forme par les atomes 0 et 2 du plan</param>
        /// <param name="v3">le vecteur forme par les atomes 0 et 3 du plan</param>
        public void DefinirPlan(Point3D atm, Vector3D v1, Vector3D v2, Vector3D v3)
        {
            double x1 = v1.X;
            double y1 = v1.Y;
            double z1 = v1.Z;
            double x2 = v2.X;
            double y2 = v2.Y;
            double z2 = v2.Z;
            double x3 = v3.X;
            double y3 = v3.Y;
            double z3 = v3.Z;
            // A, B, C are the components of (v2 - v1) x (v3 - v1), written out. D is the
            // determinant of v1, v2, v3, which equals the normal dotted with v1. So the plane
            // passes through the three points taken as positions. Example: v1 = (1,0,0), v2 =
            // (0,1,0), v3 = (0,0,1) give A = B = C = 1 and D = 1, which is the plane x + y + z =
            // 1. If the three points lie on one line, all four values are 0.
            A = y1 * z2 - y2 * z1 + y2 * z3 - y3 * z2 + y3 * z1 - y1 * z3;
            B = x1 * z3 - x3 * z1 + x3 * z2 - x2 * z3 + x2 * z1 - x1 * z2;
            C = x1 * y2 - x2 * y1 + x2 * y3 - x3 * y2 + x3 * y1 - x1 * y3;
            D = x1 * y2 * z3 + x2 * y3 * z1 + x3 * y1 * z2 - x3 * y2 * z1 - x2 * y1 * z3 - x1 * y3 * z2;
            // Flips the sign so that D >= 0. This fixes which side counts as "above" in
            // SituerParRapportAuPlan: the side away from the origin, whenever D > 0.
            if (D < 0)
            {
                A = -A;
                B = -B;
                C = -C;
                D = -D;
            }
            Atome = new Point3D(atm.X, atm.Y, atm.Z);
        }

        /// <summary>
        /// Retourne les valeurs du plan d'empilement pour l'equation du plan ax+by+cz=d
        /// </summary>
        /// <param name="a">valeur de a</param>
        /// <param name="b">valeur de b</param>
        /// <param name="c">valeur de c</param>
        /// <param name="d">valeur de d</param>
        public void GetPlan(out double a, out double b, out double c, out double d)
        {
            a = A;
            b = B;
            c = C;
            d = D;
        }

        /// <summary>
        ///  Retourne les valeurs du plan d'empilement pour l'equation du plan h/a+k/b+k/c=1
        /// </summary>
        /// <param name="h">valeur du plan dans l'espace reciproque selon h</param>
        /// <param name="k">valeur du plan dans l'espace reciproque selon k</param>
        /// <param name="l">valeur du plan dans l'espace reciproque selon l</param>
        public void GetPlan(out double h, out double k, out double l)
        {
            // With D = 0 the plane passes through the origin and cannot be scaled to a right-hand
            // side of 1, so h, k, l are all returned as 0. Such a result cannot be told apart from
            // a plane whose A, B, C are all zero.
            if (D == 0)
            {
                h = k = l = 0;
                return;
            }
            h = A / D;
            k = B / D;
            l = C / D;
        }

        /// <summary>
        /// Retourne la normale au plan
        /// </summary>
        public Vector3D Normale
        {
            get
            {
                // Vector3D.Normalize on (0, 0, 0) gives NaN components, so a plane with A = B = C
                // = 0 has no usable normal.
                Vector3D vecteur = new Vector3D(A, B, C);
                vecteur.Normalize();
                return vecteur;
            }
        }

        /// <summary>
        /// Retourne le vecteur directeur du plan
        /// </summary>
        public Vector3D Direction
        {
            get
            {
                Vector3D v;
                // Returns a unit vector lying in the plane: (-B, A, 0) dotted with (A, B, C) is 0.
                // When A = B = 0 the plane is horizontal and the x axis is used. Example: A = 3, B
                // = 4 gives (-0.8, 0.6, 0).
                if ((A == 0) && (B == 0))
                {
                    v = new Vector3D(1, 0, 0);
                }
                else
                {
                    v = new Vector3D(-B, A, 0);
                }
                v.Normalize();
                return v;
            }
        }

        /// <summary>
        /// Calcule la position d'un point par rapport au plan
        /// </summary>
        /// <param name="x">position du point x</param>
        /// <param name="y">position du point y</param>
        /// <param name="z">position du point z</param>
        /// <param name="tolerance">tolerance pour se trouver dans le plan</param>
        /// <returns>1 si le point est au dessus du plan, -1 s'il est sous le plan et 0
        /// s'il est dans le plan</returns>
        public int SituerParRapportAuPlan(double x, double y, double z, double tolerance = 0.001)
        {
            // res is not divided by the length of (A, B, C), so the tolerance is not a distance.
            // It scales with the coefficients: doubling A, B, C and D doubles res and so halves
            // the effective thickness of the plane.
            double res = A * x + B * y + C * z - D;
            int retour;
            if (Math.Abs(res) <= tolerance)
            {
                retour = 0;
            }
            else
            {
                retour = (res > 0) ? 1 : -1;
            }
            return retour;
        }

        /// <summary>
        /// Calcule si un point se trouve au dessus du plan
        /// </summary>
        /// <param name="x">position du point x</param>
        /// <param name="y">position du point y</param>
        /// <param name="z">position du point z</param>
        /// <param name="tolerance">tolerance pour se trouver dans le plan</param>
        /// <returns>true si le point est au dessus du plan</returns>
        public bool EstAuDessusPlan(double x, double y, double z, double tolerance = 0.001)
        {
            // These three tests share the same tolerance, so for any point exactly one of them is
            // true.
            return (SituerParRapportAuPlan(x, y, z, tolerance) > 0);
        }

        /// <summary>
        ///  Calcule si un point se trouve dans le plan
        /// </summary>
        /// <param name="x">position du point x</param>
        /// <param name="y">position du point y</param>
        /// <param name="z">position du point z</param>
        /// <param name="tolerance">tolerance pour se trouver dans le plan</param>
        /// <returns>true si le point se trouve dans le plan</returns>
        public bool EstDansPlan(double x, double y, double z, double tolerance = 0.001)
        {
            return (SituerParRapportAuPlan(x, y, z, tolerance) == 0);
        }

        /// <summary>
        /// Calcule si un point se trouve en dessous du plan
        /// </summary>
        /// <param name="x">position du point x</param>
        /// <param name="y">position du point y</param>
        /// <param name="z">position du point z</param>
        /// <param name="tolerance">tolerance pour se trouver dans le plan</param>
        /// <returns>true si le point est en dessous du plan</returns>
        public bool EstEnDessousPlan(double x, double y, double z, double tolerance = 0.001)
        {
            return (SituerParRapportAuPlan(x, y, z, tolerance) < 0);
        }

    }
}
