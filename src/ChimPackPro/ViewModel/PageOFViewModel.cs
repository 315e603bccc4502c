/*
 * Drives a page that compares the frontier orbitals of up to four molecules, one per numbered
 * slot. A molecule enters from a SMILES string, a name turned into SMILES by OPSIN, a ChimPack
 * database entry, a saved OrbitalesFrontieres record or a molecule view. Every route ends in
 * Initialise(Mol), which reads reactifEnCours to pick the slot, so that field must be set first.
 * Initialise computes the orbitals, fills the slot's labels and slider range, renders the molecule
 * and rebuilds the energy diagram from every slot whose CanOF flag is set. Moving a slot's Indice
 * redraws its orbital and syncs the HO/BV toggles, and bloc stops those toggles from writing the
 * index back.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using EvroZa;
using JalteNex;
using TelbeTra;
using TelbeTra.Geometrie;
using Simulation;
using Orbitales;
using ChimPackPro.Ribbon;
using ChimPackPro.DataBase;
using uk.ac.cam.ch.wwmm.opsin;
using System.Windows.Controls;
using Composants;

namespace ChimPackPro.ViewModel
  {
  /// <summary>
  /// ViewModel de la page de réactivité basée sur les orbitales frontières
  /// </summary>
  public class PageOFViewModel : PageOrbitalesViewModel
    {

    #region Méthodes et Fonctions

    /// <summary>
    /// Constructeur
    /// </summary>
    public PageOFViewModel() : base("")

      {
      // Le graphe de la page
      GrapheIdentifier = "OFGraphe";
      // The graph view model is keyed by GrapheIdentifier, the same identifier hilightLevel puts
      // on the invalidate message it sends after changing a level's selection.
      Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier);
      possedeGraphe = true;

      // La molécule de la page
      possedeMol = true;

      // The suffixes built from MolIdentifier must match the literal strings "MolOF", "MolOF_2",
      // "MolOF_3" and "MolOF_4" that onMouseAction switches on, so renaming the base identifier
      // here silently turns off the atom tooltips.
      MolIdentifier = "MolOF";
      MolVM = new MolViewModel(MolIdentifier);
      // MolVM1 ("MolOF_1") is a second view for molecule 2: Initialise renders Mol2 into it and
      // updateIndiceOM2 draws molecule 2's orbital into it, while onMouseAction and UpdateWith
      // never match its identifier.
      MolVM1 = new MolViewModel(MolIdentifier + "_1");
      MolVM2 = new MolViewModel(MolIdentifier + "_2");
      MolVM3 = new MolViewModel(MolIdentifier + "_3");
      MolVM4 = new MolViewModel(MolIdentifier + "_4");
      PossedeMol = false;

      // On veut capturer un certain nombre de messages de la ribbon
      Messenger.Default.Register<GenericMessage<RibbonMessage>>(this, parseRibbonMessage);
      
      // Brique de base du diagramme orbitalaire
      dataOrbitale = new DataOrbitale();
      // With every CanOF flag false, showHO/showBV return at once and Initialise adds no diagram
      // for any slot until a molecule's orbitals have been computed.
      canOF1 = canOF2 = canOF3 = canOF4 = false;
      // Slots 3 and 4 are switched off through the fields, not the Afficher3/Afficher4 properties,
      // so no checkNbAffichage runs until the explicit call a few lines below.
      afficher3 = afficher4 = false;
      // The AfficheOnly2 setter also forces Controle1 to true, which calls updateControle.
      AfficheOnly2 = false;
      Controle1 = true;
      // Initialisation de l'affichage
      checkNbAffichage();

      // Brique de base du diagramme orbitalaire
      dataOrbitale2 = new DataOrbitale();
      // dataOrbitale2 to dataOrbitale4 hold the CutOff, Dimension and NbPts values of slots 2 to
      // 4; slot 1 uses dataOrbitale, created earlier, and each slot's CutOffN, DimensionN and
      // NbPtsN properties read and write its own object.
      dataOrbitale3 = new DataOrbitale();
      dataOrbitale4 = new DataOrbitale();
      // autoUpdate is true except while SelectedOFItem is loading a database entry.
      autoUpdate = true;
      }

    /// <summary>
    /// Lorsque la page est chargée, on initialise la liste des molécules
    /// </summary>
    public override void OnLoaded()
      {
      // On appelle la fonction du parent
      base.OnLoaded();
      // Reset on every load, which through the setter also sets Controle1 back to true.
      AfficheOnly2 = false;

      // On met à jour la liste des molécules disponibles
      ListeHelper.ListeOrbitalesFrontieres = ChimPackDB.ListeOrbitalesFrontieres;
      // Together with the line above, this copies the current ChimPackDB lists into ListeHelper;
      // UpdateBibliothequeExercice and UpdateBibliotheque repeat the same copies after the
      // database changes.
      ListeHelper.ListeExercicesOrbitalesFrontieres = ChimPackDB.ListeExercicesOrbitalesFrontieres;
      // The folder added next, "Comparaison réactivité", is the exact name UpdateBibliotheque
      // compares against to decide whether a saved entry only refreshes the local list.
      ListeHelper.ListeExercicesOrbitalesFrontieresCollection = ChimPackDB.ListeExercicesOrbitalesFrontieresCollection;

      // La liste des espèces en solution peut être utilisée aussi en orbitales frontières
      ListeDossiers.Add("Comparaison réactivité");
      }

    /// <summary>
    /// On prélève la molécule à partir d'un smile
    /// </summary> 
    /// <param name="valeur">valeur=1 : c'est le premier réactif, valeur=2 : c'est le 2nd</param>
    private void executeValidateSmile(int valeur)
      {
      // The slot is recorded first because Initialise, reached below, reads reactifEnCours to know
      // which molecule to replace.
      reactifEnCours = valeur;
      Mol m = null;
      string s = "";
      // Picks the SMILES text of the requested slot; for a value outside 1 to 4, s stays "" and m
      // stays null, which ends in the invalid-string message.
      switch (valeur)
        {
        case 1:
          s = Smile1;
          break;
        case 2:
          s = Smile2;
          break;
        case 3:
          s = Smile3;
          break;
        case 4:
          s = Smile4;
          break;
        }
      try
        {
        // Slot 1 uses MolIdentifier with no suffix while slots 2 to 4 append "_2", "_3" or "_4",
        // matching the identifiers given to the views in the constructor.
        switch (valeur)
          {
          case 1:
            m = new Mol(MolIdentifier, s);
            break;
          case 2:
            m = new Mol(MolIdentifier + "_2", s);
            break;
          case 3:
            m = new Mol(MolIdentifier + "_3", s);
            break;
          case 4:
            m = new Mol(MolIdentifier + "_4", s);
            break;
          }
        // A Mol whose Good flag is false is rejected before Initialise, so the slot keeps whatever
        // molecule it had.
        if (m != null && m.Good)
          {
          // Initialisation de la géométrie de la molécule
          Initialise(m);
          }
        else
          {
          MessageBox.Show("Chaîne Smiles << " + s + " >> non valide !");
          }
        }
      catch
        {
        // Any exception, from the Mol constructor or from Initialise and its orbital calculation,
        // is reported with the same message as a rejected string.
        MessageBox.Show("Chaîne Smiles << " + s + " >> non valide !");
        }
      }

    /// <summary>
    /// Création d'une molécule à partir d'un nom
    /// </summary>
    private void executeValidateNom(int valeur)
      {
      // Same slot bookkeeping as executeValidateSmile: Initialise relies on reactifEnCours being
      // set here.
      reactifEnCours = valeur;
      Mol m = null;
      string s = "";
      switch (valeur)
        {
        case 1:
          s = Nom1;
          break;
        case 2:
          s = Nom2;
          break;
        case 3:
          s = Nom3;
          break;
        case 4:
          s = Nom4;
          break;
        }
      try
        {
        // OPSIN's NameToStructure turns a chemical name into a SMILES string, which then goes
        // through the same Mol constructor as a typed SMILES.
        NameToStructure nts = NameToStructure.getInstance();
        string smile = "";
        switch (valeur)
          {
          case 1:
            smile = nts.parseToSmiles(s);
            m = new Mol(MolIdentifier, smile);
            break;
          case 2:
            smile = nts.parseToSmiles(s);
            m = new Mol(MolIdentifier + "_2", smile);
            break;
          case 3:
            smile = nts.parseToSmiles(s);
            m = new Mol(MolIdentifier + "_3", smile);
            break;
          case 4:
            smile = nts.parseToSmiles(s);
            m = new Mol(MolIdentifier + "_4", smile);
            break;
          }
        // This test runs after the Mol was built; an empty result, or a slot outside 1 to 4 that
        // leaves smile as "", shows the message and returns without touching the slot.
        if (string.IsNullOrEmpty(smile))
          {
          MessageBox.Show("Impossible de construire une molécule à partir du nom << " + s + " >> !");
          return;
          }
        if (m != null)
          {
          // The typed name becomes the molecule's title, so Initialise shows it as NameN unless it
          // is empty or "Inconnu", in which case "Espèce N" is used.
          m.Titre = s;
          Initialise(m);
          }
        }
      catch
        {
        // Exceptions from the parser, the Mol constructor or Initialise all end here with the same
        // message.
        MessageBox.Show("Impossible de construire une molécule à partir du nom << " + s + " >> !");
        }

      }

    /// <summary>
    /// On prélève la molécule à partir d'une entrée de la base de données ChimPack
    /// </summary> 
    /// <param name="valeur">valeur=1 : c'est le premier réactif, valeur=2 : c'est le 2nd</param>
    private void executeValidateDataBaseEntry(int valeur, string entry)
      {
      // Recorded before the lookup because Initialise uses reactifEnCours to choose the slot.
      reactifEnCours = valeur;
      Mol m = null;
      // The identifier passed to ChimPackDB.MolByName differs per slot, just as the other loaders
      // give each slot's molecule its own identifier.
      switch (valeur)
        {
        case 1:
          m = ChimPackDB.MolByName(MolIdentifier, entry);
          break;
        case 2:
          m = ChimPackDB.MolByName(MolIdentifier2, entry);
          break;
        case 3:
          m = ChimPackDB.MolByName(MolIdentifier3, entry);
          break;
        case 4:
          m = ChimPackDB.MolByName(MolIdentifier4, entry);
          break;
        }
      // Initialise also ignores a null molecule, so an entry that is not found changes nothing and
      // shows no message.
      if (m != null)
        {
        // Initialisation de la géométrie de la molécule
        Initialise(m);
        }

      if (m == null)
        return;

      // This runs after Initialise, so the entry's own title replaces whatever label Initialise
      // set, including the "Espèce N" placeholder.
      switch (valeur)
        {
        case 1:
          Name1 = m.Titre;
          break;
        case 2:
          Name2 = m.Titre;
          break;
        case 3:
          Name3 = m.Titre;
          break;
        case 4:
          Name4 = m.Titre;
          break;
        }
      }

    /// <summary>
    /// Traitement des messages de la ribbon
    /// </summary>
    /// <param name="parametre">Message de la ribbon</param>
    private void parseRibbonMessage(GenericMessage<RibbonMessage> parametre)
      {
      // Only the four "RéactifN" messages matter here; any other ribbon message leaves
      // reactifEnCours as it was.
      string s = parametre.Content.Message;
      switch (s)
        {
        case "Réactif1":
          reactifEnCours = 1;
          break;
        case "Réactif2":
          reactifEnCours = 2;
          break;
        case "Réactif3":
          reactifEnCours = 3;
          break;
        case "Réactif4":
          reactifEnCours = 4;
          break;
        }
      }

    /// <summary>
    /// Builds the text shown when the mouse is over an atom of one of the four molecule views: the
    /// partial charge, plus a Hückel coefficient or psi squared for the orbital selected in that
    /// slot.
    /// </summary>
    protected override void onMouseAction(GenericMessage<MolMouseAction> parametre)
      {
      bool b = false;
      // Only entering a view, leaving it and hovering an atom are handled; every other action
      // returns here.
      switch (parametre.Content.Action)
        {
        case MOUSEACTION.MA_ENTER:
        case MOUSEACTION.MA_LEAVE:
        case MOUSEACTION.MA_OVERATOM:
          b = true;
          break;
        default:
          b = false;
          break;
        }

      if (!b)
        return;

      Mol m = null;
      int indiceOM = -1;
      
      // Il faut connaître la molécule source du message
      switch (parametre.Content.Identificateur)
        {
        // The message's identifier picks the slot's molecule and its current orbital index,
        // Indice1 to Indice4.
        case "MolOF":
          m = Mol;
          indiceOM = Indice1;
          break;
        case "MolOF_2":
          m = Mol2;
          indiceOM = Indice2;
          break;
        case "MolOF_3":
          m = Mol3;
          indiceOM = Indice3;
          break;
        case "MolOF_4":
          m = Mol4;
          indiceOM = Indice4;
          break;
        }

      // An unknown identifier, including MolVM1's "MolOF_1", or a slot with no molecule ends the
      // handler.
      if (m == null)
        return;

      // Every tooltip starts with the atom's partial charge to three decimals, for example "q =
      // -0.215", read from the atom at the graphic index carried by the message.
      string texte = "q = " + m.Geometrie.Atoms[parametre.Content.IndiceGraphique].ChargePartielle.ToString("0.000");
      if (indiceOM >= 0)
        {
        // IndiceOM converts the slider's orbital index to a position in the diagram; a negative
        // result means no orbital matches, and only the charge is shown.
        int indice = m.Geometrie.DiagrammeOM.IndiceOM(indiceOM);
        if (indice >= 0)
          {
          // Méthode de Huckel
          if (Methode == 0)
            {
            // In the Hückel case only atoms listed in AtomHuckelListe have a pz coefficient, so
            // other atoms get no second line.
            if(m.Geometrie.DiagrammeOM.AtomHuckelListe.Contains(parametre.Content.IndiceGraphique))
              texte += "\ncoeff : " + m.Geometrie.Atoms[parametre.Content.IndiceGraphique].OrbitalesP[indice].PZ.ToString("0.000");
            }
          // Méthode multi-électronique
          else
            {
            // For any Methode other than 0 the atom's psi squared for that orbital is shown
            // instead, also to three decimals.
            texte += "\npsi^2 = " + m.Geometrie.Atoms[parametre.Content.IndiceGraphique].PsiCarre(indice).ToString("0.000");
            }
          }
        }

      switch (parametre.Content.Action)
        {
        case MOUSEACTION.MA_ENTER:
          // On entering, the text is drawn as overlay 1000 in this view only (OT_LOCAL), placed at
          // the atom's position on a light gray background.
          Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
            {
            OverlayTarget = OVERLAY_TARGET.OT_LOCAL,
            ViewIdentifier = m.Identificateur,
            Identifier = 1000,
            Message = texte,
            Position = m.Geometrie.Atoms[parametre.Content.IndiceGraphique].Position,
            BackColor = Colors.LightGray
            }));
          break;
        case MOUSEACTION.MA_LEAVE:
          // On leaving, overlay 1000 is removed from all views; no text or position is needed.
          Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
            {
            OverlayTarget = OVERLAY_TARGET.OT_ALL,
            ViewIdentifier = m.Identificateur,
            Identifier = 1000,
            }));
          break;
        case MOUSEACTION.MA_OVERATOM:
          // Overlay 1000 is removed first so the atom highlight that follows does not sit on top
          // of a stale tooltip.
          Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
            {
            OverlayTarget = OVERLAY_TARGET.OT_ALL,
            ViewIdentifier = m.Identificateur,
            Identifier = 1000,
            }));
          // Le de-hilight est pris en compte parce que l'identifiant est différent de 1000 !
          Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
            {
            OverlayTarget = OVERLAY_TARGET.OT_HILIGHT,
            ViewIdentifier = m.Identificateur,
            Identifier = parametre.Content.IndiceGraphique,
            Message = texte,
            Position = m.Geometrie.Atoms[parametre.Content.IndiceGraphique].Position,
            BackColor = Colors.LightGray
            }));
          break;
        }
      }

    /// <summary>
    /// On veut ouvrir l'éditeur
    /// </summary>
    protected override void ExecuteShowEditeur()
      {
      // The page passes itself as sender so the dialog can work on this view model.
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurOrbitalesFrontieres));
      }

    /// <summary>
    /// Sauvegarde
    /// </summary>
    /// <param name="fileName">Fichier cible</param>
    public override void Save(string fileName)
      {
      // Au préalable, il faut que l'objet soit correctement préparé à la sauvegarde
      if (OrbitalesFrontieres.PrepareToSave())
        OrbitalesFrontieres.Save(OrbitalesFrontieres, fileName);
      }

    /// <summary>
    /// Chargement
    /// </summary>
    /// <param name="fileName">Fichier source</param>
    public override void Load(string fileName)
      {
      // OrbitalesFrontieres.Load returns a pair whose first item is the loaded record.
      Tuple<OrbitalesFrontieres, string> tsim = OrbitalesFrontieres.Load(fileName);
      // When nothing was loaded the page is left as it was; otherwise Initialise(of) resets every
      // slot and rebuilds them from the record.
      if (tsim.Item1 != null)
        {
        Initialise(tsim.Item1);
        }
      }

    /// <summary>
    /// On ajoute une orbitale frontière à la bibliothèque locale
    /// </summary>
    protected override void ExecuteAjouterBibliotheque()
      {
      // Opens the dialog that adds the current record to the shared library; that path ends in
      // UpdateBibliotheque.
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterOrbitalesFrontieresBibliotheque));
      }

    /// <summary>
    /// On ajoute une orbitale frontière au fichier local
    /// </summary>
    protected override void ExecuteAjouterFichier()
      {
      // Opens the dialog that adds the current record to the user's file.
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterOrbitalesFrontieresFichier));
      }

    /// <summary>
    /// On ajoute ou supprime un exercice de réactivité sur orbitales frontières à la base de données
    /// </summary>
    protected override void ExecuteAjouterExerciceBibliotheque()
      {
      // Opens the dialog that adds or removes a reactivity exercise in the shared library.
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceOrbitalesFrontieresBibliotheque));
      }

    /// <summary>
    /// On ajoute ou supprime un exercice de réactivité sur orbitales frontières au fichier de l'utilisateur
    /// </summary>
    protected override void ExecuteAjouterExerciceFichier()
      {
      // Opens the dialog that adds or removes a reactivity exercise in the user's file.
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceOrbitalesFrontieresFichier));
      }

    /// <summary>
    /// Mise à jour de la bibliothèque à partir de la dll de données
    /// </summary>
    /// <param name="dossier">Dossier dans la bibliothèque</param>
    public override void UpdateBibliothequeExercice(string dossier)
      {
      // Both exercise lists are refreshed from ChimPackDB, whatever the dossier argument holds.
      ListeHelper.ListeExercicesOrbitalesFrontieres = ChimPackDB.ListeExercicesOrbitalesFrontieres;
      ListeHelper.ListeExercicesOrbitalesFrontieresCollection = ChimPackDB.ListeExercicesOrbitalesFrontieresCollection;
      }

    /// <summary>
    /// Mise à jour de la bibliothèque
    /// </summary>
    /// <param name="dossier">Dossier cible</param>
    public override void UpdateBibliotheque(string dossier, string name)
      {
      // Nothing is stored unless PrepareToSave accepts the current record.
      if (OrbitalesFrontieres.PrepareToSave())
        {
        // Folder and title are written into the record before ChimPackDB.Add, so the stored entry
        // carries the name chosen in the dialog.
        OrbitalesFrontieres.Dossier = dossier;
        OrbitalesFrontieres.Titre = name;
        ChimPackDB.Add(OrbitalesFrontieres);

        // On voit si l'ajout a été fait dans les bibliothèques de ChimPack ou dans TP4
        if (dossier != null && dossier == "Comparaison réactivité")
          {
          // For the page's own folder only the local list of records is refreshed, and the base
          // update is skipped.
          ListeHelper.ListeOrbitalesFrontieres = ChimPackDB.ListeOrbitalesFrontieres;
          return;
          }

        // Ici on n'ajoute que pour ChimPack
        base.UpdateBibliotheque(dossier, name);
        }
      }

    /// <summary>
    /// Ouverture d'un fichier
    /// </summary>
    protected override void ExecuteOuvrirFichier()
      {
      // Opening a file goes through a dialog; the chosen file is expected to come back through
      // Load.
      Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogLoadFichier));
      }


    #endregion

    #region Propriétés Liées

    /// <summary>
    /// Slot, 1 to 4, that the next Initialise(Mol) fills; written by the ribbon handler,
    /// UpdateWith, the three executeValidate methods and Initialise(OrbitalesFrontieres).
    /// </summary>
    private int reactifEnCours;
    /// <summary>
    /// Set to false only while SelectedOFItem loads an entry, then back to true.
    /// </summary>
    private bool autoUpdate;

    private string smile1;
    /// <summary>
    /// SMILES input for slot 1; Initialise(OrbitalesFrontieres) writes it before calling
    /// executeValidateSmile(1), which reads it back.
    /// </summary>
    public string Smile1
      {
      get { return smile1; }
      set
        {
        smile1 = value;
        RaisePropertyChanged("Smile1");
        }
      }

    private string smile2;
    /// <summary>
    /// SMILES input for slot 2, read by executeValidateSmile(2).
    /// </summary>
    public string Smile2
      {
      get { return smile2; }
      set
        {
        smile2 = value;
        RaisePropertyChanged("Smile2");
        }
      }

    private string smile3;
    /// <summary>
    /// SMILES input for slot 3, read by executeValidateSmile(3).
    /// </summary>
    public string Smile3
      {
      get { return smile3; }
      set
        {
        smile3 = value;
        RaisePropertyChanged("Smile3");
        }
      }

    private string smile4;
    /// <summary>
    /// SMILES input for slot 4, read by executeValidateSmile(4).
    /// </summary>
    public string Smile4
      {
      get { return smile4; }
      set
        {
        smile4 = value;
        RaisePropertyChanged("Smile4");
        }
      }

    private string nom1;
    /// <summary>
    /// Name input for slot 1, turned into SMILES by executeValidateNom(1).
    /// </summary>
    public string Nom1
      {
      get { return nom1; }
      set
        {
        nom1 = value;
        RaisePropertyChanged("Nom1");
        }
      }

    private string nom2;
    /// <summary>
    /// Name input for slot 2, read by executeValidateNom(2).
    /// </summary>
    public string Nom2
      {
      get { return nom2; }
      set
        {
        nom2 = value;
        RaisePropertyChanged("Nom2");
        }
      }

    private string nom3;
    /// <summary>
    /// Name input for slot 3, read by executeValidateNom(3).
    /// </summary>
    public string Nom3
      {
      get { return nom3; }
      set
        {
        nom3 = value;
        RaisePropertyChanged("Nom3");
        }
      }

    private string nom4;
    /// <summary>
    /// Name input for slot 4, read by executeValidateNom(4).
    /// </summary>
    public string Nom4
      {
      get { return nom4; }
      set
        {
        nom4 = value;
        RaisePropertyChanged("Nom4");
        }
      }

    private int min1;
    /// <summary>
    /// Lower bound of slot 1's orbital slider; Initialise sets it to the first orbital's Indice
    /// minus one.
    /// </summary>
    public int Min1
      {
      get
        {
        return min1;
        }
      set
        {
        min1 = value;
        RaisePropertyChanged("Min1");
        }
      }

    private int max1;
    /// <summary>
    /// Upper bound of slot 1's orbital slider; Initialise sets it to the last orbital's Indice
    /// minus one.
    /// </summary>
    public int Max1
      {
      get
        {
        return max1;
        }
      set
        {
        max1 = value;
        RaisePropertyChanged("Max1");
        }
      }

    private int indice1;
    /// <summary>
    /// Orbital index shown for slot 1; the setter runs updateIndiceOM1 before notifying, so the
    /// orbital is redrawn and the HO/BV toggles updated before the view sees the new value.
    /// </summary>
    public int Indice1
      {
      get
        {
        return indice1;
        }
      set
        {
        indice1 = value;
        updateIndiceOM1(indice1);
        RaisePropertyChanged("Indice1");
        }
      }
    
    
    private int min2;
    /// <summary>
    /// Lower bound of slot 2's orbital slider, set by Initialise.
    /// </summary>
    public int Min2
      {
      get
        {
        return min2;
        }
      set
        {
        min2 = value;
        RaisePropertyChanged("Min2");
        }
      }

    private int max2;
    /// <summary>
    /// Upper bound of slot 2's orbital slider, set by Initialise.
    /// </summary>
    public int Max2
      {
      get
        {
        return max2;
        }
      set
        {
        max2 = value;
        RaisePropertyChanged("Max2");
        }
      }

    private int indice2;
    /// <summary>
    /// Orbital index shown for slot 2; the setter redraws it in both MolVM2 and MolVM1 through
    /// updateIndiceOM2.
    /// </summary>
    public int Indice2
      {
      get
        {
        return indice2;
        }
      set
        {
        indice2 = value;
        updateIndiceOM2(indice2);
        RaisePropertyChanged("Indice2");
        }
      }

    private int min3;
    /// <summary>
    /// Lower bound of slot 3's orbital slider, set by Initialise.
    /// </summary>
    public int Min3
      {
      get
        {
        return min3;
        }
      set
        {
        min3 = value;
        RaisePropertyChanged("Min3");
        }
      }

    private int max3;
    /// <summary>
    /// Upper bound of slot 3's orbital slider, set by Initialise.
    /// </summary>
    public int Max3
      {
      get
        {
        return max3;
        }
      set
        {
        max3 = value;
        RaisePropertyChanged("Max3");
        }
      }

    private int indice3;
    /// <summary>
    /// Orbital index shown for slot 3, applied by updateIndiceOM3 before notifying.
    /// </summary>
    public int Indice3
      {
      get
        {
        return indice3;
        }
      set
        {
        indice3 = value;
        updateIndiceOM3(indice3);
        RaisePropertyChanged("Indice3");
        }
      }

    private int min4;
    /// <summary>
    /// Lower bound of slot 4's orbital slider, set by Initialise.
    /// </summary>
    public int Min4
      {
      get
        {
        return min4;
        }
      set
        {
        min4 = value;
        RaisePropertyChanged("Min4");
        }
      }

    private int max4;
    /// <summary>
    /// Upper bound of slot 4's orbital slider, set by Initialise.
    /// </summary>
    public int Max4
      {
      get
        {
        return max4;
        }
      set
        {
        max4 = value;
        RaisePropertyChanged("Max4");
        }
      }

    private int indice4;
    /// <summary>
    /// Orbital index shown for slot 4, applied by updateIndiceOM4 before notifying.
    /// </summary>
    public int Indice4
      {
      get
        {
        return indice4;
        }
      set
        {
        indice4 = value;
        updateIndiceOM4(indice4);
        RaisePropertyChanged("Indice4");
        }
      }

    private DataOrbitale dataOrbitale2;
    private DataOrbitale dataOrbitale3;
    private DataOrbitale dataOrbitale4;

    /// <summary>
    /// Each of the nine drawing settings stores its value in the slot's DataOrbitale and
    /// immediately redraws that slot's current orbital, so every change costs a full drawOM.
    /// </summary>
    public double CutOff1
      {
      get
        {
        return dataOrbitale.CutOff;
        }
      set
        {
        dataOrbitale.CutOff = value;
        drawOM(MolVM, Mol, dataOrbitale, Indice1, 1);
        RaisePropertyChanged("CutOff1");
        }
      }

    /// <summary>
    /// Stored in dataOrbitale, then slot 1's orbital is redrawn at Indice1.
    /// </summary>
    public double Dimension1
      {
      get
        {
        return dataOrbitale.Dimension;
        }
      set
        {
        dataOrbitale.Dimension = value;
        drawOM(MolVM, Mol, dataOrbitale, Indice1, 1);
        RaisePropertyChanged("Dimension1");
        }
      }

    /// <summary>
    /// Stored in dataOrbitale, then slot 1's orbital is redrawn at Indice1.
    /// </summary>
    public int NbPts1
      {
      get
        {
        return dataOrbitale.NbPts;
        }
      set
        {
        dataOrbitale.NbPts = value;
        drawOM(MolVM, Mol, dataOrbitale, Indice1, 1);
        RaisePropertyChanged("NbPts1");
        }
      }

    /// <summary>
    /// Slot 2's settings live in dataOrbitale2; only MolVM2 is redrawn here, not MolVM1.
    /// </summary>
    public double CutOff2
      {
      get
        {
        return dataOrbitale2.CutOff;
        }
      set
        {
        dataOrbitale2.CutOff = value;
        drawOM(MolVM2, Mol2, dataOrbitale2, Indice2, 2);
        RaisePropertyChanged("CutOff2");
        }
      }

    public double Dimension2
      {
      get
        {
        return dataOrbitale2.Dimension;
        }
      set
        {
        dataOrbitale2.Dimension = value;
        drawOM(MolVM2, Mol2, dataOrbitale2, Indice2, 2);
        RaisePropertyChanged("Dimension2");
        }
      }

    public int NbPts2
      {
      get
        {
        return dataOrbitale2.NbPts;
        }
      set
        {
        dataOrbitale2.NbPts = value;
        drawOM(MolVM2, Mol2, dataOrbitale2, Indice2, 2);
        RaisePropertyChanged("NbPts2");
        }
      }

    /// <summary>
    /// Slot 3's settings live in dataOrbitale3 and redraw MolVM3.
    /// </summary>
    public double CutOff3
      {
      get
        {
        return dataOrbitale3.CutOff;
        }
      set
        {
        dataOrbitale3.CutOff = value;
        drawOM(MolVM3, Mol3, dataOrbitale3, Indice3, 3);
        RaisePropertyChanged("CutOff3");
        }
      }

    public double Dimension3
      {
      get
        {
        return dataOrbitale3.Dimension;
        }
      set
        {
        dataOrbitale3.Dimension = value;
        drawOM(MolVM3, Mol3, dataOrbitale3, Indice3, 3);
        RaisePropertyChanged("Dimension3");
        }
      }

    public int NbPts3
      {
      get
        {
        return dataOrbitale3.NbPts;
        }
      set
        {
        dataOrbitale3.NbPts = value;
        drawOM(MolVM3, Mol3, dataOrbitale3, Indice3, 3);
        RaisePropertyChanged("NbPts3");
        }
      }

    /// <summary>
    /// Slot 4's settings live in dataOrbitale4 and redraw MolVM4.
    /// </summary>
    public double CutOff4
      {
      get
        {
        return dataOrbitale4.CutOff;
        }
      set
        {
        dataOrbitale4.CutOff = value;
        drawOM(MolVM4, Mol4, dataOrbitale4, Indice4, 4);
        RaisePropertyChanged("CutOff4");
        }
      }

    public double Dimension4
      {
      get
        {
        return dataOrbitale4.Dimension;
        }
      set
        {
        dataOrbitale4.Dimension = value;
        drawOM(MolVM4, Mol4, dataOrbitale4, Indice4, 4);
        RaisePropertyChanged("Dimension4");
        }
      }

    public int NbPts4
      {
      get
        {
        return dataOrbitale4.NbPts;
        }
      set
        {
        dataOrbitale4.NbPts = value;
        drawOM(MolVM4, Mol4, dataOrbitale4, Indice4, 4);
        RaisePropertyChanged("NbPts4");
        }
      }

    /// <summary>
    /// Le fragment sélectionné
    /// </summary>
    public object SelectedOFItem
      {
      // The selected item is a record title; the setter casts it to string, so any other non-null
      // type throws an InvalidCastException.
      get { return selectedItem; }
      set
        {
        selectedItem = value;
        if (value != null)
          {
          // autoUpdate is held false while Initialise(OrbitalesFrontieres) rebuilds every slot
          // from the record found by that title.
          autoUpdate = false;
          OrbitalesFrontieres of = ChimPackDB.OrbitalesFrontieresByTitre((string)value);
          Initialise(of);
          }
        // Restored even when the selection is cleared to null, in which case nothing is loaded.
        autoUpdate = true;
        RaisePropertyChanged("SelectedItem");
        }
      }

      private bool ho1;
      /// <summary>
      /// Only a true value acts: showHO1 moves Indice1 to the HOMO level. Setting it to false just
      /// clears the toggle.
      /// </summary>
      public bool HO1
        {
        get
          {
          return ho1;
          }
        set
          {
          ho1 = value;
          if (ho1)
            {
            showHO1();
            }
          RaisePropertyChanged("HO1");
          }
        }

      private bool bv1;
      /// <summary>
      /// Only a true value acts: showBV1 moves Indice1 to the LUMO level.
      /// </summary>
      public bool BV1
        {
        get
          {
          return bv1;
          }
        set
          {
          bv1 = value;
          if (bv1)
            {
            showBV1();
            }
          RaisePropertyChanged("BV1");
          }
        }

      private string nrjHO1;
      /// <summary>
      /// Text built by Initialise: "Energie HO = x.xx eV" when the calculation succeeded, otherwise
      /// "".
      /// </summary>
      public string NrjHO1
        {
        get
          {
          return nrjHO1;
          }
        set
          {
          nrjHO1 = value;
          RaisePropertyChanged("NrjHO1");
          }
        }

      private string nrjBV1;
      /// <summary>
      /// Text built by Initialise: "Energie BV = x.xx eV", or "Erreur de calcul" when CanOF1 is
      /// false.
      /// </summary>
      public string NrjBV1
        {
        get
          {
          return nrjBV1;
          }
        set
          {
          nrjBV1 = value;
          RaisePropertyChanged("NrjBV1");
          }
        }

      private string nrjOM1;
      /// <summary>
      /// Set by updateIndiceOM1 to "HO", "BV" or the energy of any other selected orbital.
      /// </summary>
      public string NrjOM1
        {
        get
          {
          return nrjOM1;
          }
        set
          {
          nrjOM1 = value;
          RaisePropertyChanged("NrjOM1");
          }
        }


      // Réactif1
      private string name1;
      /// <summary>
      /// Display label of slot 1; findPsi2 also uses it as the key that selects this slot.
      /// </summary>
      public string Name1
        {
        get
          {
          return name1;
          }
        set
          {
          name1 = value;
          RaisePropertyChanged("Name1");
          }
        }

      // Réactif2
      private bool ho2;
      /// <summary>
      /// Only a true value acts, through showHO2.
      /// </summary>
      public bool HO2
        {
        get
          {
          return ho2;
          }
        set
          {
          ho2 = value;
          if (ho2)
            {
            showHO2();
            }
          RaisePropertyChanged("HO2");
          }
        }

      private bool bv2;
      /// <summary>
      /// Only a true value acts, through showBV2.
      /// </summary>
      public bool BV2
        {
        get
          {
          return bv2;
          }
        set
          {
          bv2 = value;
          if (bv2)
            {
            showBV2();
            }
          RaisePropertyChanged("BV2");
          }
        }

      private string nrjHO2;
      public string NrjHO2
        {
        get
          {
          return nrjHO2;
          }
        set
          {
          nrjHO2 = value;
          RaisePropertyChanged("NrjHO2");
          }
        }

      private string nrjBV2;
      public string NrjBV2
        {
        get
          {
          return nrjBV2;
          }
        set
          {
          nrjBV2 = value;
          RaisePropertyChanged("NrjBV2");
          }
        }

      private string nrjOM2;
      /// <summary>
      /// Set by updateIndiceOM2 to "HO", "BV" or the energy of the selected orbital.
      /// </summary>
      public string NrjOM2
        {
        get
          {
          return nrjOM2;
          }
        set
          {
          nrjOM2 = value;
          RaisePropertyChanged("NrjOM2");
          }
        }

      private string name2;
      /// <summary>
      /// Label of slot 2, also matched by findPsi2.
      /// </summary>
      public string Name2
        {
        get
          {
          return name2;
          }
        set
          {
          name2 = value;
          RaisePropertyChanged("Name2");
          }
        }

      // Réactif3
      private bool ho3;
      /// <summary>
      /// Only a true value acts, through showHO3.
      /// </summary>
      public bool HO3
        {
        get
          {
          return ho3;
          }
        set
          {
          ho3 = value;
          if (ho3)
            {
            showHO3();
            }
          RaisePropertyChanged("HO3");
          }
        }

      private bool bv3;
      /// <summary>
      /// Only a true value acts, through showBV3.
      /// </summary>
      public bool BV3
        {
        get
          {
          return bv3;
          }
        set
          {
          bv3 = value;
          if (bv3)
            {
            showBV3();
            }
          RaisePropertyChanged("BV3");
          }
        }

      private string nrjHO3;
      public string NrjHO3
        {
        get
          {
          return nrjHO3;
          }
        set
          {
          nrjHO3 = value;
          RaisePropertyChanged("NrjHO3");
          }
        }

      private string nrjBV3;
      public string NrjBV3
        {
        get
          {
          return nrjBV3;
          }
        set
          {
          nrjBV3 = value;
          RaisePropertyChanged("NrjBV3");
          }
        }

      private string nrjOM3;
      public string NrjOM3
        {
        get
          {
          return nrjOM3;
          }
        set
          {
          nrjOM3 = value;
          RaisePropertyChanged("NrjOM3");
          }
        }

      private string name3;
      /// <summary>
      /// Label of slot 3, also matched by findPsi2.
      /// </summary>
      public string Name3
        {
        get
          {
          return name3;
          }
        set
          {
          name3 = value;
          RaisePropertyChanged("Name3");
          }
        }
      
      // Réactif4
      private bool ho4;
      /// <summary>
      /// Only a true value acts, through showHO4.
      /// </summary>
      public bool HO4
        {
        get
          {
          return ho4;
          }
        set
          {
          ho4 = value;
          if (ho4)
            {
            showHO4();
            }
          RaisePropertyChanged("HO4");
          }
        }

      private bool bv4;
      /// <summary>
      /// Only a true value acts, through showBV4.
      /// </summary>
      public bool BV4
        {
        get
          {
          return bv4;
          }
        set
          {
          bv4 = value;
          if (bv4)
            {
            showBV4();
            }
          RaisePropertyChanged("BV4");
          }
        }

      private string nrjHO4;
      public string NrjHO4
        {
        get
          {
          return nrjHO4;
          }
        set
          {
          nrjHO4 = value;
          RaisePropertyChanged("NrjHO4");
          }
        }

      private string nrjBV4;
      public string NrjBV4
        {
        get
          {
          return nrjBV4;
          }
        set
          {
          nrjBV4 = value;
          RaisePropertyChanged("NrjBV4");
          }
        }

      private string nrjOM4;
      public string NrjOM4
        {
        get
          {
          return nrjOM4;
          }
        set
          {
          nrjOM4 = value;
          RaisePropertyChanged("NrjOM4");
          }
        }

      private string name4;
      /// <summary>
      /// Label of slot 4, also matched by findPsi2.
      /// </summary>
      public string Name4
        {
        get
          {
          return name4;
          }
        set
          {
          name4 = value;
          RaisePropertyChanged("Name4");
          }
        }

    /// <summary>
    /// Pour savoir l'OF d'une molécule est complète
    /// </summary>
      private bool canOF1;
      /// <summary>
      /// Holds the success flag returned by OMMopac; it gates showHO1/showBV1 and whether slot 1's
      /// diagram joins the graph.
      /// </summary>
      public bool CanOF1
        {
        get
          {
          return canOF1;
          }
        set
          {
          canOF1 = value;
          RaisePropertyChanged("CanOF1");
          }
        }

      /// <summary>
      /// Pour savoir l'OF d'une molécule est complète
      /// </summary>
      private bool canOF2;
      public bool CanOF2
        {
        get
          {
          return canOF2;
          }
        set
          {
          canOF2 = value;
          RaisePropertyChanged("CanOF2");
          }
        }

      /// <summary>
      /// Pour savoir l'OF d'une molécule est complète
      /// </summary>
      private bool canOF3;
      public bool CanOF3
        {
        get
          {
          return canOF3;
          }
        set
          {
          canOF3 = value;
          RaisePropertyChanged("CanOF3");
          }
        }

      /// <summary>
      /// Pour savoir l'OF d'une molécule est complète
      /// </summary>
      private bool canOF4;
      public bool CanOF4
        {
        get
          {
          return canOF4;
          }
        set
          {
          canOF4 = value;
          RaisePropertyChanged("CanOF4");
          }
        }

      private bool afficher1;
      /// <summary>
      /// Every change recounts the displayed spectra through checkNbAffichage.
      /// </summary>
      public bool Afficher1
        {
        get
          {
          return afficher1;
          }
        set
          {
          afficher1 = value;
          checkNbAffichage();
          RaisePropertyChanged("Afficher1");
          }
        }

      private bool afficher2;
      public bool Afficher2
        {
        get
          {
          return afficher2;
          }
        set
          {
          afficher2 = value;
          checkNbAffichage();
          RaisePropertyChanged("Afficher2");
          }
        }

      private bool afficher3;
      /// <summary>
      /// Together with Afficher4 this decides AfficheOnly2 in checkNbAffichage.
      /// </summary>
      public bool Afficher3
        {
        get
          {
          return afficher3;
          }
        set
          {
          afficher3 = value;
          checkNbAffichage();
          RaisePropertyChanged("Afficher3");
          }
        }

      private bool afficher4;
      public bool Afficher4
        {
        get
          {
          return afficher4;
          }
        set
          {
          afficher4 = value;
          checkNbAffichage();
          RaisePropertyChanged("Afficher4");
          }
        }

      // Superposition à partir de la méthode de HUCKEL
      private bool superposer;
      public bool Superposer
        {
        get
          {
          return superposer;
          }
        set
          {
          superposer = value;
          RaisePropertyChanged("Superposer");
          }
        }

    /// <summary>
    /// Pour savoir s'il faut afficher que les molécules 2
    /// </summary>
      private bool afficheOnly2 ;
      /// <summary>
      /// Setting it, true or false, also forces Controle1 to true.
      /// </summary>
      public bool AfficheOnly2
        {
        get
          {
          return afficheOnly2 ;
          }
        set
          {
          afficheOnly2 = value;
          Controle1 = true;
          RaisePropertyChanged("AfficheOnly2");
          }
        }

      private bool controle1;
      /// <summary>
      /// Each write runs updateControle before notifying.
      /// </summary>
      public bool Controle1
        {
        get
          {
          return controle1;
          }
        set
          {
          controle1 = value;
          updateControle();
          RaisePropertyChanged("Controle1");
          }
        }

      private bool useHuckel;
      /// <summary>
      /// This setter only stores and notifies; Initialise(Mol) reads it as DiagrammeHuckel when it
      /// rebuilds the graph, so a change shows at the next molecule load.
      /// </summary>
      public bool UseHuckel
        {
        get
          {
          return useHuckel;
          }
        set
          {
          useHuckel = value;
          RaisePropertyChanged("UseHuckel");
          }
        }

      private bool useMopac;
      /// <summary>
      /// Stores and notifies the choice only.
      /// </summary>
      public bool UseMopac
        {
        get
          {
          return useMopac;
          }
        set
          {
          useMopac = value;
          RaisePropertyChanged("UseMopac");
          }
        }

    #endregion

    #region Fonctions Auxiliaires

      /// <summary>
      /// La propriété des orbitales frontières de la molécule
      /// </summary>
      public OrbitalesFrontieres OrbitalesFrontieres
        {
        // Initialise(OrbitalesFrontieres) sets it to a copy of the loaded record; Save and
        // UpdateBibliotheque prepare and store this copy.
        get;
        set;
        }

      /// <summary>
      /// Mise à jour avec une nouvelle molécule
      /// </summary>
      /// <param name="m"></param>
      public override void UpdateWith(Mol m)
        {
        // The identifier of the view that sent the last message selects the slot to replace; if it
        // matches none of the four, the previous reactifEnCours is kept.
        if ((ViewMessage.Identifier == MolVM.MolIdentifier))
          {
          reactifEnCours = 1;
          }
        else if (ViewMessage.Identifier == MolVM2.MolIdentifier)
          {
          reactifEnCours = 2;
          }
        else if (ViewMessage.Identifier == MolVM3.MolIdentifier)
          {
          reactifEnCours = 3;
          }
        else if (ViewMessage.Identifier == MolVM4.MolIdentifier)
          {
          reactifEnCours = 4;
          }

        // Initialise then replaces the molecule of the slot chosen above.
        Initialise(m);
        }

      /// <summary>
      /// Initialisation après avoir entré une entrée dans la base de données
      /// </summary>
      public override void Initialise(Mol ml)
        {
        // A null molecule changes nothing, neither slot nor graph.
        if (ml == null)
          return;

        string message = "";
        Tuple<bool, string> t = null;
        // reactifEnCours picks the slot; any value other than 1 to 4 only rebuilds the graph from
        // the slots already loaded.
        switch (reactifEnCours)
          {
          case 1:
            // The slot's molecule is rebuilt from ml under the slot's identifier before any
            // orbital work is done.
            SimulationMol = new Mol(MolIdentifier, ml);
            // OMMopac computes the orbitals; the flag in its result decides whether energies are
            // shown and whether the diagram joins the graph.
            t = Mol.OMMopac(ref message);
            // Raising the flag through the property also recounts the spectra.
            Afficher1 = true;
            CanOF1 = t.Item1;
            // An empty title or "Inconnu" falls back to "Espèce 1".
            Name1 = (string.IsNullOrEmpty(Mol.Titre) || Mol.Titre=="Inconnu" ? "Espèce 1" : Mol.Titre);
            NrjBV1 = (CanOF1 ? "Energie BV = " + Mol.Geometrie.DiagrammeOM.EnergieBV().ToString("0.00") + " eV" : "Erreur de calcul");
            NrjHO1 = (CanOF1 ? "Energie HO = " + Mol.Geometrie.DiagrammeOM.EnergieHO().ToString("0.00") + " eV" : "");
            // The slider range follows the orbital list: with Indice values running from 1 to 12,
            // Min1 is 0 and Max1 is 11.
            Min1 = Mol.Geometrie.DiagrammeOM.OMs[0].Indice - 1;
            Max1 = Mol.Geometrie.DiagrammeOM.OMs[Mol.Geometrie.DiagrammeOM.OMs.Count()-1].Indice - 1;
            // MiseAJour runs before centering and rendering, so the view gets the refreshed
            // molecule.
            Mol.MiseAJour();
            PossedeMol = true;

            Mol.Geometrie.Center();
            // Rendering into MolVM happens after Center, so the molecule is drawn around the
            // view's origin.
            Mol.Geometrie.Render(MolVM);
            Mol.Mode = MODE_MOL.MM_RENDER_DECORATED_3D;
            break;

          case 2:
            ei = new Mol(MolIdentifier + "_2", ml);
            // Same sequence for slot 2, working on Mol2.
            t = Mol2.OMMopac(ref message);
            Afficher2 = true;
            CanOF2 = t.Item1;
            Name2 = (string.IsNullOrEmpty(Mol2.Titre) || Mol2.Titre == "Inconnu" ? "Espèce 2" : Mol2.Titre);
            NrjBV2 = (CanOF2 ? "Energie BV = " + Mol2.Geometrie.DiagrammeOM.EnergieBV().ToString("0.00") + " eV" : "Erreur de calcul");
            NrjHO2 = (CanOF2 ? "Energie HO = " + Mol2.Geometrie.DiagrammeOM.EnergieHO().ToString("0.00") + " eV" : "");
            Min2 = Mol2.Geometrie.DiagrammeOM.OMs[0].Indice - 1;
            Max2 = Mol2.Geometrie.DiagrammeOM.OMs[Mol2.Geometrie.DiagrammeOM.OMs.Count()-1].Indice - 1;
            Mol2.MiseAJour();
            PossedeMol = true;

            Mol2.Geometrie.Center();
            Mol2.Geometrie.Render(MolVM2);
            // Molecule 2 is also rendered into MolVM1, the second view that updateIndiceOM2 draws
            // its orbital into.
            Mol2.Geometrie.Render(MolVM1);
            Mol2.Mode = MODE_MOL.MM_RENDER_DECORATED_3D;
            break;

          case 3:
            ej = new Mol(MolIdentifier + "_3", ml);
            // For slots 3 and 4 Afficher is raised before OMMopac runs; the rest of the sequence
            // matches slot 1.
            Afficher3 = true;
            t = Mol3.OMMopac(ref message);
            CanOF3 = t.Item1;
            Name3 = (string.IsNullOrEmpty(Mol3.Titre) || Mol3.Titre == "Inconnu" ? "Espèce 3" : Mol3.Titre);
            NrjBV3 = (CanOF3 ? "Energie BV = " + Mol3.Geometrie.DiagrammeOM.EnergieBV().ToString("0.00") + " eV" : "Erreur de calcul");
            NrjHO3 = (CanOF3 ? "Energie HO = " + Mol3.Geometrie.DiagrammeOM.EnergieHO().ToString("0.00") + " eV" : "");
            Min3 = Mol3.Geometrie.DiagrammeOM.OMs[0].Indice - 1;
            Max3 = Mol3.Geometrie.DiagrammeOM.OMs[Mol3.Geometrie.DiagrammeOM.OMs.Count()-1].Indice - 1;
            Mol3.MiseAJour();
            PossedeMol = true;

            Mol3.Geometrie.Center();
            Mol3.Geometrie.Render(MolVM3);
            Mol3.Mode = MODE_MOL.MM_RENDER_DECORATED_3D;
            break;

          case 4:
            ek = new Mol(MolIdentifier + "_4", ml);
            Afficher4 = true;
            t = Mol4.OMMopac(ref message);
            CanOF4 = t.Item1;
            Name4 = (string.IsNullOrEmpty(Mol4.Titre) || Mol4.Titre == "Inconnu" ? "Espèce 4" : Mol4.Titre);
            NrjBV4 = (CanOF4 ? "Energie BV = " + Mol4.Geometrie.DiagrammeOM.EnergieBV().ToString("0.00") + " eV" : "Erreur de calcul");
            NrjHO4 = (CanOF4 ? "Energie HO = " + Mol4.Geometrie.DiagrammeOM.EnergieHO().ToString("0.00") + " eV" : "");
            Min4 = Mol4.Geometrie.DiagrammeOM.OMs[0].Indice - 1;
            Max4 = Mol4.Geometrie.DiagrammeOM.OMs[Mol4.Geometrie.DiagrammeOM.OMs.Count()-1].Indice - 1;
            Mol4.MiseAJour();
            PossedeMol = true;

            Mol4.Geometrie.Center();
            Mol4.Geometrie.Render(MolVM4);
            Mol4.Mode = MODE_MOL.MM_RENDER_DECORATED_3D;
            break;
          }

        // On affiche le résultat
        SimulationGraphe = new DiagrammesOM() { OFUniquement = true, DiagrammeHuckel = UseHuckel };
        // The graph is rebuilt from scratch on every load, adding each slot whose CanOF flag is
        // set in order 1 to 4, so slots loaded earlier stay in it; Simuler(true) then redraws the
        // graph.
        if (CanOF1)
          ((DiagrammesOM)SimulationGraphe).Ajouter(Mol.Geometrie.DiagrammeOM);
        if (CanOF2)
          ((DiagrammesOM)SimulationGraphe).Ajouter(Mol2.Geometrie.DiagrammeOM);
        if (CanOF3)
          ((DiagrammesOM)SimulationGraphe).Ajouter(Mol3.Geometrie.DiagrammeOM);
        if (CanOF4)
          ((DiagrammesOM)SimulationGraphe).Ajouter(Mol4.Geometrie.DiagrammeOM);

        Simuler(true);
        }

      /// <summary>
      /// Pour trouver psi carré sur la molécule demandée
      /// </summary>
      /// <param name="molName">Nom de la molécule</param>
      /// <param name="indiceAtome">Indice de l'atome dans la molécule</param>
      /// <returns>Première valeur : trouvé ou non, deuxième : la valeur</returns>
      protected override Tuple<bool, double> findPsi2(string molName, int indiceAtome)
        {
        // Returns (false, 0) unless a slot's name matches and one of its HO/BV toggles is on.
        int indiceOM = -1;
        bool flag = false;
        double psi2 = 0d;

        // Names are tested in slot order, so if two slots carry the same label the lower slot
        // wins.
        if (molName == Name1)
          {
          // HO takes precedence over BV when both toggles are set.
          if (HO1)
            indiceOM = Mol.Geometrie.DiagrammeOM.IndiceHO;
          else if (BV1)
            indiceOM = Mol.Geometrie.DiagrammeOM.IndiceBV;
          // The HO or BV level index is mapped through IndiceOM to the orbital position before
          // PsiCarre is read for the atom.
          if (indiceOM >= 0)
            {
            flag = true;
            psi2 = Mol.Geometrie.Atoms[indiceAtome].PsiCarre(Mol.Geometrie.DiagrammeOM.IndiceOM(indiceOM));
            }
          }
        else if (molName == Name2)
          {
          if (HO2)
            indiceOM = Mol2.Geometrie.DiagrammeOM.IndiceHO;
          else if (BV2)
            indiceOM = Mol2.Geometrie.DiagrammeOM.IndiceBV;
          if (indiceOM >= 0)
            {
            flag = true;
            psi2 = Mol2.Geometrie.Atoms[indiceAtome].PsiCarre(Mol2.Geometrie.DiagrammeOM.IndiceOM(indiceOM));
            }
          }
        else if (molName == Name3)
          {
          if (HO3)
            indiceOM = Mol3.Geometrie.DiagrammeOM.IndiceHO;
          else if (BV3)
            indiceOM = Mol3.Geometrie.DiagrammeOM.IndiceBV;
          if (indiceOM >= 0)
            {
            flag = true;
            psi2 = Mol3.Geometrie.Atoms[indiceAtome].PsiCarre(Mol3.Geometrie.DiagrammeOM.IndiceOM(indiceOM));
            }
          }
        else if (molName == Name4)
          {
          if (HO4)
            indiceOM = Mol4.Geometrie.DiagrammeOM.IndiceHO;
          else if (BV4)
            indiceOM = Mol4.Geometrie.DiagrammeOM.IndiceBV;
          if (indiceOM >= 0)
            {
            flag = true;
            psi2 = Mol4.Geometrie.Atoms[indiceAtome].PsiCarre(Mol4.Geometrie.DiagrammeOM.IndiceOM(indiceOM));
            }
          }
        // Example: Name2 "Espèce 2" with HO2 on returns true and psi squared of atom indiceAtome
        // in molecule 2's HOMO.
        return new Tuple<bool, double>(flag, psi2);
        }

      /// <summary>
      /// Initialisation avec une entrée de la BD
      /// </summary>
      /// <param name="of"></param>
      public void Initialise(OrbitalesFrontieres of)
        {
        // Récupération des deux réactifs ainsi que de la molécule lié à l'OF
        OrbitalesFrontieres = new OrbitalesFrontieres(of);

        // On met à jour l'en-tête des spectres
        Afficher3 = Afficher4 = false;
        // Every slot is switched off and flagged as uncomputed before loading; each Afficher
        // assignment also recounts the spectra.
        Afficher1 = Afficher2 = false;
        CanOF2 = CanOF3 = CanOF4 = false;
        CanOF1 = false;
        // The slot molecules are dropped so a record with fewer molecules leaves no leftover from
        // the previous one.
        SimulationMol = null;
        ei = null;
        ej = null;
        ek = null;
        // All five views are cleared, including MolVM1.
        MolVM.Clear();
        MolVM1.Clear();
        MolVM2.Clear();
        MolVM3.Clear();
        MolVM4.Clear();
        // Labels are emptied before loading; findPsi2 then matches only slots that are filled
        // again.
        Name1 = Name2 = Name3 = Name4 = "";

        // A null record leaves the page fully cleared, with no molecule loaded.
        if (of != null)
          {
          // A slot is loaded only when its molecule text is non-empty; each loader below sets
          // reactifEnCours again and ends in Initialise(Mol).
          if (!string.IsNullOrEmpty(of.Molecule1))
            {
            reactifEnCours = 1;
            Afficher1 = true;
            // The stored format chooses the loader; a format other than these three loads nothing
            // for the slot.
            switch (of.Format1)
              {
              case DataBaseEntry.ChimPackDataBaseEntry:
                executeValidateDataBaseEntry(1, of.Molecule1);
                break;
              case DataBaseEntry.Smiles:
                Smile1 = of.Molecule1;
                executeValidateSmile(1);
                break;
              case DataBaseEntry.Name:
                Nom1 = of.Molecule1;
                executeValidateNom(1);
                break;
              }
            }
          // Slot 2 follows the same steps, with its own molecule text and format.
          if (!string.IsNullOrEmpty(of.Molecule2))
            {
            reactifEnCours = 2;
            Afficher2 = true;
            switch (of.Format2)
              {
              case DataBaseEntry.ChimPackDataBaseEntry:
                executeValidateDataBaseEntry(2, of.Molecule2);
                break;
              case DataBaseEntry.Smiles:
                Smile2 = of.Molecule2;
                executeValidateSmile(2);
                break;
              case DataBaseEntry.Name:
                Nom2 = of.Molecule2;
                executeValidateNom(2);
                break;
              }
            }
          if (!string.IsNullOrEmpty(of.Molecule3))
            {
            reactifEnCours = 3;
            Afficher3 = true;
            switch (of.Format3)
              {
              case DataBaseEntry.ChimPackDataBaseEntry:
                executeValidateDataBaseEntry(3, of.Molecule3);
                break;
              case DataBaseEntry.Smiles:
                Smile3 = of.Molecule3;
                executeValidateSmile(3);
                break;
              case DataBaseEntry.Name:
                Nom3 = of.Molecule3;
                executeValidateNom(3);
                break;
              }
            }
          if (!string.IsNullOrEmpty(of.Molecule4))
            {
            reactifEnCours = 4;
            Afficher4 = true;
            switch (of.Format4)
              {
              case DataBaseEntry.ChimPackDataBaseEntry:
                executeValidateDataBaseEntry(4, of.Molecule4);
                break;
              case DataBaseEntry.Smiles:
                Smile4 = of.Molecule4;
                executeValidateSmile(4);
                break;
              case DataBaseEntry.Name:
                Nom4 = of.Molecule4;
                executeValidateNom(4);
                break;
              }
            }

          // Orbital choices are applied only after all slots are loaded, so their CanOF flags are
          // known; a stored value other than "HO" or "BV" leaves the slot's index unchanged.
          if (Afficher1)
            {
            switch (of.OM1)
              {
              case "HO":
                showHO1();
                break;
              case "BV":
                showBV1();
                break;
              }
            }

          if (Afficher2)
            {
            switch (of.OM2)
              {
              case "HO":
                showHO2();
                break;
              case "BV":
                showBV2();
                break;
              }
            }

          if (Afficher3)
            {
            switch (of.OM3)
              {
              case "HO":
                showHO3();
                break;
              case "BV":
                showBV3();
                break;
              }
            }

          if (Afficher4)
            {
            switch (of.OM4)
              {
              case "HO":
                showHO4();
                break;
              case "BV":
                showBV4();
                break;
              }
            }

          // Final recount of the displayed spectra once every slot is set.
          checkNbAffichage();
          }
        }

      private void updateControle()
        {
        }

      /// <summary>
      /// Runs the base update with nothing added.
      /// </summary>
      public override void UpdateSimulation()
        {
        base.UpdateSimulation();
        }

      /// <summary>
      /// Contrôle du nombre de spectres en fonction des deux sliders de définition des molécules
      /// </summary>
      private void checkNbAffichage()
        {
        // Slots 1 and 2 are always counted, so only Afficher3 and Afficher4 change the total: with
        // Afficher3 on and Afficher4 off the count is 3 and AfficheOnly2 becomes false.
        int nSpectre = 2;
        nSpectre += (Afficher3 ? 1 : 0);
        nSpectre += (Afficher4 ? 1 : 0);

        AfficheOnly2 = (nSpectre == 2);
        if (AfficheOnly2)
          {
          Controle1 = true;
          }
        }

      /// <summary>
      /// Conversion d'un indice d'orbitale-frontière
      /// </summary>
      /// <param name="indiceOM"></param>
      private void updateIndiceOM1(int indiceOM)
        {
        // The orbital at the new index is drawn into MolVM with slot 1's settings before the
        // toggles are synced.
        drawOM(MolVM, Mol, dataOrbitale, indiceOM, 1);

        // While bloc is true, showHO1 and showBV1 return at once, so setting HO1 or BV1 below
        // cannot write Indice1 again and re-enter this method.
        bloc = true;
        HO1 = false;
        BV1 = false;
        // Clears overlay 1000, the atom tooltip, in molecule 1's view, since it shows values for
        // the previous orbital.
        Messenger.Default.Send<GenericMessage<OverlayMolMessage>>(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
          {
          OverlayTarget = OVERLAY_TARGET.OT_CLEAR,
          ViewIdentifier = Mol.Identificateur,
          Identifier = 1000,
          }));
        // Level 0 of diagram 0 is highlighted for the HOMO and level 1 for the LUMO; see
        // hilightLevel for the layout.
        if (indiceOM == Mol.Geometrie.DiagrammeOM.IndiceHO)
          {
          hilightLevel(0, 0);
          NrjOM1 = "HO";
          HO1 = true;
          }
        else if (indiceOM == Mol.Geometrie.DiagrammeOM.IndiceBV)
          {
          hilightLevel(0, 1);
          NrjOM1 = "BV";
          BV1 = true;
          }
        else
          {
          // Any other orbital shows its energy, e.g. index 5 gives "Energie OM(5) = ..." with the
          // energy to two decimals, taken from the list position IndiceOM returns.
          NrjOM1 = "Energie OM(" + indiceOM.ToString() + ") = " + Mol.Geometrie.DiagrammeOM.OMs[Mol.Geometrie.DiagrammeOM.IndiceOM(indiceOM)].Energie.ToString("0.00") + " eV";
          // Both frontier levels of diagram 0 are unselected when neither HO nor BV is chosen.
          hilightLevel(0, 0, true);
          hilightLevel(0, 1, true);
          }
        // Released only after the toggles are set, so later user clicks on HO1 or BV1 act again.
        bloc = false;
        }

      /// <summary>
      /// Conversion d'un indice d'orbitale-frontière
      /// </summary>
      /// <param name="indiceOM"></param>
      private void updateIndiceOM2(int indiceOM)
        {
        // Slot 2 clears the tooltip before drawing, and draws the same orbital into MolVM2 and
        // MolVM1.
        Messenger.Default.Send<GenericMessage<OverlayMolMessage>>(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
          {
          OverlayTarget = OVERLAY_TARGET.OT_CLEAR,
          ViewIdentifier = Mol2.Identificateur,
          Identifier = 1000,
          }));
        drawOM(MolVM2, Mol2, dataOrbitale2, indiceOM, 2);
        drawOM(MolVM1, Mol2, dataOrbitale2, indiceOM, 2);

        // Same guard as in updateIndiceOM1, stopping showHO2/showBV2 from setting Indice2 again.
        bloc = true;
        HO2 = false;
        BV2 = false;
        if (indiceOM == Mol2.Geometrie.DiagrammeOM.IndiceHO)
          {
          // Slot 2 uses diagram 1, so its frontier levels are entries 2 and 3 of the graph's level
          // list.
          hilightLevel(1, 0);
          NrjOM2 = "HO";
          HO2 = true;
          }
       else if (indiceOM == Mol2.Geometrie.DiagrammeOM.IndiceBV)
          {
          hilightLevel(1, 1);
          NrjOM2 = "BV";
          BV2 = true;
          }
        else
          {
          NrjOM2 = "Energie OM(" + indiceOM.ToString() + ") = " + Mol2.Geometrie.DiagrammeOM.OMs[Mol2.Geometrie.DiagrammeOM.IndiceOM(indiceOM)].Energie.ToString("0.00") + " eV";
          hilightLevel(1, 0, true);
          hilightLevel(1, 1, true);
          }
        bloc = false;
        }

      /// <summary>
      /// Conversion d'un indice d'orbitale-frontière pour la molécule 3
      /// </summary>
      /// <param name="indiceOM"></param>
      private void updateIndiceOM3(int indiceOM)
        {
        // Slot 3: clears the tooltip, draws the orbital, then syncs the toggles under bloc using
        // diagram 2.
        Messenger.Default.Send<GenericMessage<OverlayMolMessage>>(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
          {
          OverlayTarget = OVERLAY_TARGET.OT_CLEAR,
          ViewIdentifier = Mol3.Identificateur,
          Identifier = 1000,
          }));
        drawOM(MolVM3, Mol3, dataOrbitale3, indiceOM, 3);

        bloc = true;
        HO3 = false;
        BV3 = false;
        if (indiceOM == Mol3.Geometrie.DiagrammeOM.IndiceHO)
          {
          hilightLevel(2, 0);
          NrjOM3 = "HO";
          HO3 = true;
          }
        else if (indiceOM == Mol3.Geometrie.DiagrammeOM.IndiceBV)
          {
          hilightLevel(2, 1);
          NrjOM3 = "BV";
          BV3 = true;
          }
        else
          {
          NrjOM3 = "Energie OM(" + indiceOM.ToString() + ") = " + Mol3.Geometrie.DiagrammeOM.OMs[Mol3.Geometrie.DiagrammeOM.IndiceOM(indiceOM)].Energie.ToString("0.00") + " eV";
          hilightLevel(2, 0, true);
          hilightLevel(2, 1, true);
          }
        bloc = false;
        }

      /// <summary>
      /// Conversion d'un indice d'orbitale-frontière pour la molécule 4
      /// </summary>
      /// <param name="indiceOM"></param>
      private void updateIndiceOM4(int indiceOM)
        {
        // Slot 4: clears the tooltip, draws the orbital, then syncs the toggles under bloc using
        // diagram 3.
        Messenger.Default.Send<GenericMessage<OverlayMolMessage>>(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
          {
          OverlayTarget = OVERLAY_TARGET.OT_CLEAR,
          ViewIdentifier = Mol4.Identificateur,
          Identifier = 1000,
          }));
        drawOM(MolVM4, Mol4, dataOrbitale4, indiceOM, 4);

        bloc = true;
        HO4 = false;
        BV4 = false;
        if (indiceOM == Mol4.Geometrie.DiagrammeOM.IndiceHO)
          {
          hilightLevel(3, 0);
          NrjOM4 = "HO";
          HO4 = true;
          }
        else if (indiceOM == Mol4.Geometrie.DiagrammeOM.IndiceBV)
          {
          hilightLevel(3, 1);
          NrjOM4 = "BV";
          BV4 = true;
          }
        else
          {
          NrjOM4 = "Energie OM(" + indiceOM.ToString() + ") = " + Mol4.Geometrie.DiagrammeOM.OMs[Mol4.Geometrie.DiagrammeOM.IndiceOM(indiceOM)].Energie.ToString("0.00") + " eV";
          hilightLevel(3, 0, true);
          hilightLevel(3, 1, true);
          }
        bloc = false;
        }

      private void showHO1()
        {
        // Does nothing when slot 1 has no computed orbitals or when called from updateIndiceOM1
        // while bloc is set.
        if (!canOF1 || bloc)
          return;

        int indiceOM = Mol.Geometrie.DiagrammeOM.IndiceHO;
        // Going through the Indice1 property runs updateIndiceOM1, which redraws and sets the
        // toggles.
        Indice1 = indiceOM;
        }

      private void showBV1()
        {
        // Same guard as showHO1, then moves Indice1 to the LUMO level index.
        if (!canOF1 || bloc)
          return;

        int indiceOM = Mol.Geometrie.DiagrammeOM.IndiceBV;
        Indice1 = indiceOM;
        }

      private void showHO2()
        {
        // Same guards for slot 2, using canOF2 and bloc.
        if (!canOF2 || bloc)
          return;

        int indiceOM = Mol2.Geometrie.DiagrammeOM.IndiceHO;
        Indice2 = indiceOM;
        }

      private void showBV2()
        {
        if (!canOF2 || bloc)
          return;

        int indiceOM = Mol2.Geometrie.DiagrammeOM.IndiceBV;
        Indice2 = indiceOM;
        }

      private void showHO3()
        {
        // Same guards for slot 3, using canOF3 and bloc.
        if (!canOF3 || bloc)
          return;

        int indiceOM = Mol3.Geometrie.DiagrammeOM.IndiceHO;
        Indice3 = indiceOM;
        }

      private void showBV3()
        {
        if (!canOF3 || bloc)
          return;

        int indiceOM = Mol3.Geometrie.DiagrammeOM.IndiceBV;
        Indice3 = indiceOM;
        }

      private void showHO4()
        {
        // Same guards for slot 4, using canOF4 and bloc.
        if (!canOF4 || bloc)
          return;

        int indiceOM = Mol4.Geometrie.DiagrammeOM.IndiceHO;
        Indice4 = indiceOM;
        }

      private void showBV4()
        {
        if (!canOF4 || bloc)
          return;

        int indiceOM = Mol4.Geometrie.DiagrammeOM.IndiceBV;
        Indice4 = indiceOM;
        }


      private void clearOF(int diag)
        {
        }

    /// <summary>
    /// On marque le niveau indiceDiagramme par unSelect à false
    /// </summary>
    /// <param name="indiceDiagramme"></param>
    /// <param name="unselect"></param>
      private void hilightLevel(int indiceDiagramme, int indiceOM, bool unselect=false)
        {
        // Levels are taken two per diagram, HOMO at 2 × indiceDiagramme and LUMO just after it; if
        // the graph has fewer levels than that pair needs, nothing is marked.
        if ( 2 * indiceDiagramme + 1 >= Graphe2DVM.HardConstructions.Levels.Count())
          return ;

        // Both levels of the pair are unselected first, so at most one of them ends up selected.
        Graphe2DVM.HardConstructions.Levels[2 * indiceDiagramme].SuperSelect = false;
        Graphe2DVM.HardConstructions.Levels[2 * indiceDiagramme + 1].SuperSelect = false;
        // indiceOM 0 selects the HOMO entry and 1 the LUMO entry; for diagram 2 and LUMO that is
        // Levels[5].
        if(!unselect)
          Graphe2DVM.HardConstructions.Levels[2 * indiceDiagramme + indiceOM].SuperSelect = true;
        // The graph is told to invalidate its tool so the new selection is drawn.
        Messenger.Default.Send<GenericMessage<GrapheMessage>>(new GenericMessage<GrapheMessage>(new GrapheMessage
          {
          Cible = GRAPHE_CIBLE.invalidateTool,
          Identifier = GrapheIdentifier
          }));
        }

    #endregion
    }
  }
