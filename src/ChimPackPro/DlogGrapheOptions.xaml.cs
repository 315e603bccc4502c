/*
 * Options dialog for a graph: Info reads and writes the GrapheInfo held by a
 * DlogGrapheOptionsViewModel data context, and OK closes the dialog with DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using EvroZa;

namespace ChimPackPro 
{
    /// <summary>
    /// Logique d'interaction pour DlogGrapheOptions.xaml
    /// </summary>
    public partial class DlogGrapheOptions : RibbonWindow
    {
        public DlogGrapheOptions()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Liste des options
        /// </summary>
        public GrapheInfo Info
        {
            get
            {
                // The cast fails if the grid's DataContext is not a DlogGrapheOptionsViewModel.
                return ((DlogGrapheOptionsViewModel)this.grid.DataContext).Info; ;
            }
            set
            {
                ((DlogGrapheOptionsViewModel)this.DataContext).Info = value;
            }
        }
    }
}
