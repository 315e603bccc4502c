/*
 * Graph page titled "IR" with flag_afficheMol true; its DataContext must cast to both
 * PageIRViewModel and PageMolViewModel, supplying the graph identifier and the molecule view's
 * MolVM.
 */
using System.Windows;
using EvroZa;
using Microsoft.Win32;
using Microsoft.Scripting.Hosting;
using TelbeTra;
using System.Windows.Controls;
namespace ChimPackPro.View
{
    public class PageIR : PageBaseGrapheMol
    {
        public PageIR() : base(ChimPackPro.ViewModel.ViewModelLocator.PageIRViewModel, "IR", flag_afficheMol: true)
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageIRViewModel)(this.DataContext)).GrapheIdentifier;
            molView.DataContext = ((ViewModel.PageMolViewModel)(this.DataContext)).MolVM;


        }
    }
}
