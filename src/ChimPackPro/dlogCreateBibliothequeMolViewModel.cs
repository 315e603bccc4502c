/*
 * View model for adding a molecule to the library. The molecule passed in is kept in the base
 * class's _reserve, and its file name, folder, title, name, Smile string and CAS value are exposed
 * as editable fields. Reading Mol builds a new Mol from the reserve carrying the edited values,
 * and restaure refills the fields from the reserve.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;
using System.Windows.Media.TextFormatting;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;
using TelbeTra;
using TelbeTra.Geometrie;
using ChimPackPro.DataBase;


namespace ChimPackPro
{
  public class DlogCreateBibliothequeMolViewModel:DlogBaseBibliothequeViewModel
  {
    private Mol mol;

    private string nom;
    private string titre;
    private string smile;
    private string cas;
    private bool nePasOptimiser;
    public DlogCreateBibliothequeMolViewModel()
      : base()
    {
      common();
      // The setter runs here, so _reserve and the fields hold a new Mol until a caller assigns
      // another.
      Mol = new Mol();
    }
    protected override void common()
    {
      base.common();
      listeDossiers = ChimPackDB.ListeDossiersMol;
      listeEntrees = ChimPackDB.ListeMolecules;
    }
    // The library button lists these folders (Personnel among them) and no other: none is added.
    public override void OnLoaded() { }

    private void populate(Mol m)
    {
      // FileName and Titre both start from the molecule's title.
      FileName = m.Titre;
      Dossier = m.Dossier;
      Titre = m.Titre;
      Nom = m.Name;
      Smile = m.SmileString;
      Cas = m.CAS;
    }

    public Mol Mol
    {
      get
      {
        mol = new Mol(_reserve as Mol);
        
        // The returned molecule takes FileName as its title; neither the Titre field nor
        // NePasOptimiser is written to it.
        mol.Titre = FileName;
        mol.Dossier = Dossier;
        mol.Name = Nom;
        mol.CAS = cas;
        mol.SmileString = smile;
        return mol;
      }
      set
      {
        mol = new Mol(value);
        _reserve = value;
        populate(mol);
        // populate's setters set Modif to true, so it is reset after the fields are filled.
        Modif = false;
      }
    }
    protected override void restaure()
    {
      populate(_reserve as Mol);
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
    public string Nom
    {
      get { return nom; }
      set
      {
        nom = value;
        Modif = true;
        RaisePropertyChanged("Nom");
      }
    }
    public string Cas
    {
      get { return cas; }
      set
      {
        cas = value;
        Modif = true;
        RaisePropertyChanged("Cas");
      }
    }
    public string Smile
    {
      get { return smile; }
      set
      {
        smile = value;
        Modif = true;
        RaisePropertyChanged("Smile");
      }
    }
    public bool NePasOptimiser
    {
      get { return nePasOptimiser; }
      set
      {
        nePasOptimiser = value;
        Modif = true;
        RaisePropertyChanged("NePasOptimiser");
      }
    }
  }
}
