/*
 * Code-behind for a ribbon menu button built from its XAML, with no drop-down handler of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonMenuButtonExercice.xaml
    /// </summary>
    public partial class RibbonMenuButtonExercice : RibbonMenuButton
    {
        public RibbonMenuButtonExercice()
        {
            InitializeComponent();
        }
    }
}
