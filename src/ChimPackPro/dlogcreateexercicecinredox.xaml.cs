/*
 * Code-behind of the window that saves the current intensité-potentiel curves or turns them into
 * an exercise. The constructor passes the library and exercise modes to the view model and picks
 * the title. Loaded is forwarded to the view model's OnLoaded, and OK closes the dialog with a
 * true result. Exo, EnregistreInCollection and FileName read through to the view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    public partial class DlogCreateExerciceCinRedox : Window 
    {
 
        public DlogCreateExerciceCinRedox(bool forBibliotheque, bool forExercice)
        {
            // Runs before the DataContext casts below, which need the view model to be in place.
            InitializeComponent();

            ((DlogCreateExerciceCinRedoxViewModel)this.DataContext).EnregistreInCollection = forBibliotheque;
            ((DlogCreateExerciceCinRedoxViewModel)this.DataContext).ForExercice = forExercice;
            Title = (forExercice) ?
                    "Création d'un exercice à partir de courbes intensité-potentiel" :
                    "Sauvegarde des courbes intensité-potentiel en cours";
            this.Loaded += new RoutedEventHandler(dlog_Loaded);
           

        }

        //---------------------------------------------------------------------
        //  main functions
        //---------------------------------------------------------------------
        //

        void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            ((DlogCreateExerciceCinRedoxViewModel)this.DataContext).OnLoaded();            
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Closes a dialog opened with ShowDialog, which then returns true.
            this.DialogResult = true;
        }

        //-------------------------------------------------------------------------
        //  les proprietes publiques
        //-------------------------------------------------------------------------
        //

        public ChimSol.EtudeCinRedox Exo 
        { 
            get 
            {
                // Each read asks the view model, which writes the current edits into its working
                // object before returning it.
                return ((DlogCreateExerciceCinRedoxViewModel)this.DataContext).Exo;
            }
            set
            {
                ((DlogCreateExerciceCinRedoxViewModel)this.DataContext).Exo = value;
            }
        }
        
        public bool EnregistreInCollection
        {
            get
            {
                return ((DlogCreateExerciceCinRedoxViewModel)this.DataContext).EnregistreInCollection;
            }
        }

        public string FileName
        {
            get
            {
                return ((DlogCreateExerciceCinRedoxViewModel)this.DataContext).FileName;
            }
        }

        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selects the focused text so typing replaces it.
            TextBox textbox = sender as TextBox;
            textbox.SelectAll();
        }
    }
}
