using System;
using System.Globalization;
using System.Windows.Data;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Relie un bouton radio des boîtes de choix à un choix entier de la page (ChoixAxe, ChoixAxeX,
    /// ChoixAxeYY, ChoixDosage) : coché quand le choix vaut le paramètre ; cocher le bouton donne ce
    /// paramètre au choix, le décocher ne change rien.
    /// </summary>
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int && (int)value == System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && (bool)value) ? System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture) : Binding.DoNothing;
        }
    }
}
