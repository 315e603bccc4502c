/*
 * Wraps a DlogCreateBibliothequeRMNViewModel in a dialog for saving an RMN spectrum entry. The
 * constructor sets whether the entry goes into the collection and turns off ForExercice, and the
 * view model's OnLoaded runs once the window has loaded. A caller sets SpectreRMN before showing
 * the dialog. After OK, it reads SpectreRMN, EnregistreInCollection and FileName back. Every
 * member casts DataContext, so it must hold that view model type.
 */
using System.Windows;


namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogCreateBibliothequeRMN.xaml
    /// </summary>
    public partial class DlogCreateBibliothequeRMN : Window
    {
        public DlogCreateBibliothequeRMN(bool forBibliotheque)
        {
            // The casts below rely on DataContext being set once InitializeComponent has run.
            InitializeComponent();
            ((DlogCreateBibliothequeRMNViewModel)DataContext).EnregistreInCollection = forBibliotheque;
            ((DlogCreateBibliothequeRMNViewModel)DataContext).ForExercice = false;
            Title = "Sauvegarde du spectre RMN en cours";
            Loaded += dlog_Loaded;
        }
        private void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            ((DlogCreateBibliothequeRMNViewModel)DataContext).OnLoaded();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and makes ShowDialog return true.
            DialogResult = true;
        }

        /// <summary>
        /// Reading returns a new entry built from the edited fields, so it reflects edits made
        /// while the dialog was open.
        /// </summary>
        public Spectrosopie.SpectreRMNEntryDB SpectreRMN
        {
            get
            {
                return ((DlogCreateBibliothequeRMNViewModel)DataContext).SpectreRMN;
            }
            set
            {
                ((DlogCreateBibliothequeRMNViewModel)DataContext).SpectreRMN = value;
            }
        }
        public bool EnregistreInCollection
        {
            get
            {
                return ((DlogCreateBibliothequeRMNViewModel)DataContext).EnregistreInCollection;
            }
        }
        public string FileName
        {
            get
            {
                return ((DlogCreateBibliothequeRMNViewModel)DataContext).FileName;
            }
        }
        /// <summary>
        /// Selecting all the text on focus lets typing replace the current value at once.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as System.Windows.Controls.TextBox).SelectAll();
        }
    }
}
