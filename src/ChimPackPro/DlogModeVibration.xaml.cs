/*
 * Code-behind of the vibration dialog: it forwards the molecule given through Mol to the view
 * model's SetDefault and, on OK, stops the animation with Extinction before closing with a true
 * result.
 */
using System.Windows;
using TelbeTra;
using Composants;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogModeVibration.xaml
    /// </summary>
    public partial class DlogModeVibration : System.Windows.Controls.Ribbon.RibbonWindow
    {
        public DlogModeVibration()
        {
            InitializeComponent();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ((DlogModeVibrationViewModel)DataContext).Extinction();

            this.DialogResult = true;
        }
        public Mol Mol
        {
            set { ((DlogModeVibrationViewModel)DataContext).SetDefault(value); }
        }

    }
}
