/*
 * View model behind the IR spectrum editor. It holds the spectrum being edited in the base class's
 * Simulation, next to a 2D graph view model, a molecule view model and ChimPackDB molecule lists
 * used to pick the associated molecule. A .jdx file chosen by the user can replace the spectrum
 * data and redraw the graph. Picking a molecule name loads and renders that molecule and copies
 * its folder to the spectrum. Finalise writes title, type, molecule name and origin into the
 * spectrum, and saving to the library or to a file is requested through Messenger messages.
 */
using System;
using System.Collections.Specialized;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using GalaSoft.MvvmLight.Messaging;
using ChimPackPro.DataBase;
using TelbeTra;
using JalteNex;
using EvroZa;
using System.IO;
using Simulation;

namespace ChimPackPro
{
  public class DlogEditeurIRViewModel:DlogEditeurGrapheBaseViewModel
  {
    public ListeHelper ListeHelper { get; set; }
    private RelayCommand parseFichierSpectreImpl;
    private bool flagMol;
    private object selectedItem;
    private string molName;

    #region accès

    /// <summary>
    /// Yields null if Simulation is not a SpectreIREntryDB; the methods below dereference it
    /// without checking.
    /// </summary>
    public Spectrosopie.SpectreIREntryDB SpectreIR
    {
      get { return Simulation as Spectrosopie.SpectreIREntryDB; }
    }  
    #endregion
    public DlogEditeurIRViewModel()
      : base()
    {
      GrapheIdentifier = "EditeurSpectreIR";
      MolIdentifier = "EditeurSpectreIR";

      // Simulation must exist before FlagMol is set below, because that setter calls miseAJourMol,
      // which writes SpectreIR.MolName.
      Simulation = new Spectrosopie.SpectreIREntryDB();
      Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier);
      MolVM = new MolViewModel(MolIdentifier);

      ListeHelper = new ListeHelper();
      HelpKeyWord = "Dialogue : éditer un spectre IR";
      ListeHelper.ListeAlcane = ChimPackDB.ListeMoleculesAlcanes;
      ListeHelper.ListeAlcene = ChimPackDB.ListeMoleculesAlcenes;
      ListeHelper.ListeAlcyne = ChimPackDB.ListeMoleculesAlcynes;
      ListeHelper.ListeCycle = ChimPackDB.ListeMoleculesCycles;
      ListeHelper.ListeAromatique = ChimPackDB.ListeMoleculesAromatiques;
      ListeHelper.ListeRX = ChimPackDB.ListeMoleculesRX;
      ListeHelper.ListeAlcool = ChimPackDB.ListeMoleculesAlcools;
      ListeHelper.ListeAmine = ChimPackDB.ListeMoleculesAmines;
      ListeHelper.ListeCarbonyle = ChimPackDB.ListeMoleculesCarbonyles;
      ListeHelper.ListeAcide = ChimPackDB.ListeMoleculesAcides;
      ListeHelper.ListeBio = ChimPackDB.ListeMoleculesBio;
      ListeHelper.ListeMine = ChimPackDB.ListeMoleculesMine;
      ListeHelper.ListeComplexes = ChimPackDB.ListeMoleculesComplexes;
      ListeHelper.ListeIons = ChimPackDB.ListeMoleculesIons;
      ListeHelper.ListeDiatomiques = ChimPackDB.ListeMoleculesDiatomiques;
      ListeHelper.ListeFragments = ChimPackDB.ListeMoleculesFragments;
      ListeHelper.ListeDivers = ChimPackDB.ListeMoleculesDivers;
      ListeHelper.ListePersonnel = ChimPackDB.ListeMoleculesPersonnel;
      // MolName is emptied before FlagMol is set, so miseAJourMol turns it into "Inconnue".
      MolName = "";
      FlagMol = true;

      parseFichierSpectreImpl = new RelayCommand(() => ExecuteParseFichierSpectre());
      // With tab 0, Finalise marks the spectrum's origin as FICHIER unless the user switches tab.
      Tab = 0;
    }
    public ICommand ParseFichierSpectre { get { return parseFichierSpectreImpl; } }
    private void ExecuteParseFichierSpectre()
    {
      Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

      dlg.DefaultExt = ".jdx";
      dlg.Filter = "Fichier spectre jdx (.jdx)|*.jdx";
      Nullable<bool> result = dlg.ShowDialog();
      // Lit le fichier si l'utilisateur valide la boite de dialogue

      if (result == true)
      {
        string filename = dlg.FileName;
        try
        {
          string str = "";

          using (StreamReader reader = new StreamReader(filename))
          {
            str = reader.ReadToEnd();
          }
          // An empty file leaves the spectrum and graph untouched.
          if (!string.IsNullOrEmpty(str))
          {
            // Item1 reports whether parsing succeeded, and the first string of Item2 becomes the
            // spectrum data; the point collection and the JdxRec are not used here.
            Tuple<bool, StringCollection, System.Windows.Media.PointCollection, JdxRec> jdxObjet = new JDXParser().ParseJDX_IR(str);
            if (jdxObjet.Item1)
            {
              // change les options ir
              SpectreIR.FormatSpectre = Spectrosopie.FORMAT_SPECTRE.IMPORT_JDX;
              SpectreIR.OrigineSpectre= Spectrosopie.ORIGINE_SPECTRE.NUMERISE;
              SpectreIR.Data = jdxObjet.Item2[0];
              // Simuler must run before Traitement and the graph update, since both read
              // Resultats.
              SpectreIR.Simuler();
              SpectreIR.Resultats.Traitement(TRAITEMENT.AUCUN, FLAG_AXE.Y, "", "", null);
              Graphe2DVM.MiseAJour(SpectreIR.Resultats, null, true);
            }
          }
        }
        catch
        {
          // on ne fait rien
        }
      }
    }
    protected override void ExecuteAjouterBibliotheque()
    {
      // The editor does not save by itself; it sends this message with itself as sender.
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterIRBibliotheque));
    }

    protected override void ExecuteAjouterFichier()
    {
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterIRFichier));
    }

    public bool FlagMol
    {
      get { return flagMol; }
      set
      {
        // Each change rewrites MolName and SpectreIR.MolName at once through miseAJourMol.
        flagMol = value;
        miseAJourMol();
        RaisePropertyChanged("FlagMol");
      }
    }

    public object SelectedItem
    {
      get { return selectedItem; }
      set
      {
        selectedItem = value;
        // The value is cast to string, so any other item type throws; a null or empty selection
        // only stores the value and notifies.
        if (value != null && !string.IsNullOrEmpty((string)value))
        {
          MolName = (string)SelectedItem;
          // MolByName may return null; MolName is then still updated, but the rendered molecule
          // and the spectrum folder stay unchanged.
          SimulationMol=ChimPackDB.MolByName(MolIdentifier, MolName);
          if(SimulationMol!=null){
            ((Mol)SimulationMol).Mode=TelbeTra.Geometrie.MODE_MOL.NORMAL;
            ((Mol)SimulationMol).MiseAJour();
            ((Mol)SimulationMol).Geometrie.Center();
            ((Mol)SimulationMol).Geometrie.Render(MolVM);
            SpectreIR.Dossier = SimulationMol.Dossier;
          }
        }
        RaisePropertyChanged("SelectedItem");
      }
    }

    public string MolName
    {
      get { return molName; }
      set
      {
        molName = value;
        RaisePropertyChanged("MolName");
      }
    }
    /// <summary>
    /// The window calls this after assigning Simulation; it does nothing.
    /// </summary>
    public void Prepare()
    {
    }
    public void Finalise()
    {
      SpectreIR.Titre = Titre;
      SpectreIR.TypeSpectre = Spectrosopie.TYPE_SPECTRE.IR;
      miseAJourMol();
      // Tab 0 gives FICHIER and tab 1 gives SIMULATION; any other tab leaves OrigineSimulation
      // unchanged.
      switch (Tab)
      {
        case 0:
          // ici c'est experimental
          SpectreIR.OrigineSimulation = ORIGINE_SIMULATION.FICHIER;
          break;
        case 1:
          // ici c'est référence
          SpectreIR.OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
          break;
      }
    }

    /// <summary>
    /// With FlagMol false, MolName becomes "Aucune" and SpectreIR.MolName stays empty. With FlagMol
    /// true and an empty name, "Aucune" or "Inconnue", MolName becomes "Inconnue" and
    /// SpectreIR.MolName stays empty. Any other name, for example "ethanol", is copied, so neither
    /// placeholder ever reaches the spectrum.
    /// </summary>
    private void miseAJourMol()
    {
      if (!FlagMol)
      {
        MolName = "Aucune";
        SpectreIR.MolName = "";
      }
      else
        if (string.IsNullOrEmpty(MolName) || MolName == "Aucune" || MolName == "Inconnue")
        {
          MolName = "Inconnue";
          SpectreIR.MolName = "";
        }
        else
        {
          SpectreIR.MolName = MolName;
        }

    }
  }
}
