using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Composants
{
    /// <summary>
    /// Indicateur de la barre d'état pour les travaux de fond (enregistrements, impressions) : un
    /// message et une barre de progression, menés par un BackgroundWorker.
    /// </summary>
    public class ADProgress : StackPanel
    {
        private TextBlock info;
        private ProgressBar barre;
        private string messageTermine;

        public BackgroundWorker Worker { get; private set; }

        public ADProgress()
        {
            Orientation = Orientation.Horizontal;
            info = new TextBlock() { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2) };
            barre = new ProgressBar() { Width = 100, Height = 12, Margin = new Thickness(2), Minimum = 0, Maximum = 100 };
            Children.Add(info);
            Children.Add(barre);
        }

        /// <summary>
        /// Prépare un nouveau travail : un worker neuf à chaque fois, de sorte que les gestionnaires
        /// du travail précédent ne soient pas rappelés.
        /// </summary>
        /// <param name="messageEnCours">affiché pendant le travail</param>
        /// <param name="messageTermine">affiché à la fin du travail</param>
        /// <param name="indetermine">barre sans avancement mesuré</param>
        public void prepare(string messageEnCours, string messageTermine, bool indetermine)
        {
            this.messageTermine = messageTermine;
            info.Text = messageEnCours;
            barre.Value = 0;
            barre.IsIndeterminate = indetermine;

            Worker = new BackgroundWorker();
            Worker.WorkerReportsProgress = true;
            Worker.ProgressChanged += (s, e) => barre.Value = e.ProgressPercentage;
            Worker.RunWorkerCompleted += termine;
        }

        /// <summary>Lance le travail préparé avec ses arguments</summary>
        public void process(object args)
        {
            Worker.RunWorkerAsync(args);
        }

        private void termine(object sender, RunWorkerCompletedEventArgs e)
        {
            barre.IsIndeterminate = false;
            barre.Value = barre.Maximum;
            info.Text = messageTermine;
        }
    }
}
