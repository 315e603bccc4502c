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
        // Noms donnés par les pages et les dialogues aux mêmes modes
        , NORMAL = MODE_LIBRE, CLASSIQUE = MODE_LIBRE, Molecule = MODE_LIBRE
        , SELECTION = MODE_BUILDER, MOLECULE = MODE_BUILDER, DESSIN = MODE_BUILDER
        , RMN = MODE_RMN
        , ROTATION_SELECTION = MODE_BARRIERE
        , STEREOCHIMIE = MODE_STEREOCHIMIE
        , OM = MODE_OM, OrbitaleMoleculaire = MODE_OM, MM_RENDER_DECORATED_3D = MODE_OM
        // Spectre RMN prédit : les H se choisissent comme en MODE_RMN
        , RMN_PREDIT = 7
        // Fragments : vue des liaisons
        , Liaison = 8
    };

    /// <summary>
    /// none is 0, so default(MOUSEACTION) means no pending action.
    /// </summary>
    public enum MOUSEACTION { none, enter_atom, enter_bond, leave_atom, leave_bond, click_atom, click_bond, rightclick_atom, rightclick_bond
        // Noms donnés par les pages et les dialogues aux actions qu'envoie Geometrie
        , NONE = none
        , ENTER = enter_atom, MA_ENTER = enter_atom, MOVE_OVER_ATOM = enter_atom, DOWNATOM = enter_atom
        , MOVE_OVER_BOND = enter_bond, DOWNBOND = enter_bond
        , LEAVE = leave_atom, MA_LEAVE = leave_atom, MOVE_OUT_ATOM = leave_atom
        , MOVE_OUT_BOND = leave_bond
        , LEFTCLICK = click_atom, LEFT_CLICK_ATOM = click_atom, MOUSE_DOWN = click_atom, MOUSELEFTDOWN = click_atom, MA_OVERATOM = click_atom, DOWNATOMRADICAL = click_atom
        , LEFT_CLICK_BOND = click_bond, MOUSELEFTDOWNBOND = click_bond
        , RIGHT_CLICK_ATOM = rightclick_atom, MOUSERIGHTDOWN = rightclick_atom, RIGHTDOWNATOM = rightclick_atom
        , MOUSERIGHTDOWNBOND = rightclick_bond, RIGHTDOWNBOND = rightclick_bond
        // Actions lues par les pages et qu'aucune vue n'envoie
        , MOVE = 9, MOUSELEFTDOWNLABEL = 10, MOUSELEFTDOWNLABELBOND = 11 }

    /// <summary>
    /// methode d'optimisation utilisée
    /// </summary>
    // OPENBABEL, CHIMPACK and MIXTE are the names the menus pass to Geometrie.Optimise: Optimise
    // reads OPENBABEL as BABEL and CHIMPACK/MIXTE as AUTO (Tinker, then Open Babel, then MOPAC),
    // so OptimisationMethode never holds them. They are separate values, not aliases, so that
    // ToString stays unambiguous for the "Optimisation" element Geometrie.WriteXml writes.
    public enum OPTIMISATION { AUTO, BLOC, BABEL, TINKER, TINKER_OPT, TINKER_MIN, FICHIER, MOPAC, ECHEC, NON , D2, GFN2_XTB, OPENBABEL, CHIMPACK, MIXTE}
    /// <summary>
    /// STANDARD is 0 and is the default representation.
    /// </summary>
    public enum REPRESENTATION { STANDARD, STICK, RAYON_VDW, RAYON_ATOMIQUE, COMPLEXE, COMPLEXE_METAL, //valable pour HMol,VMol,
        // Noms donnés par les pages (RAYON_ATOMIQUE trace le rayon de liaison, covalent)
        Ponctuel = STANDARD, BATON = STICK, VAN_DER_WAALS = RAYON_VDW, COVALENT = RAYON_ATOMIQUE};
    public enum SYMETRIE{AUCUNE,SYMETRIQUE,ANTISYMETRIQUE}
}
