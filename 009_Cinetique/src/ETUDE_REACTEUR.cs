using System.Windows;
using System.Windows.Controls;

namespace Cinetique
{
    /// <summary>
    /// Kind of reactor study to plot.
    /// </summary>
    public enum ETUDE_REACTEUR
    {
        TAUX_TEMPS,
        QUANTITE_TEMPS,
        CASCADE,
        TAUX_DEBIT,
        TAUX_VOLUME,
        TEMPS_TAUX,
    }
}
