/*
 * Provides a shared base view model for dialog windows, plus a subclass that also holds the
 * molecule lists. The base class has several jobs. It tracks which of five tabs is shown and
 * whether the second step is unlocked. It exposes commands whose actions are virtual hooks for
 * derived dialogs to override. It exports the bound grid to Excel, PDF or CSV, and it keeps two
 * stacks that drive the undo and redo commands. It also sends help and file-loading requests
 * through the MVVM Light default messenger instead of calling views directly. The subclass fills a
 * ListeHelper from the database once at construction and can later reload a single category by
 * folder name.
 */
using System.Collections;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

using JalteNex;
using System.Data;
using ExtendedGrid.ExtendedGridControl;
using ExtendedGrid.Classes;
using Composants;


namespace ChimPackPro
{
  /// <summary>
  /// Derived dialogs override the protected virtual methods. The constructor wires each
  /// RelayCommand to one of those methods.
  /// </summary>
  public class DlogBaseViewModel : ViewModelBase
  { 

    public GenericMessage<DlogMessage> Parametre { get; set; }
    #region Tablab

    /// <summary>
    /// Backing value for Tab. The constructor sets it to 0 directly, so TabChanged is not invoked
    /// while the object is still being built.
    /// </summary>
    int tab;

    public int Tab
    {
      get { return tab; }
      // The setter updates all five visibility flags first, then calls TabChanged with the old and
      // new index, and only then notifies Tab. Overrides of TabChanged therefore already see the
      // new flags. A value outside 0 to 4 sets every flag to false, so no tab is shown.
      set
      {
        int old = tab;
        tab = value;
        this.ShowTab0 = tab==0;
        this.ShowTab1 = tab == 1;
        this.ShowTab2 = tab == 2;
        this.ShowTab3 = tab == 3;
        this.ShowTab4 = tab == 4;
        // For example, moving from tab 0 to tab 2 calls TabChanged(0, 2) with ShowTab2 already
        // true.
        TabChanged(old, this.tab);
        this.RaisePropertyChanged(() => this.Tab);
        // Every tab change resets step to 1, so Step2 reads false until ExecuteValiderEtape1 runs
        // again.
        step = 1;
      }
    }

    /// <summary>
    /// One flag per tab, indexed by tab number. Index 0 starts true so that it matches the initial
    /// tab value of 0.
    /// </summary>
    bool[] showTab = { true, false, false, false, false };
    public bool ShowTab0
    {
      get { return showTab[0]; }
      set
      {
        showTab[0] = value;
        this.RaisePropertyChanged(() => this.ShowTab0);
      }
    }
    public bool ShowTab1
    {
      get { return showTab[1]; }
      set
      {
        showTab[1] = value;
        this.RaisePropertyChanged(() => this.ShowTab1);
      }
    }
    public bool ShowTab2
    {
      get { return showTab[2]; }
      set
      {
        showTab[2] = value;
        this.RaisePropertyChanged(() => this.ShowTab2);
      }
    }
    public bool ShowTab3
    {
      get { return showTab[3]; }
      set
      {
        showTab[3] = value;
        this.RaisePropertyChanged(() => this.ShowTab3);
      }
    }
    public bool ShowTab4
    {
      get { return showTab[4]; }
      set
      {
        showTab[4] = value;
        this.RaisePropertyChanged(() => this.ShowTab4);
      }
    }
    #endregion

    #region Bouton Executer
    RelayCommand doExecuteImpl;
    public ICommand Execute { get { return doExecuteImpl; } }
    #endregion

    #region Bouton Valider étape1
    ///
    /// Activation des boutons étape 1-> étape 2
    /// 
    RelayCommand doExecuteValiderEtape1Impl;
    public ICommand ValiderEtape1 { get { return doExecuteValiderEtape1Impl; } }

    /// <summary>
    /// Starts at 0, becomes 1 on any tab change and 2 when step 1 is validated. Step2 is true only
    /// from 2 upward.
    /// </summary>
    int step;
    public bool Step2
    {
      get { return step >= 2; }
      // The assigned value is ignored: any assignment, true or false, sets step to 2 and raises
      // the notification.
      set
      {
        this.step = 2;
        this.RaisePropertyChanged(() => this.Step2);
      }
    }


    #endregion


    #region Bouton Effacer
    RelayCommand doEffacerSimulationImpl;
    public ICommand EffacerSimulation { get { return doEffacerSimulationImpl; } }

    #endregion

    #region Bouton bibliothèque
    // bouton Ajouter à la bibliothèque
    RelayCommand ajouterBibliothequeImpl;
    public ICommand AjouterBibliotheque { get { return ajouterBibliothequeImpl; } }

    // bouton Ajouter dans un fichier
    RelayCommand ajouterFichierImpl;
    public ICommand AjouterFichier
    {
      get { return ajouterFichierImpl; }
    }

    // bouton ouvrir un fichier
    RelayCommand ouvrirFichierImpl;
    public ICommand OuvrirFichier
    {
      get { return ouvrirFichierImpl; }
    }
    #endregion

    /// <summary>
    /// Action of the Execute command. It is empty here, so the button does nothing unless a derived
    /// dialog overrides it.
    /// </summary>
    protected virtual void DoExecute()
    {
    }

    /// <summary>
    /// Default validation of step 1 only unlocks step 2. Overrides that do their own checks should
    /// still set Step2 to make the step-2 controls available.
    /// </summary>
    protected virtual void ExecuteValiderEtape1()
    {
      Step2 = true;
    }

    protected virtual void ExecuteEffacerSimulation()
    {
    }

    protected virtual void ExecuteAjouterBibliotheque()
    {
    }

    protected virtual void ExecuteAjouterFichier()
    {
    }

    /// <summary>
    /// Broadcasts a ChargerFichier request with this view model as sender. Any recipient registered
    /// for GenericMessage&lt;DlogMessage&gt; receives it, and this method does not wait for a
    /// result.
    /// </summary>
    protected virtual void ExecuteOuvrirFichier()
    {
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.ChargerFichier));
    }


    #region Outil ADGrid
    public DataTable SourceTable
    {
      get { return sourceTable; }
      set
      {
        sourceTable = value;
        this.RaisePropertyChanged(() => this.SourceTable);
      }
    }

    /// <summary>
    /// Grid used as the source for every export. It must be assigned before an export command runs,
    /// because the export methods call it without checking.
    /// </summary>
    public ExtendedDataGrid Table { get; set; }

    #region Exporter fichiers
    RelayCommand executeEnregistrerXLSImpl;
    public ICommand EnregistrerXLS { get { return executeEnregistrerXLSImpl; } }

    RelayCommand executeEnregistrerPDFImpl;
    public ICommand EnregistrerPDF { get { return executeEnregistrerPDFImpl; } }

    RelayCommand executeEnregistrerCSVImpl;
    public ICommand EnregistrerCSV { get { return executeEnregistrerCSVImpl; } }

    RelayCommand executeCopierXLSImpl;
    public ICommand CopierXLS { get { return executeCopierXLSImpl; } }

    /// <summary>
    /// The dialog result is not checked. A cancelled dialog leaves FileName empty, and the
    /// emptiness test then skips the export. Any exception from the export, including one from an
    /// unset Table, is caught and discarded, so a failed save is silent.
    /// </summary>
    protected virtual void ExecuteEnregistrerXLS()
    {
      Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
      saveFileDialog.Filter = "Excel documents (*.xls, *.xlsx)|*.xls;*.xlsx";
      saveFileDialog.ShowDialog();
      try
      {
        if (!string.IsNullOrEmpty(saveFileDialog.FileName))
        {
          // The grid is written under the name "Simulation" with no table style. The trailing true
          // is passed through to ExportToExcel unchanged.
          this.Table.ExportToExcel("Simulation", saveFileDialog.FileName, ExcelTableStyle.None, true);
        }
      }
      catch
      {

      }
    }
    /// <summary>
    /// Follows the same pattern as the Excel export: an empty file name means cancel, and export
    /// errors are swallowed.
    /// </summary>
    protected virtual void ExecuteEnregistrerPDF()
    {
      Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
      saveFileDialog.Filter = "Pdf documents (*.pdf)|*.pdf";
      saveFileDialog.ShowDialog();
      try
      {
        if (!string.IsNullOrEmpty(saveFileDialog.FileName))
        {
          this.Table.ExportToPdf("Simulation", saveFileDialog.FileName, ExcelTableStyle.None, true);
        }
      }
      catch
      {

      }

    }
    /// <summary>
    /// Follows the same pattern for CSV. No table style is passed for this format.
    /// </summary>
    protected virtual void ExecuteEnregistrerCSV()
    {
      Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
      saveFileDialog.Filter = "CSv documents (*.csv)|*.csv";
      saveFileDialog.ShowDialog();
      try
      {
        if (!string.IsNullOrEmpty(saveFileDialog.FileName))
        {
          this.Table.ExportToCsv("Simulation", saveFileDialog.FileName, true);
        }
      }
      catch
      {

      }

    }
    /// <summary>
    /// Action of CopierXLS. It is empty in the base class, so copying does nothing unless a derived
    /// class overrides it.
    /// </summary>
    protected virtual void ExecuteCopierXLS()
    {
    }

    #endregion
    #endregion

    #region Messages pour HelpUC

    /// <summary>
    /// Sends the text, target help area and duration to HelpUC through the default messenger
    /// without a sender. Seconds defaults to 0, and how 0 is treated is up to the receiver.
    /// </summary>
    public void message(string msg, HelpIdentifier helpCible, int seconds = 0)
    {
      Messenger.Default.Send(new GenericMessage<HelpMessage>(new HelpMessage(msg, helpCible, seconds)));
    }

    #endregion
  
    #region REVENIR

    /// <summary>
    /// Runs restaure. The setter is private, so only the constructor assigns it.
    /// </summary>
    public RelayCommand Revenir
    {
      get;
      private set;
    }

    #endregion


    #region HELP

    public RelayCommand Help { get; private set; }
    /// <summary>
    /// Keyword looked up in the help file's index. Derived dialogs set it so that Help opens on
    /// their own topic.
    /// </summary>
    protected string HelpKeyWord { get; set; }
    /// <summary>
    /// Builds the help file path from Global.CheminHelp and opens the keyword index at HelpKeyWord.
    /// A null parent control is passed, so the help window is not tied to this dialog.
    /// </summary>
    protected virtual void help()
    {
      var s = System.IO.Path.Combine(Global.CheminHelp, "HelpChimPackTS.chm");
      var nav = System.Windows.Forms.HelpNavigator.KeywordIndex;
      System.Windows.Forms.Help.ShowHelp(null, s, nav, HelpKeyWord);
    }

    #endregion


    #region Bouton OK/Fermer
    public string BtnName
    {
      get { return btnName; }
      set
      {
        btnName = value;
        this.RaisePropertyChanged(() => this.BtnName);
      }
    }
    public string TooltipBtnOK
    {
      get { return tooltipBtnOK; }
      set
      {
        tooltipBtnOK = value;
        this.RaisePropertyChanged(() => this.TooltipBtnOK);
      }
    }

    string btnName, tooltipBtnOK;

    BTNMODE btnMode;
    /// <summary>
    /// Each known mode sets both the caption and the tooltip of the OK button, and each of those
    /// raises its own change notification. The default branch leaves the previous caption and
    /// tooltip unchanged. The constructor sets Fermer so that both start filled in.
    /// </summary>
    public BTNMODE BtnMode { get { return btnMode; }
      set
      {
        btnMode = value;
        switch (btnMode)
        {
          case BTNMODE.Fermer:
            BtnName = "Fermer";
            TooltipBtnOK = "Fermer la boite de dialogue";
            break;
          case BTNMODE.Valider:
            BtnName = "Valider";
            TooltipBtnOK = "Valider les modifications et fermer la boite de dialogue";
            break;
          case BTNMODE.MofifierBibliotheque:
            TooltipBtnOK = "Enregistrer la modification des données dans la bibliothèque ";
            BtnName = "Modifier";
            break;
          case BTNMODE.AjouterBibliotheque:
            TooltipBtnOK = "Ajouter les données dans la bibliothèque";
            BtnName = "Ajouter";
            break;
          case BTNMODE.EnregistrerFichier:
            TooltipBtnOK = "Enregistrer les données dans un fichier";
            BtnName = "Enregistrer";
            break;
          case BTNMODE.Supprimer:
            TooltipBtnOK = "Supprimer les données de la bibliothèque";
            BtnName = "Supprimer";
            break;
          default:
            break;
        }
      }

    }

    /// <summary>
    /// Fixed tooltip texts for binding. They have no setters and raise no notifications.
    /// </summary>
    public string TooltipEnregistrer
    {
      get { return "Enregistrer l'exercice dans la bibliothèque (case cochée) ou dans un fichier (case non cochée)."; }
    }

    public string TooltipNomFichier
    {
      get { return "Nom du fichier (unique) tel qu'il apparaîtra dans les listes de choix. Si le nom existe, les données seront modifiées ; sinon elles seront ajoutées à la bibliothèque."; }
    }

    public string TooltipAnnulerCreationExercice
    {
      get { return "Annuler la créaction d'un exercice"; }
    }

    #endregion

    #region Undo-redo

    RelayCommand doUndoImpl;
    RelayCommand doRedoImpl;
    RelayCommand doInitialiseImpl;

    public ICommand Undo { get { return doUndoImpl; } }

    public ICommand Redo { get { return doRedoImpl; } }

    public ICommand Initialise { get { return doInitialiseImpl; } }

    #endregion

    #region Fonctions Undo-Redo

    /// <summary>
    /// Undo history. Undo can run only while this stack is non-empty.
    /// </summary>
    protected Stack cm;
    /// <summary>
    /// Redo history. Redo can run only while this stack is non-empty.
    /// </summary>
    protected Stack cn;

    /// <summary>
    /// Undo and redo are empty hooks in the base class. Overrides are expected to move entries
    /// between cm and cn, since the commands' availability depends only on those two counts.
    /// </summary>
    protected virtual void doUndo()
    {

    }

    protected virtual void doRedo()
    {

    }

    /// <summary>
    /// Clears both undo and redo history. The commands' CanExecute turns false when the command
    /// manager re-queries it.
    /// </summary>
    protected virtual void doInitialise()
    {
      // Clears both undo and redo history; the commands' CanExecute turns false when the command
      // manager re-queries it.
      cm.Clear();
      cn.Clear();
    }

    #endregion

    /// <summary>
    /// Starts true, because the constructor sets ModeExpert before any view binds to it.
    /// </summary>
    protected bool modeExpert;

    ///<summary>
    /// Indique si le mode expert est actif
    ///</summary>
    public bool ModeExpert
    {
      get { return modeExpert; }
      set
      {
        modeExpert = value;
        this.RaisePropertyChanged(() => this.ModeExpert);
      }
    }

    /// <summary>
    /// Order matters here. The undo and redo commands capture lambdas that read cm and cn, but the
    /// stacks are only created at the end. This works because CanExecute is evaluated later, not
    /// during construction.
    /// </summary>
    public DlogBaseViewModel()
    {
      // modif already defaults to false, so this assignment raises no notification.
      Modif = false;

      Revenir = new RelayCommand(restaure);

      ModeExpert = true;

      Help = new RelayCommand(help);

      BtnMode = BTNMODE.Fermer;

      doExecuteImpl = new RelayCommand(DoExecute);
      doExecuteValiderEtape1Impl = new RelayCommand(ExecuteValiderEtape1);
      doEffacerSimulationImpl = new RelayCommand(ExecuteEffacerSimulation);

      ajouterBibliothequeImpl = new RelayCommand(ExecuteAjouterBibliotheque);
      ajouterFichierImpl = new RelayCommand(ExecuteAjouterFichier);
      ouvrirFichierImpl = new RelayCommand(ExecuteOuvrirFichier);

      executeEnregistrerXLSImpl = new RelayCommand(ExecuteEnregistrerXLS);
      executeEnregistrerPDFImpl = new RelayCommand(ExecuteEnregistrerPDF);
      executeEnregistrerCSVImpl = new RelayCommand(ExecuteEnregistrerCSV);
      executeCopierXLSImpl = new RelayCommand(ExecuteCopierXLS);

      // Set on the field rather than through Tab, so TabChanged and the step reset do not run from
      // the constructor.
      tab = 0;

      doUndoImpl = new RelayCommand(doUndo, () => cm.Count > 0);
      doRedoImpl = new RelayCommand(doRedo, () => cn.Count > 0);

      doInitialiseImpl = new RelayCommand(doInitialise);

      cm = new Stack();
      cn = new Stack();

    }

    /// <summary>
    /// Hook called by the Tab setter with the previous and new index, after the ShowTab flags are
    /// updated and before Tab is notified.
    /// </summary>
    protected virtual void TabChanged(int oldTab, int newTab)
    { }
    public bool Modif
    {
      get { return modif; }
      // Notifies only when the value actually changes, so assigning the same value again raises
      // nothing.
      set
      {
        if (modif != value)
        {
          modif = value;
          RaisePropertyChanged("Modif");
        }
      }
    }
    bool modif;
    protected object _reserve;

    /// <summary>
    /// Action of the Revenir command. It is empty in the base class, and derived dialogs override
    /// it to put back their previous data.
    /// </summary>
    protected virtual void restaure()
    {
    }

    DataTable sourceTable;
  }




  /// <summary>
  ///  Stocke les helpers
  /// </summary>
  public class DlogBaseMolViewModel : DlogBaseViewModel
  {
    public ListeHelper ListeHelper { get; set; }


    /// <summary>
    /// Copies each category list from DataBase.ChimPackDB into a new ListeHelper, one assignment
    /// per category. The values are read once here, and they change later only through
    /// UpdateBibliotheque.
    /// </summary>
    public DlogBaseMolViewModel()
    {
      ListeHelper = new ListeHelper();
      ListeHelper.ListeAlcane = DataBase.ChimPackDB.ListeMoleculesAlcanes;
      ListeHelper.ListeAlcaneCyclique = DataBase.ChimPackDB.ListeMoleculesAlcanesCycliques;
      ListeHelper.ListeAlcene = DataBase.ChimPackDB.ListeMoleculesAlcenes;
      ListeHelper.ListeAlcyne = DataBase.ChimPackDB.ListeMoleculesAlcynes;
      ListeHelper.ListeAromatique = DataBase.ChimPackDB.ListeMoleculesAromatiques;

      ListeHelper.ListeAromatiquesPolycycliques = DataBase.ChimPackDB.ListeMoleculesAromatiquesPolycycliques;

      ListeHelper.ListeHeteroaromatiques = DataBase.ChimPackDB.ListeMoleculesHeteroaromatiques;
      ListeHelper.ListeHalogenoalcanes = DataBase.ChimPackDB.ListeMoleculesHalogenoalcanes;

      ListeHelper.ListeEthers = DataBase.ChimPackDB.ListeMoleculesEthers;
      ListeHelper.ListeAlcool = DataBase.ChimPackDB.ListeMoleculesAlcools;
      ListeHelper.ListeAmine = DataBase.ChimPackDB.ListeMoleculesAmines;

      ListeHelper.ListeAldehydes = DataBase.ChimPackDB.ListeMoleculesAldehydes;
      ListeHelper.ListeCetones = DataBase.ChimPackDB.ListeMoleculesCetones;


      ListeHelper.ListeAcide = DataBase.ChimPackDB.ListeMoleculesAcides;
      ListeHelper.ListeAnhydrideAcides = DataBase.ChimPackDB.ListeMoleculesAnhydrideAcides;
      ListeHelper.ListeEsters = DataBase.ChimPackDB.ListeMoleculesEsters;
      ListeHelper.ListeAmides = DataBase.ChimPackDB.ListeMoleculesAmides;
      ListeHelper.ListeNitriles = DataBase.ChimPackDB.ListeMoleculesNitriles;
      ListeHelper.ListeNitroalcanes = DataBase.ChimPackDB.ListeMoleculesNitroalcanes;
      ListeHelper.ListeAcidesAmines = DataBase.ChimPackDB.ListeMoleculesAcidesAmines;
      ListeHelper.ListeDerivesSoufres = DataBase.ChimPackDB.ListeMoleculesDerivesSoufres;

      ListeHelper.ListeComposesPolycycliques = DataBase.ChimPackDB.ListeMoleculesComposesPolycycliques;

      ListeHelper.ListeProduitsNaturels = DataBase.ChimPackDB.ListeMoleculesProduitsNaturels;
      ListeHelper.ListeBasesNucleiques = DataBase.ChimPackDB.ListeMoleculesBasesNucleiques;
      ListeHelper.ListePeptides = DataBase.ChimPackDB.ListeMoleculesPeptides;
      ListeHelper.ListeAcidesGras = DataBase.ChimPackDB.ListeMoleculesAcidesGras;
      ListeHelper.ListeDrogues = DataBase.ChimPackDB.ListeMoleculesDrogues;
      ListeHelper.ListeHydrateCarbone = DataBase.ChimPackDB.ListeMoleculesHydrateCarbone;
      ListeHelper.ListeMacrocycles = DataBase.ChimPackDB.ListeMoleculesMacrocycles;

      ListeHelper.ListeMine = DataBase.ChimPackDB.ListeMoleculesMine;
      ListeHelper.ListeComplexes = DataBase.ChimPackDB.ListeMoleculesComplexes;
      ListeHelper.ListeIons = DataBase.ChimPackDB.ListeMoleculesIons;
      ListeHelper.ListeDiatomiques = DataBase.ChimPackDB.ListeMoleculesDiatomiques;
      ListeHelper.ListeFragments = DataBase.ChimPackDB.ListeMoleculesFragments;
      ListeHelper.ListeDivers = DataBase.ChimPackDB.ListeMoleculesDivers;

      // The user's personal category is loaded the same way as the built-in ones.
      ListeHelper.ListePersonnel = DataBase.ChimPackDB.ListeMoleculesPersonnel;

      ListeHelper.ListeChlorureAcides = DataBase.ChimPackDB.ListeMoleculesChlorureAcides;

    }

    /// <summary>
    /// Reloads the single ListeHelper list that matches a library folder name, for example after a
    /// molecule has been saved there. Other categories keep their current lists.
    /// </summary>
    public void UpdateBibliotheque(string dossier)
    {
      try
      {
        // A null folder name does nothing. The names must match the case labels exactly, including
        // case, underscores and accents, because a name with no match falls to the default branch
        // and changes nothing.
        if (dossier != null)
          switch (dossier)
          {
            case "Alcanes":
              // Each molecule folder is reread with ListeMoleculesInDossier, using the same folder
              // name as the case label and false as the second argument.
              ListeHelper.ListeAlcane = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcanes", false);
              break;
            case "Alcanes_cycliques":
              ListeHelper.ListeAlcaneCyclique = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcanes_cycliques", false);
              break;
            case "Alcenes":
              ListeHelper.ListeAlcene = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcenes", false);
              break;
            case "Alcynes":
              ListeHelper.ListeAlcyne = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcynes", false);
              break;
            case "Cycles":
              // ListeCycle is filled only here, because the constructor does not assign it.
              ListeHelper.ListeCycle = DataBase.ChimPackDB.ListeMoleculesInDossier("Cycles", false);
              break;
            case "Alcools":
              ListeHelper.ListeAlcool = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcools", false);
              break;
            case "Amines":
              ListeHelper.ListeAmine = DataBase.ChimPackDB.ListeMoleculesInDossier("Amines", false);
              break;
            case "Anhydrides_acides":
              ListeHelper.ListeAnhydrideAcides = DataBase.ChimPackDB.ListeMoleculesInDossier("Anhydrides_acides", false);
              break;

            case "Aromatiques_polycycliques":
              ListeHelper.ListeAromatiquesPolycycliques = DataBase.ChimPackDB.ListeMoleculesInDossier("Aromatiques_polycycliques", false);
              break;

            case "Composes_polycycliques":
              this.ListeHelper.ListeComposesPolycycliques = DataBase.ChimPackDB.ListeMoleculesInDossier("Composes_polycycliques", false);
              break;

            case "Bases_nucleiques":
              ListeHelper.ListeBasesNucleiques = DataBase.ChimPackDB.ListeMoleculesInDossier("Bases_nucleiques", false);
              break;
            case "Cetones":
              ListeHelper.ListeCetones = DataBase.ChimPackDB.ListeMoleculesInDossier("Cetones", false);
              break;
            case "Derives_soufres":
              ListeHelper.ListeDerivesSoufres = DataBase.ChimPackDB.ListeMoleculesInDossier("Derives_soufres", false);
              break;
            case "Drogues":
              ListeHelper.ListeDrogues = DataBase.ChimPackDB.ListeMoleculesInDossier("Drogues", false);
              break;
            case "Esters":
              ListeHelper.ListeEsters = DataBase.ChimPackDB.ListeMoleculesInDossier("Esters", false);
              break;

            case "Ethers":
              ListeHelper.ListeEthers = DataBase.ChimPackDB.ListeMoleculesInDossier("Ethers", false);
              break;

            case "Halogenoalcanes":
              ListeHelper.ListeHalogenoalcanes = DataBase.ChimPackDB.ListeMoleculesInDossier("Halogenoalcanes", false);
              break;

            case "Heteroaromatiques":
              ListeHelper.ListeHeteroaromatiques = DataBase.ChimPackDB.ListeMoleculesInDossier("Heteroaromatiques", false);
              break;


            case "Hydrates_carbone":
              ListeHelper.ListeHydrateCarbone = DataBase.ChimPackDB.ListeMoleculesInDossier("Hydrates_carbone", false);
              break;
            case "Macrocycles":
              ListeHelper.ListeMacrocycles = DataBase.ChimPackDB.ListeMoleculesInDossier("Macrocycles", false);
              break;
            case "Nitriles":
              ListeHelper.ListeNitriles = DataBase.ChimPackDB.ListeMoleculesInDossier("Nitriles", false);
              break;
            case "Nitroalcanes":
              ListeHelper.ListeNitroalcanes = DataBase.ChimPackDB.ListeMoleculesInDossier("Nitroalcanes", false);
              break;
            case "Peptides":
              ListeHelper.ListePeptides = DataBase.ChimPackDB.ListeMoleculesInDossier("Peptides", false);
              break;
            case "Produits_naturels":
              ListeHelper.ListeProduitsNaturels = DataBase.ChimPackDB.ListeMoleculesInDossier("Produits_naturels", false);
              break;

            case "Aldehydes":
              ListeHelper.ListeAldehydes = DataBase.ChimPackDB.ListeMoleculesInDossier("Aldehydes", false);
              break;

            case "Amides":
              ListeHelper.ListeAmides = DataBase.ChimPackDB.ListeMoleculesInDossier("Amides", false);
              break;

            case "Acides_gras":
              ListeHelper.ListeAcidesGras = DataBase.ChimPackDB.ListeMoleculesInDossier("Acides_gras", false);
              break;

            case "Acides_amines":
              ListeHelper.ListeAcidesAmines = DataBase.ChimPackDB.ListeMoleculesInDossier("Acides_amines", false);
              break;

            case "Chlorure_acides":
              ListeHelper.ListeChlorureAcides = DataBase.ChimPackDB.ListeMoleculesInDossier("Chlorure_acides", false);
              break;

            case "Chimie minérale":
              ListeHelper.ListeMine = DataBase.ChimPackDB.ListeMoleculesInDossier("Chimie minérale", false);
              break;

            case "Organométalliques":
              ListeHelper.ListeComplexes = DataBase.ChimPackDB.ListeMoleculesInDossier("Organométalliques", false);
              break;
            case "Ions":
              ListeHelper.ListeIons = DataBase.ChimPackDB.ListeMoleculesInDossier("Ions", false);
              break;
            case "Diatomiques":
              ListeHelper.ListeDiatomiques = DataBase.ChimPackDB.ListeMoleculesInDossier("Diatomiques", false);
              break;
            case "Fragments":
              ListeHelper.ListeFragments = DataBase.ChimPackDB.ListeMoleculesInDossier("Fragments", false);
              break;

            case "Divers":
              ListeHelper.ListeDivers = DataBase.ChimPackDB.ListeMoleculesInDossier("Divers", false);
              break;

            case "Inorganique":
              // "Inorganique" and "Organique" refresh the UV spectrum lists from their database
              // properties instead of calling ListeMoleculesInDossier.
              ListeHelper.ListeUVInorganique = DataBase.ChimPackDB.ListeSpectresUVInorganique;
              break;

            case "Organique":
              ListeHelper.ListeUVOrganique = DataBase.ChimPackDB.ListeSpectresUVOrganique;
              break;

            // A call such as UpdateBibliotheque("Personnel") replaces only ListePersonnel with a
            // fresh read of that folder.
            case "Personnel":
              ListeHelper.ListePersonnel = DataBase.ChimPackDB.ListeMoleculesInDossier("Personnel", false);
              break;


            // Any exception during the reload is caught and discarded, so the affected list keeps
            // its previous value.
            default:
              break;
          }
      }
      catch
      {
      }


    }



  }
}
