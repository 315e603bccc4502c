/*
 * Holds the editable state behind a 2D graph editor and exposes it to views as commands, axis
 * settings and tool toggles that are forwarded to Graphe2DVM. Setting any axis bound, label or
 * title pushes all current values to the graph's scales and labels, then broadcasts a pan-zoom
 * reset tagged with GrapheIdentifier. The ShowTool properties all read and write one tool field,
 * and switching between tools goes through traiteTool and resetTool, which notify the graph over
 * the default Messenger. Image import and paste load bytes into Simulation and store the decoded
 * picture in Img when it succeeds. The modification and system hooks are empty virtual methods
 * left to derived classes.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Simulation;
using Microsoft.Win32;
using System.IO;
using JalteNex;
using System.Collections.Generic;
using TelbeTra;
using EvroZa;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Media.Imaging;
using Composants;
using ChimPackPro.Utility;
using ChimPackPro.ViewModel;
using System.Windows.Controls;
using ChimPackPro.View;

namespace ChimPackPro
{
    public class DlogEditeurGrapheBaseViewModel : DlogBaseViewModel
    {
        /// <summary>
        /// Tags every GrapheMessage this class sends from update() and traiteTool, so messages
        /// meant for this graph can be told apart from others on the shared default Messenger.
        /// </summary>
        protected string GrapheIdentifier;
        protected string MolIdentifier;

        /// <summary>
        /// Read without a null check by the modification and validation commands, the context menu
        /// and item_Click, so it must be set before any of those run. Only update() tolerates it
        /// being null.
        /// </summary>
        public Graphe2DViewModel Graphe2DVM { get; set; }
        public MolViewModel MolVM { get; set; }

        private RelayCommand importerFichierImpl;
        private RelayCommand collerImageImpl;

        private RelayCommand executeValidationImpl;
        private RelayCommand executeModificationImpl;

        private RelayCommand validerModifImpl;
        private RelayCommand annulerModifImpl;

        private RelayCommand effacerSystemeImpl;
        private RelayCommand ajouterSystemeImpl;
        private RelayCommand supprimerSystemeImpl;

        /// <summary>
        /// Wires each ICommand to its handler. Only paste, clear and delete have CanExecute
        /// predicates, so the other commands are always enabled. Paste is enabled only while
        /// CanPasteImage finds a bitmap on the clipboard.
        /// </summary>
        public DlogEditeurGrapheBaseViewModel() : base()
        {
            importerFichierImpl = new RelayCommand(ExecuteImporterFichier);
            collerImageImpl = new RelayCommand(ExecuteCollerImage, CanPasteImage);
            executeValidationImpl = new RelayCommand(ExecuteValidationOutils);
            executeModificationImpl = new RelayCommand(ExecuteModificationOutils);
            validerModifImpl = new RelayCommand(ExecuteValiderModif);
            annulerModifImpl = new RelayCommand(ExecuteAnnulerModif);
            effacerSystemeImpl = new RelayCommand(ExecuteEffacerSysteme, CanEffacerSysteme);
            supprimerSystemeImpl = new RelayCommand(ExecuteSupprimerSysteme, CanSupprimerSysteme);
            ajouterSystemeImpl = new RelayCommand(ExecuteAjouterSysteme);
        }
        public ICommand ImporterFichier { get { return importerFichierImpl; } }
        public ICommand CollerImage { get { return collerImageImpl; } }

        public ICommand ValidationOutils { get { return executeValidationImpl; } }
        public ICommand ModificationOutils { get { return executeModificationImpl; } }
        public ICommand ValiderModif { get { return validerModifImpl; } }
        public ICommand AnnulerModif { get { return annulerModifImpl; } }
        public ICommand EffacerSysteme { get { return effacerSystemeImpl; } }
        public ICommand SupprimerSysteme { get { return supprimerSystemeImpl; } }
        public ICommand AjouterSysteme { get { return ajouterSystemeImpl; } }


        /// <summary>
        /// Empty hooks: the commands bound to them do nothing until a derived class overrides them.
        /// </summary>
        protected virtual void ExecuteValiderModif()
        {
        }
        protected virtual void ExecuteAnnulerModif()
        {
        }
        protected virtual void ExecuteEffacerSysteme()
        {
        }
        protected virtual void ExecuteSupprimerSysteme()
        {
        }
        protected virtual void ExecuteAjouterSysteme()
        {
        }
        /// <summary>
        /// Both predicates return true here, so clearing and deleting systems stay enabled unless a
        /// derived class overrides them.
        /// </summary>
        protected virtual bool CanEffacerSysteme()
        {
            return true;
        }
        protected virtual bool CanSupprimerSysteme()
        {
            return true;
        }
        protected virtual void ExecuteModificationOutils()
        {
            Graphe2DVM.ExecuteModificationOutils(MESSAGE_CONSTRUCTION.aucun);
            Graphe2DVM.ExecuteModificationOutils(MESSAGE_CONSTRUCTION.aucun);
        }
        protected virtual void ExecuteValidationOutils()
        {
            // A Constructions built from the current HardConstructions is pushed before the graph
            // model validates, so it captures the state as it was before validation.
            cm.Push(new Constructions(Graphe2DVM.HardConstructions));
            Graphe2DVM.ExecuteValidationOutils(MESSAGE_CONSTRUCTION.aucun);
            Graphe2DVM.ExecuteValidationOutils(MESSAGE_CONSTRUCTION.aucun);
        }

        private void ExecuteImporterFichier()
        {
            // Precision drops to -1 before loading and goes back to 100 only when GetPicture
            // reports success. A cancelled dialog or an unreadable file therefore leaves it at -1,
            // while Img keeps the previous picture.
            Simulation.Precision = -1;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".png";
            // Three description and pattern pairs separated by '|'. The PNG entry comes first, so
            // the dialog opens filtered to .png files.
            dlg.Filter = "Image png (.png)|*.png"
                        + "| ou jpeg (.jpeg)|*.jpeg" +
                        "| Tous (.*)|*.*"; // Filter files by extension
                                        // Show open file dialog box
            bool? result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Open document
				string filename = dlg.FileName;

				FileInfo info = new FileInfo(dlg.FileName);

				// Simulation must be assigned before this command runs. The raw file bytes go into
				// Simulation.Data, and GetPicture then supplies a success flag and the image.
				Simulation.Data = BitmapUtil.ByteFromFile(filename);
                Tuple<bool, BitmapImage> res = Simulation.GetPicture();
                if (res.Item1)
                {
                    Simulation.Precision = 100;
                    Img = res.Item2;
                }
            }
        }
        private void ExecuteCollerImage()
        {
            Simulation.Precision = -1;
            // Same flow as the file import, with the bytes taken from the clipboard. Here Img is
            // set before Precision, so a PropertyChanged handler for Img that reads
            // Simulation.Precision still sees -1.
            Simulation.Data = ClipboardUtil.ByteFromClipboard();
            Tuple<bool, BitmapImage> res = Simulation.GetPicture();
            if (res.Item1)
            {
                Img = res.Item2;
                Simulation.Precision = 100;
            }
        }
        private bool CanPasteImage()
        {
            bool result = false;
            // A null data object counts as nothing to paste. Otherwise, only the presence of the
            // Bitmap format enables the command.
            if (System.Windows.Clipboard.GetDataObject() != null)
            {
                result = System.Windows.Clipboard.GetDataObject().GetDataPresent(System.Windows.DataFormats.Bitmap);
            }
            return result;
        }
        /// <summary>
        /// Called by every axis, label and title setter. It returns early while Graphe2DVM is
        /// unset, so those properties can be initialised before the graph model exists. Each call
        /// pushes all seven values, so a single change also reapplies the others.
        /// </summary>
        protected virtual void update()
        {
            if (Graphe2DVM == null) return;
            // Each range is widened by 0.01 on both sides: XMin 0 and XMax 10 impose -0.01 to
            // 10.01. Setting XMin and then XMax runs this twice, and the first run still uses the
            // old XMax.
            Graphe2DVM.EchelleX.Impose(XMin - 0.01, XMax + 0.01);
            Graphe2DVM.EchelleY.Impose(YMin - 0.01, YMax + 0.01);
            Graphe2DVM.LabelX = XLabel;
            Graphe2DVM.LabelY = YLabel;
            Graphe2DVM.Titre = Titre;
            // Sent after the scales and labels change, so the pan-zoom reset applies to the new
            // ranges.
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage { Cible = GRAPHE_CIBLE.resetPanZoom, Identifier = GrapheIdentifier }));
        }
        private double xMin;
        public double XMin
        {
            get { return xMin; }
            set
            {
                // The field is stored before update() runs, so update reads the new value. The
                // change notification is raised only after the graph has been updated, and the
                // other six setters follow the same order.
                xMin = value;
                update();
                RaisePropertyChanged("XMin");
            }
        }
        private double yMin;
        public double YMin
        {
            get { return yMin; }
            set
            {
                yMin = value;
                update();
                RaisePropertyChanged("YMin");
            }
        }
        private double xMax;
        public double XMax
        {
            get { return xMax; }
            set
            {
                xMax = value;
                update();
                RaisePropertyChanged("XMax");
            }
        }
        private double yMax;
        public double YMax
        {
            get { return yMax; }
            set
            {
                yMax = value;
                update();
                RaisePropertyChanged("YMax");
            }
        }
        private string xLabel;
        public string XLabel
        {
            get { return xLabel; }
            set
            {
                xLabel = value;
                update();
                RaisePropertyChanged("XLabel");
            }
        }
        private string yLabel;
        public string YLabel
        {
            get { return yLabel; }
            set
            {
                yLabel = value;
                update();
                RaisePropertyChanged("YLabel");
            }
        }
        private string titre;
        public string Titre
        {
            get { return titre; }
            set
            {
                titre = value;
                update();
                RaisePropertyChanged("Titre");
            }
        }
        /// <summary>
        /// Public fields rather than properties, so assigning them raises no change notification.
        /// Both image commands dereference Simulation.
        /// </summary>
        public Simulation.Simulation Simulation;
        public ExerciceSimulation SimulationMol;
        private BitmapImage img;
        public BitmapImage Img
        {
            get { return img; }
            set {
                img = value;
                RaisePropertyChanged("Img");
            }
        }



        private bool afficheSystemeBox;
        public bool AfficheSystemeBox
        {
            get { return afficheSystemeBox; }
            set
            {
                afficheSystemeBox = value;
                RaisePropertyChanged("AfficheSystemeBox");
            }
        }

        private string boxHeader;
        public string BoxHeader
        {
            get { return boxHeader; }
            set
            {
                boxHeader = value;
                RaisePropertyChanged("BoxHeader");
            }
        }
     
        private List<ComboBoxItemString> comboSystemes;
        public List<ComboBoxItemString> ComboSystemes
        {
            get { return comboSystemes; }
            set {
                comboSystemes = value;

                RaisePropertyChanged("ComboSystemes");
            }
        }

        private int indiceSysteme;
        public int IndiceSysteme
        {
            get { return indiceSysteme; }
            // Every assignment, even one repeating the current index, calls updateSysteme and then
            // sets Modif to true.
            set
            {
                indiceSysteme = value;
                updateSysteme();
                Modif = true;
                RaisePropertyChanged("IndiceSysteme");
            }
        }
        protected virtual void updateSysteme()
        {
        }

        /// <summary>
        /// The single source for all ShowTool getters: each one compares against this field, so at
        /// most one of them reads true at a time. TOOL.AUCUN means no tool is active.
        /// </summary>
        private TOOL tool = TOOL.AUCUN;
        private void onModuleChanged(PropertyChangedMessage<MODULE> parametre)
        {
            resetTool();
        }
        /// <summary>
        /// Sets the active tool's property to false. That re-enters traiteTool, which sends the
        /// AUCUN message and raises that property's notification. The method then clears tool and
        /// the help text. A value with no case here is cleared only by the assignment below, and no
        /// property notification is raised for it.
        /// </summary>
        private void resetTool()
        {
            switch (tool)
            {
                case TOOL.ZOOM: ShowToolZoom = false;break;
                case TOOL.LABEL: ShowToolLabel = false;break;
                case TOOL.RAPPELVERTICAL : ShowToolRappelVertical = false;break;
                case TOOL.RAPPELHORIZONTAL: ShowToolRappelHorizontal = false;break;
                case TOOL.RAPPEL: ShowToolRappels = false; break;
                case TOOL.DROITE: ShowToolDroite = false; break;
                case TOOL.EQUATIONDROITE: ShowToolEquationDroite = false; break;
                case TOOL.PENTE: ShowToolPente = false; break;
                case TOOL.TANGENTES: ShowToolTangentes = false; break;
                case TOOL.REGLE: ShowToolRegle = false; break;
                case TOOL.MASSIF: ShowToolMassif = false; break;
                case TOOL.DROITEHORIZ: ShowToolDroiteHoriz = false; break;
                case TOOL.DROITEVERT : ShowToolDroiteVert = false; break;
                case TOOL.CURVE : ShowToolCourbe = false; break;
                case TOOL.SEGMENTS: ShowToolSegments = false; break;
            }
            tool = TOOL.AUCUN;
            message("", HelpIdentifier.BaseGraphe, 0);
        }
        /// <summary>
        /// Applies a checkbox change for toolRef. Setting true on the tool that is already active,
        /// or false on one that is inactive, changes nothing and sends no message. In every case,
        /// toolEnCours is called last with whether any tool is now active.
        /// </summary>
        private void traiteTool(TOOL toolRef, bool newValue)
        {
            // Unchecking the active tool returns to TOOL.AUCUN and tells the graph view, keyed by
            // GrapheIdentifier, that no tool is selected.
            if (tool == toolRef && newValue == false)
            {
                tool = TOOL.AUCUN;
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage { Cible = GRAPHE_CIBLE.tool, Message = tool.ToString(), Info = tool, Identifier = GrapheIdentifier }));
    
            }
            else if (tool != toolRef && newValue == true)
            {
                // Example with ZOOM active and ShowToolLabel set to true: resetTool sets
                // ShowToolZoom to false, which sends AUCUN and calls toolEnCours(false). Then tool
                // becomes LABEL, a LABEL message goes out, and toolEnCours(true) runs below.
                resetTool();
                tool = toolRef;
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage { Cible = GRAPHE_CIBLE.tool, Message = tool.ToString(), Info = tool, Identifier = GrapheIdentifier }));
            }
            toolEnCours(tool != TOOL.AUCUN);
        }
        /// <summary>
        /// Empty hook that is told after each traiteTool call whether a tool is now active.
        /// </summary>
        protected virtual void toolEnCours(bool enCours)
        {
 
        }
        /// <summary>
        /// Each ShowTool setter runs traiteTool first. It then shows the tool's help text only when
        /// the tool is being checked, so that text lands after the one cleared by resetTool.
        /// Unchecking shows no help text.
        /// </summary>
        public bool ShowToolDroiteHoriz
        {
            get
            {
                return tool == TOOL.DROITEHORIZ;
            }
            set
            {
                traiteTool(TOOL.DROITEHORIZ, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_droite, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolDroiteHoriz");
            }
        }
        public bool ShowToolDroiteVert
        {
            get
            {
                return tool == TOOL.DROITEVERT;
            }
            set
            {
                traiteTool(TOOL.DROITEVERT, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_droite, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolDroiteVert");
            }
        }
        public bool ShowToolMassif
        {
            get
            {
                return tool == TOOL.MASSIF;
            }
            set
            {
                traiteTool(TOOL.MASSIF, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_picsrmn, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolMassif");
            }
        }
        public bool ShowToolRegle
        {
            get
            {
                return tool == TOOL.REGLE;
            }
            set
            {
                traiteTool(TOOL.REGLE, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_regle, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolRegle");
            }
        }
        public bool ShowToolZoom
        {
            get
            {
                return this.tool == TOOL.ZOOM;
            }
            set
            {
                traiteTool(TOOL.ZOOM, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_zoom, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolZoom");
            }
        }
        public bool ShowToolLabel
        {
            get
            {
                return this.tool == TOOL.LABEL;
            }
            set
            {
                traiteTool(TOOL.LABEL, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_texte, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolLabel");
            }
        }
        public bool ShowToolRappelVertical
        {
            get
            {
                return this.tool == TOOL.RAPPELVERTICAL;
            }
            set
            {
                traiteTool(TOOL.RAPPELVERTICAL, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_rappel, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolRappelVertical");
            }
        }

        public bool ShowToolRappelHorizontal
        {
            get
            {
                return this.tool == TOOL.RAPPELHORIZONTAL;
            }
            set
            {
                traiteTool(TOOL.RAPPELHORIZONTAL, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_rappel, HelpIdentifier.BaseGraphe, 10);
                }

                RaisePropertyChanged("ShowToolRappelHorizontal");
            }
        }
        public bool ShowToolRappels
        {
            get
            {
                return this.tool == TOOL.RAPPEL;
            }
            set
            {
                traiteTool(TOOL.RAPPEL, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_rappels, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolRappels");
            }
        }
        public bool ShowToolDroite
        {
            get
            {
                return this.tool == TOOL.DROITE;
            }
            set
            {
                traiteTool(TOOL.DROITE, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_droite, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolDroite");
            }
        }
        public bool ShowToolEquationDroite
        {
            get
            {
                return this.tool == TOOL.EQUATIONDROITE;
            }
            set
            {
                traiteTool(TOOL.EQUATIONDROITE, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_droite, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolEquationDroite");
            }
        }

        public bool ShowToolPente
        {
            get
            {
                return this.tool == TOOL.PENTE;
            }
            set
            {
                traiteTool(TOOL.PENTE, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_pente, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolPente");
            }
        }
        public bool ShowToolTangentes
        {
            get
            {
                return this.tool == TOOL.TANGENTES;
            }
            set
            {
                traiteTool(TOOL.TANGENTES, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_tangente, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolTangentes");
            }
        }
        public bool ShowToolCourbe
        {
            get
            {
                return this.tool == TOOL.CURVE;
            }
            set
            {
                traiteTool(TOOL.CURVE, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_courbe, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolCourbe");
            }
        }
        public bool ShowToolSegments
        {
            get
            {
                return this.tool == TOOL.SEGMENTS;
            }
            set
            {
                traiteTool(TOOL.SEGMENTS, value);
                if (value == true)
                {
                    message(GlobalHelpMessage.Message_outil_segments, HelpIdentifier.BaseGraphe, 10);
                }
                RaisePropertyChanged("ShowToolSegments");
            }
        }
        /// <summary>
        /// sender and e are never read. Graphe2DVM fills a fresh menu, and item_Click is then
        /// attached to top-level items without children and to the direct children of items that
        /// have children. Deeper items, and the parent items themselves, get no handler.
        /// </summary>
        public ContextMenu OnMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ContextMenu cm = new ContextMenu();

            Graphe2DVM.PrepareContextMenu(ref cm);


            foreach (var ob in cm.Items)
            {
                if (ob is MenuItem)
                {
                    MenuItem mi = ob as MenuItem;
                    if (mi.HasItems)
                    {
                        foreach (var m in mi.Items)
                        {
                            if (m is MenuItem)
                            {
                                (m as MenuItem).Click += new RoutedEventHandler(item_Click);
                            }
                        }
                    }
                    else
                    {
                        mi.Click += new RoutedEventHandler(item_Click);
                    }
                }

            }
            return cm;
        }
        /// <summary>
        /// Every handled item must carry a ContextMenuTag in Tag; another non-null type makes the
        /// cast throw. The graph model takes its constructions; black and white is switched here,
        /// as the pages do for their graphs.
        /// </summary>
        void item_Click(object sender, RoutedEventArgs e)
        {
            MenuItem Item = sender as MenuItem;
            // TraiteContextMenu is called first for every clicked item. The graphe_NB check runs
            // only when it returns false, because the && stops at the first false term.
            if (Item != null && !Graphe2DVM.TraiteContextMenu((ContextMenuTag)Item.Tag)
                && ((ContextMenuTag)Item.Tag).command == CONTEXT_MENU_COMMAND.graphe_NB)
                Graphe2DVM.GrapheNB = !Graphe2DVM.GrapheNB;
        }
    }
}
