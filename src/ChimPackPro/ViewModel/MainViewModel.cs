/*
 * Drives the main window of a WPF application built on MvvmLight: it exposes a command for most
 * content pages, keeps the displayed page and the selected tab in step, and holds the mode and
 * status texts of the status bar. Selecting a tab runs the CurrentTab setter, which picks a page
 * of that tab from the module flags. A page command or a Transfert message calls an
 * ExecuteShowPage method, which broadcasts the module change, creates the page on first use, swaps
 * it into CurrentPage, raises its flag and marks its tab. Pages are cached in fields and reused.
 * Dialog requests go out as GenericMessage<DlogMessage> through the default Messenger, which this
 * class also listens to for mode changes.
 */
using EvroZa;
using TelbeTra;
using TelriTia;
using JalteNex;
using Classification;
using ChimPackPro;
using ChimPackPro.View;
using ChimPackPro.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        #region Barre de statut
        // Message de la barre de statut
        private string statusInfo;
        /// <summary>
        /// Text the status bar starts with; defaultStatus writes it into the field while the view
        /// model is being built.
        /// </summary>
        public const string defaultStatusInfo = "Prêt";
        // Mode d'utilisation affiché (professeur ou élève)
        private string modeInfo;
        /// <summary>
        /// The two texts ModeInfo can take; miseAJourMode chooses between them from the saved
        /// settings.
        /// </summary>
        public const string modeProfInfo = "Mode professeur";
        public const string modeEleveInfo = "Mode élève";

        /// <summary>
        /// Subscribes to dialog messages before filling ModeInfo, so the mode text is correct from
        /// the start and follows every later ModeChange message.
        /// </summary>
        private void initStatusBar()
        {
            // Every GenericMessage<DlogMessage> sent through the default Messenger reaches
            // traiteMessage, including the OpenExempleDataBase, dlogAbout and dlogPreferences
            // requests this class sends itself.
            Messenger.Default.Register<GenericMessage<DlogMessage>>(this, (parametre) => traiteMessage(parametre));
            miseAJourMode();
        }
        /// <summary>
        /// Writes the field, not StatusInfo, so no PropertyChanged is raised; it runs from the
        /// constructor, before any view is bound to this object.
        /// </summary>
        private void defaultStatus()
        {
            statusInfo = defaultStatusInfo;
        }
        /// <summary>
        /// Unlike defaultStatus, setting this property notifies bindings; the lambda form of
        /// RaisePropertyChanged takes the name from the expression, so it follows a rename of the
        /// property.
        /// </summary>
        public string StatusInfo
        {
            get
            {
                return statusInfo;
            }
            set
            {
                statusInfo = value;
                RaisePropertyChanged(() => StatusInfo);
            }
        }
        public string ModeInfo
        {
            get
            {
                return modeInfo;
            }
            set
            {
                modeInfo = value;
                RaisePropertyChanged(() => ModeInfo);
            }
        }
        /// <summary>
        /// Only DlogMessage.ModeChange is handled; the dialog requests and any other value pass
        /// through with no effect.
        /// </summary>
        private void traiteMessage(GenericMessage<DlogMessage> parametre)
        {
            switch (parametre.Content)
            {
                case DlogMessage.ModeChange:
                    miseAJourMode();
                    break;
            }
        }
        private void miseAJourMode()
        {
            // Any Mode other than MODE.PROF gives the student text. The setting is read on each
            // call, so the text only changes when a ModeChange message arrives after the setting
            // was changed.
            ModeInfo = (Properties.Settings.Default.Mode == MODE.PROF) ? modeProfInfo : modeEleveInfo;
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel()
        {
            // Définition des commandes
            showPageDosageImpl = new RelayCommand(ExecuteShowPageDosage, () => !(CurrentPage is PageDosage));
            // Each page command can execute only while CurrentPage is not of its page type: while
            // a PageRepartition is shown, ShowPageRepartition reports false and a button bound to
            // it is disabled.
            showPageRepartitionImpl = new RelayCommand(ExecuteShowPageRepartition, () => !(CurrentPage is PageRepartition));
            showPageEpHImpl = new RelayCommand(ExecuteShowPageEpH, () => !(CurrentPage is PageEpH));
            showPageCinRedoxImpl = new RelayCommand(ExecuteShowPageCinRedox, () => !(CurrentPage is PageCinRedox));
            showPageCinetiqueImpl = new RelayCommand(ExecuteShowPageCinetique, () => !(CurrentPage is PageCinetique));
            showPageMecanismeImpl = new RelayCommand(ExecuteShowPageMecanisme, () => !(CurrentPage is PageMecanisme));
            showPageReacteurImpl = new RelayCommand(ExecuteShowPageReacteur, () => !(CurrentPage is PageReacteur));
            showPageEquilibreImpl = new RelayCommand(ExecuteShowPageEquilibre, () => !(CurrentPage is PageEquilibre));
            showPageStabilityImpl = new RelayCommand(ExecuteShowPageStability, () => !(CurrentPage is PageStability));
            showPageEllinghamImpl = new RelayCommand(ExecuteShowPageEllingham, () => !(CurrentPage is PageEllingham));
            showPageMelangeImpl = new RelayCommand(ExecuteShowPageMelange, () => !(CurrentPage is PageMelange));
            showPageBinaireImpl = new RelayCommand(ExecuteShowPageBinaire, () => !(CurrentPage is PageBinaire));
            showPageCristalImpl = new RelayCommand(ExecuteShowPageCristal, () => !(CurrentPage is PageCristal));
            showPageOMImpl = new RelayCommand(ExecuteShowPageOM, () => !(CurrentPage is PageOM));
            showPageOAImpl = new RelayCommand(ExecuteShowPageOA, () => !(CurrentPage is PageOA));
            showPageOFImpl = new RelayCommand(ExecuteShowPageOF, () => !(CurrentPage is PageOF));
            showPageFragmentsImpl = new RelayCommand(ExecuteShowPageFragments, () => !(CurrentPage is PageFragments));
            showPageCycleImpl = new RelayCommand(ExecuteShowPageCycle, () => !(CurrentPage is PageCycle));
            // ExecuteShowPageStereochimie is also called directly from onTransfert, which does not
            // go through this can-execute test.
            showPageStereochimieImpl = new RelayCommand(ExecuteShowPageStereochimie, () => !(CurrentPage is PageStereochimie));
            showPageEpotCRImpl = new RelayCommand(ExecuteShowPageEpotCR, () => !(CurrentPage is PageEpotCR));
            showPageRMNImpl = new RelayCommand(ExecuteShowPageRMN, () => !(CurrentPage is PageRMN));
            showPageIRImpl = new RelayCommand(ExecuteShowPageIR, () => !(CurrentPage is PageIR));
            showPageUVImpl = new RelayCommand(ExecuteShowPageUV, () => !(CurrentPage is PageUV));
            showPageClassificationImpl = new RelayCommand(ExecuteShowPageClassification, () => !(CurrentPage is PageClassification));
            showPageDocumentsImpl = new RelayCommand(ExecuteShowPageDocuments, () => !(CurrentPage is PageDocuments));
            showPageCalculateurImpl = new RelayCommand(ExecuteShowPageCalculateur, () => !(CurrentPage is PageCalculateur));
            showPageTableurImpl = new RelayCommand(ExecuteShowPageTableur, () => !(CurrentPage is PageTableur));
            showPageGrapheurImpl = new RelayCommand(ExecuteShowPageGrapheur, () => !(CurrentPage is PageGrapheur));
            showPageArduinoImpl = new RelayCommand(ExecuteShowPageArduino, () => !(CurrentPage is PageArduino));
            // Assigned to the field, not the property, so the setter's switch does not run and no
            // page is chosen; CurrentPage stays null until CurrentTab is set,
            // ExecuteShowPageAccueil is called, or a page command or transfer arrives.
            currentTab = TAB.INCONNU;
            // The first ModuleActif broadcast therefore carries INCONNU as its old value.
            moduleActif = MODULE.INCONNU;
            defaultStatus();

            // Commandes onglet Atomsphere
            doNewImpl = new RelayCommand(ExecuteDoNew);
            // The file and dialog commands get no can-execute test, so they are always enabled.
            doOpenImpl = new RelayCommand(ExecuteDoOpen);
            doSaveImpl = new RelayCommand(ExecuteDoSave);
            doSaveAsImpl = new RelayCommand(ExecuteDoSaveAs);
            // The dialog commands only send a GenericMessage<DlogMessage>; this class opens no
            // window itself.
            doOpenDlogDataBaseImpl = new RelayCommand(ExecuteOpenDlogDataBase);
            doAProposImpl = new RelayCommand(ExecuteAPropos);
            doPreferencesImpl = new RelayCommand(ExecutePreferences);
            // S'abonner aux demandes de transfert vers un module
            Messenger.Default.Register<GenericMessage<Transfert>>(this, (parametre) => onTransfert(parametre));
            // Initialiser la barre de statut
            initStatusBar();
        }
        /// <summary>
        /// Only these targets open a page; any other Cible is ignored here. The experimental and
        /// simulated NMR transfers (RMNExp, RMNSim) share the RMN page.
        /// </summary>
        private void onTransfert(GenericMessage<Transfert> parametre)
        {
            switch (parametre.Content.Cible)
            {
                case MODULE.STEREOCHIMIE:
                    ExecuteShowPageStereochimie();
                    break;
                case MODULE.OM:
                    ExecuteShowPageOM();
                    break;
                case MODULE.IR:
                    ExecuteShowPageIR();
                    break;
                case MODULE.UV:
                    ExecuteShowPageUV();
                    break;
                case MODULE.RMNExp:
                case MODULE.RMNSim:
                    ExecuteShowPageRMN();
                    break;
            }
        }
        #region Commandes liées aux modules
        /// <summary>
        /// Backing command built once in the constructor; the property exposes it as ICommand, so
        /// bindings always see this same instance through the standard WPF command interface.
        /// </summary>
        private RelayCommand showPageDosageImpl;
        public System.Windows.Input.ICommand ShowPageDosage
        {
            get
            {
                return showPageDosageImpl;
            }
        }
        private RelayCommand showPageRepartitionImpl;
        public System.Windows.Input.ICommand ShowPageRepartition
        {
            get
            {
                return showPageRepartitionImpl;
            }
        }
        private RelayCommand showPageEpHImpl;
        public System.Windows.Input.ICommand ShowPageEpH
        {
            get
            {
                return showPageEpHImpl;
            }
        }
        private RelayCommand showPageCinRedoxImpl;
        public System.Windows.Input.ICommand ShowPageCinRedox
        {
            get
            {
                return showPageCinRedoxImpl;
            }
        }
        private RelayCommand showPageCinetiqueImpl;
        public System.Windows.Input.ICommand ShowPageCinetique
        {
            get
            {
                return showPageCinetiqueImpl;
            }
        }
        private RelayCommand showPageMecanismeImpl;
        public System.Windows.Input.ICommand ShowPageMecanisme
        {
            get
            {
                return showPageMecanismeImpl;
            }
        }
        private RelayCommand showPageReacteurImpl;
        public System.Windows.Input.ICommand ShowPageReacteur
        {
            get
            {
                return showPageReacteurImpl;
            }
        }

        private RelayCommand showPageEquilibreImpl;
        public System.Windows.Input.ICommand ShowPageEquilibre
        {
            get
            {
                return showPageEquilibreImpl;
            }
        }
        private RelayCommand showPageEquilibresImpl;
        public System.Windows.Input.ICommand ShowPageEquilibres
        {
            get
            {
                return showPageEquilibresImpl;
            }
        }
        private RelayCommand showPageStabilityImpl;
        public System.Windows.Input.ICommand ShowPageStability
        {
            get
            {
                return showPageStabilityImpl;
            }
        }
        private RelayCommand showPageEllinghamImpl;
        public System.Windows.Input.ICommand ShowPageEllingham
        {
            get
            {
                return showPageEllinghamImpl;
            }
        }
        private RelayCommand showPageMelangeImpl;
        public System.Windows.Input.ICommand ShowPageMelange
        {
            get
            {
                return showPageMelangeImpl;
            }
        }
        private RelayCommand showPageBinaireImpl;
        public System.Windows.Input.ICommand ShowPageBinaire
        {
            get
            {
                return showPageBinaireImpl;
            }
        }
        private RelayCommand showPageCristalImpl;
        // Commande changement de page de la fenêtre
        public System.Windows.Input.ICommand ShowPageCristal
        {
            get
            {
                return showPageCristalImpl;
            }
        }
        private RelayCommand showPageOMImpl;
        // Commande changement de page de la fenêtre
        public System.Windows.Input.ICommand ShowPageOM
        {
            get
            {
                return showPageOMImpl;
            }
        }
        private RelayCommand showPageOAImpl;
        // Commande changement de page de la fenêtre
        public System.Windows.Input.ICommand ShowPageOA
        {
            get
            {
                return showPageOAImpl;
            }
        }
        private RelayCommand showPageOFImpl;
        // Commande changement de page de la fenêtre
        public System.Windows.Input.ICommand ShowPageOF
        {
            get
            {
                return showPageOFImpl;
            }
        }
        private RelayCommand showPageFragmentsImpl;
        // Commande changement de page de la fenêtre
        public System.Windows.Input.ICommand ShowPageFragments
        {
            get
            {
                return showPageFragmentsImpl;
            }
        }
        private RelayCommand showPageCycleImpl;
        // Commande changement de page de la fenêtre
        public System.Windows.Input.ICommand ShowPageCycle
        {
            get
            {
                return showPageCycleImpl;
            }
        }
        private RelayCommand showPageStereochimieImpl;
        // Commande changement de page de la fenêtre
        public System.Windows.Input.ICommand ShowPageStereochimie
        {
            get
            {
                return showPageStereochimieImpl;
            }
        }
        private RelayCommand showPageEpotCRImpl;
        public System.Windows.Input.ICommand ShowPageEpotCR
        {
            get
            {
                return showPageEpotCRImpl;
            }
        }

        private RelayCommand showPageRMNImpl;
        public System.Windows.Input.ICommand ShowPageRMN
        {
            get
            {
                return showPageRMNImpl;
            }
        }
        private RelayCommand showPageIRImpl;
        public System.Windows.Input.ICommand ShowPageIR
        {
            get
            {
                return showPageIRImpl;
            }
        }
        private RelayCommand showPageUVImpl;
        // Commande changement de page de la fenêtre
        public System.Windows.Input.ICommand ShowPageUV
        {
            get
            {
                return showPageUVImpl;
            }
        }
        private RelayCommand showPageClassificationImpl;
        public System.Windows.Input.ICommand ShowPageClassification
        {
            get
            {
                return showPageClassificationImpl;
            }
        }
        private RelayCommand showPageDocumentsImpl;
        public System.Windows.Input.ICommand ShowPageDocuments
        {
            get
            {
                return showPageDocumentsImpl;
            }
        }
        private RelayCommand showPageCalculateurImpl;
        public System.Windows.Input.ICommand ShowPageCalculateur
        {
            get
            {
                return showPageCalculateurImpl;
            }
        }
        private RelayCommand showPageTableurImpl;
        public System.Windows.Input.ICommand ShowPageTableur
        {
            get
            {
                return showPageTableurImpl;
            }
        }
        private RelayCommand showPageGrapheurImpl;
        public System.Windows.Input.ICommand ShowPageGrapheur
        {
            get
            {
                return showPageGrapheurImpl;
            }
        }
        /// <summary>
        /// Arduino, Grapheur and Tableur are the three pages the EXPERIMENTAL tab chooses between.
        /// </summary>
        private RelayCommand showPageArduinoImpl;
        public System.Windows.Input.ICommand ShowPageArduino
        {
            get
            {
                return showPageArduinoImpl;
            }
        }
        #endregion

        #region Gestion des onglets
        // Onglet actif
        private TAB currentTab;
        /// <summary>
        /// Setting the tab also picks which page to show. Most Execute methods mark their tab through
        /// marqueOnglet; the others assign CurrentTab only when it differs, so that re-entry into this
        /// setter happens once per change and does not loop.
        /// </summary>
        public TAB CurrentTab
        {
            get { return currentTab; }
            set
            {
                // The field is written before the switch: the Execute method called below reaches
                // marqueOnglet, finds the tab already equal and raises nothing more, and the
                // ACCUEIL and CRISTAL methods skip their own CurrentTab assignment.
                currentTab = value;
                RaisePropertyChanged("CurrentTab");
                switch (currentTab)
                {
                    // INCONNU, the start value, selects no page, so the current page is kept.
                    case TAB.INCONNU:
                        break;
                    case TAB.ACCUEIL:
                        ExecuteShowPageAccueil();
                        break;
                    case TAB.SAUCES:
                        // Flags are tested in a fixed order and the first one set wins, with
                        // Dosage as fallback. Example: with only the EpH flag set, selecting the
                        // tab shows EpH; with none set it shows Dosage.
                        if (ModuleRepartitionActif) { ExecuteShowPageRepartition(); break; }
                        if (ModuleEpHActif) { ExecuteShowPageEpH(); break; }
                        if (ModuleCinRedoxActif) { ExecuteShowPageCinRedox(); break; }
                        ExecuteShowPageDosage();
                        break;
                    case TAB.CINETIQUE:
                        // Here the fields are tested rather than the properties; each property
                        // only wraps its field, so the result is the same. Order is Mecanisme,
                        // Reacteur, then Cinetique as fallback.
                        if (moduleMecanismeActif) { ExecuteShowPageMecanisme(); break; }
                        if (moduleReacteurActif) { ExecuteShowPageReacteur(); break; }
                        ExecuteShowPageCinetique();
                        break;
                    case TAB.THERMO:
                        // Order is Binaire, Melange, Ellingham, Stability, then Equilibre.
                        // Example: with moduleMelangeActif and moduleStabilityActif true and
                        // moduleBinaireActif false, Melange is shown and the Stability test is
                        // never reached.
                        if (moduleBinaireActif) { ExecuteShowPageBinaire(); break; }
                        if (moduleMelangeActif) { ExecuteShowPageMelange(); break; }
                        if (moduleEllinghamActif) { ExecuteShowPageEllingham(); break; }
                        if (moduleStabilityActif) { ExecuteShowPageStability(); break; }
                        ExecuteShowPageEquilibre();
                        break;
                    case TAB.CRISTAL:
                        // CRISTAL has one page, so no flag is tested.
                        ExecuteShowPageCristal();
                        break;

                    case TAB.ORBITALES:
                        // Order is OA, OF, Fragments, then OM as fallback.
                        if (ModuleOAActif) { ExecuteShowPageOA(); break; }
                        if (ModuleOFActif) { ExecuteShowPageOF(); break; }
                        if (ModuleFragmentsActif) { ExecuteShowPageFragments(); break; }
                        ExecuteShowPageOM();
                        break;
                    case TAB.ORGA:
                        // Order is EpotCR, Cycle, then Stereochimie as fallback.
                        if (ModuleEpotCRActif) { ExecuteShowPageEpotCR(); break; }
                        if (ModuleCycleActif) { ExecuteShowPageCycle(); break; }
                        ExecuteShowPageStereochimie();
                        break;
                    case TAB.SPECTRO:
                        // Order is IR, UV, then RMN as fallback.
                        if (ModuleIRActif) { ExecuteShowPageIR(); break; }
                        if (ModuleUVActif) { ExecuteShowPageUV(); break; }
                        ExecuteShowPageRMN();
                        break;
                    case TAB.OUTILS:
                        // Unlike the other tabs there is no fallback: if none of the three flags
                        // is set, no Execute method runs and CurrentPage keeps the page from the
                        // previous tab while CurrentTab already reads OUTILS.
                        if (ModuleClassificationActif) { ExecuteShowPageClassification(); break; }
                        if (ModuleCalculateurActif) { ExecuteShowPageCalculateur(); break; }
                        if (ModuleDocumentsActif) { ExecuteShowPageDocuments(); break; }
                        break;
                    case TAB.EXPERIMENTAL:
                        // Order is Arduino, Grapheur, then Tableur as fallback.
                        if (ModuleArduinoActif) { ExecuteShowPageArduino(); break; }
                        if (ModuleGrapheurActif) { ExecuteShowPageGrapheur(); break; }
                        ExecuteShowPageTableur();
                        break;
                }
            }
        }
        /// <summary>
        /// Marks tab as the current tab by its field, so the CurrentTab setter does not pick another
        /// page of that tab.
        /// </summary>
        private void marqueOnglet(TAB tab)
        {
            // When the tab is already current nothing is raised, so calls from the setter's own
            // switch add no second notification. When it differs, e.g. a transfer to IR while ORGA
            // is current, currentTab becomes SPECTRO and bindings are told, but no page choice
            // runs, so IR stays shown.
            if (currentTab != tab)
            {
                currentTab = tab;
                RaisePropertyChanged("CurrentTab");
            }
        }
        #endregion
        #region Contenu
        // Page courante
        private System.Windows.UIElement currentPage;
        /// <summary>
        /// Holds the one page on display; the setter is private, so only the ExecuteShowPage
        /// methods replace it, and each replacement raises PropertyChanged for the view bound to
        /// it.
        /// </summary>
        public System.Windows.UIElement CurrentPage
        {
            get { return currentPage; }
            private set
            {
                currentPage = value;
                RaisePropertyChanged("CurrentPage");
            }
        }

        // Module actif
        private MODULE moduleActif;
        // Accueil
        // Module Accueil
        private bool moduleAccueilActif;
        /// <summary>
        /// Set to true by ExecuteShowPageAccueil; the CurrentTab setter does not test it, since
        /// ACCUEIL has a single page.
        /// </summary>
        public bool ModuleAccueilActif
        {
            get { return moduleAccueilActif; }
            set
            {
                moduleAccueilActif = value;
                RaisePropertyChanged("ModuleAccueilActif");
            }
        }

        // Page Accueil
        private PageAccueil pageAccueil;

        // Montre la page d'Accueil
        public void ExecuteShowPageAccueil()
        {
            // Must run before moduleActif is updated, because the old value is read from that
            // field. With broadcast true, MvvmLight also sends a PropertyChangedMessage<MODULE>
            // through the Messenger, so listeners learn of the module change without a reference
            // to this object.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.ACCUEIL, true);
            moduleActif = MODULE.ACCUEIL;
            // Each page is created on first request and kept in its field, so coming back to a
            // page shows the same instance with the state it had.
            if (pageAccueil == null)
            {
                pageAccueil = new PageAccueil();
            }
            CurrentPage = pageAccueil;
            // Trace from another tab: this assignment runs the setter, whose ACCUEIL case calls
            // this method again; the inner call finds currentTab equal and stops, so the broadcast
            // and page assignment happen twice, the second with ACCUEIL as both old and new
            // module.
            if (currentTab != TAB.ACCUEIL)
            {
                CurrentTab = TAB.ACCUEIL;
            }
            ModuleAccueilActif = true;
        }

        // Page Dosage
        private bool moduleDosageActif;
        private PageDosage pageDosage;

        // Montre la page Dosage
        private void ExecuteShowPageDosage()
        {
            // Same sequence as every page method below: broadcast with the old module, record the
            // new one, create the page if absent, show it, raise its flag, then mark the tab.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.DOSAGE, true);
            moduleActif = MODULE.DOSAGE;
            if (pageDosage == null)
            {
                pageDosage = new PageDosage();
            }
            CurrentPage = pageDosage;
            // Setting the flag makes this page a candidate in the SAUCES case of the CurrentTab
            // setter; Dosage is also what that case shows when no other SAUCES flag is set.
            ModuleDosageActif = true;
            // marqueOnglet instead of CurrentTab, so the setter does not run again; run again, it
            // could replace Dosage with Repartition, EpH or CinRedox if their flags were set.
            marqueOnglet(TAB.SAUCES);
        }
        public bool ModuleDosageActif
        {
            get { return moduleDosageActif; }
            set
            {
                moduleDosageActif = value;
                RaisePropertyChanged("ModuleDosageActif");
            }
        }
        // Page Repartition
        private bool moduleRepartitionActif;
        private PageRepartition pageRepartition;

        // Montre la page Repartition
        private void ExecuteShowPageRepartition()
        {
            // Repartition is tested first for SAUCES, so once its flag is set it takes priority
            // over EpH and CinRedox when that tab is selected.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.REPARTITION, true);
            moduleActif = MODULE.REPARTITION;
            if (pageRepartition == null)
            {
                pageRepartition = new PageRepartition();
            }
            CurrentPage = pageRepartition;
            ModuleRepartitionActif = true;
            marqueOnglet(TAB.SAUCES);
        }
        public bool ModuleRepartitionActif
        {
            get { return moduleRepartitionActif; }
            set
            {
                moduleRepartitionActif = value;
                RaisePropertyChanged("ModuleRepartitionActif");
            }
        }
        // Page EpH
        private bool moduleEpHActif;
        private PageEpH pageEpH;

        // Montre la page EpH
        private void ExecuteShowPageEpH()
        {
            // EpH is the second SAUCES candidate, after Repartition.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.EPH, true);
            moduleActif = MODULE.EPH;
            if (pageEpH == null)
            {
                pageEpH = new PageEpH();
            }
            CurrentPage = pageEpH;
            ModuleEpHActif = true;
            marqueOnglet(TAB.SAUCES);
        }
        public bool ModuleEpHActif
        {
            get { return moduleEpHActif; }
            set
            {
                moduleEpHActif = value;
                RaisePropertyChanged("ModuleEpHActif");
            }
        }
        // Page CinRedox
        private PageCinRedox pageCinRedox;

        // Montre la page CinRedox
        private void ExecuteShowPageCinRedox()
        {
            // CinRedox is the third SAUCES candidate, tested just before the Dosage fallback.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.CINREDOX, true);
            moduleActif = MODULE.CINREDOX;
            if (pageCinRedox == null)
            {
                pageCinRedox = new PageCinRedox();
            }
            CurrentPage = pageCinRedox;
            ModuleCinRedoxActif = true;
            marqueOnglet(TAB.SAUCES);
        }
        private bool moduleCinRedoxActif;
        public bool ModuleCinRedoxActif
        {
            get { return moduleCinRedoxActif; }
            set
            {
                moduleCinRedoxActif = value;
                RaisePropertyChanged("ModuleCinRedoxActif");
            }
        }
        // Page Cinetique
        // Module Cinetique
        private PageCinetique pageCinetique;

        // Montre la page Cinetique
        private void ExecuteShowPageCinetique()
        {
            // Cinetique is the CINETIQUE fallback, shown when neither the Mecanisme nor the
            // Reacteur flag is set.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.CINETIQUE, true);
            moduleActif = MODULE.CINETIQUE;
            if (pageCinetique == null)
            {
                pageCinetique = new PageCinetique();
            }
            CurrentPage = pageCinetique;
            ModuleCinetiqueActif = true;
            marqueOnglet(TAB.CINETIQUE);
        }
        private bool moduleCinetiqueActif;
        public bool ModuleCinetiqueActif
        {
            get { return moduleCinetiqueActif; }
            set
            {
                moduleCinetiqueActif = value;
                RaisePropertyChanged("ModuleCinetiqueActif");
            }
        }
        // Page Mecanisme
        private bool moduleMecanismeActif;
        private PageMecanisme pageMecanisme;

        // Montre la page Mecanisme
        private void ExecuteShowPageMecanisme()
        {
            // Mecanisme is tested first when the CINETIQUE tab is selected.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.MECANISME, true);
            moduleActif = MODULE.MECANISME;
            if (pageMecanisme == null)
            {
                pageMecanisme = new PageMecanisme();
            }
            CurrentPage = pageMecanisme;
            ModuleMecanismeActif = true;
            marqueOnglet(TAB.CINETIQUE);
        }
        public bool ModuleMecanismeActif
        {
            get { return moduleMecanismeActif; }
            set
            {
                moduleMecanismeActif = value;
                RaisePropertyChanged("ModuleMecanismeActif");
            }
        }
        private bool moduleReacteurActif;
        private PageReacteur pageReacteur;

        // Montre la page Reacteur
        private void ExecuteShowPageReacteur()
        {
            // Reacteur is the second CINETIQUE candidate, after Mecanisme.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.REACTEUR, true);
            moduleActif = MODULE.REACTEUR;
            if (pageReacteur == null)
            {
                pageReacteur = new PageReacteur();
            }
            CurrentPage = pageReacteur;
            ModuleReacteurActif = true;
            marqueOnglet(TAB.CINETIQUE);
        }
        public bool ModuleReacteurActif
        {
            get { return moduleReacteurActif; }
            set
            {
                moduleReacteurActif = value;
                RaisePropertyChanged("ModuleReacteurActif");
            }
        }
        private bool moduleEquilibreActif;
        private bool moduleEquilibresActif;
        // Page Equilibre
        private PageEquilibre pageEquilibre;

        // Montre la page Equilibre
        private void ExecuteShowPageEquilibre()
        {
            // Equilibre is the THERMO fallback, shown when none of Binaire, Melange, Ellingham or
            // Stability is flagged.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.EQUILIBRE, true);
            moduleActif = MODULE.EQUILIBRE;
            if (pageEquilibre == null)
            {
                pageEquilibre = new PageEquilibre();
            }
            CurrentPage = pageEquilibre;
            ModuleEquilibreActif = true;
            marqueOnglet(TAB.THERMO);
        }
        public bool ModuleEquilibreActif
        {
            get { return moduleEquilibreActif; }
            set
            {
                moduleEquilibreActif = value;
                RaisePropertyChanged("ModuleEquilibreActif");
            }
        }
        // Page Ellingham
        private bool moduleEllinghamActif;
        private PageEllingham pageEllingham;
        private void ExecuteShowPageEllingham()
        {
            // Ellingham is the third THERMO candidate, after Binaire and Melange.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.ELLINGHAM, true);
            moduleActif = MODULE.ELLINGHAM;
            if (pageEllingham == null)
            {
                pageEllingham = new PageEllingham();
            }
            CurrentPage = pageEllingham;
            ModuleEllinghamActif = true;
            marqueOnglet(TAB.THERMO);
        }
        public bool ModuleEllinghamActif
        {
            get { return moduleEllinghamActif; }
            set
            {
                moduleEllinghamActif = value;
                RaisePropertyChanged("ModuleEllinghamActif");
            }
        }

        // Page Stability
        private bool moduleStabilityActif;
        private PageStability pageStability;
        private void ExecuteShowPageStability()
        {
            // Stability is the last THERMO candidate before the Equilibre fallback.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.STABILITY, true);
            moduleActif = MODULE.STABILITY;
            if (pageStability == null)
            {
                pageStability = new PageStability();
            }
            CurrentPage = pageStability;
            ModuleStabilityActif = true;
            marqueOnglet(TAB.THERMO);
        }
        public bool ModuleStabilityActif
        {
            get { return moduleStabilityActif; }
            set
            {
                moduleStabilityActif = value;
                RaisePropertyChanged("ModuleStabilityActif");
            }
        }

        // Page Melange
        private bool moduleMelangeActif;
        private PageMelange pageMelange;
        private void ExecuteShowPageMelange()
        {
            // Melange is the second THERMO candidate, after Binaire.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.MELANGE, true);
            moduleActif = MODULE.MELANGE;
            if (pageMelange == null)
            {
                pageMelange = new PageMelange();
            }
            CurrentPage = pageMelange;
            ModuleMelangeActif = true;
            marqueOnglet(TAB.THERMO);
        }
        public bool ModuleMelangeActif
        {
            get { return moduleMelangeActif; }
            set
            {
                moduleMelangeActif = value;
                RaisePropertyChanged("ModuleMelangeActif");
            }
        }

        // Page Binaire
        private bool moduleBinaireActif;
        private PageBinaire pageBinaire;
        private void ExecuteShowPageBinaire()
        {
            // Binaire is tested first when the THERMO tab is selected.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.BINAIRE, true);
            moduleActif = MODULE.BINAIRE;
            if (pageBinaire == null)
            {
                pageBinaire = new PageBinaire();
            }
            CurrentPage = pageBinaire;
            ModuleBinaireActif = true;
            marqueOnglet(TAB.THERMO);
        }
        public bool ModuleBinaireActif
        {
            get { return moduleBinaireActif; }
            set
            {
                moduleBinaireActif = value;
                RaisePropertyChanged("ModuleBinaireActif");
            }
        }

        // Page Cristal
        private bool moduleCristalActif;
        private PageCristal pageCristal;
        private void ExecuteShowPageCristal()
        {
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.CRISTAL, true);
            moduleActif = MODULE.CRISTAL;
            if (pageCristal == null)
            {
                pageCristal = new PageCristal();
            }
            CurrentPage = pageCristal;
            ModuleCristalActif = true;
            // From another tab, this assignment runs the setter's CRISTAL case, which calls this
            // method once more; the inner call finds the tab equal and stops, so the broadcast and
            // page assignment happen twice.
            if (currentTab != TAB.CRISTAL)
            {
                CurrentTab = TAB.CRISTAL;
            }
        }
        public bool ModuleCristalActif
        {
            get { return moduleCristalActif; }
            set
            {
                moduleCristalActif = value;
                RaisePropertyChanged("ModuleCristalActif");
            }
        }
        // Page des OM
        private bool moduleOMActif;
        private PageOM pageOM;
        public bool ModuleOMActif
        {
            get { return moduleOMActif; }
            set
            {
                moduleOMActif = value;
                RaisePropertyChanged("ModuleOMActif");
            }
        }

        // Montre la page OM
        private void ExecuteShowPageOM()
        {
            // OM is the ORBITALES fallback and the page a MODULE.OM transfer opens; from another
            // tab, marqueOnglet moves the tab to ORBITALES without letting OA, OF or Fragments
            // take over.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.OM, true);
            moduleActif = MODULE.OM;
            if (pageOM == null)
            {
                pageOM = new PageOM();
            }
            CurrentPage = pageOM;
            ModuleOMActif = true;
            marqueOnglet(TAB.ORBITALES);
        }
        // Module OA
        private bool moduleOAActif;
        private PageOA pageOA;
        public bool ModuleOAActif
        {
            get { return moduleOAActif; }
            set
            {
                moduleOAActif = value;
                RaisePropertyChanged("ModuleOAActif");
            }
        }

        // Montre la page OA
        private void ExecuteShowPageOA()
        {
            // OA is tested first when the ORBITALES tab is selected.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.OA, true);
            moduleActif = MODULE.OA;
            if (pageOA == null)
            {
                pageOA = new PageOA();
            }
            CurrentPage = pageOA;
            ModuleOAActif = true;
            marqueOnglet(TAB.ORBITALES);
        }
        // Module OF
        private bool moduleOFActif;
        private PageOF pageOF;
        public bool ModuleOFActif
        {
            get { return moduleOFActif; }
            set
            {
                moduleOFActif = value;
                RaisePropertyChanged("ModuleOFActif");
            }
        }

        // Montre la page OF
        private void ExecuteShowPageOF()
        {
            // OF is the second ORBITALES candidate, after OA.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.OF, true);
            moduleActif = MODULE.OF;
            if (pageOF == null)
            {
                pageOF = new PageOF();
            }
            CurrentPage = pageOF;
            ModuleOFActif = true;
            marqueOnglet(TAB.ORBITALES);
        }
        // Module Fragments
        private bool moduleFragmentsActif;
        private PageFragments pageFragments;
        public bool ModuleFragmentsActif
        {
            get { return moduleFragmentsActif; }
            set
            {
                moduleFragmentsActif = value;
                RaisePropertyChanged("ModuleFragmentsActif");
            }
        }

        // Montre la page Fragments
        private void ExecuteShowPageFragments()
        {
            // Fragments is the third ORBITALES candidate, tested just before the OM fallback.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.FRAGMENTS, true);
            moduleActif = MODULE.FRAGMENTS;
            if (pageFragments == null)
            {
                pageFragments = new PageFragments();
            }
            CurrentPage = pageFragments;
            ModuleFragmentsActif = true;
            marqueOnglet(TAB.ORBITALES);
        }
        // Module Cycle
        private bool moduleCycleActif;
        private PageCycle pageCycle;
        public bool ModuleCycleActif
        {
            get { return moduleCycleActif; }
            set
            {
                moduleCycleActif = value;
                RaisePropertyChanged("ModuleCycleActif");
            }
        }

        // Montre la page Cycle
        private void ExecuteShowPageCycle()
        {
            // Cycle is the second ORGA candidate, after EpotCR.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.CYCLE, true);
            moduleActif = MODULE.CYCLE;
            if (pageCycle == null)
            {
                pageCycle = new PageCycle();
            }
            CurrentPage = pageCycle;
            ModuleCycleActif = true;
            marqueOnglet(TAB.ORGA);
        }

        // Module Stereochimie
        private bool moduleStereochimieActif;
        // Page visualisation/animation des molécules
        private PageStereochimie pageStereochimie;
        public bool ModuleStereochimieActif
        {
            get { return moduleStereochimieActif; }
            set
            {
                moduleStereochimieActif = value;
                RaisePropertyChanged("ModuleStereochimieActif");
            }
        }

        // Montre la page Stereochimie
        private void ExecuteShowPageStereochimie()
        {
            // Stereochimie is the ORGA fallback and the page a MODULE.STEREOCHIMIE transfer opens.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.STEREOCHIMIE, true);
            moduleActif = MODULE.STEREOCHIMIE;
            if (pageStereochimie == null)
            {
                pageStereochimie = new PageStereochimie();
            }
            CurrentPage = pageStereochimie;
            ModuleStereochimieActif = true;
            marqueOnglet(TAB.ORGA);
        }
        private bool moduleEpotCRActif;
        // Page EpotCR
        private PageEpotCR pageEpotCR;
        public bool ModuleEpotCRActif
        {
            get { return moduleEpotCRActif; }
            set
            {
                moduleEpotCRActif = value;
                RaisePropertyChanged("ModuleEpotCRActif");
            }
        }

        // Montre la page EpotCR
        private void ExecuteShowPageEpotCR()
        {
            // EpotCR is tested first when the ORGA tab is selected.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.EPOTCR, true);
            moduleActif = MODULE.EPOTCR;
            if (pageEpotCR == null)
            {
                pageEpotCR = new PageEpotCR();
            }
            CurrentPage = pageEpotCR;
            ModuleEpotCRActif = true;
            marqueOnglet(TAB.ORGA);
        }

        // Module RMN
        private PageRMN pageRMN;
        private bool moduleRMNActif;
        public bool ModuleRMNActif
        {
            get { return moduleRMNActif; }
            set
            {
                moduleRMNActif = value;
                RaisePropertyChanged("ModuleRMNActif");
            }
        }

        // Montre la page RMN
        private void ExecuteShowPageRMN()
        {
            // The broadcast names MODULE.RMN whether this was reached from the RMN command, the
            // SPECTRO fallback or an RMNExp or RMNSim transfer, so ModuleActif listeners cannot
            // tell these apart.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.RMN, true);
            moduleActif = MODULE.RMN;
            if (pageRMN == null)
            {
                pageRMN = new PageRMN();
            }
            CurrentPage = pageRMN;
            ModuleRMNActif = true;
            marqueOnglet(TAB.SPECTRO);
        }

        // Page IR
        private bool moduleIRActif;
        private PageIR pageIR;
        public bool ModuleIRActif
        {
            get { return moduleIRActif; }
            set
            {
                moduleIRActif = value;
                RaisePropertyChanged("ModuleIRActif");
            }
        }

        // Montre la page IR
        private void ExecuteShowPageIR()
        {
            // IR is tested first for SPECTRO and is also opened by a MODULE.IR transfer.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.IR, true);
            moduleActif = MODULE.IR;
            if (pageIR == null)
            {
                pageIR = new PageIR();
            }
            CurrentPage = pageIR;
            ModuleIRActif = true;
            marqueOnglet(TAB.SPECTRO);
        }
        // Page UV
        private bool moduleUVActif;
        private PageUV pageUV;
        public bool ModuleUVActif
        {
            get { return moduleUVActif; }
            set
            {
                moduleUVActif = value;
                RaisePropertyChanged("ModuleUVActif");
            }
        }

        // Montre la page UV
        private void ExecuteShowPageUV()
        {
            // UV is the second SPECTRO candidate and is also opened by a MODULE.UV transfer.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.UV, true);
            moduleActif = MODULE.UV;
            if (pageUV == null)
            {
                pageUV = new PageUV();
            }
            CurrentPage = pageUV;
            ModuleUVActif = true;
            marqueOnglet(TAB.SPECTRO);
        }

        // Page Classification
        private bool moduleClassificationActif;
        private PageClassification pageClassification;
        public bool ModuleClassificationActif
        {
            get { return moduleClassificationActif; }
            set
            {
                moduleClassificationActif = value;
                RaisePropertyChanged("ModuleClassificationActif");
            }
        }

        // Montre la page Classification
        private void ExecuteShowPageClassification()
        {
            // Classification is tested first when the OUTILS tab is selected.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.CLASSIFICATION, true);
            moduleActif = MODULE.CLASSIFICATION;
            if (pageClassification == null)
            {
                pageClassification = new PageClassification();
            }
            CurrentPage = pageClassification;
            ModuleClassificationActif = true;
            marqueOnglet(TAB.OUTILS);
        }
        // Page Documents
        private bool moduleDocumentsActif;
        private PageDocuments pageDocuments;
        public bool ModuleDocumentsActif
        {
            get { return moduleDocumentsActif; }
            set
            {
                moduleDocumentsActif = value;
                RaisePropertyChanged("ModuleDocumentsActif");
            }
        }

        // Montre la page Documents
        private void ExecuteShowPageDocuments()
        {
            // Documents is the third and last OUTILS candidate; OUTILS has no fallback page.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.DOCUMENTS, true);
            moduleActif = MODULE.DOCUMENTS;
            if (pageDocuments == null)
            {
                pageDocuments = new PageDocuments();
            }
            CurrentPage = pageDocuments;
            ModuleDocumentsActif = true;
            marqueOnglet(TAB.OUTILS);
        }

        // Page Calculateur
        private bool moduleCalculateurActif;
        private PageCalculateur pageCalculateur;
        public bool ModuleCalculateurActif
        {
            get { return moduleCalculateurActif; }
            set
            {
                moduleCalculateurActif = value;
                RaisePropertyChanged("ModuleCalculateurActif");
            }
        }

        // Montre la page Calculateur
        private void ExecuteShowPageCalculateur()
        {
            // Calculateur is the second OUTILS candidate, after Classification.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.CALCULATEUR, true);
            moduleActif = MODULE.CALCULATEUR;
            if (pageCalculateur == null)
            {
                pageCalculateur = new PageCalculateur();
            }
            CurrentPage = pageCalculateur;
            ModuleCalculateurActif = true;
            marqueOnglet(TAB.OUTILS);
        }

        // Page Tableur
        private bool moduleTableurActif;
        private PageTableur pageTableur;
        public bool ModuleTableurActif
        {
            get { return moduleTableurActif; }
            set
            {
                moduleTableurActif = value;
                RaisePropertyChanged("ModuleTableurActif");
            }
        }

        // Montre la page Tableur
        private void ExecuteShowPageTableur()
        {
            // Tableur is the EXPERIMENTAL fallback, shown when neither the Arduino nor the
            // Grapheur flag is set.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.TABLEUR, true);
            moduleActif = MODULE.TABLEUR;
            if (pageTableur == null)
            {
                pageTableur = new PageTableur();
            }
            CurrentPage = pageTableur;
            ModuleTableurActif = true;
            marqueOnglet(TAB.EXPERIMENTAL);
        }
        // Page Grapheur
        private bool moduleGrapheurActif;
        private PageGrapheur pageGrapheur;
        public bool ModuleGrapheurActif
        {
            get { return moduleGrapheurActif; }
            set
            {
                moduleGrapheurActif = value;
                RaisePropertyChanged("ModuleGrapheurActif");
            }
        }

        // Montre la page Grapheur
        private void ExecuteShowPageGrapheur()
        {
            // Grapheur is the second EXPERIMENTAL candidate, after Arduino.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.GRAPHEUR, true);
            moduleActif = MODULE.GRAPHEUR;
            if (pageGrapheur == null)
            {
                pageGrapheur = new PageGrapheur();
            }
            CurrentPage = pageGrapheur;
            ModuleGrapheurActif = true;
            marqueOnglet(TAB.EXPERIMENTAL);
        }

        // Page Arduino
        private bool moduleArduinoActif;
        private PageArduino pageArduino;
        public bool ModuleArduinoActif
        {
            get { return moduleArduinoActif; }
            set
            {
                moduleArduinoActif = value;
                RaisePropertyChanged("ModuleArduinoActif");
            }
        }

        // Montre la page Arduino
        private void ExecuteShowPageArduino()
        {
            // Arduino is tested first when the EXPERIMENTAL tab is selected.
            RaisePropertyChanged("ModuleActif", moduleActif, MODULE.ARDUINO, true);
            moduleActif = MODULE.ARDUINO;
            if (pageArduino == null)
            {
                pageArduino = new PageArduino();
            }
            CurrentPage = pageArduino;
            ModuleArduinoActif = true;
            marqueOnglet(TAB.EXPERIMENTAL);
        }
        #endregion
        #region Commandes de l'onglet "Atmosphere"
        private RelayCommand doNewImpl;
        public System.Windows.Input.ICommand DoNew
        {
            get { return doNewImpl; }
        }
        private RelayCommand doOpenImpl;
        public System.Windows.Input.ICommand DoOpen
        {
            get { return doOpenImpl; }
        }
        private RelayCommand doSaveImpl;
        public System.Windows.Input.ICommand DoSave
        {
            get { return doSaveImpl; }
        }
        private RelayCommand doSaveAsImpl;
        public System.Windows.Input.ICommand DoSaveAs
        {
            get { return doSaveAsImpl; }
        }
        private RelayCommand doOpenDlogDataBaseImpl;
        public System.Windows.Input.ICommand DoOpenDlogDataBase
        {
            get { return doOpenDlogDataBaseImpl; }
        }
        private RelayCommand doAProposImpl;
        public System.Windows.Input.ICommand DoAPropos
        {
            get { return doAProposImpl; }
        }

        private void ExecuteDoNew()
        {
        }
        private void ExecuteDoOpen()
        {
        }

        private void ExecuteDoSave()
        {
        }

        private void ExecuteDoSaveAs()
        {
        }

        private void ExecuteOpenDlogDataBase()
        {
            // Demande affichage base de données
            GenericMessage<DlogMessage> monMessage = new GenericMessage<DlogMessage>(this, DlogMessage.OpenExempleDataBase);
            // Send without a token reaches every recipient registered for
            // GenericMessage<DlogMessage>, this view model included; its own traiteMessage ignores
            // OpenExempleDataBase.
            Messenger.Default.Send<GenericMessage<DlogMessage>>(monMessage);
        }

        /// <summary>
        /// As with the database dialog, display is left to the receiver of the dlogAbout message (MainWindow.parseDlog).
        /// </summary>
        private void ExecuteAPropos()
        {
            // Affiche la boîte de dialogue a propos
            GenericMessage<DlogMessage> monMessage = new GenericMessage<DlogMessage>(this, DlogMessage.dlogAbout);
            // This view model is passed as the message sender, so a receiver can tell where the
            // request came from.
            Messenger.Default.Send<GenericMessage<DlogMessage>>(monMessage);
        }
        private RelayCommand doPreferencesImpl;
        public System.Windows.Input.ICommand DoPreferences
        {
            get { return doPreferencesImpl; }
        }
        /// <summary>
        /// The preferences open in MainWindow.parseDlog, behind the password check.
        /// </summary>
        private void ExecutePreferences()
        {
            // Built and sent in one statement; dlogPreferences is the value the receiver switches
            // on, and traiteMessage here ignores it.
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogPreferences));
        }
        #endregion

    }
}
