/*
 * Builds in code a page of up to six panes in two rows of three, each pane a bordered cell that
 * stacks a graph view and a molecule view in the same spot. construct creates the views and binds
 * each one to its own graph or molecule sub-model of the page's view model, using identifiers
 * suffixed _2 to _6. It also places the panes but sets no visibility itself. Vm_PropertyChanged
 * then applies the view model's choices: each Affichage property decides which of a pane's two
 * views shows, and NbLigne and NbCol decide how many panes show and how the first row stretches.
 */
using EvroZa;
using TelbeTra;
using ChimPackPro.ViewModel;
using ChimPackPro.Dialogue;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ChimPackPro.View
{
    public class PageOA : PageBaseGrapheMol
    {
        
        protected TextBox lateralTextBox;
        protected Image lateralImage;
        protected Slider slider;
        protected Button button;
        protected Grid controlGrid;

        /// <summary>
        /// Views of panes 5 and 6, the middle and right cells of the bottom row.
        /// </summary>
        protected Graphe2DView grapheView5;
        protected Graphe2DView grapheView6;

        protected MolView molView5;
        protected MolView molView6;

        /// <summary>
        /// Panes are numbered row-major: 1 to 3 on the top row from left to right, 4 to 6 on the
        /// bottom row.
        /// </summary>
        protected Border border1;
        protected Border border2;
        protected Border border3;
        protected Border border4;
        protected Border border5;
        protected Border border6;

        /// <summary>
        /// The constructor body is empty because construct binds every view itself from the
        /// DataContext.
        /// </summary>
        public PageOA() : base(ViewModel.ViewModelLocator.PageOAViewModel, "OA", true, true)
        {

        }

        #region Events
        /// <summary>
        /// Each handled case casts sender to PageOAViewModel, so these names must come from that
        /// view model; an unrelated sender raising one of them would throw InvalidCastException.
        /// </summary>
        public override void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Affichage1":
                    // A pane shows its graph only for GRAPHE and its molecule only for MOL; any
                    // other value collapses both and leaves the pane empty. The same rule repeats
                    // for panes 2 to 6.
                    grapheView.Visibility = ((PageOAViewModel)sender).Affichage1 == AFFICHAGE_OA.GRAPHE ? Visibility.Visible : Visibility.Collapsed;
                    molView.Visibility = ((PageOAViewModel)sender).Affichage1 == AFFICHAGE_OA.MOL ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Affichage2":
                    grapheView2.Visibility = ((PageOAViewModel)sender).Affichage2 == AFFICHAGE_OA.GRAPHE ? Visibility.Visible : Visibility.Collapsed;
                    molView2.Visibility = ((PageOAViewModel)sender).Affichage2 == AFFICHAGE_OA.MOL ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Affichage3":
                    grapheView3.Visibility = ((PageOAViewModel)sender).Affichage3 == AFFICHAGE_OA.GRAPHE ? Visibility.Visible : Visibility.Collapsed;
                    molView3.Visibility = ((PageOAViewModel)sender).Affichage3 == AFFICHAGE_OA.MOL ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Affichage4":
                    grapheView4.Visibility = ((PageOAViewModel)sender).Affichage4 == AFFICHAGE_OA.GRAPHE ? Visibility.Visible : Visibility.Collapsed;
                    molView4.Visibility = ((PageOAViewModel)sender).Affichage4 == AFFICHAGE_OA.MOL ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Affichage5":
                    grapheView5.Visibility = ((PageOAViewModel)sender).Affichage5 == AFFICHAGE_OA.GRAPHE ? Visibility.Visible : Visibility.Collapsed;
                    molView5.Visibility = ((PageOAViewModel)sender).Affichage5 == AFFICHAGE_OA.MOL ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Affichage6":
                    grapheView6.Visibility = ((PageOAViewModel)sender).Affichage6 == AFFICHAGE_OA.GRAPHE ?  Visibility.Visible : Visibility.Collapsed;
                    molView6.Visibility = ((PageOAViewModel)sender).Affichage6 == AFFICHAGE_OA.MOL ? Visibility.Visible : Visibility.Collapsed;
                    break;
                // Both names share one branch, so a change to either recomputes the whole layout
                // from the current NbLigne and NbCol together.
                case "NbLigne":
                case "NbCol":
                    // Pane 1 is never hidden; pane 2 needs at least two columns and pane 3 exactly
                    // three. For example, NbCol 2 with NbLigne 1 shows panes 1 and 2 only.
                    border2.Visibility = ((PageOAViewModel)sender).NbCol >= 2 ? Visibility.Visible : Visibility.Collapsed;
                    border3.Visibility = ((PageOAViewModel)sender).NbCol == 3 ? Visibility.Visible : Visibility.Collapsed;

                    // The bottom row appears only when NbLigne is 2, and each bottom pane follows
                    // the same column rule as the pane above it: NbLigne 2 with NbCol 3 shows all
                    // six.
                    border4.Visibility = ((PageOAViewModel)sender).NbLigne == 2 ? Visibility.Visible : Visibility.Collapsed;
                    border5.Visibility = (((PageOAViewModel)sender).NbLigne == 2 && ((PageOAViewModel)sender).NbCol >= 2) ? Visibility.Visible : Visibility.Collapsed;
                    border6.Visibility = (((PageOAViewModel)sender).NbLigne == 2 && ((PageOAViewModel)sender).NbCol == 3) ? Visibility.Visible : Visibility.Collapsed;
                    // With a single row, the top panes span both grid rows so they fill the height
                    // instead of leaving the empty bottom row.
                    Grid.SetRowSpan(border1, ((PageOAViewModel)sender).NbLigne == 1 ? 2 : 1);
                    Grid.SetRowSpan(border2, ((PageOAViewModel)sender).NbLigne == 1 ? 2 : 1);
                    Grid.SetRowSpan(border3, ((PageOAViewModel)sender).NbLigne == 1 ? 2 : 1);
                    // With a single column, pane 1 spans all three grid columns to take the full
                    // width; no other pane gets a column span.
                    Grid.SetColumnSpan(border1, ((PageOAViewModel)sender).NbCol == 1 ? 3 : 1);
                    break;
                default:
                    base.Vm_PropertyChanged(sender, e);
                    break;
            }

        }

        #endregion Events
        #region Constructor
        /// <summary>
        /// Reads the page's view model through DataContext, so DataContext must already hold a
        /// PageOAViewModel when this runs, or the casts and property reads fail.
        /// </summary>
        protected override void construct()
        {


            // The solution panel and the splitter size to their content, and UserGrid takes the
            // rest of the width.
            MainGrid = new Grid();
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition());

            gridSolution = new GridSolution();
            gridSplitter = new GridSplitter() { HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Stretch, ResizeBehavior = GridResizeBehavior.PreviousAndNext, Width = 5, Background = Brushes.Silver };

            UserGrid = new Grid() { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
            // Three equal star columns and two equal star rows form the two-by-three pane grid;
            // hidden panes do not change these proportions.
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            UserGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            UserGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            grapheView = new Graphe2DView() { Name = "graphe2DView"};
            // Each graph view pairs an identifier with its own sub-model: for a base identifier X,
            // pane 2 gets X_2 and Graphe2DVM2, and so on through X_6 and Graphe2DVM6 for pane 6;
            // pane 1 keeps X unsuffixed.
            grapheView.GrapheIdentifier = ((PageOAViewModel)this.DataContext).GrapheIdentifier;
            grapheView.DataContext = ((PageOAViewModel)this.DataContext).Graphe2DVM;

            grapheView2 = new Graphe2DView() { Name = "graphe2DView2" };
            grapheView2.GrapheIdentifier = ((PageOAViewModel)this.DataContext).GrapheIdentifier + "_2";
            grapheView2.DataContext = ((PageOAViewModel)this.DataContext).Graphe2DVM2;

            grapheView3 = new Graphe2DView() { Name = "graphe2DView3" };
            grapheView3.GrapheIdentifier = ((PageOAViewModel)this.DataContext).GrapheIdentifier + "_3";
            grapheView3.DataContext = ((PageOAViewModel)this.DataContext).Graphe2DVM3;

            grapheView4 = new Graphe2DView() { Name = "graphe2DView4" };
            grapheView4.GrapheIdentifier = ((PageOAViewModel)this.DataContext).GrapheIdentifier + "_4";
            grapheView4.DataContext = ((PageOAViewModel)this.DataContext).Graphe2DVM4;

            grapheView5 = new Graphe2DView() { Name = "graphe2DView5" };
            grapheView5.GrapheIdentifier = ((PageOAViewModel)this.DataContext).GrapheIdentifier + "_5";
            grapheView5.DataContext = ((PageOAViewModel)this.DataContext).Graphe2DVM5;

            grapheView6 = new Graphe2DView() { Name = "graphe2DView6" };
            grapheView6.GrapheIdentifier = ((PageOAViewModel)this.DataContext).GrapheIdentifier + "_6";
            grapheView6.DataContext = ((PageOAViewModel)this.DataContext).Graphe2DVM6;

            // Molecule views follow the same scheme from the PageMolViewModel side of the same
            // DataContext, pairing MolIdentifier with the same suffixes and MolVM through MolVM6.
            molView = new MolView() { Name = "molView", MolIdentifier = ((PageMolViewModel)this.DataContext).MolIdentifier, DataContext = ((PageMolViewModel)this.DataContext).MolVM };
            molView2 = new MolView() { Name = "molView2", MolIdentifier = ((PageMolViewModel)this.DataContext).MolIdentifier + "_2", DataContext = ((PageMolViewModel)this.DataContext).MolVM2 };
            molView3 = new MolView() { Name = "molView3", MolIdentifier = ((PageMolViewModel)this.DataContext).MolIdentifier + "_3", DataContext = ((PageMolViewModel)this.DataContext).MolVM3 };
            molView4 = new MolView() { Name = "molView4", MolIdentifier = ((PageMolViewModel)this.DataContext).MolIdentifier + "_4", DataContext = ((PageMolViewModel)this.DataContext).MolVM4 };
            molView5 = new MolView() { Name = "molView5", MolIdentifier = ((PageMolViewModel)this.DataContext).MolIdentifier + "_5", DataContext = ((PageMolViewModel)this.DataContext).MolVM5 };
            molView6 = new MolView() { Name = "molView6", MolIdentifier = ((PageMolViewModel)this.DataContext).MolIdentifier + "_6", DataContext = ((PageMolViewModel)this.DataContext).MolVM6 };

            // Both views of a pane share the single cell of its inner grid; the molecule view,
            // added second, draws above the graph view whenever both are visible, so Affichage
            // visibility is what separates them.
            Grid grid1 = new Grid();
            grid1.Children.Add(grapheView);
            grid1.Children.Add(molView);

            Grid grid2 = new Grid();
            grid2.Children.Add(grapheView2);
            grid2.Children.Add(molView2);

            Grid grid3 = new Grid();
            grid3.Children.Add(grapheView3);
            grid3.Children.Add(molView3);

            Grid grid4 = new Grid();
            grid4.Children.Add(grapheView4);
            grid4.Children.Add(molView4);

            Grid grid5 = new Grid();
            grid5.Children.Add(grapheView5);
            grid5.Children.Add(molView5);

            Grid grid6 = new Grid();
            grid6.Children.Add(grapheView6);
            grid6.Children.Add(molView6);

            // All six borders share the same look and differ only in the inner grid they wrap.
            border1 = new Border()
            {
                Margin = new Thickness(3),
                CornerRadius = new CornerRadius(5),
                BorderBrush = Brushes.PeachPuff,
                Child = grid1
            };

            border2 = new Border()
            {
                Margin = new Thickness(3),
                CornerRadius = new CornerRadius(5),
                BorderBrush = Brushes.PeachPuff,
                Child = grid2
            };

            border3 = new Border()
            {
                Margin = new Thickness(3),
                CornerRadius = new CornerRadius(5),
                BorderBrush = Brushes.PeachPuff,
                Child = grid3
            };

            border4 = new Border()
            {
                Margin = new Thickness(3),
                CornerRadius = new CornerRadius(5),
                BorderBrush = Brushes.PeachPuff,
                Child = grid4
            };

            border5 = new Border()
            {
                Margin = new Thickness(3),
                CornerRadius = new CornerRadius(5),
                BorderBrush = Brushes.PeachPuff,
                Child = grid5
            };

            border6 = new Border()
            {
                Margin = new Thickness(3),
                CornerRadius = new CornerRadius(5),
                BorderBrush = Brushes.PeachPuff,
                Child = grid6
            };

            // Row and column are fixed per pane here; Vm_PropertyChanged changes only spans and
            // visibility, never these positions.
            Grid.SetColumn(border1, 0);
            Grid.SetRow(border1, 0);

            Grid.SetColumn(border2, 1);
            Grid.SetRow(border2, 0);

            Grid.SetColumn(border3, 2);
            Grid.SetRow(border3, 0);

            
            Grid.SetColumn(border4, 0);
            Grid.SetRow(border4, 1);

            Grid.SetColumn(border5, 1);
            Grid.SetRow(border5, 1);

            Grid.SetColumn(border6, 2);
            Grid.SetRow(border6, 1);

            UserGrid.Children.Add(border1);
            UserGrid.Children.Add(border2);
            UserGrid.Children.Add(border3);
            UserGrid.Children.Add(border4);
            UserGrid.Children.Add(border5);
            UserGrid.Children.Add(border6);

            // UserGrid goes in the third, star-sized column, so it takes whatever width the
            // splitter leaves beside the solution panel.
            Grid.SetColumn(gridSolution, 0);
            Grid.SetColumn(gridSplitter, 1);
            Grid.SetColumn(UserGrid, 2);
            MainGrid.Children.Add(gridSolution);
            MainGrid.Children.Add(gridSplitter);
            MainGrid.Children.Add(UserGrid);

            AddChild(MainGrid);
        }
        #endregion


    }
}
