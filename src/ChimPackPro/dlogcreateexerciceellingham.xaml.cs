/*
 * Edits a DiagrammeEllingham for a plain save or as an exercise, through a view model that the
 * window uses as DataContext. Setting Exo keeps the caller's object in _reserve, makes a working
 * copy in exo, loads the bindable properties and clears Modif. Reading Exo writes the edited
 * fields onto that same working copy, so repeated reads return one instance. restaure reloads the
 * properties from _reserve.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using ChimPackPro.DataBase;
using Simulation;
using Thermo;


namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogCreateExerciceEllingham.xaml
    /// </summary>

    public class DlogCreateExerciceEllinghamViewModel : DlogBaseBibliothequeViewModel
    {

        private DiagrammeEllingham exo;
        private String enonce;
        private String solution;
        private String titre;
        private String titreGraphe;
        private bool cacheEspeces;
        private bool cacheDefinitif;
        private String contenu;
        private bool flagOxyde;
        /// <summary>
        /// Display value copied from the loaded diagram and written back by the Exo getter; no
        /// bindable property exposes it.
        /// </summary>
        private int affichage;

        public DlogCreateExerciceEllinghamViewModel()
        {
            this.common();
            this.Exo = new DiagrammeEllingham();
        }

        protected override void common()
        {

            base.common();

            // The folder choices match the two values Grandeur can take in the Exo getter.
            listeDossiers = new StringCollection { "O2", "Cl2" };

            listeEntrees = ChimPackDB.ListeEllingham;
        }

        private void populate(DiagrammeEllingham xo)
        {
            this.Enonce = xo.EnonceExercice;
            this.Solution = xo.ReponseExercice;
            this.Titre = xo.Titre;
            this.TitreGraphe = xo.TitreGraphe;
            this.CacheEspeces = xo.CacheEspeces;
            this.CacheDefinitif = xo.CacheDefinitif;
            this.FileName = xo.Titre;
            this.Dossier = xo.Dossier;
            // Assigned to the field directly, so it raises no PropertyChanged and does not set
            // Modif.
            this.affichage = xo.Affichage;
            this.Contenu = xo.Contenu;
            // Only a Grandeur equal to "O2" sets FlagOxyde; any other value, "Cl2" included,
            // leaves it false.
            this.FlagOxyde = xo.Grandeur == "O2" ? true : false;
        }


        public DiagrammeEllingham Exo
        {
            get
            {
                // Edits go onto the copy made in the setter, not onto the caller's object held in
                // _reserve.
                this.exo.Titre = this.FileName;
                this.exo.Dossier = this.Dossier;
                this.exo.TitreGraphe = this.TitreGraphe;
                // Without forExercice the statement and answer become empty and both hide flags
                // false.
                this.exo.EnonceExercice = forExercice ? this.Enonce : "";
                this.exo.ReponseExercice = forExercice ? this.Solution : "";
                this.exo.CacheEspeces = forExercice ? this.CacheEspeces : false;
                this.exo.CacheDefinitif = forExercice ? this.CacheDefinitif : false;
                // Grandeur is rebuilt from the flag: true gives "O2", false gives "Cl2", so a
                // loaded value other than these two comes back as "Cl2".
                this.exo.Grandeur = this.FlagOxyde ? "O2" : "Cl2";
                this.exo.Contenu = this.Contenu;
                this.exo.Affichage = affichage;
                return exo;
            }

            set
            {
                this.exo = new DiagrammeEllingham(value);
                this._reserve = value;

                this.populate(this.exo);
                // populate sets Modif through the property setters, so it is cleared afterwards to
                // mark the loaded diagram as unchanged.
                this.Modif = false;
            }
        }

        protected override void restaure()
        {
            // Drops unsaved edits by loading the _reserve values back into the properties.
            this.populate(_reserve as DiagrammeEllingham);

            this.Modif = false;
        }

        /// <summary>
        /// Setters store the value, set Modif and raise PropertyChanged with their own name, even
        /// when the value is unchanged.
        /// </summary>
        public string Enonce
        {
            get { return this.enonce; }
            set
            {
                this.enonce = value;
                this.Modif = true;
                this.RaisePropertyChanged("Enonce");
            }
        }

        public string Solution
        {
            get { return this.solution; }
            set
            {
                this.solution = value;
                this.Modif = true;
                this.RaisePropertyChanged("Solution");
            }
        }

        public string Titre
        {
            get { return this.titre; }
            set
            {
                this.titre = value;
                this.Modif = true;
                this.RaisePropertyChanged("Titre");
            }
        }

        public string TitreGraphe
        {
            get { return this.titreGraphe; }
            set
            {
                this.titreGraphe = value;
                this.Modif = true;
                this.RaisePropertyChanged("TitreGraphe");
            }
        }

        public bool CacheEspeces
        {
            get { return this.cacheEspeces; }
            set
            {
                this.cacheEspeces = value;
                this.Modif = true;
                this.RaisePropertyChanged("CacheEspeces");
            }
        }

        public bool CacheDefinitif
        {
            get { return this.cacheDefinitif; }
            set
            {
                this.cacheDefinitif = value;
                this.Modif = true;
                this.RaisePropertyChanged("CacheDefinitif");
            }
        }

        public bool FlagOxyde
        {
            get { return this.flagOxyde; }
            set
            {
                this.flagOxyde = value;
                this.Modif = true;
                this.RaisePropertyChanged("FlagOxyde");
            }
        }

        public string Contenu
        {
            get { return this.contenu; }
            set
            {
                this.contenu = value;
                this.Modif = true;
                this.RaisePropertyChanged("Contenu");
            }
        }
    }


    public partial class DlogCreateExerciceEllingham : Window
    {

        /// <summary>
        /// The casts need a view model of this type in DataContext once InitializeComponent has
        /// run; forBibliotheque becomes EnregistreInCollection and forExercice sets the mode and
        /// the title.
        /// </summary>
        public DlogCreateExerciceEllingham(bool forBibliotheque, bool forExercice)
        {
            InitializeComponent();
            (this.DataContext as DlogCreateExerciceEllinghamViewModel).EnregistreInCollection = forBibliotheque;
            (this.DataContext as DlogCreateExerciceEllinghamViewModel).ForExercice = forExercice;
            this.Title = forExercice ? "Création d'un exercice sur un diagramme d'Ellingham" : "Sauvegarde du diagramme d'Ellingham en cours";
            this.Loaded += dlog_Loaded;
        }

        /// <summary>
        /// Forwards the window's Loaded event to the view model.
        /// </summary>
        private void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as DlogCreateExerciceEllinghamViewModel).OnLoaded();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Closes a window shown with ShowDialog and makes that call return true.
            this.DialogResult = true;
        }

        //public methodes

        public DiagrammeEllingham Exo
        {
            // Reading returns the view model's working copy with the form's current values;
            // assigning loads a new diagram.
            get { return (this.DataContext as DlogCreateExerciceEllinghamViewModel).Exo; }
            set { (this.DataContext as DlogCreateExerciceEllinghamViewModel).Exo = value; }
        }

        public bool EnregistreInCollection
        {
            get { return (this.DataContext as DlogCreateExerciceEllinghamViewModel).EnregistreInCollection; }
        }

        public String FileName
        {
            get { return (this.DataContext as DlogCreateExerciceEllinghamViewModel).FileName; }
        }

        //private

        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

    }
}
