/*
 * Builds the WPF dialog state for creating or editing an NMR spectrum entry, which is the base
 * class's Simulation cast to SpectreRMNEntryDB. The spectrum comes from the active tab: 0
 * simulates it from proton counts, shifts and a symmetric coupling matrix typed into text boxes
 * generated in code, 1 imports a .jdx/.dx file, 2 parses pasted x/y text, and 3 leaves it of
 * unknown origin. The import paths fill the spectrum's data, run Simuler and Traitement, then
 * refresh Graphe2DVM. Finalise copies the metadata onto the spectrum, truncates it when the ppm
 * range was edited, and applies the tab's origin. GridX must be assigned before NbMassif is set,
 * because that setter rebuilds the grid.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using GalaSoft.MvvmLight.Command;

using ChimPackPro.DataBase;

using Microsoft.Win32;

using System.IO;

namespace ChimPackPro
{
    public class DlogEditeurRMNViewModel : DlogEditeurGrapheBaseViewModel
    {
       
        /// <summary>
        /// Command objects are built once in the constructor and exposed through the ICommand
        /// properties below.
        /// </summary>
        private RelayCommand parseFichierSpectreImpl;
        private RelayCommand traiteFichierImpl;
        private RelayCommand ajouterBaseImpl;
       
        private string molName;
        private string cas;
        private string formuleBrute;
        private string promptCAS;
        private string promptFormuleBrute;
        /// <summary>
        /// These hold the ppm window the user can edit. They start at 0 to 14 and are overwritten
        /// by the x limits of an imported file.
        /// </summary>
        private double minDelta;
        private double maxDelta;
        /// <summary>
        /// This is the window as it was last set by the constructor or a file import. Finalise
        /// truncates the spectrum only when MinDelta or MaxDelta differ from these.
        /// </summary>
        private double minDeltaOrigine;
        private double maxDeltaOrigine;
        private bool filtre;
        private bool flagMol;

        private string fichierText;
        private double frequence;
        private string solvant;
        private int columnApercu;
        private int columnSpanApercu;
        private bool showApercu;
        private string moleculeName;
        private string smiles;
        private string dossier;
        private string msg;
        private bool showDeltaPPM;

        /// <summary>
        /// The cast holds because the constructor assigns a SpectreRMNEntryDB to Simulation.
        /// Simulation must be set before this property is read.
        /// </summary>
        public Spectrosopie.SpectreRMNEntryDB SpectreRMN
        {
            get
            {
                return (Spectrosopie.SpectreRMNEntryDB)Simulation;
            }
        }

        public StringCollection ListeDossiers { get; set; }
        public ListeHelper ListeHelper { get; set; }

        public DlogEditeurRMNViewModel()
        {
            GrapheIdentifier = "EditeurSpectreRMN";
            MolIdentifier = "EditeurSpectreRMN";
            // Simulation has to be assigned first, because SpectreRMN on the next line casts it.
            Simulation = new Spectrosopie.SpectreRMNEntryDB();
            // Precision is -1 here and at the start of text processing, 0 once the file dialog is
            // used, and 1 after a spectrum has been processed successfully.
            SpectreRMN.Precision = -1;
            Graphe2DVM = new EvroZa.Graphe2DViewModel(GrapheIdentifier);
            MolVM = new TelbeTra.MolViewModel(MolIdentifier);
            HelpKeyWord = "Dialogue : éditer un spectre RMN";

            ListeHelper = new ListeHelper();
            ListeHelper.ListeMolecules = ChimPackDB.ListeMolecules;
            // "Aucune" at index 0 is the no-molecule choice. Selecting it through MolName clears
            // the molecule fields through FlagMol.
            ListeHelper.ListeMolecules.Insert(0, "Aucune");
            MolName = "Aucune";
            FlagMol = false;

            parseFichierSpectreImpl = new RelayCommand(() => ExecuteParseFichierSpectre());
            traiteFichierImpl = new RelayCommand(() => ExecuteTraiteFichier());
            // CanAjouterBase also acts as the can-execute check. Each evaluation therefore
            // rewrites Message with the first unmet condition.
            ajouterBaseImpl = new RelayCommand(() => ExecuteAjouterBase(), () => CanAjouterBase());
            Tab = 0;

            Filtre = true;
            // The backing field is set directly because GridX is not assigned yet. The NbMassif
            // setter would rebuild GridX.
            nbMassif = 1;
           
            frequence = 200;
            solvant = "inconnue";
            // The defaults keep the origin values equal to the current window, so Finalise does
            // not truncate unless the user edits the range.
            minDelta = minDeltaOrigine = 0;
            maxDelta = maxDeltaOrigine = 14;

            ListeDossiers = ChimPackDB.ListeDossiersMol;
        }

        #region Commandes
        public ICommand ParseFichierSpectre
        {
            get
            {
                return parseFichierSpectreImpl;
            }
        }

        public ICommand TraiteFichier
        {
            get
            {
                return traiteFichierImpl;
            }
        }

        public ICommand AjouterBase
        {
            get { return ajouterBaseImpl; }
        }

        /// <summary>
        /// Reads the whole chosen file and hands it to JDXParser along with the Filtre flag. Item1
        /// signals success, Item2's first string becomes the spectrum data, and Item4 supplies the
        /// header values. Any exception from reading, parsing or processing inside the try block
        /// ends in a single "impossible" message box.
        /// </summary>
        private void ExecuteParseFichierSpectre()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".jdx";
            openFileDialog.Filter = "Fichier spectre jdx (.jdx)|*.jdx| ou dx (.dx)|*.dx";
            
            Nullable<Boolean> result = openFileDialog.ShowDialog();
            // This is set before the result is checked, so cancelling the dialog also leaves
            // Precision at 0.
            SpectreRMN.Precision = 0;

            if (result == true)
            {
                string filename = openFileDialog.FileName;
                try
                {
                    string s_text = "";
                    using (StreamReader sr = new StreamReader(filename))
                    {
                        s_text = sr.ReadToEnd();
                    }
                    if (!String.IsNullOrEmpty(s_text))
                    {
                        var resultat = new JalteNex.JDXParser().ParseJDX_RMN(s_text, Filtre);
                        bool success = resultat.Item1;
                        StringCollection text = resultat.Item2;
                        JalteNex.JdxRec jdxrec = resultat.Item4;
                        if (success)
                        {
                            SpectreRMN.FormatSpectre = Spectrosopie.FORMAT_SPECTRE.IMPORT_JDX;
                            SpectreRMN.OrigineSpectre = Spectrosopie.ORIGINE_SPECTRE.NUMERISE;
                            SpectreRMN.Data = text[0];
                            SpectreRMN.Info = jdxrec.Compile();
                            SpectreRMN.Frequence = jdxrec.frequence;
                            Frequence = jdxrec.frequence;
                            Solvant = jdxrec.solvant;
                            // The D2O coefficient is 1 when the solvent text mentions D2O or
                            // DEUTERIUM, and 0 otherwise.
                            SpectreRMN.CoeffD2O = jdxrec.solvant.Contains("D2O") || jdxrec.solvant.Contains("DEUTERIUM") ? 1 : 0;

                            // Limits are rounded to one decimal and stored as the origin window.
                            // For example, firstx 0.047 and lastx 11.96 give 0.0 and 12.0, and
                            // Finalise will not truncate unless these are then edited.
                            MinDelta = Math.Round(jdxrec.firstx, 1);
                            minDeltaOrigine = MinDelta;
                            MaxDelta = Math.Round(jdxrec.lastx, 1);
                            maxDeltaOrigine = MaxDelta;
                            // Simuler must run before Traitement and MiseAJour, which read the
                            // Resultats it produces.
                            SpectreRMN.Simuler();
                            SpectreRMN.Resultats.Traitement(global::Simulation.TRAITEMENT.RMN, global::Simulation.FLAG_AXE.Y,
                                "", "", null);
                            SpectreRMN.Resultats.Print();
                            Graphe2DVM.MiseAJour(SpectreRMN.Resultats, null, true);
                            SpectreRMN.Precision = 1;
                        }
                        else
                        {
                            MessageBox.Show("Erreur dans l'interprétation du fichier : " + filename + "\n" + text?.ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show("Le fichier : " + filename + " semble vide (ou corrompu) !");
                    }
                }
                catch
                {
                    MessageBox.Show("Lecture du fichier : " + filename + " impossible !");
                }
            }
        }
        /// <summary>
        /// Turns FichierText into the flat "x#y#x#y..." string used by FORMAT_SPECTRE.XY. Lines are
        /// split on CR after CRLF is folded to CR. Runs of spaces or tabs are collapsed, tabs are
        /// tried first with spaces as the fallback, and the last two fields are read as x and y.
        /// Example: "1.5\t200" then "2.0 300" gives "1,5#200#2#300" under a comma-decimal culture.
        /// </summary>
        private void ExecuteTraiteFichier()
        {
            FichierText = (FichierText ?? "").Replace("\r\n", "\r");
            string[] lignes = FichierText.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
            string data = "";
            bool premiereFois = true;
            StringCollection mauvaisesLignes = new StringCollection();
            // Precision stays at -1 unless every line is accepted.
            SpectreRMN.Precision = -1;
            foreach (String ligne in lignes)
            {
                // Dots become commas because Double.TryParse uses the current culture. The default
                // text box values such as "1,0" rely on the same comma-decimal convention.
                string ligneX = ligne.Replace(".", ",");
                while (ligneX.Contains("  "))
                    ligneX = ligneX.Replace("  ", " ");
                while (ligneX.Contains("\t\t"))
                    ligneX = ligneX.Replace("\t\t", "\t");

                string[] elements = ligneX.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                // Only lines with fewer than two fields after both splits count as bad. A line
                // with two or more fields that fail to parse is skipped without being reported.
                if (elements.Count() < 2)
                {
                    elements = ligneX.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                }

                if (elements.Count() >= 2)
                {
                    double x = 0;
                    double y = 0;
                    bool booLX = Double.TryParse(elements[elements.Count() - 2], out x);
                    bool booLY = Double.TryParse(elements[elements.Count() - 1], out y);
                    if (booLX && booLY)
                    {
                        // A separator goes in front of every pair except the first, so the string
                        // neither starts nor ends with '#'.
                        if (premiereFois)
                        {
                            premiereFois = false;
                        }
                        else
                        {
                            data += "#";
                        }
                        data += x.ToString();
                        data = data + "#" + y.ToString();
                    }
                }
                else
                    mauvaisesLignes.Add(ligne);
            }
            // Even one bad line leaves the spectrum untouched and lists the offending lines
            // instead. Empty text yields no bad lines and an empty data string.
            if(mauvaisesLignes.Count == 0)
            {
                SpectreRMN.FormatSpectre = Spectrosopie.FORMAT_SPECTRE.XY;
                SpectreRMN.OrigineSpectre = Spectrosopie.ORIGINE_SPECTRE.NUMERISE;
                SpectreRMN.Data = data;
                SpectreRMN.Simuler();
                SpectreRMN.Resultats.Traitement(global::Simulation.TRAITEMENT.RMN, global::Simulation.FLAG_AXE.Y,
                    "", "", null);
                Graphe2DVM.MiseAJour(SpectreRMN.Resultats, null, true);
                SpectreRMN.Precision = 1;
            }
            else
            {
                string message = "";
                foreach (string bl in mauvaisesLignes)
                    message += bl + "\n";
                MessageBox.Show("Erreur dans l'interprétation du fichier : ligne(s) défectueuse(s) : \n" + message);
            }         
        }

        /// <summary>
        /// Checks the name, its uniqueness against ListeHelper.ListeMolecules, the SMILES string
        /// and then the folder, in that order. On the first failure it leaves that reason in
        /// Message and returns false.
        /// </summary>
        private bool CanAjouterBase()
        {
            if(String.IsNullOrEmpty(MoleculeName))
            {
                Message = "Nom de la molécule à préciser";
                return false;
            }

            if (ListeHelper.ListeMolecules.Contains(MoleculeName))
            {
                Message = "Le nom de la molécule existe déjà";
                return false;
            }
               
            if (String.IsNullOrEmpty(Smiles))
            {
                Message = "La chaîne smiles est vide";
                return false;
            }

            if (String.IsNullOrEmpty(Dossier))
            {
                Message = "Le dossier doit être précisé";
                return false;
            }

            return true;
        }

        private void ExecuteAjouterBase()
        {
            // The conditions are checked again, so a direct call cannot bypass the can-execute
            // rule.
            if (!CanAjouterBase())
            {
                Message = "Données incomplètes pour l'ajout";
                return;
            }
            // When no CAS number was entered, the SMILES string is passed to the database in its
            // place.
            string cas = String.IsNullOrEmpty(CAS) ? Smiles : CAS;
            
            if (!ChimPackDB.createAndSaveMol(Dossier, MoleculeName, Smiles, cas))
            {
                Message = "Ajout impossible à la base de donnée";
                return;
            }
            Message = "Molécule ajoutée à la base de donnée";

            // Reloads the list so that the new name now counts as existing for the uniqueness
            // check.
            ListeHelper.ListeMolecules = ChimPackDB.ListeMolecules;
            // The MolName setter already looks the molecule up and fills CAS and FormuleBrute. The
            // next lines load it again into SimulationMol.
            MolName = MoleculeName;
            SimulationMol = ChimPackDB.MolByName(MolIdentifier, MoleculeName);
            CAS = ((TelbeTra.Mol)SimulationMol).CAS;
            FormuleBrute = ((TelbeTra.Mol)SimulationMol).FormuleBrute;

            // Clearing the name makes CanAjouterBase false again until new input is entered.
            MoleculeName = "";
            Smiles = "";
            Dossier = "";
        }
      

        /// <summary>
        /// Sends a DlogMessage through the default MvvmLight messenger with this view model as
        /// sender. The handling is left to whoever registered for that message type.
        /// </summary>
        protected override void ExecuteAjouterBibliotheque()
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.GenericMessage<JalteNex.DlogMessage>>
               (new GalaSoft.MvvmLight.Messaging.GenericMessage<JalteNex.DlogMessage>(this, JalteNex.DlogMessage.dlogAjouterRMNBibliotheque));
        }
        protected override void ExecuteAjouterFichier()
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.GenericMessage<JalteNex.DlogMessage>>
                (new GalaSoft.MvvmLight.Messaging.GenericMessage<JalteNex.DlogMessage>(this, JalteNex.DlogMessage.dlogAjouterRMNFichier));
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Tabs 1 and 2 show the preview: tab 1 puts it at column 0 spanning two columns, and tab 2
        /// puts it in column 1 alone. Tabs 0 and 3 hide it. Any other tab number leaves these flags
        /// unchanged.
        /// </summary>
        protected override void TabChanged(int oldTab, int newTab)
        {
            base.TabChanged(oldTab, newTab);

            switch(newTab)
            {
                case 0:
                    ShowApercu = false;
                    ShowDeltaPPM = false;
                    break;
                case 1:
                    ShowApercu = true;
                    ShowDeltaPPM = true;
                    ColumnApercu = 0;
                    ColumnSpanApercu = 2;
                    break;
                case 2:
                    ShowApercu = true;
                    ShowDeltaPPM = true;
                    ColumnApercu = 1;
                    ColumnSpanApercu = 1;
                    break;
                case 3:
                    ShowApercu = false;
                    ShowDeltaPPM = false;
                    break;
            }
        }

        public string MolName
        {
            get
            {
                return molName;
            }
            set
            {
                // A null or empty value is ignored, but a change notification is still raised.
                if(!String.IsNullOrEmpty(value))
                {
                    molName = value;
                    // "Aucune" only clears the molecule fields. Any other name loads the molecule
                    // and leaves FlagMol as it is.
                    if(molName == "Aucune")
                        FlagMol = false;
                    else
                    { 
                        SimulationMol = ChimPackDB.MolByName(MolIdentifier, MolName);
                        // This assumes MolByName returns a TelbeTra.Mol. Any other type makes the
                        // cast throw.
                        CAS = ((TelbeTra.Mol)SimulationMol).CAS;
                        FormuleBrute = ((TelbeTra.Mol)SimulationMol).FormuleBrute;
                    }        
                }
                RaisePropertyChanged("MolName");
            }
        }
        public string CAS
        {
            get
            {
                return cas;
            }
            set
            {
                cas = value;
                RaisePropertyChanged("CAS");
            }
        }
        public string FormuleBrute
        {
            get
            {
                return formuleBrute;
            }
            set
            {
                formuleBrute = value;
                RaisePropertyChanged("FormuleBrute");
            }
        }
        public string PromptCAS
        {
            get
            {
                return promptCAS;
            }
            set
            {
                promptCAS = value;
                RaisePropertyChanged("PromptCAS");
            }
        }
        public string PromptFormuleBrute
        {
            get
            {
                return promptFormuleBrute;
            }
            set
            {
                promptFormuleBrute = value;
                RaisePropertyChanged("PromptFormuleBrute");
            }
        }
        public double MinDelta
        {
            get
            {
                return minDelta;
            }
            set
            {
                minDelta = value;
                RaisePropertyChanged("MinDelta");
            }
        }
        public double MaxDelta
        {
            get
            {
                return maxDelta;
            }
            set
            {
                maxDelta = value;
                RaisePropertyChanged("MaxDelta");
            }
        }
        public bool Filtre
        {
            get
            {
                return filtre;
            }
            set
            {
                filtre = value;
                RaisePropertyChanged("Filtre");
            }
        }
        public bool FlagMol
        {
            get
            {
                return flagMol;
            }
            set
            {
                flagMol = value;
                // Turning the flag off blanks CAS and formula and restores the placeholder
                // prompts. Turning it on changes nothing else.
                if(!flagMol)
                {
                    CAS = "";
                    PromptCAS = "??-??-??";
                    FormuleBrute = "";
                    PromptFormuleBrute = "CxHyOzNt";
                }
                RaisePropertyChanged("FlagMol");
            }
        }
        public string FichierText
        {
            get
            {
                return fichierText;
            }
            set
            {
                fichierText = value;
                RaisePropertyChanged("FichierText");
            }
        }
        public double Frequence
        {
            get
            {
                return frequence;
            }
            set
            {
                frequence = value;
                RaisePropertyChanged("Frequence");
            }
        }
        public string Solvant
        {
            get
            {
                return solvant;
            }
            set
            {
                solvant = value;
                // Angle brackets are stripped only when both kinds are present. For example,
                // "<CDCl3>" becomes "CDCl3", while "CDCl3>" is kept as it is.
                if(solvant.Contains("<") && solvant.Contains(">"))
                {
                    solvant = solvant.Replace("<", "");
                    solvant = solvant.Replace(">", "");
                }
                RaisePropertyChanged("Solvant");
            }
        }
        public int ColumnApercu
        {
            get
            {
                return columnApercu;
            }
            set
            {
                columnApercu = value;
                RaisePropertyChanged("ColumnApercu");
            }
        }
        public int ColumnSpanApercu
        {
            get
            {
                return columnSpanApercu;
            }
            set
            {
                columnSpanApercu = value;
                RaisePropertyChanged("ColumnSpanApercu");
            }
        }
        public bool ShowApercu
        {
            get
            {
                return showApercu;
            }
            set
            {
                showApercu = value;
                RaisePropertyChanged("ShowApercu");
            }
        }
        public string MoleculeName
        {
            get
            {
                return moleculeName;
            }
            set
            {
                moleculeName = value;
                RaisePropertyChanged("MoleculeName");
            }
        }
        public string Smiles
        {
            get
            {
                return smiles;
            }
            set
            {
                smiles = value;
                RaisePropertyChanged("Smiles");
            }
        }
        public string Dossier
        {
            get
            {
                return dossier;
            }
            set
            {
                dossier = value;
                RaisePropertyChanged("Dossier");
            }
        }
        public string Message
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
                RaisePropertyChanged("Message");
            }
        }
        public bool ShowDeltaPPM
        {
            get
            {
                return showDeltaPPM;
            }
            set
            {
                showDeltaPPM = value;
                RaisePropertyChanged("ShowDeltaPPM");
            }
        }

        #endregion

        #region Partie d'édition
        public void Prepare()
        {
        }

        /// <summary>
        /// Copies the title, molecule, CAS, frequency and solvent onto the spectrum. The molecule
        /// name is empty unless FlagMol is set. Then it applies the active tab: tab 0 calculates
        /// from the grid, tab 1 keeps the data from the last file import, tab 2 reprocesses
        /// FichierText, and tab 3 marks the origin as unknown.
        /// </summary>
        public void Finalise()
        {
            SpectreRMN.Titre = Titre;
            SpectreRMN.TypeSpectre = Spectrosopie.TYPE_SPECTRE.RMN;
            SpectreRMN.MolName = FlagMol ? MolName : "";
            SpectreRMN.CAS = CAS;           
            SpectreRMN.Frequence = Frequence;
            SpectreRMN.Solvant = Solvant;

            // Truncation and new Min/Max are applied only when the ppm window differs from the one
            // last set by import or construction.
            if(MinDelta != minDeltaOrigine || MaxDelta != maxDeltaOrigine)
            {
                SpectreRMN.Min = MinDelta;
                SpectreRMN.Max = MaxDelta;
                SpectreRMN.Tronque(MinDelta, MaxDelta);
            }

            switch (Tab)
            {
                case 0:
                    {
                        SpectreRMN.OrigineSpectre = Spectrosopie.ORIGINE_SPECTRE.SIMULATION;
                        SpectreRMN.OrigineSimulation = global::Simulation.ORIGINE_SIMULATION.SIMULATION;
                        // If any grid cell fails to parse, the spectrum is not calculated and
                        // Precision stays as it was.
                        if (collect())
                        {
                            SpectreRMN.CalculSpectre(nbMassif, NbH, Delta, Couplage);
                            SpectreRMN.Precision = 1;
                        }
                        break;
                    }
                case 1:
                    {
                        SpectreRMN.OrigineSpectre = Spectrosopie.ORIGINE_SPECTRE.NUMERISE;
                        SpectreRMN.FormatSpectre = Spectrosopie.FORMAT_SPECTRE.IMPORT_JDX;
                        SpectreRMN.OrigineSimulation = global::Simulation.ORIGINE_SIMULATION.SIMULATION;
                        break;
                    }
                case 2:
                    {
                        ExecuteTraiteFichier();
                        SpectreRMN.OrigineSpectre = Spectrosopie.ORIGINE_SPECTRE.NUMERISE;
                        SpectreRMN.FormatSpectre = Spectrosopie.FORMAT_SPECTRE.XY;
                        SpectreRMN.OrigineSimulation = global::Simulation.ORIGINE_SIMULATION.SIMULATION;
                        break;
                    }
                case 3:
                    {
                        SpectreRMN.OrigineSpectre = Spectrosopie.ORIGINE_SPECTRE.INCONNU;
                        SpectreRMN.OrigineSimulation = global::Simulation.ORIGINE_SIMULATION.SIMULATION;
                        break;
                    }
            }
        }

        /// <summary>
        /// When FlagMol is off, the backing field is written directly, so no MolName change
        /// notification is raised. An empty name with the flag on goes through the setter instead,
        /// which also turns FlagMol off.
        /// </summary>
        private void miseAJourMol()
        {
            if (!FlagMol)
            {
                molName = "Aucune";
                SpectreRMN.MolName = "";
                CAS = "";
                PromptCAS = "??-??-??";
                FormuleBrute = "";
                PromptFormuleBrute = "CxHyOzNt";
            }
            else
            {
                if(String.IsNullOrEmpty(MolName))
                {
                    MolName = "Aucune";
                    SpectreRMN.MolName = "";
                }
                else
                    SpectreRMN.MolName = MolName;
            }
        }
        #endregion

        #region Parametre RMN
        public Grid GridX { get; set; }
        /// <summary>
        /// These are filled by collect from the grid and passed to CalculSpectre. They are null
        /// until the first collect.
        /// </summary>
        public int[] NbH { get; private set; } = null;
        public double[] Delta { get; private set; } = null;
        public double [,] Couplage { get; private set; } = null;
        /// <summary>
        /// The setter rebuilds the grid layout first and only then adds fresh text boxes. The
        /// reverse order would lose the boxes, because the layout step clears GridX.Children. Any
        /// values already typed are reset to defaults.
        /// </summary>
        public int NbMassif
        {
            get
            {
                return nbMassif;
            }
            set
            {
                nbMassif = value;              
                miseAJourNbMassif();
                afficheRaz();
                RaisePropertyChanged("NbMassif");
            }

        }

        /// <summary>
        /// Maps a 1-based group index to its display label by shifting it to 0-based before the
        /// switch. For example, 1 gives "A" and 3 gives "C". An index outside 1 to 27 falls through
        /// to "-".
        /// </summary>
        private string numberToLetter(int indice)
        {
            string lettre = "-";

            indice--;
            switch (indice)
            {
                case 0:
                    lettre = "A";
                    break;
                case 1:
                    lettre = "B";
                    break;
                case 2:
                    lettre = "C";
                    break;
                case 3:
                    lettre = "D";
                    break;
                case 4:
                    lettre = "E";
                    break;
                case 5:
                    lettre = "F";
                    break;
                case 6:
                    lettre = "G";
                    break;
                case 7:
                    lettre = "H";
                    break;
                case 8:
                    lettre = "I";
                    break;
                case 9:
                    lettre = "J";
                    break;
                case 10:
                    lettre = "K";
                    break;
                case 11:
                    lettre = "A";
                    break;
                case 12:
                    lettre = "L";
                    break;
                case 13:
                    lettre = "M";
                    break;
                case 14:
                    lettre = "N";
                    break;
                case 15:
                    lettre = "O";
                    break;
                case 16:
                    lettre = "P";
                    break;
                case 17:
                    lettre = "Q";
                    break;
                case 18:
                    lettre = "R";
                    break;
                case 19:
                    lettre = "S";
                    break;
                case 20:
                    lettre = "T";
                    break;
                case 21:
                    lettre = "U";
                    break;
                case 22:
                    lettre = "V";
                    break;
                case 23:
                    lettre = "W";
                    break;
                case 24:
                    lettre = "X";
                    break;
                case 25:
                    lettre = "Y";
                    break;
                case 26:
                    lettre = "Z";
                    break;
            }

            return lettre;
        }

        /// <summary>
        /// Lays out 2+n rows and 3+n columns. Row 0 holds the coupling header over columns 3
        /// onward, row 1 the column titles, and each later row one proton group. Column 0 is the
        /// label, column 1 the H count, column 2 the shift, and columns 3+j the couplings. For
        /// example, n=2 gives 4 rows and 5 columns.
        /// </summary>
        private void miseAJourNbMassif()
        {
            GridX.RowDefinitions.Clear();
            GridX.ColumnDefinitions.Clear();
            GridX.Children.Clear();

            for (int i = 0; i < 2 + nbMassif; i++)
            {
                RowDefinition rd = new RowDefinition();
                rd.Height = GridLength.Auto;
                GridX.RowDefinitions.Add(rd);
            }
            for (int i = 0; i < 3 + nbMassif; i++)
            {
                ColumnDefinition cd = new ColumnDefinition();
                cd.Width = GridLength.Auto;
                GridX.ColumnDefinitions.Add(cd);
            }

            // Borders are added before labels, so the later-added labels draw on top of them in
            // the same cell.
            Border borderC = new Border();
            borderC.BorderBrush = new SolidColorBrush(Colors.DarkOliveGreen);
            borderC.BorderThickness = new Thickness(1);
            Grid.SetColumn(borderC, 3);
            Grid.SetRow(borderC, 0);
            Grid.SetColumnSpan(borderC, nbMassif);
            GridX.Children.Add(borderC);

            // Every cell from row 1 down gets a border across all 3+n columns. Row 0 has only the
            // single spanning header border.
            for (int k = 1; k < nbMassif + 2; k++)
            {
                for (int j = 0; j < nbMassif + 3; j++)
                {
                    Border b = new Border();
                    b.BorderBrush = new SolidColorBrush(Colors.DarkOliveGreen);
                    b.BorderThickness = new Thickness(1);
                    Grid.SetColumn(b, j);
                    Grid.SetRow(b, k);
                    GridX.Children.Add(b);
                }
            }

            Label lC = new Label();
            lC.HorizontalContentAlignment = HorizontalAlignment.Center;
            lC.VerticalContentAlignment = VerticalAlignment.Center;
            lC.Content = "Couplage avec protons de type";
            lC.Margin = new Thickness(1);
            Grid.SetColumn(lC, 3);
            Grid.SetRow(lC, 0);
            Grid.SetColumnSpan(lC, nbMassif);
            GridX.Children.Add(lC);

            Label lL = new Label();
            lL.HorizontalContentAlignment = HorizontalAlignment.Center;
            lL.VerticalContentAlignment = VerticalAlignment.Center;
            lL.Content = "Type de protons";
            lL.Margin = new Thickness(1);
            Grid.SetColumn(lL, 0);
            Grid.SetRow(lL, 1);
            GridX.Children.Add(lL);

            Label lnbH = new Label();
            lnbH.HorizontalContentAlignment = HorizontalAlignment.Center;
            lnbH.VerticalContentAlignment = VerticalAlignment.Center;
            lnbH.Content = "Nb H";
            lnbH.Margin = new Thickness(1);
            Grid.SetColumn(lnbH, 1);
            Grid.SetRow(lnbH, 1);
            GridX.Children.Add(lnbH);

            Label ldelta = new Label();
            ldelta.HorizontalContentAlignment = HorizontalAlignment.Center;
            ldelta.VerticalContentAlignment = VerticalAlignment.Center;
            ldelta.Content = "Delta";
            ldelta.Margin = new Thickness(1);
            Grid.SetColumn(ldelta, 2);
            Grid.SetRow(ldelta, 1);
            GridX.Children.Add(ldelta);

            for (int j = 0; j < nbMassif; j++)
            {
                Label lj = new Label();
                lj.HorizontalContentAlignment = HorizontalAlignment.Center;
                lj.VerticalContentAlignment = VerticalAlignment.Center;
                lj.Content = numberToLetter(j + 1);
                lj.Margin = new Thickness(1);
                Grid.SetColumn(lj, 3 + j);
                Grid.SetRow(lj, 1);
                GridX.Children.Add(lj);
            }

            for (int i = 0; i < nbMassif; i++)
            {
                Label li = new Label();
                li.HorizontalContentAlignment = HorizontalAlignment.Center;
                li.VerticalContentAlignment = VerticalAlignment.Center;
                li.Content = numberToLetter(i + 1);
                li.Margin = new Thickness(1);
                Grid.SetColumn(li, 0);
                Grid.SetRow(li, 2 + i);
                GridX.Children.Add(li);
            }
        }

        /// <summary>
        /// Rebuilds NbH, Delta and Couplage from the text boxes using culture-dependent Parse. Only
        /// the lower triangle (j&lt;i) is read and mirrored, so the matrix is symmetric with a zero
        /// diagonal. For example, "7,0" in box [1,0] sets Couplage[1,0] and Couplage[0,1] to 7. The
        /// arrays are replaced before parsing, so a failure leaves them partly filled.
        /// </summary>
        private bool collect()
        {
            bool success = true;
            NbH = new int[nbMassif];
            Delta = new double[nbMassif];
            Couplage = new double[nbMassif, nbMassif];
            try
            {
                for (int i = 0; i < nbMassif; i++)
                {
                    NbH[i] = int.Parse(textBoxNbH[i].Text);
                    Delta[i] = double.Parse(textBoxDelta[i].Text);
                    Couplage[i, i] = 0;
                    for (int j = 0; j < i; j++)
                    {
                        Couplage[i, j] = double.Parse(textBoxJ[i, j].Text);
                        Couplage[j, i] = Couplage[i, j];
                    }
                }
            }
            catch
            {
                MessageBox.Show("Interprétation des données impossible");
                success = false;
            }
            return success;
        }
       

        /// <summary>
        /// Creates one H-count box and one shift box per group, with defaults "1" and "1,0". It
        /// also creates coupling boxes for every off-diagonal pair, tagged Point(i, j). Only the
        /// lower triangle is editable. With n=3, boxes [1,0], [2,0] and [2,1] are enabled, while
        /// their transposes only display mirrored values.
        /// </summary>
        private void afficheRaz()
        {
            textBoxNbH = new TextBox[nbMassif];
            textBoxDelta = new TextBox[nbMassif];
            textBoxJ = new TextBox[nbMassif, nbMassif];

            for (int i = 0; i < nbMassif; i++)
            {
                textBoxNbH[i] = new TextBox();
                textBoxNbH[i].IsEnabled = true;
                textBoxNbH[i].HorizontalContentAlignment = HorizontalAlignment.Center;
                textBoxNbH[i].VerticalContentAlignment = VerticalAlignment.Center;
                textBoxNbH[i].Text = "1";
                textBoxNbH[i].Margin = new Thickness(1);
                textBoxNbH[i].Tag = i;
                textBoxNbH[i].TextChanged += DlogNbH_TextChanged;
                Grid.SetColumn(textBoxNbH[i], 1);
                Grid.SetRow(textBoxNbH[i], 2 + i);
                GridX.Children.Add(textBoxNbH[i]);

                textBoxDelta[i] = new TextBox();
                textBoxDelta[i].IsEnabled = true;
                textBoxDelta[i].HorizontalContentAlignment = HorizontalAlignment.Center;
                textBoxDelta[i].VerticalContentAlignment = VerticalAlignment.Center;
                textBoxDelta[i].Text = "1,0";
                textBoxDelta[i].Margin = new Thickness(1);
                textBoxDelta[i].Tag = i;
                textBoxDelta[i].TextChanged += DlogDelta_TextChanged;
                Grid.SetColumn(textBoxDelta[i], 2);
                Grid.SetRow(textBoxDelta[i], 2 + i);
                GridX.Children.Add(textBoxDelta[i]);

                for (int j = 0; j < nbMassif; j++)
                {
                    if (i != j)
                    {
                        textBoxJ[i, j] = new TextBox();
                        textBoxJ[i, j].IsEnabled = j < i ? true : false;
                        textBoxJ[i, j].HorizontalContentAlignment = HorizontalAlignment.Center;
                        textBoxJ[i, j].VerticalContentAlignment = VerticalAlignment.Center;
                        // The text is set before the handler is attached. Otherwise the mirror
                        // step could write into a transposed box that does not exist yet.
                        textBoxJ[i, j].Text = "0,0";
                        textBoxJ[i, j].Margin = new Thickness(1);
                        textBoxJ[i, j].Tag = new System.Windows.Point(i, j);
                        textBoxJ[i, j].TextChanged += new TextChangedEventHandler(this.DlogTable_TextChanged);
                        Grid.SetColumn(textBoxJ[i, j], 3 + j);
                        Grid.SetRow(textBoxJ[i, j], 2 + i);
                        GridX.Children.Add(textBoxJ[i, j]);
                    }
                }
            }
        }

        /// <summary>
        /// These are recreated by afficheRaz and indexed by group. textBoxJ[i,j] is the coupling
        /// between groups i and j, and its diagonal stays null.
        /// </summary>
        private TextBox[] textBoxNbH = null;
        private TextBox[] textBoxDelta = null;
        private TextBox[,] textBoxJ = null;
        private int nbMassif;
        /// <summary>
        /// The Tag holds (row i, column j) as X and Y. Writing to textBoxJ[Y,X] copies the edit
        /// into the transposed cell, so both halves of the matrix display the same coupling.
        /// </summary>
        private void DlogTable_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox t = sender as TextBox;
            System.Windows.Point p = (System.Windows.Point)t.Tag;
            textBoxJ[(int)p.Y,(int)p.X].Text = t.Text;
        }

        private void DlogNbH_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void DlogDelta_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
        #endregion
    }
}
