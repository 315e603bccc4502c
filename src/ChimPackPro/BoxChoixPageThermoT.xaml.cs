/*
 * A GroupBox whose whole layout lives in its XAML; the constructor only loads it through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;


namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour BoxChoixPageThermoT.xaml
    /// </summary>
    public partial class BoxChoixPageThermoT : GroupBox
    {
        public BoxChoixPageThermoT()
        {
            InitializeComponent();
        }
    }
}
