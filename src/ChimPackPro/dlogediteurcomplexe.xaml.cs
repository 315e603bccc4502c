/*
 * Dialog window for editing a coordination complex. The constructor gives each of the two 3D views
 * the identifier that the view model uses for it. The Complexe setter hands the input to the view
 * model's Prepare, the getter reads the edited result back from Finalise, and OK closes the window
 * with a true dialog result.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro 
{
    /// <summary>
    /// Interaction logic for dlogEditeurComplexe.xaml
    /// </summary>
    public partial class DlogEditeurComplexe : System.Windows.Controls.Ribbon.RibbonWindow
    {
        #region constructeurs

        public DlogEditeurComplexe()
        {
            InitializeComponent();
            // The DataContext must already be a DlogEditeurComplexeViewModel when
            // InitializeComponent returns; both casts here and the ones in Complexe depend on it.
            molView3D.MolIdentifier = (DataContext as DlogEditeurComplexeViewModel).MolIdentifier;
            molView3DRes.MolIdentifier = (DataContext as DlogEditeurComplexeViewModel).MolIdentifierRes;
        }
        #endregion

        #region proprietes
        public TelbeTra.Complexe Complexe
        {
            get
            {
                return (DataContext as DlogEditeurComplexeViewModel).Finalise();
            }
            set
            {
                (DataContext as DlogEditeurComplexeViewModel).Prepare(value);
            }
        }
        #endregion
        #region gestionnaires d evenements

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
        #endregion
    }
}
