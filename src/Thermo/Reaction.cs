/*
 * Models one chemical reaction as an ordered list of species with stoichiometric coefficients. It
 * derives ΔrH, ΔrS, ΔrG and K at 298 either from species data or from imposed values, and carries
 * them to a temperature T by an Ellingham approximation or a ΔrCp term. A per-quantity flag array
 * records which values are BASE, CALCUL, DLOG or BAD, and the setters and getters read and rewrite
 * it. A typical run is CompileEquationBilan, SetData, Recalcul(T) to refresh K0, then Calculer,
 * which bisects the extent ksi until the activity product matches K0. Flame temperature, explosion
 * pressure and chart generators reuse that shared state.
 */
using System;
using System.Collections.Specialized;
using JalteNex;
using MathUtil = JalteNex.MathUtil;
using ColorUtil = JalteNex.ColorUtil;
using RichTextUtil = JalteNex.RichTextUtil;
using Simulation;

namespace Thermo
{
    /// <summary>
    /// Deriving from List keeps the species ordered and indexable. That order is what
    /// GetN0/GetX/GetPi indices, the per-species chart series and the N1, P1… variables of the
    /// function curves all refer to, so inserting or removing a species shifts every one of them.
    /// </summary>
    public class Reaction : System.Collections.Generic.List<EspeceReaction>
    {
        /// <summary>
        /// Working temperature for mole fractions, phase states and the equilibrium. Recalcul,
        /// SetDeltaRG0_T_impose and SetK0_T_impose overwrite it, and ResetData puts it back to 298.
        /// </summary>
        public double T0 { get; set; } //en K
        public double P0 { get; set; } //en bar
        public double V0 { get; set; } //en cm3
        /// <summary>
        /// Selects the equilibrium mode in Calculer. When true, P0 is kept and Vf is derived from
        /// the gas amount. When false, P0 is recomputed from the initial gas amount and V0, and Pf
        /// becomes the sum of partial pressures. The pressure and volume sweeps force this flag and
        /// restore it afterwards.
        /// </summary>
        public bool FlagIsoP { get; set; }
        public bool FlagIsoT { get; set; }
        public bool FlagIsoH { get; set; }
        public bool TNotVariable { get; set; }
        /// <summary>
        /// Only gates EspeceInerte in the phase totals GetNGaz, GetNLiquide, their 0 variants and
        /// GetNGazDeKsi. The activity product and Calculer use NInerteGaz and NInerteLiquide
        /// instead, whatever this flag holds.
        /// </summary>
        public bool FlagEspeceInerte { get; set; }
        public EspeceReaction EspeceInerte { get; set; }
        public string EquationBilan { get; set; }
        /// <summary>
        /// Passed as approxEllingham by Recalcul. When it is set, the _T setters also copy the
        /// value they receive into the 298 slot, since ΔH and ΔS are then taken as constant. When
        /// it is clear, the 298 slot is flagged BAD.
        /// </summary>
        public bool FlagEllingham { get; set; }
        /// <summary>
        /// Written by calculNbChangementEtat, which Recalcul runs first, and zeroed by Effacer and
        /// ResetData. A nonzero count disables the van't Hoff and Ellingham fallbacks in
        /// GetDeltaRG0_impose and GetK0_impose.
        /// </summary>
        public int NbChangementEtat { get; private set; }
        public bool PossedeChangementEtat { get { return (NbChangementEtat > 0); } }
        public double NInerteGaz { get; set; } //nb de mol pas de variable;
        public double NInerteLiquide { get; set; } //nb de mol pas de variable;
        private double DrH0_impose; //enthalpie de reaction a 25 degres
        private double DrCp0_impose; //capacite thermique de reaction a 25 degres
        private double DrS0_impose; //entropie de reaction a 25 degres
        private double DrG0_impose; //enthalpie libre de reaction a 25 degres
        /// <summary>
        /// One FLAG_IMPOSE per DATA_REACTION slot, indexed by the enum's int value. The _impose
        /// getters check the BAD state before using the stored number next to it, and DLOG values
        /// survive the BAD fallbacks of the temperature chain.
        /// </summary>
        private FLAG_IMPOSE[] FlagImpose = new FLAG_IMPOSE[ThermoUtil.kNbDataReaction];
        private double K0_impose; //constante d'equilibre a 25 degres
        private double DrH0_T_impose; //enthalpie de reaction a T
        private double DrS0_T_impose; //entropie de reaction a T
        private double DrG0_T_impose; //enthalpie libre de reaction a T
        private double K0_T_impose; //constante d'equilibre a T
        /// <summary>
        /// The equilibrium constant that Calculer, AdeKsi and GdeKsi compare against. GetK0 and
        /// GetK0_impose overwrite it as a side effect, so after changing T you must call Recalcul
        /// before Calculer, or the solve uses the previous temperature's K.
        /// </summary>
        public double K0 { get; set; }
        /// <summary>
        /// Pf, Vf, Ksif and PIf hold the outputs of the last Calculer, CalculerPourKsi or PIdeKsi
        /// call. Tf is written only by Effacer and the copy constructor.
        /// </summary>
        public double Pf { get; private set; }
        public double Vf { get; private set; }
        public double Tf { get; private set; }
        public double Ksif { get; private set; }
        public double PIf { get; private set; }
        /// <summary>
        /// Replaced by a fresh instance at the start of each GetFonctiondeT or GetFonctiondeN call,
        /// so variables from an earlier curve do not carry over.
        /// </summary>
        private CalcEngine.CalcEngine calculateur;

        public Reaction()
        {
            Effacer();
        }
        /// <summary>
        /// Species and EspeceInerte are rebuilt as new EspeceReaction objects, so the two reactions
        /// do not share species instances. A null EspeceInerte in the source becomes a default one
        /// rather than null. The flag array is copied slot by slot into a new array for the same
        /// reason.
        /// </summary>
        public Reaction(Reaction other)
        {
            foreach (var espece in other)
                Add(new EspeceReaction(espece));
            T0 = other.T0;
            P0 = other.P0;
            V0 = other.V0;
            FlagIsoP = other.FlagIsoP;
            FlagIsoT = other.FlagIsoT;
            FlagIsoH = other.FlagIsoH;
            TNotVariable = other.TNotVariable;
            FlagEspeceInerte = other.FlagEspeceInerte;
            EspeceInerte = other.EspeceInerte != null ? new EspeceReaction(other.EspeceInerte) : new EspeceReaction();
            EquationBilan = other.EquationBilan;
            NInerteGaz = other.NInerteGaz;
            NInerteLiquide = other.NInerteLiquide;
            K0 = other.K0;
            Pf = other.Pf;
            Vf = other.Vf;
            Tf = other.Tf;
            Ksif = other.Ksif;
            PIf = other.PIf;
            DrH0_impose = other.DrH0_impose;
            DrCp0_impose = other.DrCp0_impose;
            DrS0_impose = other.DrS0_impose;
            DrG0_impose = other.DrG0_impose;
            K0_impose = other.K0_impose;
            FlagImpose = new FLAG_IMPOSE[ThermoUtil.kNbDataReaction];
            for (int i = 0; i < ThermoUtil.kNbDataReaction; i++)
                FlagImpose[i] = other.FlagImpose[i];
            DrH0_T_impose = other.DrH0_T_impose;
            DrS0_T_impose = other.DrS0_T_impose;
            DrG0_T_impose = other.DrG0_T_impose;
            K0_T_impose = other.K0_T_impose;
            FlagEllingham = other.FlagEllingham;
            NbChangementEtat = other.NbChangementEtat;
        }
        public void Effacer()
        {
            Clear();
            T0 = 298; P0 = 1; V0 = 1;
            FlagIsoP = true;
            FlagIsoT = true;
            FlagIsoH = false;
            TNotVariable = false;
            FlagEspeceInerte = false;
            EspeceInerte = new EspeceReaction();
            NInerteGaz = 0;
            EquationBilan = "";
            NInerteLiquide = 0; //en mole
            K0 = 1;
            Pf = 1; Vf = 1;
            Tf = 298; Ksif = 1; PIf = 1;
            // Clear() ran first, so these sums see no species. Every ΔrX is therefore 0, and
            // GetK0(298) returns exp(0) = 1, rewriting K0 to 1 along the way.
            DrH0_T_impose = DrH0_impose = GetDeltaRH0(298);
            DrCp0_impose = GetDeltaRCp0(298);
            DrS0_T_impose = DrS0_impose = GetDeltaRS0(298);
            DrG0_T_impose = DrG0_impose = GetDeltaRG0(298);
            K0_T_impose = K0_impose = GetK0(298);
            FlagImpose = new FLAG_IMPOSE[ThermoUtil.kNbDataReaction];
            for (int i = 0; i < ThermoUtil.kNbDataReaction; i++)
                FlagImpose[i] = FLAG_IMPOSE.BASE;
            FlagEllingham = true;
            NbChangementEtat = 0;
        }
        public void ResetData()
        {
            foreach (EspeceReaction espece in this)
                espece.ResetData();
            RecalculDrH0_impose();
            RecalculDrCp0_impose();
            RecalculDrS0_impose();
            // ΔrG is taken here as ΔrH − 298·ΔrS from the two fields just refreshed, so it must
            // come after them, and K0_impose must come after G.
            RecalculDrG0_impose(false);
            RecalculK0_impose();
            // The Recalcul* calls above set the H0, S0, G0 and K0 flags to CALCUL or BAD.
            // Resetting every slot to BASE here discards those outcomes, but the numbers they
            // stored stay.
            FlagImpose = new FLAG_IMPOSE[ThermoUtil.kNbDataReaction];
            for (int i = 0; i < ThermoUtil.kNbDataReaction; i++)
                FlagImpose[i] = FLAG_IMPOSE.BASE;
            T0 = 298;
            DrH0_T_impose = DrH0_impose;
            DrS0_T_impose = DrS0_impose;
            DrG0_T_impose = DrG0_impose;
            K0_T_impose = K0_impose;
            FlagEllingham = true;
            NbChangementEtat = 0;
        }
        /// <summary>
        /// Checks every species at T without stopping early. An empty reaction returns true, and so
        /// does a reaction whose species are all gases.
        /// </summary>
        public bool IsHomogeneGaz(double T)
        {
            bool flag = true;
            foreach (EspeceReaction espece in this)
                if (espece.GetEtat(T) != ETAT.GAZ)
                    flag = false;
            return flag;
        }
        /// <summary>
        /// An out-of-range index is ignored silently here and makes the two getters below return 0,
        /// so a caller cannot tell a bad index from a zero amount.
        /// </summary>
        public void SetN0(int indice, double n0)
        {
            if (indice < 0 || indice >= Count)
                return;
            this[indice].N0 = n0;
        }
        public double GetN0(int indice)
        {
            if (indice < 0 || indice >= Count)
                return 0;
            return this[indice].N0;
        }
        public double GetN(int indice)
        {
            if (indice < 0 || indice >= Count)
                return 0;
            return this[indice].N;
        }
        /// <summary>
        /// Mole fraction of a species within its own phase at T0, using initial amounts. Example: a
        /// liquid with N0 = 2 among 4 mol of liquid gives 0.5. A solid, or a phase total of 0,
        /// gives 1, and a bad index gives 0.
        /// </summary>
        public double GetX0(int indice)
        {
            double x = 0;
            if (indice >= 0 && indice < Count)
            {
                double n = this[indice].N0;
                double ntotal;
                switch (this[indice].GetEtat(T0))
                {
                    case ETAT.LIQUIDE: ntotal = GetNLiquide0(T0); break;
                    case ETAT.GAZ: ntotal = GetNGaz0(T0); break;
                    default: ntotal = 0; break;
                }
                x = ntotal == 0 ? 1 : n / ntotal;
            }
            return x;
        }
        /// <summary>
        /// Same rule as GetX0 but with current amounts N. The phase is still judged at T0, so run
        /// Recalcul(T) first if T0 must match a new temperature.
        /// </summary>
        public double GetX(int indice)
        {
            double x = 0;
            if (indice >= 0 && indice < Count)
            {
                double n = this[indice].N;
                double ntotal;
                switch (this[indice].GetEtat(T0))
                {
                    case ETAT.LIQUIDE: ntotal = GetNLiquide(T0); break;
                    case ETAT.GAZ: ntotal = GetNGaz(T0); break;
                    default: ntotal = 0; break;
                }
                x = ntotal == 0 ? 1 : n / ntotal;
            }
            return x;
        }
        /// <summary>
        /// Partial pressure x·P0 for gaseous species only. It uses P0, not Pf, so in the
        /// constant-volume mode it reflects the initial pressure. Non-gases and bad indices give 0.
        /// </summary>
        public double GetPi(int indice)
        {
            double p = 0;
            if (indice >= 0 && indice < Count && this[indice].GetEtat(T0) == ETAT.GAZ)
                p = GetX(indice) * P0;
            return p;
        }
        //enthalpie libre standard de reaction supposee independante de la temperature//
        #region Enthalpie libre standard de reaction FIXE
        public double DeltaRU0_298 { get { return DeltaRH0_298 - DeltaRNuGaz * ThermoUtil.R * 298; } }
        /// <summary>
        /// Hess sum Σν·ΔfH° over the listed species, with products at ν &gt; 0 and reactants at ν
        /// &lt; 0. Example: A + B → 2C with ΔfH° of 0, 0 and −50000 gives −100000. DeltaRU0_298
        /// subtracts Δν_gaz·R·298 from this value.
        /// </summary>
        public double DeltaRH0_298
        {
            get
            {
                double deltaRH0 = 0;
                foreach (EspeceReaction espece in this)
                    deltaRH0 += espece.Nu * espece.DeltaFH0;
                return deltaRH0;
            }
        }
        public double DeltaRS0_298
        {
            get
            {
                double deltaRS0 = 0;
                foreach (EspeceReaction espece in this)
                    deltaRS0 += espece.Nu * espece.S0;
                return deltaRS0;
            }
        }
        public double DeltaRG0_298
        {
            get
            {
                double deltaRG0 = 0;
                foreach (EspeceReaction espece in this)
                    deltaRG0 += espece.Nu * espece.DeltaFG0;
                return deltaRG0;
            }
        }
        /// <summary>
        /// Example: ΔrG° = 0 gives K = 1, and any negative ΔrG° gives K &gt; 1.
        /// </summary>
        public double K0_298 { get { return Math.Exp(-DeltaRG0_298 / (ThermoUtil.R * 298)); } }
        /// <summary>
        /// Only species that are gaseous at 298 count. Example: 2 H2 + O2 → 2 H2O, with water
        /// liquid at 298, gives −2 − 1 = −3.
        /// </summary>
        public double DeltaRNuGaz
        {
            get
            {
                double deltaNuGaz = 0;
                foreach (EspeceReaction espece in this)
                    if (espece.GetEtat(298) == ETAT.GAZ)
                        deltaNuGaz += espece.Nu;
                return deltaNuGaz;
            }
        }
        #endregion
        #region Enthalpie libre standard de reaction en fonction de la temperature
        /// <summary>
        /// Base-data route. It starts from the 298 Hess sum and adds each species' ν-weighted
        /// correction from GetContributionDeltaRHO between 298 and T. It reads no flags and stores
        /// nothing.
        /// </summary>
        public double GetDeltaRH0(double T = 298, bool approxEllingham = true)
        {
            double ret = DeltaRH0_298;
            foreach (EspeceReaction espece in this)
                ret += espece.Nu * espece.GetContributionDeltaRHO(T, 298, approxEllingham);
            return ret;
        }
        /// <summary>
        /// Imposed-data route. If H0 is BAD, H0_T is flagged BAD and 0 is returned without touching
        /// DrH0_T_impose. Otherwise latent-heat terms for phase changes between 298 and T are
        /// added, plus ΔrCp·(T − 298) when not in the Ellingham mode. Example: ΔH = −100000, ΔCp =
        /// 20, T = 398 gives −98000 before latent heats.
        /// </summary>
        public double GetDeltaRH0_impose(double T = 298, bool approxEllingham = true)
        {
            double ret = 0;
            if (GetFlagImpose(DATA_REACTION.H0) == FLAG_IMPOSE.BAD)
                SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.BAD);
            else
            {
                ret = DrH0_impose;
                if (!approxEllingham)
                {
                    if (GetFlagImpose(DATA_REACTION.CP) == FLAG_IMPOSE.BAD)
                        SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.BAD);
                    else
                    {
                        ret = ret + DrCp0_impose * (T - 298);
                        ret = ret + getContributionChangementEtatH_impose(T, 298);
                    }
                }
                else
                    ret = ret + getContributionChangementEtatH_impose(T, 298);
                DrH0_T_impose = ret;
                SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.CALCUL);
            }
            return ret;
        }
        public double GetDeltaRU0(double T = 298, bool approxEllingham = true)
        {
            double ret = DeltaRU0_298;
            foreach (EspeceReaction espece in this)
                ret += espece.Nu * espece.GetContributionDeltaRUO(T, 298, approxEllingham);
            return ret;
        }
        /// <summary>
        /// Starts from the imposed ΔH at 298 minus Δν_gaz·R·298. The temperature terms, however,
        /// come from species data through GetContributionDeltaRUO, not from DrCp0_impose, and no
        /// flag is read or written.
        /// </summary>
        public double GetDeltaRU0_impose(double T = 298, bool approxEllingham = true)
        {
            double ret = DrH0_impose;
            ret = ret - DeltaRNuGaz * ThermoUtil.R * 298;
            foreach (EspeceReaction espece in this)
                ret += espece.Nu * espece.GetContributionDeltaRUO(T, 298, approxEllingham);
            return ret;
        }
        public double GetDeltaRS0(double T = 298, bool approxEllingham = true)
        {
            double ret = DeltaRS0_298;
            foreach (EspeceReaction espece in this)
                ret += espece.Nu * espece.GetContributionDeltaRSO(T, 298, approxEllingham);
            return ret;
        }
        /// <summary>
        /// When S0 is BAD, the value returned is whatever DrS0_T_impose held from an earlier call,
        /// not 0 as in the ΔH counterpart.
        /// </summary>
        public double GetDeltaRS0_impose(double T = 298, bool approxEllingham = true)
        {
            double ret = 0;
            if (GetFlagImpose(DATA_REACTION.S0) == FLAG_IMPOSE.BAD)
                SetFlagImpose(DATA_REACTION.S0_T, FLAG_IMPOSE.BAD);
            else
            {
                ret = DrS0_impose;
                if (!approxEllingham)
                {
                    if (GetFlagImpose(DATA_REACTION.CP) == FLAG_IMPOSE.BAD)
                        SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.BAD);
                    else
                    {
                        // ΔS(T) = ΔS(298) + ΔCp·ln(T/298). Example: ΔS = −50, ΔCp = 20, T = 596
                        // gives −50 + 20·ln 2 ≈ −36.1.
                        ret = ret + DrCp0_impose * Math.Log(T / 298);
                        ret = ret + getContributionChangementEtatS_impose(T, 298);
                    }
                }
                else
                    ret = ret + getContributionChangementEtatS_impose(T, 298);
                DrS0_T_impose = ret;
                SetFlagImpose(DATA_REACTION.S0_T, FLAG_IMPOSE.CALCUL);
            }
            return DrS0_T_impose;
        }
        public double GetDeltaRG0(double T = 298, bool approxEllingham = true)
        {
            return GetDeltaRH0(T, approxEllingham) - T * GetDeltaRS0(T, approxEllingham);
        }
        public double GetDeltaRG0_impose(double T = 298, bool approxEllingham = true)
        {
            // H and S at T are refreshed first because the branch choice below depends on the H0_T
            // and S0_T flags those calls just set.
            double deltaRH0 = GetDeltaRH0_impose(T, approxEllingham);
            double deltaRS0 = GetDeltaRS0_impose(T, approxEllingham);
            bool flagH = GetFlagImpose(DATA_REACTION.H0_T) != FLAG_IMPOSE.BAD;
            bool flagS = GetFlagImpose(DATA_REACTION.S0_T) != FLAG_IMPOSE.BAD;
            bool flagH2 = GetFlagImpose(DATA_REACTION.H0) != FLAG_IMPOSE.BAD;
            bool flagS2 = GetFlagImpose(DATA_REACTION.S0) != FLAG_IMPOSE.BAD;
            // Branches are tried in order of preference: first ΔH − TΔS from values at T, then
            // van't Hoff from K(298), then the Ellingham line from G(298). The last two need the
            // Ellingham mode and no phase change between 298 and T.
            if (flagH && flagS)
            {
                DrG0_T_impose = deltaRH0 - T * deltaRS0;
                SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.CALCUL);
            }
            else if (flagH2 && approxEllingham && !this.PossedeChangementEtat)
            {
                // −R·T·[ln K(298) − ΔH·(1/T − 1/298)/R] is the integrated van't Hoff law written as
                // a free energy.
                DrG0_T_impose = (-ThermoUtil.R * T) * (Math.Log(K0_impose) - deltaRH0 * (1 / T - 1 / 298d) / ThermoUtil.R);
                SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.CALCUL);
            }
            else if (flagS2 && approxEllingham && GetFlagImpose(DATA_REACTION.G0) != FLAG_IMPOSE.BAD && !this.PossedeChangementEtat)
            {
                // Ellingham line with a constant ΔS. Example: ΔG(298) = −30000, ΔS = −100, T = 398
                // gives −30000 + 10000 = −20000.
                DrG0_T_impose = DrG0_impose - deltaRS0 * (T - 298);
                SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.CALCUL);
            }
            else if (GetFlagImpose(DATA_REACTION.G0_T) != FLAG_IMPOSE.DLOG)
                SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.BAD);
            // When every branch fails, the stored DrG0_T_impose is returned anyway. This may be a
            // DLOG value kept by the guard above or a leftover number under a BAD flag, so callers
            // must read the G0_T flag before trusting it.
            return DrG0_T_impose;
        }
        /// <summary>
        /// Base-data K at T. It overwrites the public K0 that Calculer solves against.
        /// </summary>
        public double GetK0(double T = 298, bool approxEllingham = true)
        {
            double DrG0 = GetDeltaRG0(T, approxEllingham);
            K0 = Math.Exp(-DrG0 / (ThermoUtil.R * T));
            return K0;
        }
        public double GetK0_impose(double T = 298, bool approxEllingham = true)
        {
            double deltaRG0 = GetDeltaRG0_impose(T, approxEllingham);
            bool flagG = GetFlagImpose(DATA_REACTION.G0_T) != FLAG_IMPOSE.BAD;
            bool flagH = GetFlagImpose(DATA_REACTION.H0_T) != FLAG_IMPOSE.BAD;
            // A usable ΔG at T wins. Otherwise, K(298) is scaled by the van't Hoff factor
            // exp(−ΔH·(1/T − 1/298)/R), which is only allowed in the Ellingham mode with a valid
            // K0 and no phase change.
            if (flagG)
            {
                K0_T_impose = Math.Exp(-deltaRG0 / (ThermoUtil.R * T));
                SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.CALCUL);
            }
            else if (flagH && approxEllingham && GetFlagImpose(DATA_REACTION.K0) != FLAG_IMPOSE.BAD && !this.PossedeChangementEtat)
            {
                double deltaRH0 = GetDeltaRH0_impose(T, approxEllingham);
                // Example: ΔH = 0 leaves K equal to K(298) at any T. With ΔH < 0 and T > 298 the
                // exponent is negative, so K drops.
                K0_T_impose = K0_impose * Math.Exp(-deltaRH0 * (1 / T - 1 / 298d) / ThermoUtil.R);
                SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.CALCUL);
            }
            else if (GetFlagImpose(DATA_REACTION.K0_T) != FLAG_IMPOSE.DLOG)
                SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.BAD);
            // K0 is written even when the flag ended BAD, in which case it receives the previous
            // K0_T_impose.
            K0 = K0_T_impose;
            return K0_T_impose;
        }
        /// <summary>
        /// Σν·Cv° at T from species data, the constant-volume analogue of GetDeltaRCp0 below.
        /// </summary>
        public double GetDeltaRCv0(double T = 298)
        {
            double deltaCv0 = 0;
            foreach (EspeceReaction espece in this)
                deltaCv0 += espece.Nu * espece.GetCv0(T);
            return deltaCv0;
        }
        public double GetDeltaRCp0(double T = 298)
        {
            double deltaCp0 = 0;
            foreach (EspeceReaction espece in this)
                deltaCp0 += espece.Nu * espece.GetCp0(T);
            return deltaCp0;
        }
        #endregion
        #region Modeules d'imposition
        /// <summary>
        /// Out-of-range types read as BAD, so unknown quantities are treated as unusable rather
        /// than raising.
        /// </summary>
        public FLAG_IMPOSE GetFlagImpose(DATA_REACTION type)
        {
            if ((int)type < 0 || (int)type >= ThermoUtil.kNbDataReaction)
                return FLAG_IMPOSE.BAD;
            return FlagImpose[(int)type];
        }
        //SET des données impose
        public void SetDeltaRH0_impose(double valeur, FLAG_IMPOSE flagImpose)
        {
            // With DLOG, the new ΔH is reconciled with whichever of S or G is usable. A missing S
            // is derived as (H − G)/298; otherwise G and K are recomputed from H and S. Example: H
            // = −100000, G = −70000 gives S ≈ −100.67. The H0 flag itself is only written at the
            // end, so RecalculDrG0_impose reads the flag H0 had before this call.
            DrH0_impose = valeur;
            FLAG_IMPOSE flag = GetFlagImpose(DATA_REACTION.H0);
            FLAG_IMPOSE flagS = GetFlagImpose(DATA_REACTION.S0);
            FLAG_IMPOSE flagG = GetFlagImpose(DATA_REACTION.G0);
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                if (flagS != FLAG_IMPOSE.BAD || flagG != FLAG_IMPOSE.BAD)
                {
                    if (flagS == FLAG_IMPOSE.BAD)
                    {
                        DrS0_impose = (DrH0_impose - DrG0_impose) / 298;
                        SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.CALCUL);
                    }
                    else
                    {
                        RecalculDrG0_impose(false);
                        RecalculK0_impose();
                    }
                }
                // After a DLOG imposition, species ΔfH and ΔfG no longer add up to the reaction
                // value. Their flags go BAD so that RecalculDrH0_impose and
                // RecalculDrG0_impose(true) would report the reaction value as BAD rather than
                // silently overwrite it.
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.H0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
                }
            }
            SetFlagImpose(DATA_REACTION.H0, flagImpose);
        }
        /// <summary>
        /// Mirror of SetDeltaRH0_impose. A DLOG ΔS either fills a missing H as G + 298·S, or
        /// recomputes G and K from H and S. Example: G = −70000, S = −100 gives H = −99800. Species
        /// S0 and G0 flags go BAD.
        /// </summary>
        public void SetDeltaRS0_impose(double valeur, FLAG_IMPOSE flagImpose)
        {
            DrS0_impose = valeur;
            FLAG_IMPOSE flagH = GetFlagImpose(DATA_REACTION.H0);
            FLAG_IMPOSE flagS = GetFlagImpose(DATA_REACTION.S0);
            FLAG_IMPOSE flagG = GetFlagImpose(DATA_REACTION.G0);
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                if (flagH != FLAG_IMPOSE.BAD || flagG != FLAG_IMPOSE.BAD)
                {
                    if (flagH == FLAG_IMPOSE.BAD)
                    {
                        DrH0_impose = DrG0_impose + 298 * DrS0_impose;
                        SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.CALCUL);
                    }
                    else
                    {
                        RecalculDrG0_impose(false);
                        RecalculK0_impose();
                    }
                }
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.S0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
                }
            }
            SetFlagImpose(DATA_REACTION.S0, flagImpose);
        }
        /// <summary>
        /// The G0 flag is set before RecalculK0_impose runs, because that method refuses to compute
        /// K while G0 is BAD. With DLOG, H and S become BAD since one G cannot give back both.
        /// </summary>
        public void SetDeltaRG0_impose(double valeur, FLAG_IMPOSE flagImpose)
        {
            DrG0_impose = valeur;
            SetFlagImpose(DATA_REACTION.G0, flagImpose);
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.BAD);
                RecalculK0_impose();
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.S0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.H0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
                }
            }
        }
        /// <summary>
        /// A non-positive K has no logarithm. Nothing is stored, and K0 and G0 are marked BAD. With
        /// DLOG, G = −R·298·ln K, so K = 1 gives G = 0.
        /// </summary>
        public void SetK0_impose(double valeur, FLAG_IMPOSE flagImpose)
        {
            if (valeur <= 0)
            {
                SetFlagImpose(DATA_REACTION.K0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.BAD);
                return;
            }
            K0_impose = valeur;
            SetFlagImpose(DATA_REACTION.K0, flagImpose);
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.CALCUL);
                SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.BAD);
                DrG0_impose = -ThermoUtil.R * 298 * Math.Log(valeur);
            }
            // This loop sits outside the DLOG block, so species S0, H0 and G0 flags go BAD on
            // every accepted call, including the BASE call made by CompileEquationBilan.
            foreach (EspeceReaction espece in this)
            {
                espece.SetFlagImpose(DATA_ESPECE.S0, FLAG_IMPOSE.BAD);
                espece.SetFlagImpose(DATA_ESPECE.H0, FLAG_IMPOSE.BAD);
                espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
            }
        }
        /// <summary>
        /// Only DLOG marks species Cp BAD. Note that RecalculDrCp0_impose reads no flags, so it
        /// would still overwrite an imposed ΔCp with the species sum.
        /// </summary>
        public void SetDeltaRCp0_impose(double valeur, FLAG_IMPOSE flagImpose)
        {
            DrCp0_impose = valeur;
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.CP, FLAG_IMPOSE.BAD);
                }
            }
            SetFlagImpose(DATA_REACTION.CP, flagImpose);
        }
        /// <summary>
        /// A non-positive T is rejected, flagging H0_T, G0_T and K0_T BAD. At exactly 298 the 298
        /// slot is set as well, and execution continues into the T-slot logic.
        /// </summary>
        public void SetDeltaRH0_T_impose(double valeur, double T, FLAG_IMPOSE flagImpose)
        {
            if (T <= 0)
            {
                SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.BAD);
                return;
            }
            if (T == 298)
                SetDeltaRH0_impose(valeur, flagImpose);
            DrH0_T_impose = valeur;
            FLAG_IMPOSE flag = GetFlagImpose(DATA_REACTION.H0_T);
            FLAG_IMPOSE flagS = GetFlagImpose(DATA_REACTION.S0_T);
            FLAG_IMPOSE flagG = GetFlagImpose(DATA_REACTION.G0_T);
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                if (flagS != FLAG_IMPOSE.BAD || flagG != FLAG_IMPOSE.BAD)
                {
                    if (flagS == FLAG_IMPOSE.BAD)
                    {
                        // S(T) = (H(T) − G(T))/T. Example: H = −100000, G = −50000, T = 500 gives
                        // −100.
                        DrS0_T_impose = (DrH0_T_impose - DrG0_T_impose) / T;
                        SetFlagImpose(DATA_REACTION.S0_T, FLAG_IMPOSE.CALCUL);
                    }
                    else
                    {
                        // G(T) = H(T) − T·S(T) and K(T) = exp(−G/(R·T)). Example: H = −100000, S =
                        // −100, T = 500 gives G = −50000.
                        DrG0_T_impose = DrH0_T_impose - T * DrS0_T_impose;
                        K0_T_impose = Math.Exp(-DrG0_T_impose / (ThermoUtil.R * T));
                        SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.CALCUL);
                        SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.CALCUL);
                    }
                }
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.H0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
                }
                // The 298 G0 and K0 slots go BAD afterwards because they no longer match the value
                // imposed at T.
                if (FlagEllingham)
                    SetDeltaRH0_impose(valeur, flagImpose);
                else
                    SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0, FLAG_IMPOSE.BAD);
            }
            SetFlagImpose(DATA_REACTION.H0_T, flagImpose);
        }
        /// <summary>
        /// Same scheme as the H setter. At T = 298 it delegates to SetDeltaRS0_impose and returns,
        /// so the T slots are left untouched in that case.
        /// </summary>
        public void SetDeltaRS0_T_impose(double valeur, double T, FLAG_IMPOSE flagImpose)
        {
            if (T <= 0)
            {
                SetFlagImpose(DATA_REACTION.S0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.BAD);
                return;
            }
            if (T == 298)
            {
                SetDeltaRS0_impose(valeur, flagImpose);
                return;
            }
            DrS0_T_impose = valeur;
            FLAG_IMPOSE flagH = GetFlagImpose(DATA_REACTION.H0_T);
            FLAG_IMPOSE flagS = GetFlagImpose(DATA_REACTION.S0_T);
            FLAG_IMPOSE flagG = GetFlagImpose(DATA_REACTION.G0_T);
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                if (flagH != FLAG_IMPOSE.BAD || flagG != FLAG_IMPOSE.BAD)
                {
                    if (flagH == FLAG_IMPOSE.BAD)
                    {
                        // ΔH(T) = ΔG(T) + T·ΔS(T). The flag raised just after is H0_T.
                        DrH0_T_impose = DrG0_T_impose + T * DrS0_T_impose;
                        SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.CALCUL);
                    }
                    else
                    {
                        DrG0_T_impose = DrH0_T_impose - T * DrS0_T_impose;
                        K0_T_impose = Math.Exp(-DrG0_T_impose / (ThermoUtil.R * T));
                        SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.CALCUL);
                        SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.CALCUL);
                    }
                }
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.S0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
                }
                if (FlagEllingham)
                    SetDeltaRS0_impose(valeur, flagImpose);
                else
                    SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0, FLAG_IMPOSE.BAD);
            }
            SetFlagImpose(DATA_REACTION.S0_T, flagImpose);
        }
        /// <summary>
        /// No guard on T, so a T of 0 makes the K exponent divide by zero. With DLOG, every other
        /// reaction slot except K0_T is marked BAD. T0 is set to T whatever the flag.
        /// </summary>
        public void SetDeltaRG0_T_impose(double valeur, double T, FLAG_IMPOSE flagImpose)
        {
            DrG0_T_impose = valeur;
            SetFlagImpose(DATA_REACTION.G0_T, flagImpose);
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                K0_T_impose = Math.Exp(-valeur / (ThermoUtil.R * T));
                SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.S0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.CALCUL);
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.S0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.H0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
                }
            }
            T0 = T;
        }
        /// <summary>
        /// At 298 it delegates to SetK0_impose and sets T0. A non-positive K cannot be turned into
        /// ΔG, so every reaction slot and the species S0, H0 and G0 flags go BAD, and T0 is left
        /// unchanged.
        /// </summary>
        public void SetK0_T_impose(double valeur, double T, FLAG_IMPOSE flagImpose)
        {
            if (T == 298)
            {
                SetK0_impose(valeur, flagImpose);
                T0 = T;
                return;
            }
            if (valeur <= 0)
            {
                SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.S0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0_T, FLAG_IMPOSE.BAD);
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.S0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.H0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
                }
                return;
            }
            K0_T_impose = valeur;
            SetFlagImpose(DATA_REACTION.K0_T, flagImpose);
            if (flagImpose == FLAG_IMPOSE.DLOG)
            {
                // G(T) = −R·T·ln K. Example: K = 1 gives 0 at any T, and K > 1 gives G < 0.
                DrG0_T_impose = -ThermoUtil.R * T * Math.Log(valeur);
                SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.K0, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.H0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.S0_T, FLAG_IMPOSE.BAD);
                SetFlagImpose(DATA_REACTION.G0_T, FLAG_IMPOSE.CALCUL);
                foreach (EspeceReaction espece in this)
                {
                    espece.SetFlagImpose(DATA_ESPECE.S0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.H0, FLAG_IMPOSE.BAD);
                    espece.SetFlagImpose(DATA_ESPECE.G0, FLAG_IMPOSE.BAD);
                }
            }
            T0 = T;
        }
        /// <summary>
        /// ALL writes every slot at once. Any other value outside 0 … kNbDataReaction − 1 is
        /// ignored without error.
        /// </summary>
        public void SetFlagImpose(DATA_REACTION type, FLAG_IMPOSE flag)
        {
            if (type == DATA_REACTION.ALL)
            {
                for (int i = 0; i < ThermoUtil.kNbDataReaction; i++)
                    FlagImpose[i] = flag;
                return;
            }
            if ((int)type < 0 || (int)type >= ThermoUtil.kNbDataReaction)
                return;
            FlagImpose[(int)type] = flag;
        }
        /// <summary>
        /// Formulas in list order; the count equals Count.
        /// </summary>
        public int GetEspeceListe(out StringCollection listeEspece)
        {
            listeEspece = new StringCollection();
            foreach (EspeceReaction espece in this)
                listeEspece.Add(espece.Formule);
            return listeEspece.Count;
        }
        /// <summary>
        /// Only the first kNbDataReaction (9) DATA_REACTION values are readable. BAD or out-of-range
        /// values give (false, 0, "---"). Values are formatted with one decimal.
        /// </summary>
        public Tuple<bool, double, string> GetGrandeurStr(DATA_REACTION type)
        {
            string ret = "---";
            if ((int)type < 0 || (int)type >= ThermoUtil.kNbDataReaction)
                return new Tuple<bool, double, string>(false, 0, ret);
            if (FlagImpose[(int)type] == FLAG_IMPOSE.BAD)
                return new Tuple<bool, double, string>(false, 0, ret);
            double valeur = 0;
            switch (type)
            {
                case DATA_REACTION.H0: valeur = DrH0_impose; break;
                case DATA_REACTION.S0: valeur = DrS0_impose; break;
                case DATA_REACTION.G0: valeur = DrG0_impose; break;
                case DATA_REACTION.K0: valeur = K0_impose; break;
                case DATA_REACTION.CP: valeur = DrCp0_impose; break;
                case DATA_REACTION.H0_T: valeur = DrH0_T_impose; break;
                case DATA_REACTION.S0_T: valeur = DrS0_T_impose; break;
                case DATA_REACTION.G0_T: valeur = DrG0_T_impose; break;
                case DATA_REACTION.K0_T: valeur = K0_T_impose; break;
            }
            // ToString without a culture uses the current culture, so the decimal separator
            // follows the user's locale.
            ret = valeur.ToString("0.0");
            return new Tuple<bool, double, string>(true, valeur, ret);
        }
        #endregion
        #region calcul en général
        /// <summary>
        /// Gas amount at extent ksi computed species by species. The inert species adds its current
        /// N, not a value at ksi. The nulPourRapport parameter is not used.
        /// </summary>
        public double GetNGazDeKsi(double T, double ksi, double nulPourRapport = 1E-6)
        {
            double n = 0;
            foreach (EspeceReaction espece in this)
                if (espece.GetEtat(T) == ETAT.GAZ)
                    n += espece.GetNGaz(T, ksi);
            if (FlagEspeceInerte)
                if (EspeceInerte.GetEtat(T) == ETAT.GAZ)
                    n += EspeceInerte.N;
            return n;
        }
        /// <summary>
        /// The four totals below differ only in phase (liquid or gas) and in amount (initial N0 or
        /// current N). Each adds EspeceInerte only when FlagEspeceInerte is set and the inert is in
        /// that phase at T.
        /// </summary>
        public double GetNLiquide0(double T = 298)
        {
            double n = 0;
            foreach (EspeceReaction espece in this)
                if (espece.GetEtat(T) == ETAT.LIQUIDE)
                    n += espece.N0;
            if (FlagEspeceInerte)
                if (EspeceInerte.GetEtat(T) == ETAT.LIQUIDE)
                    n += EspeceInerte.N0;
            return n;
        }
        public double GetNLiquide(double T = 298)
        {
            double n = 0;
            foreach (EspeceReaction espece in this)
                if (espece.GetEtat(T) == ETAT.LIQUIDE)
                    n += espece.N;
            if (FlagEspeceInerte)
                if (EspeceInerte.GetEtat(T) == ETAT.LIQUIDE)
                    n += EspeceInerte.N;
            return n;
        }
        public double GetNGaz0(double T = 298)
        {
            double n = 0;
            foreach (EspeceReaction espece in this)
                if (espece.GetEtat(T) == ETAT.GAZ)
                    n += espece.N0;
            if (FlagEspeceInerte)
                if (EspeceInerte.GetEtat(T) == ETAT.GAZ)
                    n += EspeceInerte.N0;
            return n;
        }
        public double GetNGaz(double T = 298)
        {
            double n = 0;
            foreach (EspeceReaction espece in this)
                if (espece.GetEtat(T) == ETAT.GAZ)
                    n += espece.N;
            if (FlagEspeceInerte)
                if (EspeceInerte.GetEtat(T) == ETAT.GAZ)
                    n += EspeceInerte.N;
            return n;
        }
        #endregion
        #region PERMETANT LE CALCUL
        /// <summary>
        /// Largest forward extent before some reactant runs out: the minimum of −N0/ν over ν &lt;
        /// 0. Example: N0 = 2, ν = −1 and N0 = 3, ν = −2 give min(2, 1.5) = 1.5. With no reactant,
        /// the 1e100 seed survives and is turned into 0.
        /// </summary>
        public double KsiMax
        {
            get
            {
                double ksiTemp;
                double ksi = 1e100;
                foreach (EspeceReaction espece in this)
                {
                    if (espece.Nu < 0)
                    {
                        ksiTemp = -espece.N0 / espece.Nu;
                        if (ksiTemp < ksi) ksi = ksiTemp;
                    }
                }
                if (ksi > 1E99)
                    ksi = 0;
                return ksi;
            }
        }
        /// <summary>
        /// Most negative extent before some product runs out: the maximum of −N0/ν over ν &gt; 0.
        /// Example: a product with N0 = 0.5 and ν = 1 gives −0.5, and with N0 = 0 the bound is 0.
        /// With no product, the bound is 0.
        /// </summary>
        public double KsiMin
        {
            get
            {
                double ksiTemp;
                double ksi = -1e100;
                foreach (EspeceReaction espece in this)
                {
                    if (espece.Nu > 0)
                    {
                        ksiTemp = -espece.N0 / espece.Nu;
                        if (ksiTemp > ksi)
                            ksi = ksiTemp;
                    }
                }
                if (ksi < -1E99)
                    ksi = 0;
                return ksi;
            }
        }
        /// <summary>
        /// First index whose formula is exactly "H2O", or −1. The loop condition stops at the first
        /// match.
        /// </summary>
        public int IndiceEau
        {
            get
            {
                int indice = -1;
                for (int i = 0; i < this.Count && indice < 0; i++)
                    if (this[i].Formule == "H2O")
                        indice = i;
                return indice;
            }
        }
        public bool PossedeDeltaRH0 { get { return this.GetFlagImpose(DATA_REACTION.H0) != FLAG_IMPOSE.BAD; } }
        /// <summary>
        /// Phase changes are counted first because the G and K fallbacks check
        /// PossedeChangementEtat. H and S must precede G, which reads their T flags, and G must
        /// precede K. Only then is T0 moved to T, so K0 and the states used by Calculer agree.
        /// </summary>
        public bool Recalcul(double T)
        {
            this.calculNbChangementEtat(298, T);
            this.GetDeltaRH0_impose(T, this.FlagEllingham);
            this.GetDeltaRS0_impose(T, this.FlagEllingham);
            this.GetDeltaRG0_impose(T, this.FlagEllingham);
            this.GetK0_impose(T, this.FlagEllingham);
            T0 = T;
            return true;
        }
        //recalcul les grandeurs standard lorsque l'un des parametres standards d'une des especes
        //a été imposé.
        public double RecalculDrH0_impose()
        {
            // The local sum shadows the field. The field is zeroed first, so if any species' ΔfH
            // is BAD, H0 is flagged BAD and 0 is both stored and returned.
            double DrH0_impose = 0;
            this.DrH0_impose = 0;
            bool flag = false;
            foreach (EspeceReaction espece in this)
            {
                if (espece.GetFlagImpose(DATA_ESPECE.H0) == FLAG_IMPOSE.BAD)
                    flag = true;
                DrH0_impose += espece.Nu * espece.DfH0_impose;
            }
            if (flag)
                SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.BAD);
            else
            {
                SetFlagImpose(DATA_REACTION.H0, FLAG_IMPOSE.CALCUL);
                this.DrH0_impose = DrH0_impose;
            }
            return this.DrH0_impose;
        }
        /// <summary>
        /// Plain Σν·Cp_impose with no flag handling; the CP flag is left as it was.
        /// </summary>
        public double RecalculDrCp0_impose()
        {
            this.DrCp0_impose = 0;
            foreach (EspeceReaction espece in this)
                this.DrCp0_impose += espece.Nu * espece.Cp_impose;
            return this.DrCp0_impose;
        }
        /// <summary>
        /// Same rule as for ΔH. A single BAD species entropy makes the reaction S0 BAD and leaves 0
        /// stored.
        /// </summary>
        public double RecalculDrS0_impose()
        {
            double DrS0_impose = 0;
            this.DrS0_impose = 0;
            bool flag = false;
            foreach (EspeceReaction espece in this)
            {
                if (espece.GetFlagImpose(DATA_ESPECE.S0) == FLAG_IMPOSE.BAD)
                    flag = true;
                DrS0_impose += espece.Nu * espece.S0_impose;
            }
            if (flag)
                SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.BAD);
            else
            {
                SetFlagImpose(DATA_REACTION.S0, FLAG_IMPOSE.CALCUL);
                this.DrS0_impose = DrS0_impose;
            }
            return this.DrS0_impose;
        }
        /// <summary>
        /// parDfG0 selects the Hess sum of species ΔfG, or ΔH − 298·ΔS from the reaction's own
        /// imposed fields. Example of the second: ΔH = −100000, ΔS = −100 gives −70200. If either
        /// source is BAD, G0 goes BAD and 0 is stored.
        /// </summary>
        public double RecalculDrG0_impose(bool parDfG0)
        {
            this.DrG0_impose = 0;
            bool flag = false;
            double DrG0_impose = 0;
            if (parDfG0)
            {
                foreach (EspeceReaction espece in this)
                {
                    if (espece.GetFlagImpose(DATA_ESPECE.G0) == FLAG_IMPOSE.BAD)
                        flag = true;
                    DrG0_impose += espece.Nu * espece.DfG0_impose;
                }
            }
            else
            {
                if (this.GetFlagImpose(DATA_REACTION.H0) == FLAG_IMPOSE.BAD ||
                    this.GetFlagImpose(DATA_REACTION.S0) == FLAG_IMPOSE.BAD)
                    flag = true;
                DrG0_impose = DrH0_impose - 298 * DrS0_impose;
            }
            if (flag)
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.BAD);
            else
            {
                SetFlagImpose(DATA_REACTION.G0, FLAG_IMPOSE.CALCUL);
                this.DrG0_impose = DrG0_impose;
            }
            return this.DrG0_impose;
        }
        /// <summary>
        /// K0_impose is reset to 1 first, so a BAD G leaves K at 1 rather than at an older value.
        /// </summary>
        public double RecalculK0_impose()
        {
            this.K0_impose = 1;
            if (this.GetFlagImpose(DATA_REACTION.G0) == FLAG_IMPOSE.BAD)
                SetFlagImpose(DATA_REACTION.K0, FLAG_IMPOSE.BAD);
            else
            {
                SetFlagImpose(DATA_REACTION.K0, FLAG_IMPOSE.CALCUL);
                K0_impose = Math.Exp(-DrG0_impose / (ThermoUtil.R * 298));
            }
            return K0_impose;
        }
        public double PIdeKsi(double ksi)
        {
            this.PIf = GetPI(ksi, FlagIsoP, P0, V0, T0, NInerteGaz, NInerteLiquide);
            return this.PIf;
        }
        /// <summary>
        /// Affinity A = R·T0·ln(K0/Π). A is positive when Π &lt; K0, meaning the reaction can still
        /// advance. A non-positive or NaN Π maps to +1e100 and an infinite or sentinel Π to −1e100,
        /// so the logarithm is never taken of 0 or infinity.
        /// </summary>
        public double AdeKsi(double ksi)
        {
            double PI_ = this.PIdeKsi(ksi);
            if (!(PI_ > 0))
                return 1e100;
            else if (!(PI_ < 1e100))
                return -1e100;
            return ThermoUtil.R * T0 * Math.Log(K0 / PI_);
        }
        /// <summary>
        /// Phase totals at ksi are built first, starting from the inert amounts passed in, because
        /// each activity depends on the total of its phase. Π = Π a_i^ν_i then runs over the
        /// species in list order.
        /// </summary>
        public double GetPI(double ksi, bool flagIsoP, double P0, double V0, double T0, double nInerteGaz, double nInerteLiquide)
        {
            double nGaz = nInerteGaz;
            double nLiquide = nInerteLiquide;
            bool flagNulSurNeg = false;
            foreach (EspeceReaction espece in this)
            {
                nLiquide = nLiquide + espece.GetNLiquide(T0, ksi);
                nGaz = nGaz + espece.GetNGaz(T0, ksi);
            }
            double pI = 1;
            double activite;
            double puissance;
            foreach (EspeceReaction espece in this)
            {
                activite = espece.CalculActivite(flagIsoP, P0, V0, T0, nGaz, nLiquide);
                puissance = espece.Nu;
                // A zero activity with a negative exponent, such as an exhausted reactant, would
                // make Pow infinite. The flag replaces the whole product with the 1e100 sentinel,
                // which AdeKsi recognises. A zero activity with a positive exponent simply makes Π
                // 0.
                if (activite == 0 & puissance < 0)
                    flagNulSurNeg = true;
                pI *= Math.Pow(activite, puissance);
            }
            if (flagNulSurNeg)
                pI = 1e100;
            return pI;
        }
        /// <summary>
        /// N = N0 + ν·ksi. Example: N0 = 2, ν = −1, ksi = 1.5 gives 0.5. This sets N directly,
        /// without the species-side rules of CalculN.
        /// </summary>
        public void CalculBilan(double ksi)
        {
            foreach (EspeceReaction espece in this)
                espece.N = espece.N0 + espece.Nu * ksi;
        }
        //Calcul les données d'un etat pour un ksi donné
        public int CalculerPourKsi(double ksi)
        {
            // Evaluates a given extent without solving. Vf is not updated, and the return value is
            // always 1.
            int flag = 1;
            this.PIf = this.GetPI(ksi, this.FlagIsoP, this.P0, this.V0, this.T0, this.NInerteGaz, this.NInerteLiquide);
            foreach (EspeceReaction espece in this)
                espece.CalculN(ksi);
            if (this.FlagIsoP)
                this.Pf = this.P0;
            else
            {
                double tempN = this.GetNGaz(this.T0);
                this.Pf = 0;
                foreach (EspeceReaction espece in this)
                    Pf += espece.GetP(this.FlagIsoP, this.P0, this.V0, this.T0, tempN);
            }
            return flag;
        }
        public int Calculer()
        {
            int flag = 1;
            double ksiMax, ksiMin;
            double precision, a, b, c, d, e;
            double suite = 1e-7;
            //pour les isoV
            if (!this.FlagIsoP)
            {
                double nInerte = NInerteGaz;
                foreach (EspeceReaction espece in this)
                    nInerte = nInerte + espece.GetNGaz(T0, 0);
                // Constant volume: P0 is rebuilt from the gas amount at ksi = 0 plus the inert
                // gas, as n·R·T0·0.01/V0. Example: n = 1, T0 = 298, V0 = 1 gives P0 = 2.98·R.
                this.P0 = nInerte * ThermoUtil.R * this.T0 * 0.01 / V0;
            }
            Vf = V0;
            Pf = P0;
            ksiMax = KsiMax;
            ksiMin = KsiMin;
            // The tolerance is proportional to the search range. Example: ksiMin = 0 and ksiMax =
            // 1.5 give e = (1.5 + 1e-4)·1e-7 ≈ 1.5e-7. The 1e-4 keeps e above 0 when the range
            // collapses to a point.
            precision = ksiMax - ksiMin + 1e-4;
            c = ksiMin;
            d = ksiMax;
            a = GetPI(c, FlagIsoP, P0, V0, T0, NInerteGaz, NInerteLiquide) - K0;
            b = GetPI(d, FlagIsoP, P0, V0, T0, NInerteGaz, NInerteLiquide) - K0;
            e = Math.Abs(precision * suite);
            // Same sign at both bounds means no crossing of K0 inside the range. If Π already
            // exceeds K0 at ksiMin, the extent is pinned there; otherwise it is pinned at ksiMax.
            // flag = 0 then skips updating the amounts, Pf and Vf.
            if (a * b > 0)
            {
                if (a > 0)
                    this.Ksif = c;
                else
                    this.Ksif = d;
                flag = 0;
            }
            else
                while (Math.Abs(d - c) > e)
                {
                    // Bisection keeps the endpoint whose f = Π − K0 has the sign of a. If f(mid)
                    // matches the lower end, the root lies above mid; otherwise it lies below.
                    // Each pass halves |d − c| until it drops below e.
                    this.Ksif = (c + d) / 2;
                    if ((GetPI(this.Ksif, this.FlagIsoP, this.P0, this.V0, this.T0, this.NInerteGaz, this.NInerteLiquide) - K0) * a > 0)
                        c = this.Ksif;
                    else
                        d = this.Ksif;
                }
            //arrondi les Ksif si suffisamment proche de 0, ksiMax ou ksiMin
            this.Ksif = MathUtil.EnvironEgal(this.Ksif, 0, 10 * suite);
            this.Ksif = MathUtil.EnvironEgal(this.Ksif, ksiMax, 10 * suite);
            this.Ksif = MathUtil.EnvironEgal(this.Ksif, ksiMin, 10 * suite);
            if (flag > 0)
            {
                foreach (EspeceReaction espece in this)
                    espece.CalculN(this.Ksif);
                double tempN = GetNGaz(T0);
                if (this.FlagIsoP)
                {
                    this.Pf = this.P0;
                    // Constant pressure: Vf = n_gaz·R·T0·0.01/Pf from the gas amount at
                    // equilibrium, with the same unit factor as the P0 formula above.
                    this.Vf = tempN * ThermoUtil.R * this.T0 * 0.01 / Pf;
                }
                else
                {
                    this.Pf = 0;
                    foreach (EspeceReaction espece in this)
                        this.Pf += espece.GetP(this.FlagIsoP, this.P0, this.V0, this.T0, tempN);
                    this.Vf = this.V0;
                }
            }
            return flag;
        }
        public bool CompileEquationBilan(string equationBilan)
        {
            StringCollection listeFormule;
            System.Collections.Generic.List<double> listeNuFormule;
            System.Collections.Generic.List<ETAT> listeEtatFormule;
            ERREUR_EQUATION_REACTION er = EquationDeReaction.CompileEquationReaction(equationBilan, out listeFormule,
                        out listeNuFormule, out listeEtatFormule);
            if (er == ERREUR_EQUATION_REACTION.aucune)
            {
                for (int i = 0, n = listeFormule.Count; i < n; i++)
                {
                    DataThermo donnee = ThermoDB.GetDataThermoByFormule(listeFormule[i]);
                    // A formula missing from ThermoDB is skipped and moves er off aucune, so the
                    // method returns false. Species found before and after it are still added, and
                    // the imposed values below are still seeded, because the if was already
                    // entered.
                    if (donnee != null)
                    {
                        EspeceReaction esp = new EspeceReaction(donnee);
                        double nu = listeNuFormule[i];
                        esp.Nu = nu;
                        // Reactants start at their stoichiometric amounts and products at 0.
                        // Example: 2 H2 + O2 → 2 H2O gives N0 = 2, 1 and 0.
                        esp.N0 = nu < 0 ? -nu : 0;
                        this.Add(esp);
                    }
                    else
                        ++er;
                }
                // Seeds every 298 imposed slot from the base data with BASE flags. Cp comes first
                // because it has no dependencies. The final SetK0_impose also marks species S0, H0
                // and G0 flags BAD.
                this.SetDeltaRCp0_impose(this.GetDeltaRCp0(), FLAG_IMPOSE.BASE);
                this.SetDeltaRH0_impose(this.DeltaRH0_298, FLAG_IMPOSE.BASE);
                this.SetDeltaRS0_impose(this.DeltaRS0_298, FLAG_IMPOSE.BASE);
                this.SetDeltaRG0_impose(this.DeltaRG0_298, FLAG_IMPOSE.BASE);
                this.SetK0_impose(K0_298, FLAG_IMPOSE.BASE);
            }
            // On failure the stored equation becomes the error text, while the species already
            // added stay in the list.
            this.EquationBilan = er == ERREUR_EQUATION_REACTION.aucune ? equationBilan : ("Erreur dans l'équation bilan");
            return er == ERREUR_EQUATION_REACTION.aucune;
        }
        /// <summary>
        /// Adiabatic flame temperature at extent KsiMax·rendement, with capacities from
        /// GetContributionCp_impose at that extent. A first estimate ignores vaporisation; only
        /// when it reaches the 373 threshold is the balance redone with the water terms.
        /// </summary>
        public int CalculTemperatureFlamme(double deltaRH0, double Ti, out double TF, double capaciteCalorimetre = 0, double rendement = 1)
        {
            int flag = 1;
            double ksi = this.KsiMax * rendement;
            bool flagH2O = false;
            int indiceH2O = -1;
            // Finds the first H2O by formula, like IndiceEau. indiceH2O is forced back to −1 when
            // none is found, so the loops below skip no species.
            while (!flagH2O && indiceH2O < this.Count - 1)
            {
                indiceH2O++;
                if (this[indiceH2O].Formule == "H2O")
                    flagH2O = true;
            }
            if (!flagH2O)
                indiceH2O = -1;
            double capacite = capaciteCalorimetre;
            foreach (EspeceReaction s in this)
                capacite += s.GetContributionCp_impose(ksi);
            // Example: ksi = 1, ΔH = −5000, total capacity 100, Ti = 298 gives 348, which is below
            // 373, so the result is returned.
            TF = Ti - ksi * deltaRH0 / capacite;
            if (TF < 373)
                return flag;
            capacite = capaciteCalorimetre;
            double cap1 = capacite;
            // Energy balance TF·C = −ksi·ΔH + Ti·C_cal + Σ terms, divided by cap1 at the end.
            // Without H2O the result equals the first estimate, Ti − ksi·ΔH/C.
            TF = -ksi * deltaRH0 + Ti * capacite;
            if (flagH2O)
            {
                if (Ti <= 373)
                {
                    // When starting at or below 373, the water's latent heat is removed and its
                    // liquid Cp is charged up to Tvap. Its gas Cp is then credited from Tvap, so
                    // the final division by cap1, which holds the gas Cp, yields the temperature
                    // above Tvap.
                    TF = TF - this[indiceH2O].GetNDeKsi(ksi, 1e-6) * this[indiceH2O].LVap_impose;
                    TF = TF - this[indiceH2O].GetContributionCp_impose(ksi) * (this[indiceH2O].Tvap - Ti);
                    TF = TF + this[indiceH2O].GetContributionCpgaz_impose(ksi) * this[indiceH2O].Tvap;
                }
                else
                    TF = TF + this[indiceH2O].GetContributionCpgaz_impose(ksi) * Ti;
                cap1 = cap1 + this[indiceH2O].GetContributionCpgaz_impose(ksi);
            }
            for (int i = 0; i < this.Count; i++)
                if (i != indiceH2O)
                {
                    TF = TF + Ti * this[i].GetContributionCp_impose(ksi);
                    cap1 = cap1 + this[i].GetContributionCp_impose(ksi);
                }
            // A zero total capacity returns the TEMPERATURE_MAX ceiling and flag 0.
            if (cap1 == 0)
            {
                TF = ThermoUtil.TEMPERATURE_MAX;
                flag = 0;
            }
            else
                TF = TF / cap1;
            return flag;
        }
        /// <summary>
        /// Inverse of CalculTemperatureFlamme: it finds the ΔrH needed to reach TFlamme. A zero
        /// extent returns −1 before anything else, since ΔH is divided by ksi.
        /// </summary>
        public int CalculDeltaRH0PourTFlamme(out double deltaRHO, double Ti, double TFlamme, double capaciteCalorimetre = 0, double rendement = 1)
        {
            deltaRHO = 0;
            int flag = 1;
            double ksi = this.KsiMax * rendement;
            bool flagH2O = false;
            int indiceH2O = -1;
            while (!flagH2O && indiceH2O < this.Count - 1)
            {
                indiceH2O++;
                if (this[indiceH2O].Formule == "H2O")
                    flagH2O = true;
            }
            if (!flagH2O)
                indiceH2O = -1;
            if (ksi == 0)
                return -1;
            double capacite = capaciteCalorimetre;
            if (TFlamme < 373)
            {
                for (int i = 0; i < this.Count; i++)
                    capacite += this[i].GetContributionCp_impose(ksi);
                // Example: capacity 100, TFlamme = 348, T0 = 298, ksi = 1 gives ΔH = −100·50 =
                // −5000.
                deltaRHO = -capacite * (TFlamme - T0) / ksi;
            }
            else
            {
                // Above the threshold, the capacities are accumulated term by term: the
                // calorimeter with T0, and the water and the other species with Ti. The sum is
                // then divided by −ksi.
                deltaRHO = capacite * (TFlamme - T0);
                if (flagH2O)
                {
                    if (T0 <= 373)
                    {
                        deltaRHO = deltaRHO + this[indiceH2O].GetNDeKsi(ksi, 1e-6) * this[indiceH2O].LVap_impose;
                        deltaRHO = deltaRHO + this[indiceH2O].GetContributionCp_impose(ksi) * (this[indiceH2O].Tvap - Ti);
                        deltaRHO = deltaRHO + this[indiceH2O].GetContributionCpgaz_impose(ksi) * (TFlamme - this[indiceH2O].Tvap);
                    }
                    else
                        deltaRHO = deltaRHO + this[indiceH2O].GetContributionCpgaz_impose(ksi) * (TFlamme - Ti);
                }
                for (int i = 0; i < this.Count; i++)
                    if (i != indiceH2O)
                        deltaRHO = deltaRHO + this[i].GetContributionCp_impose(ksi) * (TFlamme - Ti);
                deltaRHO = deltaRHO / -ksi;
            }
            return flag;
        }
        /// <summary>
        /// Constant-volume counterpart of CalculTemperatureFlamme. It uses ΔrU and Cv contributions
        /// instead of ΔrH and Cp.
        /// </summary>
        public int CalculTemperatureFlammeIsoV(double deltaRUO, double Ti, out double TFlamme, double capaciteCalorimetre = 0, double rendement = 1)
        {
            int flag = 1;
            double ksi = this.KsiMax * rendement;
            bool flagH2O = false;
            int indiceH2O = -1;
            while (!flagH2O && indiceH2O < this.Count - 1)
            {
                indiceH2O++;
                if (this[indiceH2O].Formule == "H2O")
                    flagH2O = true;
            }
            if (!flagH2O)
                indiceH2O = -1;
            double capacite = capaciteCalorimetre;
            for (int i = 0; i < this.Count; i++)
                capacite += this[i].GetContributionCv_impose(ksi);

            TFlamme = Ti - ksi * deltaRUO / capacite;
            if (TFlamme < 373)
                return flag;
            capacite = capaciteCalorimetre;
            double cap1 = capacite;
            TFlamme = -ksi * deltaRUO + Ti * capacite;
            if (flagH2O)
            {
                if (Ti <= 373)
                {
                    // The vaporisation energy at constant volume is Lvap − R·Tvap per mole, the
                    // enthalpy minus the p·V work of one mole of ideal gas at Tvap.
                    TFlamme = TFlamme - this[indiceH2O].GetNDeKsi(ksi, 1e-6) * (this[indiceH2O].LVap_impose - ThermoUtil.R * this[indiceH2O].Tvap);
                    TFlamme = TFlamme - this[indiceH2O].GetContributionCv_impose(ksi) * (this[indiceH2O].Tvap - Ti);
                    TFlamme = TFlamme + this[indiceH2O].GetContributionCvgaz_impose(ksi) * this[indiceH2O].Tvap;
                }
                else
                    TFlamme = TFlamme + this[indiceH2O].GetContributionCvgaz_impose(ksi) * Ti;
                cap1 = cap1 + this[indiceH2O].GetContributionCvgaz_impose(ksi);
            }
            for (int i = 0; i < this.Count; i++)
                if (i != indiceH2O)
                {
                    TFlamme = TFlamme + Ti * this[i].GetContributionCv_impose(ksi);
                    cap1 = cap1 + this[i].GetContributionCv_impose(ksi);
                }
            if (cap1 == 0)
            {
                TFlamme = ThermoUtil.TEMPERATURE_MAX;
                flag = 0;
            }
            else
                TFlamme = TFlamme / cap1;
            return flag;
        }
        public int CalculPressionExplosion(double deltaRUO, double Ti, out double TFlamme, out double pFinale, double capaciteCalorimetre = 0, double rendement = 1)
        {
            TFlamme = 0;
            pFinale = 0;
            // Returns 0 only when both P0 and V0 are non-positive; one positive value is enough to
            // proceed.
            if (P0 <= 0 & V0 <= 0)
                return 0;
            int flag = this.CalculTemperatureFlammeIsoV(deltaRUO, Ti, out TFlamme, capaciteCalorimetre, rendement);
            if (flag > 0)
            {
                double ninit = this.GetNGaz0(Ti);
                double nfinal = this.GetNGazDeKsi(TFlamme, this.KsiMax * rendement);
                // The initial pressure is rebuilt from the gas amount when a volume is given;
                // otherwise P0 is used as it stands.
                double p0 = V0 > 0 ? ninit * ThermoUtil.R * Ti / (V0 * 100) : P0;
                // Ideal gas at constant volume: p_f = p_0·(n_f·T_f)/(n_i·T_i). Example: n_i = 3,
                // n_f = 2, Ti = 298, TFlamme = 2980 gives p_f ≈ 6.67·p_0. A zero initial gas
                // amount divides by zero.
                pFinale = p0 * nfinal * TFlamme / (ninit * Ti);
            }
            return flag;
        }
        /// <summary>
        /// Heat balance using only reactants (ν &lt; 0) and the inert species as the heated mass,
        /// all at full extent KsiMax. ΔH comes from GetDeltaRH0(TReaction) rather than from the
        /// deltaRH0 argument. Cp is taken at TInitial while the weighting uses T0.
        /// </summary>
        public int CalculTemperatureFinal(double deltaRH0, out double TF, double TInitial, double TReaction, double capaciteCalorimetre = 0, double rendement = 1)
        {
            int flag = 1;
            double ksi = this.KsiMax;
            double Capacite = 0;
            TF = -ksi * this.GetDeltaRH0(TReaction);
            foreach (EspeceReaction espece in this)
            {
                if (espece.Nu < 0)
                {
                    TF = TF + T0 * espece.N0 * espece.GetCp0(TInitial);
                    Capacite += espece.N0 * espece.GetCp0(TInitial);
                }
            }
            if (this.FlagEspeceInerte)
            {
                TF = TF + T0 * this.EspeceInerte.N0 * this.EspeceInerte.GetCp0(TInitial);
                Capacite += this.EspeceInerte.N0 * EspeceInerte.GetCp0(TInitial);
            }
            if (Capacite == 0)
            {
                TF = ThermoUtil.TEMPERATURE_MAX;
                flag = 0;
            }
            else
                TF = TF / Capacite;
            return flag;
        }
        /// <summary>
        /// Balance over the calorimeter capacity and only those reactants flagged FlagChauffe.
        /// Example: ksi = 1, ΔH = −1000, capacity 0, one heated reactant with N0·Cp = 10 at Ti =
        /// 300 gives (1000 + 3000)/10 = 400.
        /// </summary>
        public int CalculTemperatureAutoEntretient(double deltaRH0, double Ti, out double TF, double capacite = 0, double rendement = 1)
        {
            int flag = 1;
            double ksi = this.KsiMax;
            double Capacite = capacite;
            TF = -ksi * deltaRH0 + capacite * Ti;
            foreach (EspeceReaction espece in this)
            {
                if (espece.Nu < 0 && espece.FlagChauffe)
                {
                    TF = TF + Ti * espece.N0 * espece.GetCp0(Ti);
                    Capacite += espece.N0 * espece.GetCp0(Ti);
                }
            }
            if (Capacite == 0)
            {
                TF = ThermoUtil.TEMPERATURE_MAX;
                flag = 0;
            }
            else
                TF = TF / Capacite;
            return flag;
        }
        /// <summary>
        /// n0 must have at least Count entries; a shorter array throws IndexOutOfRangeException. K0
        /// is set as given, and no Recalcul is done.
        /// </summary>
        public void SetData(bool flagIsoP, double P0, double V0, double T0, double K0, double[] n0, double nInerteGaz, double nInerteLiquide)
        {
            this.FlagIsoP = flagIsoP;
            this.P0 = P0;
            this.V0 = V0;
            this.T0 = T0;
            this.K0 = K0;
            for (int i = 0; i < this.Count; i++)
                this.SetN0(i, n0[i]);
            this.NInerteGaz = nInerteGaz;
            this.NInerteLiquide = nInerteLiquide;
        }

        #endregion
        #region GENERATEURS DE COURBES
        /// <summary>
        /// Dispatches on the (X, Y) pair. Pairs without a generator, and the species-based
        /// generators when the name is not found (they return null), leave the list empty.
        /// Multi-series generators give one series per species.
        /// </summary>
        public System.Collections.Generic.List<ADSerie> GetYdeX(GRANDEUR surX, GRANDEUR surY, string especeName,
            double min, double max, double delta, TRAITEMENT traitementX, TRAITEMENT traitementY)
        {
            System.Collections.Generic.List<ADSerie> liste = new System.Collections.Generic.List<ADSerie>();
            ADSerie serie = null;
            System.Collections.Generic.List<ADSerie> listeSerie = null;
            switch (surX)
            {
                case GRANDEUR.KSI:
                    switch (surY)
                    {
                        case GRANDEUR.G: serie = this.getGdeKsi(min, max, delta); break;
                        case GRANDEUR.AFFINITE: serie = this.getAffinitedeKsi(min, max, delta); break;
                        case GRANDEUR.DELTARG: serie = this.getDeltaRGdeKsi(min, max, delta); break;
                    }
                    break;
                case GRANDEUR.TEMPERATUREK:
                    switch (surY)
                    {
                        case GRANDEUR.KSI: serie = this.getKsideT(min, max, delta, traitementX); break;
                        case GRANDEUR.K: serie = this.getKdeT(min, max, delta, traitementX, traitementY); break;
                        case GRANDEUR.N: listeSerie = this.getNdeT(min, max, delta, traitementX); break;
                    }
                    break;
                case GRANDEUR.PRESSION:
                    switch (surY)
                    {
                        case GRANDEUR.KSI: serie = this.getKsideP(min, max, delta); break;
                        case GRANDEUR.N: listeSerie = this.getNdeP(min, max, delta); break;
                    }
                    break;
                case GRANDEUR.V:
                    switch (surY)
                    {
                        case GRANDEUR.KSI: serie = this.getKsideV(min, max, delta); break;
                        case GRANDEUR.PRESSION: serie = this.getPdeV(min, max, delta); break;
                        case GRANDEUR.N: listeSerie = this.getNdeV(min, max, delta); break;
                    }
                    break;
                case GRANDEUR.N:
                    switch (surY)
                    {
                        case GRANDEUR.KSI: serie = this.getKsideN(especeName, min, max, delta); break;
                        case GRANDEUR.PRESSION: serie = this.getPdeN(especeName, min, max, delta); break;
                        case GRANDEUR.N: listeSerie = this.getNdeN(especeName, min, max, delta); break;
                    }
                    break;
            }
            if (serie != null)
                liste.Add(serie);
            if (listeSerie != null)
                foreach (ADSerie serie2 in listeSerie)
                    liste.Add(serie2);
            return liste;
        }
        /// <summary>
        /// G(ksi) = −ksi·R·T·ln(K0/Π) + R·T·[Σ N0·ln a(ksi) − Σ N0·ln a(0)]. The two
        /// sommedesni0lnai calls run CalculN, so species N are left at this ksi afterwards.
        /// </summary>
        public double GdeKsi(double ksi)
        {
            double Go = sommedesni0lnai(0, this.FlagIsoP, this.P0, this.V0, this.T0, NInerteGaz, NInerteLiquide);
            double Gf = sommedesni0lnai(ksi, this.FlagIsoP, this.P0, this.V0, this.T0, NInerteGaz, NInerteLiquide);
            return -ksi * ThermoUtil.R * this.T0 * Math.Log(this.K0 / GetPI(ksi, this.FlagIsoP, this.P0, this.V0, this.T0, NInerteGaz, NInerteLiquide))
                + ThermoUtil.R * this.T0 * (Gf - Go);
        }
        private ADSerie getGdeKsi(double min, double max, double delta)
        {
            var serie = new ADSerie() { Name = "G" };
            double G;
            // delta must be positive or the loop never ends. Repeated floating additions can also
            // stop just short of max. The same holds for every sweep below.
            for (double ksi = min; ksi <= max; ksi += delta)
            {
                G = GdeKsi(ksi);
                if (G < 1e10)
                    serie.Add(ksi, G);
            }
            return serie;
        }
        private ADSerie getAffinitedeKsi(double min, double max, double delta)
        {
            var serie = new ADSerie() { Name = "A" };
            double A;
            for (double ksi = min; ksi <= max; ksi += delta)
            {
                A = AdeKsi(ksi);
                // Only values below 1e10 are kept, which drops the +1e100 case from a non-positive
                // product. A is divided by 1000 before plotting.
                if (A < 1e10)
                    serie.Add(ksi, A / 1000);
            }
            return serie;
        }
        private ADSerie getDeltaRGdeKsi(double min, double max, double delta)
        {
            var serie = new ADSerie() { Name = "DrG" };
            double A;
            // The sweep starts one step after min, and ΔrG is plotted as −A/1000.
            for (double ksi = min + delta; ksi <= max; ksi += delta)
            {
                A = AdeKsi(ksi);
                if (A < 1e10)
                    serie.Add(ksi, -A / 1000);
            }
            return serie;
        }
        private ADSerie getKsideT(double min, double max, double delta, TRAITEMENT traitementX)
        {
            var serie = new ADSerie() { Name = "ksi" };
            double x;
            for (double t = min; t <= max; t += delta)
            {
                // Recalcul moves K0 and T0 to t before solving. With INVERSE, t = 0 is skipped
                // instead of plotting 1/0.
                Recalcul(t);
                Calculer();
                x = traitementX == TRAITEMENT.INVERSE ? (t == 0 ? 0 : 1 / t) : t;
                if (t == 0 && traitementX == TRAITEMENT.INVERSE) continue;
                serie.Add(x, Ksif);
            }
            return serie;
        }
        /// <summary>
        /// Only Recalcul is run here; no equilibrium solve is needed because K0 is all that is
        /// plotted.
        /// </summary>
        private ADSerie getKdeT(double min, double max, double delta, TRAITEMENT traitementX, TRAITEMENT traitementY)
        {
            var serie = new ADSerie() { Name = traitementY == TRAITEMENT.LN ? "ln(K°)" : "K°" };
            double x, y;
            for (double t = min; t <= max; t += delta)
            {
                Recalcul(t);
                x = traitementX == TRAITEMENT.INVERSE ? 1 / t : t;
                y = traitementY == TRAITEMENT.LN ? Math.Log(K0) : K0;
                serie.Add(x, y);
            }
            return serie;
        }
        /// <summary>
        /// One series per species, filled in list order, so the series index matches the species
        /// index.
        /// </summary>
        private System.Collections.Generic.List<ADSerie> getNdeT(double min, double max, double delta, TRAITEMENT traitementX)
        {
            var listeSerie = new System.Collections.Generic.List<ADSerie>();
            foreach (EspeceReaction espece in this)
                listeSerie.Add(new ADSerie() { Name = espece.Formule });
            double x;
            for (double t = min; t <= max; t += delta)
            {
                Recalcul(t);
                Calculer();
                x = traitementX == TRAITEMENT.INVERSE ? (t == 0 ? 0 : 1 / t) : t;
                if (t == 0 && traitementX == TRAITEMENT.INVERSE) continue;
                int i = 0;
                foreach (EspeceReaction espece in this)
                    listeSerie[i++].Add(x, espece.N);
            }
            return listeSerie;
        }
        /// <summary>
        /// Forces constant pressure for the sweep and restores the flag afterwards, but P0 keeps
        /// the last swept pressure.
        /// </summary>
        private ADSerie getKsideP(double min, double max, double delta)
        {
            bool flagP = FlagIsoP;
            FlagIsoP = true;
            var serie = new ADSerie() { Name = "ksi" };
            for (double p = min; p <= max; p += delta)
            {
                this.P0 = p;
                Calculer();
                serie.Add(p, Ksif);
            }
            FlagIsoP = flagP;
            return serie;
        }
        private System.Collections.Generic.List<ADSerie> getNdeP(double min, double max, double delta)
        {
            var listeSerie = new System.Collections.Generic.List<ADSerie>();
            foreach (EspeceReaction espece in this)
                listeSerie.Add(new ADSerie() { Name = espece.Formule });
            bool flagP = FlagIsoP;
            FlagIsoP = true;
            for (double p = min; p <= max; p += delta)
            {
                this.P0 = p;
                Calculer();
                int i = 0;
                foreach (EspeceReaction espece in this)
                    listeSerie[i++].Add(p, espece.N);
            }
            FlagIsoP = flagP;
            return listeSerie;
        }
        /// <summary>
        /// Forces constant volume, so each Calculer rebuilds P0 from V0. Afterwards V0 keeps the
        /// last swept volume.
        /// </summary>
        private ADSerie getKsideV(double min, double max, double delta)
        {
            bool flagP = FlagIsoP;
            FlagIsoP = false;
            var serie = new ADSerie() { Name = "ksi" };
            for (double v = min; v <= max; v += delta)
            {
                this.V0 = v;
                Calculer();
                serie.Add(v, Ksif);
            }
            FlagIsoP = flagP;
            return serie;
        }
        /// <summary>
        /// Same sweep as getKsideV but plots Pf; the series is left unnamed.
        /// </summary>
        private ADSerie getPdeV(double min, double max, double delta)
        {
            bool flagP = FlagIsoP;
            FlagIsoP = false;
            var serie = new ADSerie();
            for (double v = min; v <= max; v += delta)
            {
                this.V0 = v;
                Calculer();
                serie.Add(v, Pf);
            }
            FlagIsoP = flagP;
            return serie;
        }
        private System.Collections.Generic.List<ADSerie> getNdeV(double min, double max, double delta)
        {
            var listeSerie = new System.Collections.Generic.List<ADSerie>();
            foreach (EspeceReaction espece in this)
                listeSerie.Add(new ADSerie() { Name = espece.Formule });
            bool flagP = FlagIsoP;
            FlagIsoP = false;
            for (double v = min; v <= max; v += delta)
            {
                this.V0 = v;
                Calculer();
                int i = 0;
                foreach (EspeceReaction espece in this)
                    listeSerie[i++].Add(v, espece.N);
            }
            FlagIsoP = flagP;
            return listeSerie;
        }
        /// <summary>
        /// The last species with a matching formula is used, since the search does not stop at the
        /// first match. Its N0 keeps the last swept amount afterwards.
        /// </summary>
        private ADSerie getKsideN(string especeName, double min, double max, double delta)
        {
            int indice = -1;
            for (int i = 0; i < this.Count; i++)
                if (this[i].Formule == especeName)
                    indice = i;
            if (indice < 0)
                return null;
            var serie = new ADSerie() { Name = "ksi" };
            for (double n = min; n <= max; n += delta)
            {
                this[indice].N0 = n;
                Calculer();
                serie.Add(n, Ksif);
            }
            return serie;
        }
        private ADSerie getPdeN(string especeName, double min, double max, double delta)
        {
            int indice = -1;
            for (int i = 0; i < this.Count; i++)
                if (this[i].Formule == especeName)
                    indice = i;
            if (indice < 0)
                return null;
            var serie = new ADSerie() { Name = "P" };
            for (double n = min; n <= max; n += delta)
            {
                this[indice].N0 = n;
                Calculer();
                serie.Add(n, Pf);
            }
            return serie;
        }
        private System.Collections.Generic.List<ADSerie> getNdeN(string especeName, double min, double max, double delta)
        {
            int indice = -1;
            for (int i = 0; i < this.Count; i++)
                if (this[i].Formule == especeName)
                    indice = i;
            if (indice < 0)
                return null;
            var listeSerie = new System.Collections.Generic.List<ADSerie>();
            foreach (EspeceReaction espece in this)
                listeSerie.Add(new ADSerie() { Name = espece.Formule });
            for (double n = min; n <= max; n += delta)
            {
                this[indice].N0 = n;
                Calculer();
                int i = 0;
                foreach (EspeceReaction espece in this)
                    listeSerie[i++].Add(n, espece.N);
            }
            return listeSerie;
        }
        public ADSerie GetFonctiondeT(double min, double max, double delta, TRAITEMENT traitementX, string fonction)
        {
            var serie = new ADSerie();
            // Commas become dots so that decimals typed with a comma parse in the expression.
            fonction = fonction.Replace(",", ".");
            calculateur = new CalcEngine.CalcEngine();
            calculateur.Variables["R"] = ThermoUtil.R;
            calculateur.Variables["P"] = P0;
            calculateur.Variables["V"] = V0;
            for (double t = min; t <= max; t += delta)
            {
                this.Recalcul(t);
                this.Calculer();
                // Total gas amount: the inert gas plus gaseous species at equilibrium. Each
                // species' GetP call uses it as the denominator of its fraction.
                double nInerte = this.NInerteGaz;
                foreach (EspeceReaction espece in this)
                    if (espece.GetEtat(t) == ETAT.GAZ)
                        nInerte += espece.N;
                calculateur.Variables["T"] = t;
                calculateur.Variables["K"] = this.K0;
                calculateur.Variables["Ksi"] = this.Ksif;
                calculateur.Variables["ksi"] = this.Ksif;
                for (int i = 0; i < this.Count; i++)
                {
                    // Variables are 1-based in list order, and both cases are set. Partial
                    // pressures exist only for species that are gaseous at t, so a name such as P2
                    // may be undefined, or left over from an earlier step.
                    calculateur.Variables["N" + (i + 1).ToString()] = this[i].N;
                    calculateur.Variables["n" + (i + 1).ToString()] = this[i].N;
                    if (this[i].GetEtat(t) == ETAT.GAZ)
                    {
                        double tempP = this[i].GetP(this.FlagIsoP, this.P0, this.V0, this.T0, nInerte);
                        calculateur.Variables["P" + (i + 1).ToString()] = tempP;
                        calculateur.Variables["p" + (i + 1).ToString()] = tempP;
                    }
                }
                // Evaluation errors skip the point silently, as do results that are not doubles.
                try
                {
                    object resultat = calculateur.Evaluate(fonction);
                    double x = traitementX == TRAITEMENT.INVERSE ? 1 / t : t;
                    if (resultat is double)
                        serie.Add(x, (double)resultat);
                }
                catch { }
            }
            return serie;
        }
        public ADSerie GetFonctiondeN(string especeXName, double min, double max, double delta, string fonction)
        {
            #region Trouve la quantité de l'espece
            // An empty expression, or a species not in the list, returns null rather than an empty
            // series.
            if (string.IsNullOrEmpty(fonction)) return null;
            int indice = -1;
            for (int i = 0; i < this.Count; i++)
                if (this[i].Formule == especeXName)
                    indice = i;
            if (indice < 0)
                return null;
            #endregion
            var serie = new ADSerie();
            fonction = fonction.Replace(",", ".");
            calculateur = new CalcEngine.CalcEngine();
            calculateur.Variables["R"] = ThermoUtil.R;
            calculateur.Variables["T"] = T0;
            // K is computed once at T0 because only the amount of one species varies in this
            // sweep.
            this.Recalcul(this.T0);
            calculateur.Variables["K"] = this.K0;
            for (double n = min; n <= max; n += delta)
            {
                this[indice].N0 = n;
                this.Calculer();
                calculateur.Variables["P"] = this.Pf;
                calculateur.Variables["V"] = this.Vf;
                double nInerte = this.NInerteGaz;
                foreach (EspeceReaction espece in this)
                    if (espece.GetEtat(this.T0) == ETAT.GAZ)
                        nInerte += espece.N;
                calculateur.Variables["Ksi"] = this.Ksif;
                calculateur.Variables["ksi"] = this.Ksif;
                for (int i = 0; i < this.Count; i++)
                {
                    calculateur.Variables["N" + (i + 1).ToString()] = this[i].N;
                    calculateur.Variables["n" + (i + 1).ToString()] = this[i].N;
                    if (this[i].GetEtat(this.T0) == ETAT.GAZ)
                    {
                        double tempP = this[i].GetP(this.FlagIsoP, this.P0, this.V0, this.T0, nInerte);
                        calculateur.Variables["P" + (i + 1).ToString()] = tempP;
                        calculateur.Variables["p" + (i + 1).ToString()] = tempP;
                    }
                }
                try
                {
                    object resultat = calculateur.Evaluate(fonction);
                    // Results with a magnitude of 1e10 or more are dropped.
                    if (resultat is double && Math.Abs((double)resultat) < 1e10)
                        serie.Add(n, (double)resultat);
                }
                catch { }
            }
            return serie;
        }
        #endregion
        #region GENERATEURS DE RESULTATS
        public void GetNdeEspece(ref ADResultats resultats)
        {
            this.Calculer();
            //trouve la valeur maxi
            double max = 0;
            // The vertical scale covers both initial and final amounts, so the tallest bar fits
            // either state.
            foreach (EspeceReaction espece in this)
            {
                if (espece.N0 > max) max = espece.N0;
                if (espece.N > max) max = espece.N;
            }
            resultats.Segments = new System.Collections.Generic.List<ADSegments>();
            resultats.Labels = new System.Collections.Generic.List<ADLabel>();
            //Dessine les Brins de l'equation bilan
            var couleur = ColorUtil.DefaultCouleurTrait(0);
            ADSegments segments = new ADSegments() { Name = this.EquationBilan, Couleur = couleur };
            ADSerie courbe = new ADSerie() { };
            string texte = "";
            int i = 0;
            foreach (EspeceReaction espece in this)
            {
                texte = espece.GetFormule(this.T0, false) + " (";
                // Labels read "absent" for a non-gas with N = 0, show an epsilon symbol below
                // 0.001 mol, and otherwise give N rounded to 3 decimals.
                if (espece.N == 0 && espece.GetEtat(this.T0) != ETAT.GAZ)
                    texte = texte + "absent)";
                else
                    if (espece.N < 0.001)
                        texte = texte + RichTextUtil.Grec("e") + ")";
                    else
                        texte = texte + Math.Round(espece.N, 3).ToString() + " mol)";
                // Species i becomes a horizontal segment from x = i to i + 1 at height N.
                segments.Add(new ADSegment(i, espece.N, i + 1, espece.N));
                // The label is centred at i + 0.5. It sits max/20 above the bar when the bar is
                // below half the maximum, and max/20 below it otherwise.
                resultats.Labels.Add(new ADLabel((2 * i + 1) / 2d, espece.N / max < .5 ? espece.N + max / 20 : espece.N - max / 20, texte, couleur));
                i++;
            }
            resultats.Segments.Add(segments);
            resultats.ImposeSurX(0, Count);
            resultats.ImposeSurY(0, 1.1 * max);
        }
        /// <summary>
        /// Same chart, scaled by the total amount including inert gas. A total of 0 returns before
        /// touching resultats. Each species adds a segment at N/max, all in the same
        /// series.
        /// </summary>
        public void GetFractionMolairedeEspece(ref ADResultats resultats)
        {
            this.Calculer();
            double max = NInerteGaz;
            foreach (EspeceReaction espece in this)
                max += espece.N;
            if (max == 0) return;
            resultats.Segments = new System.Collections.Generic.List<ADSegments>();
            resultats.Labels = new System.Collections.Generic.List<ADLabel>();
            //Dessine les Brins de l'equation bilan
            var couleur = ColorUtil.DefaultCouleurTrait(0);
            ADSegments segments = new ADSegments() { Name = this.EquationBilan, Couleur = couleur };
            ADSerie courbe = new ADSerie() { };
            string texte = "";
            int i = 0;
            foreach (EspeceReaction espece in this)
            {
                texte = espece.GetFormule(298, false) + " (";
                if (espece.N == 0 && espece.GetEtat(this.T0) != ETAT.GAZ)
                    texte = texte + "absent)";
                else
                    if (espece.N / max < 0.001)
                        texte = texte + RichTextUtil.Grec("e") + ")";
                    else
                        texte = texte + Math.Round(espece.N / max, 3).ToString() + ")";
                // Same layout as GetNdeEspece, with heights N/total on a fixed 0–1 scale and a
                // label offset of 0.05.
                segments.Add(new ADSegment(i, espece.N / max, i + 1, espece.N / max));

                resultats.Labels.Add(new ADLabel((2 * i + 1) / 2d, espece.N / max < .5 ? espece.N / max + .05 : espece.N / max - .05, texte, couleur));
                i++;
            }
            if (this.NInerteGaz != 0)
            {
                texte = "Inerte (";
                if (NInerteGaz == 0)
                    texte = texte + "absent)";
                else
                    if (NInerteGaz / max < 0.001)
                    texte = texte + RichTextUtil.Grec("e") + ")";
                else
                        texte = texte + Math.Round(NInerteGaz / max, 3).ToString() + ")";
                // The inert gas becomes one extra bar at index Count, which is why the x range
                // below grows by one.
                segments.Add(new ADSegment(i, NInerteGaz / max, i + 1, NInerteGaz / max));
                resultats.Labels.Add(new ADLabel((2 * i + 1) / 2d, NInerteGaz / max < .5 ? NInerteGaz / max + .05 : NInerteGaz / max - .05, texte, couleur));
            }
            resultats.Segments.Add(segments);
            resultats.ImposeSurX(0, Count + (this.NInerteGaz == 0 ? 0 : 1));
            resultats.ImposeSurY(0, 1);
        }
        #endregion
        #region localisé
        /// <summary>
        /// Only forward changes from the state at tmin to the state at tmax count. Solid to liquid
        /// and liquid to gas count 1 each, and solid to gas counts 2. A species that condenses when
        /// tmax &lt; tmin adds nothing.
        /// </summary>
        private int calculNbChangementEtat(double tmin, double tmax)
        {
            NbChangementEtat = 0;
            foreach (EspeceReaction espece in this)
            {
                var etat0 = espece.GetEtat(tmin);
                var etatZ = espece.GetEtat(tmax);
                switch (etat0)
                {
                    case ETAT.SOLIDE:
                        switch (etatZ)
                        {
                            case ETAT.LIQUIDE: NbChangementEtat++; break;
                            case ETAT.GAZ: NbChangementEtat += 2; break;
                        }
                        break;
                    case ETAT.LIQUIDE:
                        if (etatZ == ETAT.GAZ) NbChangementEtat++;
                        break;
                }
            }
            return NbChangementEtat;
        }
        /// <summary>
        /// Σν·L over species whose state differs between Ti and Tf. Example: 2 H2O with ν = +2,
        /// liquid at Ti and gas at Tf, adds 2·Lvap.
        /// </summary>
        private double getContributionChangementEtatH(double Tf, double Ti)
        {
            double contribution = 0;
            foreach (EspeceReaction espece in this)
            {
                var etati = espece.GetEtat(Ti);
                var etatf = espece.GetEtat(Tf);
                double valeur = 0;
                switch (etati)
                {
                    case ETAT.SOLIDE:
                        switch (etatf)
                        {
                            case ETAT.LIQUIDE: valeur = espece.Lfus; break;
                            case ETAT.GAZ: valeur = espece.Lfus + espece.Lvap; break;
                        }
                        break;
                    case ETAT.LIQUIDE:
                        if (etatf == ETAT.GAZ)
                            valeur = espece.Lvap;
                        break;
                }
                contribution += valeur * espece.Nu;
            }
            return contribution;
        }
        /// <summary>
        /// Same as the base-data version but with the imposed vaporisation enthalpy LVap_impose.
        /// The fusion term still uses Lfus.
        /// </summary>
        private double getContributionChangementEtatH_impose(double Tf, double Ti)
        {
            double contribution = 0;
            foreach (EspeceReaction espece in this)
            {
                var etati = espece.GetEtat(Ti);
                var etatf = espece.GetEtat(Tf);
                double valeur = 0;
                switch (etati)
                {
                    case ETAT.SOLIDE:
                        switch (etatf)
                        {
                            case ETAT.LIQUIDE: valeur = espece.Lfus; break;
                            case ETAT.GAZ: valeur = espece.Lfus + espece.LVap_impose; break;
                        }
                        break;
                    case ETAT.LIQUIDE:
                        if (etatf == ETAT.GAZ)
                            valeur = espece.LVap_impose;
                        break;
                }
                contribution += valeur * espece.Nu;
            }
            return contribution;
        }
        /// <summary>
        /// Internal-energy form: each vaporisation counts L − R·Tvap, the same correction as in
        /// CalculTemperatureFlammeIsoV.
        /// </summary>
        private double getContributionChangementEtatU(double Tf, double Ti)
        {
            double contribution = 0;
            foreach (EspeceReaction espece in this)
            {
                var etati = espece.GetEtat(Ti);
                var etatf = espece.GetEtat(Tf);
                double valeur = 0;
                switch (etati)
                {
                    case ETAT.SOLIDE:
                        switch (etatf)
                        {
                            case ETAT.LIQUIDE: valeur = espece.Lfus; break;
                            case ETAT.GAZ: valeur = espece.Lfus + espece.Lvap - ThermoUtil.R * espece.Tvap; break;
                        }
                        break;
                    case ETAT.LIQUIDE:
                        if (etatf == ETAT.GAZ)
                            valeur = espece.Lvap - ThermoUtil.R * espece.Tvap;
                        break;
                }
                contribution += valeur * espece.Nu;
            }
            return contribution;
        }
        private double getContributionChangementEtatU_impose(double Tf, double Ti)
        {
            double contribution = 0;
            foreach (EspeceReaction espece in this)
            {
                var etati = espece.GetEtat(Ti);
                var etatf = espece.GetEtat(Tf);
                double valeur = 0;
                switch (etati)
                {
                    case ETAT.SOLIDE:
                        switch (etatf)
                        {
                            case ETAT.LIQUIDE: valeur = espece.Lfus; break;
                            case ETAT.GAZ: valeur = espece.Lfus + espece.LVap_impose - ThermoUtil.R * espece.Tvap; break;
                        }
                        break;
                    case ETAT.LIQUIDE:
                        if (etatf == ETAT.GAZ)
                            valeur = espece.LVap_impose - ThermoUtil.R * espece.Tvap;
                        break;
                }
                contribution += valeur * espece.Nu;
            }
            return contribution;
        }
        /// <summary>
        /// Entropy of each transition is L/T_transition. Example: liquid to gas with ν = 1 adds
        /// Lvap/Tvap.
        /// </summary>
        private double getContributionChangementEtatS(double Tf, double Ti)
        {
            double contribution = 0;
            foreach (EspeceReaction espece in this)
            {
                var etati = espece.GetEtat(Ti);
                var etatf = espece.GetEtat(Tf);
                double valeur = 0;
                switch (etati)
                {
                    case ETAT.SOLIDE:
                        switch (etatf)
                        {
                            case ETAT.LIQUIDE: valeur = espece.Lfus / espece.Tfus; break;
                            case ETAT.GAZ: valeur = espece.Lfus / espece.Tfus + espece.Lvap / espece.Tvap; break;
                        }
                        break;
                    case ETAT.LIQUIDE:
                        if (etatf == ETAT.GAZ)
                            valeur = espece.Lvap / espece.Tvap;
                        break;
                }
                contribution += valeur * espece.Nu;
            }
            return contribution;
        }
        private double getContributionChangementEtatS_impose(double Tf, double Ti)
        {
            double contribution = 0;
            foreach (EspeceReaction espece in this)
            {
                var etati = espece.GetEtat(Ti);
                var etatf = espece.GetEtat(Tf);
                double valeur = 0;
                switch (etati)
                {
                    case ETAT.SOLIDE:
                        switch (etatf)
                        {
                            case ETAT.LIQUIDE: valeur = espece.Lfus / espece.Tfus; break;
                            case ETAT.GAZ: valeur = espece.Lfus / espece.Tfus + espece.LVap_impose / espece.Tvap; break;
                        }
                        break;
                    case ETAT.LIQUIDE:
                        if (etatf == ETAT.GAZ)
                            valeur = espece.LVap_impose / espece.Tvap;
                        break;
                }
                contribution += valeur * espece.Nu;
            }
            return contribution;
        }
        /// <summary>
        /// Σ N0·ln a over species with N0 &gt; 0, with activities taken at extent ksi. Note that
        /// the weights are the initial amounts. CalculN also moves each species' N to ksi as a side
        /// effect.
        /// </summary>
        private double sommedesni0lnai(double ksi, bool flagIsoP, double P0, double V0, double T0, double nInerteGaz, double nInerteLiquide)
        {
            double nInerteVrai = nInerteGaz;
            double nLiquide = nInerteLiquide;
            foreach (EspeceReaction espece in this)
            {
                espece.CalculN(ksi);
                nLiquide += espece.GetNLiquide(T0, ksi);
                nInerteVrai += espece.GetNGaz(T0, ksi);
            }
            double somme = 0;
            foreach (EspeceReaction espece in this)
                if (espece.N0 > 0)
                {
                    //Determine l'activité
                    double activite = espece.CalculActivite(flagIsoP, P0, V0, T0, nInerteVrai, nLiquide);
                    // A zero activity is skipped instead of adding ln 0 = −∞, so an exhausted
                    // species contributes nothing.
                    if (activite != 0)
                        somme += espece.N0 * Math.Log(activite);
                }
            return somme;
        }
        #endregion
    }
}
