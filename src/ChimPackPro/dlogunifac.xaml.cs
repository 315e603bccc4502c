/*
 * A ribbon dialog that hands a Thermo.Binaire to its DlogUnifacViewModel and reads it back when
 * the user is done. Setting Binaire stores it in the view model and calls Prepare. Reading Binaire
 * calls Finalise first, so it should be read once the dialog work is finished. A right-click
 * builds a four-item graph menu. Its clicks go through item_Click to TraiteContextMenu, which lets
 * the view model act before falling back to the local graph commands.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;
using Microsoft.Win32;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogUnifac.xaml
    /// </summary>
    public partial class DlogUnifac : RibbonWindow
    {
        public DlogUnifac()
        {
            InitializeComponent();
        }

        // dlg OK
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }

        // donnée pour le calcul
        public Thermo.Binaire Binaire
        {
            // Finalise runs on every read before the view model's Binaire is returned, so reading
            // the property twice runs it twice.
            get
            {
                (DataContext as DlogUnifacViewModel).Finalise();
                return (DataContext as DlogUnifacViewModel).Binaire;
            }
            // The value is stored before Prepare runs, so Prepare works on the new Binaire.
            set
            {                
                (DataContext as DlogUnifacViewModel).Binaire = value;
                (DataContext as DlogUnifacViewModel).Prepare();
            }
        }

        // menu contextuel

        private void onMouseRight(object sender, MouseButtonEventArgs e)
        {
            // A fresh menu is built on each right-click and replaces the window's ContextMenu.
            ContextMenu cm = new ContextMenu();
            cm.Items.Add(ContextMenuHelp.ContextMenuItem("Copier le graphe", CONTEXT_MENU_COMMAND.copier_graphe, this, null));
            cm.Items.Add(ContextMenuHelp.ContextMenuItem("Image du graphe...", CONTEXT_MENU_COMMAND.enregistrer_graphe, this, null));
            cm.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer le graphe", CONTEXT_MENU_COMMAND.imprimer_graphe, this, null));
            cm.Items.Add(ContextMenuHelp.ContextMenuItem("Options du graphe...", CONTEXT_MENU_COMMAND.dlog_graphe, this, null));


            // Only MenuItem entries get the click handler; any other item type in the collection
            // would get no action.
            foreach (object o in cm.Items)
            {
                if (o is MenuItem)
                {
                    (o as MenuItem).Click += new RoutedEventHandler(item_Click);
                }
            }
            ContextMenu = cm;
            // IsOpen = true shows the newly assigned menu at once.
            ContextMenu.IsOpen = true;
        }

        void item_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
            {
                // Tag must hold a ContextMenuTag, since a direct cast throws on any other type.
                TraiteContextMenu((ContextMenuTag)mi.Tag);
            }
        }

        /// <summary>
        /// Returns true when either the view model or the switch below handled the command, and
        /// redraws the window in both cases.
        /// </summary>
        private bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool procede = true;
            // The view model has first claim; when it reports the command handled, the local
            // switch is skipped.
            if ((DataContext as DlogUnifacViewModel).TraiteContextMenu(tag))
            {
                InvalidateVisual();
                return true;
            }
            // dlog_graphe (the options) has no case here, so it reaches default unless the view model took it.
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.copier_graphe:
                    // Copying is done directly by the graph view.
                    graphe2DView.CopierGraphe();
                    break;
                case CONTEXT_MENU_COMMAND.enregistrer_graphe:
                    // Saving is not done here: the window sends a DlogMessage through the default
                    // Messenger, as both sender and target.
                    Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, this, DlogMessage.IMAGE_TEXTE));
                    break;
                case CONTEXT_MENU_COMMAND.imprimer_graphe:
                    Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, this, DlogMessage.IMPRIMER_TEXTE));
                    break;
                default:
                    // An unrecognised command leaves procede false, so no redraw happens and false
                    // is returned.
                    procede = false;  
                    break;
            }
            if (procede)
            {                
                InvalidateVisual();
            }
            return procede;
        }
    }
}
