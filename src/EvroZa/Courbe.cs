/*
 * Stores a curve as an ordered list of 2D points. It supports copying, clearing, appending,
 * bounding-box computation and linear interpolation between consecutive points.
 */
using System.Windows;
using System.Windows.Media;

namespace EvroZa
{
    public class Courbe
    {
        protected PointCollection points;

        public Courbe()
        {
            points = new PointCollection();
        }
        /// <summary>
        /// Copies the other curve's points into a new collection, so later Add or Effacer calls on
        /// one curve leave the other unchanged.
        /// </summary>
        public Courbe(Courbe other)
        {
            points = new PointCollection(other.Points);
        }

        public void Effacer()
        {
            points.Clear();
        }
        public PointCollection Points
        {
            get
            {
                return points;
            }
            set
            {
                // The setter copies the incoming points rather than keeping a reference to the
                // caller's collection.
                points = new PointCollection(value);
            }
        }

        public int Add(double x, double y)
        {
            points.Add(new Point(x, y));
            return points.Count;
        }

        public void GetMinMax(ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            // The sentinels are kept on an empty curve, so the results then come back with min
            // greater than max.
            minX = 1e100; maxX = -1e100;
            minY = 1e100; maxY = -1e100;
            foreach (Point p in points)
            {
                double x = p.X;
                double y = p.Y;
                if (x < minX) minX = x;
                if (x > maxX) maxX = x;
                if (y < minY) minY = y;
                if (y > maxY) maxY = y;
            }
        }

        /// <summary>
        /// Scans consecutive point pairs, assuming X ascends, and interpolates linearly on the
        /// first segment whose X span contains xRef. It returns 0 when no segment matches or there
        /// are fewer than two points. Example: points (0,0) and (10,20) with xRef 5 give 0 +
        /// 20*5/10 = 10.
        /// </summary>
        public double extrapoleValeurForX(double xRef)
        { 
            double res = 0;
            bool ok = false;
            int j = 0;
            while (j<points.Count-1 && !ok)
            {
                Point p0 = points[j++];
                Point p1 = points[j];
                if (p0.X <=xRef && xRef <= p1.X)
                {
                    ok = true;
                    res = p0.Y + (p1.Y-p0.Y)*(xRef - p0.X)/(p1.X - p0.X);
                }
            }
            return res;
        }
    }
}
