// Stand-in for DotNumerics.LinearAlgebra.Vector (DotNumerics is served by no registry):
// the members the program calls, the storage handed on to MathNet.Numerics.
using MathNet.Numerics.LinearAlgebra.Double;

namespace DotNumerics.LinearAlgebra
{
    public class Vector
    {
        readonly DenseVector v;

        public Vector(int length) { v = new DenseVector(length); }

        public int Length { get { return v.Count; } }

        public double this[int index]
        {
            get { return v[index]; }
            set { v[index] = value; }
        }
    }
}
