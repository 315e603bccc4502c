/*
 * Drives the potential-pH (and potential-X) diagram page: it holds a DiagrammeEpH as the graph's
 * simulation, fills the EpH and EpX lists of diagrams and exercises from ChimPackDB, and opens
 * dialogs by sending messages through the MvvmLight Messenger. Diagrams arrive by file, by library
 * title or through Initialise, and each path ends in UpdateSimulation. That method copies the
 * diagram's settings into the page flags while bloc is raised, so the flag setters skip Simuler.
 * It then fixes or frees the axes from Memoire and simulates once. The trace checkboxes resimulate
 * on their own only when bloc is false.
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
    public class PageEpHViewModel : PageBaseGrapheViewModel
    {
        bool flagConstruction;
        bool flagDefinitif;
        bool flagH2O;
        bool flagEpH;
        bool canTraceDefinitif;
        /// <summary>
        /// Public backing field for CanEdit; writing it directly skips the change notification.
        /// </summary>
        public bool canEdit;

        /// <summary>
        /// The graph starts on pH 0 to 14 and E from -2 to 2 V; lists are filled later in OnLoaded.
        /// </summary>
        public PageEpHViewModel()
            : base("TableEpH")
        {
            bloc = true;
            GrapheIdentifier = "DiagrammeEpH";
            SimulationGraphe = new DiagrammeEpH();
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Diagramme potentiel-pH", "pH", new EchelleParam(0, 14), "E (V)", new EchelleParam(-2, 2));
            bloc = false;
            canTraceDefinitif = true;
        }

        /// <summary>
        /// Each call appends the EpH and EpX folder names to ListeDossiers and reloads every
        /// diagram and exercise list.
        /// </summary>
        public override void OnLoaded()
        {
            ListeHelper.ListeEpH = ChimPackDB.ListeDiagrammeEpH;
            ListeHelper.ListeEpX = ChimPackDB.ListeDiagrammeEpX;
            ListeDossiers.Add("EpH");
            ListeDossiers.Add("EpX");
            ListeHelper.ListeExerciceEpH = ChimPackDB.ListeExercicesDiagrammeEpH;
            ListeHelper.ListeExerciceEpX = ChimPackDB.ListeExercicesDiagrammeEpX;
            ListeHelper.ListeExerciceEpHCollection = ChimPackDB.ListeExercicesDiagrammeEpHCollection;
        }

        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurEpH));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterEpHBibliotheque));
        }

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterEpHFichier));
        }

        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceEpHBibliotheque));
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceEpHFichier));
        }

        public override void UpdateBibliothequeExercice(string dossier)
        {
            switch (dossier)
            {
                case "EpH":
                    ListeHelper.ListeExerciceEpH = ChimPackDB.ListeExercicesDiagrammeEpH;
                    break;

                case "EpX":
                    ListeHelper.ListeExerciceEpX = ChimPackDB.ListeExercicesDiagrammeEpX;
                    break;

                case "Collection":
                    ListeHelper.ListeExerciceEpHCollection = ChimPackDB.ListeExercicesDiagrammeEpHCollection;
                    break;
            }
        }

        /// <summary>
        /// After the base update, the diagram is stored only if PrepareToSave accepts it; only the
        /// EpH and EpX lists are refreshed afterwards.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            base.UpdateBibliotheque(dossier, name);
            if (SimulationGraphe.PrepareToSave())
            {
                ChimPackDB.Add(SimulationGraphe as DiagrammeEpH);
                switch (dossier)
                {
                    case "EpH":
                        ListeHelper.ListeEpH = ChimPackDB.ListeDiagrammeEpH;
                        break;

                    case "EpX":
                        ListeHelper.ListeEpX = ChimPackDB.ListeDiagrammeEpX;
                        break;
                }
            }
        }

        public override void Save(string fileName)
        {
            if (SimulationGraphe.PrepareToSave())
                DiagrammeEpH.Save(SimulationGraphe as DiagrammeEpH, fileName);
        }

        /// <summary>
        /// A null diagram in the result leaves the page as it was.
        /// </summary>
        public override void Load(string fileName)
        {
            Tuple<DiagrammeEpH, string> result = DiagrammeEpH.Load(fileName);
            if (result.Item1 != null)
            {
                SimulationGraphe = result.Item1;
                UpdateSimulation();
            }
        }

        public void Initialise(DiagrammeEpH newDiagramme)
        {
            SimulationGraphe = new DiagrammeEpH(newDiagramme);
            UpdateSimulation();
        }

        /// <summary>
        /// Loads the diagram with the chosen title and simulates it, then clears the selection so
        /// the same title can be picked again.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    SimulationGraphe = ChimPackDB.DiagrammeEpHByTitre((string)value);
                    UpdateSimulation();
                }
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }

        public bool FlagEpH
        {
            get { return flagEpH; }
            private set
            {
                flagEpH = value;
                RaisePropertyChanged("FlagEpH");
            }
        }

        public bool FlagConstruction
        {
            get { return flagConstruction; }
            set
            {
                flagConstruction = value;
                Graphe2DVM.TraceConstruction = value;
                if (!bloc)
                    Simuler(false);
                RaisePropertyChanged("FlagConstruction");
            }
        }


        /// <summary>
        /// At least one of the two traces stays on. If both would be off, the setter calls itself
        /// with true, which redraws and notifies once inside the nested call, then once more in the
        /// outer one.
        /// </summary>
        public bool FlagDefinitif
        {
            get { return flagDefinitif; }
            set
            {
                flagDefinitif = value;
                Graphe2DVM.TraceDefinitif = value;
                if (!flagDefinitif && !flagConstruction)
                    FlagDefinitif = true;
                if (!bloc)
                    Simuler(false);
                RaisePropertyChanged("FlagDefinitif");
            }
        }

        /// <summary>
        /// Writes FlagEau straight into the diagram, so the water setting is part of what gets
        /// saved.
        /// </summary>
        public bool FlagH2O
        {
            get { return flagH2O; }
            set
            {
                flagH2O = value;
                ((DiagrammeEpH)SimulationGraphe).FlagEau = value;
                if (!bloc)
                    Simuler(false);
                RaisePropertyChanged("FlagH2O");
            }
        }

        public bool CanTraceDefinitif
        {
            get { return canTraceDefinitif; }
            set
            {
                canTraceDefinitif = value;
                RaisePropertyChanged("CanTraceDefinitif");
            }
        }

        public bool CanEdit
        {
            get { return canEdit; }
            set
            {
                canEdit = value;
                RaisePropertyChanged("CanEdit");
            }
        }

        /// <summary>
        /// The two Graphe2DVM assignments after the flags set the traces straight from
        /// CacheDefinitif. Example: with CacheDefinitif true and construction previously off,
        /// FlagDefinitif = false is forced back to true. The graph still ends with definitive off
        /// and construction on.
        /// </summary>
        public override void UpdateSimulation()
        {
            base.UpdateSimulation();
            bloc = true;
            FlagH2O = ((DiagrammeEpH)SimulationGraphe).FlagEau;
            FlagDefinitif = !((DiagrammeEpH)SimulationGraphe).CacheDefinitif;
            FlagConstruction = ((DiagrammeEpH)SimulationGraphe).CacheDefinitif;
            CanTraceDefinitif = !((DiagrammeEpH)SimulationGraphe).CacheDefinitif;
            FlagEpH = ((DiagrammeEpH)SimulationGraphe).IsEPH;
            Graphe2DVM.TraceDefinitif = !((DiagrammeEpH)SimulationGraphe).CacheDefinitif;
            Graphe2DVM.TraceConstruction = ((DiagrammeEpH)SimulationGraphe).CacheDefinitif;
            // A diagram whose origin is FAVORIS is shown with editing and tools disabled.
            CanEdit = SimulationGraphe.OrigineSimulation != ORIGINE_SIMULATION.FAVORIS;
            UseTool = SimulationGraphe.OrigineSimulation != ORIGINE_SIMULATION.FAVORIS;
            bloc = false;
            // When stored curves exist, the colour index moves past them (two stored curves add
            // 2). Autoscale is turned off and both axes take the first stored curve's ranges, with
            // X as the minimum and Y as the maximum of each pair. Otherwise autoscale is turned on
            // for both axes.
            if (Memoire != null && Memoire.Count>0)
            {
                ((DiagrammeEpH)SimulationGraphe).IndexColor += Memoire.Count;
                ((DiagrammeEpH)SimulationGraphe).AutoX = false;
                ((DiagrammeEpH)SimulationGraphe).AutoY = false;
                ((DiagrammeEpH)SimulationGraphe).MinX = Memoire[0].MinMaxX.X;
                ((DiagrammeEpH)SimulationGraphe).MaxX = Memoire[0].MinMaxX.Y;
                ((DiagrammeEpH)SimulationGraphe).MinY = Memoire[0].MinMaxY.X;
                ((DiagrammeEpH)SimulationGraphe).MaxY = Memoire[0].MinMaxY.Y;
            }
            else
            {
                ((DiagrammeEpH)SimulationGraphe).AutoX = true;
                ((DiagrammeEpH)SimulationGraphe).AutoY = true;
            }
            Simuler(true);
        }
    }
}
