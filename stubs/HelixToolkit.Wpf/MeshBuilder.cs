// Stand-in for HelixToolkit.Wpf's MeshBuilder (the 3D renderer no registry serves): builds a real MeshGeometry3D from spheres, cylinders, cones, arrows and triangles.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public class MeshBuilder
    {
        private readonly Point3DCollection positions = new Point3DCollection();
        private readonly Vector3DCollection normals = new Vector3DCollection();
        private readonly Int32Collection indices = new Int32Collection();

        public void AddTriangle(Point3D p0, Point3D p1, Point3D p2)
        {
            Vector3D n = Vector3D.CrossProduct(p1 - p0, p2 - p0);
            if (n.Length > 0) n.Normalize();
            int i0 = positions.Count;
            foreach (Point3D p in new[] { p0, p1, p2 }) { positions.Add(p); normals.Add(n); }
            indices.Add(i0); indices.Add(i0 + 1); indices.Add(i0 + 2);
        }

        public void AddSphere(Point3D center, double radius, int thetaDiv = 20, int phiDiv = 10)
        {
            int i0 = positions.Count;
            for (int i = 0; i <= phiDiv; i++)
            {
                double phi = Math.PI * i / phiDiv;
                for (int j = 0; j <= thetaDiv; j++)
                {
                    double theta = 2 * Math.PI * j / thetaDiv;
                    var n = new Vector3D(Math.Sin(phi) * Math.Cos(theta), Math.Sin(phi) * Math.Sin(theta), Math.Cos(phi));
                    positions.Add(center + radius * n); normals.Add(n);
                }
            }
            addGrid(i0, phiDiv, thetaDiv);
        }

        public void AddCylinder(Point3D p1, Point3D p2, double diameter, int thetaDiv = 12)
        {
            addFrustum(p1, p2, diameter / 2, diameter / 2, thetaDiv);
            addDisc(p1, p1 - p2, diameter / 2, thetaDiv);
            addDisc(p2, p2 - p1, diameter / 2, thetaDiv);
        }

        /// <summary>Cone whose base of radius baseRadius is centred on origin and whose tip is apex.</summary>
        public void AddCone(Point3D origin, Point3D apex, double baseRadius, bool baseCap, int thetaDiv)
        {
            addFrustum(origin, apex, baseRadius, 0, thetaDiv);
            if (baseCap) addDisc(origin, origin - apex, baseRadius, thetaDiv);
        }

        /// <summary>Shaft of the given diameter from point1, then a head of length headLength (twice as wide) ending at point2.</summary>
        public void AddArrow(Point3D point1, Point3D point2, double diameter, double headLength = 3, int thetaDiv = 18)
        {
            Vector3D dir = point2 - point1;
            double length = dir.Length;
            if (length == 0) return;
            headLength = Math.Min(headLength, length);
            Point3D neck = point1 + dir * ((length - headLength) / length);
            if (length > headLength) AddCylinder(point1, neck, diameter, thetaDiv);
            AddCone(neck, point2, diameter, true, thetaDiv);
        }

        internal void AddRectangle(Point3D center, Vector3D normal, Vector3D lengthDirection, double length, double width)
        {
            Vector3D u = lengthDirection; u.Normalize();
            Vector3D v = Vector3D.CrossProduct(normal, u); v.Normalize();
            Vector3D n = normal; n.Normalize();
            int i0 = positions.Count;
            foreach (var c in new[] { new Point(-1, -1), new Point(1, -1), new Point(1, 1), new Point(-1, 1) })
            {
                positions.Add(center + u * (c.X * length / 2) + v * (c.Y * width / 2)); normals.Add(n);
            }
            indices.Add(i0); indices.Add(i0 + 1); indices.Add(i0 + 2);
            indices.Add(i0); indices.Add(i0 + 2); indices.Add(i0 + 3);
        }

        public MeshGeometry3D ToMesh(bool freeze = false)
        {
            var mesh = new MeshGeometry3D { Positions = positions.Clone(), Normals = normals.Clone(), TriangleIndices = indices.Clone() };
            if (freeze) mesh.Freeze();
            return mesh;
        }

        private static void basis(Vector3D axis, out Vector3D u, out Vector3D v)
        {
            axis.Normalize();
            Vector3D other = Math.Abs(axis.X) < 0.9 ? new Vector3D(1, 0, 0) : new Vector3D(0, 1, 0);
            u = Vector3D.CrossProduct(axis, other); u.Normalize();
            v = Vector3D.CrossProduct(axis, u);
        }

        private void addFrustum(Point3D p1, Point3D p2, double r1, double r2, int thetaDiv)
        {
            Vector3D axis = p2 - p1;
            double h = axis.Length;
            if (h == 0) return;
            basis(axis, out Vector3D u, out Vector3D v);
            axis /= h;
            int i0 = positions.Count;
            // The p2 ring comes first so that the grid's triangles face outwards.
            for (int i = 0; i <= 1; i++)
                for (int j = 0; j <= thetaDiv; j++)
                {
                    double t = 2 * Math.PI * j / thetaDiv;
                    Vector3D radial = u * Math.Cos(t) + v * Math.Sin(t);
                    Vector3D n = radial * h + axis * (r1 - r2); n.Normalize();
                    positions.Add((i == 0 ? p2 : p1) + radial * (i == 0 ? r2 : r1)); normals.Add(n);
                }
            addGrid(i0, 1, thetaDiv);
        }

        private void addDisc(Point3D center, Vector3D normal, double r, int thetaDiv)
        {
            if (r == 0 || normal.Length == 0) return;
            basis(normal, out Vector3D u, out Vector3D v);
            normal.Normalize();
            int i0 = positions.Count;
            positions.Add(center); normals.Add(normal);
            for (int j = 0; j <= thetaDiv; j++)
            {
                double t = 2 * Math.PI * j / thetaDiv;
                positions.Add(center + (u * Math.Cos(t) + v * Math.Sin(t)) * r); normals.Add(normal);
            }
            for (int j = 0; j < thetaDiv; j++)
            {
                // Counter-clockwise seen from the side the normal points to.
                indices.Add(i0); indices.Add(i0 + 1 + j); indices.Add(i0 + 2 + j);
            }
        }

        private void addGrid(int i0, int rows, int cols)
        {
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                {
                    int a = i0 + i * (cols + 1) + j, b = a + cols + 1;
                    indices.Add(a); indices.Add(b); indices.Add(a + 1);
                    indices.Add(a + 1); indices.Add(b); indices.Add(b + 1);
                }
        }
    }
}
