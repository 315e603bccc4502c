/*
 * Base view model for pages that draw a 2D graph. It runs the page's simulation, redraws the main
 * graph from the current results together with any memorized runs, and raises change notifications
 * for the six axis bounds. A single tool field holds the active graph tool. Each ShowTool property
 * reads that field and writes through traiteTool, which clears the previous tool, announces the
 * new one over the MVVM Light messenger tagged with GrapheIdentifier, and then calls toolEnCours.
 * Derived pages fill in the empty virtual hooks for function entry, point calculation, axis choice
 * and incoming graph messages.
 */
using EvroZa;
using JalteNex;
using Classification;
using Composants;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChimPackPro.ViewModel
{
    public class PageBaseGrapheViewModel : PageBaseViewModel
    {
        #region Propriétés

        protected string formuleOrigine;
        /// <summary>
        /// Graphe2DVM is the graph used by simulation, treatment, memorization and axis bounds. The
        /// five other graph properties are touched here only by the black-and-white toggle in
        /// TraiteContextMenu.
        /// </summary>
        public Graphe2DViewModel Graphe2DVM { get; set; }
        public Graphe2DViewModel Graphe2DVM2 { get; set; }
        public Graphe2DViewModel Graphe2DVM3 { get; set; }
        public Graphe2DViewModel Graphe2DVM4 { get; set; }
        public Graphe2DViewModel Graphe2DVM5 { get; set; }
        public Graphe2DViewModel Graphe2DVM6 { get; set; }

        public string GrapheIdentifier { get; protected set; }
        /// <summary>
        /// Derived on each read, so it follows GrapheIdentifier. For example, "P" gives "P_2"; a
        /// null identifier gives "_2" because string concatenation treats null as empty.
        /// </summary>
        public string GrapheIdentifier2 { get { return GrapheIdentifier + "_2"; } }

        public ViewMessage ViewMessage { get; set; }
        #endregion
        /// <summary>
        /// The single active tool, with TOOL.AUCUN meaning none. Only traiteTool and resetTool
        /// write it, so at most one ShowTool getter can return true at a time.
        /// </summary>
        TOOL tool;
        public PageBaseGrapheViewModel(string table) : base(table)
        {
            // Any MODULE property-change message broadcast through the default messenger resets
            // the active tool. Graph messages are routed to the overridable onGrapheMessage.
            Messenger.Default.Register<PropertyChangedMessage<MODULE>>(this, onModuleChanged);
            Messenger.Default.Register<GenericMessage<FromGrapheMessage>>(this, onGrapheMessage);
            // The can-execute lambdas read CanAjouterMemoire and CanEffacerMemoire each time the
            // command is queried, so toggling those flags is what enables or disables the two
            // buttons.
            ajouterMemoireImpl = new RelayCommand(ExecuteAjouterMemoire, () => CanAjouterMemoire);
            effacerMemoireImpl = new RelayCommand(ExecuteEffacerMemoire, () => CanEffacerMemoire);

            validerFonctionImpl = new RelayCommand(ExecuteValiderFonction);
            validerFonctionYYImpl = new RelayCommand(ExecuteValiderFonctionYY);

            // Pages without a graph (Graphe2DVM is set in the constructors that have one) don't offer the options.
            openDlogGrapheOptionsImpl = new RelayCommand(ExecuteOpenDlogGrapheOptions, () => Graphe2DVM != null);

            calculPonctuelImpl = new RelayCommand(ExecuteCalculPonctuel);
            calculPonctuelYYImpl = new RelayCommand(ExecuteCalculPonctuelYY);
            // Memoire must exist before Simuler, Traitement, IsDlogMemoireOpen or either memory
            // command runs, because all of them read or enumerate it.
            Memoire = new List<ADResultats>();
            SimulationName = "Simulation 1";
            MessageMemorisation = "Libellé de la simulation";
            BtnLabel = "Mémorisation";
            possedeGraphe = true;
            isFonction = false;
            useTool = false;
        }
        #region Commandes

        RelayCommand openDlogGrapheOptionsImpl;
        RelayCommand calculPonctuelImpl;
        RelayCommand calculPonctuelYYImpl;
        RelayCommand validerFonctionImpl;
        RelayCommand validerFonctionYYImpl;

        public ICommand CalculPonctuel { get { return calculPonctuelImpl; } }
        public ICommand CalculPonctuelYY { get { return calculPonctuelYYImpl; } }
        public ICommand ValiderFonction { get { return validerFonctionImpl; } }
        public ICommand ValiderFonctionYY { get { return validerFonctionYYImpl; } }
        public ICommand OpenDlogGrapheOptions { get { return openDlogGrapheOptionsImpl; } }
        #endregion
        /// <summary>
        /// Empty hook. Pages that react to messages coming from their graph override it.
        /// </summary>
        protected virtual void onGrapheMessage(GenericMessage<FromGrapheMessage> parametre)
        {
        }

        #region Actions
        protected virtual void ExecuteValiderFonction()
        {
        }

        protected virtual void ExecuteValiderFonctionYY()
        {
        }

        protected virtual void ExecuteCalculPonctuel()
        {
        }

        protected virtual void ExecuteCalculPonctuelYY()
        {
        }

        protected virtual void ExecuteOpenDlogGrapheOptions()
        {
            // Sends this page as sender and the main graph's current GrapheInfo to whichever view
            // listens for DlogMessage.dlogGrapheOptions. GrapheInfo reads Graphe2DVM, so this
            // needs a main graph.
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, GrapheInfo, DlogMessage.dlogGrapheOptions));
        }

        #endregion

        /// <summary>
        /// Runs the graph simulation, then checks the Y-axis treatment on the results whether or
        /// not the run succeeded. Only a successful run redraws the graph with the results and the
        /// memorized runs, clears the pending construction action, and re-announces the axis
        /// bounds. andUpdateDefaut is passed straight to MiseAJour.
        /// </summary>
        public override Tuple<bool, string> Simuler(bool andUpdateDefaut)
        {
            // Item1 is the success flag that gates the redraw. The whole tuple, including its
            // message string, is returned to the caller unchanged.
            Tuple<bool, string> tuple = SimulationGraphe.Simuler();
            SimulationGraphe.Resultats.CheckTraitement(FLAG_AXE.Y);

            if (tuple.Item1)
            {
                Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, andUpdateDefaut);
                Graphe2DVM.Constructions.setAction(ACTION.aucune);
                // These notifications do not change the bound fields; they make bindings re-read
                // MinX through MaxYY after the graph has been refreshed.
                RaisePropertyChanged("MinX");
                RaisePropertyChanged("MaxX");
                RaisePropertyChanged("MinY");
                RaisePropertyChanged("MaxY");
                RaisePropertyChanged("MinYY");
                RaisePropertyChanged("MaxYY");
            }
            return tuple;
        }

        /// <summary>
        /// Base version only re-announces the axis bounds. Overrides do the actual treatment for
        /// the given quantity.
        /// </summary>
        public virtual void Traitement(bool force, GRANDEUR grandeur, TRAITEMENT traitement, string formuleOrigine = "", string formule = "")
        {
            RaisePropertyChanged("MinX");
            RaisePropertyChanged("MaxX");
            RaisePropertyChanged("MinY");
            RaisePropertyChanged("MaxY");
            RaisePropertyChanged("MinYY");
            RaisePropertyChanged("MaxYY");
        }

        /// <summary>
        /// Applies the treatment to the current results first. Only if that succeeds is the same
        /// treatment applied to every memorized run, so stored curves stay comparable with the live
        /// one. The memorized runs' own results are ignored, and the graph is then redrawn with
        /// true as the third MiseAJour argument.
        /// </summary>
        public virtual void Traitement(TRAITEMENT traitement, FLAG_AXE axe = FLAG_AXE.Y, string formuleOrigine = "", string formule = "", SupprimeListe supprimeListe = null)
        {
            Tuple<bool, string> result = SimulationGraphe.Resultats.Traitement(traitement, axe, formuleOrigine, formule, supprimeListe);

            if (result.Item1)
            {
                foreach (ADResultats res in Memoire)
                {
                    res.Traitement(traitement, axe, formuleOrigine, formule, supprimeListe);
                }
                Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, true);
                RaisePropertyChanged("MinX");
                RaisePropertyChanged("MaxX");
                RaisePropertyChanged("MinY");
                RaisePropertyChanged("MaxY");
                RaisePropertyChanged("MinYY");
                RaisePropertyChanged("MaxYY");
            }
        }

        #region  Mémorisation de simulations
        public List<ADResultats> Memoire { get; set; }
        /// <summary>
        /// Computed from Memoire on each read and never announced, so bindings only see a new count
        /// when something else makes them refresh.
        /// </summary>
        public int NbSimulationEnMemoire { get { return Memoire.Count; } }

        RelayCommand ajouterMemoireImpl;
        RelayCommand effacerMemoireImpl;

        public ICommand AjouterMemoire { get { return ajouterMemoireImpl; } }
        public ICommand EffacerMemoire { get { return effacerMemoireImpl; } }

        public bool CanAjouterMemoire { get; set; }
        public bool CanEffacerMemoire { get; set; }

        string btnLabel;
        public string BtnLabel
        {
            get { return btnLabel; }
            set
            {
                btnLabel = value;
                RaisePropertyChanged("BtnLabel");

            }
        }

        string messageMemorisation;
        public string MessageMemorisation
        {
            get { return messageMemorisation; }
            set
            {
                messageMemorisation = value;
                RaisePropertyChanged("MessageMemorisation");
            }
        }

        string simulationName;
        public string SimulationName
        {
            get { return simulationName; }
            set
            {
                simulationName = value;
                RaisePropertyChanged("SimulationName");
            }
        }

        bool isDlogMemoireOpen;

        /// <summary>
        /// Opening the memorization dialog proposes the next free default name and enables the add
        /// command. For example, with two runs stored the name becomes "Simulation 3". Closing only
        /// stores the flag and notifies.
        /// </summary>
        public bool IsDlogMemoireOpen
        {
            get { return isDlogMemoireOpen; }
            set
            {
                isDlogMemoireOpen = value;
                if (value)
                {
                    int n = Memoire.Count + 1;
                    SimulationName = "Simulation " + n.ToString();
                    CanAjouterMemoire = true;
                }
                RaisePropertyChanged("IsDlogMemoireOpen");

            }
        }

        /// <summary>
        /// Stores the current run under SimulationName. An empty or null name falls back to the
        /// numbered default. After storing, adding stays disabled until the dialog is reopened,
        /// clearing becomes possible, and the button label switches to "Superposition". Setting
        /// IsDlogMemoireOpen to false closes the dialog without changing the name. The graph is
        /// then redrawn so the new memorized run appears.
        /// </summary>
        protected virtual void ExecuteAjouterMemoire()
        {
            if (string.IsNullOrEmpty(SimulationName))
            {
                SimulationName = "Simulation " + (Memoire.Count + 1).ToString();
            }
            // The name is written on the live results before the new ADResultats is built from
            // them. That way the memorized entry can pick up the name, and the live results also
            // keep it.
            SimulationGraphe.Resultats.MemoryName = SimulationName;
            Memoire.Add(new ADResultats(SimulationGraphe.Resultats));
            CanAjouterMemoire = false;
            CanEffacerMemoire = true;
            MessageMemorisation = "Libellé de la simulation";
            BtnLabel = "Superposition";
            IsDlogMemoireOpen = false;
            Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, true);

        }

        /// <summary>
        /// Empties the memory and puts names, label and command flags back to the values the
        /// constructor sets, then redraws the graph with the current results only.
        /// </summary>
        protected virtual void ExecuteEffacerMemoire()
        {
            Memoire.Clear();
            SimulationName = "Simulation 1";
            MessageMemorisation = "Libellé de la simulation";
            BtnLabel = "Mémorisation";
            CanAjouterMemoire = true;
            CanEffacerMemoire = false;
            IsDlogMemoireOpen = false;
            Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, true);
        }

        /// <summary>
        /// Switching module turns off whatever graph tool was active.
        /// </summary>
        private void onModuleChanged(PropertyChangedMessage<MODULE> parametre)
        {
            resetTool();
        }


        #endregion
        #region Gestion des outils
        /// <summary>
        /// Calls the active tool's ShowTool setter with false. Because tool equals that tool,
        /// traiteTool sets it to AUCUN, broadcasts AUCUN and calls toolEnCours(false), and the
        /// setter raises its own notification. For the scissors this also triggers updateCiseau and
        /// UpdateSimulation. Assigning AUCUN afterwards covers the AUCUN and default cases, where
        /// no setter ran.
        /// </summary>
        private void resetTool()
        {
            switch (tool)
            {
                case TOOL.ZOOM:
                    ShowToolZoom = false;
                    break;
                case TOOL.LABEL:
                    ShowToolLabel = false;
                    break;
                case TOOL.RAPPELVERTICAL:
                    ShowToolRappelVertical = false;
                    break;
                case TOOL.RAPPELHORIZONTAL:
                    ShowToolRappelHorizontal = false;
                    break;
                case TOOL.RAPPEL:
                    ShowToolRappels = false;
                    break;
                case TOOL.DROITE:
                    ShowToolDroite = false;
                    break;
                case TOOL.PENTE:
                    ShowToolPente = false;
                    break;
                case TOOL.TANGENTES:
                    ShowToolTangentes = false;
                    break;
                case TOOL.REGLE:
                    ShowToolRegle = false;
                    break;
                case TOOL.MASSIF:
                    ShowToolMassif = false;
                    break;
                case TOOL.DROITEHORIZ:
                    ShowToolDroiteHoriz = false;
                    break;
                case TOOL.MOMENTS:
                    ShowToolMoments = false;
                    break;
                case TOOL.ANALYSETHERMIQUE:
                    ShowToolAnalysesThermiques = false;
                    break;
                case TOOL.COUPLAGE:
                    ShowToolCouplage = false;
                    break;
                case TOOL.CISEAU:
                    ShowToolCiseau = false;
                    break;
                case TOOL.AUCUN:
                default:
                    break;
            }
            tool = TOOL.AUCUN;
            // Sends an empty help text for the base graph so the previous tool's hint is replaced.
            message("", HelpIdentifier.BaseGraphe, 0);
        }

        /// <summary>
        /// Three cases. If toolRef is active and is being turned off, the tool becomes AUCUN and
        /// that is broadcast. If a different tool is active, resetTool turns it off and toolRef
        /// becomes active. For example, with ZOOM active, setting ShowToolPente true sends AUCUN
        /// and then PENTE, and calls toolEnCours(false) and then toolEnCours(true). If toolRef is
        /// already active and set to true, nothing is sent.
        /// </summary>
        private void traiteTool(TOOL toolRef, bool newValue)
        {
            if (tool == toolRef && !newValue)
            {
                tool = TOOL.AUCUN;
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Cible = GRAPHE_CIBLE.tool, Message = tool.ToString(), Info = tool, Identifier = this.GrapheIdentifier }));
            }
            else if (tool != toolRef)
            {
                resetTool();
                tool = toolRef;
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Cible = GRAPHE_CIBLE.tool, Message = tool.ToString(), Info = tool, Identifier = this.GrapheIdentifier }));
            }
            // Called in every case with whether any tool remains active. The uint casts compare
            // the same values as a direct enum comparison.
            toolEnCours((uint)tool != (uint)TOOL.AUCUN);
        }

        /// <summary>
        /// Called only by the thermal-analysis, coupling and scissors setters when switching on,
        /// after traiteTool has already updated tool.
        /// </summary>
        protected virtual void updateViewForTool()
        {
        }

        protected virtual void toolEnCours(bool enCours)
        {
        }

        /// <summary>
        /// Every tool setter runs traiteTool before raising its notification, so the getter already
        /// reflects the new state. Help text is sent only when switching on. This tool reuses the
        /// DROITE help message, and RappelHorizontal reuses the RappelVertical one.
        /// </summary>
        public bool ShowToolDroiteHoriz { get { return tool == TOOL.DROITEHORIZ; } set { traiteTool(TOOL.DROITEHORIZ, value); if (value) message(GlobalHelpMessage.Message_outil_droite, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolDroiteHoriz"); } }
        public bool ShowToolMassif { get { return tool == TOOL.MASSIF; } set { traiteTool(TOOL.MASSIF, value); if (value) message(GlobalHelpMessage.Message_outil_picsrmn, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolMassif"); } }

        public bool ShowToolRegle { get { return tool == TOOL.REGLE; } set { traiteTool(TOOL.REGLE, value); if (value) message(GlobalHelpMessage.Message_outil_regle, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolRegle"); } }
        public bool ShowToolZoom { get { return tool == TOOL.ZOOM; } set { traiteTool(TOOL.ZOOM, value); if (value) message(GlobalHelpMessage.Message_outil_zoom, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolZoom"); } }
        public bool ShowToolLabel { get { return tool == TOOL.LABEL; } set { traiteTool(TOOL.LABEL, value); if (value) message(GlobalHelpMessage.Message_outil_texte, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolLabel"); } }
        public bool ShowToolRappelVertical { get { return tool == TOOL.RAPPELVERTICAL; } set { traiteTool(TOOL.RAPPELVERTICAL, value); if (value) message(GlobalHelpMessage.Message_outil_rappel, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolRappelVertical"); } }
        public bool ShowToolRappelHorizontal { get { return tool == TOOL.RAPPELHORIZONTAL; } set { traiteTool(TOOL.RAPPELHORIZONTAL, value); if (value) message(GlobalHelpMessage.Message_outil_rappel, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolRappelHorizontal"); } }
        public bool ShowToolRappels { get { return tool == TOOL.RAPPEL; } set { traiteTool(TOOL.RAPPEL, value); if (value) message(GlobalHelpMessage.Message_outil_rappels, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolRappels"); } }
        public bool ShowToolDroite { get { return tool == TOOL.DROITE; } set { traiteTool(TOOL.DROITE, value); if (value) message(GlobalHelpMessage.Message_outil_droite, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolDroite"); } }
        public bool ShowToolPente { get { return tool == TOOL.PENTE; } set { traiteTool(TOOL.PENTE, value); if (value) message(GlobalHelpMessage.Message_outil_pente, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolPente"); } }
        public bool ShowToolTangentes { get { return tool == TOOL.TANGENTES; } set { traiteTool(TOOL.TANGENTES, value); if (value) message(GlobalHelpMessage.Message_outil_tangente, HelpIdentifier.BaseGraphe, 10); RaisePropertyChanged("ShowToolTangentes"); } }

        public bool ShowToolAnalysesThermiques
        {
            get { return tool == TOOL.ANALYSETHERMIQUE; }
            set
            {
                traiteTool(TOOL.ANALYSETHERMIQUE, value);
                if (value)
                {
                    updateViewForTool();
                    message(GlobalHelpMessage.Message_outil_analysesThermiques, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolAnalysesThermiques");
            }
        }
        public bool ShowToolCouplage
        {
            get { return tool == TOOL.COUPLAGE; }
            set
            {
                traiteTool(TOOL.COUPLAGE, value);
                if (value)
                {
                    updateViewForTool();
                    message(GlobalHelpMessage.Message_outil_couplage, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolCouplage");
            }
        }
        public bool ShowToolCiseau
        {
            get { return tool == TOOL.CISEAU; }
            set
            {
                // The previous tool is captured before traiteTool changes it. Only switching the
                // scissors off while they were active sends updateCiseau to this graph and reruns
                // the simulation.
                TOOL oldtool = tool;
                traiteTool(TOOL.CISEAU, value);
                if (value)
                {
                    updateViewForTool();
                    message(GlobalHelpMessage.Message_outil_ciseau, HelpIdentifier.BaseGraphe, 10);
                }
                else if (oldtool == TOOL.CISEAU)
                {
                    Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Cible = GRAPHE_CIBLE.updateCiseau, Identifier = this.GrapheIdentifier }));
                    UpdateSimulation();
                }
                RaisePropertyChanged("ShowToolCiseau");
            }
        }

        bool useTool;
        public bool UseTool
        {
            get { return useTool; }
            set
            {
                useTool = value;
                RaisePropertyChanged("UseTool");
            }
        }

        /// <summary>
        /// Sends the two counts as a Tuple (horiz, vert) to the graph with this page's identifier.
        /// </summary>
        protected virtual void AfficheNbSimulation(int horiz, int vert)
        {
            Messenger.Default.Send<GenericMessage<GrapheMessage>>
                (new GenericMessage<GrapheMessage>(new GrapheMessage
                {
                    Cible = GRAPHE_CIBLE.nbSimulation,
                    Identifier = GrapheIdentifier,
                    Info = new Tuple<int, int>(horiz, vert)
                }));
        }

        public bool ShowToolMoments
        {
            get { return tool == TOOL.MOMENTS; }
            set
            {
                traiteTool(TOOL.MOMENTS, value);
                if (value) message(GlobalHelpMessage.Message_outil_moments, HelpIdentifier.BaseGraphe, 10);
                RaisePropertyChanged("ShowToolMoments");
            }
        }


        #endregion

        /// <summary>
        /// Each bound setter pushes both bounds of its axis to the graph scale. Changing a range
        /// therefore calls Impose twice, and the first call pairs the new value with the old
        /// opposite bound. For example, moving X from 0..10 to 20..30 by setting MinX first imposes
        /// (20, 10), then (20, 30).
        /// </summary>
        double minX;
        public double MinX
        {
            get { return minX; }
            set
            {
                minX = value;
                Graphe2DVM.EchelleX.Impose(MinX, MaxX);
                RaisePropertyChanged("MinX");
            }
        }

        double maxX;
        public double MaxX
        {
            get { return maxX; }
            set
            {
                maxX = value;
                Graphe2DVM.EchelleX.Impose(MinX, MaxX);
                RaisePropertyChanged("MaxX");
            }
        }

        double minY;
        public double MinY
        {
            get { return minY; }
            set
            {
                minY = value;
                Graphe2DVM.EchelleY.Impose(MinY, MaxY);
                RaisePropertyChanged("MinY");
            }
        }

        double maxY;
        public double MaxY
        {
            get { return maxY; }
            set
            {
                maxY = value;
                Graphe2DVM.EchelleY.Impose(MinY, MaxY);
                RaisePropertyChanged("MaxY");
            }
        }

        double minYY;
        public double MinYY
        {
            get { return minYY; }
            set
            {
                minYY = value;
                Graphe2DVM.EchelleYY.Impose(MinYY, MaxYY);
                RaisePropertyChanged("MinYY");
            }
        }
        double maxYY;

        public double MaxYY
        {
            get { return maxYY; }
            set
            {
                maxYY = value;
                Graphe2DVM.EchelleYY.Impose(MinYY, MaxYY);
                RaisePropertyChanged("MaxYY");
            }
        }

        /// <summary>
        /// Returns false and ignores writes when there is no main graph. A change reruns the
        /// simulation so the layer display is redrawn.
        /// </summary>
        public bool FlagAfficheCalque
        {
            get
            {
                if (Graphe2DVM == null) return false;
                return Graphe2DVM.FlagAfficheCalque;
            }
            set
            {
                if (Graphe2DVM == null) return;
                Graphe2DVM.FlagAfficheCalque = value;
                RaisePropertyChanged("FlagAfficheCalque");
                UpdateSimulation();
            }
        }

        /// <summary>
        /// Unlike FlagAfficheCalque, writing this neither raises a notification nor reruns the
        /// simulation.
        /// </summary>
        public bool FlagAfficheLegende
        {
            get
            {
                if (Graphe2DVM == null) return false;
                return Graphe2DVM.FlagShowLegende;
            }
            set
            {
                if (Graphe2DVM == null) return;
                Graphe2DVM.FlagShowLegende = value;
            }
        }

        /// <summary>
        /// Passes straight through to the main graph, so reading or writing it requires Graphe2DVM.
        /// </summary>
        public GrapheInfo GrapheInfo { get { return Graphe2DVM.GrapheInfo; } set { Graphe2DVM.GrapheInfo = value; } }
        public virtual void UpdateFromDlogOptionsGraphe(GrapheInfo info)
        {
            GrapheInfo = info;
        }

        #region Gestion des axes
        /// <summary>
        /// The previous choice is kept in the oldChoix field before being overwritten and handed to
        /// updateChoix with force false. ChoixAxeYY does the same through the ec field, and
        /// ChoixAxeX through a local.
        /// </summary>
        public int ChoixAxe
        {
            get { return choixAxe; }
            set
            {

                oldChoix = choixAxe;
                choixAxe = value;
                updateChoix(oldChoix, false);
                RaisePropertyChanged("ChoixAxe");
            }
        }

        public int ChoixAxeYY
        {
            get { return choixAxeYY; }
            set
            {
                ec = choixAxeYY; choixAxeYY = value;
                updateChoixYY(ec, false);
                RaisePropertyChanged("ChoixAxeYY");
            }
        }

        /// <summary>
        /// Protected so overrides and derived pages can read the current choice and the previous
        /// one saved by the setters.
        /// </summary>
        protected int choixAxe;
        protected int choixAxeYY;
        protected int oldChoix;
        protected int ec;


        protected virtual void updateChoix(int oldChoix, bool force)
        {
        }

        protected virtual void updateChoixYY(int oldChoix, bool force)
        {
        }

        protected int choixAxeX;
        public int ChoixAxeX
        {
            get { return choixAxeX; }
            set
            {
                int oldChoixX = choixAxeX; choixAxeX = value;
                updateChoixX(oldChoixX, false);
                RaisePropertyChanged("ChoixAxeX");
            }
        }

        protected virtual void updateChoixX(int oldChoixX, bool force)
        {
        }
        #endregion
        #region Fonctions
        string fonction;
        public string Fonction
        {
            get { return fonction; }
            set
            {
                fonction = value;
                RaisePropertyChanged("Fonction");
            }
        }

        string fonctionYY;
        public string FonctionYY
        {
            get { return fonctionYY; }
            set
            {
                fonctionYY = value;
                RaisePropertyChanged("FonctionYY");
            }
        }

        bool isFonction;
        public bool IsFonction
        {
            get { return isFonction; }
            set
            {
                isFonction = value;
                RaisePropertyChanged("IsFonction");
            }
        }

        protected string messageFonction;

        public string MessageFonction
        {
            get { return messageFonction; }
            set
            {
                messageFonction = value;
                RaisePropertyChanged("MessageFonction");
            }
        }

        /// <summary>
        /// Clears the constructions drawn on the main graph. When that graph is a
        /// GrapheRMNViewModel, its SupprimeListe is emptied as well.
        /// </summary>
        protected override void resetGraphe()
        {
            Graphe2DVM.Constructions.effacer();
            if (Graphe2DVM is GrapheRMNViewModel)
            {
                ((GrapheRMNViewModel)Graphe2DVM).SupprimeListe.Effacer();
            }
        }
        #endregion

        /// <summary>
        /// The graph's own entries are added to the menu before the base page's entries.
        /// </summary>
        public override void PrepareContextMenu(ref ContextMenu contextMenu)
        {
            if (Graphe2DVM != null)
                Graphe2DVM.PrepareContextMenu(ref contextMenu);
            base.PrepareContextMenu(ref contextMenu);
        }

        /// <summary>
        /// The main graph gets the first chance at the command; if it handles it, the page does
        /// nothing more. The options dialog and black-and-white commands are handled here. The
        /// black-and-white toggle flips GrapheNB once and copies it to every graph that exists. Any
        /// other command returns false so the caller can treat it as unhandled.
        /// </summary>
        public override bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool ret = true;
            if (Graphe2DVM != null && Graphe2DVM.TraiteContextMenu(tag))
            {
                return true;
            }

            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.dlog_graphe:
                    ExecuteOpenDlogGrapheOptions();
                    break;
                case CONTEXT_MENU_COMMAND.graphe_NB:
                    GrapheNB = !GrapheNB;
                    if (Graphe2DVM != null) Graphe2DVM.GrapheNB = GrapheNB;
                    if (Graphe2DVM2 != null) Graphe2DVM2.GrapheNB = GrapheNB;
                    if (Graphe2DVM3 != null) Graphe2DVM3.GrapheNB = GrapheNB;
                    if (Graphe2DVM4 != null) Graphe2DVM4.GrapheNB = GrapheNB;
                    if (Graphe2DVM5 != null) Graphe2DVM5.GrapheNB = GrapheNB;
                    if (Graphe2DVM6 != null) Graphe2DVM6.GrapheNB = GrapheNB;
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }
    }
}
