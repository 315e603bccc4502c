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
        // Noms donnés par l'éditeur de complexes
        ,LINEAIRE = AX2, T = AX3TShape, AX4 = AX4Tetra, AX4CARRE = AX4Plan, AX5 = AX5BiPyramide, AX5OCTA = AX5PyramideBaseCarre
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
        // stéréochimie entièrement définie : pas de stéréoisomère
        ,DEFINI = AUCUNE
    }//fin enumeration

    /// <summary>
    /// utilisé pour les overlays automatiques
    /// </summary>
    public enum OVERLAY_TARGET {add,remove,add_remove,clear,
        // Noms donnés par les pages : ajout, retrait, bascule (étiquette épinglée) et effacement
        OT_LOCAL = add, POSITION = add, TOOLTIP = add, LABEL = add, FILE_TAMPON = add, ANY_MOL = add,
        OT_ALL = remove, VIEW = remove, LABELATOM = remove, LABELBOND = remove, FILE_OVERLAY = remove,
        OT_HILIGHT = add_remove, MOUSE = add_remove,
        OT_CLEAR = clear};
}
