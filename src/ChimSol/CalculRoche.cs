using System;
using System.Collections.Generic;
using System.Linq;

namespace ChimSol
{
    public class CalculRoche
    {
        /// <summary>
        /// Highest species index: species arrays have nbrmax + 1 slots and the solver loops use
        /// them from index 1.
        /// </summary>
        private const int nbrmax = 15;
        /// <summary>
        /// Highest index for solubility equilibria, which are the columns of pxpr and the entries
        /// of pks, etapr and etaprsortie; those arrays are also used from 1.
        /// </summary>
        private const int nprmax = 10;

        /// <summary>
        /// demi is the activity floor of calca. Emi and Ema bound the log activity E, and lmin is
        /// the lowest log concentration F that calcf and calcf1 keep.
        /// </summary>
        private const double demi = 1e-200;
        private const double Emi = -200.0;
        private const double lmin = -200.0;
        private const double Ema = 200.0;

        /// <summary>
        /// Natural log of 10, so Math.Exp(x * ld) gives 10^x and Math.Log(a) / ld gives log10(a);
        /// calca, calce and cas1 use it to convert between A and E.
        /// </summary>
        private double ld;
        /// <summary>
        /// Set to 1e-14 here and again in prepare1. calca derives om = ki / A[1], and calcf1 raises
        /// A[1] back to ki when halving pushes it lower.
        /// </summary>
        private double ki;
        /// <summary>
        /// nbr is the number of species rows in use (1..nbr), set by prepare1. nblimbas caps the
        /// plain iterations of a point in cas1, nblim caps each midpoint attempt in cas2 and cas3,
        /// and nboucle counts the steps of such an attempt.
        /// </summary>
        private int nbcourbe, nboucle, nblim, nblimbas, nbr;
        /// <summary>
        /// reduire tells inverse to solve only the species listed in transp. pare is raised by
        /// resumhq when a substituted residual drops below -1e-4, and tester then rejects. ipa
        /// decides whether noyau(2) calls resumhq; proh and prh record whether an active
        /// equilibrium has a negative or a positive coefficient on species 1.
        /// </summary>
        private bool reduire, pare, ipa, proh, prh;
        /// <summary>
        /// nabs counts the species left out of the solved system (buffered or with zero totals);
        /// ifin is nbr + 1 and bounds the loop in testpa that fills parpt.
        /// </summary>
        private int nabs, ifin;
        /// <summary>
        /// Number of equilibria the last testpa found active; tester runs its equilibrium checks
        /// only while this is positive.
        /// </summary>
        private int npra;

        /// <summary>
        /// c[i, k] is xst[i, k] times B[k], the amount of species i held in complex k; calcc writes
        /// it and calcq reads it. Its 56 columns match xst, pkd and B.
        /// </summary>
        private double[,] c = new double[(nbrmax + 1), (55 + 1)];
        /// <summary>
        /// Newton matrix from calcq: q[i, j] is minus the derivative of residual HE[i] with respect
        /// to ln A[j]. resumhq rewrites rows of it and inverse overwrites it during elimination, so
        /// it is rebuilt on every step.
        /// </summary>
        private double[,] q = new double[(nbrmax + 1), (nbrmax + 1)];
        private double[] ajout = new double[(nbrmax + 1)];
        /// <summary>
        /// cini and ctit hold the starting and the added concentration of each species, copied from
        /// C0 and Ct by prepare1; prepare2 and incrementet mix them into T.
        /// </summary>
        private double[] cini = new double[(nbrmax + 1)];
        private double[] ctit = new double[(nbrmax + 1)];
        private double[] H = new double[(nbrmax + 1)];
        /// <summary>
        /// Total concentration of each non-buffered species at volume v. Buffered species keep T =
        /// 0, since initialiseHTEDAQ zeroes it and neither prepare2 nor incrementet writes it for
        /// them.
        /// </summary>
        private double[] T = new double[(nbrmax + 1)];
        /// <summary>
        /// Log10 activity of each species, which is what the solver finds; calca derives A = 10^E
        /// from it, and incrementee moves it by D.
        /// </summary>
        private double[] E = new double[(nbrmax + 1)];
        /// <summary>
        /// Newton step in log10 units from inverse, indexed by species and limited to a size of 2;
        /// tester accepts a point when every non-buffered |D| is at most 1e-5.
        /// </summary>
        private double[] D = new double[(nbrmax + 1)];
        /// <summary>
        /// Activities, 10^E. calca refreshes them at the start of each step, but inverse swaps them
        /// along with its pivot rows, so after inverse their order no longer follows the species.
        /// </summary>
        private double[] A = new double[(nbrmax + 1)];
        /// <summary>
        /// For a buffered species, calca fixes the activity at 10^-valtampon and calce fixes E at
        /// -valtampon.
        /// </summary>
        protected double[] valtampon = new double[(nbrmax + 1)];
        /// <summary>
        /// Upper bound for E in cas1: log10 of the species' total (0 when that total is not
        /// positive) and 1 for species 1. calcf1 also takes its ceiling for complex logs from it.
        /// </summary>
        private double[] El = new double[(nbrmax + 1)];
        /// <summary>
        /// Residual of each species from calcc: total minus free activity minus the amounts in
        /// complexes, plus om for species 1. resumhq and inverse overwrite it, while hea keeps the
        /// calcc copy.
        /// </summary>
        private double[] HE = new double[(nbrmax + 1)];
        /// <summary>
        /// hea is the calcc copy of HE, read by tester; memhea is the copy testpa takes of hea,
        /// read by classeproetapr.
        /// </summary>
        private double[] hea = new double[(nbrmax + 1)];
        private double[] memhea = new double[(nbrmax + 1)];
        /// <summary>
        /// F[k] is log10 of complex k's concentration, pkd[k] + Σ xst[i, k]·E[i]; B[k] is 10^F[k],
        /// or 0 when F is 0 or too low.
        /// </summary>
        private double[] B = new double[(55 + 1)];
        private double[] F = new double[(55 + 1)];
        /// <summary>
        /// For each stored point, the number of equilibria testpa found active there; cas2 and cas3
        /// compare neighbouring points by it.
        /// </summary>
        private double[] memptact = new double[(512 + 1)];
        /// <summary>
        /// Rows 1..nbpt each hold one stored point: meme keeps E, memt T, memvol v, memcplx the
        /// complex logs, mempcpt an amount per imposed equilibrium and memetapr the active pattern.
        /// initialisememet clears rows 0..256, and cas3 inserts only while nbpt is below 255.
        /// </summary>
        protected double[,] meme = new double[(512 + 1), (nbrmax + 1)];
        protected double[] memvol = new double[(512 + 1)];
        protected double[,] memcplx = new double[(512 + 1), (55 + 1)];
        protected double[,] mempcpt = new double[(512 + 1), (nprmax + 1)];
        private double[,] memt = new double[(512 + 1), (nbrmax + 1)];
        private double[,] dce = new double[(512 + 1), (21 + 1)];
        private double[,] cr = new double[(512 + 1), (21 + 1)];
        private double[,] ce = new double[(512 + 1), (21 + 1)];
        private double[,] cmax = new double[(2 + 1), (21 + 1)];
        /// <summary>
        /// pks[k] is the log constant of equilibrium k and pxpr[i, k] the coefficient of species i
        /// in it; testpa counts equilibrium k as active when Σ pxpr·E + pks reaches its threshold.
        /// </summary>
        private double[] pks = new double[(nprmax + 1)];
        private double[] pkd = new double[(55 + 1)];
        private double[,] pxpr = new double[(nbrmax + 1), (nprmax + 1)];
        /// <summary>
        /// xst[i, k] is the coefficient of species i in complex k, whose log constant is pkd[k];
        /// calcf, calcc and calcq all read it.
        /// </summary>
        private double[,] xst = new double[(nbrmax + 1), (55 + 1)];
        /// <summary>
        /// Species kept in the solved system when reduire is set, in rising order as built by
        /// preparedeb, so transp[i] is at least i.
        /// </summary>
        private int[] transp = new int[(nbrmax + 1)];
        /// <summary>
        /// For each candidate pattern in proetapr, how many equilibria it switches on;
        /// calculnbptact fills it.
        /// </summary>
        private double[] nbptact = new double[(20 + 1)];
        /// <summary>
        /// Equilibria imposed on the current solve: resumhq turns them into saturation rows, and
        /// tester requires this pattern to equal the one testpa finds.
        /// </summary>
        private bool[] etapr = new bool[(nprmax + 1)];
        private bool[] etapr1 = new bool[(nprmax + 1)];
        /// <summary>
        /// Pattern of the right-hand point, saved by cas2 and cas3 for their second attempt.
        /// </summary>
        private bool[] etapr2 = new bool[(nprmax + 1)];
        /// <summary>
        /// Output of testpa: which equilibria are at or past their threshold for the current E.
        /// </summary>
        private bool[] etaprsortie = new bool[(nprmax + 1)];
        /// <summary>
        /// Buffered species: their activity is fixed by valtampon, and they get no residual, no
        /// step and no total.
        /// </summary>
        protected bool[] tampon = new bool[(nbrmax + 1)];
        /// <summary>
        /// False for indices above nbr and for species 2..nbr whose starting and added
        /// concentrations are both 0; calca and calce give such species A = 0 and E = 0.
        /// </summary>
        private bool[] present = new bool[(nbrmax + 1)];
        /// <summary>
        /// Species appearing in at least one active equilibrium, set by testpa; tester checks the
        /// sign of their residuals.
        /// </summary>
        private bool[] parpt = new bool[(nbrmax + 1)];
        /// <summary>
        /// Whether complex k takes part: prepare1 sets 1..ncop to true, and calcf, calcc and calcq
        /// skip any complex where it is false.
        /// </summary>
        private bool[] copa = new bool[(55 + 1)];
        /// <summary>
        /// Candidate patterns: cas1 stores testpa's result for each of the first 20 iterations of a
        /// point, and classeproetapr reorders these into nbcaspr distinct candidates.
        /// </summary>
        private bool[,] proetapr = new bool[(20 + 1), (nprmax + 1)];
        private bool[,] memetapr = new bool[(512 + 1), (nprmax + 1)];

        /// <summary>
        /// ki / A[1], or 1 when A[1] is at or below demi. calcc adds it to HE[1] unless species 1
        /// is buffered, and calcq adds it to q[1, 1].
        /// </summary>
        private double om;
        /// <summary>
        /// v is the added volume of the current point and vo the starting volume; every total is
        /// mixed as (cini·vo + ctit·v) / (v + vo).
        /// </summary>
        private double v, vo, vmin, vmax, potmin;
        private int iplprinc;
        private int iplsec;
        private double pLprincmin;
        private double pLprincmax;
        private double pLsecmin;
        private double pLsecmax;
        private double cEpL;

        private int gi;
        /// <summary>
        /// Counts solver steps over all attempts of the current cas1 point; it is reset for each
        /// point.
        /// </summary>
        private int compteur;
        /// <summary>
        /// Number of candidate patterns left in proetapr by classeproetapr, at most 20.
        /// </summary>
        private int nbcaspr = 0;

        /// <summary>
        /// Number of stored points in the mem* rows; decalmeme and decalce raise it by one for each
        /// inserted point.
        /// </summary>
        protected int nbpt;
        /// <summary>
        /// ncop and npr are the numbers of complexes and of equilibria, which prepare1 takes from
        /// the lengths of PKD and PKS.
        /// </summary>
        protected int ncop;
        protected int npr;

        /// <summary>
        /// Set by Initialise; prepare1 copies the caller's data only when it is true.
        /// </summary>
        protected bool flagInit = false;

        protected double VMin;
        protected double VMax;
        protected double V0;
        /// <summary>
        /// Starting and added concentrations per species as passed to Initialise, indexed from 0;
        /// prepare1 moves them to species 1.. or 2.. depending on FlagH.
        /// </summary>
        protected double[] C0;
        protected double[] Ct;
        /// <summary>
        /// Base-10 log constants built by Initialise; prepare1 copies them into pkd and pks from
        /// index 1 and may adjust them there.
        /// </summary>
        protected double[] PKD;
        protected double[] PKS;
        protected double[,] SCplx;
        protected double[,] SPcpt;
        protected int NbEsp;
        protected int NbCplx;
        protected int NbPcpt;
        /// <summary>
        /// When true, the caller's rows map to species 1.. onwards; when false, prepare1 adds
        /// species 1 itself as a buffered slot and shifts the caller's species to 2.. onwards.
        /// </summary>
        protected bool FlagH;
        /// <summary>
        /// Number of volume steps chosen by simuler; cas1 computes NbPtEffectif + 1 points.
        /// </summary>
        protected int NbPtEffectif;
        protected int IndiceDefaut;
        /// <summary>
        /// Starts false; when true, calcf1 leaves out equilibria and complexes that have a nonzero
        /// coefficient on species 2.
        /// </summary>
        protected bool pbredox;


        /// <summary>
        /// Leaves the solver empty: flagInit stays false until Initialise runs, and without it
        /// prepare1 copies no constants or concentrations.
        /// </summary>
        public CalculRoche()
        {
            ld = Math.Log(10);
            ki = 1e-14;

            reduire = pare = ipa = proh = prh = pbredox = false;
            ncop = nabs = ifin = npr = npra = 0;
            nbcourbe = nbpt = nboucle = nblim = nblimbas = nbr = 0;
            om = 0;
            v = vo = vmin = vmax = potmin = 0;

            nbcaspr = 0;
            iplprinc = 0;
            iplsec = 0;
            gi = 0;
            compteur = 0;
            nbcaspr = 0;
            pLprincmin = 0;
            pLprincmax = 0;
            pLsecmin = 0;
            pLsecmax = 0;
            cEpL = 0;
            flagInit = false;
        }

        /// <summary>
        /// Records the caller's volume, concentrations and coefficient tables and turns the
        /// constants into base-10 logs; prepare1 reads all of this later, when simuler runs.
        /// </summary>
        public virtual void Initialise(
          double aV0,
          double[] Cbecher,
          double[] Cburette,
          double[] beta,
          double[,] S,
          double[] Ks,
          double[,] SP,
          int nbEsp,
          int nbCplx,
          int nbPcpt,
          bool flagH,
          bool flagImposePH,
          double imposePH,
          int iDefaut
        )
        {
            this.V0 = aV0;
            this.C0 = Cbecher;
            this.Ct = Cburette;
            this.NbEsp = nbEsp;
            this.NbCplx = nbCplx;
            this.NbPcpt = nbPcpt;

            int i;
            // With flagH, beta[0] is skipped and PKD holds +log10 of beta[1..]; for example
            // beta[1] = 1e5 gives PKD[0] = 5. A beta that is not positive gives 0.
            if (flagH)
            {
                this.PKD = new double[this.NbCplx - 1];
                for (i = 0; i < this.NbCplx - 1; ++i)
                    this.PKD[i] = beta[i + 1] > 0.0 ? Math.Log10(beta[i + 1]) : 0.0;
            }
            else
            {
                // Without flagH every beta is used and PKD is -log10(beta); beta = 1e-5 gives 5.
                this.PKD = new double[this.NbCplx];
                for (i = 0; i < this.NbCplx; ++i)
                    this.PKD[i] = beta[i] > 0.0 ? -Math.Log10(beta[i]) : 0.0;
            }

            // PKS is -log10(Ks), so Ks = 1e-10 gives 10; a Ks that is not positive gives 0.
            this.PKS = new double[this.NbPcpt];
            for (i = 0; i < this.NbPcpt; ++i)
                this.PKS[i] = Ks[i] > 0.0 ? -Math.Log10(Ks[i]) : 0.0;

            this.SCplx = S;
            this.SPcpt = SP;
            this.FlagH = flagH;
            // Clears every buffer flag first, so a value imposed by an earlier call does not
            // survive into this one.
            for (int index = 0; index <= nbrmax; ++index)
            {
                this.tampon[index] = false;
                this.valtampon[index] = 0.0;
            }
            if (flagImposePH)
            {
                // Species 1 becomes buffered, and calca then fixes its activity at 10^-imposePH.
                this.tampon[1] = true;
                this.valtampon[1] = imposePH;
            }
            this.IndiceDefaut = iDefaut;

            this.flagInit = true;

        }

        /// <summary>
        /// Maps the precision level to the number of equal volume steps in the first pass: 1
        /// gives 25, 2 or 3 give 50, 4 to 6 give 100, and any other value, including 0 or
        /// negatives, gives 250. The curve has one point more, from vmin to vmax.
        /// </summary>
        protected void simuler(int precision, double aVmin, double aVmax)
        {
            switch (precision)
            {
                case 1:
                    this.NbPtEffectif = 25;
                    break;
                case 2:
                case 3:
                    this.NbPtEffectif = 50;
                    break;
                case 4:
                case 5:
                case 6:
                    this.NbPtEffectif = 100;
                    break;
                default:
                    this.NbPtEffectif = 250;
                    break;
            }
            // These reach vmin and vmax only through prepare1 inside cas1, and only once flagInit
            // is set.
            this.VMin = aVmin;
            this.VMax = aVmax;
            
          // Runs cas1, which fills the mem* rows 1..nbpt before returning; a point that does not
          // converge ends the curve there.
          this.resol(1);
        }

    /// <summary>
    /// Runs one pass: 1 computes the curve point by point, 2 and 3 refine it by inserting
    /// midpoints, and any other value does nothing.
    /// </summary>
    private void resol(int cas)
    {
        switch (cas)
        {
            case 1:
                this.cas1();
                break;
            case 2:
                this.cas2();
                break;
            case 3:
                this.cas3();
                break;
            default:
                break;
        }
    }


        private void dsk(string st)
        {
        }

        /// <summary>
        /// Decides which equilibria are active for the current E: the index of equilibrium k is Σ
        /// pxpr[i, k]·E[i] + pks[k], and k is active when the index is at least the threshold.
        /// Example: coefficients 1 on species 2 and 2 on species 3, with E = -3 and -2 and pks = 7,
        /// give -3 - 4 + 7 = 0, so k is active. It also sets proh, prh, ipa, npra and parpt.
        /// </summary>
        private void testpa(bool cas)
        {
            double[] numArray = new double[(nprmax + 1)];
            this.ipa = false;
            this.proh = false;
            this.prh = false;
            this.npra = 0;
            int index;
            for (index = 0; index <= nprmax; ++index)
                this.etaprsortie[index] = false;
            for (index = 0; index <= nbrmax; ++index)
                this.parpt[index] = false;
            checked
            {
                // The copy into memhea is taken before the npr check, so memhea follows hea even
                // when there are no equilibria.
                for (index = 1; index <= nbrmax; ++index)
                    this.memhea[index] = this.hea[index];
                double num1;
                // With cas true the threshold is exactly 0; with false an index down to -1e-7
                // still counts as active, so -5e-8 passes.
                if (cas)
                    num1 = 0.0;
                else
                    num1 = -1E-07;
                if (!(this.npr > 0))
                    return;
                int num2 = this.npr;
                for (int index1 = 1; index1 <= num2; ++index1)
                {
                    numArray[index1] = 0.0;
                    int num3 = this.nbr;
                    for (int index2 = 1; index2 <= num3; ++index2)
                    {
                        if (this.pxpr[index2, index1] != 0.0)
                        {
                            // An absent species adds -100 in place of its E, which keeps that
                            // equilibrium far below the threshold.
                            if (this.present[index2])
                                numArray[index1] = numArray[index1] + this.pxpr[index2, index1] * this.E[index2];
                            else
                                numArray[index1] = numArray[index1] - 100.0;
                        }
                    }
                    // A pks of exactly 1000 is handled the same way: -100 is added in place of the
                    // constant.
                    if (this.pks[index1] != 1000.0)
                           numArray[index1] = numArray[index1] + this.pks[index1]; 
                    else
                           numArray[index1] = numArray[index1] - 100.0;
                    if (numArray[index1] >= num1)
                    {
                        this.etaprsortie[index1] = true;
                        // Only the sign of species 1's coefficient is recorded here; tester uses
                        // proh and prh to judge the sign of species 1's residual.
                        if (this.pxpr[1, index1] < 0.0)
                            this.proh = true;
                        else if (this.pxpr[1, index1] > 0.0)
                            this.prh = true;
                        this.ipa = true;
                        this.npra = checked(this.npra + 1);
                        int num30 = this.ifin;
                        for (int index2 = 1; index2 <= num30; ++index2)
                        {
                            if (this.pxpr[index2, index1] != 0.0)
                                this.parpt[index2] = true;
                        }
                    }
                    else
                        this.etaprsortie[index1] = false;
                }
            }
        }

        /// <summary>
        /// Zeroes the species vectors and q. cas1 calls it only at the first point, which is why
        /// buffered species keep T = 0 for the whole curve.
        /// </summary>
        private void initialiseHTEDAQ()
        {
            for (int index1 = 0; index1 <= nbrmax; ++index1)
            {
                this.H[index1] = 0.0;
                this.T[index1] = 0.0;
                this.E[index1] = 0.0;
                this.D[index1] = 0.0;
                this.A[index1] = 0.0;
                checked
                {
                    for (int index2 = 0; index2 <= nbrmax; ++index2)
                        this.q[index1, index2] = 0.0;
                }
            }
        }

        /// <summary>
        /// Marks species 1..nbr present and the rest absent, then, if any species is buffered or
        /// has zero totals, sets reduire and lists in transp the species that stay in the linear
        /// system.
        /// </summary>
        private void preparedeb()
        {
            checked
            {
                // ifin bounds the loop in testpa that marks parpt.
                this.ifin = this.nbr + 1;
                this.nabs = 0;
                this.reduire = false;
                int num1 = this.nbr;
                for (int index = 1; index <= num1; ++index)
                    this.present[index] = true;
                int num2 = nbrmax;
                for (int index = this.ifin; index <= num2; ++index)
                    this.present[index] = false;
                int index1;
                // The zero-total test starts at species 2, so species 1 is never marked absent.
                for (index1 = 2; index1 <= this.nbr; ++index1)
                {
                    if (this.cini[index1] == 0.0 & this.ctit[index1] == 0.0)
                        this.reduire = true;
                }
                int num4 = this.nbr;
                for (int index2 = 1; index2 <= num4; ++index2)
                {
                    if (this.tampon[index2])
                        this.reduire = true;
                }
                // Builds transp in rising order and counts the other species in nabs. Example: nbr
                // = 4, species 1 buffered and species 3 with zero totals give nabs = 2 and transp
                // = {2, 4}, so inverse solves for 2 unknowns.
                if (this.reduire)
                {
                    int index2;
                    // A buffered species 1 is counted in nabs; otherwise it becomes the first kept
                    // species, with transp[1] = 1.
                    if (this.tampon[1])
                    {
                        this.nabs = 1;
                        index2 = 0;
                    }
                    else
                        this.transp[index2 = 1] = 1;
                    for (index1 = 2; index1 <= this.nbr; ++index1)
                        this.transp[index1] = 0;
                    for (index1 = 2; index1 <= this.nbr; ++index1)
                    {
                        if (this.cini[index1] == 0.0 & this.ctit[index1] == 0.0)
                        {
                            this.nabs = this.nabs + 1;
                            this.present[index1] = false;
                        }
                        else if (this.tampon[index1])
                            this.nabs = this.nabs + 1;
                        else
                            this.transp[index2 = index2 + 1] = index1;
                    }
                }
                for (index1 = 1; index1 <= this.nbr; ++index1)
                    this.dsk("145");
            }
        }

        /// <summary>
        /// Clears the coefficient and concentration tables, then, if Initialise has run, copies its
        /// 0-based inputs into the 1-based tables the solver uses, and finally calls preparedeb.
        /// </summary>
        private void prepare1()
        {
            this.ki = 1E-14;
            for (int index = 0; index <= nbrmax; ++index)
            {
                this.cini[index] = 0.0;
                this.ctit[index] = 0.0;
            }
            int num1 = 0;
            while (num1 <= nbrmax)
            {
                for (int index = 0; index <= 45; ++index)
                    this.xst[num1, index] = 0.0;
                checked { ++num1; }
            }
            int num2 = 0;
            while (num2 <= nbrmax)
            {
                for (int index = 0; index <= nprmax; ++index)
                    this.pxpr[num2, index] = 0.0;
                checked { ++num2; }
            }
            for (int index1 = 0; index1 <= 45; ++index1)
                this.pkd[index1] = 0.0;
            for (int index2 = 0; index2 <= nprmax; ++index2)
                this.pks[index2] = 0.0;
            if (this.flagInit)
            {
                this.vo = this.V0;
                this.vmin = this.VMin;
                this.vmax = this.VMax;
                // Without FlagH an extra species 1 is placed ahead of the caller's species, so nbr
                // is NbEsp + 1.
                this.nbr = this.NbEsp;
                if (!this.FlagH)
                {
                    checked { ++this.nbr; }
                }
                // Both counts come from the arrays Initialise built; with FlagH that means NbCplx
                // - 1 complexes, because beta[0] was skipped.
                this.ncop = System.Linq.Enumerable.Count<double>((IEnumerable<double>)this.PKD);
                this.npr = System.Linq.Enumerable.Count<double>((IEnumerable<double>)this.PKS);
                if (this.FlagH)
                {
                    // FlagH mapping: caller row i becomes species i + 1; complex k reads column k
                    // of SCplx, skipping column 0 to match beta, while equilibrium k reads column
                    // k - 1 of SPcpt.
                    int num3 = this.nbr;
                    for (int index5 = 1; index5 <= num3; ++index5)
                    {
                        this.cini[index5] = this.C0[checked(index5 - 1)];
                        this.ctit[index5] = this.Ct[checked(index5 - 1)];
                    }
                    int num4 = this.ncop;
                    for (int index5 = 1; index5 <= num4; ++index5)
                    {
                        this.pkd[index5] = this.PKD[checked(index5 - 1)];
                        int num5 = this.nbr;
                        for (int index6 = 1; index6 <= num5; ++index6)
                        {
                            double num6 = this.SCplx[checked(index6 - 1), index5];
                            this.xst[index6, index5] = this.SCplx[checked(index6 - 1), index5];
                            // A negative coefficient on species 1 adds 14 times that coefficient
                            // to the log constant: a coefficient of -1 turns pkd = 5 into 5 - 14 =
                            // -9. The loop below applies the same rule to pks.
                            if (index6 == 1 && num6 < 0.0)
                                this.pkd[index5] += num6 * 14.0;
                        }
                    }
                    int num7 = this.npr;
                    for (int index5 = 1; index5 <= num7; ++index5)
                    {
                        this.pks[index5] = this.PKS[checked(index5 - 1)];
                        int num5 = this.nbr;
                        for (int index6 = 1; index6 <= num5; ++index6)
                        {
                            double num6 = this.SPcpt[checked(index6 - 1), checked(index5 - 1)];
                            this.pxpr[index6, index5] = this.SPcpt[checked(index6 - 1), checked(index5 - 1)];
                            if (index6 == 1 && num6 < 0.0)
                                this.pks[index5] += num6 * 14.0;
                        }
                    }
                }
                else
                {
                    // Without FlagH, caller row i becomes species i + 2, and species 1 has no
                    // concentration and no coefficients.
                    int num3 = this.nbr;
                    for (int index5 = 2; index5 <= num3; ++index5)
                    {
                        this.cini[index5] = this.C0[checked(index5 - 2)];
                        this.ctit[index5] = this.Ct[checked(index5 - 2)];
                    }
                    int num4 = this.ncop;
                    for (int index5 = 1; index5 <= num4; ++index5)
                    {
                        int num5 = this.nbr;
                        for (int index6 = 2; index6 <= num5; ++index6)
                            this.xst[index6, index5] = this.SCplx[checked(index6 - 2), checked(index5 - 1)];
                        this.pkd[index5] = this.PKD[checked(index5 - 1)];
                    }
                    int num7 = this.npr;
                    for (int index5 = 1; index5 <= num7; ++index5)
                    {
                        int num5 = this.nbr;
                        for (int index6 = 2; index6 <= num5; ++index6)
                            this.pxpr[index6, index5] = this.SPcpt[checked(index6 - 2), checked(index5 - 1)];
                        this.pks[index5] = this.PKS[checked(index5 - 1)];
                    }
                    // Species 1 is then buffered with valtampon 0, so calce keeps E[1] at 0 and
                    // preparedeb leaves it out of the solved system.
                    this.tampon[1] = true;
                    this.valtampon[1] = 0.0;
                }
                int num8 = this.ncop;
                for (int index5 = 1; index5 <= num8; ++index5)
                    this.copa[index5] = true;
            }
            // preparedeb runs even when no data was copied, rebuilding present, reduire and transp
            // from the current nbr and tampon.
            this.preparedeb();
        }

        private void initialiseBF()
        {
            for (int index1 = 0; index1 <= nbrmax; ++index1)
            {
                this.B[index1] = 0.0;
                this.F[index1] = 0.0;
            }
        }

        /// <summary>
        /// Clears stored rows 0..256 and the candidate patterns; cas1 calls it once, before its
        /// first point.
        /// </summary>
        private void initialisememet()
        {
            for (int index1 = 0; index1 <= 256; ++index1)
            {
                checked
                {
                    for (int index2 = 0; index2 <= nbrmax; ++index2)
                    {
                        this.meme[index1, index2] = 0.0;
                        this.memt[index1, index2] = 0.0;
                        this.memvol[index1] = 0.0;
                    }
                    for (int index2 = 0; index2 <= 55; ++index2)
                        this.memcplx[index1, index2] = 0.0;
                    for (int index2 = 0; index2 <= nprmax; ++index2)
                    {
                        this.memetapr[index1, index2] = false;
                        this.mempcpt[index1, index2] = 0.0;
                    }
                }
            }
            int index3 = 0;
            while (index3 <= 20)
            {
                for (int index1 = 0; index1 <= nprmax; ++index1)
                    this.proetapr[index3, index1] = false;
                checked { ++index3; }
            }
        }

        private void initialisecr()
        {
            for (int index1 = 0; index1 <= 256; ++index1)
            {
                checked
                {
                    for (int index2 = 0; index2 <= 21; ++index2)
                    {
                        this.cr[index1, index2] = 0.0;
                        this.ce[index1, index2] = 0.0;
                    }
                }
            }
        }

        private void initialisecmax()
        {
            for (int index1 = 0; index1 <= 2; ++index1)
            {
                checked
                {
                    for (int index2 = 0; index2 <= 21; ++index2)
                        this.cmax[index1, index2] = 0.0;
                }
            }
        }

        /// <summary>
        /// Sets the starting state of the first point: for each non-buffered species the mixed
        /// total T with A = T, and for each buffered one its fixed activity. Example: cini 0.1, vo
        /// 20, ctit 0 and v 5 give T = 2 / 25 = 0.08.
        /// </summary>
        private void prepare2()
        {
            checked
            {
                int num = this.nbr;
                for (int index = 1; index <= num; ++index)
                {
                    if (!this.tampon[index])
                    {
                        this.T[index] = (this.cini[index] * this.vo + this.ctit[index] * this.v) / (this.v + this.vo);
                        this.D[index] = 0.0;
                        this.A[index] = this.T[index];
                    }
                    else
                        this.A[index] = Math.Exp(-this.valtampon[index] * this.ld);
                }
            }
        }

        private void eliminel()
        {
            int index1 = 0;
            int index2 = 0;
            int index3 = 0;
            int index9 = 0;
            double[] ajoutCplx = new double[51];
            bool[] resteCplx = new bool[56];
            bool[] calculCplx = new bool[56];
            bool[] restePr = new bool[11];
            bool[] calculPr = new bool[11];
            int[] especeCplx = new int[56];
            int[] especePr = new int[11];
            bool flag = false;
            checked
            {
                int index6 = 1;
                while (index6 <= 55)
                {
                    calculCplx[index6] = false;
                    resteCplx[index6] = false;
                    ++index6;
                }
                int index7 = 1;
                while (index7 <= nprmax)
                {
                    calculPr[index7] = false;
                    restePr[index7] = false;
                    ++index7;
                }
                if (this.ncop > 0)
                {
                    int index8 = 1;
                    while (index8 <= ncop)
                    {
                        if (this.xst[2, index8] != 0.0 & this.copa[index8])
                        {
                            index1 = unchecked(index1 + 1);
                            calculCplx[index8] = true;
                            resteCplx[index8] = true;
                        }
                        ++index8;
                    }
                }
                if (this.npr > 0)
                {
                    int index8 = 1;
                    while (index8 <= this.npr)
                    {
                        if (this.pxpr[2, index8] != 0.0)
                        {
                            index2 = unchecked(index2 + 1);
                            calculPr[index8] = true;
                            restePr[index8] = true;
                        }
                        ++index8;
                    }
                }
                double num1;
                double num2;
                do
                {
                    int index8 = 0;
                    double num4 = 0.0;
                    double num5 = 0.0;
                    if (this.ncop > 0)
                    {
                        int index10 = 1;
                        while (index10 <= ncop)
                        {
                            if (resteCplx[index10] && this.pkd[index10] / this.xst[2, index10] > num4 & this.copa[index10])
                            {
                                num4 = this.pkd[index10] / this.xst[2, index10];
                                index8 = index10;
                            }
                            ++index10;
                        }
                    }
                    if (this.npr > 0)
                    {
                        int index11 = 1;
                        while (index11 <= npr)
                        {
                            if (restePr[index11] && this.pks[index11] / this.pxpr[2, index11] > num5)
                            {
                                num5 = this.pks[index11] / this.pxpr[2, index11];
                                index9 = index11;
                            }
                            ++index11;
                        }
                    }
                    if (num4 > num5)
                    {
                        resteCplx[index8] = false;
                        index1 = unchecked(index1 - 1);
                        num1 = this.A[2] / this.xst[2, index8];
                        num2 = 10000.0;
                        int index10 = 1;
                        while (index10 <= nbr)
                        {
                            if (this.present[index10] && index10 != 2 && (!this.tampon[index10] && this.xst[index10, index8] != 0.0) && this.A[index10] / this.xst[index10, index8] < num2)
                            {
                                index3 = index10;
                                num2 = this.A[index10] / this.xst[index10, index8];
                            }
                            ++index10;
                        }
                        if (num2 < num1)
                        {
                            especeCplx[index8] = index3;
                            int index11 = 1;
                            while (index11 <= nbr)
                            {
                                if (this.present[index11] && index11 != index3 && (!this.tampon[index11] && this.xst[index11, index8] != 0.0))
                                {
                                    this.A[index11] = this.A[index11] - this.xst[index11, index8] / this.xst[index3, index8] * this.A[index3];
                                    ajoutCplx[index8] = this.A[index3] / this.xst[index3, index8];
                                }
                                ++index11;
                            }
                        }
                        else
                        {
                            especeCplx[index8] = 2;
                            flag = true;
                            int index11 = 1;
                            while (index11 <= nbr)
                            {
                                if (this.present[index11] && index11 != 2 && (!this.tampon[index11] && this.xst[index11, index8] != 0.0))
                                {
                                    this.A[index11] = this.A[index11] - this.xst[index11, index8] / this.xst[2, index8] * this.A[2];
                                    ajoutCplx[index8] = this.A[2] / this.xst[index3, index8];
                                }
                                ++index11;
                            }
                        }
                    }
                    else
                    {
                        restePr[index9] = false;
                        index2 = unchecked(index2 - 1);
                        this.etapr[index9] = true;
                        num1 = this.A[2] / this.pxpr[2, index9];
                        num2 = 10000.0;
                        int index10 = 1;
                        while (index10 <= nbr)
                        {
                            if (this.present[index10] && index10 != 2 && (!this.tampon[index10] && this.pxpr[index10, index9] != 0.0) && this.A[index10] / this.pxpr[index10, index9] < num2)
                            {
                                index3 = index10;
                                num2 = this.A[index10] / this.pxpr[index10, index9];
                            }
                            ++index10;
                        }
                        if (num2 < num1)
                        {
                            especePr[index9] = index3;
                            int index11 = 1;
                            while (index11 <= nbr)
                            {
                                if (this.present[index11] && index11 != index3 && (!this.tampon[index11] && this.pxpr[index11, index9] != 0.0))
                                    this.A[index11] = this.A[index11] - this.pxpr[index11, index9] / this.pxpr[index3, index9] * this.A[index3];
                                ++index11;
                            }
                        }
                        else
                        {
                            especePr[index9] = 2;
                            int index11 = 1;
                            while (index11 <= nbr)
                            {
                                if (this.present[index11] && index11 != 2 && (!this.tampon[index11] && this.pxpr[index11, index9] != 0.0))
                                    this.A[index11] = this.A[index11] - this.pxpr[index11, index9] / this.pxpr[2, index9] * this.A[2];
                                ++index11;
                            }
                        }
                    }
                }
                while (index2 != 0 || index1 != 0);
                if (flag)
                {
                    int index10 = 0;
                    do { ++index10; }
                    while (!calculCplx[index10] || especeCplx[index10] != 2);
                    double num4 = 0.0;
                    int index11 = 1;
                    while (index11 <= nbr)
                    {
                        if (index11 != especeCplx[index10] && this.xst[index11, index10] != 0.0)
                        {
                            if (this.tampon[index11])
                                num4 -= this.xst[index11, index10] * this.valtampon[index11];
                            else
                                num4 += this.xst[index11, index10] * Math.Log(this.A[index11]) / this.ld;
                        }
                        ++index11;
                    }
                    double num5 = (Math.Log(ajoutCplx[index10]) / this.ld - num4 - this.pkd[index10]) / this.xst[especeCplx[index10], index10];
                    this.A[especeCplx[index10]] = Math.Exp(num5 * this.ld);
                    calculCplx[index10] = false;
                }
                else
                {
                    int index10 = 0;
                    do { ++index10; }
                    while (!calculPr[index10] || especePr[index10] != 2);
                    double num4 = 0.0;
                    int index11 = 1;
                    while (index11 <= nbr)
                    {
                        if (index11 != especePr[index10] && this.pxpr[index11, index10] != 0.0)
                        {
                            if (this.tampon[index11])
                                num4 -= this.pxpr[index11, index10] * this.valtampon[index11];
                            else
                                num4 += this.pxpr[index11, index10] * Math.Log(this.A[index11]) / this.ld;
                        }
                        ++index11;
                    }
                    double num5 = -(num4 + this.pks[index10]) / this.pxpr[especePr[index10], index10];
                    this.A[especePr[index10]] = Math.Exp(num5 * this.ld);
                    calculPr[index10] = false;
                }
                if (this.ncop > 0)
                {
                    int index10 = 1;
                    while (index10 <= ncop)
                    {
                        if (this.copa[index10] && calculCplx[index10])
                        {
                            double num4 = 0.0;
                            int index11 = 1;
                            while (index11 <= nbr)
                            {
                                if (index11 != especeCplx[index10] && this.xst[index11, index10] != 0.0)
                                {
                                    if (this.tampon[index11])
                                        num4 -= this.xst[index11, index10] * this.valtampon[index11];
                                    else
                                        num4 += this.xst[index11, index10] * Math.Log(this.A[index11]) / this.ld;
                                }
                                ++index11;
                            }
                            double num5 = (Math.Log(ajoutCplx[index10]) / this.ld - num4 - this.pkd[index10]) / this.xst[especeCplx[index10], index10];
                            this.A[especeCplx[index10]] = Math.Exp(num5 * this.ld);
                        }
                        ++index10;
                    }
                }
                if (this.npr > 0)
                {
                    int index11 = 1;
                    while (index11 <= this.npr)
                    {
                        if (calculPr[index11])
                        {
                            double num4 = 0.0;
                            int index10 = 1;
                            while (index10 <= nbr)
                            {
                                if (index10 != especePr[index11] && this.pxpr[index10, index11] != 0.0)
                                {
                                    if (this.tampon[index10])
                                        num4 -= this.pxpr[index10, index11] * this.valtampon[index10];
                                    else
                                        num4 += this.pxpr[index10, index11] * Math.Log(this.A[index10]) / this.ld;
                                }
                                ++index10;
                            }
                            double num5 = -(num4 + this.pks[index11]) / this.pxpr[especePr[index11], index11];
                            this.A[especePr[index11]] = Math.Exp(num5 * this.ld);
                        }
                        ++index11;
                    }
                }
            }
        }

        private void confirmer()
        {
        }

        /// <summary>
        /// Accepts the current iterate when every non-buffered |D| is at most 1e-5. If equilibria
        /// were active at the last testpa, it also needs acceptable residual signs and an imposed
        /// pattern etapr equal to the pattern testpa finds now.
        /// </summary>
        private bool tester()
        {
            checked
            {
                bool flag = true;
                int num2 = this.nbr;
                for (int index1 = 1; index1 <= num2; ++index1)
                {
                    if (!this.tampon[index1] && Math.Abs(this.D[index1]) > 1E-05)
                        flag = false;
                }
                // npra and parpt here still hold the values from the previous testpa call;
                // noyau(1) below refreshes them.
                if (flag & this.npra > 0)
                {
                    int num3 = this.nbr;
                    // For species 2..nbr that are not buffered, it rejects when a species in an
                    // active equilibrium has hea below -1e-8 (free plus complexed above its total)
                    // or when resumhq raised pare. Since && binds tighter than ||, pare alone is
                    // enough to reject.
                    for (int index1 = 2; index1 <= num3; ++index1)
                    {
                        if (!this.tampon[index1] && (this.parpt[index1] && this.hea[index1] < -1E-08 || this.pare))
                            flag = false;
                    }
                    // Species 1 is judged by sign when parpt[1] is set: with only negative
                    // coefficients (proh) a positive hea[1] rejects, and with only positive ones
                    // (prh) a negative hea[1] rejects. When both kinds are active, no sign
                    // rejects.
                    if (this.parpt[1] && (this.hea[1] > 0.0 && this.proh || this.hea[1] < 0.0 && this.prh) && (!this.proh || !this.prh))
                        flag = false;
                    // Runs testpa on the current E so that etaprsortie can be compared with etapr,
                    // one equilibrium at a time.
                    this.noyau(1);
                    int num4 = this.npr;
                    for (int index1 = 1; index1 <= num4; ++index1)
                    {
                        if (this.etapr[index1] != this.etaprsortie[index1])
                            flag = false;
                    }
                }
                return flag;
            }
        }

        /// <summary>
        /// Counts, for each candidate pattern 1..nbcaspr, how many equilibria it switches on; the
        /// last fallback in cas1 reads these counts.
        /// </summary>
        private void calculnbptact()
        {
            int index1 = 1;
            checked
            {
                while (index1 <= 20)
                {
                    this.nbptact[index1] = 0.0;
                    checked { ++index1; }
                }
                int index2 = 1;
                while (index2 <= nbcaspr)
                {
                    int num = this.npr;
                    for (int index3 = 1; index3 <= num; ++index3)
                    {
                        if (this.proetapr[index2, index3])
                        {
                            this.nbptact[index2] = this.nbptact[index2] + 1.0;
                        }
                    }
                    checked { ++index2; }
                }
            }
        }

        /// <summary>
        /// Runs testpa on the current solution and records its active pattern and count at row
        /// point, replacing the etapr pattern that transfermem wrote there.
        /// </summary>
        private void calculmemptact(int point)
        {
            this.testpa(false);
            checked
            {
                this.memptact[point] = 0.0;
                int index1 = 1;
                while (index1 <= nprmax)
                {
                    this.memetapr[point, index1] = false;
                    checked { ++index1; }
                }
                int num = this.npr;
                for (int index2 = 1; index2 <= num; ++index2)
                {
                    this.memetapr[point, index2] = this.etaprsortie[index2];
                    if (this.etaprsortie[index2])
                        this.memptact[point] = this.memptact[point] + 1.0;
                }
            }
        }

        /// <summary>
        /// Opens row i by moving rows i..nbpt up by one, going from the top down so each row is
        /// copied before it is overwritten, and then increments nbpt. Example: nbpt 26 and i 5 move
        /// rows 5..26 to 6..27, and row 5 keeps its old copy until transfermem fills it. The ce and
        /// cr tables are not moved here.
        /// </summary>
        private void decalmeme(int i)
        {
            checked
            {
                int num1 = this.nbpt + 1;
                for (int index1 = num1; index1 >= i + 1; index1 = unchecked(index1 - 1))
                {
                    int num2 = this.nbr;
                    for (int index2 = 1; index2 <= num2; ++index2)
                    {
                        this.meme[index1,index2] = this.meme[index1 - 1,index2];
                        this.memt[index1,index2] = this.memt[index1 - 1,index2];
                        this.memvol[index1] = this.memvol[index1 - 1];
                    }
                    int num3 = this.ncop;
                    for (int index2 = 1; index2 <= num3; ++index2) {
                        this.memcplx[index1,index2] = this.memcplx[index1 - 1,index2];
                    }
                    int num4 = this.npr;
                    for (int index2 = 1; index2 <= num4; ++index2)
                    {
                        this.memetapr[index1, index2] = this.memetapr[index1 - 1, index2];
                        this.mempcpt[index1, index2] = this.mempcpt[index1 - 1, index2];
                    }
                    this.memptact[index1] = this.memptact[index1 - 1];
                }
                this.nbpt = this.nbpt + 1;
            }
        }

        private void calculdce()
        {
            for (int index1 = 1; index1 <= 256; ++index1)
            {
                checked
                {
                    for (int index2 = 1; index2 <= 20; ++index2)
                        this.dce[index1, index2] = 0.0;
                }
            }
            checked
            {
                int num1 = this.nbpt - 1;
                for (int index1 = 1; index1 <= num1; ++index1)
                {
                    int num2 = this.nbcourbe;
                    for (int index2 = 1; index2 <= num2; ++index2)
                    {
                        double num3 = ce[index1 + 1, 1] - ce[index1, 1];
                        if (num3 != 0.0)
                            this.dce[index1, index2] = (this.ce[index1 + 1, index2 + 1] - this.ce[index1, index2 + 1]) / num3;
                        else
                            this.dce[index1, index2] = 1E+32;
                    }
                }
                int num4 = this.nbpt - 2;
                for (int index1 = 1; index1 <= num4; ++index1)
                {
                    int num2 = this.nbcourbe;
                    for (int index2 = 1; index2 <= num2; ++index2)
                    {
                        if (this.dce[index1, index2] != 0.0)
                            this.dce[index1, index2] = (this.dce[index1 + 1, index2] - this.dce[index1, index2]) / this.dce[index1, index2];
                        else
                            this.dce[index1, index2] = 1E+32;
                    }
                }
            }
        }

        private int cherchimaxdce()
        {
            int num1 = 1;
            double num2 = 0.0;
            checked
            {
                int num3 = this.nbcourbe;
                for (int index1 = 1; index1 <= num3; ++index1)
                {
                    int num4 = this.nbpt - 3;
                    for (int index2 = 1; index2 <= num4; ++index2)
                    {
                        double num5 = System.Math.Abs(this.dce[index1, index2 + 1] - this.dce[index1, index2]);
                        if (num5 > num2)
                        {
                            num2 = num5;
                            num1 = index2;
                        }
                    }
                }
                return num1;
            }
        }

        /// <summary>
        /// The same shift as decalmeme, but it also moves ce and cr columns 1..nbcourbe + 1, so
        /// those tables stay aligned with the stored points.
        /// </summary>
        private void decalce(int i)
        {
            checked
            {
                int num1 = this.nbpt + 1;
                for (int index1 = num1; index1 >= i + 1; index1 = unchecked(index1 - 1))
                {
                    int num2 = this.nbr;
                    for (int index2 = 1; index2 <= num2; ++index2)
                    {
                        this.meme[index1, index2] = this.meme[index1 - 1, index2];
                        this.memt[index1, index2] = this.memt[index1 - 1, index2];
                        this.memvol[index1] = this.memvol[index1 - 1];
                    }
                    this.memptact[index1] = this.memptact[index1 - 1];
                    int num3 = this.ncop;
                    for (int index2 = 1; index2 <= num3; ++index2)
                        this.memcplx[index1, index2] = this.memcplx[index1 - 1, index2];
                    int num4 = this.npr;
                    for (int index2 = 1; index2 <= num4; ++index2)
                    {
                        this.memetapr[index1, index2] = this.memetapr[index1 - 1, index2];
                        this.mempcpt[index1, index2] = this.mempcpt[index1 - 1, index2];
                    }
                    int num5 = this.nbcourbe + 1;
                    for (int index2 = 1; index2 <= num5; ++index2)
                    {
                        this.ce[index1, index2] = this.ce[index1 - 1, index2];
                        this.cr[index1, index2] = this.cr[index1 - 1, index2];
                    }
                }
                this.nbpt = this.nbpt + 1;
            }
        }

        /// <summary>
        /// Returns the left index of the stored interval with the largest jump in ce column 1, or 1
        /// when no jump is above 0. Example: column values 0, 1 and 3 give jumps 1 and 2, so it
        /// returns 2.
        /// </summary>
        private int chercheimaxx()
        {
            int num1 = 1;
            double num2 = 0.0;
            checked
            {
                int num3 = this.nbpt - 1;
                for (int index = 1; index <= num3; ++index)
                {
                    double num4 = System.Math.Abs(this.ce[index + 1, 1] - this.ce[index, 1]);
                    if (num4 > num2)
                    {
                        num2 = num4;
                        num1 = index;
                    }
                }
                return num1;
            }
        }

        /// <summary>
        /// The same search over columns 2..nbcourbe + 1: the largest jump in any column decides,
        /// and on a tie the first one found is kept.
        /// </summary>
        private int chercheimaxy()
        {
            int num1 = 1;
            double num2 = 0.0;
            checked
            {
                int num3 = this.nbcourbe + 1;
                for (int index1 = 2; index1 <= num3; ++index1)
                {
                    int num4 = this.nbpt - 1;
                    for (int index2 = 1; index2 <= num4; ++index2)
                    {
                        double num5 = System.Math.Abs(this.ce[index2 + 1, index1] - this.ce[index2, index1]);
                        if (num5 > num2)
                        {
                            num2 = num5;
                            num1 = index2;
                        }
                    }
                }
                return num1;
            }
        }

        private void adaptedce(int point)
        {
            int index1;
            int index2;
            checked
            {
                index2 = this.nbpt - 2;
                while (index2 >= point + 1)
                {
                    index1 = this.nbcourbe;
                    for (int index3 = 1; index3 <= index1; ++index3)
                        this.dce[index2 + 1, index3] = this.dce[index2, index3];
                    unchecked { index2 -= 1; }
                }
                index1 = point;
                int num1 = this.nbcourbe;
                for (int index3 = 1; index3 <= num1; ++index3)
                {
                    double num2 = ce[index1 + 1, 1] - ce[index1, 1];
                    if (num2 != 0.0)
                        this.dce[index1, index3] = (this.ce[index1 + 1, index3 + 1] - this.ce[index1, index3 + 1]) / num2;
                    else
                        this.dce[index1, index3] = 1E+32;
                }
                int num3 = this.nbcourbe;
                for (int index3 = 1; index3 <= num3; ++index3)
                {
                    if (this.dce[index1, index3] != 0.0)
                        this.dce[index1, index3] = (this.dce[index1 + 1, index3] - this.dce[index1, index3]) / this.dce[index1, index3];
                    else
                        this.dce[index1, index3] = 1E+32;
                }
            }
        }

        /// <summary>
        /// Stores the current state as row point: E, T and v, the log of each complex, and, for
        /// each imposed equilibrium, an amount taken from the balance of one of its species.
        /// </summary>
        private void transfermem(int point)
        {
            checked
            {
                int num1 = this.nbr;
                for (int index = 1; index <= num1; ++index)
                {
                    this.meme[point, index] = this.E[index];
                    this.memt[point, index] = this.T[index];
                    this.memvol[point] = this.v;
                }
                int num2 = this.ncop;
                // memcplx is pkd + Σ E·xst, the same log as calcf's F but without its cap at 2.
                for (int index = 1; index <= num2; ++index)
                {
                    double num3 = this.pkd[index];
                    int num4 = this.nbr;
                    for (int index1 = 1; index1 <= num4; ++index1)
                        num3 += this.E[index1] * this.xst[index1, index];
                    this.memcplx[point, index] = num3;
                }
                int num5 = this.npr;
                for (int index = 1; index <= num5; ++index)
                {
                    this.memetapr[point, index] = this.etapr[index];
                    this.mempcpt[point, index] = 0.0;
                    if (this.etapr[index])
                    {
                        // This default stays when no single species can be chosen, for example
                        // when the equilibrium has fewer than two species with a nonzero
                        // coefficient.
                        this.mempcpt[point, index] = 1.0 / (this.v + this.vo);
                        int index1 = -1;
                        int index2 = -1;
                        int index3;
                        // Finds the first two species with a nonzero coefficient; the loop stops
                        // as soon as the second one is found.
                        for (index3 = 1; index3 <= nbr && index2 < 0; ++index3)
                        {
                            if (this.pxpr[index3, index] != 0.0)
                            {
                                if (index1 < 0)
                                    index1 = index3;
                                else
                                    index2 = index3;
                            }
                        }
                        int index4 = -1;
                        if (index1 > 0 && index2 > 0)
                        {
                            // With a single equilibrium the second species is used. With several,
                            // it takes the first of the two that appears in no other equilibrium,
                            // so its balance is not shared, and if both are shared the default
                            // stays.
                            if (this.npr == 1)
                            {
                                index4 = index2;
                            }
                            else
                            {
                                List<int> especesAutres = new List<int>();
                                for (int autrePr = 1; autrePr <= this.npr; ++autrePr)
                                {
                                    if (autrePr != index)
                                    {
                                        int num9 = this.nbr;
                                        for (int index6 = 1; index6 <= num9; ++index6)
                                        {
                                            if (this.pxpr[index6, autrePr] != 0.0)
                                                especesAutres.Add(index6);
                                        }
                                    }
                                }
                                if (!especesAutres.Contains(index1))
                                    index4 = index1;
                                else if (!especesAutres.Contains(index2))
                                    index4 = index2;
                            }
                        }
                        if (index4 >= 1 && index4 <= nbr)
                        {
                            double num6 = this.memt[point, index4];
                            // For species 1 with a negative coefficient, the amount is (-T -
                            // 10^(-E1 - 14) - Σ xst[1, k]·10^memcplx[k]) divided by the size of
                            // the coefficient.
                            if (index4 == 1 && this.pxpr[index4, index] < 0.0)
                            {
                                double num7 = -num6;
                                double num8 = num7 - Math.Pow(10.0, -this.meme[point, 1] + -14.0);
                                int index5 = 1;
                                while (index5 <= ncop)
                                {
                                    num8 = num8 - this.xst[index4, index5] * Math.Pow(10.0, this.memcplx[point, index5]);
                                    checked { ++index5; }
                                }
                                this.mempcpt[point, index] = num8 / Math.Abs(this.pxpr[index4, index]);
                            }
                            else
                            {
                                // Otherwise the amount is what the total leaves after the free
                                // species and its complexes, divided by the size of the
                                // coefficient. Example: T 0.05, E -2 (0.01), one complex with
                                // coefficient 1 at log -2 (0.01) and an equilibrium coefficient of
                                // 2 give (0.05 - 0.01 - 0.01) / 2 = 0.015.
                                double num7 = num6 - Math.Pow(10.0, this.meme[point, index4]);
                                int index5 = 1;
                                while (index5 <= ncop)
                                {
                                    num7 = num7 - Math.Abs(this.xst[index4, index5]) * Math.Pow(10.0, this.memcplx[point, index5]);
                                    checked { ++index5; }
                                }
                                this.mempcpt[point, index] = num7 / Math.Abs(this.pxpr[index4, index]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores E and T from row point so that a new attempt starts from that stored solution;
        /// v keeps its current value.
        /// </summary>
        private void regeneree(int point)
        {
            checked
            {
                int num = this.nbr;
                for (int index = 1; index <= num; ++index)
                {
                    this.E[index] = this.meme[point, index];
                    this.T[index] = this.memt[point, index];
                }
            }
        }

        /// <summary>
        /// Applies the Newton step by adding D to E for each non-buffered species; buffered species
        /// keep their E.
        /// </summary>
        private void incrementee()
        {
            checked
            {
                int num = this.nbr;
                for (int index = 1; index <= num; ++index)
                {
                    if (!this.tampon[index])
                        this.E[index] = this.E[index] + this.D[index];
                }
            }
        }

        /// <summary>
        /// Sets the volume of point pc and the diluted totals. Example: vmin = 0, vmax = 20, 25
        /// steps, pc = 3 gives v = 1.6. Buffered species keep their fixed activity and get no
        /// total.
        /// </summary>
        private void incrementet(int pc)
        {
            this.v = this.vmin + checked(pc - 1) * (this.vmax - this.vmin) / checked((double)this.NbPtEffectif);
            checked
            {
                int num = this.nbr;
                for (int index = 1; index <= num; ++index)
                {
                    if (!this.tampon[index])
                        this.T[index] = (this.cini[index] * this.vo + checked(this.ctit[index] * this.v)) / (this.v + this.vo);
                }
            }
        }

        private void adaptecourbe(int point)
        {
        }

        /// <summary>
        /// Turns the 20 recorded patterns into distinct candidates ordered by how often they
        /// occurred, then adds variants of the most frequent one for each species whose residual
        /// was negative.
        /// </summary>
        private void classeproetapr()
        {
            bool[,] flagArray = new bool[(20 + 1), (nprmax + 1)];
            int num1 = 0;
            int[] numArray = new int[21];
            bool[] flagArray1 = new bool[21];
            bool flag = false;
            checked
            {
                this.nbcaspr = 0;
                int index0 = 1;
                while (index0 <= 20)
                {
                    numArray[index0] = 1;
                    flagArray1[index0] = false;
                    int index2 = 1;
                    while (index2 <= nprmax)
                    {
                        flagArray[index0, index2] = false;
                        ++index2;
                    }
                    index0 = unchecked(index0 + 1);
                }
                int index3 = 1;
                // Groups equal rows: each row not yet grouped counts the later rows identical to
                // it over columns 1..npr and marks those as grouped. With npr = 0 every row
                // matches, which gives a single empty candidate.
                while (index3 <= 19)
                {
                    if (!flagArray1[index3])
                    {
                        for (int index1 = index3 + 1; index1 <= 20; ++index1)
                        {
                            if (!flagArray1[index1])
                            {
                                flag = true;
                                int num4 = this.npr;
                                for (int index2 = 1; index2 <= num4; ++index2)
                                {
                                    if (this.proetapr[index3, index2] != this.proetapr[index1, index2])
                                        flag = false;
                                }
                                if (flag)
                                {
                                    numArray[index3] = numArray[index3] + 1;
                                    flagArray1[index1] = true;
                                }
                            }
                        }
                    }
                    ++index3;
                }
                int index4;
                // Repeatedly takes the highest remaining count and appends the patterns with that
                // count, so candidate 1 is the most frequent. Example: 12 rows of pattern P and 8
                // of pattern Q give candidates P then Q, with nbcaspr = 2.
                do
                {
                    index4 = 0;
                    int index1 = 1;
                    while (index1 <= 20)
                    {
                        if (!flagArray1[index1] && numArray[index1] > index4)
                            index4 = numArray[index1];
                        ++index1;
                    }
                    if (index4 > 0)
                    {
                        int index2 = 1;
                        while (index2 <= 20)
                        {
                            if (!flagArray1[index2] && index4 == numArray[index2])
                            {
                                ++num1;
                                for (int index5 = 1; index5 <= npr; ++index5)
                                    flagArray[num1, index5] = this.proetapr[index2, index5];
                                ++this.nbcaspr;
                                flagArray1[index2] = true;
                            }
                            ++index2;
                        }
                    }
                }
                while (index4 != 0);

                // For each species 2..nbr whose memhea is negative, and while fewer than 20
                // candidates exist, it adds candidate 1 with every equilibrium that has a positive
                // coefficient on that species switched off.
                int index6 = 2;
                while (index6 <= nbr)
                {
                    if (memhea[index6] < 0.0 && this.nbcaspr < 20)
                    {
                        this.nbcaspr = this.nbcaspr + 1;
                        int num4 = this.npr;
                        for (int index1 = 1; index1 <= num4; ++index1)
                            flagArray[this.nbcaspr, index1] = flagArray[1, index1];
                        int num5 = this.npr;
                        for (int index1 = 1; index1 <= num5; ++index1)
                        {
                            if (this.pxpr[index6, index1] > 0.0)
                                flagArray[this.nbcaspr, index1] = false;
                        }
                    }
                    ++index6;
                }
                // Copies all nprmax columns back, so the columns above npr end up false.
                int index7 = 1;
                while (index7 <= this.nbcaspr)
                {
                    int num4 = nprmax;
                    for (int index1 = 1; index1 <= num4; ++index1)
                       this.proetapr[index7, index1] = flagArray[index7, index1];
                    ++index7;
                }
            }


        }

        private void afficher_cas1()
        {
            this.dsk("suivant");
        }

        /// <summary>
        /// Computes points 1..NbPtEffectif + 1 in volume order. Each point starts from the previous
        /// solution and iterates noyau(2) up to nblimbas times; after that it tries each candidate
        /// pattern, and then each candidate with one equilibrium dropped. The first attempt that
        /// converges is stored.
        /// </summary>
        private void cas1()
        {
            int num1 = 1;
            this.initialisememet();
            checked
            {
                while (num1 <= this.NbPtEffectif + 1)
                {
                    int num2;
                    if (num1 == 1)
                    {
                        this.initialiseHTEDAQ();
                        this.prepare1();
                        // Without equilibria the plain loop is the only attempt, so it may take
                        // 5000 steps; with equilibria it stops after 21, leaving 20 recorded
                        // patterns to rank.
                        if (this.npr == 0)
                            this.nblimbas = 5000;
                        else
                            this.nblimbas = 21;
                        int num3 = this.npr;
                        for (int index = 1; index <= num3; ++index)
                            this.etapr[index] = false;
                        this.ipa = false;
                        this.npra = 0;
                        // A vmin of exactly 0 is replaced by (vmax - vmin) / 10192; for example
                        // vmax 20 gives v ≈ 0.00196, so the first point lies just past zero
                        // volume.
                        this.v = this.vmin == 0.0 ? (this.vmax - this.vmin) / 10192.0 : this.vmin;
                        this.prepare2();
                        int num4 = this.nbr;
                        for (int index = 1; index <= num4; ++index)
                        {
                            // Initial guess: the activity equals the total, E is its log and El
                            // starts as the same bound. A total that is not positive gives E = 0,
                            // which calca reads as A = 0.
                            this.A[index] = this.T[index];
                            if (this.A[index] > 0.0)
                                this.E[index] = Math.Log(this.A[index]) / this.ld;
                            else
                                this.E[index] = 0.0;
                            this.El[index] = this.E[index];
                        }
                        // Species 1 without a positive total starts at 1e-7, that is E = -7.
                        if (this.A[1] <= 0.0)
                        {
                            this.A[1] = 1E-07;
                            this.E[1] = -7.0;
                        }
                        // E[1] may rise up to 1, while each other species stays at or below the
                        // log of its total.
                        this.El[1] = 1.0;
                        this.om = this.ki / this.A[1];
                        // calcf1 lowers activities until no equilibrium is active and no complex
                        // log exceeds its ceiling, then calce turns the lowered A back into E.
                        this.noyau(5);
                        this.noyau(4);
                        // Fallback attempts get 5000 steps at the first point and 100 at each
                        // later point.
                        num2 = 5000;
                        // Row 1 holds the starting guess, so regeneree can restart fallback
                        // attempts from it; the row is overwritten once the point converges.
                        this.transfermem(1);
                    }
                    else
                    {
                        num2 = 100;
                        // Later points reuse the last converged E and only update v and T;
                        // transfermem saves that restart state in row num1.
                        this.incrementet(num1);
                        this.transfermem(num1);
                        int num3 = this.nbr;
                        for (int index = 2; index <= num3; ++index)
                        {
                            if (this.T[index] > 0.0)
                                this.El[index] = Math.Log(this.T[index]) / this.ld;
                            else
                                this.El[index] = 0.0;
                        }
                        this.El[1] = 1.0;
                    }
                    int num5 = 0;
                    bool flag = false;
                    this.compteur = 0;
                    // Plain attempt: the first pass uses E as it stands, and later passes first
                    // add the last step. D is computed from the unclamped E, and then E is clamped
                    // to El.
                    while (!flag && num5 < this.nblimbas)
                    {
                        checked { ++num5; }
                        flag = false;
                        checked { ++this.compteur; }
                        if (num5 > 1)
                            this.incrementee();
                        this.noyau(2);
                        int num3 = this.nbr;
                        for (int index = 1; index <= num3; ++index)
                        {
                            // The clamp keeps each E at or below El; for example a species with a
                            // total of 0.01 cannot go above E = -2.
                            if (this.E[index] > this.El[index])
                                this.E[index] = this.El[index];
                        }
                        // The active pattern of each of the first 20 passes is saved as a
                        // candidate.
                        if (num5 < 21 && this.npr > 0)
                        {
                            this.testpa(false);
                            int num6 = this.npr;
                            for (int index = 1; index <= num6; ++index)
                                this.proetapr[num5, index] = this.etaprsortie[index];
                        }
                        // The first pass is never accepted; tester runs from the second pass on.
                        if (num5 > 1)
                            flag = this.tester();
                        if (flag)
                            this.confirmer();
                    }
                    if (!flag)
                    {
                        // Candidate attempts: each one restarts from row num1 with etapr set to
                        // the candidate, so resumhq imposes those equilibria whenever ipa is set.
                        this.classeproetapr();
                        int num3 = this.nbcaspr;
                        for (int index1 = 1; index1 <= num3; ++index1)
                        {
                            if (!flag)
                            {
                                this.regeneree(num1);
                                int index2 = 0;
                                int num6 = this.npr;
                                for (int index3 = 1; index3 <= num6; ++index3)
                                    this.etapr[index3] = this.proetapr[index1, index3];
                                while (!flag && index2 < num2)
                                {
                                    checked { ++index2; }
                                    if (index2 > 1)
                                        this.incrementee();
                                    this.noyau(2);
                                    checked { ++compteur; }
                                    if (index2 > 1)
                                        flag = this.tester();
                                    if (flag)
                                        this.confirmer();
                                }
                            }
                        }
                    }
                    if (!flag)
                    {
                        // Last fallback, for candidates with more than one active equilibrium:
                        // drop one equilibrium at a time. index2 walks equilibrium numbers 1 up to
                        // the candidate's count, so with {2, 3} active it tries only dropping 2.
                        this.calculnbptact();
                        int num3 = this.nbcaspr;
                        for (int index1 = 1; index1 <= num3; ++index1)
                        {
                            if (!flag)
                            {
                                this.regeneree(num1);
                                if (this.nbptact[index1] > 1.0)
                                {
                                    int index2 = 0;
                                    do
                                    {
                                        ++index2;
                                        int num6 = this.npr;
                                        for (int index3 = 1; index3 <= num6; ++index3)
                                            this.etapr[index3] = this.proetapr[index1, index3];
                                        if (this.etapr[index2])
                                        {
                                            this.etapr[index2] = false;
                                            int index3ib = 0;
                                            while (!flag && index3ib < num2)
                                            {
                                                checked { ++index3ib; }
                                                if (index3ib > 1)
                                                    this.incrementee();
                                                this.noyau(2);
                                                checked { ++compteur; }
                                                if (index3ib > 1)
                                                    flag = this.tester();
                                                if (flag)
                                                    this.confirmer();
                                            }
                                        }
                                    }
                                    while (!flag && index2 != this.nbptact[index1]);
                                }
                            }
                        }
                    }
                    // On success the converged state replaces row num1 and its active pattern is
                    // recorded; otherwise num1 becomes 1000, which ends the loop, and later points
                    // are not computed.
                    if (flag)
                    {
                        this.transfermem(num1);
                        this.calculmemptact(num1);
                        // nbpt tracks the last converged point. The loop stops after NbPtEffectif
                        // + 1 points, the last at vmax.
                        this.nbpt = num1;
                        checked { ++num1; }
                    }
                    else
                        num1 = 1000;
                }
            }
        }

        private void afficher_cas2()
        {
        }

        private void afficher2_cas2()
        {
        }

        /// <summary>
        /// Refines the curve where the number of active equilibria changes between neighbouring
        /// stored points: it solves at the mean of their totals and inserts the result between
        /// them. The whole scan runs nprmax (10) times.
        /// </summary>
        private void cas2()
        {
            double[] numArray = new double[(nbrmax + 1)];
            // Caps each midpoint attempt at 20 steps; cas3 reads the same limit.
            this.nblim = 20;
            int num1;
            if (this.npr > 0)
            {
                checked { num1 = nprmax; }
                for (int index1 = 1; index1 <= num1; ++index1)
                {
                    checked
                    {
                        // The bound reads nbpt on every pass, so it grows as points are inserted.
                        for (int index2 = 1; index2 <= this.nbpt - 1; ++index2)
                        {
                            if (this.memptact[index2] != this.memptact[index2 + 1])
                            {
                                int num3 = this.npr;
                                for (int index3 = 1; index3 <= num3; ++index3)
                                {
                                    // etapr takes the left point's pattern for the first attempt,
                                    // and etapr2 keeps the right point's pattern for the second.
                                    this.etapr[index3] = this.memetapr[index2, index3];
                                    this.etapr2[index3] = this.memetapr[index2 + 1, index3];
                                }
                                // The right point's T is saved first; then the left point is
                                // restored, so the first attempt starts from its E.
                                this.regeneree(index2 + 1);
                                bool flag = false;
                                int num4 = this.nbr;
                                for (int index3 = 1; index3 <= num4; ++index3)
                                    numArray[index3] = this.T[index3];
                                this.regeneree(index2);
                                this.testpa(false);
                                int num5 = this.nbr;
                                for (int index3 = 1; index3 <= num5; ++index3)
                                {
                                    // T becomes the mean of both points: 0.04 and 0.05 give 0.045.
                                    // numArray keeps that mean for the second attempt.
                                    this.T[index3] = (this.T[index3] + numArray[index3]) / 2.0;
                                    numArray[index3] = this.T[index3];
                                }
                                this.nboucle = 0;
                                // ipa comes from the stored count rather than from testpa, and it
                                // decides whether resumhq runs.
                                if (this.memptact[index2] > 0.0)
                                    this.ipa = true;
                                else
                                    this.ipa = false;
                                while (!flag && this.nboucle < this.nblim)
                                {
                                    this.nboucle = this.nboucle + 1;
                                    if (this.nboucle > 1)
                                        this.incrementee();
                                    this.noyau(2);
                                    if (this.nboucle > 1)
                                        flag = this.tester();
                                    if (flag)
                                        this.confirmer();
                                }
                                // The second attempt starts from the right point's E with the same
                                // midpoint totals and the right point's pattern.
                                if (!flag)
                                {
                                    this.nboucle = 0;
                                    this.regeneree(index2 + 1);
                                    this.testpa(false);
                                    int num6 = this.nbr;
                                    for (int index3 = 1; index3 <= num6; ++index3)
                                        this.T[index3] = numArray[index3];
                                    if (this.memptact[index2 + 1] > 0.0)
                                        this.ipa = true;
                                    else
                                        this.ipa = false;
                                    int num7 = this.npr;
                                    for (int index3 = 1; index3 <= num7; ++index3)
                                        this.etapr[index3] = this.etapr2[index3];
                                    while (!flag && this.nboucle < this.nblim)
                                    {
                                        checked { ++this.nboucle; }
                                        if (this.nboucle > 1)
                                            this.incrementee();
                                        this.noyau(2);
                                        if (this.nboucle > 1)
                                            flag = this.tester();
                                        if (flag)
                                            this.confirmer();
                                    }
                                }
                                if (flag)
                                {
                                    // decalmeme opens row index2 + 1 for the new point. This ++
                                    // plus the loop's own step skips both pairs next to the new
                                    // point, and the later outer passes check them.
                                    this.decalmeme(index2 + 1);
                                    this.transfermem(index2 + 1);
                                    this.calculmemptact(index2 + 1);
                                    checked { ++index2; }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts up to 30 points where ce column 1 jumps most, then up to 30 where any other ce
        /// column jumps most. Each point is solved at midpoint totals as in cas2, and insertion
        /// stops once nbpt reaches 255.
        /// </summary>
        private void cas3()
        {
            double[] tmilieu = new double[(nbrmax + 1)];
            int num1;
            int num2;
            int num3;
            num1 = 30;
            for (int index1 = 1; index1 <= num1; ++index1)
            {
                if (this.nbpt < 255)
                {
                    checked { num2 = this.chercheimaxx(); }
                    // etapr takes the left pattern only when the left point has active equilibria;
                    // otherwise it keeps its earlier contents.
                    if (this.memptact[num2] > 0.0)
                    {
                        checked { num3 = this.npr; }
                        for (int index2 = 1; index2 <= num3; ++index2)
                            this.etapr[index2] = this.memetapr[num2, index2];
                    }
                    // The right pattern, and the second attempt that uses it, come into play only
                    // when the two counts differ.
                    if (this.memptact[num2] != this.memptact[num2 + 1])
                    {
                        int num4 = this.npr;
                        for (int index2 = 1; index2 <= num4; ++index2)
                            this.etapr2[index2] = this.memetapr[num2 + 1, index2];
                    }
                    this.regeneree(num2 + 1);
                    bool flag = false;
                    int num5 = this.nbr;
                    for (int index2 = 1; index2 <= num5; ++index2)
                        tmilieu[index2] = this.T[index2];
                    this.regeneree(num2);
                    this.testpa(false);
                    int num6 = this.nbr;
                    for (int index2 = 1; index2 <= num6; ++index2)
                        this.T[index2] = (this.T[index2] + tmilieu[index2]) / 2.0;
                    int num7 = this.nbr;
                    for (int index2 = 1; index2 <= num7; ++index2)
                        tmilieu[index2] = this.T[index2];
                    this.nboucle = 0;
                    if (this.memptact[num2] > 0.0)
                        this.ipa = true;
                    else
                        this.ipa = false;
                    while (!flag && this.nboucle < this.nblim)
                    {
                        checked { ++this.nboucle; }
                        if (this.nboucle > 1)
                            this.incrementee();
                        this.noyau(2);
                        if (this.nboucle > 1)
                            flag = this.tester();
                        if (flag)
                            this.confirmer();
                    }
                    if (!flag && this.memptact[num2] != this.memptact[num2 + 1])
                    {
                        if (this.memptact[num2 + 1] > 0.0)
                            this.ipa = true;
                        else
                            this.ipa = false;
                        int num8 = this.npr;
                        for (int index2 = 1; index2 <= num8; ++index2)
                            this.etapr[index2] = this.etapr2[index2];
                        this.nboucle = 0;
                        this.regeneree(num2 + 1);
                        this.testpa(false);
                        int num9 = this.nbr;
                        for (int index2 = 1; index2 <= num9; ++index2)
                            this.T[index2] = tmilieu[index2];
                        while (!flag && this.nboucle < this.nblim)
                        {
                            checked { ++this.nboucle; }
                            if (this.nboucle > 1)
                                this.incrementee();
                            this.noyau(2);
                            if (this.nboucle > 1)
                                flag = this.tester();
                            if (flag)
                                this.confirmer();
                        }
                    }
                    if (flag)
                    {
                        // decalce moves ce and cr along with the other rows, so the next search
                        // sees the new interval.
                        this.decalce(num2 + 1);
                        this.transfermem(num2 + 1);
                        this.calculmemptact(num2 + 1);
                        this.adaptecourbe(num2 + 1);
                    }
                }
            }
            num1 = 30;
            for (int index1 = 1; index1 <= num1; ++index1)
            {
                if (this.nbpt < 255)
                {
                    checked { num2 = this.chercheimaxy(); }
                    if (this.memptact[num2] > 0.0)
                    {
                        checked { num3 = this.npr; }
                        for (int index2 = 1; index2 <= num3; ++index2)
                            this.etapr[index2] = this.memetapr[num2, index2];
                    }
                    if (this.memptact[num2] != this.memptact[num2 + 1])
                    {
                        int num4 = this.npr;
                        for (int index2 = 1; index2 <= num4; ++index2)
                            this.etapr2[index2] = this.memetapr[num2 + 1, index2];
                    }
                    this.regeneree(num2 + 1);
                    bool flag = false;
                    int num5 = this.nbr;
                    for (int index2 = 1; index2 <= num5; ++index2)
                        tmilieu[index2] = this.T[index2];
                    this.regeneree(num2);
                    this.testpa(false);
                    int num6 = this.nbr;
                    for (int index2 = 1; index2 <= num6; ++index2)
                        this.T[index2] = (this.T[index2] + tmilieu[index2]) / 2.0;
                    int num7 = this.nbr;
                    for (int index2 = 1; index2 <= num7; ++index2)
                        tmilieu[index2] = this.T[index2];
                    this.nboucle = 0;
                    if (this.memptact[num2] > 0.0)
                        this.ipa = true;
                    else
                        this.ipa = false;
                    while (!flag && this.nboucle < this.nblim)
                    {
                        checked { ++this.nboucle; }
                        if (this.nboucle > 1)
                            this.incrementee();
                        this.noyau(2);
                        if (this.nboucle > 1)
                            flag = this.tester();
                        if (flag)
                            this.confirmer();
                    }
                    if (!flag && this.memptact[num2] != this.memptact[num2 + 1])
                    {
                        if (this.memptact[num2 + 1] > 0.0)
                            this.ipa = true;
                        else
                            this.ipa = false;
                        int num8 = this.npr;
                        for (int index2 = 1; index2 <= num8; ++index2)
                            this.etapr[index2] = this.etapr2[index2];
                        this.nboucle = 0;
                        this.regeneree(num2 + 1);
                        this.testpa(false);
                        int num9 = this.nbr;
                        for (int index2 = 1; index2 <= num9; ++index2)
                            this.T[index2] = tmilieu[index2];
                        while (!flag && this.nboucle < this.nblim)
                        {
                            checked { ++this.nboucle; }
                            if (this.nboucle > 1)
                                this.incrementee();
                            this.noyau(2);
                            if (this.nboucle > 1)
                                flag = this.tester();
                            if (flag)
                                this.confirmer();
                        }
                    }
                    if (flag)
                    {
                        this.decalce(num2 + 1);
                        this.transfermem(num2 + 1);
                        this.calculmemptact(num2 + 1);
                        this.adaptecourbe(num2 + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Runs one solver stage chosen by number: 1 tests the equilibria, 2 is a full Newton step,
        /// 4 turns A into E and 5 lowers the initial guess.
        /// </summary>
        private void noyau(int cas)
        {
            switch (cas)
            {
                case 1:
                    this.testpa(false);
                    break;
                // One Newton step, in which each stage reads what the previous one wrote: calca
                // turns E into A, calcf forms the complex logs, calcc the residuals, calcq the
                // matrix, resumhq (when ipa is set) swaps in saturation rows, and inverse solves
                // for D.
                case 2:
                    this.calca();
                    this.calcf();
                    this.calcc();
                    this.calcq();
                    if (this.ipa)
                        this.resumhq();
                    this.inverse();
                    break;
                case 3:
                    this.calca();
                    this.calcf();
                    break;
                case 4:
                    this.calce();
                    break;
                case 5:
                    this.calcf1();
                    break;
            }
        }

        /// <summary>
        /// Sets A from E for each present species; absent species get A = 0.
        /// </summary>
        private void calca()
        {
            checked
            {
                int num = this.nbr;
                for (int index = 1; index <= num; ++index)
                {
                    if (this.present[index])
                    {
                        // E exactly 0 with T not equal to 1 gives A = 0; buffered species get
                        // 10^-valtampon; E strictly between Emi and Ema gives 10^E; E below Emi
                        // gives demi. E at or above Ema, or exactly Emi, leaves A as it was.
                        if (this.E[index] == 0.0 & this.T[index] != 1.0)
                            this.A[index] = 0.0;
                        else if (this.tampon[index])
                            this.A[index] = Math.Exp(-this.valtampon[index] * this.ld);
                        else if (this.E[index] > Emi && this.E[index] < Ema)
                            this.A[index] = Math.Exp(this.E[index] * this.ld);
                        else if (this.E[index] < Emi)
                            this.A[index] = demi;
                        // om is recomputed from A[1] after each present species; when A[1] is at
                        // or below demi, om becomes 1.
                        if (this.A[1] > demi)
                            this.om = this.ki / this.A[1];
                        else
                            this.om = 1.0;
                    }
                    else
                        this.A[index] = 0.0;
                }
            }
        }

        /// <summary>
        /// Reverse of calca: E = log10 A, -valtampon for buffered species, and 0 for absent species
        /// or for A that is not positive.
        /// </summary>
        private void calce()
        {
            checked
            {
                int num = this.nbr;
                for (int index = 1; index <= num; ++index)
                {
                    if (this.present[index])
                    {
                        if (this.tampon[index])
                            this.E[index] = -this.valtampon[index];
                        else if (this.A[index] > 0.0)
                            this.E[index] = Math.Log(this.A[index]) / this.ld;
                        else
                            this.E[index] = 0.0;
                    }
                    else
                        this.E[index] = 0.0;
                }
            }
        }

        /// <summary>
        /// Lowers the starting activities until the first guess is not oversaturated: first for
        /// active equilibria, then for complexes whose log exceeds the log of their largest member
        /// total. Each halving of A lowers E by log10 2 ≈ 0.301.
        /// </summary>
        private void calcf1()
        {
            checked
            {
                if (this.ncop <= 0 && this.npr <= 0)
                    return;
                if (this.npr > 0)
                {
                    bool flag1 = true;
                    bool flag2 = true;
                    this.calce();
                    int num1 = 1;
                    // Equilibrium rounds: in each one, every active equilibrium halves A for its
                    // non-buffered present species. flag2 is only ever cleared, so a first round
                    // that finds nothing active ends the loop, while one that halves anything lets
                    // it run all 20 rounds.
                    while (flag1)
                    {
                        ++num1;
                        if (num1 > 20)
                            flag1 = false;
                        this.testpa(false);
                        int num2 = this.npr;
                        for (int index1 = 1; index1 <= num2; ++index1)
                        {
                            // With pbredox set, equilibria involving species 2 are left alone.
                            if ((this.pbredox && this.pxpr[2, index1] == 0.0 || !this.pbredox) && this.etaprsortie[index1])
                            {
                                int num3 = this.nbr;
                                for (int index2 = 1; index2 <= num3; ++index2)
                                {
                                    if (!this.tampon[index2] & this.present[index2] & this.pxpr[index2, index1] != 0.0)
                                        this.A[index2] = this.A[index2] / 2.0;
                                }
                                this.calce();
                                flag2 = false;
                            }
                        }
                        if (flag2)
                            flag1 = false;
                    }
                }
                if (this.ncop <= 0)
                    return;
                bool flag3 = true;
                this.calce();
                int index3 = 1;
                while (index3 <= ncop)
                {
                    this.F[index3] = 0.0;
                    ++index3;
                }
                int num = 1;
                double[] numArray = new double[56];
                // Ceiling for each complex: the largest El among its species, and at least -10.
                // Example: species totals of 0.01 and 0.001 give a ceiling of -2.
                int index4 = 1;
                while (index4 <= ncop)
                {
                    if (this.xst[2, index4] == 0.0 && this.pbredox || !this.pbredox)
                    {
                        if (this.copa[index4])
                        {
                            numArray[index4] = -10.0;
                            int num1 = this.nbr;
                            for (int index1 = 1; index1 <= num1; ++index1)
                            {
                                if (this.xst[index1, index4] != 0.0 & this.El[index1] > numArray[index4])
                                    numArray[index4] = this.El[index1];
                            }
                        }
                    }
                    ++index4;
                }
                // Complex rounds, at most 20 (num runs 2..21): recompute F from E, halve A for the
                // members of every complex above its ceiling, and stop once none is.
                while (flag3)
                {
                    ++num;
                    if (num > 20)
                        flag3 = false;
                    this.calce();
                    int num1 = 1;
                    while (num1 <= ncop)
                    {
                        if (this.xst[2, num1] == 0.0 && this.pbredox || !this.pbredox)
                        {
                            if (this.copa[num1])
                            {
                                this.F[num1] = 0.0;
                                int num2 = this.nbr;
                                for (int index1 = 1; index1 <= num2; ++index1)
                                    this.F[num1] = this.F[num1] + this.xst[index1, num1] * this.E[index1];
                                this.F[num1] = this.F[num1] + this.pkd[num1];
                            }
                        }
                        ++num1;
                    }
                    bool flag1 = true;
                    int num3 = this.ncop;
                    for (int index1 = 1; index1 <= num3; ++index1)
                    {
                        if (this.xst[2, index1] == 0.0 && this.pbredox || !this.pbredox)
                        {
                            if (this.F[index1] > numArray[index1])
                            {
                                flag1 = false;
                                int num4 = this.nbr;
                                for (int index2 = 1; index2 <= num4; ++index2)
                                {
                                    if (!this.tampon[index2] && this.xst[index2, index1] != 0.0)
                                        this.A[index2] = this.A[index2] / 2.0;
                                }
                            }
                            // A[1] is held at ki or above after each eligible complex is checked.
                            if (this.A[1] < this.ki)
                                this.A[1] = this.ki;
                        }
                    }
                    if (flag1)
                        flag3 = false;
                }
                // B comes from the final F; an F of exactly 0, or one at or below lmin, gives B =
                // 0.
                int num5 = this.ncop;
                for (int index1 = 1; index1 <= num5; ++index1)
                {
                    if (this.F[index1] != 0.0 && this.F[index1] > lmin)
                        this.B[index1] = Math.Exp(this.F[index1] * this.ld);
                    else
                        this.B[index1] = 0.0;
                }
            }
        }

        private void modere()
        {
        }

        /// <summary>
        /// For each included complex, F = pkd + Σ xst·E, capped at 2 so that B stays at most 100.
        /// Example: pkd 3 with coefficients 1 on E = -2 and E = -1.5 gives F = -0.5, so B ≈ 0.316.
        /// </summary>
        private void calcf()
        {
            checked
            {
                if (this.ncop > 0)
                {
                    int num1 = this.ncop;
                    for (int index1 = 1; index1 <= num1; ++index1)
                    {
                        if (this.copa[index1])
                        {
                            this.F[index1] = 0.0;
                            int num2 = this.nbr;
                            for (int index2 = 1; index2 <= num2; ++index2)
                                this.F[index1] = this.F[index1] + this.xst[index2, index1] * this.E[index2];
                            this.F[index1] = this.F[index1] + this.pkd[index1];
                            if (this.F[index1] > 2.0)
                                this.F[index1] = 2.0;
                            // F exactly 0 gives B = 0, while F exactly equal to lmin leaves B as
                            // it was.
                            if (this.F[index1] == 0.0)
                                this.B[index1] = 0.0;
                            else if (lmin < this.F[index1])
                                this.B[index1] = Math.Exp(this.F[index1] * this.ld);
                            else if (this.F[index1] < lmin)
                                this.B[index1] = 0.0;
                        }
                        else
                        {
                            this.B[index1] = 0.0;
                            this.F[index1] = 0.0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Residual of each non-buffered present species: total minus free activity minus the
        /// amounts held in complexes. Example: T 0.1, A 0.06 and one complex with coefficient 1 and
        /// B 0.03 give HE = 0.01. A positive value means the total is not yet fully accounted for.
        /// </summary>
        private void calcc()
        {
            checked
            {
                int num1 = this.nbr;
                for (int index = 1; index <= num1; ++index)
                {
                    this.HE[index] = 0.0;
                    if (!this.tampon[index] && this.present[index])
                    {
                        if (this.ncop > 0)
                        {
                            int num2 = this.ncop;
                            for (int index1 = 1; index1 <= num2; ++index1)
                            {
                                if (this.copa[index1])
                                {
                                    // c rows are refreshed only for non-buffered present species.
                                    // inverse drops the other rows, because preparedeb sets
                                    // reduire whenever a species is buffered or absent.
                                    this.c[index, index1] = this.xst[index, index1] * this.B[index1];
                                    this.HE[index] = this.HE[index] - this.c[index,index1];
                                }
                            }
                        }
                        this.HE[index] = this.HE[index] - this.A[index] + this.T[index];
                    }
                }
                // om enters species 1's balance only when species 1 is solved for, that is, not
                // buffered.
                if (!this.tampon[1])
                    this.HE[1] = this.HE[1] + this.om;
                int num3 = this.nbr;
                for (int index = 1; index <= num3; ++index)
                    this.hea[index] = this.HE[index];
            }
        }

        /// <summary>
        /// Builds q as Σk xst[i, k]·xst[j, k]·B[k], plus A[i] on the diagonal and om on q[1, 1],
        /// which is minus the derivative of HE[i] with respect to ln A[j]. Example: species 2 with
        /// coefficient 2 in one complex with B 0.01, and A 0.05, gives q[2, 2] = 2·0.02 + 0.05 =
        /// 0.09.
        /// </summary>
        private void calcq()
        {
            checked
            {
                int num = this.nbr;
                for (int index1 = 1; index1 <= num; ++index1)
                {
                    int num1 = this.nbr;
                    for (int index2 = index1; index2 <= num1; ++index2)
                    {
                        this.q[index1, index2] = 0.0;
                        if (this.ncop > 0)
                        {
                            int num2 = this.ncop;
                            for (int index3 = 1; index3 <= num2; ++index3)
                            {
                                if (this.copa[index3])
                                    this.q[index1, index2] = this.q[index1, index2] + this.xst[index1, index3] * this.c[index2, index3];
                            }
                        }
                        // Only the upper triangle is summed; copying each entry across fills the
                        // lower one.
                        if (index2 > index1)
                            this.q[index2, index1] = this.q[index1, index2];
                    }
                    this.q[index1, index1] = this.q[index1, index1] + this.A[index1];
                }
                this.q[1, 1] = this.q[1, 1] + this.om;
            }
        }

        /// <summary>
        /// For each species in exactly one imposed equilibrium, removes that equilibrium's unknown
        /// amount from the other members' balances and replaces the species' own row with the
        /// saturation condition 10^(Σ pxpr·E + pks) - 1 = 0, linearised for the Newton step. It
        /// repeats while rows remain and a pass makes progress.
        /// </summary>
        private void resumhq()
        {
            checked
            {
                bool[] flagArray = new bool[16];
                bool[] libre = new bool[nbrmax];
                int[] numArray = new int[16];
                
                int num1 = this.npr;
                for (int index = 1; index <= num1; ++index)
                    libre[index] = true;
                int num2 = this.nbr;
                for (int index = 1; index <= num2; ++index)
                {
                    flagArray[index] = false;
                    numArray[index] = 0;
                }
                int num3 = 0;
                // numArray counts, for each present species, the imposed equilibria it appears in;
                // num3 is the sum of these counts.
                for (int index = 1; index <= this.nbr; ++index)
                {
                    if (this.present[index])
                    {
                        for (int index1 = 1; index1 <= this.npr; ++index1)
                        {
                            if (this.pxpr[index, index1] != 0.0 && this.etapr[index1])
                            {
                                numArray[index] = numArray[index] + 1;
                                ++num3;
                            }
                        }
                    }
                }
                this.pare = false;
                bool avance;
                do
                {
                    avance = false;
                    for (int index = 1; index <= nbr; ++index)
                    {
                        if (numArray[index] == 1 && !tampon[index])
                        {
                            avance = true;
                            int index1 = 0;
                            // Finds the first imposed equilibrium that contains this species and
                            // is still unused; libre makes sure each equilibrium replaces only one
                            // row.
                            do { ++index1; }
                            while (!this.etapr[index1] || this.pxpr[index, index1] == 0.0 || !libre[index1]);
                            libre[index1] = false;
                            int num4 = this.nbr;
                            for (int index2 = 1; index2 <= num4; ++index2)
                            {
                                if (this.present[index2])
                                {
                                    if (index2 != index && this.pxpr[index2, index1] != 0.0)
                                        flagArray[index2] = true;
                                    else
                                        flagArray[index2] = false;
                                }
                            }
                            int num5 = this.nbr;
                            // Each other member gets row index added with factor -pxpr[j] /
                            // pxpr[index], which cancels the shared amount. Example: coefficients
                            // 1 on species 2 and 2 on species 3 give species 3 a factor of -2.
                            for (int index2 = 1; index2 <= num5; ++index2)
                            {
                                if (this.present[index2] && !tampon[index2] && flagArray[index2])
                                {
                                    double num6 = -this.pxpr[index2, index1] / this.pxpr[index, index1];
                                    this.HE[index2] = this.HE[index2] + num6 * this.HE[index];
                                    // A species above 1 whose combined residual drops below -1e-4
                                    // raises pare, which makes tester reject.
                                    if (index2 > 1 && this.HE[index2] < -0.0001)
                                        this.pare = true;
                                    int num7 = this.nbr;
                                    for (int index3 = 1; index3 <= num7; ++index3)
                                        this.q[index2, index3] = this.q[index2, index3] + this.q[index, index3] * num6;

                                }
                            }
                            double num8 = 0.0;
                            int num9 = this.nbr;
                            for (int index2 = 1; index2 <= num9; ++index2)
                            {
                                if (this.present[index2] && this.pxpr[index2, index1] != 0.0)
                                    num8 += this.pxpr[index2, index1] * this.E[index2];
                            }
                            double num10 = num8 + this.pks[index1];
                            // Saturation residual: an index of 0 gives 10^0 - 1 = 0, and 0.3 gives
                            // about 0.995. From 1000 upward the factor is held at 1000 instead of
                            // overflowing.
                            double num11 = num10 < 1000.0 ? Math.Exp(num10 * this.ld) : 1000.0;
                            this.HE[index] = num11 - 1.0;
                            int num12 = this.nbr;
                            // Row index becomes the derivative of that residual,
                            // -10^index·pxpr[j], in the same sign convention as calcq.
                            for (int index2 = 1; index2 <= num12; ++index2)
                            {
                                if (this.present[index2])
                                    this.q[index, index2] = -num11 * this.pxpr[index2, index1];
                            }
                            // This species is done and each other member loses one count; the loop
                            // ends when all counts reach 0 or a pass changes nothing.
                            numArray[index] = 0;
                            num3 = 0;
                            int num13 = this.nbr;
                            for (int index2 = 1; index2 <= num13; ++index2)
                            {
                                if (this.present[index2])
                                {
                                    if (flagArray[index2])
                                        numArray[index2] = unchecked(numArray[index2] - 1);
                                    num3 += unchecked(numArray[index2]);
                                    flagArray[index2] = false;
                                }
                            }
                        }
                    }
                }
                while (num3 != 0 && avance);
            }
        }

        /// <summary>
        /// Solves q·D = HE / ld over the nbr - nabs kept species by Gaussian elimination with
        /// partial pivoting, then limits the step and scatters it back to species; in doing so it
        /// overwrites q, HE and A.
        /// </summary>
        private void inverse()
        {
            double[] ligne = new double[(nbrmax + 1)];
            double[] numArray = new double[(nbrmax + 1)];
            checked
            {
                int index1 = this.nbr - this.nabs;
                // Compacts HE, A and q onto rows and columns 1..n through transp. Since transp
                // rises and transp[i] is at least i, the in-place copy reads only entries that
                // have not yet been overwritten.
                if (this.reduire)
                {
                    for (int index2 = 1; index2 <= index1; ++index2)
                    {
                        this.HE[index2] = this.HE[this.transp[index2]];
                        this.A[index2] = this.A[this.transp[index2]];
                        for (int index3 = 1; index3 <= index1; ++index3)
                            this.q[index2, index3] = this.q[this.transp[index2], this.transp[index3]];
                    }
                }
                // With n = 1 the else branch solves directly: D[1] = HE[1] / (q[1, 1]·ld).
                if (index1 > 1)
                {
                    // Dividing HE by ld turns the natural-log derivative in q into a step in log10
                    // units.
                    for (int index2 = 1; index2 <= index1; ++index2)
                        this.HE[index2] = this.HE[index2] / this.ld;
                    // Pivoting: the row with the largest |q| in column index2, from index2 down,
                    // is swapped up together with its HE and A entries.
                    for (int index2 = 1; index2 <= index1 - 1; ++index2)
                    {
                        double num1 = 0.0;
                        int index3 = index2;
                        for (int index4 = index2; index4 <= index1; ++index4)
                        {
                            if (Math.Abs(this.q[index4, index2]) > num1)
                            {
                                num1 = Math.Abs(this.q[index4, index2]);
                                index3 = index4;
                            }
                        }
                        for (int index4 = index2; index4 <= index1; ++index4)
                        {
                            ligne[index4] = this.q[index2, index4];
                            this.q[index2, index4] = this.q[index3, index4];
                            this.q[index3, index4] = ligne[index4];
                        }
                        double num2 = this.HE[index2];
                        this.HE[index2] = this.HE[index3];
                        this.HE[index3] = num2;
                        double num3 = this.A[index2];
                        this.A[index2] = this.A[index3];
                        this.A[index3] = num3;
                        for (int index4 = index2 + 1; index4 <= index1; ++index4)
                        {
                            double num4 = this.q[index4, index2] / this.q[index2, index2];
                            int index5 = index2 + 1;
                            while (index5 <= index1)
                            {
                                this.q[index4, index5] = this.q[index4, index5] - num4 * this.q[index2, index5];
                                ++index5;
                            }
                            this.HE[index4] = this.HE[index4] - num4 * this.HE[index2];
                        }
                    }
                    int index6 = index1;
                    while (index6 >= 1)
                    {
                        this.D[index6] = this.HE[index6];
                        int index7 = index6 + 1;
                        while (index7 <= index1)
                        {
                            this.D[index6] = this.D[index6] - this.q[index6, index7] * this.D[index7];
                            ++index7;
                        }
                        // A zero pivot is replaced by that row's A, which moved with the row
                        // during pivoting, and the division uses it instead.
                        if (this.q[index6, index6] == 0.0)
                            this.q[index6, index6] = this.A[index6];
                        this.D[index6] = this.D[index6] / this.q[index6, index6];
                        --index6;
                    }
                }
                else
                    this.D[1] = this.HE[1] / (this.q[1, 1] * this.ld);
                // Any step whose size is above 2 is halved until it is not: 9 becomes 4.5, then
                // 2.25, then 1.125, keeping its sign.
                for (int index2 = 1; index2 <= index1; ++index2)
                {
                    if (Math.Abs(this.D[index2]) > 2.0)
                    {
                        while (Math.Abs(this.D[index2]) > 2.0)
                            this.D[index2] = this.D[index2] / 2.0;
                    }
                }
                // Scatters D back to species indices; species outside transp get a step of 0.
                if (this.reduire)
                {
                    for (int index2 = 1; index2 <= this.nbr; ++index2)
                        numArray[index2] = 0.0;
                    for (int index2 = 1; index2 <= index1; ++index2)
                        numArray[this.transp[index2]] = this.D[index2];
                    for (int index2 = 1; index2 <= this.nbr; ++index2)
                        this.D[index2] = numArray[index2];
                }
            }
        }
    }
}
