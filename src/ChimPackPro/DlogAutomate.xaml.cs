/*
 * Code-behind for the automate ribbon window: the OK button sets DialogResult to true, which
 * closes the window and makes ShowDialog return true.
 */
using EvroZa;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;
using JalteNex;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro
{
    public partial class DlogAutomate : RibbonWindow
    {
        #region Constructeurs
        public DlogAutomate()
        {
            InitializeComponent();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        #endregion Constructeurs
    }
}
