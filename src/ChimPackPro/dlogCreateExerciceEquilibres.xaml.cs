/*
 * Creates a dialog that saves the current chemical-equilibrium study, either as an exercise or as
 * a plain study. The window tells its XAML-created view model the mode and forwards Exo,
 * EnregistreInCollection and FileName to it. The view model copies a study's texts into editable
 * properties, marks every edit as a change, and writes the edits back when Exo is read. It can
 * also restore the fields from the instance it was given.
 */
using System.Windows;
using System.Windows.Controls;

using Xceed.Wpf.Toolkit;

using GalaSoft.MvvmLight;

namespace ChimPackPro
{
    public partial class DlogCreateExerciceEquilibres : Window
    {
        public DlogCreateExerciceEquilibres(bool forBibliotheque, bool forExercice)
        {
            // The view model comes from the XAML, so DataContext is only usable after
            // InitializeComponent.
            InitializeComponent();
            (DataContext as DlogCreateExerciceEquilibresViewModel).EnregistreInCollection = forBibliotheque;
            (DataContext as DlogCreateExerciceEquilibresViewModel).ForExercice = forExercice;
            Title = forExercice ? "Création d'un exercice sur l'étude d'équilibre(s) chimique(s)" : "Sauvegarde de l'étude d'équilibre(s) en cours";
            // OnLoaded is deferred to Loaded so it runs after bindings and the visual tree exist.
            Loaded += new RoutedEventHandler(dlog_Loaded);
        }
        void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as DlogCreateExerciceEquilibresViewModel).OnLoaded();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and returns true to
            // the caller.
            DialogResult = true;
        }
        // properties
        #region properties
        public Thermo.Equilibres Exo
        {
            // Reading this runs the view model's Exo getter, which copies the dialog's current
            // edits into the study.
            get { return (DataContext as DlogCreateExerciceEquilibresViewModel).Exo; }
            set { (DataContext as DlogCreateExerciceEquilibresViewModel).Exo = value; }
        }
        public bool EnregistreInCollection
        {
            get { return (DataContext as DlogCreateExerciceEquilibresViewModel).EnregistreInCollection; }
        }
        public string FileName
        {
            get { return (DataContext as DlogCreateExerciceEquilibresViewModel).FileName; }
        }
        #endregion
        // events
        #region evenements
        private void textBox1_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
        #endregion        
    }

    public class DlogCreateExerciceEquilibresViewModel : DlogBaseBibliothequeViewModel
    {
        // variables locales
        private Thermo.Equilibres exo;
        private string enonce;
        private string solution;
        private string titre;
        private string titreGraphe;
        private bool cacheConcentrations;
        private bool cacheConstantes;
        private bool cacheEspeces;
        private bool cacheEquations;
        private bool cacheDefinitif;

        private string contenu;
        private string grandeur;
        private bool flagEau;
        private int affichage;
        // constructeurs
        #region constructeurs
        public DlogCreateExerciceEquilibresViewModel()
        {
            // common runs first so the folder and entry lists exist before populate assigns
            // Dossier and FileName.
            common();
            Exo = new Thermo.Equilibres();
        }
        protected override void common()
        {
            base.common();
            // Folder choices are limited to these two names; the existing entries come from the
            // database.
            listeDossiers = new System.Collections.Specialized.StringCollection() { "HomegeneGaz", "Heterogene" };
            listeEntrees = DataBase.ChimPackDB.ListeEquilibress;
        }
        /// <summary>
        /// Each setter used here sets Modif to true, so callers reset Modif afterwards.
        /// </summary>
        private void populate(Thermo.Equilibres xo)
        {
            Enonce = xo.EnonceExercice;
            Solution = xo.ReponseExercice;
            Titre = xo.Titre;
            TitreGraphe = xo.TitreGraphe;
            FileName = xo.Titre;
            Dossier = xo.Dossier;
        }
        #endregion
        // properties
        #region properties
        public Thermo.Equilibres Exo
        {
            get
            {
                // The saved title comes from FileName, not from the Titre property. TitreGraphe
                // and Dossier are written back as edited.
                exo.Titre = FileName;
                exo.Dossier = Dossier;
                exo.TitreGraphe = TitreGraphe;
                // In save-only mode the statement and answer are blanked, so a saved study carries
                // no exercise text.
                exo.EnonceExercice = forExercice ? Enonce : "";
                exo.ReponseExercice = forExercice ? Solution : "";
                return exo;
            }
            set
            {
                // Edits go to a new Equilibres built from value, while _reserve holds value itself
                // for restaure.
                exo = new Thermo.Equilibres(value);
                _reserve = value;
                populate(exo);
                Modif = false;
            }
        }

        protected override void restaure()
        {
            // Fills the fields back from the instance passed to Exo and clears Modif. The working
            // exo object is not reset, but the next Exo read overwrites its edited fields.
            populate(_reserve as Thermo.Equilibres);
            Modif = false;
        }

        public string Enonce
        {
            get { return enonce; }
            set { enonce = value; Modif = true; RaisePropertyChanged("Enonce"); }
        }
        public string Solution
        {
            get { return solution; }
            set { solution = value; Modif = true; RaisePropertyChanged("Solution"); }
        }
        public string Titre
        {
            get { return titre; }
            set { titre = value; Modif = true; RaisePropertyChanged("Titre"); }
        }
        public string TitreGraphe
        {
            get { return titreGraphe; }
            set { titreGraphe = value; Modif = true; RaisePropertyChanged("TitreGraphe"); }
        }
        #endregion
    }
}
