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
            // The view model checks the typed password against MotPasse and SuperMotPasse; only a
            // good one closes the window with true. Setting DialogResult requires ShowDialog.
            var vm = (DlogAskMotPasseViewModel)DataContext;
            vm.MotPasse = passwordBox1.Password;
            this.DialogResult = vm.GoodMotPasse;
        }

        /// <summary>
        /// Wired only to passwordBox1; the cast requires a PasswordBox sender.
        /// </summary>
        private void passwordBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as PasswordBox).SelectAll();
        }
    }
}
