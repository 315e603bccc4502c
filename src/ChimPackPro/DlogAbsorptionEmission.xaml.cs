/*
 * Shows a graph in a dialog window and offers a right-click menu to copy it, save it as an image,
 * print it or open its options. A right-click builds a new context menu, attaches one shared click
 * handler to each item and opens the menu. When an item is clicked, its tag goes first to the
 * window's view model. Only if the view model does not handle it does the window copy the graph
 * itself, or send image and print requests as messenger messages. SaveBitmap exports the graph to
 * a file when the "Graphe" target is asked for.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvroZa;
using JalteNex;
using GalaSoft.MvvmLight.Messaging;

#endregion


namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogAbsorptionEmission.xaml
    /// </summary>
    public partial class DlogAbsorptionEmission : Window
    {
        public DlogAbsorptionEmission()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }

        private void GrapheView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A fresh menu is built on every right-click and replaces the window's ContextMenu.
            ContextMenu menu = new ContextMenu();
            menu.Items.Add(ContextMenuHelp.ContextMenuItem("Copier le graphe", CONTEXT_MENU_COMMAND.copier_graphe, this, null));
            menu.Items.Add(ContextMenuHelp.ContextMenuItem("Image du graphe...", CONTEXT_MENU_COMMAND.enregistrer_graphe, this, null));
            menu.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer le graphe", CONTEXT_MENU_COMMAND.imprimer_graphe, this, null));
            menu.Items.Add(ContextMenuHelp.ContextMenuItem("Options du graphe...", CONTEXT_MENU_COMMAND.dlog_graphe, this, null));
            // Only entries that are MenuItem get the click handler; any other entry is skipped.
            foreach (object item in menu.Items)
            {
                MenuItem menuItem = item as MenuItem;
                if (menuItem != null)
                {
                    menuItem.Click += new RoutedEventHandler(item_Click);
                }
            }
            this.ContextMenu = menu;
            this.ContextMenu.IsOpen = true;
        }

        private void item_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                // The item's Tag is read as a ContextMenuTag, and the bool returned by
                // TraiteContextMenu is ignored.
                TraiteContextMenu((ContextMenuTag)menuItem.Tag);
            }
        }

        private bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool traite = true;
            // The view model is asked first; if it handles the command, the window redraws and
            // returns before the switch.
            if (((DlogAbsorptionEmissionViewModel)this.DataContext).TraiteContextMenu(tag))
            {
                this.InvalidateVisual();
                return true;
            }
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.copier_graphe:
                    ((GrapheView)grapheView).CopierGraphe(null);
                    break;
                case CONTEXT_MENU_COMMAND.enregistrer_graphe:
                    // Image export and printing are not done here; the request is broadcast with
                    // this window as both sender and target.
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.IMAGE_GRAPHE));
                    break;
                case CONTEXT_MENU_COMMAND.imprimer_graphe:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.IMPRIMER_GRAPHE));
                    break;
                // dlog_graphe (options) has no local case, so it is handled only if the view model takes
                // it.
                default:
                    traite = false;
                    break;
            }
            // The window redraws only when a command was handled; an unknown command returns
            // false.
            if (traite)
            {
                this.InvalidateVisual();
            }
            return traite;
        }

        public void SaveBitmap(string targetSring, string fileName)
        {
            // Any target other than "Graphe" does nothing.
            if (targetSring == "Graphe")
            {
                grapheView.Export(fileName, null);
            }
        }
    }
}
