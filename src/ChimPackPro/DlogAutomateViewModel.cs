/*
 * Drives a step-by-step kinetics simulation drawn on a graph. Four commands choose the reaction
 * model, and the selected tab chooses the reactor type. Run toggles a 200 ms DispatcherTimer; each
 * tick asks Automate for one step and appends the A, B and C values to GrapheVM. BtnRunName serves
 * both as the button label and as the run state, "Arrêter" meaning the timer is running. Changing
 * tab, or Initialise, stops the run, resets Automate and clears the graph.
 */
using EvroZa;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;
using System.Windows.Threading;
using Cinetique;

namespace ChimPackPro
{
    public class DlogAutomateViewModel : DlogEditeurGrapheBaseViewModel
    {
        /// <summary>
        /// Button labels; comparing BtnRunName with btnArreter is the only way the code tells
        /// whether the timer is running.
        /// </summary>
        const string btnSimuler = "Simuler";
        const string btnArreter = "Arrêter";
        private DispatcherTimer timer;
        public Automate Automate { get; set; }

        RelayCommand doModeliseAdBImpl;
        RelayCommand doModeliseAeBImpl;
        RelayCommand doModeliseAdBdCImpl;
        RelayCommand doModeliseAdBAdCImpl;
        RelayCommand doInitialiseImpl;
        RelayCommand doRunImpl;

        public GrapheAutomateCinetiqueViewModel GrapheVM { get; set; }

        #region Constructeurs
        public DlogAutomateViewModel()
        {
            GrapheIdentifier = "GrapheAutomate";
            doModeliseAdBImpl = new RelayCommand(doModeliseAdB);
            doModeliseAeBImpl = new RelayCommand(doModeliseAeB);
            doModeliseAdBdCImpl = new RelayCommand(doModeliseAdBdC);
            doModeliseAdBAdCImpl = new RelayCommand(doModeliseAdBAdC);
            doInitialiseImpl = new RelayCommand(doInitialise);
            doRunImpl = new RelayCommand(doRun);

            Automate = new Automate();
            timer = new DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            // 200 ms interval: about five simulation steps, and five graph points, per second
            // while running.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            BtnRunName = btnSimuler;
            GrapheVM = new GrapheAutomateCinetiqueViewModel(GrapheIdentifier);
        }
        #endregion Constructeurs

        #region Proprietes
        public ICommand ModeliseAdB
        {
            get { return doModeliseAdBImpl; }
        }
        public ICommand ModeliseAeB
        {
            get { return doModeliseAeBImpl; }
        }
        public ICommand ModeliseAdBdC
        {
            get { return doModeliseAdBdCImpl; }
        }
        public ICommand ModeliseAdBAdC
        {
            get { return doModeliseAdBAdCImpl; }
        }
        public ICommand Initialise
        {
            get { return doInitialiseImpl; }
        }
        public ICommand Run
        {
            get { return doRunImpl; }
        }
        #endregion proprietes
        #region Commands
        /// <summary>
        /// Choosing a model only sets Automate.Modelisation; it neither stops the timer nor resets
        /// the simulation or the graph.
        /// </summary>
        private void doModeliseAdB()
        {
            Automate.Modelisation = Cinetique.MODELISATION.A_DONNE_B;
        }
        private void doModeliseAeB()
        {
            Automate.Modelisation = Cinetique.MODELISATION.A_EST_EN_EQUILIBRE_AVEC_B;
        }
        private void doModeliseAdBdC()
        {
            Automate.Modelisation = Cinetique.MODELISATION.A_DONNE_B_DONNE_C;
        }
        private void doModeliseAdBAdC()
        {
            Automate.Modelisation = Cinetique.MODELISATION.A_DONNE_B_ET_A_DONNE_C;
        }
        /// <summary>
        /// Does nothing while BtnRunName is null or empty. Otherwise it resets the automate, stops
        /// the timer and restores the "Simuler" label if a run was active, then clears the graph.
        /// </summary>
        private void doInitialise()
        {
            if (string.IsNullOrEmpty(BtnRunName))
                return;

            resetSimulation();
            if (BtnRunName == btnArreter)
            {
                timer.Stop();
                BtnRunName = btnSimuler;
            }
            GrapheVM.Reset();
        }

        /// <summary>
        /// Acts as a toggle. Stopping redraws the whole graph. Starting calls Restart without
        /// resetting Automate, so the next tick continues from the last computed step.
        /// </summary>
        private void doRun()
        {
            if (BtnRunName == btnArreter)
            {
                timer.Stop();
                BtnRunName = btnSimuler;
                GrapheVM.RedrawAll();
            }
            else
            {
                timer.Start();
                BtnRunName = btnArreter;
                GrapheVM.Restart();
            }
        }

        /// <summary>
        /// Skips the work while Automate is still null. Otherwise it ends any run first, then maps
        /// tab 0, 1 and 2 to BATCH, CALC and RP; any other index keeps the previous reactor.
        /// </summary>
        protected override void TabChanged(int oldTab, int newTab)
        {
            if (Automate == null)
                return;

            doInitialise();

            switch (newTab)
            {
                case 0:
                    Automate.Reacteur = Cinetique.REACTEUR.BATCH;
                    break;
                case 1:
                    Automate.Reacteur = Cinetique.REACTEUR.CALC;
                    break;
                case 2:
                    Automate.Reacteur = Cinetique.REACTEUR.RP;
                    break;
            }
        }

        #endregion commandes

        private string btnRunName;
        public string BtnRunName
        {
            set
            {
                btnRunName = value;
                RaisePropertyChanged("BtnRunName");
            }
            get { return btnRunName; }
        }


        void timer_Tick(object sender, EventArgs e)
        {
            double a, b, c;
            // Each step yields the percentages of A, B and C; the graph counts the steps.
            Automate.Step(out a, out b, out c);
            GrapheVM.Add(a, b, c);
        }

        private void resetSimulation()
        {
            Automate.Reset();
        }
    }
}
