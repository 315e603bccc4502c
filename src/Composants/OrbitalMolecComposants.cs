using System.Windows;

namespace Composants
{
    /// <summary> Identificateur pour les OMControleur/OMVue dans le cas du basculement compare</summary>
    public enum OMIdentifier
    {
        /// <summary>
        /// Explicit values keep each identifier's number fixed even if members are reordered.
        /// </summary>
        OM  = 0,
        OM1 = 1,
        OM2 = 2
    }

    /// <summary> type de message à afficher en info à la position du curseur</summary>
    public enum OMInfoMessageCible
    {
        /// <summary>
        /// AFFICHAGE_MINI is zero, so an unset OMInfoMessageCible defaults to it.
        /// </summary>
        AFFICHAGE_MINI = 0,
        TITRE          = 1,
        ENERGIE_HUCKEL = 2, DELTAFH0     = 3, ENERGIE_HO = 4, ENERGIE_BV = 5, ENERGIE_OM = 6,
        INDICE_OM      = 7, INDICE_MIN   = 8,  INDICE_MAX= 9,
        SELECT_HO      = 10,SELECT_BV    = 11, SELECT_INDICE = 12
    }
}
