/*
 * Graph page titled "Ellingham" whose only setup is giving the graph view PageEllinghamViewModel's
 * GrapheIdentifier.
 */
using System.Windows;
using EvroZa;
namespace ChimPackPro.View
{
    public class PageEllingham : PageBaseGrapheMol
    {
        public PageEllingham() : base(ChimPackPro.ViewModel.ViewModelLocator.PageEllinghamViewModel, "Ellingham")
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageEllinghamViewModel)(this.DataContext)).GrapheIdentifier;
        }
    }
}
