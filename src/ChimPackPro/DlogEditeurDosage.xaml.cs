/*
 * Code-behind for a ribbon dialog that edits a Dosage. It builds five keypads of compound buttons
 * from the database and passes button clicks and the Analyse button on to the view model. Its
 * Dosage property reaches the view model's copy in both directions. Setting it loads the beaker
 * and burette recipients first, then hands the value on. Reading it first runs Finalise without
 * updating constants, so the result reflects what is on screen. It also answers messenger traffic:
 * "finalise" strings and Dosage messages such as the one restaure sends.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using ChimSol;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls.Ribbon;
using ChimPackPro.DataBase;

namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogEditeurDosage.xaml
    /// </summary>
    public partial class DlogEditeurDosage : RibbonWindow
    {
        public DlogEditeurDosage()
        {
            InitializeComponent();
            // Default recipient volumes, given as text, hold until a Dosage is assigned.
            becher.SelectedVolume = "100";
            burette.SelectedVolume = "25";

            // Any GenericMessage<string> or GenericMessage<Dosage> on the default messenger
            // reaches this window, including the "finalise" the view model broadcasts after a
            // recipient change.
            Messenger.Default.Register<GenericMessage<string>>(this, doAction);
            Messenger.Default.Register<GenericMessage<Dosage>>(this, doDosage);

            // Keypads are built once, at construction.
            this.populateGrid(this.grid_GENE1, PLACARD.GENE1);
            this.populateGrid(this.grid_GENE2, PLACARD.GENE2);
            this.populateGrid(this.grid_ORGA, PLACARD.ORGA);
            this.populateGrid(this.grid_CATION, PLACARD.CATION);
            this.populateGrid(this.grid_GENERIQUE, PLACARD.GENERIQUE);
        }

        private void doDosage(GenericMessage<Dosage> parametre)
        {
            Dosage = parametre.Content;
        }



        private void doAction(GenericMessage<string> parametre)
        {
            switch (parametre.Content)
            {
                // Copies the recipients into the view model's Dosage with constants updated,
                // unlike the property getter, which passes false.
                case "finalise":
                    ((DlogEditeurDosageViewModel)DataContext).Finalise(becher, burette, true);
                    break;
            }
        }
#region géré par VM
        public Dosage Dosage
        {
            // Reading the property has a side effect: the view model's Dosage is rewritten from
            // the current beaker and burette before being returned.
            get{ 
                ((DlogEditeurDosageViewModel)DataContext).Finalise(becher, burette, false);
                return ((DlogEditeurDosageViewModel)DataContext).Dosage;
            }
            set{
                becher.prepareData(value.BecherListe);
                burette.prepareData(value.BuretteListe);
                ((DlogEditeurDosageViewModel)DataContext).Dosage = value;
            }
        }
#endregion

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// construit une grille via le code avec des claviers de boutons
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="placard"></param>
        private void populateGrid(Grid grid, PLACARD placard)
        {
            int k;
            List<Tuple<string, int, int>> mylist;

            // The grid always gets five columns, while the row count k comes back through
            // ComposesInPlacard's out parameter.
            for (int i = 0; i < 5; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }
            
            mylist = ChimPackDB.ComposesInPlacard(placard, out k);

            for (int j = 0; j < k; j++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Each tuple is label, row and column; for example ("HCl", 0, 1) puts an HCl button in
            // the first row, second column.
            foreach (Tuple<string, int, int> item in mylist)
            {
                RibbonButton b = new RibbonButton();
                b.Label = item.Item1;
                Grid.SetRow(b, item.Item2);
                Grid.SetColumn(b, item.Item3);
                b.Background = Brushes.LightYellow;
                // All buttons share one handler; the button label alone identifies the compound.
                b.Click += new RoutedEventHandler(b_Click);
                grid.Children.Add(b);
            }
        }

        private void b_Click(object sender, RoutedEventArgs e)
        {
            ((DlogEditeurDosageViewModel)DataContext).SelectName(((RibbonButton)sender).Label);
        }

        /// <summary>
        /// Selecting all on focus lets typing replace the old value.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Analyse finalises first, then refreshes the species selection shown by the view.
        /// </summary>
        private void ButtonAnalyse_Click(object sender, RoutedEventArgs e)
        {
            ((DlogEditeurDosageViewModel)DataContext).Analyse(becher, burette);
        }

    }
}
