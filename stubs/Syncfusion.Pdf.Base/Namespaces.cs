// Stand-in for the Syncfusion PDF library (Syncfusion.Pdf.Base, paid, served by no registry).
// The program names its namespaces in using directives and calls none of their types; a
// namespace of a referenced assembly exists only through a type, hence these empty ones.
namespace Syncfusion.Pdf
{
    internal static class Namespace
    {
    }
}

namespace Syncfusion.Pdf.Graphics
{
    internal static class Namespace
    {
    }
}

namespace Syncfusion.Pdf.Grid
{
    internal static class Namespace
    {
    }
}

namespace Syncfusion.Pdf.Parsing
{
    internal static class Namespace
    {
    }
}
