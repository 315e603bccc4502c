/*
 * Builds a graph page titled "Melange" over the locator's PageMelangeViewModel; setup only copies
 * its GrapheIdentifier to the graph view.
 */
using System.Windows;
using EvroZa;
using Microsoft.Win32;
using Microsoft.Scripting.Hosting;
using TelbeTra;
using System.Windows.Controls;
namespace ChimPackPro.View
{
    public class PageMelange : PageBaseGrapheMol
    {
        public PageMelange() : base(ChimPackPro.ViewModel.ViewModelLocator.PageMelangeViewModel, "Melange")
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageMelangeViewModel)(this.DataContext)).GrapheIdentifier;
        }
    }
}
