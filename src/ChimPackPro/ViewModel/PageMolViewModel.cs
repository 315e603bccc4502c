/*
 * Drives a molecule page. It holds up to four molecules: one in SimulationMol, read through Mol,
 * and three more in the protected fields ei, ej and ek. Loads, edits, optimisations and centring
 * go to the slot whose viewer identifier equals ViewMessage.Identifier. Molecules come from a
 * SMILES string, from a chemical name that OPSIN turns into SMILES, or from a file; each path
 * stores a new object built from the input and then calls UpdateSimulation. Dialogs, clipboard
 * copy and module transfers are requested by sending MVVM Light messages, and the page subclass
 * decides which library lists are loaded, which display mode a molecule gets and which lists a
 * folder refresh fills.
 */
using ADDiagramDesigner;
using EvroZa;
using TelbeTra;
using TelbeTra.Geometrie;
using ChimPackPro.DataBase;
using JalteNex;
using Composants;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using HelixToolkit.Wpf;
using Microsoft.Win32;
using Simulation;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Windows.Threading;
using uk.ac.cam.ch.wwmm.opsin;
using ExtendedGrid;
using ChimPackPro.View;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// Base for the molecule pages. Constructing it builds the context menu, registers for
    /// MolMouseAction messages and creates the name and SMILES commands. Subclasses react by
    /// overriding the virtual hooks onMouseAction, reset, prepareMol, updateSelection and
    /// updateExercice.
    /// </summary>
    public class PageMolViewModel : PageBaseGrapheViewModel
    {
        #region Variables
        /// <summary>
        /// Last text typed in the molecule entry box; the MolEntry setter broadcasts each change.
        /// </summary>
        string molEntry = null;
        /// <summary>
        /// Second to fourth molecules, exposed as Mol2 to Mol4. UpdateWith fills one when the
        /// active viewer's identifier matches MolVM2, MolVM3 or MolVM4. Until then each stays null,
        /// so Centrer, Optimise and EffaceSelections can only reach a slot after a molecule has
        /// been loaded into it.
        /// </summary>
        protected TelbeTra.Mol ei = null;
        protected TelbeTra.Mol ej = null;
        protected TelbeTra.Mol ek = null;
        int nbMol = 0;
        string exerciceEntry = "";
        ContextMenu contextMenu;
        bool canAfficheMol;
        /// <summary>
        /// oldFlagAffichage keeps the FlagAfficheMol value from before a tool started, so
        /// toolEnCours can put it back when the tool ends.
        /// </summary>
        protected bool flagAfficheMol, oldFlagAffichage;
        /// <summary>
        /// Set true in the constructor and again by each UpdateWith call that receives a non-null
        /// molecule; exposed as PossedeMol.
        /// </summary>
        bool possedMol;
        /// <summary>
        /// Set false by the constructor. Load declares a local flag with the same name, so reading
        /// a file does not change this field.
        /// </summary>
        protected bool loaded = false;
        protected string goodEntry;
        protected string selectedExercice;
        protected bool firstSimulation;
        /// <summary>
        /// Backing fields for Show2 to Show4 and the span properties; each property setter raises
        /// its own change notification.
        /// </summary>
        bool show2, show3, show4;
        int spanH, spanV, spanV2;
        bool afficheEditeurMopac;
        #endregion

        /// <summary>
        /// Null whenever SimulationMol is unset or holds a simulation that is not an TelbeTra.Mol, so
        /// callers must test it before use.
        /// </summary>
        public TelbeTra.Mol Mol { get { return SimulationMol is TelbeTra.Mol ? (TelbeTra.Mol)SimulationMol : null; } }
        /// <summary>
        /// Mol2 to Mol4 return the slot fields themselves, so changes made through them act on the
        /// stored molecules.
        /// </summary>
        public TelbeTra.Mol Mol2 { get { return ei; } }
        public TelbeTra.Mol Mol3 { get { return ej; } }
        public TelbeTra.Mol Mol4 { get { return ek; } }
        /// <summary>
        /// MolVM is the main viewer's model. Its MolIdentifier is compared first when a slot is
        /// picked, and reset, EffaceSelections and Centrer use it directly, so it must be set
        /// before any of them runs.
        /// </summary>
        public TelbeTra.MolViewModel MolVM { get; set; }
        public TelbeTra.MolViewModel MolVM1 { get; set; }
        /// <summary>
        /// MolVM2 to MolVM4 name the viewers of the second to fourth slots. UpdateWith and Optimise
        /// compare each one's MolIdentifier with ViewMessage.Identifier, in that order, after
        /// MolVM, so each must be non-null by the time its comparison is reached.
        /// </summary>
        public TelbeTra.MolViewModel MolVM2 { get; set; }
        public TelbeTra.MolViewModel MolVM3 { get; set; }
        public TelbeTra.MolViewModel MolVM4 { get; set; }
        public TelbeTra.MolViewModel MolVM5 { get; set; }
        public TelbeTra.MolViewModel MolVM6 { get; set; }
        /// <summary>
        /// Identifier given to the molecules built here from SMILES, names and files. The derived
        /// identifiers below append a suffix: with "mol" the second viewer is "mol_2", the third
        /// "mol_3" and the fourth "mol_4".
        /// </summary>
        public string MolIdentifier { get; set; }
        /// <summary>
        /// EffaceSelections and Centrer build the same "_2" suffix inline rather than reading this
        /// property.
        /// </summary>
        public string MolIdentifier2 { get { return MolIdentifier + "_2"; } }
        public string MolIdentifier3 { get { return MolIdentifier + "_3"; } }
        public string MolIdentifier4 { get { return MolIdentifier + "_4"; } }
        /// <summary>
        /// Passes the table name to the base page, then sets the starting state through the
        /// property setters, so each one raises its change notification.
        /// </summary>
        public PageMolViewModel(string table)
            : base(table)
        {
            buildContextMenu();
            loaded = false;
            possedMol = true;
            CanAfficheMol= false;
            FlagAfficheMol= false;
            AfficheEditeurMopac = false;
            // onMouseAction receives every MolMouseAction message sent through the default
            // Messenger. It does nothing here, so a subclass overrides it to respond to those
            // messages.
            Messenger.Default.Register<GenericMessage<TelbeTra.Geometrie.MolMouseAction>>(this, onMouseAction);
            FlagExercice = false;
            // Both commands are built without a CanExecute predicate, so RelayCommand reports them
            // as always enabled. They are exposed through ValidateNom and ValidateSmile.
            validateNomImpl = new RelayCommand(ExecuteValidateNom);
            validateSmileImpl = new RelayCommand(ExecuteValidateSmile);
        }
        /// <summary>
        /// Runs the base loading first. Then, only when this page is one of the five types tested
        /// below, it points each ListeHelper library list at the matching database list.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();

            if (this is PageStereochimieViewModel || this is PageRMNViewModel || this is PageOMViewModel || this is PageOFViewModel || this is PageFragmentsViewModel)
            {
                // Each assignment replaces the list object that ListeHelper holds; nothing is
                // merged into the previous list.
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
                ListeHelper.ListePersonnel = DataBase.ChimPackDB.ListeMoleculesPersonnel;
                // chlorure d'acide
                ListeHelper.ListeChlorureAcides = DataBase.ChimPackDB.ListeMoleculesChlorureAcides;
            }
        }
        #region Méthodes communes pour Stéréochimie, et RMN
        /// <summary>
        /// Clears selections only when a molecule is loaded, then empties the main viewer's info
        /// text. UpdateWith calls it last, after the new molecule is stored and the simulation has
        /// been redone.
        /// </summary>
        protected virtual void reset()
        {
            if (Mol != null) EffaceSelections();
            MolVM.Info = "";
        }
        /// <summary>
        /// Empty hook that the constructor registers for viewer mouse-action messages.
        /// </summary>
        protected virtual void onMouseAction(GenericMessage<TelbeTra.Geometrie.MolMouseAction> parametre)
        {
        }
        #endregion

        #region Smile
        private RelayCommand validateSmileImpl;
        public ICommand ValidateSmile { get { return validateSmileImpl; } }
        /// <summary>
        /// Builds a molecule from the Smile text under MolIdentifier and hands it to Initialise
        /// only if it reports Good. An invalid string and an exception from the constructor both
        /// end in the same message box, and the current molecule stays as it was.
        /// </summary>
        protected virtual void ExecuteValidateSmile()
        {
            try
            {
                TelbeTra.Mol newMol = new TelbeTra.Mol(MolIdentifier, Smile);
                if (newMol != null && newMol.Good)
                    Initialise(newMol);
                else
                    MessageBox.Show("Chaîne Smiles << " + Smile + " >> non valide !");
            }
            catch
            {
                MessageBox.Show("Chaîne Smiles << " + Smile + " >> non valide !");
            }
        }
        #endregion

        #region Nom
        private RelayCommand validateNomImpl;
        public ICommand ValidateNom { get { return validateNomImpl; } }
        /// <summary>
        /// Turns the Nom text into SMILES with OPSIN's NameToStructure, builds a molecule from the
        /// result and gives it the typed name as its title, so Initialise writes that same name
        /// back into Nom. A null or empty SMILES stops with a message before any molecule is built.
        /// An exception from either step shows the same message.
        /// </summary>
        protected virtual void ExecuteValidateNom()
        {
            try
            {
                string smiles = NameToStructure.getInstance().parseToSmiles(Nom);
                if (string.IsNullOrEmpty(smiles))
                {
                    MessageBox.Show("Impossible de construire une molécule à partir du nom << " + Nom + " >> !");
                    return;
                }
                TelbeTra.Mol newMol = new TelbeTra.Mol(MolIdentifier, smiles);
                if (newMol != null)
                {
                    newMol.Titre = Nom;
                    Initialise(newMol);
                }
            }
            catch
            {
                MessageBox.Show("Impossible de construire une molécule à partir du nom << " + Nom + " >> !");
            }
        }
        #endregion

        #region Boutons de bases
        /// <summary>
        /// Each button handler in this region sends a single DlogMessage through the default
        /// Messenger, with this page as sender. Whatever receives that message opens the matching
        /// dialog.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurMol));
        }
        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterMolBibliotheque));
        }
        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterMolFichier));
        }
        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceMolBibliotheque));
        }
        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceMolFichier));
        }
        protected override void ExecuteOuvrirFichier()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogOpenMol));
        }
        #endregion
        #region Simulation
        /// <summary>
        /// Stores a new TelbeTra.Mol built from newMol under MolIdentifier as SimulationMol,
        /// whichever viewer is active. Smile and Nom are replaced only by non-empty values, so a
        /// molecule with no title keeps the previous Nom text. UpdateSimulation runs even when
        /// newMol is null, recomputing with the molecule already held.
        /// </summary>
        public virtual void Initialise(TelbeTra.Mol newMol)
        {
            if (newMol != null)
            {
                SimulationMol = new TelbeTra.Mol(MolIdentifier, newMol);
                if (!string.IsNullOrEmpty(newMol.Smiles)) Smile = newMol.Smiles;
                if (!string.IsNullOrEmpty(newMol.Titre)) Nom = newMol.Titre;
            }
            UpdateSimulation();
        }
        /// <summary>
        /// Refreshes the single ListeHelper list that matches a library folder name. The bool
        /// passed with each molecule folder is true only on the IR page. A folder name not listed
        /// changes nothing, and an exception from the database is caught here and leaves that list
        /// unchanged.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            try
            {
                // Matching is exact and case-sensitive, so "alcanes", or a name with a trailing
                // space, matches no case.
                switch(dossier)
                {
                    case "Alcanes": ListeHelper.ListeAlcane = ChimPackDB.ListeMoleculesInDossier("Alcanes", (this is PageIRViewModel)); break;
                    case "Alcanes_cycliques": ListeHelper.ListeAlcaneCyclique = ChimPackDB.ListeMoleculesInDossier("Alcanes_cycliques", (this is PageIRViewModel)); break;
                    case "Alcenes": ListeHelper.ListeAlcene = ChimPackDB.ListeMoleculesInDossier("Alcenes", (this is PageIRViewModel)); break;
                    case "Alcynes": ListeHelper.ListeAlcyne = ChimPackDB.ListeMoleculesInDossier("Alcynes", (this is PageIRViewModel)); break;
                    case "Aromatiques": ListeHelper.ListeAromatique = ChimPackDB.ListeMoleculesInDossier("Aromatiques", (this is PageIRViewModel)); break;
                    // "Cycles" fills ListeCycle, a list that OnLoaded does not set.
                    case "Cycles": ListeHelper.ListeCycle = ChimPackDB.ListeMoleculesInDossier("Cycles", (this is PageIRViewModel)); break;
                    case "Alcools": ListeHelper.ListeAlcool = ChimPackDB.ListeMoleculesInDossier("Alcools", (this is PageIRViewModel)); break;
                    case "Amines": ListeHelper.ListeAmine = ChimPackDB.ListeMoleculesInDossier("Amines", (this is PageIRViewModel)); break;
                    case "Anhydrides_acides": ListeHelper.ListeAnhydrideAcides = ChimPackDB.ListeMoleculesInDossier("Anhydrides_acides", (this is PageIRViewModel)); break;
                    case "Aromatiques_polycycliques": ListeHelper.ListeAromatiquesPolycycliques = ChimPackDB.ListeMoleculesInDossier("Aromatiques_polycycliques", (this is PageIRViewModel)); break;
                    case "Composes_polycycliques": ListeHelper.ListeComposesPolycycliques = ChimPackDB.ListeMoleculesInDossier("Composes_polycycliques", (this is PageIRViewModel)); break;
                    case "Bases_nucleiques": ListeHelper.ListeBasesNucleiques = ChimPackDB.ListeMoleculesInDossier("Bases_nucleiques", (this is PageIRViewModel)); break;
                    case "Cetones": ListeHelper.ListeCetones = ChimPackDB.ListeMoleculesInDossier("Cetones", (this is PageIRViewModel)); break;
                    case "Acides_carboxyliques": ListeHelper.ListeAcide = ChimPackDB.ListeMoleculesInDossier("Acides_carboxyliques", (this is PageIRViewModel)); break;
                    case "Derives_soufres": ListeHelper.ListeDerivesSoufres = ChimPackDB.ListeMoleculesInDossier("Derives_soufres", (this is PageIRViewModel)); break;
                    case "Drogues": ListeHelper.ListeDrogues = ChimPackDB.ListeMoleculesInDossier("Drogues", (this is PageIRViewModel)); break;
                    case "Esters": ListeHelper.ListeEsters = ChimPackDB.ListeMoleculesInDossier("Esters", (this is PageIRViewModel)); break;
                    case "Ethers": ListeHelper.ListeEthers = ChimPackDB.ListeMoleculesInDossier("Ethers", (this is PageIRViewModel)); break;
                    case "Halogenoalcanes": ListeHelper.ListeHalogenoalcanes = ChimPackDB.ListeMoleculesInDossier("Halogenoalcanes", (this is PageIRViewModel)); break;
                    case "Heteroaromatiques": ListeHelper.ListeHeteroaromatiques = ChimPackDB.ListeMoleculesInDossier("Heteroaromatiques", (this is PageIRViewModel)); break;
                    case "Hydrates_carbone": ListeHelper.ListeHydrateCarbone = ChimPackDB.ListeMoleculesInDossier("Hydrates_carbone", (this is PageIRViewModel)); break;
                    case "Macrocycles": ListeHelper.ListeMacrocycles = ChimPackDB.ListeMoleculesInDossier("Macrocycles", (this is PageIRViewModel)); break;
                    case "Nitriles": ListeHelper.ListeNitriles = ChimPackDB.ListeMoleculesInDossier("Nitriles", (this is PageIRViewModel)); break;
                    case "Nitroalcanes": ListeHelper.ListeNitroalcanes = ChimPackDB.ListeMoleculesInDossier("Nitroalcanes", (this is PageIRViewModel)); break;
                    case "Peptides": ListeHelper.ListePeptides = ChimPackDB.ListeMoleculesInDossier("Peptides", (this is PageIRViewModel)); break;
                    case "Produits_naturels": ListeHelper.ListeProduitsNaturels = ChimPackDB.ListeMoleculesInDossier("Produits_naturels", (this is PageIRViewModel)); break;
                    case "Aldehydes": ListeHelper.ListeAldehydes = ChimPackDB.ListeMoleculesInDossier("Aldehydes", (this is PageIRViewModel)); break;
                    case "Amides": ListeHelper.ListeAmides = ChimPackDB.ListeMoleculesInDossier("Amides", (this is PageIRViewModel)); break;
                    case "Acides_gras": ListeHelper.ListeAcidesGras = ChimPackDB.ListeMoleculesInDossier("Acides_gras", (this is PageIRViewModel)); break;
                    case "Acides_amines": ListeHelper.ListeAcidesAmines = ChimPackDB.ListeMoleculesInDossier("Acides_amines", (this is PageIRViewModel)); break;
                    // chlorure d'acide
                    case "Chlorure_acides": ListeHelper.ListeChlorureAcides = ChimPackDB.ListeMoleculesInDossier("Chlorure_acides", (this is PageIRViewModel)); break;
                    case "Chimie minérale": ListeHelper.ListeMine = ChimPackDB.ListeMoleculesInDossier("Chimie minérale", (this is PageIRViewModel)); break;
                    case "Organométalliques": ListeHelper.ListeComplexes = ChimPackDB.ListeMoleculesInDossier("Organométalliques", (this is PageIRViewModel)); break;
                    case "Ions": ListeHelper.ListeIons = ChimPackDB.ListeMoleculesInDossier("Ions", (this is PageIRViewModel)); break;
                    case "Diatomiques": ListeHelper.ListeDiatomiques = ChimPackDB.ListeMoleculesInDossier("Diatomiques", (this is PageIRViewModel)); break;
                    case "Fragments": ListeHelper.ListeFragments = ChimPackDB.ListeMoleculesInDossier("Fragments", (this is PageIRViewModel)); break;
                    case "Divers": ListeHelper.ListeDivers = ChimPackDB.ListeMoleculesInDossier("Divers", (this is PageIRViewModel)); break;
                    // These two folder names select UV spectrum lists rather than molecule folders
                    // and do not depend on the page type.
                    case "Inorganique": ListeHelper.ListeUVInorganique = ChimPackDB.ListeSpectresUVInorganique; break;
                    case "Organique": ListeHelper.ListeUVOrganique = ChimPackDB.ListeSpectresUVOrganique; break;
                    // The personal folder loads UV spectra on the UV page and molecules on any
                    // other page, with the same IR flag as above.
                    case "Personnel":
                        if (this is PageUVViewModel) ListeHelper.ListePersonnel = ChimPackDB.ListeSpectresUVPersonnel;
                        else ListeHelper.ListePersonnel = ChimPackDB.ListeMoleculesInDossier("Personnel", (this is PageIRViewModel));
                        break;
                }
            }
            catch { }
        }
        protected virtual void prepareMol()
        {
        }
        /// <summary>
        /// Builds the geometry of a fresh molecule under MolIdentifier from smileStr and passes it
        /// on only when the result is Good. Otherwise nothing changes and no message is shown.
        /// </summary>
        public virtual void UpdateWith(string smileStr)
        {
            // On garde la géométrie
            TelbeTra.Mol newMol = new TelbeTra.Mol(MolIdentifier);
            newMol.Geometrie.BuildFromSmile(smileStr);

            if (newMol.Good)
                UpdateWith(newMol);
        }
        /// <summary>
        /// Puts a new molecule built from m into the slot whose viewer identifier equals
        /// ViewMessage.Identifier, checking MolVM, then MolVM2, MolVM3 and MolVM4, and sets its
        /// display mode from the page type. The simulation is then redone, PossedeMol is set and
        /// selections are reset, even when no identifier matched and no slot changed. A null m does
        /// nothing.
        /// </summary>
        public virtual void UpdateWith(TelbeTra.Mol m)
        {
            if (m != null)
            {
                if (ViewMessage.Identifier == MolVM.MolIdentifier)
                {
                    // A new object is built from m, so Optimise can pass Mol itself here and still
                    // end with a fresh instance in the slot.
                    SimulationMol = new TelbeTra.Mol(m);
                    // MiseAJour runs on the stored molecule before its mode is set. The
                    // stereochemistry page is tested first, then the NMR page, and any other page
                    // gets NORMAL.
                    Mol.MiseAJour();
                    if (this is PageStereochimieViewModel) Mol.Mode = MODE_MOL.STEREOCHIMIE;
                    else if (this is PageRMNViewModel) Mol.Mode = MODE_MOL.RMN;
                    else Mol.Mode = MODE_MOL.NORMAL;
                }
                else if (ViewMessage.Identifier == MolVM2.MolIdentifier)
                {
                    ei = new TelbeTra.Mol(m);
                    Mol2.MiseAJour();
                    if (this is PageStereochimieViewModel) Mol2.Mode = MODE_MOL.STEREOCHIMIE;
                    else if (this is PageRMNViewModel) Mol2.Mode = MODE_MOL.RMN;
                    else Mol2.Mode = MODE_MOL.NORMAL;
                }
                else if (ViewMessage.Identifier == MolVM3.MolIdentifier)
                {
                    ej = new TelbeTra.Mol(m);
                    Mol3.MiseAJour();
                    if (this is PageStereochimieViewModel) Mol3.Mode = MODE_MOL.STEREOCHIMIE;
                    else if (this is PageRMNViewModel) Mol3.Mode = MODE_MOL.RMN;
                    else Mol3.Mode = MODE_MOL.NORMAL;
                }
                else if (ViewMessage.Identifier == MolVM4.MolIdentifier)
                {
                    ek = new TelbeTra.Mol(m);
                    Mol4.MiseAJour();
                    if (this is PageStereochimieViewModel) Mol4.Mode = MODE_MOL.STEREOCHIMIE;
                    else if (this is PageRMNViewModel) Mol4.Mode = MODE_MOL.RMN;
                    else Mol4.Mode = MODE_MOL.NORMAL;
                }

                // Runs after the slot is filled so the simulation uses the new molecule. reset
                // comes last so that EffaceSelections acts on the molecule just stored.
                UpdateSimulation();
                PossedeMol = true;
                reset();
            }
        }
        /// <summary>
        /// Refreshes each named library folder in turn through UpdateBibliotheque with an empty
        /// name; an empty collection does nothing.
        /// </summary>
        public virtual void UpdateWith(StringCollection dossierAUpdater)
        {
            foreach (string s in dossierAUpdater)
            {
                UpdateBibliotheque(s, "");
            }
        }
        #endregion



        #region Fichier
        #region Sauvegarde / Lecture
        /// <summary>
        /// Writes Mol in the program's own format and reports the boolean result of
        /// SaveMoleculeChimPack as a success or failure status message.
        /// </summary>
        public override void Save(string fileName)
        {
            if (TelbeTra.Mol.SaveMoleculeChimPack(Mol, fileName))
            {
                GlobalMessage(GlobalInfoMessage.Message_save_good, 5);
            }
            else
            {
                GlobalMessage(GlobalInfoMessage.Message_save_bad, 5);
            }
            
        }
        /// <summary>
        /// Picks the reader by extension. "cpm" goes to the program's own loader, and anything else
        /// goes to LoadFromBabel with the bare extension. Either success goes through UpdateWith,
        /// so the molecule lands in the viewer named by ViewMessage.Identifier. For "ethanol.mol"
        /// the extension becomes "mol". The test is case-sensitive, so "X.CPM" takes the second
        /// path.
        /// </summary>
        public override void Load(string fileName)
        {
            FileInfo info = new FileInfo(fileName);
            string extension = info.Extension;
            // FileInfo.Extension keeps the leading dot, for example ".cpm"; removing it gives the
            // key compared below.
            extension = extension.Replace(".", "");
            // This local hides the field of the same name, so the page's loaded field keeps its
            // value.
            bool loaded = false;
            if (extension == "cpm")
            {
                TelbeTra.Mol m = TelbeTra.Mol.LoadMoleculeChimPack(fileName);
                if (m != null)
                {
                    UpdateWith(m);
                    loaded = true;
                }

            }
            else
            {
                // The geometry is passed by ref to LoadFromBabel. The molecule is built only when
                // the call returns true and the geometry is still non-null afterwards.
                TelbeTra.Geometrie.Geometrie geometrie = new TelbeTra.Geometrie.Geometrie(MolIdentifier);
                if (TelbeTra.Geometrie.Geometrie.LoadFromBabel(MolIdentifier, ref geometrie, fileName, extension) && geometrie != null)
                {
                    TelbeTra.Mol m = new TelbeTra.Mol(MolIdentifier, geometrie);
                    UpdateWith(m);
                    loaded = true;
                }
            }
            // Both outcomes report through HelpIdentifier.BaseMol; only the wording differs.
            if (loaded) message("Nouvelle molécule affichée : " + fileName, HelpIdentifier.BaseMol);
            else message("Erreur dans la lecture du fichier de structure : " + fileName, HelpIdentifier.BaseMol);
        }
        #endregion
        #endregion


        #region Exercice

        #region Montrer la solution
        /// <summary>
        /// Enables showing the molecule before the base class shows the solution, so anything bound
        /// to CanAfficheMol has already been notified when the solution appears.
        /// </summary>
        protected override void ExecuteShowSolutionExercice()
        {
            CanAfficheMol = true;
            base.ExecuteShowSolutionExercice();
        }

        #endregion

       

        #endregion
       










       


       






       


        #region Propriétés
        /// <summary>
        /// Bindable flag, raised on every set even when the value is unchanged;
        /// ExecuteShowSolutionExercice turns it on.
        /// </summary>
        public bool CanAfficheMol
        {
            get { return canAfficheMol; }
            set
            {
                canAfficheMol = value;
                RaisePropertyChanged("CanAfficheMol");
            }
        }
        public bool PossedeMol
        {
            get { return possedMol; }
            set
            {
                possedMol = value;
                RaisePropertyChanged("PossedeMol");
            }
        }
        /// <summary>
        /// toolEnCours turns this off while a tool runs and restores it afterwards.
        /// </summary>
        public bool FlagAfficheMol
        {
            get { return flagAfficheMol; }
            set
            {
                flagAfficheMol = value;
                RaisePropertyChanged("FlagAfficheMol");
            }
        }

        #endregion


        protected virtual void updateSelection()
        {
        }

        #region Méthodes communes
        /// <summary>
        /// An exercise can be created only when a TelbeTra.Mol is loaded and its geometry has at
        /// least one atom.
        /// </summary>
        public override bool CanCreateExercice()
        {
            return Mol != null && Mol.Geometrie.Atoms.Count() > 0;
        }
        /// <summary>
        /// Does nothing on this page.
        /// </summary>
        public override void ExecuteShowDlogExerciceCreate()
        {
        }

        #endregion


        protected virtual void updateExercice()
        {
            
        }

        #region Molécule entrée par clavier
        /// <summary>
        /// Setting it broadcasts a property change named "ChoixMolecule", carrying the old and new
        /// text, through MVVM Light's Messenger, then stores the value. The broadcast name differs
        /// from the property name, so receivers filter on "ChoixMolecule".
        /// </summary>
        public string MolEntry
        {
            get
            {
                return molEntry;
            }
            set
            {
                RaisePropertyChanged("ChoixMolecule", molEntry, value, true);
                molEntry = value;
            }
        }
        #endregion
        #region Exercice entré par le clavier
        /// <summary>
        /// The broadcast puts "UV" on the UV page, or "IRRMN" elsewhere, in the old-value slot and
        /// the typed exercise in the new-value slot, so a receiver learns which kind of page sent
        /// it.
        /// </summary>
        public string ExerciceEntry
        {
            get
            {
                return exerciceEntry;
            }
            set
            {
                if (this is PageUVViewModel)
                    RaisePropertyChanged("Exercice spectro", "UV", value, true);
                else
                    RaisePropertyChanged("Exercice spectro", "IRRMN", value, true);
                exerciceEntry = value;
            }
        }
        #endregion
        #region Feedback libellé sur la simulation
        /// <summary>
        /// Calcule si on doit afficher des écrans supplémentaires
        /// </summary>
        public bool Show2
        {
            get { return show2; }
            set
            {
                show2 = value;
                RaisePropertyChanged("Show2");
            }
        }
        /// <summary>
        /// Calcule si on doit afficher des écrans supplémentaires
        /// </summary>
        public bool Show3
        {
            get { return show3; }
            set
            {
                show3 = value;
                RaisePropertyChanged("Show3");
            }
        }
        /// <summary>
        /// Calcule si on doit afficher des écrans supplémentaires
        /// </summary>
        public bool Show4
        {
            get { return show4; }
            set
            {
                show4 = value;
                RaisePropertyChanged("Show4");
            }
        }
        /// <summary>
        /// Détermine en fonction de l'affichage des composés intermediaires la hauteur de l'écran principal
        /// </summary>
        public int SpanH
        {
            get { return spanH; }
            set
            {
                spanH = value;
                RaisePropertyChanged("SpanH");
            }
        }
        /// <summary>
        /// Détermine en fonction de l'affichage des composés intermediaires la hauteur de l'écran principal
        /// </summary>
        public int SpanV
        {
            get { return spanV; }
            set
            {
                spanV = value;
                RaisePropertyChanged("SpanV");
            }
        }
        /// <summary>
        /// Bindable span, set and raised the same way as SpanV.
        /// </summary>
        public int SpanV2
        {
            get { return spanV2; }
            set
            {
                spanV2 = value;
                RaisePropertyChanged("SpanV2");
            }
        }
        /// <summary>
        /// Bindable flag, set false by the constructor.
        /// </summary>
        public bool AfficheEditeurMopac
        {
            get
            {
                return afficheEditeurMopac;
            }
            set
            {
                afficheEditeurMopac = value;
                RaisePropertyChanged("AfficheEditeurMopac");
            }
        }
        #endregion
        /// <summary>
        /// Turns all four spectrum flags off first, so they stay off when no molecule is loaded.
        /// With a molecule, it asks the database by Mol.CAS whether stored UV, IR and NMR spectra
        /// exist. The simulated NMR spectrum is allowed for any loaded molecule.
        /// </summary>
        protected void checkTransfert(string origine)
        {
            CanAfficheSpectreUV = false;
            CanAfficheSpectreIR = false;
            CanAfficheSpectreRMNExp = false;
            CanAfficheSpectreRMNSim = false;
            if (SimulationMol != null)
            {
                // Mol is read as soon as SimulationMol is set. It is null if SimulationMol is not
                // an TelbeTra.Mol.
                string cas = Mol.CAS;
                CanAfficheSpectreUV = ChimPackDB.PossedeSpectreUVWithCAS(cas);
                CanAfficheSpectreIR = ChimPackDB.PossedeSpectreIRWithCAS(cas);
                CanAfficheSpectreRMNExp = ChimPackDB.PossedeSpectreRMNWithCAS(cas);
                CanAfficheSpectreRMNSim = true;
            }
        }
        /// <summary>
        /// Chemical name read by ExecuteValidateNom; Initialise overwrites it with a molecule's
        /// title when that title is non-empty.
        /// </summary>
        public string Nom
        {
            get { return nom; }
            set
            {
                nom = value;
                RaisePropertyChanged("Nom");
            }
        }
        private string nom;
        /// <summary>
        /// SMILES text read by ExecuteValidateSmile; Initialise overwrites it with a molecule's
        /// SMILES when that string is non-empty.
        /// </summary>
        public string Smile
        {
            get { return smile; }
            set
            {
                smile = value;
                RaisePropertyChanged("Smile");
            }
        }
        private string smile;
        public string Nom2
        {
            get { return nom2; }
            set
            {
                nom2 = value;
                RaisePropertyChanged("Nom2");
            }
        }
        private string nom2;
        public string Smile2
        {
            get { return smile2; }
            set
            {
                smile2 = value;
                RaisePropertyChanged("Smile2");
            }
        }
        private string smile2;



        #region Redefinition de méthode mère

        /// <summary>
        /// While a tool runs, the molecule display flag is saved and cleared, and the saved value
        /// is restored when the tool ends. Calls must alternate: two true calls in a row would save
        /// the already cleared false, and the display would stay off afterwards.
        /// </summary>
        protected override void toolEnCours(bool enCours)
        {
            if (enCours)
            {
                oldFlagAffichage = FlagAfficheMol;
                FlagAfficheMol = false;
            }
            else FlagAfficheMol = oldFlagAffichage;
        }
        #endregion

        #region Menu contextuel pour afficher des objets

        /// <summary>
        /// The setter is private. The constructor builds the menu by writing the field directly, so
        /// no change notification is raised for it.
        /// </summary>
        public ContextMenu ContextMenu
        {
            get
            {
                return contextMenu;
            }
            private set
            {
                contextMenu = value;
                RaisePropertyChanged("ContextMenu");
            }
        }
        /// <summary>
        /// Each item carries its command in Tag and uses menuItem_Click, which casts Tag back to
        /// ContextMenuCommand.
        /// </summary>
        private MenuItem contextMenuItem(string header, Object tag)
        {
            MenuItem item = new MenuItem() { Header = header, Tag = tag };
            item.Click += menuItem_Click;
            return item;
        }
        /// <summary>
        /// CCreation du menu flottant
        /// </summary>
        private void buildContextMenu()
        {
            // The menu holds a single Copy item.
            contextMenu = new System.Windows.Controls.ContextMenu();
            contextMenu.Items.Add(contextMenuItem("Copier", ContextMenuCommand.Copy));
        }

        private enum ContextMenuCommand { Copy }
        /// <summary>
        /// Action suite à l'utilisation du menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null) return;

            // The cast relies on Tag having been set by contextMenuItem. Copy sends a plain string
            // message with no sender object, and whoever receives that message does the copying.
            switch ((ContextMenuCommand)item.Tag)
            {
                case ContextMenuCommand.Copy:
                    Messenger.Default.Send<GenericMessage<string>>(new GenericMessage<string>("Copier"));
                    break;
            }
        }
        #endregion
        #region Action du menu contextuel

        /// <summary>
        /// Handles optimisation, transfer, centring, selection clearing and clearing of the Ciseaus
        /// here and returns true; any other command goes to the base class.
        /// </summary>
        public override bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool traite = true;
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.optimiser:// Optimisation en fonction de la méthode transmise en paramètre
                    // tag.param carries the optimisation method for this command and the target
                    // MODULE for a transfer; each is cast directly.
                    Optimise((TelbeTra.Geometrie.OPTIMISATION)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.transferer:// Transfert vers le module demandé
                    // The transfer is both stored on the App and sent as a message. Param is Mol,
                    // which is null when SimulationMol is not a TelbeTra.Mol.
                    Transfert t = new Transfert() { Cible = (MODULE)tag.param, Param = Mol };
                    (Application.Current as App).Transfert = t;
                    Messenger.Default.Send<GenericMessage<Transfert>>(new GenericMessage<Transfert>(this, t));
                    break;
                case CONTEXT_MENU_COMMAND.centrer:
                    Centrer();
                    break;
                case CONTEXT_MENU_COMMAND.effacerSelections:// Désélectionne tout
                    EffaceSelections();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_ciseaus:// Supprime les toutes les sélections et selection de bonds ou d'atomes
                    // Clears the Ciseaus and the SupprimeListe, then recomputes. The cast needs
                    // Graphe2DVM to be a GrapheRMNViewModel at this point.
                    Graphe2DVM.Constructions.Ciseaus.Clear();
                    (Graphe2DVM as GrapheRMNViewModel).SupprimeListe.Effacer();
                    UpdateSimulation();
                    break;
                default: traite = false; break;
            }
            if (traite) return traite;
            // appel de la méthode mère
            return base.TraiteContextMenu(tag);
        }
        #endregion







        #region Transversal Géométrie
        /// <summary>
        /// Réinitialise les sélections dans le viewer de la molécule
        /// </summary>
        public virtual void EffaceSelections()
        {
            // Handles only the main viewer and the "_2" viewer; any other identifier, or no
            // ViewMessage, leaves everything as it is. Atoms are deselected and the select list
            // emptied, then the geometry is rendered again into the matching viewer model and its
            // info text is cleared.
            if (ViewMessage == null) return;
            if (ViewMessage.Identifier == MolVM.MolIdentifier)
            {
                Mol.Geometrie.Atoms.deselectAll();
                Mol.Geometrie.SelectListe.Clear();
                Mol.Geometrie.Render(MolVM);
                MolVM.Info = "";
            }
            else if (ViewMessage.Identifier == MolVM.MolIdentifier + "_2")
            {
                ei.Geometrie.Atoms.deselectAll();
                ei.Geometrie.SelectListe.Clear();
                ei.Geometrie.Render(MolVM2);
                MolVM2.Info = "";
            }
        }
        /// <summary>
        /// Centre la géométrie de la molécule dans le viewer
        /// </summary>
        public virtual void Centrer()
        {
            // Same routing as EffaceSelections: it centres the geometry of the matching slot and
            // renders it again into that viewer.
            if (ViewMessage == null) return;
            if (ViewMessage.Identifier == MolVM.MolIdentifier)
            {
                Mol.Geometrie.Center();
                Mol.Geometrie.Render(MolVM);
            }
            else if (ViewMessage.Identifier == MolVM.MolIdentifier + "_2")
            {
                ei.Geometrie.Center();
                ei.Geometrie.Render(MolVM2);
            }
        }
        /// <summary>
        /// Optimise la géométrie en fonction de la méthode fournie
        /// </summary>
        /// <param name="methode">La méthode de calcul d'optimisation</param>
        public virtual void Optimise(TelbeTra.Geometrie.OPTIMISATION methode)
        {
            // Optimises the geometry of the slot whose viewer matches and shows the third tuple
            // item as the status text. It then passes the same molecule back through UpdateWith,
            // which routes by the same identifier, so a new object built from the result lands
            // back in its own slot with its mode set and the simulation redone.
            if (ViewMessage == null) return;
            if (ViewMessage.Identifier == MolVM.MolIdentifier)
            {
                Tuple<bool, TelbeTra.Geometrie.OPTIMISATION, string> b = Mol.Geometrie.Optimise(methode);
                message(b.Item3, HelpIdentifier.BaseMol, 2);
                UpdateWith(Mol);
            }
            else if (ViewMessage.Identifier == MolVM2.MolIdentifier)
            {
                Tuple<bool, TelbeTra.Geometrie.OPTIMISATION, string> b = ei.Geometrie.Optimise(methode);
                message(b.Item3, HelpIdentifier.BaseMol, 2);
                UpdateWith(ei);
            }
            else if (ViewMessage.Identifier == MolVM3.MolIdentifier)
            {
                Tuple<bool, TelbeTra.Geometrie.OPTIMISATION, string> b = ej.Geometrie.Optimise(methode);
                message(b.Item3, HelpIdentifier.BaseMol, 2);
                UpdateWith(ej);
            }
            else if (ViewMessage.Identifier == MolVM4.MolIdentifier)
            {
                Tuple<bool, TelbeTra.Geometrie.OPTIMISATION, string> b = ek.Geometrie.Optimise(methode);
                message(b.Item3, HelpIdentifier.BaseMol, 2);
                UpdateWith(ek);
            }
        }
        #endregion

        
    }
}
