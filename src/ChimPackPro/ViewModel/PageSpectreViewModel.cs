/*
 * Adds spectroscopy-exercise handling to the molecule page it extends. Its three commands only
 * send dialog requests through the MvvmLight Messenger. The exercise library lists are reloaded
 * from ChimPackDB on load, or for a single folder, filtered by an index taken from the concrete
 * page type. Choosing an exercise title looks it up, stores it on the App object and broadcasts
 * "AFFICHE_EXERCICE_SPECTRO". Each instance registered in its constructor then reads that stored
 * exercise back and sets molecule and spectrum visibility from its hide flags, with bloc set so
 * that no simulation runs meanwhile.
 */
using TelbeTra;
using Simulation;
using System;
using GalaSoft.MvvmLight;
using JalteNex;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using ChimSol;
using EvroZa;
using TelbeTra.Geometrie;
using Composants;
using ChimPackPro.View;
using TelriTia;
using System.Windows;
using System.Windows.Controls;
using Classification;
using ChimPackPro.DataBase;
using System.IO.Packaging;
using Thermo;
using Spectrosopie;

namespace ChimPackPro.ViewModel
{
    public class PageSpectreViewModel : PageMolViewModel
    {
        public PageSpectreViewModel(string table) : base(table)
        {
            // Sets the field rather than FlagAfficheSpectre, so construction neither calls
            // UpdateSimulation nor raises change notification.
            flagAfficheSpectre = true;
            ajouterExerciceSpectreBibliothequeImpl = new RelayCommand(ExecuteAjouterExerciceSpectreBibliotheque);
            ajouterExerciceSpectreFichierImpl = new RelayCommand(ExecuteAjouterExerciceSpectreFichier);
            ouvrirExerciceSpectreFichierImpl = new RelayCommand(ExecuteOuvrirExerciceSpectreFichier);

            // This registration receives every GenericMessage<string> on the default messenger, so
            // updateExerciceSpectro has to filter on the content.
            Messenger.Default.Register<GenericMessage<string>>(this, updateExerciceSpectro);
            FlagExercice = false;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();

            // PageUVViewModel gives 0, PageIRViewModel gives 1 and any other subclass gives 2; the
            // same index is passed to all four list queries.
            int nbre = (this is PageUVViewModel ? 0 : this is PageIRViewModel ? 1 : 2);

            // All four lists are rebuilt on every load, whatever the page type.
            ListeHelper.ListeExercicesSpectroUV = ChimPackDB.ListeExercicesSpectroUV(nbre);
            ListeHelper.ListeExercicesSpectroIR = ChimPackDB.ListeExercicesSpectroIR(nbre);
            ListeHelper.ListeExercicesSpectroRMN = ChimPackDB.ListeExercicesSpectroRMN(nbre);
            ListeHelper.ListeExercicesSpectroDivers = ChimPackDB.ListeExercicesSpectroDivers(nbre);
        }
        #region Actions

        public ICommand AjouterExerciceSpectreBibliotheque
        {
            get { return ajouterExerciceSpectreBibliothequeImpl; }
        }

        public ICommand AjouterExerciceSpectreFichier
        {
            get { return ajouterExerciceSpectreFichierImpl; }
        }

        public ICommand OuvrirExerciceSpectreFicheir
        {
            get { return ouvrirExerciceSpectreFichierImpl; }
        }

        protected void ExecuteAjouterExerciceSpectreBibliotheque()
        {
            // The sender is this page, and whatever subscribes to GenericMessage<DlogMessage>
            // opens the dialog; the same pattern holds for the two methods below.
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceSpectreBibliotheque));
        }

        protected void ExecuteAjouterExerciceSpectreFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceSpectreFichier));
        }

        protected void ExecuteOuvrirExerciceSpectreFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogOuvrirExerciceSpectreFichier));
        }

        /// <summary>
        /// The application menu's exercise items open the spectroscopy exercise dialog, not the
        /// molecule exercise one of PageMolViewModel.
        /// </summary>
        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            ExecuteAjouterExerciceSpectreBibliotheque();
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            ExecuteAjouterExerciceSpectreFichier();
        }

        /// <summary>
        /// Reloads only the list named by dossier, with the same type index as OnLoaded.
        /// "Personnel" reloads the UV list, and an unknown folder name changes nothing.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            int nbre = (this is PageUVViewModel ? 0 : this is PageIRViewModel ? 1 : 2);
            switch (dossier)
            {
                case "UV":
                    {
                        ListeHelper.ListeExercicesSpectroUV = ChimPackDB.ListeExercicesSpectroUV(nbre); break;
                    }
                case "IR":
                    {
                        ListeHelper.ListeExercicesSpectroIR = ChimPackDB.ListeExercicesSpectroIR(nbre); break;
                    }
                case "RMN":
                    {
                        ListeHelper.ListeExercicesSpectroRMN = ChimPackDB.ListeExercicesSpectroRMN(nbre); break;
                    }
                case "Divers":
                    {
                        ListeHelper.ListeExercicesSpectroDivers = ChimPackDB.ListeExercicesSpectroDivers(nbre); break;
                    }
                case "Personnel":
                    {
                        ListeHelper.ListeExercicesSpectroUV = ChimPackDB.ListeExercicesSpectroUV(nbre); break;
                    }
            }
        }

        protected override void ExecuteShowSolutionExercice()
        {
            // Enables the spectrum toggle before the base shows the solution, even when the
            // exercise had hidden the spectrum.
            CanAfficheSpectre = true;
            base.ExecuteShowSolutionExercice();
        }

        #endregion
        #region Variables

        /// <summary>
        /// Exposes the selected exercise title; setting it loads that exercise from the database
        /// and asks every registered page to show it.
        /// </summary>
        public object SelectedExerciceItem
        {
            get { return selectedExerciceItem; }
            set
            {
                // Values that are not a string, or are empty, are ignored, so the previous
                // selection and the stored exercise stay unchanged.
                if (String.IsNullOrEmpty(value as String))
                    return;
                selectedExerciceItem = value as String;
                selectedExercice = value as String; ;
                ExerciceSpectroEntryDB exo = ChimPackDB.ExerciceSpectroByTitre(selectedExercice);
                if (exo == null)
                {
                    // On a failed title lookup, App.ExerciceSpectro keeps the earlier exercise and
                    // no message is broadcast.
                    MessageBox.Show("Impossible de localiser le fichier dans la base de donnée");
                    return;
                }
                ((App)Application.Current).ExerciceSpectro = exo;
                // No property-change notification is raised for SelectedExerciceItem; the
                // broadcast is what drives the display.
                Messenger.Default.Send(new GenericMessage<string>("AFFICHE_EXERCICE_SPECTRO"));
            }
        }

        protected void updateExerciceSpectro(GenericMessage<String> parametre)
        {
            // Only "AFFICHE_EXERCICE_SPECTRO" is handled; any other string content is ignored.
            switch (parametre.Content)
            {
                case "AFFICHE_EXERCICE_SPECTRO":
                    {
                        updateExerciceSpectro(((App)Application.Current).ExerciceSpectro);
                    }
                    break;

            }
        }
        /// <summary>
        /// Virtual, so subclasses can extend it. bloc is true around the four assignments, so the
        /// FlagAfficheSpectre setter skips UpdateSimulation for this batch.
        /// </summary>
        protected virtual void updateExerciceSpectro(ExerciceSpectroEntryDB exo)
        {
            bloc = true;
            CanAfficheMol = !exo.CacheMolecule;
            FlagAfficheMol = !exo.CacheMolecule;
            CanAfficheSpectre = !exo.CacheSpectre;
            FlagAfficheSpectre = !exo.CacheSpectre;
            bloc = false;
        }

        #region IR
        bool flagAfficheSpectre, canAfficheSpectre;
        /// <summary>
        /// Only raises notification; unlike FlagAfficheSpectre, changing it triggers no simulation.
        /// </summary>
        public bool CanAfficheSpectre
        {
            get { return canAfficheSpectre; }
            set { canAfficheSpectre = value; RaisePropertyChanged("CanAfficheSpectre"); }
        }
        public bool FlagAfficheSpectre
        {
            get { return flagAfficheSpectre; }
            set
            {
                flagAfficheSpectre = value;
                // UpdateSimulation runs before the notification, and only when no batch update
                // holds bloc.
                if (!bloc) UpdateSimulation();
                RaisePropertyChanged("FlagAfficheSpectre");
            }
        }
        #endregion
        #region Variables Commandes

        private RelayCommand ajouterExerciceSpectreBibliothequeImpl;
        private RelayCommand ajouterExerciceSpectreFichierImpl;
        private RelayCommand ouvrirExerciceSpectreFichierImpl;
        /// <summary>
        /// Holds only string values, since the setter stores value as String.
        /// </summary>
        private object selectedExerciceItem;
        #endregion
        #endregion

    }
}
