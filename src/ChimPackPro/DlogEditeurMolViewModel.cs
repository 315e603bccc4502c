/*
 * Drives a structure-editing dialog with three tabs: an organic molecule shown in 3D (Tab 0), a
 * metal-centred complex (Tab 1) and a 2D sketcher (Tab 2). The molecule and the complex live in
 * the Mol and Cplx properties, whose setters store their own copy, clear the selection and render
 * through MolVM or CplxVM. Structures arrive from SMILES, from names converted by OPSIN, from the
 * ChimPackDB database, from files, from geometry templates and from context-menu edits. Most edits
 * work on a copy, push the previous structure onto cm for undo, then assign the result. Mouse
 * messages from the renderers record the clicked atom or bond index and choose the context menu,
 * and the menu click handlers then act on that stored index in the structure of the active tab.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows;
using TelbeTra;
using TelbeTra.Geometrie;
using Composants;
using Simulation;
using TelriTia;
using System.Windows.Controls;
using uk.ac.cam.ch.wwmm.opsin;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

using ChimPackPro.DataBase;

namespace ChimPackPro
{
    public class DlogEditeurMolViewModel : DlogBaseMolViewModel
    {
        /// <summary>
        /// Default status text, shown when the dialog opens and again whenever the mouse leaves an
        /// atom or a bond.
        /// </summary>
        private string messageDefaut = "Des modèles de structures sont proposés.\r\n Un click droit sur un atome ou une liaison permet de modifier la structure";
        /// <summary>
        /// Identifier given to every Mol created for the molecule tab; onMouseAction compares each
        /// incoming message identifier with this one and with CplxIdentifier, and ignores any other
        /// source.
        /// </summary>
        public string MolIdentifier = "dlogEditeurMol";
        /// <summary>
        /// Same role as MolIdentifier, for the complex tab and its CplxVM renderer.
        /// </summary>
        public string CplxIdentifier = "dlogEditeurMolCplx";

        /// <summary>
        /// Graphic index of the atom last left-clicked, written by onMouseAction and read by the
        /// menu preparation and click handlers; both atom handlers set it back to -1 after each
        /// attempt.
        /// </summary>
        private int indiceAtome;
        /// <summary>
        /// Graphic index of the bond last left-clicked; menuBondItem_Click resets it to -1 only
        /// when its try block completes without an exception.
        /// </summary>
        private int indiceBond;
        /// <summary>
        /// Start atom of a pending ring closure, or -1 when none is pending; the Cycle menu entry
        /// sets it, and the next right click on an atom consumes it and resets it to -1.
        /// </summary>
        private int indiceAtomDebutCycle;

        /// <summary>
        /// Order matters here: buildContextMenu must run before ContextMenu is assigned, because
        /// contextMenuDefaut stays null until then, and MolVM and CplxVM must exist before the Mol
        /// and Cplx setters render into them.
        /// </summary>
        public DlogEditeurMolViewModel()
        {
            HelpKeyWord = "Dialogue : éditer une molécule";

            MolVM = new MolViewModel(MolIdentifier);
            CplxVM = new MolViewModel(CplxIdentifier);

            // The CanExecute lambdas keep the SMILES and name commands disabled while their text
            // is empty.
            buildFromSmileImpl = new RelayCommand(doBuildFromSmile, () => !string.IsNullOrEmpty(Smile));
            buildFromNameImpl = new RelayCommand(doBuildFromName, () => !string.IsNullOrEmpty(Name));
            doStructureImpl = new RelayCommand<String>(doStructure);
            // Both "add" commands test Mol only, so they follow the molecule tab's structure even
            // while the complex tab is shown; an empty molecule disables them.
            ajouterBibliothequeImpl = new RelayCommand(ExecuteAjouterBibliotheque, () => Mol != null && Mol.Geometrie.Atoms.Count > 0);
            ajouterFichierImpl = new RelayCommand(ExecuteAjouterFichier, () => Mol != null && Mol.Geometrie.Atoms.Count > 0);
            // OuvrirFichier has no CanExecute and is always enabled.
            ouvrirFichierImpl = new RelayCommand(ExecuteOuvrirFichier);

            // Every renderer that broadcasts a MolMouseAction reaches this handler; the filtering
            // by identifier happens inside onMouseAction.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.GenericMessage<MolMouseAction>>(this, onMouseAction);

            buildContextMenu();
            // The default menu is shown until a click on an atom or a bond replaces it.
            ContextMenu = contextMenuDefaut;

            indiceAtomDebutCycle = -1;
            message(messageDefaut, HelpIdentifier.DlogEditeur, 0);

            // The sketcher's identifier "Editeur2D" is neither MolIdentifier nor CplxIdentifier,
            // so onMouseAction ignores any MolMouseAction that carries it.
            Mol2DVM = new TelriTia.Mol2DViewModel("Editeur2D");
            Mol2DVM.SelectAtom("O", 8);
            Mol2DVM.ExecuteDefaultCycle("C6");

            // When no molecule is set yet, the molecule tab starts as ethane, built from the
            // SMILES "CC", and the SMILES box is filled from the result.
            if (Mol == null)
            {
                Mol = new Mol(MolIdentifier);
                Mol.Geometrie.BuildFromSmile("CC");
                Smile = Mol.SmileString;
                updateMol();
            }
            // Likewise, the complex tab starts as the "AX6" template of doStructure: an octahedral
            // Cr centre with six H ligands.
            if (Cplx == null)
            {
                Cplx = new Mol(CplxIdentifier);
                Cplx.Geometrie.BuildComplexeOcta("Cr", "H", "H", "H", "H", "H", "H", 0, true);
                updateCplx();
            }
        }

        /// <summary>
        /// Sends an incoming structure to the complex slot or the molecule slot according to
        /// IsComplexe, and leaves the other slot as it was. Nothing is pushed onto cm, so this load
        /// has no undo entry; the setter stores its own copy of what it receives.
        /// </summary>
        public void Prepare(TelbeTra.Mol mol)
        {
            if (mol.Geometrie.IsComplexe)
            {
                Cplx = new Mol(CplxIdentifier, mol);
            }
            else
            {
                Mol = new Mol(MolIdentifier, mol);
            }
            return;
        }

        /// <summary>
        /// Returns the structure of the active tab. Any value other than 1 gives the molecule, taken
        /// from the 2D sketch on tab 2.
        /// </summary>
        public Mol Finalise()
        {
            if (Tab == 1)
            {
                return Cplx;
            }
            // TabChanged(2, 0) copies the sketch into Mol without changing Tab, so a caller on the
            // sketch tab gets what was drawn rather than the last 3D structure.
            if (Tab == 2) TabChanged(2, 0);
            return Mol;
        }

        /// <summary>
        /// Each command property returns the RelayCommand built in the constructor; the views bind
        /// to these read-only properties.
        /// </summary>
        private ICommand buildFromSmileImpl;
        public ICommand BuildFromSmile { get { return buildFromSmileImpl; } }

        private ICommand buildFromNameImpl;
        public ICommand BuildFromName { get { return buildFromNameImpl; } }

        private ICommand doStructureImpl;
        public ICommand Structure { get { return doStructureImpl; } }

        private ICommand ajouterBibliothequeImpl;
        public ICommand AjouterBibliotheque { get { return ajouterBibliothequeImpl; } }

        private ICommand ajouterFichierImpl;
        public ICommand AjouterFichier { get { return ajouterFichierImpl; } }

        private ICommand ouvrirFichierImpl;
        public ICommand OuvrirFichier { get { return ouvrirFichierImpl; } }

        /// <summary>
        /// The three library and file commands only broadcast a DlogMessage2 with this view model
        /// as sender; the actual dialog work is done by whoever receives that message.
        /// </summary>
        private void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage2>>(new GenericMessage<DlogMessage2>(this, DlogMessage2.DlogAjouterMolBibliotheque));
        }

        private void ExecuteAjouterFichier()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage2>>(new GenericMessage<DlogMessage2>(this, DlogMessage2.DlogAjouterMolFichier));
        }

        private void ExecuteOuvrirFichier()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage2>>(new GenericMessage<DlogMessage2>(this, DlogMessage2.DlogOuvrirMolFichier));
        }

        /// <summary>
        /// Builds into a fresh Mol first, so a SMILES string that BuildFromSmile rejects leaves the
        /// current structure and the undo stack untouched. Smile itself is not rewritten, so the
        /// box keeps the text as typed.
        /// </summary>
        private void doBuildFromSmile()
        {
            Mol mol = new Mol(this.MolIdentifier);
            if (mol.Geometrie.BuildFromSmile(Smile))
            {

                // The old structure is pushed before the assignment, so that doUndo returns to it.
                cm.Push(new Mol(Mol));
                // The Mol setter stores another copy, clears the selection, resets _reserve and
                // calls updateMol itself; updateMol sets Modif to true whenever the structure has
                // atoms, so a successful build ends with Modif true.
                Mol = new Mol(mol);
                updateMol();
            }
        }

        /// <summary>
        /// Converts a chemical name to SMILES with OPSIN, then builds as doBuildFromSmile does and
        /// also records the name on the new Mol. An exception from the conversion or from
        /// BuildFromSmile is caught before anything is pushed or assigned, so the structure stays
        /// as it was and no status message appears.
        /// </summary>
        private void doBuildFromName()
        {
            Mol mol = new Mol(this.MolIdentifier);
            try
            {
                // getInstance returns OPSIN's singleton converter; parseToSmiles gives the SMILES
                // string for the name.
                string sml = NameToStructure.getInstance().parseToSmiles(Name);
                if (mol.Geometrie.BuildFromSmile(sml))
                {
                    cm.Push(new Mol(Mol));
                    Mol = new Mol(mol);
                    Mol.Name = Name;
                    updateMol();
                    // Smile is filled only after the build succeeds, so the box then shows the
                    // SMILES that OPSIN produced for the name.
                    Smile = sml;
                }
            }
            catch { }
        }

        /// <summary>
        /// Resets the molecule tab to ethane through the normal build path, so the reset itself is
        /// pushed onto cm and can be undone.
        /// </summary>
        protected override void doInitialise()
        {
            base.doInitialise();
            Smile = "CC";
            doBuildFromSmile();
        }

        /// <summary>
        /// The parameter is a database name on Tab 0 and a template key on Tab 1; on any other tab
        /// it is ignored.
        /// </summary>
        private void doStructure(string parametre)
        {
            switch (Tab)
            {
                case 0:
                    {
                        // MolByName returns null for a name it cannot find, and the structure is
                        // then left unchanged.
                        Mol mol = ChimPackDB.MolByName(this.MolIdentifier, parametre);
                        if (mol != null)
                        {
                            cm.Push(new Mol(Mol));
                            Mol = new Mol(mol);
                            updateMol();
                        }
                        break;
                    }

                case 1:
                    {
                        Mol mol = new Mol(this.CplxIdentifier);
                        // Each template places a Cr centre with one H ligand per position named by
                        // the key; for example, "AX4" gives four H ligands around the centre and
                        // "T" gives three.
                        switch (parametre)
                        {
                            case "AX6":
                                mol.Geometrie.BuildComplexeOcta("Cr", "H", "H", "H", "H", "H", "H", 0, true);
                                break;
                            case "AX5":
                                mol.Geometrie.BuildComplexeBiPyramide("Cr", "H", "H", "H", "H", "H", 0, true);
                                break;
                            case "AX5Octa":
                                mol.Geometrie.BuildComplexePyramideBaseCarre("Cr", "H", "H", "H", "H", "H", 0, true);
                                break;
                            case "AX4":
                                mol.Geometrie.BuildComplexeTetra("Cr", "H", "H", "H", "H", 0, true);
                                break;
                            case "AX4Carre":
                                mol.Geometrie.BuildComplexePlanCarre("Cr", "H", "H", "H", "H", 0, true);
                                break;
                            case "AX3":
                                mol.Geometrie.BuildComplexeAX3("Cr", "H", "H", "H", 0, true);
                                break;
                            case "T":
                                mol.Geometrie.BuildComplexeTShape("Cr", "H", "H", "H", 0, true);
                                break;
                            case "AX2":
                                mol.Geometrie.BuildComplexeAX2("Cr", "H", "H", 0, true);
                                break;
                        }
                        if (mol != null)
                        {
                            // The replaced complex is pushed as a copy; doUndo later restores it
                            // into whichever tab is active at that time.
                            cm.Push(new Mol(Cplx));
                            Cplx = new Mol(mol);
                            updateCplx();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Undo takes the top of cm and saves the current structure of the active tab on cn, so
        /// redo can restore it.
        /// </summary>
        protected override void doUndo()
        {
            // The entry is taken from cm whichever tab pushed it, because both tabs share cm;
            // undoing on the complex tab can therefore restore a structure that was saved from the
            // molecule tab.
            Mol mol = (Mol)cm.Pop();
            cn.Push(Tab == 1 ? new Mol(Cplx) : new Mol(Mol));
            switch (Tab)
            {
                case 0: // 3D
                    Mol = new Mol(mol);
                    // The SMILES box is refreshed from the restored molecule; the complex branch
                    // leaves it alone.
                    Smile = Mol.SmileString;
                    updateMol();
                    break;

                case 1:
                    Cplx = new Mol(mol);
                    updateCplx();
                    break;
            }

            return;
        }

        /// <summary>
        /// Mirror of doUndo: takes the top of cn and saves the current structure back on cm.
        /// </summary>
        protected override void doRedo()
        {
            Mol mol = (Mol)cn.Pop();
            // Same tab choice as doUndo: Tab 1 saves Cplx, and every other tab saves Mol.
            cm.Push(Tab == 1 ? new Mol(Cplx) : new Mol(Mol));
            switch (Tab)
            {
                case 0: // 3D
                    Mol = new Mol(mol);
                    Smile = Mol.SmileString;
                    updateMol();
                    break;

                case 1:
                    Cplx = new Mol(mol);
                    updateCplx();
                    break;
            }

            return;
        }

        /// <summary>
        /// Keeps the 2D sketcher (tab 2; tab 1 is the complex) and the 3D molecule in step when
        /// switching tabs. Leaving tab 2 rebuilds the 3D Mol from the first 2D molecule. Entering
        /// tab 2 recomputes 2D coordinates from Mol.
        /// </summary>
        protected override void TabChanged(int oldTab, int newTab)
        {
            // Mol is updated in place through Update3DFrom rather than through the Mol setter, so
            // its selection, Modif and _reserve are left as they were, and no entry is pushed onto
            // cm for this rebuild.
            if (oldTab == 2 && newTab == 0)
            {
                Mol.Update3DFrom(Mol2DVM.Mol2DBuilder._mInfo._mol_list[0]);
                Mol.Geometrie.Render(MolVM);
                return;
            }
            if (oldTab == 0 && newTab == 2)
            {
                // Moves between Tab 1 and Tab 2, and from Tab 2 to Tab 1, fall through to here and
                // change nothing.
                Mol.Update2D();
                Mol2DVM.Mol2DBuilder.Update2DFrom(Mol.ExctractMol2D());
            }
            return;
        }
        /// <summary>
        /// Always saves the molecule tab's structure, whichever tab is active; the boolean from
        /// SaveMoleculeChimPack only chooses the status message.
        /// </summary>
        public void Save(string fileName)
        {
            bool ret = Mol.SaveMoleculeChimPack(Mol, fileName);
            if (ret)
            {
                message("Structure de la molécule sauvegardée", HelpIdentifier.DlogEditeur, 2);
            }
            else
            {
                message("Erreur dans la sauvegarde de la structure de la molécule", HelpIdentifier.DlogEditeur, 2);
            }
            return;
        }

        /// <summary>
        /// Picks a reader from the file extension without its dot: for "C:\data\benzene.mol",
        /// Extension is ".mol" and s becomes "mol". Only the exact lowercase "cpm" uses the native
        /// reader, so "BENZENE.CPM" goes to LoadFromBabel with format "CPM". On success, UpdateWith
        /// installs the structure and pushes the previous molecule for undo.
        /// </summary>
        public void Load(string fileName)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(fileName);
            string s = f.Extension;
            s = s.Replace(".", "");

            bool ok = false;
            if (s == "cpm")
            {
                // A null result leaves ok false, and the molecule stays as it was.
                Mol mol = Mol.LoadMoleculeChimPack(fileName);
                if (mol != null)
                {
                    UpdateWith(mol);
                    ok = true;
                }
            }
            else
            {
                // geom is passed by ref, so LoadFromBabel may replace it, and the null check below
                // guards that replacement.
                Geometrie geom = new Geometrie("DlogEditeur");
                if (TelbeTra.Geometrie.Geometrie.LoadFromBabel("DlogEditeur", ref geom, fileName, s))
                {
                    if (geom != null)
                    {
                        Mol mol = new Mol("DlogEditeur", geom);
                        UpdateWith(mol);
                        ok = true;
                    }
                }
            }

            // ok only chooses which status message is shown; both messages include the full path
            // given by the caller.
            if (ok)
            {
                message("Nouvelle molécule affichée : " + fileName, HelpIdentifier.DlogEditeur, 2);
            }
            else
            {
                message("Erreur dans la lecture du fichier de structure : " + fileName, HelpIdentifier.DlogEditeur, 2);
            }
            return;
        }

        #region Properties

        /// <summary>
        /// Renderer for Mol; Mol.Geometrie.Render draws into it.
        /// </summary>
        public MolViewModel MolVM { get; set; }

        /// <summary>
        /// Renderer for Cplx; Cplx.Geometrie.Render draws into it.
        /// </summary>
        public MolViewModel CplxVM { get; set; }

        /// <summary>
        /// View model of the 2D sketcher on Tab 2; TabChanged reads from it and writes to it.
        /// </summary>
        public Mol2DViewModel Mol2DVM { get; set; }
        
        /// <summary>
        /// Backing field, null until the constructor assigns Mol.
        /// </summary>
        private TelbeTra.Mol mol = null;
        public TelbeTra.Mol Mol
        {
            get { return mol; }
            // Never keeps the caller's instance: a null value gives an empty Mol with
            // MolIdentifier, and any other value is copied, with its selection list,
            // hydrogen-selection index and mode reset, so indices picked on an older structure do
            // not stay selected.
            set
            {
                if (value == null)
                {
                    mol = new TelbeTra.Mol(this.MolIdentifier);
                }
                else
                {
                    mol = new TelbeTra.Mol(value);
                    mol.Geometrie.SelectListe.Clear();
                    mol.Geometrie.IndiceHSelect = -1;
                    mol.Geometrie.Mode = MODE_MOL.SELECTION;
                }
                // _reserve receives a copy of the structure just stored; the Cplx setter writes
                // the same field, so it holds whichever of the two was assigned last.
                this._reserve = new TelbeTra.Mol (mol);
                this.Modif = false;
                updateMol();
                message("", HelpIdentifier.DlogEditeur, 0);
            }
        }

        private Mol cplx;
        public Mol Cplx
        {
            get
            {
                return cplx;
            }
            // Same steps as the Mol setter, except that IndiceHSelect is not reset here.
            set
            {
                if (value == null)
                {
                    cplx = new Mol(this.CplxIdentifier);
                }
                else
                {
                    cplx = new Mol(value);
                    cplx.Geometrie.SelectListe.Clear();
                    cplx.Geometrie.Mode = MODE_MOL.SELECTION;
                }
                this._reserve = new Mol(cplx);
                this.Modif = false;
                updateCplx();
                message("", HelpIdentifier.DlogEditeur, 0);
            }
        }

        /// <summary>
        /// Setting Smile only updates the bound text; nothing is rebuilt until the BuildFromSmile
        /// command runs.
        /// </summary>
        private string smile;
        public string Smile
        {
            get
            {
                return smile;
            }
            set
            {
                smile = value;
                RaisePropertyChanged("Smile");
            }
        }

        /// <summary>
        /// Name is read by doBuildFromName and by the CanExecute of BuildFromName.
        /// </summary>
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Pushes the current molecule even when m is null; in that case the molecule stays as it
        /// was and is only re-rendered.
        /// </summary>
        private void UpdateWith(Mol m)
        {
            cm.Push(new Mol(Mol));
            if (m != null)
            {
                Mol = new Mol(m);
            }
            updateMol();
            return;
        }

        /// <summary>
        /// Does nothing, and leaves Modif unchanged, when Mol is null or has no atoms. Otherwise it
        /// switches the geometry to selection mode, runs MiseAJour and renders into MolVM. Every
        /// caller shown uses the default argument, so Modif ends true.
        /// </summary>
        private void updateMol(bool forModif = true)
        {
            if (Mol == null || Mol.Geometrie.Atoms.Count == 0)
                return;
            Mol.Geometrie.Mode = MODE_MOL.SELECTION;
            Mol.MiseAJour();
            Mol.Geometrie.Render(MolVM);
            Modif = forModif;
            return;
        }

        /// <summary>
        /// Same steps as updateMol, for Cplx and CplxVM.
        /// </summary>
        private void updateCplx(bool forModif = true)
        {
            if (Cplx == null || Cplx.Geometrie.Atoms.Count == 0)
                return;
            Cplx.Geometrie.Mode = MODE_MOL.SELECTION;
            Cplx.MiseAJour();
            Cplx.Geometrie.Render(CplxVM);
            Modif = forModif;
            return;
        }

        /// <summary>
        /// Only the complex tab reacts: atom 0 of a copy of Cplx receives the atomic number Z, the
        /// old complex is pushed, and the copy is installed. Only Z is written, so SelectAtom("Fe",
        /// 26) gives atom 0 atomic number 26. On Tab 0 and Tab 2 nothing happens.
        /// </summary>
        public void SelectAtom(string symbol, int Z)
        {
            TelbeTra.Mol mol;
            switch (Tab)
            {
                case 0:
                    break;
                case 1:
                    mol = new TelbeTra.Mol(Cplx);
                    mol.Geometrie.Atoms[0].NumeroAtomique = Z;
                    cm.Push(new TelbeTra.Mol(Cplx));
                    Cplx = new Mol(mol);
                    updateCplx();
                    break;
            }
            return;
        }

        #endregion

        #region Molecules

        /// <summary>
        /// Picking a name in the list loads that molecule from the database, optimises it with
        /// OpenBabel and installs it with an undo entry. The result of Optimise is not checked, so
        /// the structure is installed either way. The value must be a string, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        object selectedItem;
        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    string s = (string)value;
                    Mol mol = ChimPackDB.MolByName(this.MolIdentifier, s);
                    if (mol != null)
                    {
                        mol.Geometrie.Optimise(OPTIMISATION.OPENBABEL);
                        cm.Push(new Mol(Mol));
                        Mol = new Mol(mol);
                        Smile = Mol.SmileString;
                        updateMol();
                    }
                }
                // The field is cleared and announced again, so the bound list is told that nothing
                // is selected once the load is done.
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }

        #endregion

        #region Operation sur complexes
        /// <summary>
        /// Reads and writes the complex's charge directly: no copy, no undo entry and no re-render.
        /// </summary>
        public int ChargeCplx
        {
            get
            {
                return Cplx.Geometrie.Charge;
            }
            set
            {
                Cplx.Geometrie.Charge = value;
                RaisePropertyChanged("ChargeCplx");
            }
        }
        #endregion    

        #region Evenement venant de la structure

        /// <summary>
        /// A hover message only changes the status text, leaving an atom or a bond restores the
        /// default menu and text, a left click records the index and installs the matching context
        /// menu, and a right click on an atom closes a pending ring.
        /// </summary>
        private void onMouseAction(GalaSoft.MvvmLight.Messaging.GenericMessage<MolMouseAction> parametre)
        {
            if (parametre.Content.Identificateur != this.MolIdentifier && parametre.Content.Identificateur != this.CplxIdentifier)
                return;
            switch (parametre.Content.Action)
            {
                case MOUSEACTION.MOVE_OVER_ATOM:
                    message("Un click droit sur l'atome permet de modifier (si possible) la structure", HelpIdentifier.DlogEditeur, 0);
                    break;
                case MOUSEACTION.MOVE_OVER_BOND:
                    message("Un click droit sur une liaison permet de modifier (si possible) la structure", HelpIdentifier.DlogEditeur, 0);
                    break;
                case MOUSEACTION.MOVE_OUT_ATOM:
                case MOUSEACTION.MOVE_OUT_BOND:
                    ContextMenu = contextMenuDefaut;
                    message(this.messageDefaut, HelpIdentifier.DlogEditeur, 0);
                    break;
                case MOUSEACTION.LEFT_CLICK_ATOM:
                    {
                        // On Tab 1 the choice depends on IsAlphaMetal for the clicked atom: true
                        // gives the ligand menu, false gives the ordinary atom menu, which then
                        // reads Cplx because Tab is not 0. On Tab 2 the index is stored, but the
                        // menu is left as it was.
                        indiceAtome = parametre.Content.IndiceGraphique;
                        switch (Tab)
                        {
                            case 0:
                                prepareContextMenuAtom();
                                ContextMenu = contextMenuAtom;
                                break;

                            case 1:
                                if (Cplx.Geometrie.IsAlphaMetal(indiceAtome))
                                {
                                    prepareContextMenuAtomCplx();
                                    ContextMenu = contextMenuAtomCplx;
                                }
                                else
                                {
                                    prepareContextMenuAtom();
                                    ContextMenu = contextMenuAtom;
                                }
                                break;
                        }
                        break;
                    }
                case MOUSEACTION.LEFT_CLICK_BOND:
                    // The bond menu is prepared on every tab; prepareContextMenuBond reads Mol on
                    // Tab 0 and Cplx otherwise.
                    indiceBond = parametre.Content.IndiceGraphique;
                    prepareContextMenuBond();
                    ContextMenu = contextMenuBond;
                    break;
                case MOUSEACTION.RIGHT_CLICK_ATOM:
                    // Acts only while a ring start is pending. The ring is always closed in a copy
                    // of Mol, between the start atom and the atom just clicked, and the start is
                    // cleared afterwards whether cyclise returned or threw.
                    if (indiceAtomDebutCycle >= 0)
                    {
                        message("Cyclisation", HelpIdentifier.DlogEditeur, 0);
                        Mol mol = new Mol(Mol);
                        bool ok = false;
                        try
                        {
                            // If cyclise throws, the catch reports it, ok stays false and the copy
                            // is discarded.
                            mol.Geometrie.cyclise(indiceAtomDebutCycle, parametre.Content.IndiceGraphique);
                            ok = true;
                        }
                        catch
                        {
                            message("Erreur dans la cyclisation", HelpIdentifier.DlogEditeur, 2);
                        }
                        if (ok)
                        {
                            cm.Push(new Mol(Mol));
                            Mol = new Mol(mol);
                            // The stored SMILES no longer describes the new ring, so both the box
                            // and Mol.SmileString are emptied.
                            Smile = "";
                            Mol.SmileString = "";
                            updateMol();
                            message("OK", HelpIdentifier.DlogEditeur, 2);
                        }
                        indiceAtomDebutCycle = -1;
                    }
                    break;
            }
        }
        #endregion

        #region Menus contextuels
        /// <summary>
        /// Each MenuItem stores one of these values in its Tag; the prepare methods and click
        /// handlers cast Tag back to the enum of their own menu.
        /// </summary>
        enum ContextMenuAtomCommand { H, OH, CH3, NH2, SH, PH2, F, Cl, Br, I, C, Si, N, P, O, S, Epimere, Cycle, Cation, Anion, Radical, MakeH, CN, CHO };
        enum ContextMenuAtomCplxCommand { H, H2O, OH, OMoins, DoubleO, CH3, CH2, CC, NH3, SH, PH3, F, Cl, Br, I, CO, CN, Cp };
        enum ContextMenuBondCommand { Simple, Double, Triple, Isomerise };
        enum ContextMenuDefautCommand { Center, Optimise1, Optimise2, Optimise3 };
        /// <summary>
        /// Chooses which click handler contextMenuItem attaches to a new item.
        /// </summary>
        enum ContextMenuType { Defaut, Atom, Bond, AtomCplx }

        /// <summary>
        /// The four menus are built once in buildContextMenu and reused; the IsEnabled flags of
        /// their items are recomputed each time a menu is prepared.
        /// </summary>
        private ContextMenu contextMenuAtom = null;
        private ContextMenu contextMenuAtomCplx = null;
        private ContextMenu contextMenuBond = null;
        private ContextMenu contextMenuDefaut = null;

        private ContextMenu contextMenu = null;
        /// <summary>
        /// Bound by the view; only this class can swap the menu, and each swap raises
        /// PropertyChanged.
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
        /// Creates an item with its header text and a command value as Tag, then attaches the click
        /// handler for its menu type; all items of one menu share one handler, which dispatches on
        /// Tag.
        /// </summary>
        private MenuItem contextMenuItem(string header, object tag, ContextMenuType type)
        {
            MenuItem item = new MenuItem();
            item.Header = header;
            item.Tag = tag;
            switch (type)
            {
                case ContextMenuType.Defaut:
                    item.Click += new RoutedEventHandler(menuDefautItem_Click);

                    break;
                case ContextMenuType.Atom:
                    item.Click += new RoutedEventHandler(menuAtomItem_Click);
                    break;
                case ContextMenuType.Bond:
                    item.Click += new RoutedEventHandler(menuBondItem_Click);
                    break;
                case ContextMenuType.AtomCplx:
                    item.Click += new RoutedEventHandler(menuAtomCplxItem_Click);
                    break;
            }
            return item;
        }

        /// <summary>
        /// Separators are added only to the atom and complex menus; prepareContextMenuBond depends
        /// on the bond menu holding MenuItem objects only.
        /// </summary>
        private void buildContextMenu()
        {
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
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par CN", ContextMenuAtomCommand.CN, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Substituer par CHO", ContextMenuAtomCommand.CHO, ContextMenuType.Atom));

            contextMenuAtom.Items.Add(new Separator());

            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par C", ContextMenuAtomCommand.C, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par Si", ContextMenuAtomCommand.Si, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par N", ContextMenuAtomCommand.N, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par P", ContextMenuAtomCommand.P, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par O", ContextMenuAtomCommand.O, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Remplacer par S", ContextMenuAtomCommand.S, ContextMenuType.Atom));

            contextMenuAtom.Items.Add(new Separator());
            // Epimere has no case in prepareContextMenuAtom, so this item keeps its initial
            // IsEnabled value, which is true for a new MenuItem.
            contextMenuAtom.Items.Add(contextMenuItem("Epimérisation", ContextMenuAtomCommand.Epimere, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Cyclise", ContextMenuAtomCommand.Cycle, ContextMenuType.Atom));

            contextMenuAtom.Items.Add(new Separator());

            contextMenuAtom.Items.Add(contextMenuItem("Transformer en cation", ContextMenuAtomCommand.Cation, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Transformer en anion", ContextMenuAtomCommand.Anion, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Transformer en radical", ContextMenuAtomCommand.Radical, ContextMenuType.Atom));
            contextMenuAtom.Items.Add(contextMenuItem("Revenir à un hydrogène", ContextMenuAtomCommand.MakeH, ContextMenuType.Atom));

            contextMenuAtomCplx = new ContextMenu();

            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par H", ContextMenuAtomCplxCommand.H, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par OH2", ContextMenuAtomCplxCommand.H2O, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par OH", ContextMenuAtomCplxCommand.OH, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par O(-)", ContextMenuAtomCplxCommand.OMoins, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par =O", ContextMenuAtomCplxCommand.DoubleO, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par PH3", ContextMenuAtomCplxCommand.PH3, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par CH3", ContextMenuAtomCplxCommand.CH3, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par CH2", ContextMenuAtomCplxCommand.CH2, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par C=C", ContextMenuAtomCplxCommand.CC, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par NH3", ContextMenuAtomCplxCommand.NH3, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par SH", ContextMenuAtomCplxCommand.SH, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par PH3", ContextMenuAtomCplxCommand.PH3, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par CO", ContextMenuAtomCplxCommand.CO, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par CN", ContextMenuAtomCplxCommand.CN, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par Cyclpentadiènyle", ContextMenuAtomCplxCommand.Cp, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par F", ContextMenuAtomCplxCommand.F, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par Cl", ContextMenuAtomCplxCommand.Cl, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par Br", ContextMenuAtomCplxCommand.Br, ContextMenuType.AtomCplx));
            contextMenuAtomCplx.Items.Add(contextMenuItem("Substituer par I", ContextMenuAtomCplxCommand.I, ContextMenuType.AtomCplx));

            contextMenuAtomCplx.Items.Add(new Separator());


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

        /// <summary>
        /// Enables each atom-menu item for the clicked atom, looked up in Mol on Tab 0 and in Cplx
        /// otherwise; separators are skipped by the is MenuItem test.
        /// </summary>
        private void prepareContextMenuAtom()
        {
            TelbeTra.Mol mol = Tab == 0 ? Mol : Cplx;
            foreach (object obj in contextMenuAtom.Items)
            {
                if (obj is MenuItem)
                {
                    if (obj == null)
                        continue;
                    MenuItem item = obj as MenuItem;
                    switch ((ContextMenuAtomCommand)item.Tag)
                    {
                        case ContextMenuAtomCommand.H:
                            item.IsEnabled = mol.Geometrie.isSubstituableParH(indiceAtome);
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
                        case ContextMenuAtomCommand.CN:
                        case ContextMenuAtomCommand.CHO:
                            // Every substitution needs a monovalent atom at indiceAtome.
                            item.IsEnabled = mol.Geometrie.Atoms[indiceAtome].isMonovalent();
                            break;

                        // Each element replacement is offered only for its partner in the same
                        // group: C only on Si, Si only on C, N only on P, P only on N, O only on S
                        // and S only on O. Clicking a carbon therefore enables only "Remplacer par
                        // Si" among the six.
                        case ContextMenuAtomCommand.C:
                            item.IsEnabled = mol.Geometrie.Atoms[indiceAtome].isSilicium();
                            break;
                        case ContextMenuAtomCommand.Si:
                            item.IsEnabled = mol.Geometrie.Atoms[indiceAtome].isCarbone();
                            break;

                        case ContextMenuAtomCommand.N:
                            item.IsEnabled = mol.Geometrie.Atoms[indiceAtome].isPhosphore();
                            break;
                        case ContextMenuAtomCommand.P:
                            item.IsEnabled = mol.Geometrie.Atoms[indiceAtome].isAzote();
                            break;

                        case ContextMenuAtomCommand.O:
                            item.IsEnabled = mol.Geometrie.Atoms[indiceAtome].isSoufre();
                            break;
                        case ContextMenuAtomCommand.S:
                            item.IsEnabled = mol.Geometrie.Atoms[indiceAtome].isOxygene();
                            break;

                        case ContextMenuAtomCommand.Cycle:
                            // Starting a ring needs a hydrogen on the clicked atom.
                            item.IsEnabled = mol.Geometrie.possedeHydrogene(indiceAtome);
                            break;

                        case ContextMenuAtomCommand.Cation:
                        case ContextMenuAtomCommand.Anion:
                        case ContextMenuAtomCommand.Radical:
                            item.IsEnabled = mol.Geometrie.CanMakeCationAnionOrRadical(indiceAtome);
                            break;
                        case ContextMenuAtomCommand.MakeH:
                            // MakeH reverses the three entries above, and is enabled only on an
                            // atom already made a cation, anion or radical.
                            item.IsEnabled = mol.Geometrie.Atoms[indiceAtome].IsCationAnionOrRadical();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Every item of the complex menu is enabled unconditionally through the default branch.
        /// </summary>
        private void prepareContextMenuAtomCplx()
        {
            foreach (object obj in contextMenuAtomCplx.Items)
            {
                if (obj is MenuItem)
                {
                    if (obj == null)
                        continue;
                    MenuItem item = obj as MenuItem;
                    switch ((ContextMenuAtomCplxCommand)item.Tag)
                    {
                        default:
                            item.IsEnabled = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// "Simple" is enabled only when the bond order is above 1. "Isomerise" is enabled only for
        /// a double bond. The bond menu reads from the structure of the active tab.
        /// </summary>
        private void prepareContextMenuBond()
        {
            TelbeTra.Mol mol = Tab == 0 ? Mol : Cplx;
            // Each item is cast straight to MenuItem, so a Separator added to contextMenuBond
            // would make this loop throw InvalidCastException.
            foreach (MenuItem item in contextMenuBond.Items)
            {
                if (item == null)
                    continue;
                switch ((ContextMenuBondCommand)item.Tag)
                {
                    case ContextMenuBondCommand.Simple:
                        item.IsEnabled = mol.Geometrie.Bonds[indiceBond].BondOrder > 1;
                        break;
                    case ContextMenuBondCommand.Double:
                        item.IsEnabled = mol.Geometrie.canMakeDoubleBond(indiceBond);
                        break;
                    case ContextMenuBondCommand.Triple:
                        item.IsEnabled = mol.Geometrie.canMakeTripleBond(indiceBond);
                        break;
                    case ContextMenuBondCommand.Isomerise:
                        item.IsEnabled = mol.Geometrie.Bonds[indiceBond].BondOrder == 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Applies the chosen atom edit to a copy of the active structure, Mol on Tab 0 and Cplx
        /// otherwise, so an edit that throws leaves the live structure untouched. Any exception
        /// ends in "Erreur dans le traitement"; after the try, the atom index is cleared and the
        /// default menu restored.
        /// </summary>
        private void menuAtomItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem obj = sender as MenuItem;
            if (obj == null)
                return;
            Mol mol = (Tab == 0 ? new Mol(Mol) : new Mol(Cplx));
            try
            {
                ContextMenuAtomCommand command = (ContextMenuAtomCommand)obj.Tag;
                Atom atom = mol.Geometrie.Atoms[indiceAtome];

                bool ok = true;
                switch (command)
                {
                    case ContextMenuAtomCommand.H:
                        mol.Geometrie.Substitue(indiceAtome, "H");
                        break;
                    case ContextMenuAtomCommand.CH3:
                        mol.Geometrie.Substitue(indiceAtome, "CH3");
                        break;
                    case ContextMenuAtomCommand.OH:
                        mol.Geometrie.Substitue(indiceAtome, "OH");
                        break;
                    case ContextMenuAtomCommand.NH2:
                        mol.Geometrie.Substitue(indiceAtome, "NH2");
                        break;
                    case ContextMenuAtomCommand.SH:
                        mol.Geometrie.Substitue(indiceAtome, "SH");
                        break;
                    case ContextMenuAtomCommand.PH2:
                        mol.Geometrie.Substitue(indiceAtome, "PH2");
                        break;
                    case ContextMenuAtomCommand.F:
                        mol.Geometrie.Substitue(indiceAtome, "F");
                        break;
                    case ContextMenuAtomCommand.Cl:
                        mol.Geometrie.Substitue(indiceAtome, "Cl");
                        break;
                    case ContextMenuAtomCommand.Br:
                        mol.Geometrie.Substitue(indiceAtome, "Br");
                        break;
                    case ContextMenuAtomCommand.I:
                        mol.Geometrie.Substitue(indiceAtome, "I");
                        break;
                    case ContextMenuAtomCommand.CN:
                        mol.Geometrie.Substitue(indiceAtome, "CN");
                        break;
                    case ContextMenuAtomCommand.CHO:
                        mol.Geometrie.Substitue(indiceAtome, "CHO");
                        break;


                    case ContextMenuAtomCommand.C:
                        mol.Geometrie.Remplace(indiceAtome, "C");
                        break;
                    case ContextMenuAtomCommand.Si:
                        mol.Geometrie.Remplace(indiceAtome, "Si");
                        break;
                    case ContextMenuAtomCommand.N:
                        mol.Geometrie.Remplace(indiceAtome, "N");
                        break;
                    case ContextMenuAtomCommand.P:
                        mol.Geometrie.Remplace(indiceAtome, "P");
                        break;
                    case ContextMenuAtomCommand.O:
                        mol.Geometrie.Remplace(indiceAtome, "O");
                        break;
                    case ContextMenuAtomCommand.S:
                        mol.Geometrie.Remplace(indiceAtome, "S");
                        break;

                    case ContextMenuAtomCommand.Epimere:
                        if (!mol.Geometrie.Epimerise(indiceAtome))
                        {
                            ok = false;
                            message("Modification de structure impossible, sur les composés cycliques en particulier", HelpIdentifier.DlogEditeur, 2);
                        }
                        break;
                    case ContextMenuAtomCommand.Cycle:
                        // Cycle edits nothing: it only records the start atom, and ok = false
                        // keeps the copy from being installed.
                        indiceAtomDebutCycle = this.indiceAtome;
                        message("Cliquez sur un autre atome pour fermer le cycle", HelpIdentifier.DlogEditeur, 0);
                        ok = false;
                        break;

                    case ContextMenuAtomCommand.Cation:
                        mol.Geometrie.TraiteCationAnionOrRadical(indiceAtome, "CATION");
                        break;
                    case ContextMenuAtomCommand.Anion:
                        mol.Geometrie.TraiteCationAnionOrRadical(indiceAtome, "ANION");
                        break;
                    case ContextMenuAtomCommand.Radical:
                        mol.Geometrie.TraiteCationAnionOrRadical(indiceAtome, "RADICAL");
                        break;
                    case ContextMenuAtomCommand.MakeH:
                        mol.Geometrie.TraiteCationAnionOrRadical(indiceAtome, "H");
                        break;
                }

                if (ok)
                {
                    // On Tab 0 the edited copy is optimised with OpenBabel and installed only if
                    // Optimise reports success; if Optimise throws, nouvelleMol stays true and the
                    // unoptimised copy is installed. Other tabs skip optimisation.
                    bool nouvelleMol = true;
                    if (Tab == 0)
                    {
                        message("Optimisation", HelpIdentifier.DlogEditeur, 0);
                        try
                        {
                            Tuple<bool, OPTIMISATION, string> retour = mol.Geometrie.Optimise(OPTIMISATION.OPENBABEL);
                            if (retour.Item1)
                            {
                                nouvelleMol = true;
                            }
                            else
                            {
                                nouvelleMol = false;
                                message(retour.Item3, HelpIdentifier.DlogEditeur, 2);
                            }
                        }
                        catch
                        {
                            message("Erreur dans l'optimisation", HelpIdentifier.DlogEditeur, 2);
                        }
                    }
                    if (nouvelleMol)
                    {
                        switch (Tab)
                        {
                            case 0:
                                cm.Push(new Mol(Mol));
                                // The new molecule no longer matches the stored SMILES, so both
                                // the box and Mol.SmileString are emptied.
                                Mol = new Mol(mol);
                                Smile = "";
                                Mol.SmileString = "";
                                updateMol();
                                break;

                            default:
                                cm.Push(new Mol(Cplx));
                                // The Cplx setter copies the result, resets its selection and
                                // renders it into CplxVM through updateCplx.
                                Cplx = new Mol(mol);
                                updateMol();
                                message("OK", HelpIdentifier.DlogEditeur, 2);
                                break;
                        }
                    }
                }
            }
            catch
            {
                message("Erreur dans le traitement", HelpIdentifier.DlogEditeur, 2);
            }
            indiceAtome = -1;
            ContextMenu = contextMenuDefaut;
        }

        /// <summary>
        /// Ligand substitution on the complex always works on a copy of Cplx, with no optimisation,
        /// and installs the result with an undo entry. ok is never cleared here, so any edit that
        /// returns without throwing is installed.
        /// </summary>
        private void menuAtomCplxItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem obj = sender as MenuItem;
            if (obj == null)
                return;
            Mol mol = new Mol(Cplx);
            try
            {
                ContextMenuAtomCplxCommand command = (ContextMenuAtomCplxCommand)obj.Tag;
                Atom atom = mol.Geometrie.Atoms[indiceAtome];

                bool ok = true;
                switch (command)
                {
                    case ContextMenuAtomCplxCommand.H:
                        // Every call from this menu passes false as the third argument.
                        mol.Geometrie.SubstitueCplx(indiceAtome, "H", false);
                        break;
                    case ContextMenuAtomCplxCommand.H2O:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "H2O", false);
                        break;
                    case ContextMenuAtomCplxCommand.OH:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "OH", false);
                        break;
                    case ContextMenuAtomCplxCommand.OMoins:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "O-", false);
                        break;
                    case ContextMenuAtomCplxCommand.DoubleO:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "=O", false);
                        break;
                    case ContextMenuAtomCplxCommand.CH3:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "CH3", false);
                        break;
                    case ContextMenuAtomCplxCommand.CH2:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "CH2", false);
                        break;
                    case ContextMenuAtomCplxCommand.CC:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "C=C", false);
                        break;
                    case ContextMenuAtomCplxCommand.NH3:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "NH3", false);
                        break;
                    case ContextMenuAtomCplxCommand.SH:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "SH", false);
                        break;
                    case ContextMenuAtomCplxCommand.PH3:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "PH3", false);
                        break;
                    case ContextMenuAtomCplxCommand.CO:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "CO", false);
                        break;
                    case ContextMenuAtomCplxCommand.CN:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "CN", false);
                        break;
                    case ContextMenuAtomCplxCommand.Cp:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "Cp", false);
                        break;
                    case ContextMenuAtomCplxCommand.F:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "F", false);
                        break;
                    case ContextMenuAtomCplxCommand.Cl:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "Cl", false);
                        break;
                    case ContextMenuAtomCplxCommand.Br:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "Br", false);
                        break;
                    case ContextMenuAtomCplxCommand.I:
                        mol.Geometrie.SubstitueCplx(indiceAtome, "I", false);
                        break;

                }

                if (ok)
                {
                    cm.Push(new Mol(Cplx));
                    Cplx = new Mol(mol);
                    updateCplx();
                    message("OK", HelpIdentifier.DlogEditeur, 2);
                }
            }
            catch
            {
                message("Erreur dans le traitement", HelpIdentifier.DlogEditeur, 2);
            }
            indiceAtome = -1;
            ContextMenu = contextMenuDefaut;
        }

        private void menuBondItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem obj = sender as MenuItem;
            if (obj == null)
                return;
            // The Tag cast runs before the try block, so an exception it throws is not caught by
            // this handler.
            ContextMenuBondCommand command = (ContextMenuBondCommand)obj.Tag;
            Mol mol = (Tab == 0 ? new Mol(Mol) : new Mol(Cplx));

            try
            {
                bool ok = true;
                switch (command)
                {
                    case ContextMenuBondCommand.Simple:
                        mol.Geometrie.makeSimpleBond(indiceBond);
                        break;

                    case ContextMenuBondCommand.Double:
                        mol.Geometrie.makeDoubleBond(indiceBond);
                        break;

                    case ContextMenuBondCommand.Triple:
                        mol.Geometrie.makeTripleBond(indiceBond);
                        break;

                    case ContextMenuBondCommand.Isomerise:
                        if (!mol.Geometrie.Isomerise(indiceBond))
                        {
                            ok = false;
                            message("Modification de structure impossible, sur les composés cycliques en particulier", HelpIdentifier.DlogEditeur, 2);
                        }
                        break;
                }
                // A bond edit is installed only after a successful OpenBabel optimisation:
                // nouvelleMol starts false, so an Optimise that fails or throws discards the edit
                // and leaves the structure unchanged.
                if (ok)
                {
                    message("Optimisation", HelpIdentifier.DlogEditeur, 0);
                    bool nouvelleMol = false;
                    try
                    {
                        Tuple<bool, OPTIMISATION, string> retour = mol.Geometrie.Optimise(OPTIMISATION.OPENBABEL);
                        if (retour.Item1)
                        {
                            nouvelleMol = true;
                        }
                        else
                        {
                            message(retour.Item3, HelpIdentifier.DlogEditeur, 2);
                        }
                    }
                    catch
                    {
                        message("Erreur dans l'optimisation", HelpIdentifier.DlogEditeur, 2);
                    }

                    if (nouvelleMol)
                    {
                        switch (Tab)
                        {
                            case 0:
                                cm.Push(new Mol(Mol));
                                Mol = new Mol(mol);
                                Smile = "";
                                Mol.SmileString = "";
                                updateMol();
                                break;

                            case 1:
                                cm.Push(new Mol(Cplx));
                                Cplx = new Mol(mol);
                                updateMol();
                                break;
                        }
                        // "OK" appears only for an installed edit; a failed optimisation leaves
                        // its own text from retour.Item3 instead.
                        message("OK", HelpIdentifier.DlogEditeur, 2);
                    }
                }
                // Reached only when the try block completes; after an exception, the old bond
                // index is kept.
                indiceBond = -1;
            }
            catch
            {
                message("Erreur dans le traitement", HelpIdentifier.DlogEditeur, 2);
            }
            ContextMenu = contextMenuDefaut;
        }

        /// <summary>
        /// Applies default-menu actions to the whole structure of the active tab. Center works on
        /// the live structure in place. The three optimisations work on the copy and install it
        /// with an undo entry only when Optimise reports success; otherwise they show the message
        /// that Optimise returned.
        /// </summary>
        private void menuDefautItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem obj = sender as MenuItem;
            if (obj == null)
                return;
            ContextMenuDefautCommand command = (ContextMenuDefautCommand)obj.Tag;
            Mol mol = (Tab == 0 ? new Mol(Mol) : new Mol(Cplx));

            try
            {
                switch (command)
                {
                    case ContextMenuDefautCommand.Center:
                        switch (Tab)
                        {
                            case 0:
                                // Center acts on the live structure rather than on the copy taken
                                // above, so the result is rendered at once but leaves no undo
                                // entry.
                                Mol.Geometrie.Center();
                                updateMol();
                                break;
                            case 1:
                                Cplx.Geometrie.Center();
                                updateCplx();
                                break;
                        }
                        message("OK", HelpIdentifier.DlogEditeur, 2);
                        break;

                    case ContextMenuDefautCommand.Optimise1:
                        message("Optimisation en cours", HelpIdentifier.DlogEditeur, 0);
                        // Optimise1 and Optimise3 both request OPTIMISATION.MIXTE, and Optimise2
                        // requests TINKER.
                        Tuple<bool, OPTIMISATION, string> retour1 = mol.Geometrie.Optimise(OPTIMISATION.MIXTE);
                        if (retour1.Item1)
                        {
                            switch (Tab)
                            {
                                case 0:
                                    cm.Push(new Mol(Mol));
                                    Mol = new Mol(mol);
                                    updateMol();
                                    break;

                                case 1:
                                    cm.Push(new Mol(Cplx));
                                    Cplx = new Mol(mol);
                                    updateCplx();
                                    break;
                            }
                            message("Optimisation terminée", HelpIdentifier.DlogEditeur, 2);
                        }
                        else
                        {
                            message(retour1.Item3, HelpIdentifier.DlogEditeur, 2);                            
                        }
                        break;

                    case ContextMenuDefautCommand.Optimise2:
                        message("Optimisation en cours", HelpIdentifier.DlogEditeur, 0);
                        Tuple<bool, OPTIMISATION, string> retour2 = mol.Geometrie.Optimise(OPTIMISATION.TINKER);
                        if (retour2.Item1)
                        {
                            switch (Tab)
                            {
                                case 0:
                                    cm.Push(new Mol(Mol));
                                    Mol = new Mol(mol);
                                    updateMol();
                                    break;

                                case 1:
                                    cm.Push(new Mol(Cplx));
                                    Cplx = new Mol(mol);
                                    updateCplx();
                                    break;
                            }
                            message("Optimisation terminée", HelpIdentifier.DlogEditeur, 2);
                        }
                        else
                        {
                            message(retour2.Item3, HelpIdentifier.DlogEditeur, 2);
                        }
                        break;

                    case ContextMenuDefautCommand.Optimise3:
                        message("Optimisation en cours", HelpIdentifier.DlogEditeur, 0);
                        Tuple<bool, OPTIMISATION, string> retour3 = mol.Geometrie.Optimise(OPTIMISATION.MIXTE);
                        if (retour3.Item1)
                        {
                            switch (Tab)
                            {
                                case 0:
                                    cm.Push(new Mol(Mol));
                                    Mol = new Mol(mol);
                                    updateMol();
                                    break;

                                case 1:
                                    cm.Push(new Mol(Cplx));
                                    Cplx = new Mol(mol);
                                    updateCplx();
                                    break;
                            }
                            message("Optimisation terminée", HelpIdentifier.DlogEditeur, 2);
                        }
                        else
                        {
                            message(retour3.Item3, HelpIdentifier.DlogEditeur, 2);
                        }
                        break;
                }
            }
            catch
            {
                // Any exception from Center or Optimise ends here, with the structure left as it
                // was before that call.
                message("Erreur dans le traitement", HelpIdentifier.DlogEditeur, 2);
            }
        }

        #endregion
    }
}
