/*
 * Defines four LICENCE values numbered 0 to 3; an unassigned LICENCE reads as DEVELOPPEMENT.
 */
namespace JalteNex
{
    public enum LICENCE
    {
        DEVELOPPEMENT,
        DEMO,
        INDIVIDUEL,
        ETABLISSEMENT
    }
}
