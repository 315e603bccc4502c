/*
 * Defines three MOTEUR values numbered 0 to 2, with MOPAC7 as the default.
 */
namespace JalteNex
{
    public enum MOTEUR
    {
        MOPAC7,
        MOPAC2012,
        OpenBabel
    }
}
