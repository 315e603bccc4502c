namespace JalteNex
{
    // Named by "using static" directives (PageEllinghamViewModel); none of their members is called.
    public static class MolUtilities
    {
    }

    public static class MiscUtilities
    {
    }
}

// Named by a using directive (DlogEditeurEpHViewModel); nothing in it is called.
namespace JalteNex.Speech
{
}
