/*
 * Drives the stability diagram page: a 2D graph with log(p1) and log(p2) axes over a
 * Thermo.StabilityDiagram held in SimulationGraphe. A diagram can come from the database by title,
 * from a file or from another diagram, and each of these paths ends in UpdateSimulation.
 * UpdateSimulation copies the title, folder, exercise texts and temperature into bindable
 * properties and simulates again. The bloc flag gates the Temperature setter: while it is set, a
 * value is only stored, and otherwise the value triggers a recalculation that can be refused.
 * Requests for the editor and for library or file additions go out as messenger dialog messages.
 */
using ChimPackPro.DataBase;
using Composants;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using System;
using Thermo;

namespace ChimPackPro.ViewModel
{
    public class PageStabilityViewModel : PageBaseGrapheViewModel
    {

        #region ATTRIBUTS

        #region ATTRIBUTS PUBLIQUES       

        #endregion
        #region ATTRIBUTS PRIVES
        private double minT;
        private double maxT;
        private double temperature;
        #endregion

        #endregion

        #region CONSTRUCTEUR
        public PageStabilityViewModel()
            : base("TableStability")
        {
            bloc = true;
            GrapheIdentifier = "StabilityGraphe";
            // Both axes span -100 to 0; the third axis kind is NONTRACE with an empty label.
            Graphe2DVM = new EvroZa.Graphe2DViewModel(GrapheIdentifier, "Diagramme de stabilité", "log(p1)", new EvroZa.EchelleParam(-100, 0), "log(p2)", new EvroZa.EchelleParam(-100, 0), EvroZa.GRANDEUR_AXE_YY.NONTRACE, "", null);
            SimulationGraphe = new Thermo.StabilityDiagram();
            // Set on the field, so no Recalcul runs for the default 1000.
            temperature = 1000.0;
            minT = 200.0;
            maxT = 6000.0;
            bloc = false;

        }
        #endregion
        #region METHODES
        #region METHODES PUBLIQUES     
        public override void OnLoaded()
        {            
            this.ListeHelper.ListeStability = DataBase.ChimPackDB.ListeStability;
            ListeDossiers.Add("Diagramme de stabilité");
            this.ListeHelper.ListeExerciceStability = DataBase.ChimPackDB.ListeExerciceStability;
            this.ListeHelper.ListeExerciceStabilityCollection = DataBase.ChimPackDB.ListeExerciceStabilityCollection;
            // Simulates the diagram already present when the page loads, such as the one built in
            // the constructor.
            if (SimulationGraphe != null)
            {
                SimulationGraphe.Simuler();
            }
        }

        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<JalteNex.DlogMessage>(this, JalteNex.DlogMessage.dlogEditeurStability));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<JalteNex.DlogMessage>(this, JalteNex.DlogMessage.dlogAjouterStabilityBibliotheque));
        }

        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<JalteNex.DlogMessage>(this, JalteNex.DlogMessage.dlogAjouterStabilityFichier));
        }

        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<JalteNex.DlogMessage>(this, JalteNex.DlogMessage.dlogAjouterExerciceStabilityBibliotheque));
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<JalteNex.DlogMessage>(this, JalteNex.DlogMessage.dlogAjouterExerciceStabilityFichier));
        }

        public override void UpdateBibliothequeExercice(String dossier)
        {
            // Refreshes only the exercise list named by the folder; null or any other name changes
            // nothing.
            if (dossier != null)
            {
                switch (dossier)
                {
                    case "Diagramme de stabilité":
                        this.ListeHelper.ListeExerciceStability = DataBase.ChimPackDB.ListeExerciceStability;
                        break;
                    case "Collection":
                        this.ListeHelper.ListeExerciceStabilityCollection = DataBase.ChimPackDB.ListeExerciceStabilityCollection;
                        break;
                }

            }
        }

        public override void UpdateBibliotheque(String dossier, string name)
        {
            base.UpdateBibliotheque(dossier, name);

            // The diagram is added to the database only when PrepareToSave succeeds, and the list
            // is refreshed only for the "Diagramme de stabilité" folder.
            if (SimulationGraphe.PrepareToSave())
            {
                DataBase.ChimPackDB.Add((Thermo.StabilityDiagram)SimulationGraphe);
                if (dossier != null)
                {
                     switch(dossier)
                {
                    case "Diagramme de stabilité":
                   this.ListeHelper.ListeStability = DataBase.ChimPackDB.ListeStability;
                break;
            }

                }
            }
        }
        public override void Save(String fileName)
        {
            // Nothing is written when PrepareToSave fails.
            if (SimulationGraphe.PrepareToSave())
            {

                Thermo.StabilityDiagram.Save((Thermo.StabilityDiagram)SimulationGraphe, fileName);
            }
        }

        public override void Load(String fileName)
        {
            // Only the first item of the returned tuple is used; when it is null the current
            // diagram is kept.
            var a = Thermo.StabilityDiagram.Load(fileName);
            if (a.Item1 != null)
            {
                SimulationGraphe = a.Item1;
                UpdateSimulation();
            }
        }

        public void Initialise(Thermo.StabilityDiagram stability)
        {
            // Builds a new diagram from the given one instead of holding the caller's object.
            SimulationGraphe = new Thermo.StabilityDiagram(stability);
            UpdateSimulation();
        }
        #endregion
        #region METHODES PRIVEES
        #endregion
        #endregion

        #region PROPRIETES

        #region PROPRIETES PUBLIQUES
        public Object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // After loading, the selection is reset to null, so the getter returns null and
                // picking the same title again triggers a new load.
                selectedItem = value;
                if (value != null)
                {
                    SimulationGraphe = DataBase.ChimPackDB.StabilityDiagramByTitre((String)value);
                    UpdateSimulation();
                }
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }
        public double Temperature
        {
            get
            {
                return temperature;
            }
            set
            {
                // While bloc is set (while UpdateSimulation copies from the diagram), the value is
                // stored without recalculation.
                if (bloc)
                {
                    temperature = value;
                }                
                else
                {
                    // If Recalcul fails, a message box is shown and the old temperature is kept;
                    // PropertyChanged is still raised so the binding reads the stored value back.
                    if (StabilityDiagram.Recalcul(value))
                    {
                        temperature = value;
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Erreur dans la Simulation");
                    }
                }                
                RaisePropertyChanged("Temperature");
            }
        }

        public Thermo.StabilityDiagram StabilityDiagram
        {
            // Cast of SimulationGraphe, null when no diagram is held.
            get { return ((Thermo.StabilityDiagram)SimulationGraphe); }
        }
        #endregion

        public override void UpdateSimulation()
        {
            base.UpdateSimulation();

            if (SimulationGraphe != null)
            {
                // bloc is raised so that the Temperature assignment below stores the diagram's T
                // without a Recalcul; it is lowered again before Simuler(true).
                bloc = true;
                // An empty title falls back to "Diagramme de stabilité" and an empty folder to
                // "Personnel".
                Titre = String.IsNullOrEmpty(StabilityDiagram.Titre) ? "Diagramme de stabilité" : StabilityDiagram.Titre;
                Dossier = String.IsNullOrEmpty(StabilityDiagram.Dossier) ? "Personnel" : StabilityDiagram.Dossier;
                Enonce = StabilityDiagram.EnonceExercice;
                Reponse = StabilityDiagram.ReponseExercice;
                Temperature = StabilityDiagram.T;
                // Tools stay available unless the diagram comes from an exercise.
                UseTool = ((Thermo.StabilityDiagram)SimulationGraphe).OrigineSimulation != ORIGINE_SIMULATION.EXERCICE;
                bloc = false;
                Simuler(true);
            }
        }
        #endregion


    }
}
