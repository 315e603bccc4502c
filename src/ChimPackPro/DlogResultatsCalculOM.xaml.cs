/*
 * Code-behind for the Mopac results dialog. Initialise first gives the view model in DataContext
 * the named molView and tableMopac controls, then forwards the message so the view model can fill
 * them. OK closes the dialog with DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.CommandWpf;
using JalteNex;
using TelbeTra;

namespace ChimPackPro
{
    /// <summary>
    /// Affiche le résultat d'un calcul Mopac
    /// </summary>

    public partial class DlogResultatsCalculOM : RibbonWindow
    {
        public DlogResultatsCalculOM()
        {
            InitializeComponent();
        }

        public void Initialise(GenericMessage<DlogMessage> parametre)
        {
            ((DlogResultatsCalculOMViewModel) DataContext).MolView = molView;
            ((DlogResultatsCalculOMViewModel)DataContext).Table = tableMopac;
            ((DlogResultatsCalculOMViewModel) DataContext).Initialise(parametre);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

    }

}
