namespace TelbeTra
{
    /// <summary>
    /// enumeration pour le type de molecules complexe
    /// </summary>
    public enum GEOMETRIE_COMPLEXE
    {
        /// <summary>
        /// AUCUNE is 0, so default(GEOMETRIE_COMPLEXE) means no complex geometry.
        /// </summary>
        AUCUNE
        ,AX2
        ,AX3
        ,AX3TShape
        ,AX4Plan
        ,AX4Tetra
        ,AX5BiPyramide
        ,AX5PyramideBaseCarre
        ,AX6
    }//fin enumeration

    /// <summary>
    ///  enumeration pour des molecules
    /// </summary>
    public enum STEREOISOMERIE
    {
        /// <summary>
        /// NONTRAITEE is 0, so an unset value reads as not yet processed, which is kept apart from
        /// AUCUNE (processed, no stereoisomerism).
        /// </summary>
        NONTRAITEE
        ,AUCUNE
        ,RS
        ,ZE

        ,RSRSi
        ,RSRSd
        ,RSZE

        ,PLUS
    }//fin enumeration

    /// <summary>
    /// utilisé pour les overlays automatiques
    /// </summary>
    public enum OVERLAY_TARGET {add,remove,add_remove,clear};
}
