/*
 * Describes one spectral peak by its position and height and computes its intensity at another
 * position, using the line shape chosen by a PIC value; a shape with no case yields 0.
 */
namespace Spectrosopie
{
    public class Pic
    {
        double nbH;
        double delta;

        #region attributs

        public double NbH
        {
            get { return nbH; }
            set { nbH = value; }
        }

        public double Delta
        {
            get { return delta; }
            set { delta = value; }
        }

        #endregion


        public Pic() : this(0, 0) { }

        public Pic(Pic pic) : this(pic.NbH, pic.Delta) { }

        public Pic(double nbH, double delta)
        {
            this.nbH = nbH;
            this.delta = delta;
        }

        public double GetIntensite(double delta, PIC typePic)
        {
            return GetIntensite(delta, typePic, 0.01);
        }

        public double GetIntensite(double delta, PIC typePic, double deltappm, bool hEchange = false)
        {
            // A non-positive width falls back to 0.01, so the DELTA window stays open and the
            // LORENTZ divisors are never zero.
            if (deltappm <= 0) { deltappm = 0.01; }

            double r = 0;
            switch (typePic)
            {
                case PIC.DELTA:
                    // Full height only within half the width on either side: with width 0.01 and
                    // the peak at 1.00, only positions strictly between 0.995 and 1.005 match.
                    if (System.Math.Abs(this.delta - delta) < deltappm / 2) { r = nbH; }
                    break;

                case PIC.GAUSS:
                    // Ignores the width: half height at the peak, falling by a factor of e for
                    // each 0.1 of distance.
                    r = 0.5 * nbH * System.Math.Exp(-10 * System.Math.Abs(this.delta - delta));
                    break;

                case PIC.LORENTZ:
                    // One width away, the normal shape gives nbH/1.1, while the hEchange shape
                    // starts at 0.305 times nbH and its squared term grows ten times slower.
                    r = hEchange ? (0.305 * nbH / (1 + ((delta - this.delta) / deltappm) * ((delta - this.delta) / (100 * deltappm)))) : (nbH / (1 + ((delta - this.delta) / deltappm) * ((delta - this.delta) / (10 * deltappm))));
                    break;
            }

            return r;
        }



    }
}
