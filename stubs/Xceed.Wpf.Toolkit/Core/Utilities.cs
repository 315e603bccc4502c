// Stand-in for the Xceed WPF toolkit's Xceed.Wpf.Toolkit.Core.Utilities namespace, which
// PageEquilibreViewModel imports without using any of its members: the namespace holds this one
// empty helper class so that the import resolves.
namespace Xceed.Wpf.Toolkit.Core.Utilities
{
    public static class VisualTreeHelperEx
    {
    }
}
