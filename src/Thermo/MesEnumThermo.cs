using System;

namespace Thermo
{
		///---------------------------------------------------------------------
		/// <summary>
		/// Constantes sur les produits y compris les solutions aqueuses
		/// </summary>
    public enum BACTHERMO
    {
        NONMETAL = 0,
        METAL = 1,
        SOLUTION = 2,
        ORGA = 3,
        DIVERS = 4
    }


    /// <summary>
    /// Bit flags that can be combined. For example, SOLIDE|GAZ = 0xA.
    /// </summary>
    public enum TABULATION
    {
      RIEN = 0x0,
      SOLUTION = 0x1,
      SOLIDE = 0x2,
      LIQUIDE = 0x4,
      GAZ = 0x8,
      SOLIDELIQUIDE = SOLIDE | LIQUIDE,
      SOLIDEGAZ = SOLIDE | GAZ,
      LIQUIDEGAZ = LIQUIDE | GAZ,
      SOLIDELIQUIDEGAZ = SOLIDE | LIQUIDE | GAZ
    }


    ///---------------------------------------------------------------------
    /// <summary>
    /// Type de grandeur calculé pour un binaire
    /// </summary>
    public enum BINAIRE
    {
		    LGI = 0,
		    LG = 1,
		    LGA = 2,
		    LLG = 3,
		    LPMG = 4, // Voir L/P/LMGBF.frm
		    SLI = 5,
		    SL = 6,
		    SLA = 7,
		    SSL = 8,
		    SPML = 9, // Voir SP/ML/GBFI.frm
		    SSLC = 10,
		    SPMLC = 11,
		    COMPLEX = 12,
		    FACTSAGE = 13,
        UNIFAC = 14,
        UNIFACMODIFIED = 15,
        AZEOTROPEDATA = 16
    }
    public enum BINAIRE_AFFICHE
    {
        DIAGRAMME = 0,
        THERMIQUE = 1,
        CARRE = 2
    }
    public enum BINAIRE_UNITE
    {
      MOLAIRE = 0,
      MASSIQUE = 1
    }
    public enum BINAIRE_ISO
    {
      P = 0,
      T = 1
    }

    ///---------------------------------------------------------------------
    // Sért à limiter le choix des espèces pour les données des Azéotropes
    public enum AZEOTROPE_TYPE
    {
      NONE = 0,
      HOMO = 1,
      HETERO = 2
    }

    //----------------------------------------------------------------------
    public enum FLAG_IMPOSE
    {
	    BASE = 0,
	    DLOG = 1,
	    CALCUL = 2,
	    BAD = 3
    }

    ///---------------------------------------------------------------------
    /// <summary>
    /// L'affichage d'un diagramme T-x pour les binaires pour la transparence
    /// </summary>
    public enum AFFICHAGE_DOMAINE
    {
		    NORMAL = 0,
		    DOMAINE_A = 1,
		    DOMAINE_1 = 2
    }

    ///-------------------------------------------------------------------------------------------
    /// <summary>
    /// Constantes sur les équilibres chimiques et sur les Réactions-couplées et SC-MULTIPLES
    /// </summary>
    public enum DATA_ESPECE
    {
		    H0 = 0, // memes valeurs numériques que COLONNE_THERMO d'envoyer l'infos de la Colonne lors 1er remplir de grille distillation
		    S0 = 1, // memes valeurs numériques que COLONNE_THERMO d'envoyer l'infos de la Colonne lors 1er remplir de grille distillation
		    G0 = 2,
		    LV = 3,
		    CP = 4,
		    CPG = 5,
		    ALL = 6
    }


    /// <summary>
    /// ALL equals the count of the members before it, 9, which matches kNbDataReaction.
    /// </summary>
    public enum DATA_REACTION
    {
		    H0 = 0,
		    S0 = 1,
		    G0 = 2,
		    K0 = 3, // pour la grille generique
		    CP = 4,
		    H0_T = 5,
		    S0_T = 6,
		    G0_T = 7,
		    K0_T = 8, // pour la grille generique
		    ALL = 9
    }




    ///---------------------------------------------------------------------
    /// <summary>
    /// Type de diagrammme Ellingham
    /// </summary>
    public enum ELLINGHAM
    {
        O2 = 0,
        Cl2 = 1
    }

    /// <summary>
    /// Point 1 de pente
    /// </summary>
    public enum DIAGRAMME
    {
		    AVANT_DISMUTATION = 0,
		    APRES_DISMUTATION = 1,
		    AVANT_APRES_DISMUTATION = 2
    }

    public enum MODELE_PSAT
    {
      ANTOINE = 0,
      DPPR = 1,
    }

    //----------------------------------------------------------------------
    public enum STABILITY_X
    {
      T,
      INVERSET,
      logPO2,
      logPSO2,
      logPCO2,
      logPCO,
      logPCl2,
      logPBr2
    }

    // Fonction d'ordonnee
    //----------------------------------------------------------------------
    public enum STABILITY_Y
    {
      RTlnPO2,
      RTlnPCl2,
      lnPH2OsurPH2,
      lnPH2surPH2O,
      lnPCO2surPCO,
      lnPCOsurPCO2,
      logPO2,
      logPSO2,
      logPCO2,
      logPCO,
      logPCl2,
      logPBr2
    }

    //----------------------------------------------------------------------
    public enum UNITE_THERMO
    {
      kJOULE,
      JOULE
    }


    //----------------------------------------------------------------------
    public enum THERMO_BASE
    {
      INCONNU,
      AD,
      NASA,
      BIG
    }


    public enum FACTSAGE_FOLDER
    {
      H2O = 0,

      SELS = 1,

      ALUMINIUM = 2,

      CUIVRE = 3,

      PLOMB = 4,

      NOBLE = 5,

      DIVERS = 6
    };
}
