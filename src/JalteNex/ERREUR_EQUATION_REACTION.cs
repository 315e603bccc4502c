/*
 * Enumerates the ERREUR_EQUATION_REACTION values from aucune at 0, the default, through data at 8.
 */
namespace JalteNex
{
    public enum ERREUR_EQUATION_REACTION
    {
        aucune,
        vide,
        manqueEgal,
        plusdunEgal,
        syntaxe,
        concentrationNegative,
        donneesIncoherentes,
        erreurDonnees,
        data
    }
}
