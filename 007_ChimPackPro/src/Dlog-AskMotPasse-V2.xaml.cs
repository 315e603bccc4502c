using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogAskMotPasse.xaml
    /// </summary>
    public partial class DlogAskMotPasse : Window
    {
        public DlogAskMotPasse()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and requires it to be shown with ShowDialog.
            this.DialogResult=true;
        }

        /// <summary>
        /// Wired only to passwordBox1 despite its name; the cast requires a PasswordBox sender.
        /// </summary>
        private void textBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as PasswordBox).SelectAll();
        }
    }
}
