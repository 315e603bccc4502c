/// <summary>
/// Declares enumerations that the simulation code uses as option and category keys. TypeDosage sits
/// in the global namespace with explicit values 0 to 2. The others live in ChimSol and take
/// implicit values from 0 in declaration order, so inserting or reordering members shifts their
/// numeric values.
/// </summary>
public enum TypeDosage
{
    NOTREDOX = 0,
    REDOX = 1,
    CONDUCTIVIME = 2
}

namespace ChimSol
{

    public enum NATURE
    {
        INERTE, BASELEWIS, BASEBRONSTED, ACIDELEWIS, ACIDECONJUGUE, NONE
    }

    public enum PROBLEME
    {
        AUCUN, BICHROMATE, GAZ
    }

    public enum PLACARD
    {
        GENE1, GENE2, ORGA, CATION, GENERIQUE, DIVERS, TRAVAIL
    }

    public enum INDICATEUR
    {
        ACIDE, CPLX, PCPT, REDOX
    }

    public enum RECIPIENT
    {
        INCONNU, BECHER, BURETTE
    }

    public enum SELECTION
    {
        /// <summary>
        /// Selection uses COMPOSE for a single compound found by its ID, and MELANGE for a mix
        /// whose label stands in for its formula.
        /// </summary>
        COMPOSE, MELANGE
    }

    public enum REPARTITION
    {
        /// <summary>
        /// ComboRepartitions lists these members in this order, and RepartitionToString gives each
        /// one its label.
        /// </summary>
        ACIDE, CPLX_PL, CPLX_PM, PCPT_PL, PCPT_PM, PCPT_PH, REDOX
    }

    public enum AFFICHAGE_DOMAINE
    {
        NORMAL, LETTRE, INDICE, NONE
    }

    public enum ETAPE
    {
        initialisation, domaine, frontiere, label
    }

    public enum ELECTRODE
    {
        E0, E1, E2
    }

    public enum DIAGRAMME
    {
        AVANT_DISMUTATION, APRES_DISMUTATION
    }

    public enum CONVENTION_EPH
    {
        CONCENTRATION_ATOMIQUE,
        CONCENTRATION_MOLAIRE,
        ACTIVITE_EGAL_1
    }

    public enum LABEL_EPH
    {
        SANS,
        NOM,
        LETTRE,
        NUERO
    }

    public enum CINETIQUEREACTION
    {
        AUCUNE,
        OX,
        RED,
        REDOX
    }

    public enum ETUDE_CINREDOX
    {
        I_E, J_E, E_I, E_J, I_X, E_X
    }

    public enum DOSAGE
    {
        AUTOMATIQUE,
        ACIDEBASE,
        REDOXSEUL,
        PH,
        CPLX,
        PCPT,
        REDOX,
        QUANTITE
    }

    public enum LABEL_CINREDOX
    {
        SANS,
        AVEC
    }
}
