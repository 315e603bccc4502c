/*
 * A ribbon tab with no logic of its own; constructing it just loads the tab's content from its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Logique d'interaction pour RibbonTabCristal.xaml
    /// </summary>
    public partial class RibbonTabCristal : RibbonTab
    {
        public RibbonTabCristal()
        {
            this.InitializeComponent();
        }
    }
}
