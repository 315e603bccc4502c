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
    }
}
