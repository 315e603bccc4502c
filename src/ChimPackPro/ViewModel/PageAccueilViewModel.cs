using System;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using System.Threading;
using System.Data.SQLite;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// The main view model
    /// </summary>
    public class PageAccueilViewModel : PageBaseViewModel
    {
        #region Attributs

        /// <summary>
        /// Message d'information pour l'utilisateur
        /// </summary>
        private String versionMessage;

        /// <summary>
        /// Memorise si le bouton amuseur doit etre affiche
        /// </summary>
        private bool showNathan;

        /// <summary>
        /// Nombre de colonne dans l'affichage des tiles
        /// </summary>
        private int span;

        /// <summary>
        /// Nombre de colonnes dans le message
        /// </summary>
        private int colMessage;

        /// <summary>
        /// Thread de traitement en arriere-plan
        /// </summary>
        private BackgroundWorker worker;
        #endregion
        #region Constructeur

        /// <summary>
        /// The constructor : it loads the banner message and starts the background worker
        /// </summary>
        public PageAccueilViewModel()
            : base("")
        {
            // The banner text is read once from application settings, so changing the setting
            // later does not update an existing page.
            this.VersionMessage = ChimPackPro.Properties.Settings.Default.MessageBandeau;

            // The worker is started at construction and has no completion handler, so each new
            // page instance runs its own background pass.
            worker = new BackgroundWorker();
            worker.DoWork += (worker_DoWork);
            worker.RunWorkerAsync();
        }
        #endregion
        /// <summary>
        /// Background work of the page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            
        }
    

        /// <summary>
        /// The information message shown to the user
        /// </summary>
        public String VersionMessage
        {
            get { return this.versionMessage; }
            set
            {
                this.versionMessage = value;
                // The property name string must match VersionMessage exactly, or bound views will
                // not refresh.
                RaisePropertyChanged("VersionMessage");
            }
        }

    }
}
