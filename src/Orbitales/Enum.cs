namespace Orbitales
{
    /// <summary>
    /// Orbitale atomique choisie : S1, S2, S3 (1s, 2s, 3s), P (2p), P3 (3p), S1S2S3 (les trois s ensemble) pour
    /// les courbes radiales ; PX à DZ2 pour les surfaces.
    /// </summary>
    public enum CHOIX_OA { S1, S2, S3, P, P3, S1S2S3, PX, PY, PZ, DXY, DXZ, DYZ, DX2Y2, DZ2 }

    /// <summary>
    /// Grandeur tracée : psi, psi² ou densité de probabilité radiale r²psi².
    /// </summary>
    public enum REPRESENTATION_OA { PSI, PSI2, DPR }

    /// <summary>
    /// Dessin des OM : W1 (Hückel, lobes p construits à partir des coefficients, Methode 0) ou VALEUR_POINT
    /// (fonction d'onde évaluée en chaque point de la grille, Methode 1).
    /// </summary>
    public enum METHODE_CALCUL { W1 = 0, VALEUR_POINT = 1 }
}

namespace Orbitales
{
    /// <summary>
    /// Forme sous laquelle une molécule d'exercice est donnée : entrée de la base (titre), SMILES ou nom.
    /// La page et l'éditeur l'écrivent sous des noms différents, qui désignent les mêmes valeurs.
    /// </summary>
    public enum DataBaseEntry
    {
        none = 0,
        BASE_DE_DONNEES = 1, ChimPackDataBaseEntry = BASE_DE_DONNEES,
        SMILES = 2, Smiles = SMILES, smiles = SMILES,
        NOM = 3, Name = NOM
    }
}
