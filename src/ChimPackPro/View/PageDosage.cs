using ChimPackPro.ViewModel;

namespace ChimPackPro.View
{
    /// <summary>
    /// Titration page: graph only, help keyword "Dosage".
    /// </summary>
    public class PageDosage : PageBaseGrapheMol
    {
        public PageDosage(): base(ViewModelLocator.PageDosageViewModel, "Dosage", false, true)
        {
            // Ties the chart to the view model's graph so that messages aimed at it reach this
            // view.
            grapheView.GrapheIdentifier = (Vm as PageDosageViewModel).GrapheIdentifier;
            // The graph draws the view model's Graphe2DVM (the page itself is its DataContext).
            grapheView.DataContext = Vm.Graphe2DVM;
        }
    }
}
