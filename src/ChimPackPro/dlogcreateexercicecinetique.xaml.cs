/*
 * Code-behind of the window that saves the current kinetic study or turns it into an exercise; it
 * passes the two modes to its view model, forwards Loaded to the view model's OnLoaded, and
 * exposes the view model's Exo, EnregistreInCollection and FileName to the caller.
 */
using System.Windows;
using System.Windows.Controls;


namespace ChimPackPro
{
    public partial class DlogCreateExerciceCinetique : Window
    {
        public DlogCreateExerciceCinetique(bool forBibliotheque, bool forExercice)
        {
            // InitializeComponent runs first because the lines below cast DataContext to the view
            // model and fail if it is not in place by then.
            InitializeComponent();
            ((DlogCreateExerciceCinetiqueViewModel)this.DataContext).EnregistreInCollection
                = forBibliotheque;
            ((DlogCreateExerciceCinetiqueViewModel)this.DataContext).ForExercice = forExercice;
            Title = (forExercice) ? "Création d'un exercice sur une étude cinétique" : "Sauvegarde de l'étude cinétique en cours";
            this.Loaded += new RoutedEventHandler(dlog_Loaded);


        }

        void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            ((DlogCreateExerciceCinetiqueViewModel)this.DataContext).OnLoaded();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            this.DialogResult = true;
        }

        //-------------------------------------------------------------------------
        //  les proprietes publiques
        //-------------------------------------------------------------------------
        //

        public Cinetique.CinetiqueEntry Exo 
        { 
            get 
            {
                // Each read asks the view model, which builds a new entry holding the current
                // edits.
                return ((DlogCreateExerciceCinetiqueViewModel)this.DataContext).Exo;
            }
            set
            {
                ((DlogCreateExerciceCinetiqueViewModel)this.DataContext).Exo = value;
            }
        }
        
        public bool EnregistreInCollection
        {
            get
            {
                return ((DlogCreateExerciceCinetiqueViewModel)this.DataContext).EnregistreInCollection;
            }
        }

        public string FileName
        {
            get
            {
                return ((DlogCreateExerciceCinetiqueViewModel)this.DataContext).FileName;
            }
        }

        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting the whole text on focus lets typing replace it at once.
            TextBox textbox = sender as TextBox;
            textbox.SelectAll();
        }
    }
}
