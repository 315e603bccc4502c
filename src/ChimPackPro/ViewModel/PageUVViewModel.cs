/*
 * Drives the UV spectrum page on top of PageSpectreViewModel. Setting SelectedItem to a spectrum
 * title looks up the entry in ChimPackDB, stores it in SimulationGraphe and calls
 * UpdateSimulation. That method draws the spectrum, takes the solution colour from the entry,
 * renders any molecule linked to it and records the spectrum in the application's shared
 * ExerciceSpectro. OnLoaded fills ListeHelper with the three UV lists and may select the spectrum
 * of a molecule transferred to the UV module. firstSimulation is raised only around a selection,
 * so the transfer check runs only then, and FlagExercice keeps the colour and molecule toggles off
 * during an exercise.
 */
using System;
using System.Windows;
using System.Windows.Media;
using EvroZa;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using TelbeTra;
using ChimPackPro.DataBase;
using Spectrosopie;
using JalteNex;
using Simulation;
using GalaSoft.MvvmLight;
using TelriTia;
using System.Windows.Media.Media3D;
using Microsoft.Win32;
using System.IO.Compression;

namespace ChimPackPro.ViewModel
{
    public class PageUVViewModel : PageSpectreViewModel
    {
        /// <summary>
        /// The identifiers are assigned before the graph and molecule view models that receive them
        /// are built. Switching both display toggles off through their setters already leaves
        /// ColSpan and RowSpan at 2, and the spans are then set to 2 explicitly.
        /// </summary>
        public PageUVViewModel()
            : base("")
        {
            GrapheIdentifier = "UVGraphe";
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier);

            possedeMol = true;
            possedeGraphe = true;

            MolIdentifier = "MolUV";
            MolVM = new MolViewModel(MolIdentifier);
            bloc = false;

            AfficheCouleurSolution = false;
            CanAfficheCouleurSolution = false;
            AfficheCercleChromatique = false;
            ColSpan = 2;
            RowSpan = 2;
            CouleurSolution = Brushes.Transparent;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();

            ListeHelper.ListeUVInorganique = ChimPackDB.ListeSpectresUVInorganique;
            ListeHelper.ListeUVOrganique = ChimPackDB.ListeSpectresUVOrganique;
            ListeHelper.ListePersonnel = ChimPackDB.ListeSpectresUVPersonnel;

            // A transfer is acted on only when it exists, targets MODULE.UV and carries a
            // parameter. That parameter must be a Mol, because it is cast without a check, and its
            // CAS is used to find the UV entry.
            if (((App)Application.Current).Transfert != null)
            {
                if (((App)Application.Current).Transfert.Cible == MODULE.UV)
                {
                    if (((App)Application.Current).Transfert.Param != null)
                    {
                        SpectreUVEntryDB entry = ChimPackDB.SpectreUVByCAS(((Mol)((App)Application.Current).Transfert.Param).CAS);
                        if (entry != null)
                        {
                            // Assigning SelectedItem runs the whole selection path, including the
                            // transfer check in UpdateSimulation. When no entry has that CAS,
                            // nothing is selected.
                            SelectedItem = entry.Titre;
                        }
                    }
                }
            }
        }

        #region Methodes

        /// <summary>
        /// Each of these commands only posts a DlogMessage through the default Messenger with this
        /// view model as sender. The receiver decides which dialog to open.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, (DlogMessage)95));
        }

        protected override void ExecuteShowDlogActivite()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, (DlogMessage)130));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, (DlogMessage)96));
        }

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, (DlogMessage)97));
        }

        protected override void ExecuteOuvrirFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogLoadFichier));
        }

        /// <summary>
        /// A spectrum saved to a folder of the gallery reloads that folder's list
        /// (PageMolViewModel.UpdateBibliotheque reads the UV spectra of Inorganique, Organique and
        /// Personnel on this page).
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            // Any exception from the base reload is swallowed, so a caller never sees a failure
            // from it.
            try
            {
                base.UpdateBibliotheque(dossier, name);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows a given entry as a fresh selection. firstSimulation is true only during the call,
        /// so the transfer check in UpdateSimulation can run. A null entry draws nothing, because
        /// UpdateSimulation returns at once.
        /// </summary>
        public void UpdateSimulation(SpectreUVEntryDB entry)
        {
            firstSimulation = true;
            SimulationGraphe = entry;
            UpdateSimulation();
            firstSimulation = false;
        }

        protected override void ExecuteShowSolutionExercice()
        {
        }

        public override bool CanCreateExercice()
        {
            return true;
        }


        public override void ExecuteShowDlogExerciceCreate()
        {
        }

        public override void ExecuteShowDlogExerciceOpen()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value must be a string title or null, since it is cast to string. Null is stored and
        /// announced without changing the spectrum shown.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;

                if (value != null)
                {
                    firstSimulation = true;

                    // When a spectrum is already shown, ExecuteEffacerMemoire runs before the new
                    // one replaces it. The true given here is temporary: UpdateSimulation sets it
                    // again from the new colour, and an exercise forces it to false.
                    if (SimulationGraphe != null)
                    {
                        ExecuteEffacerMemoire();

                        CanAfficheCouleurSolution = true;
                    }

                    goodEntry = (string)selectedItem;
                    // An unknown title gives a null entry, and UpdateSimulation then returns
                    // without drawing, even though the previous spectrum has already been cleared.
                    SimulationGraphe = ChimPackDB.SpectreUVByTitre((string)value);
                    UpdateSimulation();

                    firstSimulation = false;
                }

                RaisePropertyChanged("SelectedItem");
            }
        }

        public override void UpdateSimulation()
        {
            // Nothing is drawn until a spectrum is set, as on the IR page.
            if (SimulationGraphe == null)
                return;

            base.UpdateSimulation();

            Simuler(true);

            // The entry's colour decides both toggles. Colors.Transparent sets both to false, and
            // AfficheCouleurSolution false brings ColSpan back to 2 unless the circle is shown.
            // The brush is built even when the colour is transparent.
            CanAfficheCouleurSolution = ((SpectreUVEntryDB)SimulationGraphe).Color() != Colors.Transparent;
            AfficheCouleurSolution = ((SpectreUVEntryDB)SimulationGraphe).Color() != Colors.Transparent;
            CouleurSolution = new SolidColorBrush(((SpectreUVEntryDB)SimulationGraphe).Color());

            // PossedeMol returns whether a molecule is linked, plus the key that ContainsMol looks
            // up under MolIdentifier. Without a match, the molecule state is left as it was.
            Tuple<bool, string> testMol = ((SpectreUVEntryDB)SimulationGraphe).PossedeMol();
            if (testMol.Item1)
            {
                Tuple<bool, Mol, string> t = ChimPackDB.ContainsMol(MolIdentifier, testMol.Item2);
                if (t.Item1)
                {
                    SimulationMol = t.Item2;

                    // Mol is read after SimulationMol is assigned, and when Mol is null both
                    // molecule toggles are switched off.
                    if (Mol != null)
                    {
                        Mol.MiseAJour();
                        PossedeMol = true;
                        Mol.Geometrie.Center();
                        Mol.Geometrie.Render(MolVM);
                        // An exercise keeps the molecule hidden when it says so.
                        if (!FlagExercice)
                        {
                            CanAfficheMol = true;
                            FlagAfficheMol = true;
                        }

                        // The transfer check runs only on the first simulation after a selection,
                        // not on later redraws of the same spectrum.
                        if (firstSimulation)
                            checkTransfert("UV");
                    }
                    else
                    {
                        CanAfficheMol = false;
                        FlagAfficheMol = false;
                    }
                }
            }

            // Outside exercise mode the spectrum shown is recorded for an exercise made from the
            // page, as the IR page records its own.
            if (!FlagExercice)
            {
                // The shared exercise entry is created on first need, and CASMol is left empty
                // when no molecule is loaded.
                if (((App)App.Current).ExerciceSpectro == null)
                    ((App)App.Current).ExerciceSpectro = new ExerciceSpectroEntryDB();
                ((App)App.Current).ExerciceSpectro.CASMol = Mol == null ? "" : Mol.CAS;
                ((App)App.Current).ExerciceSpectro.SpectreUVName = SimulationGraphe.Titre;
            }
        }

        /// <summary>
        /// An exercise naming a UV spectrum shows it with the exercise's text, as the IR page
        /// shows its own; the others are left to the other pages.
        /// </summary>
        protected override void updateExerciceSpectro(ExerciceSpectroEntryDB exo)
        {
            // An exercise without a UV spectrum name is ignored here. FlagExercice is set before
            // the base update and before UpdateSimulation, so the colour toggle stays off, the
            // molecule toggles are not switched on and the spectrum is not recorded again. If the
            // title is not found, the flag stays set and nothing is drawn.
            if (string.IsNullOrEmpty(exo.SpectreUVName))
                return;
            FlagExercice = true;
            base.updateExerciceSpectro(exo);
            SimulationGraphe = ChimPackDB.SpectreUVByTitre(exo.SpectreUVName);
            if (SimulationGraphe == null)
                return;
            SimulationGraphe.EnonceExercice = exo.EnonceExercice;
            SimulationGraphe.ReponseExercice = exo.ReponseExercice;
            goodEntry = exo.SpectreUVName;
            UpdateSimulation();
        }

        private bool afficheCouleurSolution;
        private bool canAfficheCouleurSolution;
        private bool afficheCercleChromatique;

        private int colSpan;
        private int rowSpan;

        private SolidColorBrush couleurSolution;

        private Visibility flagAfficheCouleurSolution;
        private Visibility flagAfficheCercleChromatique;

        public int ColSpan
        {
            get { return colSpan; }
            set
            {
                colSpan = value;
                RaisePropertyChanged("ColSpan");
            }
        }
        public int RowSpan
        {
            get { return rowSpan; }
            set
            {
                rowSpan = value;
                RaisePropertyChanged("RowSpan");
            }
        }
        public Visibility FlagAfficheCouleurSolution
        {
            get { return flagAfficheCouleurSolution; }
            set
            {
                flagAfficheCouleurSolution = value;
                RaisePropertyChanged("FlagAfficheCouleurSolution");
            }
        }
        /// <summary>
        /// ColSpan is 1 when either the solution colour or the chromatic circle is shown, and 2
        /// otherwise. For example, colour on with circle off gives 1, while both off gives 2.
        /// </summary>
        public bool AfficheCouleurSolution
        {
            get { return afficheCouleurSolution; }
            set
            {
                afficheCouleurSolution = value;
                ColSpan = afficheCouleurSolution || afficheCercleChromatique ? 1 : 2;
                FlagAfficheCouleurSolution = AfficheCouleurSolution ? Visibility.Visible : Visibility.Collapsed;
                RaisePropertyChanged("AfficheCouleurSolution");
            }
        }

        public bool CanAfficheCouleurSolution
        {
            get { return canAfficheCouleurSolution; }
            set
            {
                // During an exercise the colour toggle can never become available, whatever value
                // is given.
                if (value && FlagExercice)
                    value = false;

                canAfficheCouleurSolution = value;
                RaisePropertyChanged("CanAfficheCouleurSolution");
            }
        }
        public Visibility FlagAfficheCercleChromatique
        {
            get { return flagAfficheCercleChromatique; }
            set
            {
                flagAfficheCercleChromatique = value;
                RaisePropertyChanged("FlagAfficheCercleChromatique");
            }
        }
        public bool AfficheCercleChromatique
        {
            get { return afficheCercleChromatique; }
            set
            {
                afficheCercleChromatique = value;
                FlagAfficheCercleChromatique = AfficheCercleChromatique ? Visibility.Visible : Visibility.Collapsed;
                RaisePropertyChanged("AfficheCercleChromatique");
                // RowSpan depends only on the circle: shown gives 1 and hidden gives 2. ColSpan is
                // recomputed by the same rule as in AfficheCouleurSolution.
                RowSpan = afficheCercleChromatique ? 1 : 2;
                ColSpan = afficheCouleurSolution || afficheCercleChromatique ? 1 : 2;
            }
        }

        public SolidColorBrush CouleurSolution
        {
            get { return couleurSolution; }
            set
            {
                couleurSolution = value;
                RaisePropertyChanged("CouleurSolution");
            }
        }


        #endregion
    }
}
