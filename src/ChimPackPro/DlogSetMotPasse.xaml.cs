/*
 * A WPF dialog window that closes with a true result when its OK button is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogSetMotPasse.xaml
    /// </summary>
    public partial class DlogSetMotPasse : Window
    {
        public DlogSetMotPasse()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true; it throws if the window was opened with Show.
            this.DialogResult = true;
        }
    }
}
