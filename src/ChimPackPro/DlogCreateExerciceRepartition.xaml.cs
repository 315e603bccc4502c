/*
 * Provides a WPF dialog that either turns a titration's Repartition into an exercise or saves it.
 * The window passes everything to the DlogCreateExerciceRepartitionViewModel found in its
 * DataContext. Assigning Exo copies the Repartition, keeps the original for restaure and loads its
 * fields into bindable properties. Reading Exo writes those properties back into the copy. Only
 * the statement, the answer and CacheConstantes depend on ForExercice; the range, axis name, data
 * and type are carried over in both modes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Specialized;
using Simulation;
using ChimSol;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogCreateExerciceRepartition.xaml
    /// </summary>
    public partial class DlogCreateExerciceRepartition : Window
    {
        /// <summary>
        /// forExercice picks the title and decides whether the statement, answer and
        /// CacheConstantes survive when Exo is read. forBibliotheque replaces the
        /// EnregistreInCollection default set by the view model's common.
        /// </summary>
        public DlogCreateExerciceRepartition(bool forBibliotheque, bool forExercice)
        {
            InitializeComponent();
            (DataContext as DlogCreateExerciceRepartitionViewModel).EnregistreInCollection = forBibliotheque;
            (DataContext as DlogCreateExerciceRepartitionViewModel).ForExercice = forExercice;
            Title = forExercice ? "Création d'un exercice sur un titrage" : "Sauvegarde du titrage simulé en cours";
            Loaded += dlog_Loaded;
        }

        private void dlog_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as DlogCreateExerciceRepartitionViewModel).OnLoaded();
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
        /// Reading this builds the result from the current form values; writing it loads a
        /// Repartition into the form.
        /// </summary>
        public Repartition Exo
        {
            get
            {
                return (DataContext as DlogCreateExerciceRepartitionViewModel).Exo;
            }
            set
            {
                (DataContext as DlogCreateExerciceRepartitionViewModel).Exo = value;
            }
        }
        public bool EnregistreInCollection
        {
            get
            {
                return (DataContext as DlogCreateExerciceRepartitionViewModel).EnregistreInCollection;
            }
        }
        public string FileName
        {
            get
            {
                return (DataContext as DlogCreateExerciceRepartitionViewModel).FileName;
            }
        }

        /// <summary>
        /// Selects the whole text on focus, so typing replaces the old value.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
    }

    /// <summary>
    /// Follows the same pattern as the potential-pH view model, for a Repartition: a working copy,
    /// one bindable property per field whose setter sets Modif, and the original kept in _reserve.
    /// </summary>
    public class DlogCreateExerciceRepartitionViewModel : DlogBaseBibliothequeViewModel
    {
        private Repartition exo;
        private string enonce;
        private string solution;
        private string titre;
        private string titreGraphe;
        private bool cacheConstantes;
        private double min;
        private double max;
        private string abscisseName;
        private string data;
        private REPARTITION choixRepartition;
        public List<ComboBoxItemRepartition> comboRepartitions;
        /// <summary>
        /// Has no bindable property: populate assigns the field directly, so no change notification
        /// is raised, and the Exo getter writes it back unchanged.
        /// </summary>
        private GRANDEUR grandeurRepartition;


        public DlogCreateExerciceRepartitionViewModel()
        {
            // common fills ComboRepartitions, whose setter sets Modif; the Exo assignment that
            // follows resets Modif to false.
            common();
            Exo = new Repartition();
        }

        protected override void common()
        {
            base.common();
            // Folders offered for saving.
            listeDossiers = new StringCollection() { "Acide", "Complexation-précipitation", "Rédox", "Collection"};
            listeEntrees = DataBase.ChimPackDB.ListeRepartitions;
            // Items for the type combo box, built by RepartitionUtil.
            ComboRepartitions = RepartitionUtil.ComboRepartitions();
            // This is only a default: the window constructor later assigns forBibliotheque to
            // EnregistreInCollection, replacing it.
            EnregistreInCollection = true;
        }

        private void populate(Repartition xo)
        {
            Enonce = xo.EnonceExercice;
            Solution = xo.ReponseExercice;
            Titre = xo.Titre;
            TitreGraphe = xo.TitreGraphe;
            CacheConstantes = xo.CacheConstante;
            Min = xo.Min;
            Max = xo.Max;
            AbscisseName = xo.AbscisseName;
            Data = xo.Data;
            ChoixRepartition = xo.TypeRepartition;
            // The file name starts out as the title; the Exo getter stores FileName back as Titre.
            FileName = xo.Titre;
            Dossier = xo.Dossier;
            grandeurRepartition = xo.GrandeurRepartition;
        }

        public Repartition Exo
        {
            get
            {
                // Writes the form into the working copy and returns that same instance. With
                // forExercice false, EnonceExercice and ReponseExercice become empty and
                // CacheConstante becomes false. Min, Max, AbscisseName, Data and TypeRepartition
                // are copied in both modes; for example, Min 0 and Max 14 are stored as they are.
                exo.Titre = FileName;
                exo.Dossier = Dossier;
                exo.TitreGraphe = TitreGraphe;
                exo.EnonceExercice = forExercice ? Enonce : "";
                exo.ReponseExercice = forExercice ? Solution : "";
                exo.CacheConstante = forExercice ? CacheConstantes : false;
                exo.Min = Min;
                exo.Max = Max;
                exo.AbscisseName = AbscisseName;
                exo.Data = Data;
                exo.TypeRepartition = ChoixRepartition;
                exo.GrandeurRepartition = grandeurRepartition;
                return exo;
            }
            set
            {
                // Copies value so that edits reach only exo, and keeps the original in _reserve
                // for restaure.
                exo = new Repartition(value);
                _reserve = value;
                populate(exo);
                // Has to follow populate, because the property setters it calls have set Modif to
                // true.
                Modif = false;
            }
        }

        /// <summary>
        /// Reloads the form from the original Repartition, which discards the edits, then marks the
        /// form unmodified.
        /// </summary>
        protected override void restaure()
        {
            populate(_reserve as Repartition);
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
        public double Min
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
                Modif = true;
                RaisePropertyChanged("Min");
            }
        }
        public double Max
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
                Modif = true;
                RaisePropertyChanged("Max");
            }
        }
        public string AbscisseName
        {
            get
            {
                return abscisseName;
            }
            set
            {
                abscisseName = value;
                Modif = true;
                RaisePropertyChanged("AbscisseName");
            }
        }
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                Modif = true;
                RaisePropertyChanged("Data");
            }
        }
        /// <summary>
        /// Raises PropertyChanged so the combo box refreshes, and also sets Modif.
        /// </summary>
        public List<ComboBoxItemRepartition> ComboRepartitions
        {
            get
            {
                return comboRepartitions;
            }
            set
            {
                comboRepartitions = value;
                Modif = true;
                RaisePropertyChanged("ComboRepartitions");
            }
        }
        /// <summary>
        /// Unlike the other setters, this one does not set Modif, so changing only the selection
        /// leaves the form marked as unmodified.
        /// </summary>
        public REPARTITION ChoixRepartition
        {
            get
            {
                return choixRepartition;
            }
            set
            {
                choixRepartition = value;
                RaisePropertyChanged("ChoixRepartition");
            }
        }
    }
}
