using System.Windows;
using System.Windows.Controls;

namespace Cinetique
{
    /// <summary>
    /// Reactor types that can be simulated.
    /// </summary>
    public enum REACTEUR
    {
        BATCH,
        RPA,
        PISTON,
    }
}
