/*
 * Maps UNITE_TEMPS values to short symbols and to French display names, and parses those names
 * back. Combo-box items take their text from ToString, so FromString can read a selected item's
 * text back into the enum.
 */
using System;
using System.Collections.Generic;
using System.Windows;


namespace Simulation
{
    public static class UniteTempsUtil
    {

        public static string ToSymbol(UNITE_TEMPS unite)
        {
            // The initial "s" only survives for a value outside the six enum members.
            string s = "s";
            switch (unite)
            {
                case UNITE_TEMPS.arbitraire: s = "unité arbitraire"; break;
                case UNITE_TEMPS.seconde: s = "s"; break;
                case UNITE_TEMPS.minute: s = "mn"; break;
                case UNITE_TEMPS.heure: s = "h"; break;
                case UNITE_TEMPS.jour: s = "j"; break;
                case UNITE_TEMPS.an: s = "an"; break;
            }
            return s;
        }



        public static string ToString(UNITE_TEMPS unite)
        {
            string s = "Seconde";
            switch (unite)
            {
                case UNITE_TEMPS.arbitraire: s = "Unité arbitraire"; break;
                case UNITE_TEMPS.seconde: s = "Seconde"; break;
                case UNITE_TEMPS.minute: s = "Minute"; break;
                case UNITE_TEMPS.heure: s = "Heure"; break;
                case UNITE_TEMPS.jour: s = "Jour"; break;
                case UNITE_TEMPS.an: s = "An"; break;
            }
            return s;
        }


        public static UNITE_TEMPS FromString(string s)
        {
            UNITE_TEMPS unite = UNITE_TEMPS.seconde;
            // Removes the prefix that a WPF ComboBoxItem's ToString puts before its content, so
            // both a bare name and a stringified item parse the same way.
            s = s.Replace("System.Windows.Controls.ComboBoxItem: ", "");
            // Matching is exact and case-sensitive; any unmatched text falls back to seconde.
            switch (s)
            {
                case "Unité arbitraire": unite = UNITE_TEMPS.arbitraire; break;
                case "Seconde": unite = UNITE_TEMPS.seconde; break;
                case "Minute": unite = UNITE_TEMPS.minute; break;
                case "Heure": unite = UNITE_TEMPS.heure; break;
                case "Jour": unite = UNITE_TEMPS.jour; break;
                case "An": unite = UNITE_TEMPS.an; break;
            }
            return unite;

        }
        /// <summary>
        /// Offers four units only: arbitraire and an are left out, although ToString and FromString
        /// handle them.
        /// </summary>
        public static List<ComboBoxItemTemps> ComboBoxUnitesTemps()
        {
            return new List<ComboBoxItemTemps> {
                new ComboBoxItemTemps(UNITE_TEMPS.seconde),
                new ComboBoxItemTemps(UNITE_TEMPS.minute),
                new ComboBoxItemTemps(UNITE_TEMPS.heure),
                new ComboBoxItemTemps(UNITE_TEMPS.jour)
            };
        }

    }



    /// <summary>
    /// Template de Comboxbox pour les UNITES de TEMPS
    /// </summary>
    public class ComboBoxItemTemps
    {
        public ComboBoxItemTemps(UNITE_TEMPS g)
        {
            ComboBoxItemEnum = g;
            // Stores the same text that FromString expects, so the display string round-trips to
            // the enum.
            ComboBoxItemString = UniteTempsUtil.ToString(g);
        }
        public UNITE_TEMPS ComboBoxItemEnum { get; set; }
        public string ComboBoxItemString { get; set; }

    }

}
