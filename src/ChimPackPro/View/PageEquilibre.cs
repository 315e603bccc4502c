/*
 * Builds a graph page titled "Equilibre" over the locator's PageEquilibreViewModel and gives the
 * graph view that view model's GrapheIdentifier.
 */
using System.Windows;
using EvroZa;
using Microsoft.Win32;
using Microsoft.Scripting.Hosting;
using TelbeTra;
using System.Windows.Controls;
namespace ChimPackPro.View
{
    public class PageEquilibre : PageBaseGrapheMol
    {
        public PageEquilibre() : base(ChimPackPro.ViewModel.ViewModelLocator.PageEquilibreViewModel, "Equilibre")
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageEquilibreViewModel)(this.DataContext)).GrapheIdentifier;
        }
    }

}
