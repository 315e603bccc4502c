/*
 * Drives the current/potential (I‑E) and titration page: it holds an EtudeCinRedox as the graph's
 * simulation, fills the page's lists of saved studies and exercises from ChimPackDB, and opens
 * editor and import dialogs by sending messages through the MvvmLight Messenger. A study reaches
 * the page by loading a file, choosing a title in the library, or Initialise. Each path replaces
 * SimulationGraphe and then calls UpdateSimulation. The titration controls (ChoixDosage,
 * ValeurDosage) write the study's Etude and InfoDosage, then rerun Simuler(true).
 */
using EvroZa;
using JalteNex;
using ChimPackPro.DataBase;
using ChimSol;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using System;

namespace ChimPackPro.ViewModel
{
    public class PageCinRedoxViewModel : PageBaseGrapheViewModel
    {
        /// <summary>
        /// Backing field for FlagDosage; it is refreshed from the study's own FlagDosage count in
        /// UpdateSimulation.
        /// </summary>
        bool flagDosage;
        /// <summary>
        /// Titration mode selector: 0 is I_E, 1 is E_X, 2 is I_X; other values set no Etude in
        /// updateChoixDosage.
        /// </summary>
        protected int choixDosage;

        public PageCinRedoxViewModel()
            : base("TableCinRedox")
        {
            // bloc stays raised until the end of construction, covering the property assignments
            // made here.
            bloc = true;
            GrapheIdentifier = "CourbesIE";
            SimulationGraphe = new EtudeCinRedox();
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Courbes intensité - potentiel", "E (V)", new EchelleParam(-1, 2), "I (mA)", new EchelleParam(-5, 5));
            ListeHelper.ListeCinRedoxIE = ChimPackDB.ListeCinRedoxIE;
            ListeHelper.ListeCinRedoxDosage = ChimPackDB.ListeCinRedoxDosage;
            ListeDossiers.Add("IE");
            ListeDossiers.Add("Dosage");
            FlagDosage = false;
            bloc = false;
        }

        public override void OnLoaded()
        {
            ListeHelper.ListeExerciceCinRedoxIE = ChimPackDB.ListeExercicesCinRedoxIE;
            ListeHelper.ListeExerciceCinRedoxDosage = ChimPackDB.ListeExercicesCinRedoxDosage;
            ListeHelper.ListeExerciceCinRedoxCollection = ChimPackDB.ListeExercicesCinRedoxCollection;
        }

        /// <summary>
        /// Each of these commands only sends a DlogMessage; whichever recipient is registered with
        /// the Messenger opens the matching dialog.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurCinRedox));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterCinRedoxBibliotheque));
        }

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterCinRedoxFichier));
        }

        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceCinRedoxBibliotheque));
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceCinRedoxFichier));
        }

        /// <summary>
        /// Reloads one exercise list from the database by folder name; names other than the three
        /// cases change nothing.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            switch (dossier)
            {
                case "IE":
                    ListeHelper.ListeExerciceCinRedoxIE = ChimPackDB.ListeExercicesCinRedoxIE;
                    break;

                case "Dosage":
                    ListeHelper.ListeExerciceCinRedoxDosage = ChimPackDB.ListeExercicesCinRedoxDosage;
                    break;

                case "Collection":
                    ListeHelper.ListeExerciceCinRedoxCollection = ChimPackDB.ListeExercicesCinRedoxCollection;
                    break;
            }
        }

        /// <summary>
        /// After the base update, the study is added to the database only if PrepareToSave accepts
        /// it; only the IE and Dosage lists are then refreshed, so any other folder name leaves the
        /// lists as they were.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            base.UpdateBibliotheque(dossier, name);
            if (SimulationGraphe.PrepareToSave())
            {
                ChimPackDB.Add(SimulationGraphe as EtudeCinRedox);
                switch (dossier)
                {
                    case "IE":
                        ListeHelper.ListeCinRedoxIE = ChimPackDB.ListeCinRedoxIE;
                        break;

                    case "Dosage":
                        ListeHelper.ListeCinRedoxDosage = ChimPackDB.ListeCinRedoxDosage;
                        break;
                }
            }
        }

        /// <summary>
        /// Nothing is written when PrepareToSave returns false, and the caller gets no signal of
        /// it.
        /// </summary>
        public override void Save(string fileName)
        {
            if (SimulationGraphe.PrepareToSave())
                EtudeCinRedox.Save(SimulationGraphe as EtudeCinRedox, fileName);
        }

        public override void Load(string fileName)
        {
            Tuple<EtudeCinRedox, string> result = EtudeCinRedox.Load(fileName);
            // A null study in the result leaves the current simulation untouched; the tuple's
            // string is not used here.
            if (result.Item1 != null)
            {
                SimulationGraphe = result.Item1;
                UpdateSimulation();
            }
        }

        /// <summary>
        /// Builds a new EtudeCinRedox from the given one through its constructor, so later edits go
        /// to that new object and not to the argument.
        /// </summary>
        public void Initialise(EtudeCinRedox etudeCinRedox)
        {
            SimulationGraphe = new EtudeCinRedox(etudeCinRedox);
            UpdateSimulation();
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            // Choosing a title loads that study from the database and simulates it, then the
            // selection is reset to null and announced, so picking the same title again is seen as
            // a new change.
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    SimulationGraphe = ChimPackDB.EtudeCinRedoxByTitre((string)value);
                    UpdateSimulation();
                }
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }

        public bool FlagDosage
        {
            get { return flagDosage; }
            set
            {
                flagDosage = value;
                RaisePropertyChanged("FlagDosage");
            }
        }

        public int ChoixDosage
        {
            get { return choixDosage; }
            // The setter hands off to updateChoixDosage, which sets the mode flags, resets the
            // value and simulates.
            set
            {
                int oldChoix = choixDosage;
                choixDosage = value;
                updateChoixDosage(oldChoix, false);
                RaisePropertyChanged("ChoixDosage");
            }
        }

        bool isIE;

        public bool IsIE
        {
            get { return isIE; }
            set
            {
                isIE = value;
                RaisePropertyChanged("IsIE");
            }
        }

        bool isEX;

        public bool IsEX
        {
            get { return isEX; }
            set
            {
                isEX = value;
                RaisePropertyChanged("IsEX");
            }
        }

        bool isIX;

        public bool IsIX
        {
            get { return isIX; }
            set
            {
                isIX = value;
                RaisePropertyChanged("IsIX");
            }
        }

        double valeurDosage;

        /// <summary>
        /// Each change writes the value as text into the study's InfoDosage and resimulates at
        /// once.
        /// </summary>
        public double ValeurDosage
        {
            get { return valeurDosage; }
            set
            {
                valeurDosage = value;
                RaisePropertyChanged("ValeurDosage");
                ((EtudeCinRedox)SimulationGraphe).InfoDosage = valeurDosage.ToString();
                Simuler(true);
            }
        }

        /// <summary>
        /// FlagDosage becomes true when the study's FlagDosage is positive, e.g. 1 gives true and 0
        /// gives false.
        /// </summary>
        public override void UpdateSimulation()
        {
            base.UpdateSimulation();
            bloc = true;
            FlagDosage = ((EtudeCinRedox)SimulationGraphe).FlagDosage > 0;
            bloc = false;
            Simuler(true);
        }

        /// <summary>
        /// Example: ChoixDosage = 1 sets IsEX alone, sets Etude to E_X and InfoDosage to "0".
        /// Resetting ValeurDosage to 0 already runs its own Simuler(true) with the old Etude; the
        /// last call simulates with the new mode.
        /// </summary>
        void updateChoixDosage(int oldChoix, bool force)
        {
            IsIE = ChoixDosage == 0;
            IsEX = ChoixDosage == 1;
            IsIX = ChoixDosage == 2;

            ValeurDosage = 0;
            switch (ChoixDosage)
            {
                case 0:
                    ((EtudeCinRedox)SimulationGraphe).Etude = ETUDE_CINREDOX.I_E;
                    break;

                case 1:
                    ((EtudeCinRedox)SimulationGraphe).Etude = ETUDE_CINREDOX.E_X;
                    ((EtudeCinRedox)SimulationGraphe).InfoDosage = ValeurDosage.ToString();
                    break;

                case 2:
                    ((EtudeCinRedox)SimulationGraphe).Etude = ETUDE_CINREDOX.I_X;
                    ((EtudeCinRedox)SimulationGraphe).InfoDosage = ValeurDosage.ToString();
                    break;
            }
            Simuler(true);
        }
    }

}
