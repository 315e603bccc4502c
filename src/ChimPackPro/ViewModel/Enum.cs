/*
 * Enumerations for the view models: application modules, orbital representations, tabs and an
 * equilibrium flag. Each enum numbers its members from 0 in declaration order, so MODULE.INCONNU,
 * REPRESENTATION_ORBITALE.RIEN, TAB.INCONNU and FLAG_EQUILIBRE.INCONNU are all 0. Inserting or
 * reordering members shifts every later numeric value.
 */
namespace ChimPackPro.ViewModel
{
    public enum MODULE
    {
        INCONNU, ACCUEIL, DOSAGE, REPARTITION, EPH, CINREDOX, CINETIQUE, MECANISME, REACTEUR, EQUILIBRE, EQUILIBRES, ELLINGHAM, STABILITY, MELANGE, BINAIRE, STEREOCHIMIE, OM, OA, OF, FRAGMENTS, CYCLE,
        EPOTCR, UV, IR, RMN, CLASSIFICATION, CALCULATEUR, DOCUMENTS, CRISTAL, RMNExp, RMNSim, TABLEUR, GRAPHEUR, ARDUINO
    };

    public enum REPRESENTATION_ORBITALE
    {
        RIEN,
        PSI_1S, PSI_2S, PSI_3S, PSI_2P, PSI_1S2S3S,
        PSI2_1S, PSI2_2S, PSI2_3S, PSI2_2P, PSI2_1S2S3S,
        DPR_1S, DPR_2S, DPR_3S, DPR_2P, DPR_1S2S3S,
        ISO_1S, ISO_2S, ISO_2P, ISO_DXY, ISO_DXZ, ISO_DYZ, ISO_DX2Y2, ISO_DZ2,
        SPACE_S, SPACE_PX, SPACE_PY, SPACE_PZ, SPACE_DXY, SPACE_DXZ, SPACE_DYZ, SPACE_DX2Y2, SPACE_DZ2,
        NUAGE_S, NUAGE_P, NUAGE_DXY, NUAGE_DXZ, NUAGE_DYZ, NUAGE_DX2Y2, NUAGE_DZ2,
    };

    public enum TAB
    {
        INCONNU, ACCUEIL, SAUCES, CINETIQUE, THERMO, ORBITALES, ORGA, SPECTRO, OUTILS, CRISTAL, EXPERIMENTAL
    }

    public enum FLAG_EQUILIBRE
    {
        INCONNU, UNIQUE, MULTIPLE
    }
}
