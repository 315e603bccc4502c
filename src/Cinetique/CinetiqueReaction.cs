/*
 * Simulates the time course of a chemical reaction by integrating its extent ksi and sampling a
 * chosen physical quantity. PrepareWith loads an exercise entry into equationReaction and
 * grandeurPhysique, compiles the rate-law text, checks that it evaluates, and sizes TempsMax from
 * the initial rate. cinetique then drives calculer, which advances ksi with RK4 steps built on
 * vitesse and records points through stock and calculGrandeur; Simuler turns those points into
 * result series. The fields loiVitesseCompilee, tEncours and lastVitesse are shared state between
 * these steps. The setters recompute only after a successful PrepareWith has set
 * GoodInitialisation.
 */
using System;
using System.Resources;
using Simulation;
using JalteNex;
using Classification;


namespace Cinetique
{
    /// <summary>
    /// Description of CinetiqueReaction.
    /// </summary>
    public class CinetiqueReaction : ExerciceSimulation
    {
        /// <summary>
        /// Holds the species, the rate law and the quantities for a given ksi; CalculQuantites(ksi)
        /// must run before GetQuantite or Grandeur are read.
        /// </summary>
        EquationReaction equationReaction;

        /// <summary>
        /// Collects the plotted points for each curve and says which quantity is plotted, on which
        /// species, and how it is dosed.
        /// </summary>
        GrandeurPhysique grandeurPhysique;
        public string Name { get; set; }


        string reaction;
        public string Reaction
        {
            get { return reaction; }
            set { reaction = value; }
        }

        string loiVitesse;
        public string LoiVitesse
        {
            get { return loiVitesse; }
            set { loiVitesse = value; }
        }
        /// <summary>
        /// Rate-law expression produced by equationReaction for one temperature; the text "ksi" in
        /// it is replaced by a number in vitesse before evaluation.
        /// </summary>
        string loiVitesseCompilee;

        bool isIsoT;
        public bool IsIsoT
        {
            get { return isIsoT; }
            set { isIsoT = value; }
        }

        public double Capacite { get; set; }
        /// <summary>
        /// Sum of the set capacity and equationReaction.Grandeur; the integration itself divides by
        /// Capacite only.
        /// </summary>
        public double CapaciteCalorifique { get { return Capacite + equationReaction.Grandeur; } }

        double tInitiale;
        public double TInitiale
        {
            get { return tInitiale; }
            set { tInitiale = value; }
        }

        public double TempsMax { get; set; } 

        /// <summary>
        /// Current temperature in kelvin during integration; cinetique resets it to TInitiale,
        /// non-isothermal steps change it, and vitesse and calculGrandeur read it.
        /// </summary>
        double tEncours;
        /// <summary>
        /// Value from the most recent vitesse call; during integration this is the fourth RK4 stage
        /// of the last step, and VITESSE curves report it.
        /// </summary>
        double lastVitesse;

        TRAITEMENT typeCalcul;
        public TRAITEMENT GrandeurCalcul { get { return typeCalcul; } set { typeCalcul = value; } }

        /// <summary>
        /// Axis quantities and labels copied into Resultats by Simuler; PrepareWith replaces the
        /// defaults set in defaut.
        /// </summary>
        Tuple<GRANDEUR, string> grandeurX;
        Tuple<GRANDEUR, string> grandeurY;

        public int NbCourbes { get; private set; }
        /// <summary>
        /// Gate for every recomputation: the setters and Simuler do nothing useful until
        /// PrepareWith has left this true.
        /// </summary>
        public bool GoodInitialisation { get; private set; }

        public UNITE_TEMPS UniteTemps { get; private set; }

        /// <summary>
        /// defaut runs first so the calculator and defaults exist before the reaction objects are
        /// created.
        /// </summary>
        public CinetiqueReaction()
        {
             defaut();
            equationReaction = new EquationReaction();
            grandeurPhysique = new GrandeurPhysique();
        }

        /// <summary>
        /// Deep-copies the reaction and quantity objects; the axis tuples are shared, which is
        /// harmless because a Tuple cannot be changed.
        /// </summary>
        public CinetiqueReaction(CinetiqueReaction other):base((ExerciceSimulation)other){
            defaut();
            equationReaction = new EquationReaction(other.equationReaction);
            grandeurPhysique = new GrandeurPhysique(other.grandeurPhysique);
            this.Name = other.Name;
            reaction = other.reaction;
            loiVitesse = other.loiVitesse;
            loiVitesseCompilee = other.loiVitesseCompilee;
            isIsoT = other.isIsoT;
            Capacite = other.Capacite;
            tInitiale = other.tInitiale;
            tEncours = other.tEncours;
            TempsMax = other.TempsMax;
            typeCalcul = other.typeCalcul;
            grandeurX = other.grandeurX;
            grandeurY = other.grandeurY;
            NbCourbes = other.NbCourbes;
            UniteTemps = other.UniteTemps;
            GoodInitialisation = other.GoodInitialisation;
        }

        /// <summary>
        /// Precision 6 means 250 output points in cinetique.
        /// </summary>
        private void defaut()
        {
            TypeSimulation = SIMULATION.CINETIQUE;
            calculateur = new CalcEngine.CalcEngine();
            Precision = 6;
            Name = "";
            GoodInitialisation = false;
            BlocCalcul = false;
            grandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.TEMPS, "");
            grandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.CONCENTRATIONS, "");
}

        /// <summary>
        /// When true, cinetique returns false at once without clearing or computing anything.
        /// </summary>
        public Boolean BlocCalcul { get;  set; }

        #region Caractéristique équation de réaction
        public int NbEspeces { get { return equationReaction.NbEspeces; } }

        /// <summary>
        /// Returns false for an index at or beyond NbEspeces.
        /// </summary>
        public bool IsEspeceSolvant(int i)
        {
            bool res = false;
            if (i < equationReaction.NbEspeces)
                res = equationReaction.EspecesReaction[i].IsSolvant;
            return res;
        }
        /// <summary>
        /// Returns an empty name for an index at or beyond NbEspeces.
        /// </summary>
        public string GetEspeceName(int i)
        {
            string res = "";
            if (i < equationReaction.NbEspeces)
                res = equationReaction.EspecesReaction[i].Name;
            return res;
        }
        /// <summary>
        /// Returns 0 for an index at or beyond NbEspeces.
        /// </summary>
        public double GetEspeceConcentrationInitiale(int i)
        {
            double res = 0;
            if (i < equationReaction.NbEspeces)
                res = equationReaction.EspecesReaction[i].QuantiteInitiale;
            return res;
        }
        public double GetCatalyseurConcentrationInitiale()
        {return equationReaction.Catalyseur.QuantiteInitiale;}

        /// <summary>
        /// Before initialisation, or when c equals the current value, nothing is stored and the
        /// current GoodInitialisation is returned. Otherwise the law is recompiled at TInitiale,
        /// probed, and the curves are recomputed.
        /// </summary>
        public bool SetEspeceConcentrationInitiale(int i, double c)
        {
            if (i >= equationReaction.NbEspeces) return false;
            if (GoodInitialisation &&  c != equationReaction.EspecesReaction[i].QuantiteInitiale)
            {
                equationReaction.EspecesReaction[i].QuantiteInitiale = c;
                loiVitesseCompilee = equationReaction.GetLoiVitesseCompilee(TInitiale);
                // vitesse returns 0 when evaluation throws or yields a non-double, so two zero
                // probes are taken as a syntax error in the law; rates that cancel exactly are
                // treated the same way.
                if (vitesse(0.1) + vitesse(0.1234) == 0)
                {
                    GoodInitialisation = false;
                    equationReaction.ErreurLoiVitesse = ERREUR_LOI_VITESSE.syntaxe;
                }
                if (GoodInitialisation) cinetique();
            }
            return GoodInitialisation;
        }
        /// <summary>
        /// Same sequence as SetEspeceConcentrationInitiale, applied to the catalyst's initial
        /// quantity.
        /// </summary>
        public bool SetCatalyseurConcentrationInitiale(double c)
        {
            
            if (GoodInitialisation && c != equationReaction.Catalyseur.QuantiteInitiale)
            {
                equationReaction.Catalyseur.QuantiteInitiale = c;
                loiVitesseCompilee = equationReaction.GetLoiVitesseCompilee(TInitiale);
                if (vitesse(0.1) + vitesse(0.1234) == 0)
                {
                    GoodInitialisation = false;
                    equationReaction.ErreurLoiVitesse = ERREUR_LOI_VITESSE.syntaxe;
                }
                if (GoodInitialisation) cinetique();
            }
            return GoodInitialisation;
        }

        public bool PossedeEA
        {
            get { return equationReaction != null && equationReaction.PossedeEA(); }
        }
        #endregion

        /// <summary>
        /// Resets every setting to its defaults, then each stage runs only while initOk holds: the
        /// reaction setup, the rate-law probe, the TempsMax estimate and the setup of the measured
        /// quantity.
        /// </summary>
        public bool PrepareWith(CinetiqueEntry ce)
        {
            bool initOk=true;
            EnonceExercice = ce.EnonceExercice;
            ReponseExercice = ce.ReponseExercice;
            Titre = ce.Titre;
            Dossier = ce.Dossier;
            Name = ce.Titre;
            UniteTemps = ce.UniteTemps;
            TempsMax = 10;
            IsIsoT = true;
            Capacite = 0;
            // tEncours must already be set, because the law is compiled at tEncours just below.
            TInitiale = tEncours = 298;
            GrandeurCalcul = TRAITEMENT.INTEGRALE;

            NbCourbes = 1;

            initOk = equationReaction.PrepareWith(ce);
            if (initOk)
            {
                loiVitesseCompilee = equationReaction.GetLoiVitesseCompilee(tEncours);
                if (vitesse(0.1) + vitesse(0.1234) == 0)
                {
                    initOk = false;
                    equationReaction.ErreurLoiVitesse = ERREUR_LOI_VITESSE.syntaxe;
                }
            }

            if (initOk)
            {
                // A zero initial rate means nothing would evolve and the time scale below would
                // divide by zero, so initialisation fails.
                double v = vitesse(0);
                if (v == 0) initOk = false;
                if (initOk)
                {
                    // Characteristic time is the initial quantity of the first species divided by
                    // the initial rate; for example, 0.1 at a rate of 0.01 gives te = 10 and
                    // TempsMax = 50.
                    double te = equationReaction.EspecesReaction[0].QuantiteInitiale / v;
                    TempsMax = 5 * te;
                }
            }


            if (initOk)
            {
                // détermination du type d'exercice : dosage et grandeurs traitées
                
                grandeurPhysique.Grandeur = ce.GrandeurPhysique;
                if (grandeurPhysique.Grandeur == GRANDEUR.CONCENTRATION ) equationReaction.TraiteGrandeursMolairesPourConcentration(ce.IndiceEspece);
                // With several concentrations, one curve is drawn for each species counted by
                // equationReaction for the requested phase.
                if (grandeurPhysique.Grandeur == GRANDEUR.CONCENTRATIONS) NbCourbes = equationReaction.TraiteGrandeursMolairesPourConcentrations(ce.Phase);

                if (grandeurPhysique.Grandeur == GRANDEUR.PRESSION || grandeurPhysique.Grandeur == GRANDEUR.VOLUME_GAZ)
                {
                    // Pressure and gas volume count only the gaseous species: gases weigh 1 and
                    // every other state 0.
                    foreach(EspeceReaction er in equationReaction.EspecesReaction)
                        er.GrandeurMolaire = er.Etat == JalteNex.ETAT.GAZ ? 1:0;
                }


                grandeurPhysique.IndiceEspece = ce.IndiceEspece;
                
                // Only a non-isothermal quantity reads the heat capacity and DeltaRH0 from the
                // entry; otherwise Capacite stays 0.
                IsIsoT = grandeurPhysique.IsIsotherme;
                if(!IsIsoT)
                {
                    Capacite = ce.Capacite;
                    equationReaction.DeltaRH0 = ce.DeltaRH0;
                }
                // A dosage failure records a data error, but the axes are still filled in before
                // GoodInitialisation is set false.
                initOk=grandeurPhysique.TraiteInfoDosage(ce, equationReaction.EspecesReaction[ce.IndiceEspece].Name);
                if (!initOk) equationReaction.ErreurEquationReaction = ERREUR_EQUATION_REACTION.erreurDonnees;
                // The x axis is time unless the quantity is not a function of time, in which case
                // it is a concentration.
                grandeurX = new Tuple<GRANDEUR, string>( grandeurPhysique.IsFdeT ? GRANDEUR.TEMPS : GRANDEUR.CONCENTRATION ,"");
                grandeurY = new Tuple<GRANDEUR, string >(grandeurPhysique.Grandeur, equationReaction.EspecesReaction[ce.IndiceEspece].Name);
            }

            GoodInitialisation = initOk;
            if (initOk) cinetique();
            return initOk;
        }
        
        /// <summary>
        /// T is converted with C2K, so it is read as Celsius. Recompilation and the probe happen
        /// only when the kelvin value actually changes.
        /// </summary>
        public bool SetTemperature(double T,UNITE_TEMPERATURE unite)
        {
            if (GoodInitialisation)
            {
                double newT = UniteTemperatureUtil.C2K(T);
                if (newT != TInitiale)
                {
                    TInitiale = newT;
                    loiVitesseCompilee = equationReaction.GetLoiVitesseCompilee(newT);
                    // Same zero-sum syntax probe as elsewhere, at slightly different ksi values.
                    if (vitesse(0.0876) + vitesse(0.1234) == 0)
                    {
                        GoodInitialisation = false;
                        equationReaction.ErreurLoiVitesse = ERREUR_LOI_VITESSE.syntaxe;
                    }
                    if (GoodInitialisation) cinetique();
                }
            }
            return GoodInitialisation;
        }

        /// <summary>
        /// The new duration is only stored once initialised; each call reruns the integration.
        /// </summary>
        public bool SetTempsMax( double tmax)
        {
            if (GoodInitialisation)
            {
                TempsMax = tmax;
                cinetique();
            }
            return GoodInitialisation;
        }

        #region calcul de la ksimax 
        /// <summary>
        /// For reagents (negative stoichiometric number), -n0/ν is the ksi that exhausts them, and
        /// the smallest of these is kept. For products, the largest -n0/ν, the reverse limit, is
        /// kept. Example: A with n0 = 1, ν = -1 gives 1; B with n0 = 0.5, ν = -2 gives 0.25; the
        /// result is 0.25.
        /// </summary>
        public double KsiMax
        {
            get
            {
                // These sentinels survive when no non-solvent reagent or product exists, so 1e10
                // is returned in that case for irreversible reactions.
                double ksiMaxCalcul = 1e10;
                double ksiMax = -1e10;

                foreach (EspeceReaction er in equationReaction.EspecesReaction)
                {
                    double ksicalcul = -er.QuantiteInitiale / er.NombreStoechiometrique;
                    if (!er.IsSolvant && er.NombreStoechiometrique < 0 && ksicalcul < ksiMaxCalcul) ksiMaxCalcul = ksicalcul;
                    if (!er.IsSolvant && er.NombreStoechiometrique > 0 && ksicalcul > ksiMax) ksiMax = ksicalcul;
                }

                // calculer la vitesse
                // si elle s'annule entre deltaksicalcul et deltaksi alors recalculer ksiMaxCalcul par valeurs successives
                // sinon donner ksiMaxCalcul
                if (equationReaction.FlagInversable)
                {
                    // For reversible reactions, bisects between the reverse and forward limits for
                    // the ksi where the rate vanishes. The tolerance is one thousandth of the
                    // interval width, compared against the difference of the two rates.
                    double epsilon = Math.Abs(ksiMaxCalcul - ksiMax) / 1000;
                    double x1 = ksiMax;
                    double x2 = ksiMaxCalcul;
                    double y1 = vitesse(x1);
                    double y2 = vitesse(x2);
                    // Runs only while the rates at the two ends have opposite signs; one exact
                    // zero stops it.
                    while (Math.Abs(y1 - y2) > epsilon && y1 * y2 < 0)
                    {
                        double xm = (x1 + x2) / 2;
                        double ym = vitesse(xm);
                        if (y1 * ym > 0)
                        {
                            x1 = xm;
                            y1 = ym;
                        }
                        else
                        {
                            x2 = xm;
                            y2 = ym;
                        }
                    }
                    // If the rates never bracketed a zero, the loop is skipped and the midpoint of
                    // the original limits is returned.
                    if (y1 == 0) ksiMaxCalcul = x1;
                    else if (y2 == 0) ksiMaxCalcul = x2;
                    else ksiMaxCalcul = (x1 + x2) / 2;
                }


                return ksiMaxCalcul;
            }
        }
        #endregion

        #region calcul des grandeurs initiales : nombre d'espèces
        /// <summary>
        /// Quantity at ksi = 0 on the first curve, or 0 if the quantities cannot be computed.
        /// </summary>
        public double GrandeurInitiale
        {
            get
            {
                double out0 = 0;
                if (equationReaction == null) return out0;
                if (equationReaction.CalculQuantites(0))
                {
                    out0 = calculGrandeur(0, 0);
                }
                return out0;
            }
        }

        /// <summary>
        /// Quantity on the first curve at KsiMax, the final or equilibrium extent.
        /// </summary>
        public double GrandeurInfini
        {
            get
            {
                double out0 = 0;
                if (equationReaction == null) return out0;
                double ksi = KsiMax;
                if (equationReaction.CalculQuantites(ksi))
                {
                    out0 = calculGrandeur(0, ksi);
                }
                return out0;
            }
        }

        #endregion

        /// <summary>
        /// Fails without integrating if BlocCalcul is set or the sum of rate constants is not
        /// positive. Otherwise it chooses a point count and sub-step count and lets calculer
        /// integrate, retrying with finer steps.
        /// </summary>
        private bool cinetique()
        {
            if (BlocCalcul) return false;
            double tmax = TempsMax;
            grandeurPhysique.Effacer();
            // somme des coefficients cinétiques
            double sommeK = equationReaction.SommeK;
            if (sommeK <= 0) return false;
            tEncours = TInitiale;
            // paramètres de calcul
            int nbPoints = 100;
            // A Precision outside 1–10 keeps 100 points.
            switch (Precision)
            {
                case 1: nbPoints = 10; break;
                case 2: nbPoints = 25; break;
                case 3: nbPoints = 50; break;
                case 4: nbPoints = 75; break;
                case 5: nbPoints = 100; break;
                case 6: nbPoints = 250; break;
                case 7: nbPoints = 500; break;
                case 8: nbPoints = 1000; break;
                case 9: nbPoints = 2000; break;
                case 10: nbPoints = 5000; break;
            }


            // The step is halved until it is at most 1/(10·sommeK). For example, tmax = 50 and 250
            // points give 0.2; with sommeK = 2 the limit is 0.05, so after two halvings
            // ptParDeltaT = 4.
            double deltaT = tmax / nbPoints;
            // maxdeltaT  deltat<1/sommeK/10
            double deltaTMax = 1 / sommeK;
            int ptParDeltaT = 1;
            while (deltaT > deltaTMax / 10)
            {
                deltaT = deltaT / 2;
                ptParDeltaT *= 2;
            }

            int nbTentatives = 3;
            int nbTentative = 0;

            // Each failed run clears the points and makes sub-steps ten times finer; calculer is
            // evaluated before the counter test, so it runs up to four times. Once the counter
            // reaches three, the points are cleared and false is returned.
            while (calculer(tmax, nbPoints, ptParDeltaT) > 0 && nbTentative<nbTentatives)
            {
                nbTentative++;
                grandeurPhysique.Effacer();
                ptParDeltaT = ptParDeltaT * 10;
            }
            if (nbTentative == nbTentatives) {
                grandeurPhysique.Effacer();
                return false; 
            }
            return true;
        }

        /// <summary>
        /// Returns 0 on success, 1 if the starting point cannot be stored, or the 1-based index of
        /// the sub-step whose quantities failed.
        /// </summary>
        private int calculer(double tmax, int nbPt, int ptParPt)
        {
            int out0 = 0;// 0 si reussite, ou noPoint ayant échoué
            double ksi = 0;
            double ksiPrecedent = 0;

            double t = 0;
            double tPrecedent = 0;
            // Sub-step length; a point is stored every ptParPt sub-steps, giving nbPt points after
            // the one at t = 0.
            double deltaT = tmax / nbPt / ptParPt;
            // traitement de l'intervalle : restreindre par rapport à k associé à la réaction 
            int nbPoints = nbPt / 10;
            int kp = 0;
            int kt = 0;
            int kCalc = 0;

            if (!stock(t, ksi))
            {
                return 1;
            }
            for (int k = 0; k < nbPt * ptParPt; k++)
            {
                kp++;
                if (kp == nbPoints) kp = 0;
                ksi = RK4(ksiPrecedent, deltaT);
                // Adiabatic heating: ΔT = -Δksi·ΔrH°·1000/Capacite; for example, Δksi = 0.01, ΔrH°
                // = -50 and Capacite = 500 raise tEncours by 1 K. A zero capacity leaves the
                // temperature unchanged.
                if (!IsIsoT) 
                    if(Capacite!=0)tEncours -= (ksi - ksiPrecedent) * equationReaction.DeltaRH0 * 1000 / Capacite;
                bool ok = equationReaction.CalculQuantites(ksi);
                ksiPrecedent = ksi;
                if (ok)
                {
                    kt++;
                    if (kt == ptParPt)
                    {
                        kCalc++;
                        // Time advances by a whole output interval, deltaT·ptParPt.
                        t = tPrecedent + deltaT * ptParPt;
                        tPrecedent = t;
                        // The result is not checked, because CalculQuantites already succeeded for
                        // this ksi just above.
                        stock(t, ksi);
                        kt = 0;
                    }
                }
                else
                {
                    return k + 1;
                }
            }
            return out0;
        }


        /// <summary>
        /// Records one point per curve at the given ksi; the abscissa is the species quantity for
        /// rate-versus-concentration plots and the time otherwise.
        /// </summary>
        private bool stock(double t, double ksi)
        {
            bool ok = equationReaction.CalculQuantites(ksi);
            if (ok)
            {
                double x = grandeurPhysique.Grandeur == GRANDEUR.VITESSE_FDE_CONCENTRATION ? equationReaction.GetQuantite(grandeurPhysique.IndiceEspece) : t;
                for (int i = 0; i < NbCourbes; i++)
                {
                    grandeurPhysique.Ajouter(i, x, calculGrandeur(i, ksi));
                }
            }
            return ok;
        }

        /// <summary>
        /// Classical fourth-order Runge–Kutta for dksi/dt = vitesse(ksi); temperature enters only
        /// through tEncours, which stays fixed within a step.
        /// </summary>
        private double RK4(double x, double deltaT)
        {
            double k1 = deltaT * vitesse(x);
            double k2 = deltaT * vitesse(x + k1 / 2);
            double k3 = deltaT * vitesse(x + k2 / 2);
            double k4 = deltaT * vitesse(x + k3);
            return x + (k1 + 2 * k2 + 2 * k3 + k4) / 6;
        }
        // vitesse de réaction (fonction de ksi et de T)
        private double vitesse(double x)
        {
            lastVitesse = 0;
            try
            {
                // Non-isothermal runs recompile the law at the current temperature on every
                // evaluation.
                if (!IsIsoT) loiVitesseCompilee = equationReaction.GetLoiVitesseCompilee(tEncours);
                string loiVitesseCompileeW = loiVitesseCompilee;
                // x.ToString follows the current culture, so a value may come out as "0,1234"; the
                // next line turns every comma in the expression into a dot.
                loiVitesseCompileeW = loiVitesseCompileeW.Replace("ksi",x.ToString());
                loiVitesseCompileeW = loiVitesseCompileeW.Replace(",", ".");
                // Any result that is not a double, or any exception, leaves a rate of 0.
                object r=calculateur.Evaluate(loiVitesseCompileeW);
                if (r is double) lastVitesse = (double)r;
            }
            catch
            {
                lastVitesse = 0;
            }
            return lastVitesse;
        }

        /// <summary>
        /// Reads quantities already set by CalculQuantites(ksi), so callers must run that first; an
        /// unlisted quantity gives 0.
        /// </summary>
        private double calculGrandeur(int indiceCourbe, double ksi)
        {
            //reaction
            double grandeur = 0;
            switch (grandeurPhysique.Grandeur)
            {
                // Returns ksi directly, skipping the computed quantities.
                case GRANDEUR.KSI_1L:
                    return ksi;
                case GRANDEUR.VITESSE:
                case GRANDEUR.VITESSE_FDE_CONCENTRATION:
                    grandeur = lastVitesse;
                    break;
                case GRANDEUR.CONCENTRATIONS:
                    grandeur = equationReaction.GetQuantite(indiceCourbe);
                    break;
                case GRANDEUR.CONCENTRATION:
                    grandeur = equationReaction.GetQuantite(grandeurPhysique.IndiceEspece);
                    break;
                case GRANDEUR.DOSAGE:
                    // The species quantity scaled by the dosage multiplier set in
                    // TraiteInfoDosage.
                    grandeur = equationReaction.GetQuantite(grandeurPhysique.IndiceEspece) * grandeurPhysique.MultiplicateurDosage;
                    break;
                case GRANDEUR.ABSORBANCE:
                case GRANDEUR.CONDUCTIVITE:
                case GRANDEUR.POUVOIR_ROTATOIRE:
                    grandeur = equationReaction.Grandeur;
                    break;
                case GRANDEUR.PRESSION:
                    // Applies the factor R·T/100 with R = 8.314 and T the current temperature:
                    // bar for 1 L, or litres of gas under 1 bar.
                    grandeur = equationReaction.Grandeur * 8.314 * tEncours / 100;
                    break;
                // Same R·T/100 factor as for pressure.
                case GRANDEUR.VOLUME_GAZ:
                    grandeur = equationReaction.Grandeur * 8.314 * tEncours / 100;
                    break;
                case GRANDEUR.TEMPERATUREC:
                    // Current temperature, reported in Celsius.
                    grandeur = UniteTemperatureUtil.K2C(tEncours);
                    break;
            }
            return grandeur;
        }

        public override Tuple<bool,string> Simuler()
        {
            // Curves are built from whatever cinetique left in grandeurPhysique, and it was
            // cleared if the run failed.
            // A failed PrepareWith leaves nothing to integrate: no curve, and false.
            bool calculOK = GoodInitialisation && cinetique();
            if (!GoodInitialisation) grandeurPhysique.Effacer();
            Resultats.Effacer();

            // One series per curve; with several curves, curve i is labelled with species i, for
            // example "label (A)".
            for (int i = 0; i < NbCourbes;i++)
            {
                string nomCourbe = grandeurPhysique.Label;
                if (NbCourbes > 1) nomCourbe = nomCourbe + " (" + GetEspeceName(i) + ")";
                ADSerie serieTemp=new ADSerie() {Name=nomCourbe};
                serieTemp.Add(grandeurPhysique.Pts(i));
                Resultats.Series.Add(serieTemp); 
            }

            Resultats.Titre = ClassificationUtil.RichText(Name);
            // Null labels become empty strings so Resultats never holds a null.
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(grandeurX.Item1, grandeurX.Item2 == null ? "" : grandeurX.Item2);
            Resultats.GrandeurY= new Tuple<GRANDEUR,string>(grandeurY.Item1, grandeurY.Item2 == null ? "" : grandeurY.Item2);
            Resultats.UniteTempsX = UniteTemps;

            // The message part is always empty; only the flag reports success.
            return new Tuple<bool,string>(calculOK,"");
        }
    }
}
