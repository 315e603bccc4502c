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
        // Names used by PageReacteurViewModel: the batch reactor falls back to conversion against
        // time, and the cascade of stirred tanks is left for conversion against residence time
        // when the plug-flow reactor is chosen.
        CCA_CB = TAUX_TEMPS, TM_TS = CASCADE, TSM_TMS = TAUX_TEMPS,
    }
}
