/*
 * Drives a page that plots distribution curves, percentage against pH, for a Repartition held in
 * the inherited SimulationGraphe. A Repartition enters by a library title, a file or a copy, and
 * each path ends in UpdateSimulation, which simulates and records whether the system has a
 * precipitation. The choice of y-axis quantity goes from updateChoix to Traitement, which asks the
 * Repartition to simulate that quantity or a user formula before the base processing runs. Library
 * folders "Acide" and "Complexation-précipitation" are read at construction and again in OnLoaded.
 */
namespace ChimPackPro.ViewModel
{
    using EvroZa;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using JalteNex;
    using Orbitales;
    using System.Windows;
    using System.Windows.Controls;
    using ChimSol;
    using Simulation;
    using DataBase;
    public class PageRepartitionViewModel : PageBaseGrapheViewModel
    {
        #region variables

        /// <summary>
        /// Mirrors the PossedePcpt flag of the current Repartition, and is set on every
        /// UpdateSimulation.
        /// </summary>
        private bool isPcpt = false;


        #endregion

        #region Constructeur 

        public PageRepartitionViewModel() : base("TableRepartition")
        {
            // bloc stays raised while the graph and an empty Repartition are created.
            bloc = true;
            
            GrapheIdentifier = "RepartitionGraphe";
            // The x-axis runs from pH 0 to 14 and the y-axis from 0 to 100 percent.
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Courbes de répartition", "pH", new EchelleParam(0, 14), "%", new EchelleParam(0, 100), EvroZa.GRANDEUR_AXE_YY.NONTRACE);
            

            SimulationGraphe = new Repartition();
            
            ListeHelper.ListeRepartitionAcide = DataBase.ChimPackDB.ListeRepartitionAcide;
            ListeHelper.ListeRepartitionCplx = DataBase.ChimPackDB.ListeRepartitionCplx;

            ListeDossiers.Add("Acide");
            ListeDossiers.Add("Complexation-précipitation");
            isPcpt = false;

            bloc = false;
        }
        #endregion

        #region Interface ListeHelper

        /// <summary>
        /// Reads both library lists and all four exercise lists (acid, complexation, redox and
        /// collection) from the database.
        /// </summary>
        public override void OnLoaded()
        {
            ListeHelper.ListeRepartitionAcide = DataBase.ChimPackDB.ListeRepartitionAcide;
            ListeHelper.ListeRepartitionCplx = DataBase.ChimPackDB.ListeRepartitionCplx;

            ListeDossiers.Add("Acide");
            ListeDossiers.Add("Complexation-précipitation");


            ListeHelper.ListeExerciceRepartitionAcide = DataBase.ChimPackDB.ListeExercicesRepartitionAcide;
            ListeHelper.ListeExerciceRepartitionCplx = DataBase.ChimPackDB.ListeExercicesRepartitionCplx;
            ListeHelper.ListeExerciceRepartitionRedox = DataBase.ChimPackDB.ListeExercicesRepartitionRedox;
            ListeHelper.ListeExerciceCollection = DataBase.ChimPackDB.ListeExercicesRepartitionCollection;


        }

        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurRepartition));
        }

        public void Initialise(Repartition newRepartition)
        {
            SimulationGraphe = new Repartition(newRepartition);
            UpdateSimulation();
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterRepartitionBibliotheque));
        }

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterRepartitionFichier));
        }

        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceRepartitionBibliotheque));
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceRepartitionFichier));
        }

        /// <summary>
        /// The entry is stored only if PrepareToSave accepts it, and the folder name then picks
        /// which library list is read back; for a name matching no case the entry is stored but no
        /// list is refreshed.
        /// </summary>
        public override void UpdateBibliotheque(string dossier,string name)
        {
            base.UpdateBibliotheque(dossier,name);
            if (SimulationGraphe.PrepareToSave())
            {
                DataBase.ChimPackDB.Add((Repartition)SimulationGraphe);
                switch (dossier)
                {
                    case "Acide":
                        ListeHelper.ListeRepartitionAcide = DataBase.ChimPackDB.ListeRepartitionAcide;
                        break;
                    case "Complexation-précipitation":
                        ListeHelper.ListeRepartitionCplx = DataBase.ChimPackDB.ListeRepartitionCplx;
                        break;
                    case "Rédox":
                        ListeHelper.ListeRepartitionRedox = DataBase.ChimPackDB.ListeRepartitionRedox;
                        break;
                }
            }


        }

        /// <summary>
        /// Each known folder refreshes its own exercise list; other names do nothing.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            switch (dossier)
            {
                case "Acide":
                    ListeHelper.ListeExerciceRepartitionAcide = DataBase.ChimPackDB.ListeExercicesRepartitionAcide;
                    break;
                case "Complexation-précipitation":
                    ListeHelper.ListeExerciceRepartitionCplx = DataBase.ChimPackDB.ListeExercicesRepartitionCplx;
                    break;
                case "Rédox":
                    ListeHelper.ListeExerciceRepartitionRedox = DataBase.ChimPackDB.ListeExercicesRepartitionRedox;
                    break;
                case "Collection":
                    ListeHelper.ListeExerciceCollection = DataBase.ChimPackDB.ListeExercicesRepartitionCollection;
                    break;
            }
        }

        /// <summary>
        /// When PrepareToSave rejects the simulation, no file is written.
        /// </summary>
        public override void Save(string fileName)
        {
            if (SimulationGraphe.PrepareToSave())
            {
                Repartition.Save((Repartition)SimulationGraphe, fileName);
            }
        }

        /// <summary>
        /// On a null Repartition from Load the page keeps its current simulation; the second tuple
        /// item is not read here.
        /// </summary>
        public override void Load(string fileName)
        {
            Tuple<Repartition, string> load = Repartition.Load(fileName);
            if (load.Item1 != null)
            {
                SimulationGraphe = load.Item1;
                UpdateSimulation();
            }
        }

        #endregion

        #region Interface XAML


        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // The lookup result is assigned as it is, without a null check, before the
                    // simulation is rerun.
                    SimulationGraphe = DataBase.ChimPackDB.RepartitionByTitre((string)value);
                    UpdateSimulation();
                }
                // The selection is cleared after each pick and the change announced, so the list
                // is told that nothing is selected.
                selectedItem = null;
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }
        

        /// <summary>
        /// Force le recalcul de la simulation
        /// </summary>
        public override void UpdateSimulation()
        {
            base.UpdateSimulation();
            // The simulation runs before IsPcpt is read, and IsPcpt is false whenever no
            // Repartition is loaded.
            Simuler(true);
            IsPcpt = SimulationGraphe != null && ((Repartition)SimulationGraphe).PossedePcpt;
            MessageFonction = "Patience, ça va venir !";
        }

        public bool IsPcpt
        {
            get { return isPcpt; }
            set
            {
                isPcpt = value;
                RaisePropertyChanged(nameof(IsPcpt));
            }
        }

        #endregion


        protected override void updateChoix(int oldChoix, bool force)
        {

            // Each ChoixAxe value from 0 to 7 picks one quantity for the axis, and 8 picks a
            // user-typed function. Any other value falls back to the percentages of code 0.
            GRANDEUR g = GRANDEUR.PCT;
            TRAITEMENT t = TRAITEMENT.AUCUN;
            switch (ChoixAxe)
            {
                case 0:
                    g = GRANDEUR.PCT;
                    break;
                case 1:
                    g = GRANDEUR.CONCENTRATION;
                    break;
                case 2:
                    g = GRANDEUR.LOGS;
                    break;
                case 3:
                    g = GRANDEUR.S;
                    break;
                case 4:
                    g = GRANDEUR.LOGC;
                    break;
                case 5:
                    g = GRANDEUR.C;
                    break;
                case 6:
                    g = GRANDEUR.PS;
                    break;
                case 7:
                    // Codes 3 and 7 both select GRANDEUR.S; for example ChoixAxe 2 gives LOGS, and
                    // the processing passed on is always AUCUN.
                    g = GRANDEUR.S;
                    break;
                case 8:
                    g = GRANDEUR.PERSO;
                    break;
            }

            // Only code 8 switches Traitement into the user-formula path.
            IsFonction = ChoixAxe == 8;
            Traitement(force, g, t);

        }


        public override void Traitement(bool force, GRANDEUR grandeur, TRAITEMENT traitement, string formuleOrigine = "", string formule = "")
        {

            // Nothing is done until a simulation has produced a y quantity.
            if (SimulationGraphe.Resultats.GrandeurY == null) return;
            if (IsFonction)
            {
                string f = Fonction;
                string v = "";
                if (String.IsNullOrEmpty(Fonction))
                {
                    return;
                }

                // A formula without '=' leaves the graph unchanged. With one, the text is split at
                // '=': "a=b+c" gives variable "a" and formula "b+c", and only the first two pieces
                // are used, so "a=b=c" gives formula "b".
                if (Fonction.Contains("="))
                {
                    string[] s = Fonction.Split('=');
                    v = s[0];
                    f = s[1];
                    ((Repartition)SimulationGraphe).Simuler(grandeur, f, v, null, FLAG_AXE.Y);
                    Traitement(TRAITEMENT.AUCUN, FLAG_AXE.Y, "", "");
                    return;
                }
            }
            else
            {
                // A new simulation runs only when the chosen quantity differs from the one already
                // on the y-axis; picking PCT while PCT is plotted does nothing.
                if (SimulationGraphe.Resultats.GrandeurY.Item1 != grandeur)
                {
                    ((Repartition)SimulationGraphe).Simuler(grandeur);
                    Traitement(traitement, FLAG_AXE.Y, "", "");
                }
            }




        }

        protected override void ExecuteValiderFonction()
        {
        }

    }
}
