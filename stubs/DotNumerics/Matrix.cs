// Stand-in for DotNumerics.LinearAlgebra.Matrix (DotNumerics is served by no registry):
// the members the program calls, the work handed on to MathNet.Numerics.
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

namespace DotNumerics.LinearAlgebra
{
    public class Matrix
    {
        readonly Matrix<double> m;

        Matrix(Matrix<double> m) { this.m = m; }

        public Matrix(int rows, int columns) : this(DenseMatrix.Create(rows, columns, 0.0)) { }

        public Matrix(double[,] data) : this(DenseMatrix.OfArray(data)) { }

        public double this[int row, int column]
        {
            get { return m[row, column]; }
            set { m[row, column] = value; }
        }

        public double Determinant() { return m.Determinant(); }

        public Matrix Inverse() { return new Matrix(m.Inverse()); }

        public double[,] CopyToArray() { return m.ToArray(); }

        public static Matrix operator *(Matrix a, Matrix b) { return new Matrix(a.m * b.m); }

        public static Matrix operator -(Matrix a) { return new Matrix(-a.m); }
    }
}
