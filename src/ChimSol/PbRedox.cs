/*
 * Configures and runs a redox titration simulation on top of the CalculRoche base, which supplies
 * the inherited fields and the simuler routine used here. Initialise, or one of the private fixed
 * setups, must run first: it copies concentrations, constants and stoichiometry into the inherited
 * state and sets flagInit. Calcul then sets the upper burette volume and calls calculRoche.
 * calculRoche splits the volume range into passes according to the precision, runs simuler on each
 * pass and copies the arrays that simuler fills (memvol, meme, memcplx, mempcpt) into Resultat
 * rows. The value returned is the total number of points written.
 */
using System;
using System.Collections.Specialized;
using System.Linq;

using Simulation;

namespace ChimSol
{
    public class PbRedox : CalculRoche {
        public PbRedox() : base() { }
        /// <summary>
        /// Species and complex counts come from the lengths of Cbecher and beta. No precipitates
        /// are set up, FlagH is false, and VMax starts at 10 until Calcul replaces it.
        /// </summary>
        public override void Initialise(double aV0, double[] Cbecher, double[] Cburette,
            double[] beta, double[,] S, double[] Ks, double[,] SP,
            int nbEsp, int nbCplx, int nbPcpt, bool flagH, bool flagImposePH, double imposePH, int iDefaut)
        {
            V0 = aV0;
            VMin = 0;
            VMax = 10;
            NbEsp = Cbecher.Count();
            NbCplx = beta.Count();
            NbPcpt = 0;
            pbredox = true;
            FlagH = false;

            C0 = Cbecher;
            Ct = Cburette;
            PKD = beta;
            SCplx = S;
            PKS = new double[] { };
            SPcpt = new double[0, 0];


            // All 16 tampon slots are cleared so that only slot 1 is active, which matches
            // IndiceDefaut 1.
            for (int i = 0; i <= 15; i++)
            {
                tampon[i] = false;
                valtampon[i] = 0.0;
            }
            tampon[1] = true;
            IndiceDefaut = 1;
            flagInit = true;
        }
        /// <summary>
        /// vBurette becomes VMax, so calculRoche simulates volumes from 0 up to vBurette.
        /// </summary>
        public int Calcul(double vBurette,
            ref Resultat resultat, Dosage dosage)
        {
            this.VMax = vBurette;
            return calculRoche(ref resultat, dosage);
        }
        /// <summary>
        /// This overload hides the base one with new and always returns -1 without reading data.
        /// </summary>
        public new int Calcul(StringCollection data, Dosage dosage)
        {
            return -1;
        }
        /// <summary>
        /// Returns the number of points added to resultat across all passes.
        /// </summary>
        private int calculRoche(ref Resultat resultat, Dosage dosage)
        {
            int nptmem = 0;
            int npasmax = 1;
            int precision = dosage.Precision;
            // Precision 1 to 6 keeps a single pass, while 7, 8, 9 and 10 give 2, 4, 6 and 8
            // passes. Any other value keeps the default of 1.
            switch (precision)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    npasmax = 1;
                    break;
                case 7:
                    npasmax = 2;
                    break;
                case 8:
                    npasmax = 4;
                    break;
                case 9:
                    npasmax = 6;
                    break;
                case 10:
                    npasmax = 8;
                    break;
            }

            // Example: VMax 10 and precision 8 give npasmax 4 and dv 2.5, so simuler runs over
            // 0–2.5, 2.5–5, 5–7.5 and 7.5–10.
            double dv = VMax / (double)npasmax;
            for (int npas = 0; npas < npasmax; npas++)
            {
                simuler(precision, (double)npas * dv, (double)(npas + 1) * dv);
                // simuler refills nbpt and the mem arrays, which are read from index 1. Each pass
                // must therefore be copied out before the next pass overwrites them, and row
                // nptmem + i - 1 keeps the rows from all passes contiguous from row 0.
                for (int i = 1; i <= nbpt; i++)
                {
                    resultat.AddPt();
                    double v = memvol[i];
                    resultat.SetValeur(0, nptmem + i - 1, v);
                    double e;
                    // Column 1 holds meme column 4 negated, and column 2 holds meme column 2
                    // multiplied by -0.06.
                    e = meme[i, 4];
                    resultat.SetValeur(1, nptmem + i - 1, -e);
                    // The remaining columns start at ResultatUtil.OffsetBase. They hold NbEsp - 1
                    // values taken as 10 raised to meme columns 4 onward, then ncop values as
                    // powers of 10 of memcplx, then npr mempcpt values copied unchanged.
                    int ind = ResultatUtil.OffsetBase;
                    e = -meme[i, 2] * 0.06;
                    resultat.SetValeur(2, nptmem + i - 1, e);
                    for (int j = 1; j < NbEsp; j++)
                    {
                        e = Math.Pow(10, meme[i, j + 3]);
                        resultat.SetValeur(ind, nptmem + i - 1, e);
                        ind++;
                    }
                    for (int j = 0; j < ncop; j++)
                    {
                        e = Math.Pow(10, memcplx[i, j + 1]);
                        resultat.SetValeur(ind, nptmem + i - 1, e);
                        ind++;
                    }
                    for (int j = 0; j < npr; j++)
                    {
                        e = mempcpt[i, j + 1];
                        resultat.SetValeur(ind, nptmem + i - 1, e);
                        ind++;
                    }
                }
                // Example: if each of 4 passes yields 50 points, rows 0–49, 50–99, 100–149 and
                // 150–199 are filled and 200 is returned.
                nptmem = nptmem + nbpt;
            }
            return nptmem;
        }
        /// <summary>
        /// Fixed setup with three species and two complexes. SCplx rows are species and its columns
        /// are complexes, so complex 0 combines species 0 and 1, and complex 1 combines species 0
        /// and 2, each with coefficient 1.
        /// </summary>
        private void testCeFe()
        {
            V0 = 10.0;
            VMin = 0.0;
            VMax = 5.0;
            NbEsp = 3;
            NbCplx = 2;
            NbPcpt = 0;
            pbredox = true;
            FlagH = false;

            C0 = new double[] { 0.1, 0.1, 0.05 };
            Ct = new double[] { 0.0, 0.0, 0.1 };
            PKD = new double[] { 12.0, 22.0 };
            SCplx = new double[NbEsp, NbCplx];
            SCplx[0, 0] = 1.0;
            SCplx[1, 0] = 1.0;
            SCplx[0, 1] = 1.0;
            SCplx[2, 1] = 1.0;
            PKS = new double[] { };
            SPcpt = new double[0, 0];


            for (int i = 0; i <= 15; i++)
            {
                tampon[i] = false;
                valtampon[i] = 0.0;
            }
            tampon[1] = true;
            IndiceDefaut = 1;
            flagInit = true;
        }
        /// <summary>
        /// Fixed setup with four species. Complex 1 takes species 0, 1 and 3 with coefficients 8, 5
        /// and 1, tampon slot 0 is active with value 0, and IndiceDefaut is 2.
        /// </summary>
        private void testMnO4Fe()
        {
            V0 = 10.0;
            VMin = 0.05;
            VMax = 5.0;
            C0 = new double[] { 1.0, 0.1, 0.1, 0.0 };
            Ct = new double[] { 0.0, 0.0, 0.0, 0.1 };
            NbEsp = 4;
            NbCplx = 2;
            NbPcpt = 0;
            pbredox = true;
            FlagH = false;

            PKD = new double[] { 215, 1127 };
            SCplx = new double[NbEsp, NbCplx];
            SCplx[1, 0] = 1;
            SCplx[2, 0] = 1;
            SCplx[0, 1] = 8;
            SCplx[1, 1] = 5;
            SCplx[3, 1] = 1;
            PKS = new double[] { };
            SPcpt = new double[0, 0];
            for (int i = 0; i <= 15; i++)
            {
                tampon[i] = false;
                valtampon[i] = 0.0;
            }
            tampon[0] = true;
            valtampon[0] = 0.0;
            IndiceDefaut = 2;

            flagInit = true;
        }
    }
}
