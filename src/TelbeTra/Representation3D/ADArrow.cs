/*
 * Builds arrow meshes with HelixToolkit's MeshBuilder. ADArrow draws a rainbow arrow from the
 * origin to a vector. ADAxeArrow draws a thin black axis arrow from the origin, or a coloured
 * arrow along a line through a given point. Each constructor first sets the end points, radius and
 * material, then builds a GeometryModel3D from them and assigns it to Visual3DModel. Changing
 * these properties after construction therefore does not reshape the mesh.
 */
using HelixToolkit.Wpf;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace TelbeTra.Representation3D
{
    /// <summary>
    /// An arrow from the origin to a vector
    /// </summary>
    public class ADArrow : ADElement3D
    {
        /// <summary>
        /// Passed as AddArrow's head-length argument, while the shaft diameter is 2 * Rayon, which
        /// is 0.2 here.
        /// </summary>
        private const double pointe = 0.3;

        public Point3D Origine { get; set; }
        public Point3D Extremite { get; set; }

        public ADArrow(Vector3D vecteur)
        {
            Origine = new Point3D(0, 0, 0);
            Extremite = new Point3D(vecteur.X, vecteur.Y, vecteur.Z);
            Rayon = 0.1;
            Couleur = Materials.Rainbow;

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            meshBuilder.AddArrow(Origine, Extremite, 2 * Rayon, pointe, 18);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }
    }

    /// <summary>
    /// A labelled axis arrow
    /// </summary>
    public class ADAxeArrow : ADElement3D
    {
        public Point3D Origine { get; set; }
        public Point3D Extremite { get; set; }
        /// <summary>
        /// Hides the base Rayon, so code that reads the object as an ADElement3D sees the base
        /// property, which this class never sets and which stays 0.
        /// </summary>
        public new double Rayon { get; set; }
        public string Label { get; set; }

        public ADAxeArrow(string label, Vector3D vecteur)
        {
            Label = label;
            Origine = new Point3D(0, 0, 0);
            Extremite = new Point3D(vecteur.X, vecteur.Y, vecteur.Z);
            Rayon = 0.01;
            Couleur = Materials.Black;

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            // Both the diameter and the head length are 0.02, which gives a very thin arrow.
            meshBuilder.AddArrow(Origine, Extremite, 2 * Rayon, 2 * Rayon, 18);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }

        public ADAxeArrow(string label, Point3D origine, Vector3D vecteur, double plus, double moins, Color clr)
        {
            Label = label;
            // Both ends lie on the line origine + t * vecteur, at t = moins and t = plus; with
            // origine (1,0,0), vecteur (0,1,0), moins -2 and plus 3, the arrow runs from (1,-2,0)
            // to (1,3,0).
            Origine = new Point3D(origine.X + moins * vecteur.X, origine.Y + moins * vecteur.Y, origine.Z + moins * vecteur.Z);
            Extremite = new Point3D(origine.X + plus * vecteur.X, origine.Y + plus * vecteur.Y, origine.Z + plus * vecteur.Z);
            Rayon = 0.025;
            Couleur = MaterialHelper.CreateMaterial(clr);

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            // The diameter is 0.05 and the head length 60 * 0.025 = 1.5.
            meshBuilder.AddArrow(Origine, Extremite, 2 * Rayon, 60 * Rayon, 18);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }
    }
}
