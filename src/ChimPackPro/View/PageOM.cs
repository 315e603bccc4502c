/*
 * Builds a WPF page with one or two molecule views, each beside a pane holding an OMInfoBox above
 * a Graphe2DView, and rearranges them when a PageOMViewModel changes. construct places the first
 * pane and its splitter in UserGrid columns 0 and 1, and the molecule views in columns 2 and 3. It
 * places the second splitter and pane in columns 4 and 5, then hides the second set and stretches
 * molView over four columns. Vm_PropertyChanged reads flags from the sender to show the second
 * set, place the two molecule views side by side or in the same cells, and choose which one draws
 * on top. Other property names go to the base class.
 */
using EvroZa;
using TelbeTra;
using Composants;
using ChimPackPro.ViewModel;
using ChimPackPro.Dialogue;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ChimPackPro.View
{
    public class PageOM : PageBaseGrapheMol
    {
        /// <summary>
        /// Info boxes for the first and second pane, told apart by OMIdentifier.OM and
        /// OMIdentifier.OM2.
        /// </summary>
        Composants.OMInfoBox omInfoBox1;
        Composants.OMInfoBox omInfoBox2;
        /// <summary>
        /// Plum splitters in UserGrid columns 1 and 4; each resizes the columns on either side of
        /// it.
        /// </summary>
        protected GridSplitter gridSplitterOM1;

        protected GridSplitter gridSplitterOM2;

        /// <summary>
        /// Passes the view model and the name "OM" to the base; both molecule views get their
        /// DataContext inside construct.
        /// </summary>
        public PageOM()
            : base(ViewModelLocator.PageOMViewModel, "OM", true, true)
        {

        }

        /// <summary>
        /// Every cast is on sender, not DataContext, so the event must come from a PageOMViewModel
        /// or the cast throws.
        /// </summary>
        public override void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Superposer":
                case "Separer":
                case "Fusionner":
                    // molView2 is shown only when Affiche2 is true and Fusionner is false.
                    molView2.Visibility = !((PageOMViewModel)sender).Fusionner && ((PageOMViewModel)sender).Affiche2 ? Visibility.Visible : Visibility.Collapsed;
                    // molView span is 4 when Affiche2 is false, filling columns 2 to 5; 1 when
                    // Separer is true, leaving column 3 to molView2; otherwise 2, covering columns
                    // 2 and 3.
                    Grid.SetColumnSpan(molView, !((PageOMViewModel)sender).Affiche2 ? 4 : (((PageOMViewModel)sender).Separer ? 1 : 2));

                    // With Separer the views sit side by side in columns 2 and 3; without it
                    // molView2 also spans columns 2 and 3, so both views occupy the same cells and
                    // overlap.
                    Grid.SetColumn(molView2, ((PageOMViewModel)sender).Separer ? 3 : 2);
                    Grid.SetColumnSpan(molView2, ((PageOMViewModel)sender).Separer ? 1 : 2);
                    break;

                case "Controle1":
                    // Decides which overlapping view draws on top: Controle1 true puts molView at
                    // 3 over molView2 at 2, and false swaps the two values.
                    Panel.SetZIndex(molView, ((PageOMViewModel)sender).Controle1 ? 3 : 2);
                    Panel.SetZIndex(molView2, ((PageOMViewModel)sender).Controle1 ? 2 : 3);
                    break;

                case "Affiche2":
                    // Shows or hides all four second-pane elements together.
                    molView2.Visibility = ((PageOMViewModel)sender).Affiche2 ? Visibility.Visible : Visibility.Collapsed;
                    omInfoBox2.Visibility = ((PageOMViewModel)sender).Affiche2 ? Visibility.Visible : Visibility.Collapsed;
                    gridSplitterOM2.Visibility = ((PageOMViewModel)sender).Affiche2 ? Visibility.Visible : Visibility.Collapsed;
                    grapheView2.Visibility = ((PageOMViewModel)sender).Affiche2 ? Visibility.Visible : Visibility.Collapsed;
                    // A span of 4 lets molView take over columns 3, 4 and 5 while the second pane
                    // is hidden.
                    Grid.SetColumnSpan(molView, ((PageOMViewModel)sender).Affiche2 ? 1 : 4);
                    // Turning the pane on puts molView2 alone in column 3, the side-by-side
                    // layout, whatever the Separer state; turning it off leaves molView2's cell as
                    // it was.
                    if (((PageOMViewModel)sender).Affiche2)
                    {
                        Grid.SetColumn(molView2, 3);
                        Grid.SetColumnSpan(molView2, 1);
                    }
                    break;

                default:
                    base.Vm_PropertyChanged(sender, e);
                    break;
            }
        }

        private void updateVisibility(object sender)
        {

        }

        protected override void construct()
        {
            // GridSolution and the splitter take their own width in columns 0 and 1, and UserGrid
            // fills the rest in column 2.
            MainGrid = new Grid();
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition());

            gridSolution = new GridSolution();
            gridSplitter = new GridSplitter()
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Stretch,
                ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                Width = 5,
                Background = System.Windows.Media.Brushes.Silver
            };

            UserGrid = new Grid()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };
            // Columns 0 and 5 are fixed at 250 pixels for the side panes, columns 1 and 4 fit the
            // 5-pixel splitters, and columns 2 and 3 split the remaining width equally between the
            // molecule views.
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(250) });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(250) });

            // Row 0 fits the info boxes and row 1 takes the rest for the graphs; the molecule
            // views span both rows.
            UserGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            UserGrid.RowDefinitions.Add(new RowDefinition());

            omInfoBox1 = new OMInfoBox() { Name = "omInfoBox1", Margin = new Thickness(2), MinWidth = 240, HorizontalAlignment = HorizontalAlignment.Stretch, Identifier = OMIdentifier.OM };
            grapheView = new Graphe2DView()
            {
                Name = "graphe2DView",
                GrapheIdentifier = ((PageOMViewModel)DataContext).GrapheIdentifier,
                DataContext = ((PageOMViewModel)DataContext).Graphe2DVM,
                Margin = new Thickness(2),
                MinWidth = 240,
                HorizontalAlignment = HorizontalAlignment.Stretch
            };
            gridSplitterOM1 = new GridSplitter()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                Width = 5,
                Background = System.Windows.Media.Brushes.Plum
            };
            // Each molecule view gets its own view model and an identifier derived from the page's
            // MolIdentifier, the second with the _2 suffix.
            molView = new MolView()
            {
                Name = "molView",
                MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier,
                DataContext = ((PageMolViewModel)DataContext).MolVM
            };
            molView2 = new MolView()
            {
                Name = "molView2",
                MolIdentifier = ((PageMolViewModel)DataContext).MolIdentifier + "_2",
                DataContext = ((PageMolViewModel)DataContext).MolVM2
            };
            gridSplitterOM2 = new GridSplitter()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                Width = 5,
                Background = System.Windows.Media.Brushes.Plum
            };
            grapheView2 = new Graphe2DView()
            {
                Name = "graphe2DView_2",
                GrapheIdentifier = ((PageOMViewModel)DataContext).GrapheIdentifier + "_2",
                DataContext = ((PageOMViewModel)DataContext).Graphe2DVM2,
                Margin = new Thickness(2),
                MinWidth = 240,
                HorizontalAlignment = HorizontalAlignment.Stretch
            };
            omInfoBox2 = new OMInfoBox() { Name = "omInfoBox2", Margin = new Thickness(2), MinWidth = 240, HorizontalAlignment = HorizontalAlignment.Stretch, Identifier = OMIdentifier.OM2 };

            Grid.SetColumn(omInfoBox1, 0);
            Grid.SetRow(omInfoBox1, 0);
            UserGrid.Children.Add(omInfoBox1);

            Grid.SetColumn(grapheView, 0);
            Grid.SetRow(grapheView, 1);
            UserGrid.Children.Add(grapheView);

            Grid.SetColumn(gridSplitterOM1, 1);
            Grid.SetRow(gridSplitterOM1, 0);
            Grid.SetRowSpan(gridSplitterOM1, 2);
            UserGrid.Children.Add(gridSplitterOM1);

            Grid.SetColumn(molView, 2);
            Grid.SetRow(molView, 0);
            Grid.SetRowSpan(molView, 2);
            UserGrid.Children.Add(molView);

            Grid.SetColumn(molView2, 3);
            Grid.SetRow(molView2, 0);
            Grid.SetRowSpan(molView2, 2);
            UserGrid.Children.Add(molView2);
            Grid.SetColumn(gridSplitterOM2, 4);
            Grid.SetRow(gridSplitterOM2, 0);
            Grid.SetRowSpan(gridSplitterOM2, 2);
            UserGrid.Children.Add(gridSplitterOM2);
            Grid.SetColumn(omInfoBox2, 5);
            Grid.SetRow(omInfoBox2, 0);
            UserGrid.Children.Add(omInfoBox2);
            Grid.SetColumn(grapheView2, 5);
            Grid.SetRow(grapheView2, 1);
            UserGrid.Children.Add(grapheView2);

            // Starts in the single-view layout, the same state the Affiche2 handler produces when
            // Affiche2 is false.
            molView2.Visibility = Visibility.Collapsed;
            gridSplitterOM2.Visibility = Visibility.Collapsed;
            omInfoBox2.Visibility = Visibility.Collapsed;
            grapheView2.Visibility = Visibility.Collapsed;
            Grid.SetColumnSpan(molView, 4);

            Grid.SetColumn(gridSolution, 0);
            Grid.SetColumn(gridSplitter, 1);
            Grid.SetColumn(UserGrid, 2);
            MainGrid.Children.Add(gridSolution);
            MainGrid.Children.Add(gridSplitter);
            MainGrid.Children.Add(UserGrid);

            AddChild(MainGrid);
        }
    }
}
