/*
 * Window for saving a Mecanisme study or making it into an exercise; it only passes its flags to
 * the DlogCreateExerciceMecanismeViewModel in its DataContext and forwards Exo, FileName and
 * EnregistreInCollection from it.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using ChimPackPro.DataBase;
using Thermo;
using Cinetique;


namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogCreateExerciceMecanisme.xaml
    /// </summary>

    public partial class DlogCreateExerciceMecanisme : Window
    {


        /// <summary>
        /// The casts rely on InitializeComponent having set the DataContext; forExercice chooses
        /// between the exercise title and the save title.
        /// </summary>
        public DlogCreateExerciceMecanisme(bool forBibliotheque, bool forExercice)
        {
            InitializeComponent();
            (this.DataContext as DlogCreateExerciceMecanismeViewModel).EnregistreInCollection = forBibliotheque;
            (this.DataContext as DlogCreateExerciceMecanismeViewModel).ForExercice = forExercice;
            this.Title = forExercice ? "Création d'un exercice sur l'étude d'un mécanisme" : "Sauvegarde de l'étude du mécanisme en cours";
            this.Loaded += dlog_Loaded;
        }

        /// <summary>
        /// Runs the view model's load logic after the window appears.
        /// </summary>
        private void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as DlogCreateExerciceMecanismeViewModel).OnLoaded();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window shown with ShowDialog, which then returns true.
            this.DialogResult = true;
        }

        //public methodes

        public Mecanisme Exo
        {
            // Both accessors go straight to the view model, so what reading returns depends on it.
            get { return (this.DataContext as DlogCreateExerciceMecanismeViewModel).Exo; }
            set { (this.DataContext as DlogCreateExerciceMecanismeViewModel).Exo = value;}
        }

        public bool EnregistreInCollection
        {
            get { return (this.DataContext as DlogCreateExerciceMecanismeViewModel).EnregistreInCollection; }
        }

        public String FileName
        {
            get { return (this.DataContext as DlogCreateExerciceMecanismeViewModel).FileName; }
        }

        //private

        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

       
    }
}
