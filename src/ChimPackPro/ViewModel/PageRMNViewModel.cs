/*
 * Shows an NMR spectrum on one page, either a recorded spectrum picked by title or a spectrum
 * predicted from a molecule, and keeps the graph, the 3D molecule and the display options in step.
 * Data comes in through SelectedExperimentalItem, SelectedItem, Initialise, Load,
 * updateExerciceSpectro or a transfer read in OnLoaded. Each of these sets SimulationGraphe or
 * SimulationMol and then calls UpdateSimulationExperimentale or UpdateSimulationSimulee, which run
 * Simuler and Traitement and redraw. Option setters rebuild through UpdateSimulation unless the
 * shared bloc flag is raised, so code that changes several options raises bloc first.
 * firstSimulation marks a fresh load, so the ppm window is reset only then. Dialog actions only
 * post messages through the MVVM Light messenger.
 */
using TelbeTra.Geometrie;
using Simulation;
using ChimPackPro.DataBase;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using HelixToolkit.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalteNex;
using EvroZa;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using TelbeTra;
using System.Linq;
using System.Windows.Threading;
using Spectrosopie;
using CDK;
using Xceed.Wpf.Toolkit;
using Classification;
using Orbitales;
using Cinetique;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using Composants;
using System.Xml.Linq;
using System.Windows.Ink;
using RMNSimulator;
using System.Windows.Automation;

namespace ChimPackPro.ViewModel
{
   // Gère la page du RMN 

   public class PageRMNViewModel : PageSpectreViewModel
   {
      /// <summary>
      /// Title string of the chosen recorded spectrum; the setter of SelectedExperimentalItem casts
      /// it to string to look the entry up.
      /// </summary>
      private object selectedExperimentalItem;

      /// <summary>
      /// Commands specific to this page; the shared dialog buttons are handled by overriding the
      /// base class handlers further down.
      /// </summary>
      private RelayCommand openDlogEditeurSpectreRMNImpl;
      private RelayCommand showEditeurMolImpl;
      private RelayCommand ajouterBibliothequeExperimentalImpl;
      private RelayCommand ajouterFichierExperimentalImpl;
      private RelayCommand ouvrirFichierExperimentalImpl; 

      public PageRMNViewModel() : base("")
      {
         // The graph and molecule identifiers tag messenger traffic: updateMinMax addresses its
         // message with the graph identifier and onMouseAction keeps only clicks carrying the
         // molecule identifier.
         GrapheIdentifier = "RMNGraphe";
         Graphe2DVM = new GrapheRMNViewModel(GrapheIdentifier);
         Graphe2DVM.GrandeurAxeYY = GRANDEUR_AXE_YY.NONTRACE;
         // The graph works in negated ppm, as the label placement at -pic.X further down shows, so
         // Impose(0, -10) opens on 0 to 10 ppm until a spectrum sets its own window.
         Graphe2DVM.EchelleX.Impose(0, -10);

         this.possedeMol = true;
         this.possedeGraphe = true;
         MolIdentifier = "MolRMN";
         MolVM = new MolViewModel(MolIdentifier);

         // Fields are written directly rather than through their setters, so no simulation runs
         // during construction; frequence starts at 100 and is replaced by the value of the first
         // spectrum loaded.
         flagSansCouplage = false;
         flagAfficheIntegration = false;
         flagAfficheNbH = false;
         flagSansCouplage = false;
         frequence = 100;
         forceD2O = false;

         // Stays true until the first build has fixed the ppm window; each loader sets it back to
         // true before a new spectrum.
         firstSimulation = true;

         // Initialise les Commandes

         openDlogEditeurSpectreRMNImpl = new RelayCommand(OpenDlogEditeurSpectreRMN);
         showEditeurMolImpl = new RelayCommand(ExecuteShowEditeurMol);
         ajouterBibliothequeExperimentalImpl = new RelayCommand(ExecuteAjouterBibliothequeExperimental);
         ajouterFichierExperimentalImpl = new RelayCommand(ExecuteAjouterFichierExperimental);
         ouvrirFichierExperimentalImpl = new RelayCommand(ExecuteOuvrirFichierExperimental);

         // With bloc false, option setters trigger rebuilds from now on.
         bloc = false;

      }

      public override void OnLoaded()
      {
         // The base runs first, then every category list of recorded spectra is copied from the
         // database into ListeHelper, the same sources UpdateBibliothequeExperimental refreshes
         // one at a time.
         base.OnLoaded();

         // Recup des bibliothèques exp
         ListeHelper.ListeRMNAlcane = ChimPackDB.ListeSpectresRMNAlcanes;
         ListeHelper.ListeRMNAlcene = ChimPackDB.ListeSpectresRMNAlcenes;
         ListeHelper.ListeRMNAlcyne = ChimPackDB.ListeSpectresRMNAlcynes;
         ListeHelper.ListeRMNCycle = ChimPackDB.ListeSpectresRMNCycles;
         ListeHelper.ListeRMNAromatique = ChimPackDB.ListeSpectresRMNAromatiques;
         ListeHelper.ListeRMNRX = ChimPackDB.ListeSpectresRMNRX;
         ListeHelper.ListeRMNAlcool = ChimPackDB.ListeSpectresRMNAlcools;
         ListeHelper.ListeRMNAmine = ChimPackDB.ListeSpectresRMNAmines;
         ListeHelper.ListeRMNCarbonyle = ChimPackDB.ListeSpectresRMNCarbonyles;
         ListeHelper.ListeRMNAcide = ChimPackDB.ListeSpectresRMNAcides;
         ListeHelper.ListeRMNBio = ChimPackDB.ListeSpectresRMNBio;
         ListeHelper.ListeRMNDivers = ChimPackDB.ListeSpectresRMNDivers;
         ListeHelper.ListeRMNPersonnel = ChimPackDB.ListeSpectresRMNPersonnel;
         ListeHelper.ListeRMNImage = ChimPackDB.ListeSpectresRMNImages;

         // fabrique le spectre à partir de la molécule qui vient d'un transfert

         if (((App)App.Current).Transfert != null)
         {
            // Only transfers aimed at one of the two NMR targets are handled here; any other
            // transfer is left as it is.
            if (((App)App.Current).Transfert.Cible == MODULE.RMNSim || ((App)App.Current).Transfert.Cible == MODULE.RMNExp)
            {
               if (((App)App.Current).Transfert.Param != null)
               {
                  switch (((App)App.Current).Transfert.Cible)
                  {
                     case MODULE.RMNExp:
                        // Param is read as a Mol for both targets; for the recorded target its CAS
                        // number finds a stored spectrum, and assigning that spectrum's title to
                        // SelectedExperimentalItem runs the whole experimental load.
                        var entry = ChimPackDB.SpectreRMNByCAS(((Mol)((App)App.Current).Transfert.Param).CAS);
                        if (entry != null)
                        {
                           SelectedExperimentalItem = entry.Titre;
                           // The transfer is not cleared on this path, and when no stored spectrum
                           // matches the CAS number the page simply stays as it was.
                           return;
                        }
                        break;
                     case MODULE.RMNSim:
                        // The molecule replaces the page content and is simulated; clearing
                        // Transfert afterwards keeps a later OnLoaded from simulating it again.
                        Initialise((Mol)((App)App.Current).Transfert.Param);
                        ((App)App.Current).Transfert = null;
                        break;
                     default:
                        break;
                  }
               }
            }

         }

      }
      #region Action

      public ICommand ShowEditeurSpectreRMN => openDlogEditeurSpectreRMNImpl;
      public ICommand ShowEditeurMol => showEditeurMolImpl;
      public ICommand AjouterBibliothequeExperimental => ajouterBibliothequeExperimentalImpl;
      public ICommand AjouterFichierExperimental => ajouterFichierExperimentalImpl;
      public ICommand OuvrirFichierExperimental => ouvrirFichierExperimentalImpl;

      void OpenDlogEditeurSpectreRMN()
      {

         // Each dialog action only posts a DlogMessage with this view model as sender; whatever
         // registered for GenericMessage<DlogMessage> opens the matching dialog.
         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurSpectreRMN));

      }


      void ExecuteShowEditeurMol()
      {

         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurMol));

      }
      protected override void ExecuteShowEditeur()
      {

         // Overrides of the base dialog actions put the NMR-specific dialog behind the buttons
         // shared with the other spectrum pages.
         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurRMN));
      }

      protected override void ExecuteShowDlogActivite()
      {

         // On this page the activity button of the base page opens the coupling constant dialog.
         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogConstanteCouplageInfo));
      }

      protected override void ExecuteAjouterBibliotheque()
      {

         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterRMNBibliotheque));

      }
      protected override void ExecuteAjouterFichier()
      {

         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterRMNFichier));

      }

      protected override void ExecuteOuvrirFichier()
      {

         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogLoadFichier));

      }


      /// <summary>
      /// The three experimental actions mirror the library, file and open actions above, with
      /// dialogs meant for recorded spectra.
      /// </summary>
      protected void ExecuteAjouterBibliothequeExperimental()
      {

         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterRMNBibliothequeExperimental));

      }
      protected void ExecuteAjouterFichierExperimental()
      {

         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterRMNFichierExeperimental));

      }

      protected void ExecuteOuvrirFichierExperimental()
      {

         Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogOuvrirRMNFichierExperimental));

      }

      #endregion

      #region Gestion Bibliotheques

      /// <summary>
      /// Reloads only the spectrum list whose folder name equals dossier exactly; name is not used,
      /// and an unknown folder changes nothing. Any exception is caught and dropped, so the list
      /// then keeps its previous content.
      /// </summary>
      public void UpdateBibliothequeExperimental(string dossier, string name)
      {
         try
         {

            switch (dossier)
            {
               case "Alcanes":

                  ListeHelper.ListeRMNAlcane = ChimPackDB.ListeSpectresRMNAlcanes;
                  break;

               case "Alcenes":
                  ListeHelper.ListeRMNAlcene = ChimPackDB.ListeSpectresRMNAlcenes;
                  break;

               case "Alcynes":
                  ListeHelper.ListeRMNAlcyne = ChimPackDB.ListeSpectresRMNAlcynes;
                  break;

               case "Cycles":

                  ListeHelper.ListeRMNCycle = ChimPackDB.ListeSpectresRMNCycles;
                  break;

               case "Aromatiques":
                  ListeHelper.ListeRMNAromatique = ChimPackDB.ListeSpectresRMNAromatiques;
                  break;
               case "RX":
                  ListeHelper.ListeRMNRX = ChimPackDB.ListeSpectresRMNRX;
                  break;
               case "Alcools":
                  ListeHelper.ListeRMNAlcool = ChimPackDB.ListeSpectresRMNAlcools;
                  break;

               case "Amines":
                  ListeHelper.ListeRMNAmine = ChimPackDB.ListeSpectresRMNAmines;
                  break;

               case "Carbonyles":
                  ListeHelper.ListeRMNCarbonyle = ChimPackDB.ListeSpectresRMNCarbonyles;
                  break;

               case "Acides_carboxyliques":
                  ListeHelper.ListeRMNAcide = ChimPackDB.ListeSpectresRMNAcides;
                  break;

               case "Bio":
                  ListeHelper.ListeRMNBio = ChimPackDB.ListeSpectresRMNBio;
                  break;

               case "Divers":
                  ListeHelper.ListeRMNDivers = ChimPackDB.ListeSpectresRMNDivers;
                  break;

               case "Personnel":
                  ListeHelper.ListeRMNPersonnel = ChimPackDB.ListeSpectresRMNPersonnel;
                  break;

               case "Images":
                  ListeHelper.ListeRMNImage = ChimPackDB.ListeSpectresRMNImages;
                  break;

            }
         }
         catch
         {

         }

      }

      /// <summary>
      /// Same folder dispatch for the molecule lists; there is no Images case here, so that folder
      /// leaves every molecule list untouched.
      /// </summary>
      public override void UpdateBibliotheque(string dossier, string name)
      {
         try
         {
            switch (dossier)
            {
               case "Alcanes":

                  ListeHelper.ListeAlcane = ChimPackDB.ListeMoleculesAlcanes;
                  break;
               case "Alcenes":
                  ListeHelper.ListeAlcene = ChimPackDB.ListeMoleculesAlcenes;
                  break;
               case "Alcynes":
                  ListeHelper.ListeAlcyne = ChimPackDB.ListeMoleculesAlcynes;
                  break;

               case "Cycles":

                  ListeHelper.ListeCycle = ChimPackDB.ListeMoleculesCycles;
                  break;

               case "Aromatiques":
                  ListeHelper.ListeAromatique = ChimPackDB.ListeMoleculesAromatiques;
                  break;
               case "RX":
                  ListeHelper.ListeRX = ChimPackDB.ListeMoleculesRX;
                  break;
               case "Alcools":
                  ListeHelper.ListeAlcool = ChimPackDB.ListeMoleculesAlcools;
                  break;

               case "Amines":
                  ListeHelper.ListeAmine = ChimPackDB.ListeMoleculesAmines;
                  break;

               case "Carbonyles":
                  ListeHelper.ListeCarbonyle = ChimPackDB.ListeMoleculesCarbonyles;
                  break;

               case "Acides_carboxyliques":
                  ListeHelper.ListeAcide = ChimPackDB.ListeMoleculesAcides;
                  break;

               case "Bio":
                  ListeHelper.ListeBio = ChimPackDB.ListeMoleculesBio;
                  break;

               case "Divers":
                  ListeHelper.ListeDivers = ChimPackDB.ListeMoleculesDivers;
                  break;

               case "Personnel":
                  ListeHelper.ListePersonnel = ChimPackDB.ListeMoleculesPersonnel;
                  break;

            }
         }
         catch
         {

         }

      }

      /// <summary>
      /// A molecule handed in (editor, SMILES, name, file or transfer) replaces what the page
      /// showed, as a library molecule does in SelectedItem: the graph and the options a recorded
      /// spectrum or an exercise set are reset, and UpdateSimulation predicts its spectrum.
      /// </summary>
      public override void Initialise(Mol newMol)
      {
         if (newMol != null)
         {
            // With firstSimulation true, the build that base.Initialise triggers resets the ppm
            // window to the new spectrum's range.
            firstSimulation = true;
            resetGraphe();
            // Every visibility rule that an exercise or a recorded spectrum may have turned off is
            // restored for a plain molecule.
            FlagExercice = false;
            CanChange = true;
            CanUseItem = true;
            CanAfficheSpectre = true;
            CanAfficheIntegration = true;
            CanAfficheMol = true;
            CanForceD2O = true;
            Graphe2DVM.FlagHideImage = false;
            // Clearing SimulationGraphe sends UpdateSimulation down its no-spectrum branch, so the
            // new molecule is predicted instead of the previous spectrum being redrawn.
            SimulationGraphe = null;
            // goodEntry is the name the build later writes into the app-wide exercise record.
            goodEntry = newMol.Titre;
         }
         base.Initialise(newMol);
         // Reset afterwards, so later option changes keep the ppm window the user set.
         firstSimulation = false;
      }

      /// <summary>
      /// Shows a given entry through the recorded-spectrum path. firstSimulation is left as is,
      /// false outside the loaders, so the current ppm window is kept rather than reset to the
      /// entry's range.
      /// </summary>
      public void UpdateSimulation(SpectreRMNEntryDB entry)
      {

         resetGraphe();

         FlagExercice = false;

         SimulationGraphe = entry;

         UpdateSimulationExperimentale();
      }


      /// <summary>
      /// Reacts only to left clicks coming from this page's molecule while it is in RMN_PREDIT
      /// mode; UpdateSimulationSimulee sets that mode after building a predicted SpectreRMNEntryDB,
      /// which is why the cast below holds.
      /// </summary>
      protected override void onMouseAction(GenericMessage<MolMouseAction> parametre)
      {

         // Check si l'action vient de la molécule
         if (Mol != null)
         {
            if (parametre.Content.Identificateur == MolIdentifier)
            {
               if (parametre.Content.Action == MOUSEACTION.LEFTCLICK)
               {
                  if (Mol.Mode == MODE_MOL.RMN_PREDIT)
                  {
                     // Maps the selected hydrogen to the index of its peak group. Every H of that
                     // group is then highlighted and the graph is redrawn, so the molecule and the
                     // peak show the same selection.
                     var indice = ((SpectreRMNEntryDB)SimulationGraphe).SelectMassif(Mol.Geometrie.IndiceHSelect, Graphe2DVM.SupprimeListe);

                     // Selectionne les H correspondants au pic
                     Mol.Geometrie.SelectGroupH(indice);

                     Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, false);

                     // Update la molecule
                     Mol.Geometrie.Render(MolVM);
                  }
               }
            }
         }

      }
      protected override void ExecuteShowSolutionExercice()
      {
         // The exercise's CacheIntegration may have disabled integration, so it is enabled again
         // before the base reveals the solution.
         CanAfficheIntegration = true;

         base.ExecuteShowSolutionExercice();
      }
      #endregion

      #region Gestion Save / Load
      public override void Save(string fileName)
      {

         // Nothing is written when PrepareToSave refuses. Save returns a tuple whose first item
         // tells success, and a failure is both shown in a message box and reported through
         // GlobalMessage.
         if (SimulationGraphe.PrepareToSave())
         {
            var res = SpectreRMNEntryDB.Save((SpectreRMNEntryDB)SimulationGraphe, fileName);
            if (res.Item1)
            {
               GlobalMessage(GlobalInfoMessage.Message_save_good, 5);
            }
            else
            {
               System.Windows.MessageBox.Show("Erreur dans l'écriture du fichier : " + fileName);
               GlobalMessage(GlobalInfoMessage.Message_save_bad, 5);
            }
         }

      }

      public override void Load(string fileName)
      {

         // Load returns the entry in Item1, or null on failure. A loaded entry is rebuilt through
         // UpdateSimulation, which picks the path from the entry's origin.
         var tuple = SpectreRMNEntryDB.Load(fileName);
         if (tuple.Item1 != null)
         {
            SimulationGraphe = tuple.Item1;
            UpdateSimulation();
         }

         else
         {

            System.Windows.MessageBox.Show("Erreur dans l'ouverture du fichier : " + fileName);
         }

      }

      #endregion

      #region Accesseurs

      public object SelectedExperimentalItem
      {
         get => selectedExperimentalItem;
         set
         {
            selectedExperimentalItem = value;
            // Only a non-null title loads anything; null just clears the field and leaves the
            // graph and molecule as they were.
            if (value != null)
            {
               firstSimulation = true;
               // bloc keeps FlagSansCouplage and the other setters below from each starting a
               // rebuild; the single rebuild happens in UpdateSimulationExperimentale.
               bloc = true;
               resetGraphe();

               FlagExercice = false;

               SimulationGraphe = ChimPackPro.DataBase.ChimPackDB.SpectreRMNByTitre((string)value);

               FlagSansCouplage = false;
               // Recorded spectra can't be changed. An estimated spectrum (ESTIME) also turns off
               // spectrum display and item use and hides the image, and integration is offered
               // only for a NUMERISE spectrum.
               CanChange = false;
               CanAfficheSpectre = ((SpectreRMNEntryDB)SimulationGraphe).OrigineSpectre != ORIGINE_SPECTRE.ESTIME;
             
               // On peut changer la solution
               CanUseItem = (((SpectreRMNEntryDB)SimulationGraphe).OrigineSpectre != ORIGINE_SPECTRE.ESTIME);
               // On affiche l'integration pour le spectre source
               CanAfficheIntegration = (((SpectreRMNEntryDB)SimulationGraphe).OrigineSpectre == ORIGINE_SPECTRE.NUMERISE);

               // On cache l'image pour les spectres estimés
               Graphe2DVM.FlagHideImage = (((SpectreRMNEntryDB)SimulationGraphe).OrigineSpectre == ORIGINE_SPECTRE.ESTIME);
               bloc = false;

               // Met à jour le graphe
               if (SimulationGraphe != null)
               {
                  // The title is kept in goodEntry for the exercise record written at the end of
                  // the build.
                  goodEntry = (string)value;
                  UpdateSimulationExperimentale();
               }
               firstSimulation = false;

            }

            RaisePropertyChanged();
         }
      }


      public object SelectedItem
      {
         get => selectedItem;
         set
         {
            selectedItem = value;
            if (value != null)
            {
               // For a library molecule, everything a recorded spectrum or an exercise restricted
               // is reopened while bloc is raised, so none of these setters triggers a rebuild of
               // its own.
               firstSimulation = true;

               resetGraphe();

               bloc = true;
               FlagExercice = false;
               CanChange = true;
               CanUseItem = true;

               // Reset
               FlagSansCouplage = false;
               CanAfficheSpectre = true;
               CanAfficheIntegration = true;
               CanAfficheMol = true;
               Graphe2DVM.FlagHideImage = false;
               CanForceD2O = true;
               // The ForceD2O setter writes its own solvent text, so Solvant is set after it to
               // finish on the neutral value.
               ForceD2O = false;
               Solvant = "Non précisé";
               
               bloc = false;

               MolEntry = (string)SelectedItem;


               // charge la molécule
               SimulationMol = ChimPackDB.MolByName(MolIdentifier, MolEntry);

               // Met à jour le graphe
               UpdateSimulationSimulee();

               goodEntry = (string)selectedItem;

               firstSimulation = false;
               
            }

            RaisePropertyChanged();
         }
      }

      protected override void updateExerciceSpectro(ExerciceSpectroEntryDB exo)
      {
         // An exercise that names no NMR spectrum at all is ignored, and the page is left
         // unchanged.
         if (string.IsNullOrEmpty(exo.SpectreRMNExpName) && string.IsNullOrEmpty(exo.SpectreRMNSimuleName))
         {

            return;

         }


         // FlagExercice is set before the base call and the flag changes, so any rebuild they
         // cause rereads the exercise instead of the library item.
         FlagExercice = true;

         base.updateExerciceSpectro(exo);
         bloc = true;
         // bloc groups the visibility changes: the exercise can hide integration and the molecule,
         // and integration always starts unticked.
         CanAfficheIntegration = !exo.CacheIntegration;
         FlagAfficheIntegration = false;

         CanAfficheMol = !exo.CacheMolecule;
         FlagAfficheMol = !exo.CacheMolecule;

         Graphe2DVM.FlagHideImage = false;
         bloc = false;

         firstSimulation = true;

         // The recorded spectrum name wins when both names are set. Its statement, answer and info
         // texts are copied onto the entry, and the build passes them on to the molecule.
         if (!string.IsNullOrEmpty(exo.SpectreRMNExpName))
         {
            SimulationGraphe = ChimPackPro.DataBase.ChimPackDB.SpectreRMNByTitre(exo.SpectreRMNExpName);
            // A title that is not in the database stops here, with firstSimulation reset so that a
            // later build keeps the window.
            if (SimulationGraphe == null) { firstSimulation = false; return; }
            SimulationGraphe.EnonceExercice = exo.EnonceExercice; SimulationGraphe.ReponseExercice = exo.ReponseExercice;
            SimulationGraphe.InfoExercice = exo.InfoExercice;

            goodEntry = exo.SpectreRMNExpName;
            UpdateSimulationExperimentale();
         }
         else if (!string.IsNullOrEmpty(exo.SpectreRMNSimuleName))
         {

            // Otherwise the named library molecule is loaded and given the exercise texts; because
            // FlagExercice is set, UpdateSimulationSimulee copies them onto the predicted entry.
            MolEntry = exo.SpectreRMNSimuleName;
            SimulationMol = ChimPackPro.DataBase.ChimPackDB.MolByName(MolIdentifier, MolEntry);
            SimulationMol.EnonceExercice = exo.EnonceExercice; SimulationMol.ReponseExercice = exo.ReponseExercice;
            SimulationMol.InfoExercice = exo.InfoExercice;

            goodEntry = MolEntry;
            UpdateSimulationSimulee();
         }
         firstSimulation = false;
      }

      bool flagSansCouplage;
      public bool FlagSansCouplage
      {
         get => flagSansCouplage;
         set
         {
            flagSansCouplage = value;
            // Each display option setter stores its value and, unless bloc is raised, rebuilds
            // everything through UpdateSimulation. Loaders raise bloc so that several options
            // change with a single rebuild.
            if (!bloc)
            {
               UpdateSimulation();
            }

            RaisePropertyChanged();
         }
      }

      bool flagAfficheIntegration;
      public bool FlagAfficheIntegration
      {
         get => flagAfficheIntegration;
         set
         {
            flagAfficheIntegration = value;
            if (!bloc)
            {

               UpdateSimulation();
            }
            RaisePropertyChanged();
         }
      }

      bool flagAfficheNbH;
      public bool FlagAfficheNbH
      {
         get => flagAfficheNbH;
         set
         {
            flagAfficheNbH = value;
            if (!bloc)
            {

               UpdateSimulation();
            }
            RaisePropertyChanged();
         }
      }

      double frequence;
      public double Frequence
      {
         get => frequence;
         set
         {
            frequence = value;
            if (!bloc)
            {
               // The graph constructions receive the new frequency before the rebuild draws with
               // it.
               Graphe2DVM.Constructions.UpdateFrequence(frequence);
               UpdateSimulation();
            }
            RaisePropertyChanged();
         }
      }

      bool canForceD2O;
      public bool CanForceD2O
      {
         get => canForceD2O;
         set
         {
            canForceD2O = value;
            RaisePropertyChanged();
         }
      }

      bool forceD2O;
      public bool ForceD2O
      {
         get => forceD2O;
         set
         {
            forceD2O = value;
            // The solvent text follows the option: D2O when forced. When cleared, it becomes Non
            // précisé for a predicted spectrum and ? otherwise, including when no spectrum is
            // loaded.
            if (forceD2O)
            {
               Solvant = "D2O";
            }
            else
            {
               if (SimulationGraphe != null && ((SpectreRMNEntryDB)SimulationGraphe).OrigineSpectre == ORIGINE_SPECTRE.SIMULATION)
               {
                  Solvant = "Non précisé";
               }
               else
               {
                  Solvant = "?";
               }

            }
            // The rebuild hands ForceD2O to a predicted entry as its D2O coefficient, 1 or 0, and
            // as its solvent name.
            if (!bloc)
            {
               UpdateSimulation();
            }
            RaisePropertyChanged();
         }
      }

      bool canChange;
      public bool CanChange
      {
         get => canChange;
         set
         {
            canChange = value;
            RaisePropertyChanged();
         }

      }

      string solvant;
      public string Solvant
      {
         get => solvant;
         set
         {
            solvant = value;
            RaisePropertyChanged();
         }
      }

      bool canUseItem;
      public bool CanUseItem
      {
         get => canUseItem;
         set
         {
            canUseItem = value;
            RaisePropertyChanged();
         }
      }

      bool canAfficheIntegration;
      public bool CanAfficheIntegration
      {
         get => canAfficheIntegration;
         set
         {
            canAfficheIntegration = value;
            RaisePropertyChanged();
         }
      }

      /// <summary>
      /// Each bound updates the axis at once, so setting MinPPM and then MaxPPM sends two updates,
      /// and the first one still carries the old maximum.
      /// </summary>
      double minPPM;
      public double MinPPM
      {
         get => minPPM;
         set
         {
            minPPM = value;
            updateMinMax();
            RaisePropertyChanged();
         }
      }
      double maxPPM;
      public double MaxPPM
      {
         get => maxPPM;
         set
         {
            maxPPM = value;
            updateMinMax();
            RaisePropertyChanged();
         }
      }

      /// <summary>
      /// The Origine bounds keep the range of the spectrum as loaded, ordered from low to high,
      /// next to the window the user edits.
      /// </summary>
      double minPPMOrigine;
      public double MinPPMOrigine
      {
         get => minPPMOrigine;
         set
         {
            minPPMOrigine = value;
            RaisePropertyChanged();
         }
      }
      double maxPPMOrigine;
      public double MaxPPMOrigine
      {
         get => maxPPMOrigine;
         set
         {
            maxPPMOrigine = value;
            RaisePropertyChanged();
         }
      }

      /// <summary>
      /// Writes the ppm window into the X scale of GrapheInfo and reassigns GrapheInfo. It then
      /// posts a simulationChanged message with newX and this page's graph identifier, so the graph
      /// bearing that identifier rereads its X range.
      /// </summary>
      void updateMinMax()
      {

         GrapheInfo.AxeInfoX.EchelleParam.Impose(-MinPPM, -MaxPPM);

         var info = GrapheInfo;
         info.AxeInfoX.EchelleParam.Impose(MinPPM, MaxPPM);

         GrapheInfo = info;

         Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Cible = GRAPHE_CIBLE.simulationChanged, Message = "newX", Info = null, Identifier = this.GrapheIdentifier }));

      }
      #endregion
      #region Appel Simulation
      /// <summary>
      /// Redraws the stored spectrum entry in SimulationGraphe and does nothing when there is none.
      /// </summary>
      private void UpdateSimulationExperimentale()
      {

         if (SimulationGraphe == null)
         {
            return;
         }

         // Update les valeurs de bases
         base.UpdateSimulation();

         // The molecule of any earlier prediction is dropped; if the entry names a molecule of its
         // own, it is loaded further down.
         SimulationMol = null;
         MolEntry = "";

         ((SpectreRMNEntryDB)SimulationGraphe).FlagAfficheIntegration = FlagAfficheIntegration;

         ((SpectreRMNEntryDB)SimulationGraphe).FlagAfficheSpectre = FlagAfficheSpectre;

         // bloc is raised because the Frequence setter would otherwise call UpdateSimulation,
         // which for a NUMERISE entry leads straight back into this method.
         bloc = true;

         JdxRec infoJDX = new JdxRec();

         // ? stays the solvent when the origin gives none or its info can't be read.
         Solvant = "?";

         GlobalMessage("Spectre expérimental", 0);


         switch (((SpectreRMNEntryDB)SimulationGraphe).OrigineSpectre)
         {
            case ORIGINE_SPECTRE.COURS:
               // fabriqué pour le cours ou alors ddriver de ChimSol
               // On récup les infos séparées par des #

               string[] infos = SimulationGraphe.Info.Replace(".", ",").Split(new char[1] { '#' });

               // COURS info is a #-separated list of KEY=value parts. Dots were turned into
               // commas, which suits double.Parse under a culture that uses a decimal comma. For
               // example FREQUENCE=300.5#SOLVANT=CDCl3 gives Frequence 300.5 and Solvant CDCl3.
               foreach (var info in infos)
               {
                  var matches = info.Split(new char[1] { '=' });
                  if (matches[0].Contains("FREQUENCE"))
                  {
                     Frequence = double.Parse(matches[1]);
                  }

                  if (matches[0].Contains("SOLVANT"))
                  {
                     Solvant = matches[1];
                  }
               }

               break;
            case ORIGINE_SPECTRE.TABLEAU:
               // Spectre fabriqué par l'utilisateur

               Frequence = ((SpectreRMNEntryDB)SimulationGraphe).Frequence;
               // TABLEAU entries carry their frequency and solvent in fields of their own.
               Solvant = ((SpectreRMNEntryDB)SimulationGraphe).Solvant;

               break;
            case ORIGINE_SPECTRE.NUMERISE:
               // Spectre issue de Mestrenova
               if (infoJDX.Decompile(SimulationGraphe.Info))
               {
                  ((SpectreRMNEntryDB)SimulationGraphe).Frequence = infoJDX.frequence;
                  Frequence = Math.Round(infoJDX.frequence);
                  Solvant = infoJDX.solvant;
               }


               break;

            // Estimated and drawn spectra keep the previous frequency and the ? solvent.
            case ORIGINE_SPECTRE.ESTIME:
               break;

            case ORIGINE_SPECTRE.DESSIN:
               break;

            default:
               break;
         }

         bloc = false;

         // Lance la simulation
         Simuler(true);

         Traitement(TRAITEMENT.RMN, FLAG_AXE.Y, "", "", Graphe2DVM.SupprimeListe);

         // Only a fresh load resets the window. The entry's Min and Max are put in order, so Min
         // 12 and Max -0.5 give -0.5 to 12 ppm, and are copied into both the origin bounds and the
         // editable bounds.
         if (firstSimulation)
         {
            var pMin = ((SpectreRMNEntryDB)SimulationGraphe).Min;
            var pMax = ((SpectreRMNEntryDB)SimulationGraphe).Max;
            MinPPMOrigine = Math.Min(pMin, pMax);
            MaxPPMOrigine = Math.Max(pMin, pMax);

            MinPPM = MinPPMOrigine;
            MaxPPM = MaxPPMOrigine;
         }

         // Update le nbH
         Graphe2DVM.NbHEnTout = 20;
         // NbHEnTout was just set to a default of 20; it becomes the molecule's non-acidic H count
         // further down when the entry's molecule is found.
         Graphe2DVM.Frequence = Frequence;

         Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, false);

         // Update les labels des nombres de protons

         Graphe2DVM.Constructions.Labels.Clear();

         // Labels are cleared on every build, so turning the option off removes them. When it is
         // on, each peak group without exchangeable H gets a green H count at -pic.X, 0.05 above
         // its top, which fits the graph's negated-ppm axis.
         if (FlagAfficheNbH)
         {

            if (((SpectreRMNEntryDB)SimulationGraphe).SpectreRMN != null)
            {
               foreach (Massif m in ((SpectreRMNEntryDB)SimulationGraphe).SpectreRMN.SimulatedSpectrum)
               {
                  if (!m.HEchangeable)
                  {
                     var Offset = m.Delta;
                     var nH = m.NbH;

                     var pic = m.max(PIC.DELTA, 0);

                     EvroZa.Label label = new EvroZa.Label(Graphe2DVM.GrapheIdentifier, new Point(-pic.X, pic.Y + 0.05), nH.ToString());
                     label.Couleur = Colors.Green;
                     Graphe2DVM.Constructions.Labels.Add(label);
                  }

               }

               Graphe2DVM.Constructions.setAction(ACTION.aucune);

            }
         }


         // Si possede molNom

         var tuple = ((SpectreRMNEntryDB)SimulationGraphe).PossedeMol();

         // PossedeMol reports whether the entry names a molecule and which one; ContainsMol then
         // looks it up under this page's identifier.
         if (tuple.Item1)
         {
            var findtuple = ChimPackDB.ContainsMol(MolIdentifier, tuple.Item2);
            if (findtuple.Item1)
            {
               SimulationMol = findtuple.Item2;

               if (Mol != null)
               {

                  // Mets à jour l'exercice 
                  Mol.EnonceExercice = SimulationGraphe.EnonceExercice;
                  Mol.InfoExercice = SimulationGraphe.InfoExercice;
                  Mol.ReponseExercice = SimulationGraphe.ReponseExercice;

                  // The exercise texts go from the entry to the molecule before it is refreshed;
                  // outside exercise mode the molecule panel is also shown.
                  Mol.MiseAJour();
                  if (!FlagExercice)
                  {
                     CanAfficheMol = true;
                     FlagAfficheMol = true;
                  }

                  if (firstSimulation)
                  {
                     // checkTransfert runs only on the first build of a load, not when an option
                     // changes.
                     checkTransfert("RMNExp");
                  }

                  // on update la molecule
                  Mol.Geometrie.Center();
                  Mol.Geometrie.Render(MolVM);
                  
                  // Mode RMN rather than RMN_PREDIT keeps onMouseAction from mapping clicks onto
                  // the peaks of a recorded spectrum.
                  Mol.Mode = MODE_MOL.RMN;

                  // The integration total then uses the molecule's count of non-acidic H instead
                  // of the default 20.
                  Graphe2DVM.NbHEnTout = Mol.NbHNonAcide;
               }
            }
            else
            {
               // Cache la mol
               PossedeMol = false;
               // A named molecule that is missing from the database hides the molecule panel.
               CanAfficheMol = false;
               FlagAfficheMol = false;
            }
         }

         if (!FlagExercice)
         {

            // Outside exercise mode, the app-wide exercise record follows what the page shows: the
            // recorded name is filled and the simulated one cleared, the mirror of
            // UpdateSimulationSimulee. In exercise mode the record is left alone, because
            // UpdateSimulation reloads the exercise from it.
            if (((App)App.Current).ExerciceSpectro == null)
            {
               ((App)App.Current).ExerciceSpectro = new ExerciceSpectroEntryDB();
            }
            ((App)App.Current).ExerciceSpectro.CASMol = Mol == null ? "" : Mol.CAS;
            ((App)App.Current).ExerciceSpectro.SpectreRMNSimuleName = "";
            ((App)App.Current).ExerciceSpectro.SpectreRMNExpName = goodEntry;
         }
      }
      /// <summary>
      /// Predicts a spectrum from SimulationMol and returns at once when none is loaded.
      /// </summary>
      private void UpdateSimulationSimulee()
      {
         if (SimulationMol == null)
         {
            return;
         }

         // SimulationGraphe is cleared first, so a failed conversion leaves no stale spectrum and
         // every step guarded below is skipped.
         SimulationGraphe = null;

         GlobalMessage("Simulation en cours !", 0);

         Mol.MiseAJour();


         PossedeMol = true;
         // on update la molecule
         Mol.Geometrie.Center();
         Mol.Geometrie.Render(MolVM);
         // RMN_PREDIT turns on the hydrogen-to-peak selection in onMouseAction.
         Mol.Mode = MODE_MOL.RMN_PREDIT;


         // The geometry is converted to a CDK molecule. Only a successful conversion yields a
         // predicted entry, built with the page's frequency and a solvent of D2O or Inconnu.
         Tuple<bool, CDK.Molecule> tuple = TelbeTra.Geometrie.Geometrie.Convert_mol_to_cdk(Mol.Geometrie);

         if (tuple.Item1)
         {
            // The molecule panel is ticked only when it is allowed and no exercise is running, so
            // an exercise that hides the molecule keeps it hidden.
            if (CanAfficheMol && !FlagExercice) {
               FlagAfficheMol=true;
            }

            SimulationGraphe = new SpectreRMNEntryDB(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.SIMULATION, FORMAT_SPECTRE.NS, Mol.Dossier, Mol.Name, Mol.SmileString, tuple.Item2, Frequence, ForceD2O ? "D2O" : "Inconnu");

         }

         if (SimulationGraphe != null)
         {
            // In exercise mode the texts come from the molecule, where updateExerciceSpectro
            // placed them.
            if (FlagExercice)
            {
              // Mets à jour l'exercice 
              SimulationGraphe.EnonceExercice = SimulationMol.EnonceExercice; SimulationGraphe.InfoExercice = SimulationMol.InfoExercice; SimulationGraphe.ReponseExercice = SimulationMol.ReponseExercice;
            }
            base.UpdateSimulation();
            // The page options are pushed into the entry before the rebuild: the frequency, a D2O
            // coefficient of 1 or 0, the display flags, and couplings shown unless
            // FlagSansCouplage is set.
            bloc = true;

            ((SpectreRMNEntryDB)SimulationGraphe).Frequence = Frequence;
            ((SpectreRMNEntryDB)SimulationGraphe).CoeffD2O = ForceD2O ? 1 : 0;
            ((SpectreRMNEntryDB)SimulationGraphe).FlagAfficheIntegration = FlagAfficheIntegration;
            ((SpectreRMNEntryDB)SimulationGraphe).FlagAfficheSpectre = FlagAfficheSpectre;
            ((SpectreRMNEntryDB)SimulationGraphe).FlagAfficheCouplage = !FlagSansCouplage;
            bloc = false;


            // Update les valeurs de bases
            base.UpdateSimulation();


            // Lance la simulation
            Simuler(true);

            Traitement(TRAITEMENT.RMN, FLAG_AXE.Y, "", "", Graphe2DVM.SupprimeListe);

            // As with recorded spectra, a fresh load sets both ppm windows from the entry's
            // ordered Min and Max; it also checks for a pending transfer to the simulated target.
            if (firstSimulation)
            {
               var pMin = ((SpectreRMNEntryDB)SimulationGraphe).Min;
               var pMax = ((SpectreRMNEntryDB)SimulationGraphe).Max;
               MinPPMOrigine = Math.Min(pMin, pMax);
               MaxPPMOrigine = Math.Max(pMin, pMax);

               MinPPM = MinPPMOrigine;
               MaxPPM = MaxPPMOrigine;

               checkTransfert("RMNSim");

            }

            // Update le nbH
            Graphe2DVM.NbHEnTout = ((SpectreRMNEntryDB)SimulationGraphe).SpectreRMN.nbProtonsEnTout();
            // The integration total is the predicted spectrum's own proton count.
            Graphe2DVM.Frequence = Frequence;


            Graphe2DVM.MiseAJour(SimulationGraphe.Resultats, Memoire, false);

            // Update les labels des nb de protons
            Graphe2DVM.Constructions.Labels.Clear();


            // Unlike the recorded case, exchangeable protons are labelled unless D2O is forced.
            // The second argument of max is the same 1 or 0 D2O coefficient given to the entry.
            if (FlagAfficheNbH && ((SpectreRMNEntryDB)SimulationGraphe).SpectreRMN != null)
            {
               foreach (Massif m in ((SpectreRMNEntryDB)SimulationGraphe).SpectreRMN.SimulatedSpectrum)
               {
                  if (!m.HEchangeable || !ForceD2O)
                  {
                     var Offset = m.Delta;
                     var nH = m.NbH;

                     var pic = m.max(PIC.DELTA, ForceD2O ? 1 : 0);

                     EvroZa.Label label = new EvroZa.Label(Graphe2DVM.GrapheIdentifier, new Point(-pic.X, pic.Y + 0.05), nH.ToString());
                     label.Couleur = Colors.Green;
                     Graphe2DVM.Constructions.Labels.Add(label);
                  }

               }

               Graphe2DVM.Constructions.setAction(ACTION.aucune);

            }
         }

         // Records the simulated name and clears the recorded one, unless an exercise is running.
         if (!FlagExercice)
         {

            if (((App)App.Current).ExerciceSpectro == null)
            {
               ((App)App.Current).ExerciceSpectro = new ExerciceSpectroEntryDB();
            }
            ((App)App.Current).ExerciceSpectro.CASMol = Mol == null ? "" : Mol.CAS;
            ((App)App.Current).ExerciceSpectro.SpectreRMNSimuleName = goodEntry;
            ((App)App.Current).ExerciceSpectro.SpectreRMNExpName = "";
         }

         GlobalMessage("Spectre RMN simulé", 0);
      }

      /// <summary>
      /// Entry point for every option setter. It rebuilds from the loaded exercise in exercise
      /// mode, otherwise from the molecule when there is no spectrum yet, and otherwise from the
      /// spectrum's origin. Origins other than SIMULATION and NUMERISE are not rebuilt here.
      /// </summary>
      public override void UpdateSimulation()
      {

         base.UpdateSimulation();

         // In exercise mode every option change reloads the exercise, which sets firstSimulation
         // again, so each time the ppm window goes back to the spectrum's full range.
         if (FlagExercice)
         {
            updateExerciceSpectro(((App)App.Current).ExerciceSpectro);
         }
         else if (SimulationGraphe == null)
         {
            // No spectrum yet: the molecule Initialise handed in is simulated.
            UpdateSimulationSimulee();
         }
         else if (SimulationGraphe != null)
         {
            switch (((SpectreRMNEntryDB)SimulationGraphe).OrigineSpectre)
            {
               case ORIGINE_SPECTRE.SIMULATION:
                  UpdateSimulationSimulee();
                  break;

               case ORIGINE_SPECTRE.NUMERISE:
                  UpdateSimulationExperimentale();
                  break;
               default:
                  break;
            }

         }
      }

      #endregion
      /// <summary>
      /// Builds a spectrum straight from the peak data handed in; nbMassif, nbH, delta and
      /// couplages go unchanged to CalculSpectre. A Mol labelled RMN is created when none is shown,
      /// the molecule panel is hidden and the curve is recomputed; the ppm window and the H labels
      /// are not touched here.
      /// </summary>
      public void ChangeSpectre(int nbMassif, int[] nbH, double[] delta, double[,] couplages)
      {
         if (Mol == null)
         {
            SimulationMol = new Mol("RMN");
         }

         SimulationGraphe = new SpectreRMNEntryDB();

         (SimulationGraphe as SpectreRMNEntryDB).CalculSpectre(nbMassif, nbH, delta, couplages);

         PossedeMol = false; FlagAfficheMol = false;


         Simuler(true);

         Traitement(TRAITEMENT.RMN, FLAG_AXE.Y, "", "", Graphe2DVM.SupprimeListe);

      }

      /// <summary>
      /// Changes the shifts and couplings of the current entry in place and recomputes.
      /// SimulationGraphe must already be a SpectreRMNEntryDB, as ChangeSpectre leaves it, because
      /// the as cast gives null otherwise.
      /// </summary>
      public void MiseAJourSpectre(double[] delta, double[,] couplages)
      {
         (SimulationGraphe as SpectreRMNEntryDB).MiseAJourSpectre(delta, couplages);

         Simuler(true);

         Traitement(TRAITEMENT.RMN, FLAG_AXE.Y, "", "", Graphe2DVM.SupprimeListe);
      }



   }



}
