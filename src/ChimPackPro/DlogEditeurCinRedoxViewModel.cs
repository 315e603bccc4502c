/*
 * Backs the editor dialog of an intensity-potential study of redox kinetics. It keeps three lists
 * of redox systems, one general and one for each of two working electrodes, each with its own pH,
 * and edits one selected system at a time through bound properties. Selecting a list entry calls
 * updateSystemeBox, which rebuilds dataCinRedoxEnCours from the entry's Info string and copies its
 * values into the form. ExecuteValiderModif writes the form back into that object and
 * re-serialises it into the entry's Info. updatePageSimulation fills the lists from a loaded
 * EtudeCinRedox, and Finalise compiles them back according to the active Tab, while
 * IndiceElectrode (0, 1 or 2) chooses which list every command acts on.
 */
using EvroZa;
using TelriTia;
using JalteNex;
using ChimSol;
using ChimPackPro.DataBase;
using Microsoft.Win32;
using Simulation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace ChimPackPro
{
    /// <summary>
    /// Simulation, Graphe2DVM, the axis bounds, Titre, Tab, ComboSystemes, IndiceSysteme, Modif and
    /// the command hooks overridden below are inherited from DlogEditeurGrapheBaseViewModel.
    /// </summary>
    public class DlogEditeurCinRedoxViewModel : DlogEditeurGrapheBaseViewModel
    {
        #region Variables
        /// <summary>
        /// Each entry's Info holds a serialised DataCinRedox, and compile joins these strings
        /// unchanged into the study.
        /// </summary>
        private ObservableCollection<ItemCinRedox> systemeListeGenerale;
        private ObservableCollection<ItemCinRedox> systemeListeElectrode1;
        private ObservableCollection<ItemCinRedox> systemeListeElectrode2;
        /// <summary>
        /// The system being edited, or null when no entry is selected; updateSystemeBox sets it and
        /// ExecuteValiderModif writes into it, so validation needs a selection first.
        /// </summary>
        private DataCinRedox dataCinRedoxEnCours;

        private object selectedItem;
        /// <summary>
        /// 0 selects the general list, 1 electrode 1 and 2 electrode 2; any other value makes every
        /// switch below do nothing.
        /// </summary>
        private int indiceElectrode;
        private int selectedSystemeListeGeneraleIndex;
        private int selectedSystemeListeElectrode1Index;
        private int selectedSystemeListeElectrode2Index;
        /// <summary>
        /// One pH per list, written by compile after the leading "1#" and read back from
        /// DataCinRedoxListe.PH in updatePageSimulation.
        /// </summary>
        private double pHG;
        private double pH1;
        private double pH2;
        private bool flagPHG;
        private bool flagPH1;
        private bool flagPH2;
        /// <summary>
        /// Passed as-is to EtudeCinRedox.FromCollection and read back from the study.
        /// </summary>
        private bool flagSomme;
        private bool flagEau;

        /// <summary>
        /// Un filag
        /// </summary>
        private bool flagPH;
        /// <summary>
        /// Le PH commun ou généeral
        /// </summary>
        private double pH;
        /// <summary>
        /// Form copy of the edited system's fields, loaded by updateSystemeBox and saved by
        /// ExecuteValiderModif.
        /// </summary>
        private double e0;
        private double etaOx;
        private double etaRed;
        private string ox;
        private string red;
        private string autre;

        /// <summary>
        /// When a flag is false, ExecuteValiderModif saves 0 as that species' diffusion current,
        /// and updateSystemeBox sets the flag only for a stored current above 0.
        /// </summary>
        private bool flagCourantLimiteOx;
        private bool flagCourantLimiteRed;
        private bool flagCourantLimiteAutre;

        /// <summary>
        /// Saved as ActiviteOx, ActiviteRed and ActiviteAutre of the edited system.
        /// </summary>
        private double cOx;
        private double cRed;
        private double cAutre;

        /// <summary>
        /// Saved as CourantDiffusionOx, CourantDiffusionRed and CourantDiffusionAutre when the
        /// matching limit-current flag is set.
        /// </summary>
        private double dOx;
        private double dRed;
        private double dAutre;
        /// <summary>
        /// True only when the edited system has a non-empty FormuleAutre.
        /// </summary>
        private bool showAutre;
        #endregion

        #region Properties
        public ListeHelper ListeHelper { get; set; }

        // Pour la gestion de la liste
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    Simulation = ChimPackDB.EtudeCinRedoxByTitre((string)value);
                    Simulation.Simuler();
                    updatePageSimulation();
                }
                // The field is set back to null before the change is raised, so the bound list
                // shows no selection afterwards and the same title can trigger a load again.
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }

        public int IndiceElectrode
        {
            get { return indiceElectrode; }
            set
            {
                indiceElectrode = value;
                RaisePropertyChanged("IndiceElectrode");
            }
        }

        public ObservableCollection<ItemCinRedox> SystemeListeGenerale
        {
            get { return systemeListeGenerale; }
            set { systemeListeGenerale = value; RaisePropertyChanged("SystemeListeGenerale"); }
        }

        /// <summary>
        /// Setting this index opens the edit box for that entry, or closes it for -1.
        /// updateSystemeBox writes back through the index of the list chosen by IndiceElectrode, so
        /// IndiceElectrode must already match this list.
        /// </summary>
        public int SelectedSystemeListeGeneraleIndex
        {
            get { return selectedSystemeListeGeneraleIndex; }
            set
            {
                selectedSystemeListeGeneraleIndex = value;
                // A negative index means no selection; an index at or past Count throws.
                updateSystemeBox(value >= 0 ? SystemeListeGenerale[value] : null);
                RaisePropertyChanged("SelectedSystemeListeGeneraleIndex");
            }
        }

        public ObservableCollection<ItemCinRedox> SystemeListeElectrode1
        {
            get { return systemeListeElectrode1; }
            set { systemeListeElectrode1 = value; RaisePropertyChanged("SystemeListeElectrode1"); }
        }

        public int SelectedSystemeListeElectrode1Index
        {
            get { return selectedSystemeListeElectrode1Index; }
            set
            {
                selectedSystemeListeElectrode1Index = value;
                // Same as the general list, for electrode 1.
                updateSystemeBox(value >= 0 ? SystemeListeElectrode1[value] : null);
                RaisePropertyChanged("SelectedSystemeListeElectrode1Index");
            }
        }

        public ObservableCollection<ItemCinRedox> SystemeListeElectrode2
        {
            get { return systemeListeElectrode2; }
            set { systemeListeElectrode2 = value; RaisePropertyChanged("SystemeListeElectrode2"); }
        }

        public int SelectedSystemeListeElectrode2Index
        {
            get { return selectedSystemeListeElectrode2Index; }
            set
            {
                selectedSystemeListeElectrode2Index = value;
                // Same as the general list, for electrode 2.
                updateSystemeBox(value >= 0 ? SystemeListeElectrode2[value] : null);
                RaisePropertyChanged("SelectedSystemeListeElectrode2Index");
            }
        }

        /// <summary>
        /// PH du système general
        /// </summary>
        public double PHG
        {
            get { return pHG; }
            set { pHG = value; RaisePropertyChanged("PHG"); }
        }

        /// <summary>
        /// PH du système 1
        /// </summary>
        public double PH1
        {
            get { return pH1; }
            set { pH1 = value; RaisePropertyChanged("PH1"); }
        }

        /// <summary>
        /// PH du système 2
        /// </summary>
        public double PH2
        {
            get { return pH2; }
            set { pH2 = value; RaisePropertyChanged("PH2"); }
        }

        /// <summary>
        /// Flag : une electrode de ph spécifique à l'électrode generale 
        /// </summary>
        public bool FlagPHG
        {
            get { return flagPHG; }
            set { flagPHG = value; RaisePropertyChanged("FlagPHG"); }
        }

        /// <summary>
        /// Flag : une electrode de ph spécifique à l'électrode de travail 1
        /// </summary>
        public bool FlagPH1
        {
            get { return flagPH1; }
            set { flagPH1 = value; RaisePropertyChanged("FlagPH1"); }
        }

        /// <summary>
        /// Flag : une electrode de ph spécifique à l'électrode de travail 2
        /// </summary>
        public bool FlagPH2
        {
            get { return flagPH2; }
            set { flagPH2 = value; RaisePropertyChanged("FlagPH2"); }
        }

        public bool FlagSomme
        {
            get { return flagSomme; }
            set { flagSomme = value; RaisePropertyChanged("FlagSomme"); }
        }

        public bool FlagEau
        {
            get { return flagEau; }
            set { flagEau = value; RaisePropertyChanged("FlagEau"); }
        }

        /// <summary>
        /// Flag :ph commun ou general
        /// </summary>
        public bool FlagPH
        {
            get { return flagPH; }
            set { flagPH = value; RaisePropertyChanged("FlagPH"); }
        }

        /// <summary>
        /// PH commun au deux systèmes,mais il peut y avoir également un Ph pour chaque systèle
        /// </summary>
        public double PH
        {
            get { return pH;}
            set { pH = value; RaisePropertyChanged("PH"); }
        }

        public double E0
        {
            get { return e0; }
            set { e0 = value; RaisePropertyChanged("E0"); }
        }

        public double EtaOx
        {
            get { return etaOx; }
            set { etaOx = value; RaisePropertyChanged("EtaOx"); }
        }

        public double EtaRed
        {
            get { return etaRed; }
            set { etaRed = value; RaisePropertyChanged("EtaRed"); }
        }

        public string Ox
        {
            get { return ox; }
            set { ox = value; RaisePropertyChanged("Ox"); }
        }

        public string Red
        {
            get { return red; }
            set { red = value; RaisePropertyChanged("Red"); }
        }

        public string Autre
        {
            get { return autre; }
            set { autre = value; RaisePropertyChanged("Autre"); }
        }

        public bool FlagCourantLimiteOx
        {
            get { return flagCourantLimiteOx; }
            set { flagCourantLimiteOx = value; RaisePropertyChanged("FlagCourantLimiteOx"); }
        }

        public bool FlagCourantLimiteRed
        {
            get { return flagCourantLimiteRed; }
            set { flagCourantLimiteRed = value; RaisePropertyChanged("FlagCourantLimiteRed"); }
        }

        public bool FlagCourantLimiteAutre
        {
            get { return flagCourantLimiteAutre; }
            set { flagCourantLimiteAutre = value; RaisePropertyChanged("FlagCourantLimiteAutre"); }
        }

        public double COx
        {
            get { return cOx; }
            set { cOx = value; RaisePropertyChanged("COx"); }
        }

        public double DOx
        {
            get { return dOx; }
            set { dOx = value; RaisePropertyChanged("DOx"); }
            
        }

        public double CRed
        {
            get { return cRed; }
            set { cRed = value; RaisePropertyChanged("CRed"); }
        }

        public double DRed
        {
            get { return dRed; }
            set { dRed = value; RaisePropertyChanged("DRed"); }
        }

        public double CAutre
        {
            get { return cAutre; }
            set { cAutre = value; RaisePropertyChanged("CAutre"); }
        }

        public double DAutre
        {
            get { return dAutre; }
            set { dAutre = value; RaisePropertyChanged("DAutre"); }
        }

        public bool ShowAutre 
        {
            get { return showAutre;}
            set { showAutre = value; RaisePropertyChanged("ShowAutre"); }
        }

        /// <summary>
        /// Est-ce que l'on l'on simule en présence d'un réactif en défaut ?
        /// </summary>
        private bool flagDosage;

        /// <summary>
        /// Dosage
        /// </summary>
        public bool FlagDosage
        {
            get { return flagDosage; }
            set
            {
                flagDosage = value;
                // Dosage of the third species follows FlagDosage only while that species exists.
                FlagDosageAutre = value && ShowAutre;
                RaisePropertyChanged("FlagDosage");
            }
        }

        private bool flagDosageAutre;

        /// <summary>
        /// Active le dosage pour l'espèce autre si elle existe
        /// </summary>
        public bool FlagDosageAutre
        {
            get { return flagDosageAutre; }
            set
            {
                flagDosageAutre = value;
                RaisePropertyChanged("FlagDosageAutre");
            }
        }

        private string infoDosage;

        /// <summary>
        /// Information sur le système dosé : 1 seul ou les deux, les cinétiques...
        /// </summary>
        public string InfoDosage
        {
            get { return infoDosage; }
            // Passed to the study only while FlagDosage is set, as the last argument of
            // FromCollection.
            set { infoDosage = value;
                RaisePropertyChanged("InfoDosage");
            }
        }

        #region Cinetiques
        private string fnOx1;
        private string fnOx2;

        /// <summary>
        /// Each species has two dosage functions that are saved as one "f1;f2" string.
        /// </summary>
        public string FnOx1
        {
            get { return fnOx1; }
            set
            {
                fnOx1 = value;
                RaisePropertyChanged("FnOx1");
            }
        }

        public string FnOx2
        {
            get { return fnOx2; }
            set
            {
                fnOx2 = value;
                RaisePropertyChanged("FnOx2");
            }
        }

        private string fnRed1;
        private string fnRed2;

        public string FnRed1
        {
            get { return fnRed1; }
            set
            {
                fnRed1 = value;
                RaisePropertyChanged("FnRed1");
            }
        }

        public string FnRed2
        {
            get { return fnRed2; }
            set
            {
                fnRed2 = value;
                RaisePropertyChanged("FnRed2");
            }
        }

        private string fnAutre1;
        private string fnAutre2;

        public string FnAutre1
        {
            get { return fnAutre1; }
            set
            {
                fnAutre1 = value;
                RaisePropertyChanged("FnAutre1");
            }
        }

        public string FnAutre2
        {
            get { return fnAutre2; }
            set
            {
                fnAutre2 = value;
                RaisePropertyChanged("FnAutre2");
            }
        }
        #endregion

        /// <summary>
        /// Typed view of the inherited Simulation; the cast throws if Simulation holds another kind
        /// of study.
        /// </summary>
        public EtudeCinRedox EtudeCinRedox
        {
            get { return (EtudeCinRedox)Simulation; }
        }
        #endregion

        #region Constructeur
        public DlogEditeurCinRedoxViewModel()
            : base()
        {
            // Set first because the graph view model below receives it.
            GrapheIdentifier = "EditeurCinRedox";
            // Calcul
            Simulation = new EtudeCinRedox();
            // Graphe
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier,
                                               "Diagramme intensite-potentiel", "E (V)", new EchelleParam(-1, 2),
                                               "I (mA)", new EchelleParam(-5, 5), GRANDEUR_AXE_YY.TRACE, "", null);

            // Lists of saved studies for the dialog, the last two filtered by the "TableCinRedox"
            // table name.
            ListeHelper = new ListeHelper();
            ListeHelper.ListeCinRedoxIE = ChimPackDB.ListeCinRedoxIE;
            ListeHelper.ListeCinRedoxDosage = ChimPackDB.ListeCinRedoxDosage;

            ListeHelper.ListePersonnel = ChimPackDB.GetListePersonnel("TableCinRedox");
            ListeHelper.ListeEleve = ChimPackDB.GetListeEleve("TableCinRedox");

            systemeListeGenerale = new ObservableCollection<ItemCinRedox>();
            // Going through the property rather than the field also closes the edit box and clears
            // dataCinRedoxEnCours; the list is created first so it exists.
            SelectedSystemeListeGeneraleIndex = -1;
            systemeListeElectrode1 = new ObservableCollection<ItemCinRedox>();
            SelectedSystemeListeElectrode1Index = -1;
            systemeListeElectrode2 = new ObservableCollection<ItemCinRedox>();
            SelectedSystemeListeElectrode2Index = -1;

            // Entry 0 is the placeholder "???" with Info -1, which updateSysteme treats as no
            // system. Each following entry is labelled "FormuleOx/FormuleRed" and carries the
            // EquationRedoxID in Info. Its index equals its position in the list, so IndiceSysteme
            // can index ComboSystemes directly.
            ComboSystemes = new List<ComboBoxItemString>();
            int i = 0;
            ComboSystemes.Add(new ComboBoxItemString { ComboBoxItemIndice = i++, ComboBoxItemLabel = "???", Info = -1 });
            foreach (EquationRedox equationRedox in ChimSolDB.GetEquationRedoxListe())
            {
                string ox_red = equationRedox.FormuleOx + "/" + equationRedox.FormuleRed;
                ComboSystemes.Add(new ComboBoxItemString { ComboBoxItemIndice = i++, ComboBoxItemLabel = ox_red, Info = equationRedox.EquationRedoxID });
            }

            dataCinRedoxEnCours = null;
            update();
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Mise à jour
        /// </summary>
        protected override void update()
        {
            base.update();
        }
        #endregion

        #region Battements de souris

        /// <summary>
        /// Validation de l'edition du système rédox en cours
        /// </summary>
        protected override void ExecuteValiderModif()
        {
            // Requires a selected entry: dataCinRedoxEnCours must not be null and the index of the
            // current list must be valid.
            dataCinRedoxEnCours.E0 = E0;
            dataCinRedoxEnCours.ActiviteOx = COx;
            dataCinRedoxEnCours.ActiviteRed = CRed;
            dataCinRedoxEnCours.ActiviteAutre = CAutre;
            dataCinRedoxEnCours.EtaOx = EtaOx;
            dataCinRedoxEnCours.EtaRed = EtaRed;
            // The exchange-current log and the transfer coefficient are derived from the two
            // overpotentials rather than entered, with NNernst taken from the stored system.
            dataCinRedoxEnCours.LogJ0 = CinRedoxUtil.GetLogJ0FromEta(dataCinRedoxEnCours.NNernst, EtaOx, EtaRed);
            dataCinRedoxEnCours.Alpha = CinRedoxUtil.GetAlphaFromEta(EtaOx, EtaRed);
            dataCinRedoxEnCours.CourantDiffusionOx = FlagCourantLimiteOx ? DOx : 0;
            dataCinRedoxEnCours.CourantDiffusionRed = FlagCourantLimiteRed ? DRed : 0;
            dataCinRedoxEnCours.CourantDiffusionAutre = FlagCourantLimiteAutre ? DAutre : 0;

            // Stored as "f1;f2", for example FnOx1 "x" and FnOx2 "1" give "x;1". updateSystemeBox
            // splits this string on ';' again.
            dataCinRedoxEnCours.FonctionDosageOx = FnOx1 + ";" + FnOx2;
            dataCinRedoxEnCours.FonctionDosageRed = FnRed1 + ";" + FnRed2;
            dataCinRedoxEnCours.FonctionDosageAutre = FnAutre1 + ";" + FnAutre2;

            string info;
            // The serialised text replaces the list entry's Info, which is what compile later
            // sends to the study.
            dataCinRedoxEnCours.ToCollection(out info);

            switch (IndiceElectrode)
            {
                case 0:
                    SystemeListeGenerale[SelectedSystemeListeGeneraleIndex].Info = info;
                    // Resetting the index closes the edit box and drops dataCinRedoxEnCours;
                    // base.ExecuteValiderModif runs only after that.
                    SelectedSystemeListeGeneraleIndex = -1;
                    break;
                case 1:
                    SystemeListeElectrode1[SelectedSystemeListeElectrode1Index].Info = info;
                    SelectedSystemeListeElectrode1Index = -1;
                    break;
                case 2:
                    SystemeListeElectrode2[SelectedSystemeListeElectrode2Index].Info = info;
                    SelectedSystemeListeElectrode2Index = -1;
                    break;
            }
            base.ExecuteValiderModif();
        }

        protected override void ExecuteAnnulerModif()
        {
            // Closing all three selections drops the form values unsaved. An entry opened for the
            // first time still keeps the default Info that updateSystemeBox wrote into it.
            SelectedSystemeListeGeneraleIndex = -1;
            SelectedSystemeListeElectrode1Index = -1;
            SelectedSystemeListeElectrode2Index = -1;
            base.ExecuteAnnulerModif();
        }

        /// <summary>
        /// Empties the whole list of the current electrode, which CanEffacerSysteme allows only
        /// when that list has entries.
        /// </summary>
        protected override void ExecuteEffacerSysteme()
        {
            switch (IndiceElectrode)
            {
                case 0:
                    SystemeListeGenerale.Clear();
                    break;
                case 1:
                    SystemeListeElectrode1.Clear();
                    break;
                case 2:
                    SystemeListeElectrode2.Clear();
                    break;
            }
        }

        /// <summary>
        /// Removes the selected entry of the current list; CanSupprimerSysteme requires that index
        /// to be 0 or more.
        /// </summary>
        protected override void ExecuteSupprimerSysteme()
        {
            switch (IndiceElectrode)
            {
                case 0:
                    SystemeListeGenerale.RemoveAt(SelectedSystemeListeGeneraleIndex);
                    break;
                case 1:
                    SystemeListeElectrode1.RemoveAt(SelectedSystemeListeElectrode1Index);
                    break;
                case 2:
                    SystemeListeElectrode2.RemoveAt(SelectedSystemeListeElectrode2Index);
                    break;
            }
        }

        /// <summary>
        /// Left empty: systems are added through updateSysteme when a combo entry is chosen.
        /// </summary>
        protected override void ExecuteAjouterSysteme()
        {
        }

        protected override bool CanEffacerSysteme()
        {
            // Starts as true, so an IndiceElectrode outside 0 to 2 leaves the command enabled.
            bool result = true;
            switch (IndiceElectrode)
            {
                case 0:
                    result = SystemeListeGenerale.Count > 0;
                    break;
                case 1:
                    result = SystemeListeElectrode1.Count > 0;
                    break;
                case 2:
                    result = SystemeListeElectrode2.Count > 0;
                    break;
            }
            return result;
        }

        protected override bool CanSupprimerSysteme()
        {
            // Starts as true, so an IndiceElectrode outside 0 to 2 leaves the command enabled.
            bool result = true;
            switch (IndiceElectrode)
            {
                case 0:
                    result = SelectedSystemeListeGeneraleIndex >= 0;
                    break;
                case 1:
                    result = SelectedSystemeListeElectrode1Index >= 0;
                    break;
                case 2:
                    result = SelectedSystemeListeElectrode2Index >= 0;
                    break;
            }
            return result;
        }
        #endregion

        #region Prepare/Finalise
        protected override void restaure()
        {
            // Only the modified flag is reset; lists and form values stay as they are.
            Modif = false;
        }

        public void Prepare()
        {
            // Refreshes every field from the current Simulation before the dialog is shown.
            updatePageSimulation();
        }

        public void Finalise()
        {
            // Tab 0 saves a computed simulation, tab 1 the hand-drawn constructions, and tab 2
            // marks the study as an image.
            switch (Tab)
            {
                case 0:
                    EtudeCinRedox.OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
                    // An empty title is replaced by a default title.
                    EtudeCinRedox.Titre = string.IsNullOrEmpty(Titre) ? "Etude d'une cinétique rédox" : Titre;
                    // Each list is compiled into its own string in the order general, electrode 1,
                    // electrode 2. The dosage flag is sent as 1 or 0, and InfoDosage only when
                    // dosage is on.
                    EtudeCinRedox.FromCollection(ETUDE_CINREDOX.I_E, XMin, XMax, YMin, YMax, FlagSomme, FlagEau, compile(0, SystemeListeGenerale),
                                                                                                                  compile(1, SystemeListeElectrode1),
                                                                                                                  compile(2, SystemeListeElectrode2), FlagDosage ? 1 : 0, FlagDosage ? InfoDosage : "");
                    break;
                case 1:
                    EtudeCinRedox.OrigineSimulation = ORIGINE_SIMULATION.CONSTRUCTION;
                    EtudeCinRedox.Titre = Titre;

                    // For example XMin -1, XMax 2 and XLabel "E (V)" give "AXE_X#-1#2#E (V)".
                    // ToString follows the current culture, so decimals may use a comma.
                    string x_echel = "AXE_X#" + XMin.ToString() + "#" + XMax.ToString() + "#" + XLabel;
                    string y_echel = "AXE_Y#" + YMin.ToString() + "#" + YMax.ToString() + "#" + YLabel;

                    Graphe2DVM.ExecuteValidationOutils(EvroZa.MESSAGE_CONSTRUCTION.aucun);
                    // The axis lines are appended after the compiled constructions, so they are
                    // always the last two entries.
                    EtudeCinRedox.CompileConstruction = Graphe2DVM.HardConstructions.Compile();
                    EtudeCinRedox.CompileConstruction.Add(x_echel);
                    EtudeCinRedox.CompileConstruction.Add(y_echel);
                    break;
                case 2:
                    EtudeCinRedox.OrigineSimulation = ORIGINE_SIMULATION.IMAGE;
                    break;
            }
        }

        /// <summary>
        /// Builds "1#pH#info1#info2…" for one list. For example indice 1 with PH1 7 and two entries
        /// whose Info are A and B gives "1#7#A#B", an empty list gives "1#7", and an indice outside
        /// 0 to 2 gives just "1#".
        /// </summary>
        private string compile(int indice, ObservableCollection<ItemCinRedox> liste)
        {
            string res = "";

            // The leading value is always 1.
            double actif = 1;

            res += actif.ToString();
            res += "#";

            switch(indice)
            {
                case 0:
                    res += PHG.ToString();
                    break;
                case 1:
                    res += PH1.ToString();
                    break;
                case 2:
                    res += PH2.ToString();
                    break;
            }

            foreach (ItemCinRedox item in liste)
            {
                res += "#";
                res += item.Info;
            }

            return res;
        }

        private void initialiseSimulation()
        {
            ComboBoxItemString cbi = ComboSystemes[IndiceSysteme];
        }

        /// <summary>
        /// Mise à jour de la page Simulation
        /// </summary>
        private void updatePageSimulation()
        {
            // Copies the title and E/I ranges of the study into the inherited axis fields.
            Titre = Simulation.Titre;
            XMin = EtudeCinRedox.EMin;
            XMax = EtudeCinRedox.EMax;

            YMin = EtudeCinRedox.IMin;
            YMax = EtudeCinRedox.IMax;

            // Systèmes
            SystemeListeGenerale.Clear();
            SystemeListeElectrode1.Clear();
            SystemeListeElectrode2.Clear();
            // cpt counts groups of systems: the first group fills the general list, the second
            // electrode 1 and the third electrode 2. Later groups are read but not shown.
            int cpt = 0;
            foreach (DataCinRedoxListe DCRC in EtudeCinRedox.CinRedoxListe)
            {
                foreach (DataCinRedox dataCinRedox in DCRC)
                {
                    string ox_red = dataCinRedox.FormuleOx + "/" + dataCinRedox.FormuleRed;
                    string info;
                    dataCinRedox.ToCollection(out info);

                    switch (cpt)
                    {
                        case 0:
                            SystemeListeGenerale.Add(new ItemCinRedox(ox_red, dataCinRedox.EquationRedoxID, info));
                            // The pH is copied once for each system in the group, so an empty
                            // group leaves the previous pH value in place.
                            PHG = DCRC.PH;
                            break;
                        case 1:
                            SystemeListeElectrode1.Add(new ItemCinRedox(ox_red, dataCinRedox.EquationRedoxID, info));
                            PH1 = DCRC.PH;
                            break;
                        case 2:
                            SystemeListeElectrode2.Add(new ItemCinRedox(ox_red, dataCinRedox.EquationRedoxID, info));
                            PH2 = DCRC.PH;
                            break;
                    }
                }
                cpt++;
            }

            FlagDosage = EtudeCinRedox.FlagDosage > 0;

            // An empty study value keeps whatever InfoDosage already holds.
            if (!string.IsNullOrEmpty(EtudeCinRedox.InfoDosage))
            {
                InfoDosage = EtudeCinRedox.InfoDosage;
            }

            FlagSomme = EtudeCinRedox.FlagSomme;
            FlagEau = EtudeCinRedox.FlagEau;
        }

        /// <summary>
        /// Événement : changement d'index de la liste ox/red
        /// </summary>
        protected override void updateSysteme()
        {
            // Called when the combo selection changes. The placeholder clears the current
            // selection, and a real system is appended to the current list and then selected.
            base.updateSysteme();

            ComboBoxItemString cbi = ComboSystemes[IndiceSysteme];
            // A negative Info marks the "???" placeholder.
            if ((int)cbi.Info < 0)
            {
                switch (IndiceElectrode)
                {
                    case 0:
                        SelectedSystemeListeGeneraleIndex = -1;
                        break;
                    case 1:
                        SelectedSystemeListeElectrode1Index = -1;
                        break;
                    case 2:
                        SelectedSystemeListeElectrode2Index = -1;
                        break;
                }
                return;
            }

            EquationRedox equationRedox = ChimSolDB.EquationRedoxByEquationRedoxID((int)cbi.Info);
            // The new entry has an empty Info, so selecting it below makes updateSystemeBox build
            // a default system from its ID. Nothing prevents adding the same system twice.
            ItemCinRedox item = new ItemCinRedox(equationRedox.OxRedString("/"), equationRedox.EquationRedoxID);
            switch (IndiceElectrode)
            {
                case 0:
                    SystemeListeGenerale.Add(item);
                    SelectedSystemeListeGeneraleIndex = SystemeListeGenerale.Count - 1;
                    break;
                case 1:
                    systemeListeElectrode1.Add(item);
                    SelectedSystemeListeElectrode1Index = SystemeListeElectrode1.Count - 1;
                    break;
                case 2:
                    systemeListeElectrode2.Add(item);
                    SelectedSystemeListeElectrode2Index = SystemeListeElectrode2.Count - 1;
                    break;
            }
        }

        /// <summary>
        /// Shows the edit box for an item, or hides it and clears dataCinRedoxEnCours for null.
        /// </summary>
        private void updateSystemeBox(ItemCinRedox item)
        {
            if (item == null)
            {
                AfficheSystemeBox = false;
                dataCinRedoxEnCours = null;
                return;
            }
            AfficheSystemeBox = true;
            BoxHeader = item.Systeme;
            // An entry with no Info yet gets a default DataCinRedox built from its equation ID. It
            // is serialised at once into the selected entry of the list chosen by IndiceElectrode.
            if (string.IsNullOrEmpty(item.Info))
            {
                dataCinRedoxEnCours = new DataCinRedox(item.IDx);
                string info;
                dataCinRedoxEnCours.ToCollection(out info);
                switch (IndiceElectrode)
                {
                    case 0:
                        SystemeListeGenerale[SelectedSystemeListeGeneraleIndex].Info = info;
                        break;
                    case 1:
                        SystemeListeElectrode1[SelectedSystemeListeElectrode1Index].Info = info;
                        break;
                    case 2:
                        SystemeListeElectrode2[SelectedSystemeListeElectrode2Index].Info = info;
                        break;
                }
            }
            else
            {
                // Otherwise the stored Info string is parsed back into the system.
                dataCinRedoxEnCours = new DataCinRedox(item.Info);
            }
            
            E0 = dataCinRedoxEnCours.E0;
            Ox = dataCinRedoxEnCours.FormuleOx;
            Red = dataCinRedoxEnCours.FormuleRed;
            Autre = dataCinRedoxEnCours.FormuleAutre;

            // Without a third species, its panel and its dosage are both turned off; otherwise its
            // dosage follows FlagDosage.
            if (string.IsNullOrEmpty(Autre))
            {
                ShowAutre = false;
                FlagDosageAutre = false;
            }
            else
            {
                ShowAutre = true;
                FlagDosageAutre = FlagDosage;
            }

            COx = dataCinRedoxEnCours.ActiviteOx;
            CRed = dataCinRedoxEnCours.ActiviteRed;
            CAutre = dataCinRedoxEnCours.ActiviteAutre;

            ShowAutre = !string.IsNullOrEmpty(dataCinRedoxEnCours.FormuleAutre);
            
            // The oxidation overpotential is kept at 0 or above and the reduction one at 0 or
            // below, for example -0.2 becomes 0 and 0.3 becomes 0 respectively.
            EtaOx = dataCinRedoxEnCours.EtaOx < 0 ? 0 : dataCinRedoxEnCours.EtaOx;
            EtaRed = dataCinRedoxEnCours.EtaRed > 0 ? 0 : dataCinRedoxEnCours.EtaRed;

            // A limit-current flag is set only for a stored diffusion current above 0.
            FlagCourantLimiteOx = dataCinRedoxEnCours.CourantDiffusionOx > 0;
            DOx = dataCinRedoxEnCours.CourantDiffusionOx;

            FlagCourantLimiteRed = dataCinRedoxEnCours.CourantDiffusionRed > 0;
            DAutre = dataCinRedoxEnCours.CourantDiffusionAutre;

            // The third species' limit current counts only if that species exists.
            FlagCourantLimiteAutre = dataCinRedoxEnCours.CourantDiffusionAutre > 0 && ShowAutre;
            DRed = dataCinRedoxEnCours.CourantDiffusionRed;
            DAutre = dataCinRedoxEnCours.CourantDiffusionAutre;

            // The first part is the first function. When there is no second part, the second
            // function defaults to "1", so "x" gives "x" and "1".
            string[] res = StringUtil.DecompileString(dataCinRedoxEnCours.FonctionDosageOx, ";", true);
            FnOx1 = res[0];
            FnOx2 = res.Count() > 1 ? res[1] : "1";
            res = StringUtil.DecompileString(dataCinRedoxEnCours.FonctionDosageRed, ";", true);
            FnRed1 = res[0];
            FnRed2 = res.Count() > 1 ? res[1] : "1";
            res = StringUtil.DecompileString(dataCinRedoxEnCours.FonctionDosageAutre, ";", true);
            FnAutre1 = res[0];
            FnAutre2 = res.Count() > 1 ? res[1] : "1";
        }
        #endregion
    }

    /// <summary>
    /// List entry shown for a redox system. Systeme is its "Ox/Red" label, IDx its equation ID and
    /// Info its serialised DataCinRedox, which is empty until updateSystemeBox fills it.
    /// </summary>
    public class ItemCinRedox
    {
        public int IDx { get; set; }
        public string Systeme { get; set; }
        public string Info { get; set; }

        /// <summary>
        /// Info defaults to empty, which marks an entry that has not been initialised yet.
        /// </summary>
        public ItemCinRedox(string name, int id, string info = "")
        {
            Systeme = name;
            IDx = id;
            Info = info;
        }
    }
}
