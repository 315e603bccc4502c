/*
 * Converts a voltage to pH along a line through two calibration points: pH 4 at U4 and pH 7 at U7.
 * Setting either point recomputes the slope and offset. Etalon is true only once both points have
 * been set since the last Initialise.
 */
namespace Arduino
{
    public class PHMeter
    {
        double u4,u7,u,pH,a,b;
       
        bool etalon4, etalon7;
        public double U4
        { get { return u4; }
          set { u4 = value; etalon4 = true; recalcul(); }
        }
        public double U7
        { get { return u7; }
          set { u7 = value; etalon7 = true; recalcul(); }
        }
        public double U
        {
           get { return u; }
             // pH uses the a and b that recalcul last computed, and both stay 0 until a
             // calibration point is set.
             set { u = value; pH = a*u + b; }
        }
        public double PH
        { get { return pH; } }
        public PHMeter()
        {
            Initialise();
        }
        public void Initialise()
        {
            u4 = 1.54;
            u7 = 2.02;
            etalon4 = false;
            etalon7 = false;
        }
        public double GetPH(double acq)
        {
            U = acq;
            return pH;
        }
        public bool Etalon
        {
            get { return etalon4 && etalon7; }
        }
        void recalcul()
        {
            // With the default 1.54 and 2.02, this gives a 6.25 and b -5.625.
            a =  3.0 / (u7-u4);
            b = 7.0 - a * u7;
        }
    }
}
