/*
 * Stereochemistry page showing a main molecule and up to three of its stereoisomers in a grid of
 * four molecule views. Selecting a name loads the molecule from ChimPackDB and runs
 * UpdateSimulation, which recomputes it, works out its stereochemistry, resets the display toggles
 * and lays out the panels. Each display toggle (descriptors, dipole moment, representation,
 * stereoisomers) pushes its state to the main molecule and to those of mol2..mol4 counted by
 * nbMol. A mouse-down on the main view reports a distance, angle or dihedral for 2, 3 or 4
 * selected atoms and may enable a Newman projection, which Angle then rotates. bloc suppresses
 * redundant main-view rendering while several properties are reset together.
 */
using ADDiagramDesigner;
using EvroZa;
using TelbeTra;
using TelbeTra.Geometrie;
using TelriTia;
using JalteNex;
using Simulation;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.ComponentModel;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Thermo;
using Microsoft.Win32;
using ChimPackPro.DataBase;

namespace ChimPackPro.ViewModel
{
    public class PageStereochimieViewModel : PageMolViewModel
    {
        /// <summary>
        /// Read-only views of the stereoisomer molecules, assigned only in miseAJourStereoIsomerie.
        /// </summary>
        public Mol Mol2 { get { return mol2; } }
        public Mol Mol3 { get { return mol3; } }
        public Mol Mol4 { get { return mol4; } }

        bool afficheStereoDescripteur, afficheMomentDipolaire, afficheStereoisomeres;
        string representationMoleculeString;

        /// <summary>
        /// The four view models share one identifier prefix with suffixes _2 to _4, so
        /// onMouseAction can tell the main view apart. Fields rather than setters are assigned for
        /// the display options, since those setters would render through Mol before any molecule is
        /// loaded. The page starts in the single-molecule layout: spans of 2 and the extra panels
        /// hidden.
        /// </summary>
        public PageStereochimieViewModel() : base("TableMol")
        {
            possedeGraphe = false;
            possedeMol = true;
            MolIdentifier = "MolStereochimie";
            MolVM = new MolViewModel(MolIdentifier);
            afficheStereoDescripteur = false;
            afficheMomentDipolaire = false;
            afficheStereoisomeres = false;
            possedeStereoisomerie = false;
            representationMoleculeString = "Standard";
            MolVM2 = new MolViewModel(MolIdentifier + "_2");
            MolVM3 = new MolViewModel(MolIdentifier + "_3");
            MolVM4 = new MolViewModel(MolIdentifier + "_4");
            SpanH = 2;
            SpanV = 2;
            SpanV2 = 1;
            Show2 = false;
            Show3 = false;
            Show4 = false;
            nbMol = 1;
            PossedeMol = false;
            CanDoNewman = false;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            // A pending Transfert is consumed only when it targets STEREOCHIMIE and carries a
            // parameter. It is cleared after Initialise, so a later load does not re-import it;
            // transfers aimed at other modules are left in place.
            if (((App)App.Current).Transfert != null)
            {
                if (((App)App.Current).Transfert.Cible == MODULE.STEREOCHIMIE && ((App)App.Current).Transfert.Param != null)
                {
                    Initialise((Mol)((App)App.Current).Transfert.Param);
                    ((App)App.Current).Transfert = null;
                }
            }
        }

        /// <summary>
        /// On this page the activity dialog request opens the rotation-barrier dialog.
        /// </summary>
        protected override void ExecuteShowDlogActivite()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogBarriereRotation));
        }

        protected override void ExecuteShowDlogInfo()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogInfoMol));
        }

        protected override void onMouseAction(GenericMessage<MolMouseAction> parametre)
        {
            if (Mol == null)
                return;
            // Mouse messages from MolVM2..MolVM4 carry other identifiers and are ignored, and only
            // MOUSE_DOWN is handled.
            if (parametre.Content.Identificateur != MolIdentifier)
                return;
            switch (parametre.Content.Action)
            {
                case MOUSEACTION.MOUSE_DOWN:
                    {
                        // Renders before reading SelectList. CanDoNewman is reset on every click,
                        // so it stays true only for a projectable four-atom selection.
                        Mol.Geometrie.Render(MolVM);
                        string s = "";
                        CanDoNewman = false;
                        switch (Mol.Geometrie.SelectListe.Count)
                        {
                            case 2:
                                {
                                    // The distance is scaled by 100 and printed as a whole number
                                    // with a literal " pm" suffix, so a returned 1.54 shows as
                                    // "Distance : 154 pm".
                                    double d = Mol.Geometrie.Distance(Mol.Geometrie.SelectListe[0], Mol.Geometrie.SelectListe[1]) * 100;
                                    s = "Distance : " + (d).ToString("0"+" pm"); break;
                                }
                            case 3:
                                {
                                    double d = Mol.Geometrie.Angle(Mol.Geometrie.SelectListe[0], Mol.Geometrie.SelectListe[1], Mol.Geometrie.SelectListe[2]);
                                    // The ".0" format keeps one decimal and drops the leading zero
                                    // below 1, so 109.47 shows as "109.5°" and 0.5 as ".5°".
                                    s = "Angle : "+d.ToString(".0")+"°"; break;
                                }
                            case 4:
                                {
                                    // When four atoms cannot be projected, the info text stays
                                    // empty and CanDoNewman stays false.
                                    if (Mol.Geometrie.CanDoProjectionNewman())
                                    {
                                        CanDoNewman = true;
                                        double d = Mol.Geometrie.AngleDiedre(Mol.Geometrie.SelectListe[0], Mol.Geometrie.SelectListe[1], Mol.Geometrie.SelectListe[2], Mol.Geometrie.SelectListe[3]);
                                        s = "Angle dièdre : " + d.ToString(".0") + "°"; break;
                                    }
                                    else
                                        break;
                                }
                            default:
                                {
                                    s = ""; break;
                                }
                        }
                        MolVM.Info = s;
                        // Turns an active Newman view off as soon as the selection no longer
                        // allows a projection.
                        if(DoNewman && !CanDoNewman) { DoNewman = false; }
                        break;
                    }
            }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // firstSimulation is true only during this UpdateSimulation call, so
                    // checkTransfert runs only for a freshly selected molecule. An empty string,
                    // as set by ExecuteMenuCommand, stores the value without loading anything.
                    firstSimulation = true;
                    if (!String.IsNullOrEmpty(selectedItem as string))
                    {
                        MolEntry = (string)SelectedItem;
                        SimulationMol = ChimPackDB.MolByName(MolIdentifier, MolEntry);
                        UpdateSimulation();
                    }
                    firstSimulation = false;
                }
                RaisePropertyChanged("SelectedItem");
            }
        }

        bool canDoNewman;
        public bool CanDoNewman { get { return canDoNewman; } set { canDoNewman = value; RaisePropertyChanged("CanDoNewman"); } }

        bool doNewman;
        public bool DoNewman
        {
            get { return doNewman; }
            set
            {
                MolVM.Info = "";
                // Stores the request only when a projection is possible. The projection block
                // still keys on the requested value, and bloc being set (as in UpdateSimulation)
                // skips it.
                doNewman = value && CanDoNewman;
                if (value && !bloc)
                {
                    Messenger.Default.Send(new GenericMessage<string>("DoProjectionNewman"));
                    Mol.Geometrie.ProjectionNewman();
                    // The rotation groups are saved before Angle = 0, whose setter calls
                    // RotationNewman and renders again.
                    Mol.Geometrie.SaveRotationGroupementIDs();
                    Mol.Geometrie.Render(MolVM);
                    Angle = 0;
                }
                RaisePropertyChanged("DoNewman");
            }
        }

        double angle;
        /// <summary>
        /// Each assignment calls RotationNewman and re-renders, and the dipole moment is recomputed
        /// if it is shown. Mol must be loaded before this is set.
        /// </summary>
        public double Angle
        {
            get { return angle; }
            set
            {
                angle = value;
                Mol.Geometrie.RotationNewman(angle);
                Mol.Geometrie.Render(MolVM);
                if (AfficheMomentDipolaire)
                    miseAJourMomentDipolaire();
                RaisePropertyChanged("Angle");
            }
        }

        protected override void ExecuteMenuCommand()
        {
            // Only a non-empty string selection triggers anything. After updateSelection,
            // SelectedItem is reset to "", which notifies the view without reloading.
            if (SelectedItem != null)
                if (!string.IsNullOrEmpty(SelectedItem as string))
                {
                    MolEntry = (string)SelectedItem;
                    updateSelection();
                    SelectedItem = "";
                    return;
                }
        }
        public bool AfficheStereoDescripteur
        {
            get { return afficheStereoDescripteur; }
            // Has no equality check, so every assignment re-runs miseAJourStereoDescripteur.
            set { afficheStereoDescripteur = value; miseAJourStereoDescripteur(); RaisePropertyChanged("AfficheStereoDescripteur"); }
        }
        public bool AfficheMomentDipolaire
        {
            get { return afficheMomentDipolaire; }
            // miseAJourMomentDipolaire can set this property back to false on failure, re-entering
            // the setter once.
            set { afficheMomentDipolaire = value; miseAJourMomentDipolaire(); RaisePropertyChanged("AfficheMomentDipolaire"); }
        }
        public bool AfficheStereoisomeres
        {
            get { return afficheStereoisomeres; }
            set
            {
                // The equality check keeps repeated assignments from rebuilding and re-rendering
                // the stereoisomers.
                if (afficheStereoisomeres != value)
                {
                    afficheStereoisomeres = value;
                    miseAJourStereoIsomerie();
                    RaisePropertyChanged("AfficheStereoisomeres");
                }
            }
        }
        public string RepresentationMoleculeString
        {
            get { return representationMoleculeString; }
            set
            {
                // Same guard, so the representation is re-applied only when the label really
                // changes.
                if (representationMoleculeString != value)
                {
                    representationMoleculeString = value;
                    miseAJourRepresentationMolecule();
                    RaisePropertyChanged("RepresentationMoleculeString");
                }
            }
        }
        bool possedeStereoisomerie;
        public bool PossedeStereoisomerie { get { return possedeStereoisomerie; } set { possedeStereoisomerie = value; RaisePropertyChanged("PossedeStereoisomerie"); } }

        public override void UpdateSimulation()
        {
            if (Mol != null)
            {
                // Recomputes the molecule before TraiteStereochimie, because the flags read below
                // depend on its result.
                Mol.MiseAJour();
                Mol.TraiteStereochimie();
                PossedeMol = true;
                PossedeStereoisomerie = !(Mol.Stereoisomerie == STEREOISOMERIE.DEFINI);
                if (Mol.Stereoisomerie == STEREOISOMERIE.DEFINI)
                {
                    // For a molecule whose stereoisomerism is DEFINI these resets run while bloc
                    // is still false, so they render normally.
                    AfficheStereoDescripteur = false;
                    AfficheStereoisomeres = false;
                }
                CanDoNewman = false;
                miseAJourStereoIsomerie();
                Mol.Geometrie.Center();
                Mol.Geometrie.Render(MolVM);
                if (firstSimulation)
                    checkTransfert("STEREOCHIMIE");
                // bloc hides the main-view renders triggered by these four resets. With bloc set,
                // DoNewman = false also skips the projection block.
                bloc = true;
                DoNewman = false;
                AfficheMomentDipolaire = false;
                AfficheStereoDescripteur = false;
                AfficheStereoisomeres = false;
                Mol.Mode = MODE_MOL.SELECTION;
                bloc = false;
            }
        }

        /// <summary>
        /// Has the BackgroundWorker.DoWork signature and only recomputes Mol.
        /// </summary>
        private void miseAJour(object sender, DoWorkEventArgs e)
        {
            Mol.MiseAJour();
        }
        /// <summary>
        /// Completion counterpart: applies the same stereoisomerism flags and panel refresh that
        /// UpdateSimulation applies after a recompute.
        /// </summary>
        private void jobTermine(object s, RunWorkerCompletedEventArgs args)
        {
            PossedeStereoisomerie = !(Mol.Stereoisomerie == STEREOISOMERIE.DEFINI);
            if (Mol.Stereoisomerie == STEREOISOMERIE.DEFINI)
            {
                AfficheStereoDescripteur = false;
                AfficheStereoisomeres = false;
            }
            miseAJourStereoIsomerie();
        }

        private void miseAJourStereoDescripteur()
        {
            Mol.AfficheDescripteur = AfficheStereoDescripteur;
            // The main view skips rendering under bloc, but the stereoisomer views below are
            // always re-rendered.
            if (!bloc)
                Mol.Geometrie.Render(MolVM);
            // nbMol counts the main molecule plus the shown stereoisomers, so nbMol 3 updates mol2
            // and mol3 only.
            if (nbMol >= 2)
            {
                mol2.AfficheDescripteur = AfficheStereoDescripteur;
                mol2.Geometrie.Render(MolVM2);
            }
            if (nbMol >= 3)
            {
                mol3.AfficheDescripteur = AfficheStereoDescripteur;
                mol3.Geometrie.Render(MolVM3);
            }
            if (nbMol >= 4)
            {
                mol4.AfficheDescripteur = AfficheStereoDescripteur;
                mol4.Geometrie.Render(MolVM4);
            }
        }
        private void miseAJourMomentDipolaire()
        {
            Mol.AfficheMomentDipolaire = AfficheMomentDipolaire;
            if (AfficheMomentDipolaire)
            {
                // The dipole moment is computed only when the display is switched on. On failure
                // the property is reset, which re-enters this method and clears the info text, and
                // the return skips the rest of this pass.
                if (!Mol.MomentDipolaireMopac())
                {
                    AfficheMomentDipolaire = false;
                    message("Erreur dans la détermination du moment dipolaire", Composants.HelpIdentifier.BaseMol);
                    return;
                }
                Mol.Geometrie.Center();
            }
            if (!bloc)
                Mol.Geometrie.Render(MolVM);
            // The moment is formatted with one decimal, so 1.234 shows as "Moment dipolaire : 1.2
            // Debye"; turning the display off empties the text.
            MolVM.Info = AfficheMomentDipolaire ? "Moment dipolaire : " + Mol.MomentDipolaire.ToString("0.0") + " Debye" : "";
            if (nbMol >= 2)
            {
                mol2.AfficheMomentDipolaire = AfficheMomentDipolaire;
                mol2.Geometrie.Render(MolVM2);
                // The stereoisomers' moments are read here without their own MomentDipolaireMopac
                // call in this method.
                MolVM2.Info = AfficheMomentDipolaire ? "Moment dipolaire : " + mol2.MomentDipolaire.ToString("0.0") + " Debye" : "";
            }
            if (nbMol >= 3)
            {
                mol3.AfficheMomentDipolaire = AfficheMomentDipolaire;
                mol3.Geometrie.Render(MolVM3);
                MolVM3.Info = AfficheMomentDipolaire ? "Moment dipolaire : " + mol3.MomentDipolaire.ToString("0.0") + " Debye" : "";
            }
            if (nbMol >= 4)
            {
                mol4.AfficheMomentDipolaire = AfficheMomentDipolaire;
                mol4.Geometrie.Render(MolVM4);
                MolVM4.Info = AfficheMomentDipolaire ? "Moment dipolaire : " + mol4.MomentDipolaire.ToString("0.0") + " Debye" : "";
            }
        }
        private void miseAJourRepresentationMolecule()
        {
            if (Mol == null)
                return;
            REPRESENTATION r = REPRESENTATION.STANDARD;
            // Maps the display label to the enum; any unlisted label falls back to STANDARD.
            switch (RepresentationMoleculeString)
            {
                case "Standard":
                    {
                        r = REPRESENTATION.STANDARD; break;
                    }
                case "Bâton":
                    {
                        r = REPRESENTATION.BATON; break;
                    }
                case "Rayon de Van der Waals":
                    {
                        r = REPRESENTATION.VAN_DER_WAALS; break;
                    }
                case "Rayon covalent":
                    {
                        r = REPRESENTATION.COVALENT; break;
                    }
            }
            Mol.Representation = r;
            // Unlike the descriptor and dipole updates, this renders the main view even while bloc
            // is set.
            Mol.Geometrie.Render(MolVM);
            if (nbMol >= 2)
            {
                mol2.Representation = r;
                mol2.Geometrie.Render(MolVM2);
            }
            if (nbMol >= 3)
            {
                mol3.Representation = r;
                mol3.Geometrie.Render(MolVM3);
            }
            if (nbMol >= 4)
            {
                mol4.Representation = r;
                mol4.Geometrie.Render(MolVM4);
            }
        }

        /// <summary>
        /// Set to 1 plus the stereoisomer count while stereoisomers are shown, otherwise 1; the
        /// update methods compare it with 2, 3 and 4 to pick which of mol2..mol4 to refresh.
        /// </summary>
        int nbMol;

        private void miseAJourStereoIsomerie()
        {
            int nsi = Mol == null ? 0 : Mol.NbStereoisomere;
            // Panels are shown only when the toggle is on and Mol reports at least one
            // stereoisomer; a null Mol counts as zero.
            if (AfficheStereoisomeres && nsi > 0)
            {
                nbMol = nsi + 1;
                switch (nsi) // nombre de stéréoisomères
                {
                    case 1:
                        {
                            // One stereoisomer: two side-by-side columns, each spanning both rows.
                            SpanH = 1;
                            SpanV = 2;
                            SpanV2 = 2;
                            Show2 = true;
                            Show3 = false;
                            Show4 = false;
                            // Each stereoisomer is recomputed before being rendered into its own
                            // view model.
                            mol2 = Mol.Stereoisomere(0);
                            mol2.MiseAJour();
                            mol2.Geometrie.Render(MolVM2);
                            break;
                        }
                    case 2:
                        {
                            // Two or three stereoisomers use a 2×2 grid of single cells.
                            SpanH = 1;
                            SpanV = 1;
                            SpanV2 = 1;
                            Show2 = true;
                            Show3 = true;
                            Show4 = false;
                            mol2 = Mol.Stereoisomere(0);
                            mol2.MiseAJour();
                            mol2.Geometrie.Render(MolVM2);
                            mol3 = Mol.Stereoisomere(1);
                            mol3.MiseAJour();
                            mol3.Geometrie.Render(MolVM3);
                            break;
                        }
                    case 3:
                        {
                            SpanH = 1;
                            SpanV = 1;
                            SpanV2 = 1;
                            Show2 = true;
                            Show3 = true;
                            Show4 = true;
                            mol2 = Mol.Stereoisomere(0);
                            mol2.MiseAJour();
                            mol2.Geometrie.Render(MolVM2);
                            mol3 = Mol.Stereoisomere(1);
                            mol3.MiseAJour();
                            mol3.Geometrie.Render(MolVM3);
                            mol4 = Mol.Stereoisomere(2);
                            mol4.MiseAJour();
                            mol4.Geometrie.Render(MolVM4);
                            break;
                        }
                    default:
                        {
                            // Counts above three leave the layout and molecules as they were,
                            // although nbMol was already set to nsi + 1.
                            break;
                        }
                }
            }
            else
            {
                // Returns to the single-view layout; SpanV2 is left unchanged.
                nbMol = 1;
                SpanH = 2;
                SpanV = 2;
                Show2 = false;
                Show3 = false;
                Show4 = false;
            }
            // Re-applies the current descriptor, dipole and representation settings to the
            // possibly new stereoisomers.
            miseAJourStereoDescripteur();
            miseAJourMomentDipolaire();
            miseAJourRepresentationMolecule();
        }

        public override bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool flag = true;
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.newman:
                    {
                        // Goes through the DoNewman setter, so the projection is stored only when
                        // CanDoNewman is true.
                        DoNewman = true;
                        break;
                    }
                default:
                    {
                        flag = false;
                        break;
                    }
            }
            if (flag)
                return true;
            // Any command not handled above falls through to the base class.
            return base.TraiteContextMenu(tag);
        }

        public override void Optimise(OPTIMISATION methode)
        {
            // The Newman view and the atom selections are cleared before the base optimisation
            // changes the geometry.
            DoNewman = false;
            CanDoNewman = false;
            EffaceSelections();
            base.Optimise(methode);
        }

        /// <summary>
        /// Stereoisomers taken from Mol.Stereoisomere(0..2) and rendered into MolVM2..MolVM4.
        /// </summary>
        Mol mol2, mol3, mol4;
    }
}
