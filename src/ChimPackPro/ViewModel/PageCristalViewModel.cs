/*
 * Backs a page that shows up to two crystals side by side: the main one is SimulationMol seen as
 * Cristal and drawn into MolVM, the second is Cristal2 drawn into MolVM2. Ribbon messages set
 * cristalEnCours, which decides whether a library pick through SelectedItem rebuilds the first or
 * the second crystal, and which crystal UpdateSimulation copies into the bound properties. Setters
 * for the repeat counts, radius percentage and site flags push their value into the matching
 * crystal and redraw it unless bloc is set. Mouse and help messages from the views, and the
 * right-click menu, are routed by the identifiers "Cristal" and "Cristal_2". One couleurPrecedente
 * value is shared by both crystals' colouring commands.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;
using GalaSoft.MvvmLight.Messaging;
using EvroZa;
using TelbeTra;
using TelbeTra.Cristal;
using Composants;
using ChimPackPro.Ribbon;
using ChimPackPro.DataBase;
using JalteNex;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// ViewModel de la PageCristal
    /// </summary>
    public class PageCristalViewModel : PageMolViewModel
    {
        /// <summary>
        /// Holds whatever the last ColorierAtome, ColorierSelection or ColorierPlan call returned,
        /// for either crystal; while it is Transparent the "Couleur précédente" entries are left
        /// out of the menus.
        /// </summary>
        private Color couleurPrecedente;

        /// <summary>
        /// 1 or 2: the crystal that the next library selection and UpdateSimulation act on; set by
        /// the ribbon messages "Cristal1"/"Cristal2" and forced to 2 by MemeCristal.
        /// </summary>
        private int cristalEnCours;

        /// <summary>
        /// Backing values of XMax, YMax and ZMax; the setters copy them into the main crystal, and
        /// UpdateSimulation reads them back from it.
        /// </summary>
        private int xMax;
        private int yMax;
        private int zMax;

        /// <summary>
        /// Same values for the second crystal, copied into Cristal2 by XMax2, YMax2 and ZMax2;
        /// UpdateSimulation does not read them back.
        /// </summary>
        private int xMax2;
        private int yMax2;
        private int zMax2;

        /// <summary>
        /// One of the labels "Atomique", "Covalent", "Ionique" or "Van der Waals"; the TypeRayon
        /// setter maps any other text to the atomic representation.
        /// </summary>
        private string typeRayon;
        private string typeRayon2;
        /// <summary>
        /// Library name last loaded into the first crystal, replayed into the second by
        /// MemeCristal; while it is still empty that replay loads nothing, because SelectedItem
        /// ignores "".
        /// </summary>
        private String entry1 = "";

        // caractéristiques du système cristalin
        private double a;
        /// <summary>
        /// The cell lengths and angles here are display copies of Cristal.Maille taken by
        /// UpdateSimulation; their setters only raise PropertyChanged and never write back to the
        /// crystal.
        /// </summary>
        private double b;
        private double c;
        private double alpha;
        private double beta;
        private double gamma;
        /// <summary>
        /// MasseVolumique divided by 1000, so a crystal reporting 2165 is shown as 2.165.
        /// </summary>
        private double densite;

        /// <summary>
        /// Set to "?" by UpdateSimulation when the crystal has no value.
        /// </summary>
        private string nomUsuel;
        private string formule;

        /// <summary>
        /// Whether the second crystal's view is shown; it is turned on by a pick for crystal 2 or
        /// by enabling MemeCristal, and nothing here turns it off.
        /// </summary>
        private bool affiche2;
        /// <summary>
        /// When true, each pick for crystal 1 also rebuilds Cristal2 from the same library entry.
        /// </summary>
        private bool memeCristal;
        #region Simulation
        // Mol et Cristal
        private Cristal Cristal { get { return (Cristal)SimulationMol; } }
        /// <summary>
        /// The main crystal is SimulationMol cast to Cristal, so it follows every replacement of
        /// SimulationMol; the second crystal is a separate object held here and replaced only by
        /// SelectedItem.
        /// </summary>
        public Cristal Cristal2 { get; set; }
        #endregion

        #region Creator
        /// <summary>
        /// Builds both view models and both crystals with the identifiers "Cristal" and
        /// "Cristal_2", the strings later matched by onGrapheMessage, PrepareContextMenu and
        /// TraiteContextMenu, so MolIdentifier must be set before they are created.
        /// </summary>
        public PageCristalViewModel() : base("TableCristal")
        {
            // flags
            possedeMol = true;
            possedeGraphe = false;
            // identificateur
            MolIdentifier = "Cristal";
            // ViewModels
            MolVM = new MolViewModel(MolIdentifier);
            // "_2" suffix gives "Cristal_2", the identifier the second view uses in its messages.
            MolVM2 = new MolViewModel(MolIdentifier + "_2");
            // Modèle(s) de simulation
            SimulationMol = new Cristal(MolIdentifier);
            // Created empty; it gets real content only when a library entry is picked for crystal
            // 2 or mirrored from crystal 1.
            Cristal2 = new Cristal(MolIdentifier + "_2");
            // Autres variables
            couleurPrecedente = Colors.Transparent;

            // Written to the fields, not through TypeRayon, whose setter would call ForceRayons
            // and Render on crystals that hold no structure yet.
            typeRayon = "Atomique";
            typeRayon2 = "Atomique";

            // Through the properties so the bound cell fields show 0 before any crystal is loaded.
            A = 0.0;
            B = 0.0;
            C = 0.0;
            Alpha = 0.0;
            Beta = 0.0;
            Gamma = 0.0;

            // Fields are set directly to skip the setters' InitialiseTrace, Render and Reset calls
            // on empty crystals.
            xMax = yMax = zMax = 1;
            xMax2 = yMax2 = zMax2 = 1;

            // The first library pick therefore goes to the main crystal.
            cristalEnCours = 1;

            // The second view stays hidden until crystal 2 is chosen or MemeCristal is enabled;
            // the registration that follows makes parseRibbonMessage receive the ribbon's
            // "Cristal1"/"Cristal2" messages.
            Affiche2 = false;

            // Register
            Messenger.Default.Register<GenericMessage<RibbonMessage>>(this, parseRibbonMessage);
        }

        /// <summary>
        /// Copies every crystal and exercise list from ChimPackDB into ListeHelper so the library
        /// panels can bind to them.
        /// </summary>
        public override void OnLoaded()
        {
            // Seven crystal lists are copied here, but only the five folders added to
            // ListeDossiers below can be refreshed later by UpdateBibliotheque.
            ListeHelper.ListeCristauxReseau = ChimPackDB.ListeCristauxReseaux;
            ListeHelper.ListeCristauxMetallique = ChimPackDB.ListeCristauxMetalliques;
            ListeHelper.ListeCristauxIonique = ChimPackDB.ListeCristauxIoniques;
            ListeHelper.ListeCristauxCovalent = ChimPackDB.ListeCristauxCovalents;
            ListeHelper.ListeCristauxMoleculaire = ChimPackDB.ListeCristauxMoleculaires;
            ListeHelper.ListeCristauxCambridge = ChimPackDB.ListeCristauxCambridge;
            ListeHelper.ListeCristauxDivers = ChimPackDB.ListeCristauxDivers;

            // These names are the exact strings the switch statements of UpdateBibliotheque and
            // UpdateBibliothequeExercice compare against; Add appends, so each call of OnLoaded
            // appends them again.
            ListeDossiers.Add("Réseau");
            ListeDossiers.Add("Métallique");
            ListeDossiers.Add("Ionique");
            ListeDossiers.Add("Covalent");
            ListeDossiers.Add("Moléculaire");

            // Exercise lists include "Collection", which UpdateBibliothequeExercice can refresh
            // but which is not among the folders added above.
            ListeHelper.ListeExerciceCristauxReseau = ChimPackDB.ListeExerciceCristauxReseaux;
            ListeHelper.ListeExerciceCristauxMetallique = ChimPackDB.ListeExerciceCristauxMetalliques;
            ListeHelper.ListeExerciceCristauxIonique = ChimPackDB.ListeExerciceCristauxIoniques;
            ListeHelper.ListeExerciceCristauxCovalent = ChimPackDB.ListeExerciceCristauxCovalents;
            ListeHelper.ListeExerciceCristauxMoleculaire = ChimPackDB.ListeExerciceCristauxMoleculaires;
            ListeHelper.ListeExerciceCristauxCollection = ChimPackDB.ListeExerciceCristauxCollection;
        }

        /// <summary>
        /// Only the two crystal-choice messages change state; any other ribbon message leaves
        /// cristalEnCours as it was.
        /// </summary>
        private void parseRibbonMessage(GenericMessage<RibbonMessage> parametre)
        {
            switch (parametre.Content.Message)
            {
                case "Cristal1":
                    cristalEnCours = 1;
                    break;

                case "Cristal2":
                    cristalEnCours = 2;
                    break;
            }
        }
        #endregion

        #region Commandband
        /// <summary>
        /// Each command handler below only sends a dialog request carrying this view model; the
        /// dialog itself is opened by whichever listener handles that DlogMessage.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurCristal));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterCristalBibliotheque));
        }
        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterCristalFichier));
        }
        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceCristalBibliotheque));
        }
        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceCristalFichier));
        }

        /// <summary>
        /// Re-reads one exercise list from ChimPackDB after an addition so the bound list shows it;
        /// a folder name outside the six cases refreshes nothing.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            switch (dossier)
            {
                case "Réseau":
                    ListeHelper.ListeExerciceCristauxReseau = ChimPackDB.ListeExerciceCristauxReseaux;
                    break;
                case "Métallique":
                    ListeHelper.ListeExerciceCristauxMetallique = ChimPackDB.ListeExerciceCristauxMetalliques;
                    break;
                case "Ionique":
                    ListeHelper.ListeExerciceCristauxIonique = ChimPackDB.ListeExerciceCristauxIoniques;
                    break;
                case "Covalent":
                    ListeHelper.ListeExerciceCristauxCovalent = ChimPackDB.ListeExerciceCristauxCovalents;
                    break;
                case "Moléculaire":
                    ListeHelper.ListeExerciceCristauxMoleculaire = ChimPackDB.ListeExerciceCristauxMoleculaires;
                    break;
                case "Collection":
                    ListeHelper.ListeExerciceCristauxCollection = ChimPackDB.ListeExerciceCristauxCollection;
                    break;
            }
        }

        /// <summary>
        /// Crystal lists are refreshed only if SimulationMol.PrepareToSave() returns true, and
        /// only for the five folders listed.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            // Update de la liste des cristaux
            base.UpdateBibliotheque(dossier, name);
            // The base update runs first whatever PrepareToSave returns; only the refresh of
            // ListeHelper depends on it.
            if (SimulationMol.PrepareToSave())
            {
                switch (dossier)
                {
                    case "Réseau":
                        ListeHelper.ListeCristauxReseau = ChimPackDB.ListeCristauxReseaux;
                        break;
                    case "Métallique":
                        ListeHelper.ListeCristauxMetallique = ChimPackDB.ListeCristauxMetalliques;
                        break;
                    case "Ionique":
                        ListeHelper.ListeCristauxIonique = ChimPackDB.ListeCristauxIoniques;
                        break;
                    case "Covalent":
                        ListeHelper.ListeCristauxCovalent = ChimPackDB.ListeCristauxCovalents;
                        break;
                    case "Moléculaire":
                        ListeHelper.ListeCristauxMoleculaire = ChimPackDB.ListeCristauxMoleculaires;
                        break;
                }
            }
        }
        #endregion

        #region Actions

        public override void Save(String fileName)
        {
        }

        /// <summary>
        /// Sends the open request; the chosen file comes back through Load.
        /// </summary>
        protected override void ExecuteOuvrirFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogOpenCristal));
        }

        /// <summary>
        /// Cristal.Load returns a crystal in Item1; when it is null the current crystal and all
        /// properties stay untouched.
        /// </summary>
        public override void Load(String fileName)
        {
            Tuple<Cristal, string> lo = Cristal.Load(fileName);
            if (lo.Item1 != null)
            {
                // Replacing SimulationMol also replaces what the Cristal property returns, since
                // it is a cast of SimulationMol.
                SimulationMol = lo.Item1;
                // What gets copied depends on cristalEnCours: with 1 the cell, counts, names and
                // density of the loaded crystal are shown; with 2 only TypeRayon2 is refreshed
                // from Cristal2.
                UpdateSimulation();
            }
        }
        #endregion

        #region Handlers

        /// <summary>
        /// The message Identifier picks the crystal ("Cristal" or "Cristal_2"); any other
        /// identifier is ignored, and within a crystal only MOUSEMOVE and HELP do anything.
        /// </summary>
        protected override void onGrapheMessage(GenericMessage<FromGrapheMessage> parametre)
        {
            // les messages graphiques sont traités ici
            // gestion par target
            string info = "";
            switch (parametre.Content.Identifier)
            {
                case "Cristal":
                    switch (parametre.Content.Target)
                    {
                        case GRAPHE_TARGET.MOUSEMOVE:
                            // Redrawn before reading the selection count, then the info line
                            // reflects how many atoms are selected: one gives a formula, two a
                            // distance, three an angle, any other count clears it.
                            Cristal.Render(MolVM);
                            switch (Cristal.NbSelection)
                            {
                                case 1:
                                    info = Cristal.FormuleSelection;
                                    break;
                                case 2:
                                    double d2 = Cristal.DistanceSelection;
                                    // Format "0" rounds to a whole number, so 154.37 is shown as
                                    // "Distance : 154 pm".
                                    info = string.Format("Distance : {0} pm", d2.ToString("0"));
                                    break;
                                case 3:
                                    double v3 = Cristal.AngleSelection;
                                    // Format ".0" keeps one decimal with no leading zero, so
                                    // 109.47 shows as "109.5°" and 0.5 as ".5°".
                                    info = string.Format("Angle : {0}°", v3.ToString(".0"));
                                    break;
                                default:
                                    info = "";
                                    break;
                            }
                            MolVM.Info = info;
                            break;
                        // The message text is forwarded unchanged as a global help request.
                        case GRAPHE_TARGET.HELP:
                            // pour l'aide contextuelle
                            Messenger.Default.Send(new GenericMessage<HelpMessage>(new HelpMessage(parametre.Content.Message, HelpIdentifier.Global)));
                            break;
                        default:
                            break;
                    }
                    break;
                case "Cristal_2":
                    switch (parametre.Content.Target)
                    {
                        case GRAPHE_TARGET.MOUSEMOVE:
                            // Same handling as above, applied to the second crystal and written to
                            // MolVM2.
                            Cristal2.Render(MolVM2);
                            switch (Cristal2.NbSelection)
                            {
                                case 1:
                                    info = Cristal2.FormuleSelection;
                                    break;
                                case 2:
                                    double d2 = Cristal2.DistanceSelection;
                                    info = string.Format("Distance : {0} pm", d2.ToString("0"));
                                    break;
                                case 3:
                                    double v3 = Cristal2.AngleSelection;
                                    info = string.Format("Angle : {0}°", v3.ToString(".0"));
                                    break;
                                default:
                                    info = "";
                                    break;
                            }
                            MolVM2.Info = info;
                            break;
                        case GRAPHE_TARGET.HELP:
                            // pour l'aide contextuelle
                            Messenger.Default.Send(new GenericMessage<HelpMessage>(new HelpMessage(parametre.Content.Message, HelpIdentifier.Global)));
                            break;
                        default:
                            break;
                    }
                    break;
            }


        }
        #endregion

        #region Programme

        protected override void reset()
        {
        }
        #endregion

        #region propriétés

        /// <summary>
        /// The value must be a string, since it is cast with (string); null or "" is stored but
        /// loads nothing. Otherwise the name is looked up with CristalByName and cristalEnCours
        /// decides which crystal is rebuilt.
        /// </summary>
        public object SelectedItem { get => selectedItem; set { selectedItem = value; if ((value != null) && ((string)(SelectedItem) != "")) { String entryDB = (string)(SelectedItem);
                        CristalEntryDB entry = ChimPackDB.CristalByName(entryDB);
                    // For crystal 1 the order is: new Cristal into SimulationMol, Render, Reset,
                    // then UpdateSimulation so the bound properties describe the new crystal.
                    switch (cristalEnCours)
                    {
                        case 1:
                            // cristal 1 est celui selectionné
                            SimulationMol = new Cristal(MolIdentifier, entry);
                            Cristal.Render(MolVM);
                            Cristal.Reset();
                            UpdateSimulation();
                            // Remembered so MemeCristal can load the same entry into the second
                            // view later.
                            entry1 = entryDB;
                            MolVM.Info = "";
                            // Mirroring happens only on picks for crystal 1; a pick made while
                            // cristalEnCours is 2 never touches the first crystal.
                            if (affiche2 && memeCristal)
                            {
                                // juste pour que cela reste les mêmes cristaux
                                Cristal2 = new Cristal(MolIdentifier + "_2", entry);
                                Cristal2.Render(MolVM2);
                                Cristal2.Reset();
                                MolVM2.Info = "";
                            }
                            break;
                        case 2:
                            // cristal 2 est celui selectionné
                            Cristal2 = new Cristal(MolIdentifier + "_2", entry);
                            Cristal2.Render(MolVM2);
                            Cristal2.Reset();
                            MolVM2.Info = "";
                            // A pick for crystal 2 makes its view visible if it was hidden.
                            if (!affiche2)
                            {
                                Affiche2 = true;
                            }
                            break;
                    }
                } } } 

        /// <summary>
        /// Always stores the value and raises PropertyChanged; when a crystal exists the value is
        /// pushed into it, and unless bloc is set the trace is rebuilt, drawn and reset in that
        /// order. UpdateSimulation sets all three counts, so without bloc it redraws three times.
        /// </summary>
        public int XMax
        {
            get { return xMax; }
            set
            {
                {
                    xMax = value;
                    if (Cristal != null) {
                        Cristal.XMax = value;
                        if (!bloc) {
                            Cristal.InitialiseTrace();
                            Cristal.Render(MolVM);
                            Cristal.Reset();
                        }
                    }
                    RaisePropertyChanged("XMax");
                }
            }
        }
        /// <summary>
        /// Same sequence as XMax for the second axis of the main crystal.
        /// </summary>
        public int YMax
        {
            get { return yMax; }
            set 
            {
                {
                    yMax = value;
                    if (Cristal != null) {
                        Cristal.YMax = value;
                        if(!(bloc)) {
                            Cristal.InitialiseTrace();
                            Cristal.Render(MolVM);
                            Cristal.Reset();
                        }
                    }
                    RaisePropertyChanged("YMax");
                }
            }
        }
        /// <summary>
        /// Same sequence as XMax for the third axis of the main crystal.
        /// </summary>
        public int ZMax
        {
            get { return zMax; }
            set 
            {
                {
                    zMax = value;
                    if (Cristal != null) {
                        Cristal.ZMax = value;
                        if (!bloc) {
                            Cristal.InitialiseTrace();
                            Cristal.Render(MolVM);
                            Cristal.Reset();
                        }
                    }
                    RaisePropertyChanged("ZMax");
                }
            }
        }

        /// <summary>
        /// Same sequence as XMax, applied to Cristal2 and drawn into MolVM2.
        /// </summary>
        public int XMax2
        {
            get { return xMax2; }
            set
            {
                {
                    xMax2 = value;
                    if (Cristal2 != null) {
                        Cristal2.XMax = value;
                        if (!bloc) {
                            Cristal2.InitialiseTrace();
                            Cristal2.Render(MolVM2);
                            Cristal2.Reset();
                        }
                    }
                    RaisePropertyChanged("XMax2");
                }
            }
        }
        /// <summary>
        /// Same sequence as XMax2 for the second axis of Cristal2.
        /// </summary>
        public int YMax2
        {
            get { return yMax2; }
            set 
            {
                {
                    yMax2 = value;
                    if (Cristal2 != null) {
                        Cristal2.YMax = value;
                        if(!(bloc)) {
                            Cristal2.InitialiseTrace();
                            Cristal2.Render(MolVM2);
                            Cristal2.Reset();
                        }
                    }
                    RaisePropertyChanged("YMax2");
                }
            }
        }
        /// <summary>
        /// Same sequence as XMax2 for the third axis of Cristal2.
        /// </summary>
        public int ZMax2
        {
            get { return zMax2; }
            set 
            {
                {
                    zMax2 = value;
                    if (Cristal2 != null) {
                        Cristal2.ZMax = value;
                        if (!bloc) {
                            Cristal2.InitialiseTrace();
                            Cristal2.Render(MolVM2);
                            Cristal2.Reset();
                        }
                    }
                    RaisePropertyChanged("ZMax2");
                }
            }
        }

        /// <summary>
        /// No backing field: the value lives in the crystal, and 100 is reported only when there is
        /// no crystal.
        /// </summary>
        public double PourcentageRayon
        {
            get { if (Cristal != null) return Cristal.PourcentageRayon; else return 100d; }
            set
            {
                {
                    if (Cristal != null) {
                        Cristal.PourcentageRayon = value;
                        if (!bloc) {
                            Cristal.InitialiseTrace();
                            Cristal.Render(MolVM);
                            Cristal.Reset();
                        }
                    }
                    RaisePropertyChanged("PourcentageRayon");
                }
            }
        }
        /// <summary>
        /// Same as PourcentageRayon, for Cristal2 and MolVM2.
        /// </summary>
        public double PourcentageRayon2
        {
            get { if (Cristal2 != null) return Cristal2.PourcentageRayon; else return 100d; }
            set
            {
                {
                    if (Cristal2 != null) {
                        Cristal2.PourcentageRayon = value;
                        if (!bloc) {
                            Cristal2.InitialiseTrace();
                            Cristal2.Render(MolVM2);
                            Cristal2.Reset();
                        }
                    }
                    RaisePropertyChanged("PourcentageRayon2");
                }
            }
        }

        /// <summary>
        /// Reads false when there is no crystal; the setter rebuilds and draws the trace unless
        /// bloc is set.
        /// </summary>
        public bool FlagSiteCubique
        {
            get { return Cristal != null && Cristal.FlagSiteCubique; }
            set
            {
                if (Cristal != null)
                {
                    Cristal.FlagSiteCubique = value;
                    if (!bloc)
                    {
                        Cristal.InitialiseTrace();
                        Cristal.Render(MolVM);
                        // Calls this view model's reset() rather than Cristal.Reset() as the count
                        // setters do.
                        reset();
                    }
                }
                RaisePropertyChanged("FlagSiteCubique");
            }
        }

        /// <summary>
        /// Same pattern as FlagSiteCubique for the other site flag.
        /// </summary>
        public bool FlagSiteOcta
        {
            get { return Cristal != null && Cristal.FlagSiteOcta; }
            set
            {
                if (Cristal != null)
                {
                    Cristal.FlagSiteOcta = value;
                    if (!bloc)
                    {
                        Cristal.InitialiseTrace();
                        Cristal.Render(MolVM);
                        reset();
                    }
                }
                RaisePropertyChanged("FlagSiteOcta");
            }
        }

        /// <summary>
        /// Same pattern as FlagSiteCubique for the third site flag.
        /// </summary>
        public bool FlagSiteTetra
        {
            get { return Cristal != null && Cristal.FlagSiteTetra; }
            set
            {
                if (Cristal != null)
                {
                    Cristal.FlagSiteTetra = value;
                    if (!bloc)
                    {
                        Cristal.InitialiseTrace();
                        Cristal.Render(MolVM);
                        reset();
                    }
                }
                RaisePropertyChanged("FlagSiteTetra");
            }
        }

        /// <summary>
        /// Maps the label to a REPRESENTATION_RAYON and applies it at once; unlike the count
        /// setters it redraws whatever bloc is, and calls neither InitialiseTrace nor Reset.
        /// </summary>
        public string TypeRayon { get => typeRayon; set { typeRayon = value;

                // Default used when the label matches none of the four cases, for example
                // "Métallique" gives ATOMIQUE.
                REPRESENTATION_RAYON r = REPRESENTATION_RAYON.ATOMIQUE;
            switch(typeRayon)
                {
                    case "Atomique":
                        r = REPRESENTATION_RAYON.ATOMIQUE;
                        break;

                    case "Covalent":
                        r = REPRESENTATION_RAYON.COVALENT;
                        break;

                    case "Ionique":
                        r = REPRESENTATION_RAYON.IONIQUE;
                        break;

                    case "Van der Waals":
                        r = REPRESENTATION_RAYON.VAN_DER_WAALS;
                        break;
                } 
                // ForceRayons must come before Render so the new radii are drawn.
                Cristal.ForceRayons(r);
                Cristal.Render(MolVM);
                RaisePropertyChanged("TypeRayon");
            } }
        /// <summary>
        /// Same mapping as TypeRayon, applied to Cristal2 and MolVM2.
        /// </summary>
        public string TypeRayon2 { get => typeRayon2; set { typeRayon2 = value;

                REPRESENTATION_RAYON r = REPRESENTATION_RAYON.ATOMIQUE;
                switch (typeRayon2)
                {
                    case "Atomique":
                        r = REPRESENTATION_RAYON.ATOMIQUE;
                        break;

                    case "Covalent":
                        r = REPRESENTATION_RAYON.COVALENT;
                        break;

                    case "Ionique":
                        r = REPRESENTATION_RAYON.IONIQUE;
                        break;

                    case "Van der Waals":
                        r = REPRESENTATION_RAYON.VAN_DER_WAALS;
                        break;
                }
            Cristal2.ForceRayons(r);
                Cristal2.Render(MolVM2);
                RaisePropertyChanged("TypeRayon2");
            } }

        /// <summary>
        /// A, B, C, Alpha, Beta and Gamma only display the cell values set by UpdateSimulation;
        /// editing them does not change the crystal.
        /// </summary>
        public double A
        {
            get { return a; }
            set
            {
                a = value;
                RaisePropertyChanged("A");
            }
        }
        public double B
        {
            get { return b; }
            set
            {
                b = value;
                RaisePropertyChanged("B");
            }
        }
        public double C
        {
            get { return c; }
            set
            {
                c = value;
                RaisePropertyChanged("C");
            }
        }
        public double Alpha
        {
            get { return alpha; }
            set
            {
                alpha = value;
                RaisePropertyChanged("Alpha");
            }
        }
        public double Beta
        {
            get { return beta; }
            set
            {
                beta = value;
                RaisePropertyChanged("Beta");
            }
        }
        public double Gamma
        {
            get { return gamma; }
            set
            {
                gamma = value;
                RaisePropertyChanged("Gamma");
            }
        }
        /// <summary>
        /// Display values filled by UpdateSimulation; their setters do not reach the crystal.
        /// </summary>
        public double Densite { get => densite; set { densite = value; RaisePropertyChanged("Densite"); } }
        public string NomUsuel { get => nomUsuel; set { nomUsuel = value; RaisePropertyChanged("NomUsuel"); } }
        public string Formule { get => formule; set { formule = value; RaisePropertyChanged("Formule"); } }

        /// <summary>
        /// Only the flag and the notification; showing the view creates no crystal.
        /// </summary>
        public bool Affiche2 { get => affiche2; set { affiche2 = value; RaisePropertyChanged("Affiche2"); } }

        /// <summary>
        /// Turning it on while the second view is hidden shows it. Whenever it is set to true,
        /// cristalEnCours becomes 2 and entry1 is replayed through SelectedItem, so Cristal2 is
        /// rebuilt from the first crystal's entry. cristalEnCours stays 2 afterwards, so later
        /// picks go to crystal 2 until the ribbon sends "Cristal1". Setting it to false only clears
        /// the flag.
        /// </summary>
        public bool MemeCristal { get { return memeCristal; }
            set { bool ancien = memeCristal; memeCristal = value;
                if (value && !ancien && !affiche2)
                {
                    Affiche2 = true;
                }
                if (memeCristal)
                {
                    cristalEnCours = 2;
                    SelectedItem = entry1;
                }
                RaisePropertyChanged("MemeCristal") ; } }
        #endregion

        #region Update et Sync

        /// <summary>
        /// Copies the state of the crystal chosen by cristalEnCours into the bound properties; for
        /// crystal 2 only the radius label is refreshed.
        /// </summary>
        public override void UpdateSimulation()
        {
            // il y a changement du modèle de simulation
            switch (cristalEnCours)
            {
                case 1:
                    // Setting TypeRayon here also runs its setter, so ForceRayons reapplies the
                    // representation the crystal already has and the crystal is drawn once more.
                    switch (Cristal.RepresentationRayon)
                    {
                        case REPRESENTATION_RAYON.ATOMIQUE:
                            TypeRayon = "Atomique";
                            break;
                        case REPRESENTATION_RAYON.COVALENT:
                            TypeRayon = "Covalent";
                            break;
                        case REPRESENTATION_RAYON.IONIQUE:
                            TypeRayon = "Ionique";
                            break;
                        case REPRESENTATION_RAYON.VAN_DER_WAALS:
                            TypeRayon = "Van der Waals";
                            break;
                    }
                    A = Cristal.Maille.A;
                    B = Cristal.Maille.B;
                    C = Cristal.Maille.C;
                    Alpha = Cristal.Maille.Alpha;
                    Beta = Cristal.Maille.Beta;
                    Gamma = Cristal.Maille.Gamma;
                    // These go through the count setters, which write the same value back into the
                    // crystal and redraw unless bloc is set.
                    XMax = Cristal.XMax;
                    YMax = Cristal.YMax;
                    ZMax = Cristal.ZMax;
                    // An empty or null name is shown as "?".
                    Nom = string.IsNullOrEmpty(Cristal.Nom) ? "?" : Cristal.Nom;
                    NomUsuel = string.IsNullOrEmpty(Cristal.NomUsuel) ? "?" : Cristal.NomUsuel;
                    Formule = string.IsNullOrEmpty(Cristal.Formule) ? "?" : Cristal.Formule;
                    // Stored divided by 1000, so 7874 becomes 7.874.
                    Densite = (Cristal.MasseVolumique) / 1000d;
                    break;

                case 2:
                    switch (Cristal2.RepresentationRayon)
                    {
                        case REPRESENTATION_RAYON.ATOMIQUE:
                            TypeRayon2 = "Atomique";
                            break;
                        case REPRESENTATION_RAYON.COVALENT:
                            TypeRayon2 = "Covalent";
                            break;
                        case REPRESENTATION_RAYON.IONIQUE:
                            TypeRayon2 = "Ionique";
                            break;
                        case REPRESENTATION_RAYON.VAN_DER_WAALS:
                            TypeRayon2 = "Van der Waals";
                            break;
                    }
                    break;
            }
        }
        #endregion

        #region Menu Contextuel

        /// <summary>
        /// ViewMessage.Identifier says which view was right-clicked. "Cristal" and "Cristal_2"
        /// match MolIdentifier and MolIdentifier + "_2" set in the constructor. Any other
        /// identifier, or none before a view has sent one, adds nothing.
        /// </summary>
        public override void PrepareContextMenu(ref ContextMenu contextMenu)
        {
            if (ViewMessage == null) return;
            switch (ViewMessage.Identifier)
            {
                case "Cristal":
                    prepareContextMenu(ref contextMenu, Cristal, 1);
                    break;
                case "Cristal_2":
                    prepareContextMenu(ref contextMenu, Cristal2, 2);
                    break;
            }
        }

        /// <summary>
        /// Appends to the menu it is given: a separator first when the menu already has items, then
        /// an atom section when an atom is under the mouse or else a selection section, then a
        /// plane section, then the general entries.
        /// </summary>
        private void prepareContextMenu(ref ContextMenu contextMenu, Cristal crist, int iCrist)
        {
            // pour l'instant un separator systematique avant
            if (contextMenu.Items.Count > 0)
                contextMenu.Items.Add(new Separator());

            // des contextes differents : au-dessus d'un atome, d'une liaison, d'une molecule ou on a des sélections
            if(crist.IndiceOver < 0)
            {
                // pas d'atome concerné
                crist.AtomClicked = -1;
            }

            // Au dessus d'un atome
            if (crist.IndiceOver >= 0)
            {
                // =====  atome : debut
                // on continue comme on clique droit sur une molecule
                MenuItem menuColor = new MenuItem() { Header = "Colorier l'atome en : " };
                // Atom branch: IndiceOver is 0 or more, so the colour and erase commands act on
                // the hovered atom.
                menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Rouge", CONTEXT_MENU_COMMAND.colorier_atome_rouge, this, null));
                menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Vert", CONTEXT_MENU_COMMAND.colorier_atome_vert, this, null));
                menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Bleu", CONTEXT_MENU_COMMAND.colorier_atome_bleu, this, null));
                menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Gris", CONTEXT_MENU_COMMAND.colorier_atome_gris, this, null));
                // The repeat entry appears only once some colouring has stored a colour other than
                // Transparent.
                if (couleurPrecedente != Colors.Transparent)
                {
                    menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Couleur précédente", CONTEXT_MENU_COMMAND.colorier_atome_last, this, null));
                }
                // Tag "<crystal>#A" tells cp_SelectedColorChanged which crystal and which target
                // to colour; "1#A" means the hovered atom of the main crystal.
                ColorPicker cp = new ColorPicker() { Tag =  iCrist.ToString() + "#A" };
                cp.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color?>(cp_SelectedColorChanged);
                menuColor.Items.Add(cp);
                contextMenu.Items.Add(menuColor);
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Effacer l'atome", CONTEXT_MENU_COMMAND.effacer_atome, this, null));
                contextMenu.Items.Add(new Separator());
            }
            else
            {
                // Selection branch, reached when no atom is hovered.
                if (crist.NbSelection >= 0)
                {
                    MenuItem menuColor = new MenuItem() { Header = "Colorier les atomes sélectionnés en : " };
                    menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Rouge", CONTEXT_MENU_COMMAND.colorier_selection_rouge, this, null));
                    menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Vert", CONTEXT_MENU_COMMAND.colorier_selection_vert, this, null));
                    menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Bleu", CONTEXT_MENU_COMMAND.colorier_selection_bleu, this, null));
                    menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Gris", CONTEXT_MENU_COMMAND.colorier_selection_gris, this, null));
                    if (couleurPrecedente != Colors.Transparent)
                    {
                        menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Couleur précédente", CONTEXT_MENU_COMMAND.colorier_selection_last, this, null));
                    }
                    // "#S" makes the picker colour the selection.
                    ColorPicker cp = new ColorPicker() { Tag = iCrist.ToString() + "#S" };
                    cp.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color?>(cp_SelectedColorChanged);
                    menuColor.Items.Add(cp);

                    contextMenu.Items.Add(menuColor);
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Effacer les atomes sélectionnés", CONTEXT_MENU_COMMAND.effacer_selection, this, null));
                    contextMenu.Items.Add(new Separator());
                }
            }
            // plan
            if ((crist.NbSelection == 3) && (crist.IndiceOver < 0) || (crist.NbSelection == 2) && (crist.IndiceOver >= 0))
            {
                MenuItem menuColor = new MenuItem() { Header = "Colorier les atomes du plan sélectionné en : " };
                menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Rouge", CONTEXT_MENU_COMMAND.colorier_plan_rouge, this, null));
                menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Vert", CONTEXT_MENU_COMMAND.colorier_plan_vert, this, null));
                menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Bleu", CONTEXT_MENU_COMMAND.colorier_plan_bleu, this, null));
                menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Gris", CONTEXT_MENU_COMMAND.colorier_plan_gris, this, null));
                if (couleurPrecedente != Colors.Transparent)
                {
                    menuColor.Items.Add(ContextMenuHelp.ContextMenuItem("Couleur précédente", CONTEXT_MENU_COMMAND.colorier_plan_last, this, null));
                }
                // "#P" makes the picker colour the plane.
                ColorPicker cp = new ColorPicker() { Tag = iCrist.ToString() + "#P" };
                cp.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color?>(cp_SelectedColorChanged);
                menuColor.Items.Add(cp);

                contextMenu.Items.Add(menuColor);
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Effacer le plan sélectionné", CONTEXT_MENU_COMMAND.effacer_plan, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Isoler le plan sélectionné", CONTEXT_MENU_COMMAND.isoler_plan, this, null));
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Scalper le plan sélectionné", CONTEXT_MENU_COMMAND.scalper_plan, this, null));
                contextMenu.Items.Add(new Separator());
            }
            // juste supprimer
            if (crist.NbSelection > 0 && crist.IndiceOver < 0)
            {
                // Offered only when something is selected and no atom is hovered.
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les sélections des atomes", CONTEXT_MENU_COMMAND.supprimer_selections, this, null));
            }
            // These entries are appended whatever is hovered or selected.
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Affichage initial", CONTEXT_MENU_COMMAND.reset, this, null));
            contextMenu.Items.Add(new Separator());
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Copier le cristal", CONTEXT_MENU_COMMAND.copier_mol, this, null));
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Image du cristal...", CONTEXT_MENU_COMMAND.enregistrer_mol, this, null));
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer le cristal", CONTEXT_MENU_COMMAND.imprimer_mol, this, null));
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Ajouter l'image du cristal au porte documents...", CONTEXT_MENU_COMMAND.ajouterDoc_molecule, this, null));
        }

        /// <summary>
        /// Returns false when the identifier (none yet) or command is not one of this page's, so the caller
        /// can handle the command elsewhere.
        /// </summary>
        public override bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool handled = false;
            if (ViewMessage == null) return handled;
            // Routes by the identifier of the last view message, so the command acts on the
            // crystal whose view sent it.
            switch (ViewMessage.Identifier)
            {
                case "Cristal":
                    handled = traiteContextMenu(tag, Cristal, MolVM);
                    break;
                case "Cristal_2":
                    handled = traiteContextMenu(tag, Cristal2, MolVM2);
                    break;
            }
            return handled;
        }

        /// <summary>
        /// Runs the command on the given crystal and redraws it into the given view model only if
        /// the command was recognised; unknown commands return false without drawing.
        /// </summary>
        private bool traiteContextMenu(ContextMenuTag tag, Cristal crist, MolViewModel mvm)
        {
            bool handled = true;
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.reset:
                    crist.Reset();
                    break;
                case CONTEXT_MENU_COMMAND.colorier_atome_rouge:
                    // Each colouring command stores its return value in the one couleurPrecedente
                    // field, so "Couleur précédente" in either crystal's menu reuses the last
                    // value from any crystal.
                    couleurPrecedente = crist.ColorierAtome(Colors.Red);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_atome_bleu:
                    couleurPrecedente = crist.ColorierAtome(Colors.Blue);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_atome_vert:
                    couleurPrecedente = crist.ColorierAtome(Colors.Green);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_atome_gris:
                    couleurPrecedente = crist.ColorierAtome(Colors.Gray);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_atome_last:
                    // Repeats the stored colour and stores the new return value in its place.
                    couleurPrecedente = crist.ColorierAtome(couleurPrecedente);
                    break;
                case CONTEXT_MENU_COMMAND.effacer_atome:
                    crist.EffacerAtome();
                    break;
                case CONTEXT_MENU_COMMAND.colorier_selection_rouge:
                    couleurPrecedente = crist.ColorierSelection(Colors.Red);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_selection_bleu:
                    couleurPrecedente = crist.ColorierSelection(Colors.Blue);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_selection_vert:
                    couleurPrecedente = crist.ColorierSelection(Colors.Green);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_selection_gris:
                    couleurPrecedente = crist.ColorierSelection(Colors.Gray);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_selection_last:
                    couleurPrecedente = crist.ColorierSelection(couleurPrecedente);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_selection:
                    couleurPrecedente = crist.ColorierSelection(Colors.PaleTurquoise);
                    break;
                case CONTEXT_MENU_COMMAND.effacer_selection:
                    crist.EffacerSelection();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_selections:
                    crist.SupprimerSelection();
                    break;
                case CONTEXT_MENU_COMMAND.colorier_plan_rouge:
                    couleurPrecedente = crist.ColorierPlan(Colors.Red);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_plan_bleu:
                    couleurPrecedente = crist.ColorierPlan(Colors.Blue);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_plan_vert:
                    couleurPrecedente = crist.ColorierPlan(Colors.Green);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_plan_gris:
                    couleurPrecedente = crist.ColorierPlan(Colors.Gray);
                    break;
                case CONTEXT_MENU_COMMAND.colorier_plan_last:
                    couleurPrecedente = crist.ColorierPlan(couleurPrecedente);
                    break;
                case CONTEXT_MENU_COMMAND.effacer_plan:
                    crist.EffacerPlan();
                    break;
                case CONTEXT_MENU_COMMAND.isoler_plan:
                    crist.IsolerPlan();
                    break;
                case CONTEXT_MENU_COMMAND.scalper_plan:
                    crist.ScalperPlan();
                    break;
                case CONTEXT_MENU_COMMAND.materialiser_plan:
                    crist.MaterialiserPlan();
                    break;
                // Unrecognised commands return false so TraiteContextMenu reports them as not
                // handled.
                default:
                    handled = false;
                    break;
            }
            // One Render after any handled command shows the change.
            if (handled)
            {
                crist.Render(mvm);
            }

            return handled;
        }

        /// <summary>
        /// The picker Tag is "&lt;crystal&gt;#&lt;kind&gt;", built in prepareContextMenu: "1#A"
        /// colours the hovered atom of the main crystal, "2#P" colours the plane of Cristal2, "1#S" the
        /// selected atoms of the main crystal. A Tag
        /// without '#' or with a non-numeric first part throws here.
        /// </summary>
        private void cp_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
        {
            // Splitting "2#P" gives "2" and "P": the crystal number and the target.
            string[] tag = ((ColorPicker)sender).Tag.ToString().Split(new char[] { '#' });
            int iCrist = int.Parse(tag[0]);
            // A crystal number other than 1 or 2 colours and draws nothing.
            switch (iCrist)
            {
                case 1:
                    // An unknown target letter colours nothing but the crystal is still redrawn.
                    switch (tag[1])
                    {
                        case "A":
                            // The picked colour is also stored in couleurPrecedente, so it becomes
                            // the "Couleur précédente" offered next time.
                            couleurPrecedente = Cristal.ColorierAtome((Color)(e.NewValue));
                            break;
                        case "P":
                            couleurPrecedente = Cristal.ColorierPlan((Color)(e.NewValue));
                            break;
                        case "S":
                            couleurPrecedente = Cristal.ColorierSelection((Color)(e.NewValue));
                            break;
                    }
                    // Redraw after colouring so the new colour appears.
                    Cristal.Render(MolVM);
                    break;
                case 2:
                    switch (tag[1])
                    {
                        case "A":
                            couleurPrecedente = Cristal2.ColorierAtome((Color)(e.NewValue));
                            break;
                        case "P":
                            couleurPrecedente = Cristal2.ColorierPlan((Color)(e.NewValue));
                            break;
                        case "S":
                            couleurPrecedente = Cristal2.ColorierSelection((Color)(e.NewValue));
                            break;
                    }
                    // Same redraw for the second crystal, into MolVM2.
                    Cristal2.Render(MolVM2);
                    break;
            }


        }
        #endregion
    }
}
