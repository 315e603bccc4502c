/*
 * Computes and displays molecular orbitals for one or two molecules. Structures arrive from a
 * SMILES string, a chemical name converted by OPSIN, a database entry, a bare geometry, or a
 * transfer from another module, and each one goes to the slot chosen by the ribbon.
 * UpdateSimulation runs the Hückel, Orbimol or MOPAC calculation, feeds the energy-level graph and
 * the 3D view, and then selects a default orbital through IndiceOM or IndiceOM2. Those setters
 * broadcast energies and labels and draw the orbital surface. Messages from the ribbon, the
 * graphs, the orbital info panel and mouse clicks on the views all drive the same setters.
 * Separate, superposed and merged layouts are tracked against oldAffichage, and in merged mode
 * fusion draws the second molecule's orbital inside the first view.
 */
using EvroZa;
using System;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using TelbeTra;
using TelbeTra.Geometrie;
using Orbitales;
using JalteNex;
using Composants;
using HelixToolkit.Wpf;
using System.Media;
using System.Windows.Threading;
using Simulation;
using uk.ac.cam.ch.wwmm.opsin;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Resources;
using ChemSpiderClient;
using ChimPackPro.Ribbon;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// View model for the molecular-orbital page: holds up to two molecules, the one in the base
    /// class and a second one in the field ei, each with its own view, graph, orbital index and
    /// orbital drawing settings. reactifEnCours, set by the ribbon, decides which of the two a new
    /// structure goes to; it starts on the first (a molecule transferred from another page lands there).
    /// </summary>
    public class PageOMViewModel : PageOrbitalesViewModel
    {
        private bool optimiseGeometrie;
        /// <summary>
        /// Receives the text output of the Hückel or MOPAC calculation, because UpdateSimulation
        /// passes this field by ref to OMHuckel and OMMopac. FileOMStr exposes it without raising
        /// any property change.
        /// </summary>
        private string fileOMStr;
        /// <summary>
        /// Read-only access to ei, so the code below that tests or draws the second molecule gets
        /// the same object whether it goes through this property or through ei.
        /// </summary>
        public Mol Mol2
        {
            get
            {
                return ei;
            }
     
        }
        public string FileOMStr
        {
            get
            {
                return fileOMStr;
            }
            set
            {
                fileOMStr = value;
            }
        }
        public bool OptimiseGeometrie
        {
            get { return optimiseGeometrie; }
            set 
            { 
                optimiseGeometrie = value;
                RaisePropertyChanged("OptimiseGeometrie");
            }
        }
        /// <summary>
        /// The identifiers built here must match those used elsewhere. The graphs are "OMGraphe"
        /// and "OMGraphe_2", which traiteGrapheMessage tests as literals, and the second view takes
        /// the "_2" suffix that onMouseAction and ExecuteValidateSmile also append.
        /// </summary>
        public PageOMViewModel() : base("TableMol")
        {
            GrapheIdentifier = "OMGraphe";
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier);
            Graphe2DVM2 = new Graphe2DViewModel(GrapheIdentifier + "_2");
            possedeMol = true;
            possedeGraphe = true;
            MolIdentifier = "MolOM";
            MolVM = new MolViewModel(MolIdentifier);
            MolVM2 = new MolViewModel(MolIdentifier + "_2");
            dataOrbitale = new DataOrbitale();
            dataOrbitale2 = new DataOrbitale();
            // These fields are set directly rather than through their setters, so no messages are
            // sent and nothing is drawn while no molecule exists. indiceOM starts at 1.
            indiceOM = 1;
            optimiseGeometrie = true;
            Controle1 = true;
            separer = true;
            fusionner = false;
            superposer = false;
            // Recorded as the starting layout, so the first updateAffichage call treats the page
            // as coming from separate mode.
            oldAffichage = OLDAFFICHAGE.SEPARER;
            AfficheEditeurMopac = true;
            openDlogEditeurCalculOM = new RelayCommand(ExecuteOpenDlogEditeurCalculOM);
            // Registers this instance on the default Messenger for orbital info and ribbon
            // messages. The ribbon messages decide which slot later structures go to.
            Messenger.Default.Register<GenericMessage<OMInfoMessage>>(this, traiteOMInfoMessage);
            Messenger.Default.Register<GenericMessage<RibbonMessage>>(this, parseRibbonMessage);
            // Goes through the setter, which runs the Separer setter and updateAffichage. With
            // oldAffichage at SEPARER and Fusionner false, that draws nothing.
            Affiche2 = false;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            // A structure handed over from another module is used only when it targets MODULE.OM
            // and carries a parameter, which must be a Mol or the cast throws. Transfert is then
            // cleared, so loading the page again doesn't apply it a second time.
            if (((App)Application.Current).Transfert != null && ((App)Application.Current).Transfert.Cible ==  MODULE.OM && ((App)Application.Current).Transfert.Param != null)
            {
                Initialise((Mol)((App)Application.Current).Transfert.Param);
                ((App)Application.Current).Transfert = null;
            }
        }
        /// <summary>
        /// Builds a molecule from the Smile text for the slot chosen by reactifEnCours and hands it
        /// to Initialise, which rebuilds it under the slot's identifier. A molecule whose Good flag
        /// is false, an unknown slot (ml stays null) and any exception all end in the same
        /// invalid-SMILES message box.
        /// </summary>
        protected override void ExecuteValidateSmile()
        {
            Mol ml = null;
            string ss = Smile;
            try
            {
                switch (reactifEnCours)
                {
                    case 1:
                        ml = new Mol(MolIdentifier, ss) { Titre = "Molécule 1" };
                        break;
                    case 2:
                        ml = new Mol(MolIdentifier + "_2", ss) { Titre = "Molécule 2" };
                        break;
                    default :
                        break;
                }
                if (ml != null && ml.Good)
                {
                    Initialise(ml);
                }
                else
                {
                    MessageBox.Show("Chaîne Smiles << " + ss + " >> non valide !");
                }
            }
            catch
            {
                MessageBox.Show("Chaîne Smiles << " + ss + " >> non valide !");
            }
        }
        /// <summary>
        /// Converts the Nom text to SMILES with OPSIN's NameToStructure, then builds the molecule
        /// for the current slot. An empty or null SMILES stops with a message before Initialise is
        /// reached, and any exception from parsing or from the Mol constructor shows the same
        /// message. The typed name becomes the title, so UpdateSimulation later shows it as Name1
        /// or Name2.
        /// </summary>
        protected override void ExecuteValidateNom()
        {
            Mol ml = null;
            string nm = Nom;
            try
            {
                string ss = NameToStructure.getInstance().parseToSmiles(nm);
                      switch (reactifEnCours)
                {
                    case 1:
                        ml = new Mol(MolIdentifier, ss);
                        break;
                    case 2:
                        ml = new Mol(MolIdentifier2, ss);
                        break;
                    default:
                        break;
                }
                if (String.IsNullOrEmpty(ss))
                {
                    MessageBox.Show("Impossible de construire une molécule à partir du nom << " + nm +" >> !");
                    return;
                }
                if (ml != null)
                {
                    ml.Titre = nm;
                    Initialise(ml);
                }
            }
            catch
            {
                MessageBox.Show("Impossible de construire une molécule à partir du nom << " + nm + " >> !");
            }
        }
        private readonly ICommand openDlogEditeurCalculOM;

        /// <summary>
        /// Gets the OpenDlogEditeurCalculOM command.
        /// </summary>
        public ICommand OpenDlogEditeurCalculOM
        {
            get
            {
                return openDlogEditeurCalculOM;
            }
        }

        /// <summary>
        /// Only broadcasts a DlogMessage request on the default Messenger. Opening the dialog is
        /// left to whichever recipient is registered for that message type.
        /// </summary>
        private void ExecuteOpenDlogEditeurCalculOM()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurCalculOM));
        }

        /// <summary>
        /// Same pattern as the editor command, but asks for the results dialog.
        /// </summary>
        protected override void ExecuteShowResultats()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogResultatsCalculOM));
        }

        /// <summary>
        /// Negative graphic indices are ignored. The message is routed by the view identifier it
        /// carries, so each molecule answers only clicks from its own view and is paired with its
        /// own orbital index.
        /// </summary>
        protected override void onMouseAction(GenericMessage<MolMouseAction> parametre)
        {
            if (parametre.Content.IndiceGraphique < 0)
            {
                return;
            }
            if (Mol != null && parametre.Content.Identificateur == MolIdentifier)
            {
                onMouseAction(parametre, Mol, MolIdentifier, IndiceOM);
            }
            else if (Mol2 != null && parametre.Content.Identificateur == MolIdentifier2)
            {
                onMouseAction(parametre, Mol2, MolIdentifier + "_2", IndiceOM2);
            }
        }
        /// <summary>
        /// Works in two passes. The first switch builds the label text and clears atomOK when the
        /// clicked index is out of range or there is nothing to show. The second switch sends
        /// overlay messages to the view named by mlIdentifier. A cleared atomOK suppresses every
        /// overlay, including the right-click message.
        /// </summary>
        private void onMouseAction(GenericMessage<MolMouseAction> parametre, Mol ml, string mlIdentifier, int iOM)
        {
            string label = "";
            bool atomOK = true;
            switch (parametre.Content.Action)
            {
                case MOUSEACTION.MOUSELEFTDOWN:
                case MOUSEACTION.MOUSERIGHTDOWN:
                case MOUSEACTION.MOUSELEFTDOWNLABEL:
                    // The index must be below the atom count. With 6 atoms, indices 0 to 5 pass,
                    // and the partial charge is shown to three decimals, as in "q = 0.123".
                    if (ml.Geometrie.Atoms.Count > parametre.Content.IndiceGraphique)
                    {
                        label = "q = " + ml.Geometrie.Atoms[parametre.Content.IndiceGraphique].ChargePartielle.ToString("0.000");
                        // A negative orbital index rejects the atom click altogether, even though
                        // the charge text is already built.
                        if (iOM >= 0)
                        {
                            // The diagram's IndiceOM converts the page's orbital index into the
                            // position used by OrbitalesP and PsiCarre. A negative position leaves
                            // only the charge in the label.
                            int i = ml.Geometrie.DiagrammeOM.IndiceOM(iOM);
                            if (i >= 0)
                            {
                                // Methode 0 is the Hückel path, as in UpdateSimulation. Only atoms
                                // in AtomHuckelListe have a pz coefficient, and clicking any other
                                // atom shows nothing. Other methods show the atom's psi squared
                                // for that orbital instead.
                                if (Methode == 0)
                                {
                                    if (ml.Geometrie.DiagrammeOM.AtomHuckelListe.Contains(parametre.Content.IndiceGraphique))
                                    {
                                        label += "\ncoeff : " + ml.Geometrie.Atoms[parametre.Content.IndiceGraphique].OrbitalesP[i].PZ.ToString("0.000");
                                    }
                                    else
                                    {
                                        atomOK = false;
                                    }
                                }
                                else
                                {
                                    label += "\npsi^2 = " + ml.Geometrie.Atoms[parametre.Content.IndiceGraphique].PsiCarre(i).ToString("0.000");
                                }
                            }
                        }
                        else
                        {
                            atomOK = false;
                        }
                    }
                    else
                    {
                        atomOK = false;
                    }
                    break;
                case MOUSEACTION.MOUSELEFTDOWNBOND:
                case MOUSEACTION.MOUSERIGHTDOWNBOND:
                case MOUSEACTION.MOUSELEFTDOWNLABELBOND:
                    // A bond click shows the bond's Indice to two decimals, as in "i = 1.50". An
                    // index at or past the bond count is rejected.
                    if (parametre.Content.IndiceGraphique < ml.Geometrie.Bonds.Count())
                    {
                        Bond bnd = ml.Geometrie.Bonds[parametre.Content.IndiceGraphique];
                        label = "i = " + bnd.Indice.ToString("0.00");
                    }
                    else
                    {
                        atomOK = false;
                    }
                    break;
            }
            if (!atomOK)
            {
                return;
            }
            // Left clicks show a tooltip at the atom position, or at the bond centre given by
            // PositionCentreLiaison. Label clicks first send the LABELATOM message with identifier
            // 1000, then add a label keyed by the clicked element's index. Right clicks send only
            // that LABELATOM message, with no text.
            switch (parametre.Content.Action)
            {
                case MOUSEACTION.MOUSELEFTDOWN:
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.TOOLTIP, ViewIdentifier = mlIdentifier, BackColor = Colors.LightGray, Identifier = 1000, Message = label, Position = ml.Geometrie.Atoms[parametre.Content.IndiceGraphique].Position }));
                    break;
                case MOUSEACTION.MOUSERIGHTDOWN:
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.LABELATOM, ViewIdentifier = mlIdentifier, Identifier = 1000 }));
                    break;
                case MOUSEACTION.MOUSELEFTDOWNLABEL:
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.LABELATOM, ViewIdentifier = mlIdentifier, Identifier = 1000 }));
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.LABEL, ViewIdentifier = mlIdentifier, Identifier = parametre.Content.IndiceGraphique, Message = label, Position = ml.Geometrie.Atoms[parametre.Content.IndiceGraphique].Position, BackColor = Colors.LightGray }));
                    break;
                case MOUSEACTION.MOUSELEFTDOWNBOND:
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.TOOLTIP, ViewIdentifier = mlIdentifier, BackColor = Colors.LightGray, Identifier = 1000, Message = label, Position = ml.Geometrie.PositionCentreLiaison(parametre.Content.IndiceGraphique) }));
                    break;
                case MOUSEACTION.MOUSERIGHTDOWNBOND:
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.LABELATOM, ViewIdentifier = mlIdentifier, Identifier = 1000 }));
                    break;
                case MOUSEACTION.MOUSELEFTDOWNLABELBOND:
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.LABELATOM, ViewIdentifier = mlIdentifier, Identifier = 1000 }));
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.LABEL, ViewIdentifier = mlIdentifier, Identifier = parametre.Content.IndiceGraphique, Message = label, Position = ml.Geometrie.PositionCentreLiaison(parametre.Content.IndiceGraphique), BackColor = Colors.LightGray }));
                    break;
            }
        }
        /// <summary>
        /// Selects the highest occupied orbital of molecule om (1 or 2) through the IndiceOM or
        /// IndiceOM2 setter, which redraws and rebroadcasts. Nothing happens when the molecule or
        /// its diagram is missing or the diagram reports a negative HO index. Other values of om
        /// are ignored.
        /// </summary>
        private void ExecuteChoixHO(int om)
        {
            switch (om)
            {
                case 1:
                    if (Mol == null || Mol.Geometrie.DiagrammeOM == null || Mol.Geometrie.DiagrammeOM.IndiceHO < 0)
                    {
                        return;
                    }
                    IndiceOM = Mol.Geometrie.DiagrammeOM.IndiceHO;
                    break;
                case 2:
                    if (Mol2 == null || Mol2.Geometrie.DiagrammeOM == null || Mol2.Geometrie.DiagrammeOM.IndiceHO < 0)
                    {
                        return;
                    }
                    IndiceOM2 = Mol2.Geometrie.DiagrammeOM.IndiceHO;
                    break;
            }
        }
        /// <summary>
        /// Same as ExecuteChoixHO, but for the lowest vacant orbital, IndiceBV.
        /// </summary>
        private void ExecuteChoixBV(int om)
        {
            switch (om)
            {
                case 1:
                    if (Mol == null || Mol.Geometrie.DiagrammeOM == null || Mol.Geometrie.DiagrammeOM.IndiceBV < 0)
                    {
                        return;
                    }
                    IndiceOM = Mol.Geometrie.DiagrammeOM.IndiceBV;
                    break;
                case 2:
                    if (Mol2 == null || Mol2.Geometrie.DiagrammeOM == null || Mol2.Geometrie.DiagrammeOM.IndiceBV < 0)
                    {
                        return;
                    }
                    IndiceOM2 = Mol2.Geometrie.DiagrammeOM.IndiceBV;
                    break;
            }
        }
        /// <summary>
        /// Handles orbital requests from the messenger: the identifier picks the molecule, and the
        /// target picks an explicit index, the HO or the BV. For SELECT_INDICE, Info must hold a
        /// boxed int, or the cast throws. Other targets, such as the INDICE_OM and ENERGIE_OM
        /// messages the setters send, fall through unhandled.
        /// </summary>
        protected void traiteOMInfoMessage(GenericMessage<OMInfoMessage> parametre)
        {
            switch (parametre.Content.Identifier)
            {
                case OMIdentifier.OM:
                    switch (parametre.Content.Cible)
                    {
                        case OMInfoMessageCible.SELECT_INDICE:
                            IndiceOM = (int)parametre.Content.Info;
                            break;
                        case OMInfoMessageCible.SELECT_HO:
                            ExecuteChoixHO(1);
                            break;
                        case OMInfoMessageCible.SELECT_BV:
                            ExecuteChoixBV(1);
                            break;
                    }
                    break;
                case OMIdentifier.OM2:
                    switch (parametre.Content.Cible)
                    {
                        case OMInfoMessageCible.SELECT_INDICE:
                            IndiceOM2 = (int)parametre.Content.Info;
                            break;
                        case OMInfoMessageCible.SELECT_HO:
                            ExecuteChoixHO(2);
                            break;
                        case OMInfoMessageCible.SELECT_BV:
                            ExecuteChoixBV(2);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Slot that new structures go to: 1 for the first molecule, 2 for the second. Only
        /// parseRibbonMessage changes it.
        /// </summary>
        private int reactifEnCours = 1;
        private void parseRibbonMessage(GenericMessage<RibbonMessage> parametre)
        {
            // Only the "OM1" and "OM2" ribbon messages are acted on. Any other message leaves the
            // slot unchanged.
            switch(parametre.Content.Message)
            {
                case "OM1":
                    reactifEnCours = 1;
                    break;
                case "OM2" :
                    reactifEnCours = 2;
                    break;
            }
        }

        /// <summary>
        /// Picking a database entry loads it into the current slot. A non-null value must be a
        /// string, or the cast throws.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                // Going back to separate mode also clears the merged mode.
                fusionner = false;
                // Setting Separer runs updateAffichage. When leaving merged mode, that clears both
                // views and redraws each molecule in its own view before the new entry is loaded.
                Separer = true;
                if (value != null && !string.IsNullOrEmpty((string)value))
                {
                    MolEntry = (string)SelectedItem;
                    // Slot 1 goes through SimulationMol, and UpdateSimulation then runs on Mol.
                    // Slot 2 shows the second view before replacing ei with the entry looked up
                    // under the "_2" identifier.
                    switch (reactifEnCours)
                    {
                        case 1:
                            SimulationMol = DataBase.ChimPackDB.MolByName(MolIdentifier, MolEntry);
                            UpdateSimulation(Mol, MolVM, Graphe2DVM, IndiceOM, OMIdentifier.OM);
                            break;
                        case 2:
                            if (!affiche2)
                                Affiche2 = true;
                            ei = DataBase.ChimPackDB.MolByName(MolIdentifier + "_2", MolEntry);
                            UpdateSimulation(Mol2, MolVM2, Graphe2DVM2, IndiceOM2, OMIdentifier.OM2);
                            break;
                    }
                }
                RaisePropertyChanged("SelectedItem");
            }
        }
        /// <summary>
        /// Display names of the two molecules, set by UpdateSimulation from each molecule's title.
        /// </summary>
        private string name1;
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
        private string name2;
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
        private bool affiche2;
        public bool Affiche2
        {
            get
            {
                return affiche2;
            }
            set
            {
                // The new value is stored before Separer is set, so when the page was merged, the
                // redraw in updateAffichage already uses it. In that redraw molecule 2 is drawn in
                // its own view only when Affiche2 is now true.
                affiche2 = value;
                fusionner = false;
                Separer = true;
                updateAffichage();
                RaisePropertyChanged("Affiche2");
            }
        }

        /// <summary>
        /// Orbital drawing settings of the first molecule, kept in dataOrbitale. Each change
        /// redraws molecule 1's current orbital in the first view through drawOM.
        /// </summary>
        public double CutOff
        {
            get
            {
                return dataOrbitale.CutOff;
            }
            set
            {
                dataOrbitale.CutOff = value;
                drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                RaisePropertyChanged("CutOff");
            }
        }
        public double Dimension
        {
            get
            {
                return dataOrbitale.Dimension;
            }
            set
            {
                dataOrbitale.Dimension = value;
                drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                RaisePropertyChanged("Dimension");
            }
        }
        public int NbPts
        {
            get
            {
                return dataOrbitale.NbPts;
            }
            set
            {
                dataOrbitale.NbPts = value;
                drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                RaisePropertyChanged("NbPts");
            }
        }
        /// <summary>
        /// Drawing settings for the second molecule's orbital. drawOM reads them for the second
        /// view, and fusion reads them in merged mode.
        /// </summary>
        protected Orbitales.DataOrbitale dataOrbitale2;
        
        public double CutOff2
        {
            get
            {
                return dataOrbitale2.CutOff;
            }
            set
            {
                // In merged mode, fusion redraws molecule 2 inside the first view. Otherwise
                // drawOM redraws it in MolVM2.
                dataOrbitale2.CutOff = value;
                if (!fusion())
                {
                    drawOM(MolVM2, ei, dataOrbitale2, IndiceOM2, 2);
                }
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
                if (!fusion())
                {
                    drawOM(MolVM2, ei, dataOrbitale2, IndiceOM2, 2);
                }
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
                if (!fusion())
                {
                    drawOM(MolVM2, ei, dataOrbitale2, IndiceOM2, 2);
                }
                RaisePropertyChanged("NbPts2");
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
        private bool separer;
        /// <summary>
        /// Separer, Superposer and Fusionner are independent bools, and none of their setters
        /// clears the others. Each setter runs updateAffichage, which compares the flags with
        /// oldAffichage, and raises all three names so every bound control refreshes.
        /// </summary>
        public bool Separer
        {
            get { return separer; }
            set 
            { 
                separer = value;
                updateAffichage();
                RaisePropertyChanged("Separer");
                RaisePropertyChanged("Superposer");
                RaisePropertyChanged("Fusionner");
            }
        }
        private bool superposer;
        public bool Superposer
        {
            get { return superposer; }
            set 
            { 
                superposer = value;
                updateAffichage();
                RaisePropertyChanged("Superposer");
                RaisePropertyChanged("Separer");
                RaisePropertyChanged("Fusionner");
            }
        }
        private bool fusionner;
        public bool Fusionner
        {
            get { return fusionner; }
            set 
            { 
                fusionner = value;
                updateAffichage();
                RaisePropertyChanged("Fusionner");
                RaisePropertyChanged("Separer");
                RaisePropertyChanged("Superposer");
            }
        }
        
        /// <summary>
        /// Visibility of the axes and of the XY, XZ and YZ planes. Each setter passes its element
        /// number to affiche, 0 to 3 in that order, and affiche applies it to both views.
        /// </summary>
        private bool afficheAxes;
        private bool afficheXY;
        private bool afficheXZ;
        private bool afficheYZ;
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
            get
            {
                return indiceOM;
            }
            set
            {
                // While no first molecule exists, the value is discarded without notification, so
                // an index can't be stored before a molecule is loaded.
                if (Mol == null)
                {
                    return;
                }
                indiceOM = value;
                // Sends the LABELBOND message with identifier 1000, then moves the graph's
                // selected level. The graph counts from the first drawn orbital: with indiceOM 7
                // and IndiceFirstOMDrawn 3 it receives "4", and traiteGrapheMessage reverses this.
                Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.LABELBOND, ViewIdentifier = Mol.Identificateur, Identifier = 1000 }));
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.selectLevel, Message = (indiceOM - Mol.Geometrie.DiagrammeOM.IndiceFirstOMDrawn).ToString() }));
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.invalidateTool }));
                string message = "";
                // Tags the orbital for listeners as "BV" or "HO", or with an empty string for any
                // other orbital. BV is tested first.
                if (IndiceOM == Mol.Geometrie.DiagrammeOM.IndiceBV)
                {
                    message = "BV";
                }
                else if (IndiceOM == Mol.Geometrie.DiagrammeOM.IndiceHO)
                {
                    message = "HO";
                }
                Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM, Cible = OMInfoMessageCible.INDICE_OM, Info = IndiceOM, Message = message }));
                // The energy sign follows the method. Under Methode 0 the diagram energy is
                // negated before it is sent, as the HO and BV energies are in UpdateSimulation.
                Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM, Cible = OMInfoMessageCible.ENERGIE_OM, Info = Methode == 0 ? -Mol.Geometrie.DiagrammeOM.Energie(indiceOM) : Mol.Geometrie.DiagrammeOM.Energie(indiceOM) }));
                drawOM(MolVM, Mol, dataOrbitale, indiceOM, 1);
                // drawOM clears every surface of the first view, so merged mode redraws molecule 2.
                fusion();
                RaisePropertyChanged("IndiceOM");
            }
        }
        protected int indiceOM2;
        public int IndiceOM2
        {
            get
            {
                return indiceOM2;
            }
            set
            {
                if (Mol2 == null)
                {
                    return;
                }
                // Mirrors IndiceOM for the second molecule, with the OM2 identifier and
                // GrapheIdentifier2 on every message. A missing Mol2 discards the value.
                indiceOM2 = value;
                Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage() { OverlayTarget = OVERLAY_TARGET.LABELBOND, ViewIdentifier = Mol2.Identificateur, Identifier = 1000 }));
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Identifier = GrapheIdentifier2, Cible = GRAPHE_CIBLE.selectLevel, Message = (indiceOM2 - Mol2.Geometrie.DiagrammeOM.IndiceFirstOMDrawn).ToString() }));
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Identifier = GrapheIdentifier2, Cible = GRAPHE_CIBLE.invalidateTool }));
                string message = "";
                if (IndiceOM2 == Mol2.Geometrie.DiagrammeOM.IndiceBV)
                {
                    message = "BV";
                }
                else if (IndiceOM2 == Mol2.Geometrie.DiagrammeOM.IndiceHO)
                {
                    message = "HO";
                }
                Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.INDICE_OM, Info = IndiceOM2, Message = message }));
                Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = OMIdentifier.OM2, Cible = OMInfoMessageCible.ENERGIE_OM, Info = Methode == 0 ? -Mol2.Geometrie.DiagrammeOM.Energie(indiceOM2) : Mol2.Geometrie.DiagrammeOM.Energie(indiceOM2) }));
                // As in the other redraws of the second molecule, merged mode draws it in the first
                // view through fusion().
                if (!fusion())
                {
                    drawOM(MolVM2, Mol2, dataOrbitale2, indiceOM2, 2);
                }
                RaisePropertyChanged("IndiceOM2");
            }
        }
        public bool Inverse
        {
            // Reads and writes the first molecule's diagram. Without a molecule or diagram, the
            // getter reports false and the setter drops the value but still notifies. fusion then
            // restores molecule 2 in merged mode, for the same reason given in IndiceOM.
            get => (Mol != null && Mol.Geometrie.DiagrammeOM != null && Mol.Geometrie.DiagrammeOM.Inverse);
            set
            {
                if (Mol != null && Mol.Geometrie.DiagrammeOM != null)
                {
                    Mol.Geometrie.DiagrammeOM.Inverse = value;
                    drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                }
                fusion();
                RaisePropertyChanged("Inverse");
            }
        }
        public bool Alterner
        {
            // Same pattern as Inverse, for the diagram's Alterner flag.
            get => (Mol != null && Mol.Geometrie.DiagrammeOM != null && Mol.Geometrie.DiagrammeOM.Alterner);
            set
            {
                if (Mol != null && Mol.Geometrie.DiagrammeOM != null)
                {
                    Mol.Geometrie.DiagrammeOM.Alterner = value;
                    drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                }
                fusion();
                RaisePropertyChanged("Alterner");
            }
        }

        /// <summary>
        /// Installs a molecule in the current slot under that slot's identifier, MolIdentifier or
        /// MolIdentifier2, and runs the calculation. The Smile and Nom fields are updated only when
        /// the molecule has a non-empty SMILES or title, so earlier text stays otherwise. A null
        /// molecule is ignored.
        /// </summary>
        public override void Initialise(Mol newMol)
        {
            if (newMol != null)
            {
                switch (reactifEnCours)
                {
                    case 1:
                        SimulationMol = new Mol(MolIdentifier, newMol);
                        if (!String.IsNullOrEmpty(newMol.Smiles))
                            Smile = newMol.Smiles;
                        if (!String.IsNullOrEmpty(newMol.Titre))
                            Nom = newMol.Titre;
                        UpdateSimulation(Mol, MolVM, Graphe2DVM, IndiceOM, OMIdentifier.OM);
                        break;
                    case 2:
                        // For slot 2, the second view is switched on before the molecule is built.
                        // The Affiche2 setter also forces separate mode at that point.
                        if (!affiche2)
                        {
                            Affiche2 = true;
                        }
                        ei = new Mol(MolIdentifier2, newMol);
                        if (!String.IsNullOrEmpty(newMol.Smiles))
                            Smile2 = newMol.Smiles;
                        if (!String.IsNullOrEmpty(newMol.Titre))
                            Nom2 = newMol.Titre;
                        UpdateSimulation(Mol2, MolVM2, Graphe2DVM2, IndiceOM2, OMIdentifier.OM2);
                        break;
                }
            }
          }
        private void updateControle()
        {
         }
        /// <summary>
        /// In merged mode, clears surface 2 of the first view and draws the second molecule's
        /// orbital there, atom by atom. Returns true only in merged mode, so callers know to skip
        /// the separate drawing in MolVM2. Does nothing while no second molecule is loaded.
        /// </summary>
        private bool fusion()
        {
            bool fus = false;
            if (Fusionner && ei != null)
            {
                MolVM.ClearSurface(2);
                for (int noAtome = 0; noAtome < ei.Geometrie.Atoms.Count(); noAtome++)
                {
                    // The diagram's IndiceOM maps the page index IndiceOM2 to the position draw
                    // expects. A negative result leaves that atom undrawn.
                    int iOM = ei.Geometrie.DiagrammeOM.IndiceOM(IndiceOM2);
                    if (iOM >= 0)
                    {
                        draw(MolVM, ei, dataOrbitale2, iOM, noAtome, 2);
                    }
                }
                fus = true;
            }
            return (fus);
        }

        /// <summary>
        /// Applies a layout change by comparing the new flags with oldAffichage, the layout applied
        /// last time, and then records the new layout.
        /// </summary>
        private void updateAffichage()
        {
            switch (oldAffichage)
            {
                case OLDAFFICHAGE.SEPARER:
                case OLDAFFICHAGE.SUPERPOSER:
                    // Entering merged mode from separate or superposed mode adds the second
                    // molecule's 3D model from build3D to the first view. fusion then draws its
                    // orbital there.
                    if (Fusionner && ei != null)
                    {
                        MolVM.AddUIElement3D(ei.Geometrie.build3D());
                        fusion();
                    }
                    break;
                case OLDAFFICHAGE.FUSIONNER:
                    // Leaving merged mode empties both views and renders each molecule with its
                    // orbital in its own view. Molecule 2 is drawn only while Affiche2 is set.
                    if (Separer || Superposer)
                    {
                        MolVM.Clear();
                        MolVM2.Clear();
                        if (Mol != null)
                        {
                            Mol.Geometrie.Render(MolVM);
                            drawOM(MolVM, Mol, dataOrbitale, IndiceOM, 1);
                        }
                        if (ei != null && Affiche2)
                        {
                            Mol2.Geometrie.Render(MolVM2);
                            drawOM(MolVM2, ei, dataOrbitale2, IndiceOM2, 2);
                        }
                    }
                    break;
            }
            // Separer is tested first, so when several flags are true the recorded layout is the
            // first in the order separate, superposed, merged. When none is true, the previous
            // value is kept.
            if (Separer)
            {
                oldAffichage = OLDAFFICHAGE.SEPARER;
            }
            else if (Superposer)
            {
                oldAffichage = OLDAFFICHAGE.SUPERPOSER;
            }
            else if (Fusionner)
            {
                oldAffichage = OLDAFFICHAGE.FUSIONNER;
            }
         }

        /// <summary>
        /// Applies the axis or plane visibility to the first view through the base class, then to
        /// the second view when a second molecule is loaded.
        /// </summary>
        protected override void affiche(int element, bool flagAffiche)
        {
            base.affiche(element, flagAffiche);
            if (ei != null)
            {
                affiche(MolVM2, ei, element, flagAffiche);
            }
        }

        /// <summary>
        /// After the method changes, each loaded molecule is recalculated with the new method, and
        /// its default orbital is selected again.
        /// </summary>
        protected override void updateMethode()
        {
            base.updateMethode();
            if (Mol != null)
            {
                UpdateSimulation(Mol, MolVM, Graphe2DVM, IndiceOM, OMIdentifier.OM);
            }
            if (Mol2 != null)
            {
                UpdateSimulation(Mol2, MolVM2, Graphe2DVM2, IndiceOM2, OMIdentifier.OM2);
            }
        }
        /// <summary>
        /// Loads a bare geometry into the current slot and recalculates. Unlike Initialise, it
        /// doesn't switch on the second view or touch the SMILES and name fields.
        /// </summary>
        public void UpdateWith(Geometrie geom)
        {
            switch (reactifEnCours)
            {
                case 1:
                    SimulationMol = new Mol(MolIdentifier, geom);
                    UpdateSimulation(Mol, MolVM, Graphe2DVM, IndiceOM, OMIdentifier.OM);
                    break;
                case 2:
                    ei = new Mol(MolIdentifier2, geom);
                    UpdateSimulation(Mol2, MolVM2, Graphe2DVM2, IndiceOM2, OMIdentifier.OM2);
                    break;
            }
        }
        /// <summary>
        /// After the base update, recalculates only the molecule whose view identifier matches
        /// ViewMessage.Identifier. Any other identifier leaves both molecules unchanged.
        /// </summary>
        public override void UpdateSimulation()
        {
            base.UpdateSimulation();
            if (ViewMessage.Identifier == MolVM.MolIdentifier)
            {
                UpdateSimulation(Mol, MolVM, Graphe2DVM, IndiceOM, OMIdentifier.OM);
            }
            else if (ViewMessage.Identifier == MolVM2.MolIdentifier)
            {
                UpdateSimulation(Mol2, MolVM2, Graphe2DVM2, IndiceOM2, OMIdentifier.OM2);
            }
        }
        /// <summary>
        /// Recalculates one molecule and pushes the results to its view, its graph and the
        /// listeners. The molecule is updated and centred before the calculation, and Simuler runs
        /// before the graph reads Resultats. The orbital index is set last, so its setter draws
        /// into a view that has already been rendered. A null molecule does nothing.
        /// </summary>
        public void UpdateSimulation(Mol ml, MolViewModel mlVM, Graphe2DViewModel gVM, int iOM, OMIdentifier omIdentifier, bool withCalcul = true)
        {
            if (ml != null)
            {
                ml.MiseAJour();
                ml.Geometrie.Center();
                Tuple<bool, string> result = null;
                switch (omIdentifier)
                {
                    case OMIdentifier.OM:
                        // The name falls back to "Molécule 1" or "Molécule 2" when the title is
                        // empty or "Inconnu".
                        Name1 = string.IsNullOrEmpty(ml.Titre) || ml.Titre == "Inconnu" ? "Molécule 1" :ml.Titre;
                        break;
                    case OMIdentifier.OM2:
                        Name2 = string.IsNullOrEmpty(ml.Titre) || ml.Titre == "Inconnu" ? "Molécule 2" : ml.Titre;
                        break;
                }
                if (withCalcul)
                {
                    // Methode 0 runs the Hückel calculation and negates the graph's Y axis.
                    // Methode 1 uses OMOrbimol for molecules from the "Fragments" folder and MOPAC
                    // for all others. Hückel and MOPAC write their text output into fileOMStr.
                    switch (Methode)
                    {
                        case 0:
                            result = ml.OMHuckel(ref fileOMStr);

                            gVM.NegateAxeY = true;
                            break;
                        case 1:
                            gVM.NegateAxeY = false;
                            if (ml.Dossier == "Fragments")
                            {
                                result = ml.OMOrbimol();
                            }
                            else
                            {
                                result = ml.OMMopac(ref fileOMStr);
                            }
                            break;
                    }
                }
                else
                {
                    // With withCalcul false, no calculation runs here. The result counts as a
                    // success, so the diagram already held by the molecule is simulated and shown.
                    gVM.NegateAxeY = false;
                    result = new Tuple<bool, string>(true, "Calcul dans boîte de dialogue");
                }
                // Item1 reports success. On failure, only the message in Item2 is put in the
                // view's Info, and the current orbital selection is left as it is.
                if (result.Item1)
                {
                    mlVM.Info = "";
                    ml.Geometrie.DiagrammeOM.Simuler();
                    gVM.MiseAJour(ml.Geometrie.DiagrammeOM.Resultats, Memoire, true);
                    ml.Geometrie.Render(mlVM);
                    ml.Mode = MODE_MOL.OM;
                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = omIdentifier, Cible = OMInfoMessageCible.TITRE, Message = ml.Titre }));
                    if (Methode == 0)
                    {
                        // Builds the total energy text from EnergieHuckel: the integer, Grec("a"),
                        // a sign chosen from Item2, the value to two decimals, then Grec("b"). For
                        // (6, 8.0), the numeric parts read "6", " + " and "8.00".
                        Tuple<int, double> huckel = ml.Geometrie.DiagrammeOM.EnergieHuckel;
                        string eComment = huckel.Item1.ToString();
                        eComment += " ";
                        eComment += RichTextUtil.Grec("a");
                        eComment += huckel.Item2 < 0 ? " - " : " + ";
                        eComment += huckel.Item2.ToString("0.00");
                        eComment += " ";
                        eComment += RichTextUtil.Grec("b");
                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = omIdentifier, Cible = OMInfoMessageCible.ENERGIE_HUCKEL, Info = eComment }));
                    }
                    else
                    {
                        // Other methods send the molecule's DeltaFH0 instead of a Hückel
                        // expression.
                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = omIdentifier, Cible = OMInfoMessageCible.DELTAFH0, Info = ml.Geometrie.DeltaFH0 }));
                    }
                    // AFFICHAGE_MINI is true when the diagram doesn't use HO/BV. The HO and BV
                    // energies are sent only when it does, and are negated under Methode 0.
                    Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = omIdentifier, Cible = OMInfoMessageCible.AFFICHAGE_MINI, Info = !ml.Geometrie.DiagrammeOM.UseHOBV }));
                    if (ml.Geometrie.DiagrammeOM.UseHOBV)
                    {
                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = omIdentifier, Cible = OMInfoMessageCible.ENERGIE_HO, Info = Methode == 0 ? -ml.Geometrie.DiagrammeOM.EnergieHO() : ml.Geometrie.DiagrammeOM.EnergieHO() }));
                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = omIdentifier, Cible = OMInfoMessageCible.ENERGIE_BV, Info = Methode == 0 ? -ml.Geometrie.DiagrammeOM.EnergieBV() : ml.Geometrie.DiagrammeOM.EnergieBV() }));
                    }
                    // The index range is sent only when there are at least two orbitals. Each
                    // bound is the orbital's Indice minus one, so orbitals with Indice 1 to 10
                    // give 0 and 9.
                    if (ml.Geometrie.DiagrammeOM.OMs.Count() >= 2)
                    {
                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = omIdentifier, Cible = OMInfoMessageCible.INDICE_MIN, Info = ml.Geometrie.DiagrammeOM.OMs[0].Indice - 1 }));
                        Messenger.Default.Send(new GenericMessage<OMInfoMessage>(new OMInfoMessage() { Identifier = omIdentifier, Cible = OMInfoMessageCible.INDICE_MAX, Info = ml.Geometrie.DiagrammeOM.OMs[ml.Geometrie.DiagrammeOM.OMs.Count() - 1].Indice - 1 }));
                    }
                    // The HO is shown first (the BV when no orbital is occupied).
                    if (ml.Geometrie.DiagrammeOM.IndiceHO >= 0)
                    {
                        iOM = ml.Geometrie.DiagrammeOM.IndiceHO;
                    }
                    else if (ml.Geometrie.DiagrammeOM.IndiceBV >= 0)
                    {
                        iOM = ml.Geometrie.DiagrammeOM.IndiceBV;
                    }
                    else
                    {
                        // Neither a HO nor a BV exists, so the larger of the first tabulated and
                        // first drawn indices is used as the fallback.
                        iOM = Math.Max(ml.Geometrie.DiagrammeOM.IndiceFirstOMTabulated, ml.Geometrie.DiagrammeOM.IndiceFirstOMDrawn);
                    }
                    // Goes through the setter, which broadcasts the index and energy and draws the
                    // orbital.
                    if (omIdentifier == OMIdentifier.OM) IndiceOM = iOM; else IndiceOM2 = iOM;
                }
                else
                {
                    mlVM.Info = result.Item2;
                }
            }
         }
        /// <summary>
        /// Graph clicks come back as a level counted from the first drawn orbital, and adding
        /// IndiceFirstOMDrawn restores the absolute index. For example, level 4 with first drawn 3
        /// selects orbital 7. The identifiers are the literals given to the graph view models in
        /// the constructor.
        /// </summary>
        protected override void traiteGrapheMessage(GenericMessage<FromGrapheMessage> parametre)
        {
            switch (parametre.Content.Identifier)
            {
                case "OMGraphe":
                    if (parametre.Content.Target == GRAPHE_TARGET.selectOM)
                    {
                        IndiceOM = (int)parametre.Content.Info + Mol.Geometrie.DiagrammeOM.IndiceFirstOMDrawn;
                    }
                    break;
                case "OMGraphe_2":
                    if (parametre.Content.Target == GRAPHE_TARGET.selectOM)
                    {
                        IndiceOM2 = (int)parametre.Content.Info + Mol2.Geometrie.DiagrammeOM.IndiceFirstOMDrawn;
                    }
                    break;
            }
        }
        /// <summary>
        /// Layout applied by the last updateAffichage call. It starts as SEPARER.
        /// </summary>
        private OLDAFFICHAGE oldAffichage;
    }
}
