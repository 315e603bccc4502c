/*
 * Builds a page in code. construct lays out a solution panel, a splitter and a user area that
 * holds a molecule view beside a graph view, above a slider and a run button. The constructor then
 * binds both views to the view model's sub-models. Vm_PropertyChanged keeps the layout and the
 * slider in step with the view model. Slider moves flow back to the view model through its
 * ValueChanged method, and the button runs the view model's DoRun command.
 */
using EvroZa;
using TelbeTra;
using ChimPackPro.ViewModel;
using ChimPackPro.Dialogue;
using System;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ChimPackPro.View
{
    public class PageEpotCR : PageBaseGrapheMol
    {
        
        protected TextBox lateralTextBox;
        protected Image lateralImage;
        protected Slider slider;
        protected Button button;
        protected Grid controlGrid;

        /// <summary>
        /// The body dereferences grapheView and molView, so construct must already have created
        /// them; the identifier taken from the view model replaces the fixed EpotCR set in
        /// construct.
        /// </summary>
        public PageEpotCR() : base(ViewModel.ViewModelLocator.PageEpotCRViewModel, "EpotCR", true, true)
        {
            //  Un peu lourd à mon goût
            grapheView.GrapheIdentifier = ((PageEpotCRViewModel)this.DataContext).GrapheIdentifier;
            molView.DataContext = ((PageMolViewModel)this.DataContext).MolVM;
            grapheView.DataContext = Vm.Graphe2DVM;
        }

        #region Events
        public override void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ShowGraphe":
                    // With the graph hidden, the molecule view spans both star columns of UserGrid
                    // and so takes the whole width; when the graph is shown, the molecule view
                    // returns to the left column only.
                    if (((PageEpotCRViewModel)(Vm)).ShowGraphe)
                    {
                        Grid.SetColumnSpan(molView, 1);
                        grapheView.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Grid.SetColumnSpan(molView, 2);
                        grapheView.Visibility = Visibility.Collapsed;
                    }
                    break;
                case "Step":
                    // Setting Value raises slider_ValueChanged when the value actually changes, so
                    // a Step from the view model is echoed back through ValueChanged; the slider
                    // also clamps Value to its current Maximum, e.g. Step 12 with MaxStep 10 shows
                    // 10.
                    slider.Value = ((PageEpotCRViewModel)(Vm)).Step;
                    break;
                case "MaxStep":
                    slider.Maximum = ((PageEpotCRViewModel)(Vm)).MaxStep;
                    break;
                default:
                    base.Vm_PropertyChanged(sender, e);
                    break;
            }

        }

        #endregion Events
        #region Constructor
        protected override void construct()
        {
            BitmapImage image;

            grapheView = null;
            molView = null;


            // Three columns: the solution panel and the splitter size to their content, and
            // UserGrid takes the rest.
            MainGrid = new Grid();
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition());

            gridSolution = new GridSolution();
            gridSplitter = new GridSplitter() { HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Stretch, ResizeBehavior = GridResizeBehavior.PreviousAndNext, Width = 5, Background = Brushes.Silver };

            UserGrid = new Grid() { HorizontalAlignment = HorizontalAlignment.Stretch };
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            UserGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            // Row 0 stretches for the views; row 1 is a fixed 34-pixel strip for the slider and
            // the button.
            UserGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(34) });

            grapheView = new Graphe2DView() { Name = "graphe2DView", Margin = new Thickness(2) };
            grapheView.GrapheIdentifier = "EpotCR";
            Grid.SetColumn(grapheView, 1);
            Grid.SetRow(grapheView, 0);
            UserGrid.Children.Add(grapheView);

            molView = new MolView() { Name = "molView", HorizontalAlignment = HorizontalAlignment.Stretch };
            Grid.SetColumn(molView, 0);
            Grid.SetRow(molView, 0);
            UserGrid.Children.Add(molView);

            image = new BitmapImage(new Uri(@"/ChimPackPro;component/Images/GO.ico", UriKind.Relative));
            Image goImage = new Image() { Source = image };

            slider = new Slider() { Margin = new Thickness(5), SmallChange = 1, Height = 24 };
            slider.ValueChanged += slider_ValueChanged;

            

            // The button carries no click handler; pressing it executes the view model's DoRun
            // command.
            button = new Button() { Margin = new Thickness(5), Height = 24, Width = 24, Content = goImage, Command = ((PageEpotCRViewModel)(Vm)).DoRun };

            Grid.SetColumn(slider, 0);
            Grid.SetColumn(button, 1);

            controlGrid = new Grid();
            controlGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }); 
            controlGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(34) });
            controlGrid.Children.Add(slider);
            controlGrid.Children.Add(button);

            Grid.SetColumn(controlGrid, 0);
            Grid.SetRow(controlGrid, 1);
            // Spanning both columns puts the control strip under the molecule and graph views
            // together.
            Grid.SetColumnSpan(controlGrid, 2);
            UserGrid.Children.Add(controlGrid);


            Grid.SetColumn(gridSolution, 0);
            Grid.SetColumn(gridSplitter, 1);
            Grid.SetColumn(UserGrid, 2);
            MainGrid.Children.Add(gridSolution);
            MainGrid.Children.Add(gridSplitter);
            MainGrid.Children.Add(UserGrid);

            AddChild(MainGrid);
        }
        #endregion

        /// <summary>
        /// Forwards every slider change, whether dragged by the user, set from Step or clamped by a
        /// new MaxStep, to the view model.
        /// </summary>
        void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ((PageEpotCRViewModel)(Vm)).ValueChanged(slider.Value);
        }

        private void DoRun()
        {
        }
    }
}
