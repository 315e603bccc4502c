using System.Windows;
using System.Windows.Controls;

namespace Composants
{
    /// <summary>Grandeurs gérées par la table (séparées pour des raisons de commodité)</summary>
    public enum ADTABLE_TARGET
    {
        /// <summary>
        /// NbCol is pinned to zero, so the members run 0 to 5.
        /// </summary>
        NbCol = 0, NbRow, ColHeaders, RowHeaders, MinColWidth, Values
    };
}
