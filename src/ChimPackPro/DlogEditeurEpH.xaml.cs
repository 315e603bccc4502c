/*
 * Hosts a ribbon dialog for editing an EpH diagram, with the work done by the
 * DlogEditeurEpHViewModel that must already be the DataContext. A caller assigns EpH, shows the
 * dialog, then reads EpH back to get the edited result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Ribbon;
using System.Windows.Controls.Primitives;

using EvroZa;
using JalteNex;
using TelbeTra;
using TelriTia;
using ChimSol;

namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogEditeurEpH.xaml
    /// </summary>
    public partial class DlogEditeurEpH : RibbonWindow
    {

        public DlogEditeurEpH()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Click ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
                // Setting DialogResult to true closes a window opened with ShowDialog and makes
                // that call return true.
                this.DialogResult = true;
        }

        /// <summary>
        /// L'EpH
        /// </summary>
        public DiagrammeEpH EpH
        {
            // Passes the diagram to the view model's Simulation, then has it run Prepare.
            set
            {
                ((DlogEditeurEpHViewModel)this.DataContext).Simulation = value;
                ((DlogEditeurEpHViewModel)this.DataContext).Prepare();
            }
            // Each read runs Finalise before returning the view model's DiagrammeEpH.
            get
            {
                ((DlogEditeurEpHViewModel)this.DataContext).Finalise();
                return ((DlogEditeurEpHViewModel)this.DataContext).DiagrammeEpH;
            }
        }


        /// <summary>
        /// Right click to produce contextual menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onMouseRight(object sender, MouseButtonEventArgs e)
        {
            // Replaces the window's ContextMenu with the one the view model builds for this click,
            // then opens it.
            this.ContextMenu = ((DlogEditeurEpHViewModel)this.DataContext).OnMouseRightButtonDown(sender, e);
            ContextMenu.IsOpen = true;
        }


    }
}
