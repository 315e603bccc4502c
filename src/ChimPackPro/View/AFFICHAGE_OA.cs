/*
 * Four display choices, RIEN = 0 through TOUT = 3.
 */
namespace ChimPackPro.View
{
    public enum AFFICHAGE_OA
    {
        RIEN, GRAPHE, MOL, TOUT
    }
}
