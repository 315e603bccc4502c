using System.Windows.Media.Media3D;

namespace TelbeTra.Geometrie
{
    /// <summary>
    /// utilitaires pour une classe donnée
    /// </summary>
    public static class MolUtil
    {

        /// <summary>
        /// vecteur à partir d'un atome
        /// </summary>
        /// <param name="atom"></param>
        public static Vector3D vector3D(Atom atom)
        {

            // Treats the atom position as a vector from the origin.
            return new Vector3D(atom.X, atom.Y, atom.Z);
        }

        /// <summary>
        /// vecteur à partir d'un dummy
        /// </summary>
        /// <param name="dum"></param>
        public static Vector3D vector3D(Dummy dum)
        {
            return new Vector3D(dum.X, dum.Y, dum.Z);
        }

        /// <summary>
        /// vecteur à partir de deux atomes
        /// </summary>
        /// <param name="fromAtom"></param>
        /// <param name="toAtom"></param>
        public static Vector3D vector3D(Atom fromAtom, Atom toAtom)
        {
            // Points from fromAtom to toAtom.
            return new Vector3D(toAtom.X - fromAtom.X, toAtom.Y - fromAtom.Position.Y, toAtom.Position.Z - fromAtom.Position.Z);
        }

             
        /// <summary>
        /// get du point 0;0;0;
        /// </summary>
        public static Point3D zeroPoint
        {
            get
            {
                // A new point is returned on each call.
                return new Point3D(0, 0, 0);
            }
        }
    }
}
