/*
 * Graph page titled "RMN" with flag_afficheMol true; the same DataContext is cast to
 * PageRMNViewModel for the graph identifier and to PageMolViewModel for the MolVM the molecule
 * view shows.
 */
using System.Windows;
using EvroZa;
using Microsoft.Win32;
using Microsoft.Scripting.Hosting;
using TelbeTra;
using System.Windows.Controls;
namespace ChimPackPro.View
{
    public class PageRMN : PageBaseGrapheMol
    {
        public PageRMN() : base(ChimPackPro.ViewModel.ViewModelLocator.PageRMNViewModel, "RMN", flag_afficheMol: true)
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageRMNViewModel)(this.DataContext)).GrapheIdentifier;
            molView.DataContext = ((ViewModel.PageMolViewModel)(this.DataContext)).MolVM;
        }
    }
}
