/*
 * Plays back a stored energy-potential entry, EpotCREntryDB, as a sequence of molecule frames in
 * step with a 2D graph. Choosing a title loads the entry, and UpdateSimulation sets MaxStep and
 * goes to frame 0. Step changes come from the Step property, the ValueChanged slider hook, a point
 * message from the graph, or the DoRun timer. Each change runs frame. frame puts Frames[step] in
 * place as the current molecule, moves the graph's hot point, and re-renders the 3D view.
 */
using System;
using System.Windows.Input;

using EvroZa;
using TelbeTra;
using Simulation;
using GalaSoft.MvvmLight;
using JalteNex;
using Microsoft.Win32;
using ADCanvas;

using TelriTia;
using ADDiagramDesigner;

using System.Windows;
using GalaSoft.MvvmLight.CommandWpf;
using System.Windows.Threading;
using System.ComponentModel.DataAnnotations;
using System.Windows.Controls;
using ChimPackPro.DataBase;

namespace ChimPackPro.ViewModel
{
    public class PageEpotCRViewModel : PageMolViewModel
    {
        /// <summary>
        /// Its can-execute test requires a loaded entry, so DoRun stays disabled until an item is
        /// chosen.
        /// </summary>
        private RelayCommand doRunImpl = null;
        private DispatcherTimer timer; // timer used for auto play mode through files.
        /// <summary>
        /// Current frame index; frame acts on it only while it lies in the range 0 to MaxStep minus
        /// 1.
        /// </summary>
        private int step;
        private int maxStep;
        private bool showGraphe;

        /// <summary>
        /// SimulationGraphe is cast directly, so this throws if SimulationGraphe holds another
        /// type.
        /// </summary>
        public EpotCREntryDB EpotCREntry { get { return (EpotCREntryDB)SimulationGraphe; } }

        // Constructors
        public PageEpotCRViewModel():
            base("TableEpotCR")
        {
            GrapheIdentifier = "EpotCR";
            Graphe2DVM = new GrapheEpotCRViewModel(GrapheIdentifier);
            // The graph starts with the hot-point tool and hot-point construction shown, which
            // frame moves with HotPoint(step).
            Graphe2DVM.Tool = TOOL.HOTPOINT;
            Graphe2DVM.Constructions.Show(ACTION.hotPoint, true);

            possedeMol = true;
            possedeGraphe = true;
            MolIdentifier = "EpotCR";
            MolVM = new MolViewModel(MolIdentifier);

            doRunImpl = new RelayCommand(() => ExecuteDoRun(), () => EpotCREntry != null);

            // Points sent through the messenger set the step from their X coordinate.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.GenericMessage<System.Windows.Point>>(this, onPointChanged);
            // The interval is an arbitrary time.
            timer = new DispatcherTimer();
            timer.Tick += timer_Tick;
            // 500 ms between frames, so a 20-frame entry plays in about 10 seconds.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
        }


        public override void OnLoaded()
        {
            ListeHelper.ListeEpotCRReaction = ChimPackPro.DataBase.ChimPackDB.ListeEpotCRReaction;
            ListeHelper.ListeEpotCRConformation = ChimPackPro.DataBase.ChimPackDB.ListeEpotCRConformation;
        }
        
        #region Show_Vues
        public ICommand DoRun { get { return doRunImpl; } }
        /// <summary>
        /// Setting Step to 0 shows the first frame right away, before the first tick.
        /// </summary>
        private void ExecuteDoRun()
        {
            Step = 0;
            timer.Start();
        }

        // Called at each tick of the timer.
        private void timer_Tick(object sender,
            EventArgs e)
        {
            // Increment the outputIndex.
            Step++;
            // If reach the end, stop the timer and do nothing.
            if (Step == MaxStep)
            {
                // Tested after Step++, whose setter has already called frame; that call does
                // nothing at MaxStep. With MaxStep 3, ticks move to 1, 2, then 3 and stop, so
                // frames 0 to 2 are shown.
                timer.Stop();
                return;
            }
            // set the new output.
            frame();
        }

        public void ValueChanged(double valeur)
        {
            // Writes the field rather than Step, so no Step notification is raised; the cast drops
            // any fractional part, so 2.9 gives frame 2.
            step = (int)valeur;
                frame();
        }

        private void onPointChanged(GalaSoft.MvvmLight.Messaging.GenericMessage<System.Windows.Point> parametre)
        {
            // The X value is truncated to an int; the Step setter already loads that frame.
            Step = (int)parametre.Content.X;
            frame();

        }
        #endregion

        #region SelectedItem
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // The database record is wrapped in an EpotCREntryDB before UpdateSimulation
                    // reads its frames.
                    SimulationGraphe = new EpotCREntryDB(ChimPackDB.EpotCRByTitre((string)value));
                    UpdateSimulation();
                    goodEntry = (string)selectedItem;
                }
                RaisePropertyChanged("SelectedItem");
            }
        }

        public int Step
        {
            get { return step; }
            set
            {
                // The frame is loaded before the notification, so bindings to Step see the new
                // molecule already in place.
                step = value;
                // load frame
                frame();
                RaisePropertyChanged("Step");
            }
        }

        public int MaxStep
        {
            get { return maxStep; }
            set
            {
                maxStep = value;
                RaisePropertyChanged("MaxStep");
            }
        }
        public bool ShowGraphe
        {
            get { return showGraphe; }
            set
            {
                showGraphe = value;
                RaisePropertyChanged("ShowGraphe");
            }
        }
        #endregion

        void frame()
        {
            // Indexes outside 0 to MaxStep minus 1 are ignored, so with MaxStep 0 nothing is
            // shown.
            if(step >= 0 && step < MaxStep)
            {
                SimulationMol = EpotCREntry.Frames[step];
                // run slider in the arbo graphe.
                (Graphe2DVM as GrapheEpotCRViewModel).HotPoint(step);
                // run the atom through the 3D chem...
                if (Mol != null)
                {
                    // Mol is refreshed from the new frame and then rendered into MolVM, keeping
                    // the 3D coordinates stored in the frame.
                    Mol.MiseAJour();
                    // 3D representation of the new set of atom : (conformation is ok since we keep 3D information).
                    Mol.Geometrie.Render(MolVM);
                }
            } 
        }

        #region Update
        public override void UpdateSimulation()
        {
            base.UpdateSimulation();
            
            // The page is set up only when Simuler(true) reports success; otherwise the previous
            // step state stays.
            if (Simuler(true).Item1)
            {
                // MaxStep is set before Step so that the Step setter's frame call is in range.
                MaxStep = EpotCREntry.MaxStep;
                Step = 0;
                // The graph is shown only for entries in the EPOTCR format.
                ShowGraphe = EpotCREntry.Format == EpotCREntryDB.FormatEPOTCR;
                    FlagAfficheMol = true;
                CanAfficheMol = true;
                frame();
            }
            
    }
    #endregion
}
}
