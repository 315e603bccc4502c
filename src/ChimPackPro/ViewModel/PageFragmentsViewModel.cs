/*
 * Drives a page that compares the molecular orbitals of two fragments side by side. A ribbon
 * message picks which fragment the next list selection loads. Loading computes the fragment's
 * orbitals, fills its own energy graph and 3D viewer, and broadcasts its title, display mode and
 * index range. The first fragment uses the inherited Mol/MolVM/dataOrbitale members, and the
 * second uses mol2/MolVM2/dataOrbitale2. Selection can come from the property setters, from OMInfo
 * messages or from graph clicks, and every path ends in drawOM and fusion. In Fusionner mode,
 * fusion draws the second fragment's orbital into the first viewer instead of its own.
 */
using EvroZa;
using TelbeTra;
using TelbeTra.Geometrie;
using TelriTia;
using Arduino;
using ChemSpiderClient;
using ChimSol;
using Composants;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Scripting.Hosting;
using ChimPackPro.DataBase;
using RMNSimulator;
using Simulation;
using ChimPackPro.Ribbon;
using System;
using System.Linq;
using Classification;
using ChimPackPro;



namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// Extends the orbital page with a second molecule, a second graph and a second viewer, all
    /// addressed by the same identifiers plus a "_2" suffix.
    /// </summary>
    public class PageFragmentsViewModel : PageOrbitalesViewModel
    {
        /// <summary>
        /// Stays null until a selection is made while reactifEnCours is 2.
        /// </summary>
        public Mol Mol2 { get { return mol2; } }

        /// <summary>
        /// Set only by parseRibbonMessage. At its default of 0, a selection stores MolEntry and
        /// forces Separer but loads nothing, because no switch case matches.
        /// </summary>
        private int reactifEnCours;
        /// <summary>
        /// Holds the display mode in force before the latest toggle, so updateAffichage can tell
        /// whether fusion is being entered or left.
        /// </summary>
        private OLDAFFICHAGE oldAffichage;
        
        #region Constructeur

        /// <summary>
        /// The second graph and viewer take the same identifier plus "_2". traiteGrapheMessage
        /// relies on that substring to route clicks to the second fragment.
        /// </summary>
        public PageFragmentsViewModel() : base("")
        {
            GrapheIdentifier = "FragmentsGraphe";
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier);
            Graphe2DVM2 = new Graphe2DViewModel(GrapheIdentifier + "_2");

            possedeGraphe = true;
            possedeMol = true;

            MolIdentifier = "MolFragments";
            MolVM = new MolViewModel(MolIdentifier);
            MolVM2 = new MolViewModel(MolIdentifier + "_2");
            dataOrbitale = new Orbitales.DataOrbitale();
            dataOrbitale2 = new Orbitales.DataOrbitale();

            PossedeMol = true;

            // Going through the property also runs updateControle.
            Controle1 = true;
            // The mode flags are set on the fields rather than the properties, so updateAffichage
            // does not run before any molecule exists. oldAffichage is set to agree with them.
            separer = true;
            fusionner = false;
            superposer = false;
            oldAffichage = OLDAFFICHAGE.SEPARER;

            // Ribbon messages choose the target fragment, and OMInfo messages with SELECT_INDICE
            // change the selected orbital of either fragment.
            Messenger.Default.Register<GenericMessage<RibbonMessage>>(this, parseRibbonMessage);
            Messenger.Default.Register<GenericMessage<OMInfoMessage>>(this, traiteOMInfoMessage);
        }

        public override void OnLoaded()
        {
            base.OnLoaded();   
        }

        protected override void ExecuteShowDlogActivite()
        {
        }

        #endregion
        
        protected override void onMouseAction(GenericMessage<MolMouseAction> parametre)
        {
            if (parametre.Content.Identificateur == MolIdentifier)
            {
            }
            if (parametre.Content.Identificateur == MolIdentifier2)
            {
            }
        }

        private void parseRibbonMessage(GenericMessage<RibbonMessage> parametre)
        {
            // Any other ribbon message leaves the current target fragment unchanged.
            switch (parametre.Content.Message)
            { 
                case "Fragment1":
                    reactifEnCours = 1;
                    break;
                case "Fragment2":
                    reactifEnCours = 2;
                    break;
            }
        }

        protected void traiteOMInfoMessage(GenericMessage<OMInfoMessage> parametre)
        {
            // Info is unboxed to int, so it must hold a boxed int for SELECT_INDICE. Other Cible
            // values are ignored.
            if (parametre.Content.Cible == OMInfoMessageCible.SELECT_INDICE)            
                switch (parametre.Content.Identifier)
                {
                    case OMIdentifier.OM1:
                        IndiceOM = (int)parametre.Content.Info;
                        break;
                    case OMIdentifier.OM2:
                        IndiceOM2 = (int)parametre.Content.Info;
                        break;
                }
        }

        /// <summary>
        /// The orbital index actually passed to drawOM. The IndiceOM setters copy into it unless
        /// bloc is raised.
        /// </summary>
        public int SelectOM { get; set; }
        public int SelectOM2 { get; set; }

        /// <summary>
        /// Each first-fragment rendering setter redraws fragment 1, then calls fusion so a fused
        /// second orbital in the same viewer is repainted too.
        /// </summary>
        public double CutOff
        {
            get { return dataOrbitale.CutOff; }
            set
            {
                dataOrbitale.CutOff = value;
                drawOM(MolVM, Mol, dataOrbitale, SelectOM, 1);
                fusion();
                RaisePropertyChanged("CutOff");
            }
        }
        public double Dimension
        {
            get { return dataOrbitale.Dimension; }
            set
            {
                dataOrbitale.Dimension = value;
                drawOM(MolVM, Mol, dataOrbitale, SelectOM, 1);
                fusion();
                RaisePropertyChanged("Dimension");
            }
        }
        public int NbPts
        {
            get { return dataOrbitale.NbPts; }
            set
            {
                dataOrbitale.NbPts = value;
                drawOM(MolVM, Mol, dataOrbitale, SelectOM, 1);
                fusion();
                RaisePropertyChanged("NbPts");
            }
        }
        /// <summary>
        /// In fusion mode fusion() already redraws with dataOrbitale2 in the first viewer, so the
        /// separate draw into MolVM2 runs only when fusion returns false.
        /// </summary>
        public double CutOff2
        {
            get { return dataOrbitale2.CutOff; }
            set
            {
                dataOrbitale2.CutOff = value;
                if (!fusion())
                    drawOM(MolVM2, mol2, dataOrbitale2, SelectOM2, 2);                
                RaisePropertyChanged("CutOff2");
            }
        }
        public double Dimension2
        {
            get { return dataOrbitale2.Dimension; }
            set
            {
                dataOrbitale2.Dimension = value;
                if (!fusion())
                    drawOM(MolVM2, mol2, dataOrbitale2, SelectOM2, 2);
                RaisePropertyChanged("Dimension2");
            }
        }
        public int NbPts2
        {
            get { return dataOrbitale2.NbPts; }
            set
            {
                dataOrbitale2.NbPts = value;
                if (!fusion())
                    drawOM(MolVM2, mol2, dataOrbitale2, SelectOM2, 2);
                RaisePropertyChanged("NbPts2");
            }
        }

        protected Orbitales.DataOrbitale dataOrbitale2;
        protected Mol mol2;

        /// <summary>
        /// A non-null value is cast to string, so any other type throws InvalidCastException.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                // Loading a fragment forces the separate view first; clearing the fusion flag lets
                // updateAffichage end any fusion before the molecules are replaced.
                fusionner = false;
                Separer = true;
                if (value != null)
                    if (!String.IsNullOrEmpty((string)value))
                    {
                        MolEntry = (string)SelectedItem;
                        string info = "";
                        Tuple<bool, string> result = null;
                        // The ribbon's last Fragment1/Fragment2 choice decides which molecule,
                        // viewer and graph this entry fills.
                        switch (reactifEnCours)
                        {
                            case 1:
                                SimulationMol = ChimPackDB.MolByName(MolIdentifier, MolEntry);
                                // Entries from the "Fragments" folder get orbitals from OMOrbimol,
                                // and all others from OMMopac. Either way the result's Item1 flags
                                // success.
                                if (Mol.Dossier == "Fragments")
                                    result = Mol.OMOrbimol();
                                else
                                    result = Mol.OMMopac(ref info);
                                Name1 = SimulationMol.Titre;
                                Mol.MiseAJour();
                                PossedeMol = true;
                                Mol.Geometrie.Center();
                                Mol.Mode = MODE_MOL.OrbitaleMoleculaire;
                                // On failure the molecule is still named, refreshed and centered,
                                // but nothing is rendered, no messages are sent and IndiceOM is
                                // not reset.
                                if (result.Item1)
                                {
                                    MolVM.Info = "";
                                    // The energy graph and its axis bounds refresh only when the
                                    // diagram simulation succeeds, while the 3D render below
                                    // happens either way.
                                    if (Mol.Geometrie.DiagrammeOM.Simuler().Item1)
                                    {
                                        Graphe2DVM.MiseAJour(Mol.Geometrie.DiagrammeOM.Resultats, Memoire, true);
                                        RaisePropertyChanged("MinX");
                                        RaisePropertyChanged("MaxX");
                                        RaisePropertyChanged("MinY");
                                        RaisePropertyChanged("MaxY");
                                        RaisePropertyChanged("MinYY");
                                        RaisePropertyChanged("MaxYY");
                                    }
                                    Mol.Geometrie.Render(MolVM);

                                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage { Identifier = OMIdentifier.OM1, Cible = OMInfoMessageCible.TITRE, Message = Mol.Titre }));
                                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage { Identifier = OMIdentifier.OM1, Cible = OMInfoMessageCible.AFFICHAGE_MINI, Info = !Mol.Geometrie.DiagrammeOM.UseHOBV }));
                                    // The range is sent as Indice − 1 at both ends. For example,
                                    // first and last orbitals with Indice 1 and 12 give INDICE_MIN
                                    // 0 and INDICE_MAX 11. The range is not sent when fewer than
                                    // two orbitals exist.
                                    if (Mol.Geometrie.DiagrammeOM.OMs.Count() >= 2)
                                    {
                                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage { Identifier = OMIdentifier.OM1, Cible = OMInfoMessageCible.INDICE_MIN, Info = Mol.Geometrie.DiagrammeOM.OMs[0].Indice - 1 }));
                                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage { Identifier = OMIdentifier.OM1, Cible = OMInfoMessageCible.INDICE_MAX, Info = Mol.Geometrie.DiagrammeOM.OMs[Mol.Geometrie.DiagrammeOM.OMs.Count() - 1].Indice - 1 }));
                                    }

                                    // Goes through the setter, which draws orbital 1, calls fusion
                                    // and broadcasts its index, energy and graph level.
                                    IndiceOM = 1;
                                }
                                break;
                            case 2:
                                // Mirrors case 1, but assigns mol2 directly and targets MolVM2,
                                // Graphe2DVM2 and the OM2 identifier.
                                mol2 = ChimPackDB.MolByName(MolIdentifier2, MolEntry);
                                if (mol2.Dossier == "Fragments")
                                    result = mol2.OMOrbimol();
                                else
                                    result = mol2.OMMopac(ref info);
                                Name2 = mol2.Titre;                                
                                mol2.MiseAJour();
                                PossedeMol = true;
                                mol2.Geometrie.Center();
                                mol2.Mode = MODE_MOL.OrbitaleMoleculaire;
                                if (result.Item1)
                                {
                                    MolVM2.Info = "";
                                    if (mol2.Geometrie.DiagrammeOM.Simuler().Item1)
                                    {
                                        Graphe2DVM2.MiseAJour(mol2.Geometrie.DiagrammeOM.Resultats, Memoire, true);
                                        RaisePropertyChanged("MinX");
                                        RaisePropertyChanged("MaxX");
                                        RaisePropertyChanged("MinY");
                                        RaisePropertyChanged("MaxY");
                                        RaisePropertyChanged("MinYY");
                                        RaisePropertyChanged("MaxYY");
                                    }
                                    mol2.Geometrie.Render(MolVM2);

                                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.TITRE, Message = mol2.Titre }));
                                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.AFFICHAGE_MINI, Info = !mol2.Geometrie.DiagrammeOM.UseHOBV }));
                                    if (mol2.Geometrie.DiagrammeOM.OMs.Count() >= 2)
                                    {
                                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.INDICE_MIN, Info = mol2.Geometrie.DiagrammeOM.OMs[0].Indice - 1 }));
                                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.INDICE_MAX, Info = mol2.Geometrie.DiagrammeOM.OMs[mol2.Geometrie.DiagrammeOM.OMs.Count() - 1].Indice - 1 }));
                                    }


                                    // Same setter path as IndiceOM. In fusion mode the orbital is
                                    // drawn in the first viewer.
                                    IndiceOM2 = 1;
                                }
                                break;
                        }                       
                    }
                RaisePropertyChanged("SelectedItem");
            }
        }                        
        
        private string name1, name2;
        public string Name1
        {
            get { return name1; }
            set
            {
                name1 = value;
                RaisePropertyChanged("Name1");
            }
        }
        public string Name2
        {
            get { return name2; }
            set
            {
                name2 = value;
                RaisePropertyChanged("Name2");
            }
        }

        private bool controle1;
        public bool Controle1
        {
            get { return controle1; }
            set
            {
                controle1 = value;
                updateControle();
                RaisePropertyChanged("Controle1");
            }
        }
        
        private bool separer, superposer, fusionner;
        /// <summary>
        /// The three mode flags are independent fields. Setting one does not clear the others, and
        /// each setter runs updateAffichage.
        /// </summary>
        public bool Separer
        {
            get { return separer; }
            set
            {
                separer = value;
                updateAffichage();
                RaisePropertyChanged("Separer");
            }
        }
        public bool Superposer
        {
            get { return superposer; }
            set
            {
                superposer = value;
                updateAffichage();
                RaisePropertyChanged("Superposer");
            }
        }
        public bool Fusionner
        {
            get { return fusionner; }
            set
            {
                fusionner = value;
                updateAffichage();
                RaisePropertyChanged("Fusionner");
            }
        }

        private bool afficheAxes, afficheXY, afficheXZ, afficheYZ;
        /// <summary>
        /// Element codes passed to affiche are 0 for axes, 1 for XY, 2 for XZ and 3 for YZ. The
        /// override applies each one to both viewers.
        /// </summary>
        public bool AfficheAxes
        {
            get { return afficheAxes; }
            set
            {
                afficheAxes = value;
                affiche(0, afficheAxes);
                RaisePropertyChanged("AfficheAxes");
            }
        }
        
        public bool AfficheXY
        {
            get { return afficheXY; }
            set
            {
                afficheXY = value;
                affiche(1, afficheXY);
                RaisePropertyChanged("AfficheXY");
            }
        }
        public bool AfficheXZ
        {
            get { return afficheXZ; }
            set
            {
                afficheXZ = value;
                affiche(2, afficheXZ);
                RaisePropertyChanged("AfficheXZ");
            }
        }
        public bool AfficheYZ
        {
            get { return afficheYZ; }
            set
            {
                afficheYZ = value;
                affiche(3, afficheYZ);
                RaisePropertyChanged("AfficheYZ");
            }
        }
        
        protected int indiceOM;

        public int IndiceOM
        {
            get { return indiceOM; }
            set
            {
                // With no first molecule the value is dropped and no change is raised.
                if (Mol == null)
                    return;

                indiceOM = value;
                // While bloc is raised, the index is only stored and notified. The caller then
                // does the drawing and messaging itself.
                if (!bloc)
                {
                    SelectOM = indiceOM;
                    drawOM(MolVM, Mol, dataOrbitale, SelectOM, 1);
                    fusion();
                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM1, Cible = OMInfoMessageCible.INDICE_OM, Info = this.IndiceOM }));
                    // Under HMO the broadcast energy is negated. Every other method sends the
                    // diagram's value as is.
                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM1, Cible = OMInfoMessageCible.ENERGIE_OM, Info = Methode == MethodesCalculs.HMO ? -Mol.Geometrie.DiagrammeOM.Energie(SelectOM) : Mol.Geometrie.DiagrammeOM.Energie(SelectOM) }));
                    // The graph's level is relative to the first drawn orbital. For example,
                    // SelectOM 7 with IndiceFirstOMDrawn 3 selects level "4".
                    Messenger.Default.Send(new GenericMessage<EvroZa.GrapheMessage>(new EvroZa.GrapheMessage { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.selectLevel, Message = (SelectOM - Mol.Geometrie.DiagrammeOM.IndiceFirstOMDrawn).ToString() }));
                    Messenger.Default.Send(new GenericMessage<EvroZa.GrapheMessage>(new EvroZa.GrapheMessage { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.invalidateTool }));
                }
                RaisePropertyChanged("IndiceOM");
            }
        }

        protected int indiceOM2;

        public int IndiceOM2
        {
            get { return indiceOM2; }
            set
            {
                // Ignored until a second fragment is loaded.
                if (mol2 == null)
                    return;
                indiceOM2 = value;
                if (!bloc)
                {
                    SelectOM2 = indiceOM2;
                    if (!fusion())
                        drawOM(MolVM2, mol2, dataOrbitale2, SelectOM2, 2);
                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.INDICE_OM, Info = this.IndiceOM2 }));
                    // Same HMO sign flip as for the first fragment, and as in the graph-click path
                    // in traiteGrapheMessage.
                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.ENERGIE_OM, Info = Methode == MethodesCalculs.HMO ? -mol2.Geometrie.DiagrammeOM.Energie(SelectOM2) : mol2.Geometrie.DiagrammeOM.Energie(SelectOM2) }));
                    Messenger.Default.Send(new GenericMessage<EvroZa.GrapheMessage>(new EvroZa.GrapheMessage { Identifier = this.GrapheIdentifier + "_2", Cible = GRAPHE_CIBLE.selectLevel, Message = (SelectOM2 - mol2.Geometrie.DiagrammeOM.IndiceFirstOMDrawn).ToString() }));
                    Messenger.Default.Send(new GenericMessage<EvroZa.GrapheMessage>(new EvroZa.GrapheMessage { Identifier = GrapheIdentifier + "_2", Cible = GRAPHE_CIBLE.invalidateTool }));
                }        
                
                RaisePropertyChanged("IndiceOM2");
            }
        }

        
        public bool Inverse
        {
            // Reads false when there is no molecule or no orbital diagram.
            get { return Mol != null ? Mol.Geometrie.DiagrammeOM != null ? Mol.Geometrie.DiagrammeOM.Inverse : false : false; }
            set
            {
                if (Mol != null)
                    if (Mol.Geometrie.DiagrammeOM != null)
                    {
                        Mol.Geometrie.DiagrammeOM.Inverse = value;
                        drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                    }
                // Runs even when nothing was redrawn above, so a fused second orbital is repainted
                // whenever the flag is set.
                fusion();
                RaisePropertyChanged("Inverse");
            }
        }
        public bool Alterner
        {
            get { return Mol != null ? Mol.Geometrie.DiagrammeOM != null ? Mol.Geometrie.DiagrammeOM.Alterner : false : false; }
            set
            {
                if (Mol != null)
                    if (Mol.Geometrie.DiagrammeOM != null)
                    {
                        Mol.Geometrie.DiagrammeOM.Alterner = value;
                        drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                    }
                fusion();
                RaisePropertyChanged("Alterner");
            }
        }

        
        /// <summary>
        /// Only acts in Fusionner mode: it clears surface group 2 on the first viewer and redraws
        /// the second fragment's selected orbital there. It returns true when it drew, so callers
        /// skip the separate drawing into MolVM2. Does nothing while no second fragment is loaded.
        /// </summary>
        private bool fusion()
        {
            bool result = false;            
            if (Fusionner && mol2 != null)
            {                
                MolVM.ClearSurface(2);
                // Draws one piece per atom index i of the second molecule. The orbital index j
                // comes from IndiceOM2, and a negative j skips every atom.
                for (int i = 0; i < mol2.Geometrie.Atoms.Count(); i++)
                {
                    int j = mol2.Geometrie.DiagrammeOM.IndiceOM(IndiceOM2);
                    if (j >= 0)
                        draw(MolVM, mol2, dataOrbitale2, j, i, 2);
                }
                result = true;
            }
            return result;
        }

        private void updateAffichage()
        {
            // Only transitions matter: entering fusion from either other mode, or leaving it.
            switch (oldAffichage)
            {
                case OLDAFFICHAGE.SEPARER:
                case OLDAFFICHAGE.SUPERPOSER:
                    {
                        if (Fusionner && mol2 != null)
                        {
                            // Adds the second molecule's 3D model to the first viewer so the fused
                            // orbital has its skeleton there.
                            MolVM.AddUIElement3D(mol2.Geometrie.build3D());
                            fusion();                                                
                        }
                    }
                    break;
                    
                case OLDAFFICHAGE.FUSIONNER:
                    {
                        if (!Fusionner)
                        {
                            // Leaving fusion redraws each fragment in its own viewer at its
                            // current index.
                            drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                            drawOM(MolVM2, mol2, dataOrbitale2, IndiceOM2, 2);
                        }                        
                    }
                    break;
            }
            // Priority is Separer, then Superposer. If neither is set, including when all three
            // flags are false, the mode is recorded as FUSIONNER.
            oldAffichage = Separer ? OLDAFFICHAGE.SEPARER : Superposer ? OLDAFFICHAGE.SUPERPOSER : OLDAFFICHAGE.FUSIONNER;
        }

        protected override void affiche(int element, bool flagAffiche)
        {
            base.affiche(element, flagAffiche);

            // Repeats the same element toggle on the second viewer once a second fragment exists.
            if (mol2 != null)
                affiche(MolVM2, mol2, element, flagAffiche);
        }

        protected override void traiteGrapheMessage(GenericMessage<FromGrapheMessage> parametre)
        { 
            // Both "FragmentsGraphe" and "FragmentsGraphe_2" contain the base identifier, so both
            // graphs pass this check. The "_2" test then separates them.
            if (!parametre.Content.Identifier.Contains(GrapheIdentifier))
                return;

            if (parametre.Content.Target == GRAPHE_TARGET.selectOM)
                if (parametre.Content.Identifier.Contains("_2"))
                {
                    // Converts the clicked level back to an absolute index, the inverse of
                    // selectLevel. For example, level 4 with IndiceFirstOMDrawn 3 gives 7.
                    SelectOM2 = (int)parametre.Content.Info + mol2.Geometrie.DiagrammeOM.IndiceFirstOMDrawn;
                    // bloc keeps the setter from redrawing and from sending selectLevel back to
                    // the graph that was just clicked. Drawing and the index and energy messages
                    // are done here instead.
                    bloc = true;
                    IndiceOM2 = SelectOM2;
                    bloc = false;
                    // As in the setter, fusion mode draws the second orbital in the first viewer.
                    if (!fusion())
                        drawOM(MolVM2, mol2, dataOrbitale2, SelectOM2, 2);

                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.INDICE_OM, Info = this.IndiceOM2 }));
                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.ENERGIE_OM, Info = Methode == MethodesCalculs.HMO ? -mol2.Geometrie.DiagrammeOM.Energie(SelectOM2) : mol2.Geometrie.DiagrammeOM.Energie(SelectOM2) }));
                }
                else
                {
                    SelectOM = (int)parametre.Content.Info + Mol.Geometrie.DiagrammeOM.IndiceFirstOMDrawn;
                    bloc = true;
                    IndiceOM = SelectOM;
                    bloc = false;
                    // The first fragment always draws in its own viewer, then fusion overlays the
                    // second orbital when in fusion mode.
                    drawOM(MolVM, Mol, dataOrbitale, SelectOM, 1);
                    fusion();

                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM1, Cible = OMInfoMessageCible.INDICE_OM, Info = this.IndiceOM }));
                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM1, Cible = OMInfoMessageCible.ENERGIE_OM, Info = Methode == MethodesCalculs.HMO ? -Mol.Geometrie.DiagrammeOM.Energie(SelectOM) : Mol.Geometrie.DiagrammeOM.Energie(SelectOM) }));
                }
        }

        private void updateControle()
        {}
        /// <summary>
        /// Refreshes, centers and re-renders only the first fragment, then switches it to Liaison
        /// mode with bloc raised around the change.
        /// </summary>
        public override void UpdateSimulation()
        {
            if (Mol != null)
            {
                Mol.MiseAJour();
                PossedeMol = true;
                Mol.Geometrie.Center();
                Mol.Geometrie.Render(MolVM);
            }
            bloc = true;
            if (Mol != null)
                Mol.Mode = MODE_MOL.Liaison;
            bloc = false;
        }
    }      
}
