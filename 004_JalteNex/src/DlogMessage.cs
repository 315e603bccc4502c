namespace JalteNex
{
    /// <summary>
    /// Identifiers for dialogs and commands. No values are assigned, so each member's number is its
    /// position; inserting or reordering members shifts every later value.
    /// </summary>
    public enum DlogMessage
    {
        DlogAbout,
        DlogPreferences,
        MsgOpenPreferences,
        DlogSetMotPasse,
        MsgClosePreferences,
        DlogGrapheOptions,
        DlogAjouterFichier,
        DlogLoadFichier,

        /// <summary>
        /// Each topic repeats the same pattern: an editor, then add-from-library and add-from-file,
        /// and the same two for exercises.
        /// </summary>
        DlogEditeurDosage,
        DlogResultatsDosage,
        DlogAjouterDosageBibliotheque,
        DlogAjouterDosageFichier,
        DlogAjouterExerciceDosageBibliotheque,
        DlogAjouterExerciceDosageFichier,

        DlogEditeurRepartition,
        DlogAjouterRepartitionBibliotheque,
        DlogAjouterRepartitionFichier,
        DlogAjouterExerciceRepartitionBibliotheque,
        DlogAjouterExerciceRepartitionFichier,

        DlogEditeurEpH,
        DlogAjouterEpHBibliotheque,
        DlogAjouterEpHFichier,
        DlogAjouterExerciceEpHBibliotheque,
        DlogAjouterExerciceEpHFichier,

        DlogEditeurCinRedox,
        DlogAjouterCinRedoxBibliotheque,
        DlogAjouterCinRedoxFichier,
        DlogAjouterExerciceCinRedoxBibliotheque,
        DlogAjouterExerciceCinRedoxFichier,

        DlogEditeurCinetique,
        DlogAjouterCinetiqueBibliotheque,
        DlogAjouterCinetiqueFichier,
        DlogAjouterExerciceCinetiqueBibliotheque,
        DlogAjouterExerciceCinetiqueFichier,

        DlogEditeurMecanisme,
        DlogAjouterMecanismeBibliotheque,
        DlogAjouterMecanismeFichier,
        DlogAjouterExerciceMecanismeBibliotheque,
        DlogAjouterExerciceMecanismeFichier,

        DlogEditeurReacteur,
        DlogAjouterReacteurBibliotheque,
        DlogAjouterReacteurFichier,
        DlogAjouterExerciceReacteurBibliotheque,
        DlogAjouterExerciceReacteurFichier,

        DlogEditeurEquilibre,
        DlogAjouterEquilibreBibliotheque,
        DlogAjouterEquilibreFichier,
        DlogAjouterExerciceEquilibreBibliotheque,
        DlogAjouterExerciceEquilibreFichier,

        DlogEditeurEquilibres,
        DlogAjouterEquilibresBibliotheque,
        DlogAjouterEquilibresFichier,
        DlogAjouterExerciceEquilibresBibliotheque,
        DlogAjouterExerciceEquilibresFichier,

        DlogEditeurEllingham,
        DlogAjouterEllinghamBibliotheque,
        DlogAjouterEllinghamFichier,
        DlogAjouterExerciceEllinghamBibliotheque,
        DlogAjouterExerciceEllinghamFichier,

        DlogEditeurBinaire,
        DlogAjouterBinaireBibliotheque,
        DlogAjouterBinaireFichier,
        DlogAjouterExerciceBinaireBibliotheque,
        DlogAjouterExerciceBinaireFichier,
        /// <summary>
        /// These two sit inside the binary-mixture group but follow its standard five, so they keep
        /// their numbers only while that group stays unchanged.
        /// </summary>
        DlogCarre,
        DlogUnifac,

        DlogEditeurStability,
        DlogAjouterStabilityBibliotheque,
        DlogAjouterStabilityFichier,
        DlogAjouterExerciceStabilityBibliotheque,
        DlogAjouterExerciceStabilityFichier,

        DlogEditeurCristal,
        DlogAjouterCristalBibliotheque,
        DlogAjouterCristalFichier,
        DlogAjouterExerciceCristalBibliotheque,
        DlogAjouterExerciceCristalFichier,
        DlogOuvrirCristalFichier,

        DlogEditeurMol,
        DlogAjouterMolBibliotheque,
        DlogAjouterMolFichier,
        DlogAjouterExerciceMolBibliotheque,
        DlogAjouterExerciceMolFichier,
        DlogOuvrirMolFichier,
        DlogInfoMol,

        /// <summary>
        /// The spectroscopy groups have no exercise entries of their own; those are shared through
        /// the spectre entries in the UV group.
        /// </summary>
        DlogEditeurIR,
        DlogAjouterIRBibliotheque,
        DlogAjouterIRFichier,
        DlogOuvrirIRFichier,

        DlogEditeurRMN,
        DlogAjouterRMNBibliotheque,
        DlogAjouterRMNFichier,
        DlogOuvrirRMNFichier,
        /// <summary>
        /// The experimental NMR variants come after the regular ones, so the three standard NMR
        /// members keep their positions.
        /// </summary>
        DlogAjouterRMNBibliothequeExperimental,
        DlogAjouterRMNFichierExperimental,
        DlogOuvrirRMNFichierExperimental,

        DlogEditeurUV,
        DlogAjouterUVBibliotheque,
        DlogAjouterUVFichier,
        DlogOuvrirUVFichier,
        DlogAjouterExerciceSpectreBibliotheque,
        DlogAjouterExerciceSpectreFichier,
        DlogOuvrirExerciceSpectreFichier,

        DlogEditeurOrbitalesFrontieres,
        DlogAjouterOrbitalesFrontieresBibliotheque,
        DlogAjouterOrbitalesFrontieresFichier,
        DlogAjouterExerciceOrbitalesFrontieresBibliotheque,
        DlogAjouterExerciceOrbitalesFrontieresFichier,
        DlogOuvrirOrbitalesFrontieresFichier,

        DlogResultatsCalculOM,
        DlogEditeurCalculOM,


        /// <summary>
        /// From here on the members are commands rather than dialogs: saving, bitmap export and
        /// printing, each for the molecule, the graph and the page.
        /// </summary>
        UpdateDossiersMol,
        DlogSaveMol,
        DlogSaveMolAs,

        SaveBitmapMol,
        SaveBitmapGraphe,
        SaveBitmapPage,

        PrintBitmapMol,
        PrintBitmapGraphe,
        PrintBitmapPage,

        OpenExerciceSpectro,
        UpdateExerciceSpectro,
        SaveCinetique,

        AjouterDocGraphe,
        AjouterDocMolecule,
        AjouterDocPage,

        /// <summary>
        /// These were added at the end instead of inside their topic groups, which leaves all
        /// earlier values as they were.
        /// </summary>
        DlogAutomateCinetique,
        DlogEditeurSpectreRMN,
        DlogCouplage,
        DlogBarriere,
        DlogAutomate,
        DlogAbsorptionEmission,
        DlogVibration,
        DlogEditeurCycle,
        DlogEditeurMol2DCycle,
        DlogEditeurMol3DCycle,
        DlogSaveArduinoData
    }
}
