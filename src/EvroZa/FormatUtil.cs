using System;
using System.Globalization;

namespace EvroZa
{
    /// <summary>Mise en forme des nombres affichés sur le graphe (équations des droites)</summary>
    public static class FormatUtil
    {
        /// <summary>
        /// valeur arrondie à nbChiffres chiffres significatifs, sans zéros inutiles :
        /// Formate(2, 3) donne "2", Formate(0.0123456, 3) "0,0123", Formate(12345, 3) "12300".
        /// </summary>
        public static string Formate(double valeur, int nbChiffres)
        {
            if (valeur == 0 || double.IsNaN(valeur) || double.IsInfinity(valeur))
                return valeur.ToString(CultureInfo.CurrentCulture);
            int decimales = nbChiffres - 1 - (int)Math.Floor(Math.Log10(Math.Abs(valeur)));
            double arrondi;
            if (decimales >= 0)
                arrondi = Math.Round(valeur, Math.Min(decimales, 15));
            else
            {
                double pas = Math.Pow(10, -decimales);
                arrondi = Math.Round(valeur / pas) * pas;
            }
            return arrondi.ToString(CultureInfo.CurrentCulture);
        }
    }
}
