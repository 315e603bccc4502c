/*
 * Modal dialog for adding or editing an OutilMassifInfo held by the grid's view model. Callers set
 * Info and PourModif before showing it, then read Info after OK closes it with a true result.
 */
using EvroZa;
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogOutilMassif.xaml
    /// </summary>
    public partial class DlogOutilMassif : Window
    {
        public DlogOutilMassif()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        public OutilMassifInfo Info { get { return ((DlogOutilMassifViewModel)grid.DataContext).OutilInfo; } set { ((DlogOutilMassifViewModel)grid.DataContext).OutilInfo = value; } }

        /// <summary>
        /// True sets the modification title, false sets the addition title; the flag is also passed
        /// to the view model. There is no getter.
        /// </summary>
        public bool PourModif { set { Title = value ? "Modification des caractéristiques d'un massif RMN" : "Ajout d'un massif RMN"; ((DlogOutilMassifViewModel)grid.DataContext).PourModif = value; } }

        /// <summary>
        /// Uses OriginalSource instead of sender, so focus routed up from any child TextBox selects
        /// that box's text; other sources are skipped.
        /// </summary>
        private void textBox_GotFocus_1(object sender, RoutedEventArgs e)
        {
            TextBox textBox = e.OriginalSource as TextBox;
            if (textBox != null) textBox.SelectAll();
        }
    }
}
