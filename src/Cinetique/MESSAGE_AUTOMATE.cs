/*
 * Message kinds: TableCellules rebuilds its grid on TailleChanged and redraws on the others.
 */
namespace Cinetique
{
    public enum MESSAGE_AUTOMATE
    {
        TailleChanged,
        SimulationChanged,
        UpdateAll,
        UpdateCellule,
    }
}
