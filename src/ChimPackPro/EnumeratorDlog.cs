/*
 * Holds plain values for two kinds of entries: a compound with its formula, mole fraction, melting
 * temperature and fusion enthalpy, and a eutectic point with its mole fraction and temperature.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    public class ItemComposeDef
    {
        public string Formule { get; set; }

        // fraction molaire
        public double FractionMolaire { get; set; }
        // température de fusion
        public double TFus { get; set; }
        // enthalpie de fusion
        public double LFus { get; set; }


        /// <summary>
        /// lFus is optional, so a call with only three arguments leaves LFus at 0.
        /// </summary>
        public ItemComposeDef(string formule, double fractionMolaire, double tFus, double lFus = 0)
        {
            Formule = formule;
            FractionMolaire = fractionMolaire;
            TFus = tFus;
            LFus = lFus;
        }
    }

    public class ItemEutectiqueDef
    {
        // fraction molaire
        public double FractionMolaire { get; set; }
        // température eutectique
        public double TEutectique { get; set; }

        /// <summary>
        /// Both values are stored as given, with no range checks.
        /// </summary>
        public ItemEutectiqueDef(double fractionMolaire, double tEutectique)
        {
            FractionMolaire = fractionMolaire;
            TEutectique = tEutectique;
        }
    }
}
