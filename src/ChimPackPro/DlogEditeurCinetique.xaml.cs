/*
 * Hosts the kinetics editor window and delegates its data to the view model held in DataContext.
 * Callers hand in a CinetiqueEntry, show the dialog and read the entry back once OK sets
 * DialogResult. It also registers with the default messenger for context-menu change messages.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using Cinetique;
using JalteNex;
using GalaSoft.MvvmLight.Messaging;


namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogEditeurCinetique.xaml
    /// </summary>
    public partial class DlogEditeurCinetique : RibbonWindow
    {        
        public DlogEditeurCinetique()
        {
            InitializeComponent();

            Messenger.Default.Register<PropertyChangedMessage<ContextMenu>>(this, contextMenuChanged);
        }

        public CinetiqueEntry CinetiqueEntry
        {
            // Each read first makes the view model collect the edited fields, so the returned
            // entry reflects the form.
            get
            {
                ((DlogEditeurCinetiqueViewModel)DataContext).CollectData();
                return ((DlogEditeurCinetiqueViewModel)DataContext).CinetiqueEntry;
            }
            set
            {
                ((DlogEditeurCinetiqueViewModel)DataContext).CinetiqueEntry = value;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// The folders the view model reports as needing an update after the edit.
        /// </summary>
        public StringCollection DossierAUpdater
        {
            get 
            {
                return ((DlogEditeurCinetiqueViewModel)DataContext).DossiersAUpdater;
            }
        }

        private void contextMenuChanged(PropertyChangedMessage<ContextMenu> parametre)
        {
        }
    }

    
}
