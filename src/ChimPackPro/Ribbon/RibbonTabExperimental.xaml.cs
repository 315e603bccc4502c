/*
 * Code-behind for a ribbon tab whose groups and controls are declared in XAML and loaded by the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonTabExperimental.xaml
    /// </summary>
    public partial class RibbonTabExperimental : RibbonTab
    {
        public RibbonTabExperimental()
        {
            InitializeComponent();
        }
    }
}
