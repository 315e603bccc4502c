/*
 * Window for designing a cycle diagram. On load it adds two 3D items and one 2D item to the
 * diagram. While open it listens on the default messenger for requests from those items to open
 * the 2D molecule editor or the complex editor. Each request opens the matching dialog modally
 * over this window, passes the result to the cycle view model on OK, and then clears that editor's
 * view model in DlogModelLocator.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;


namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for dlogEditeurCycle.xaml
    /// </summary>
    public partial class DlogEditeurCycle : System.Windows.Controls.Ribbon.RibbonWindow
    {
        #region constructeurs

        public DlogEditeurCycle()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(DlogEditeurCycle_Loaded);
            // Registered for this window instance; the Closed handler unregisters it so that a
            // closed window no longer handles editor requests.
            Messenger.Default.Register<GenericMessage<JalteNex.DlogMessage>>(this, (parametre) => parseDlog(parametre));
            this.Closed += (s, e) => Messenger.Default.Unregister(this);
        }


        /// <summary>
        /// Adds the diagram's starting items: 3D items with ids 0 and 1, given the values 200, 450
        /// and 200, 100, and a 2D item with id 2, given 100, 300. A null DataContext skips all of
        /// them.
        /// </summary>
        void DlogEditeurCycle_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext == null) return;
            ADDiagramDesigner.ADDiagramDesignerViewModel adarc = ((DlogEditeurCycleViewModel)DataContext).ADDiagramViewModel;
            ADDiagramDesigner.Mol3DDesignerItemViewModel mol3DVM1 = new ADDiagramDesigner.Mol3DDesignerItemViewModel(0, adarc.DiagramViewModel, 200, 450);
            adarc.DiagramViewModel.Items.Add(mol3DVM1);
            ADDiagramDesigner.Mol3DDesignerItemViewModel mol3DVM2 = new ADDiagramDesigner.Mol3DDesignerItemViewModel(1, adarc.DiagramViewModel, 200, 100);
            adarc.DiagramViewModel.Items.Add(mol3DVM2);

            ADDiagramDesigner.Mol2DDesignerItemViewModel mol2DVM2 = new ADDiagramDesigner.Mol2DDesignerItemViewModel(2, adarc.DiagramViewModel, 100, 300);
            adarc.DiagramViewModel.Items.Add(mol2DVM2);
        }
        #endregion
        #region gestionnaires d evenements

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
        /// <summary>
        /// Only the two editor callbacks are handled; any other message content is ignored.
        /// </summary>
        private void parseDlog(GenericMessage<JalteNex.DlogMessage> parametre)
        {
            switch (parametre.Content)
            {
                case JalteNex.DlogMessage.editeurMol2DCallback:
                    dlogEditeurMol2D(parametre);
                    break;

                case JalteNex.DlogMessage.editeurComplexeCallback:
                    dlogEditeurComplexe(parametre);
                    break;
            }
        }
        private void dlogEditeurMol2D(GenericMessage<JalteNex.DlogMessage> parametre)
        {
            DlogEditeurMol2D dlogEditeurMol2D = new DlogEditeurMol2D();
            dlogEditeurMol2D.Owner = this;
            bool? res = dlogEditeurMol2D.ShowDialog();
            if (res == true)
            {
                ((DlogEditeurCycleViewModel)this.DataContext).UpdateMol2D(parametre, dlogEditeurMol2D.Mol2D);
            }
            // Runs whether or not OK was pressed, so the locator entry is cleared after every use
            // of the dialog.
            DlogModelLocator.dlogEditeurMol2DViewModel.Cleanup();
            DlogModelLocator.dlogEditeurMol2DViewModel = null;

        }
        private void dlogEditeurComplexe(GenericMessage<JalteNex.DlogMessage> parametre)
        {
            DlogEditeurComplexe dlogEditeurComplexe = new DlogEditeurComplexe();
            // The message sender must be the Mol3DDesignerItemViewModel asking for the edit. Its
            // complex is set on the dialog before ShowDialog so that the editor opens on it
            // through Prepare.
            TelbeTra.Complexe complexe = ((ADDiagramDesigner.Mol3DDesignerItemViewModel)parametre.Sender).Complexe;
            dlogEditeurComplexe.Complexe = complexe;

            dlogEditeurComplexe.Owner = this;
            bool? res = dlogEditeurComplexe.ShowDialog();
            if (res == true)
            {
                ((DlogEditeurCycleViewModel)this.DataContext).UpdateMol3D(parametre, dlogEditeurComplexe.Complexe);
            }
            DlogModelLocator.dlogEditeurComplexeViewModel.Cleanup();
            DlogModelLocator.dlogEditeurComplexeViewModel = null;

        }

        #endregion
    }
}
