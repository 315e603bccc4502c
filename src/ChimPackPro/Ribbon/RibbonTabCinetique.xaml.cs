/*
 * A ribbon tab whose layout and commands all live in its paired markup; the code-behind only loads
 * it.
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
    /// Logique d'interaction pour RibbonTabCinetique.xaml
    /// </summary>
    public partial class RibbonTabCinetique : RibbonTab
    {
        public RibbonTabCinetique()
        {
            // Named child elements stay null until this call assigns them.
            this.InitializeComponent();
        }
    }
}
