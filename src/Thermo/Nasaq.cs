/*
 * Finds an equilibrium composition of gas and condensed species by minimising total Gibbs energy
 * subject to element balance. A preparation step picked by flagDB fills mu0, the
 * element-by-species matrix stoechio and the element totals b0. compute then walks each allowed
 * include/exclude choice of condensed species and tries several sets of starting amounts for it.
 * Each try runs damped Newton steps: matrices builds the linear system, and incremente solves and
 * applies it. The converged try with the lowest sum of n·mu is kept in nOpt and use_res. The
 * fields n, nGaz, use and mu are shared by all these methods and rewritten at each step, so their
 * call order matters.
 */
using JalteNex;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using Classification;

using DotNumerics.LinearAlgebra;

namespace Thermo
{
    /// <summary>
    /// Each species index is shared by n, mu0, the columns of stoechio and use. Every loop bounded
    /// by nbGaz treats the first nbGaz species as the gases, so gases must come before condensed
    /// species in the input.
    /// </summary>
    public class Nasaq
    {
        /// <summary>
        /// Names and initial moles per species, parallel by index; only the Nasa preparation reads
        /// them.
        /// </summary>
        public StringCollection EspecesNames { get; set; }
        public List<double> Quantites { get; set; }

        private List<ReactionEntry> reactions;
        /// <summary>
        /// Species with state, symbols and initial amount N, used by the K0 preparation; their
        /// order fixes every species index.
        /// </summary>
        public List<QuantiteEspece> quantites;

        /// <summary>
        /// One entry per species; a value above 0 keeps that condensed species included in every
        /// phase set compute builds. The K0 preparation resets it to zeros on a first pass, whereas
        /// the Nasa preparation reads it and needs it filled beforehand.
        /// </summary>
        public List<int> imposeUse;

        /// <summary>
        /// Current moles per species as a column; each Newton step overwrites it, and a successful
        /// compute leaves the best result in it.
        /// </summary>
        public Matrix n;
        private FLAGDB flagDB;

        /// <summary>
        /// Set once a compute succeeds; while false, compute treats every call as a first pass.
        /// </summary>
        private bool canUseLastRes = false;
        private int step;
        /// <summary>
        /// Caps Newton steps per try; incremente also adds it to its code when the gas-total test
        /// fails.
        /// </summary>
        private const int nbStepMax = 100;

        /// <summary>
        /// Phase sets built on a first pass, each a full use list; later passes reuse them, so
        /// changing the species list needs a first pass.
        /// </summary>
        private List<List<int>> testUse2;

        private List<DataThermoNASA> dataThermoListe;

        private StringCollection ElementsNames;

        /// <summary>
        /// Phase set under test: 0 for a gas, i+1 for an included condensed species at index i,
        /// -(i+1) for an excluded one; thermoProperties also gives 1000 an aqueous term.
        /// </summary>
        private List<int> use;
        /// <summary>
        /// Phase set of the lowest-G converged try.
        /// </summary>
        public List<int> use_res;

        private Matrix nOpt;

        private List<bool> canInclude;

        /// <summary>
        /// Element totals from the initial amounts; b0max, the largest running total, scales the
        /// mass-balance tolerance in incremente.
        /// </summary>
        private Matrix b0;
        private double b0max;
        private Matrix stoechio;
        private int nbEspeces, nbElements, nbGaz, nbAq, nbSolide;

        private Matrix mu;
        /// <summary>
        /// mu is mu0 plus the pressure or concentration log term, rebuilt by thermoProperties from
        /// the current n.
        /// </summary>
        private Matrix mu0;
        private Matrix deltaG;
        /// <summary>
        /// Newton solution: element multipliers first, then one correction per included condensed
        /// species in index order, then the gas-total correction when useGaz.
        /// </summary>
        private Matrix increment;

        /// <summary>
        /// nGaz is the running total of gas moles; incremente recomputes it after each step, and
        /// checkPhases restores it when a try fails.
        /// </summary>
        private double nGaz, nGaz_initial, nSolide_initial;

        private Matrix left, right;

        public bool isoP { get; set; }
        public bool isoT { get; set; }
        public bool isoV { get; set; }
        public double T { get; set; }
        public double P { get; set; }
        public double VGaz { get; set; }
        public double Vaq { get; set; }

        private bool firstPass = true;
        private bool useAq = false;
        /// <summary>
        /// Lowest G seen in the current compute; it starts at 1e10, and compute reports success
        /// only if it ends below 100000.
        /// </summary>
        private double Gref = 1e10;

        public double TFinal { get { return T; } }
        /// <summary>
        /// At fixed volume the pressure comes from the ideal-gas law on nGaz; VFinal does the same
        /// for volume at fixed pressure.
        /// </summary>
        public double PFinal { get { return isoP ? P : nGaz * ThermoUtil.R * T / (100.0 * VGaz); } }
        public double VFinal { get { return isoV ? VGaz : nGaz * ThermoUtil.R * T / (100.0 * P); } }

        /// <summary>
        /// The gas-total unknown and its equation are used only at fixed pressure with at least one
        /// gas.
        /// </summary>
        private bool useGaz { get { return (isoP && nbGaz > 0); } }
        /// <summary>
        /// Newton system size. Example: 3 elements, fixed pressure with gases, 2 included condensed
        /// species and no aqueous phase give 3 + 1 + 2 = 6.
        /// </summary>
        private int dimensionMatrice { get { return nbElements + (useAq ? 1 : 0) + (useGaz ? 1 : 0) + nbSolidePresent; } }

        /// <summary>
        /// Sets up the K0 path at constant temperature; isop chooses fixed pressure, otherwise the
        /// gas volume vgaz is held fixed.
        /// </summary>
        public Nasaq(List<ReactionEntry> r, List<QuantiteEspece> q, double t, double p, double vgaz, bool isop)
        {

            flagDB = FLAGDB.K0;

            reactions = new List<ReactionEntry>(r);
            quantites = new List<QuantiteEspece>(q);

            T = t; P = p; VGaz = vgaz;
            isoT = true;
            isoP = isop;
            isoV = !isop;

            firstPass = true;
            useAq = false;

        }

        /// <summary>
        /// Chooses the data source only; the inputs that path reads must be set before compute.
        /// </summary>
        public Nasaq(FLAGDB fdb)
        {
            flagDB = fdb;
            useAq = (fdb == FLAGDB.Sauces);
            firstPass = true;
        }

        /// <summary>
        /// Swaps inputs but keeps the cached species setup and canUseLastRes, so after a species
        /// change the next compute needs firstPass true.
        /// </summary>
        public void Update(List<ReactionEntry> r, List<QuantiteEspece> q, double t, double p, double vgaz, bool isop)
        {
            reactions = new List<ReactionEntry>(r);
            quantites = new List<QuantiteEspece>(q);

            T = t; P = p; VGaz = vgaz;
            isoT = true;
            isoP = isop;
            isoV = !isop;
        }

        /// <summary>
        /// Builds mu0 from reaction constants, then the same b0, stoechio and starting n as the
        /// Nasa path. Species setup runs only on a first pass or a temperature change; element
        /// totals and starting amounts are redone on every call so that new amounts apply. Returns
        /// false when a reaction names a species absent from quantites or when mu0 has the wrong
        /// length.
        /// </summary>
        private bool prepareFromThermoDB(bool firstPass, bool tChanged)
        {
            bool ret = true;

            if (firstPass || tChanged) // On ne calcule ça que la première fois ou lorsque la température a changé.
            {
                int nbReact = reactions.Count, nbQ = quantites.Count;

                // One row per reaction, one column per species, holding that species' coefficient;
                // unlisted species stay 0.
                Matrix vStochio = new Matrix(nbReact, nbQ);
                Vector lnKeqs = new Vector(nbReact);

                int ireact = 0; foreach (ReactionEntry re in reactions)
                {
                    StringCollection esp;
                    List<double> val;
                    List<ETAT> etat;

                    EquationDeReaction.CompileEquationReaction(re.EquationReaction, out esp, out val, out etat);

                    for (int i = 0; i < esp.Count; i++)
                    {
                        int idx = -1; for (int j = 0; j < quantites.Count && idx < 0; j++) if (quantites[j].Espece == esp[i]) idx = j;
                        if (idx < 0) return false;
                        vStochio[ireact, idx] = val[i];
                    }

                    // Stores the base-10 logarithm of the reaction's K0.
                    lnKeqs[ireact] = Math.Log10(re.K0);

                    ireact++;
                }

                Vector mu0vec = new Vector(nbQ);
                // Turns the reaction coefficients and log constants at T into one mu0 value per
                // species.
                JalteNex.ThermoUtil.DetermineMu0SurRT(vStochio, lnKeqs, ref mu0vec, nbQ, nbReact, T);

                if (mu0vec == null || mu0vec.Length != nbQ) return false;

                mu0 = new Matrix(nbQ, 1);
                for (int i = 0; i < nbQ; i++) mu0[i, 0] = mu0vec[i];

                nbEspeces = quantites.Count;

                use = new List<int>();

                imposeUse = new List<int>();
                for (int i = 0; i < nbEspeces; i++) imposeUse.Add(0);

                ElementsNames = new StringCollection();
                canInclude = new List<bool>();

                nbGaz = 0; nbSolide = 0; nGaz = 0;
                int counter = 0;
                foreach (QuantiteEspece q in quantites)
                {
                    foreach (string s in q.Symbols) if (!ElementsNames.Contains(s)) ElementsNames.Add(s);

                    if (q.Etat == ETAT.GAZ)
                    {
                        nbGaz++;
                        use.Add(0);
                        nGaz += q.N;
                    }
                    else
                    {
                        nbSolide++;
                        // imposeUse was just zeroed, so every condensed species starts excluded
                        // here; for example, index 4 gets -5.
                        use.Add(imposeUse[counter] > 0 ? counter + 1 : -(counter + 1));
                    }

                    canInclude.Add(true);
                    counter++;
                }

                nGaz_initial = nGaz;

                nbElements = ElementsNames.Count;
            }

            b0 = new Matrix(nbElements, 1);
            stoechio = new Matrix(nbElements, nbEspeces);

            deltaG = new Matrix(nbEspeces, 1);
            n = new Matrix(nbEspeces, 1);

            // With no initial gas, for example with 3 gases, nGaz becomes 0.003, so the guesses of
            // nGaz / nbGaz in compute start each gas at 0.001 instead of 0.
            if (nGaz == 0 && nbGaz > 0) nGaz = 0.001 * nbGaz;

            for (int i = 0; i < nbEspeces; i++)
            {
                n[i, 0] = (use[i] == 0 ? nGaz_initial / nbGaz : 0);
            }

            b0max = 0;
            for (int i = 0; i < ElementsNames.Count; i++)
            {
                b0[i, 0] = 0;
                for (int j = 0; j < nbEspeces; j++)
                {
                    double st = quantites[j].Stoechiometrie(ElementsNames[i]);
                    stoechio[i, j] = st;
                    // b0[i] sums element i over all species; for example, 2 mol of a species with
                    // 2 atoms of element i add 4.
                    b0[i, 0] += st * quantites[j].N;
                    b0max = Math.Max(b0max, b0[i, 0]);
                }
            }

            nSolide_initial = 0;
            // Total initial moles of all non-gas species, included or not; compute spreads it over
            // condensed species as a starting guess.
            for (int i = 0; i < nbEspeces; i++) if (use[i] != 0) nSolide_initial += quantites[i].N;

            return ret;
        }

        /// <summary>
        /// Same outputs as the K0 path, but mu0 and stoichiometry come from NASA data at T for each
        /// name in EspecesNames, with amounts taken from Quantites.
        /// </summary>
        private bool prepareFromNasaDB(bool firstPass, bool tChanged)
        {
            bool ret = true;

            if (firstPass || tChanged) // On ne calcule ça que la première fois ou lorsque la température a changé.
            {
                ElementsNames = new StringCollection();
                dataThermoListe = new List<DataThermoNASA>();
                use = new List<int>();
                canInclude = new List<bool>();

                nbGaz = 0; nbSolide = 0; nGaz = 0;
                int counter = 0;
                foreach (string cp in EspecesNames)
                {
                    {
                        // A missing name yields null; counter still advances so Quantites stays
                        // aligned, and the count check below then fails the preparation.
                        DataThermoNASA dat = ThermoNASADB.GetDataThermoNASA(cp, T);

                        if (dat != null)
                        {
                            dataThermoListe.Add(dat);

                            foreach (string s in dat.GetSymbols()) if (!ElementsNames.Contains(s)) ElementsNames.Add(s);

                            if (dat.GetEtat() == ETAT.GAZ)
                            {
                                nbGaz++;
                                use.Add(0);
                                nGaz += Quantites[counter];
                            }
                            else
                            {
                                nbSolide++;
                                use.Add(imposeUse[counter] > 0 ? counter + 1 : -(counter + 1));
                            }

                            canInclude.Add(true);
                        }
                    }
                    counter++;
                }

                nGaz_initial = nGaz;

                nbEspeces = EspecesNames.Count;
                nbElements = ElementsNames.Count;

                ret = (EspecesNames.Count == dataThermoListe.Count);
                if (!ret) return false;
            }

            b0 = new Matrix(nbElements, 1);
            stoechio = new Matrix(nbElements, dataThermoListe.Count);
            mu0 = new Matrix(nbEspeces, 1);
            deltaG = new Matrix(nbEspeces, 1);
            n = new Matrix(nbEspeces, 1);

            if (nGaz == 0 && nbGaz > 0) nGaz = 0.001 * nbGaz;

            for (int i = 0; i < dataThermoListe.Count; i++)
            {
                // mu0 is recomputed at T on every call, even when the species setup is cached.
                mu0[i, 0] = dataThermoListe[i].Mu0SurRT(T);
                n[i, 0] = (use[i] == 0 ? nGaz_initial / nbGaz : 0);
            }

            b0max = 0;
            for (int i = 0; i < ElementsNames.Count; i++)
            {
                b0[i, 0] = 0;
                for (int j = 0; j < dataThermoListe.Count; j++)
                {
                    double st = dataThermoListe[j].Stoechiometrie(ElementsNames[i]);
                    stoechio[i, j] = st;
                    b0[i, 0] += st * Quantites[j];
                    b0max = Math.Max(b0max, b0[i, 0]);
                }
            }

            nSolide_initial = 0;
            for (int i = 0; i < nbEspeces; i++) if (use[i] != 0) nSolide_initial += Quantites[i];

            return ret;
        }

        private bool prepareFromSaucesDB(bool firstPass, bool tChanged)
        {
            useAq = true;
            return false;
        }

        /// <summary>
        /// Returns true when some phase set converged with G below 100000, leaving that composition
        /// in n and its phase set in use_res. The caller's firstPass is forced true until a compute
        /// has succeeded.
        /// </summary>
        public bool compute(bool firstPass, bool tChanged)
        {
            bool ret = false;

            if (!canUseLastRes) firstPass = true;

            bool prepared = true;
            switch (flagDB)
            {
                case FLAGDB.Nasa:
                    prepared = prepareFromNasaDB(firstPass, tChanged);
                    break;
                case FLAGDB.K0:
                    prepared = prepareFromThermoDB(firstPass, tChanged);
                    break;
                case FLAGDB.Sauces:
                    prepared = prepareFromSaucesDB(firstPass, tChanged);
                    break;
            }
            if (!prepared) return false;

            if (firstPass)
            {
                canUseLastRes = false;
                List<List<int>> test = new List<List<int>>();
                testUse2 = new List<List<int>>();

                List<int> list = new List<int>();
                for (int i = 0; i < nbGaz; i++)
                {
                    list.Add(0);
                }

                testUse2.Add(list);

                // Each condensed species doubles the list, adding the excluded variant first; an
                // imposed species adds only the included variant. Example: 2 gases and 2 free
                // condensed species give [0,0,-3,-4], [0,0,-3,4], [0,0,3,-4] and [0,0,3,4].
                for (int i = nbGaz; i < nbEspeces; i++)
                {
                    test = new List<List<int>>(testUse2);
                    testUse2.Clear();
                    for (int j = 0; j < test.Count; j++)
                    {
                        list = new List<int>(test[j]);
                        {
                            if (imposeUse[i] <= 0)
                            {
                                List<int> tmp = new List<int>(list);
                                tmp.Add(-(i + 1));
                                testUse2.Add(tmp);
                            }
                            List<int> list2 = new List<int>(list);
                            list2.Add(i + 1);
                            testUse2.Add(list2);
                        }
                    }
                }
            }

            if (firstPass || !canUseLastRes) n = new Matrix(nbEspeces, 1);

            Gref = 1e10;

            // Retrying the previous best phase set first lets its G become the reference that the
            // enumerated sets must beat.
            if (canUseLastRes) checkPhases(use_res);

            // Each phase set gets up to five starting guesses, and each guess is used only if the
            // previous one failed to converge.
            foreach (List<int> checkUse in testUse2)
            {
                for (int i = 0; i < nbEspeces; i++)
                {
                    // Guess 1: gases share nGaz, and included condensed species share
                    // nSolide_initial over the full condensed count. Example: nGaz 2 over 2 gases
                    // and nSolide_initial 3 over 3 condensed species give 1 mol each. nbGaz
                    // divides only gas entries, so with no gas it is never a divisor.
                    n[i, 0] = checkUse[i] == 0 ? nGaz / nbGaz : checkUse[i] > 0 ? nSolide_initial / (nbEspeces - nbGaz) : 0;
                }

                if (!checkPhases(checkUse))
                {
                    for (int i = 0; i < nbEspeces; i++)
                    {
                        // Guess 2 gives each included condensed species all of nSolide_initial.
                        n[i, 0] = checkUse[i] == 0 ? nGaz / nbGaz : checkUse[i] > 0 ? nSolide_initial : 0;
                    }
                    if (!checkPhases(checkUse))
                    {
                        for (int i = 0; i < nbEspeces; i++)
                        {
                            // Guess 3 starts included condensed species small, at 0.01.
                            n[i, 0] = checkUse[i] == 0 ? nGaz / nbGaz : checkUse[i] > 0 ? 0.01 : 0;
                        }
                        if (!checkPhases(checkUse))
                        {
                            for (int i = 0; i < nbEspeces; i++)
                            {
                                // Guess 4 also gives each gas all of nGaz.
                                n[i, 0] = checkUse[i] == 0 ? nGaz : checkUse[i] > 0 ? nSolide_initial : 0;
                            }

                            if (!checkPhases(checkUse))
                            {
                                // Last resort: for each non-excluded species in turn, all
                                // non-excluded species start at 0.01 and that one starts at the
                                // full gas or condensed total, stopping at the first guess that
                                // converges.
                                int i = 0;
                                for (bool breakloop = false; i < nbEspeces && !breakloop; i++)
                                {
                                    if (checkUse[i] >= 0)
                                    {
                                        for (int j = 0; j < nbEspeces; j++)
                                        {
                                            n[j, 0] = checkUse[j] >= 0 ? 0.01 : 0;
                                        }
                                        n[i, 0] = checkUse[i] == 0 ? nGaz : checkUse[i] > 0 ? nSolide_initial : 0;

                                        breakloop = checkPhases(checkUse);
                                    }
                                }
                            }

                        }
                    }
                }

            }

            // When no try converged, Gref stays at 1e10 and compute returns false.
            if (Gref < 100000)
            {
                ret = true;
                canUseLastRes = true;
                // nGaz, read by PFinal and VFinal, is the gas total of the kept phase set.
                nGaz = 0;
                for (int i = 0; i < nbEspeces; i++)
                {
                    n[i, 0] = nOpt[i, 0];
                    if (use_res[i] == 0) nGaz += nOpt[i, 0];
                }
            }

            return ret;
        }
        /// <summary>
        /// Runs one Newton solve for a phase set; on convergence it compares G with Gref and keeps
        /// the amounts and phase set if lower. nGaz is restored on failure so the next guess starts
        /// from the same gas total, while n is left as the solve ended.
        /// </summary>
        private bool checkPhases(List<int> check_use)
        {
            double nGazStart = nGaz;
            use = new List<int>(check_use);
            int ntest = checkConverge();
            if (ntest == 0)
            {
                double Gmol = calculG();
                if (Gmol < Gref)
                {
                    Gref = Gmol;
                    nOpt = new Matrix(n.CopyToArray());
                    use_res = new List<int>();
                    foreach (int i in use) use_res.Add(i);
                }
            }
            if (ntest != 0) nGaz = nGazStart;
            return ntest == 0;
        }
        /// <summary>
        /// Returns 0 only when the final step passed every test and no amount is negative. A value
        /// of -1 means a singular first system, -100 means a negative amount, and any other value
        /// is a failing-test code from incremente.
        /// </summary>
        private int checkConverge()
        {
            step = 0;
            int ntest = 100000;
            if (incremente() < 0)
            {
                return -1;
            }
            int ntestFail = 0, ntestFailMax = 3;
            // Stops after 100 steps or after three consecutive passing steps; a failing step
            // resets the streak, and the first call above does not count towards it.
            while (step < nbStepMax && ntestFail < ntestFailMax)
            {
                ntest = incremente();
                if (ntest == 0)
                {
                    ntestFail++;
                }
                else
                {
                    ntestFail = 0;
                }
                step++;
            }

            if (ntest == 0)
            {
                for (int i = 0; i < nbEspeces; i++)
                {
                    if (n[i, 0] < 0)
                    {
                        ntest = -100;
                    }
                }
            }

            return ntest;
        }
        /// <summary>
        /// One damped Newton step. It solves left·x = right, turns the result into log changes for
        /// gases and direct changes for included condensed species, scales the step to keep amounts
        /// in range, applies it and then tests convergence. Returns -1 if the system is singular, 0
        /// if every test passes, and otherwise a nonzero code built from the failing species,
        /// gas-total and element indices.
        /// </summary>
        private int incremente()
        {
            int result = -1;

            #region remplissage matrice
            increment = new Matrix(dimensionMatrice, 1);
            matrices();
            #endregion

            double x, y, Det = (left).Determinant();
            if (Det != 0.0)
            {
                Matrix inv = left.Inverse(), dB;
                increment = (inv * right);

                // lambda is the correction to the gas total, stored last, and is 0 when that
                // unknown is absent.
                double lambda = (useGaz ? increment[dimensionMatrice - 1, 0] : 0.0);

                dB = new Matrix(nbGaz, 1);
                double dBmax = 0, _lambdaWeight = 1;
                for (int i = 0; i < nbGaz; i++)
                {
                    // Log change of gas i: its sum of stoichiometry times element multipliers,
                    // minus mu, plus lambda.
                    double val = -mu[i, 0] + lambda;
                    for (int m = 0; m < nbElements; m++) val += stoechio[m, i] * increment[m, 0];
                    dB[i, 0] = val;
                    if (Math.Abs(val) > dBmax) dBmax = Math.Abs(val);

                    // Recherche du poids adéquat controlant la plage de variation
                    // des valeurs de la concentrations
                    if (Math.Log(n[i, 0] / nGaz) <= -18.42 && val >= 0) {
                        // A log ratio at or below -18.42 means the gas is below about 1e-8 of
                        // nGaz. The weight caps the step so its log ratio rises to about -9.21 at
                        // most. Example: a log ratio of -23.03 and val - lambda = 100 give |23.03
                        // - 9.21| / 100 ≈ 0.138.
                        _lambdaWeight = Math.Min(_lambdaWeight, Math.Abs((-Math.Log(n[i, 0]/nGaz)-9.2103404)/(val-lambda)));
                    }
                }

                // Limits the largest gas log change to 2 and the scaled lambda to 0.4. Example:
                // lambda 0.1 and dBmax 8 give x = 2 / max(0.5, 8) = 0.25, so y = 0.25 unless a
                // weight is smaller.
                x = 2.0 / Math.Max(5.0 * Math.Abs(lambda), dBmax);
                y = Math.Min(1.0, Math.Min(x, _lambdaWeight));

                // Calcul d'un poids pour les especes en phase non gaz
                int counter = 0;
                double _speciesWeight = 1;
                for (int i = 0; i < nbEspeces; i++)
                {
                    if (use[i] > 0)
                    {
                        double dni = increment[nbElements + (counter++), 0];
                        double varDni = y * dni;
                        if (n[i, 0] + varDni < 0)
                        {
                            // A condensed step that would go negative shrinks y so that the
                            // limiting species loses at most a fifth of its amount. Example: n 0.1
                            // and y·dn = -1 give weight 0.02, so the change becomes -0.02.
                            _speciesWeight = Math.Min(_speciesWeight, Math.Abs(n[i, 0] / (5 * varDni)));
                        }
                    }
                }

                y = y * _speciesWeight;

                counter = 0;
                nGaz = 0;
                for (int i = 0; i < nbEspeces; i++)
                {
                    if (use[i] == 0)
                    {
                        // Gases change in log space, which keeps them positive; condensed amounts
                        // change additively, and excluded ones stay put.
                        n[i, 0] = n[i, 0] * Math.Exp(y * dB[i, 0]);
                        nGaz += n[i, 0];
                    }
                    else if (use[i] > 0)
                    {
                        n[i, 0] = n[i, 0] + y * increment[nbElements + counter++, 0];
                    }
                }

                // Each failing test below makes result nonzero. Amount and gas-total tolerances
                // are 5e-6 of the total moles, and the element-balance tolerance is 1e-6·b0max.
                result = 0;

                double _nTotal = 0;
                for (int i = 0; i < nbEspeces; i++)
                {
                    _nTotal += n[i, 0];
                }

                counter = 0;
                for (int i = 0; i < nbEspeces; i++)
                {
                    if (use[i] == 0)
                    {
                        if (n[i, 0] * Math.Abs(dB[i, 0]) / _nTotal >= 0.000005e0)
                        {
                            result += 2 * i + 1;
                        }
                    }
                    else if (use[i] > 0)
                    {
                        // The condensed test uses the full Newton correction, not the damped one.
                        if (Math.Abs(increment[nbElements + counter++, 0]) / _nTotal >= 0.000005e0)
                        {
                            result = 2 * i + 1;
                        }
                    }
                }
                if (Math.Abs(-lambda * nGaz) / _nTotal >= 0.000005)
                {
                    result += nbStepMax;
                }

                for (int i = 0; i < nbElements; i++)
                {
                    // Elements with a zero total are not checked.
                    if (b0[i, 0] > 0)
                    {
                        double stochio_n = 0;
                        for (int j = 0; j < nbEspeces; j++)
                        {
                            stochio_n += stoechio[i, j] * n[j, 0];
                        }
                        if (Math.Abs(b0[i, 0] - stochio_n) >= b0max * 1e-6)
                        {
                            result += (i + 1) * 1000;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Rebuilds mu from the current n. At fixed pressure, gases get the log of n·P/nGaz; at
        /// fixed volume, they get the log of n·R·T/(100·VGaz). Species coded 1000 get ln(n/Vaq),
        /// and condensed species keep mu0.
        /// </summary>
        private void thermoProperties()
        {
            mu = new Matrix(nbEspeces, 1);
            for (int i = 0; i < nbEspeces; i++)
            {
                double _mu = mu0[i, 0];
                if (use[i] == 1000)
                {
                    _mu += Math.Log(n[i, 0]/Vaq);
                }
                else if (use[i] == 0)
                {
                    if (isoP)
                    {
                        _mu += Math.Log((n[i, 0] * P) / nGaz);
                    }
                    else
                    {
                        _mu += Math.Log((n[i, 0] * ThermoUtil.R * T) / (100 * VGaz));
                    }
                }

                mu[i, 0] = _mu;
            }
        }
        /// <summary>
        /// Fills the Newton system in this row and column order: one per element, then one per
        /// included condensed species in ascending index, then the gas-total row and column when
        /// useGaz. incremente reads increment in the same order, so both must change together.
        /// </summary>
        private void matrices()
        {
            thermoProperties();
            Matrix tmp = new Matrix(nbElements, 1);

            tmp = stoechio * n;
            int counter = 0;
            int counter2 = 0;

            left = new Matrix(dimensionMatrice, dimensionMatrice);
            right = new Matrix(dimensionMatrice, 1);

            for (int i = 0; i < nbElements; i++)
            {
                counter2 = 0;
                for (int j = 0; j < nbElements; j++)
                {
                    double val = 0;
                    for (int k = 0; k < nbGaz; k++)
                    {
                        // Element row i, column j: the sum over gases of a_ik·a_jk·n_k.
                        val += stoechio[i, k] * stoechio[j, k] * n[k, 0];
                    }
                    left[counter, counter2++] = val;
                }
                for (int j = nbGaz; j < nbEspeces; j++)
                {
                    if (use[j] > 0)
                    {
                        // Then a_ij for each included condensed species.
                        left[counter, counter2] = stoechio[i, j];
                        counter2++;
                    }
                }

                if (useGaz)
                {
                    double val = 0;
                    for (int k = 0; k < nbGaz; k++)
                    {
                        val += stoechio[i, k] * n[k, 0];
                    }
                    // Gas-total column: element i's moles held in the gas.
                    left[counter, dimensionMatrice - 1] = val;
                }

                // Right side: the element-balance error b0 - A·n plus the gas term, the sum of
                // a_ij·n_j·mu_j.
                double rightval = b0[i, 0] - tmp[i, 0];
                for (int j = 0; j < nbGaz; j++)
                {
                    rightval += stoechio[i, j] * n[j, 0] * mu[j, 0];
                }
                right[counter, 0] = rightval;
                counter++;
            }
            for (int i = nbGaz; i < nbEspeces; i++)
            {
                if (use[i] > 0)
                {
                    counter2 = 0;
                    for (int j = 0; j < nbElements; j++)
                    {
                        left[counter, counter2] = stoechio[j, i];
                        counter2++;
                    }
                    // Condensed row: element coefficients in the element columns, zeros elsewhere,
                    // and mu on the right.
                    right[counter, 0] = mu[i, 0];
                    counter++;
                }
            }
            if (useGaz)
            {
                counter2 = 0;
                for (int i = 0; i < nbElements; i++)
                {
                    double val = 0;
                    for (int j = 0; j < nbGaz; j++)
                    {
                        val += stoechio[i, j] * n[j, 0];
                    }
                    left[counter, counter2++] = val;
                }
                if (nbGaz > 0)
                {
                    double val = 0;
                    for (int j = 0; j < nbGaz; j++)
                    {
                        val += n[j, 0];
                    }
                    // The sum of gas n minus nGaz, which is zero whenever nGaz matches the gas
                    // amounts, as it does after each step.
                    left[counter, dimensionMatrice - 1] = val - nGaz;
                }

                double newv = nGaz;
                for (int i = 0; i < nbGaz; i++)
                {
                    newv += n[i, 0] * (mu[i, 0] - 1);
                }
                // Right side: nGaz plus the sum of n_j·(mu_j - 1) over gases.
                right[counter, 0] = newv;
                counter++;
            }

        }

        /// <summary>
        /// Total G as the sum of n·mu after refreshing mu; excluded species add nothing since their
        /// n stays 0.
        /// </summary>
        private double calculG()
        {
            thermoProperties();

            double Gmol = 0;
            for (int i = 0; i < nbEspeces; i++)
            {
                Gmol += n[i, 0] * mu[i, 0];
            }

            return Gmol;
        }

        /// <summary>
        /// Count of included condensed species, that is, entries of use above 0.
        /// </summary>
        private int nbSolidePresent
        {
            get
            {
                int nb = 0;
                foreach (int test in use) if (test > 0) nb++;
                return nb;
            }
        }

        public enum FLAGDB { Nasa, K0, Sauces };
    }
}
