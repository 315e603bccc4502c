namespace EvroZa
{
    /// <summary>Axe sur lequel un objet est tracé : X pour les abscisses, Y l'axe de gauche, YY le second axe</summary>
    public enum AXE
    {
        X, Y, YY
    }

    /// <summary>
    /// Outil actif sur le graphe. AUCUN vient en premier : default(TOOL) veut dire « pas d'outil ».
    /// </summary>
    public enum TOOL
    {
        AUCUN, ZOOM, HOTPOINT,
        RAPPEL, RAPPELVERTICAL, RAPPELHORIZONTAL,
        LABEL, DROITE, EQUATIONDROITE, PENTE, TANGENTES, REGLE, MASSIF,
        DROITEHORIZ, DROITEVERT, CURVE, SEGMENTS, MOMENTS, ANALYSETHERMIQUE,
        COUPLAGE, CISEAU, LEVEL
    }

    /// <summary>
    /// Action en cours sur le graphe. Pour chaque outil : l'action de survol (nom de l'outil) puis
    /// l'action de création ou de déplacement (_modif, _vide, _add). aucune est la valeur par défaut.
    /// </summary>
    public enum ACTION
    {
        aucune,
        hotPoint, hotPoint_modif,
        rappel, rappel_modif, rappelVert, rappelVert_modif, rappelHoriz, rappelHoriz_modif,
        label, label_vide, label_modif,
        droite, droite_modif, equationDroite, equationDroite_modif, pente, pente_modif,
        tangentes, tangentes_modif, regle, regle_modif,
        massif, massif_vide, massif_modif,
        droiteHoriz, droiteHoriz_modif, droiteVert, droiteVert_modif,
        curve, curve_add, curve_modif, segments, segments_add, segments_modif,
        moments, moments_modif, analyseThermique, analyseThermique_modif,
        couplage, couplage_modif, ciseau, ciseau_modif,
        level
    }

    /// <summary>Echelle d'un axe : calculée sur les courbes ou imposée (Min, Max)</summary>
    public enum ECHELLE
    {
        AUTOMATIQUE, IMPOSE
    }

    /// <summary>Message diffusé à toutes les constructions ; chacune ne traite que les siens</summary>
    public enum MESSAGE_CONSTRUCTION
    {
        aucun,
        afficherEquationSurDroite, clearEquationSurDroite,
        afficherEquationSurSegments, clearEquationSurSegments
    }

    /// <summary>Cible d'un GrapheMessage envoyé aux vues et aux modèles de graphe</summary>
    public enum GRAPHE_CIBLE
    {
        simulationChanged, nbSimulation,
        titre, labelX, labelY, labelYY, enonce,
        invalidateTool, resetPanZoom, NB,
        deleteRTBLabel, deleteLabelTool, labelTool,
        tool, affichageLegende, updateCiseau, selectLevel,
        // vues du cycle (TelbeTra) et des molécules
        TEMP, HIGHLIGHT, TOUT, adapt,
        // page Binaire : diagramme et analyse thermique affichés ou cachés (Info = Tuple<int, int>)
        AFFICHERETCACHER
    }

    /// <summary>Cible d'un FromGrapheMessage envoyé par le graphe aux pages</summary>
    public enum GRAPHE_TARGET
    {
        selectOM, selectedMoment, selectedAnalyseThermique,
        suppressionAnalyseThermique, suppressionAnalysesThermiques,
        // vue d'un cristal : survol ou clic d'un atome, texte d'aide
        MOUSEMOVE, HELP
    }

    /// <summary>
    /// Second axe des ordonnées : non tracé, tracé avec sa propre échelle, écho de l'axe Y, ou
    /// courbes tracées sur sa propre échelle sans axe. NONTRACE est la valeur par défaut.
    /// </summary>
    public enum GRANDEUR_AXE_YY
    {
        NONTRACE, TRACE, ECHO, TRACESANSAXE
    }

    /// <summary>Grandeur portée par un graphe à une dimension (diagramme d'énergie des OM)</summary>
    public enum GRAPHE1D_GRANDEUR
    {
        ENERGIE
    }

    /// <summary>Spectre affiché sur le graphe des couleurs</summary>
    public enum SPECTRE
    {
        blanc, absorption, emission
    }
}
