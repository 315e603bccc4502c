using EvroZa;
using System.Windows;
using System.Windows.Input;

namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogEditeurRMN.xaml
    /// </summary>
    public partial class DlogEditeurRMN : System.Windows.Controls.Ribbon.RibbonWindow
    {
        public DlogEditeurRMN()
        {
            // gridX only exists after InitializeComponent; the table of the first type is built
            // once it is known.
            InitializeComponent();
            ((DlogEditeurRMNViewModel)DataContext).GridX = gridX;
            ((DlogEditeurRMNViewModel)DataContext).NbMassif = ((DlogEditeurRMNViewModel)DataContext).NbMassif;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The entry is completed once, when the edit is accepted.
            ((DlogEditeurRMNViewModel)DataContext).Finalise();
            DialogResult = true;
        }
        public Spectrosopie.SpectreRMNEntryDB SpectreRMN
        {
            get
            {
                return ((DlogEditeurRMNViewModel)DataContext).SpectreRMN; }
            set
            {
                ((DlogEditeurRMNViewModel)DataContext).Simulation = value;
                ((DlogEditeurRMNViewModel)DataContext).Prepare();
            }
        }
        private void onMouseRight(object sender, MouseButtonEventArgs e)
        {
            // Each right click replaces the window's ContextMenu with the one the view model
            // builds, then opens it at once.
            ContextMenu = ((DlogEditeurRMNViewModel)DataContext).OnMouseRightButtonDown(sender, e);
            ContextMenu.IsOpen = true;
        }
    }
}
