/*
 * Defines three VIEW_MESSAGE values, with aucun at 0 as the default.
 */
namespace JalteNex
{
    public enum VIEW_MESSAGE
    {
        aucun,
        right_click_mol,
        right_click_graphe
    }
}
