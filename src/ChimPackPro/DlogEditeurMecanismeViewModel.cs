/*
 * Lets the user edit a kinetic mechanism as bound rows of reaction steps (equation and rate
 * constant K) and rows of species with starting concentrations, and copies data between those rows
 * and a Mecanisme. Prepare fills the rows from the mechanism. Finalise clears the mechanism and
 * rebuilds its steps from the rows, then optionally writes back the concentrations. Setting
 * Mecanisme keeps a second copy in _reserve, which restaure returns to. Every row command acts on
 * SelectedIndex and then sets it back to -1.
 */
using Cinetique;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Simulation;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ChimPackPro {
    /// <summary>
    /// One editable step row. A new row has an empty equation and a K of 1, and the copy
    /// constructor takes both values from the other row.
    /// </summary>
    public class Etape {
        public string EquationReaction { get; set; }
        public double K { get; set; }
        public Etape() {
            EquationReaction = "";
            K = 1;
        }
        public Etape(Etape other) {
            EquationReaction = other.EquationReaction;
            K = other.K;
        }
        public Etape(string step, double k) {
            EquationReaction = step;
            K = k;
        }
    }
    /// <summary>
    /// One species row with its starting concentration C. A new row has an empty name and a C of 1.
    /// </summary>
    public class ConcentrationEspece {
        public double C { get; set; }
        public string Espece { get; set; }
        public ConcentrationEspece() {
            Espece = ""; C = 1;
        }
        public ConcentrationEspece(string espece, double c) {
            Espece = espece; C = c;
        }
        public ConcentrationEspece(ConcentrationEspece other) {
            Espece = other.Espece;
            C = other.C;
        }
    }
    public class DlogEditeurMecanismeViewModel : DlogBaseViewModel {
        private Mecanisme mecanisme;
        /// <summary>
        /// Starts with three blank rows and SelectedIndex at -1, which leaves the delete and insert
        /// commands disabled until a row is selected.
        /// </summary>
        public DlogEditeurMecanismeViewModel() {
            mecanisme = new Mecanisme();
            mecanismeListe = new ObservableCollection<Etape>();
            concentrationListe = new ObservableCollection<ConcentrationEspece>();
            for (int i = 0; i < 3; i++)
                mecanismeListe.Add(new Etape());
            doEffacerToutImpl = new RelayCommand(ExecuteEffacerTout);

            doSupprimerLigneImpl = new RelayCommand(ExecuteSupprimerLigne, () => { return SelectedIndex >= 0; });
            doInsererLigneImpl = new RelayCommand(ExecuteInsererLigne, canDoActionLigne);
            doAjouterLigneImpl = new RelayCommand(ExecuteAjouterLigne);

            SelectedIndex = -1;
        }
        public ICommand EffacerTout { get { return doEffacerToutImpl; } }
        public ICommand SupprimerLigne { get { return doSupprimerLigneImpl; } }
        public ICommand InsererLigne { get { return doInsererLigneImpl; } }
        public ICommand AjouterLigne { get { return doAjouterLigneImpl; } }

        private RelayCommand doEffacerToutImpl;
        private RelayCommand doSupprimerLigneImpl;
        private RelayCommand doInsererLigneImpl;
        private RelayCommand doAjouterLigneImpl;

        private void ExecuteEffacerTout() {
            MecanismeListe.Clear();
            for (int i = 0; i < 3; i++)
                MecanismeListe.Add(new Etape());
            SelectedIndex = -1;
        }
        private void ExecuteSupprimerLigne() {
            // Removes the selected row and then appends a blank one, so the row count stays the
            // same. For example, rows A, B, C with B selected become A, C and a blank row.
            MecanismeListe.RemoveAt(SelectedIndex);
            ExecuteAjouterLigne();
        }
        private void ExecuteInsererLigne() {
            // Inserts the blank row at the selected position, which pushes the selected row down
            // by one.
            MecanismeListe.Insert(SelectedIndex, new Etape());
            SelectedIndex = -1;
        }
        private void ExecuteAjouterLigne() {
            MecanismeListe.Add(new Etape());
            SelectedIndex = -1;
        }
        private bool canDoActionLigne() {
            return SelectedIndex >= 0;
        }

        /// <summary>
        /// Rebuilds the steps without writing concentrations, then lists every species found. The
        /// first species starts at 1 and the rest at 0, so species A, B, C give 1, 0, 0.
        /// </summary>
        protected override void ExecuteValiderEtape1() {
            Finalise(false);
            bool first = true;
            ConcentrationListe.Clear();
            foreach (string espece in Mecanisme.Etapes.EspeceListe) {
                ConcentrationListe.Add(new ConcentrationEspece(espece, first ? 1 : 0));
                first = false;
            }
            base.ExecuteValiderEtape1();
        }

        private ObservableCollection<Etape> mecanismeListe;
        public ObservableCollection<Etape> MecanismeListe {
            get { return mecanismeListe; }
            set {
                mecanismeListe = value;
                base.RaisePropertyChanged("MecanismeListe");
            }
        }

        private ObservableCollection<ConcentrationEspece> concentrationListe;
        public ObservableCollection<ConcentrationEspece> ConcentrationListe {
            get { return concentrationListe; }
            set {
                concentrationListe = value;
                base.RaisePropertyChanged("ConcentrationListe");
            }
        }

        private string titreGraphe;
        public string TitreGraphe {
            get { return titreGraphe; }
            set {
                titreGraphe = value;
                base.RaisePropertyChanged("TitreGraphe");
            }
        }

        private int selectedIndex;
        public int SelectedIndex {
            get { return selectedIndex; }
            set {
                selectedIndex = value;
                base.RaisePropertyChanged("SelectedIndex");
            }
        }

        public Mecanisme Mecanisme {
            get { return mecanisme; }
            set {
                // A null value gives an empty mechanism. Otherwise a new Mecanisme is built from
                // the one given.
                mecanisme = (value == null ? new Mecanisme() : new Mecanisme(value));
                Prepare();
                // _reserve holds the state that restaure goes back to. Modif is cleared because
                // the rows now match the mechanism.
                _reserve = new Mecanisme(value);
                Modif = false;
            }
        }

        /// <summary>
        /// Rebuilds the working mechanism from _reserve and refills both lists, which drops the
        /// edits made since Mecanisme was last set.
        /// </summary>
        protected override void restaure() {
            mecanisme = new Mecanisme(_reserve as Mecanisme);
            Prepare();
            Modif = false;
        }

        /// <summary>
        /// Replaces the step rows with one row per step of the mechanism. Replaces the species rows
        /// with each species and its starting concentration, taken by index.
        /// </summary>
        public void Prepare() {
            TitreGraphe = mecanisme.Titre;
            mecanismeListe.Clear();
            foreach (var etape in mecanisme.Etapes) {
                mecanismeListe.Add(new Etape(etape.EquationReaction, etape.K));
            }

            concentrationListe.Clear();
            for (int i = 0; i < mecanisme.Etapes.NbEspece; ++i) {
                concentrationListe.Add(new ConcentrationEspece(mecanisme.Etapes.GetEspece(i), mecanisme.Etapes.GetC0(i)));
            }
        }
        public void Finalise(bool withC = true) {
            Mecanisme.OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
            Mecanisme.Titre = TitreGraphe;
            // Effacer puts the simulated time back to 10: the time the mechanism came with stays.
            double tempsSimulation = Mecanisme.TempsSimulation;
            Mecanisme.Effacer();
            Mecanisme.TempsSimulation = tempsSimulation;
            // Skips rows with an empty equation or a K of 0, so the blank padding rows add no
            // reaction.
            foreach (Etape e in mecanismeListe) {
                if (!string.IsNullOrEmpty(e.EquationReaction) && e.K != 0)
                    Mecanisme.Etapes.AddReaction(e.EquationReaction, e.K);
            }
            // The species table is built from the added reactions before any SetC0 call, so index
            // i refers to that table. Concentration rows are paired with species by position only.
            Mecanisme.Etapes.ConstruireTableEspece();
            if (withC) {
                for (int i = 0; i < ConcentrationListe.Count; i++) {
                    Mecanisme.Etapes.SetC0(i, ConcentrationListe[i].C, false);
                }
            }
        }
    }

}
