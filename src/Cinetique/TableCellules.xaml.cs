/*
 * Draws the cells of the Automate in the DataContext as a grid of ellipses, one per cell, each
 * filled through a binding to the cell's Brush. prepare rebuilds the grid on construction, on
 * load, on every measure pass and on a size-change message from the Messenger. The other automaton
 * messages only invalidate the visual and leave the cell colours to the bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Cinetique
{
    /// <summary>
    /// Logique d'interaction pour TableCellules.xaml
    /// </summary>
    public partial class TableCellules : UserControl
    {
        public TableCellules()
        {
            InitializeComponent();

            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.GenericMessage<MessageAutomate>>(this, parseMessageAutomate);
            prepare();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            prepare();
        }

        private void parseMessageAutomate(GalaSoft.MvvmLight.Messaging.GenericMessage<MessageAutomate> parametre)
        {
            switch(parametre.Content.Message)
            {
                case MESSAGE_AUTOMATE.TailleChanged:
                    prepare();
                    break;
                case MESSAGE_AUTOMATE.SimulationChanged:
                    this.InvalidateVisual();
                    break;
                case MESSAGE_AUTOMATE.UpdateAll:
                    this.InvalidateVisual();
                    break;
                case MESSAGE_AUTOMATE.UpdateCellule:
                    this.InvalidateVisual();
                    break;
            }
        }

        private void prepare()
        {
            var simu = this.DataContext as Automate;
            // Nothing is built until the DataContext is an Automate, which is why prepare also
            // runs on load and on measure.
            if (simu == null) { return; }

            grid.Children.Clear();
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();

            for (int i = 0; i < simu.NbRow; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            for (int i = 0; i < simu.NbCol; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }
            
            // Cells are read row by row: with NbCol = 4, row 1 column 2 uses index 6, so Cellules
            // needs NbRow * NbCol entries.
            int iCel = 0;
            for (int i = 0; i < simu.NbRow; i++)
            {
                for (int j = 0; j < simu.NbCol; j++)
                {
                    Ellipse elli = new Ellipse();
                    elli.Fill = simu.Cellules[iCel].Color();
                    Grid.SetColumn(elli, j);
                    Grid.SetRow(elli, i);
                    elli.DataContext = simu.Cellules[iCel++];
                    // The binding replaces the Fill set above, so the Fill follows the cell's
                    // Brush.
                    elli.SetBinding(Ellipse.FillProperty, "Brush");
                    grid.Children.Add(elli);
                }
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // Rebuilds every ellipse on each measure pass before the children are measured.
            prepare();
            return base.MeasureOverride(constraint);
        }
    }
}
