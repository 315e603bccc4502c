/*
 * Code-behind for a ribbon menu button whose items and layout come from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonMenuButtonChoixSpectreUV.xaml
    /// </summary>
    public partial class RibbonMenuButtonChoixSpectreUV : RibbonMenuButton
    {
        public RibbonMenuButtonChoixSpectreUV()
        {
            // Loads the XAML content; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
