using EvroZa;
using System.Windows;
namespace ChimPackPro.View
{
    public class PageCinRedox : PageBaseGrapheMol
    {

        /// <summary>
        /// Passes the view model and the page title to the shared graph-and-molecule page base.
        /// </summary>
        public PageCinRedox() : base(ChimPackPro.ViewModel.ViewModelLocator.PageCinRedoxViewModel, "CinRedox")
        {
            // The cast assumes the base constructor has set DataContext to the view model passed
            // to it; the identifier ties this page's graph view to that view model's graph.
            grapheView.GrapheIdentifier = ((ViewModel.PageCinRedoxViewModel)(this.DataContext)).GrapheIdentifier;
            // The graph draws the view model's Graphe2DVM (the page itself is its DataContext).
            grapheView.DataContext = Vm.Graphe2DVM;
        }

    }
}
