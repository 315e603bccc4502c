using System.Windows;
using System.Windows.Media.Media3D;

namespace Orbitales
{
    /// <summary>
    /// Paramètres de dessin des orbitales : seuil de la surface (CutOff), demi-côté du cube échantillonné
    /// autour de chaque atome (Dimension) et nombre de points par axe (NbPts). Localise autorise le dessin.
    /// </summary>
    public class DataOrbitale
    {
        public double CutOff { get; set; }
        public double Dimension { get; set; }
        public int NbPts { get; set; }
        public bool Localise { get; set; }

        public DataOrbitale()
        {
            CutOff = 0.05;
            Dimension = 3;
            NbPts = 31;
            Localise = true;
        }
    }

    /// <summary>
    /// Surface d'isodensité (rendue par MarchingCubes) ; Tag repère l'orbitale ou la vue qui l'a demandée.
    /// Un UIElement3D : les pages l'ajoutent par MolViewModel.AddUIElement3D.
    /// </summary>
    public class Surface3D : UIElement3D
    {
        public int Tag { get; set; }

        public Surface3D(GeometryModel3D mesh)
        {
            this.Visual3DModel = mesh;
        }

        public GeometryModel3D Mesh { get { return this.Visual3DModel as GeometryModel3D; } }
    }
}
