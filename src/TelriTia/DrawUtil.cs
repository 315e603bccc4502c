/*
 * Geometry helpers for hit testing on the drawing. They normalise rectangles with a negative width
 * or height, build a rectangle from two corners, test whether a rectangle overlaps a widened bond
 * segment and test whether a point lies near a segment. All methods are static, and MakeRect
 * reuses Normallize.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace TelriTia
{
    public class DrawUtil
    {
        public static void Normallize(ref Rect rect)
        {
            if (rect.Width < 0)
            {
                rect.X += rect.Width;
                rect.Width = -rect.Width;
            }

            if (rect.Height < 0)
            {
                rect.Y += rect.Height;
                rect.Height = -rect.Height;
            }
        }

        /// <summary>
        /// Moves the origin to the other edge when a size is negative: x=10 with w=-4 gives a
        /// rectangle starting at x=6 with width 4.
        /// </summary>
        public static Rect Normallize(double x, double y, double w, double h)
        {
            double nx = w >= 0 ? x : x + w;
            double ny = h >= 0 ? y : y + h;
            double nw = Math.Abs(w);
            double nh = Math.Abs(h);

            return new Rect(nx, ny, nw, nh);
        }

        // calcule une bounding box autour de la liaison
        // (manière safe avec des PathFigures et Intersects).
        public static bool Intersects(Rect rect,
            Point p1, Point p2, double penWidth)
        {
            // Half-width of the band around the bond, which is half the pen width plus 5: a pen of
            // width 2 gives d=6 and a band 12 wide.
            double d = (penWidth + 10) / 2;
            double L = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X)
                     + (p1.Y - p2.Y) * (p1.Y - p2.Y));
            // varV = variations verticales
            // varH = variations horizontales
            double varV = d * (p1.Y - p2.Y) / L; double varH = d * (p1.X - p2.X) / L;          
            const int Count = 4;
            PointCollection points = new PointCollection();
            // (-varV, varH) is a vector d long at right angles to p1-p2, so these four points are
            // the corners of a rectangle that runs from p1 to p2 and extends d on both sides; it
            // does not extend past the ends.
            points.Add(new Point(p1.X - varV, p1.Y + varH));
            points.Add(new Point(p1.X + varV, p1.Y - varH));
            points.Add(new Point(p2.X + varV, p2.Y - varH));
            points.Add(new Point(p2.X - varV, p2.Y + varH));

            PathFigure pf1 = new PathFigure();
            pf1.StartPoint = points[0];
            for (int i = 1; i < Count; ++i)
            {
                pf1.Segments.Add(new LineSegment(points[i], true));
            }
            pf1.IsClosed = true;

            PathFigure pf2 = new PathFigure();
            pf2.StartPoint = rect.TopLeft;
            pf2.Segments.Add(new LineSegment(rect.TopRight, true));
            pf2.Segments.Add(new LineSegment(rect.BottomRight, true));
            pf2.Segments.Add(new LineSegment(rect.BottomLeft, true));
            pf2.IsClosed = true;

            PathGeometry pg1 = new PathGeometry(new PathFigure[] { pf1 });
            PathGeometry pg2 = new PathGeometry(new PathFigure[] { pf2 });
            
            // Any overlap counts: a partial intersection or either shape containing the other
            // returns true, and only no contact returns false.
            IntersectionDetail detail = pg1.FillContainsWithDetail(pg2);
            return detail == IntersectionDetail.Intersects || detail == IntersectionDetail.FullyInside
                || detail == IntersectionDetail.FullyContains;
        }
        
        /// <summary>
        /// Min and Abs already give a non-negative size, so the normalisation that follows leaves
        /// the rectangle as it is.
        /// </summary>
        public static Rect MakeRect(Point debut, Point fin)
        {
            Rect rect = new Rect(Math.Min(debut.X, fin.X), Math.Min(debut.Y, fin.Y),
                Math.Abs(fin.X - debut.X), Math.Abs(fin.Y - debut.Y)); 
            Normallize(ref rect);
            return rect;
        }

        /// <summary>
        /// Tests the distance from hit to the segment from pt1 to pt2; hits projecting past pt2 are
        /// rejected.
        /// </summary>
        public static bool NearSegment(Point pt1, Point pt2, Point hit,
                                       double tolerance)
        {
            double dxseg = pt2.X - pt1.X;
            double dyseg = pt2.Y - pt1.Y;
            double dseg = Math.Sqrt(dxseg * dxseg + dyseg * dyseg);

            double dxhit = hit.X - pt1.X;
            double dyhit = hit.Y - pt1.Y;
            double dhit = Math.Sqrt(dxhit * dxhit + dyhit * dyhit);

            // A zero-length segment, or a hit exactly on pt1, returns false before the division.
            if (dseg * dhit == 0) return false;
            double cos = (dxseg * dxhit + dyseg * dyhit) / dseg / dhit;
            // cos is the cosine of the angle at pt1 between the segment and the hit. A negative
            // value means the hit lies behind pt1, and a projection dhit*cos longer than dseg
            // means the hit lies past pt2.
            if (cos < 0) return false;
            if (dhit * cos > dseg) return false;

            double sin = Math.Sqrt(1 - cos * cos);
            // dhit*sin is the perpendicular distance: pt1 (0,0), pt2 (10,0) and hit (5,3) give cos
            // 0.857, a projection of 5 and a distance of 3, so a tolerance of 4 returns true.
            return (dhit * sin < tolerance);
        }
    }
}
