using System.Windows;
using System.Windows.Controls;

namespace Cinetique
{
    /// <summary>
    /// Model mechanisms offered, named after their species pattern.
    /// </summary>
    public enum MODELISATION
    {
        AdB,
        AeB,
        AdBdC,
        AdBAdC,
        // The same models under the names their view models use.
        A_depend_B = AdB, A_provoque_B = AeB, A_depend_B_depend_C = AdBdC, A_depend_B_AND_A_depend_C = AdBAdC,
        A_DONNE_B = AdB, A_EST_EN_EQUILIBRE_AVEC_B = AeB, A_DONNE_B_DONNE_C = AdBdC, A_DONNE_B_ET_A_DONNE_C = AdBAdC,
    }
}
