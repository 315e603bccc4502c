/*
 * WPF GroupBox code-behind whose constructor only loads the box's XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;


namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour BoxChoixThermoAxeY.xaml
    /// </summary>
    public partial class BoxChoixThermoAxeY : GroupBox
    {
        public BoxChoixThermoAxeY()
        {
            // Builds the controls declared in the matching XAML; without this call the box stays
            // empty.
            InitializeComponent();
        }
    }
}
