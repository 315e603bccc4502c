/*
 * Numbers the help contexts, from the global help to each dialog.
 */
using System.Windows;

namespace Composants
{
    public enum HelpIdentifier
    {
        Global = 0,
        BaseGraphe = 1,
        BaseMol = 2,
        DlogBarriereMol = 3,
        DlogBarriereGraphe = 4,
        DlogEditeur = 5,
        DlogVibration = 6,
        DlogCouleurs = 7
    }
}
