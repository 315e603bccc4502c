// Stand-in for Mol3D, the outside 3D molecule library that CDK.Molecule and CDK.Isotope name
// (representations, orbital display settings and the coloured isosurface renderer), which no
// registry serves. The renderer (color_surface) is a plain stand-in that keeps its parameters.
namespace Mol3D
{
    /// <summary>Representation des atomes : la taille des sphères suit le rayon choisi.</summary>
    public enum REPRESENTATION { CPK, COVALENT, TUBE, WIREFRAME }

    /// <summary>Valeur d'une fonction (orbitale) au point pp ; dd reçoit le gradient si non null.</summary>
    public delegate double ValueFunction(int numat, double[] pp, double[] dd);

    /// <summary>Couleur RVBA d'une surface pour une valeur donnée.</summary>
    public delegate double[] ColorFunction(double value);

    /// <summary>Réglages d'affichage d'une orbitale 3D.</summary>
    public class DataOrbitale3D
    {
        public int[] NbPts { get; set; } = { 25, 25, 25 };
        public double[] Dimension { get; set; } = { 0.55, 0.50, 0.45 };
        public double Expansion { get; set; } = 1.0;
        public bool FlagFilaire { get; set; }
        public bool FlagTransparent { get; set; } = true;
        public int RedBlue { get; set; }
        public int MapColor { get; set; }

        public void GetNbpts(ref int nx, ref int ny, ref int nz)
        {
            nx = NbPts[0]; ny = NbPts[1]; nz = NbPts[2];
        }

        public void GetDimension(ref double dx, ref double dy, ref double dz)
        {
            dx = Dimension[0]; dy = Dimension[1]; dz = Dimension[2];
        }

        public void GetCouleur(ref int redBlue, ref int mapColor)
        {
            redBlue = RedBlue; mapColor = MapColor;
        }
    }

    /// <summary>Paramètres d'une surface colorée ; next chaîne la surface suivante.</summary>
    public class cs_param
    {
        public bool transparent;
        public bool wireframe;
        public int[] np = new int[3];
        public double[] dim = new double[3];
        public int numat;
        public ValueFunction vf1, vf2;
        public ColorFunction cf;
        public double svalue;
        public double cvalue;
        public double alpha;
        public double toler;
        public int maxc;
        public double expansion;
        public cs_param next;
    }

    /// <summary>Surface colorée (isosurface svalue de vf1, colorée par cf(vf2)).</summary>
    public class color_surface
    {
        public cs_param Param { get; private set; }

        public color_surface(cs_param param)
        {
            Param = param;
        }

        public static double GetUnity(int numat, double[] pp, double[] dd)
        {
            if (dd != null)
                dd[0] = dd[1] = dd[2] = 0.0;
            return 1.0;
        }

        public static double[] GetRedColor(double value) { return new double[] { 1.0, 0.0, 0.0, 1.0 }; }
        public static double[] GetGreenColor(double value) { return new double[] { 0.0, 1.0, 0.0, 1.0 }; }
        public static double[] GetBlueColor(double value) { return new double[] { 0.0, 0.0, 1.0, 1.0 }; }
    }
}
