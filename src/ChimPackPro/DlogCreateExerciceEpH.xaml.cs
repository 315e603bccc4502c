/*
 * Provides a WPF dialog that either turns the current potential-pH diagram into an exercise or
 * saves it. The window hands all its work to the DlogCreateExerciceEpHViewModel found in its
 * DataContext, and exposes Exo, FileName and EnregistreInCollection to the code that opens it.
 * Assigning Exo copies the diagram, keeps the original for restaure and loads every editable field
 * into bindable properties. Reading Exo writes those properties back into the copy. The statement,
 * the answer and the hide options are kept only when ForExercice is true; otherwise they are
 * emptied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;
using Simulation;
using ChimSol;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogCreateExerciceEpH.xaml
    /// </summary>
    public partial class DlogCreateExerciceEpH : Window
    {
        /// <summary>
        /// forBibliotheque goes to the view model's EnregistreInCollection. forExercice picks the
        /// window title and decides whether the exercise text and hide options survive when Exo is
        /// read.
        /// </summary>
        public DlogCreateExerciceEpH(bool forBibliotheque, bool forExercice)
        {
            // Every member of this window reaches the view model through DataContext, so it must
            // be available once InitializeComponent returns; the as-casts assume it is a
            // DlogCreateExerciceEpHViewModel.
            InitializeComponent();
            (DataContext as DlogCreateExerciceEpHViewModel).EnregistreInCollection = forBibliotheque;
            (DataContext as DlogCreateExerciceEpHViewModel).ForExercice = forExercice;
            Title = forExercice ? "Création d'un exercice sur un diagramme potentiel-pH" : "Sauvegarde du diagramme potentiel-pH en cours";
            // OnLoaded runs when the window has loaded rather than inside the constructor.
            Loaded += dlog_Loaded;
        }

        private void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as DlogCreateExerciceEpHViewModel).OnLoaded();
        }

        /// <summary>
        /// Setting DialogResult to true closes a window opened with ShowDialog and makes that call
        /// return true; Exo and FileName can then be read.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// Reading this builds the result from the current form values, as the view model's getter
        /// does; writing it loads a diagram into the form.
        /// </summary>
        public DiagrammeEpH Exo
        {
            get
            {
                return (DataContext as DlogCreateExerciceEpHViewModel).Exo;
            }
            set
            {
                (DataContext as DlogCreateExerciceEpHViewModel).Exo = value;
            }
        }
        public bool EnregistreInCollection
        {
            get
            {
                return (DataContext as DlogCreateExerciceEpHViewModel).EnregistreInCollection;
            }
        }
        public string FileName
        {
            get
            {
                return (DataContext as DlogCreateExerciceEpHViewModel).FileName;
            }
        }

        /// <summary>
        /// Selects the whole text on focus, so typing replaces the old value instead of adding to
        /// it.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
    }

    /// <summary>
    /// Holds a working copy of the diagram and one bindable property per editable field. Every
    /// property setter sets Modif so that edits can be detected, and the Exo setter clears it after
    /// loading.
    /// </summary>
    public class DlogCreateExerciceEpHViewModel : DlogBaseBibliothequeViewModel
    {
        /// <summary>
        /// Working copy created by the Exo setter; the object that was passed in is kept unchanged
        /// in _reserve.
        /// </summary>
        private DiagrammeEpH exo;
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
        /// <summary>
        /// Has no bindable property: populate reads it from the diagram and the Exo getter writes
        /// it back unchanged.
        /// </summary>
        private int affichage;

        public DlogCreateExerciceEpHViewModel()
        {
            // common runs first, so the folder and entry lists exist before the first diagram is
            // loaded.
            common();
            // Starting from an empty diagram means exo is not null when Exo is read before a real
            // diagram has been assigned.
            Exo = new DiagrammeEpH();
        }

        protected override void common()
        {
            base.common();
            // Folders offered for saving this kind of diagram.
            listeDossiers = new StringCollection() { "EpH", "EpX" } ;
            listeEntrees = DataBase.ChimPackDB.ListeEpH;
        }

        /// <summary>
        /// Copies each field of xo into the matching property, which raises PropertyChanged for the
        /// bound controls. Because every property setter also sets Modif, callers reset Modif
        /// afterwards.
        /// </summary>
        private void populate(DiagrammeEpH xo)
        {
            Enonce = xo.EnonceExercice;
            Solution = xo.ReponseExercice;
            Titre = xo.Titre;
            TitreGraphe = xo.TitreGraphe;
            CacheConcentrations = xo.CacheConcentration;
            CacheConstantes = xo.CacheConstante;
            CacheEspeces = xo.CacheEspeces;
            CacheDefinitif = xo.CacheDefinitif;
            CacheEquations = xo.CacheEquation;
            // The file name starts out as the diagram title; the Exo getter later stores FileName,
            // not Titre, as the title.
            FileName = xo.Titre;
            Dossier = xo.Dossier;
            affichage = xo.Affichage;
            Grandeur = xo.Grandeur;
            Contenu = xo.Contenu;
            FlagEau = xo.FlagEau;
        }

        public DiagrammeEpH Exo
        {
            get
            {
                // Writes the form back into the working copy and returns that same instance, so
                // repeated reads share one object. When forExercice is false, the statement and
                // answer become empty and all five hide flags become false. For example, if
                // CacheEspeces is true and forExercice is false, the result has CacheEspeces
                // false.
                exo.Titre = FileName;
                exo.Dossier = Dossier;
                exo.TitreGraphe = TitreGraphe;
                exo.EnonceExercice = forExercice ? Enonce : "";
                exo.ReponseExercice = forExercice ? Solution : "";
                exo.CacheConstante = forExercice ? CacheConstantes : false;
                exo.CacheConcentration = forExercice ? CacheConcentrations : false;
                exo.CacheEspeces = forExercice ? CacheEspeces : false;
                exo.CacheDefinitif = forExercice ? CacheDefinitif : false;
                exo.CacheEquation = forExercice ? CacheEquations : false;
                exo.Grandeur = Grandeur;
                exo.Contenu = Contenu;
                exo.Affichage = affichage;
                exo.FlagEau = flagEau;
                return exo;
            }
            set
            {
                // Copies value so that edits reach only exo, and keeps the original in _reserve
                // for restaure.
                exo = new DiagrammeEpH(value);
                _reserve = value;
                populate(exo);
                // Has to follow populate, because each property setter it calls has set Modif to
                // true.
                Modif = false;
            }
        }

        /// <summary>
        /// Reloads the form from the object last given to the Exo setter, which discards the edits,
        /// then marks the form unmodified. The working copy is not replaced, so the next read of
        /// Exo overwrites it with the restored values.
        /// </summary>
        protected override void restaure()
        {
            populate(_reserve as DiagrammeEpH);
            Modif = false;
        }

        /// <summary>
        /// Each setter below stores the value, sets Modif and raises PropertyChanged with a name
        /// that must match the property for bindings to refresh.
        /// </summary>
        public string Enonce
        {
            get
            {
                return enonce;
            }
            set
            {
                enonce = value;
                Modif = true;
                RaisePropertyChanged("Enonce");
            }
        }
        public string Solution
        {
            get
            {
                return solution;
            }
            set
            {
                solution = value;
                Modif = true;
                RaisePropertyChanged("Solution");
            }
        }
        public string Titre
        {
            get
            {
                return titre;
            }
            set
            {
                titre = value;
                Modif = true;
                RaisePropertyChanged("Titre");
            }
        }
        public string TitreGraphe
        {
            get
            {
                return titreGraphe;
            }
            set
            {
                titreGraphe = value;
                Modif = true;
                RaisePropertyChanged("TitreGraphe");
            }
        }
        public bool CacheConcentrations
        {
            get
            {
                return cacheConcentrations;
            }
            set
            {
                cacheConcentrations = value;
                Modif = true;
                RaisePropertyChanged("CacheConcentrations");
            }
        }
        public bool CacheConstantes
        {
            get
            {
                return cacheConstantes;
            }
            set
            {
                cacheConstantes = value;
                Modif = true;
                RaisePropertyChanged("CacheConstantes");
            }
        }
        public bool CacheEspeces
        {
            get
            {
                return cacheEspeces;
            }
            set
            {
                cacheEspeces = value;
                Modif = true;
                RaisePropertyChanged("CacheEspeces");
            }
        }
        public bool CacheEquations
        {
            get
            {
                return cacheEquations;
            }
            set
            {
                cacheEquations = value;
                Modif = true;
                RaisePropertyChanged("CacheEquations");
            }
        }
        public bool CacheDefinitif
        {
            get
            {
                return cacheDefinitif;
            }
            set
            {
                cacheDefinitif = value;
                Modif = true;
                RaisePropertyChanged("CacheDefinitif");
            }
        }
        public string Contenu
        {
            get
            {
                return contenu;
            }
            set
            {
                contenu = value;
                Modif = true;
                RaisePropertyChanged("Contenu");
            }
        }
        public string Grandeur
        {
            get
            {
                return grandeur;
            }
            set
            {
                grandeur = value;
                Modif = true;
                RaisePropertyChanged("Grandeur");
            }
        }
        public bool FlagEau
        {
            get
            {
                return flagEau;
            }
            set
            {
                flagEau = value;
                Modif = true;
                RaisePropertyChanged("FlagEau");
            }
        }
    }
}
