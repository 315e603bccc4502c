/*
 * Window for the molecule information dialog. Its write-only Mol property hands the molecule to
 * DlogInfoMolViewModel, which fills the displayed fields.
 */
using TelbeTra;
using System.Windows;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogInfoMol.xaml
    /// </summary>
    public partial class DlogInfoMol : RibbonWindow
    {
        public DlogInfoMol()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        public Mol Mol
        {
            // The molecule is not kept here; the view model owns it and fills its display
            // properties from it.
            set
            {
                ((DlogInfoMolViewModel)(this.DataContext)).Mol = value;
            }
        }
    }
}
