/*
 * Dialog for creating a spectroscopy exercise or for saving the current spectrum. It passes its
 * constructor flags and source to the view model in its DataContext and forwards that view model's
 * results through its own properties.
 */
using Spectrosopie;
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    public partial class DlogCreateExerciceSpectro : Window
    {
        public DlogCreateExerciceSpectro(bool forBibliotheque, bool forExercice, string source)
        {
            InitializeComponent();

            // The view model must already be in DataContext once InitializeComponent returns,
            // because the cast would fail on any other type.
            DlogCreateExerciceSpectroViewModel ct = ((DlogCreateExerciceSpectroViewModel)(this.DataContext));
            ct.EnregistreInCollection = forBibliotheque;
            ct.ForExercice = forExercice;
            ct.Source = source;

            // The title shows the mode: exercise creation, or saving the spectrum.
            Title = forExercice ? "Création d'un exercice de spectroscopie" : "Sauvegarde du spectre en cours";
            // OnLoaded runs after the window is shown, so it sees the three values set above.
            this.Loaded += new RoutedEventHandler(dlog_Loaded);
        }

        #region Handlers
        void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            ((DlogCreateExerciceSpectroViewModel)(this.DataContext)).OnLoaded();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        #endregion

        #region properties
        /// <summary>
        /// Exo, EnregistreInCollection and FileName all read or write the view model directly, so
        /// callers can read the results after ShowDialog.
        /// </summary>
        public ExerciceSpectroEntryDB Exo
        {
            get { return ((DlogCreateExerciceSpectroViewModel)(this.DataContext)).Exo; }
            set { ((DlogCreateExerciceSpectroViewModel)(this.DataContext)).Exo = value; }
        }

        public bool EnregistreInCollection
        {
            get { return ((DlogCreateExerciceSpectroViewModel)(this.DataContext)).EnregistreInCollection; }
        }

        public string FileName
        {
            get { return ((DlogCreateExerciceSpectroViewModel)(this.DataContext)).FileName; }
        }
        /// <summary>
        /// Selecting all text on focus lets the user overwrite the field by typing.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
        #endregion
    }
}
