/*
 * Routes the application's dialog traffic. The constructor shows the home page through the
 * MainViewModel, then subscribes this window to MVVM Light messages. parseDlog switches on a
 * GenericMessage<DlogMessage>'s Content and calls a handler. The handler opens a modal dialog
 * owned by this window, reads its result and pushes a newly built object back into the sending
 * view model, into ChimPackDB, or to disk through dlogSaveFichier. Most handlers end by calling
 * Cleanup on the dialog's view model in DlogModelLocator and nulling that slot. Background work
 * arrives as DoJob messages and runs on the progressInfo element's worker.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Media;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using TelbeTra;
using EvroZa;
using JalteNex;
using ChimPackPro.DataBase;
using ChimPackPro.ViewModel;
using ChimSol;
using Cinetique;
using Orbitales;
using Thermo;
using Spectrosopie;

namespace ChimPackPro
{
    public partial class MainWindow
    {
        /// <summary>
        /// Builds the window, asks the MainViewModel to show the home page, then subscribes to the
        /// dialog and job messages. Showing the home page comes before the two registrations. A
        /// dialog message sent while ExecuteShowPageAccueil runs therefore has no handler in this
        /// window yet.
        /// </summary>
        public MainWindow()
        {
            // InitializeComponent must run first because it builds the XAML tree. DataContext is
            // read on the next line and must already hold a MainViewModel, or the cast throws. The
            // progressInfo element used later by doJob also comes from this tree.
            InitializeComponent();
            ((MainViewModel)DataContext).ExecuteShowPageAccueil();
            registerDlog();
            registerStatus();
        }

        #region Dialog

        /// <summary>
        /// Subscribes this window as recipient for three GenericMessage content types. DlogMessage
        /// values are command codes and go through the switch in parseDlog. LabelInfo and
        /// OutilMassifInfo carry data for the graph tools, so each goes straight to its own handler
        /// without a switch.
        /// </summary>
        private void registerDlog()
        {
            // MVVM Light's Messenger routes by the exact generic type. Only
            // GenericMessage<DlogMessage> reaches parseDlog; a message built with another content
            // type would go to another recipient list.
            Messenger.Default.Register<GenericMessage<DlogMessage>>(this, parseDlog);
            Messenger.Default.Register<GenericMessage<LabelInfo>>(this, dlogOutilLabel);
            Messenger.Default.Register<GenericMessage<OutilMassifInfo>>(this, dlogOutilMassif);

        }


        /// <summary>
        /// Central dispatcher for dialog requests. It picks the handler from parametre.Content
        /// alone. The handler, not this method, decides what parametre.Sender and parametre.Target
        /// must be.
        /// </summary>
        private void parseDlog(GenericMessage<DlogMessage> parametre)
        {
            // Content is the command code and Sender is the view model or dialog that asked. Most
            // handlers cast Sender with "as" to the page type they expect. With a sender of
            // another type that cast gives null, and the first member access throws
            // NullReferenceException. There is no default branch, so codes not listed here, such
            // as ModeChange sent below, do nothing in this window.
            switch (parametre.Content)
            {
                // Load File
                case DlogMessage.dlogLoadFichier: dlogLoadFichier(parametre); break;

                // Dosages
                case DlogMessage.dlogEditeurDosage: dlogEditeurDosage(parametre); break;
                // Read-only display: the results dialog receives the titration in its constructor.
                // Nothing from it is written back to the page.
                case DlogMessage.dlogResultatsDosage: dlogResultatsDosage(parametre); break;
                // The four Ajouter codes of a domain map onto two flags of the create dialog. The
                // first flag is true for library paths and false for file paths. The second flag
                // is true only for the Exercice variants. The same pairing repeats for the other
                // domains below.
                case DlogMessage.dlogAjouterDosageBibliotheque: dlogAjouterDosageBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterDosageFichier: dlogAjouterDosageFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceDosageBibliotheque: dlogAjouterExerciceDosageBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceDosageFichier: dlogAjouterExerciceDosageFichier(parametre); break;

                // Répartitions
                case DlogMessage.dlogEditeurRepartition: dlogEditeurRepartition(parametre); break;
                // Same library, file, exercise-library and exercise-file split as for titrations,
                // applied to Repartition objects taken from a PageRepartitionViewModel sender.
                case DlogMessage.dlogAjouterRepartitionBibliotheque: dlogAjouterRepartitionBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterRepartitionFichier: dlogAjouterRepartitionFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceRepartitionBibliotheque: dlogAjouterExerciceRepartitionBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceRepartitionFichier: dlogAjouterExerciceRepartitionFichier(parametre); break;

                // Diagrammes EpH
                case DlogMessage.dlogEditeurEpH: dlogEditeurEpH(parametre); break;
                // EpH requests follow the titration pattern with DiagrammeEpH objects and a
                // PageEpHViewModel sender.
                case DlogMessage.dlogAjouterEpHBibliotheque: dlogAjouterEpHBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterEpHFichier: dlogAjouterEpHFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceEpHBibliotheque: dlogAjouterExerciceEpHBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceEpHFichier: dlogAjouterExerciceEpHFichier(parametre); break;

                // Cinétique Redox
                case DlogMessage.dlogEditeurCinRedox: dlogEditeurCinRedox(parametre); break;
                // CinRedox requests follow the same pattern with EtudeCinRedox objects taken from
                // a PageCinRedoxViewModel sender.
                case DlogMessage.dlogAjouterCinRedoxBibliotheque: dlogAjouterCinRedoxBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterCinRedoxFichier: dlogAjouterCinRedoxFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceCinRedoxBibliotheque: dlogAjouterExerciceCinRedoxBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceCinRedoxFichier: dlogAjouterExerciceCinRedoxFichier(parametre); break;

                // Cinétique
                case DlogMessage.dlogEditeurCinetique: dlogEditeurCinetique(parametre); break;
                // Cinetique handlers differ from the others: they read and write the page's
                // CinetiqueEntry, not SimulationGraphe.
                case DlogMessage.dlogAjouterCinetiqueBibliotheque: dlogAjouterCinetiqueBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterCinetiqueFichier: dlogAjouterCinetiqueFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceCinetiqueBibliotheque: dlogAjouterExerciceCinetiqueBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceCinetiqueFichier: dlogAjouterExerciceCinetiqueFichier(parametre); break;

                // Mécanisme
                case DlogMessage.dlogEditeurMecanisme: dlogEditeurMecanisme(parametre); break;
                // Mecanisme requests follow the titration pattern. The exercise-library variant
                // also calls PrepareToSave before storing.
                case DlogMessage.dlogAjouterMecanismeBibliotheque: dlogAjouterMecanismeBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterMecanismeFichier: dlogAjouterMecanismeFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceMecanismeBibliotheque: dlogAjouterExerciceMecanismeBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceMecanismeFichier: dlogAjouterExerciceMecanismeFichier(parametre); break;

                // Reacteur
                case DlogMessage.dlogEditeurReacteur: dlogEditeurReacteur(parametre); break;
                case DlogMessage.dlogAjouterReacteurBibliotheque: dlogAjouterReacteurBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterReacteurFichier: dlogAjouterReacteurFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceReacteurBibliotheque: dlogAjouterExerciceReacteurBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceReacteurFichier: dlogAjouterExerciceReacteurFichier(parametre); break;

                // Equilibres
                case DlogMessage.dlogEditeurEquilibre: dlogEditeurEquilibre(parametre); break;
                // Equilibre and Equilibres (singular and plural) are two object types served by
                // the same PageEquilibreViewModel. They get separate library and file handlers.
                case DlogMessage.dlogAjouterEquilibreBibliotheque: dlogAjouterEquilibreBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterEquilibresBibliotheque: dlogAjouterEquilibresBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterEquilibreFichier: dlogAjouterEquilibreFichier(parametre); break;
                case DlogMessage.dlogAjouterEquilibresFichier: dlogAjouterEquilibresFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceEquilibreBibliotheque: dlogAjouterExerciceEquilibreBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceEquilibreFichier: dlogAjouterExerciceEquilibreFichier(parametre); break;
                // The plural exercise codes call the plural library and file handlers directly
                // with exercice set to true. The singular exercise codes reach the same result
                // through the small wrapper methods further down.
                case DlogMessage.dlogAjouterExerciceEquilibresBibliotheque: dlogAjouterEquilibresBibliotheque(parametre, true); break;
                case DlogMessage.dlogAjouterExerciceEquilibresFichier: dlogAjouterEquilibresFichier(parametre, true); break;

                // Stabilité des sites redox
                case DlogMessage.dlogEditeurStability: dlogEditeurStability(parametre); break;
                // Only the Stability editor has a body. The four Ajouter handlers for Stability
                // are empty, so these codes currently produce no dialog.
                case DlogMessage.dlogAjouterStabilityBibliotheque: dlogAjouterStabilityBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterStabilityFichier: dlogAjouterStabilityFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceStabilityBibliotheque: dlogAjouterExerciceStabilityBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceStabilityFichier: dlogAjouterExerciceStabilityFichier(parametre); break;

                // Diagramme d'Ellingham
                case DlogMessage.dlogEditeurEllingham: dlogEditeurEllingham(parametre); break;
                // For Ellingham, only the four Ajouter handlers have bodies. They take the page's
                // SimulationGraphe as a DiagrammeEllingham through an "as" cast.
                case DlogMessage.dlogAjouterEllinghamBibliotheque: dlogAjouterEllinghamBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterEllinghamFichier: dlogAjouterEllinghamFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceEllinghamBibliotheque: dlogAjouterExerciceEllinghamBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceEllinghamFichier: dlogAjouterExerciceEllinghamFichier(parametre); break;

                // Binaire
                case DlogMessage.dlogEditeurBinaire: dlogEditeurBinaire(parametre); break;
                // Binaire handlers refresh the page through Initialise instead of
                // UpdateSimulation.
                case DlogMessage.dlogAjouterBinaireBibliotheque: dlogAjouterBinaireBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterBinaireFichier: dlogAjouterBinaireFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceBinaireBibliotheque: dlogAjouterExerciceBinaireBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceBinaireFichier: dlogAjouterExerciceBinaireFichier(parametre); break;

                // Both Binaire tool dialogs read the page's current Binaire, show it and write
                // nothing back.
                case DlogMessage.dlogCarre: dlogCarre(parametre); break;
                case DlogMessage.dlogUnifac: dlogUnifac(parametre); break;
                // Cristal
                case DlogMessage.dlogEditeurCristal: dlogEditeurCristal(parametre); break;
                // Of the Cristal group, only dlogOpenCristal has a body: it opens a file chooser
                // and hands the path to the page.
                case DlogMessage.dlogAjouterCristalBibliotheque: dlogAjouterCristalBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterCristalFichier: dlogAjouterCristalFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceCristalBibliotheque: dlogAjouterExerciceCristalBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceCristalFichier: dlogAjouterExerciceCristalFichier(parametre); break;
                case DlogMessage.dlogOpenCristal: dlogOpenCristal(parametre); break;

                // Mol
                case DlogMessage.dlogEditeurMol: dlogEditeurMol(parametre); break;
                // Mol requests use DlogCreateBibliothequeMol with a single flag, true for the
                // library path. The file path saves through dlogSaveMol rather than
                // dlogSaveFichier.
                case DlogMessage.dlogAjouterMolBibliotheque: dlogAjouterMolBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterMolFichier: dlogAjouterMolFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceMolBibliotheque: dlogAjouterExerciceMolBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceMolFichier: dlogAjouterExerciceMolFichier(parametre); break;
                case DlogMessage.dlogOpenMol: dlogOpenMol(parametre); break;
                // Shows information about the page's SimulationMol; nothing is written back.
                case DlogMessage.dlogInfoMol: dlogInfoMol(parametre); break;

                // IR
                case DlogMessage.dlogEditeurIR: dlogEditeurIR(parametre); break;
                // IR and UV library and file handlers accept either their page view model or their
                // editor dialog's view model as Sender.
                case DlogMessage.dlogAjouterIRBibliotheque: dlogAjouterIRBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterIRFichier: dlogAjouterIRFichier(parametre); break;
                // RMN
                case DlogMessage.dlogEditeurRMN: dlogEditeurRMN(parametre); break;
                // The RMN library and file codes have experimental twins. The twins call the same
                // handlers with experimental set to true.
                case DlogMessage.dlogAjouterRMNBibliotheque: dlogAjouterRMNBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterRMNFichier: dlogAjouterRMNFichier(parametre); break;
                case DlogMessage.dlogAjouterRMNBibliothequeExperimental: dlogAjouterRMNBibliothequeExperimental(parametre); break;
                case DlogMessage.dlogAjouterRMNFichierExeperimental: dlogAjouterRMNFichierExeperimental(parametre); break;
                // Opening an experimental RMN file is a plain dlogLoadFichier, driven by the
                // page's own FileExtension and FileFilter.
                case DlogMessage.dlogOuvrirRMNFichierExperimental: dlogOuvrirRMNFichierExperimental(parametre); break;
                // UV
                case DlogMessage.dlogEditeurUV: dlogEditeurUV(parametre); break;
                case DlogMessage.dlogAjouterUVBibliotheque: dlogAjouterUVBibliotheque(parametre); break;
                // UV file requests store the spectrum in ChimPackDB as well as writing the file,
                // as the IR file handler does.
                case DlogMessage.dlogAjouterUVFichier: dlogAjouterUVFichier(parametre); break;
                // Spectroscopie
                case DlogMessage.dlogAjouterExerciceSpectreBibliotheque: dlogAjouterExerciceSpectreBibliotheque(parametre); break;
                // The exercise-file variant saves through the sender's Save. The spectrum exercise
                // object itself is kept on the App instance.
                case DlogMessage.dlogAjouterExerciceSpectreFichier: dlogAjouterExerciceSpectreFichier(parametre); break;
                case DlogMessage.dlogOuvrirExerciceSpectreFichier: dlogOuvrirExerciceSpectreFichier(parametre); break;

                // Cycle
                case DlogMessage.dlogEditeurCycle: dlogEditeurCycle(parametre); break;
                
                // OF
                case DlogMessage.dlogEditeurOrbitalesFrontieres: dlogEditeurOrbitalesFrontieres(parametre); break;
                // OrbitalesFrontieres handlers read and write the page's OrbitalesFrontieres
                // property rather than SimulationGraphe.
                case DlogMessage.dlogAjouterOrbitalesFrontieresBibliotheque: dlogAjouterOrbitalesFrontieresBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterOrbitalesFrontieresFichier: dlogAjouterOrbitalesFrontieresFichier(parametre); break;
                case DlogMessage.dlogAjouterExerciceOrbitalesFrontieresBibliotheque: dlogAjouterExerciceOrbitalesFrontieresBibliotheque(parametre); break;
                case DlogMessage.dlogAjouterExerciceOrbitalesFrontieresFichier: dlogAjouterExerciceOrbitalesFrontieresFichier(parametre); break;

                // Diverses boites de dialogue
                case DlogMessage.dlogAbout: new DlogAbout { Owner = this }.ShowDialog(); DlogModelLocator.dlogAboutViewModel.Cleanup(); DlogModelLocator.dlogAboutViewModel = null; break;
                // Preferences open only when dlogAskMotPasse returns true. A refused or cancelled
                // password prompt skips the dialog, the ModeChange broadcast and the view model
                // cleanup.
                case DlogMessage.dlogPreferences: if (dlogAskMotPasse())
                    {
                        new DlogPreferences { Owner = this }.ShowDialog();
                        // pour forcer le rafraichissement/bug binding en anglais 
                        Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.ModeChange));
                        // ModeChange goes to every recipient registered for
                        // GenericMessage<DlogMessage>, this window included. parseDlog has no case
                        // for it, so here it has no effect.
                        DlogModelLocator.dlogPreferencesViewModel.Cleanup(); DlogModelLocator.dlogPreferencesViewModel = null;
                    };
                    break;
                // DlogSetMotPasse is shown without the dlogAskMotPasse check that guards
                // Preferences.
                case DlogMessage.dlogSetMotPasse: new DlogSetMotPasse { Owner = this }.ShowDialog(); DlogModelLocator.dlogSetMotPasseViewModel.Cleanup(); DlogModelLocator.dlogSetMotPasseViewModel = null; break;
                // Automate dialog: modal, no result read, then its locator view model is cleaned
                // up and nulled.
                case DlogMessage.dlogAutomate: new DlogAutomate { Owner = this }.ShowDialog(); DlogModelLocator.dlogAutomateViewModel.Cleanup(); DlogModelLocator.dlogAutomateViewModel = null; break;
                // Absorption-emission dialog: modal, with cleanup afterwards. Its graph exports
                // and prints come back as separate messages handled by dlogSaveBitmap and
                // dlogPrintBitmap.
                case DlogMessage.dlogAbsorptionEmission: new DlogAbsorptionEmission { Owner = this }.ShowDialog(); DlogModelLocator.dlogAbsorptionEmissionViewModel.Cleanup(); DlogModelLocator.dlogAbsorptionEmissionViewModel = null; break;
                // Sender must be a PageIRViewModel, whose Mol is handed to the vibration dialog.
                case DlogMessage.dlogOpenDlogVibration: dlogOpenDlogVibration(parametre); break;

                // Save
                case DlogMessage.dlogSaveMol: dlogSaveMol(parametre); break;
                // The SDF code reaches the same dlogSaveMol as the plain save. Both propose the
                // same single .cpm filter and call the page's Save with the chosen path.
                case DlogMessage.dlogSaveMolSDF: dlogSaveMol(parametre); break;
                // Print, Save
                case DlogMessage.dlogSaveBitmapGrapheMol: dlogSaveBitmap("Mol", parametre); break;
                case DlogMessage.dlogSaveBitmapGraphe: dlogSaveBitmap("Graphe", parametre); break;
                case DlogMessage.dlogSaveBitmapGrapheAll: dlogSaveBitmap("Page", parametre); break;
                case DlogMessage.dlogPrintBitmapGrapheMol: dlogPrintBitmap("Mol", parametre); break;
                case DlogMessage.dlogPrintBitmapGraphe: dlogPrintBitmap("Graphe", parametre); break;
                case DlogMessage.dlogPrintBitmapGrapheAll: dlogPrintBitmap("Page", parametre); break;
                // The graph dialogs (rotation barrier, absorption-emission, Unifac, square diagram)
                // send their graph's image and printing under their own names.
                case DlogMessage.CHIM_GRAPHE_EXPORT: dlogSaveBitmap("Graphe", parametre); break;
                case DlogMessage.CHIM_GRAPHE_PRINT: dlogPrintBitmap("Graphe", parametre); break;
                // Text and module image codes are treated as graphs. Their Target must therefore
                // be a View.PageBase or one of the four dialogs grapheDlog recognises; any other
                // Target leaves nothing to save or print.
                case DlogMessage.IMAGE_GRAPHE: dlogSaveBitmap("Graphe", parametre); break;
                case DlogMessage.IMPRIMER_GRAPHE: dlogPrintBitmap("Graphe", parametre); break;
                case DlogMessage.IMAGE_TEXTE: dlogSaveBitmap("Graphe", parametre); break;
                case DlogMessage.IMPRIMER_TEXTE: dlogPrintBitmap("Graphe", parametre); break;
                case DlogMessage.MODULE_IMAGE: dlogSaveBitmap("Graphe", parametre); break;
                case DlogMessage.MODULE_IMPRIMEGRAPHE: dlogPrintBitmap("Graphe", parametre); break;

                // Calcul Optique
                case DlogMessage.dlogEditeurCalculOM: dlogEditeurCalculOM(parametre); break;
                // The results dialog receives the whole message through Initialise after
                // construction, unlike the editor, which takes it in its constructor.
                case DlogMessage.dlogResultatsCalculOM: dlogResultatsCalculOM(parametre); break;

                // Graphe option
                case DlogMessage.dlogGrapheOptions: dlogGrapheOptions(parametre); break;

                // Editeur spectre RMN
                case DlogMessage.dlogEditeurSpectreRMN: dlogEditeurSpectreRMN(parametre); break;
                // DlogCouplage is shown inline and no DlogModelLocator slot is touched afterwards.
                case DlogMessage.dlogConstanteCouplageInfo: new DlogCouplage { Owner = this }.ShowDialog(); break;

                // Rotation autour d'une liaison C-C
                case DlogMessage.dlogBarriereRotation: dlogBarriere(parametre); break;

                // Writes the sender's data to a text file through its Save method.
                case DlogMessage.dlogArduinoSaveData: dlogSaveArduinoData(parametre); break;
            }
        }

        // Dialogues Fichiers
        private void dlogLoadFichier(GenericMessage<DlogMessage> parametre)
        {

            // Opens a file and hands it to the sending page's Load. The default extension always
            // comes from the page. The filter comes from the page too, except on the Equilibre
            // page.
            var dialog = new OpenFileDialog();
            dialog.DefaultExt = (parametre.Sender as PageBaseViewModel).FileExtension;
            // A PageEquilibreViewModel sender gets a fixed two-entry filter that accepts both the
            // plural (.cpeqs) and the singular (.cpeq) format. Any other PageBaseViewModel
            // supplies its own FileFilter.
            dialog.Filter = parametre.Sender is PageEquilibreViewModel ?
                                                "Format ChimPack équilibres (*.cpeqs)|*.cpeqs" +
                                                "|équilibre (*.cpeq)|*.cpeq"
                                                : (parametre.Sender as PageBaseViewModel).FileFilter;
            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool. Only an explicit true, meaning a file was chosen
            // and confirmed, leads to Load; cancelling leaves the page untouched.
            if (result == true)
            {
                var filepath = dialog.FileName;
                (parametre.Sender as PageBaseViewModel).Load(filepath);
            }
        }

        /// <summary>
        /// Shared save path used by the file variants of the create handlers. The page's Titre is
        /// proposed as file name, and the extension and filter come from the page. Save receives
        /// the chosen path only if the user confirms.
        /// </summary>
        private void dlogSaveFichier(GenericMessage<DlogMessage> parametre)
        {
            var dialog = new SaveFileDialog();
            dialog.FileName = (parametre.Sender as PageBaseViewModel).Titre;
            dialog.DefaultExt = (parametre.Sender as PageBaseViewModel).FileExtension;
            dialog.Filter = (parametre.Sender as PageBaseViewModel).FileFilter;
            var result = dialog.ShowDialog();
            if (result == true)
            {
                var filepath = dialog.FileName;
                (parametre.Sender as PageBaseViewModel).Save(filepath);
            }
        }

        // Dosages
        private void dlogEditeurDosage(GenericMessage<DlogMessage> parametre)
        {
            // The editor opens on the page's current titration. On confirmation the page is
            // reinitialised with a new Dosage built from the dialog's edited one, so the page and
            // the dialog hold different object references afterwards.
            var d = new DlogEditeurDosage();
            d.Dosage = (Dosage)(parametre.Sender as PageDosageViewModel).SimulationGraphe;
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageDosageViewModel).Initialise(new Dosage(d.Dosage));
            }
            // Runs after both confirm and cancel: Cleanup is called on the editor's view model and
            // its static slot is set to null.
            DlogModelLocator.dlogEditeurDosageViewModel.Cleanup(); DlogModelLocator.dlogEditeurDosageViewModel = null;
        }
        private void dlogResultatsDosage(GenericMessage<DlogMessage> parametre)
        {
            // The results dialog receives the current titration through its constructor and no
            // result is read, so it only displays.
            var d = new DlogResultatsDosage((Dosage)(parametre.Sender as PageDosageViewModel).SimulationGraphe);
            d.Owner = this;
            var result = d.ShowDialog();

            DlogModelLocator.dlogResultatsDosageViewModel.Cleanup(); DlogModelLocator.dlogResultatsDosageViewModel = null;
        }
        private void dlogAjouterDosageBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Library, non-exercise variant: flags (true, false). When confirmed, a new Dosage is
            // built from the dialog's Exo, stored, handed to the page and the library tree
            // refreshed.
            var d = new DlogCreateExerciceDosage(true, false);
            d.Exo = (Dosage)(parametre.Sender as PageDosageViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            // DialogResult is read from the dialog after ShowDialog returns, rather than from
            // ShowDialog's return value. A cancel leaves both the library and the page unchanged.
            if (d.DialogResult == true)
            {
                var d1 = new Dosage(d.Exo);
                // The entry is stored first; the library tree is refreshed afterwards with its
                // Dossier and Titre, so the new node can be located. The page takes d1 before,
                // since UpdateBibliotheque stores the page's titration under that title.
                ChimPackDB.Add(d1);
                (parametre.Sender as PageDosageViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageDosageViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageDosageViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceDosageViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceDosageViewModel = null;
        }
        private void dlogAjouterDosageFichier(GenericMessage<DlogMessage> parametre)
        {
            // File, non-exercise variant: the page takes the new Dosage and recomputes before
            // dlogSaveFichier runs. Nothing is added to ChimPackDB on this path, and cancelling
            // the save dialog still leaves the page holding d1.
            var d = new DlogCreateExerciceDosage(false, false);
            d.Exo = (Dosage)(parametre.Sender as PageDosageViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Dosage(d.Exo);
                (parametre.Sender as PageDosageViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageDosageViewModel).UpdateSimulation();
                // The save dialog runs against the sender page, which by now holds d1. The file
                // therefore reflects the confirmed edits, with the page's Titre as the proposed
                // file name.
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceDosageViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceDosageViewModel = null;
        }
        private void dlogAjouterExerciceDosageBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-library variant: flags (true, true). After storing, only the exercise tree
            // of the entry's Dossier is refreshed, with no title passed. This refresh comes before
            // the page takes d1, the reverse of the non-exercise library order.
            var d = new DlogCreateExerciceDosage(true, true);
            d.Exo = (Dosage)(parametre.Sender as PageDosageViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Dosage(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageDosageViewModel).UpdateBibliothequeExercice(d1.Dossier);
                (parametre.Sender as PageDosageViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageDosageViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceDosageViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceDosageViewModel = null;
        }
        private void dlogAjouterExerciceDosageFichier(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-file variant: flags (false, true). The page takes the new Dosage and is
            // recomputed, then the generic save dialog writes it. ChimPackDB is not touched.
            var d = new DlogCreateExerciceDosage(false, true);
            d.Exo = (Dosage)(parametre.Sender as PageDosageViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Dosage(d.Exo);
                (parametre.Sender as PageDosageViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageDosageViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceDosageViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceDosageViewModel = null;
        }

        // Répartitions
        private void dlogEditeurRepartition(GenericMessage<DlogMessage> parametre)
        {
            // Repartition editor: the result is wrapped in a new Repartition before Initialise, so
            // the page does not keep the object the dialog edited.
            var d = new DlogEditeurRepartition();
            d.Repartition = (Repartition)(parametre.Sender as PageRepartitionViewModel).SimulationGraphe;
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageRepartitionViewModel).Initialise(new Repartition(d.Repartition));
            }
            DlogModelLocator.dlogEditeurRepartitionViewModel.Cleanup(); DlogModelLocator.dlogEditeurRepartitionViewModel = null;
        }
        private void dlogAjouterRepartitionBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Library path for Repartition. The order is store, set SimulationGraphe, refresh the
            // tree by Dossier and Titre, then UpdateSimulation, as for titrations.
            var d = new DlogCreateExerciceRepartition(true, false);
            d.Exo = (Repartition)(parametre.Sender as PageRepartitionViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Repartition(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageRepartitionViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageRepartitionViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageRepartitionViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceRepartitionViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceRepartitionViewModel = null;
        }
        private void dlogAjouterRepartitionFichier(GenericMessage<DlogMessage> parametre)
        {
            // File path for Repartition: no database write. The page is updated first so
            // dlogSaveFichier saves the edited object.
            var d = new DlogCreateExerciceRepartition(false, false);
            d.Exo = (Repartition)(parametre.Sender as PageRepartitionViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Repartition(d.Exo);
                (parametre.Sender as PageRepartitionViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageRepartitionViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceRepartitionViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceRepartitionViewModel = null;
        }
        private void dlogAjouterExerciceRepartitionBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-library path for Repartition: only the exercise tree for d1.Dossier is
            // refreshed, and that happens before the page takes d1.
            var d = new DlogCreateExerciceRepartition(true, true);
            d.Exo = (Repartition)(parametre.Sender as PageRepartitionViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Repartition(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageRepartitionViewModel).UpdateBibliothequeExercice(d1.Dossier);
                (parametre.Sender as PageRepartitionViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageRepartitionViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceRepartitionViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceRepartitionViewModel = null;
        }
        private void dlogAjouterExerciceRepartitionFichier(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-file path for Repartition, flags (false, true): page update then file save.
            var d = new DlogCreateExerciceRepartition(false, true);
            d.Exo = (Repartition)(parametre.Sender as PageRepartitionViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Repartition(d.Exo);
                (parametre.Sender as PageRepartitionViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageRepartitionViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceRepartitionViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceRepartitionViewModel = null;
        }

        // Diagrammes EpH
        private void dlogEditeurEpH(GenericMessage<DlogMessage> parametre)
        {
            // EpH editor: a confirmed edit replaces the page's diagram with a new DiagrammeEpH
            // built from the dialog's. On cancel, only the view model cleanup runs.
            var d = new DlogEditeurEpH();
            d.EpH = (DiagrammeEpH)(parametre.Sender as PageEpHViewModel).SimulationGraphe;
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageEpHViewModel).Initialise(new DiagrammeEpH(d.EpH));
            }
            DlogModelLocator.dlogEditeurEpHViewModel.Cleanup(); DlogModelLocator.dlogEditeurEpHViewModel = null;
        }
        private void dlogAjouterEpHBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Library path for DiagrammeEpH, flags (true, false): store, assign to the page,
            // refresh the library tree, recompute.
            var d = new DlogCreateExerciceEpH(true, false);
            d.Exo = (DiagrammeEpH)(parametre.Sender as PageEpHViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new DiagrammeEpH(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageEpHViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageEpHViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageEpHViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceEpHViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceEpHViewModel = null;
        }
        private void dlogAjouterEpHFichier(GenericMessage<DlogMessage> parametre)
        {
            // File path for DiagrammeEpH: the page holds the new diagram before the save dialog is
            // shown.
            var d = new DlogCreateExerciceEpH(false, false);
            d.Exo = (DiagrammeEpH)(parametre.Sender as PageEpHViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new DiagrammeEpH(d.Exo);
                (parametre.Sender as PageEpHViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageEpHViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceEpHViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceEpHViewModel = null;
        }
        private void dlogAjouterExerciceEpHBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-library path for DiagrammeEpH: the exercise tree refresh uses the folder
            // only.
            var d = new DlogCreateExerciceEpH(true, true);
            d.Exo = (DiagrammeEpH)(parametre.Sender as PageEpHViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new DiagrammeEpH(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageEpHViewModel).UpdateBibliothequeExercice(d1.Dossier);
                (parametre.Sender as PageEpHViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageEpHViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceEpHViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceEpHViewModel = null;
        }
        private void dlogAjouterExerciceEpHFichier(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-file path for DiagrammeEpH, flags (false, true), ending in the generic save
            // dialog.
            var d = new DlogCreateExerciceEpH(false, true);
            d.Exo = (DiagrammeEpH)(parametre.Sender as PageEpHViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new DiagrammeEpH(d.Exo);
                (parametre.Sender as PageEpHViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageEpHViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceEpHViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceEpHViewModel = null;
        }

        // Cinétique Redox
        private void dlogEditeurCinRedox(GenericMessage<DlogMessage> parametre)
        {
            // CinRedox editor: the dialog's EtudeCinRedox is wrapped in a new instance before
            // Initialise reaches the page.
            var d = new DlogEditeurCinRedox();
            d.EtudeCinRedox = (EtudeCinRedox)(parametre.Sender as PageCinRedoxViewModel).SimulationGraphe;
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageCinRedoxViewModel).Initialise(new EtudeCinRedox(d.EtudeCinRedox));
            }
            DlogModelLocator.dlogEditeurCinRedoxViewModel.Cleanup(); DlogModelLocator.dlogEditeurCinRedoxViewModel = null;
        }
        private void dlogAjouterCinRedoxBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Library path for EtudeCinRedox: the page's SimulationGraphe is set before
            // UpdateBibliotheque, matching the titration order.
            var d = new DlogCreateExerciceCinRedox(true, false);
            d.Exo = (EtudeCinRedox)(parametre.Sender as PageCinRedoxViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new EtudeCinRedox(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageCinRedoxViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageCinRedoxViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageCinRedoxViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceCinRedoxViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceCinRedoxViewModel = null;
        }
        private void dlogAjouterCinRedoxFichier(GenericMessage<DlogMessage> parametre)
        {
            // File path for EtudeCinRedox: no database write; page update, then save.
            var d = new DlogCreateExerciceCinRedox(false, false);
            d.Exo = (EtudeCinRedox)(parametre.Sender as PageCinRedoxViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new EtudeCinRedox(d.Exo);
                (parametre.Sender as PageCinRedoxViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageCinRedoxViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceCinRedoxViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceCinRedoxViewModel = null;
        }
        private void dlogAjouterExerciceCinRedoxBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-library path for EtudeCinRedox: store, refresh the exercise tree for
            // d1.Dossier, then update the page.
            var d = new DlogCreateExerciceCinRedox(true, true);
            d.Exo = (EtudeCinRedox)(parametre.Sender as PageCinRedoxViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new EtudeCinRedox(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageCinRedoxViewModel).UpdateBibliothequeExercice(d1.Dossier);
                (parametre.Sender as PageCinRedoxViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageCinRedoxViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceCinRedoxViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceCinRedoxViewModel = null;
        }
        private void dlogAjouterExerciceCinRedoxFichier(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-file path for EtudeCinRedox, flags (false, true).
            var d = new DlogCreateExerciceCinRedox(false, true);
            d.Exo = (EtudeCinRedox)(parametre.Sender as PageCinRedoxViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new EtudeCinRedox(d.Exo);
                (parametre.Sender as PageCinRedoxViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageCinRedoxViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceCinRedoxViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceCinRedoxViewModel = null;
        }

        // Cinétique
        private void dlogEditeurCinetique(GenericMessage<DlogMessage> parametre)
        {
            // The Cinetique editor starts from the page's CinetiqueEntry. On confirmation the
            // dialog's entry goes straight to UpdateSimulation without being wrapped in a new
            // CinetiqueEntry, unlike the other editors.
            var d = new DlogEditeurCinetique();
            d.CinetiqueEntry = (parametre.Sender as PageCinetiqueViewModel).CinetiqueEntry;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                (parametre.Sender as PageCinetiqueViewModel).UpdateSimulation(d.CinetiqueEntry);
            }
            DlogModelLocator.dlogEditeurCinetiqueViewModel.Cleanup(); DlogModelLocator.dlogEditeurCinetiqueViewModel = null;
        }
        private void dlogAjouterCinetiqueBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceCinetique(true, false);
            d.Exo = (parametre.Sender as PageCinetiqueViewModel).CinetiqueEntry;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // A new CinetiqueEntry is built from the dialog's Exo. It is stored, set as the
                // page's CinetiqueEntry, located in the library tree by Dossier and Titre, then
                // simulated.
                var c = new CinetiqueEntry(d.Exo);
                ChimPackDB.Add(c);
                (parametre.Sender as PageCinetiqueViewModel).CinetiqueEntry = c;
                (parametre.Sender as PageCinetiqueViewModel).UpdateBibliotheque(c.Dossier, c.Titre);
                (parametre.Sender as PageCinetiqueViewModel).UpdateSimulation(c);
            }
            DlogModelLocator.dlogCreateExerciceCinetiqueViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceCinetiqueViewModel = null;
        }
        private void dlogAjouterCinetiqueFichier(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceCinetique(false, false);
            d.Exo = (parametre.Sender as PageCinetiqueViewModel).CinetiqueEntry;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // The file path passes the new entry only to UpdateSimulation; it does not assign
                // the page's CinetiqueEntry here. dlogSaveFichier then calls the page's Save.
                var c = new CinetiqueEntry(d.Exo);
                (parametre.Sender as PageCinetiqueViewModel).UpdateSimulation(c);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceCinetiqueViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceCinetiqueViewModel = null;
        }
        private void dlogAjouterExerciceCinetiqueBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceCinetique(true, true);
            d.Exo = (parametre.Sender as PageCinetiqueViewModel).CinetiqueEntry;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // The exercise-library path stores the entry, refreshes the exercise tree for its
                // Dossier and simulates it. Like the file paths, it does not assign the page's
                // CinetiqueEntry in this method.
                var c = new CinetiqueEntry(d.Exo);
                ChimPackDB.Add(c);
                (parametre.Sender as PageCinetiqueViewModel).UpdateBibliothequeExercice(c.Dossier);
                (parametre.Sender as PageCinetiqueViewModel).UpdateSimulation(c);
            }
            DlogModelLocator.dlogCreateExerciceCinetiqueViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceCinetiqueViewModel = null;
        }
        private void dlogAjouterExerciceCinetiqueFichier(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceCinetique(false, true);
            d.Exo = (parametre.Sender as PageCinetiqueViewModel).CinetiqueEntry;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // Exercise-file path for Cinetique: simulate the new entry, then save through the
                // page.
                var c = new CinetiqueEntry(d.Exo);
                (parametre.Sender as PageCinetiqueViewModel).UpdateSimulation(c);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceCinetiqueViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceCinetiqueViewModel = null;
        }

        // Mécanisme
        private void dlogEditeurMecanisme(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogEditeurMecanisme();
            // Mecanisme editor: a confirmed edit reinitialises the page with a new Mecanisme built
            // from the dialog's.
            d.Mecanisme = (Mecanisme)(parametre.Sender as PageMecanismeViewModel).SimulationGraphe;
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageMecanismeViewModel).Initialise(new Mecanisme(d.Mecanisme));
            }
            DlogModelLocator.dlogEditeurMecanismeViewModel.Cleanup(); DlogModelLocator.dlogEditeurMecanismeViewModel = null;
        }
        private void dlogAjouterMecanismeBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceMecanisme(true, false);
            d.Exo = (Mecanisme)(parametre.Sender as PageMecanismeViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // Library path for Mecanisme: stored as built, without PrepareToSave, then
                // assigned, located in the tree and simulated.
                var d1 = new Mecanisme(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageMecanismeViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageMecanismeViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageMecanismeViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceMecanismeViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceMecanismeViewModel = null;
        }
        private void dlogAjouterMecanismeFichier(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceMecanisme(false, false);
            d.Exo = (Mecanisme)(parametre.Sender as PageMecanismeViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // File path for Mecanisme: the page holds the new object before the save dialog.
                var d1 = new Mecanisme(d.Exo);
                (parametre.Sender as PageMecanismeViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageMecanismeViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceMecanismeViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceMecanismeViewModel = null;
        }
        private void dlogAjouterExerciceMecanismeBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceMecanisme(true, true);
            d.Exo = (Mecanisme)(parametre.Sender as PageMecanismeViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Mecanisme(d.Exo);
                // Only the exercise-library path for Mecanisme calls PrepareToSave, and it does so
                // before ChimPackDB.Add. The stored object is therefore the prepared one, and the
                // page receives that same object afterwards.
                d1.PrepareToSave();
                ChimPackDB.Add(d1);
                (parametre.Sender as PageMecanismeViewModel).UpdateBibliothequeExercice(d1.Dossier);
                (parametre.Sender as PageMecanismeViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageMecanismeViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceMecanismeViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceMecanismeViewModel = null;
        }
        private void dlogAjouterExerciceMecanismeFichier(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceMecanisme(false, true);
            d.Exo = (Mecanisme)(parametre.Sender as PageMecanismeViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // Exercise-file path for Mecanisme: there is no PrepareToSave call before the
                // page's Save here.
                var d1 = new Mecanisme(d.Exo);
                (parametre.Sender as PageMecanismeViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageMecanismeViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceMecanismeViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceMecanismeViewModel = null;
        }

        // Reacteur
        private void dlogEditeurReacteur(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterReacteurBibliotheque(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterReacteurFichier(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterExerciceReacteurBibliotheque(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterExerciceReacteurFichier(GenericMessage<DlogMessage> parametre)
        {
        }

        // Equilibres
        private void dlogEditeurEquilibre(GenericMessage<DlogMessage> parametre)
        {
            // Chooses the editor tab from what the page holds. With no simulation or a single
            // Equilibre it uses tab 0. With an Equilibres object it uses tab 1 if Reactions has
            // entries, otherwise tab 2. For example, an Equilibres with 3 reactions opens on tab
            // 1, and one with 0 reactions opens on tab 2.
            var d = new DlogEditeurEquilibre();
            // With nothing loaded, neither d.Equilibre nor d.Equilibres is assigned, so the dialog
            // starts from whatever it holds by default.
            if ((parametre.Sender as PageEquilibreViewModel).SimulationGraphe == null)
            {
                // Equilibre candidat pour une simulation
                DlogModelLocator.dlogEditeurEquilibreViewModel.Tab = 0;
            }
            else if ((parametre.Sender as PageEquilibreViewModel).SimulationGraphe is Equilibre)
            {
                d.Equilibre = ((parametre.Sender as PageEquilibreViewModel).SimulationGraphe as Equilibre);
                DlogModelLocator.dlogEditeurEquilibreViewModel.Tab = 0;
            }
            else if ((parametre.Sender as PageEquilibreViewModel).SimulationGraphe is Equilibres)
            {
                d.Equilibres = ((parametre.Sender as PageEquilibreViewModel).SimulationGraphe as Equilibres);
                DlogModelLocator.dlogEditeurEquilibreViewModel.Tab =
                    ((parametre.Sender as PageEquilibreViewModel).SimulationGraphe as Equilibres).Reactions.Count > 0 ? 1 : 2;
            }
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                // The tab is read again after the dialog closes, so the user's final tab decides
                // the result type. Tab 0 yields a new Equilibre from d.Equilibre; tabs 1 and 2
                // yield a new Equilibres from d.Equilibres. Any other tab value initialises
                // nothing.
                switch (DlogModelLocator.dlogEditeurEquilibreViewModel.Tab)
                {
                    case 0:
                        (parametre.Sender as PageEquilibreViewModel).Initialise(new Equilibre(d.Equilibre));
                        break;

                    case 1:
                    case 2:
                        (parametre.Sender as PageEquilibreViewModel).Initialise(new Equilibres(d.Equilibres));
                        break;
                }
            }
            // Cleanup and nulling happen after both branches. The tab value has already been
            // consumed above, so clearing the slot here is safe for this call.
            DlogModelLocator.dlogEditeurEquilibreViewModel.Cleanup(); DlogModelLocator.dlogEditeurEquilibreViewModel = null;
        }
        private void dlogAjouterEquilibreBibliotheque(GenericMessage<DlogMessage> parametre, bool exercice = false)
        {
            // Serves both the plain and the exercise library paths through the exercice flag. The
            // page's SimulationGraphe is cast with "as", so when the page holds an Equilibres, Exo
            // receives null.
            var d = new DlogCreateExerciceEquilibre(true, exercice);
            d.Exo = (parametre.Sender as PageEquilibreViewModel).SimulationGraphe as Equilibre;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Equilibre(d.Exo);
                // After storing, the exercise tree is refreshed by folder alone and the plain
                // library tree by folder and title. The page is then reinitialised with the stored
                // object itself.
                ChimPackDB.Add(d1);
                if (exercice) (parametre.Sender as PageEquilibreViewModel).UpdateBibliothequeExercice(d1.Dossier);
                else (parametre.Sender as PageEquilibreViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageEquilibreViewModel).Initialise(d1);
            }
        }
        private void dlogAjouterEquilibresBibliotheque(GenericMessage<DlogMessage> parametre, bool exercice = false)
        {
            // Plural counterpart of the singular library handler. Exo receives the page's
            // Equilibres, or null if the page holds a single Equilibre.
            var d = new DlogCreateExerciceEquilibres(true, exercice);
            d.Exo = (parametre.Sender as PageEquilibreViewModel).SimulationGraphe as Equilibres;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Equilibres(d.Exo);
                // PrepareToSave runs on the new Equilibres before it is stored. The page is
                // initialised with that prepared object.
                d1.PrepareToSave();
                ChimPackDB.Add(d1);
                if (exercice) (parametre.Sender as PageEquilibreViewModel).UpdateBibliothequeExercice(d1.Dossier);
                else (parametre.Sender as PageEquilibreViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageEquilibreViewModel).Initialise(d1);
            }
        }
        private void dlogAjouterEquilibreFichier(GenericMessage<DlogMessage> parametre, bool exercice = false)
        {
            // Singular file path: Initialise gives the page the new Equilibre, then the generic
            // save dialog writes it. There is no database write.
            var d = new DlogCreateExerciceEquilibre(false, exercice);
            d.Exo = (parametre.Sender as PageEquilibreViewModel).SimulationGraphe as Equilibre;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Equilibre(d.Exo);
                (parametre.Sender as PageEquilibreViewModel).Initialise(d1);
                dlogSaveFichier(parametre);
            }
        }
        private void dlogAjouterEquilibresFichier(GenericMessage<DlogMessage> parametre, bool exercice = false)
        {
            // Plural file path: the new Equilibres is not passed through PrepareToSave before the
            // page's Save, unlike the plural library path.
            var d = new DlogCreateExerciceEquilibres(false, exercice);
            d.Exo = (parametre.Sender as PageEquilibreViewModel).SimulationGraphe as Equilibres;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Equilibres(d.Exo);
                (parametre.Sender as PageEquilibreViewModel).Initialise(d1);
                dlogSaveFichier(parametre);
            }
        }
        private void dlogAjouterExerciceEquilibreBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Delegates to the singular library handler with exercice set to true, which selects
            // the exercise tree refresh.
            dlogAjouterEquilibreBibliotheque(parametre, true);
        }
        private void dlogAjouterExerciceEquilibreFichier(GenericMessage<DlogMessage> parametre)
        {
            // Delegates to the singular file handler with exercice set to true; only the create
            // dialog's second flag changes.
            dlogAjouterEquilibreFichier(parametre, true);
        }

        // Stabilité des sites redox
        private void dlogEditeurStability(GenericMessage<DlogMessage> parametre)
        {
            // Stability editor: the page's SimulationGraphe is taken as a StabilityDiagram with
            // "as", and a confirmed edit becomes a new StabilityDiagram on the page.
            var d = new DlogEditeurStability();
            d.Stability = ((parametre.Sender as PageStabilityViewModel).SimulationGraphe as StabilityDiagram);
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageStabilityViewModel).Initialise(new StabilityDiagram(d.Stability));
            }
            DlogModelLocator.dlogEditeurStabilityViewModel.Cleanup(); DlogModelLocator.dlogEditeurStabilityViewModel = null;
        }
        private void dlogAjouterStabilityBibliotheque(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterStabilityFichier(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterExerciceStabilityBibliotheque(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterExerciceStabilityFichier(GenericMessage<DlogMessage> parametre)
        {
        }

        // Diagramme d'Ellingham
        private void dlogEditeurEllingham(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterEllinghamBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Library path for DiagrammeEllingham: store, assign to the page, refresh the tree by
            // Dossier and Titre, recompute.
            var d = new DlogCreateExerciceEllingham(true, false);
            d.Exo = (parametre.Sender as PageEllinghamViewModel).SimulationGraphe as DiagrammeEllingham;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new DiagrammeEllingham(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageEllinghamViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageEllinghamViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageEllinghamViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceEllinghamViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceEllinghamViewModel = null;
        }
        private void dlogAjouterEllinghamFichier(GenericMessage<DlogMessage> parametre)
        {
            // File path for DiagrammeEllingham: page update, then save, with no database write.
            var d = new DlogCreateExerciceEllingham(false, false);
            d.Exo = (parametre.Sender as PageEllinghamViewModel).SimulationGraphe as DiagrammeEllingham;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new DiagrammeEllingham(d.Exo);
                (parametre.Sender as PageEllinghamViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageEllinghamViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceEllinghamViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceEllinghamViewModel = null;
        }
        private void dlogAjouterExerciceEllinghamBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-library path for DiagrammeEllingham: store, refresh the exercise tree by
            // folder, then assign and recompute.
            var d = new DlogCreateExerciceEllingham(true, true);
            d.Exo = (parametre.Sender as PageEllinghamViewModel).SimulationGraphe as DiagrammeEllingham;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new DiagrammeEllingham(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageEllinghamViewModel).UpdateBibliothequeExercice(d1.Dossier);
                (parametre.Sender as PageEllinghamViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageEllinghamViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateExerciceEllinghamViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceEllinghamViewModel = null;
        }
        private void dlogAjouterExerciceEllinghamFichier(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-file path for DiagrammeEllingham, flags (false, true).
            var d = new DlogCreateExerciceEllingham(false, true);
            d.Exo = (parametre.Sender as PageEllinghamViewModel).SimulationGraphe as DiagrammeEllingham;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new DiagrammeEllingham(d.Exo);
                (parametre.Sender as PageEllinghamViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageEllinghamViewModel).UpdateSimulation();
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceEllinghamViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceEllinghamViewModel = null;
        }

        // Binaire
        private void dlogEditeurBinaire(GenericMessage<DlogMessage> parametre)
        {
            // Binaire editor: a confirmed edit replaces the page's Binaire through Initialise with
            // a new instance.
            var d = new DlogEditeurBinaire();
            d.Binaire = (Binaire)(parametre.Sender as PageBinaireViewModel).SimulationGraphe;
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageBinaireViewModel).Initialise(new Binaire(d.Binaire));
            }
            DlogModelLocator.dlogEditeurBinaireViewModel.Cleanup(); DlogModelLocator.dlogEditeurBinaireViewModel = null;
        }
        private void dlogAjouterBinaireBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceBinaire(true, false);
            d.Exo = (Binaire)(parametre.Sender as PageBinaireViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // Library path for Binaire: after storing, the page's SimulationGraphe is set and
                // the tree refreshed. Initialise is then called with the same object, rather than
                // UpdateSimulation.
                var d1 = new Binaire(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageBinaireViewModel).SimulationGraphe = d1;
                (parametre.Sender as PageBinaireViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageBinaireViewModel).Initialise(d1);
            }
            DlogModelLocator.dlogCreateExerciceBinaireViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceBinaireViewModel = null;
        }
        private void dlogAjouterBinaireFichier(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceBinaire(false, false);
            d.Exo = (Binaire)(parametre.Sender as PageBinaireViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // File path for Binaire: Initialise alone hands the new Binaire to the page before
                // the save dialog.
                var d1 = new Binaire(d.Exo);
                (parametre.Sender as PageBinaireViewModel).Initialise(d1);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceBinaireViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceBinaireViewModel = null;
        }
        private void dlogAjouterExerciceBinaireBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceBinaire(true, true);
            d.Exo = (Binaire)(parametre.Sender as PageBinaireViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // Exercise-library path for Binaire: store, refresh the exercise tree for its
                // folder, then Initialise the page with the stored object.
                var d1 = new Binaire(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageBinaireViewModel).UpdateBibliothequeExercice(d1.Dossier);
                (parametre.Sender as PageBinaireViewModel).Initialise(d1);
            }
            DlogModelLocator.dlogCreateExerciceBinaireViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceBinaireViewModel = null;
        }
        private void dlogAjouterExerciceBinaireFichier(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateExerciceBinaire(false, true);
            d.Exo = (Binaire)(parametre.Sender as PageBinaireViewModel).SimulationGraphe;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // Exercise-file path for Binaire: Initialise, then the generic save dialog.
                var d1 = new Binaire(d.Exo);
                (parametre.Sender as PageBinaireViewModel).Initialise(d1);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceBinaireViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceBinaireViewModel = null;
        }
        private void dlogCarre(GenericMessage<DlogMessage> parametre)
        {
            // The square-diagram dialog receives the page's current Binaire and owner in one
            // initialiser. Nothing is read back after it closes.
            var d = new DlogCarre { Binaire = (Binaire)(parametre.Sender as PageBinaireViewModel).SimulationGraphe, Owner = this };
            d.ShowDialog();
            DlogModelLocator.dlogCarreViewModel.Cleanup(); DlogModelLocator.dlogCarreViewModel = null;
        }
        private void dlogUnifac(GenericMessage<DlogMessage> parametre)
        {
            // The Unifac dialog is set up the same way. While it is open, its graph may send
            // export or print messages, which grapheDlog resolves through its graph2DView.
            var d = new DlogUnifac { Binaire = (Binaire)(parametre.Sender as PageBinaireViewModel).SimulationGraphe, Owner = this };
            d.ShowDialog();
            DlogModelLocator.dlogUnifacViewModel.Cleanup(); DlogModelLocator.dlogUnifacViewModel = null;
        }

        // Cristal
        private void dlogEditeurCristal(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterCristalBibliotheque(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterCristalFichier(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterExerciceCristalBibliotheque(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterExerciceCristalFichier(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogOpenCristal(GenericMessage<DlogMessage> parametre)
        {
            // Opens a crystal file and passes the path to the PageCristalViewModel sender's Load.
            // The filter offers the .cif and .cpk formats.
            var dialog = new OpenFileDialog();
            dialog.DefaultExt = ".cpm";
            dialog.Filter = "Format Cif (.cif)|*.cif" +
                            "|Format ChimPack cpk (.cpk)|*.cpk";
            var result = dialog.ShowDialog();
            if (result == true)
            {
                var filepath = dialog.FileName;
                (parametre.Sender as PageCristalViewModel).Load(filepath);
            }
        }

        // Mol
        private void dlogEditeurMol(GenericMessage<DlogMessage> parametre)
        {
            // The Mol editor receives the page's Mol only when there is one. A confirmed result
            // becomes a new Mol passed to Initialise.
            var d = new DlogEditeurMol();
            if ((parametre.Sender as PageMolViewModel).Mol != null) { d.Mol = (parametre.Sender as PageMolViewModel).Mol; }
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageMolViewModel).Initialise(new Mol(d.Mol));
            }
            DlogModelLocator.dlogEditeurMolViewModel.Cleanup(); DlogModelLocator.dlogEditeurMolViewModel = null;
        }
        private void dlogAjouterMolBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Library path for molecules: the single flag true marks the library variant. The
            // dialog starts from the page's Mol when it is not null.
            var d = new DlogCreateBibliothequeMol(true);
            if ((parametre.Sender as PageMolViewModel).Mol != null) { d.Mol = (parametre.Sender as PageMolViewModel).Mol; }
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new Mol(d.Mol);
                // This is the only ChimPackDB.Add call in this window with a second argument. The
                // tree is refreshed before the page's SimulationMol is set, the reverse of the
                // titration order.
                ChimPackDB.Add(d1, false);
                (parametre.Sender as PageMolViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageMolViewModel).SimulationMol = d1;
                (parametre.Sender as PageMolViewModel).UpdateSimulation();
            }
            DlogModelLocator.dlogCreateBibliothequeMolViewModel.Cleanup(); DlogModelLocator.dlogCreateBibliothequeMolViewModel = null;
        }
        private void dlogAjouterMolFichier(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateBibliothequeMol(false);
            if ((parametre.Sender as PageMolViewModel).Mol != null) { d.Mol = (parametre.Sender as PageMolViewModel).Mol; }
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // File path for molecules: the page is initialised with the new Mol, then
                // dlogSaveMol asks for a .cpm path instead of using the page's own filter and
                // title.
                var d1 = new Mol(d.Mol);
                (parametre.Sender as PageMolViewModel).Initialise(d1);
                dlogSaveMol(parametre);
            }
            DlogModelLocator.dlogCreateBibliothequeMolViewModel.Cleanup(); DlogModelLocator.dlogCreateBibliothequeMolViewModel = null;
        }
        private void dlogAjouterExerciceMolBibliotheque(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogAjouterExerciceMolFichier(GenericMessage<DlogMessage> parametre)
        {
        }
        private void dlogOpenMol(GenericMessage<DlogMessage> parametre)
        {
            // Molecule open dialog with three entries: the native .cpm format, .mol, and any file.
            // The chosen path goes to the page's Load, which must deal with whichever format was
            // picked.
            var dialog = new OpenFileDialog();
            dialog.DefaultExt = ".cpm";
            dialog.Filter = "Format ChimPack cpm (.cmp)|*.cpm" +
                            "|Format Mol (.mol)|*.mol " +
                            "|Autre format |*.*";
            var result = dialog.ShowDialog();
            if (result == true)
            {
                var filepath = dialog.FileName;
                (parametre.Sender as PageMolViewModel).Load(filepath);
            }
        }
        private void dlogSaveMol(GenericMessage<DlogMessage> parametre)
        {
            // Always proposes the name "Molécule" and a single .cpm filter. The page's Save
            // receives the path only on confirmation.
            var dialog = new SaveFileDialog();
            dialog.FileName = "Molécule";
            dialog.DefaultExt = ".cpm";
            dialog.Filter = "Format ChimPack (.cmp)|*.cpm";
            var result = dialog.ShowDialog();
            if (result == true)
            {
                var filepath = dialog.FileName;
                (parametre.Sender as PageMolViewModel).Save(filepath);
            }
        }
        private void dlogInfoMol(GenericMessage<DlogMessage> parametre)
        {
            // SimulationMol is cast to Mol with "as". The info dialog is shown and no result is
            // read.
            var d = new DlogInfoMol();
            d.Mol = (parametre.Sender as PageMolViewModel).SimulationMol as Mol;
            d.Owner = this;
            d.ShowDialog();
            DlogModelLocator.dlogInfoMolViewModel.Cleanup(); DlogModelLocator.dlogInfoMolViewModel = null;
        }

        // IR
        private void dlogEditeurIR(GenericMessage<DlogMessage> parametre)
        {
            // The IR editor starts empty: no spectrum from the page is given to it. A confirmed
            // dialog's SpectreIR goes to the page's UpdateSimulation as is.
            var d = new DlogEditeurIR();
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageIRViewModel).UpdateSimulation(d.SpectreIR);
            }
            DlogModelLocator.dlogEditeurIRViewModel.Cleanup(); DlogModelLocator.dlogEditeurIRViewModel = null;
        }
        private void dlogAjouterIRBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateBibliothequeIR(true);
            // The request can come from the IR page or from the IR editor's view model. From the
            // page, the current spectrum is cast to SpectreIREntryDB. From the editor, Finalise
            // runs first so SpectreIR is read in its finished state.
            if (parametre.Sender is PageIRViewModel) d.SpectreIR = (SpectreIREntryDB)(parametre.Sender as PageIRViewModel).SimulationGraphe;
            else
            {
                (parametre.Sender as DlogEditeurIRViewModel).Finalise();
                d.SpectreIR = (parametre.Sender as DlogEditeurIRViewModel).SpectreIR;
            }
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // A new SpectreIREntryDB is stored. The IR page's tree and simulation are updated
                // only when the page sent the request; an editor sender gets no page update here.
                var d1 = new SpectreIREntryDB(d.SpectreIR);
                ChimPackDB.Add(d1);
                if (parametre.Sender is PageIRViewModel)
                {
                    (parametre.Sender as PageIRViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                    (parametre.Sender as PageIRViewModel).UpdateSimulation(d1);
                }
            }
            DlogModelLocator.dlogCreateBibliothequeIRViewModel.Cleanup(); DlogModelLocator.dlogCreateBibliothequeIRViewModel = null;
        }
        private void dlogAjouterIRFichier(GenericMessage<DlogMessage> parametre)
        {
            // The file path builds the create dialog with the same true flag as the library path.
            // The same sender test decides where the spectrum comes from.
            var d = new DlogCreateBibliothequeIR(true);
            if (parametre.Sender is PageIRViewModel) d.SpectreIR = (SpectreIREntryDB)(parametre.Sender as PageIRViewModel).SimulationGraphe;
            else
            {
                (parametre.Sender as DlogEditeurIRViewModel).Finalise();
                d.SpectreIR = (parametre.Sender as DlogEditeurIRViewModel).SpectreIR;
            }
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new SpectreIREntryDB(d.SpectreIR);
                // The file path also stores the spectrum in ChimPackDB before the save dialog.
                // With an editor sender, dlogSaveFichier casts the DlogEditeurIRViewModel to
                // PageBaseViewModel and calls Save on the result.
                ChimPackDB.Add(d1);
                if (parametre.Sender is PageIRViewModel)
                    (parametre.Sender as PageIRViewModel).UpdateSimulation(d1);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateBibliothequeIRViewModel.Cleanup(); DlogModelLocator.dlogCreateBibliothequeIRViewModel = null;
        }

        // RMN
        private void dlogEditeurRMN(GenericMessage<DlogMessage> parametre)
        {
            // The RMN editor starts without a spectrum from the page. Its result is checked
            // through Precision before it reaches the page.
            var d = new DlogEditeurRMN();
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                // A negative Precision marks the edited spectrum as not usable: the user sees a
                // message box and the page keeps its current spectrum. Zero or more goes on to
                // UpdateSimulation.
                if (d.SpectreRMN.Precision < 0)
                    System.Windows.MessageBox.Show("Edition du spectre non effecutée ou non valide !");
                else (parametre.Sender as PageRMNViewModel).UpdateSimulation(d.SpectreRMN);
            }
            DlogModelLocator.dlogEditeurRMNViewModel.Cleanup(); DlogModelLocator.dlogEditeurRMNViewModel = null;
        }
        /// <summary>
        /// Experimental and normal spectra are saved alike; the experimental flag picks the page's
        /// list to refresh (recorded spectra or molecules).
        /// </summary>
        private void dlogAjouterRMNBibliotheque(GenericMessage<DlogMessage> parametre, bool experimental = false)
        {
            var d = new DlogCreateBibliothequeRMN(true);
            // From the RMN page the current spectrum is cast to SpectreRMNEntryDB. From the RMN
            // editor's view model, Finalise runs before SpectreRMN is read.
            if (parametre.Sender is PageRMNViewModel) d.SpectreRMN = (SpectreRMNEntryDB)(parametre.Sender as PageRMNViewModel).SimulationGraphe;
            else
            {
                (parametre.Sender as DlogEditeurRMNViewModel).Finalise();
                d.SpectreRMN = (parametre.Sender as DlogEditeurRMNViewModel).SpectreRMN;
            }
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new SpectreRMNEntryDB(d.SpectreRMN);
                ChimPackDB.Add(d1);
                if (parametre.Sender is PageRMNViewModel)
                {
                    // Only a page sender gets a tree refresh and a simulation update. The
                    // experimental flag selects which tree, and both trees are located by Dossier
                    // and Titre.
                    if (experimental) (parametre.Sender as PageRMNViewModel).UpdateBibliothequeExperimental(d1.Dossier, d1.Titre);
                    else (parametre.Sender as PageRMNViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                    (parametre.Sender as PageRMNViewModel).UpdateSimulation(d1);
                }
            }
            DlogModelLocator.dlogCreateBibliothequeRMNViewModel.Cleanup(); DlogModelLocator.dlogCreateBibliothequeRMNViewModel = null;
        }
        private void dlogAjouterRMNFichier(GenericMessage<DlogMessage> parametre, bool experimental = false)
        {
            // File path: the create dialog gets false, and nothing is added to ChimPackDB. The
            // experimental flag is accepted but not read in this method.
            var d = new DlogCreateBibliothequeRMN(false);
            if (parametre.Sender is PageRMNViewModel) d.SpectreRMN = (SpectreRMNEntryDB)(parametre.Sender as PageRMNViewModel).SimulationGraphe;
            else
            {
                (parametre.Sender as DlogEditeurRMNViewModel).Finalise();
                d.SpectreRMN = (parametre.Sender as DlogEditeurRMNViewModel).SpectreRMN;
            }
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // The page takes this copy before the save, so dlogSaveFichier writes the edited
                // state.
                var d1 = new SpectreRMNEntryDB(d.SpectreRMN);
                if (parametre.Sender is PageRMNViewModel)
                    (parametre.Sender as PageRMNViewModel).UpdateSimulation(d1);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateBibliothequeRMNViewModel.Cleanup(); DlogModelLocator.dlogCreateBibliothequeRMNViewModel = null;
        }
        private void dlogAjouterRMNBibliothequeExperimental(GenericMessage<DlogMessage> parametre)
        {
            // Wrapper that sets experimental to true, so the stored spectrum is located in the
            // experimental tree.
            dlogAjouterRMNBibliotheque(parametre, true);
        }
        private void dlogAjouterRMNFichierExeperimental(GenericMessage<DlogMessage> parametre)
        {
            // Wrapper that passes experimental as true. The file path itself does not branch on
            // the flag.
            dlogAjouterRMNFichier(parametre, true);
        }
        private void dlogOuvrirRMNFichierExperimental(GenericMessage<DlogMessage> parametre)
        {
            dlogLoadFichier(parametre);
        }

        // UV
        private void dlogEditeurUV(GenericMessage<DlogMessage> parametre)
        {
            // The UV editor starts empty. On confirmation its SpectreUV goes straight to the
            // page's UpdateSimulation.
            var d = new DlogEditeurUV();
            d.Owner = this;
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageUVViewModel).UpdateSimulation(d.SpectreUV);
            }
            DlogModelLocator.dlogEditeurUVViewModel.Cleanup(); DlogModelLocator.dlogEditeurUVViewModel = null;
        }
        private void dlogAjouterUVBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogCreateBibliothequeUV(true);
            // From the UV page the current spectrum is cast to SpectreUVEntryDB. From the UV
            // editor's view model, Finalise runs before SpectreUV is read.
            if (parametre.Sender is PageUVViewModel) d.SpectreUV = (SpectreUVEntryDB)(parametre.Sender as PageUVViewModel).SimulationGraphe;
            else
            {
                (parametre.Sender as DlogEditeurUVViewModel).Finalise();
                d.SpectreUV = (parametre.Sender as DlogEditeurUVViewModel).SpectreUV;
            }
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // The UV spectrum is stored in ChimPackDB. Only a UV page sender gets its tree and
                // simulation refreshed.
                var d1 = new SpectreUVEntryDB(d.SpectreUV);
                ChimPackDB.Add(d1);
                if (parametre.Sender is PageUVViewModel)
                {
                    (parametre.Sender as PageUVViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                    (parametre.Sender as PageUVViewModel).UpdateSimulation(d1);
                }
            }
            DlogModelLocator.dlogCreateBibliothequeUVViewModel.Cleanup(); DlogModelLocator.dlogCreateBibliothequeUVViewModel = null;
        }
        private void dlogAjouterUVFichier(GenericMessage<DlogMessage> parametre)
        {
            // The UV file path builds its create dialog with true, as the library path does.
            var d = new DlogCreateBibliothequeUV(true);
            if (parametre.Sender is PageUVViewModel) d.SpectreUV = (SpectreUVEntryDB)(parametre.Sender as PageUVViewModel).SimulationGraphe;
            else
            {
                (parametre.Sender as DlogEditeurUVViewModel).Finalise();
                d.SpectreUV = (parametre.Sender as DlogEditeurUVViewModel).SpectreUV;
            }
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new SpectreUVEntryDB(d.SpectreUV);
                // The UV file path stores in ChimPackDB and then saves to a file. The page's
                // simulation is updated in between only when the page sent the request.
                ChimPackDB.Add(d1);
                if (parametre.Sender is PageUVViewModel)
                    (parametre.Sender as PageUVViewModel).UpdateSimulation(d1);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateBibliothequeUVViewModel.Cleanup(); DlogModelLocator.dlogCreateBibliothequeUVViewModel = null;
        }

        // Spectroscopie : Exercice
        private void dlogAjouterExerciceSpectreBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Spectrum exercises are built from the exercise held on the App instance. With none
            // loaded, the user gets a message box and the method returns before any dialog or
            // database work.
            if (((App)App.Current).ExerciceSpectro == null)
            {
                System.Windows.MessageBox.Show("La création d'un exercice n'est possible que si un spectre est déjà chargé !");
                return;
            }
            // The source tag tells the create dialog which spectrum kind the exercise comes from.
            // The IR and UV pages give "IR" and "UV". Any other sender is taken as an RMN page,
            // and its spectrum's OrigineSpectre picks the tag. SIMULATION gives "RMNSimule",
            // NUMERISE gives "RMNExp", and any other origin gives "RMN".
            var source = "RMN";
            if (parametre.Sender is PageIRViewModel) source = "IR";
            else if (parametre.Sender is PageUVViewModel) source = "UV";
            else switch (((SpectreRMNEntryDB)(parametre.Sender as PageRMNViewModel).SimulationGraphe).OrigineSpectre)
                {
                    case ORIGINE_SPECTRE.SIMULATION: source = "RMNSimule"; break;
                    case ORIGINE_SPECTRE.NUMERISE: source = "RMNExp"; break;
                    default: source = "RMN"; break;
                }
            // Both flags are true: library path and exercise variant.
            var d = new DlogCreateExerciceSpectro(true, true, source);
            d.Exo = ((App)App.Current).ExerciceSpectro;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // Two separate instances come from the dialog's result. exo is stored in
                // ChimPackDB, and another instance built from exo replaces the App's
                // ExerciceSpectro. Later edits to the App's copy therefore go through a different
                // reference from the stored entry.
                var exo = new ExerciceSpectroEntryDB(d.Exo);
                ((App)App.Current).ExerciceSpectro = new ExerciceSpectroEntryDB(exo);
                // The folder of the stored exercise drives the exercise tree refresh on the
                // sender, taken as a PageSpectreViewModel.
                ChimPackDB.Add(exo);
                (parametre.Sender as PageSpectreViewModel).UpdateBibliothequeExercice(exo.Dossier);
            }
            DlogModelLocator.dlogCreateExerciceSpectroViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceSpectroViewModel = null;
        }
        private void dlogAjouterExerciceSpectreFichier(GenericMessage<DlogMessage> parametre)
        {
            // Same guard as the library path: without an exercise on the App instance nothing is
            // created.
            if (((App)App.Current).ExerciceSpectro == null)
            {
                System.Windows.MessageBox.Show("La création d'un exercice n'est possible que si un spectre est déjà chargé !");
                return;
            }
            // The file path decides only between "IR", "UV" and "RMN". It does not look at the RMN
            // spectrum's origin.
            var source = "RMN";
            if (parametre.Sender is PageIRViewModel) source = "IR";
            else if (parametre.Sender is PageUVViewModel) source = "UV";
            // The file flag is false and the exercise flag true. The App's exercise is replaced by
            // an instance built from the result before the page's Save is called.
            var d = new DlogCreateExerciceSpectro(false, true, source);
            d.Exo = ((App)App.Current).ExerciceSpectro;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var exo = new ExerciceSpectroEntryDB(d.Exo);
                ((App)App.Current).ExerciceSpectro = new ExerciceSpectroEntryDB(exo);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceSpectroViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceSpectroViewModel = null;
        }
        private void dlogOuvrirExerciceSpectreFichier(GenericMessage<DlogMessage> parametre)
        {
        }

        // Outil Label dans Graphe2DView
        private void dlogOutilLabel(GenericMessage<LabelInfo> parametre)
        {
            // The label tool dialog edits the LabelInfo carried by the message. On confirmation
            // the sender graph's Constructions are updated with the dialog's Info.
            var d = new DlogOutilLabel();
            d.Info = parametre.Content;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                (parametre.Sender as GrapheViewModel).Constructions.UpdateWith(d.Info);
            }
        }

        // Outil Massif dans Graphe2DView
        private void dlogOutilMassif(GenericMessage<OutilMassifInfo> parametre)
        {
            // The massif tool reads its mode from the message's Target, which must be a string or
            // null. The value "modif" sets PourModif; any other string or null leaves it false.
            var d = new DlogOutilMassif();
            d.Info = parametre.Content;
            d.PourModif = (string)parametre.Target == "modif";
            d.Owner = this;
            // UpdateWith runs after both confirm and cancel. It receives the Target string and a
            // flag that is true only for a confirmed dialog, so Constructions can tell an accepted
            // change from an abandoned one.
            d.ShowDialog();
            (parametre.Sender as Graphe2DViewModel).Constructions.UpdateWith(d.Info, (string)parametre.Target, d.DialogResult == true);
        }

        // Graphe options
        private void dlogGrapheOptions(GenericMessage<DlogMessage> parametre)
        {
            // The graph options dialog takes its starting values from a GrapheInfo in the
            // message's Target. The sender, a PageBaseGrapheViewModel, receives the edited Info
            // only on confirmation.
            var d = new DlogGrapheOptions();
            d.Info = (GrapheInfo)parametre.Target;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                (parametre.Sender as PageBaseGrapheViewModel).UpdateFromDlogOptionsGraphe(d.Info);
            }
        }

        // Editeur spectre RMN
        private void dlogEditeurSpectreRMN(GenericMessage<DlogMessage> parametre)
        {
            // Opens the RMN spectrum editor on the page's current spectrum, casting
            // SimulationGraphe to SpectreRMNEntryDB. PossedeMol tells the dialog whether the page
            // has a molecule.
            var r = parametre.Sender as PageRMNViewModel;
            var d = new DlogEditeurSpectreRMN(((SpectreRMNEntryDB)r.SimulationGraphe).SpectreRMN, r.PossedeMol);
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                // A null Target switches off the page's molecule display before the spectrum
                // changes; any non-null Target leaves FlagAfficheMol as it is.
                if (parametre.Target == null) r.FlagAfficheMol = false;
                // changeTout rebuilds the spectrum from the massif count, proton counts, shifts
                // and couplings. changeDeltaJ updates only shifts and couplings. Any other Action
                // leaves the spectrum alone.
                if (d.Action == DlogEditeurSpectreRMN.ACTION.changeTout)
                    r.ChangeSpectre(d.NbMassif, d.NbH, d.Delta, d.Couplage);
                else if (d.Action == DlogEditeurSpectreRMN.ACTION.changeDeltaJ)
                    r.MiseAJourSpectre(d.Delta, d.Couplage);
            }
            DlogModelLocator.dlogEditeurRMNViewModel.Cleanup(); DlogModelLocator.dlogEditeurRMNViewModel = null;
        }

        // Calcul optique : éditeur
        private void dlogEditeurCalculOM(GenericMessage<DlogMessage> parametre)
        {
            // The optics editor receives the whole message in its constructor and writes nothing
            // back through this window.
            var d = new DlogEditeurCalculOM(parametre);
            d.Owner = this;
            d.ShowDialog();
            DlogModelLocator.dlogEditeurCalculOMViewModel.Cleanup(); DlogModelLocator.dlogEditeurCalculOMViewModel = null;
        }

        // Calcul optique : résultats
        private void dlogResultatsCalculOM(GenericMessage<DlogMessage> parametre)
        {
            // The results dialog gets its owner first and the message through Initialise, then is
            // shown modally.
            var d = new DlogResultatsCalculOM();
            d.Owner = this;
            d.Initialise(parametre);
            d.ShowDialog();
            DlogModelLocator.dlogResultatsCalculOMViewModel.Cleanup(); DlogModelLocator.dlogResultatsCalculOMViewModel = null;
        }

        // Barrière de rotation
        private void dlogBarriere(GenericMessage<DlogMessage> parametre)
        {
            // The rotation barrier dialog works on a copy of the page's Mol. When the page has
            // none, it gets a new Mol named "BarriereRotation" built from the SMILES string "CC",
            // two bonded carbons.
            var d = new DlogBarriereRotation();
            if ((parametre.Sender as PageStereochimieViewModel).Mol == null)
            {
                var m = new Mol("BarriereRotation");
                m.Geometrie.BuildFromSmile("CC");
                d.Mol = m;
            }
            else d.Mol = new Mol((parametre.Sender as PageStereochimieViewModel).Mol);
            d.Owner = this;
            d.ShowDialog();
            DlogModelLocator.dlogBarriereRotationViewModel.Cleanup(); DlogModelLocator.dlogBarriereRotationViewModel = null;
        }

        /// <summary>
        /// The cycle editor opens without input from the sender and returns nothing. Only the
        /// cleanup follows.
        /// </summary>
        private void dlogEditeurCycle(GenericMessage<DlogMessage> parametre)
        {
            var d = new DlogEditeurCycle();
            d.Owner = this;
            d.ShowDialog();
            DlogModelLocator.dlogEditeurCycleViewModel.Cleanup(); DlogModelLocator.dlogEditeurCycleViewModel = null;
        }

        // OF
        private void dlogEditeurOrbitalesFrontieres(GenericMessage<DlogMessage> parametre)
        {
            // The OrbitalesFrontieres editor receives the page's current object only when it is
            // not null. A confirmed dialog's object goes to Initialise directly, without being
            // wrapped in a new instance.
            var d = new DlogEditeurOrbitalesFrontieres();
            d.Owner = this;
            if ((parametre.Sender as PageOFViewModel).OrbitalesFrontieres != null)
            { d.OrbitalesFrontieres = (parametre.Sender as PageOFViewModel).OrbitalesFrontieres; }
            var result = d.ShowDialog();
            if (result == true)
            {
                (parametre.Sender as PageOFViewModel).Initialise(d.OrbitalesFrontieres);
            }
            DlogModelLocator.dlogEditeurOrbitalesFrontieresViewModel.Cleanup(); DlogModelLocator.dlogEditeurOrbitalesFrontieresViewModel = null;
        }
        private void dlogAjouterOrbitalesFrontieresBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Library path: a new OrbitalesFrontieres from the dialog's Exo is stored, set on the
            // page, located in the tree by Dossier and Titre, then passed to Initialise.
            var d = new DlogCreateExerciceOrbitalesFrontieres(true, false);
            d.Exo = (parametre.Sender as PageOFViewModel).OrbitalesFrontieres;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new OrbitalesFrontieres(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageOFViewModel).OrbitalesFrontieres = d1;
                (parametre.Sender as PageOFViewModel).UpdateBibliotheque(d1.Dossier, d1.Titre);
                (parametre.Sender as PageOFViewModel).Initialise(d1);
            }
            DlogModelLocator.dlogCreateExerciceOrbitalesFrontieresViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceOrbitalesFrontieresViewModel = null;
        }
        private void dlogAjouterOrbitalesFrontieresFichier(GenericMessage<DlogMessage> parametre)
        {
            // File path: Initialise gives the page the new object, then the generic save dialog
            // writes it.
            var d = new DlogCreateExerciceOrbitalesFrontieres(false, false);
            d.Exo = (parametre.Sender as PageOFViewModel).OrbitalesFrontieres;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new OrbitalesFrontieres(d.Exo);
                (parametre.Sender as PageOFViewModel).Initialise(d1);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceOrbitalesFrontieresViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceOrbitalesFrontieresViewModel = null;
        }
        private void dlogAjouterExerciceOrbitalesFrontieresBibliotheque(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-library path: store, refresh the exercise tree for the folder, then
            // Initialise the page.
            var d = new DlogCreateExerciceOrbitalesFrontieres(true, true);
            d.Exo = (parametre.Sender as PageOFViewModel).OrbitalesFrontieres;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new OrbitalesFrontieres(d.Exo);
                ChimPackDB.Add(d1);
                (parametre.Sender as PageOFViewModel).UpdateBibliothequeExercice(d1.Dossier);
                (parametre.Sender as PageOFViewModel).Initialise(d1);
            }
            DlogModelLocator.dlogCreateExerciceOrbitalesFrontieresViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceOrbitalesFrontieresViewModel = null;
        }
        private void dlogAjouterExerciceOrbitalesFrontieresFichier(GenericMessage<DlogMessage> parametre)
        {
            // Exercise-file path, flags (false, true): Initialise, then save.
            var d = new DlogCreateExerciceOrbitalesFrontieres(false, true);
            d.Exo = (parametre.Sender as PageOFViewModel).OrbitalesFrontieres;
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                var d1 = new OrbitalesFrontieres(d.Exo);
                (parametre.Sender as PageOFViewModel).Initialise(d1);
                dlogSaveFichier(parametre);
            }
            DlogModelLocator.dlogCreateExerciceOrbitalesFrontieresViewModel.Cleanup(); DlogModelLocator.dlogCreateExerciceOrbitalesFrontieresViewModel = null;
        }

        // Fond des graphes et molécule : dlog enregistrement
        private void dlogSaveBitmap(string targetString, GenericMessage<DlogMessage> parametre)
        {
            // Asks for an image path and writes the chosen image. The targetString decides the
            // offered formats. The message's Target decides which object renders the file.
            var d = new SaveFileDialog();
            d.FileName = "Image";
            d.DefaultExt = ".png";
            // "Graphe" offers png, gif, jpeg and tiff, while "Mol" and "Page" offer png and jpeg.
            // The default extension is .png and png is the first filter entry, so png is the
            // initial choice. A key outside these three leaves Filter unset.
            switch (targetString)
            {
                case "Graphe": d.Filter = "Format png (.png)|*.png" + "|Format gif (.gif)|*.gif" + "|Format jpeg (.jpeg)|*.jpeg" + "|Format tiff (.tiff)|*.tiff";
                    break;

                case "Mol": d.Filter = "Format png (.png)|*.png" + "|Format jpeg (.jpeg)|*.jpeg";
                    break;

                case "Page": d.Filter = "Format png (.png)|*.png" + "|Format jpeg (.jpeg)|*.jpeg";
                    break;  
            }

            var result = d.ShowDialog();
            // Nothing is written unless the user confirms a path.
            if (result == true)
            {
                // A View.PageBase target writes its own image for the given key. Otherwise
                // grapheDlog picks the dialog's graph, and a Target it does not recognise gives
                // null, so the null-conditional Export is skipped.
                string filepath = d.FileName;
                // A page writes its own image; a graph dialog writes its graph's.
                if (parametre.Target is View.PageBase)
                    (parametre.Target as View.PageBase).SaveBitmap(targetString, filepath);
                else
                    grapheDlog(parametre.Target)?.Export(filepath, null);
            }
        }

        // Le graphe d'un dialogue qui envoie son image ou son impression
        private static Graphe2DView grapheDlog(object cible)
        {
            // Maps a dialog that sent an export or print message to its graph view. Two of these
            // dialogs expose grapheView, and the other two expose graphe2DView.
            if (cible is DlogBarriereRotation) return (cible as DlogBarriereRotation).grapheView;
            if (cible is DlogAbsorptionEmission) return (cible as DlogAbsorptionEmission).grapheView;
            if (cible is DlogUnifac) return (cible as DlogUnifac).graphe2DView;
            // The final "as" cast gives null for any object that is none of the four dialogs.
            // Callers guard with "?." instead of a type check.
            return (cible as DlogCarre)?.graphe2DView;
        }

        // Fond des graphes et molécule : dlog impression
        private void dlogPrintBitmap(string targetString, GenericMessage<DlogMessage> parametre)
        {
            // Prints one image centred on the page. If the print dialog is not confirmed, the
            // method returns before any drawing.
            var printDialog = new System.Windows.Controls.PrintDialog();
            if (printDialog.ShowDialog() != true)
                return;
            bool flag = false;
            // The image takes half the printable width, and its height follows the main window's
            // ActualHeight to ActualWidth ratio, not the image's. For example, with a printable
            // area of 800 by 1000 and a 1200 by 900 window: width 400, height 300, dx 200, dy 350.
            double width = (printDialog.PrintableAreaWidth) / 2;
            double height = width * ActualHeight / ActualWidth;
            double dx = (printDialog.PrintableAreaWidth - width) / 2;
            double dy = (printDialog.PrintableAreaHeight - height) / 2;
            Rect rect = new Rect(dx, dy, width, height);

            // All drawing goes into one DrawingVisual, whose context is opened here and must be
            // closed before PrintVisual can print it.
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            // Name given to the print job.
            string nomImpresssion = "Image";
            switch (targetString)
            {
                // The "Mol" and "Page" cases cast Target to View.PageBaseGrapheMol, so only pages
                // of that type can print a molecule or a whole page.
                case "Mol":
                    var m = (parametre.Target as View.PageBaseGrapheMol).BitmapImageMol();
                    if (m != null)
                    {
                        flag = true;
                        drawingContext.DrawImage(m, rect);
                    }
                    break;

                // "Graphe" accepts a page or one of the four graph dialogs. BitmapImageGraphe
                // receives null here, meaning no molecule image is passed in.
                case "Graphe":
                    var g = parametre.Target is View.PageBase ? (parametre.Target as View.PageBase).BitmapImageGraphe(null) : grapheDlog(parametre.Target)?.BitmapGraphe(null);
                    if (g != null)
                    {
                        flag = true;
                        drawingContext.DrawImage(g, rect);
                    }
                    break;

                // "Page" draws the molecule bitmap first and passes it into BitmapImageGraphe. The
                // result, not checked for the molecule part, decides whether anything prints.
                case "Page":
                    var m2 = (parametre.Target as View.PageBaseGrapheMol).BitmapImageMol();
                    var g2 = (parametre.Target as View.PageBase).BitmapImageGraphe(m2);
                    if (g2 != null)
                    {
                        flag = true;
                        drawingContext.DrawImage(g2, rect);
                    }
                    break;
            }
            // The context is closed on every path that reached the switch. flag stays false when
            // no image was produced or the key matched no case, and then nothing is sent to the
            // printer.
            drawingContext.Close();
            if (flag)
            {
                printDialog.PrintVisual(drawingVisual, nomImpresssion);
            }
        }

        // Modes de vibration
        private void dlogOpenDlogVibration(GenericMessage<DlogMessage> parametre)
        {
            // The vibration dialog receives the IR page's Mol as is, not a copy, and no view model
            // cleanup follows.
            new DlogModeVibration { Owner = this, Mol = (parametre.Sender as PageIRViewModel).Mol }.ShowDialog();
        }
        // Mot de passe administrateur
        private bool dlogAskMotPasse()
        {
            // The password prompt appears only in student mode with UseMotPasse switched on. In
            // every other combination this returns true and the preferences dialog opens directly.
            if (Properties.Settings.Default.Mode != JalteNex.MODE.ELEVE || !Properties.Settings.Default.UseMotPasse) return true;
            // The password dialog's confirmed result alone decides whether preferences open; a
            // closed or cancelled prompt returns false.
            var d = new DlogAskMotPasse { Owner = this };
            d.ShowDialog();
            return d.DialogResult == true;
        }
        // Save arduinoData
        private void dlogSaveArduinoData(GenericMessage<DlogMessage> parametre)
        {
            // Offers a text file named "Arduino_data" and passes the path to the sender's Save.
            // The sender's Save must write text for that extension to match.
            var dialog = new SaveFileDialog();
            dialog.FileName = "Arduino_data";
            dialog.DefaultExt = ".txt";
            dialog.Filter = "Format texte (.txt)|*.txt";
            var result = dialog.ShowDialog();
            if (result == true)
            {
                var filepath = dialog.FileName;
                (parametre.Sender as PageBaseViewModel).Save(filepath);
            }
        }

        #endregion Dialog

        #region Status

        /// <summary>
        /// Subscribes to DoJob messages, the single entry point for background jobs sent to this
        /// window.
        /// </summary>
        private void registerStatus()
        {
            Messenger.Default.Register<GenericMessage<DoJob>>(this, doJob);
        }

        /// <summary>
        /// Runs a background job through the window's progressInfo element. The work delegate and
        /// completion handler come from the message's content, and the job's arguments are passed
        /// on at start.
        /// </summary>
        private void doJob(GenericMessage<DoJob> parametre)
        {
            // prepare runs first, so the progress element is ready with its two status labels
            // before any handler is attached.
            progressInfo.prepare("En cours", "Terminé", true);
            // The DoWork handler is attached before process is called with the job's arguments.
            progressInfo.Worker.DoWork += parametre.Content.Job;
            // A job without its own completion handler gets jobTermine. RunWorkerCompleted then
            // always has one subscriber from this message.
            if (parametre.Content.Termine != null)
                progressInfo.Worker.RunWorkerCompleted += parametre.Content.Termine;
            else
                progressInfo.Worker.RunWorkerCompleted += jobTermine;
            // Starts the job with the message's arguments; DoWork receives them through its event
            // args.
            progressInfo.process(parametre.Content.Args);
        }

        /// <summary>
        /// Default completion handler attached by doJob when the message provides none. It takes no
        /// action on completion.
        /// </summary>
        private void jobTermine(object s, RunWorkerCompletedEventArgs args)
        {
        }

        #endregion Status
    }
}
