/*
 * About dialog window: the constructor loads its XAML layout, and clicking OK closes the dialog.
 */
using System.Windows;
using System.Printing;

namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogAbout.xaml
    /// </summary>
    public partial class DlogAbout : Window
    {
        #region Constructeur

        public DlogAbout()
        {
            InitializeComponent();
        }

        #endregion


        #region Event

      
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and returns true to the
            // caller.
            this.DialogResult = true;
        }


        #endregion
    }
}
