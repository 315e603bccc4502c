/*
 * A ribbon tab with no code-behind logic; the constructor only builds the content declared in its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using TelriTia;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Logique d'interaction pour RibbonTabThermo.xaml
    /// </summary>
    public partial class RibbonTabThermo : RibbonTab
    {
        public RibbonTabThermo()
        {
            // Named elements from the markup exist only after this call.
            this.InitializeComponent();
        }
    }
}
