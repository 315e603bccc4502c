/*
 * WPF help banner fed by HelpMessage items from the MVVM Light default messenger and filtered by
 * its HelpIdentifier. It follows the same scheme as the global banner: untimed text is shown until
 * replaced, and timed text runs on a BackgroundWorker that clears it on timeout. One pending
 * message waits while a run is being cancelled.
 */
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;
using System.Threading;
using GalaSoft.MvvmLight.Messaging;

namespace Composants
{
    /// <summary>
    /// Logique d'interaction pour HelpMessageBox.xaml
    /// </summary>
    public partial class HelpMessageBox : UserControl
    {
        private BackgroundWorker worker;
        private HelpMessageBoxController vm;
        /// <summary>
        /// Single-slot queue: a later timed message replaces it, and an untimed one clears it.
        /// </summary>
        private HelpMessage pending;
        /// <summary>
        /// The constructor sets this to Global; it can be changed afterwards to restrict which
        /// messages this box shows.
        /// </summary>
        public HelpIdentifier HelpIdentifier { get; set; }

        

        public HelpMessageBox()
        {
            InitializeComponent();
            this.HelpIdentifier = HelpIdentifier.Global;
            vm = new HelpMessageBoxController();
            this.Resources.Add("vm", vm);
            this.DataContext = vm;

            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);

            Messenger.Default.Register<GenericMessage<HelpMessage>>(this, doAffiche);
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Starts a waiting timed message, otherwise clears the banner when a timed run ends by timeout.
            // CancellationPending is already reset here, so the cancellation is read from e.Cancelled.
            if (pending != null)
            {
                HelpMessage next = pending;
                pending = null;
                worker.RunWorkerAsync(next);
                return;
            }
            if (!e.Cancelled)
            {
                vm.Message = "";
            }
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker b = sender as BackgroundWorker;

            vm.Message = ((HelpMessage)e.Argument).Message;
            // Seconds is the 0–59 component, so a 2 s message makes 200 steps of 10 ms. A zero
            // never reaches here, because doAffiche handles untimed messages without the worker.
            int totalSteps = ((HelpMessage)e.Argument).Time.Seconds *100;
            for (int cpt = 0; cpt < totalSteps; cpt++)
            {

                // This is checked at each 10 ms step; returning with e.Cancel lets the completion
                // handler keep the current text.
                if (b.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }
                b.ReportProgress(cpt *100 / totalSteps, "Working...");
                System.Threading.Thread.Sleep(10);
            }
        }

        private void doAffiche(GenericMessage<HelpMessage> parametre)
        {
            // A Global box accepts every message, while any other box keeps only messages carrying
            // its own identifier, so Global-tagged messages are ignored there.
            if (HelpIdentifier != HelpIdentifier.Global && parametre.Content.HelpIdentifier != HelpIdentifier)
            {
                return;
            }


            // Untimed messages bypass the worker: any running timer is cancelled and its queued
            // successor dropped, so the new text stays.
            if (parametre.Content.Time.Seconds == 0)
            {
                if (worker.IsBusy)
                {
                    pending = null;
                    worker.CancelAsync();
                }
                vm.Message = parametre.Content.Message;
                return;
            }
            


            // A timed message arriving during a run waits until that run stops;
            // the catch covers RunWorkerAsync throwing while busy.
            if (worker.IsBusy)
            {
                pending = parametre.Content;
                worker.CancelAsync();
                return;
            }
            
            System.Threading.Thread.Sleep(100);
            try
            {
                if (!worker.IsBusy)
                {
                    worker.RunWorkerAsync(parametre.Content);
                }
            }
            catch
            {
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                }
            }
        }

    }
}
