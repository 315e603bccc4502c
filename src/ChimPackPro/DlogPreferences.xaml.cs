using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Media.TextFormatting;
namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogPreferences.xaml
    /// </summary>
    public partial class DlogPreferences
    {
        public DlogPreferences()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Also handles the ribbon menu's close item.
        /// </summary>
        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog returning true; valid only when opened with ShowDialog.
            DialogResult = true;
        }

        /// <summary>
        /// A PasswordBox cannot be bound: the three entries go to the view model, which changes the
        /// password only when the old one is right and the new one is confirmed.
        /// </summary>
        void button1_Click(object sender, RoutedEventArgs e)
        {
            var vm = (DlogPreferencesViewModel)DataContext;
            vm.OldMotPasse = passwordBox1.Password;
            vm.NewMotPasse = passwordBox2.Password;
            vm.VerifNewMotPasse = passwordBox3.Password;
            vm.Save.Execute(null);
        }
    }
}
