/*
 * Builds a page's layout in code. A three-column MainGrid holds a GridSolution, a splitter and a
 * UserGrid, and the graph views, molecule views and extra controls go into the UserGrid according
 * to the page type and the two base flags. After the views exist, the page listens to its view
 * model's PropertyChanged to show, hide or re-span the extra views. It also listens to every
 * ViewMessage on the default Messenger and stores the last one in the view model, and DoCopyMol
 * uses that message to pick which molecule view to copy. Context-menu commands pass in turn to the
 * molecule view model, then to the graph view model or graph view, then to the local copy case,
 * and finally to PageBase. The bitmap, copy and file hooks delegate to grapheView, molView or the
 * view model, so each needs the view it uses to have been built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using EvroZa;
using TelbeTra;
using JalteNex;
using Arduino;
using ChimPackPro.Dialogue;
using ChimPackPro.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using HelixToolkit.Wpf;
using Microsoft.Win32;

namespace ChimPackPro.View
{
    /// <summary>
    /// Derived pages pass their view model and flags up; the fields below are filled by construct()
    /// during the base constructor.
    /// </summary>
    public class PageBaseGrapheMol : PageBase
    {
        /// <summary>
        /// Root of the page content, with columns for the solution grid, the splitter and UserGrid.
        /// </summary>
        protected Grid MainGrid;
        protected Grid UserGrid;
        protected GridSolution gridSolution;
        protected GridSplitter gridSplitter, gridSplitterOM;
        /// <summary>
        /// The first graph view covers the whole 2×2 user area. Views 2 to 4 each take one cell and
        /// start Hidden.
        /// </summary>
        protected Graphe2DView grapheView, grapheView2, grapheView3, grapheView4;
        /// <summary>
        /// molView, like grapheView, spans the user area on most pages. molView2 to molView4 take
        /// single cells and start Hidden; DoCopyMol tries every one of these fields and skips those
        /// that are null.
        /// </summary>
        protected MolView molView, molView1, molView2, molView3, molView4;
        protected Composants.ADCircularSlider circularSlider;
        protected Composants.OMInfoBox omInfoBox;
        /// <summary>
        /// Casts DataContext on every access, so it is valid once the constructor has assigned the
        /// view model.
        /// </summary>
        public PageBaseGrapheViewModel Vm { get { return (PageBaseGrapheViewModel)DataContext; } }

        /// <summary>
        /// flag_afficheMol and flag_afficheGraphe decide which views construct() creates, so fields
        /// for the absent views stay null; a page that names neither has a graph and no molecule.
        /// </summary>
        public PageBaseGrapheMol(PageBaseGrapheViewModel vm, string hkW, bool flag_afficheMol = false, bool flag_afficheGraphe = true): base(hkW, flag_afficheMol, flag_afficheGraphe)
        {
            // DataContext must be set before construct(), because construct() reads Vm.Graphe2DVM
            // and the other graph models to give each graph view its DataContext.
            DataContext = vm;
            construct();
            // Subscribing only after construct() means the handler runs only once the views it
            // touches exist.
            Vm.PropertyChanged += Vm_PropertyChanged;
            // circularSlider is created only for PageStereochimie pages that have a molecule, so
            // such a page must be built with flag_afficheMol true for this subscription.
            if (this is PageStereochimie)
            {
                circularSlider.PropertyChanged += circularSlider_PropertyChanged;
            }
            // Every GenericMessage<ViewMessage> sent through the default Messenger reaches this
            // page, whoever sent it, so each live page stores the most recent one.
            Messenger.Default.Register<GenericMessage<ViewMessage>>(this, traiteViewMessage);
        }

        protected virtual void traiteViewMessage(GenericMessage<ViewMessage> parametre)
        {
            // A new ViewMessage is built from the content; its Identifier is what DoCopyMol
            // compares with each molecule view's MolIdentifier.
            this.Vm.ViewMessage = new ViewMessage(parametre.Content);
        }

        /// <summary>
        /// Passes each new slider Value to the stereochemistry view model's Angle.
        /// </summary>
        void circularSlider_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Value":
                    ((PageStereochimieViewModel)Vm).Angle = circularSlider.Value;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Property names not listed are ignored. The listed cases cast Vm to PageMolViewModel or
        /// PageStereochimieViewModel and touch the molecule views. They therefore only suit pages
        /// whose view model is of that type and whose molecule views were built.
        /// </summary>
        public virtual void Vm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FlagAfficheMol":
                    molView.Visibility = ((PageMolViewModel)Vm).FlagAfficheMol ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Show2":
                    molView2.Visibility = ((PageMolViewModel)Vm).Show2 ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Show3":
                    molView3.Visibility = ((PageMolViewModel)Vm).Show3 ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Show4":
                    molView4.Visibility = ((PageMolViewModel)Vm).Show4 ? Visibility.Visible : Visibility.Collapsed;
                    break;
                // With the 2×2 user grid, SpanH 1 confines molView to column 0 and frees column 1
                // for molView2, while 2 makes it cover both columns again.
                case "SpanH":
                    Grid.SetColumnSpan(molView, ((PageMolViewModel)Vm).SpanH);
                    break;
                case "SpanV":
                    Grid.SetRowSpan(molView, ((PageMolViewModel)Vm).SpanV);
                    break;
                case "SpanV2":
                    Grid.SetRowSpan(molView2, ((PageMolViewModel)Vm).SpanV2);
                    break;
                // The slider starts Hidden in construct(); from here on it is either Visible or
                // Collapsed.
                case "DoNewman":
                    circularSlider.Visibility = ((PageStereochimieViewModel)Vm).DoNewman ? Visibility.Visible : Visibility.Collapsed;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Construction de la vue.
        /// </summary>
        protected virtual void construct()
        {
            // Cleared first so that which views exist depends only on the branches below.
            grapheView = null;
            molView = null;
            MainGrid = new Grid();

            // Two Auto columns for the solution grid and the splitter, then a star column that
            // gives UserGrid all remaining width.
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto});
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition());

            // création de la grid de gauche

            gridSolution = new GridSolution();

            // on crée le Grid dans lequel les composants pourront se mettre où ils veulent

            gridSplitter = new GridSplitter() { HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Stretch, ResizeBehavior = GridResizeBehavior.PreviousAndNext, Width = 5d, Background = Brushes.Silver };

            // Container whose rows and columns depend on the page type; every graph and molecule
            // view goes here.
            UserGrid = new Grid() { HorizontalAlignment = HorizontalAlignment.Stretch }; ;

            // A PageOM page always gets the info box, one graph and one molecule view, whatever
            // the two flags say. Its grid has three columns (left content, splitter, molecule) and
            // two rows (info box Auto, graph filling the rest).
            if (this is PageOM)
            {
                UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                UserGrid.ColumnDefinitions.Add(new ColumnDefinition());

                UserGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                UserGrid.RowDefinitions.Add(new RowDefinition());
                
                omInfoBox = new Composants.OMInfoBox() { Name = "omInfoBox", Margin = new Thickness(2d), MinWidth = 240, HorizontalAlignment= HorizontalAlignment.Stretch,Identifier= Composants.OMIdentifier.OM };
                Grid.SetColumn(omInfoBox, 0);
                Grid.SetRow(omInfoBox, 0);
                UserGrid.Children.Add(omInfoBox);

                // The splitter spans both rows in column 1, and PreviousAndNext makes dragging it
                // resize columns 0 and 2.
                gridSplitterOM = new GridSplitter() { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch, ResizeBehavior = GridResizeBehavior.PreviousAndNext, Width = 5d, Background = Brushes.Plum };
                Grid.SetColumn(gridSplitterOM, 1);
                Grid.SetRow(gridSplitterOM, 0);
                Grid.SetRowSpan(gridSplitterOM, 2);
                UserGrid.Children.Add(gridSplitterOM);

                // The graph sits under the info box in column 0, row 1.
                grapheView = new Graphe2DView() { Name = "graphe2DView", Margin = new Thickness(2d), MinWidth = 240, HorizontalAlignment = HorizontalAlignment.Stretch, DataContext = Vm.Graphe2DVM };
                Grid.SetColumn(grapheView, 0);
                Grid.SetRow(grapheView, 1);
                UserGrid.Children.Add(grapheView);

                molView = new MolView() { Name = "molView", HorizontalAlignment = HorizontalAlignment.Stretch};
                Grid.SetColumn(molView, 2);
                Grid.SetRow(molView, 0);
                Grid.SetRowSpan(molView, 2);
                UserGrid.Children.Add(molView);
            }
            else
            {
                // Other pages use an equal 2×2 star grid. The main view spans all four cells, and
                // the extra views each start Hidden in one cell until the view model shows them.
                UserGrid.ColumnDefinitions.Add(new ColumnDefinition());
                UserGrid.ColumnDefinitions.Add(new ColumnDefinition());
                UserGrid.RowDefinitions.Add(new RowDefinition());
                UserGrid.RowDefinitions.Add(new RowDefinition());

                if (PossedeGraphe)
                {
                    // Each graph view draws its graph model (the page view model is the page's DataContext).
                    grapheView = new Graphe2DView() { Name = "graphe2DView", DataContext = Vm.Graphe2DVM };
                    Grid.SetColumn(grapheView, 0);
                    Grid.SetRow(grapheView, 0);
                    Grid.SetColumnSpan(grapheView, 2);
                    Grid.SetRowSpan(grapheView, 2);
                    UserGrid.Children.Add(grapheView);

                    // Each extra graph view is tied to its own graph model, Graphe2DVM2 to
                    // Graphe2DVM4.
                    grapheView2 = new Graphe2DView() { Name = "graphe2DView2", DataContext = Vm.Graphe2DVM2 };
                    grapheView2.Visibility = Visibility.Hidden;
                    Grid.SetColumn(grapheView2, 1);
                    Grid.SetRow(grapheView2, 0);
                    UserGrid.Children.Add(grapheView2);

                    grapheView3 = new Graphe2DView() { Name = "graphe2DView3", DataContext = Vm.Graphe2DVM3 };
                    grapheView3.Visibility = Visibility.Hidden;
                    Grid.SetColumn(grapheView3, 0);
                    Grid.SetRow(grapheView3, 1);
                    UserGrid.Children.Add(grapheView3);

                    grapheView4 = new Graphe2DView() { Name = "graphe2DView4", DataContext = Vm.Graphe2DVM4 };
                    grapheView4.Visibility = Visibility.Hidden;
                    Grid.SetColumn(grapheView4, 1);
                    Grid.SetRow(grapheView4, 1);
                    UserGrid.Children.Add(grapheView4);
                }

                // When both flags are true, molView is added after the graph views in the same
                // cells. As a later child with the same ZIndex, it is drawn over them.
                if (PossedeMol)
                {
                    molView = new MolView() { Name = "molView" };
                    Grid.SetColumn(molView, 0);
                    Grid.SetRow(molView, 0);
                    Grid.SetColumnSpan(molView, 2);
                    Grid.SetRowSpan(molView, 2);
                    UserGrid.Children.Add(molView);

                    if (this is PageStereochimie)
                    {
                        // The slider sits in the top-right of cell (0,0), with ZIndex 1 to stay
                        // above molView, and stays Hidden until DoNewman shows it.
                        circularSlider = new Composants.ADCircularSlider() { Name = "circularSlider", Width = 100, Height = 100 };
                        circularSlider.HorizontalAlignment = HorizontalAlignment.Right;
                        circularSlider.VerticalAlignment = VerticalAlignment.Top;
                        circularSlider.Margin = new Thickness(10);
                        circularSlider.Visibility = Visibility.Hidden;
                        Panel.SetZIndex(circularSlider, 1);
                        Grid.SetColumn(circularSlider, 0);
                        Grid.SetRow(circularSlider, 0);
                        UserGrid.Children.Add(circularSlider);
                    }


                    molView2 = new MolView() { Name = "molView2" };
                    molView2.Visibility = Visibility.Hidden;
                    Grid.SetColumn(molView2, 1);
                    Grid.SetRow(molView2, 0);
                    UserGrid.Children.Add(molView2);

                    molView3 = new MolView() { Name = "molView3" };
                    molView3.Visibility = Visibility.Hidden;
                    Grid.SetColumn(molView3, 0);
                    Grid.SetRow(molView3, 1);
                    UserGrid.Children.Add(molView3);

                    molView4 = new MolView() { Name = "molView4" };
                    molView4.Visibility = Visibility.Hidden;
                    Grid.SetColumn(molView4, 1);
                    Grid.SetRow(molView4, 1);
                    UserGrid.Children.Add(molView4);
                }
            }

            // Places the solution grid, splitter and UserGrid into MainGrid's three columns.
            Grid.SetColumn(gridSolution, 0);
            Grid.SetColumn(gridSplitter, 1);
            Grid.SetColumn(UserGrid, 2);

            MainGrid.Children.Add(gridSolution);
            MainGrid.Children.Add(gridSplitter);
            MainGrid.Children.Add(UserGrid);           
            // MainGrid becomes the control's single content element.
            this.AddChild(MainGrid);
        }

        private void doAction(GenericMessage<string> parametre)
        {
            molView.View.Copy();
        }

        /// <summary>
        /// on traite le menu contextuel de la page.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        protected override bool TraiteContextMenu(JalteNex.ContextMenuTag tag)
        {
            // Handlers are tried in order, and the first that accepts the command ends the search.
            bool reponse = true;

            // The molecule view model sees the command first, so a command it accepts never
            // reaches the graph handlers.
            if (PossedeMol)
            {
                if (((PageMolViewModel)this.DataContext).TraiteContextMenu(tag))
                {
                    InvalidateVisual();
                    return true;
                }
            }

            if (PossedeGraphe)
            {
                // The graph view is asked only if Vm declines, because || stops at the first true
                // result.
                if (Vm.TraiteContextMenu(tag) || grapheView.TraiteContextMenu(tag))
                {
                    grapheView.Invalidate();
                    InvalidateVisual();
                    return true;
                }
            }

            reponse = true;
            // copier_mol is handled here before the base switch is reached.
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.copier_mol:
                    DoCopyMol();
                    break;
                default:
                    reponse = false;
                    break;
            }

            if (reponse)
            {
                InvalidateVisual();
                return true;
            }

            // Commands nobody above accepted fall back to PageBase, and its result is returned.
            return base.TraiteContextMenu(tag);
        }

        ////****************************************************

        public override RenderTargetBitmap BitmapImageGraphe(BitmapSource other = null)
        {
            // Needs grapheView, so only pages that built a graph can use it.
            return grapheView.BitmapGraphe(other);
        }

        public override void DoCopyGraphe()
        {
            // Needs grapheView to exist.
            grapheView.CopierGraphe(null);
        }

        protected override void saveBitmapGraphe(string fileName)
        {
            // Exports only the graph, passing no extra image.
            grapheView.Export(fileName, null);
        }

        /// <summary>
        /// The page image is the graph with the molecule to its right, as "Imprimer la page" draws it.
        /// </summary>
        protected override void saveBitmapPage(string fileName)
        {
            // Needs molView as well as grapheView, since BitmapImageMol renders molView's
            // viewport.
            grapheView.Export(fileName, BitmapImageMol());
        }

        ////****************************************************

        public override void DoCopyPage()
        {
            // The molecule view's background is switched to white just for the capture and then
            // restored, so the copied page has a white molecule area. molView must exist.
            Brush brush = molView.View.Background;
            molView.View.Background = Brushes.White;
            base.DoCopyPage();
            molView.View.Background = brush;
        }

        /// <summary>
        /// With no stored ViewMessage nothing is copied. Otherwise the views are checked in the
        /// order molView, molView1 to molView4, and null ones are skipped. For example, if the
        /// Identifier matches molView3 but not molView or molView2, molView3 copies; if nothing
        /// matches, nothing happens.
        /// </summary>
        public override void DoCopyMol()
        {
            if (Vm.ViewMessage == null) return;

            if ((molView?.MolIdentifier == Vm.ViewMessage.Identifier))
            {
                molView.CopyMol();
                return;
            }

            if (molView1?.MolIdentifier == Vm.ViewMessage.Identifier)
            {
                molView1.CopyMol();
                return;
            }

            if (molView2?.MolIdentifier == Vm.ViewMessage.Identifier)
            {
                molView2.CopyMol();
                return;
            }

            if (molView3?.MolIdentifier == Vm.ViewMessage.Identifier)
            {
                molView3.CopyMol();
                return;
            }

            if (molView4?.MolIdentifier == Vm.ViewMessage.Identifier)
            {
                molView4.CopyMol();
                return;
            }
        }

        public override void DoPasteMol()
        {
            // GetData returns null when the clipboard holds no text, and that null is passed on as
            // is.
            string txt = (string)Clipboard.GetData(DataFormats.Text);
            ((PageMolViewModel)this.DataContext).UpdateWith(txt);
        }

        ////****************************************************

        protected override void saveBitmapMol(string fileName)
        {
            // Needs molView; the molecule view writes the file itself.
            molView.SaveBitmapMol(fileName);
        }

        public override BitmapSource BitmapImageMol()
        {
            // Renders molView's 3D viewport on a white background with a factor of 1.
            return Viewport3DHelper.RenderBitmap(molView.View.Viewport, Brushes.White, 1);
        }

        /// <summary>
        /// OpenMol and SaveMol hand the file to the view model, which must be a PageMolViewModel.
        /// </summary>
        public override void OpenMol(string fileName)
        {
            ((PageMolViewModel)this.DataContext).Load(fileName);
        }

        public override void SaveMol(string fileName)
        {
            ((PageMolViewModel)this.DataContext).Save(fileName);
        }


        ////****************************************************

        public virtual void SetMol(Mol mol)
        {
            ((PageMolViewModel)this.DataContext).UpdateWith(mol);
        }
    }
}
