/*
 * Drives an infrared spectrum page: it fills the per-family spectrum lists from the database,
 * shows the spectrum the user picks along with its molecule, and sends dialog requests through the
 * messenger. On load every IR folder is refreshed, then a pending transfer aimed at IR that
 * carries a molecule selects that molecule's spectrum by CAS through the SelectedItem setter.
 * Choosing a title or opening an exercise sets SimulationGraphe and runs UpdateSimulation, which
 * simulates, processes the Y axis, then looks up and renders the molecule. The firstSimulation
 * flag is raised only around selection-driven updates, so the transfer check runs only on those.
 */
using EvroZa;
using TelbeTra;
using JalteNex;
using Composants;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using Spectrosopie;
using System;


namespace ChimPackPro.ViewModel
{
    public class PageIRViewModel : PageSpectreViewModel
    {
        /// <summary>
        /// The identifiers given here are reused later: MolIdentifier scopes the molecule lookup in
        /// ContainsMol, and MolVM is the target the molecule geometry renders into.
        /// </summary>
        public PageIRViewModel() : base("TableSpectresIR")
        {
            GrapheIdentifier = "SpectreIR";
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier);
            possedeMol = true;
            possedeGraphe = true;

            MolIdentifier = "MolIR";
            MolVM = new MolViewModel(MolIdentifier);
        }
     

        public override void OnLoaded()
        {
            // The base load runs first, then the folder lists are filled, and only after that is a
            // pending transfer applied.
            base.OnLoaded();     
          
            // Every folder of the IR gallery is loaded on page load; the empty name means no
            // particular spectrum is targeted.
            foreach (string s in DataBase.ChimPackDB.ListeDossiersSpectresIR)
            {
                UpdateBibliotheque(s, "");
            }

            #region Transfert
            var act = (App.Current as App).Transfert;

            if (act != null && act.Cible == MODULE.IR && act.Param != null)
            {             
                // The Param is read as a Mol and its CAS keys the lookup; when no IR spectrum has
                // that CAS the selection is left unchanged.
                SpectreIREntryDB spec = DataBase.ChimPackDB.SpectreIRByCAS((act.Param as Mol).CAS);

                if (spec != null)
                {
                    // Assigning the title goes through the setter, which loads and simulates the
                    // spectrum instead of merely storing it.
                    SelectedItem = spec.Titre;
                }
            }
            #endregion
        }
     


        /// <summary>
        /// Each of these overrides only posts a GenericMessage&lt;DlogMessage&gt; with this view
        /// model as sender; whichever listener is registered for that message opens the matching
        /// dialog.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurIR));
        }

        protected override void ExecuteShowDlogActivite()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogOpenDlogVibration));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterIRBibliotheque));
        }

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterIRFichier));
        }

        protected override void ExecuteOuvrirFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogLoadFichier));
        }



        /// <summary>
        /// Maps a folder name to the matching ListeHelper list. Labels are exact, case-sensitive
        /// strings, so an unknown folder matches no case and changes nothing. Any exception is
        /// caught and discarded, so a failing folder keeps its previous list and the OnLoaded loop
        /// goes on to the next one.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
           
            try
            {

                switch (dossier)
                {

                    case "Alcanes":
                        ListeHelper.ListeAlcane = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRAlcanes;

                        break;

                    case "Alcenes":
                        ListeHelper.ListeAlcene = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRAlcenes;

                        break;

                    case "Alcynes":
                        ListeHelper.ListeAlcyne = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRAlcynes;

                        break;

                    case "Cycles":
                        ListeHelper.ListeCycle = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRCycles;

                        break;

                    case "Aromatiques":
                        ListeHelper.ListeAromatique = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRAromatiques;

                        break;

                    case "RX":
                        ListeHelper.ListeRX = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRRX;

                        break;

                    case "Alcools":
                        ListeHelper.ListeAlcool = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRAlcools;

                        break;

                    case "Amines":
                        ListeHelper.ListeAmine = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRAmines;

                        break;


                    case "Carbonyles":
                        ListeHelper.ListeCarbonyle = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRCarbonyles;

                        break;

                    case "Acides_carboxyliques":
                        ListeHelper.ListeAcide = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRAcides;

                        break;

                    case "Esters":
                        // These four families are read by passing their folder to ListeSpectresIR,
                        // not through a dedicated list property.
                        ListeHelper.ListeEsters = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIR(ChimPackPro.DataBase.ChimPackDB.DossierEsters);
                        break;

                    case "Amides":
                        ListeHelper.ListeAmides = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIR(ChimPackPro.DataBase.ChimPackDB.DossierAmides);
                        break;

                    case "Anhydrides_acides":
                        ListeHelper.ListeAnhydrideAcides = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIR(ChimPackPro.DataBase.ChimPackDB.DossierAnhydrideAcides);
                        break;

                    case "Nitriles":
                        ListeHelper.ListeNitriles = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIR(ChimPackPro.DataBase.ChimPackDB.DossierNitriles);
                        break;

                    case "Bio":
                        ListeHelper.ListeBio = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRBio;

                        break;

                    case "Divers":
                        ListeHelper.ListeDivers = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRDivers;

                        break;


                    case "Personnel":
                        ListeHelper.ListePersonnel = ChimPackPro.DataBase.ChimPackDB.ListeSpectresIRPersonnel;

                        break;

                }

            }
            catch
            {

            }
        }

        #region Methodes traitement 
        /// <summary>
        /// The flag is raised only for the duration of the update so that checkTransfert runs on
        /// this first render of the given entry, then lowered so later refreshes skip it.
        /// </summary>
        public void UpdateSimulation(SpectreIREntryDB entry)
        {
            firstSimulation = true;
            SimulationGraphe = entry;
            UpdateSimulation();
            firstSimulation = false;
        }


        #endregion

        #region Proprietes

        
        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;


                // A null value is only stored and announced; no spectrum is loaded.
                if (value != null)
                {
                    firstSimulation = true;


                    // Leaving exercise mode here means the update that follows writes this
                    // spectrum into the shared exercise record.
                    FlagExercice = false;
                    FlagAfficheMol = true;
                    CanAfficheMol = true;

                    // If no entry has this title, SimulationGraphe becomes null and
                    // UpdateSimulation returns at once.
                    SimulationGraphe = DataBase.ChimPackDB.SpectreIRByTitre((string)value);
                    UpdateSimulation();

                    goodEntry = (string)selectedItem;

                    firstSimulation = false;
                }

                // Raised whether or not the value was null.
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Order matters: the base update and simulation come before the IR processing of the Y
        /// axis, and the molecule is looked up only after that.
        /// </summary>
        public override void UpdateSimulation()
        {
            if (SimulationGraphe == null)
                return;

            base.UpdateSimulation();
            Simuler(true);

            Traitement(TRAITEMENT.IR, FLAG_AXE.Y, "", "", null);

            // Item1 tells whether the spectrum names a molecule and Item2 is the key passed to
            // ContainsMol; when Item1 is false the display flags keep their current values.
            Tuple<bool, string> _mol = ((SpectreIREntryDB)SimulationGraphe).PossedeMol();

            if (_mol.Item1)
            {
                Tuple<bool, Mol, string> _molLocale = DataBase.ChimPackDB.ContainsMol(MolIdentifier, _mol.Item2);
                if (_molLocale.Item1)
                {
                    SimulationMol = _molLocale.Item2;

                    if (Mol != null)
                    {
                        Mol.MiseAJour();
                        // The geometry is centred before rendering so the molecule is drawn around
                        // the origin of MolVM.
                        Mol.Geometrie.Center();
                        Mol.Geometrie.Render(MolVM);

                        // Only a selection-driven update checks for an IR transfer; refreshes and
                        // exercise loads skip it.
                        if (firstSimulation)
                            checkTransfert("IR");
                    }
                        
                }
                else
                {
                    // A named molecule missing from the local data turns off molecule display,
                    // including its availability.
                    CanAfficheMol = false;
                    FlagAfficheMol = false;
                }
            }

            // Outside exercise mode the spectrum shown is recorded for an exercise made from the
            // page, as the NMR page records its own (the exercise dialog takes the IR spectrum
            // from this record when the IR page opens it).
            if (!FlagExercice)
            {
                // The record is created lazily; with no molecule the CAS is stored as an empty
                // string.
                if (((App)App.Current).ExerciceSpectro == null)
                    ((App)App.Current).ExerciceSpectro = new ExerciceSpectroEntryDB();
                ((App)App.Current).ExerciceSpectro.CASMol = Mol == null ? "" : Mol.CAS;
                ((App)App.Current).ExerciceSpectro.SpectreIRName = SimulationGraphe.Titre;
            }
        }


        #endregion



        protected override void updateExerciceSpectro(ExerciceSpectroEntryDB exo)
        {
            // An exercise without an IR spectrum leaves this page entirely untouched.
            if (string.IsNullOrEmpty(exo.SpectreIRName))
                return;

            // Set before the base update and left set, so the UpdateSimulation below skips writing
            // the exercise record.
            FlagExercice = true;

            base.updateExerciceSpectro(exo);

            if (!string.IsNullOrEmpty(exo.SpectreIRName))
            {
                SimulationGraphe = DataBase.ChimPackDB.SpectreIRByTitre(exo.SpectreIRName);
                // An unknown title stops here with exercise mode already on and nothing simulated.
                if (SimulationGraphe == null)
                    return;

                // The statement and answer are copied onto the database entry so the page shows
                // the exercise text with its spectrum.
                SimulationGraphe.EnonceExercice = exo.EnonceExercice;
                SimulationGraphe.ReponseExercice = exo.ReponseExercice;

                goodEntry = exo.SpectreIRName;

                // Called without raising firstSimulation, so no transfer check runs for an
                // exercise load.
                UpdateSimulation();
            }
            
        }

      



    }


}
