/*
 * Declares DlogMessage, a flat list of message identifiers with no methods and no explicit values.
 * Most members sit in blocks of four to seven. Each block opens with a dlogEditeur… member and
 * holds dlogAjouter… members ending in Bibliotheque or Fichier, and most blocks also have Exercice
 * variants. After the blocks come the save, print, document and callback members, and then the
 * members covered by the two summaries.
 */
namespace JalteNex
{
    /// <summary>
    /// No member has an explicit value, so the underlying int is assigned in declaration order
    /// starting at 0, and the blank lines between blocks add nothing. Inserting, removing or
    /// reordering a member changes the number of every member after it. That matters to any code
    /// that stores these values, switches on them or compares them as integers.
    /// </summary>
    public enum DlogMessage
    {
        /// <summary>
        /// dlogAbout is 0. That is the default value of any DlogMessage field or array element that
        /// was never assigned, so such a default reads as dlogAbout and not as "no message".
        /// </summary>
        dlogAbout,
        dlogPreferences,
        MsgOpenPreferences,
        dlogSetMotPasse,
        MsgClosePreferences,
        dlogGrapheOptions,
        dlogAjouterFichier,
        dlogLoadFichier,

        /// <summary>
        /// The eight members above take 0 to 7, so dlogEditeurDosage is 8 and its six-member block
        /// runs from 8 to 13.
        /// </summary>
        dlogEditeurDosage,
        dlogResultatsDosage,
        dlogAjouterDosageBibliotheque,
        dlogAjouterDosageFichier,
        dlogAjouterExerciceDosageBibliotheque,
        dlogAjouterExerciceDosageFichier,

        dlogEditeurRepartition,
        dlogAjouterRepartitionBibliotheque,
        dlogAjouterRepartitionFichier,
        dlogAjouterExerciceRepartitionBibliotheque,
        dlogAjouterExerciceRepartitionFichier,

        dlogEditeurEpH,
        dlogAjouterEpHBibliotheque,
        dlogAjouterEpHFichier,
        dlogAjouterExerciceEpHBibliotheque,
        dlogAjouterExerciceEpHFichier,

        dlogEditeurCinRedox,
        dlogAjouterCinRedoxBibliotheque,
        dlogAjouterCinRedoxFichier,
        dlogAjouterExerciceCinRedoxBibliotheque,
        dlogAjouterExerciceCinRedoxFichier,

        dlogEditeurCinetique,
        dlogAjouterCinetiqueBibliotheque,
        dlogAjouterCinetiqueFichier,
        dlogAjouterExerciceCinetiqueBibliotheque,
        dlogAjouterExerciceCinetiqueFichier,

        dlogEditeurMecanisme,
        dlogAjouterMecanismeBibliotheque,
        dlogAjouterMecanismeFichier,
        dlogAjouterExerciceMecanismeBibliotheque,
        dlogAjouterExerciceMecanismeFichier,

        dlogEditeurReacteur,
        dlogAjouterReacteurBibliotheque,
        dlogAjouterReacteurFichier,
        dlogAjouterExerciceReacteurBibliotheque,
        dlogAjouterExerciceReacteurFichier,

        /// <summary>
        /// dlogEditeurEquilibre (44) and dlogEditeurEquilibres (49) differ only by the final s, and
        /// so does every other pair across these two blocks. Typing one for the other still
        /// compiles and silently selects the other block's member.
        /// </summary>
        dlogEditeurEquilibre,
        dlogAjouterEquilibreBibliotheque,
        dlogAjouterEquilibreFichier,
        dlogAjouterExerciceEquilibreBibliotheque,
        dlogAjouterExerciceEquilibreFichier,

        dlogEditeurEquilibres,
        dlogAjouterEquilibresBibliotheque,
        dlogAjouterEquilibresFichier,
        dlogAjouterExerciceEquilibresBibliotheque,
        dlogAjouterExerciceEquilibresFichier,

        dlogEditeurEllingham,
        dlogAjouterEllinghamBibliotheque,
        dlogAjouterEllinghamFichier,
        dlogAjouterExerciceEllinghamBibliotheque,
        dlogAjouterExerciceEllinghamFichier,

        dlogEditeurBinaire,
        dlogAjouterBinaireBibliotheque,
        dlogAjouterBinaireFichier,
        dlogAjouterExerciceBinaireBibliotheque,
        dlogAjouterExerciceBinaireFichier,
        /// <summary>
        /// dlogCarre (64) and dlogUnifac (65) stretch this block to seven members, so
        /// dlogEditeurStability starts at 66 and not at 64.
        /// </summary>
        dlogCarre,
        dlogUnifac,

        dlogEditeurStability,
        dlogAjouterStabilityBibliotheque,
        dlogAjouterStabilityFichier,
        dlogAjouterExerciceStabilityBibliotheque,
        dlogAjouterExerciceStabilityFichier,

        dlogEditeurCristal,
        dlogAjouterCristalBibliotheque,
        dlogAjouterCristalFichier,
        dlogAjouterExerciceCristalBibliotheque,
        dlogAjouterExerciceCristalFichier,
        dlogOpenCristal,

        dlogEditeurMol,
        dlogAjouterMolBibliotheque,
        dlogAjouterMolFichier,
        dlogAjouterExerciceMolBibliotheque,
        dlogAjouterExerciceMolFichier,
        dlogOpenMol,
        dlogInfoMol,

        dlogEditeurIR,
        dlogAjouterIRBibliotheque,
        dlogAjouterIRFichier,
        dlogOuvrirIRFichier,

        dlogEditeurRMN,
        dlogAjouterRMNBibliotheque,
        dlogAjouterRMNFichier,
        dlogOuvrirRMNFichier,
        dlogAjouterRMNBibliothequeExperimental,
        dlogAjouterRMNFichierExeperimental,
        dlogOuvrirRMNFichierExperimental,

        dlogEditeurUV,
        dlogAjouterUVBibliotheque,
        dlogAjouterUVFichier,
        dlogOuvrirUVFichier,
        dlogAjouterExerciceSpectreBibliotheque,
        dlogAjouterExerciceSpectreFichier,
        dlogOuvrirExerciceSpectreFichier,

        dlogEditeurOrbitalesFrontieres,
        dlogAjouterOrbitalesFrontieresBibliotheque,
        dlogAjouterOrbitalesFrontieresFichier,
        dlogAjouterExerciceOrbitalesFrontieresBibliotheque,
        dlogAjouterExerciceOrbitalesFrontieresFichier,
        dlogOuvrirOrbitalesFrontieresFichier,

        dlogResultatsCalculOM,
        dlogEditeurCalculOM,


        /// <summary>
        /// The two blank lines above leave no gap in the numbering: UpdateDossiersMol is 110, one
        /// past dlogEditeurCalculOM at 109.
        /// </summary>
        UpdateDossiersMol,
        dlogSaveMol,
        dlogSaveMolSDF,

        dlogSaveBitmapGrapheMol,
        dlogSaveBitmapGraphe,
        dlogSaveBitmapGrapheAll,

        dlogPrintBitmapGrapheMol,
        dlogPrintBitmapGraphe,
        dlogPrintBitmapGrapheAll,

        OpenExerciceSpectro,
        UpdateExerciceSpectro,
        SaveCinetique,

        AjouterDocGraphe,
        AjouterDocMolecule,
        AjouterDocPage,

        dlogAutomateCinetique,
        dlogEditeurSpectreRMN,
        dlogConstanteCouplageInfo,
        dlogBarriereRotation,
        dlogAutomate,
        dlogAbsorptionEmission,
        dlogOpenDlogVibration,
        dlogEditeurCycle,
        editeurMol2DCallback,
        editeurComplexeCallback,
        dlogArduinoSaveData,

        /// <summary>
        /// Messages taken by other receivers than the main window: the status bar follows a mode
        /// change (MainViewModel), the pages reload their libraries once an exercise is named
        /// (PageBaseViewModel).
        /// </summary>
        ModeChange,
        NomExercice,

        /// <summary>
        /// Sent, but no receiver takes them yet: the example database dialog, the generic exercise
        /// file of a page, a dialog's own file opening and the page context menu requests. The
        /// image export and printing of the dialogs' graphs (CHIM_GRAPHE_… to MODULE_…) go to the
        /// main window's image and print handlers.
        /// </summary>
        OpenExempleDataBase,
        AjouterExercice,
        ChargerFichier,
        CHIM_GRAPHE_EXPORT,
        CHIM_GRAPHE_PRINT,
        IMAGE_GRAPHE,
        IMPRIMER_GRAPHE,
        IMAGE_TEXTE,
        IMPRIMER_TEXTE,
        MODULE_IMAGE,
        MODULE_IMPRIMEGRAPHE,
        DLG_PARAMETRE_GRAPHE,
        DLG_PARAMETRE_INTERVALLE,
        DLG_PARAMETRE_ORIENTE_MOL,
        DLG_PARAMETRE_MOL,
        DLG_PARAMETRE_DRAWING,
        DLG_PARAMETRE_MOL_MINIMAL,
        DLG_SUPPRIME_MOL,
        DLG_CREE_SEL_MOL_ACIDEBASE,
        /// <summary>
        /// DLG_CREE_SEL_MOL_FROM_NIST is the last member, at 157, so DlogMessage holds 158 values.
        /// New members appended after it leave every existing number unchanged.
        /// </summary>
        DLG_CREE_SEL_MOL_FROM_NIST
    }
}
