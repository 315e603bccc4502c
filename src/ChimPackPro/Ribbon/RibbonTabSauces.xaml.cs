/*
 * A ribbon tab defined wholly by its markup, with no event handlers or state in this code-behind.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;

using TelriTia;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Logique d'interaction pour RibbonTabSauces.xaml
    /// </summary>
    public partial class RibbonTabSauces : RibbonTab
    {
        public RibbonTabSauces()
        {
            // Loads the markup and wires its named elements, so nothing can use them before this
            // runs.
            this.InitializeComponent();
        }       
    }
}
