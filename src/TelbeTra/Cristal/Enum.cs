namespace TelbeTra.Cristal
{
    public enum ACTION
    {
        /// <summary>
        /// RESET is 0 and is the default value of ACTION.
        /// </summary>
        RESET
        , SUPPRIMER_SELECTION //option unique
    };

    /// <summary>
    /// enumeration pour les actions sur les motifs
    /// </summary>
    public enum ACTION_MOTIF
    {
        /// <summary>
        /// Implicit values follow declaration order, so inserting a member renumbers every action
        /// after it.
        /// </summary>
        EFFACER
        , SELECTIONNER
        , COLORIER
        , HACHURER
        , ORIENTER_ORIGINE
        , ORIENTER_MOTIF
        , DISTANCE
        , ANGLE
        , VOISINS //option unique
    }//fin enumeration

    /// <summary>
    /// enumeration ppour les actions sur les plans cristallins
    /// </summary>
    public enum ACTION_PLAN
    {
        /// <summary>
        /// EFFACER is 0, so default(ACTION_PLAN) clears the plane.
        /// </summary>
        EFFACER
        , ISOLER
        , COLORIER
        , HACHURER
        , PROJETER
        , SQUALPER
        , MATERIALISER
    }//fin enumeration

    /// <summary>
    /// enumeration pour les actions sur les sites
    /// </summary>
    public enum ACTION_SITE
    {
        /// <summary>
        /// Each site type has materialise, show alone and show all variants; EFFACER is 0 and is
        /// the default.
        /// </summary>
        EFFACER

        ,/// <summary>
        /// octaedrique, affichage materialisé (ou pas)
        /// </summary>
        OCTA_MATERIALISER

        ,/// <summary>
        /// octaedrique, seul sans les autres
        /// </summary>
        OCTA_MONTRER

        ,/// <summary>
        /// octaedrique, sans materialisation mais tous les sites
        /// </summary>
        OCTA_MONTRER_TOUS

        ,/// <summary>
        /// tetraedrique
        /// </summary>
        TETRA_MATERIALISER

        ,TETRA_MONTRER

        ,/// <summary>
        /// tetraedrique, sans materialisation mais tous les sites
        /// </summary>
        TETRA_MONTRER_TOUS
    }//fin enumeration

    /// <summary>
    /// enumeration pour la couleur des éléments
    /// </summary>
    public enum COLOR
    {
        /// <summary>
        /// Each family has a base entry and three numbered variants, in declaration order; adding
        /// entries shifts the integer value of all later ones.
        /// </summary>
        METAL
        , METAL_1
        , METAL_2
        , METAL_3
        , ANION
        , ANION_1
        , ANION_2
        , ANION_3
        , CATION
        , CATION_1
        , CATION_2
        , CATION_3
    }//fin enumeration

    /// <summary>
    /// enumeration pour le type de cristal
    /// Metallique : def par rayon atomique
    /// Ionique : def par rayon des ions
    /// Covalent : 
    /// Moleculaire : def par rayon de vdw
    /// </summary>
    public enum CRISTAL
    {
        /// <summary>
        /// NONDEFINI is 0, so a crystal whose type was never set reads as undefined.
        /// </summary>
        NONDEFINI
        ,METALLIQUE
        ,IONIQUE
        ,COVALENT
        ,MOLECULAIRE
    }//fin enumeration

    /// <summary>
    /// enumeration pour les modes de reseaux
    /// </summary>
    public enum MODE
    {
        /// <summary>
        /// reseau P
        /// </summary>
        PRIMITIF
        ,/// <summary>
        /// reseau I
        /// </summary>
        CENTRE
        , BASECENTREE
        , FACESCENTREES

        , HC
        , HCTRIPLE

        , DIAMANT
        , GRAPHITE
        , SPINELLE       
    }//fin enumeration

    /// <summary>
    /// enumeration du type de representation du rayon dans la sphere
    /// </summary>
    public enum REPRESENTATION_RAYON
    {
        /// <summary>
        /// rayon atomique
        /// </summary>
        ATOMIQUE
        ,  /// <summary>
        /// rayon covalent
        /// </summary>
        COVALENT
        ,/// <summary>
        /// rayon ionique : si dispo renvoie rayon ionique si non rayon atomique
        /// </summary>
        IONIQUE
        ,/// <summary>
        /// rayon de van der waals
        /// </summary>
        VDW
        , VAN_DER_WAALS = VDW

    }//fin enumeration

    /// <summary>
    /// enumeration pour la representation visuelle de la liaison ion les sites
    /// </summary>
    public enum REPRESENTATION_SITE
    {
        /// <summary>
        /// liaison visuelle seule
        /// </summary>
        LIAISON
        ,/// <summary>
        /// contour d'enveloppe, polygone visuel
        /// </summary>
        CONTOUR
        ,/// <summary>
        /// enveloppe pleine 
        /// </summary>
        ENVELOPPE
    }//fin enumeration

    /// <summary>
    /// enumeration des differents types de sites geometriques
    /// </summary>
    public enum SITE
    {
        /// <summary>
        /// Values are AUCUN 0, CUBIQUE 1, OCTA 2, TETRA 4; no member is 3, so casting 3 from an int
        /// gives an unnamed value.
        /// </summary>
        AUCUN
        ,CUBIQUE
        /// <summary>
        /// 1 centre (intérieur) et 6 voisins
        /// </summary>
        ,OCTA
        /// <summary>
        /// 1 centre (intérieur) et 4 voisins
        /// </summary>
        ,TETRA = 4
    }//fin enumeration

    /// <summary>
    /// enumeration des differents types de structures cristalines
    /// </summary>
    public enum STRUCTURE
    {
        /// <summary>
        /// non defini
        /// </summary>
        NONDEFINI=0
    
        ,CUBIQUE=1,CUBIQUECENTRE=11,CUBIQUEBASECENTREE=12,CUBIQUEFACESCENTREES=13
        ,HEXAGONAL=2,HEXAGONALCOMPACT=25
        
        /// <summary>
        /// triple hexagonal
        /// </summary>
        , HEXAGONALTRIPLE=26,HEXAGONALCOMPACTTRIPLE=27

        ,QUADRATIQUE=3,QUADRATIQUECENTRE=31
        ,RHOMBOEDRIQUE=4
        ,ORTHORHOMBIQUE=5,ORTHORHOMBIQUECENTRE=51,ORTHORHOMBIQUEBASECENTREE=52,ORTHORHOMBIQUEFACESCENTREES=53
        
        ,MONOCLINIQUE=6
        ,MONOCLINIQUEBASECENTREE=62
        
        ,TRICLINIQUE=7

        ,GRAPHITE=200
        ,DIAMANT=201

        ,GLACE1=300,CO2=301,I2=302,GLACEDIAMANT=303

        ,CSCL=100,NACL=101,BLENDE=102,WURTZITE=103 ,FLUORINE=104,PEROVSKITE=105, SPINELLE = 106, SPINELLE_INVERSE = 107
    }//fin enumeration
}
