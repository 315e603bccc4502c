/*
 * Modal WPF dialog whose OK button closes the window and reports confirmation to the caller
 * through a true dialog result.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogCouplage.xaml
    /// </summary>
    public partial class DlogCouplage : Window
    {
        public DlogCouplage()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and makes ShowDialog return true; it is only
            // valid when the window was opened with ShowDialog.
            this.DialogResult = true;
        }
    }
}
