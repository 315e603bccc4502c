// Stand-in for the DotNumerics.Optimization namespace (DotNumerics is served by no registry).
// The program names the namespace in a using directive and calls none of its members; a
// namespace of a referenced assembly exists only through a type, hence this empty one.
namespace DotNumerics.Optimization
{
    internal static class Namespace
    {
    }
}
