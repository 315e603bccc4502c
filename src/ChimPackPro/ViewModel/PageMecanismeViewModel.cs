/*
 * Drives a kinetics page in which a reaction mechanism, held in the inherited SimulationGraphe as
 * a Cinetique.Mecanisme, is plotted as concentration against time. A mechanism enters by a library
 * pick (SelectedItem), a file (Load) or a copy (Initialise), and each path ends in
 * UpdateSimulation. UpdateSimulation copies up to four species names with their initial
 * concentrations and up to four rate constants into bindable properties. When the user later edits
 * one of the C or K values, the setter writes it back into the mechanism's steps and resimulates.
 * The shared bloc flag keeps those write-backs off while the page itself is filling the
 * properties.
 */
namespace ChimPackPro.ViewModel
{
    using EvroZa;
    using System;
    using System.Collections.ObjectModel;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using JalteNex;
    using System.Windows;
    using System.Windows.Controls;
    using Cinetique;
    using ChimPackPro.DataBase;
    public class PageMecanismeViewModel : PageBaseGrapheViewModel
    {
        #region variables

        /// <summary>
        /// Set by UpdateSimulation from the species count: the third and fourth species exist only
        /// when these are true, and C3 and C4 push edits into the mechanism only then.
        /// </summary>
        private bool useE3 = false;
        private bool useE4 = false;

        /// <summary>
        /// Set from the reaction count; K2 to K4 push edits into the mechanism only while the
        /// matching flag is true, and K1 has no flag because the first reaction is always read.
        /// </summary>
        private bool useK2 = false;
        private bool useK3 = false;
        private bool useK4 = false;

        /// <summary>
        /// Species names and initial concentrations for step indices 0 to 3, filled from the
        /// mechanism by UpdateSimulation.
        /// </summary>
        private string e1;
        private string e2;
        private string e3;
        private string e4;

        private double c1;
        private double c2;
        private double c3;
        private double c4;
        /// <summary>
        /// Rate constants for reaction indices 0 to 3, filled from the mechanism by
        /// UpdateSimulation.
        /// </summary>
        private double k1;
        private double k2;
        private double k3;
        private double k4;

        #endregion

        #region Constructeur 

        public PageMecanismeViewModel() : base("TableMecanisme")
        {
            // bloc is raised while the graph and the first mechanism are built, so no property
            // setter can reach a simulation that is still being set up.
            bloc = true;

            GrapheIdentifier = "MecanismeGraphe";
            // The axes run from 0 to 100 for time and from 0 to 1 for concentration until a
            // simulation sets them otherwise.
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Etude d'une mécanisme", "Temps (unité arbitraire)", new EchelleParam(0, 100), "Concentration (mol/L)", new EchelleParam(0, 1), EvroZa.GRANDEUR_AXE_YY.NONTRACE);

            SimulationGraphe = new Mecanisme();

            bloc= false;
        }
        #endregion

        #region Interface ListeHelper

        /// <summary>
        /// Refreshes the library mechanisms, the personal ones and both exercise lists from the
        /// database, and registers the single "Mécanisme" folder.
        /// </summary>
        public override void OnLoaded()
        {
            ListeHelper.ListeMecanisme = DataBase.ChimPackDB.ListeMecanisme;
            ListeHelper.ListeMecanismePersonnel = DataBase.ChimPackDB.ListeMecanismePersonnel;
            ListeDossiers.Add("Mécanisme");
            ListeHelper.ListeExerciceMecanisme = DataBase.ChimPackDB.ListeExerciceMecanisme;

            ListeHelper.ListeExerciceMecanismeCollection = DataBase.ChimPackDB.ListeExerciceMecanismeCollection;
        }

        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send<GenericMessage<DlogMessage>>(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurMecanisme));
        }



        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterMecanismeBibliotheque));
        }

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterMecanismeFichier));
        }

        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceMecanismeBibliotheque));
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceMecanismeFichier));
        }

        /// <summary>
        /// Only the "Mécanisme" and "Collection" folders refresh a list; any other folder name
        /// leaves all lists as they are.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            switch (dossier)
            {
                case "Mécanisme":
                    ListeHelper.ListeExerciceMecanisme = DataBase.ChimPackDB.ListeExerciceMecanisme;
                    break;
                case "Collection":
                    ListeHelper.ListeExerciceMecanismeCollection = DataBase.ChimPackDB.ListeExerciceMecanismeCollection;
                    break;
            }
        }


        /// <summary>
        /// The base class handles the folder and name first; the mechanism is then stored only if
        /// PrepareToSave accepts it, and afterwards the personal list is read back so the view
        /// includes the new entry.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            base.UpdateBibliotheque(dossier, name);
            if (SimulationGraphe.PrepareToSave())
            {
                DataBase.ChimPackDB.Add((Cinetique.Mecanisme)SimulationGraphe);
                ListeHelper.ListeMecanismePersonnel = DataBase.ChimPackDB.ListeMecanismePersonnel;
                
            }
        }

        /// <summary>
        /// Nothing is written to the file when PrepareToSave returns false.
        /// </summary>
        public override void Save(string fileName)
        {
            if (SimulationGraphe.PrepareToSave())
            {
                Cinetique.Mecanisme.Save((Cinetique.Mecanisme)SimulationGraphe, fileName);
            }
        }

        /// <summary>
        /// Load returns the mechanism together with a string that is not read here; on a null
        /// mechanism the current simulation and all fields stay unchanged.
        /// </summary>
        public override void Load(string fileName)
        {
            Tuple<Cinetique.Mecanisme, string> load = Cinetique.Mecanisme.Load(fileName);
            if (load.Item1 != null)
            {
                SimulationGraphe = load.Item1;
                UpdateSimulation();
            }
        }

        #endregion


        /// <summary>
        /// Builds a new Mecanisme from the one given rather than storing it, then fills the page
        /// from it.
        /// </summary>
        public void Initialise(Cinetique.Mecanisme newMecanisme)
        {
            SimulationGraphe = new Cinetique.Mecanisme(newMecanisme);
            UpdateSimulation();
        }


        #region Interface XAML



        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // The library entry is looked up by its title. Reactions, constants and
                    // concentrations are then recompiled, and the simulated time is set to TMax,
                    // before the graph is refreshed.
                    // A title no row holds gives null: the current mechanism stays.
                    Cinetique.Mecanisme mecanisme = DataBase.ChimPackDB.MecanismeByTitre((string)value);
                    if (mecanisme != null)
                    {
                        SimulationGraphe = mecanisme;
                        ((Cinetique.Mecanisme)SimulationGraphe).SetReactionsSousFormeCompilee(((Cinetique.Mecanisme)SimulationGraphe).Reactions);
                        ((Cinetique.Mecanisme)SimulationGraphe).SetConstantesSousFormeCompilee(((Cinetique.Mecanisme)SimulationGraphe).Constantes);
                        ((Cinetique.Mecanisme)SimulationGraphe).SetConcentrationsSousFormeCompilee(((Cinetique.Mecanisme)SimulationGraphe).Concentrations);
                        ((Cinetique.Mecanisme)SimulationGraphe).TempsSimulation = ((Cinetique.Mecanisme)SimulationGraphe).TMax;
                        UpdateSimulation();
                    }
                }
                // After a pick the stored selection goes back to null and the change is announced,
                // so the list is told the selection is cleared once the mechanism is loaded.
                selectedItem = null;
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }



        public bool UseE3
        {
            get { return useE3; }
            set
            {
                useE3 = value;
                RaisePropertyChanged("UseE3");
            }
        }

        public bool UseE4
        {
            get { return useE4; }
            set
            {
                useE4 = value;
                RaisePropertyChanged("UseE4");
            }
        }

        public bool UseK2
        {
            get { return useK2; }
            set
            {
                useK2 = value;
                RaisePropertyChanged("UseK2");
            }
        }

        public bool UseK3
        {
            get { return useK3; }
            set
            {
                useK3 = value;
                RaisePropertyChanged("UseK3");
            }
        }

        public bool UseK4
        {
            get { return useK4; }
            set
            {
                useK4 = value;
                RaisePropertyChanged("UseK4");
            }
        }


        public string E1
        {
            get { return e1; }
            set
            {
                e1 = value;
                RaisePropertyChanged("E1");
            }
        }

        public string E2
        {
            get { return e2; }
            set
            {
                e2 = value;
                RaisePropertyChanged("E2");
            }
        }

        public string E3
        {
            get { return e3; }
            set
            {
                e3 = value;
                RaisePropertyChanged("E3");
            }
        }

        public string E4
        {
            get { return e4; }
            set
            {
                e4 = value;
                RaisePropertyChanged("E4");
            }
        }


        /// <summary>
        /// C1 and C2 always belong to an existing species, so apart from bloc they write to steps 0
        /// and 1 with no further condition.
        /// </summary>
        public double C1
        {
            get { return c1; }
            set
            {
                c1 = value;
                if (!bloc)
                {
                    ((Cinetique.Mecanisme)SimulationGraphe).Etapes.SetC0(0,C1,false);
                    // Simuler(true) runs after every accepted edit, so one slider move gives one
                    // new simulation.
                    Simuler(true);
                }
                RaisePropertyChanged("C1");
            }
        }

        public double C2
        {
            get { return c2; }
            set
            {
                c2 = value;
                if (!bloc)
                {
                    ((Cinetique.Mecanisme)SimulationGraphe).Etapes.SetC0(1, C2, false);
                    Simuler(true);
                }
                RaisePropertyChanged("C2");
            }
        }

        public double C3
        {
            get { return c3; }
            set
            {
                c3 = value;
                // UseE3 is checked so that a value typed while the mechanism has fewer than three
                // species never reaches index 2 of the steps.
                if (!bloc && UseE3)
                {
                    ((Cinetique.Mecanisme)SimulationGraphe).Etapes.SetC0(2, C3, false);
                    Simuler(true);
                }
                RaisePropertyChanged("C3");
            }
        }

        public double C4
        {
            get { return c4; }
            set
            {
                c4 = value;
                // Same rule as C3, for the fourth species at index 3.
                if (!bloc && UseE4)
                {
                    ((Cinetique.Mecanisme)SimulationGraphe).Etapes.SetC0(3, C4, false);
                    Simuler(true);
                }
                RaisePropertyChanged("C4");
            }
        }


        public double K1
        {
            get { return k1; }
            set
            {
                k1 = value;
                if (!bloc)
                {
                    ((Cinetique.Mecanisme)SimulationGraphe).Etapes.SetK(0, k1);
                    Simuler(true);
                }
                RaisePropertyChanged("K1");
            }
        }

        public double K2
        {
            get { return k2; }
            set
            {
                k2 = value;
                // K2 to K4 follow the C3 and C4 pattern: a constant is written only when its
                // reaction exists, at index 1, 2 or 3.
                if (!bloc && UseK2)
                {
                    ((Cinetique.Mecanisme)SimulationGraphe).Etapes.SetK(1, k2);
                    Simuler(true);
                }
                RaisePropertyChanged("K2");
            }
        }

        public double K3
        {
            get { return k3; }
            set
            {
                k3 = value;
                if (!bloc && UseK3)
                {
                    ((Cinetique.Mecanisme)SimulationGraphe).Etapes.SetK(2, k3);
                    Simuler(true);
                }
                RaisePropertyChanged("K3");
            }
        }

        public double K4
        {
            get { return k4; }
            set
            {
                k4 = value;
                if (!bloc && UseK4)
                {
                    ((Cinetique.Mecanisme)SimulationGraphe).Etapes.SetK(3, k4);
                    Simuler(true);

                }
                RaisePropertyChanged("K4");
            }
        }

        /// <summary>
        /// Force le recalcul de la simulation
        /// </summary>
        public override void UpdateSimulation()
        {
            // The base update runs first, and the fields are then refreshed from whatever
            // mechanism SimulationGraphe now holds.
            base.UpdateSimulation();
            if(SimulationGraphe != null )
            {
                // Initialisation des espèces
                bloc =true;
                E1 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetEspece(0);
                C1= ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetC0(0);
                E2 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetEspece(1);
                C2 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetC0(1);
                // For a mechanism with only two species UseE3 and UseE4 become false, and E3, E4,
                // C3 and C4 keep whatever they held before.
                UseE3 = ((Cinetique.Mecanisme)SimulationGraphe).NbEspece >= 3;
                if (((Cinetique.Mecanisme)SimulationGraphe).NbEspece >= 3) 
                {
                    E3 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetEspece(2);
                    C3 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetC0(2);
                }
                UseE4 = ((Cinetique.Mecanisme)SimulationGraphe).NbEspece >= 4;
                if (((Cinetique.Mecanisme)SimulationGraphe).NbEspece >= 4)
                {
                    E4 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetEspece(3);
                    C4 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetC0(3);
                }
                K1 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetK(0);
                // With NbReaction = 2, UseK2 is true and K2 is read from index 1, while UseK3 and
                // UseK4 are false and K3 and K4 keep their old values.
                UseK2 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.NbReaction >= 2;
                if (((Cinetique.Mecanisme)SimulationGraphe).Etapes.NbReaction >= 2)
                {
                    K2 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetK(1);
                }
                UseK3 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.NbReaction >= 3;
                if (((Cinetique.Mecanisme)SimulationGraphe).Etapes.NbReaction >= 3)
                {
                    K3 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetK(2);
                }
                UseK4 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.NbReaction >= 4;
                if (((Cinetique.Mecanisme)SimulationGraphe).Etapes.NbReaction >= 4)
                {
                    K4 = ((Cinetique.Mecanisme)SimulationGraphe).Etapes.GetK(3);
                }


                // bloc must be lowered again here, or no later edit to a C or K value would ever
                // reach the mechanism.
                bloc = false;
            }

            // This final simulation runs whether or not a mechanism was present, once all fields
            // hold the new values.
            Simuler(true);
        }

        #endregion


    }
}
