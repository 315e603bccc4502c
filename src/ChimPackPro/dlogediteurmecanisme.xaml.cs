/*
 * Code-behind for a ribbon dialog that edits a Mecanisme through the DlogEditeurMecanismeViewModel
 * held in DataContext. OK closes the dialog with DialogResult true.
 */
using Cinetique;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using System.Windows;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro {
    /// <summary>
    /// Logique d'interaction pour DlogEditeurMecanisme.xaml
    /// </summary>
    public partial class DlogEditeurMecanisme : RibbonWindow {

        public DlogEditeurMecanisme() {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = true;
        }

        public Mecanisme Mecanisme {
            // Each read runs Finalise with concentrations written back, so the mechanism is
            // rebuilt from the rows every time it is read.
            get {
                (DataContext as DlogEditeurMecanismeViewModel).Finalise();
                return (DataContext as DlogEditeurMecanismeViewModel).Mecanisme;
            }
            set {
                (DataContext as DlogEditeurMecanismeViewModel).Mecanisme = value;
                (DataContext as DlogEditeurMecanismeViewModel).Prepare();
            }
        }

    }
}
