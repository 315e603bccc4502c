/*
 * WPF banner that shows GlobalMessage items sent through the MVVM Light default messenger. Untimed
 * messages are written straight to the view model and stay until replaced. Timed ones run on a
 * BackgroundWorker that shows the text and waits, and the completion handler then clears it. The
 * pending field queues at most one timed message while a run is being cancelled, and the
 * completion handler starts that message.
 */
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;
using System.Threading;
using GalaSoft.MvvmLight.Messaging;

namespace Composants
{
    /// <summary>
    /// Logique d'interaction pour GlobalMessageBox.xaml
    /// </summary>
    public partial class GlobalMessageBox : UserControl
    {
        private BackgroundWorker worker;
        private GlobalMessageBoxController vm;
        /// <summary>
        /// Holds only the latest waiting timed message; a newer timed message overwrites it, and an
        /// untimed message discards it.
        /// </summary>
        private GlobalMessage pending;

        public GlobalMessageBox()
        {
            InitializeComponent();
            vm = new GlobalMessageBoxController();
            // The view model is both the DataContext and a resource keyed "vm", so the XAML can
            // reach it either way.
            this.Resources.Add("vm", vm);
            this.DataContext = vm;

            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);

            Messenger.Default.Register<GenericMessage<GlobalMessage>>(this, doAffiche);
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Starts the waiting message if one arrived during the run, else clears the banner.
            if (pending != null)
            {
                GlobalMessage next = pending;
                pending = null;
                worker.RunWorkerAsync(next);
                return;
            }
            // A run cancelled by an untimed message leaves that message in place.
            if (!e.Cancelled)
            {
                vm.Message = "";
            }
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker b = sender as BackgroundWorker;

            vm.Message = ((GlobalMessage)e.Argument).Message;
            // Seconds is the 0–59 component of the span, so TimeSpan(0,0,75) gives 15. Each step
            // sleeps 10 ms, so a 3 s message makes 300 steps, about three seconds.
            int totalSteps = ((GlobalMessage)e.Argument).Time.Seconds * 100;
            for (int cpt = 0; cpt < totalSteps; cpt++)
            {
                // This is polled every 10 ms, so a cancel takes effect within about one step;
                // setting e.Cancel marks the completion as cancelled.
                if (b.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }

                b.ReportProgress(cpt * 100 / totalSteps, "Working...");

                System.Threading.Thread.Sleep(10);
            }
        }

        private void doAffiche(GenericMessage<GlobalMessage> parametre)
        {
            // For an untimed message, stop any run and drop the queued message, then show this
            // text at once.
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


            // A timed message starts only once the previous run has stopped, else it waits for its completion;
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
