using EvroZa;
using Classification;
using Composants;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Media;
using Thermo;
using System.Windows.Input;


namespace ChimPackPro
{
    public partial class DlogEditeurStability : RibbonWindow
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public DlogEditeurStability()
        {
            // The element buttons are built in code after InitializeComponent, because grid_metaux
            // only exists once the XAML has been loaded.
            InitializeComponent();
            populateGrid(grid_metaux);
            // « Revenir » : le modèle de vue renvoie le diagramme tel qu'il était à l'ouverture
            Messenger.Default.Register<GenericMessage<StabilityDiagram>>(this, (parametre) => Stability = parametre.Content);
        }

        public StabilityDiagram Stability
        {
            // Reading this property commits the dialog: Finalise copies the form, or the
            // hand-drawn construction, into the diagram before it is returned.
            get
            {
                (DataContext as DlogEditeurStabilityViewModel).Finalise();
                return (DataContext as DlogEditeurStabilityViewModel).Stability;
            }
            set
            {
                // A copy of the incoming diagram is edited, so cancelling leaves the caller's
                // object untouched. A null value keeps the current diagram, but Prepare still
                // reloads the form from it.
                if (value != null) (DataContext as DlogEditeurStabilityViewModel).Simulation = new StabilityDiagram(value);
                (DataContext as DlogEditeurStabilityViewModel).Prepare();
            }
        }

        /// <summary>
        /// Modifie le résultat de la boite de dialogue comme etant vrai
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        /// <summary>
        /// Remplir la grille avec les éléments
        /// </summary>
        /// <param name="grid"></param>
        private void populateGrid(Grid grid)
        {
            // The grid has 18 columns, one per group, and 9 rows. Group and period from
            // ClassificationUtil are 1-based, so they are shifted by one to give grid indices.
            for (int i = 0; i < 18; i++)   // grille classification 18 par 8
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            for (int i = 0; i < 9; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Z runs from 1 to 102; each button's label is the element symbol, which is later
            // passed on to SelectMetal.
            for (int i = 1; i < 103; i++)  // i est le Z de l'élément
            {
                RibbonButton b = new RibbonButton();
                b.Width = 25;
                b.Height = 25;
                b.Label = ClassificationDB.SymbolByZ(i);

                int period = 0;
                int group = 0;
                ClassificationUtil.BLOC bl = ClassificationUtil.BLOC.S;
                ClassificationUtil.position(i, out period, out group, out bl);
                // Period 9 is placed in the row used for period 8.
                if (period == 9) period--;

                Grid.SetRow(b, period - 1);
                Grid.SetColumn(b, group - 1);

                b.Background = new SolidColorBrush(ClassificationUtil.ColorByBloc(bl));
                b.IsEnabled = true;

                b.Click += b_Click;

                grid.Children.Add(b);
            }
        }

            /// <summary>
        /// ajout d'un métal dans la cible des simulations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_Click(object sender, RoutedEventArgs e)
        {
            // The button label holds the element symbol, so it serves directly as the metal name.
            RibbonButton but = sender as RibbonButton;
            (DataContext as DlogEditeurStabilityViewModel).SelectMetal(but.Label);
        }
        /// <summary>
        /// sélection du texte dans la textBox qui obtiend le focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// Affichage du menu contextuel avec le bouton droit de la souris
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onMouseRight(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The view model builds a new menu on every right click, and it replaces the window's
            // ContextMenu before being opened.
            ContextMenu = (DataContext as DlogEditeurStabilityViewModel).OnMouseRightButtonDown(sender, e);
            ContextMenu.IsOpen = true;
        }
        /// <summary>
        /// quand l'ouverture de la ListView se produit => ouvrir la liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplitButtonDB_Opened(object sender, RoutedEventArgs e)
        {
            // A click on the menu does not select its row (the menu handles the click): the row
            // whose list opens is made the selected one, which SplitButtonDB updates.
            var vm = DataContext as DlogEditeurStabilityViewModel;
            vm.SelectedSystemeIndex = vm.SystemeListe.IndexOf((sender as MenuItem).DataContext as ItemStability);
            vm.SplitButtonDB(true);
        }
        /// <summary>
        /// quand la liste est refermée, on valide la liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplitButtonDB_Closed(object sender, RoutedEventArgs e)
        {
            (DataContext as DlogEditeurStabilityViewModel).SplitButtonDB(false);
        }
    }
}
