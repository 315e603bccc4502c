/*
 * Code-behind for the dialog that saves a frontier-orbitals study or makes an exercise from it.
 * The constructor passes its two flags to the view model that XAML places in DataContext and picks
 * the title. It also defers the view model's OnLoaded until the window has loaded. OK closes with
 * DialogResult true, after which the caller reads Exo, EnregistreInCollection and FileName.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ChimPackPro.DataBase;
using TelbeTra;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogCreateExerciceOrbitalesFrontieres.xaml
    /// </summary>
    public partial class DlogCreateExerciceOrbitalesFrontieres : Window
    {
        /// <summary>
        /// Runs after InitializeComponent, because DataContext must already hold the view model for
        /// the casts to succeed.
        /// </summary>
        public DlogCreateExerciceOrbitalesFrontieres(bool forBibliotheque, bool forExercice)
        {
            InitializeComponent();
            ((DlogCreateExerciceOrbitalesFrontieresViewModel)DataContext).EnregistreInCollection = forBibliotheque;
            ((DlogCreateExerciceOrbitalesFrontieresViewModel)DataContext).ForExercice = forExercice;
            Title = forExercice ? "Création d'un exercice sur l'étude d'orbitales frontières" : "Sauvegarde de l'étude d'orbitales frontières en cours";
            this.Loaded += new RoutedEventHandler(dlog_Loaded);
        }

        void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            ((DlogCreateExerciceOrbitalesFrontieresViewModel)DataContext).OnLoaded();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Each read goes to the view model, which builds a new study from the current field
        /// values.
        /// </summary>
        public Orbitales.OrbitalesFrontieres Exo
        {
            get { return ((DlogCreateExerciceOrbitalesFrontieresViewModel)DataContext).Exo; }
            set { ((DlogCreateExerciceOrbitalesFrontieresViewModel)DataContext).Exo = value; }
        }

        public bool EnregistreInCollection
        {
            get { return ((DlogCreateExerciceOrbitalesFrontieresViewModel)DataContext).EnregistreInCollection; }
        }

        public String FileName
        {
            get { return ((DlogCreateExerciceOrbitalesFrontieresViewModel)DataContext).FileName; }
        }

        /// <summary>
        /// Selects the whole text on focus, so typing replaces it.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
    }
}
