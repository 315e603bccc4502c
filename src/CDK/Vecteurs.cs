/*
 * Defines mutable points and vectors with the geometry the molecule code needs: distance, dot and
 * cross products, normalisation, and the bond and dihedral angles computed from three or four
 * positions. The operators and mult build new vectors, while normalize changes the vector in
 * place. The points print with a dot as the decimal separator, whatever the thread culture.
 */
using System;
using System.Globalization;

namespace CDK
{
    /// <summary>
    /// Point du plan, modifiable en place.
    /// </summary>
    public class Point2d
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point2d(double x, double y)
        {
            X = x; Y = y;
        }

        public override string ToString()
        {
            // The invariant culture keeps "(1.5, 2)" even under fr-FR, where the default would
            // print "1,5".
            return "(" + X.ToString(CultureInfo.InvariantCulture) + ", " + Y.ToString(CultureInfo.InvariantCulture) + ")";
        }
    }

    /// <summary>
    /// Point de l'espace, modifiable en place.
    /// </summary>
    public class Point3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3d(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public Point3d(Point3d p) : this(p.X, p.Y, p.Z)
        {
        }

        public double Distance(Point3d p)
        {
            // Straight-line Euclidean distance.
            return Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y) + (p.Z - Z) * (p.Z - Z));
        }

        public override string ToString()
        {
            return "(" + X.ToString(CultureInfo.InvariantCulture) + ", " + Y.ToString(CultureInfo.InvariantCulture) + ", " + Z.ToString(CultureInfo.InvariantCulture) + ")";
        }
    }

    /// <summary>
    /// Vecteur de l'espace.
    /// </summary>
    public class Vector3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Vector3d() { }

        public Vector3d(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public Vector3d(Vector3d v) : this(v.X, v.Y, v.Z) { }

        /// <summary>
        /// Vecteur allant de p0 à p1.
        /// </summary>
        public Vector3d(Point3d p0, Point3d p1) : this(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z) { }

        public static Vector3d operator +(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3d operator -(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public double length()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        public void normalize()
        {
            double l = length();
            // A zero vector is left as it is instead of being divided by zero.
            if (l == 0) return;
            X /= l; Y /= l; Z /= l;
        }

        public double dot(Vector3d v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }

        public Vector3d mult(double k)
        {
            return new Vector3d(k * X, k * Y, k * Z);
        }

        public static Vector3d vectoriel(Vector3d a, Vector3d b)
        {
            // Cross product a × b; for example, x (1,0,0) × y (0,1,0) gives z (0,0,1).
            return new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>
        /// Angle (radians) au sommet b entre les directions b→a et b→c.
        /// </summary>
        public static double angle(Vector3d a, Vector3d b, Vector3d c)
        {
            Vector3d u = a - b;
            Vector3d v = c - b;
            double cos = u.dot(v) / (u.length() * v.length());
            // Rounding can push cos slightly past ±1, where Acos would return NaN; the clamp keeps
            // the result between 0 and π.
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos)));
        }

        /// <summary>
        /// Angle dièdre signé (radians) a-b-c-d.
        /// </summary>
        public static double torsion(Vector3d a, Vector3d b, Vector3d c, Vector3d d)
        {
            Vector3d b1 = b - a;
            Vector3d b2 = c - b;
            Vector3d b3 = d - c;
            Vector3d n1 = vectoriel(b1, b2);
            Vector3d n2 = vectoriel(b2, b3);
            double l2 = b2.length();
            // Scaling by |b2| puts y on the same scale as x, so Atan2 gives the true angle in (-π,
            // π].
            double y = l2 * b1.dot(n2);
            double x = n1.dot(n2);
            // Example: a=(1,0,0), b=(0,0,0), c=(0,0,1), d=(0,1,1) give n1=(0,1,0), n2=(-1,0,0),
            // y=1 and x=0, so the result is +π/2.
            return Math.Atan2(y, x);
        }
    }
}
