using System;
using TelbeTra;
using Orbitales;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// A simple class to transfert a Parameter to a tab
    /// </summary>
    public class Transfert
    {
        /// <summary>
        /// The tab concerned
        /// </summary>
        public MODULE Cible { get; set; }
        /// <summary>
        /// The parameter
        /// </summary>
        public Object Param { get; set; }
    }

    /// <summary>
    /// Converter between a TAB element and an int
    /// </summary>
    public class TABToIntConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Transforms an elment TAB into an int
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Any target type other than int yields null, so the converter only serves bindings to
            // an int property such as a tab control's selected index.
            if (targetType != typeof(int))
                return null;
            // A value that is not a TAB, or a TAB member not listed below, falls back to 0, the
            // first tab.
            int result = 0;
            if (value is TAB)
                switch ((TAB)value)
                {
                    // These indexes must match the order of the tab items in the view and must
                    // stay the exact inverse of ConvertBack, or selecting a tab would move the
                    // binding to another one.
                    case TAB.ACCUEIL: result = 0; break;
                    case TAB.SAUCES: result = 1; break;
                    case TAB.CINETIQUE: result = 2; break;
                    case TAB.THERMO: result = 3; break;
                    case TAB.CRISTAL: result = 4; break;
                    case TAB.ORGA: result = 5; break;
                    case TAB.SPECTRO: result = 6; break;
                    case TAB.ORBITALES: result = 7; break;
                    case TAB.EXPERIMENTAL: result = 8; break;
                    case TAB.OUTILS: result = 9; break;
                }
            return result;
        }

        /// <summary>
        /// Transforms an element int into a TAB
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Any target type other than TAB yields null, so two-way bindings must target a TAB
            // property.
            if (targetType != typeof(TAB))
                return null;
            // A value that is not an int, or an int outside 0 to 9 such as -1 when nothing is
            // selected, maps back to the first tab.
            TAB result = TAB.ACCUEIL;
            if (value is int)
                switch ((int)value)
                {
                    case 0: result = TAB.ACCUEIL; break;
                    case 1: result = TAB.SAUCES; break;
                    case 2: result = TAB.CINETIQUE; break;
                    case 3: result = TAB.THERMO; break;
                    case 4: result = TAB.CRISTAL; break;
                    case 5: result = TAB.ORGA; break;
                    case 6: result = TAB.SPECTRO; break;
                    case 7: result = TAB.ORBITALES; break;
                    case 8: result = TAB.EXPERIMENTAL; break;
                    case 9: result = TAB.OUTILS; break;
                }
            return result;
        }
    }
}
