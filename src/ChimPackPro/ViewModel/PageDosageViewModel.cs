/*
 * Drives the titration page: it holds a Dosage simulation, lets the user choose which quantity
 * each vertical axis of the titration graph shows, and turns that choice into a simulation run
 * whose results go to Graphe2DVM. Choosing an item in the Y or YY list sets one ShowPage flag, and
 * that flag's setter stores a numeric ChoixAxe code. updateChoix maps the code to a GRANDEUR and a
 * TRAITEMENT and calls Traitement, which re-runs the simulation for the current axis with the
 * checked species, groups or formula. After a new Dosage is assigned by Initialise, Load or a
 * library pick, UpdateSimulation rebuilds the species, precipitate and group selections and picks
 * the problem's default axis. IsDlogYYOpen decides which axis a change applies to, and the last
 * code used on each axis is kept so it can be restored when that axis's dialog reopens.
 */
using EvroZa;
using JalteNex;
using ChimPackPro.DataBase;
using ChimPackPro.Properties;
using ChimSol;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// The base class is built with the table name "TableDosage". SimulationGraphe is stored as the
    /// base type and is cast to Dosage wherever titration-specific members are needed.
    /// </summary>
    public class PageDosageViewModel : PageBaseGrapheViewModel
    {
        #region Commandes
        /// <summary>
        /// Created in OnLoaded, so BoxClicked returns null until OnLoaded has run.
        /// </summary>
        private RelayCommand boxClickedImpl;
        #endregion

        #region Champs privés
        /// <summary>
        /// Names of the dissolved species from the last successful simulation. UpdateSimulation
        /// then appends the precipitates, so afterwards the list holds dissolved names first and
        /// precipitate names after them.
        /// </summary>
        private StringCollection especesListe;
        /// <summary>
        /// One string per group, each a comma-separated row of integers. UpdateSimulation reads
        /// these rows as a composition matrix to build the grouped labels for the percentage page.
        /// </summary>
        private StringCollection groupeEspecesListe;
        /// <summary>
        /// Names of the precipitated species; a non-empty list sets flagPcpt.
        /// </summary>
        private StringCollection especesPcptListe;
        /// <summary>
        /// One entry per dissolved species, in the same order as especesListe.
        /// </summary>
        private List<DataCheck> selectionEspecesListe;
        /// <summary>
        /// Dissolved species followed by precipitates. Entry i for a dissolved species therefore
        /// matches entry i of selectionEspecesListe, and updateChoix copies checks across by that
        /// shared index.
        /// </summary>
        private List<DataCheck> selectionEspecesPcptListe;
        /// <summary>
        /// One entry per acid indicator name, used by the pH page.
        /// </summary>
        private List<DataCheck> selectionIndicateursListe;
        /// <summary>
        /// A separate set of entries for the same indicator names, used by the colorimetric page,
        /// so checks on one page do not change the other.
        /// </summary>
        private List<DataCheck> selectionIndicateursListeIC;
        /// <summary>
        /// Grouped labels for the percentage page; each entry carries its species indices in Info.
        /// </summary>
        private List<DataCheck> selectionGroupeEspecesListe;
        /// <summary>
        /// True when the last simulation reported precipitates; only then can code 5 use the
        /// precipitate list.
        /// </summary>
        private bool flagPcpt;
        private bool isDlogYOpen = false;
        private bool isDlogYYOpen = false;
        /// <summary>
        /// The last ChoixAxe code that updateChoix recorded for each axis; reopening that axis's
        /// dialog restores it.
        /// </summary>
        int oldChoixY;
        int oldChoixYY;
        /// <summary>
        /// The full list of Y choices. GoodListeChoixY is the copy offered to the view, and
        /// UpdateSimulation may trim that copy.
        /// </summary>
        private StringCollection listeChoixY;
        private StringCollection goodListeChoixY;
        private StringCollection goodListeChoixYY;
        private string selectedItemChoixY;
        private StringCollection listeChoixYY;
        private string selectedItemChoixYY;
        /// <summary>
        /// Kept equal to ChoixAxe == 0 by updateChoix.
        /// </summary>
        private bool isPH;
        private bool showPagePH = false;
        private bool showPageE = false;
        private bool showPageIC = false;
        private bool showPageGamma = false;
        private bool showPageQuantite = false;
        private bool showPagePct = false;
        private bool showPageFonction = false;
        private string aideFonction;
        #endregion

        public StringCollection ListeIndicateursAcide { get; private set; }
        /// <summary>
        /// Starts with an empty Dosage and a graph with volume on X (0 to 10 mL), pH on Y (0 to 14)
        /// and the second axis not drawn. bloc stays true until OnLoaded has filled its lists.
        /// </summary>
        public PageDosageViewModel() : base("TableDosage")
        {
            bloc = true;
            GrapheIdentifier = "DosageGraphe";
            SimulationGraphe = new Dosage();
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Courbe de dosage", "V (mL)", new EchelleParam(0, 10),
                                               "pH", new EchelleParam(0, 14), GRANDEUR_AXE_YY.NONTRACE, "", null);
            flagPcpt = false;
        }

        /// <summary>
        /// Fills the library lists, folder names and indicator choices from ChimPackDB, then sets
        /// up the axis choice lists and the species selections. Axis selection and simulation
        /// updates rely on this having run.
        /// </summary>
        public override void OnLoaded()
        {
            ListeHelper.ListeDosageAcide = ChimPackDB.ListeDosageAcide;
            ListeHelper.ListeDosageCplx = ChimPackDB.ListeDosageCplx;
            ListeHelper.ListeDosageRedox = ChimPackDB.ListeDosageRedox;
            ListeDossiers.Add("Dosage acide/base");
            ListeDossiers.Add("Dosage complexation/précipitation");
            ListeDossiers.Add("Dosage rédox");
            ListeHelper.ListeExerciceDosageAcide = ChimPackDB.ListeExercicesDosageAcide;
            ListeHelper.ListeExerciceDosageCplx = ChimPackDB.ListeExercicesDosageCplx;
            ListeHelper.ListeExerciceDosageRedox = ChimPackDB.ListeExercicesDosageRedox;
            ListeHelper.ListeExerciceCollection = ChimPackDB.ListeExercicesDosageCollection;
            ListeIndicateursAcide = ChimPackDB.ListeIndicateursAcide;
            SelectionIndicateursListe = new List<DataCheck>();
            SelectionIndicateursListeIC = new List<DataCheck>();

            // Each indicator name gets an unchecked entry in both lists, so the pH and
            // colorimetric pages keep independent checks.
            foreach (string item in ListeIndicateursAcide)
            {
                SelectionIndicateursListe.Add(new DataCheck(item, false));
                SelectionIndicateursListeIC.Add(new DataCheck(item, false));
            }
            bloc = false;
            listeChoixY = new StringCollection() { "pH", "Dosage colorimétrique", "E", "Conductivité", "Quantité", "Pourcentage", "Fonction personnelle" };
            listeChoixYY = new StringCollection() { "Axe non tracé", "Echo de l'axe principal", "pH", "Dosage colorimétrique", "E", "Conductivité", "Quantité", "Pourcentage", "Fonction personnelle" };
            GoodListeChoixY = new StringCollection() { "pH", "Dosage colorimétrique", "E", "Conductivité", "Quantité", "Pourcentage", "Fonction personnelle" };
            GoodListeChoixYY = new StringCollection() { "Axe non tracé", "Echo de l'axe principal", "pH", "Dosage colorimétrique", "E", "Conductivité", "Quantité", "Pourcentage", "Fonction personnelle" };
            // These assignments go through the setters. Choosing "pH" sets ShowPagePH, which sets
            // ChoixAxe to 0 and runs ExecuteBoxClicked and then updateChoix, all before the
            // species lists below are created.
            SelectedItemChoixY = listeChoixY[0];
            SelectedItemChoixYY = listeChoixYY[0];
            especesListe = new StringCollection();
            especesPcptListe = new StringCollection();
            groupeEspecesListe = new StringCollection();
            SelectionEspecesListe = new List<DataCheck>();
            SelectionEspecesPcptListe = new List<DataCheck>();
            // Y starts on code 0 (pH) and YY on -1 (nothing plotted), matching the first entry of
            // each list.
            oldChoixY = ChoixAxe = 0;
            oldChoixYY = -1;
            boxClickedImpl = new RelayCommand(ExecuteBoxClicked);
            SelectionGroupeEspecesListe = new List<DataCheck>();
        }

        /// <summary>
        /// Works on a new Dosage built from newDosage, then rebuilds the selections and the default
        /// axis.
        /// </summary>
        public void Initialise(Dosage newDosage)
        {
            SimulationGraphe = new Dosage(newDosage);
            UpdateSimulation();
        }

        #region Méthodes
        public ICommand BoxClicked
        {
            get { return boxClickedImpl; }
        }
        /// <summary>
        /// On the pH page or the colorimetric page, hands the checked indicators to the graph. It
        /// then re-runs the current axis choice with force, so the curves are recomputed even when
        /// the quantity has not changed.
        /// </summary>
        private void ExecuteBoxClicked()
        {
            if (ShowPageIC || IsPH)
            {
                List<ChimSol.Indicateur> indicateurs = null;
                PointCollection normal = null;
                indicateurs = new List<ChimSol.Indicateur>();
                // The colorimetric page reads its own indicator list; otherwise the pH page list
                // is used.
                foreach (var item in ShowPageIC ? SelectionIndicateursListeIC : SelectionIndicateursListe)
                {
                    if (item.IsChecked)
                    {
                        indicateurs.Add(new ChimSol.Indicateur(ChimSol.ChimSolDB.GetIndicateurByName(item.Label)));
                    }
                }
                // The colorimetric view also needs the pH-versus-volume points, taken from the
                // first result series. When there are no series, PHdeV is set to null.
                if (ShowPageIC && SimulationGraphe.Resultats.Series.Count > 0)
                {
                    normal = SimulationGraphe.Resultats.Series[0].Pts;
                }
                Graphe2DVM.Indicateurs = indicateurs;
                Graphe2DVM.PHdeV = normal;
            }
            updateChoix(ChoixAxe, true);
        }

        /// <summary>
        /// Each of these commands only sends a GenericMessage&lt;DlogMessage&gt; through the MVVM
        /// Light messenger; whichever receiver is registered for that message acts on it.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurDosage));
        }
        protected override void ExecuteShowResultats()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogResultatsDosage));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterDosageBibliotheque));
        }

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterDosageFichier));
        }
        protected override void ExecuteAjouterExerciceBibliotheque() { Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceDosageBibliotheque)); }
        protected override void ExecuteAjouterExerciceFichier() { Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceDosageFichier)); }
        /// <summary>
        /// The titration is added to ChimPackDB only when PrepareToSave accepts it. The ListeHelper
        /// list for the named folder is then reassigned from the database so the library shows the
        /// new entry. A folder name outside the three cases still adds the titration but refreshes
        /// no list.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            base.UpdateBibliotheque(dossier, name);
            if (SimulationGraphe.PrepareToSave())
            {
                ChimPackDB.Add((Dosage)SimulationGraphe);
                //Indique à la bibliothèque d'effectuer une mise à jour.
                switch (dossier)
                {
                    case "Dosage acide/base": ListeHelper.ListeDosageAcide = ChimPackDB.ListeDosageAcide; break;
                    case "Dosage complexation/précipitation": ListeHelper.ListeDosageCplx = ChimPackDB.ListeDosageCplx; break;
                    case "Dosage rédox": ListeHelper.ListeDosageRedox = ChimPackDB.ListeDosageRedox; break;
                }
            }
        }
        
        /// <summary>
        /// Reassigns only the exercise list for the given folder; an unknown folder name changes
        /// nothing.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            switch (dossier)
            {
                case "Dosage acide/base": ListeHelper.ListeExerciceDosageAcide = ChimPackDB.ListeExercicesDosageAcide; break;
                case "Dosage complexation/précipitation": ListeHelper.ListeExerciceDosageCplx = ChimPackDB.ListeExercicesDosageCplx; break;
                case "Dosage rédox": ListeHelper.ListeExerciceDosageRedox = ChimPackDB.ListeExercicesDosageRedox; break;
                case "Collection": ListeHelper.ListeExerciceCollection = ChimPackDB.ListeExercicesDosageCollection; break;
            }
        }

        /// <summary>
        /// Nothing is written when PrepareToSave returns false.
        /// </summary>
        public override void Save(string fileName)
        {
            if (SimulationGraphe.PrepareToSave())
            {
                Dosage.Save((Dosage)SimulationGraphe, fileName);
            }
        }
        /// <summary>
        /// The current simulation is kept when Item1 is null. Item2 is not used here.
        /// </summary>
        public override void Load(string fileName)
        {
            Tuple<Dosage, string> result = Dosage.Load(fileName);
            if (result.Item1 != null)
            {
                SimulationGraphe = result.Item1;
                UpdateSimulation();
            }
        }
        /// <summary>
        /// Picking a library title replaces the simulation with the stored titration and re-runs
        /// it. A null value only stores the selection and raises the change.
        /// </summary>
        public object SelectedItem { get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    SimulationGraphe = ChimPackDB.DosageByTitre((string)value);
                    foreach (Selection item in ((Dosage)SimulationGraphe).BecherListe)
                    {
                        // A beaker entry is hidden only when the titration asks to hide
                        // concentrations and the settings mode is PROF; in every other case Cache
                        // is set to false.
                        item.Cache = (((Dosage)SimulationGraphe).CacheConcentration && Settings.Default.Mode == MODE.PROF);
                    }
                    UpdateSimulation();
                }
                RaisePropertyChanged("SelectedItem");
            } }

        /// <summary>
        /// Changing the burette volume re-runs the simulation with false. An unchanged value skips
        /// the run but still raises the change.
        /// </summary>
        public double VBurette
        {
            get { return ((Dosage)SimulationGraphe).VBurette; }
            set
            {
                if (value != ((Dosage)SimulationGraphe).VBurette)
                {
                    ((Dosage)SimulationGraphe).VBurette = value;
                    Simuler(false);
                }
                RaisePropertyChanged("VBurette");
            }
        }
        #endregion
        #region Propriétés
        /// <summary>
        /// Re-runs the simulation and continues only if it succeeds. It then rebuilds every species
        /// selection, the group labels, the help text for custom functions and the offered axis
        /// choices, and finally switches to the problem's default quantity.
        /// </summary>
        public override void UpdateSimulation()
        {
            base.UpdateSimulation();
            flagPcpt = false;
            if (Simuler(true).Item1)
            {
                ((Dosage)SimulationGraphe).GetListes(out especesListe, out groupeEspecesListe, out especesPcptListe);
                flagPcpt = (especesPcptListe.Count > 0);
                if (especesListe != null)
                {
                    SelectionEspecesListe.Clear();
                    SelectionEspecesPcptListe.Clear();
                    foreach (var item in especesListe)
                    {
                        SelectionEspecesListe.Add(new DataCheck(item, false));
                        SelectionEspecesPcptListe.Add(new DataCheck(item, false));
                    }
                    // Precipitates are appended after the dissolved species, both in especesListe
                    // and in the precipitate selection list, so dissolved indices stay the same
                    // across the lists.
                    foreach (var item in especesPcptListe)
                    {
                        especesListe.Add(item);
                        SelectionEspecesPcptListe.Add(new DataCheck(item, false));
                    }
                    SelectionGroupeEspecesListe.Clear();
                    // Group labels are built only when groups exist and the secondary simulation
                    // quantity is not QUANTITE; otherwise the percentage list stays empty.
                    if ((groupeEspecesListe.Count > 0) && (((Dosage)SimulationGraphe).GrandeurSimulation2 != DOSAGE.QUANTITE))
                    {
                        //On retrouve le nom des espèces dans le sens des soustractions.
                        string[] split = groupeEspecesListe[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // The number of entries in the first row sets the column count used for
                        // every row.
                        int nini = split.Count();
                        //On balaye les groupes pour déterminer l'indice des espèces impliquées dans chaque groupe.
                        int[,] composition = new int[groupeEspecesListe.Count, nini];
                        int[] sgn = new int[groupeEspecesListe.Count];
                        for (int j = 0; j < groupeEspecesListe.Count; j++)
                        {
                            split = groupeEspecesListe[j].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < nini; i++)
                            {
                                composition[j, i] = Int32.Parse(split[i]);
                                if (composition[j, i] > 0)
                                {
                                    // sgn[j] ends up as the column of the last positive entry in
                                    // row j. For the row "0,1,2", that is column 2.
                                    sgn[j] = i;
                                }
                            }
                        }
                        //On agrège pour chaque espèce du sens déterminé plus haut, tous les groupes correspondant.
                        for (int i = 0; i < nini; i++)
                        {
                            // For each of the first nini species, the rows from index nini onward
                            // are scanned, with row j standing for species j. A row joins the
                            // label when its entry in column sgn[i] is positive (named as species
                            // j) or -1 (named as H2O).
                            List<int> indices = new List<int> { i };
                            // The "***" marker holds the place of the next separator: it becomes "
                            // / " before each added name and is removed at the end. With species X
                            // and a positive match for species Y, "X***" becomes "X / Y***" and
                            // then "X / Y"; a -1 match gives "X / H2O".
                            string lib = especesListe[i] + "***";

                            for (int j = nini; j < groupeEspecesListe.Count; j++)
                            {
                                if (j < especesListe.Count)
                                {
                                    if ((composition[j, sgn[i]] > 0) || (composition[j, sgn[i]] == -1))
                                    {
                                        lib = lib.Replace("***", " / ");
                                        lib += (composition[j, sgn[i]] > 0) ? especesListe[j] : "H2O";
                                        lib += "***";
                                        indices.Add(j);
                                    }
                                }
                            }
                            lib = lib.Replace("***", "");
                            // Info holds the species indices in the group, starting with i itself.
                            SelectionGroupeEspecesListe.Add(new DataCheck(lib, false) { Info = indices });
                        }
                    }

                    // "&#xa;" is left as written in the string; it is a line break only if the
                    // text is later read as XAML or XML.
                    string msg = "Notez pH le pH, G la conductivité, V0 le volume initial, V le volume ajouté.&#xa;Notez ";
                    // Adds one "Cn la concentration en" clause per species, numbered from 1, using
                    // the same marker trick with ", " between items and "." at the end. With
                    // species A and B, the text ends "Notez C1 la concentration en A, C2 la
                    // concentration en B.". With no species, no marker is replaced and the text
                    // ends with "Notez ".
                    for (int i = 0; i < especesListe.Count; i++)
                    {
                        msg = msg.Replace("***", ", ");
                        int numero = i + 1;
                        msg += "C";
                        msg += numero.ToString();
                        msg += " la concentration en ";
                        msg += especesListe[i];
                        msg += "***";
                    }
                    msg = msg.Replace("***", ".");
                    MessageFonction = msg;
                    // The offered choices start again as full copies, so a trim made for an
                    // earlier default quantity is undone before the switch below.
                    GoodListeChoixY = new StringCollection();
                    GoodListeChoixYY = new StringCollection();
                    foreach (var item in listeChoixY)
                    {
                        GoodListeChoixY.Add(item);
                    }
                    foreach (var item in listeChoixYY)
                    {
                        GoodListeChoixYY.Add(item);
                    }
                    // The problem's default quantity picks the starting page: pH sets code 0 and E
                    // sets code 20.
                    switch (((Dosage)SimulationGraphe).DataPb.GrandeurDefaut)
                    {
                        case GRANDEUR.PH:
                            ShowPagePH = true;
                            ChoixAxe = 0;
                            break;
                        case GRANDEUR.E:
                            ShowPageE = true;
                            ChoixAxe = 20;
                            break;
                        // Any other default checks its species in the dissolved list and starts on
                        // code 7 (pC), replacing the 6 that ShowPageQuantite sets. The pH and
                        // colorimetric choices are then removed from both offered lists.
                        default:
                            SelectionEspecesListe[((Dosage)SimulationGraphe).DataPb.IndiceDefaut].IsChecked = true;
                            ShowPageQuantite = true;
                            ChoixAxe = 7;
                            GoodListeChoixY.Remove("pH");
                            GoodListeChoixY.Remove("Dosage colorimétrique");
                            GoodListeChoixYY.Remove("pH");
                            GoodListeChoixYY.Remove("Dosage colorimétrique");
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Opening the Y dialog re-applies the stored Y item through its setter, which refreshes
        /// the page flags, and restores the last Y code. Closing the dialog only stores the flag.
        /// </summary>
        public bool IsDlogYOpen
        {
            get { return isDlogYOpen; }
            set
            {
                isDlogYOpen = value;
                if (isDlogYOpen)
                {
                    SelectedItemChoixY = selectedItemChoixY;
                    ChoixAxe = oldChoixY;
                }
                RaisePropertyChanged("IsDlogYOpen");
            }
        }

        /// <summary>
        /// Opening the YY dialog re-applies the stored YY item and restores the last YY code, which
        /// is -1 until updateChoix records another.
        /// </summary>
        public bool IsDlogYYOpen
        {
            get { return isDlogYYOpen; }
            set
            {
                isDlogYYOpen = value;
                if (isDlogYYOpen)
                {
                    SelectedItemChoixYY = selectedItemChoixYY;
                    ChoixAxe = oldChoixYY;
                }
                RaisePropertyChanged("IsDlogYYOpen");
            }
        }

        /// <summary>
        /// Decides which axis a change affects: YY whenever its dialog is open, and Y otherwise,
        /// including when neither dialog is open.
        /// </summary>
        private FLAG_AXE Axe
        {
            get
            {
                return IsDlogYYOpen ? FLAG_AXE.YY : FLAG_AXE.Y;
            }
        }

        public StringCollection GoodListeChoixY
        {
            get { return goodListeChoixY; }
            set
            {
                goodListeChoixY = value;
                RaisePropertyChanged("GoodListeChoixY");
            }
        }
        public StringCollection GoodListeChoixYY
        {
            get { return goodListeChoixYY; }
            set
            {
                goodListeChoixYY = value;
                RaisePropertyChanged("GoodListeChoixYY");
            }
        }
        /// <summary>
        /// Null or empty values are ignored apart from the change notification. The flags are
        /// assigned in order, and each setter that receives true sets ChoixAxe. The pH, E and
        /// colorimetric setters also run ExecuteBoxClicked at once, before the flags after them
        /// have been reassigned.
        /// </summary>
        public string SelectedItemChoixY
        {
            get { return selectedItemChoixY; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    selectedItemChoixY = value;
                    ShowPagePH = (selectedItemChoixY == "pH");
                    ShowPageIC = (selectedItemChoixY == "Dosage colorimétrique");
                    ShowPageE = (selectedItemChoixY == "E");
                    ShowPageGamma = (selectedItemChoixY == "Conductivité");
                    ShowPageQuantite = (selectedItemChoixY == "Quantité");
                    ShowPagePct = (selectedItemChoixY == "Pourcentage");
                    ShowPageFonction = (selectedItemChoixY == "Fonction personnelle");
                }
                RaisePropertyChanged("SelectedItemChoixY");
            }
        }
        /// <summary>
        /// The first two entries are matched by position. "Not drawn" and "echo of the main axis"
        /// both set choixAxe to -1, which updateChoix turns into clearing the current axis's
        /// curves. Any other item marks the axis as traced and leaves the page flags below to
        /// choose the code.
        /// </summary>
        public string SelectedItemChoixYY
        {
            get { return selectedItemChoixYY; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    selectedItemChoixYY = value;
                    if (selectedItemChoixYY == listeChoixYY[0])
                    {
                        Graphe2DVM.GrandeurAxeYY = GRANDEUR_AXE_YY.NONTRACE;
                        choixAxe = -1;
                        updateChoix(choixAxe, true);
                    }
                    else if (selectedItemChoixYY == listeChoixYY[1])
                    {
                        Graphe2DVM.GrandeurAxeYY = GRANDEUR_AXE_YY.ECHO;
                        choixAxe = -1;
                        updateChoix(choixAxe, true);
                    }
                    else
                    {
                        Graphe2DVM.GrandeurAxeYY = GRANDEUR_AXE_YY.TRACE;
                    }
                    ShowPagePH = (selectedItemChoixYY == "pH");
                    ShowPageE = (selectedItemChoixYY == "E");
                    ShowPageIC = (selectedItemChoixYY == "Dosage colorimétrique");
                    ShowPageGamma = (selectedItemChoixYY == "Conductivité");
                    ShowPageQuantite = (selectedItemChoixYY == "Quantité");
                    ShowPagePct = (selectedItemChoixYY == "Pourcentage");
                    ShowPageFonction = (selectedItemChoixYY == "Fonction personnelle");
                }
                RaisePropertyChanged("SelectedItemChoixYY");
            }
        }
       
        /// <summary>
        /// ExecuteBoxClicked reads this to decide whether the pH page indicators must be sent to
        /// the graph.
        /// </summary>
        public bool IsPH
        {
            get { return isPH; }
            set
            {
                isPH = value;
                RaisePropertyChanged("IsPH");
            }
        }

        /// <summary>
        /// Setting a page flag to true stores that page's ChoixAxe code; setting it to false only
        /// stores the flag. The pH, E and colorimetric setters also run ExecuteBoxClicked, which
        /// recomputes through updateChoix, while the other setters only change the code.
        /// </summary>
        public bool ShowPagePH
        {
            get { return showPagePH; }
            set
            {
                showPagePH = value;
                if (showPagePH)
                {
                    ChoixAxe = 0;
                    ExecuteBoxClicked();
                }
                RaisePropertyChanged("ShowPagePH");
            }
        }
        public bool ShowPageE
        {
            get { return showPageE; }
            set
            {
                showPageE = value;
                if (showPageE)
                {
                    ChoixAxe = 20;
                    ExecuteBoxClicked();
                }
                RaisePropertyChanged("ShowPageE");
            }
        }
        /// <summary>
        /// The colorimetric page uses code 9 and refreshes the indicators and the pH-of-V curve
        /// straight away.
        /// </summary>
        public bool ShowPageIC
        {
            get { return showPageIC; }
            set
            {
                showPageIC = value;
                if (showPageIC)
                {
                    ChoixAxe = 9;
                    ExecuteBoxClicked();
                }
                RaisePropertyChanged("ShowPageIC");
            }
        }
        /// <summary>
        /// Conductivity starts on code 2, plain G, not on the corrected code 3.
        /// </summary>
        public bool ShowPageGamma
        {
            get { return showPageGamma; }
            set
            {
                showPageGamma = value;
                if (showPageGamma)
                {
                    ChoixAxe = 2;
                }
                RaisePropertyChanged("ShowPageGamma");
            }
        }
        /// <summary>
        /// Code 6 is concentration C; UpdateSimulation may replace it with 7 right after.
        /// </summary>
        public bool ShowPageQuantite
        {
            get { return showPageQuantite; }
            set
            {
                showPageQuantite = value;
                if (showPageQuantite)
                {
                    ChoixAxe = 6;
                }
                RaisePropertyChanged("ShowPageQuantite");
            }
        }
        /// <summary>
        /// Code 4 is the percentage view, which simulates with the grouped labels instead of single
        /// species.
        /// </summary>
        public bool ShowPagePct
        {
            get { return showPagePct; }
            set
            {
                showPagePct = value;
                if (showPagePct)
                {
                    ChoixAxe = 4;
                }
                RaisePropertyChanged("ShowPagePct");
            }
        }
        /// <summary>
        /// Code 10 is the custom function; Traitement then reads the Fonction text.
        /// </summary>
        public bool ShowPageFonction
        {
            get { return showPageFonction; }
            set
            {
                showPageFonction = value;
                if (showPageFonction)
                {
                    ChoixAxe = 10;
                }
                RaisePropertyChanged("ShowPageFonction");
            }
        }
        public string AideFonction
        {
            get { return aideFonction; }
            set
            {
                aideFonction = value;
                RaisePropertyChanged("AideFonction");
            }
        }
        #endregion
        #region Méthodes privées
        /// <summary>
        /// Maps the ChoixAxe code to the plotted quantity and processing: -1 none, 0 pH, 1
        /// derivative, 2 G, 3 R, 4 percentage, 5 to 8 the quantity page (n with the precipitates,
        /// then C, pC and log C of the dissolved species), 9 indicators, 10 custom function, 20 E,
        /// 21 derivative of E.
        /// </summary>
        protected override void updateChoix(int oldChoix, bool force)
        {
            // When no case matches, the quantity stays pH with no processing. Code 1 relies on
            // this to plot the derivative of pH.
            GRANDEUR grandeur = GRANDEUR.PH;
            TRAITEMENT traitement = TRAITEMENT.AUCUN;
            switch (ChoixAxe)
            {
                case -1:
                    grandeur = GRANDEUR.RIEN;
                    break;
                case 0:
                    grandeur = GRANDEUR.PH;
                    break;
                case 1:
                    traitement = TRAITEMENT.DERIVE;
                    break;
                case 2:
                    grandeur = GRANDEUR.CONDUCTIVITE;
                    break;
                case 3:
                    grandeur = GRANDEUR.CONDUCTIVITE_CORRIGEE;
                    break;
                case 4:
                    grandeur = GRANDEUR.PCT;
                    break;
                case 5:
                    grandeur = GRANDEUR.N;
                    // Moving from a dissolved-only view (6 to 8) to the amount view copies each
                    // dissolved species' check into the precipitate list by shared index, so the
                    // choice carries over. Precipitate entries keep their own checks.
                    if ((flagPcpt))
                    {
                        if ((oldChoix == 6) || (oldChoix == 7) || (oldChoix == 8))
                        {
                            for (int i = 0; i < SelectionEspecesListe.Count; i++)
                            {
                                SelectionEspecesPcptListe[i].IsChecked = SelectionEspecesListe[i].IsChecked;
                            }
                        }
                    }
                    break;
                case 6:
                    grandeur = GRANDEUR.C;
                    if ((flagPcpt))
                    {
                        // Coming back from code 5 copies the dissolved species' checks the other
                        // way. This applies only when precipitates exist, since otherwise both
                        // views use the same list.
                        if (oldChoix == 5)
                        {
                            for (int i = 0; i < SelectionEspecesListe.Count; i++)
                            {
                                SelectionEspecesListe[i].IsChecked = SelectionEspecesPcptListe[i].IsChecked;
                            }
                        }
                    }
                    break;
                case 7:
                    grandeur = GRANDEUR.PC;
                    if ((flagPcpt))
                    {
                        if (oldChoix == 5)
                        {
                            for (int i = 0; i < SelectionEspecesListe.Count; i++)
                            {
                                SelectionEspecesListe[i].IsChecked = SelectionEspecesPcptListe[i].IsChecked;
                            }
                        }
                    }
                    break;
                case 8:
                    grandeur = GRANDEUR.LOGC;
                    if ((flagPcpt))
                    {
                        if (oldChoix == 5)
                        {
                            for (int i = 0; i < SelectionEspecesListe.Count; i++)
                            {
                                SelectionEspecesListe[i].IsChecked = SelectionEspecesPcptListe[i].IsChecked;
                            }
                        }
                    }
                    break;
                case 9:
                    grandeur = GRANDEUR.COLORIMETRIE;
                    break;
                case 10:
                    grandeur = GRANDEUR.PERSO;
                    break;
                case 20:
                    grandeur = GRANDEUR.E;
                    break;
                case 21:
                    grandeur = GRANDEUR.E;
                    traitement = TRAITEMENT.DERIVE;
                    break;
            }
            // GoodSelectionEspecesListe depends on ChoixAxe, so the view is told to re-read it
            // along with the code.
            RaisePropertyChanged("GoodSelectionEspecesListe");
            RaisePropertyChanged("ChoixAxe");
            IsPH = (ChoixAxe == 0);
            // Indicators and the pH-of-V curve are removed from the graph unless the pH or
            // colorimetric view is active.
            if (!ShowPageIC && !isPH)
            {
                Graphe2DVM.Indicateurs = null;
                if (!ShowPageIC)
                    Graphe2DVM.PHdeV = null;
            }
            // The code is recorded for the axis being edited, so reopening that axis's dialog
            // restores it.
            if (Axe == FLAG_AXE.YY)
            {
                oldChoixYY = ChoixAxe;
            }
            else
            {
                oldChoixY = ChoixAxe;
            }
            // GRANDEUR.RIEN clears the curves of the current axis instead of running a simulation.
            if (grandeur == GRANDEUR.RIEN)
            {
                SimulationGraphe.Resultats.Effacer(Axe);
                Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, false);
            }
            else
            {
                Traitement(force, grandeur, traitement);
            }
        }
        
        public override void Traitement(bool force, GRANDEUR grandeur, TRAITEMENT traitement, string formuleOrigine = "", string formule = "")
        {
            // Returns at once while the results hold no Y quantity.
            if (SimulationGraphe.Resultats.GrandeurY == null)
                return;
            // In custom-function mode the text must have the form variable=expression. For
            // "y=C1/C2", the expression "C1/C2" is simulated under the name "y", with all species
            // names passed along. Empty text or text without '=' plots nothing, and only the part
            // between the first and second '=' is used as the expression.
            if(ShowPageFonction)
            {
                string formuleMolecule = Fonction;
                string variableSubs = "";
                if (String.IsNullOrEmpty(Fonction))
                    return;
                if (Fonction.Contains("="))
                {
                    string[] split = Fonction.Split(new char[] { '=' });
                    variableSubs = split[0];
                    formuleMolecule = split[1];
                    ((Dosage)SimulationGraphe).Simuler(grandeur, formuleMolecule, variableSubs, especesListe, Axe);
                    Traitement(TRAITEMENT.AUCUN, Axe, "", "", null);
                }
            }
            else if ((((Axe == FLAG_AXE.Y) && ((SimulationGraphe.Resultats.GrandeurY.Item1 != grandeur)
                || (SimulationGraphe.Resultats.TraitementY != traitement))) ||
                ((Axe == FLAG_AXE.YY) && ((SimulationGraphe.Resultats.GrandeurYY.Item1 != grandeur)
                || (SimulationGraphe.Resultats.TraitementYY != traitement)))) || (force && (GoodSelectionEspecesListe != null)))
            {
                ((Dosage)SimulationGraphe).Simuler(grandeur, showPagePct ? SelectionGroupeEspecesListe : GoodSelectionEspecesListe, Axe);
                // The branch ending here re-simulates only when the current axis's stored quantity
                // or processing differs from the request, or when force is set and a species list
                // exists. The percentage page passes the grouped labels instead of species.
                Traitement(traitement, Axe, formuleOrigine, formule, null);
            }
        }

        /// <summary>
        /// Code 5 (amounts including precipitates) uses the longer list when precipitates exist;
        /// every other code uses the dissolved-species list.
        /// </summary>
        public List<DataCheck> GoodSelectionEspecesListe
        {
            get
            {
                if (ChoixAxe == 5 && flagPcpt)
                {
                    return SelectionEspecesPcptListe;
                }
                return SelectionEspecesListe;
            }
        }

        public List<DataCheck> SelectionEspecesListe
        {
            get { return selectionEspecesListe; }
            set
            {
                selectionEspecesListe = value;
                RaisePropertyChanged("SelectionEspecesListe");
            }
        }
        public List<DataCheck> SelectionEspecesPcptListe
        {
            get { return selectionEspecesPcptListe; }
            set
            {
                selectionEspecesPcptListe = value;
                RaisePropertyChanged("SelectionEspecesPcptListe");
            }
        }
        public List<DataCheck> SelectionIndicateursListe
        {
            get { return selectionIndicateursListe; }
            set
            {
                selectionIndicateursListe = value;
                RaisePropertyChanged("SelectionIndicateursListe");
            }
        }
        public List<DataCheck> SelectionIndicateursListeIC
        {
            get { return selectionIndicateursListeIC; }
            set
            {
                selectionIndicateursListeIC = value;
                RaisePropertyChanged("SelectionIndicateursListeIC");
            }
        }
        public List<DataCheck> SelectionGroupeEspecesListe
        {
            get { return selectionGroupeEspecesListe; }
            set
            {
                selectionGroupeEspecesListe = value;
                RaisePropertyChanged("SelectionGroupeEspecesListe");
            }
        }

        /// <summary>
        /// Keeps the accepted formula in formuleOrigine and forces a recomputation of the current
        /// axis.
        /// </summary>
        protected override void ExecuteValiderFonction()
        {
            base.ExecuteValiderFonction();
            formuleOrigine = Fonction;
            updateChoix(ChoixAxe, true);
        }

        #endregion
    }
}
