/*
 * Drives a dialog that computes and shows the energy profile for rotation about a dihedral defined
 * by four selected atoms. Mouse clicks reach onMouseAction, and StepMessage counts the selection,
 * updates the help text and enables the calculation once four adjacent atoms are chosen. doCalcul
 * starts a BackgroundWorker that optimizes the geometry, steps the Newman rotation through 360
 * degrees and reports each relative energy. The worker and the UI thread take turns through
 * renduTermine. The resulting points in pts feed AfficheCourbe. The molecule, its four atom
 * indices and the curve can be saved to a .cpbr XML file or to the database collection, and
 * reloaded from either.
 */
using ADCanvas;
using ADDiagramDesigner;
using EvroZa;
using TelbeTra;
using TelbeTra.Geometrie;
using JalteNex;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Simulation;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Media;
using System.Collections.Specialized;
using System.Xml.Serialization;
using ChimPackPro.DataBase;
using Composants;

namespace ChimPackPro
    {
    public class DlogBarriereRotationViewModel : DlogBaseViewModel
        {
        /// <summary>
        /// Runs the energy scan off the UI thread; it is created once in prepare and reused for
        /// each calculation.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Handshake between the worker and the UI thread: worker_ProgressChanged sets it after
        /// rendering a step, and worker_DoWork blocks on it. Being auto-reset, each Set releases
        /// exactly one wait.
        /// </summary>
        private readonly AutoResetEvent renduTermine = new AutoResetEvent(false);
        #region Variables

		/// <summary>
		/// Backing field of Mol; the Mol setter stores a new Mol built from the assigned one, not
		/// the assigned instance.
		/// </summary>
		private Mol mol;

        private RelayCommand doCalculImpl;
        private string messageBtn;
        private bool nbSelPositif;
        /// <summary>
        /// Help texts shown by StepMessage when 0, 1, 2 and 3 atoms are selected, and when four
        /// adjacent atoms are selected.
        /// </summary>
        private string liveHelpMessage_0 = "Cliquez sur 4 atomes consécutifs pour définir l'angle dièdre de référence.";
        private string liveHelpMessage_1 = "Cliquez sur 3 autres atomes consécutifs pour définir l'angle dièdre de référence.";
        private string liveHelpMessage_2 = "Cliquez sur 2 autres atomes consécutifs pour définir l'angle dièdre de référence.";
        private string liveHelpMessage_3 = "Cliquez sur un dernier atome consécutif pour définir l'angle dièdre de référence.";
        private string liveHelpMessage_4 = "Cliquez sur le bouton Calculer pour effectuer les calculs.";
        /// <summary>
        /// Selection count last read by StepMessage.
        /// </summary>
        private int nbSel;
        private bool canDo;
        private bool projectionNewman;
        private double angle;
        public PointCollection pts; // points de la courbe
        private bool canSave;
        private RelayCommand<string> doOpenImpl;
        private RelayCommand doSaveImpl;
        private bool calculEnCours;
        /// <summary>
        /// Set when the user stops a running scan, so worker_RunWorkerCompleted skips drawing the
        /// partial curve.
        /// </summary>
        private bool cancel;
        private RelayCommand doAddCollectionImpl;
        private RelayCommand doEffacerSelectionImpl;
        private string precisionString;
        private int selectedTab;
        /// <summary>
        /// Stays true until the first Mol assignment, which copies the molecule into _reserve; the
        /// constructor taking a Mol never sets it, so it stays false there.
        /// </summary>
        private bool firstAppel;
        private string selectedItem;
        private StringCollection barrieres;
        /// <summary>
        /// Snapshot of the last curve computed or shown on tab 0; it restores that tab and enables
        /// DoAddCollection.
        /// </summary>
        private BarriereRotation tmpBarriere;
        /// <summary>
        /// True while Angle is being set from a graph message, so the setter does not push the hot
        /// point back to the graph.
        /// </summary>
        private bool angleFromGraphe;

        #endregion

        public GrapheBarriereViewModel GrapheVM { get; set; }
        public MolViewModel MolVM { get; set; }
        /// <summary>
        /// Scan step in degrees, read from the settings and changed through PrecisionString.
        /// </summary>
        public double DeltaTheta { get; set; }

        /// <summary>
        /// Sets firstAppel so that the first Mol assignment stores the reserve copy that tab 0
        /// falls back to.
        /// </summary>
        public DlogBarriereRotationViewModel()
        {
            firstAppel = true;
            prepare();
        }
        public DlogBarriereRotationViewModel(Mol m)
        {
            // Assigning the field directly skips the Mol setter, so no _reserve copy is taken
            // here.
            mol = new Mol(m);
            prepare();
        }
        /// <summary>
        /// Shared setup for both constructors: it creates the graph and molecule view models, the
        /// message handlers, the commands and the worker, then restores the scan step from the
        /// settings.
        /// </summary>
        private void prepare()
            { 
            GrapheVM = new GrapheBarriereViewModel("BarriereRotation");
            GrapheVM.Tool = TOOL.HOTPOINT;
            // The grid lines are drawn with the axes: no construction to show for them.
            GrapheVM.Constructions.Show(ACTION.aucune, true);

            MolVM = new MolViewModel("BarriereRotation");

            projectionNewman = false;
            // Mouse actions on the molecule drive the atom selection; Point messages from the
            // graph move the rotation angle.
            Messenger.Default.Register<GenericMessage<MolMouseAction>>(this, onMouseAction);
            Messenger.Default.Register<GenericMessage<Point>>(this, onAngleChanged);
            this.doCalculImpl = new RelayCommand(doCalcul);
            pts = new PointCollection();
            canSave = false;
            doOpenImpl = new RelayCommand<string>(doOpen);
            // Saving stays disabled until AfficheCourbe has drawn a curve.
            doSaveImpl = new RelayCommand(doSave, () => canSave);
            angle = 0d;
            worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            calculEnCours = false;
            // Adding to the collection needs a tab 0 snapshot. AfficheCourbe creates that
            // snapshot, and StepMessage clears it while fewer than four atoms are selected.
            doAddCollectionImpl = new RelayCommand(doAddCollection,() => tmpBarriere != null);
            doEffacerSelectionImpl = new RelayCommand(doEffacerSelection);

            message(liveHelpMessage_0, HelpIdentifier.DlogBarriereMol);
            MessageBtn = "Calculer";
            DeltaTheta = Properties.Settings.Default.DeltaThetaBarriereRotation;
            // The cast truncates, so a stored 2.5 selects "2 degrés", and the PrecisionString
            // setter then rewrites DeltaTheta to 2.0. A value that matches no case leaves
            // PrecisionString null and DeltaTheta as read.
            switch ((int)DeltaTheta)
                {
                case 1:
                    { PrecisionString = "1 degré"; break; }
                case 2:
                    { PrecisionString = "2 degrés"; break; }
                case 5:
                    { PrecisionString = "5 degrés"; break; }
                case 10:
                    { PrecisionString = "10 degrés"; break; }
                default:
                    break;
                }
            GrapheVM.Effacer();
            Barrieres = ChimPackDB.ListeBarriereRotation;
            selectedItem = "";
            angleFromGraphe = false;
            }

        /// <summary>
        /// Runs on the UI thread after the worker stops, whether it finished or was cancelled.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
            // CalculEnCours is cleared before Angle is reset, so that the Angle setter rotates the
            // geometry back to 0 when CanDo holds.
            CalculEnCours = false;
            GrapheVM.Effacer();
            MessageBtn = "Calculer";
            Angle = 0;
            // A cancelled scan leaves the graph empty; only a complete scan is drawn.
            if (!cancel)
            { 
            AfficheCourbe(); 
            }
            }

        /// <summary>
        /// Runs on the UI thread: it renders the current conformation, appends the reported (angle,
        /// relative energy) point, then releases the worker waiting on renduTermine.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
            {
            Angle = e.ProgressPercentage;
            updateMol();
            pts.Add((Point)e.UserState);
            renduTermine.Set();
            }
        /// <summary>
        /// Scans the dihedral on the worker thread. The geometry is optimized once, then rotated by
        /// DeltaTheta per step, and each step's energy is written to barriere.txt and reported to
        /// the UI.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
            {
            BackgroundWorker w = sender as BackgroundWorker;
            double energie0 = 0d;
            // energie0 receives the optimized energy; it stays the reference only if the energy at
            // angle 0 cannot be computed.
            Mol.Geometrie.OptimisationMopac(ref energie0);
            Mol.Geometrie.SaveRotationGroupementIDs();
            Mol.Geometrie.InitProjectionNewman();
            int nb = (int)(360 / DeltaTheta);
            System.IO.StreamWriter writer;
            string path = Global.CheminResultats +"\\barriere.txt";
            // The results directory is emptied before barriere.txt is written into it.
            Util.PurgeAndCreateDirectory(Global.CheminResultats);
            using(writer = new StreamWriter(path))
                {
                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.NumberDecimalSeparator = ".";
                // The 360.5 bound includes the closing 360-degree point. With DeltaTheta 10, i
                // runs 0, 10, ..., 360, which gives 37 steps, the last one back at the starting
                // conformation.
                for (double i = 0; i < 360.5; i += DeltaTheta)
                    {
                    // Checked once per step, so a stop request takes effect only after the current
                    // energy calculation.
                    if (w.CancellationPending)
                        {
                        e.Cancel = true;
                        return;
                        }
                    // Progress as a percentage of the full turn; for example, i = 90 gives 25.
                    int per = (int)(100d * i / 360d);
                    // CalculEnCours is true here, so the Angle setter only stores the value and
                    // does not rotate the geometry.
                    Angle = i;
                    double energie = 0d;
                    writer.Write("Angle : ");
                    writer.Write(i);
                    writer.Write(" ---- ");
                    // A failed energy calculation writes the angle line without an energy and
                    // reports no point, so the curve skips that angle.
                    if (Mol.EnergieMopac(ref energie))
                        {
                        if (i == 0)
                            energie0 = energie;
                        // Energies are relative to the first step: if angle 0 gives -120 and angle
                        // 60 gives -117, the reported point is (60, 3).
                        energie = energie - energie0;
                        w.ReportProgress(per, new Point(i, energie));
                        // Wait until the UI thread has rendered the reported step before moving the geometry again.
                        renduTermine.WaitOne();
                        writer.Write("énergie : ");
                        writer.Write(energie);
                        }
                    writer.WriteLine();
                    // The rotation is applied after the energy, so the next step measures the new
                    // angle; it runs even when the energy calculation failed.
                    Mol.Geometrie.IncrementeNewman(DeltaTheta);
                    }
                writer.Close();
                }
            }
        public ICommand DoCalcul
            {
            get { return doCalculImpl; }
            }
        public ICommand DoOpen
            {
            get
                {
                return doOpenImpl;
                }
            }
        public ICommand DoSave
            {
            get
                {
                return doSaveImpl;
                }
            }

        public ICommand DoAddCollection
            {
            get
                {
                return doAddCollectionImpl;
                }
            }
        public ICommand DoEffacerSelection
            {
            get
                {
                return doEffacerSelectionImpl;
                }
            }

        /// <summary>
        /// Clears the four-atom selection. StepMessage then sees zero atoms, resets the help text
        /// and CanDo, and drops the tab 0 snapshot.
        /// </summary>
        void doEffacerSelection()
            { 
            Mol.Geometrie.Atoms.deselectAll();
            Mol.Geometrie.SelectListe.Clear();
            StepMessage();
            updateMol();
            ProjectionNewman = false;
            tmpBarriere = null;
            }
        void doAddCollection ()
            {
            // The collection entry is filed under the molecule's title.
            AddToCollection(Mol.Titre);
            }
        /// <summary>
        /// Stores a copy of the molecule, the first four selected atom indices and a copy of the
        /// current curve under the title param, then reloads the collection list. Indexing the
        /// selection needs at least four selected atoms.
        /// </summary>
        public void AddToCollection(string param)
            {
            BarriereRotation barriere = new BarriereRotation { Mol = new Mol(Mol), Indice0 = Mol.Geometrie.SelectListe[0], Indice1 = Mol.Geometrie.SelectListe[1], Indice2 = Mol.Geometrie.SelectListe[2], Indice3 = Mol.Geometrie.SelectListe[3], Courbe = new PointCollection(pts) };
            ChimPackDB.Add(new BarriereRotationEntryDB { Titre = param, Data = barriere.Serialise() });
            Barrieres = ChimPackDB.ListeBarriereRotation;
            }
        /// <summary>
        /// One command both starts and stops the scan; the button reads "Arrêter" while a scan is
        /// running.
        /// </summary>
        void doCalcul()
            {
            // Setting ProjectionNewman to true draws the Newman projection before any other check.
            ProjectionNewman = true;
            GrapheVM.Effacer();
            // A running scan is stopped instead of started, and cancel tells
            // worker_RunWorkerCompleted not to draw.
            if (CalculEnCours)
                {
                cancel = true;
                worker.CancelAsync();
                return;
                }
            MessageBtn = "Arrêter";

            CalculEnCours = true;
            cancel = false;
            GrapheVM.Effacer();
            // pts is cleared on the UI thread before the worker starts adding points through
            // worker_ProgressChanged.
            pts.Clear();
            worker.RunWorkerAsync(pts);
            }
        /// <summary>
        /// Loads the library entry titled parametre into the dialog. An unknown title, or an entry
        /// that does not deserialize, leaves everything unchanged.
        /// </summary>
        void doCharge(string parametre)
            {
            BarriereRotationEntryDB entry = ChimPackDB.BarriereRotationByTitre(parametre);
            if (entry == null)
                return;
            BarriereRotation b = BarriereRotation.DeSerialise(entry.BarriereRotationDef);
            if (b != null)
                {
                // The Mol setter copies b.Mol, and the four indices are then reselected on that
                // copy before the Newman setup.
                Mol = b.Mol;
                Mol.Geometrie.SelectAtom(b.Indice0);
                Mol.Geometrie.SelectAtom(b.Indice1);
                Mol.Geometrie.SelectAtom(b.Indice2);
                Mol.Geometrie.SelectAtom(b.Indice3);
                Mol.Geometrie.InitProjectionNewman();

                // CanDo is set directly because StepMessage returns early outside tab 0, which is
                // where library entries are usually loaded.
                CanDo = true;
                ProjectionNewman = true;
                doProjectionNewman();
                StepMessage();
                updateMol();
                // A new collection is built from the stored curve, so later scans do not write
                // into the stored entry's points.
                pts = new PointCollection(b.Courbe);
                AfficheCourbe();
                }
            }
        /// <summary>
        /// Cancelling the dialog does nothing. Exceptions escaping load are caught and ignored
        /// here, while load itself reports I/O and format errors in a message box.
        /// </summary>
        void doOpen(string parametre)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Barrière de rotation (*.cpbr)|*.cpbr";
            openFileDialog1.DefaultExt = "cpbr";
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() != true)
            {
                return;
            }
            try
            {
                // Open the selected file to read.
                load(openFileDialog1.FileName);
            }
            catch { }

        }
        /// <summary>
        /// Writes the current selection and curve to a .cpbr file. Exceptions escaping save are
        /// swallowed here; save reports I/O and serialization errors itself.
        /// </summary>
        void doSave()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Barrière de rotation (*.cpbr)|*.cpbr";
            saveFileDialog1.DefaultExt = "cpbr";
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() != true)
            {
                return;
            }
            try
            {
                save(saveFileDialog1.FileName);
            }
            catch { }

        }

        /// <summary>
        /// The graph hot point moved: its X becomes the angle, which is ignored until a valid
        /// four-atom dihedral is selected.
        /// </summary>
        void onAngleChanged(GenericMessage<Point> parametre)
        {
            if (canDo)
            { 
            // Keeps the Angle setter from moving the hot point back to the graph.
            angleFromGraphe = true;
            Angle = parametre.Content.X;            
            }
            angleFromGraphe = false;
        }
        /// <summary>
        /// Only events in rotation selection mode count, and each left click refreshes the
        /// selection state and redraws.
        /// </summary>
        void onMouseAction(GenericMessage<MolMouseAction> parametre)
            {
            if (parametre.Content.ModeMol != MODE_MOL.ROTATION_SELECTION)
                return;

            switch (parametre.Content.Action)
                {
                case MOUSEACTION.LEFTCLICK:
                    {
                    StepMessage();
                    updateMol();
                    break;
                    }
                case MOUSEACTION.MOVE:
                    {
                    break;
                    }
                }
            }
        public string SelectedItem
            {
            get
                {
                return selectedItem;
                }
            // A non-empty selection loads that library entry immediately; the entry name is also
            // shown as the help message.
            set
                {
                selectedItem = value;
                message(selectedItem,HelpIdentifier.DlogBarriereMol);
                if (!string.IsNullOrEmpty(selectedItem))
                    {
                    doCharge(selectedItem);
                    }
                RaisePropertyChanged("SelectedItem");
                }
            }
        public int SelectedTab
            {
            get
                {
                return selectedTab;
                }
            // Tab 0 works on the user's own molecule and tab 1 on the library, and switching tabs
            // restores the state that tab shows.
            set
                {
                selectedTab = value;
                switch (selectedTab)
                    {
                    case 0:
                        {
                        // Without a snapshot, tab 0 falls back to the molecule copy kept in
                        // _reserve and clears the graph. Otherwise the snapshot's molecule,
                        // selection and curve are restored.
                        if (tmpBarriere == null)
                            { 
                            Mol = (Mol)_reserve;
                            GrapheVM.Effacer();
                            message(liveHelpMessage_0, HelpIdentifier.DlogBarriereMol);
                            }
                        else
                            {
                            Mol = tmpBarriere.Mol;
                            Mol.Geometrie.SelectAtom(tmpBarriere.Indice0);
                            Mol.Geometrie.SelectAtom(tmpBarriere.Indice1);
                            Mol.Geometrie.SelectAtom(tmpBarriere.Indice2);
                            Mol.Geometrie.SelectAtom(tmpBarriere.Indice3);
                            Mol.Geometrie.InitProjectionNewman();
                            StepMessage();
                            updateMol();
                            pts = new PointCollection(tmpBarriere.Courbe);
                            AfficheCourbe();
                            }
                        break;
                        }
                    case 1:
                        {
                        message("Choisissez un exemple dans la bibliothèque", HelpIdentifier.DlogBarriereMol);
                        if (!string.IsNullOrEmpty(selectedItem))
                            {
                            // The selected library entry is loaded again.
                            doCharge(selectedItem);
                            }
                        else
                            {
                            GrapheVM.Effacer();
                            }
                        break;
                        }
                    }
                RaisePropertyChanged("SelectedTab");
                }
            }

        public string PrecisionString
            {
            get
                {
                return precisionString;
                }
            // Maps the label to DeltaTheta and writes it to the settings; an unknown label keeps
            // the previous DeltaTheta but still writes it.
            set
                {
                precisionString = value;
                switch (precisionString)
                    {
                    case "1 degré":
                        {
                        DeltaTheta = 1.0;
                        break;
                        }
                    case "2 degrés":
                        { 
                        DeltaTheta = 2.0;
                        break;
                        }
                    case "5 degrés":
                        { 
                        DeltaTheta = 5.0;
                        break;
                        }
                    case "10 degrés":
                        { 
                        DeltaTheta = 10;
                        break;
                        }
                    }
                Properties.Settings.Default.DeltaThetaBarriereRotation = DeltaTheta;
                RaisePropertyChanged("PrecisionString");
                }
            }
        public bool CalculEnCours
            {
            get
                {
                return calculEnCours;
                }
            set
                {
                calculEnCours = value;
                RaisePropertyChanged("CalculEnCours");
                }
            }

        public double Angle
            {  
            get
                { 
                return angle;
                }
            // Rotates the Newman projection only when a valid dihedral is chosen and no scan is
            // running; otherwise only the value and the notification change.
            set
                {
                angle = value;
                if (CanDo)
                    {
                    if (!CalculEnCours)
                        {
                        Mol.Geometrie.RotationNewman(angle);
                        updateMol();
                        // When the change did not come from the graph, the hot point follows it
                        // and the graph tool is told to redraw.
                        if (!angleFromGraphe)
                            {
                            GrapheVM.HotPoint(angle);
                            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage { Identifier = GrapheVM.GrapheIdentifier, Cible = EvroZa.GRAPHE_CIBLE.invalidateTool }));
                            }
                        }
                    }
                RaisePropertyChanged("Angle");
                }
            }
        public string MessageBtn
            {
            get
                {
                return messageBtn;
                }
            set
                {
                messageBtn = value;
                RaisePropertyChanged("MessageBtn");
                }
            }
        public bool ProjectionNewman
            {
            get
                {
                return projectionNewman;
                }
            set
                {
                projectionNewman = value;
                if (projectionNewman)
                    {
                    doProjectionNewman();
                    }
                RaisePropertyChanged("ProjectionNewman");
                }
            }
        public bool CanDo
            {
            get
                {
                return canDo;
                }
            set
                {
                canDo = value;                
                RaisePropertyChanged("CanDo");
                }
            }
        public bool NbSelPositif
            {
            get
                {
                return nbSelPositif;
                }
            set
                {
                nbSelPositif = value;
                RaisePropertyChanged("NbSelPositif");
                }
            }

        public StringCollection Barrieres
            {
            get { return barrieres; }
            set { barrieres = value;RaisePropertyChanged("Barrieres");}
            }

        #region Mol

        public Mol Mol
            { 
            get
                { 
                return mol;
                }
            // Stores a copy of the value, or a new molecule named "dlogBarriere" for null. The
            // first assignment also fills _reserve, which tab 0 restores when no snapshot exists.
            set
                { 
                if (value == null)
                    mol = new Mol("dlogBarriere");
                else
                    mol = new Mol(value);
                if (firstAppel)
                    {
                    _reserve = new Mol(mol);
                    firstAppel=false;
                    }

                // updateMol below sets Modif to true again, because its default argument is true.
                Modif = false;

                updateMol();
				if (selectedTab == 0)
					{
					message(liveHelpMessage_0, HelpIdentifier.DlogBarriereMol);
					}
                }
            }
		/// <summary>
		/// Recomputes the selection state on tab 0 only: the help text by count, CanDo only for
		/// four adjacent atoms, and tmpBarriere dropped while fewer than four atoms are selected.
		/// </summary>
		private void StepMessage()
            { 
            if (selectedTab != 0)
                return;
            nbSel = Mol.Geometrie.SelectListe.Count();
            switch (nbSel)
                {
                case 0:
                    {
                    message(liveHelpMessage_0, HelpIdentifier.DlogBarriereMol);
                    tmpBarriere = null;
                    break;
                    }
                case 1:
                    {
                    message(liveHelpMessage_1, HelpIdentifier.DlogBarriereMol, 5);
                    tmpBarriere = null;
                    break;
                    }
                case 2:
                    {
                    message(liveHelpMessage_2, HelpIdentifier.DlogBarriereMol, 5);
                    tmpBarriere = null;
                    break;
                    }
                case 3:
                    {
                    message(liveHelpMessage_3, HelpIdentifier.DlogBarriereMol, 5);
                    tmpBarriere = null;
                    break;
                    }
                case 4:
                    {
                    // Four atoms are usable only if CanDoProjectionNewman accepts them; the help
                    // text tells the user they must be adjacent.
                    if (Mol.Geometrie.CanDoProjectionNewman())
                        {
                        message(liveHelpMessage_4,HelpIdentifier.DlogBarriereMol);
                        CanDo = true;
                        MessageBtn = "Calculer";
                        }
                    else
                        {
                        message("Attention, les 4 atomes sélectionnés ne sont pas adjacents",HelpIdentifier.DlogBarriereMol);
                        CanDo = false;
                        }
                    break;
                    }
                }
            // Any count below four disables the calculation. A count above four matches no case
            // and leaves CanDo and the message unchanged.
            if (nbSel < 4)
                CanDo = false;
            if (nbSel > 0)
                NbSelPositif = true;
            else
                NbSelPositif = false;
            }
        /// <summary>
        /// Puts the molecule in rotation selection mode, renders it into MolVM and sets Modif to
        /// forModif.
        /// </summary>
        private void updateMol(bool forModif=true)
			{
			mol.Mode = MODE_MOL.ROTATION_SELECTION;
			mol.Geometrie.Render(MolVM);
            Modif = forModif;
			}
        #endregion
        #region Process

        /// <summary>
        /// Switches the geometry to its Newman projection, redraws it and broadcasts
        /// "DoProjectionNewman" to other listeners.
        /// </summary>
        void doProjectionNewman()
            {
            Mol.Geometrie.ProjectionNewman();
            updateMol();
            Messenger.Default.Send(new GenericMessage<string>("DoProjectionNewman"));
            }
        /// <summary>
        /// Runs the same scan as worker_DoWork, but on the calling thread. It adds points directly
        /// to pts, with no progress reporting or cancellation, then draws the curve.
        /// </summary>
        void Calculer()
        {
            GrapheVM.Effacer();

            double energie0 = 0d;
            Mol.Geometrie.OptimisationMopac(ref energie0);
            Mol.Geometrie.SaveRotationGroupementIDs();
            Mol.Geometrie.InitProjectionNewman();
            int nb = (int)(360 / DeltaTheta);
            System.IO.StreamWriter writer;
            string path = Global.CheminResultats +"\\barriere.txt";
            Util.PurgeAndCreateDirectory(Global.CheminResultats);
            using(writer = new StreamWriter(path))
            {
                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.NumberDecimalSeparator = ".";
                for (double i = 0; i < 360.5; i += DeltaTheta)
                {
                    // If CalculEnCours is false and CanDo is true, this Angle assignment also
                    // makes the setter rotate the geometry to i.
                    Angle = i;
                    updateMol();
                    TimeSpan dt = new TimeSpan(0, 0, 1);
                    double energie = 0d;
                    writer.Write("Angle : ");
                    writer.Write(i);
                    writer.Write(" ---- ");
                    if (Mol.EnergieMopac(ref energie))
                    {
                        if (i == 0)
                            energie0 = energie;
                        energie = energie - energie0;
                        pts.Add(new Point(i, energie));
                        writer.Write("énergie : ");
                        writer.Write(energie);
                    }
                    writer.WriteLine();
                    Mol.Geometrie.IncrementeNewman(DeltaTheta);
                }
                writer.Close();
            }
            AfficheCourbe();
        }

        /// <summary>
        /// Redraws the graph from pts as a single angle-versus-energy series and enables saving. On
        /// tab 0 it also stores a snapshot, which needs four selected atoms.
        /// </summary>
        void AfficheCourbe()
        {
			GrapheVM.Effacer();
			ADSerie ser = new ADSerie();
            ser.Add(pts);
            ADResultats r = new ADResultats();
            r.Series.Add(ser);
            r.Titre = "Barrière de rotation";
			r.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.ANGLE, "");
			r.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.ENERGIE, "");
            GrapheVM.MiseAJour(r, null, true);
            canSave = true;
            if(selectedTab == 0)
                tmpBarriere = new BarriereRotation() { Mol = new Mol(Mol),Indice0 = Mol.Geometrie.SelectListe[0],Indice1 = Mol.Geometrie.SelectListe[1],Indice2 = Mol.Geometrie.SelectListe[2],Indice3 = Mol.Geometrie.SelectListe[3], Courbe = new PointCollection(pts) };
        }

        #endregion
        #region Fichiers
        /// <summary>
        /// Deserializes a BarriereRotation from XML. I/O errors, format errors (which XmlSerializer
        /// wraps in InvalidOperationException) and null arguments are shown in a message box and
        /// leave the dialog unchanged.
        /// </summary>
        void load(string path)
            {
            BarriereRotation o = null;
            try
                {
                XmlSerializer serializer = new XmlSerializer(typeof(BarriereRotation));
                using (Stream r = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                    o = (BarriereRotation)serializer.Deserialize(r);
                    }
                }
            catch (System.IO.IOException e)
                {
                System.Windows.MessageBox.Show(e.ToString());
                }
            catch (System.InvalidOperationException e)
                {
                System.Windows.MessageBox.Show(e.ToString());
                }
            catch (System.ArgumentNullException e)
                {
                System.Windows.MessageBox.Show(e.ToString());
                }

            if (o != null)
                {
                // Restores the file's molecule, four-atom selection and curve in the same steps as
                // doCharge.
                Mol = o.Mol;
                Mol.Geometrie.SelectAtom(o.Indice0);
                Mol.Geometrie.SelectAtom(o.Indice1);
                Mol.Geometrie.SelectAtom(o.Indice2);
                Mol.Geometrie.SelectAtom(o.Indice3);
                Mol.Geometrie.InitProjectionNewman();

                CanDo = true;
                ProjectionNewman = true;
                doProjectionNewman();
                StepMessage();
                updateMol();
                pts = new PointCollection(o.Courbe);
                AfficheCourbe();
                }
            }

        /// <summary>
        /// The snapshot is built before the try, so an error while reading the selection is not
        /// caught here but in doSave.
        /// </summary>
        void save(string path)
            {
            BarriereRotation barriere = new BarriereRotation 
                { Mol = new Mol(Mol),Indice0 = Mol.Geometrie.SelectListe[0],Indice1 = Mol.Geometrie.SelectListe[1],Indice2 = Mol.Geometrie.SelectListe[2],Indice3 = Mol.Geometrie.SelectListe[3], Courbe = new PointCollection(pts) };
            try 
                {
                XmlSerializer serializer = new XmlSerializer(typeof(BarriereRotation));
                // FileMode.Create overwrites an existing file.
                using (Stream w = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                    serializer.Serialize(w, barriere);
                    }
                }
            catch (System.IO.IOException e)
                {
                System.Windows.MessageBox.Show(e.ToString());
                }
            catch (System.InvalidOperationException e)
                {
                System.Windows.MessageBox.Show(e.ToString());
                }
            }
        #endregion
        /// <summary>
        /// Context menu actions are handled by the graph view model, and its result is returned as
        /// is.
        /// </summary>
        public bool TraiteContextMenu(ContextMenuTag tag)
            {
            return GrapheVM.TraiteContextMenu(tag);
            }
        }
    }
