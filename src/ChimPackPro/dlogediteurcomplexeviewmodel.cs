/*
 * View model behind the complex editor, which keeps two complexes side by side. One is a template
 * whose ligand positions carry numbered labels, drawn into the first molecule; the other is a
 * result whose metal and ligand names the user edits through M and L1 to L6, drawn into the
 * second. The Structure command picks a geometry, rebuilds both complexes and sets which ligand
 * entries are visible. Every change to either complex is followed by updateMol or updateMolRes,
 * which rebuild and re-render that molecule. Prepare starts the editor from an existing complex,
 * and Finalise hands back the result complex.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls;


namespace ChimPackPro
{
    public class DlogEditeurComplexeViewModel : DlogBaseViewModel
    {
        #region membres

        /// <summary>
        /// Template molecule, rendered from complexe into MolVM by updateMol.
        /// </summary>
        private TelbeTra.Mol mol;
        /// <summary>
        /// Result molecule, rendered from complexeRes into MolVMRes by updateMolRes.
        /// </summary>
        private TelbeTra.Mol molRes;
        /// <summary>
        /// The same string is given to molVM, to mol and, through MolIdentifier, to the window's
        /// first 3D view, so all three share one key; molIdentifierRes does the same for the result
        /// side.
        /// </summary>
        private string molIdentifier = "dlogEditeurComplexe";
        private string molIdentifierRes = "dlogEditeurComplexeRes";
        private TelbeTra.MolViewModel molVM;
        private TelbeTra.MolViewModel molVMRes;
        

        private RelayCommand<string> doStructureImpl;
        /// <summary>
        /// Visibility flags for the L3 to L6 entries, always set together by show.
        /// </summary>
        private bool showL3;
        private bool showL4;
        private bool showL5;
        private bool showL6;
        /// <summary>
        /// complexe holds the numbered template, while complexeRes holds the edited result that M,
        /// L1 to L6 and Finalise read and write.
        /// </summary>
        private TelbeTra.Complexe complexe;
        private TelbeTra.Complexe complexeRes;
        #endregion
        #region proprietes
        public TelbeTra.MolViewModel MolVM { get { return molVM; } set { molVM = value; } }
        public TelbeTra.MolViewModel MolVMRes { get { return molVMRes; } set { molVMRes = value; } }
        public string MolIdentifier
        {
            get
            {
                return this.molIdentifier;
            }
        }
        public string MolIdentifierRes
        {
            get
            {
                return this.molIdentifierRes;
            }
        }
        #endregion
        #region constructeurs
        public DlogEditeurComplexeViewModel()
        {
            // Both complexes start as default instances and both molecules are rendered once, so
            // the views have content before Prepare or a geometry command runs.
            molVM = new TelbeTra.MolViewModel(molIdentifier);
            molVMRes = new TelbeTra.MolViewModel(molIdentifierRes);
            complexe = new TelbeTra.Complexe();
            complexeRes = new TelbeTra.Complexe();
            mol = new TelbeTra.Mol(molIdentifier);
            molRes = new TelbeTra.Mol(molIdentifierRes);
            // The command parameter is the geometry name that doStructure switches on.
            this.doStructureImpl = new RelayCommand<string>(doStructure);
            updateMol();
            updateMolRes();
        }
        #endregion
        #region fonctions et methodes
        /// <summary>
        /// The template and the result both start from a copy of the given complex, so OK without
        /// a geometry command gives the complex back.
        /// </summary>
        public void Prepare(TelbeTra.Complexe cplx)
        {
            complexe = new TelbeTra.Complexe(cplx);
            complexeRes = new TelbeTra.Complexe(cplx);
            // Both molecules are rebuilt so each view shows its copy of the given complex straight
            // away.
            updateMol();
            updateMolRes();
        }
        /// <summary>
        /// Returns the complexeRes field itself, not a copy, so it carries every edit made through
        /// M and L1 to L6.
        /// </summary>
        public TelbeTra.Complexe Finalise()
        {
            return complexeRes;
        }


        #endregion
        #region commandes
        public ICommand Structure
        {
            get
            {
                return this.doStructureImpl;
            }
        }

        /// <summary>
        /// Replaces both complexes with new ones of the chosen geometry: the template labels the
        /// first n ligand positions L1 to Ln and fills the rest with L, and the result starts with
        /// every ligand named L, which discards earlier edits. For example "AX4" gives n = 4, so
        /// show(4) makes L3 and L4 visible and hides L5 and L6. A null parameter does nothing. An
        /// unknown string leaves both complexes unchanged but still raises the notifications below.
        /// </summary>
        private void doStructure(string parametre)
        {
            if(parametre != null)
            {
                switch(parametre)
                {
                    case "Linéaire":
                        complexe = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.LINEAIRE, "M", "L1", "L2", "L", "L", "L", "L");
                        complexeRes = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.LINEAIRE, "M", "L", "L", "L", "L", "L", "L");
                        show(2);
                        updateMol();
                        updateMolRes();
                        break;
                    case "T":
                        complexe = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.T, "M", "L1", "L2", "L3", "L", "L", "L");
                        complexeRes = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.T, "M", "L", "L", "L", "L", "L", "L");
                        show(3);
                        updateMol();
                        updateMolRes();
                        break;
                    case "AX3":
                        complexe = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX3, "M", "L1", "L2", "L3", "L", "L", "L");
                        complexeRes = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX3, "M", "L", "L", "L", "L", "L", "L");
                        show(3);
                        updateMol();
                        updateMolRes();
                        break;
                    case "AX4":
                        complexe = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX4, "M", "L1", "L2", "L3", "L4", "L", "L");
                        complexeRes = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX4, "M", "L", "L", "L", "L", "L", "L");
                        show(4);
                        updateMol();
                        updateMolRes();
                        break;
                    case "AX4Carre":
                        complexe = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX4CARRE, "M", "L1", "L2", "L3", "L4", "L", "L");
                        complexeRes = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX4CARRE, "M", "L", "L", "L", "L", "L", "L");
                        show(4);
                        updateMol();
                        updateMolRes();
                        break;
                    case "AX5":
                        complexe = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX5, "M", "L1", "L2", "L3", "L4", "L5", "L");
                        complexeRes = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX5, "M", "L", "L", "L", "L", "L", "L");
                        show(5);
                        updateMol();
                        updateMolRes();
                        break;
                    case "AX5Octa":
                        complexe = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX5OCTA, "M", "L1", "L2", "L3", "L4", "L5", "L");
                        complexeRes = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX5OCTA, "M", "L", "L", "L", "L", "L", "L");
                        show(5);
                        updateMol();
                        updateMolRes();
                        break;
                    case "AX6":
                        complexe = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX6, "M", "L1", "L2", "L3", "L4", "L5", "L6");
                        complexeRes = new TelbeTra.Complexe(TelbeTra.GEOMETRIE_COMPLEXE.AX6, "M", "L", "L", "L", "L", "L", "L");
                        show(6);
                        updateMol();
                        updateMolRes();
                        break;
                }
                // Raised after the switch because M and L1 to L6 read from complexeRes, which may
                // just have been replaced, so bound entries must read it again.
                RaisePropertyChanged("M");
                RaisePropertyChanged("L1");
                RaisePropertyChanged("L2");
                RaisePropertyChanged("L3");
                RaisePropertyChanged("L4");
                RaisePropertyChanged("L5");
                RaisePropertyChanged("L6");
            }
        }

        #endregion
        #region accesseurs
        /// <summary>
        /// The setter builds a new molecule under molIdentifier, copying the given one or starting
        /// blank on null, then keeps a further copy in _reserve before redrawing from complexe.
        /// </summary>
        public TelbeTra.Mol Mol
        {
            get
            {
                return this.mol;
            }
            set
            {
                if (value == null)
                {
                    mol = new TelbeTra.Mol(molIdentifier);
                }
                else
                {
                    this.mol = new TelbeTra.Mol(molIdentifier, value);
                    mol.Geometrie.Mode = TelbeTra.Geometrie.MODE_MOL.DESSIN;
                }
                _reserve = new TelbeTra.Mol(mol);
                // updateMol on the next line sets Modif to true, so Modif holds that value once
                // the setter returns.
                Modif = false;
                updateMol();
                message("", Composants.HelpIdentifier.DlogEditeur);
            }

        }

        /// <summary>
        /// Works like Mol for the result side, but keeps no _reserve copy and does not reset Modif.
        /// </summary>
        public TelbeTra.Mol MolRes
        {
            get
            {
                return this.molRes;
            }
            set
            {
                if (value == null)
                {
                    molRes = new TelbeTra.Mol(molIdentifierRes);
                }
                else
                {
                    this.molRes = new TelbeTra.Mol(molIdentifierRes, value);
                    molRes.Geometrie.Mode = TelbeTra.Geometrie.MODE_MOL.DESSIN;
                }
                updateMolRes();
                message("", Composants.HelpIdentifier.DlogEditeur);
            }

        }
        #endregion
        #region mise a jour des vues
        /// <summary>
        /// Rebuilds the template molecule from complexe, switches it to drawing mode, updates it
        /// and renders it into MolVM, then sets Modif. Building comes first so that MiseAJour and
        /// Render work on the current complexe.
        /// </summary>
        private void updateMol()
        {
            // Both the constructor and the Mol setter assign a molecule before calling this.
            if (Mol == null)
                return;
            Mol.Geometrie.BuildComplexe(complexe, false);
            Mol.Geometrie.Mode = TelbeTra.Geometrie.MODE_MOL.DESSIN;
            Mol.MiseAJour();
            Mol.Geometrie.Render(this.MolVM);
            this.Modif = true;
        }
        /// <summary>
        /// Mirrors updateMol for complexeRes, molRes and MolVMRes; it runs after each edit of a
        /// result name, so only the result view is redrawn.
        /// </summary>
        private void updateMolRes()
        {
            if (MolRes == null)
                return;
            MolRes.Geometrie.BuildComplexe(complexeRes, false);
            MolRes.Geometrie.Mode = TelbeTra.Geometrie.MODE_MOL.DESSIN;
            MolRes.MiseAJour();
            MolRes.Geometrie.Render(this.MolVMRes);
            this.Modif = true;
        }

        #endregion
        #region getters et setters

        /// <summary>
        /// L1 and L2 have no flag here. For example, show(3) sets only ShowL3 to true, and show(6)
        /// sets all four flags to true.
        /// </summary>
        private void show(int nLigand)
        {
            this.ShowL3 = nLigand >= 3;
            this.ShowL4 = nLigand >= 4;
            this.ShowL5 = nLigand >= 5;
            this.ShowL6 = nLigand >= 6;
        }
        /// <summary>
        /// M and L1 to L6 read and write complexeRes only. Each setter redraws just the result
        /// molecule and notifies its own name, so these edits never touch the template.
        /// </summary>
        public string M
        {
            get
            {
                return complexeRes.M;
            }
            set
            {
                complexeRes.M = value;
                updateMolRes();
                RaisePropertyChanged("M");
            }
        }
        public string L1
        {
            get
            {
                return complexeRes.L1;
            }
            set
            {
                complexeRes.L1 = value;
                updateMolRes();
                RaisePropertyChanged("L1");
            }
        }
        public string L2
        {
            get
            {
                return complexeRes.L2;
            }
            set
            {
                complexeRes.L2 = value;
                updateMolRes();
                RaisePropertyChanged("L2");
            }
        }
        public string L3
        {
            get
            {
                return complexeRes.L3;
            }
            set
            {
                complexeRes.L3 = value;
                updateMolRes();
                RaisePropertyChanged("L3");
            }
        }
        public string L4
        {
            get
            {
                return complexeRes.L4;
            }
            set
            {
                complexeRes.L4 = value;
                updateMolRes();
                RaisePropertyChanged("L4");
            }
        }
        public string L5
        {
            get
            {
                return complexeRes.L5;
            }
            set
            {
                complexeRes.L5 = value;
                updateMolRes();
                RaisePropertyChanged("L5");
            }
        }
        public string L6
        {
            get
            {
                return complexeRes.L6;
            }
            set
            {
                complexeRes.L6 = value;
                updateMolRes();
                RaisePropertyChanged("L6");
            }
        }
        /// <summary>
        /// Each setter raises its own notification so that the bound entry shows or hides at once.
        /// </summary>
        public bool ShowL3 { get { return showL3; } set { showL3 = value; RaisePropertyChanged("ShowL3"); } }
        public bool ShowL4 { get { return showL4; } set { showL4 = value; RaisePropertyChanged("ShowL4"); } }
        public bool ShowL5 { get { return showL5; } set { showL5 = value; RaisePropertyChanged("ShowL5"); } }
        public bool ShowL6 { get { return showL6; } set { showL6 = value; RaisePropertyChanged("ShowL6"); } }
           #endregion
        }
}
