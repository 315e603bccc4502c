/*
 * Code-behind that adds no logic to a ribbon tab defined by XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonTabOrga.xaml
    /// </summary>
    public partial class RibbonTabOrga : RibbonTab
    {
        public RibbonTabOrga()
        {
            // Creates the markup's elements; named element fields stay null until this runs.
            InitializeComponent();
        }

    }
}
