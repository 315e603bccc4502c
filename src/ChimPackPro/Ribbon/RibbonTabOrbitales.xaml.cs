/*
 * Backs a WPF ribbon tab whose content is declared entirely in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonTabOrbitales.xaml
    /// </summary>
    public partial class RibbonTabOrbitales : RibbonTab
    {
        public RibbonTabOrbitales()
        {
            // Loads the XAML-declared controls; skipping it leaves an empty tab.
            InitializeComponent();
        }

    }
}
