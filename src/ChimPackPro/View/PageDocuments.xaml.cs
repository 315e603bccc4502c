/*
 * Displays PDF documents: the constructor subscribes to messenger string property-change
 * broadcasts, then loads the view model's current PDF into pdfViewer, and each later CurrentPdf
 * message reloads it with the new value.
 */
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro.View
{
    /// <summary>
    /// Logique d'interaction pour PageDocuments.xaml
    /// </summary>
    public partial class PageDocuments : PageBase
    {
        public PageDocuments() : base("Document", false, false)
        {
            InitializeComponent();
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.PropertyChangedMessage<string>>(this, affichagePDFChanged);
            // The view model sent its first document before this page registered.
            pdfViewer.Load(ViewModel.ViewModelLocator.PageDocumentsViewModel.CurrentPdf);
        }

        private void affichagePDFChanged(GalaSoft.MvvmLight.Messaging.PropertyChangedMessage<string> parametre)
        {
            // The subscription receives every string property-change message from any sender, so
            // only CurrentPdf is acted on.
            if(parametre.PropertyName == "CurrentPdf")
            {
                pdfViewer.Load(parametre.NewValue);
            }
        }
    }
}
