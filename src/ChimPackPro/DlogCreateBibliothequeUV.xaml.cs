/*
 * Code-behind for the window that saves a UV spectrum. It forwards the spectrum, the save-target
 * flag and the chosen file name to and from the DlogCreateBibliothequeUVViewModel used as
 * DataContext. The constructor configures that view model, Loaded hands control to its OnLoaded,
 * and OK closes the window so the caller can read SpectreUV and FileName.
 */
using System.Windows;
using System.Windows.Controls;

using Spectrosopie;
using Simulation;

namespace ChimPackPro
{
    /// <summary>
    /// Sauvegarde des propriétés d'un spectre UV
    /// </summary>
    public partial class DlogCreateBibliothequeUV : Window
    {
        /// <summary>
        /// Every cast assumes InitializeComponent has set the DataContext to a
        /// DlogCreateBibliothequeUVViewModel, otherwise it throws. ForExercice is always false for
        /// this dialog.
        /// </summary>
        public DlogCreateBibliothequeUV(bool forBibliotheque)
        {
            InitializeComponent();
            ((DlogCreateBibliothequeUVViewModel)this.DataContext).EnregistreInCollection = forBibliotheque;
            ((DlogCreateBibliothequeUVViewModel)this.DataContext).ForExercice = false;
            this.Title = "Sauvegarde du spectre UV en cours";
            Loaded += new RoutedEventHandler(dlog_Loaded);
        }

        private void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            ((DlogCreateBibliothequeUVViewModel)this.DataContext).OnLoaded();
            
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // For a window opened with ShowDialog, setting DialogResult closes it and makes
            // ShowDialog return true.
            this.DialogResult = true;
        }

        #region Accesseurs
        /// <summary>
        /// Le spectre UV pour le viewmodel
        /// </summary>
        public SpectreUVEntryDB SpectreUV { get  { return ((DlogCreateBibliothequeUVViewModel)this.DataContext).SpectreUV; } 
            set { ((DlogCreateBibliothequeUVViewModel)this.DataContext).SpectreUV = value; } }
        
        public bool EnregistreInCollection { get { return ((DlogCreateBibliothequeUVViewModel)this.DataContext).EnregistreInCollection; } }
        
        public string FileName { get { return ((DlogCreateBibliothequeUVViewModel)this.DataContext).FileName; } }
        #endregion

        /// <summary>
        /// Selecting all the text on focus lets typing replace the whole value.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

    }
}
