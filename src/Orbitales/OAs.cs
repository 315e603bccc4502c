/*
 * Models Slater-type basis functions: the abstract base stores three Cartesian powers, a power of
 * r, an exponent and a coefficient, and Psi multiplies them out at a point. The subclasses fix
 * those values through base constructors and add weight properties for s, p and d functions.
 */
using System;
using HelixToolkit.Wpf;
using System.Windows.Media.Media3D;

namespace Orbitales
{
    public abstract class OA
    {
        /// <summary>
        /// x, y and z are the powers of dx, dy and dz in Psi, and r is the power of r_sura0;
        /// Math.Pow(v, 0) is 1, so a zero power drops its factor even at v = 0.
        /// </summary>
        protected int x, y, z, r;
        protected double zeta, coeff;
        public OA()
        {

        }
        public OA(OA other)
        {
            this.x = other.x;
            this.y = other.y;
            this.z = other.z;
            this.r =  other.r;
            this.zeta = other.zeta;
            this.coeff = other.coeff;
        }

        // type RHF, constructeur
        public OA(int _x, int _y, int _z, int _r, double _zeta, double _coeff)
        {
            this.x = _x;this.y = _y;this.z = _z;this.r = _r;
            this.zeta = _zeta;
            this.coeff = _coeff;
        }

        // type STO
        public double Psi(double dx, double dy, double dz, double r_sura0)
        {
            // Example: x = 1, y = z = r = 0, zeta = 1, coeff = 2 at dx = 0.5 and r_sura0 = 1 gives
            // 2 · 0.5 · e^-1 ≈ 0.368.
            return this.coeff * Math.Pow(dx, this.x) * Math.Pow(dy, this.y) * Math.Pow(dz, this.z) * Math.Pow(r_sura0, this.r) * Math.Exp(-this.zeta * r_sura0);
        }
    }

    public class OrbitaleS : OA
    {
        public double S { get; set; }
        public OrbitaleS() : base(0, 0, 0, 0, 0.0, 0.0)
        {
            S = 0.0;
        }
        /// <summary>
        /// The s weight is stored twice, as coeff for Psi and as S.
        /// </summary>
        public OrbitaleS(int nPQS, double zeta, double s) : base(0, 0, 0, nPQS, zeta, s)
        {
            S = s;
        }

        public OrbitaleS(OrbitaleS other) : base(other)
        {
            S = other.S;
        }
    }

    public class OrbitaleP : OA
    {
        /// <summary>
        /// Psi does not read PX, PY or PZ; it uses the inherited coefficient, which the weighted
        /// constructor sets to 1.0.
        /// </summary>
        public double PX { get; set; }
        public double PY { get; set; }
        public double PZ { get; set; }
        public OrbitaleP() : base()
        {
            PX = PY = PZ = 0.0;
        }
        /// <summary>
        /// nPQP becomes the power of r; px, py and pz are the weights of the three p functions.
        /// </summary>
        public OrbitaleP(int nPQP, double zeta, double px, double py, double pz) : base(0, 0, 0, nPQP, zeta, 1.0)
        {
            PX = px;
            PY = py;
            PZ = pz;
        }
        public OrbitaleP(OrbitaleP other)
        {
            PX = other.PX;
            PY = other.PY;
            PZ = other.PZ;
        }
    }

    // type STO-3G
    public class OrbitaleD : OA
    {
        public double DXY { get; set; }
        public double DXZ { get; set; }
        public double DYZ { get; set; }
        public double DX2 { get; set; }
        public double DZ2 { get; set; }     

        public OrbitaleD() : base()
        {
            DXY = DYZ = DXZ = DX2 = DZ2 = 0.0;
        }
        public OrbitaleD(double dxy, double dxz, double dyz, double dx2, double dz2) : base()
        {
            DXY = dxy;
            DXZ = dxz;
            DYZ = dyz;
            DX2 = dx2;
            DZ2 = dz2;
        }
        public OrbitaleD(OrbitaleD other)
        {
            DXY = other.DXY;
            DYZ = other.DYZ;
            DXZ = other.DXZ;
            DX2 = other.DX2;
            DZ2 = other.DZ2;
        }
    }
}
