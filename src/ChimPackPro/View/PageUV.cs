/*
 * Builds its own layout in construct: a solution panel, a splitter, and a user area whose left
 * column overlays the graph and molecule views while a 250-wide right column stacks a read-only
 * text box over an image. The constructor needs grapheView and molView to exist before it binds
 * them. Vm_PropertyChanged copies PageUVViewModel's colour, visibility and span values onto these
 * controls and hands any other property name to the base handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EvroZa;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using Microsoft.Scripting.Hosting;
using ChimPackPro.ViewModel;
using ChimPackPro.Dialogue;
namespace ChimPackPro.View
{
    public class PageUV : PageBaseGrapheMol
    {
        /// <summary>
        /// Read-only box in UserGrid column 1, row 0, starting collapsed; its Background follows
        /// CouleurSolution.
        /// </summary>
        protected TextBox lateralTextBox;
        /// <summary>
        /// Image in column 1, row 1 under lateralTextBox, shown only while AfficheCercleChromatique
        /// is true.
        /// </summary>
        protected Image lateralImage;

        public PageUV() : base(ChimPackPro.ViewModel.ViewModelLocator.PageUVViewModel, "UV", flag_afficheMol: true)
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageUVViewModel)(this.DataContext)).GrapheIdentifier;
            molView.DataContext = ((ViewModel.PageMolViewModel)(this.DataContext)).MolVM;
            // The graph draws Vm's Graphe2DVM rather than the page's DataContext.
            grapheView.DataContext = Vm.Graphe2DVM;

        }
        /// <summary>
        /// Matches e.PropertyName against fixed strings and re-reads the current value from Vm cast
        /// to PageUVViewModel, which throws InvalidCastException if Vm is another type.
        /// </summary>
        public override void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            switch (e.PropertyName)
            {
                case "CouleurSolution":
                    {
                        lateralTextBox.Background = ((PageUVViewModel)Vm).CouleurSolution;
                    }
                    break;
                case "AfficheCouleurSolution":
                    {
                        lateralTextBox.Visibility = ((PageUVViewModel)Vm).AfficheCouleurSolution ? Visibility.Visible : Visibility.Collapsed;

                    }
                    break;
                // Only the text box is respanned; with RowSpan 2 it covers both rows, and
                // lateralImage, added later, draws over it where both are visible.
                case "RowSpan":
                    {
                        Grid.SetRowSpan(lateralTextBox, ((PageUVViewModel)Vm).RowSpan);

                    }
                    break;
                // With ColSpan 2 the graph and molecule views stretch across the 250-wide column
                // too, lying under the side controls added after them.
                case "ColSpan":
                    {
                        Grid.SetColumnSpan(grapheView, ((PageUVViewModel)Vm).ColSpan);
                        Grid.SetColumnSpan(molView, ((PageUVViewModel)Vm).ColSpan);

                    }
                    break;
                case "AfficheCercleChromatique":
                    {
                        lateralImage.Visibility = ((PageUVViewModel)Vm).AfficheCercleChromatique ? Visibility.Visible : Visibility.Collapsed;

                    }
                    break;

                default:
                    {
                        base.Vm_PropertyChanged(sender, e);

                    }
                    break;

            }


        }
        protected override void construct()
        {
            //---------État initial---------------------------
            grapheView = null;
            molView = null;


            //---------State Molécule ou Graphe---------------
            MainGrid = new Grid();
            // Columns 0 and 1 size to gridSolution and the splitter; the third, star-sized by
            // default, gives UserGrid the remaining width.
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition());

            gridSolution = new GridSolution();


            // PreviousAndNext makes dragging this column-1 splitter resize columns 0 and 2.
            gridSplitter = new GridSplitter()
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Stretch,
                ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                Width = 5,
                Background = Brushes.Silver
            };


            UserGrid = new Grid() { HorizontalAlignment = HorizontalAlignment.Stretch };

            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            // The fixed 250 matches the Width of lateralTextBox and lateralImage; column 0 takes
            // whatever width is left.
            UserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(250) });

            UserGrid.RowDefinitions.Add(new RowDefinition());
            UserGrid.RowDefinitions.Add(new RowDefinition());

            // grapheView and molView share column 0 across both rows; molView starts collapsed, so
            // the graph is what shows first.
            grapheView = new EvroZa.Graphe2DView() { Name = "graphe2DView", Margin = new Thickness(2) };

            Grid.SetColumn(grapheView, 0);
            Grid.SetRow(grapheView, 0);
            Grid.SetRowSpan(grapheView, 2);
            UserGrid.Children.Add(grapheView);

            molView = new TelbeTra.MolView() { Name = "molView", HorizontalAlignment = HorizontalAlignment.Stretch };
            molView.Visibility = Visibility.Collapsed;

            Grid.SetColumn(molView, 0);
            Grid.SetRow(molView, 0);
            Grid.SetRowSpan(molView, 2);
            UserGrid.Children.Add(molView);

            lateralTextBox = new TextBox();
            lateralTextBox.Width = 250;
            lateralTextBox.Text = "Couleur de la solution";
            lateralTextBox.IsReadOnly = true;
            lateralTextBox.HorizontalContentAlignment = HorizontalAlignment.Center;
            lateralTextBox.VerticalContentAlignment = VerticalAlignment.Center;
            lateralTextBox.TextWrapping = TextWrapping.Wrap;
            lateralTextBox.Visibility = Visibility.Collapsed; ;

            Grid.SetColumn(lateralTextBox, 1);
            Grid.SetRow(lateralTextBox, 0);
            UserGrid.Children.Add(lateralTextBox);

            // Relative pack URI to an image resource built into the ChimPackPro assembly.
            var uri = new Uri("/ChimPackPro;component/Images/CercleChromatique.png", UriKind.Relative);
            lateralImage = new Image();
            lateralImage.Width = 250;
            lateralImage.Source = new BitmapImage(uri);
            lateralImage.Visibility = Visibility.Collapsed;

            Grid.SetColumn(lateralImage, 1);
            Grid.SetRow(lateralImage, 1);
            UserGrid.Children.Add(lateralImage);


            // These columns must line up with MainGrid's three definitions: solution panel,
            // splitter, then UserGrid.
            Grid.SetColumn(gridSolution, 0);

            Grid.SetColumn(gridSplitter, 1);

            Grid.SetColumn(UserGrid, 2);

            MainGrid.Children.Add(gridSolution);

            MainGrid.Children.Add(gridSplitter);

            MainGrid.Children.Add(UserGrid);
            this.AddChild(MainGrid);
        }

    }
}
