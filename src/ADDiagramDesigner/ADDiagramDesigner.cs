using System.Collections.ObjectModel;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;
using TelbeTra;
using TelbeTra.Geometrie;

namespace ADDiagramDesigner
{
    /// <summary>
    /// Plan de l'éditeur de cycle : les éléments (complexes 3D, molécules 2D) posés sur la toile.
    /// </summary>
    public class DiagramViewModel : ViewModelBase
    {
        public ObservableCollection<DesignerItemViewModelBase> Items { get; } = new ObservableCollection<DesignerItemViewModelBase>();
    }

    public class ADDiagramDesignerViewModel : ViewModelBase
    {
        public DiagramViewModel DiagramViewModel { get; } = new DiagramViewModel();
    }

    /// <summary>
    /// Elément de la toile, repéré par son numéro (Id) et sa position ; Editer demande à l'éditeur de cycle le
    /// dialogue qui modifie sa molécule (le message porte l'élément).
    /// </summary>
    public abstract class DesignerItemViewModelBase : ViewModelBase
    {
        bool isSelected;
        protected DesignerItemViewModelBase(int id, DiagramViewModel parent, double left, double top)
        {
            Id = id; Parent = parent; Left = left; Top = top;
            Editer = new RelayCommand(() => Messenger.Default.Send(new GenericMessage<DlogMessage>(this, MessageEdition)));
        }
        public int Id { get; private set; }
        public DiagramViewModel Parent { get; private set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public bool IsSelected { get { return isSelected; } set { isSelected = value; RaisePropertyChanged("IsSelected"); } }
        public ICommand Editer { get; private set; }
        protected abstract DlogMessage MessageEdition { get; }
    }

    /// <summary>
    /// Complexe du cycle, dessiné en 3D.
    /// </summary>
    public class Mol3DDesignerItemViewModel : DesignerItemViewModelBase
    {
        public Mol3DDesignerItemViewModel(int id, DiagramViewModel parent, double left, double top) : base(id, parent, left, top)
        {
            MolIdentifier = "DlogEditeurCycle3D_" + id;
            MolVM = new MolViewModel(MolIdentifier);
            Update(new Complexe());
        }
        public string MolIdentifier { get; private set; }
        public MolViewModel MolVM { get; private set; }
        public Complexe Complexe { get; private set; }
        protected override DlogMessage MessageEdition { get { return DlogMessage.editeurComplexeCallback; } }

        public void Update(Complexe cplx)
        {
            Complexe = new Complexe(cplx);
            Mol mol = new Mol(MolIdentifier, Complexe);
            mol.Geometrie.Mode = MODE_MOL.DESSIN;
            mol.MiseAJour();
            mol.Geometrie.Render(MolVM);
            RaisePropertyChanged("Complexe");
        }
    }

    /// <summary>
    /// Molécule du cycle dessinée en 2D.
    /// </summary>
    public class Mol2DDesignerItemViewModel : DesignerItemViewModelBase
    {
        public Mol2DDesignerItemViewModel(int id, DiagramViewModel parent, double left, double top) : base(id, parent, left, top)
        {
            Mol2DVM = new TelriTia.Mol2DViewModel("DlogEditeurCycle2D_" + id);
        }
        public TelriTia.Mol2DViewModel Mol2DVM { get; private set; }
        protected override DlogMessage MessageEdition { get { return DlogMessage.editeurMol2DCallback; } }

        public void Update(TelriTia.TelbeTra mol2D)
        {
            Mol2DVM.Mol2DBuilder.Update2DFrom(mol2D);
        }
    }
}

namespace ADCanvas
{
    /// <summary>
    /// Toile de sélection de l'éditeur de cycle.
    /// </summary>
    public class ADCanvasViewModel : ViewModelBase
    {
        public ObservableCollection<ADDiagramDesigner.DesignerItemViewModelBase> Items { get; } = new ObservableCollection<ADDiagramDesigner.DesignerItemViewModelBase>();
    }
}
