using System.Windows;
using System.Windows.Controls;
using EvroZa;
using TelbeTra;
using ChimPackPro.ViewModel;

namespace ChimPackPro.View
{
    /// <summary>
    /// Species distribution page: graph only, no molecule, help keyword "Répartition".
    /// </summary>
    public class PageRepartition : PageBaseGrapheMol
    {
        public PageRepartition(): base(ViewModelLocator.PageRepartitionViewModel, "Répartition", false, true)
        {
            // grapheView is built in the base constructor, so it is already present here.
            grapheView.GrapheIdentifier = (Vm as PageRepartitionViewModel).GrapheIdentifier;
            // The graph draws the view model's Graphe2DVM (the page itself is its DataContext).
            grapheView.DataContext = Vm.Graphe2DVM;
        }
    }
}
