/*
 * Drives a molecule-editing dialog that shows one molecule in a 3D view and, on a second tab, in a
 * 2D builder. A molecule comes in through Prepare, a SMILES string, a chemical name parsed by
 * OPSIN, a database list, a file or a context-menu edit. Each change is built on a separate Mol,
 * the current molecule is pushed on undoStack, and the result is assigned through the Mol setter,
 * which resets it and renders it into MolVM through updateMol. Mouse messages reach onMouseAction
 * through the MVVM Light Messenger and choose the context menu whose handlers edit, optimise and
 * commit. Finalise returns the molecule of whichever tab is active.
 */
using TelbeTra;
using TelbeTra.Geometrie;
using TelriTia;
using Composants;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

namespace ChimPackPro
{
    /// <summary>
    /// Vue du modèle pour afficher et éditer une structure moléculaire
    /// d'un modèle réactionnel
    /// </summary>
    public class DlogEditeurMol_oldViewModel : DlogBaseViewModel
    {
        /// <summary>
        /// Propriété MolVM
        /// </summary>
        public MolViewModel MolVM { get; set; }

        /// <summary>
        /// propriété Mol2DVM
        /// </summary>
        public Mol2DViewModel Mol2DVM { get; set; }

        /// <summary>
        /// Définition de la molécule
        /// </summary>
        private Mol mol;
        /// <summary>
        /// Propriété smile
        /// </summary>
        private string smile;
        /// <summary>
        /// Propriété name
        /// </summary>
        private string name;
        /// <summary>
        /// Pile d'anulation
        /// </summary>
        private Stack<Mol> undoStack;
        /// <summary>
        /// Pile de rétablissement
        /// </summary>
        private Stack<Mol> redoStack;
        /// <summary>
        /// Bâtit la molécule à partir de la propriété smile
        /// </summary>
        RelayCommand buildFromSmileImpl;
        /// <summary>
        /// Bâtit la molécule à partir de la propriété name
        /// </summary>
        RelayCommand buildFromNameImpl;

        /// <summary>
        /// Identificateur de la molécule de l'éditeur
        /// </summary>
        private string molIdentificateur = "dlogEditeurMol";

        /// <summary>
        /// Sélectionne un nouveau membre de la famille 
        /// </summary>
        public ListeHelper ListeHelper { get; set; }

        /// <summary>
        /// Commande à exécuter
        /// </summary>
        RelayCommand<string> doStructureImpl;
        /// <summary>
        /// Initialise la molécule à CH4
        /// </summary>
        RelayCommand doInitialiseImpl;
        /// <summary>
        /// Undo sur dernière modification
        /// </summary>
        RelayCommand doUndoImpl;
        /// <summary>
        /// Redo sur dernière modification
        /// </summary>
        RelayCommand doRedoImpl;
        /// <summary>
        /// Ajoute la molécule à la bibliothèque de molécules
        /// </summary>
        RelayCommand ajouterBibliothequeImpl;
        /// <summary>
        /// Ajoute la molécule à un fichier
        /// </summary>
        RelayCommand ajouterFichierImpl;
        /// <summary>
        /// Ouvre un fichier de structure
        /// </summary>
        RelayCommand ouvrirFichierImpl;

        /// <summary>
        /// Constructeur
        /// </summary>
        public DlogEditeurMol_oldViewModel()
        {
            // pour la vue en design
            if (Mol == null)
            {
                // The backing field is still null when the constructor starts, so this branch
                // always runs here; the assignment goes through the Mol setter, which stores a new
                // Mol built from this one.
                Mol = new Mol(molIdentificateur);
                // The SMILES is built directly on the stored molecule's geometry through the
                // getter, so this step bypasses the setter: no undo entry, no selection reset and
                // no call to updateMol.
                Mol.Geometrie.BuildFromSmile("CC");
            }

            // ListeHelper receives every category list from the database once here;
            // UpdateBibliotheque later replaces a single list when its folder changes.
            this.ListeHelper = new ListeHelper();
            this.HelpKeyWord = "Dialogue : éditer une molécule";

            this.ListeHelper.ListeAlcane = DataBase.ChimPackDB.ListeMoleculesAlcanes;
            this.ListeHelper.ListeAlcene = DataBase.ChimPackDB.ListeMoleculesAlcenes;
            this.ListeHelper.ListeAlcyne = DataBase.ChimPackDB.ListeMoleculesAlcynes;
            this.ListeHelper.ListeCycle = DataBase.ChimPackDB.ListeMoleculesCycles;
            this.ListeHelper.ListeAromatique = DataBase.ChimPackDB.ListeMoleculesAromatiques;
            this.ListeHelper.ListeRX = DataBase.ChimPackDB.ListeMoleculesRX;
            this.ListeHelper.ListeAlcool = DataBase.ChimPackDB.ListeMoleculesAlcools;
            this.ListeHelper.ListeAmine = DataBase.ChimPackDB.ListeMoleculesAmines;
            this.ListeHelper.ListeCarbonyle = DataBase.ChimPackDB.ListeMoleculesCarbonyles;
            this.ListeHelper.ListeAcide = DataBase.ChimPackDB.ListeMoleculesAcides;
            this.ListeHelper.ListeBio = DataBase.ChimPackDB.ListeMoleculesBio;
            this.ListeHelper.ListeMine = DataBase.ChimPackDB.ListeMoleculesMine;
            this.ListeHelper.ListeComplexes = DataBase.ChimPackDB.ListeMoleculesComplexes;
            this.ListeHelper.ListeIons = DataBase.ChimPackDB.ListeMoleculesIons;
            this.ListeHelper.ListeDiatomiques = DataBase.ChimPackDB.ListeMoleculesDiatomiques;
            this.ListeHelper.ListeFragments = DataBase.ChimPackDB.ListeMoleculesFragments;
            this.ListeHelper.ListeDivers = DataBase.ChimPackDB.ListeMoleculesDivers;
            this.ListeHelper.ListePersonnel = DataBase.ChimPackDB.ListeMoleculesPersonnel;

            // pour undo/redo
            undoStack = new Stack<Mol>();
            // Both stacks must exist before the Undo and Redo CanExecute lambdas read their Count
            // and before any edit pushes onto them.
            redoStack = new Stack<Mol>();

            // MolVM is created only after the first Mol assignment, and updateMol renders into it,
            // so from the updateMol(false) call below onward renders go to this view model.
            MolVM = new MolViewModel(molIdentificateur);

            // The SMILES command is enabled only while Smile is neither null nor empty; the name
            // command below follows the same rule for Name.
            buildFromSmileImpl = new RelayCommand(doBuildFromSmile,
                () => { return !String.IsNullOrEmpty(Smile); });

            buildFromNameImpl = new RelayCommand(doBuildFromName,
                () => { return !String.IsNullOrEmpty(Name); });

            doInitialiseImpl = new RelayCommand(doInitialise);

            doStructureImpl = new RelayCommand<string>(doStructure);

            // Undo and Redo are enabled only while their stack holds at least one snapshot, which
            // keeps doUndo and doRedo from popping an empty stack through the commands.
            doUndoImpl = new RelayCommand(doUndo, () => { return (undoStack.Count > 0); });
            doRedoImpl = new RelayCommand(doRedo, () => { return (redoStack.Count > 0); });

            // Adding to the library or to a file is allowed only when a molecule exists and has at
            // least one atom.
            ajouterBibliothequeImpl = new RelayCommand(ExecuteAjouterBibliotheque,
                () => { return Mol != null && Mol.Geometrie.Atoms.Count > 0; });
            ajouterFichierImpl = new RelayCommand(ExecuteAjouterFichier, 
                () => { return Mol != null && Mol.Geometrie.Atoms.Count > 0; });
            ouvrirFichierImpl = new RelayCommand(ExecuteOuvrirFichier);

            // on initialise
            Smile = Mol.SmileString;
            // The setter's own updateMol call sets Modif to true whenever the molecule has atoms,
            // so this call with false is what leaves the dialog unmodified at start; it also
            // renders the initial molecule into MolVM.
            updateMol(false);

            // pour les actions sur la molécule
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register(this,
                (GenericMessage<MolMouseAction> parametre) => this.onMouseAction(parametre));

            // pour le menu contextuel
            buildContextMenu();
            // The default menu stays active until a right-click on an atom or bond;
            // indiceAtomDebutCycle at -1 means no cyclisation is waiting for its second atom.
            ContextMenu = contextMenuDefaut;
            indiceAtomDebutCycle = -1;
            message(messageDefaut, HelpIdentifier.Render, 0);
            // Fallback: if the molecule still has no atoms, the editor starts from methane with
            // empty undo and redo stacks.
            if (Mol.Geometrie.Atoms.Count == 0) doInitialise();

            // The 2D view model is created last, so TabChanged and Finalise can only reach Mol2DVM
            // once construction has finished.
            Mol2DVM = new Mol2DViewModel("Editeur2D");
            Mol2DVM.SelectAtom("O", 8);
            Mol2DVM.ExecuteDefaultCycle("C6");
        }

        /// <summary>
        /// Prépare la molécule, par copie profonde
        /// </summary>
        /// <param name="mol"></param>
        public void Prepare(Mol mol)
        {
            // Going through the setter resets selection, mode, _reserve and Modif and renders the
            // new molecule; Prepare pushes no undo entry, so the prepared molecule is the start of
            // the history.
            Mol = new Mol(molIdentificateur, mol);
        }

        /// <summary>
        /// Retourne la molécule affichée dans le dialogue.
        /// </summary>
        /// <returns></returns>
        public Mol Finalise()
        {
            // Tab 0 is the 3D editor, whose Mol is returned as it stands; any other tab builds a
            // new Mol from the first molecule of the 2D builder's list, so that list must hold at
            // least one entry.
            if (Tab == 0)
                return Mol;
            else
                return new Mol(molIdentificateur, 
                    Mol2DVM.Mol2DBuilder._mInfo._mol_list[0]);
        }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand BuildFromSmile
        { get { return buildFromSmileImpl; } }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand BuildFromName
        { get { return buildFromNameImpl; } }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand Initialise
        { get { return doInitialiseImpl; } }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand Structure
        { get { return doStructureImpl; } }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand Undo
        { get { return doUndoImpl; } }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand Redo
        { get { return doRedoImpl; } }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand AjouterBibliotheque
        { get { return ajouterBibliothequeImpl; } }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand AjouterFichier
        { get { return ajouterFichierImpl; } }

        /// <summary>
        /// Propriété en lecture seule pour les commandes de l'éditeur
        /// </summary>
        public ICommand OuvrirFichier
        { get { return ouvrirFichierImpl; } }

        /// <summary>
        /// Envoi d'un message pour ajouter la molécule à la bibliothèque
        /// </summary>
        private void ExecuteAjouterBibliotheque()
        {
            // The dialog does not add the molecule itself; it sends a DlogAjouterMolBibliotheque
            // message with this view model as sender, and the registered recipient does the work.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(
                new GenericMessage<DlogMessage2>(
                    this, DlogMessage2.DlogAjouterMolBibliotheque));
        }

        /// <summary>
        /// Envoi d'un message pour ajouter la molécule dans un fichier
        /// </summary>
        private void ExecuteAjouterFichier()
        {
            // Same pattern as the library command: only a DlogAjouterMolFichier message is sent,
            // with this view model as sender.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(
                new GenericMessage<DlogMessage2>(
                    this, DlogMessage2.DlogAjouterMolFichier));
        }

        /// <summary>
        /// Envoi d'un message pour charger un fichier de molécule
        /// </summary>
        private void ExecuteOuvrirFichier()
        {
            // Only a DlogOuvrirMolFichier message is sent; the file that is picked comes back
            // through Load.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(
                new GenericMessage<DlogMessage2>(
                    this, DlogMessage2.DlogOuvrirMolFichier));
        }

        /// <summary>
        /// Bâti le molécule à partir du code SMILE (propriété mol)
        /// </summary>
        private void doBuildFromSmile()
        {
            // Building into a fresh Mol first means a SMILES that BuildFromSmile rejects leaves
            // the displayed molecule and both stacks untouched.
            Mol m = new Mol(molIdentificateur);
            if (m.Geometrie.BuildFromSmile(Smile))
            {
                // The current molecule is pushed before it is replaced so Undo can bring it back.
                undoStack.Push(new Mol(Mol));
                Mol = new Mol(m);
                updateMol();
            }
        }

        /// <summary>
        /// Bâti le molécule à partir du nom (propriété mol)
        /// </summary>
        private void doBuildFromName()
        {
            // Any exception, whether from OPSIN while parsing the name or from the build, is
            // swallowed by the empty catch, so an unknown name leaves the molecule unchanged and
            // shows no message.
            Mol m = new Mol(molIdentificateur);
            try
            {
                // OPSIN turns the name into a SMILES string, which then goes through the same
                // BuildFromSmile path as the SMILES command.
                string smile = uk.ac.cam.ch.wwmm.opsin.NameToStructure.getInstance().parseToSmiles(Name);
                if (m.Geometrie.BuildFromSmile(smile))
                {
                    undoStack.Push(new Mol(Mol));
                    Mol = new Mol(m);
                    // Name is set after the assignment because the setter builds a new Mol; Smile
                    // is updated last so the SMILES field shows the string OPSIN produced.
                    Mol.Name = Name;
                    updateMol();
                    Smile = smile;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Retourne CH4
        /// </summary>
        private void doInitialise()
        {
            // Methane is built through the ordinary SMILES path, which pushes an undo entry;
            // clearing both stacks afterward drops that entry, so the reset starts a fresh history
            // that cannot be undone.
            Smile = "C";
            doBuildFromSmile();
            undoStack.Clear();
            redoStack.Clear();
        }

        /// <summary>
        /// Retourne une molécule particulière à partir de son nom
        /// </summary>
        /// <param name="parametre"></param>
        private void doStructure(string parametre)
        {
            // MolByName returns null for a name it does not know, and then nothing changes.
            Mol mol = DataBase.ChimPackDB.MolByName(molIdentificateur, parametre);
            if (mol != null)
            {
                undoStack.Push(new Mol(Mol));
                Mol = new Mol(mol);
                updateMol();
            }
        }

        /// <summary>
        /// Reviens en arrière
        /// </summary>
        private void doUndo()
        {
            // Pop throws on an empty stack, so this relies on the Undo command's CanExecute check.
            // Example: edits A, then B, then C leave undo [A, B] with C shown; Undo shows B,
            // leaving undo [A] and redo [C].
            Mol mol = undoStack.Pop();
            redoStack.Push(new Mol(Mol));
            Mol = new Mol(mol);
            // Smile is refreshed from the restored molecule so the SMILES field matches what is
            // displayed.
            Smile = Mol.SmileString;
            updateMol();
        }

        /// <summary>
        /// Va en avant
        /// </summary>
        private void doRedo()
        {
            // Mirror of doUndo: the current molecule goes back on undoStack and the redo snapshot
            // is shown. Continuing the example, Redo shows C again with undo [A, B] and redo
            // empty.
            Mol mol = redoStack.Pop();
            undoStack.Push(new Mol(Mol));
            Mol = new Mol(mol);
            Smile = Mol.SmileString;
            updateMol();
        }

        /// <summary>
        /// Met à jour la bibliothèque des molécules choisie
        /// </summary>
        /// <param name="dossier">Le dossier défini dans la BD de ChimPack</param>
        public void UpdateBibliotheque(string dossier)
        {
            // A null folder returns at once; matching is an exact, case-sensitive string
            // comparison, so a name that differs in case or accents refreshes nothing.
            if (dossier == null) return;
            switch (dossier)
            {
                case "Alcanes": 
                    // Each folder case reloads only its own list through ListeMoleculesInDossier,
                    // leaving every other list as it was.
                    this.ListeHelper.ListeAlcane = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcanes", false);
                    break;
                case "Alcenes":
                    this.ListeHelper.ListeAlcene = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcenes", false);
                    break;
                case "Alcynes":
                    this.ListeHelper.ListeAlcyne = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcynes", false);
                    break;
                case "Cycles":
                    this.ListeHelper.ListeCycle = DataBase.ChimPackDB.ListeMoleculesInDossier("Cycles", false);
                    break;
                case "RX":
                    this.ListeHelper.ListeRX = DataBase.ChimPackDB.ListeMoleculesInDossier("RX", false);
                    break;
                case "Alcools":
                    this.ListeHelper.ListeAlcool = DataBase.ChimPackDB.ListeMoleculesInDossier("Alcools", false);
                    break;
                case "Amines":
                    this.ListeHelper.ListeAmine = DataBase.ChimPackDB.ListeMoleculesInDossier("Amines", false);
                    break;
                case "Carbonyles":
                    this.ListeHelper.ListeCarbonyle = DataBase.ChimPackDB.ListeMoleculesInDossier("Carbonyles", false);
                    break;
                case "Acides_carboxyliques":
                    this.ListeHelper.ListeAcide = DataBase.ChimPackDB.ListeMoleculesInDossier("Acides_carboxyliques", false);
                    break;
                case "Bio":
                    this.ListeHelper.ListeBio = DataBase.ChimPackDB.ListeMoleculesInDossier("Bio", false);
                    break;
                case "Chimie minérale":
                    this.ListeHelper.ListeMine = DataBase.ChimPackDB.ListeMoleculesInDossier("Chimie minérale", false);
                    break;
                case "Organométalliques":
                    this.ListeHelper.ListeComplexes = DataBase.ChimPackDB.ListeMoleculesInDossier("Organométalliques", false);
                    break;
                case "Ions":
                    this.ListeHelper.ListeIons = DataBase.ChimPackDB.ListeMoleculesInDossier("Ions", false);
                    break;
                case "Diatomiques":
                    this.ListeHelper.ListeDiatomiques = DataBase.ChimPackDB.ListeMoleculesInDossier("Diatomiques", false);
                    break;
                case "Fragments":
                    this.ListeHelper.ListeFragments = DataBase.ChimPackDB.ListeMoleculesInDossier("Fragments", false);
                    break;
                case "Divers":
                    this.ListeHelper.ListeDivers = DataBase.ChimPackDB.ListeMoleculesInDossier("Divers", false);
                    break;
                case "Inorganique":
                    // The two UV cases reload spectrum lists from database properties instead of
                    // running a folder query.
                    this.ListeHelper.ListeUVInorganique = DataBase.ChimPackDB.ListeSpectresUVInorganique;
                    break;
                case "Organique":
                    this.ListeHelper.ListeUVOrganique = DataBase.ChimPackDB.ListeSpectresUVOrganique;
                    break;
                case "Personnel":
                    this.ListeHelper.ListePersonnel = DataBase.ChimPackDB.ListeMoleculesInDossier("Personnel", false);
                    break;
            }

        }

        /// <summary>
        /// changement d'onglet
        /// </summary>
        /// <param name="oldTab"></param>
        /// <param name="newTab"></param>
        protected override void TabChanged(int oldTab, int newTab)
        {
            // Only the moves between tab 0 and tab 1 synchronise the two views; any other tab
            // change does nothing.
            if(oldTab == 1 && newTab == 0)
            {
                // Coming back to 3D, the current Mol is updated from the 2D builder's first
                // molecule and re-rendered; this goes around the setter, so no undo entry is
                // pushed and Modif is not touched.
                Mol.Update3DFrom(Mol2DVM.Mol2DBuilder._mInfo._mol_list[0]);
                Mol.Geometrie.Render(MolVM);
            }
            else if (oldTab == 0 && newTab == 1)
            {
                // Going to 2D, Update2D runs before the 2D molecule is extracted and handed to the
                // builder, so the builder receives data built from the current 3D structure.
                Mol.Update2D();
                Mol2DVM.Mol2DBuilder.Update2DFrom(Mol.ExctractMol2D());
            }
        }

        /// <summary>
        /// Sauvegarde une molécule dans un fichier
        /// </summary>
        /// <param name="fileName"></param>
        public void Save(string fileName)
        {
            // The result of SaveMoleculeChimPack only chooses which message is shown; nothing here
            // catches an exception from the save.
            if(Mol.SaveMoleculeChimPack(Mol, fileName))
                message("Structure de la molécule sauvegardée", HelpIdentifier.Optimise, 2);
            else
                message("Erreur dans la sauvegarde de la structure de la molécule", HelpIdentifier.Optimise, 2);
        }

        /// <summary>
        /// Lis la structure d'une molécule dans un fichier
        /// </summary>
        /// <param name="fileName"></param>
        public void Load(string fileName)
        {
            // The FileInfo constructor throws on an invalid path, and nothing here catches it.
            FileInfo fileInfo = new FileInfo(fileName);
            string ext = fileInfo.Extension;
            // Example: "ethanol.cpm" gives "cpm" and uses the ChimPack loader, while "ethanol.mol"
            // gives "mol", which is passed to LoadFromBabel as the format. The comparison is
            // case-sensitive, so "ETHANOL.CPM" takes the Babel route.
            ext = ext.Replace(".", "");
            bool valide = false;
            if (ext == "cpm")
            {
                // A null result means the file could not be read: valide stays false and the error
                // message names the file.
                Mol mol = Mol.LoadMoleculeChimPack(fileName);
                if (mol != null)
                {
                    UpdateWith(mol);
                    valide = true;
                }
            }
            else
            {
                Geometrie geom = new Geometrie("DlogEditeur");
                // LoadFromBabel fills geom through ref; the molecule is used only when the call
                // returns true and geom is not null.
                if (Geometrie.LoadFromBabel("DlogEditeur", ref geom, fileName, ext))
                {
                    if (geom != null)
                    {
                        // UpdateWith pushes the current molecule on undoStack, so a loaded file
                        // can be undone like any edit.
                        Mol mol = new Mol("DlogEditeur", geom);
                        UpdateWith(mol);

                        valide = true;
                    }
                }
            }

            // valide is set only on the two success paths, so any failed branch ends with the
            // error message naming the file.
            if(valide)
                message("Nouvelle molécule affichée : " + fileName, HelpIdentifier.Optimise, 2);
            else
                message("Erreur dans la lecture du fichier de structure : " + fileName, HelpIdentifier.Optimise, 2);

        }

        /// <summary>
        /// Accès à mol
        /// </summary>
        public Mol Mol
        {
            get { return mol; }
            set
            {
                // Assigning null stores an empty molecule with the editor's identifier, so after
                // the first assignment the getter never returns null.
                if (value == null)
                {
                    mol = new Mol(molIdentificateur);
                }
                else
                {
                    // A new Mol is built from value and then has its selection cleared,
                    // IndiceHSelect set to -1 and its mode set to MOLECULE, so each assigned
                    // molecule arrives with no selection.
                    mol = new Mol(value);
                    mol.Geometrie.SelectListe.Clear();
                    mol.Geometrie.IndiceHSelect = -1;
                    mol.Geometrie.Mode = MODE_MOL.MOLECULE;

                }

                // pour tester des modifications
                _reserve = new Mol(mol);
                Modif = false;

                updateMol();
                // The empty message clears any hint or result left from the previous molecule.
                message("", HelpIdentifier.Render, 0);
            }
        }

        /// <summary>
        /// Accès à smile
        /// </summary>
        public string Smile { get => smile; set { smile = value; RaisePropertyChanged("Smile"); } }

        /// <summary>
        /// Accès à name
        /// </summary>
        public string Name { get => name; set { name = value; RaisePropertyChanged("Name"); } }

        /// <summary>
        /// Met à jour la molécule avec m
        /// </summary>
        /// <param name="m"></param>
        private void UpdateWith(Mol m)
        {
            // With a null m the current molecule stays displayed and only updateMol runs, after
            // the snapshot has been pushed.
            undoStack.Push(new Mol(Mol));
            if (m != null) Mol = new Mol(m);
            updateMol();
        }
                

        /// <summary>
        /// Actualise la molécule
        /// </summary>
        private void updateMol(bool forModif = true)
        {
            // A null or empty molecule is neither rendered nor marked as modified, so Modif keeps
            // its previous value.
            if (Mol == null || Mol.Geometrie.Atoms.Count == 0) return;

            // The mode is forced back to MOLECULE before MiseAJour and Render so the view always
            // draws the whole molecule.
            Mol.Geometrie.Mode = MODE_MOL.MOLECULE;

            Mol.MiseAJour();
            Mol.Geometrie.Render(MolVM);

            // forModif is true by default; only the constructor passes false, which keeps the
            // starting molecule unmodified.
            Modif = forModif;
        }

        /// <summary>
        /// La propriété SelectedItem est utilisée par le XAML quand on sélectionne un élément.
        /// </summary>
        private object selectedItem;
        /// <summary>
        /// Each selection in a molecule list loads that molecule; the setter then clears the
        /// selection itself.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // un click dans la liste est un nom de molécule : on demande sa structure au SGBD
                    string nomMol = (string)value;
                    Mol mol = DataBase.ChimPackDB.MolByName(molIdentificateur, nomMol);
                    if (mol != null)
                    {
                        // The molecule from the database is optimised before it is shown; the
                        // tuple that Optimise returns is ignored, so it is displayed even if
                        // optimisation did not succeed.
                        mol.Geometrie.Optimise();
                        undoStack.Push(new Mol(Mol));
                        Mol = new Mol(mol);
                        Smile = Mol.SmileString;
                        updateMol();
                    }
                }
                // Setting back to null and notifying makes the bound list drop its selection, so
                // the same name can be picked again and trigger another load.
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Gestion des messages venant de la vue sur des clics de souris
        /// </summary>
        /// <param name="parametre"></param>
        private void onMouseAction(GenericMessage<MolMouseAction> parametre)
        {
            // Messages meant for other molecule views, identified by a different Identificateur,
            // are ignored.
            if (parametre.Content.Identificateur != molIdentificateur) return;
            switch (parametre.Content.Action)
            {
                // Left clicks on an atom or bond only show a hint; edits come from the right-click
                // menus.
                case MOUSEACTION.DOWNATOM:
                    message("Un click droit sur l'atome permet de modifier (si possible) la structure", HelpIdentifier.Render, 0);
                    break;
                case MOUSEACTION.DOWNBOND:
                    message("Un click droit sur une liaison permet de modifier (si possible) la structure", HelpIdentifier.Render, 0);
                    break;
                // A click that hits nothing restores the default menu and the default message.
                case MOUSEACTION.NONE:
                    ContextMenu = contextMenuDefaut;
                    message(messageDefaut, HelpIdentifier.Render, 0);
                    break;
                case MOUSEACTION.RIGHTDOWNATOM:
                    // The clicked index must be stored before prepareContextMenuAtom runs, because
                    // that method reads indiceAtome to enable or disable each item.
                    indiceAtome = parametre.Content.IndiceGraphique;
                    prepareContextMenuAtom();
                    ContextMenu = contextMenuAtom;
                    break;
                case MOUSEACTION.RIGHTDOWNBOND:
                    // Same order for bonds: indiceBond is set first, then the bond menu is
                    // prepared, then it is shown.
                    indiceBond = parametre.Content.IndiceGraphique;
                    prepareContextMenuBond();
                    ContextMenu = contextMenuBond;
                    break;
                case MOUSEACTION.DOWNATOMRADICAL:
                    // A click here acts only after the Cycle menu item has stored a starting atom;
                    // without one, the message does nothing.
                    if (indiceAtomDebutCycle >= 0)
                    {
                        message("Cyclisation", HelpIdentifier.Render, 0);
                        // The ring is closed on a new Mol, so a failure in cyclise leaves the
                        // displayed molecule and the undo stack unchanged.
                        Mol m = new Mol(Mol);
                        bool valide = false;
                        try
                        {
                            m.Geometrie.cyclise(indiceAtomDebutCycle, parametre.Content.IndiceGraphique);
                            valide = true;
                        }
                        catch
                        {
                            message("Erreur dans la cyclisation", HelpIdentifier.Render, 2);
                        }
                        if (valide)
                        {
                            undoStack.Push(new Mol(Mol));
                            Mol = new Mol(m);
                            // Smile and SmileString are blanked, so no SMILES from before the
                            // cyclisation is shown for the new structure.
                            Smile = "";
                            Mol.SmileString = "";
                            updateMol();
                            message("OK", HelpIdentifier.Render, 2);
                        }
                        // The starting atom is reset whether cyclisation succeeded or failed, so a
                        // later click does not close another ring.
                        indiceAtomDebutCycle = -1;
                    }
                    break;
            }
        }


        /// <summary>
        /// Menu contextuel à utiliser
        /// </summary>
        private ContextMenu contextMenu;
        /// <summary>
        /// Accès à la propriété
        /// </summary>
        public ContextMenu ContextMenu
        {
            get { return contextMenu; }
            // Only this class switches menus; raising PropertyChanged lets the view bind to the
            // newly chosen menu.
            private set { contextMenu = value; RaisePropertyChanged("ContextMenu"); }
        }

        /// <summary>
        /// Type de menu utilisé
        /// </summary>
        private enum ContextMenuType
        {
            /// <summary>
            /// Chosen when an item is created; it decides which click handler contextMenuItem
            /// attaches.
            /// </summary>
            Defaut, Atom, Bond
        }

        /// <summary>
        /// Commande se trouvant dans les menus contextuels de l'atome
        /// </summary>
        enum ContextMenuAtomCommand
        {
            /// <summary>
            /// These values are stored in each MenuItem.Tag and cast back in prepareContextMenuAtom
            /// and menuAtomItem_Click.
            /// </summary>
            H, OH, CH3, NH2, SH, PH2, F, Cl, Br, I,
            C, Si, N, P, O, S,
            Epimere, Cycle,
            Cation, Anion, Radical, MakeH
        }

        /// <summary>
        /// Commande se trouvant dans les menus contextuels du lien
        /// </summary>
        enum ContextMenuBondCommand
        {
            /// <summary>
            /// Bond menu commands, kept in Tag and cast back in prepareContextMenuBond and
            /// menuBondItem_Click.
            /// </summary>
            Simple, Double, Triple,
            Isomerise
        }

        /// <summary>
        /// Commande se trouvant dans les menus contextuels de la géométrie
        /// </summary>
        enum ContextMenuDefautCommand
        {
            /// <summary>
            /// Commands of the menu shown when no atom or bond was right-clicked.
            /// </summary>
            Center, Optimise1, Optimise2, Optimise3, 
        }


        /// <summary>
        /// les menus
        /// </summary>
        private ContextMenu contextMenuAtom;
        /// <summary>
        /// The three menus are built once in buildContextMenu and then reused; the prepare methods
        /// only toggle IsEnabled on their items.
        /// </summary>
        private ContextMenu contextMenuBond;
        private ContextMenu contextMenuDefaut;
        /// <summary>
        /// Shown at start-up and whenever a click hits nothing.
        /// </summary>
        private string messageDefaut = "Des modèles de structures sont proposés.\r\n Un click droit sur un atome ou une liaison permet de modifier la structure";

        /// <summary>
        /// Création des menus contextuels
        /// </summary>
        private MenuItem contextMenuItem(string header, object tag, ContextMenuType type)
        {
            // Tag carries the enum value that the handler casts back; a Tag of another enum type
            // would make that cast throw in the handler.
            MenuItem item = new MenuItem();
            item.Header = header;
            item.Tag = tag;
            switch (type)
            {
                case ContextMenuType.Defaut: item.Click += menuDefautItem_Click; break;
                case ContextMenuType.Atom: item.Click += menuAtomItem_Click; break;
                case ContextMenuType.Bond: item.Click += menuBondItem_Click; break;
            }
            return item;
        }

        private void buildContextMenu()
        {
            // The atom menu contains Separators, which are not MenuItems; prepareContextMenuAtom
            // skips them with an is test.
            contextMenuAtom = new ContextMenu();

            contextMenuAtom.Items.Add(contextMenuItem("Substituer par H", ContextMenuAtomCommand.H, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par CH3", ContextMenuAtomCommand.CH3, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par OH", ContextMenuAtomCommand.OH, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par NH2", ContextMenuAtomCommand.NH2, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par SH", ContextMenuAtomCommand.SH, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par PH2", ContextMenuAtomCommand.PH2, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par F", ContextMenuAtomCommand.F, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par Cl", ContextMenuAtomCommand.Cl, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par Br", ContextMenuAtomCommand.Br, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par I", ContextMenuAtomCommand.I, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(new Separator());
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par C", ContextMenuAtomCommand.C, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par Si", ContextMenuAtomCommand.Si, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par N", ContextMenuAtomCommand.N, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par P", ContextMenuAtomCommand.P, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par O", ContextMenuAtomCommand.O, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par S", ContextMenuAtomCommand.S, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(new Separator());
            contextMenuAtom.Items.Add(contextMenuItem("Epimérisation", ContextMenuAtomCommand.Epimere, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Cyclise", ContextMenuAtomCommand.Cycle, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(new Separator());
            contextMenuAtom.Items.Add(contextMenuItem("Transformer en cation", ContextMenuAtomCommand.Cation, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Transformer en anion", ContextMenuAtomCommand.Anion, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Transformer en radical", ContextMenuAtomCommand.Radical, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Revenir à un hydrogène", ContextMenuAtomCommand.MakeH, ContextMenuType.Atom));

            // The bond menu holds only MenuItems, which prepareContextMenuBond's foreach over
            // MenuItem relies on, since that loop casts every item.
            contextMenuBond = new ContextMenu();

            contextMenuBond.Items.Add(contextMenuItem("Simple liaison", ContextMenuBondCommand.Simple, ContextMenuType.Bond));
            contextMenuBond.Items.Add(contextMenuItem("Double liaison", ContextMenuBondCommand.Double, ContextMenuType.Bond));
            contextMenuBond.Items.Add(contextMenuItem("Triple liaison", ContextMenuBondCommand.Triple, ContextMenuType.Bond));
            contextMenuBond.Items.Add(contextMenuItem("Isomériser", ContextMenuBondCommand.Isomerise, ContextMenuType.Bond));

            contextMenuDefaut = new ContextMenu();
            contextMenuDefaut.Items.Add(contextMenuItem("Centrer la molécule", ContextMenuDefautCommand.Center, ContextMenuType.Defaut));
            contextMenuDefaut.Items.Add(contextMenuItem("Optimiser la géométrie (OpenBabel)", ContextMenuDefautCommand.Optimise1, ContextMenuType.Defaut));
            contextMenuDefaut.Items.Add(contextMenuItem("Optimiser la géométrie (Tinker)", ContextMenuDefautCommand.Optimise2, ContextMenuType.Defaut));
            contextMenuDefaut.Items.Add(contextMenuItem("Optimiser la géométrie (Mopac)", ContextMenuDefautCommand.Optimise3, ContextMenuType.Defaut));
        }
        private void prepareContextMenuAtom()
        {
            // Items come back as object because the menu also holds Separators; only MenuItems are
            // handled. Epimere has no case, so its item keeps its current IsEnabled.
            foreach (Object item in contextMenuAtom.Items)
            {
                if ((item is MenuItem) && item != null)
                {
                    MenuItem mi = item as MenuItem;
                    switch ((ContextMenuAtomCommand)mi.Tag)
                    {
                        case ContextMenuAtomCommand.H:
                            // Substituting by H depends on isSubstituableParH for the clicked
                            // atom, unlike the other substituents below.
                            mi.IsEnabled = Mol.Geometrie.isSubstituableParH((int)indiceAtome);
                            break;
                        case ContextMenuAtomCommand.OH:
                        case ContextMenuAtomCommand.CH3:
                        case ContextMenuAtomCommand.NH2:
                        case ContextMenuAtomCommand.SH:
                        case ContextMenuAtomCommand.PH2:
                        case ContextMenuAtomCommand.F:
                        case ContextMenuAtomCommand.Cl:
                        case ContextMenuAtomCommand.Br:
                        case ContextMenuAtomCommand.I:
                            // The other substituents are offered only when the clicked atom is
                            // monovalent.
                            mi.IsEnabled = Mol.Geometrie.Atoms[(int)indiceAtome].isMonovalent();
                            break;
                        case ContextMenuAtomCommand.C:
                            // Each element swap is offered only for its partner element: C only on
                            // Si, Si only on C, N only on P, P only on N, O only on S and S only
                            // on O. Example: right-clicking an oxygen enables only "Remplacer par
                            // S" among the swaps.
                            mi.IsEnabled = Mol.Geometrie.Atoms[(int)indiceAtome].isSilicium();
                            break;
                        case ContextMenuAtomCommand.Si:
                            mi.IsEnabled = Mol.Geometrie.Atoms[(int)indiceAtome].isCarbone();
                            break;
                        case ContextMenuAtomCommand.N:
                            mi.IsEnabled = Mol.Geometrie.Atoms[(int)indiceAtome].isPhosphore();
                            break;
                        case ContextMenuAtomCommand.P:
                            mi.IsEnabled = Mol.Geometrie.Atoms[(int)indiceAtome].isAzote();
                            break;
                        case ContextMenuAtomCommand.O:
                            mi.IsEnabled = Mol.Geometrie.Atoms[(int)indiceAtome].isSoufre();
                            break;
                        case ContextMenuAtomCommand.S:
                            mi.IsEnabled = Mol.Geometrie.Atoms[(int)indiceAtome].isOxygene();
                            break;
                        case ContextMenuAtomCommand.Cycle:
                            // Starting a ring requires the clicked atom to carry a hydrogen, as
                            // tested by possedeHydrogene.
                            mi.IsEnabled = Mol.Geometrie.possedeHydrogene(indiceAtome);
                            break;
                        case ContextMenuAtomCommand.Cation:
                        case ContextMenuAtomCommand.Anion:
                        case ContextMenuAtomCommand.Radical:
                            // Cation, anion and radical share one test; MakeH is enabled only when
                            // the atom already is one of these.
                            mi.IsEnabled = Mol.Geometrie.CanMakeCationAnionOrRadical(indiceAtome);
                            break;
                        case ContextMenuAtomCommand.MakeH:
                            mi.IsEnabled = Mol.Geometrie.Atoms[indiceAtome].IsCationAnionOrRadical();
                            break;
                    }
                }
            }
        }
        private void prepareContextMenuBond()
        {

            // The foreach casts every item to MenuItem, which works because this menu has no
            // separators.
            foreach (MenuItem item in contextMenuBond.Items)
            {
                if (item != null)
                {
                    switch ((ContextMenuBondCommand)item.Tag)
                    {
                        case ContextMenuBondCommand.Simple:
                            // Making a simple bond is offered only when the bond order is greater
                            // than 1; isomerisation only when it is exactly 2.
                            item.IsEnabled =
                                (Mol.Geometrie.Bonds[(int)indiceBond].BondOrder > 1);
                            break;
                        case ContextMenuBondCommand.Double:
                            // Whether a double or triple bond is possible is decided by the
                            // geometry methods for the clicked bond.
                            item.IsEnabled =
                                (Mol.Geometrie.canMakeDoubleBond(indiceBond));
                            break;
                        case ContextMenuBondCommand.Triple:
                            item.IsEnabled =
                                (Mol.Geometrie.canMakeTripleBond(indiceBond));
                            break;
                        case ContextMenuBondCommand.Isomerise:
                            item.IsEnabled =
                                (Mol.Geometrie.Bonds[(int)indiceBond].BondOrder == 2);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Indice de l'atome sur lequel on travaille
        /// </summary>
        int indiceAtome;
        /// <summary>
        /// Indice du lien sur lequel on travaille
        /// </summary>
        int indiceBond;
        /// <summary>
        /// Indice de l'atome de départ pour constituer un cycle
        /// </summary>
        int indiceAtomDebutCycle;

        private void menuAtomItem_Click(object sender, RoutedEventArgs e)
        {
            // A sender that is not a MenuItem is ignored.
            MenuItem item = sender as MenuItem;
            if (item == null) return;

            // Every edit is made on this separate Mol; the displayed molecule changes only once
            // optimisation succeeds.
            Mol m = new Mol(Mol);
            try
            {
                // The Tag cast and the atom lookup are inside the try, so a wrong Tag or an index
                // out of range ends in "Erreur dans le traitement".
                ContextMenuAtomCommand currentCommand = (ContextMenuAtomCommand)item.Tag;
                Atom atom = m.Geometrie.Atoms[indiceAtome];
                bool doOptimise = true;
                switch (currentCommand)
                {
                    // Substituents go through Substitue, while element swaps below go through
                    // Remplace.
                    case ContextMenuAtomCommand.H: m.Geometrie.Substitue(indiceAtome, "H"); break;
                    case ContextMenuAtomCommand.CH3: m.Geometrie.Substitue(indiceAtome, "CH3"); break;
                    case ContextMenuAtomCommand.OH: m.Geometrie.Substitue(indiceAtome, "OH"); break;
                    case ContextMenuAtomCommand.NH2: m.Geometrie.Substitue(indiceAtome, "NH2"); break;
                    case ContextMenuAtomCommand.SH: m.Geometrie.Substitue(indiceAtome, "SH"); break;
                    case ContextMenuAtomCommand.PH2: m.Geometrie.Substitue(indiceAtome, "PH2"); break;
                    case ContextMenuAtomCommand.F: m.Geometrie.Substitue(indiceAtome, "F"); break;
                    case ContextMenuAtomCommand.Cl: m.Geometrie.Substitue(indiceAtome, "Cl"); break;
                    case ContextMenuAtomCommand.Br: m.Geometrie.Substitue(indiceAtome, "Br"); break;
                    case ContextMenuAtomCommand.I: m.Geometrie.Substitue(indiceAtome, "I"); break;
                    case ContextMenuAtomCommand.C: m.Geometrie.Remplace(indiceAtome, "C"); break;
                    case ContextMenuAtomCommand.Si: m.Geometrie.Remplace(indiceAtome, "Si"); break;
                    case ContextMenuAtomCommand.N: m.Geometrie.Remplace(indiceAtome, "N"); break;
                    case ContextMenuAtomCommand.P: m.Geometrie.Remplace(indiceAtome, "P"); break;
                    case ContextMenuAtomCommand.O: m.Geometrie.Remplace(indiceAtome, "O"); break;
                    case ContextMenuAtomCommand.S: m.Geometrie.Remplace(indiceAtome, "S"); break;
                    case ContextMenuAtomCommand.Epimere:
                        // When Epimerise fails, optimisation and commit are both skipped and the
                        // displayed molecule stays as it was.
                        if (!m.Geometrie.Epimerise(indiceAtome))
                        {
                            doOptimise = false;
                            message("Modification de structure impossible, sur les composés cycliques en particulier", HelpIdentifier.Render, 2);
                        }
                        break;
                    case ContextMenuAtomCommand.Cycle:
                        // Cycle only records the starting atom and asks for a second click; the
                        // ring is closed later in onMouseAction on DOWNATOMRADICAL.
                        indiceAtomDebutCycle = indiceAtome;
                        message("Cliquez sur un autre atome pour fermer le cycle", HelpIdentifier.Render, 0);
                        doOptimise = false;
                        break;
                    case ContextMenuAtomCommand.Cation:
                        m.Geometrie.TraiteCationAnionOrRadical(indiceAtome, "CATION");
                        break;
                    case ContextMenuAtomCommand.Anion:
                        m.Geometrie.TraiteCationAnionOrRadical(indiceAtome, "ANION");
                        break;
                    case ContextMenuAtomCommand.Radical:
                        m.Geometrie.TraiteCationAnionOrRadical(indiceAtome, "RADICAL");
                        break;
                    case ContextMenuAtomCommand.MakeH:
                        m.Geometrie.TraiteCationAnionOrRadical(indiceAtome, "H");
                        break;
                }
                // Optimisation decides the commit: only a true Item1 pushes the undo snapshot and
                // shows the edited copy; otherwise Item3 is shown and the edit is dropped.
                if (doOptimise)
                {
                    message("Optimisation", HelpIdentifier.Render, 0);
                    bool optimise = false;
                    try
                    {
                        Tuple<bool, OPTIMISATION, string> retour = m.Geometrie.Optimise();
                        if (retour.Item1) optimise = true;
                        else message(retour.Item3, HelpIdentifier.Render, 2);
                    }
                    catch
                    {
                        // An exception from Optimise leaves optimise false, so the edit is
                        // discarded just as for an unsuccessful result.
                        message("Erreur dans l'optimisation", HelpIdentifier.Render, 2);
                    }
                    if (optimise)
                    {
                        undoStack.Push(new Mol(Mol));
                        Mol = new Mol(m);
                        // The SMILES fields are blanked after the atom edit, so no SMILES from
                        // before it is shown.
                        Smile = "";
                        Mol.SmileString = "";
                        updateMol();
                        message("OK", HelpIdentifier.Render, 2);
                    }
                }
            }
            catch
            {
                message("Erreur dans le traitement", HelpIdentifier.Render, 2);
            }
            // The atom index is reset and the default menu restored on every path, while a pending
            // cyclisation keeps indiceAtomDebutCycle.
            indiceAtome = -1;

            ContextMenu = contextMenuDefaut;
        }

        private void menuBondItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null) return;

            // This cast is outside the try, so a Tag of another type throws out of the handler
            // instead of showing the error message.
            ContextMenuBondCommand currentCommand = (ContextMenuBondCommand)item.Tag;
            // Like the atom handler, the bond edit is made on a separate Mol and committed only
            // after a successful optimisation.
            Mol m = new Mol(Mol);
            bool doOptimise = true;
            try
            {
                switch (currentCommand)
                {
                    case ContextMenuBondCommand.Simple: m.Geometrie.makeSimpleBond(indiceBond); break;
                    case ContextMenuBondCommand.Double: m.Geometrie.makeDoubleBond(indiceBond); break;
                    case ContextMenuBondCommand.Triple: m.Geometrie.makeTripleBond(indiceBond); break;
                    case ContextMenuBondCommand.Isomerise:
                        if (m.Geometrie.Isomerise(indiceBond))
                        {
                            doOptimise = false;
                            message("Modification de structure impossible, sur les composés cycliques en particulier", HelpIdentifier.Render, 2);
                        }
                        break;
                }
                if (doOptimise)
                {
                    message("Optimisation", HelpIdentifier.Render, 0);
                    bool optimise = false;
                    try
                    {
                        Tuple<bool,OPTIMISATION,string> retour = m.Geometrie.Optimise();
                        if (retour.Item1) optimise = true;
                        else message(retour.Item3, HelpIdentifier.Render, 2);
                    }
                    catch
                    {
                        message("Erreur dans l'optimisation", HelpIdentifier.Render, 2);
                    }
                    // On success the current molecule goes on undoStack before the optimised copy
                    // is assigned and the SMILES fields are blanked.
                    if (optimise)
                    {
                        undoStack.Push(new Mol(Mol));
                        Mol = new Mol(m);
                        Smile = "";
                        Mol.SmileString = "";
                        updateMol();
                        message("OK", HelpIdentifier.Render, 2);
                    }
                }
                // indiceBond is reset only when the try completes; after an exception it keeps its
                // value until the next right-click sets it.
                indiceBond = -1;
            }
            catch
            {
                message("Erreur dans le traitement", HelpIdentifier.Render, 2);
            }
            // The default menu comes back whether the bond edit succeeded or not.
            ContextMenu = contextMenuDefaut;
        }

        private void menuDefautItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null) return;

            ContextMenuDefautCommand currentCommand = (ContextMenuDefautCommand)item.Tag;
            // The optimisation commands work on this Mol, so a failed optimisation leaves the
            // displayed molecule unchanged.
            Mol m = new Mol(Mol);
            try
            {
                switch (currentCommand)
                {
                    case ContextMenuDefautCommand.Center:
                        // Centring acts on the displayed molecule directly rather than on the
                        // copy, so it pushes no undo entry and does not go through the setter;
                        // updateMol re-renders and sets Modif.
                        Mol.Geometrie.Center();
                        updateMol();
                        message("OK", HelpIdentifier.Render, 2);
                        break;
                    case ContextMenuDefautCommand.Optimise1:
                        message("Optimisation en cours", HelpIdentifier.Render, 0);
                        // On success the current molecule goes on undoStack and the optimised copy
                        // is assigned; otherwise Item3 is shown and the copy is dropped.
                        Tuple<bool, OPTIMISATION, string> retour1 = m.Geometrie.Optimise(OPTIMISATION.OPENBABEL);
                        if (retour1.Item1)
                        {
                            undoStack.Push(new Mol(Mol));
                            Mol = new Mol(m);
                            updateMol();
                            message("Optimisation terminée", HelpIdentifier.Render, 2);
                        }
                        else message(retour1.Item3, HelpIdentifier.Render, 2);
                        break;
                    case ContextMenuDefautCommand.Optimise2:
                        message("Optimisation en cours", HelpIdentifier.Render, 0);
                        // Same commit rule as the first optimisation: undo snapshot and assignment
                        // only when Item1 is true.
                        Tuple<bool, OPTIMISATION, string> retour3 = m.Geometrie.Optimise(OPTIMISATION.TINKER);
                        if (retour3.Item1)
                        {
                            undoStack.Push(new Mol(Mol));
                            Mol = new Mol(m);
                            updateMol();
                            message("Optimisation terminée", HelpIdentifier.Render, 2);
                        }
                        else message(retour3.Item3, HelpIdentifier.Render, 2);
                        break;
                    case ContextMenuDefautCommand.Optimise3:
                        message("Optimisation en cours", HelpIdentifier.Render, 0);
                        Tuple<bool, OPTIMISATION, string> retour2 = m.Geometrie.Optimise(OPTIMISATION.OPENBABEL);
                        if (retour2.Item1)
                        {
                            undoStack.Push(new Mol(Mol));
                            Mol = new Mol(m);
                            updateMol();
                            message("Optimisation terminée", HelpIdentifier.Render, 2);
                        }
                        else message(retour2.Item3, HelpIdentifier.Render, 2);
                        break;
                }
            }
            catch
            {
                // An exception from any of the three commands shows the error message and leaves
                // the displayed molecule and both stacks as they were.
                message("Erreur dans le traitement", HelpIdentifier.Render, 2);
            }
        }
    }
}
