/*
 * Shows stored documents on the documents page, either as a PDF or as an image, based on the
 * chosen Document's extension. Choosing a title in SelectedItem loads the record from ChimPackDB,
 * and UpdateSimulation runs prepare. For a PDF, prepare writes it to a temporary file and points
 * CurrentPdf there. For any other extension it loads a BitmapImage into Picture. The IsPDF,
 * IsPicture and IsDoc flags tell the view which viewer to show.
 */
using JalteNex;
using EvroZa;
using Simulation;
using System;
using System.IO;
using System.Linq;
using Syncfusion.Pdf.Parsing;
using swc = System.Windows.Controls;
using swd = System.Windows.Documents;
using sw = System.Windows;
using System.Drawing.Imaging;
using System.Drawing;
using PythonConsoleControl;
using System.Windows;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Orbitales;
using ChimPackPro.DataBase;
using GalaSoft.MvvmLight.Command;

namespace ChimPackPro.ViewModel
{
    public class PageDocumentsViewModel : PageBaseGrapheViewModel
    {
        /// <summary>
        /// Backing fields for the view-switching flags and the content they show.
        /// </summary>
        bool isPDF = false;
        bool isPicture = false;
        bool isDoc = false;
        BitmapImage picture = null;
        string currentPdf = null;
        swd.FlowDocument doc = null;

        public PageDocumentsViewModel()
            : base("TableDocuments")
        {
            // Do not link a specific simulation graphe to the views.
            // PageBaseGrapheViewModel will do it.
            SimulationGraphe = new Document();
            // The CurrentPdf setter also sends a messenger message, so the PDF viewer receives
            // this default path at construction.
            CurrentPdf = System.IO.Path.Combine(Global.CheminDoc, "TestPDF1.pdf");
            IsPDF = true;
            // Written to the fields directly, so no change notification goes out for these two.
            isPicture = false;
            isDoc = false;
        }

        public override void OnLoaded()
        {
            // Fills the shared list helper with the PDF titles and image titles from the database
            // each time the page loads.
            ListeHelper.ListePDF = ChimPackDB.ListeDocumentsPDF;
            ListeHelper.ListeImages = ChimPackDB.ListeDocumentsImages;
        }

        /// <summary>
        /// Overridden empty, so the editor command does nothing on this page.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // The selected item is cast to string and used as the document title for the
                    // lookup.
                    SimulationGraphe = ChimPackPro.DataBase.ChimPackDB.DocumentByTitre((string)value);
                    UpdateSimulation();
                }
                RaisePropertyChanged("SelectedItem");
            }
        }

        public bool IsPDF
        {
            get { return isPDF; }
            set
            {
                isPDF = value;
                RaisePropertyChanged("IsPDF");
            }
        }

        public bool IsPicture
        {
            get { return isPicture; }
            set
            {
                isPicture = value;
                RaisePropertyChanged("IsPicture");
            }
        }

        public bool IsDoc
        {
            get { return isDoc; }
            set
            {
                isDoc = value;
                RaisePropertyChanged("IsDoc");
            }
        }
        public BitmapImage Picture
        {
            get { return picture; }
            set
            {
                picture = value;
                RaisePropertyChanged("Picture");
            }
        }

        public string CurrentPdf
        {
            get { return currentPdf; }
            set
            {
                var oldValue = currentPdf;
                currentPdf = value;
                RaisePropertyChanged("CurrentPdf");
                // Besides the normal notification, broadcasts the old and new path so a listener
                // can reload the PDF.
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.PropertyChangedMessage<string>(this, oldValue, currentPdf, "CurrentPdf"));
            }
        }

        public swd.FlowDocument Doc
        {
            get { return doc; }
            set
            {
                doc = value;
                RaisePropertyChanged("Doc");
            }
        }

        public override void UpdateSimulation()
        {
            // bloc stays true while prepare runs; prepare catches its own exceptions, so bloc is
            // always reset afterwards.
            bloc = true;
            prepare();
            bloc = false;
        }

        private void prepare()
        {
            // The extension test is an exact, case-sensitive match on "pdf", and every other
            // extension is treated as a picture.
            IsPDF = (SimulationGraphe as Document).Extension == "pdf";
            IsPicture = (SimulationGraphe as Document).Extension != "pdf";
            IsDoc = false;
            string title = SimulationGraphe.Titre + "." + (SimulationGraphe as Document).Extension;
            // Every PDF is written to the same tmp.pdf in the user data folder, overwriting the
            // previous one.
            string savePath = Path.Combine(Global.WinUserData, "tmp.pdf");
            try
            {
                if ((SimulationGraphe as Document).Extension == "pdf")
                {
                    // CurrentPdf, and its broadcast, changes only when SavePDF reports success.
                    if(SimulationGraphe.SavePDF(savePath))
                        CurrentPdf = savePath;
                }
                else
                {
                    var p = SimulationGraphe.GetPicture();
                    // Item1 reports success and Item2 holds the loaded image.
                    if (p.Item1)
                    {
                        picture = p.Item2;
                        RaisePropertyChanged("Picture");
                    }
                } 
            }
            catch (Exception)
            {
            }
        }

        private byte[] ConvertImageToByteArray(System.Drawing.Image img)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Shows a given document directly; unlike UpdateSimulation, it does not set bloc around
        /// prepare.
        /// </summary>
        public void Open(Document doc)
        {
            SimulationGraphe = doc;
            this.prepare();
        }
    }
}
