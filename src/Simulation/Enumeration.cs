using CalcEngine;

namespace Simulation
{
    ///  <summary>
    /// type de simulation
    /// </summary>
    public enum SIMULATION
    {
        /// <summary>
        /// INCONNU is first, so it is the default value (0) of an unset field.
        /// </summary>
        INCONNU,DOSAGE, REPARTITION, EPH, CINETIQUE, MECANISME, CRISTALLO, CINREDOX, EQUILIBRE, EQUILIBRES, ELLINGHAM, BINAIRE, STABILITY
    };

    /// <summary>
    /// type de resultat
    /// </summary>
    public enum RESULTAT
    {
        /// <summary>
        /// Member names are used as written; renaming changes any text produced from them with
        /// ToString.
        /// </summary>
        pH_de_V, E_de_V, C_de_pX, pct_de_pX, s_de_pX, perso
    };

    /// <summary>
    /// type de modeles
    /// </summary>
    public enum PHASE
    {
        homogene_solution, homogene_liquide, homogene_gaz, heterogene
    };

    /// <summary>
    /// boolean pour le trace de la grandeur en Axe X
    /// </summary>
    public enum GRANDEUR_AXE_X
    {
        NORMAL, NONTRACE, ONLYGRIDUNITE
    };
    /// <summary>
    /// boolean pour le trace de la grandeur en AxeY ou AxeYY
    /// </summary>
    public enum FLAG_AXE
    {
        Y, YY
    }

    /// <summary>
    /// mode de trace d'une courbe
    /// </summary>
    public enum FLAG_TRACE
    {
        NORMAL, NONTRACE, CONSTRUCTION
    };

    /// <summary>
    /// Origine de la courbe determine son exploitation (fonctions interdites...)
    /// </summary>
    public enum ORIGINE_SIMULATION
    {
        SIMULATION, CONSTRUCTION, IMAGE, FICHIER, MODELISATION,
        BDD_UNIFAC, FAVORIS, EXERCICE
    };

    /// <summary>
    /// format de fichier autorisé pour export, copy/paste...
    /// </summary>
    public enum FORMAT_DATA
    {
        DEFAUT, TEXTE, PDF,IMAGE, CONSTRUCTION, EQUATION, JCAMP, FACTSAGE, AD_FACTSAGE,
        FACTSAGE_BIN
    };

    /// <summary>
    /// type de cache
    /// </summary>
    public enum CACHE
    {
        /// <summary>
        /// Values are powers of two, so they can be combined with bitwise OR, e.g. CONSTANTE |
        /// CONCENTRATION = 3.
        /// </summary>
        RIEN = 0, CONSTANTE = 1, CONCENTRATION = 2, MECANISME = 4
    };

    /// <summary>
    /// Indice du pointeur des données partager par AQSOLUTION dans Dispatchs
    /// </summary>
    public enum DISPATCH
    {
        /// <summary>
        /// Each value is used as an index into shared data, so the numbers must stay fixed and
        /// unique.
        /// </summary>
        especeBaseID = 0,
        indexEspeceBase = 1,
        nbAcideFaible = 2,
        indexAcideFaible = 3,
        nbCplx = 4,
        nbPcpt = 5,
        nbEnSolution = 6,
        indexPct = 7,
        indexS = 8

    };

    /// <summary>
    /// type d'unite
    /// </summary>
    public enum UNITE
    {
        CONCENTRATION_MOLAIRE, CONCENTRATION_MASSIQUE, MOLE, VOLUME, MASSE,DIVERS,MELANGE,
        CONCENTRATION_MMOL
    };

    public enum TRAITEMENT
    {
        AUCUN,LN,INVERSE,FONCTION,DERIVE,GUGGENHEIM, LOG,P,IR,RMN,
        INTEGRALE
    };

    public enum UNITE_TEMPERATURE 
    { celcius, kelvin };

    /// <summary>
    /// Unite de temps
    /// </summary>
    public enum UNITE_TEMPS
    {
        /// <summary>
        /// Order fixes the numeric values; arbitraire is 0 and so the default, although
        /// UniteTempsUtil falls back to seconde.
        /// </summary>
        arbitraire, seconde, minute, heure, jour, an
    };

    public enum UNITE_PRESSION 
    { bar };

    /// <summary>
    /// Toutes les grandeurs possibles issues d'une courbe ou d'un calcul
    /// </summary>
    public enum GRANDEUR
    {
        /// <summary>
        /// Indentation groups related quantities; RIEN is first, so it is the default (0).
        /// Inserting a member shifts the value of every later one.
        /// </summary>
        RIEN,DEFAULT,
        TEMPS, //en continu
            VITESSE_INITIALE, //en cinétique
            VITESSE,VITESSE_FDE_CONCENTRATION,KSI_1L,
                CONCENTRATION,CONCENTRATIONS,DOSAGE, // colonne de concentration
                        PH,POTENTIEL,CONDUCTIVITE,CONDUCTIVITE_CORRIGEE,
                        ABSORBANCE,POUVOIR_ROTATOIRE,
                        PRESSION,VOLUME_GAZ,
                        TEMPERATUREC,TEMPERATUREK,
                    V,
                    X, // calcul de x
                        PCT,
                        N_MMOL,
                    C,
                        PC, //pc
                        PX, //px
                        LOGC, //logC
                    S,
                        PS, //ps
                        LOGS, //log
                    DPH,
                    D2PH,
                    E,
                    DE,
                    D2E,
                        COLORIMETRIE,
                        K,
                    PI,
                    AFFINITE,
                    RENDEMENT,
                    DELTARG,
                    G,
                    FRACTIONMOLAIRE,FRACTIONMASSIQUE,FRACTIONMOLAIREY,
                    KSI,
                    N,
                        LOGP,
                        PERSO,
                        COURBE,
                        NOMBRE_ONDE, LONGUEUR_ONDE, DEPLACEMENT_CHIMIQUE,TRANSMITTANCE,
                        ENERGIE_EV,ENERGIE_BETA,ENERGIE,
                        ANGLE,CR,
                        TAUX_CONVERSION,QUANTITE_PRODUIT,DEBIT,
                    R, //contante des gaz parfaits
                        PSI,PSI2,
                        DPR,
                    ESPECE,
                    INVERSETEMPERATUREK,RTLnP,LNPSUR,
                    LNKSI, INTENSITE, VOLUMEMELANGE

    };

}
