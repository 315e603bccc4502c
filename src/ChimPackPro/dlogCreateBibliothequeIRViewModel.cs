/*
 * View model for the save-spectrum dialog. It keeps the spectrum passed in as the base class's
 * _reserve and exposes its title, graph title, file name and folder for editing. Setting SpectreIR
 * fills these fields, and reading it builds a spectrum from the reserve carrying the edited
 * values. restaure refills the fields from the reserve.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;
using System.Windows.Media.TextFormatting;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;
using ChimPackPro.DataBase;


namespace ChimPackPro
{
  public class DlogCreateBibliothequeIRViewModel:DlogBaseBibliothequeViewModel
  {
    private Spectrosopie.SpectreIREntryDB spectreIR;

    private string titre;
    private string titreGraphe;
    public DlogCreateBibliothequeIRViewModel():base()
    {
      common();
      spectreIR = new Spectrosopie.SpectreIREntryDB();
    }
    protected override void common()
    {
      base.common();
      // The folders the IR gallery shows; the entries come from the IR spectra.
      listeDossiers = ChimPackDB.ListeDossiersSpectresIR;
      listeEntrees = ChimPackDB.ListeSpectresIR();
    }
    // The gallery lists these folders (Personnel among them) and no other: none is added.
    public override void OnLoaded() { }

    private void populate(Spectrosopie.SpectreIREntryDB spIR)
    {
      Titre = spIR.Titre;
      TitreGraphe = spIR.TitreGraphe;
      // FileName starts equal to the spectrum title, and the getter writes FileName, not Titre,
      // back as the title.
      FileName = spIR.Titre;
      Dossier = spIR.Dossier;
 
    }

    public Spectrosopie.SpectreIREntryDB SpectreIR
    {
      get
      {
        // Each read constructs a new SpectreIREntryDB from the reserve, so two reads give
        // different instances.
        spectreIR = new Spectrosopie.SpectreIREntryDB(_reserve as Spectrosopie.SpectreIREntryDB);

        spectreIR.Titre = FileName;
        spectreIR.Dossier = Dossier;
        spectreIR.TitreGraphe = TitreGraphe;
      
        return spectreIR;
      }
      set
      {
        spectreIR = new Spectrosopie.SpectreIREntryDB(value);
        _reserve = value;
        populate(spectreIR);
        // populate goes through the Titre and TitreGraphe setters, which set Modif to true, so it
        // is reset afterwards.
        Modif = false;
      }
    }

    protected override void restaure()
    {
      populate(_reserve as Spectrosopie.SpectreIREntryDB);
      Modif = false;
    }

    public string Titre
    {
      get { return titre; }
      set
      {
        titre = value;
        Modif = true;
        RaisePropertyChanged("Titre");
      }
    }
    public string TitreGraphe
    {
      get { return titreGraphe; }
      set
      {
        titreGraphe = value;
        Modif = true;
        RaisePropertyChanged("TitreGraphe");
      }
    }
  }
}
