/*
 * Pairs a WPF RibbonTab with its XAML layout, adding no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonTabSpectro.xaml
    /// </summary>
    public partial class RibbonTabSpectro : RibbonTab
    {
        public RibbonTabSpectro()  
        {
            // Parses and attaches the tab's XAML content during construction.
            InitializeComponent();
        }

    }
}
