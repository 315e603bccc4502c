/*
 * Modal dialog for a LabelInfo. Its Info property reads and writes the LabelInfo on the view model
 * used as the grid's DataContext. OK closes it with a true result.
 */
using EvroZa;
using System.Windows;
using System.Windows.Controls;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogOutilLabel.xaml
    /// </summary>
    public partial class DlogOutilLabel : Window
    {
        public DlogOutilLabel()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// Casts grid.DataContext on each access, so Info must not be used before that DataContext
        /// is a DlogOutilLabelViewModel.
        /// </summary>
        public LabelInfo Info { get { return ((DlogOutilLabelViewModel)grid.DataContext).LabelInfo; } set { ((DlogOutilLabelViewModel)grid.DataContext).LabelInfo = value; } }

        /// <summary>
        /// Selects all text on focus; this assumes the sender is a TextBox.
        /// </summary>
        private void textBox_GotFocus_1(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
    }
}
