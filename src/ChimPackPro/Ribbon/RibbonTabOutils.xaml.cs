/*
 * Code-behind for a ribbon tab; its groups and controls come from XAML, loaded when the
 * constructor runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonTabOutils.xaml
    /// </summary>
    public partial class RibbonTabOutils : RibbonTab
    {
        public RibbonTabOutils()
        {
            InitializeComponent();
        }
    }
}
