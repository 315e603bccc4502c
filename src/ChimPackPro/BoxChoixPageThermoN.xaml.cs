/*
 * A GroupBox whose content comes entirely from its XAML, loaded by InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;



namespace ChimPackPro
{
    public partial class BoxChoixPageThermoN : GroupBox
    {
        public BoxChoixPageThermoN()
        {
            InitializeComponent();
        }
    }
}
