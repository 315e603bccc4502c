/*
 * Window showing titration results. Its constructor passes the Dosage to
 * DlogResultatsDosageViewModel, which builds the table, and then gives the view model the table
 * control.
 */
using ChimSol;
using System.Windows;
using System.Windows.Controls.Ribbon;

namespace ChimPackPro
{
    /// <summary>
    /// Interaction logic for DlogResultatsDosage.xaml
    /// </summary>
    public partial class DlogResultatsDosage : RibbonWindow
    {
        public DlogResultatsDosage(ChimSol.Dosage dosage)
        {
            InitializeComponent();
            // Without a DataContext the view model is skipped and no table is built. A null dosage
            // still reaches Initialise, which then shows the sample table.
            if (this.DataContext != null)
            {
                ((DlogResultatsDosageViewModel)(this.DataContext)).Initialise(dosage);
                ((DlogResultatsDosageViewModel)(this.DataContext)).Table = this.tableResult;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
