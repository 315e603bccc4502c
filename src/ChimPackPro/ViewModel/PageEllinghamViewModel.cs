/*
 * Backs the Ellingham diagram page by setting up a 2D graph of standard reaction Gibbs energy
 * against temperature and binding the O2 and Cl2 diagram and exercise lists from ChimPackDB to
 * ListeHelper. Editor and import commands are turned into DlogMessage requests sent through the
 * MVVM Light messenger. A diagram becomes SimulationGraphe when it is picked by title or loaded
 * from a file, and both paths end in UpdateSimulation. Saving to a file or to the library happens
 * only after PrepareToSave on the current diagram returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using JalteNex;
using Thermo;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using static JalteNex.MolUtilities;
using static JalteNex.MiscUtilities;
using TelbeTra;
using TelriTia;
using EvroZa;
using Simulation;
using Orbitales;
using Composants;
using ChimPackPro.DataBase;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace ChimPackPro.ViewModel
{
    public class PageEllinghamViewModel:PageBaseGrapheViewModel
    {
        #region Constructeur
        public PageEllinghamViewModel():base("TableEllingham")
        {
            bloc = true;
            GrapheIdentifier = "EllinghamGraphe";
            // The x axis spans 0 to 2000 K and the y axis spans -1000 to 100 kJ/mol. The y label
            // markup spells ΔrG° (kJ.mol-1).
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier,
                                                "Diagramme d'Ellingham",
                                                "T (K)",
                                                new EchelleParam(0, 2000),
                                                @"<[symbol]D/><[down]r/>G<[up]0/> (kJ.mol<[up]-1/>)",
                                                new EchelleParam(-1000, 100));
            // The page starts with a new DiagrammeEllingham as its current simulation, before any
            // diagram is chosen.
            SimulationGraphe = new DiagrammeEllingham();
            bloc = false;
        }
        #endregion

        #region Méthodes
        public override void OnLoaded()
        {
            // Copies the database lists into ListeHelper and registers O2 and Cl2 as library
            // folders. The Collection exercise list is loaded but is not added as a folder.
            ListeHelper.ListeEllinghamO2 = DataBase.ChimPackDB.ListeEllinghamO2;
            ListeHelper.ListeEllinghamCl2 = DataBase.ChimPackDB.ListeEllinghamCl2;
            ListeDossiers.Add("O2");
            ListeDossiers.Add("Cl2");
            ListeHelper.ListeExerciceEllinghamO2 = DataBase.ChimPackDB.ListeExerciceEllinghamO2;
            ListeHelper.ListeExerciceEllinghamCl2 = DataBase.ChimPackDB.ListeExerciceEllinghamCl2; 
            ListeHelper.ListeExerciceEllinghamCollection = DataBase.ChimPackDB.ListeExerciceEllinghamCollection;
        }
        protected override void ExecuteShowEditeur()
        {
            // Each Execute method only sends a DlogMessage tagged with this view model. Opening
            // the matching dialog is left to whichever recipient is registered for that message.
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurEllingham));
        }
        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterEllinghamBibliotheque));
        }
        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterEllinghamFichier));
        }
        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceEllinghamBibliotheque));
        }

        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceEllinghamFichier));
        }
        // Méthode de mise à jour de la liste
        public override void UpdateBibliothequeExercice(string dossier)
        {
            // Reloads from the database only the exercise list named by dossier. Any other folder
            // name leaves every list unchanged.
            switch (dossier)
            {
                case "O2":
                    ListeHelper.ListeExerciceEllinghamO2 = DataBase.ChimPackDB.ListeExerciceEllinghamO2;
                    break;
                case "Cl2":
                    ListeHelper.ListeExerciceEllinghamCl2 = DataBase.ChimPackDB.ListeExerciceEllinghamCl2;
                    break;
                case "Collection":
                    ListeHelper.ListeExerciceEllinghamCollection = DataBase.ChimPackDB.ListeExerciceEllinghamCollection;
                    break;
            }
        }
        public override void UpdateBibliotheque(string dossier, string name)
        {
            // The base update runs first. The diagram is then stored only if PrepareToSave
            // succeeds, and only the O2 or Cl2 list is reloaded, so any other folder name stores
            // the diagram without refreshing a list.
            base.UpdateBibliotheque(dossier, name);
            if (SimulationGraphe.PrepareToSave())
            {
                DataBase.ChimPackDB.Add(SimulationGraphe as DiagrammeEllingham);
                switch (dossier)
                {
                    case "O2":
                        ListeHelper.ListeEllinghamO2 = DataBase.ChimPackDB.ListeEllinghamO2;
                        break;
                    case "Cl2":
                        ListeHelper.ListeEllinghamCl2 = DataBase.ChimPackDB.ListeEllinghamCl2;
                        break;
                }
            }
        }
        public override void Save(string fileName)
        {
            if (SimulationGraphe.PrepareToSave())
            {
                // Nothing is written when PrepareToSave returns false.
                DiagrammeEllingham.Save(SimulationGraphe as DiagrammeEllingham, fileName);
            }
        }
        public override void Load(string fileName)
        {
            var tmp = DiagrammeEllingham.Load(fileName);
            // Load returns a tuple. A null first item leaves the current diagram and the graph
            // untouched.
            if (tmp.Item1 != null)
            {
                SimulationGraphe = tmp.Item1;
                UpdateSimulation();
            }
        }
        #endregion

        #region Propriétés
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (value != null)
                {
                    // The selected value is cast to string and used as a title to fetch the
                    // diagram from the database, so a non-string selection throws
                    // InvalidCastException.
                    SimulationGraphe = ChimPackDB.DiagrammeEllinghamByTitre((string)value);
                    UpdateSimulation();
                }
                // Clearing the field and raising the change straight away leaves nothing selected,
                // so picking the same title again still reaches this setter.
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }
        #endregion

        public override void UpdateSimulation()
        {
            base.UpdateSimulation();
            bloc = true;
            // Marks the graph trace as final before Simuler(true) runs for the new diagram.
            Graphe2DVM.TraceDefinitif = true;
            bloc = false;
            Simuler(true);
        }
    }
}
