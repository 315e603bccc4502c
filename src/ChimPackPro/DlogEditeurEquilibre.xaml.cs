/*
 * Shows a ribbon dialog for editing one Equilibre or a list of Equilibres, and forwards every call
 * to the DlogEditeurEquilibreViewModel held in DataContext. Callers pass values in and read
 * results back through the Equilibre and Equilibres properties. They can also send these as
 * MvvmLight messages, which land on the same setters. At construction, species buttons for four
 * thermodynamic groups are built from ChimPackDB, and a click hands the button label to the view
 * model's SelectName. A "finalise" string message or any property read triggers the view model's
 * Finalise step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Media;
using JalteNex;
using ChimPackPro.DataBase;
using Composants;
using GalaSoft.MvvmLight.Messaging;
using Thermo;


namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogEditeurEquilibre.xaml
    /// </summary>
    public partial class DlogEditeurEquilibre : RibbonWindow
    {
        public DlogEditeurEquilibre()
        {
            // InitializeComponent must run first so that grid_NONMETAL and the other named grids
            // exist before populateGrid adds rows, columns and buttons to them.
            InitializeComponent();
            // This window is registered as the recipient, and each message type is routed to its
            // own handler; the Equilibre and Equilibres messages go through the property setters
            // below.
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.GenericMessage<string>>(this, doAction);
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.GenericMessage<Equilibre>>(this, doEquilibre);
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.GenericMessage<Equilibres>>(this, doEquilibres);

            // Menus extensibles
            populateGrid(grid_NONMETAL, BACTHERMO.NONMETAL);
            populateGrid(grid_METAL, BACTHERMO.METAL);
            populateGrid(grid_SOLUTION, BACTHERMO.SOLUTION);
            populateGrid(grid_ORGA, BACTHERMO.ORGA);
        }
        void doEquilibre(GenericMessage<Equilibre> parametre)
        {
            Equilibre = parametre.Content as Equilibre;
        }
        void doEquilibres(GenericMessage<Equilibres> parametre)
        {
            Equilibres = parametre.Content as Equilibres;
        }
        void doAction(GenericMessage<string> parametre)
        {
            string entree = parametre.Content as string;
            // Only "finalise" is acted on, calling Finalise(true); any other string, and a null
            // content, matches no case and is ignored.
            switch (entree)
            {
                case "finalise":
                    (this.DataContext as DlogEditeurEquilibreViewModel).Finalise(true);
                    break;
            }
        }
        /// <summary>
        /// Propriété de sortie renvoyée par le dialogue
        /// </summary>
        public Equilibre Equilibre
        {

            // Reading has a side effect: Finalise(false) runs on the view model before its
            // Equilibre is returned. Every access assumes DataContext is a
            // DlogEditeurEquilibreViewModel; otherwise the as-cast gives null and the call throws.
            get
            {
                (this.DataContext as DlogEditeurEquilibreViewModel).Finalise(false);
                return (this.DataContext as DlogEditeurEquilibreViewModel).Equilibre;
            }
            set
            {
                // A null value fails the is test, so null never overwrites the view model's
                // current Equilibre.
                if (value is Equilibre)
                {
                    (this.DataContext as DlogEditeurEquilibreViewModel).Equilibre = value;
                }
            }
        }

        /// <summary>
        /// Propriété de sortie renvoyée par le dialogue
        /// </summary>
        public Equilibres Equilibres
        {
            // Same pattern as Equilibre: Finalise(false) runs first, then the view model's list is
            // returned.
            get
            {
                (this.DataContext as DlogEditeurEquilibreViewModel).Finalise(false);
                return (this.DataContext as DlogEditeurEquilibreViewModel).Equilibres;
            }
            set
            {
                if (value is Equilibres)
                {
                    (this.DataContext as DlogEditeurEquilibreViewModel).Equilibres = value;
                }
            }
        }

        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it and makes
            // ShowDialog return true.
            this.DialogResult = true;
        }

        private void populateGrid(Grid grid, BACTHERMO bac)
        {
            // 5 colonnes
            for (int i = 0; i < 5; i++)
            {
                // Columns are appended rather than reset; the constructor calls this once per
                // grid.
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

           
            int nombreLigne; // Indice de la dernière ligne du tableau

            // Liste de tuple nom espece, ligne, colonne
            var listeEspece = ChimPackDB.EspeceInBacThermo(bac, out nombreLigne);

            // nombreLigne is the last row index, not a count, hence the <= test: a value of 3
            // creates rows 0 to 3, four in all.
            for (int i = 0; i <= nombreLigne; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }
  

            // Ajout des boutons de choix des espèces
            foreach (Tuple<string, int, int> tuple in listeEspece)
            {
                var bouton = new RibbonButton();
                bouton.Label = tuple.Item1;
                // Each tuple gives species name, row and column, so the button lands in the cell
                // ChimPackDB assigned to that species.
                Grid.SetRow(bouton, tuple.Item2);
                Grid.SetColumn(bouton, tuple.Item3);
                bouton.Background = Brushes.LightYellow;
                bouton.Click += new RoutedEventHandler(b_Click);
                grid.Children.Add(bouton);
            }
        }

        private void b_Click(object sender, EventArgs e)
        {
            (this.DataContext as DlogEditeurEquilibreViewModel).SelectName((sender as RibbonButton).Label);
        }

        /// <summary>
        /// Selecting all on focus lets a typed value replace the old text instead of being inserted
        /// into it.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

    }
}
