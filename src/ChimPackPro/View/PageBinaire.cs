/*
 * Builds a graph page titled "Binaire" over the locator's PageBinaireViewModel and gives its two
 * graph views separate identifiers and separate graph data.
 */
using System.Windows;
using EvroZa;
using Microsoft.Win32;
using Microsoft.Scripting.Hosting;
using TelbeTra;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Baml2006;
namespace ChimPackPro.View
{
    public class PageBinaire : PageBaseGrapheMol
    {
        public PageBinaire() : base(ViewModel.ViewModelLocator.PageBinaireViewModel, "Binaire")
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageBinaireViewModel)(this.DataContext)).GrapheIdentifier;


            // The second graph takes the view model's identifier plus "_2", so "G" becomes "G_2",
            // and draws Graphe2DVM2 instead of the first graph's data.
            grapheView2.GrapheIdentifier = ((ViewModel.PageBinaireViewModel)(this.DataContext)).GrapheIdentifier + "_2";
            grapheView2.DataContext = ChimPackPro.ViewModel.ViewModelLocator.PageBinaireViewModel.Graphe2DVM2;

        }
    }
}
