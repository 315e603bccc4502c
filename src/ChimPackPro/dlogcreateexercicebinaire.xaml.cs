/*
 * Edits the title, folder and exercise text of a Binaire diagram through a view model that the
 * window uses as DataContext. Setting Exo stores the original in _reserve, loads its fields into
 * the bindable properties and clears Modif. Reading Exo builds a new Binaire from _reserve and
 * writes the edited fields onto it. restaure reloads the properties from _reserve, and the window
 * only forwards its flags, title, load event and result to the view model.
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
    /// Interaction logic for DlogCreateExerciceBinaire.xaml
    /// </summary>

    public class DlogCreateExerciceBinaireViewModel : DlogBaseBibliothequeViewModel
    {

        /// <summary>
        /// Replaced by the getter on every read of Exo.
        /// </summary>
        private Binaire exo;
        private String enonce;
        private String solution;
        private String titre;
        private String titreGraphe;
        private bool cacheDomaine;

        public DlogCreateExerciceBinaireViewModel()
        {
            this.common();
            // Loading an empty Binaire initialises every bindable field and leaves Modif false.
            this.Exo = new Binaire();
        }

        protected override void common()
        {

            base.common();

            listeDossiers = new StringCollection { "Isotherme liquide-vapeur", "Isobare liquide-vapeur", "Isobare solide-liquide" };

            listeEntrees = ChimPackDB.ListeBinaires;
        }

        private void populate(Binaire xo)
        {
            // FileName and Titre both start from xo.Titre; the Exo getter writes exo.Titre from
            // FileName.
            this.FileName = xo.Titre;
            this.Dossier = xo.Dossier;
            this.Enonce = xo.EnonceExercice;
            this.Solution = xo.ReponseExercice;
            this.Titre = xo.Titre;
            this.TitreGraphe = xo.TitreGraphe;
            this.CacheDomaine = xo.CacheDomaine;
        }


        public Binaire Exo
        {
            get
            {
                // Each read starts a new Binaire from the stored original, so two reads return
                // distinct objects and fields the form does not edit come from the original.
                this.exo = new Binaire(_reserve as Binaire);
                this.exo.Titre = this.FileName;
                this.exo.Dossier = this.Dossier;
                this.exo.TitreGraphe = this.TitreGraphe;
                // Without forExercice the statement and answer become empty strings and
                // CacheDomaine false, so a plain save has no exercise content.
                this.exo.EnonceExercice = forExercice ? this.Enonce : "";
                this.exo.ReponseExercice = forExercice ? this.Solution : "";
                this.exo.CacheDomaine = forExercice ? this.CacheDomaine : false;

                return exo;
            }

            set
            {
                this.exo = new Binaire(value);
                this._reserve = value;

                this.populate(this.exo);
                // populate goes through setters that set Modif to true, so it is cleared
                // afterwards to mark freshly loaded data as unchanged.
                this.Modif = false;
            }
        }

        protected override void restaure()
        {
            this.populate(_reserve as Binaire);

            this.Modif = false;
        }

        /// <summary>
        /// Setters store the value, set Modif and raise PropertyChanged; with no equality check,
        /// assigning the same value still marks the form modified.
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
        public bool CacheDomaine
        {
            get { return this.cacheDomaine; }
            set
            {
                this.cacheDomaine = value;
                this.Modif = true;
                this.RaisePropertyChanged("CacheDomaine");
            }
        }
    }


    public partial class DlogCreateExerciceBinaire : Window
    {

        /// <summary>
        /// The casts assume InitializeComponent has left a view model of this type in DataContext;
        /// otherwise they yield null and the assignments throw. forExercice picks both the view
        /// model mode and the title.
        /// </summary>
        public DlogCreateExerciceBinaire(bool forBibliotheque, bool forExercice)
        {
            InitializeComponent();
            (this.DataContext as DlogCreateExerciceBinaireViewModel).EnregistreInCollection = forBibliotheque;
            (this.DataContext as DlogCreateExerciceBinaireViewModel).ForExercice = forExercice;
            this.Title = forExercice ? "Création d'un exercice sur un diagramme binaire" : "Sauvegarde du diagramme binaire en cours";
            this.Loaded += dlog_Loaded;
        }

        private void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as DlogCreateExerciceBinaireViewModel).OnLoaded();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // On a window opened with ShowDialog this closes it and makes ShowDialog return true.
            this.DialogResult = true;
        }

        //public methodes

        public Binaire Exo
        {
            // Reading builds a new Binaire from the view model each time; assigning loads a
            // diagram into the form.
            get { return (this.DataContext as DlogCreateExerciceBinaireViewModel).Exo; }
            set { (this.DataContext as DlogCreateExerciceBinaireViewModel).Exo = value; }
        }

        public bool EnregistreInCollection
        {
            get { return (this.DataContext as DlogCreateExerciceBinaireViewModel).EnregistreInCollection; }
        }

        public String FileName
        {
            get { return (this.DataContext as DlogCreateExerciceBinaireViewModel).FileName; }
        }

        //private

        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
    }
}
