/*
 * Evaluates hydrogen-atom orbitals at a point in units of a0: the psi_ functions give radial parts
 * of r, and the 3D functions multiply them by a real angular factor built from x, y, z.
 * FonctionOnde dispatches on a CHOIX_OA value, while p and d share the division by r or r² that
 * turns coordinates into direction cosines.
 */
using System;

namespace Orbitales
{
    /// <summary>
    /// Fonctions d'onde de l'atome d'hydrogène (Z = 1), distances en unité a0 : parties radiales R(n,l) et
    /// fonctions complètes R·Y réelles.
    /// </summary>
    public static class OAUtil
    {
        /// <summary>
        /// Normalization constants of the real spherical harmonics for l = 0, 1 and 2; Y1
        /// multiplies a cosine such as z/r, Y2 a product such as xy/r².
        /// </summary>
        private static readonly double Y00 = 1 / Math.Sqrt(4 * Math.PI);
        private static readonly double Y1 = Math.Sqrt(3 / (4 * Math.PI));
        private static readonly double Y2 = Math.Sqrt(15 / (4 * Math.PI));

        // parties radiales
        public static double psi_1s(double r) { return 2 * Math.Exp(-r); }
        /// <summary>
        /// The factor (2 - r) gives 2s its radial node at r = 2 a0, where the value changes sign.
        /// </summary>
        public static double psi_2s(double r) { return (2 - r) * Math.Exp(-r / 2) / (2 * Math.Sqrt(2)); }
        /// <summary>
        /// The quadratic 27 - 18r + 2r² vanishes near r ≈ 1.90 and r ≈ 7.10, the two radial nodes
        /// of 3s.
        /// </summary>
        public static double psi_3s(double r) { return 2 * (27 - 18 * r + 2 * r * r) * Math.Exp(-r / 3) / (81 * Math.Sqrt(3)); }
        public static double psi_2p(double r) { return r * Math.Exp(-r / 2) / (2 * Math.Sqrt(6)); }
        public static double psi_3p(double r) { return 4 * r * (6 - r) * Math.Exp(-r / 3) / (81 * Math.Sqrt(6)); }
        public static double psi_3d(double r) { return 4 * r * r * Math.Exp(-r / 3) / (81 * Math.Sqrt(30)); }

        // fonctions d'onde complètes
        public static double psi3D_1s(double x, double y, double z) { return Y00 * psi_1s(Math.Sqrt(x * x + y * y + z * z)); }
        public static double psi3D_px(double x, double y, double z) { return p(x, x, y, z); }
        public static double psi3Dc_dxy(double x, double y, double z) { return d(Y2 * x * y, x, y, z); }
        public static double psi3Dc_dxz(double x, double y, double z) { return d(Y2 * x * z, x, y, z); }
        public static double psi3Dc_dyz(double x, double y, double z) { return d(Y2 * y * z, x, y, z); }
        public static double psi3Dc_dx2y2(double x, double y, double z) { return d(Y2 * (x * x - y * y) / 2, x, y, z); }
        /// <summary>
        /// For dz2 the angular factor is 3z² - r² with its own constant; at (0, 0, 1) it gives
        /// 2·sqrt(5/(16π)) before d divides by r².
        /// </summary>
        public static double psi3Dc_dz2(double x, double y, double z) { return d(Math.Sqrt(5 / (16 * Math.PI)) * (3 * z * z - (x * x + y * y + z * z)), x, y, z); }

        /// <summary>
        /// Valeur de l'orbitale choisie au point (x, y, z) ; P est l'orbitale 2pz, P3 la 3pz.
        /// </summary>
        public static double FonctionOnde(CHOIX_OA choix, double x, double y, double z)
        {
            double r = Math.Sqrt(x * x + y * y + z * z);
            switch (choix)
            {
                case CHOIX_OA.S1: return Y00 * psi_1s(r);
                case CHOIX_OA.S2: return Y00 * psi_2s(r);
                case CHOIX_OA.S3: return Y00 * psi_3s(r);
                // Equal-weight sum of the three s orbitals; dividing by sqrt(3) keeps it
                // normalized because hydrogen orbitals are orthonormal.
                case CHOIX_OA.S1S2S3: return Y00 * (psi_1s(r) + psi_2s(r) + psi_3s(r)) / Math.Sqrt(3);
                case CHOIX_OA.P: return p(z, x, y, z);
                // At the nucleus z/r is undefined, so 0 is returned instead of dividing by zero.
                case CHOIX_OA.P3: return r == 0 ? 0 : Y1 * z / r * psi_3p(r);
                case CHOIX_OA.PX: return p(x, x, y, z);
                case CHOIX_OA.PY: return p(y, x, y, z);
                case CHOIX_OA.PZ: return p(z, x, y, z);
                case CHOIX_OA.DXY: return psi3Dc_dxy(x, y, z);
                case CHOIX_OA.DXZ: return psi3Dc_dxz(x, y, z);
                case CHOIX_OA.DYZ: return psi3Dc_dyz(x, y, z);
                case CHOIX_OA.DX2Y2: return psi3Dc_dx2y2(x, y, z);
                case CHOIX_OA.DZ2: return psi3Dc_dz2(x, y, z);
            }
            // Any choice not listed above yields 0.
            return 0;
        }

        // 2p : R21(r)·sqrt(3/4pi)·u/r
        private static double p(double u, double x, double y, double z)
        {
            double r = Math.Sqrt(x * x + y * y + z * z);
            return r == 0 ? 0 : Y1 * u / r * psi_2p(r);
        }

        // 3d : R32(r)·(partie angulaire)/r²
        private static double d(double angulaire, double x, double y, double z)
        {
            double r2 = x * x + y * y + z * z;
            // Dividing by r² makes the angular factor depend only on direction; for dxy at (1, 1,
            // 0) this gives Y2·1/2 times psi_3d(√2).
            return r2 == 0 ? 0 : angulaire / r2 * psi_3d(Math.Sqrt(r2));
        }
    }
}
