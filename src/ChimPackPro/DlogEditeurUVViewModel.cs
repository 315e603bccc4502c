/*
 * View model of the UV spectrum editor, which keeps the spectrum as a SpectreUVEntryDB in the base
 * Simulation property, with graph and molecule view models both keyed by "EditeurSpectreUV". The
 * user can import a .jdx file, which replaces the data and redraws the graph, or choose a molecule
 * by name, which loads and renders it. Finalise writes the title, type, molecule name and origin
 * (from the selected tab) into the entry. FlagMol decides whether a molecule name is stored.
 * Adding to the library or to a file only sends a messenger message.
 */
using System.IO;
using System.Windows.Input;


using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using TelbeTra.Geometrie;
using TelbeTra;
using EvroZa;

using Simulation;
using Spectrosopie;
using JalteNex;
using ChimSol;

namespace ChimPackPro
{
    /// <summary>
    /// View model du dialogue de saisie et de visu d'un spectre UV
    /// </summary>
    public class DlogEditeurUVViewModel : DlogEditeurGrapheBaseViewModel
    {
        #region Constructeur
        public ListeHelper ListeHelper { get; set; }
        /// <summary>
        /// The cast runs on every read and throws if Simulation holds another type.
        /// </summary>
        public SpectreUVEntryDB SpectreUV { get {return (SpectreUVEntryDB)Simulation ;}  }
        public DlogEditeurUVViewModel()
            : base()
        {
            this.GrapheIdentifier = "EditeurSpectreUV";
            this.MolIdentifier = "EditeurSpectreUV";

            #region Simulation et graphique
            // Simulation must exist before FlagMol is set below, because the FlagMol setter runs
            // miseAJourMol, which writes into SpectreUV.
            Simulation = new SpectreUVEntryDB();
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier);
            MolVM = new MolViewModel(MolIdentifier);
            #endregion

            ListeHelper = new ListeHelper();
            this.HelpKeyWord = "Dialogue : éditer un spectre UV";

            #region Liste de molécules
            // Each category list comes from the database and reaches the molecule pickers through
            // ListeHelper.
            ListeHelper.ListeAlcane = DataBase.ChimPackDB.ListeMoleculesAlcanes;
            ListeHelper.ListeAlcene = DataBase.ChimPackDB.ListeMoleculesAlcenes;
            ListeHelper.ListeAlcyne = DataBase.ChimPackDB.ListeMoleculesAlcynes;
            ListeHelper.ListeCycle = DataBase.ChimPackDB.ListeMoleculesCycles;
            ListeHelper.ListeAromatique = DataBase.ChimPackDB.ListeMoleculesAromatiques;
            ListeHelper.ListeRX = DataBase.ChimPackDB.ListeMoleculesRX;
            ListeHelper.ListeAlcool = DataBase.ChimPackDB.ListeMoleculesAlcools;
            ListeHelper.ListeAmine = DataBase.ChimPackDB.ListeMoleculesAmines;
            ListeHelper.ListeCarbonyle = DataBase.ChimPackDB.ListeMoleculesCarbonyles;
            ListeHelper.ListeAcide = DataBase.ChimPackDB.ListeMoleculesAcides;
            ListeHelper.ListeBio = DataBase.ChimPackDB.ListeMoleculesBio;
            ListeHelper.ListeMine = DataBase.ChimPackDB.ListeMoleculesMine;
            ListeHelper.ListeComplexes = DataBase.ChimPackDB.ListeMoleculesComplexes;
            ListeHelper.ListeIons = ChimPackPro.DataBase.ChimPackDB.ListeMoleculesIons;
            ListeHelper.ListeDiatomiques = ChimPackPro.DataBase.ChimPackDB.ListeMoleculesDiatomiques;
            ListeHelper.ListeFragments = ChimPackPro.DataBase.ChimPackDB.ListeMoleculesFragments;
            ListeHelper.ListeDivers = DataBase.ChimPackDB.ListeMoleculesDivers;
            ListeHelper.ListePersonnel = DataBase.ChimPackDB.ListeMoleculesPersonnel;
            #endregion
            // MolName is set before FlagMol: with an empty name, the FlagMol setter turns MolName
            // into "Inconnue" and stores an empty name in the spectrum.
            this.MolName = "";
            this.FlagMol = true;

            // A RelayCommand built without a CanExecute delegate is always enabled.
            this.parseFichierSpectreImpl = new RelayCommand(this.ExecuteParseFichierSpectre);
            // Tab 0 is read by Finalise as a simulated origin, and 1 as a file origin.
            this.Tab = 0;

        }

        #endregion
        #region parsing fichier jdx
        private RelayCommand parseFichierSpectreImpl;
        public ICommand ParseFichierSpectre
        {
            get { return this.parseFichierSpectreImpl; }
        }

        private void ExecuteParseFichierSpectre()
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".jdx"; // Default file extension
            dlg.Filter = "Fichier spectre jdx (.jdx)|*.jdx"; // Filter files by extension
            // Show open file dialog box
            bool? result = dlg.ShowDialog();
            // Process open file dialog box results
            if (result == true)
            {
                string filename = dlg.FileName;

                // Any exception from reading, parsing or simulating is swallowed with no message.
                // Fields assigned before the failure keep their new values.
                try
                {
                    string jdx = "";

                    // The whole file is read and closed before parsing. An empty file ends the
                    // import with nothing changed.
                    using (StreamReader file = new StreamReader(filename)) jdx = file.ReadToEnd();
                    if (!string.IsNullOrEmpty(jdx))
                    {
                        var spec = new JDXParser().ParseJDX_UV(jdx);
                        // Item1 is the success flag. Only the first data set in Item2 is used, and
                        // on failure nothing is changed.
                        if (spec.Item1)
                        {

                            SpectreUV.FormatSpectre = FORMAT_SPECTRE.IMPORT_JDX; SpectreUV.OrigineSpectre = ORIGINE_SPECTRE.NUMERISE;
                            SpectreUV.Data = spec.Item2[0];
                            this.SpectreUV.Simuler();
                            Graphe2DVM.MiseAJour(Simulation.Resultats, null, true);
                        }

                    }
                }
                catch { }

            }
        }

        #endregion

 
        #region Ajouter à la bibliothèque 

        protected override void ExecuteAjouterBibliotheque()
        {
            // Nothing is added here: the message carries this view model as sender, and the
            // receiver registered for dlogAjouterUVBibliotheque does the work.
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterUVBibliotheque));

        }
        #endregion

        #region Ajouter à la liste de fichiers

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterUVFichier));
        }
        #endregion



        #region Grandeur présence de molécule
        /// <summary>
        /// true s'il y a une molécule à afficher
        /// </summary>
        private bool flagMol;
        /// <summary>
        /// Every change reruns miseAJourMol, so the entry's molecule name follows the flag at once.
        /// </summary>
        public bool FlagMol { get { return flagMol; } set { flagMol = value; miseAJourMol(); RaisePropertyChanged("FlagMol"); } }
        #endregion

        #region Grandeurs combobox
        private object selectedItem;
        /// <summary>
        /// Item sélectionné dans le listbox des items spectro
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            // A non-null value must be a string, otherwise the cast throws. Null or empty keeps
            // the current molecule. If the name is not found, MolName still changes, but the view
            // does not. The spectrum keeps its folder (Personnel for a new one), which the UV gallery lists.
            set
            {
                selectedItem = value ;
                if (value != null && string.IsNullOrEmpty((string)value) == false) 
                {
                    MolName = (string)this.SelectedItem;

                    // The lookup uses MolIdentifier. A found molecule is switched to molecule
                    // mode, refreshed, centred and rendered into MolVM, in that order.
                    SimulationMol = DataBase.ChimPackDB.MolByName(MolIdentifier, MolName);
                    if (SimulationMol != null)
                    {
                        ((Mol)SimulationMol).Mode = MODE_MOL.Molecule;
                        ((Mol)SimulationMol).MiseAJour();
                        ((Mol)SimulationMol).Geometrie.Center();
                        ((Mol)SimulationMol).Geometrie.Render(MolVM);
                    }
                }
 
                RaisePropertyChanged("SelectedItem");
            }
        }

        string molName;
        public string MolName { get { return molName; } set { molName = value; RaisePropertyChanged("MolName"); } }
        #endregion


        #region Public Accesseurs
        #region preparation connexion

        public void Prepare()
        {
        }
        #endregion

        #region finalisation
        /// <summary>
        /// Runs on every read of the window's SpectreUV. It only overwrites fields, so repeated
        /// calls give the same result. A Tab value other than 0 or 1 leaves OrigineSimulation
        /// unchanged.
        /// </summary>
        public void Finalise()
        {
            SpectreUV.Titre = Titre  ; // mis dans viewmodelbase
            SpectreUV.TypeSpectre = TYPE_SPECTRE.UV;
            miseAJourMol();
            switch (Tab)
            {
                case 0:
                    SpectreUV.OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
                    break;
                case 1:
                    SpectreUV.OrigineSimulation = ORIGINE_SIMULATION.FICHIER;
                    break;

            }
        }

        /// <summary>
        /// "Aucune" and "Inconnue" are display names only, and the spectrum always receives an
        /// empty name for them. For example, FlagMol true with MolName "Aucune" gives MolName
        /// "Inconnue" and an empty SpectreUV.MolName. FlagMol false replaces any chosen name with
        /// "Aucune".
        /// </summary>
        private void miseAJourMol()
        {
            if (FlagMol == false)
            {
                MolName = "Aucune";
                SpectreUV.MolName = "";
            }
            else 
            {
                if (string.IsNullOrEmpty(MolName) || MolName == "Aucune" || MolName == "Inconnue") 
                {
                    MolName = "Inconnue";
                    SpectreUV.MolName  = ""; 
                }
                else 
                    SpectreUV.MolName  = MolName; 
            }
        }

        #endregion
        #endregion
    }
}
