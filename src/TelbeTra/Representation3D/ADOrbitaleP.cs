/*
 * Builds p-orbital shapes from lobes. Each lobe is a cone whose base of the given radius sits at
 * the far point and narrows to the start point, capped by a sphere of the same radius at the far
 * point. ADOrbitaleP computes two opposite lobes around an origin along a normalized direction,
 * sized by the absolute value of the coefficient. The red lobe lies on the side the coefficient's
 * sign points to, and the blue lobe lies opposite.
 */
using HelixToolkit.Wpf;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using TelbeTra.Geometrie;
using System;

namespace TelbeTra.Representation3D
{
    public class LobeP : ADElement3D
    {
        public LobeP(Geometrie.Geometrie source, int indiceGraphique,
                     Point3D debut, Point3D fin, double rayon,
                     Color clr) : base(source, indiceGraphique, rayon, clr)
        {
            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            // AddCone takes the base centre first and the apex second, so fin receives the wide
            // end and debut the point; false leaves the base open, since the sphere covers it.
            meshBuilder.AddCone(fin, debut, rayon, false, 12);
            meshBuilder.AddSphere(fin, rayon);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }


    }
    /// <summary>
    /// Obritale representation using 2 lobes
    /// </summary>
    public class ADOrbitaleP : ADElement3D
    {
        public Point3D Origine { get; set; }
        public Vector3D Direction { get; set; }

        /// <summary>
        /// Leaves a zero direction and builds no mesh.
        /// </summary>
        public ADOrbitaleP()
        {
            Origine = new Point3D(0, 0, 0);
            Direction = new Vector3D(0, 0, 0);
        }
        /// <summary>
        /// The signed coeff is stored as Rayon through the base constructor, while the lobes use
        /// its absolute value.
        /// </summary>
        public ADOrbitaleP(Geometrie.Geometrie source, int indiceGraphique, Point3D origine, Vector3D direction, double coeff) : base(source, indiceGraphique, coeff, Colors.Black)
        {
            Origine = new Point3D(origine.X, origine.Y, origine.Z);
            Direction = new Vector3D(direction.X, direction.Y, direction.Z);
            // Each lobe reaches twice its radius from the origin; with coeff -0.5 and direction
            // (0,0,2), ray is 0.5, the unit direction is (0,0,1) and prolongation is 1.
            double ray = 1.0 * Math.Abs(coeff);
            double prolongation = 2.0 * ray;

            Color posColor = Colors.Red;
            Color negColor = Colors.Blue;
            // Direction is a struct property, so it is normalized on a local copy and stored back.
            Vector3D unitDirection = Direction;
            unitDirection.Normalize();
            Direction = unitDirection;
            // Continuing the example, coeff is not above 0, so the red lobe ends at origine -
            // (0,0,1) and the blue one at origine + (0,0,1); a coeff of exactly 0 takes this
            // branch with radius 0.
            LobeP lobePos = new LobeP(source, indiceGraphique, origine, new Point3D( origine.X + ((coeff > 0) ? prolongation * Direction.X : -prolongation * Direction.X),
                                                                                                 origine.Y + ((coeff > 0) ? prolongation * Direction.Y : -prolongation * Direction.Y),
                                                                                                 origine.Z + ((coeff > 0) ? prolongation * Direction.Z : -prolongation * Direction.Z)), ray, posColor);
            LobeP lobeNeg = new LobeP(source, indiceGraphique, origine, new Point3D( origine.X + ((coeff > 0) ? -prolongation * Direction.X : prolongation * Direction.X),
                                                                                                 origine.Y + ((coeff > 0) ? -prolongation * Direction.Y : prolongation * Direction.Y),
                                                                                                 origine.Z + ((coeff > 0) ? -prolongation * Direction.Z : prolongation * Direction.Z)) , ray, negColor);
        }
    }
}
