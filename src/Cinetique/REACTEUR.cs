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
        // The same reactors under the names their view models use (fermé, continu agité, piston).
        FERME = BATCH, RCPA = RPA, CALC = RPA, RP = PISTON,
    }
}
