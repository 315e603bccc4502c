/*
 * Runs a step-by-step kinetics simulation and plots it live. Four commands choose the modelling
 * used by the Automate. The run command starts or stops a DispatcherTimer; on each tick the
 * Automate advances one step and its three output values go to the graph view model. The run
 * button's caption also serves as the running flag, so the timer is treated as running exactly
 * when BtnRunName equals the stop caption. Initialise resets the Automate, stops a running timer
 * and clears the graph. Changing the modelling neither resets nor restarts anything.
 */
using EvroZa;
using Cinetique;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Windows;
using System.Windows.Input;

namespace ChimPackPro.ViewModel
{
    public class PageAutomateViewModel : PageBaseGrapheViewModel
    {
        /// <summary>
        /// The two run-button captions act as state as well as labels: doRun and doInitialise
        /// compare BtnRunName with btnArreter to decide whether the timer is running.
        /// </summary>
        private const string btnSimuler = "Simuler";
        private const string btnArreter = "Arrêter";
        /// <summary>
        /// A DispatcherTimer raises Tick on the UI dispatcher thread, so timer_Tick can update the
        /// graph view model directly, and a tick cannot interleave with a command handler.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer;

        private RelayCommand doModeliseAdBImpl;
        private RelayCommand doModeliseAeBImpl;
        private RelayCommand doModeliseAdBdCImpl;
        private RelayCommand doModeliseAdBAdCImpl;

        private RelayCommand doInitialiseImpl;
        private RelayCommand doRunImpl;
        private string btnRunName;

        #region Les properties
        public Cinetique.Automate Automate { get; set; }
        public EvroZa.GrapheAutomateCinetiqueViewModel GrapheVM { get; set; }
        #endregion

        public PageAutomateViewModel()
            : base("")
        {
            // These commands have no CanExecute predicate, so they are always enabled, including
            // while the simulation is running.
            doModeliseAdBImpl = new RelayCommand(() => doModeliseAdB());
            doModeliseAeBImpl = new RelayCommand(() => doModeliseAeB());
            doModeliseAdBdCImpl = new RelayCommand(() => doModeliseAdBdC());
            doModeliseAdBAdCImpl = new RelayCommand(() => doModeliseAdBAdC());

            doInitialiseImpl = new RelayCommand(() => doInitialise());
            doRunImpl = new RelayCommand(() => doRun());

            Automate = new Cinetique.Automate();

            timer = new System.Windows.Threading.DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            // 200 ms between ticks, so the Automate advances five steps per second.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 200);

            // Assigned through the property so the bound button is notified; the start caption
            // means the simulation begins stopped.
            BtnRunName = btnSimuler;
            GrapheVM = new GrapheAutomateCinetiqueViewModel(GrapheIdentifier);
        }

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

        private void doModeliseAdB()
        {
            Automate.Modelisation = MODELISATION.A_depend_B;
        }
        private void doModeliseAeB()
        {
            Automate.Modelisation = MODELISATION.A_provoque_B;
        }
        private void doModeliseAdBdC()
        {
            Automate.Modelisation = MODELISATION.A_depend_B_depend_C;
        }
        private void doModeliseAdBAdC()
        {
            Automate.Modelisation = MODELISATION.A_depend_B_AND_A_depend_C;
        }

        /// <summary>
        /// The Automate is reset before the timer is stopped. Because ticks and commands both run
        /// on the dispatcher thread, no step can run between the two.
        /// </summary>
        private void doInitialise()
        {
            resetSimulation();
            if (BtnRunName == btnArreter)
            {
                timer.Stop();
                BtnRunName = btnSimuler;
            }
            GrapheVM.Reset();
        }
        /// <summary>
        /// Toggles on the current caption. Stopping redraws the whole graph. Starting calls Restart
        /// on the graph but does not reset the Automate, so a run continues from the Automate's
        /// current state.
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

        public string BtnRunName
        {
            get { return btnRunName; }
            set
            {
                btnRunName = value;
                RaisePropertyChanged("BtnRunName");
            }
        }

        /// <summary>
        /// Each tick advances the Automate one step and appends the three values it writes out as
        /// one new point on the graph.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            double aT, bT, cT;
            Automate.Step(out aT, out bT, out cT);
            GrapheVM.Add(aT, bT, cT);
        }

        private void resetSimulation()
        {
            Automate.Reset();
        }
    }
}
