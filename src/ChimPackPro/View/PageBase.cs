/*
 * Base control for the program's pages, holding a help keyword and two flags that say whether the
 * page has a molecule and a graph. On load and unload it forwards to the PageBaseViewModel held in
 * DataContext. A right click builds a fresh context menu that the view model fills. The click on
 * each chosen item is routed through item_Click into TraiteContextMenu. That method either copies
 * the page itself or sends a GenericMessage<DlogMessage> through the MVVM Light Messenger. The
 * bitmap, copy and molecule-file hooks do nothing or return null here until a derived page
 * overrides them. DataContext must be a PageBaseViewModel before the page loads or is
 * right-clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JalteNex;
using ChimPackPro.ViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.View
{
    public class PageBase : UserControl
    {
        /// <summary>
        /// Set only by the constructor. Derived pages read it to decide which views to build and
        /// which view model sees context-menu commands, and CanPasteMol checks it.
        /// </summary>
        public bool PossedeMol { get; private set; }
        public bool PossedeGraphe { get; private set; }

        /// <summary>
        /// Never null or empty after construction, because the constructor substitutes a default.
        /// </summary>
        public string HelpKeyWord { get; private set; }

        public PageBase(string hkW, bool flag_afficheMol, bool flag_afficheGraphe)
        {
            this.PossedeGraphe = flag_afficheGraphe;
            this.PossedeMol = flag_afficheMol;
            this.MouseRightButtonDown += PageBase_MouseRightButtonDown;
            // A null or empty keyword falls back to "ChimPack", so base("", false, false) gives
            // HelpKeyWord "ChimPack".
            this.HelpKeyWord = string.IsNullOrEmpty(hkW) ? "ChimPack" : hkW;

            // WPF may raise Loaded and Unloaded more than once as the control leaves and re-enters
            // the tree, and each time the view model hook runs again.
            this.Loaded += PageBase_Loaded;
            this.Unloaded += PageBase_Unloaded;
        }

        /// <summary>
        /// The cast requires DataContext to be a PageBaseViewModel when the page is unloaded.
        /// </summary>
        void PageBase_Unloaded(object sender, RoutedEventArgs e)
        {
            ((PageBaseViewModel)DataContext).OnUnLoaded();
        }

        void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            ((PageBaseViewModel)DataContext).OnLoaded();
        }


        /// <summary>
        /// Gestion du menu contextuel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageBase_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A new menu is built on every right click, so its items follow the view model's
            // current state; the view model receives it by ref and may replace it.
            ContextMenu menu = new ContextMenu();
            ((PageBaseViewModel)DataContext).PrepareContextMenu(ref menu);
            // Click handlers go only on leaf items of the first two levels. A top-level item with
            // children gets none itself, only its direct MenuItem children do. Separators and
            // other non-MenuItem entries are skipped.
            foreach (object obj in menu.Items)
            {
                if (obj is MenuItem)
                {
                    MenuItem item = obj as MenuItem;
                    if (item.HasItems)
                    {
                        foreach (object objsous in item.Items)
                        {
                            if (objsous is MenuItem)
                            {
                                (objsous as MenuItem).Click += new RoutedEventHandler(item_Click);
                            }
                        }
                    }
                    else
                    {
                        item.Click += new RoutedEventHandler(item_Click);
                    }
                }
            }
            // Replacing ContextMenu and setting IsOpen shows the new menu at once in place of any
            // earlier one.
            this.ContextMenu = menu;
            this.ContextMenu.IsOpen = true;
        }

        private void item_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            // Items with no Tag are ignored; any Tag that is present must be a ContextMenuTag for
            // the cast below.
            if (mi == null) return;
            if (mi.Tag == null) return;
            TraiteContextMenu((ContextMenuTag)mi.Tag);
        }

        /// <summary>
        /// Returns true when the command is recognised here and false otherwise. Derived overrides
        /// call this last, as the fallback after their own handlers.
        /// </summary>
        protected virtual bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool reponse = true;
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.copier_graphe:
                    DoCopyGraphe();
                    break;
                case CONTEXT_MENU_COMMAND.dlog_graphe:
                    // Dialog commands only post a DlogMessage naming the dialog; the page opens
                    // nothing itself, and whoever is registered for GenericMessage<DlogMessage>
                    // acts on it.
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_PARAMETRE_GRAPHE));
                    break;
                case CONTEXT_MENU_COMMAND.PARAMETRES_GRAPHE_SEL_COURBES:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_PARAMETRE_INTERVALLE));
                    break;
                case CONTEXT_MENU_COMMAND.copier_mol:
                    ((PageBaseGrapheMol)this).DoCopyMol();
                    break;
                // This command posts the orientation-dialog message rather than rotating the
                // molecule here.
                case CONTEXT_MENU_COMMAND.ROTATE_GAUCHE:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_PARAMETRE_ORIENTE_MOL));
                    break;
                case CONTEXT_MENU_COMMAND.PARAMETRES_MOL:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_PARAMETRE_MOL));
                    break;
                case CONTEXT_MENU_COMMAND.copier_page:
                    DoCopyPage();
                    break;
                // Image and printing go to the main window with this page as sender and target.
                case CONTEXT_MENU_COMMAND.enregistrer_graphe:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.dlogSaveBitmapGraphe));
                    break;
                case CONTEXT_MENU_COMMAND.imprimer_graphe:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.dlogPrintBitmapGraphe));
                    break;
                case CONTEXT_MENU_COMMAND.enregistrer_mol:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.dlogSaveBitmapGrapheMol));
                    break;
                case CONTEXT_MENU_COMMAND.imprimer_mol:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.dlogPrintBitmapGrapheMol));
                    break;
                case CONTEXT_MENU_COMMAND.enregistrer_page:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.dlogSaveBitmapGrapheAll));
                    break;
                case CONTEXT_MENU_COMMAND.imprimer_page:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.dlogPrintBitmapGrapheAll));
                    break;
                case CONTEXT_MENU_COMMAND.PARAMETRE_DESSIN:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_PARAMETRE_DRAWING));
                    break;
                case CONTEXT_MENU_COMMAND.PARAMETRES_MOL_MIN:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_PARAMETRE_MOL_MINIMAL));
                    break;
                case CONTEXT_MENU_COMMAND.DELETE_MOL:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_SUPPRIME_MOL));
                    break;
                case CONTEXT_MENU_COMMAND.CREE_SEL_MOL_ACIDEBASE:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_CREE_SEL_MOL_ACIDEBASE));
                    break;
                case CONTEXT_MENU_COMMAND.CREE_SEL_MOL_FROM_NIST:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.DLG_CREE_SEL_MOL_FROM_NIST));
                    break;

                // Unknown commands leave the result false so a caller can tell they were not
                // handled.
                default:
                    reponse = false;
                    break;
            }
            // Runs whether or not the command was recognised.
            InvalidateVisual();
            return reponse;
        }


        /// <summary>
        /// le mol de la fenêtre peut être collée dans la fenêtre?
        /// </summary>
        /// <returns></returns>
        public virtual bool CanPasteMol()
        {
            // True only when the page has a molecule and the clipboard holds both text and an
            // image at the same time.
            return PossedeMol && Clipboard.ContainsText() && Clipboard.ContainsImage();
        }

        ////************************************************************************************************************
        public void SaveBitmap(string targetSring, string fileName)
        {
            // The target is matched exactly and case-sensitively, so "mol" or any other string
            // does nothing.
            switch (targetSring)
            {
                case "Mol":
                    saveBitmapMol(fileName);
                    break;
                case "Graphe":
                    saveBitmapGraphe(fileName);
                    break;
                case "Page":
                    saveBitmapPage(fileName);
                    break;
                default:
                    break;
            }
        }
        ////*************************************************************************************************
        /// <summary>
        /// Significatif uniquement que pour PageMol.
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void OpenMol(string fileName)
        {

        }
        /// <summary>
        /// Significatif uniquement que pour PageMol.
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void SaveMol(string fileName)
        {

        }
        /// <summary>
        /// No-op default; pages with a molecule view override it.
        /// </summary>
        protected virtual void saveBitmapMol(string fileName)
        {

        }
        /// <summary>
        /// No-op default; pages with a graph view override it.
        /// </summary>
        protected virtual void saveBitmapGraphe(string fileName)
        {

        }
        /// <summary>
        /// No-op default; PageBaseGrapheMol overrides it to export the graph together with the
        /// molecule image.
        /// </summary>
        protected virtual void saveBitmapPage(string fileName)
        {

        }

        /// <summary>
        /// No-op default for pages without a graph.
        /// </summary>
        public virtual void DoCopyGraphe()
        {

        }

        /// <summary>
        /// Captures the whole page as shown into a 96-DPI Pbgra32 bitmap and places it on the
        /// clipboard. The size is truncated, so a RenderSize of 800.6 by 600.4 gives an 800 by 600
        /// image.
        /// </summary>
        public virtual void DoCopyPage()
        {
            double width = this.ActualWidth,
                height = this.ActualHeight;
            Size size = this.RenderSize;
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)size.Width,
                                                                   (int)size.Height,
                                                                   96,
                                                                   96,
                                                                   PixelFormats.Pbgra32);

            System.Windows.Shapes.Rectangle rec = new System.Windows.Shapes.Rectangle()
               {
                   Width = this.RenderSize.Width,
                   Height = this.RenderSize.Height,
                   Fill = Brushes.White,
               };
            // The rectangle is not in the visual tree, so it must be measured and arranged before
            // Render or it has no size and draws nothing.
            rec.Measure(size);
            rec.Arrange(new Rect(size));
            // The white rectangle is rendered first so that transparent parts of the page come out
            // white. The next Render draws the page on top of it in the same bitmap.
            bitmap.Render(rec);

            this.Measure(size);
            bitmap.Render(this);

            Clipboard.SetImage(bitmap);
        }

        /// <summary>
        /// Returns null by default; the graph page returns its graph image, optionally built with
        /// the other bitmap passed in.
        /// </summary>
        public virtual RenderTargetBitmap BitmapImageGraphe(BitmapSource other = null)
        {
            return null;
        }

        public virtual void DoCopyMol()
        {

        }

        public virtual void DoPasteMol()
        {

        }

        /// <summary>
        /// Returns null by default; pages with a molecule view return a render of its 3D viewport.
        /// </summary>
        public virtual BitmapSource BitmapImageMol()
        {
            return null;
        }

       ////****************************************************
    }
}
