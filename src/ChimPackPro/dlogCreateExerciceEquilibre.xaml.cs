/*
 * Dialog that saves the current equilibrium study, either as an exercise with statement and
 * solution or as a plain save, optionally into the library collection. The window only forwards:
 * its constructor sets the view model's flags and title, Loaded calls OnLoaded, and Exo,
 * EnregistreInCollection and FileName read or write the view model. The view model keeps its own
 * Equilibre built from the one it is given, fills its text fields from it, and writes them back
 * into it each time Exo is read.
 */
using System.Windows;
using System.Windows.Controls;

using Xceed.Wpf.Toolkit;

using GalaSoft.MvvmLight;

namespace ChimPackPro
{
    public partial class DlogCreateExerciceEquilibre : Window
    {
        /// <summary>
        /// forBibliotheque becomes EnregistreInCollection; forExercice picks the title and decides
        /// whether statement and solution are kept.
        /// </summary>
        public DlogCreateExerciceEquilibre(bool forBibliotheque, bool forExercice)
        {
            InitializeComponent();
            (DataContext as DlogCreateExerciceEquilibreViewModel).EnregistreInCollection = forBibliotheque;
            (DataContext as DlogCreateExerciceEquilibreViewModel).ForExercice = forExercice;
            Title = forExercice ? "Création d'un exercice sur l'étude d'un équilibre chimique" : "Sauvegarde de l'étude d'un équilibre en cours";
            Loaded += new RoutedEventHandler(dlog_Loaded);
        }
        void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as DlogCreateExerciceEquilibreViewModel).OnLoaded();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        // properties
        #region properties
        public Thermo.Equilibre Exo
        {
            // Reading Exo returns the view model's Equilibre refreshed from whatever the fields
            // hold at that moment.
            get { return (DataContext as DlogCreateExerciceEquilibreViewModel).Exo; }
            set { (DataContext as DlogCreateExerciceEquilibreViewModel).Exo = value; }
        }
        public bool EnregistreInCollection
        {
            get { return (DataContext as DlogCreateExerciceEquilibreViewModel).EnregistreInCollection; }
        }
        public string FileName
        {
            get { return (DataContext as DlogCreateExerciceEquilibreViewModel).FileName; }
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

    public class DlogCreateExerciceEquilibreViewModel : DlogBaseBibliothequeViewModel
    {
        // variables locales
        private Thermo.Equilibre exo;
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
        public DlogCreateExerciceEquilibreViewModel()
        {
            common();
            Exo = new Thermo.Equilibre();
        }
        protected override void common()
        {
            base.common();
            // Folders are fixed to these two names; existing entries are the equilibria listed by
            // ChimPackDB.
            listeDossiers = new System.Collections.Specialized.StringCollection() { "HomegeneGaz", "Heterogene" };
            listeEntrees = DataBase.ChimPackDB.ListeEquilibres;
        }
        private void populate(Thermo.Equilibre xo)
        {
            // Each setter used here sets Modif to true, which is why Exo's setter and restaure
            // clear it afterwards.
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
        public Thermo.Equilibre Exo
        {
            get
            {
                // The saved title is FileName, not Titre. Without forExercice, statement and
                // answer are saved as empty strings, whatever the fields hold.
                exo.Titre = FileName;
                exo.Dossier = Dossier;
                exo.TitreGraphe = TitreGraphe;
                exo.EnonceExercice = forExercice ? Enonce : "";
                exo.ReponseExercice = forExercice ? Solution : "";
                return exo;
            }
            set
            {
                // exo is a new Equilibre built from value, while _reserve keeps value itself;
                // restaure reloads the fields from _reserve.
                exo = new Thermo.Equilibre(value);
                _reserve = value;
                populate(exo);
                Modif = false;
            }
        }

        protected override void restaure()
        {
            // Only the text fields, FileName and Dossier go back to the reserved values; exo
            // itself is not rebuilt.
            populate(_reserve as Thermo.Equilibre);
            Modif = false;
        }

        public string Enonce
        {
            get { return enonce; }
            // Every setter marks the dialog modified and notifies bindings, even when the value is
            // unchanged.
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
