/*
 * Edits one molecule for a cycle dialog, and hosts a canvas and a diagram designer whose 2D and 3D
 * items can be refreshed from messages. The Mol setter rebuilds the working molecule and a reserve
 * copy. Changes to the molecule go through updateMol, which renders it into MolVM and sets Modif.
 * The Initialise command builds eight coordination geometries in turn, with tmp holding the
 * position between calls. UpdateMol2D and UpdateMol3D find designer items by the Id of the message
 * sender and pass them the new data.
 */
using ADCanvas;
using ADDiagramDesigner;
using TelbeTra;
using TelbeTra.Geometrie;
using TelriTia;
using JalteNex;
using Composants;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using System.Windows.Input;

namespace ChimPackPro
{
    /// <summary>
    /// Vues (onglets) de l'éditeur de cycle.
    /// </summary>
    public enum DlogViewType { Mol }

    public class DlogEditeurCycleViewModel : DlogEditeurGrapheBaseViewModel
    {
        private Mol mol;
        private RelayCommand doInitialiseImpl;
        private RelayCommand doTesterImpl;
        /// <summary>
        /// Index of the geometry the next doInitialise call builds, kept between 0 and 7.
        /// </summary>
        private int tmp;

        public CycleViewModel CycleViewModel { get; set; }

        private bool flagMol;
        public bool FlagMol { get { return flagMol; } set { flagMol = value; RaisePropertyChanged("FlagMol"); } }

        public TelbeTra.Mol Mol
        {
            get { return mol; }
            set
            {
                // A null value falls back to a fresh Mol built from the dialog identifier, so the
                // field is never left null after a set.
                if (value == null)
                {
                    mol= new Mol(molIdentificateur);
                }
                else
                {
                    // The incoming molecule is wrapped in a new Mol, its selection list is cleared
                    // and IndiceHSelect is set to -1, so no selection carries over into the
                    // editor.
                    mol = new Mol(value);
                    mol.Geometrie.SelectListe.Clear();
                    mol.Geometrie.IndiceHSelect = -1;
                }
                // _reserve is built from mol after that reset and Modif is cleared. updateMol then
                // sets Modif back to true through its default argument whenever the molecule has
                // atoms, so Modif ends false only for an empty molecule.
                _reserve = new Mol(mol);
                Modif = false;
                updateMol();
                message("", HelpIdentifier.DlogEditeur, 0);
            }
        }

        private int nbStep;
        public int NbStep { get { return nbStep; } set { nbStep = value; RaisePropertyChanged("NbStep"); } }

        private string molIdentificateur = "DlogEditeurCycle";
        public DlogEditeurCycleViewModel() : base()
        {
            MolIdentifier = molIdentificateur;
            Mol = new Mol(molIdentificateur);
            Mol.Geometrie.BuildFromSmile("CC(C)(C)");
            Mol.Representation = REPRESENTATION.Ponctuel;

            // MolVM is created before the updateMol(true) call below, so the molecule built from
            // the smile string is rendered into it.
            MolVM = new MolViewModel(MolIdentifier);
            CycleViewModel = new CycleViewModel(MolIdentifier);

            HelpKeyWord = "Dialogue : éditer un cycle";
            FlagMol = false;
            Tab = (int)DlogViewType.Mol;
            doInitialiseImpl = new RelayCommand(doInitialise);
            doTesterImpl = new RelayCommand(doTester);
            updateMol(true);
            tmp = 0;
            CanvasViewModel = new ADCanvasViewModel();
            ADDiagramViewModel = new ADDiagramDesignerViewModel();
        }

        public ADCanvasViewModel CanvasViewModel { get; set; }
        public ADDiagramDesignerViewModel ADDiagramViewModel { get; set; }

        //--------------------------------DoInitialise---------------------------
        public ICommand Initialise { get { return doInitialiseImpl; } }
        private void doInitialise()
        {
            // Each call clears the molecule and builds the geometry chosen by tmp. For example,
            // tmp 4 builds Pd with four Cl and the last argument -2, and tmp then becomes 5.
            Mol.Effacer();
            switch (tmp)
            {
                case 0:
                    Mol.Geometrie.BuildComplexeAX2("", "L", "L");
                    break;
                case 1:
                    Mol.Geometrie.BuildComplexeAX3("M", "PH3", "H", "H");
                    break;
                case 2:
                    Mol.Geometrie.BuildComplexeTShape("", "H", "H","H");
                    break;
                case 3:
                    Mol.Geometrie.BuildComplexePlanCarre("", "A", "B", "C","D");
                    break;
                case 4:
                    Mol.Geometrie.BuildComplexeTetra("Pd", "Cl", "Cl", "Cl", "Cl", -2);
                    break;
                case 5:
                    Mol.Geometrie.BuildComplexeBiPyramide("Pd", "Cl", "Cl", "Cl","Cl","Cl");
                    break;
                case 6:
                    Mol.Geometrie.BuildComplexePyramideBaseCarre("Os", "Cl", "Cl", "Cl", "Cl","Cl");
                    break;
                case 7:
                    Mol.Geometrie.BuildComplexeOcta("Fe", "CN", "CN", "CN", "CN", "CN","CN",-4);
                    break;
            }
            tmp++;
            // After case 7, tmp reaches 8 and wraps to 0, so the ninth call builds the first
            // geometry again.
            if(tmp>=8)
            {
                tmp = 0;
            }
            updateMol();
        }

        //--------------------------------DoTester-------------------------------
        public ICommand Tester { get { return doTesterImpl; } }
        private void doTester()
        {
            // Marks every canvas item as selected; no item is deselected.
            foreach (var item in CanvasViewModel.Items)
            {
                item.IsSelected = true;
            }
        }

        //--------------------------------updateMol-------------------------------
        private void updateMol(bool forModif = true)
        {
            // An absent or atomless molecule is not rendered, and Modif keeps its previous value.
            if (Mol == null || Mol.Geometrie.Atoms.Count==0) { return; }
            Mol.Geometrie.Render(MolVM);
            Modif = forModif;
        }
    
        //--------------------------------Preparation----------------------------
        public void Prepare() { }
        public void Finalise()
        {
            // Mol is the only tab and its case does nothing, so Finalise has no effect.
            switch (Tab)
            {
                case ((int)DlogViewType.Mol): break;
            }
        }
        private void miseAJourMol()
        {
        }

        //--------------------------------Gestion des évènements-----------------
        public new event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises this class's own PropertyChanged event, which hides the inherited one, once per
        /// name in the order given; an empty call raises nothing.
        /// </summary>
        public virtual void NotifyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
                this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The event is skipped when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        #region Mol2D
        public void UpdateMol2D(GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage> parametre, TelriTia.TelbeTra mol2D)
        {
            // The sender must be a Mol2DDesignerItemViewModel, or the cast throws. Every diagram
            // item of that type with the same Id is updated, so items sharing an Id all receive
            // mol2D.
            int id = ((Mol2DDesignerItemViewModel)parametre.Sender).Id;
            foreach (var item in this.ADDiagramViewModel.DiagramViewModel.Items)
            {
                if (item is ADDiagramDesigner.Mol2DDesignerItemViewModel && item.Id == id)
                {
                    ((ADDiagramDesigner.Mol2DDesignerItemViewModel)(item)).Update(mol2D);
                }
            }
        }
        #endregion

        #region Mol3D
        public void UpdateMol3D(GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage> parametre, TelbeTra.Complexe cplx)
        {
            // Matches items the same way as UpdateMol2D, but for 3D items, each of which receives
            // cplx.
            int id = ((Mol3DDesignerItemViewModel)parametre.Sender).Id;
            foreach (var item in this.ADDiagramViewModel.DiagramViewModel.Items)
            {
                if (item is ADDiagramDesigner.Mol3DDesignerItemViewModel && item.Id == id)
                {
                    ((ADDiagramDesigner.Mol3DDesignerItemViewModel)(item)).Update(cplx);
                }
            }
        }
        #endregion



    }
}
