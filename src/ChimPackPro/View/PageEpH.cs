using System.Windows;
using System.Windows.Controls;
using TelbeTra;
using TelriTia;
using ChimPackPro.ViewModel;

namespace ChimPackPro.View
{
    /// <summary>
    /// Potential–pH page: graph only, no molecule, help keyword "EpH".
    /// </summary>
    public class PageEpH : PageBaseGrapheMol
    {
        public PageEpH():base(ViewModelLocator.PageEpHViewModel, "EpH", false, true)
        {
            // Safe to dereference, since PossedeGraphe is true and construct() has created
            // grapheView.
            grapheView.GrapheIdentifier = (Vm as PageEpHViewModel).GrapheIdentifier;
            // The graph draws the view model's Graphe2DVM (the page itself is its DataContext).
            grapheView.DataContext = Vm.Graphe2DVM;
        }
    }
}
