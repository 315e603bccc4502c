using System;namespace TelbeTra.Geometrie
{
    /// <summary>
    /// pour isomerisation
    /// </summary>
    public enum DESCRIPTEUR
    {
        /// <summary>
        /// INCONNU is 0, so an unassigned descriptor reads as unknown rather than as AUCUN (no
        /// descriptor).
        /// </summary>
        INCONNU
        , AUCUN
        , R
        , S
        ,Z
        ,E
    }//fin enumeration
    /// <summary>
    /// Values run AUCUNE 0, SIMPLE 1, DOUBLE 2, TRIPLE 3, so casting SIMPLE to TRIPLE to int gives
    /// 1 to 3; DUMMY is 4.
    /// </summary>
    public enum LIAISON { AUCUNE, SIMPLE, DOUBLE, TRIPLE , DUMMY};
    public enum MARQUE { AUCUNE, DELETE};

    /// <summary>
    /// pour compatibilité avec le SDF
    /// </summary>
    public enum MODE_MOL
    {
        /// <summary>
        /// The integers noted beside each member are relied on for SDF; reordering or inserting
        /// members changes them.
        /// </summary>
        MODE_LIBRE //0
        , MODE_BUILDER //1
        , MODE_RMN //2
        , MODE_BARRIERE//3
        , MODE_STEREOCHIMIE//4
        , MODE_NEWMAN //5
        , MODE_OM //6
    };

    /// <summary>
    /// none is 0, so default(MOUSEACTION) means no pending action.
    /// </summary>
    public enum MOUSEACTION { none, enter_atom, enter_bond, leave_atom, leave_bond, click_atom, click_bond, rightclick_atom, rightclick_bond }

    /// <summary>
    /// methode d'optimisation utilisée
    /// </summary>
    public enum OPTIMISATION { AUTO, BLOC, BABEL, TINKER, TINKER_OPT, TINKER_MIN, FICHIER, MOPAC, ECHEC, NON , D2}
    /// <summary>
    /// STANDARD is 0 and is the default representation.
    /// </summary>
    public enum REPRESENTATION { STANDARD, STICK, RAYON_VDW, RAYON_ATOMIQUE, COMPLEXE, COMPLEXE_METAL}; //valable pour HMol,VMol,
    public enum SYMETRIE{AUCUNE,SYMETRIQUE,ANTISYMETRIQUE}
}
