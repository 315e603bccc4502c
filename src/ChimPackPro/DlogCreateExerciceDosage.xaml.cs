/*
 * Code-behind for the dialog that saves a titration, either as an exercise or as the simulation in
 * progress, with all state kept in its view model DataContext. The constructor passes the two
 * flags to the view model and picks the title. Loaded forwards to the view model's OnLoaded. Exo,
 * EnregistreInCollection and FileName forward to the view model, so the caller reads the results
 * once the dialog is closed.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogCreateExerciceDosage.xaml
    /// </summary>
    public partial class DlogCreateExerciceDosage : Window
    {

        #region constructeur

        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        public DlogCreateExerciceDosage(bool forBibliotheque, bool forExercice)
        {
            // Must run first: the casts below expect DataContext to already be a
            // DlogCreateExerciceDosageViewModel.
            InitializeComponent();

            ((DlogCreateExerciceDosageViewModel)DataContext).EnregistreInCollection = forBibliotheque;
            ((DlogCreateExerciceDosageViewModel)DataContext).ForExercice = forExercice;
            Title = forExercice ? "Création d'un exercice sur un titrage" : "Sauvegarde du titrage simulé en cours";
            Loaded += new RoutedEventHandler(dlog_Loaded);
        }

        private void dlog_Loaded(object sender, RoutedEventArgs e)
        {

            ((DlogCreateExerciceDosageViewModel)DataContext).OnLoaded();
          
        }
        #endregion

        #region Methodes
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a dialog opened with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }
        #endregion

        #region bindings


        /// <summary>
        /// Obtient ou définit le paramètre Exo
        /// </summary>
        public ChimSol.Dosage Exo
        {
            get { return ((DlogCreateExerciceDosageViewModel)DataContext).Exo; }
            set { ((DlogCreateExerciceDosageViewModel)DataContext).Exo = value; }
        }

        /// <summary>
        /// Obtient ou définit le paramètre EnregistreInCollection
        /// </summary>
        public bool EnregistreInCollection
        {
            get { return ((DlogCreateExerciceDosageViewModel)DataContext).EnregistreInCollection; }
        }

        /// <summary>
        /// Obtient ou définit le paramètre FileName
        /// </summary>
        public string FileName
        {
            get { return ((DlogCreateExerciceDosageViewModel)DataContext).FileName; }
        }
        #endregion

        /// <summary>
        /// Selects the whole text on focus so typing replaces it.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

    }
}
