/*
 * Defines the ETAT values in order, from INCONNU at 0, the default, to CONDENSE at 7.
 */
namespace JalteNex
{
    public enum ETAT
    {
        INCONNU,
        SOLIDE,
        LIQUIDE,
        GAZ,
        SOLUTION,
        SOLVANT,
        VIRTUEL,
        CONDENSE
    }
}
