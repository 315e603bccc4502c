/*
 * Computes the equilibrium amounts of aqueous, gaseous, solid and solvent species by minimising
 * Gibbs energy under element balances, and repeats that calculation along a titration. Titrage
 * updates the species for each added volume, sets the aqueous volume and calls compute. compute
 * uses prepare to derive standard potentials from the reaction constants and to build the element
 * totals, then lists every present/absent choice of solids. For each choice, checkPhases runs
 * Newton steps through checkConverge, incremente, matrices and thermoProperties from several
 * starting guesses, and keeps the lowest-energy converged amounts in shared fields (Gref, nOpt,
 * use_res). Species are indexed with aqueous entries first, then gases, then solids, and water as
 * the last entry.
 */
using JalteNex;
using DotNumerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using static JalteNex.ThermoUtil;
using DataBase;

/************************************************************
 * Objet Nasa Aqueux
 * Objet permettant de calculer la spéciation d'une solution en présence ou non de gaz et de solides
 ************************************************************/
namespace ChimSol {
    public class Nasaqueux {
        /// <summary>
        /// Gref : référence pour les phases présentes
        /// </summary>
        private double Gref = 1e10;

        /// <summary>
        /// Liste des réactions pouvant avoir lieu
        /// </summary>
        private List<ReactionAqEntry> reactions;
        /// <summary>
        /// Liste du nom des espèces considérées
        /// </summary>
        private StringCollection EspecesNames { get; set; }
        /// <summary>
        /// Liste des quantités des espèces considérées
        /// </summary>
        private List<QuantiteEspeceAq> quantites;

        /// <summary>
        /// isoP chooses how gas potentials are computed: at fixed total pressure P from the gas
        /// amounts relative to nGaz, or otherwise from the fixed gas volume VGaz.
        /// </summary>
        private bool isoP { get; set; }
        private bool isoT { get; set; }
        private bool isoV { get; set; }
        private double T { get; set; }
        private double P { get; set; }
        private double VGaz { get; set; }
        private double Vaq { get; set; }
        private double TFinal {
            get { return T; }
        }
        private double PFinal {
            get {
                if (!isoP) {
                    // Ideal gas pressure from the gas total, with 8.314 as the gas constant and a
                    // factor of 100 applied to the volume.
                    return nGaz * 8.314 * T / (100 * VGaz);
                } else {
                    return P;
                }
            }
        }
        private double VFinal {
            get {
                if (!isoV) {
                    // The same ideal gas relation solved for the volume at fixed pressure P.
                    return nGaz * 8.314 * T / (100 * P);
                } else {
                    return VGaz;
                }
            }
        }
        /// <summary>
        /// Per-species flag. A value above zero keeps that solid present in every assembly that
        /// compute lists, so only its present code is tried.
        /// </summary>
        private List<int> imposeUse;
        /// <summary>
        /// Gases add an extra unknown, the relative change of the gas total, only at fixed
        /// pressure. At fixed volume their potentials do not depend on the total.
        /// </summary>
        private bool useGaz { get { return (isoP && nbGaz > 0); } }
        /// <summary>
        /// Rows are: one per element, one per present solid, one for water (the last row), plus one
        /// just before it if gas is used at fixed pressure.
        /// </summary>
        private int dimensionMatrice { get { return nbElements + 1 + (useGaz ? 1 : 0) + nbSolidePresent; } }
        /// <summary>
        /// Current species amounts, one row per entry of quantites, updated in place by each Newton
        /// step.
        /// </summary>
        private Matrix n;
        /// <summary>
        /// Set after a successful compute. The next compute then seeds Gref by retrying use_res,
        /// the assembly that won last time.
        /// </summary>
        private bool canUseLastRes;
        private int step;
        /// <summary>
        /// Limit on the number of Newton steps for one starting guess in checkConverge.
        /// </summary>
        private const int nbStepMax = 100;
        /// <summary>
        /// Every candidate assembly of use codes listed by compute. With s solids that are not
        /// forced present, it holds 2^s lists.
        /// </summary>
        private List<List<int>> testUse2;
        private StringCollection ElementsNames;
        /// <summary>
        /// Role code of each species: 0 for gas, 1000 for aqueous, 2000 for water, and for a solid
        /// at index i, i+1 when present or -(i+1) when absent. Most loops branch on these codes.
        /// </summary>
        private List<int> use;
        private List<int> use_res;
        /// <summary>
        /// Copy of n for the lowest-energy converged assembly. It is copied back into n when
        /// compute succeeds.
        /// </summary>
        private Matrix nOpt;
        private List<Boolean> canInclude;
        /// <summary>
        /// Element totals taken from the input amounts. They are the targets of the balance rows
        /// and of the final balance check in incremente.
        /// </summary>
        private Matrix b0;
        private double b0max;
        /// <summary>
        /// Rows are elements and columns are species. Each entry is how many of that element the
        /// species contains.
        /// </summary>
        private Matrix stoechio;
        private int nbEspeces;
        private int nbElements;
        private int nbGaz;
        private int nbAq;
        private int nbSolide;
        /// <summary>
        /// mu holds the current chemical potentials and mu0 the standard values set by prepare.
        /// increment holds the Newton solution: element multipliers first, then the present-solid
        /// amount changes, then the gas-total change when useGaz, and the water amount change last.
        /// </summary>
        private Matrix mu, mu0, deltaG, increment;
        private double nGaz, nGaz_initial, nSolide_initial;
        /// <summary>
        /// Water must be the last entry of quantites. The water row and the water column of the
        /// Newton system both rely on this.
        /// </summary>
        private int indiceEauInQuantite { get { return quantites.Count - 1; } }
        /// <summary>
        /// left and right form the Newton system that matrices builds. B holds the element totals
        /// of the current amounts.
        /// </summary>
        private Matrix left, right, B;
        /// <summary>
        /// Copies the lists but not their entries, so Titrage updates the caller's QuantiteEspeceAq
        /// objects. By default T is 298, P is 1, and temperature and pressure are held fixed.
        /// </summary>
        public Nasaqueux(List<ReactionAqEntry> r, List<QuantiteEspeceAq> q, double vGaz = 0.0) {
            reactions = new List<ReactionAqEntry>(r);
            quantites = new List<QuantiteEspeceAq>(q);
            T = 298;
            P = 1;
            VGaz = vGaz;
            isoT = true;
            isoP = true;
            isoV = false;
        }
        /// <summary>
        /// Runs an equilibrium at each titrant volume from 0 to vMax in steps of dV. It returns
        /// success, error text, the volumes that converged, and the quantities with their recorded
        /// amounts. dV must be positive, otherwise the loop does not end.
        /// </summary>
        public Tuple<bool, string, List<double>, List<QuantiteEspeceAq>> Titrage(double vBecher, double vMax, double dV) {
            bool ok = true;
            string erreur = "";
            List<double> Volumes = new List<double>();
            try {
                // Checks once that reactions and quantities match before stepping. compute
                // prepares again at every volume.
                ok = this.prepare(true);
                if (!ok) return new Tuple<bool, string, List<double>, List<QuantiteEspeceAq>>(false, "Initialisation du système impossible", Volumes, quantites);
                for (double v = 0.0; v <= vMax; v = v + dV) {
                    foreach (var elt in quantites) {
                        elt.Recalcul(v);
                    }
                    // Aqueous volume is the total volume divided by 1000. For example, vBecher 20
                    // and v 5 give 0.025.
                    Vaq = (vBecher + v) / 1000.0;
                    // Passing true forces a full listing of assemblies at every volume. Only
                    // converged volumes are recorded, so Volumes can skip points and stays aligned
                    // with the AddN calls.
                    if (this.compute(true)) {
                        Volumes.Add(v);
                        for (int i = 0; i < quantites.Count; i++) {
                            double ni = n[i, 0];
                            quantites[i].AddN(ni, v + vBecher);
                        }
                    }
                }
            } catch (Exception exc) {
                ok = false;
                erreur = exc.ToString();
            }
            return new Tuple<bool, string, List<double>, List<QuantiteEspeceAq>>(ok, erreur, Volumes, quantites);
        }
        /// <summary>
        /// With firstPass, rebuilds the standard potentials, the element list and the role codes
        /// from the reactions and quantities. On every call it rebuilds the element totals from the
        /// current amounts.
        /// </summary>
        private bool prepare(bool firstPass) {
            bool ok = true;
            if (firstPass) {
                int nReac = reactions.Count;
                int nBase = quantites.Count;
                // Rows are reactions and columns are species. Each cell holds that species'
                // coefficient in the reaction, and species absent from a reaction stay zero.
                Matrix A = new Matrix(nReac, nBase);
                Vector KVect = new Vector(nReac);

                int nr = 0;
                foreach (var reac in reactions) {
                    var espInReaction = reac.EspeceListe;
                    var coeffInReaction = reac.CoeffStoechio;
                    var etatsInReaction = reac.EtatListe;
                    for (int i = 0; i < espInReaction.Count; i++) {
                        int index = -1;
                        // Linear search by Espece, stopping at the first match.
                        for (int j = 0; j < quantites.Count && index < 0; j++) {
                            if (quantites[j].Espece == espInReaction[i]) {
                                index = j;
                            }
                        }
                        if (index < 0) {
                            // A reaction species missing from quantites aborts preparation.
                            // Titrage reports this as an initialisation failure.
                            return false;
                        }
                        A[nr, index] = coeffInReaction[i];
                    }
                    KVect[nr] = reac.K0;
                    nr++;
                }

                Vector mu0Vect = new Vector(nBase);
                // Derives one standard potential per species from the reaction matrix and the
                // constants at T. Any other result length makes preparation fail.
                JalteNex.ThermoUtil.DetermineMu0SurRT(A, KVect, ref mu0Vect, nBase, nReac, T);
                if (mu0Vect == null || mu0Vect.Length != nBase) {
                    return false;
                }
                mu0 = new Matrix(nBase, 1);
                for (int i = 0; i < nBase; i++) {
                    mu0[i, 0] = mu0Vect[i];
                }

                nbEspeces = quantites.Count;
                ElementsNames = new StringCollection();
                use = new List<int>();
                imposeUse = new List<int>();
                for (int i = 0; i < nbEspeces; i++) imposeUse.Add(0);
                canInclude = new List<bool>();
                nbGaz = 0; nGaz = 0.0;
                nbSolide = 0; nSolide_initial = 0.0;
                nbAq = 0;
                int indiceQuantite = 0;
                // Gathers the element names of all species and assigns each species its role code.
                // It also sums the initial gas and solid amounts.
                foreach (QuantiteEspeceAq qea in quantites) {
                    var coefes = qea.Symbols();
                    foreach (string rt in coefes) {
                        if (!ElementsNames.Contains(rt))
                            ElementsNames.Add(rt);
                    }

                    if (qea.Etat == ETAT.GAZ) {
                        nbGaz++;
                        use.Add(0);
                        nGaz += qea.N;
                    } else if (qea.Etat == ETAT.SOLIDE || qea.Etat == ETAT.LIQUIDE) {
                        nbSolide++;
                        // Because imposeUse was just zeroed, every solid and liquid starts here
                        // with its negative (absent) code.
                        use.Add(imposeUse[indiceQuantite] > 0 ? indiceQuantite + 1 : -(indiceQuantite + 1));
                        nSolide_initial += qea.N;
                    } else if (qea.Etat == ETAT.SOLVANT) {
                        use.Add(2000);
                        // Water amount follows the aqueous volume. For example, Vaq 0.1 gives
                        // 100/18, about 5.56.
                        qea.N = Vaq * 1000.0 / 18;
                    } else {
                        nbAq++;
                        use.Add(1000);
                        // A zero aqueous amount is raised to 1e-10. This keeps its logarithm in
                        // thermoProperties finite and lets the multiplicative update in incremente
                        // move it.
                        if (qea.N == 0.0) qea.N = 1e-10;
                    }
                    canInclude.Add(true);
                    indiceQuantite++;
                }
                nGaz_initial = nGaz;
                nbElements = ElementsNames.Count;
            }
            // This runs on every call, so volume changes applied through Recalcul reach b0 and the
            // water amount.
            b0 = new Matrix(nbElements, 1);
            stoechio = new Matrix(nbElements, nbEspeces);
            deltaG = new Matrix(nbEspeces, 1);
            n = new Matrix(nbEspeces, 1);
            // When no gas amount is given, each gas species starts from 0.001.
            if (nGaz == 0.0 && nbGaz > 0) nGaz = 0.001 * nbGaz;
            for (int i = 0; i < nbEspeces; i++) {
                // Only gases get a starting amount here. compute overwrites n with its own
                // guesses.
                n[i, 0] = use[i] == 0 ? nGaz_initial / (double)nbGaz : 0.0;
            }
            // Matrices de bilan molaire pour chaque élément. On clacule également le max pour tenir compte de l'imprécision quand on est en limite de domaine de stabilité
            b0max = 0.0;
            // Each element total is the sum of stoechiometry times amount. For example, 2 per
            // species at 0.1 plus 1 per species at 0.05 gives 0.25.
            for (int i = 0; i < ElementsNames.Count; i++) {
                b0[i, 0] = 0.0;
                for (int j = 0; j < nbEspeces; j++) {
                    double stoechioElt = quantites[j].Stoechiometrie(ElementsNames[i]);
                    stoechio[i, j] = stoechioElt;
                    b0[i, 0] += stoechioElt * quantites[j].N;
                    // Water is last, so b0max is the largest element total without water's
                    // contribution. The balance tolerance in incremente therefore scales with the
                    // solutes rather than the large water amount.
                    if (quantites[j].Etat != ETAT.SOLVANT) {
                        b0max = Math.Max(b0max, b0[i, 0]);
                    }
                }
            }
            return ok;
        }
        /// <summary>
        /// Finds the equilibrium of the current state by trying every solid assembly from several
        /// starting guesses and keeping the lowest Gibbs energy. Returns true and leaves those
        /// amounts in n on success.
        /// </summary>
        public bool compute(bool firstPass) {
            bool ok = false;
            // Without a previous success there is nothing to reuse, so preparation and the list of
            // assemblies are always rebuilt.
            if (!canUseLastRes) {
                firstPass = true;
            }
            prepare(firstPass);
            if (firstPass) {
                canUseLastRes = false;
                List<List<int>> testUse1 = new List<List<int>>();
                testUse2 = new List<List<int>>();

                // Aq et Gaz
                List<int> tu = new List<int>();
                for (int i = 0; i < nbAq; i++) {
                    tu.Add(1000);
                }
                for (int i = 0; i < nbGaz; i++) {
                    tu.Add(0);
                }
                testUse2.Add(tu);

                // Solides
                for (int i = nbAq; i < nbAq + nbSolide; i++) {
                    // Snapshot of the assemblies built so far, which are extended by one more
                    // solid code in this pass.
                    testUse1 = new List<List<int>>(testUse2);
                    testUse2.Clear();
                    for (int j = 0; j < testUse1.Count; j++) {
                        tu = new List<int>(testUse1[j]);
                        if (imposeUse[i] <= 0) {
                            List<int> temp1 = new List<int>(tu);
                            temp1.Add(-(i + 1));
                            testUse2.Add(temp1);
                        }
                        List<int> temp2 = new List<int>(tu);
                        temp2.Add(i + 1);
                        testUse2.Add(temp2);
                    }
                }
                foreach (List<int> lstestUse in testUse2) {
                    // Water's code is appended last to every assembly.
                    lstestUse.Add(2000);
                }
            }
            if (firstPass || (!canUseLastRes)) n = new Matrix(nbEspeces, 1);
            Gref = 1e10;
            // Retrying last time's winning assembly first gives Gref a starting value, so a new
            // assembly must beat it.
            if (canUseLastRes)
                checkPhases(use_res);

            // Recounts gas, solid and solute totals from the current quantities, because Recalcul
            // may have changed them since prepare.
            nbGaz = 0;
            nGaz = 0.00;
            nSolide_initial = 0.0;
            double nSolute_initial = 0.0;
            foreach (var elt in quantites) {
                if (elt.Etat == ETAT.GAZ) {
                    nbGaz++;
                    nGaz += elt.N;
                } else if (elt.Etat == ETAT.SOLIDE) {
                    nSolide_initial += elt.N;
                } else if (elt.Etat == ETAT.SOLUTION) {
                    nSolute_initial += elt.N;
                }
            }
            // As in prepare, no gas amount given means 0.001 mol per gas species to start from.
            if (nGaz == 0.0 && nbGaz > 0) nGaz = 0.001 * nbGaz;
            // For each assembly, up to five kinds of starting guesses are tried. Each is tried
            // only when the one before did not converge, and every converged try competes for
            // Gref.
            foreach (List<int> lstestUse in testUse2) {
                // First guess: input amounts, with the solid total shared equally among the
                // present solids.
                for (int i = 0; i < nbEspeces; i++) {
                    switch (lstestUse[i]) {
                        case 0:
                            n[i, 0] = nGaz / (double)nbGaz;
                            break;
                        case 1000:
                            n[i, 0] = quantites[i].N;
                            break;
                        case 2000:
                            n[i, 0] = quantites[indiceEauInQuantite].N;
                            break;
                        default:
                            n[i, 0] = lstestUse[i] > 0 ? nSolide_initial / nbSolide : 0.0;
                            break;
                    }
                }
                if (!checkPhases(lstestUse)) {
                    // Second guess: the solute total averaged over aqueous species, and each
                    // present solid given the whole solid total.
                    for (int i = 0; i < nbEspeces; i++) {
                        switch (lstestUse[i]) {
                            case 0:
                                n[i, 0] = nGaz / (double)nbGaz;
                                break;
                            case 1000:
                                n[i, 0] = nSolute_initial / (double)(nbAq);
                                break;
                            case 2000:
                                n[i, 0] = quantites[indiceEauInQuantite].N;
                                break;
                            default:
                                n[i, 0] = lstestUse[i] > 0 ? nSolide_initial : 0.0;
                                break;
                        }
                    }
                    if (!checkPhases(lstestUse)) {

                        // Third guess: as the second, but present solids start at 0.01.
                        for (int i = 0; i < nbEspeces; i++) {
                            switch (lstestUse[i]) {
                                case 0:
                                    n[i, 0] = nGaz / (double)nbGaz;
                                    break;
                                case 1000:
                                    n[i, 0] = nSolute_initial / (double)(nbAq);
                                    break;
                                case 2000:
                                    n[i, 0] = quantites[indiceEauInQuantite].N;
                                    break;
                                default:
                                    n[i, 0] = lstestUse[i] > 0 ? 0.01 : 0.0;
                                    break;
                            }
                        }
                        if (!checkPhases(lstestUse)) {
                            // Fourth guess: each gas gets the whole gas total and each solute the
                            // whole solute total.
                            for (int i = 0; i < nbEspeces; i++) {
                                switch (lstestUse[i]) {
                                    case 0:
                                        n[i, 0] = nGaz;
                                        break;
                                    case 1000:
                                        n[i, 0] = nSolute_initial;
                                        break;
                                    case 2000:
                                        n[i, 0] = quantites[indiceEauInQuantite].N;
                                        break;
                                    default:
                                        n[i, 0] = lstestUse[i] > 0 ? nSolide_initial : 0.0;
                                        break;
                                }
                            }
                            if (!checkPhases(lstestUse)) {
                                bool phasesOk = false;
                                // Last resort: for each species that is not absent in turn, all
                                // amounts start at 0.01 except that species, which gets its full
                                // total. This stops at the first guess that converges.
                                for (int inn = 0; inn < nbEspeces && !phasesOk; inn++) {
                                    if (lstestUse[inn] >= 0) {
                                        for (int i = 0; i < nbEspeces; i++) {
                                            switch (lstestUse[i]) {
                                                case 0:
                                                    n[i, 0] = 0.01;
                                                    break;
                                                case 100:
                                                    n[i, 0] = 0.01;
                                                    break;
                                                case 1000:
                                                    n[i, 0] = 0.01;
                                                    break;
                                                case 2000:
                                                    n[i, 0] = quantites[indiceEauInQuantite].N;
                                                    break;
                                                default:
                                                    n[i, 0] = lstestUse[i] > 0 ? 0.01 : 0.0;
                                                    break;
                                            }
                                        }
                                        switch (lstestUse[inn]) {
                                            case 0:
                                                n[inn, 0] = nGaz;
                                                break;
                                            case 1000:
                                                n[inn, 0] = nSolute_initial;
                                                break;
                                            case 2000:
                                                n[inn, 0] = quantites[indiceEauInQuantite].N;
                                                break;
                                            default:
                                                n[inn, 0] = lstestUse[inn] > 0 ? nSolide_initial : 0.0;
                                                break;
                                        }
                                        phasesOk = checkPhases(lstestUse);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A best energy below 1e5 means some assembly converged. Otherwise ok stays false and
            // n keeps the last tried guess rather than nOpt.
            if (Gref < 1e5) {
                ok = true;
                this.canUseLastRes = true;
                for (int i = 0; i < nbEspeces; i++) {
                    n[i, 0] = nOpt[i, 0];
                }
            }
            return ok;
        }

        /// <summary>
        /// Makes check_use the active assembly and iterates from the current n. A converged result
        /// with a lower energy replaces nOpt, use_res and Gref. Returns whether it converged.
        /// </summary>
        private bool checkPhases(List<int> check_use) {
            use = new List<int>(check_use);
            int converge = checkConverge();
            if (converge == 0) {
                double G = calculG();
                if (G < Gref) {
                    Gref = G;
                    nOpt = new Matrix(n.CopyToArray());
                    use_res = new List<int>();
                    foreach (var elt in use) {
                        use_res.Add(elt);
                    }
                }
            }
            return (converge == 0);
        }

        /// <summary>
        /// Returns 0 once the Newton iteration has settled with no negative amount. Returns -1 when
        /// the first system is singular, -100 when an amount ended negative, and otherwise the last
        /// nonzero code from incremente.
        /// </summary>
        private int checkConverge() {
            step = 0;
            int iter = 100000;
            if (incremente() < 0) return -1;
            int nLow = 0, nLowMax = 3;
            // Needs three zero returns in a row. For example, the codes 0, 5, 0, 0, 0 stop after
            // five steps with success.
            while (step < nbStepMax && nLow < nLowMax) {
                iter = incremente();
                if (iter == 0) nLow++;
                else nLow = 0;
                step++;
            }
            if (iter == 0) {
                // Le résultat fini par converger, on vérifie qu'il n'y a pas de 
                // concentrations négatives
                for (int i = 0; i < nbEspeces; i++) {
                    if (n[i, 0] < 0) iter = -100;
                }
            }
            return iter;
        }
        /// <summary>
        /// Performs one damped Newton step on n for the active assembly. Returns -1 when the system
        /// is singular, 0 when the changes and the element balances are within tolerance, and a
        /// positive code otherwise.
        /// </summary>
        private int incremente() {
            int retour = -1;
            increment = new Matrix(dimensionMatrice, 1);
            matrices();
            // A singular system makes checkConverge abandon this starting guess.
            if (left.Determinant() != 0) {
                Matrix invM = left.Inverse();
                increment = invM * right;

                // Local log-change target for each aqueous and gas species: the element
                // multipliers weighted by stoechiometry, minus its potential.
                Matrix deltaG = new Matrix(nbAq + nbGaz, 1);
                for (int i = 0; i < nbAq + nbGaz; i++) {
                    // Gases, after the aqueous species, also follow the change of the gas total.
                    double deltaGi = -mu[i, 0] + (i >= nbAq && useGaz ? increment[dimensionMatrice - 2, 0] : 0.0);
                    for (int j = 0; j < nbElements; j++) {
                        deltaGi += stoechio[j, i] * increment[j, 0];
                    }
                    deltaG[i, 0] = deltaGi;
                }

                double maxDeltaG = 0.0;
                for (int i = 0; i < nbAq + nbGaz; i++) {
                    if (Math.Abs(deltaG[i, 0]) > maxDeltaG) {
                        maxDeltaG = Math.Abs(deltaG[i, 0]);
                    }
                }
                // The step is scaled so that the largest log change is 2. For example, a largest
                // |deltaG| of 8 gives a scale of 0.25.
                if (maxDeltaG != 0.0) {
                    maxDeltaG = 2.0 / maxDeltaG;
                    // 2 choisi dans CHESS car demi pas à partir de exp(2) ~ 7,4
                } else {
                    maxDeltaG = 1.0;
                }
                double nAqtot = 0.0;
                for (int i = 0; i < nbAq; i++) {
                    nAqtot = nAqtot + n[i, 0];
                }
                double coeffAq = 1.0;
                for (int i = 0; i < nbAq; i++) {
                    // Only trace aqueous species, below 1e-8 of the aqueous total and rising, can
                    // shrink the step further. coeffAq becomes the smallest such value below 1.
                    if (n[i, 0] < nAqtot * 1e-8 && deltaG[i, 0] > 0) { // Le moteur CHESS parle de moins de 1e-3 pourcent des molalités des especes aqueuses..
                        if (Math.Abs(-Math.Log(n[i, 0] / nAqtot) - 9.2103404 / deltaG[i, 0]) < coeffAq) { // 9.2103404 diff 5 zero en log
                            coeffAq = Math.Abs(-Math.Log(n[i, 0] / nAqtot) - 9.2103404 / deltaG[i, 0]);
                        }
                    }
                }

                double coeffn = 1.0;
                if (maxDeltaG < coeffn) coeffn = maxDeltaG;
                if (coeffAq < coeffn) coeffn = coeffAq;

                int ii = 0;
                double coeffMu = 1.0;
                for (int i = 0; i < nbEspeces; i++) {
                    // Water and present solids change additively, so their step is limited where
                    // it would make them negative.
                    if (use[i] == 2000) {
                        double Du = coeffn * increment[dimensionMatrice - 1, 0];
                        if (n[i, 0] + Du < 0.0) {
                            // For example, n 0.01 and Du -0.1 give coeffMu 0.02, so the applied
                            // change is -0.002, one fifth of the amount.
                            coeffMu = Math.Min(coeffMu, Math.Abs(n[i, 0] / (5.0 * Du)));
                        }
                    } else if (use[i] > 0 && use[i] < 1000) {
                        // Present solids take their increments in the same order as their columns
                        // in matrices, just after the element multipliers.
                        double Du = increment[nbElements + (ii++), 0];
                        Du = coeffn * Du;
                        if (n[i, 0] + Du < 0.0) {
                            coeffMu = Math.Min(coeffMu, Math.Abs(n[i, 0] / (5.0 * Du)));
                        }
                    }
                }
                coeffn = coeffn * coeffMu;
                ii = 0;
                nGaz = 0.0;
                for (int i = 0; i < nbEspeces; i++) {
                    if (use[i] == 1000) {
                        // Aqueous and gas amounts are updated multiplicatively, so they stay
                        // positive whatever the size of deltaG. Water and present solids get an
                        // additive update and rely on coeffMu to stay non-negative.
                        n[i, 0] = n[i, 0] * Math.Exp(coeffn * deltaG[i, 0]);
                    } else if (use[i] == 0) {
                        n[i, 0] = n[i, 0] * Math.Exp(coeffn * deltaG[i, 0]);
                        // nGaz is rebuilt from the updated gas amounts for the next potentials.
                        nGaz += n[i, 0];
                    } else if (use[i] == 2000) {
                        n[i, 0] = n[i, 0] + coeffn * increment[dimensionMatrice - 1, 0];
                    } else if (use[i] > 0 && use[i] < 1000) {
                        n[i, 0] = n[i, 0] + coeffn * increment[nbElements + (ii++), 0];
                    }
                }
                // The return code starts at 0 and grows for each species whose change is still too
                // large relative to the total amount.
                retour = 0;
                double totalN = 0.0;
                for (int i = 0; i < nbEspeces; i++) {
                    totalN += n[i, 0];
                }
                ii = 0;
                for (int i = 0; i < nbEspeces; i++) {
                    if (use[i] == 1000 || use[i] == 0) {
                        if (n[i, 0] * Math.Abs(deltaG[i, 0] / totalN) >= 5e-6) // on teste comparant les delta_mu
                        {
                            retour += 2 * i + 1;
                        }
                    } else if (use[i] > 0 && use[i] < 1000) {
                        // Solid changes are tested on the unscaled increment. This branch
                        // overwrites the code instead of adding to it, but the result is still
                        // nonzero.
                        if (Math.Abs(increment[nbElements + (ii++), 0]) / totalN >= 5e-6) {
                            retour = 2 * i + 1;
                        }
                    }
                }
                // Any element whose balance misses b0 by at least b0max*1e-6 adds (i+1)*1000,
                // which keeps the iteration running.
                for (int i = 0; i < nbElements; i++) {
                    double nbAe = 0.0;
                    for (int j = 0; j < nbEspeces; j++) {
                        nbAe += stoechio[i, j] * n[j, 0];
                    }
                    if (Math.Abs(b0[i, 0] - nbAe) >= b0max * 1e-6) {
                        retour += (i + 1) * 1000; // on a dépasser la précision sur le bilan de masse => on continu à calculer
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// Potentials are mu0 plus the log of the concentration for aqueous species and the log of
        /// the partial pressure for gases. Solids and water keep mu0.
        /// </summary>
        private void thermoProperties() {
            mu = new Matrix(nbEspeces, 1);
            for (int i = 0; i < nbEspeces; i++) {
                double muI = mu0[i, 0];
                if (use[i] == 1000) { // cas des especes aqueuses
                    // For example, n 1e-3 in Vaq 0.05 adds ln(0.02), about -3.9.
                    muI += Math.Log(n[i, 0] / Vaq);
                } else if (use[i] == 0) { // cas des gaz
                    if (isoP) {
                        // At fixed pressure, the partial pressure is the gas's share of nGaz times
                        // P.
                        muI += Math.Log(n[i, 0] * P / nGaz);
                    } else {
                        muI += Math.Log(n[i, 0] * 8.314 * T / (100 * VGaz));
                    }
                }
                mu[i, 0] = muI;
            }
        }

        /// <summary>
        /// Builds the linear system solved each iteration. It has one row per element balance, one
        /// row per present solid (whose chemical potential is set from the element unknowns), one
        /// row for the gas total when gases are at fixed pressure, and a final row for water, which
        /// is always taken as the last species.
        /// </summary>
        private void matrices() {
            thermoProperties();
            B = new Matrix(nbElements, 1);
            B = stoechio * n;

            int ii = 0, jj = 0;
            left = new Matrix(dimensionMatrice, dimensionMatrice);
            right = new Matrix(dimensionMatrice, 1);
            // Element rows combine the balance target b0 - B with the gas and aqueous amounts
            // weighted by their potentials.
            for (int i = 0; i < nbElements; i++) {
                jj = 0;
                double d_i = b0[i, 0] - B[i, 0];
                for (int j = 0; j < nbElements; j++) {
                    double eij = 0.0;
                    // Entries couple elements i and j through every aqueous and gas species,
                    // weighted by its amount.
                    for (int k = 0; k < nbAq + nbGaz; k++) { // Il est intéressant d'utiliser la parité de stoechio[i,k]*stoechio[j,k]
                        eij += stoechio[i, k] * stoechio[j, k] * n[k, 0];
                    }
                    left[ii, jj++] = eij;
                }
                for (int k = 0; k < nbAq + nbGaz; k++) {
                    d_i += stoechio[i, k] * n[k, 0] * mu[k, 0];
                }
                // Present solids add one column each, in species order, right after the element
                // columns.
                for (int k = nbAq; k < nbAq + nbGaz + nbSolide; k++) {
                    if (use[k] > 0) {
                        left[ii, jj++] = stoechio[i, k];
                    }
                }
                // At fixed pressure, the last but one column is the relative change of the gas total.
                if (useGaz) {
                    for (int k = nbAq; k < nbAq + nbGaz; k++) {
                        left[ii, dimensionMatrice - 2] += stoechio[i, k] * n[k, 0];
                    }
                }
                // The last column couples each element to the water amount.
                left[ii, dimensionMatrice - 1] = stoechio[i, nbEspeces - 1];
                right[ii, 0] = d_i;
                ii++;
            }
            // One row per present solid: the multipliers weighted by its stoechiometry must equal
            // its potential.
            for (int k = nbAq; k < nbAq + nbGaz + nbSolide; k++) {
                if (use[k] > 0) {
                    jj = 0;
                    for (int i = 0; i < nbElements; i++) {
                        left[ii, jj++] = stoechio[i, k];
                    }
                    right[ii, 0] = mu[k, 0];
                    ii++;
                }
            }
            if (useGaz) {
                // Gas row: the gas amounts must add up to the gas total nGaz.
                double d_gaz = nGaz;
                for (int k = nbAq; k < nbAq + nbGaz; k++) {
                    for (int j = 0; j < nbElements; j++) {
                        left[ii, j] += stoechio[j, k] * n[k, 0];
                    }
                    left[ii, dimensionMatrice - 2] += n[k, 0];
                    d_gaz += n[k, 0] * (mu[k, 0] - 1);
                }
                left[ii, dimensionMatrice - 2] -= nGaz;
                right[ii, 0] = d_gaz;
            }

            jj = 0;
            for (int j = 0; j < nbElements; j++) {
                // Water row: the same condition for water, using its stoechiometry and potential.
                left[dimensionMatrice - 1, jj] = stoechio[j, indiceEauInQuantite];
                jj++;
            }
            right[dimensionMatrice - 1, 0] = mu[indiceEauInQuantite, 0];
        }
        /// <summary>
        /// Total Gibbs energy as the sum of amount times potential. checkPhases uses it to rank
        /// converged assemblies.
        /// </summary>
        private double calculG() {
            thermoProperties();
            double G = 0.0;
            for (int i = 0; i < nbEspeces; i++) {
                G += n[i, 0] * mu[i, 0];
            }
            return G;
        }
        /// <summary>
        /// Counts present solid codes in use, which are those between 1 and 99. This sets the
        /// number of solid rows and columns in the Newton system.
        /// </summary>
        private int nbSolidePresent {
            get {
                int retour = 0;
                foreach (int it in use) {
                    if ((it > 0) && (it < nbStepMax)) retour++;
                }
                return retour;
            }
        }
    }
    public class PbAcide : CalculRoche {
        public PbAcide(int nbEsp) {
        }
        public void Initialise(double vBecher, double vBurette, int jesaispas, double[] cBecher, double[] cBurette, EspecePbListe especePbListe) {

        }
        public int Calcul(ref Simulation.Resultat resultat, Dosage dosage) {
            return -1;
        }
    }
}
