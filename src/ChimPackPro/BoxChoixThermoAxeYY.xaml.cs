/*
 * A GroupBox whose whole layout lives in its XAML; the constructor only loads it through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;


namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour BoxChoixThermoAxeYY.xaml
    /// </summary>
    public partial class BoxChoixThermoAxeYY : GroupBox
    {
        public BoxChoixThermoAxeYY()
        {
            InitializeComponent();
        }
    }
}
