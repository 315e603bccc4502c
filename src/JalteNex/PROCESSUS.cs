/*
 * Defines two PROCESSUS values; INSTALLATION is 0, the value of any unassigned PROCESSUS.
 */
namespace JalteNex
{
    public enum PROCESSUS
    {
        INSTALLATION,
        NORMALE
    }
}
