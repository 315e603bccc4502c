using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Classification
{
    /// <summary>
    /// Barre de la classification 3D : un pavé de l'élément Z posé au coin (x, y, z), de côtés dx,
    /// dy et de hauteur dz, dans la couleur donnée.
    /// </summary>
    public class ElementBox : ModelVisual3D
    {
        public int Z { get; private set; }

        public ElementBox(int z, double x, double y, double zOrigine, double dx, double dy, double dz, Color couleur)
        {
            Z = z;
            MeshGeometry3D mesh = new MeshGeometry3D();
            for (int i = 0; i < 8; i++)
            {
                mesh.Positions.Add(new Point3D(x + ((i & 1) == 0 ? 0 : dx), y + ((i & 2) == 0 ? 0 : dy), zOrigine + ((i & 4) == 0 ? 0 : dz)));
            }
            // Deux triangles par face, vus de l'extérieur : dessous, dessus, puis les quatre côtés.
            int[] faces = { 0, 2, 3, 1, 4, 5, 7, 6, 0, 1, 5, 4, 2, 6, 7, 3, 0, 4, 6, 2, 1, 3, 7, 5 };
            for (int f = 0; f < 24; f += 4)
            {
                mesh.TriangleIndices.Add(faces[f]); mesh.TriangleIndices.Add(faces[f + 1]); mesh.TriangleIndices.Add(faces[f + 2]);
                mesh.TriangleIndices.Add(faces[f]); mesh.TriangleIndices.Add(faces[f + 2]); mesh.TriangleIndices.Add(faces[f + 3]);
            }
            Content = new GeometryModel3D(mesh, new DiffuseMaterial(new SolidColorBrush(couleur)));
        }
    }
}
