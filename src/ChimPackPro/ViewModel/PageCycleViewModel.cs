/*
 * Shows a stored catalytic cycle one step at a time on four molecule views. Choosing a title loads
 * the cycle from the database, runs it and jumps to step 1. From then on every change of Step goes
 * through afficheStep and updateStep. These wrap the step number, copy the step's messages, hide
 * flags and input/output lists into bindable properties, and rebuild the start, end, entering and
 * leaving molecules. Hidden parts stay hidden only while Bloc is true: Bloc is reset from Cache on
 * each step change and cleared by the ShowCache command. Mouse messages are routed to the molecule
 * whose view identifier they carry, to show atom overlays.
 */
using ChimPackPro.DataBase;
using Composants;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Input;
using System;
using TelbeTra;
using TelbeTra.Geometrie;
using TelbeTra.Cycle;
using System.Collections.Specialized;

namespace ChimPackPro.ViewModel
{
    public class PageCycleViewModel : PageMolViewModel
    {

        #region Attributes

        #region PROPRIETES PRIVEES
        /// <summary>
        /// Molecules for the views suffixed "_2", "_3" and "_4", built from the current step's
        /// MolFin, MolEntre and MolSort; the start molecule belongs to the base class.
        /// </summary>
        private Mol mol2;
        private Mol mol3;
        private Mol mol4;

        /// <summary>
        /// Nombre de molecule
        /// </summary>
        private int nbMol;

        /// <summary>
        /// Le cycle catalytique
        /// </summary>
        private TelbeTra.Cycle.CycleCatalytique cycle;

        private RelayCommand firstStepImpl;
        private RelayCommand showCacheImpl;

        /// <summary>
        /// Current step number, kept between 1 and the cycle's step count; updateStep wraps 0 and
        /// count + 1 back into that range.
        /// </summary>
        private int step;
        private int nbStep;
        private String infoStep;

        private bool modif;
        private bool cache;

        /// <summary>
        /// True when the current step has something to hide (its CacheQuelquechose flag).
        /// </summary>
        private bool canCache;
        private bool canModif;

        /// <summary>
        /// Each is the current step's own hide flag combined with Bloc in updateStep.
        /// </summary>
        public bool cacheDebut;
        public bool cacheFin;
        public bool cacheEntre;
        public bool cacheSort;
        public bool cacheInfo;

        
        private String messageDebut;
        private String messageEntre;
        private String messageSort;
        private String messageFin;
        private String messageEtape;
       
        private StringCollection inputListe;
        private StringCollection outputListe;
        

        #endregion

        #region PROPRIETES PUBLIQUES
        public Mol Mol2
        {
            get
            {
                return mol2;
            }
        }

        public Mol Mol3
        {
            get
            {
                return mol3;
            }
        }

        public Mol Mol4
        {
            get
            {
                return mol4;
            }
        }

        #endregion

        #endregion


        #region CONSTRUCTEUR

        /// <summary>
        /// Asks the listening view, through the messenger, to open the cycle editor dialog.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<JalteNex.DlogMessage>(this, JalteNex.DlogMessage.dlogEditeurCycle));
        }

        protected override void ExecuteShowDlogActivite()
        {
        }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public PageCycleViewModel()
            : base("TableCycle")
        {
            // The four view models share the "MolCycle" prefix with the suffixes _2, _3 and _4,
            // and onMouseAction compares against these same literal identifiers, so a change to
            // MolIdentifier must be made in both places.
            possedeGraphe = false;
            possedeMol = true;
            MolIdentifier = "MolCycle";
            MolVM = new TelbeTra.MolViewModel(MolIdentifier);
            MolVM2 = new TelbeTra.MolViewModel(MolIdentifier + "_2");
            MolVM3 = new TelbeTra.MolViewModel(MolIdentifier + "_3");
            MolVM4 = new TelbeTra.MolViewModel(MolIdentifier + "_4");
            // The molecule area counts as absent until updateStep shows a step.
            PossedeMol = false;


            // Starting at step 1 keeps FirstStep disabled until the step changes.
            step = 1;
            nbStep = 1;
            /// Les commandes
            firstStepImpl = new RelayCommand(ExecuteFirstStep, () => { return Step != 1; });
            // ShowCache can run only while hiding is on and the hidden parts are still blocked.
            showCacheImpl = new RelayCommand(ExecuteShowCache, () => { return Cache && Bloc; });
            // Fields are set directly, so the Cache and Modif setters, which would call
            // afficheStep and updateAffichage, do not run here.
            cache = true;
            modif = true;
            canModif = true;
            cacheInfo = false;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            // Copies the cycle lists from the database into the list helper used by the page's
            // selection lists.
            this.ListeHelper.ListeCyclesMecanismes = DataBase.ChimPackDB.ListeCyclesMecanismes;
            this.ListeHelper.ListeCyclesImages = DataBase.ChimPackDB.ListeCyclesImages;
            this.ListeHelper.ListeExercicesCycles = DataBase.ChimPackDB.ListeExercicesCycles;
            this.ListeHelper.ListeExercicesCyclesCollection = DataBase.ChimPackDB.ListeExercicesCyclesCollection;
            ListeDossiers.Add("Cycles");
            ListeDossiers.Add("Images");
        }
           
        #endregion

        #region PROPRIETES ET METHODES PUBLIQUES
        /// <summary>
        /// Commande pour la première étape
        /// </summary>
        public ICommand FirstStep
        {
            get { return firstStepImpl; }
        }

        /// <summary>
        /// Commande pour afficher les éléments cachés
        /// </summary>
        public ICommand ShowCache
        {
            get { return showCacheImpl; }
        }

        #endregion

        #region METHODES PRIVEES
        private void ExecuteFirstStep()
        {
            // Goes through the property, not the field, so step 1 is redrawn.
            Step = 1;
        }

        private void ExecuteShowCache()
        {
            // Clears Bloc without touching Cache, so updateStep recomputes every hide flag as
            // false and the step is shown in full; the next change of step restores Bloc from
            // Cache.
            Bloc = false;
            updateStep();
        }

        #endregion              

        #region PROPRIETES
        /// <summary>
        /// Position du mécanisme
        /// </summary>
        public int Step
        {
            get
            {
                return step;
            }
            // Redisplays on every assignment, even of the same value; 0 and count + 1 are accepted
            // here and wrapped by updateStep.
            set
            {
                step = value;
                afficheStep();
                RaisePropertyChanged("Step");
            }
        }

        /// <summary>
        /// Nombre d'étapes du mécanisme
        /// </summary>
        public int NbStep
        {
            get
            {
                return nbStep;
            }
            set
            {
                // Holds cycle.NbStep + 1, as set by UpdateSimulation.
                nbStep = value;
                RaisePropertyChanged("NbStep");
            }
        }

        public String InfoStep
        {
            get
            {
                return infoStep;
            }
            set
            {
                infoStep = value;
                RaisePropertyChanged("InfoStep");
            }
        }

        /// <summary>
        /// Item sélectionné pour le cycle
        /// </summary>
        public Object SelectedItem
        {
            get { return selectedItem; }
            // The value must be a string title, since any other type fails the cast; null or an
            // empty title keeps the current cycle but still stores the selection.
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    string titre = (String)value;
                    if (!String.IsNullOrEmpty(titre))
                    {
                        // If the lookup finds nothing, cycle becomes null, UpdateSimulation
                        // returns at once and the previous display stays on screen.
                        cycle = DataBase.ChimPackDB.CycleByTitre(titre);
                        UpdateSimulation();
                    }
                }
                RaisePropertyChanged("SelectedItem");
            }
        }

        public Mol Entre
        {
            get
            {
                return mol3;
            }
            set
            {
                // Wraps the given molecule's geometry in a new Mol with the "_3" identifier and
                // renders it into MolVM3, so mouse actions on that view resolve to this object;
                // null just clears the field.
                if (value != null)
                {
                    mol3 = new Mol(MolIdentifier + "_3", value.Geometrie);
                    mol3.Mode = MODE_MOL.CLASSIQUE;
                    mol3.MiseAJour();
                    mol3.Geometrie.Render(MolVM3);
                }
                else
                {
                    mol3 = value;
                }
                RaisePropertyChanged("Entre");
            }
        }

        public Mol Sort
        {
            get
            {
                return mol4;
            }
            set
            {
                // Same as Entre, for the "_4" identifier and MolVM4.
                if (value != null)
                {
                    mol4 = new Mol(MolIdentifier + "_4", value.Geometrie);
                    mol4.Mode = MODE_MOL.CLASSIQUE;
                    mol4.MiseAJour();
                    mol4.Geometrie.Render(MolVM4);
                }
                else
                {
                    mol4 = value;
                }
                RaisePropertyChanged("Sort");
            }
        }

        public bool Modif
        {
            get
            {
                return modif;
            }
            set
            {
                // Redraws the start and end molecules so their CacheMiseEnValeur flag follows the
                // new value.
                modif = value;
                updateAffichage();
                RaisePropertyChanged("Modif");
            }
        }

        public bool Cache
        {
            get
            {
                return cache;
            }
            set
            {
                // Runs afficheStep so that Bloc takes the new value and the current step is
                // redrawn with it.
                cache = value;
                afficheStep();
                RaisePropertyChanged("Cache");
            }
        }

        public bool CanCache
        {
            get
            {
                return canCache;
            }
            set
            {
                canCache = value;
                RaisePropertyChanged("CanCache");
            }
        }

        public bool CanModif
        {
            get
            {
                return canModif;
            }
            set
            {
                canModif = value;
                RaisePropertyChanged("CanModif");
            }
        }

        public bool Bloc
        {
            get
            {
                return bloc;
            }
            // Gate for hidden content: while true, the step's hide flags apply; ShowCache sets it
            // false.
            set
            {
                bloc = value;
                RaisePropertyChanged("Bloc");
            }
        }

        public bool CacheDebut
        {
            get { return cacheDebut; }
            set
            {
                cacheDebut = value;
                RaisePropertyChanged("CacheDebut");
            }
        }

        public bool CacheFin
        {
            get { return cacheFin; }
            set
            {
                cacheFin = value;
                RaisePropertyChanged("CacheFin");
            }
        }

        public bool CacheEntre
        {
            get { return cacheEntre; }
            set
            {
                cacheEntre = value;
                RaisePropertyChanged("CacheEntre");
            }
        }

        public bool CacheSort
        {
            get { return cacheSort; }
            set
            {
                cacheSort = value;
                RaisePropertyChanged("CacheSort");
            }
        }

        public bool CacheInfo
        {
            get { return cacheInfo; }
            set
            {
                cacheInfo = value;
                RaisePropertyChanged("CacheInfo");
            }
        }

        public String MessageDebut
        {
            get { return messageDebut; }
            set
            {
                messageDebut = value;
                RaisePropertyChanged("MessageDebut");
            }
        }

        public String MessageFin
        {
            get { return messageFin; }
            set
            {
                messageFin = value;
                RaisePropertyChanged("MessageFin");
            }
        }

        public String MessageEntre
        {
            get { return messageEntre; }
            set
            {
                messageEntre = value;
                RaisePropertyChanged("MessageEntre");
            }
        }

        public String MessageSort
        {
            get { return messageSort; }
            set
            {
                messageSort = value;
                RaisePropertyChanged("MessageSort");
            }
        }

        public String MessageEtape
        {
            get { return messageEtape; }
            set
            {
                messageEtape = value;
                RaisePropertyChanged("MessageEtape");
            }
        }

        public StringCollection InputListe
        {
            get { return inputListe; }
            set
            {
                inputListe = value;
                RaisePropertyChanged("InputListe");
            }
        }

        public StringCollection OutputListe
        {
            get { return outputListe; }
            set
            {
                outputListe = value;
                RaisePropertyChanged("OutputListe");
            }
        }

        #endregion

        protected override void onMouseAction(GenericMessage<MolMouseAction> parametre)
        {
            Mol mol = null;
            // Picks the molecule matching the view's identifier; an unknown identifier or a
            // molecule not yet built ends the handling without any message.
            switch (parametre.Content.Identificateur)
            {
                case ("MolCycle"):
                    mol = Mol;
                    break;
                case "MolCycle_2":
                    mol = mol2;
                    break;
                case "MolCycle_3":
                    mol = mol3;
                    break;
                case "MolCycle_4":
                    mol = mol4;
                    break;
                default:
                    break;
            }
            if (mol == null)
            {
                return;
            }


            // Both the info text and the overlay position come from the atom at IndiceGraphique,
            // so that index must be valid in Atoms.
            String info = mol.Geometrie.GetInfo(parametre.Content.IndiceGraphique);
            // ENTER places an overlay with identifier 1000 at the atom's position; LEAVE and MOVE
            // send a VIEW-target message with that same identifier 1000, and MOVE then adds a
            // MOUSE-target overlay keyed by the atom index.
            switch (parametre.Content.Action)
            {
                case MOUSEACTION.LEAVE:
                    Messenger.Default.Send<GenericMessage<OverlayMolMessage>>(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.VIEW, ViewIdentifier = mol.Identificateur, Identifier = 1000 }));
                    break;
                case MOUSEACTION.ENTER:
                    Messenger.Default.Send<GenericMessage<OverlayMolMessage>>(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.POSITION, ViewIdentifier = mol.Identificateur, Identifier = 1000, Message = info, Position = mol.Geometrie.Atoms[parametre.Content.IndiceGraphique].Position }));
                    break;
                case MOUSEACTION.MOVE:
                    Messenger.Default.Send<GenericMessage<OverlayMolMessage>>(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.VIEW, ViewIdentifier = mol.Identificateur, Identifier = 1000 }));
                    Messenger.Default.Send<GenericMessage<OverlayMolMessage>>(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.MOUSE, ViewIdentifier = mol.Identificateur, Identifier = parametre.Content.IndiceGraphique, Message = info, Position = mol.Geometrie.Atoms[parametre.Content.IndiceGraphique].Position }));
                    break;
            }
        }

        #region OVERRIDE
        public override void UpdateSimulation()
        {
            // Without a loaded cycle nothing is recomputed.
            if (cycle == null)
            {
                return;
            }
            // One more than the cycle's step count, the same value updateStep treats as past the
            // last step.
            NbStep = cycle.NbStep + 1;
            // Execute runs before Step is set, so the first display reads the cycle after it has
            // been run.
            cycle.Execute();
            // Triggers afficheStep and updateStep for the first step.
            Step = 1;
        }

        private void afficheStep()
        {
            // Bloc is re-armed from Cache each time the step changes, so a ShowCache reveal lasts
            // for one step only.
            Bloc = Cache;
            updateStep();
        }

        private void updateStep()
        {
            if (cycle == null)
            {
                return;
            }
            // Example with a 3-step cycle: Step 4 becomes 1 and Step 0 becomes 3. Each assignment
            // re-enters the setter, which redraws, and the return stops a second pass with the
            // out-of-range number.
            if (Step == cycle.NbStep + 1)
            {
                Step = 1;
                return;
            }
            if (Step == 0)
            {
                Step = cycle.NbStep;
                return;
            }

            PossedeMol = true;
            // When the step hides something, Modif is forced to false, which redraws with
            // CacheMiseEnValeur set; otherwise Modif keeps its value.
            CanCache = cycle.Steps[step].CacheQuelquechose;
            if (CanCache)
            {
                Modif = false;
            }
            InputListe = cycle.Steps[Step].EntreLiterale;
            OutputListe = cycle.Steps[Step].SortLiterale;
          
            // Each flag is true only if Bloc is set and the step asks for it, so after ShowCache
            // all of them are false.
            CacheDebut = Bloc && cycle.Steps[step].CacheDebut;
            CacheFin = Bloc && cycle.Steps[step].CacheFin;
            CacheEntre = Bloc && cycle.Steps[step].CacheEntre;
            CacheSort = Bloc && cycle.Steps[step].CacheSort;
            CacheInfo = Bloc && cycle.Steps[step].CacheInfo;
            MessageDebut = cycle.Steps[step].MessageDebut;
            MessageFin = cycle.Steps[step].MessageFin;
            MessageEntre = cycle.Steps[step].MessageEntre;
            MessageSort = cycle.Steps[step].MessageSort;
            MessageEtape = "ETAPE " + step.ToString();
            // While the info is hidden, the step's MessageInfo is shown instead of its Info.
            InfoStep = CacheInfo ? cycle.Steps[step].MessageInfo : cycle.Steps[step].Info;
            // The Entre and Sort setters build and render the entering and leaving molecules.
            Entre = cycle.Steps[Step].MolEntre;
            Sort = cycle.Steps[Step].MolSort;
            updateAffichage();

        }

        private void updateAffichage()
        {
            if (cycle == null)
            {
                return;
            }
            // The local mol2 shadows the field of the same name, hence the this.mol2 below.
            Mol mol1 = cycle.Steps[Step].MolDebut;
            Mol mol2 = cycle.Steps[Step].MolFin;
            if (mol1 != null)
            {
                // Rebuilds the start molecule under MolIdentifier and renders it into MolVM; a
                // null MolDebut or MolFin leaves the previous molecule on screen.
                SimulationMol = new Mol(MolIdentifier,  mol1.Geometrie);
                // Highlight hiding is the inverse of Modif.
                Mol.Geometrie.CacheMiseEnValeur = !Modif;
                Mol.Mode = MODE_MOL.CLASSIQUE;
                Mol.MiseAJour();
                Mol.Geometrie.Render(MolVM);
            }
            if (mol2 != null)
            {
                this.mol2 = new Mol(MolIdentifier + "_2", mol2.Geometrie);
                this.mol2.Geometrie.CacheMiseEnValeur = !Modif;
                this.mol2.Mode = MODE_MOL.CLASSIQUE;
                this.mol2.MiseAJour();
                this.mol2.Geometrie.Render(MolVM2);
            }

        }
        #endregion
    }
}
