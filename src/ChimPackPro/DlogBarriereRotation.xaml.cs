/*
 * Code-behind for the rotation-barrier window: it exposes the view model's Mol, closes with
 * DialogResult true on OK, and builds a four-item context menu on right-click over the graph. A
 * menu click passes the item's tag to the view model first. If the view model does not handle it,
 * the window copies the graph itself or sends an export or print request through the MVVM Light
 * messenger.
 */
using EvroZa;
using TelbeTra;
using JalteNex;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls.Ribbon;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace ChimPackPro
{
    public partial class DlogBarriereRotation : RibbonWindow
    {
        #region Proprietes
        /// <summary>
        /// Both accessors cast DataContext; if it is not a DlogBarriereRotationViewModel the cast
        /// gives null and the access throws NullReferenceException.
        /// </summary>
        public Mol Mol
        {
            get { return (DataContext as DlogBarriereRotationViewModel).Mol; }
            set { (DataContext as DlogBarriereRotationViewModel).Mol = value; }
        }
        #endregion proprietes
        #region Constructeurs
        public DlogBarriereRotation()
        {
            InitializeComponent();
        }
        #endregion constructeurs
        #region Evenements
        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        #endregion evenements
        #region ContextMenu
        /// <summary>
        /// A fresh menu is built and assigned on every right-click. Click handlers are attached
        /// only to MenuItem entries, whose Tag item_Click later casts to ContextMenuTag.
        /// </summary>
        void GrapheView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ContextMenu contextMenu = new ContextMenu();
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Copier le graphe", CONTEXT_MENU_COMMAND.copier_graphe, this, null));
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Image du graphe...", CONTEXT_MENU_COMMAND.enregistrer_graphe, this, null));
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer le graphe", CONTEXT_MENU_COMMAND.imprimer_graphe, this, null));
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Options du graphe...", CONTEXT_MENU_COMMAND.dlog_graphe, this, null));
            foreach (var item in contextMenu.Items)
            {
                var menuItem = item as MenuItem;
                if (menuItem != null)
                    menuItem.Click += item_Click;
            }
            ContextMenu = contextMenu;
            ContextMenu.IsOpen = true;
        }
        void item_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as MenuItem;
            if (item != null)
                TraiteContextMenu((ContextMenuTag)item.Tag);
        }
        /// <summary>
        /// traite les commandes
        /// </summary>
        /// <param name="tag"></param>
        bool TraiteContextMenu(ContextMenuTag tag)
        {
            // retour starts true and only the default case clears it. So dlog_graphe, when the
            // view model leaves it unhandled, returns false without a redraw.
            bool retour = true;
            // The view model gets the first chance; when it handles the tag, the window only
            // redraws.
            if ((DataContext as DlogBarriereRotationViewModel).TraiteContextMenu(tag))
            {
                InvalidateVisual();
                return true;
            }
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.copier_graphe:
                    grapheView.CopierGraphe(null);
                    break;
                case CONTEXT_MENU_COMMAND.enregistrer_graphe:
                    // Export and print go out as messages naming this window as both sender and
                    // target, with the DlogMessage value telling the receiver which action to
                    // perform.
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.CHIM_GRAPHE_EXPORT));
                    break;
                case CONTEXT_MENU_COMMAND.imprimer_graphe:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.CHIM_GRAPHE_PRINT));
                    break;
                default:
                    retour = false;
                    break;
            }
            if (retour)
                InvalidateVisual();
            return retour;
        }
        #endregion  ContextMenu
        public void SaveBitmap(string targetSring, string fileName)
        {
            switch (targetSring)
            {
                case "Graphe": break;
            }
        }
    }
}
