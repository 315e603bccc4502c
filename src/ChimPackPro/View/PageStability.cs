/*
 * Graph page titled "Stability" that only copies PageStabilityViewModel's GrapheIdentifier to its
 * graph view.
 */
using EvroZa;

namespace ChimPackPro.View
{
    public class PageStability : PageBaseGrapheMol
    {

        public PageStability() : base(ChimPackPro.ViewModel.ViewModelLocator.PageStabilityViewModel, "Stability")
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageStabilityViewModel)(this.DataContext)).GrapheIdentifier;

        }
      
    }
}
