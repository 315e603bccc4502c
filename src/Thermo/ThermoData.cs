using System;
using System.Collections.Generic;
using System.Linq;

namespace Thermo
{
    /// <summary>
    /// données thermochimiques (1972) classification OKKAM
    /// </summary>
    public class ThermoData
    {
        /// <summary>
        /// identifiant unique
        /// </summary>
        public int IDx { get; set; }
        /// <summary>
        /// nom, libéllé chimique de l'espèce
        /// </summary>        
        public string Name { get; set; }
        /// <summary>
        /// informations [élément:stchio...#élément#élément]     
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// éspèce
        /// </summary>
        public string Atomes { get; set; }
        /// <summary>
        /// Hf298
        /// </summary>
        public double Hf298 { get; set; }
        /// <summary>
        /// Enthalpie Delta H(0K) -H(298.15K)
        /// </summary>
        public double DeltaH0 { get; set; }
        /// <summary>
        /// masse molaire
        /// </summary>
        public double Masse { get; set; }
        /// <summary>
        /// etat CONDENSE SOLIDE LIQUIDE GAZ
        /// </summary>
        public string EtatStr { get; set; }
        /// <summary>
        /// Coefficient sets, one per temperature range; the Datas[...] lookups in Cp0, H0, S0, Mu0
        /// and Mu0SurRT assume this list is not empty, since bestIndice returns -1 on an empty
        /// list.
        /// </summary>
        public List<ThermoDataEntry> Datas { get; set; }
        /// <summary>
        /// constructeur
        /// </summary>
        public ThermoData()
        {
            // Leaves the record with empty strings, zero values, state "G" and an empty list, so
            // the string parsers and the loops never meet null.
            Effacer();
        }
        /// <summary>
        /// constructeur de copie
        /// </summary>
        /// <param name="other"></param>
        public ThermoData(ThermoData other)
        {
            IDx = other.IDx;
            Name = other.Name;
            Info = other.Info;
            Atomes = other.Atomes;
            Hf298 = other.Hf298;
            DeltaH0 = other.DeltaH0;
            Masse = other.Masse;
            EtatStr = other.EtatStr;
            // The new list holds the same entry objects, so editing an entry through the copy also
            // changes the original.
            Datas = other.Datas == null ? new List<ThermoDataEntry>() : new List<ThermoDataEntry>(other.Datas);
        }
        /// <summary>
        /// efface le contenu (réinitialisation)
        /// </summary>
        public void Effacer()
        {
            IDx = 0;
            Name = "";
            Info = "";
            Atomes = "";
            Hf298 = 0;
            DeltaH0 = 0;
            Masse = 0;
            EtatStr = "G";
            Datas = new List<ThermoDataEntry>();
        }

        /// <summary>
        /// indique s'il y a des valeurs pour cette température
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public bool PossedeDataFor(double T)
        {
            // Loops over every entry with no early exit; true as soon as any range contains T.
            bool ok = false;
            foreach (ThermoDataEntry ent in Datas)
            {
                if (ent.IsValideT(T)) ok = true;
            }
            return ok;
        }
        /// <summary>
        /// détermine le meilleur interval de température
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        private int bestIndice(double T)
        {
            // When ranges overlap, the last matching entry wins because the index keeps being
            // overwritten.
            int indice = -1;
            for (int i = 0; i < Datas.Count(); i++)
            {
                if (Datas[i].IsValideT(T)) indice = i;
            }
            // No range contains T, so fall back to the entry whose TMin or TMax is closest; the
            // polynomial is then evaluated outside its range. For example, with ranges 200-1000
            // and 1000-6000, T = 7000 picks the second one (distance 1000).
            if (indice < 0)
            {
                // Any gap under 1e10 K replaces this start value, so a non-empty list always
                // yields an index.
                double best = 1.0e10;
                for (int i = 0; i < Datas.Count(); i++)
                {
                    if (Math.Abs(Datas[i].TMin - T) < best)
                    {
                        best = Math.Abs(Datas[i].TMin - T); indice = i;
                    }
                    if (Math.Abs(Datas[i].TMax - T) < best)
                    {
                        best = Math.Abs(Datas[i].TMax - T); indice = i;
                    }
                }
            }
            return indice;
        }
        /// <summary>
        /// capacité calorifique thermique
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double Cp0(double T)
        {
            return Datas[bestIndice(T)].Cp0(T);
        }
        /// <summary>
        /// Enthalpie standard H0, formation
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double H0(double T)
        {
            return Datas[bestIndice(T)].H0(T);
        }
        /// <summary>
        /// Enthalpie standard S0 de l'espèce
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double S0(double T)
        {
            return Datas[bestIndice(T)].S0(T);
        }
        /// <summary>
        /// potentiel chimique standard
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double Mu0(double T)
        {
            return Datas[bestIndice(T)].Mu0(T);
        }
        /// <summary>
        /// potentiel chimique standard normé
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double Mu0SurRT(double T)
        {
            return Datas[bestIndice(T)].Mu0SurRT(T);
        }
        /// <summary>
        /// donne les températures mini et maxi cumulée des tranches de températures
        /// </summary>
        /// <param name="tmin"></param>
        /// <param name="tmax"></param>
        public void GetLimites(out double tmin, out double tmax)
        {
            // Start values of 10000 and 0; with an empty list they come back unchanged, giving
            // tmin > tmax.
            tmin = 10000;
            tmax = 0;
            foreach (ThermoDataEntry ent in Datas)
            {
                if (ent.TMin < tmin) tmin = ent.TMin;
                if (ent.TMax > tmax) tmax = ent.TMax;
            }
        }
        /// <summary>
        /// détermine la stochiométrie de l'atome dans l'espèce (identifié par son symbole)
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public double Stoechiometrie(string symbol)
        {
            double stoechio = 0;
            // Atomes has the form "symbol:count#symbol:count"; an item without ':' makes ss[1]
            // throw.
            string[] sds = Atomes.Split('#');
            foreach (string s in sds)
            {
                string[] ss = s.Split(':');
                // Symbols are compared without regard to case; if a symbol appears twice, the last
                // count is kept.
                if (ss[0].ToUpper() == symbol.ToUpper())
                {
                    // Turning '.' into ',' makes the parse work only under a culture whose decimal
                    // separator is a comma; under other cultures the value parses differently or
                    // throws.
                    stoechio = double.Parse(ss[1].Replace(".", ","));
                }
            }
            return stoechio;
        }
        /// <summary>
        /// recupère les symboles des atomes contenus dans la composition chimique de l'espèce
        /// </summary>
        /// <returns></returns>
        public System.Collections.Specialized.StringCollection GetSymbols()
        {
            System.Collections.Specialized.StringCollection SC = new System.Collections.Specialized.StringCollection();
            string[] sds = Atomes.Split('#');
            foreach (string s in sds)
            {
                string[] ss = s.Split(':');
                // Only the symbol part is kept; the counts are dropped and duplicates stay in the
                // list.
                SC.Add(ss[0]);
            }
            return SC;
        }
        /// <summary>
        /// Etat
        /// </summary>
        public JalteNex.ETAT Etat
        {
            get
            {
                var Etat = JalteNex.ETAT.INCONNU;
                switch (EtatStr)
                {
                    case "G":
                        Etat = JalteNex.ETAT.GAZ;
                        break;
                    case "L":
                        Etat = JalteNex.ETAT.LIQUIDE;
                        break;
                    // Any code other than "G" or "L", including empty or null, maps to CONDENSE,
                    // so INCONNU is never returned.
                    default:
                        Etat = JalteNex.ETAT.CONDENSE;
                        break;
                }
                return Etat;
            }
        }
        /// <summary>
        /// filtre pour stabilité
        /// </summary>
        /// <param name="atome1"></param>
        /// <param name="atome2"></param>
        /// <param name="atome3"></param>
        /// <returns></returns>
        public bool FiltreForStability(string atome1, string atome2, string atome3)
        {
            System.Collections.Specialized.StringCollection SC = GetSymbols();
            // StringCollection.Remove removes only the first match and is case-sensitive, so a
            // symbol that appears twice in Atomes still leaves one copy and fails the filter.
            SC.Remove(atome1);
            SC.Remove(atome2);
            SC.Remove(atome3);
            // True only when every symbol of the species is among the three given ones.
            return SC.Count == 0;
        }
        /// <summary>
        /// uniquement 3 atomes
        /// </summary>
        /// <param name="atome1"></param>
        /// <param name="atome2"></param>
        /// <param name="atome3"></param>
        /// <returns></returns>
        public bool RienDAutreQue(string atome1, string atome2, string atome3)
        {
            string a1 = atome1;
            string a2 = atome2;
            string a3 = atome3;
            // Callers may pass "X:n"; only the symbol before ':' is compared. A null argument
            // throws here.
            if (atome1.Contains(":")) a1 = atome1.Split(':')[0];
            if (atome2.Contains(":")) a2 = atome2.Split(':')[0];
            if (atome3.Contains(":")) a3 = atome3.Split(':')[0];
            System.Collections.Specialized.StringCollection SC = GetSymbols();
            SC.Remove(a1);
            SC.Remove(a2);
            SC.Remove(a3);
            return SC.Count == 0;
        }

    }
    /// <summary>
    /// jeu de données thermochimiques (1972) classification OKKAM
    /// </summary>
    public class ThermoDataEntry
    {
        /// <summary>
        /// identifiant unique
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// identifiant de ThermoData associé
        /// </summary>
        public int ThermoDataIdx { get; set; }
        /// <summary>
        /// temp. min
        /// </summary>
        public double TMin { get; set; }
        /// <summary>
        /// temp. max
        /// </summary>
        public double TMax { get; set; }
        /// <summary>
        /// capacité calorifique Cp*RT**2
        /// </summary>
        public double Cp1 { get; set; }
        /// <summary>
        /// capacité calorifique Cp*RT
        /// </summary>
        public double Cp2 { get; set; }
        /// <summary>
        /// capacité calorifique Cp
        /// </summary>
        public double Cp3 { get; set; }
        /// <summary>
        /// capacité calorifique Cp/T
        /// </summary>
        public double Cp4 { get; set; }
        /// <summary>
        /// capacité calorifique Cp/T**2
        /// </summary>
        public double Cp5 { get; set; }
        /// <summary>
        /// capacité calorifique Cp/T**3
        /// </summary>
        public double Cp6 { get; set; }
        /// <summary>
        /// capacité calorifique Cp/T**4
        /// </summary>
        public double Cp7 { get; set; }
        /// <summary>
        /// constante d'intégration pour Enthalpie standard
        /// </summary>
        public double B1 { get; set; }
        /// <summary>
        /// constante d'intégration pour Entropie standard
        /// </summary>
        public double B2 { get; set; }
        /// <summary>
        /// constructeur
        /// </summary>
        public ThermoDataEntry()
        {
            Idx = -1;
            ThermoDataIdx = -1;
            // The default range of 200-6000 K and all-zero coefficients give Cp0 = 0 until real
            // values are loaded.
            TMin = 200;
            TMax = 6000;
            B2 = B1 = Cp6 = Cp7 = Cp5 = Cp4 = Cp3 = Cp2 = Cp1 = 0;
        }
        /// <summary>
        /// constructeur de copie
        /// </summary>
        /// <param name="other"></param>
        public ThermoDataEntry(ThermoDataEntry other)
        {
            Idx = other.Idx;
            ThermoDataIdx = other.ThermoDataIdx;
            TMin = other.TMin;
            TMax = other.TMax;
            Cp1 = other.Cp1;
            Cp2 = other.Cp2;
            Cp3 = other.Cp3;
            Cp4 = other.Cp4;
            Cp5 = other.Cp5;
            Cp6 = other.Cp6;
            Cp7 = other.Cp7;
            B1 = other.B1;
            B2 = other.B2;
        }
        /// <summary>
        /// vrai si la temperature est dans l'interval associé à ces coefficients
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public bool IsValideT(double T)
        {
            return JalteNex.MathUtil.Entre(T, TMin, TMax);
        }
        /// <summary>
        /// capacité calorifique standard thermique d'après les coefficients empiriques Cp0/R = (a1*T**-2 + a2/T + a3 + a4*T + a5*T**2 + a6*T**3 + a7*T**4 )
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double Cp0(double T)
        {
            // Cp1..Cp7 multiply T^-2, T^-1, 1, T, T^2, T^3, T^4; the result is scaled by R.
            return ThermoUtil.R * (Cp1 * Math.Pow(T, -2) + Cp2 / T + Cp3 + Cp4 * T + Cp5 * Math.Pow(T, 2) + Cp6 * Math.Pow(T, 3) + Cp7 * Math.Pow(T, 4));
        }
        /// <summary>
        /// Enthalpie standard H0 d'après les coefficients empiriques H0 = R * T* (-a1*T**-2 + a2*Log(T)/T + a3 + a4*T/2 + a5*T**2/3 + a6*T**3/4 + a7*T**4/5 + B1/T)    
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double H0(double T)
        {
            // This is the integral of Cp0 over T, times R, with B1 as the constant; Cp2 gives ln
            // T, and Cp1 gives -1/T. T must be > 0.
            return ThermoUtil.R * (-Cp1 / T + Cp2 * Math.Log(T) + Cp3 * T + Cp4 * T * T / 2 + Cp5 * Math.Pow(T, 3) / 3 + Cp6 * Math.Pow(T, 4) / 4 + Cp7 * Math.Pow(T, 5) / 5 + B1);
        }
        /// <summary>
        /// entropie standard S0 d'après les coefficients empiriques S0 = R * (-a1*T**-2/2 - a2/T + a3*Log(T) + a4*T + a5*T**2/2 + a6*T**3/3 + a7*T**4/4 + B2)
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double S0(double T)
        {
            // This is the integral of Cp0/T times R, with B2 as the constant; T must be > 0
            // because of ln T and the negative powers.
            return ThermoUtil.R * (-Cp1 * Math.Pow(T, -2) / 2 - Cp2 * Math.Pow(T, -1) + Cp3 * Math.Log(T) + Cp4 * T + Cp5 * Math.Pow(T, 2) / 2 + Cp6 * Math.Pow(T, 3) / 3 + Cp7 * Math.Pow(T, 4) / 4 + B2);
        }
        /// <summary>
        /// potentiel chimique standard
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double Mu0(double T)
        {
            // Gibbs energy G = H - T*S, using the same entry for H and S.
            return H0(T) - T * S0(T);
        }
        /// <summary>
        /// potentiel chimique standard normé
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double Mu0SurRT(double T)
        {
            // A dimensionless form; for example, Mu0 = -8314 at T = 1000 with R = 8.314 gives -1.
            return Mu0(T) / (ThermoUtil.R * T);
        }
    }
}
