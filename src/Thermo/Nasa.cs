using JalteNex;
using Simulation;
using DotNumerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;


namespace Thermo
{
    /// <summary>
    /// Centralisation des calculs NASA.
    /// </summary>
    public class Nasa
    {
        /// <summary>
        /// Liste des réactions issues du fichier Nasa.
        /// </summary>
        private List<ReactionEntry> reactions = null;

        /// <summary>
        /// Liste des quantités fournies pour déterminer l'état d'équilibre par minimisation de l'énergie de Gibbs.
        /// </summary>
        public List<QuantiteEspece> quantites = null;

        /// <summary>
        /// Acquisition de la liste des noms des espèces chimiques pour le calcul d'équilibre.
        /// </summary>
        public StringCollection EspecesNames { get; set; }

        /// <summary>
        /// Acquisition de la liste des quantités fournies pour le calcul d'équilibre.
        /// </summary>
        public List<double> Quantites { get; set; }

        /// <summary>
        /// Indicateur de type de condition isobare
        /// </summary>
        public bool isoP { get; set; }

        /// <summary>
        /// Indicateur de type de condition isotherme
        /// </summary>
        public bool isoT { get; set; }

        /// <summary>
        /// Indicateur de type de condition isochore
        /// </summary>
        public bool isoV { get; set; }

        /// <summary>
        /// Donnée d'entrée :
        /// Température pour calcul d'équilibre.
        /// </summary>
        public double T { get; set; }

        /// <summary>
        /// Calcul de la température finale.
        /// </summary>
        public double TFinal { get { return T; } }

        /// <summary>
        /// Donnée d'entrée :
        /// Pression pour calcul d'équilibre.
        /// </summary>
        public double P { get; set; }

        /// <summary>
        /// Calcul de la pression finale.
        /// </summary>
        public double PFinal { get { return isoP ? P : (nGaz * ThermoUtil.R * T / (100.0 * V)); } }

        /// <summary>
        /// Donnée d'entrée :
        /// Volume pour calcul d'équilibre.
        /// </summary>
        public double V { get; set; }

        /// <summary>
        /// Calcul du volume final.
        /// </summary>
        public double VFinal { get { return isoV ? V : (nGaz * ThermoUtil.R * T / (100.0 * P)); } }

        /// <summary>
        /// Énergie de Gibbs minimale retenue parmi les combinaisons de phases.
        /// </summary>
        private double Gref = 1e10;

        /// <summary>
        /// Count of reinitialisations done by the flag-driven solver in compute; the reset_initial
        /// branch ends in error once it exceeds 6. It starts at 1 and equilibre_initial does not
        /// set it back, so the limit spans all compute calls on one instance.
        /// </summary>
        private int nb_initialisation = 1;

        /// <summary>
        /// Builds a solver for the reaction-table path (flagUseNasaDB false). Both lists are copied
        /// into new lists, so adding or removing entries in the caller's lists later has no effect
        /// here, though the entries themselves are shared. The state is always isothermal; isop
        /// true makes it isobaric at p, otherwise isochoric at v, so exactly one of isoP and isoV
        /// is set.
        /// </summary>
        public Nasa(List<ReactionEntry> r, List<QuantiteEspece> q, double t, double p, double v, bool isop)
        {
            this.flagUseNasaDB = false;
            this.reactions = new List<ReactionEntry>(r);
            this.quantites = new List<QuantiteEspece>(q);
            this.T = t;
            this.P = p;
            this.V = v;
            this.isoT = true;
            this.isoP = isop;
            this.isoV = !isop;
            firstPass = true;
        }

        /// <summary>
        /// Builds a solver with no data. With useNasaDB true, EspecesNames, Quantites, imposeUse, T
        /// and either P or V with isoP/isoV must be set through the properties before compute2,
        /// because prepareFromNasaDB and thermoProperties read them.
        /// </summary>
        public Nasa(bool useNasaDB)
        {
            this.flagUseNasaDB = useNasaDB;
            firstPass = true;
        }

        /// <summary>
        /// Replaces reactions, quantities and conditions as the constructor does, but keeps the
        /// chosen data source and any stored result. A following compute2 can therefore start by
        /// checking the last phase set when canUseLastRes is set.
        /// </summary>
        public void Update(List<ReactionEntry> r, List<QuantiteEspece> q, double t, double p, double v, bool isop)
        {
            this.reactions = new List<ReactionEntry>(r);
            this.quantites = new List<QuantiteEspece>(q);
            this.T = t;
            this.P = p;
            this.V = v;
            this.isoT = true;
            this.isoP = isop;
            this.isoV = !isop;
        }

        /// <summary>
        /// Méthode de tests unitaires du calcul d'équilibre depuis le fichier NASA.
        /// </summary>
        private void test()
        {
            // Self-check: SO2, O2 and SO3 at T = 1000 and P = 1 with one mole each of SO2 and O2,
            // solved first by compute and then by compute2; the amounts land in result1 and
            // result2 for comparison.
            this.isoP = true;
            this.isoV = false;
            this.T = 1000;
            this.P = 1.0;
            flagUseNasaDB = true;
            int nbSlots = 1;
            this.EspecesNames = new StringCollection() { "SO2", "O2", "SO3" };
            this.Quantites = new List<double>() { 1.0, 1.0, 0.0 };
            prepareFromNasaDB(true, true);
            compute();
            Matrix result1 = new Matrix(nbSlots, EspecesNames.Count);
            Matrix result2 = new Matrix(nbSlots, EspecesNames.Count);
            for (int j = 0; j < EspecesNames.Count; j++)
            { result1[0, j] = this.n[j, 0]; }
            // c is the standard reaction potential over RT of SO2 + ½ O2 → SO3 built from mu0, and
            // k = exp(-c) is its equilibrium constant. d rebuilds the same quotient from the
            // amounts, nSO3·sqrt(ntotal/nO2)/nSO2, which equals the pressure-based quotient at P =
            // 1 when all three are gases, so d should match k at equilibrium.
            double c = (this.mu0[2, 0] - this.mu0[0, 0] - 0.5 * this.mu0[1, 0]);
            double d = this.n[2, 0] * Math.Sqrt((this.n[0, 0] + this.n[1, 0] + this.n[2, 0]) / this.n[1, 0]) / this.n[0, 0];
            double k = Math.Exp(-c);
            compute2(true, true);
            for (int j = 0; j < EspecesNames.Count; j++)
            { result2[0, j] = this.n[j, 0]; }
            d = this.n[2, 0] * Math.Sqrt((this.n[0, 0] + this.n[1, 0] + this.n[2, 0]) / this.n[1, 0]) / this.n[0, 0];
            // Second case: one mole of O2 over five moles of graphite, with CO and CO2 starting at
            // zero; imposeUse all zero lets compute2 try the graphite both present and absent.
            this.EspecesNames = new StringCollection() { "CO", "CO2", "O2", "C(gr)" };
            this.Quantites = new List<double>() { 0.0, 0.0, 1.0, 5.0 };
            this.imposeUse = new List<int>() { 0, 0, 0, 0 };
            prepareFromNasaDB(true, true);
            compute();
            result1 = new Matrix(nbSlots, EspecesNames.Count);
            for (int j = 0; j < EspecesNames.Count; j++)
            { result1[0, j] = this.n[j, 0]; }
            compute2(true, true);
            result2 = new Matrix(nbSlots, EspecesNames.Count);
            for (int j = 0; j < EspecesNames.Count; j++)
            { result2[0, j] = this.n[j, 0]; }

            this.EspecesNames = new StringCollection() { "H2", "H2O", "Fe3O4(s)", "FeO(s)", "Fe(c)" };
        }

        /// <summary>
        /// Fills the working matrices from the reaction list. On a first pass or a temperature
        /// change it rebuilds the reaction stoichiometry, the standard potentials, the element list
        /// and the phase codes. On every call that gets past that block it rebuilds b0, stoechio,
        /// deltaG and the starting amounts n. It returns false when a reaction names a species
        /// absent from quantites or when the potentials vector comes back null or wrongly sized.
        /// </summary>
        private bool prepareFromThermoDB(bool firstPass, bool tChanged)
        {
            bool result = true;
            if (firstPass || tChanged)
            {
                int numReactions = reactions.Count;
                int numQuantites = quantites.Count;
                // Rows are reactions and columns are species in the order of quantites; an entry
                // is the coefficient returned by CompileEquationReaction, and species not in a
                // reaction stay 0.
                Matrix stoechiometrie = new Matrix(numReactions, numQuantites);
                Vector logK = new Vector(numReactions);
                int num = 0;
                foreach (ReactionEntry react in reactions)
                {
                    StringCollection espNames;
                    List<double> stoechiometrieEsp;
                    List<JalteNex.ETAT> etats;
                    JalteNex.EquationDeReaction.CompileEquationReaction(react.EquationReaction, out espNames, out stoechiometrieEsp, out etats);
                    for (int j = 0; j < espNames.Count; j++)
                    {
                        int specieIndex = -1;
                        // Linear search by species name; the loop stops at the first match, so a
                        // duplicate name only receives coefficients in its first position.
                        for (int k = 0; k < quantites.Count && specieIndex < 0; k++)
                        {
                            if (quantites[k].Espece == espNames[j])
                            { specieIndex = k; }
                        }
                        if (specieIndex < 0)
                        { return false; }
                        stoechiometrie[num, specieIndex] = stoechiometrieEsp[j];
                    }
                    // K0 is passed on as a base-10 logarithm; a K0 of zero gives -infinity and a
                    // negative one NaN.
                    logK[num] = Math.Log10(react.K0);
                    num++;
                }
                Vector lmu0rt = new Vector(numQuantites);
                // DetermineMu0SurRT fills lmu0rt from the reaction table and the log K values at
                // T; its entries become mu0, one per species in the order of quantites.
                JalteNex.ThermoUtil.DetermineMu0SurRT(stoechiometrie, logK, ref lmu0rt, numQuantites, numReactions, this.T);
                if (lmu0rt == null || lmu0rt.Length != numQuantites)
                { return false; }
                // mu0 is kept as a one-column matrix so it matches the layout of n and deltaG.
                this.mu0 = new Matrix(numQuantites, 1);
                for (int j = 0; j < numQuantites; j++)
                { this.mu0[j, 0] = lmu0rt[j]; }
                //Traitement des données Hors Réactions
                this.nbEspeces = quantites.Count;
                this.ElementsNames = new StringCollection();
                this.use = new List<int>();
                // imposeUse is refilled with zeros here, so on this path no condensed species is
                // forced present and each one starts with a negative (absent) code in use.
                this.imposeUse = new List<int>();
                for (int j = 0; j < nbEspeces; j++)
                { this.imposeUse.Add(0); }
                this.canInclude = new List<bool>();
                this.nbGaz = 0;
                this.nGaz = 0.0;
                this.nbSolide = 0;
                int num2 = 0;
                // Element names are collected in first-seen order, and that order fixes the rows
                // of stoechio and b0. Gases get the phase code 0 and add their amount to nGaz;
                // condensed species get -(index+1), the sign marking them absent and the magnitude
                // their position.
                foreach (QuantiteEspece q in quantites)
                {
                    foreach (string elt in q.Symbols)
                    {
                        if (!this.ElementsNames.Contains(elt))
                        { this.ElementsNames.Add(elt); }
                    }
                    if (q.Etat == JalteNex.ETAT.GAZ)
                    {
                        this.nbGaz++;
                        use.Add(0);
                        nGaz += q.N;
                    }
                    else
                    {
                        this.nbSolide++;
                        this.use.Add(imposeUse[num2] > 0 ? num2 + 1 : -(num2 + 1));
                    }
                    this.canInclude.Add(true);
                    num2++;
                }
                // nGaz_initial keeps the supplied gas total; initialise restores nGaz to it when
                // the flag-driven solver restarts.
                nGaz_initial = nGaz;
                this.nbElements = this.ElementsNames.Count;
            }
            this.b0 = new Matrix(this.nbElements, 1);
            this.stoechio = new Matrix(this.nbElements, this.nbEspeces);
            this.deltaG = new Matrix(this.nbEspeces, 1);
            this.n = new Matrix(this.nbEspeces, 1);
            // A zero gas total with gases listed is raised to 0.001 per gas (three gases give
            // 0.003), so later divisions by nGaz have a non-zero total. nGaz_initial was taken
            // before this step.
            if (this.nGaz == 0.0 && this.nbGaz > 0)
            { this.nGaz = 0.001 * this.nbGaz; }
            for (int i = 0; i < this.nbEspeces; i++)
            {
                // Starting point: the supplied gas total is shared equally among gases, e.g. 2 mol
                // over 4 gases gives 0.5 each, and condensed species start at zero.
                this.n[i, 0] = (use[i] == 0) ? (nGaz_initial / nbGaz) : 0.0;
            }
            this.b0max = 0.0;
            // b0 holds the moles of each element in the feed, the conservation target of the
            // Newton system. b0max, the largest of them, scales the element-balance tolerance in
            // incremente. For example, one SO2 and one O2 give b0 = 1 for S and 4 for O, so b0max
            // = 4.
            for (int i = 0; i < this.ElementsNames.Count; i++)
            {
                this.b0[i, 0] = 0.0;
                for (int j = 0; j < this.nbEspeces; j++)
                {
                    double value = quantites[j].Stoechiometrie(this.ElementsNames[i]);
                    this.stoechio[i, j] = value;
                    this.b0[i, 0] += value * quantites[j].N;
                    b0max = Math.Max(b0max, this.b0[i, 0]);
                }
            }
            // nSolide_initial, the total fed as condensed species, seeds the condensed amounts in
            // compute2's starting guesses.
            nSolide_initial = 0.0;
            for (int i = 0; i < nbEspeces; i++)
            {
                if (use[i] != 0)
                { nSolide_initial += quantites[i].N; }
            }
            return result;
        }

        /// <summary>
        /// Same preparation as prepareFromThermoDB, but each name in EspecesNames is looked up in
        /// ThermoNASADB at T and mu0 comes from that record. Quantites and imposeUse are read at
        /// the same positions as EspecesNames, so all three must line up and imposeUse must be set
        /// beforehand. It returns false when any lookup yields null.
        /// </summary>
        private bool prepareFromNasaDB(bool firstPass, bool tChanged)
        {
            bool result = true;
            if (firstPass || tChanged)
            {
                ElementsNames = new System.Collections.Specialized.StringCollection();
                dataThermoListe = new List<DataThermoNASA>();
                use = new List<int>();
                canInclude = new List<bool>();
                nbGaz = 0;
                nGaz = 0.0;
                nbSolide = 0;

                int count = 0;
                foreach (string nameEspece in EspecesNames)
                {
                    // A null record is skipped but count still advances, keeping Quantites and
                    // imposeUse aligned with the names; the size check below then rejects the run.
                    DataThermoNASA data = ThermoNASADB.GetDataThermoNASA(nameEspece, T);
                    if (data != null)
                    {
                        dataThermoListe.Add(data);
                        StringCollection symbols = data.GetSymbols();
                        foreach (string elt in symbols)
                        {
                            if (!this.ElementsNames.Contains(elt))
                            { this.ElementsNames.Add(elt); }
                        }
                        if (data.GetEtat() == JalteNex.ETAT.GAZ)
                        {
                            this.nbGaz++;
                            use.Add(0);
                            nGaz += Quantites[count];
                        }
                        else
                        {
                            this.nbSolide++;
                            // A positive imposeUse entry marks a condensed species as forced
                            // present: its code is +(index+1), and compute2 never tries it absent.
                            this.use.Add(imposeUse[count] > 0 ? (count + 1) : -(count + 1));
                        }
                        this.canInclude.Add(true);
                    }
                    count++;
                }
                nGaz_initial = nGaz;
                this.nbEspeces = EspecesNames.Count;
                this.nbElements = this.ElementsNames.Count;
                result = EspecesNames.Count == dataThermoListe.Count;
                if (!result)
                { return false; }
            }
            this.b0 = new Matrix(this.nbElements, 1);
            this.stoechio = new Matrix(this.nbElements, this.dataThermoListe.Count);
            // Unlike the reaction path, mu0 is recomputed on every call from the stored records at
            // the current T, while the element list and phase codes are rebuilt only on a first
            // pass or a temperature change.
            this.mu0 = new Matrix(this.nbEspeces, 1);
            this.deltaG = new Matrix(this.nbEspeces, 1);
            this.n = new Matrix(this.nbEspeces, 1);
            if (this.nGaz == 0.0 && this.nbGaz > 0)
            { this.nGaz = 0.001 * this.nbGaz; }
            for (int i = 0; i < this.dataThermoListe.Count; i++)
            {
                this.mu0[i, 0] = dataThermoListe[i].Mu0SurRT(T);
                this.n[i, 0] = (use[i] == 0) ? (nGaz_initial / nbGaz) : 0.0;
            }
            this.b0max = 0.0;
            for (int i = 0; i < this.ElementsNames.Count; i++)
            {
                this.b0[i, 0] = 0.0;
                for (int j = 0; j < this.dataThermoListe.Count; j++)
                {
                    double value = dataThermoListe[j].Stoechiometrie(this.ElementsNames[i]);
                    this.stoechio[i, j] = value;
                    this.b0[i, 0] += value * Quantites[j];
                    b0max = Math.Max(b0max, this.b0[i, 0]);
                }
            }
            nSolide_initial = 0.0;
            for (int i = 0; i < nbEspeces; i++)
            {
                if (use[i] != 0)
                { nSolide_initial += Quantites[i]; }
            }
            return result;
        }

        /// <summary>
        /// Calcul de la composition de l'équilibre.
        /// </summary>
        public bool compute2(bool firstPass, bool tChanged)
        {
            // The result is true only when some phase combination converged with an energy below
            // 100000; the composition is then left in n and its phase codes in use_res. Without a
            // stored result (canUseLastRes false) the call is treated as a first pass, so the
            // combinations are rebuilt.
            bool result = false;
            if (!canUseLastRes)
            { firstPass = true; }
            //
            //Préparation matricielle pour le calcul
            //
            bool prepared;
            // The data source chosen at construction decides how the matrices are filled; a failed
            // preparation returns false before any iteration.
            if (flagUseNasaDB)
            { prepared = prepareFromNasaDB(firstPass, tChanged); }
            else
            { prepared = prepareFromThermoDB(firstPass, tChanged);  }
            if (!prepared)
            { return result; }
            //
            //Détermination de la liste des use à considérer
            //
            if (firstPass)
            {
                // Builds the combinations by extension: starting from one empty list, each species
                // extends every list built so far. A gas appends 0. A condensed species appends
                // +(j+1) and, unless imposeUse forces it, also -(j+1) as a second branch. Three
                // free condensed species give 2^3 = 8 lists, whatever the number of gases.
                this.canUseLastRes = false;
                List<List<int>> testList = new List<List<int>>();
                this.testUse2 = new List<List<int>>();
                List<int> testList2 = new List<int>();
                testUse2.Add(testList2);
                // A gas is 0 in every combination, a condensed species present or absent.
                for (int j = 0; j < nbEspeces; j++)
                {
                    testList = new List<List<int>>(testUse2);
                    testUse2.Clear();
                    for (int k = 0; k < testList.Count; k++)
                    {
                        testList2 = new List<int>(testList[k]);
                        if (use[j] == 0)
                        {
                            testList2.Add(0);
                            testUse2.Add(testList2);
                            continue;
                        }
                        if (imposeUse[j] <= 0)
                        {
                            List<int> testList3 = new List<int>(testList2);
                            testList3.Add(-(j + 1));
                            testUse2.Add(testList3);
                        }
                        List<int> testList4 = new List<int>(testList2);
                        testList4.Add((j + 1));
                        testUse2.Add(testList4);
                    }
                }
            }
            //
            //Calcul de l'état d'équilibre.
            //
            if (firstPass || !canUseLastRes)
            {
                this.n = new Matrix(nbEspeces, 1);
            }
            // Gref is reset so the best energy is sought afresh. When a previous result exists,
            // its phase set is checked first from the current amounts, and its energy becomes the
            // first Gref.
            this.Gref = 1e10;
            if (canUseLastRes)
            { checkPhases(use_res); }
            // Each combination is tried from up to five starting guesses, moving on only when
            // checkPhases fails to converge. In order: gases share nGaz equally and present
            // condensed species share nSolide_initial; each present condensed species gets all of
            // nSolide_initial; they get 0.01; each gas gets all of nGaz; finally, one species at a
            // time, that species alone is raised while every other non-excluded one sits at 0.01.
            foreach (List<int> u in this.testUse2)
            {
                for (int j = 0; j < nbEspeces; j++)
                {
                    // nGaz here is the total left by the last converged try, because checkPhases
                    // restores it only on failure. The first guess divides the condensed feed by
                    // nbEspeces - nbGaz; e.g. 2 mol over 4 condensed species gives 0.5 each.
                    this.n[j, 0] = (u[j] == 0) ? (nGaz / nbGaz) : (u[j] > 0 ? nSolide_initial / (nbEspeces - nbGaz) : 0.0);
                }
                if (checkPhases(u))
                { continue; }
                for (int j = 0; j < nbEspeces; j++)
                {
                    this.n[j, 0] = (u[j] == 0) ? (nGaz / nbGaz) : (u[j] > 0 ? nSolide_initial : 0.0);
                }
                if (checkPhases(u))
                { continue; }
                for (int j = 0; j < nbEspeces; j++)
                {
                    this.n[j, 0] = (u[j] == 0) ? (nGaz / nbGaz) : (u[j] > 0 ? 1.0e-2 : 0.0);
                }
                if (checkPhases(u))
                { continue; }
                for (int j = 0; j < nbEspeces; j++)
                {
                    this.n[j, 0] = (u[j] == 0) ? (nGaz) : (u[j] > 0 ? nSolide_initial : 0.0);
                }
                if (checkPhases(u))
                { continue; }
                // The loop over j breaks at the first starting point that converges.
                for (int j = 0; j < nbEspeces; j++)
                {
                    if (u[j] < 0)
                        continue;
                    for (int k = 0; k < nbEspeces; k++)
                    {
                        this.n[k, 0] = (u[k] >= 0) ? 1.0e-2 : 0.0;
                    }
                    this.n[j, 0] = (u[j] == 0) ? (nGaz) : (u[j] > 0 ? nSolide_initial : 0.0);
                    if (checkPhases(u))
                    { break; }
                }
            }
            // 1e10 is the unset value of Gref, so staying at or above 100000 means no combination
            // converged to an accepted energy.
            if (this.Gref < 100000)
            {
                result = true;
                this.canUseLastRes = true;
                // nGaz, read by PFinal and VFinal, is the gas total of the kept phase set.
                this.nGaz = 0.0;
                // The best composition from nOpt replaces whatever the last try left in n, and gas
                // amounts are picked out by the phase codes of that same best set, use_res.
                for (int i = 0; i < this.nbEspeces; i++)
                {
                    this.n[i, 0] = this.nOpt[i, 0];
                    if (this.use_res[i] == 0)
                    { this.nGaz += this.nOpt[i, 0]; }
                }

            }
            return result;
        }

        /// <summary>
        /// Tests one phase combination from the amounts already in n: the codes are copied into
        /// use, the flag state is reset, and the Newton iteration runs. On convergence, the energy
        /// from calculG is compared with Gref; if lower, the amounts and codes are copied into nOpt
        /// and use_res. On failure, nGaz is put back to its value on entry, since incremente
        /// rewrites it. Returns true when converged, whatever the energy.
        /// </summary>
        private bool checkPhases(List<int> check_use)
        {
            double nGazStart = this.nGaz;
            this.use = new List<int>(check_use);
            this.equilibre_initial();
            int check = this.checkConverge();
            if (check != 0) this.nGaz = nGazStart;
            if (check == 0)
            {
                double g = this.calculG();
                if (g < Gref)
                {
                    this.Gref = g;
                    this.nOpt = new Matrix(this.n.CopyToArray());
                    this.use_res = new List<int>();
                    foreach (int j in this.use)
                    { this.use_res.Add(j); }
                }
            }
            return (check == 0);
        }

        /// <summary>
        /// Runs incremente until three successive steps report 0 or nbStepMax (100) loop steps have
        /// run; a singular first step returns -1 at once. The return value is 0 for success, -100
        /// if a converged composition has a negative amount, or otherwise the last code from
        /// incremente: -1 for a singular matrix, positive for a step that had not settled.
        /// </summary>
        private int checkConverge()
        {
            this.step = 0;
            int result = 100000;
            if (this.incremente() < 0)
            { return -1; }
            int numConv = 0;
            int maxConv = 3;
            while (step < nbStepMax && numConv < maxConv)
            {
                result = this.incremente();
                if (result == 0)
                { numConv++; }
                else
                { numConv = 0; }
                step++;
            }
            if (result == 0)
            {
                for (int i = 0; i < this.nbEspeces; i++)
                {
                    if (this.n[i, 0] < 0.0)
                    { result = -100; }
                }
            }
            return result;
        }

        /// <summary>
        /// Calcul de la composition de l'équilibre.
        /// </summary>     
        private bool compute()
        {
            // Flag-driven solver: on each loop pass, the handler of the first raised flag, in the
            // order written below, runs; it clears its own flag and raises the next one. The loop
            // ends only through get_itnumb (returning true) or error_end (returning false).
            // Starting from equilibre_initial, it alternates Newton steps (begin_iteration,
            // obtain_estimates) with phase tests that add or drop condensed species.
            bool result = true;
            bool isEnd = false;
            this.equilibre_initial();
            while (!isEnd)
            {
                //boucle de départ
                if (this.begin_iteration)
                {
                    this.begin_iteration = false;
                    bool solved = false;
                    while (!solved)
                    {
                        this.matrices();
                        // gauss returns false only when the determinant is exactly zero; a solved
                        // system leads to the step update in obtainEstimatesCopieOrigine.
                        if (this.gauss())
                        {
                            this.obtain_estimates = true;
                            solved = true;
                        }
                        else
                        {
                            //Singular matrix
                            this.newest = true;
                            // A singular matrix is handled by the first matching case: sing3
                            // without sing4 restarts, singc2 ends in error, and singc asks for a
                            // third attempt. Otherwise gases at zero get 1e-6 and the system is
                            // rebuilt; a second singular result in a row (ising already set) moves
                            // to test_singular.
                            if (this.sing3 && !this.sing4)
                            {
                                this.reset_initial = true;
                                solved = true;
                                continue;
                            }
                            else if (this.singc2)
                            {
                                this.error_end = true;
                                solved = true;
                                continue;
                            }
                            else if (this.singc)
                            {
                                //find_determinant_again
                                this.third_attempt = true;
                                solved = true;
                                continue;
                            }
                            // Zero gas amounts are lifted to 1e-6 because the element rows weight
                            // each gas column by n, so a gas at exactly zero contributes nothing
                            // to them.
                            for (int j = 0; j < this.nbEspeces; j++)
                            {
                                if (this.use[j] == 0 && this.n[j, 0] == 0.0)
                                {
                                    this.n[j, 0] = 1.0e-6;
                                }
                            }
                            if (this.ising)
                            {
                                this.test_singular = true;
                                solved = true;
                            }
                            this.ising = true;
                        }
                    }
                }
                else if (this.test_singular)
                {
                    this.test_singular = false;
                    this.testSingular();
                }
                else if (this.no_singular)
                {
                    // No redundant condensed species was found. The affinity deltaG = mu0 - Σ a·π
                    // of each present condensed species is computed from the element potentials in
                    // increment, and species_remove then drops one of them.
                    this.no_singular = false;
                    this.species_remove = true;
                    this.singc = true;
                    for (int j = 0; j < this.nbEspeces; j++)
                    {
                        if (this.use[j] > 0)
                        {
                            double help3 = 0.0;
                            for (int l = 0; l < nbElements; l++)
                            {
                                help3 += this.stoechio[l, j] * this.increment[l, 0];
                            }
                            this.deltaG[j, 0] = this.mu0[j, 0] - help3;
                        }
                    }
                }
                else if (this.species_remove)
                {
                    this.species_remove = false;
                    this.removeSpecies();
                }
                else if (this.third_attempt)
                {
                    this.third_attempt = false;
                    this.singc = true;
                    this.miss = false;
                    this.reset_initial = true;
                }
                else if (this.obtain_estimates)
                {
                    this.obtain_estimates = false;
                    this.obtainEstimatesCopieOrigine();
                }
                else if (this.no_converge)
                {
                    // Repeated failures escalate: the first restarts from initialise, the second
                    // removes a condensed species, and the third ends in error. nocon2 is reset
                    // only by equilibre_initial.
                    this.no_converge = false;
                    this.newest = true;
                    nocon2++;
                    if (nocon2 > 2)
                    { this.error_end = true; }
                    else if (nocon2 == 2)
                    { this.species_remove = true; }
                    else
                    { this.reset_initial = true; }
                }
                else if (this.reset_initial)
                {
                    this.reset_initial = false;
                    // With the initial count of 1, six reinitialisations are allowed; the seventh
                    // request ends in error.
                    if (this.nb_initialisation > 6)
                    {
                        this.error_end = true;
                    }
                    else
                    {
                        this.sing4 = true;
                        this.initialise();
                        this.convg = false;
                        this.nb_initialisation++;
                        this.begin_iteration = true;
                    }
                }
                else if (this.test_condense)
                {
                    this.test_condense = false;
                    this.testCondensed();
                }
                else if (this.first_run)
                {
                    this.first_run = false;
                    this.firstRun();
                }
                else if (this.converge_done)
                {
                    // converge_done clears convg and passes to get_itnumb, which ends the loop
                    // with success on the next pass. A phase change made by testSingular,
                    // removeSpecies, testCondensed or firstRun therefore ends the call.
                    this.converge_done = false;
                    this.convg = false;
                    this.get_itnumb = true;
                }
                else if (this.get_itnumb)
                {
                    this.get_itnumb = false;
                    isEnd = true;
                }
                else if (this.error_end)
                {
                    this.error_end = false;
                    result = false;
                    isEnd = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Clears every control flag and counter of the flag-driven solver, raises begin_iteration,
        /// and restores the Newton step budget itnumb to itn (35). It leaves nb_initialisation
        /// untouched.
        /// </summary>
        private void equilibre_initial()
        {
            this.begin_iteration = true;
            this.condense_end = false;
            this.converge_done = false;
            this.error_end = false;
            this.first_run = false;
            this.get_itnumb = false;
            this.negative_delta_g = false;
            this.no_converge = false;
            this.no_singular = false;
            this.obtain_estimates = false;
            this.reset_initial = false;
            this.species_remove = false;
            this.test_condense = false;
            this.test_singular = false;
            this.third_attempt = false;
            this.wrong_phase = false;
            this.sing3 = false;
            this.sing4 = false;
            this.singc = false;
            this.singc2 = false;
            this.miss = false;
            this.jdelg = 0;
            this.sizeg = 0.0;
            this.num_int = 0;
            this.nocon2 = 0;
            this.ising = false;
            this.convg = false;
            this.itnumb = itn;
        }

        /// <summary>
        /// Computes each species' chemical potential over RT into mu. Condensed species keep mu0,
        /// as pure phases. A gas adds the log of its partial pressure: n·P/nGaz at constant
        /// pressure, or n·R·T/(100·V) at constant volume, the same gas law PFinal and VFinal use.
        /// Example at constant pressure: n = 0.2, nGaz = 1, P = 1 adds ln 0.2 ≈ -1.61. A gas amount
        /// of zero gives -infinity.
        /// </summary>
        private void thermoProperties()
        {
            this.mu = new Matrix(this.nbEspeces, 1);
            for (int i = 0; i < this.nbEspeces; i++)
            {
                double value = this.mu0[i, 0];
                if (this.use[i] == 0)
                {
                    if (this.isoP)
                    {
                        value += Math.Log((this.n[i, 0] * P / nGaz));
                    }
                    else
                    {
                        value += Math.Log(this.n[i, 0] * ThermoUtil.R * T / (100.0 * V));
                    }
                }
                this.mu[i, 0] = value;
            }
        }

        /// <summary>
        /// Builds the Newton system left·x = right for the current n. The unknowns x are, in order:
        /// one element potential per element, one amount correction per present condensed species
        /// in species order, and, when useGaz is true, the log correction of the gas total in the
        /// last slot. Rows follow the same order: element balances, one potential condition per
        /// present condensed species, then the gas-total row.
        /// </summary>
        private void matrices()
        {
            this.thermoProperties();
            Matrix bActuel = new Matrix(nbElements, 1);
            // bActuel is the element content of the current amounts, so right carries the balance
            // error b0 - bActuel that the step must remove.
            bActuel = this.stoechio * this.n;
            int irow = 0;
            int j = 0;
            this.left = new Matrix(dimensionMatrice, dimensionMatrice);
            this.right = new Matrix(dimensionMatrice, 1);
            // In element row i, the potential columns hold Σ a_i·a_k·n over gases, the condensed
            // columns hold each present species' atom count, and the last column holds the gas
            // share of element i. The right side adds Σ a_i·n·mu over gases.
            for (int i = 0; i < this.nbElements; i++)
            {
                j = 0;
                for (int k = 0; k < this.nbElements; k++)
                {
                    double value = 0.0;
                    for (int l = 0; l < this.nbEspeces; l++)
                    {
                        if (this.use[l] == 0)
                        { value += this.stoechio[i, l] * this.stoechio[k, l] * this.n[l, 0]; }
                    }
                    left[irow, j++] = value;
                }
                for (int l = 0; l < this.nbEspeces; l++)
                {
                    if (this.use[l] > 0)
                    {
                        left[irow, j] = stoechio[i, l];
                        j++;
                    }
                }
                if (this.useGaz)
                {
                    double bGaz = 0.0;
                    for (int k = 0; k < this.nbEspeces; k++)
                    {
                        if (this.use[k] == 0)
                        { bGaz += this.stoechio[i, k] * this.n[k, 0]; }
                    }
                    left[irow, this.dimensionMatrice - 1] = bGaz;
                }
                double rightval = b0[i, 0] - bActuel[i, 0];
                for (int l = 0; l < nbEspeces; l++)
                {
                    if (this.use[l] == 0)
                    { rightval += this.stoechio[i, l] * this.n[l, 0] * this.mu[l, 0]; }
                }
                this.right[irow, 0] = rightval;
                irow++;
            }
            // For a present condensed species, the element potentials weighted by its atom counts
            // must add up to its mu (its mu0), the condition for a pure phase to coexist with the
            // gas.
            for (int k = 0; k < this.nbEspeces; k++)
            {
                if (this.use[k] > 0)
                {
                    j = 0;
                    for (int l = 0; l < this.nbElements; l++)
                    {
                        this.left[irow, j] = this.stoechio[l, k];
                        j++;
                    }
                    this.right[irow, 0] = this.mu[k, 0];
                    irow++;
                }
            }
            // Only at constant pressure: the gas-total row ties the sum of gas amounts to nGaz,
            // with nGaz + Σ n·(mu - 1) on the right.
            if (this.useGaz)
            {
                j = 0;
                for (int i = 0; i < this.nbElements; i++)
                {
                    double value = 0.0;
                    for (int k = 0; k < this.nbEspeces; k++)
                    {
                        if (this.use[k] == 0)
                        { value += this.stoechio[i, k] * this.n[k, 0]; }
                    }
                    this.left[irow, j++] = value;
                }
                if (this.nbGaz > 0)
                {
                    double value = 0.0;
                    for (int l = 0; l < this.nbEspeces; l++)
                    {
                        if (this.use[l] == 0)
                        { value += this.n[l, 0]; }
                    }
                    // The coefficient is Σ n - nGaz, which is zero once the gas amounts add up to
                    // nGaz.
                    this.left[irow, this.dimensionMatrice - 1] = value - this.nGaz;
                }
                double rightGaz = this.nGaz;
                for (int k = 0; k < nbEspeces; k++)
                {
                    if (this.use[k] == 0)
                    { rightGaz += this.n[k, 0] * (this.mu[k, 0] - 1); }
                }
                this.right[irow, 0] = rightGaz;
                irow++;
            }
        }

        /// <summary>
        /// Solves the system by explicit inversion after checking that the determinant is not
        /// exactly zero; a nearly singular matrix passes this test. The result in increment follows
        /// the unknown order built by matrices.
        /// </summary>
        private bool gauss()
        {
            if (left.Determinant() == 0.0)
            { return false; }
            Matrix leftInverse = left.Inverse();
            increment = new Matrix(this.nbElements + (this.nbGaz > 0 ? 1 : 0) + this.nbSolidePresent, 1);
            increment = leftInverse * right;
            return true;
        }

        /// <summary>
        /// Looks for present condensed species that duplicate the species jdelg. A species made of
        /// exactly the same elements as jdelg (every element where the counts differ is non-zero in
        /// both) is dropped, with amount 0 and code negated. A drop raises converge_done. No drop,
        /// fewer than two condensed species, or a zero sizeg leads to no_singular.
        /// </summary>
        private void testSingular()
        {
            if (this.nbSolide < 2 || this.sizeg == 0.0)
            {
                this.no_singular = true;
                return;
            }
            bool flag = false;
            for (int i = 0; i < this.nbEspeces; i++)
            {
                flag = false;
                if (this.use[i] > 0 && i != this.jdelg)
                {
                    for (int j = 0; j < this.nbElements; j++)
                    {
                        if (this.stoechio[j, i] != this.stoechio[j, this.jdelg])
                        {
                            if (this.stoechio[j, i] == 0.0 || this.stoechio[j, this.jdelg] == 0.0)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    if (!flag)
                    {
                        this.singc = true;
                        this.n[i, 0] = 0.0;
                        this.use[i] = -this.use[i];
                    }
                }
            }
            if (this.singc)
            {
                this.converge_done = true;
                return;
            }
            this.no_singular = true;
        }

        /// <summary>
        /// Drops the present condensed species whose deltaG is negative and closest to zero; for
        /// instance, among -0.5 and -2 it drops the one at -0.5. A species with deltaG of zero or
        /// more is not chosen. With no candidate it asks for a reinitialisation; otherwise the
        /// species is set absent with amount 0 and converge_done is raised.
        /// </summary>
        private void removeSpecies()
        {
            int index = 0;
            bool flag = false;
            double min_v = -1.0E36;
            double v = min_v;
            for (int i = 0; i < this.nbEspeces; i++)
            {
                flag = false;
                if (this.use[i] > 0)
                {
                    if (this.deltaG[i, 0] >= 0.0)
                    { flag = true; }
                    if (!flag && this.deltaG[i, 0] >= v)
                    {
                        index = i;
                        v = this.deltaG[i, 0];
                    }
                }
            }
            if (v == min_v)
            {
                this.reset_initial = true;
                return;
            }
            this.use[index] = -this.use[index];
            this.n[index, 0] = 0.0;
            this.converge_done = true;
        }

        /// <summary>
        /// Applies one damped step from increment. It reads the gas-total correction at position
        /// nbElements and the gas log corrections by species positions 0 to nbGaz-1. It scales nGaz
        /// by exp(0.4·lambd). It raises convg and test_condense when every relative change is below
        /// 5e-6, and begin_iteration otherwise.
        /// </summary>
        private void obtainEstimates()
        {
            this.itnumb--;
            double lambd = this.increment[nbElements, 0];
            Matrix delta_n_al = new Matrix(this.nbGaz, 1);
            double maxDelta = 0.0;
            double ynzj = 1000.0;
            for (int j = 0; j < this.nbGaz; j++)
            {
                double value = -this.mu[j, 0] + lambd;
                for (int l = 0; l < this.nbElements; l++)
                {
                    value += this.stoechio[l, j] * this.increment[l, 0];
                }
                delta_n_al[j, 0] = value;
                if (Math.Abs(value) > maxDelta)
                {
                    maxDelta = Math.Abs(value);
                }
                if (Math.Log(this.n[j, 0] / nGaz) <= -18.420 && value >= 0.0)
                {
                    ynzj = Math.Min(ynzj, Math.Abs((-Math.Log(this.n[j, 0] / nGaz) - 9.2103404) / (value - this.increment[nbElements, 0])));
                }
            }
            double temp = 2.0 / Math.Max(5.0 * Math.Abs(lambd), maxDelta);
            double delxj = Math.Min(1.0, Math.Min(temp, ynzj));
            int num = 0;
            for (int l = 0; l < this.nbEspeces; l++)
            {
                if (use[l] == 0)
                {
                    this.n[l, 0] = this.n[l, 0] * Math.Exp(delxj * delta_n_al[l, 0]);
                    num++;
                }
                else if (use[l] > 0)
                {
                    this.n[l, 0] = this.n[l, 0] + delxj * this.increment[nbElements + (nbGaz > 0 ? 1 : 0) + (num - nbGaz), 0];
                    num++;
                }
            }
            this.nGaz *= Math.Exp(0.4 * lambd);
            int num2 = 0;
            double nTotal = 0.0;
            for (int k = 0; k < nbEspeces; k++)
            {
                nTotal += this.n[k, 0];
            }
            num = 0;
            for (int l = 0; l < this.nbEspeces; l++)
            {
                if (use[l] == 0)
                {
                    if (this.n[l, 0] * Math.Abs(delta_n_al[l, 0]) / nTotal >= 5.0E-6)
                    {
                        num2 += 2 * l + 1;
                    }
                    num++;
                }
                else if (use[l] > 0)
                {
                    if (Math.Abs(this.increment[nbElements + (nbGaz > 0 ? 1 : 0) + (num - nbGaz), 0]) / nTotal >= 5.0E-6)
                    {
                        num2 = 2 * l + 1;
                    }
                    num++;
                }
            }
            if (this.nGaz * Math.Abs(lambd) / nTotal >= 5.0E-6)
            {
                num2 += nbStepMax;
            }
            if (num2 > 0)
            {
                this.begin_iteration = true;
                return;
            }
            this.convg = true;
            this.test_condense = true;
        }

        /// <summary>
        /// Step update for compute. It reads the gas-total correction at position nbElements and
        /// the condensed corrections from nbElements + 1 onward (from nbElements when there are no
        /// gases). Gases move by exponential steps in log space and condensed species linearly,
        /// both scaled by a common factor delxj. It counts down itnumb and raises no_converge at
        /// zero, begin_iteration when the step was damped or not yet small, and otherwise convg
        /// with test_condense.
        /// </summary>
        private void obtainEstimatesCopieOrigine()
        {
            int row = nbElements + (this.nbGaz > 0 ? 1 : 0);
            this.itnumb--;
            double lambd = this.increment[nbElements, 0];
            Matrix delta_n_al = new Matrix(nbEspeces, 1);
            for (int j = 0; j < nbEspeces; j++)
            {
                if (use[j] == 0)
                {
                    delta_n_al[j, 0] = -mu[j, 0] + lambd;
                    for (int l = 0; l < nbElements; l++)
                    {
                        delta_n_al[j, 0] = delta_n_al[j, 0] + this.stoechio[l, j] * increment[l, 0];
                    }
                }
                else if (use[j] > 0)
                {
                    delta_n_al[j, 0] = increment[row++, 0];
                }
            }
            double delxj = 1.0;
            double ynzj = 1.0;
            double ratio = 0.0;
            double max4 = 5.0E-6;
            double lambdMax = 2.0;
            double epsilon = 9.0E-100;
            double convert = -9.212;
            // Damping: lambd becomes the largest of |gas-total correction| and any gas log
            // correction that exceeds it for a gas with non-zero amount. Above 2, the step is cut
            // to 2/lambd, e.g. a largest correction of 4 gives delxj = 0.5. Gases at zero with a
            // rising correction can cap it further through ynzj.
            lambd = Math.Abs(lambd);
            for (int j = 0; j < nbEspeces; j++)
                {
                if (use[j] == 0)
                {
                    if (this.n[j, 0] > 0.0 && delta_n_al[j, 0] > lambd)
                    { lambd = delta_n_al[j, 0]; }
                    if (this.n[j, 0] == 0.0 && delta_n_al[j, 0] > 0.0)
                    {
                        // When a rising correction matches the gas-total correction within 9e-100,
                        // the ratio below would divide by nearly zero, so a reinitialisation is
                        // requested instead.
                        if (Math.Abs(delta_n_al[j, 0] - increment[nbElements, 0]) < epsilon)
                        {
                            this.reset_initial = true;
                            break;
                        }
                        else
                        {
                            ratio = (convert - Math.Log(this.n[j, 0]) + Math.Log(nGaz)) / (delta_n_al[j, 0] - increment[nbElements, 0]);
                            ratio = Math.Abs(ratio);
                            if (ratio < ynzj)
                            {
                                ynzj = ratio;
                            }
                        }
                    }
                }
            }
            if (reset_initial)
            {
                return;
            }
            if (lambd > lambdMax)
            {
                delxj = 2.0 / lambd;
            }
            if (ynzj < delxj)
            {
                delxj = ynzj;
            }
            lambd = 0.0;
            for (int j = 0; j < this.nbEspeces; j++)
            {
                if (use[j] == 0)
                {
                    this.n[j, 0] = n[j, 0] * Math.Exp(delxj * delta_n_al[j, 0]);
                    lambd += n[j, 0];
                }
                else if (use[j] > 0)
                {
                    this.n[j, 0] = n[j, 0] + delxj * delta_n_al[j, 0];
                }
            }
            // max is the new gas sum, the reference for the relative convergence test below.
            double max = lambd;
            // nGaz moves by the same scaled log step as the gas-total correction; it is not
            // recounted from the gas amounts here.
            this.nGaz *= Math.Exp( delxj * increment[nbElements, 0]);
            this.tm = Math.Log(P / nGaz);
            // The budget check comes before the convergence tests, so the 35th step since
            // equilibre_initial reports no_converge even if it has settled.
            if (this.itnumb == 0)
            {
                this.no_converge = true;
                return;
            }
            if (delxj < 1.0)
            {
                this.begin_iteration = true;
                return;
            }
            lambd = Math.Abs(increment[nbElements, 0]);
            if (lambd > max4)
            {
                this.begin_iteration = true;
                return;
            }
            // Convergence requires that every gas's n·|Δln n| and every present condensed species'
            // |Δn| be at most 5e-6 times the gas sum max.
            for (int l = 0; l < this.nbEspeces; l++)
            {
                if (use[l] >= 0)
                {
                    double num2 = Math.Abs(delta_n_al[l, 0] / max);
                    if (use[l] == 0)
                    {
                        num2 *= this.n[l, 0];
                    }
                    if (num2 > max4)
                    {
                        this.begin_iteration = true;
                        break;
                    }
                }
            }
            if (!this.begin_iteration)
            {
                this.convg = true;
                this.test_condense = true;
            }
        }

        /// <summary>
        /// Restart point: restores the supplied gas total, marks every condensed species absent,
        /// and shares the gas total equally among gases (e.g. 3 mol over 6 gases gives 0.5 each);
        /// condensed amounts become zero.
        /// </summary>
        private void initialise()
        {
            this.nGaz = this.nGaz_initial;
            for (int i = 0; i < this.nbEspeces; i++)
            {
                use[i] = -Math.Abs(use[i]);
                this.n[i, 0] = 0.0;
                if (this.use[i] == 0)
                {
                    this.n[i, 0] = this.nGaz / this.nbGaz;
                }
            }
        }

        /// <summary>
        /// Runs after the Newton steps settle, and ends the solve when there are no condensed
        /// species. The first negative condensed amount is set to zero and made absent
        /// (converge_done), unless more than num_int_max (15) such removals were already made,
        /// which ends in error. Otherwise deltaG = mu0 - Σ a·π is computed for each absent
        /// condensed species; once miss is set, the most negative value below zero goes to sizeg
        /// and jdelg. Reaching the last condensed species passes to first_run.
        /// </summary>
        private void testCondensed()
        {
            int num = this.nbSolide;
            if (num == 0)
            {
                this.get_itnumb = true;
                return;
            }
            for (int i = 0; i < this.nbEspeces; i++)
            {
                if (this.n[i, 0] < 0.0)
                {
                    if (this.num_int > num_int_max)
                    {
                        this.error_end = true;
                        break;
                    }
                    this.n[i, 0] = 0.0;
                    this.num_int++;
                    this.use[i] = -Math.Abs(this.use[i]);
                    this.converge_done = true;
                    break;
                }
            }
            if (!this.converge_done && !this.error_end)
            {
                this.sizeg = 0.0;
                int num2 = 0;
                for (int i = 0; i < this.nbEspeces; i++)
                {
                    if (this.use[i] != 0)
                    {
                        num2++;
                        if (this.use[i] > 0)
                        {
                            this.condense_end = true;
                        }
                        if (!this.condense_end)
                        {
                            this.negative_delta_g = true;
                        }
                        if (!this.converge_done && this.negative_delta_g)
                        {
                            this.negative_delta_g = false;
                            double value2 = 0.0;
                            for (int j = 0; j < this.nbElements; j++)
                            {
                                value2 += this.stoechio[j, i] * this.increment[j, 0];
                            }
                            this.deltaG[i, 0] = this.mu0[i, 0] - value2;
                            if (!this.miss)
                            {
                                this.condense_end = true;
                            }
                            else if (this.deltaG[i, 0] >= this.sizeg || this.deltaG[i, 0] >= 0.0)
                            {
                                this.condense_end = true;
                            }
                            else
                            {
                                this.sizeg = this.deltaG[i, 0];
                                this.jdelg = i;
                            }
                            this.condense_end = true;
                        }
                        if (!this.converge_done && this.condense_end)
                        {
                            this.condense_end = false;
                            if (num2 == num)
                            {
                                this.first_run = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses a condensed species to add. On the first call (miss false) it takes the absent
        /// species with the most negative deltaG; when two or more are negative, that one's deltaG
        /// is set to zero and the next most negative is taken instead. Index 0 counts as no choice.
        /// miss is then set, so later calls use sizeg and jdelg as left by testCondensed. A zero
        /// sizeg ends the solve; otherwise jdelg's code changes sign, making it present, and
        /// converge_done is raised.
        /// </summary>
        private void firstRun()
        {
            if (!this.miss)
            {
                int num = 0;
                int num2 = 0;
                int num3 = 0;
                while (true)
                {
                    this.sizeg = 0.0;
                    for (int i = 0; i < this.nbEspeces; i++)
                    {
                        if (use[i] < 0)
                        {
                            if (this.deltaG[i, 0] < 0.0)
                            {
                                num2++;
                            }
                            if (this.deltaG[i, 0] < this.sizeg && this.deltaG[i, 0] < 0.0)
                            {
                                num3 = i;
                                this.sizeg = this.deltaG[i, 0];
                            }
                        }
                    }
                    if (num > 0 || num2 < 2)
                    {
                        break;
                    }
                    this.deltaG[num3, 0] = 0.0;
                    num++;
                }
                if (num3 != 0)
                {
                    this.sizeg = this.deltaG[num3, 0];
                    this.jdelg = num3;
                }
                this.miss = true;
            }
            if (this.sizeg == 0.0)
            {
                this.get_itnumb = true;
                return;
            }
            this.use[this.jdelg] = -this.use[this.jdelg];
            this.converge_done = true;
        }

        private bool getItnumb()
        {
            return true;
        }

        /// <summary>
        /// Adds condensed phases one at a time. All condensed species start absent and includable;
        /// testAjout then adds the most favourable one and reruns the Newton iteration until no
        /// absent species has a negative affinity. Condensed species that come out negative are
        /// made absent again, and the one just added is barred from further inclusion if it is
        /// among them. The scans start at index nbGaz, so condensed species must follow the gases
        /// in the species order.
        /// </summary>
        private bool ajoutPhasesCondensees2(int conv)
        {
            bool result = conv == 0;
            bool boucle = true;
            int index = -1;
            for (int j = 0; j < this.nbEspeces; j++)
            {
                this.use[j] = -Math.Abs(this.use[j]);
                this.canInclude[j] = true;
            }
            while (boucle)
            {
                result = this.testAjout(ref index);
                if (result && index < 0)
                { boucle = false; }
                else
                {
                    for (int k = this.nbGaz; k < this.nbEspeces; k++)
                    {
                        if (this.n[k, 0] < 0.0)
                        {
                            this.use[k] = -Math.Abs(this.use[k]);
                            if (k == index)
                            {
                                this.canInclude[index] = false;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Among absent condensed species still allowed, computes deltaG = Mu0SurRT(T) from
        /// dataThermoListe minus Σ π·a and picks the most negative; values -0.3 and -1.2 select the
        /// latter. If one is found, it is made present and checkConverge runs from the current
        /// amounts, and the result reports convergence. index stays -1 when nothing was negative.
        /// dataThermoListe is read, so the NASA preparation must have run.
        /// </summary>
        private bool testAjout(ref int index)
        {
            bool result = true;
            index = -1;
            double valeurMin = 0.0;
            for (int j = nbGaz; j < nbEspeces; j++)
            {
                if (use[j] < 0 && canInclude[j])
                {
                    double value = dataThermoListe[j].Mu0SurRT(T);
                    for (int k = 0; k < nbElements; k++)
                    {
                        value = value - increment[k, 0] * stoechio[k, j];
                    }
                    if (value < 0.0 && value < valeurMin)
                    {
                        valeurMin = value;
                        index = j;
                    }
                }
            }
            if (index >= 0)
            {
                this.use[index] = -this.use[index];
                int check = this.checkConverge();
                this.calculG();
                result = (check == 0);
            }
            return result;
        }

        /// <summary>
        /// One damped Newton step for checkConverge. It builds the system and returns -1 if the
        /// determinant is exactly zero; otherwise it updates n and nGaz in place. It returns 0 when
        /// the step was small and the element balances hold, and otherwise a positive code built
        /// from the species and elements that had not settled.
        /// </summary>
        private int incremente()
        {
            int resultat = -1;
            this.increment = new Matrix(this.dimensionMatrice, 1);
            this.matrices();
            if (this.left.Determinant() != 0.0)
            {
                Matrix leftInverse = this.left.Inverse();
                increment = leftInverse * this.right;
                // At constant volume there is no gas-total unknown, so the correction lambda is 0.
                double lambda = this.useGaz ? this.increment[this.dimensionMatrice - 1, 0] : 0.0;
                Matrix delta_n_al = new Matrix(this.nbEspeces, 1);
                double maxDelta = 0.0;
                double ynzj = 1.0;
                for (int j = 0; j < this.nbEspeces; j++)
                {
                    if (this.use[j] != 0)
                    { continue; }
                    // The log correction of a gas amount is -mu + lambda + Σ a·π over elements,
                    // the Newton update of ln n for that gas.
                    double value = -this.mu[j, 0] + lambda;
                    for (int l = 0; l < this.nbElements; l++)
                    {
                        value += this.stoechio[l, j] * this.increment[l, 0];
                    }
                    delta_n_al[j, 0] = value;
                    if (Math.Abs(value) > maxDelta)
                    {
                        maxDelta = Math.Abs(value);
                    }
                    // For a trace gas (log fraction at or below -18.420) with a non-negative
                    // correction, ynzj caps the step so the gas rises at most to a log fraction of
                    // -9.2103404. For example, a log fraction of -20 and value - lambda of 21.58
                    // give a cap of (20 - 9.2103404)/21.58 ≈ 0.5.
                    if (Math.Log(this.n[j, 0] / nGaz) <= -18.420 && value >= 0.0)
                    {
                        ynzj = Math.Min(ynzj, Math.Abs((-Math.Log(this.n[j, 0] / nGaz) - 9.2103404) / (value - lambda)));
                    }
                }
                // The step is damped so that no log correction exceeds 2, with the gas-total
                // correction weighted five times; for example lambda 0.5 and maxDelta 1 give
                // 2/max(2.5,1) = 0.8.
                double max = 2.0 / Math.Max(5.0 * Math.Abs(lambda), maxDelta);
                double pas = Math.Min(1.0, Math.Min(max, ynzj));
                int num = 0;
                // chop keeps a falling condensed amount from crossing zero by scaling the step so
                // the largest fall is a fifth of the current amount. Example: n = 0.1 and pas·Δn =
                // -1 give chop = 0.1/5 = 0.02, so n drops by 0.02 to 0.08.
                double chop = 1.0;
                for (int i = 0; i < this.nbEspeces; i++)
                {
                    if (use[i] > 0)
                    {
                        double help = this.increment[nbElements + num++, 0];
                        double numerateur = pas * help;
                        if (this.n[i, 0] + numerateur < 0.0)
                        {
                            chop = Math.Min(chop, Math.Abs(this.n[i, 0] / (5.0 * numerateur)));
                        }
                    }
                }
                pas *= chop;
                num = 0;
                // nGaz is recounted as the sum of the updated gas amounts, so the gas-total row of
                // the next step starts consistent with them.
                this.nGaz = 0.0;
                for (int l = 0; l < this.nbEspeces; l++)
                {
                    if (use[l] == 0)
                    {
                        this.n[l, 0] = this.n[l, 0] * Math.Exp(pas * delta_n_al[l, 0]);
                        this.nGaz += n[l, 0];
                    }
                    else if (use[l] > 0)
                    {
                        this.n[l, 0] = n[l, 0] + pas * this.increment[nbElements + num, 0];
                        num++;
                    }
                }
                // Convergence codes: a gas whose n·|Δln n| is at least 5e-6 of the total amount
                // adds 2l+1, and an unsettled present condensed species sets the code to 2l+1. An
                // unsettled gas total adds nbStepMax (100), and each element whose balance misses
                // b0 by b0max·1e-6 or more adds 1000·(element index + 1). Any non-zero code makes
                // checkConverge keep iterating.
                resultat = 0;
                double nTotal = 0.0;
                for (int k = 0; k < this.nbEspeces; k++)
                {
                    nTotal += this.n[k, 0];
                }
                num = 0;
                for (int l = 0; l < this.nbEspeces; l++)
                {
                    if (this.use[l] == 0)
                    {
                        if (this.n[l, 0] * Math.Abs(delta_n_al[l, 0]) / nTotal >= 5.0E-6)
                        {
                            resultat += 2 * l + 1;
                        }
                    }
                    else if (use[l] > 0)
                    {
                        if (Math.Abs(this.increment[nbElements + num, 0]) / nTotal >= 5.0E-6)
                        {
                            resultat = 2 * l + 1;
                        }
                        num++;
                    }
                }
                if (this.nGaz * Math.Abs(lambda) / nTotal >= 5.0E-6)
                {
                    resultat += nbStepMax;
                }
                // Elements with no feed (b0 of zero or less) are left out of the balance check.
                for (int i = 0; i < this.nbElements; i++)
                {
                    if (this.b0[i, 0] > 0.0)
                    {
                        double somme = 0.0;
                        for (int j = 0; j < this.nbEspeces; j++)
                        {
                            somme += this.stoechio[i, j] * this.n[j, 0];
                        }
                        if (Math.Abs(this.b0[i, 0] - somme) >= this.b0max * 1.0E-6)
                        { resultat += (i + 1) * 1000; }
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Gibbs energy over RT of the current composition, as the sum of n times mu; amounts must
        /// be positive for gases. At constant volume the gases' PV/RT (their amount) is taken off:
        /// the Helmholtz energy is what an isochoric equilibrium minimises.
        /// </summary>
        private double calculG()
        {
            this.thermoProperties();
            double result = 0.0;
            for (int i = 0; i < this.nbEspeces; i++)
            {
                result += this.n[i, 0] * mu[i, 0];
                if (!this.isoP && this.use[i] == 0)
                { result -= this.n[i, 0]; }
            }
            return result;
        }

        /// <summary>
        /// The gas-total unknown and its row exist only at constant pressure with gases present; at
        /// constant volume, the gas potentials depend on V instead.
        /// </summary>
        private bool useGaz { get { return this.isoP && this.nbGaz > 0; } }
        /// <summary>
        /// Size of the Newton system: elements, plus one when useGaz is true, plus present
        /// condensed species; e.g. 3 elements, gases at constant pressure and 2 present condensed
        /// species give 6.
        /// </summary>
        private int dimensionMatrice { get { return (this.nbElements + (this.useGaz ? 1 : 0) + this.nbSolidePresent); } }
        private int nbSolidePresent { get { int nb = 0; foreach (int u in this.use) { if (u > 0) { nb++; } } return nb; } }

        /// <summary>
        /// Phase combinations built by compute2 on a first pass, one code per species as in use;
        /// kept between calls for reuse.
        /// </summary>
        private List<List<int>> testUse2 = null;
        /// <summary>
        /// NASA records in the order of EspecesNames, filled by prepareFromNasaDB.
        /// </summary>
        private List<DataThermoNASA> dataThermoListe = null;

        /// <summary>
        /// Element symbols in first-seen order; index i is row i of stoechio and b0 and entry i of
        /// the element potentials in increment.
        /// </summary>
        private StringCollection ElementsNames = null;
        /// <summary>
        /// Phase code per species: 0 for a gas, +(index+1) for a condensed species in the
        /// calculation, -(index+1) for one left out with amount 0. Changing the sign adds or
        /// removes a condensed phase.
        /// </summary>
        private List<int> use = null;
        /// <summary>
        /// Phase codes of the lowest-energy converged combination, set by checkPhases.
        /// </summary>
        public List<int> use_res = null;
        /// <summary>
        /// One entry per species; a positive entry keeps that condensed species present in every
        /// combination compute2 tries.
        /// </summary>
        public List<int> imposeUse = null;
        /// <summary>
        /// Copy of n for the lowest-energy converged combination.
        /// </summary>
        private Matrix nOpt = null;
        /// <summary>
        /// Per-species flag used by ajoutPhasesCondensees2 and testAjout to bar a condensed species
        /// from being added again.
        /// </summary>
        private List<bool> canInclude = null;
        private Matrix b0 = null;
        private double b0max = 0.0;
        /// <summary>
        /// Atom counts, with rows for elements and columns for species.
        /// </summary>
        private Matrix stoechio = null;
        private int nbEspeces = 0;
        private int nbElements = 0;
        private int nbGaz = 0;
        private int nbSolide = 0;
        private Matrix mu = null;
        /// <summary>
        /// Standard chemical potential over RT per species at T.
        /// </summary>
        private Matrix mu0 = null;
        /// <summary>
        /// Affinity mu0 - Σ a·π of condensed species; a negative value means adding the phase would
        /// lower the energy.
        /// </summary>
        private Matrix deltaG = null;
        /// <summary>
        /// Current gas total used in the gas potentials and the gas-total row; incremente recounts
        /// it after each step.
        /// </summary>
        private double nGaz = 0.0;
        private double nGaz_initial = 0.0;
        private double nSolide_initial = 0.0;
        /// <summary>
        /// Newton system built by matrices.
        /// </summary>
        private Matrix left = null;
        private Matrix right = null;
        /// <summary>
        /// Current amounts per species in the input order; after a successful compute2 it holds the
        /// equilibrium composition.
        /// </summary>
        public Matrix n = null;

        /// <summary>
        /// Control flags of the flag-driven solver in compute, which acts on the first raised one
        /// in its fixed order.
        /// </summary>
        private bool begin_iteration = false;
        private bool obtain_estimates = false;
        private bool error_end = false;
        private bool test_singular = false;
        private bool no_singular = false;
        private bool third_attempt = false;
        private bool reset_initial = false;
        private bool no_converge = false;
        private bool newest = false;
        private int nocon2 = 0;
        private bool sing3 = false;
        private bool sing4 = false;
        private bool singc = false;
        private bool singc2 = false;
        private bool ising = false;
        private bool convg = false;
        private bool test_condense = false;
        private bool first_run = false;
        private bool converge_done = false;
        private bool get_itnumb = false;
        private bool condense_end = false;
        private bool negative_delta_g = false;
        private bool species_remove = false;
        private bool wrong_phase = false;
        private bool miss = false;
        /// <summary>
        /// Index and affinity of the condensed species chosen by testCondensed or firstRun; a sizeg
        /// of 0 means none was chosen.
        /// </summary>
        private int jdelg = 0;
        private double sizeg = 0.0;
        /// <summary>
        /// Count of negative-amount removals made by testCondensed, limited by num_int_max.
        /// </summary>
        private int num_int = 0;
        /// <summary>
        /// Solution of the Newton system: element potentials first, then the remaining unknowns in
        /// the order the step-update method reading them expects.
        /// </summary>
        private Matrix increment = null;
        //
        private bool firstPass = false;
        /// <summary>
        /// Set after a successful compute2 and cleared on a first pass; when set, the next compute2
        /// starts by checking the previous phase set.
        /// </summary>
        private bool canUseLastRes = false;
        //
        private bool flagUseNasaDB = false;
        /// <summary>
        /// Step counter of checkConverge, limited by nbStepMax.
        /// </summary>
        private int step = 0;
        private const int nbStepMax = 100;
        //
        private const int itn = 35;
        /// <summary>
        /// Number of negative-amount removals testCondensed allows before ending in error.
        /// </summary>
        private const int num_int_max = 15;
        private int itnumb = itn;
        //
        private double tm = 0.0;
    }
}
