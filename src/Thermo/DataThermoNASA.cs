using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data.Common;
using DataBase;
using System.Collections.Specialized;

namespace Thermo
{
    /// <summary>
    /// Données thermochimiques format NASA homogènes à KJ 
    /// </summary>
    public class DataThermoNASA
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
        
        #region NASA intervalle 1    

        /// <summary>
        /// temp. min.
        /// </summary>
        public double TMin_1 { get; set; }
        /// <summary>
        /// temp. max.
        /// </summary>
        public double TMax_1 { get; set; }
        /// <summary>
        /// capacité calorifique (T**-2)
        /// </summary>
        public double CP1_1 { get; set; }
        /// <summary>
        /// capacité calorifique (1/T)
        /// </summary>
        public double CP2_1 { get; set; }
        /// <summary>
        /// capacité calorifique (1)
        /// </summary>
        public double CP3_1 { get; set; }
        /// <summary>
        /// capacité calorifique (T)
        /// </summary>
        public double CP4_1 { get; set; }
        /// <summary>
        /// capacité calorifique (T**2)
        /// </summary>
        public double CP5_1 { get; set; }
        /// <summary>
        /// capacité calorifique(T**3)
        /// </summary>
        public double CP6_1 { get; set; }
        /// <summary>
        /// capacité calorifique(T**4)
        /// </summary>
        public double CP7_1 { get; set; }
        /// <summary>
        /// constante d'intégration B1
        /// </summary>
        public double B1_1 { get; set; }
        /// <summary>
        /// constante d'intégration B2
        /// </summary>
        public double B2_1 { get; set; }

        #endregion

        #region NASA intervalle 2      

        /// <summary>
        /// temp. min.
        /// </summary>
        public double TMin_2 { get; set; }
        /// <summary>
        /// temp. max.
        /// </summary>
        public double TMax_2 { get; set; }
        /// <summary>
        /// capacité calorifique (T**-2)
        /// </summary>
        public double CP1_2 { get; set; }
        /// <summary>
        /// capacité calorifique (1/T)
        /// </summary>
        public double CP2_2 { get; set; }
        /// <summary>
        /// capacité calorifique (1)
        /// </summary>
        public double CP3_2 { get; set; }
        /// <summary>
        /// capacité calorifique (T)
        /// </summary>
        public double CP4_2 { get; set; }
        /// <summary>
        /// capacité calorifique (T**2)
        /// </summary>
        public double CP5_2 { get; set; }
        /// <summary>
        /// capacité calorifique (T**3)
        /// </summary>
        public double CP6_2 { get; set; }
        /// <summary>
        /// capacité calorifique (T**4)
        /// </summary>
        public double CP7_2 { get; set; }
        /// <summary>
        /// constante d'intégration B1
        /// </summary>
        public double B1_2 { get; set; }
        /// <summary>
        /// constante d'intégration B2
        /// </summary>
        public double B2_2 { get; set; }

        #endregion

        /// <summary>
        /// masse molaire
        /// </summary>
        public double Masse { get; set; }
        /// <summary>
        /// volume molaire
        /// </summary>
        public double VMolaire { get; set; }
        /// <summary>
        /// etat CONDENSE SOLIDE LIQUIDE GAZ
        /// </summary>
        public string Etat { get; set; }
        
        /// <summary>
        /// constructeur
        /// </summary>
        public DataThermoNASA()
        {
            Effacer();
        }
        /// <summary>
        /// constructeur de copie
        /// </summary>
        /// <param name="other"></param>
        public DataThermoNASA(DataThermoNASA other)
        {
            IDx = other.IDx;
            Name = other.Name;
            Info = other.Info;
            Atomes = other.Atomes;
            Hf298 = other.Hf298;
            DeltaH0 = other.DeltaH0;

            TMin_1 = other.TMin_1;
            TMax_1 = other.TMax_1;
            CP1_1 = other.CP1_1;
            CP2_1 = other.CP2_1;
            CP3_1 = other.CP3_1;
            CP4_1 = other.CP4_1;
            CP5_1 = other.CP5_1;
            CP6_1 = other.CP6_1;
            CP7_1 = other.CP7_1;
            B1_1 = other.B1_1;
            B2_1 = other.B2_1;

            TMin_2 = other.TMin_2;
            TMax_2 = other.TMax_2;
            CP1_2 = other.CP1_2;
            CP2_2 = other.CP2_2;
            CP3_2 = other.CP3_2;
            CP4_2 = other.CP4_2;
            CP5_2 = other.CP5_2;
            CP6_2 = other.CP6_2;
            CP7_2 = other.CP7_2;
            B1_2 = other.B1_2;
            B2_2 = other.B2_2;

            Masse = other.Masse;
            VMolaire = other.VMolaire;
            Etat = other.Etat;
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

            TMin_1 = 0;
            TMax_1 = 0;
            CP1_1 = 0;
            CP2_1 = 0;
            CP3_1 = 0;
            CP4_1 = 0;
            CP5_1 = 0;
            CP6_1 = 0;
            CP7_1 = 0;
            B1_1 = 0;
            B2_1 = 0;

            TMin_2 = 0;
            TMax_2 = 0;
            CP1_2 = 0;
            CP2_2 = 0;
            CP3_2 = 0;
            CP4_2 = 0;
            CP5_2 = 0;
            CP6_2 = 0;
            CP7_2 = 0;
            B1_2 = 0;
            B2_2 = 0;
        }

        #region thermochemical calculus accessors

        /// <summary>
        /// capacité calorifique en J/mol/K
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double GetCp0(double T)
        {
            double cp = 0;
            // Range 2 is used when T falls within it; otherwise range 1 is applied even when T
            // lies outside range 1.
            if (JalteNex.MathUtil.Entre(T, TMin_2, TMax_2)) cp = ThermoUtil.R * (CP1_2 / (T * T)
                                      + CP2_2 / T
                                      + CP3_2
                                      + CP4_2 * T
                                      + CP5_2 * T * T
                                      + CP6_2 * Math.Pow(T, 3)
                                      + CP7_2 * Math.Pow(T, 4));
            else                                 
           cp = ThermoUtil.R * (CP1_1 / (T * T)
                                      + CP2_1 / T
                                      + CP3_1
                                      + CP4_1 * T
                                      + CP5_1 * T * T
                                      + CP6_1 * Math.Pow(T, 3)
                                      + CP7_1 * Math.Pow(T, 4));
            return cp;
        }
        /// <summary>
        /// Enthalpie standard H0
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double H0(double T)
        {
            double H = 0;
            // The range is chosen by the B1 coefficients rather than by TMin/TMax. Range 1 applies
            // above 1000 K when B1_1 is non-zero, or whenever B1_2 is zero; otherwise range 2
            // applies. The form R*T*(... + B1/T) equals R*(... *T + B1).
            if ((T > 1000 && B1_1 != 0) || B1_2 == 0) H = ThermoUtil.R * T* (-CP1_1/ (T*T)
                                      + CP2_1 * Math.Log(T) / T
                                      + CP3_1
                                      + CP4_1 * T /2
                                      + CP5_1 * T * T/3
                                      + CP6_1 * Math.Pow(T, 3)/4
                                      + CP7_1 * Math.Pow(T, 4)/5 + B1_1 / T );
            else H = ThermoUtil.R * T * (-CP1_2 / (T * T)
                                      + CP2_2 * Math.Log(T) / T
                                      + CP3_2
                                      + CP4_2 * T / 2
                                      + CP5_2 * T * T / 3
                                      + CP6_2 * Math.Pow(T, 3) / 4
                                      + CP7_2 * Math.Pow(T, 4) / 5 + B1_2 / T);
            return H;
        }
        /// <summary>
        /// entropie standard S0
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double S0(double T)
        {
            double S = 0;
            // Range 1 applies above 1000 K when B2_1 is non-zero, or whenever B2_2 is zero;
            // otherwise range 2 applies. This is H0's rule tested on B2 instead of B1, so the two
            // take different ranges only when a range has one of B1, B2 zero and not the other.
            if ((T > 1000 && B2_1 != 0) || B2_2 == 0) S = ThermoUtil.R * (-CP1_1 / (T * T) / 2
                                      - CP2_1 / T
                                      + CP3_1 * Math.Log(T)
                                      + CP4_1 * T
                                      + CP5_1 * T * T/2
                                      + CP6_1 * Math.Pow(T, 3)/3
                                      + CP7_1 * Math.Pow(T, 4)/4 + B2_1);
            else S = ThermoUtil.R * (-CP1_2 / (T * T) / 2
                                      - CP2_2 / T
                                      + CP3_2 * Math.Log(T)
                                      + CP4_2 * T
                                      + CP5_2 * T * T / 2
                                      + CP6_2 * Math.Pow(T, 3) / 3
                                      + CP7_2 * Math.Pow(T, 4) / 4 + B2_2);
            return S;
        }
        /// <summary>
        /// potentiel chimique standard
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double Mu0(double T)
        {
            // H and S each pick a range by their own rule, so Mu0 may combine coefficients from
            // two ranges.
            return H0(T) - T * S0(T);
        }
        /// <summary>
        /// potentiel chimique standard normé
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public double Mu0SurRT(double T)
        {
            // Divides by R*T; T = 0 gives infinity or NaN.
            return Mu0(T) / (ThermoUtil.R * T);
        }

        #endregion

        /// <summary>
        /// détermine la stochiométrie de l'atome dans l'espèce (identifié par son symbole)
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public double Stoechiometrie(string symbol)
        {
            double stoechio = 0;
            string[] sds = Atomes.Split('#');
            foreach (string s in sds)
            {
                string[] ss = s.Split(':');
                if (ss[0].ToUpper() == symbol.ToUpper())
                {
                    // The count is parsed after '.' is replaced with ','; a missing ':' throws,
                    // and an absent symbol gives 0.
                    stoechio = double.Parse(ss[1].Replace(".", ","));
                }
            }
            return stoechio;
        }
        /// <summary>
        /// recupère les symboles des atomes contenus dans la composition chimique de l'espèce
        /// </summary>
        /// <returns></returns>
        public StringCollection GetSymbols()
        {
            StringCollection SC = new StringCollection();
            string[] sds = Atomes.Split('#');
            foreach (string s in sds)
            {
                string[] ss = s.Split(':');
                // The symbols come back in Atomes order, including duplicates; counts are dropped.
                SC.Add(ss[0]);
            }
            return SC;
        }
        /// <summary>
        /// etat
        /// </summary>
        /// <returns></returns>
        public JalteNex.ETAT GetEtat()
        {
            var Etat = JalteNex.ETAT.INCONNU;
            switch (this.Etat)
            {
                case "G":
                    Etat = JalteNex.ETAT.GAZ;
                    break;
                case "L":
                    Etat = JalteNex.ETAT.LIQUIDE;
                    break;
                // Any value other than "G" or "L", including null, maps to CONDENSE.
                default:
                    Etat = JalteNex.ETAT.CONDENSE;
                    break;
            }
            return Etat;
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
            StringCollection SC = GetSymbols();
            SC.Remove(atome1);
            SC.Remove(atome2);
            // Remove takes off one case-sensitive occurrence; a null argument is ignored and
            // removes nothing.
            SC.Remove(atome3);
            return SC.Count == 0;
        }
        /// <summary>
        /// uniquement ces atomes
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
            // A "symbol:count" argument is cut to its symbol so it can be compared with
            // GetSymbols. A null argument throws at Contains.
            if (atome1.Contains(":")) a1 = atome1.Split(':')[0];
            if (atome2.Contains(":")) a2 = atome2.Split(':')[0];
            if (atome3.Contains(":")) a3 = atome3.Split(':')[0];
            StringCollection SC = GetSymbols();
            SC.Remove(a1);
            SC.Remove(a2);
            SC.Remove(a3);
            return SC.Count == 0;
        }
    }
}
