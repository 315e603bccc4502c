/*
 * Hosts a graph of a two-compound UNIFAC simulation and reruns it as the user picks compounds. The
 * Binaire setter must supply the simulated mixture first, because Prepare and Finalise both work
 * on that object. Each compound selection is copied into MoleculeUnifac1 or MoleculeUnifac2. Once
 * both are set, Finalise resets the mixture, applies the model choice and the two formulas, then
 * simulates and redraws the graph.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

using JalteNex;

namespace ChimPackPro
{
    public class DlogUnifacViewModel:DlogEditeurGrapheBaseViewModel
    {
        /// <summary>
        /// Only the Binaire setter assigns this field, so it must be set before Prepare, Finalise
        /// or a compound selection runs a simulation.
        /// </summary>
        private Thermo.Binaire binaire;
        /// <summary>
        /// Holds the raw list selection, which may be null, while moleculeUnifac1 keeps the last
        /// non-null choice.
        /// </summary>
        private string selectedMoleculeUnifac1;
        private string selectedMoleculeUnifac2;
        private System.Collections.Specialized.StringCollection listeMoleculesUnifac;
        private string moleculeUnifac1;
        private string moleculeUnifac2;
        private bool modifiedUnifac;
        /// <summary>
        /// The temperature axis starts at 0–100 and the mole fraction axis at 0–1. ModifiedUnifac
        /// starts true, so the first simulation uses UNIFACMODIFIED unless the user changes it.
        /// </summary>
        public DlogUnifacViewModel()
        {
            GrapheIdentifier = "DiagrammeUnifac";
            Simulation = new Thermo.Binaire();
            Graphe2DVM = new EvroZa.Graphe2DViewModel(GrapheIdentifier, "Modélisation", "Température", new EvroZa.EchelleParam() { Echelle = EvroZa.ECHELLE.IMPOSE, Min = 0.0, Max = 100.0 }, "Fraction molaire", new EvroZa.EchelleParam() { Echelle = EvroZa.ECHELLE.IMPOSE, Min = 0.0, Max = 1.0 }, EvroZa.GRANDEUR_AXE_YY.NONTRACE, "", null);
            listeMoleculesUnifac = DataBase.ChimPackDB.ListeCorpsPurUnifac();
            modifiedUnifac = true;
        }
        // propriétés
        #region propriétés
        public Thermo.Binaire Binaire
        {
            set
            {
                // A null value yields an empty mixture rather than a null field, so later Simuler
                // calls have an object to work on.
                binaire = value == null ? new Thermo.Binaire() : new Thermo.Binaire(value);
                _reserve = new Thermo.Binaire(value);
                // Loading a mixture is not a user edit, so the change flag is cleared after both
                // copies are made.
                Modif = false;
            }
            get { return binaire; }
        }
        public System.Collections.Specialized.StringCollection ListeMoleculesUnifac
        {
            get { return listeMoleculesUnifac; }
            set { listeMoleculesUnifac = value; RaisePropertyChanged("ListeMoleculesUnifac"); }
        }
        public string MoleculeUnifac1
        {
            get { return moleculeUnifac1; }
            set { moleculeUnifac1 = value; RaisePropertyChanged("MoleculeUnifac1"); }
        }
        public string MoleculeUnifac2
        {
            get { return moleculeUnifac2; }
            set { moleculeUnifac2 = value; RaisePropertyChanged("MoleculeUnifac2"); }
        }
        public string SelectedMoleculeUnifac1
        {
            get
            {
                return selectedMoleculeUnifac1;
            }
            set
            {
                selectedMoleculeUnifac1 = value;
                // A null selection, such as one raised while the list is refreshed, keeps the
                // previous compound and triggers no simulation.
                if (value != null)
                {
                    MoleculeUnifac1 = selectedMoleculeUnifac1;
                    // The simulation needs both compounds, so picking only the first one does
                    // nothing until the second is chosen.
                    if (moleculeUnifac1 != null && moleculeUnifac2 != null)
                        Finalise();
                }
                RaisePropertyChanged("SelectedMoleculeUnifac1");
            }
        }
        public string SelectedMoleculeUnifac2
        {
            get
            {
                return selectedMoleculeUnifac2;
            }
            set
            {
                selectedMoleculeUnifac2 = value;
                if (value != null)
                {
                    MoleculeUnifac2 = selectedMoleculeUnifac2;
                    // Either selection can complete the pair, so this mirrors the check in
                    // SelectedMoleculeUnifac1.
                    if (moleculeUnifac1 != null && moleculeUnifac2 != null)
                        Finalise();
                }
                RaisePropertyChanged("SelectedMoleculeUnifac2");
            }
        }
        /// <summary>
        /// Finalise reads this flag to choose between UNIFACMODIFIED and UNIFAC. Changing it alone does
        /// not rerun the simulation; it takes effect at the next compound selection.
        /// </summary>
        public bool ModifiedUnifac
        {
            get { return modifiedUnifac; }
            set 
            { 
                modifiedUnifac = value;
                RaisePropertyChanged("ModifiedUnifac");
            }
        }
        #endregion
        // méthodes
        #region méthodes

        public void Prepare()
        {
            binaire.FlagAffichage = Thermo.BINAIRE_AFFICHE.DIAGRAMME;
            // Simuler runs before the limits and labels are set, so those values apply to the
            // fresh Resultats object.
            binaire.Simuler();
            // Fixation des valeurs limites en X et en Y
            binaire.Resultats.ImposeSurX(0.0, 1.0);
            binaire.Resultats.ImposeSurY(0.0, 1.0);
            // Initialisation du titre
            binaire.Resultats.Titre = "Modélisation : " + binaire.FormuleA + "/" + binaire.FormuleB;
            // Initialisation des tuples associés aux grandeurs X et Y
            binaire.Resultats.GrandeurX = new Tuple<Simulation.GRANDEUR, string>(Binaire.GrandeurAbscisse == Thermo.BINAIRE_UNITE.MOLAIRE ? global::Simulation.GRANDEUR.X : global::Simulation.GRANDEUR.FRACTIONMASSIQUE, binaire.FormuleB + "(liquide)");
            binaire.Resultats.GrandeurY = new Tuple<Simulation.GRANDEUR, string>(Binaire.GrandeurAbscisse == Thermo.BINAIRE_UNITE.MOLAIRE ? global::Simulation.GRANDEUR.FRACTIONMOLAIREY : global::Simulation.GRANDEUR.FRACTIONMASSIQUE, binaire.FormuleB + "(gaz)");

            Graphe2DVM.TraceDefinitif = true;
            Graphe2DVM.MiseAJour(binaire.Resultats, null, true);
            Graphe2DVM.Constructions.setAction(EvroZa.ACTION.aucune);
        }
        public void Finalise()
        {
            // Clearing first stops results from the previous pair from mixing with the new model,
            // origin and formulas set below.
            binaire.Effacer();
            binaire.OrigineSimulation = global::Simulation.ORIGINE_SIMULATION.BDD_UNIFAC;
            binaire.GrandeurBinaire = ModifiedUnifac ? Thermo.BINAIRE.UNIFACMODIFIED : Thermo.BINAIRE.UNIFAC;
            binaire.FormuleA = MoleculeUnifac1;
            binaire.FormuleB = MoleculeUnifac2;
            miseAJourGraphe();
        }

        private void miseAJourGraphe()
        {
            Binaire.Simuler();
            Graphe2DVM.MiseAJour(Binaire.Resultats, null, true);
            Graphe2DVM.Constructions.setAction(EvroZa.ACTION.aucune);
            // Raising these names makes any bindings reread the axis limits after the graph
            // rescales to the new results.
            RaisePropertyChanged("MinX");
            RaisePropertyChanged("MaxX");
            RaisePropertyChanged("MinY");
            RaisePropertyChanged("MaxY");
            RaisePropertyChanged("MinYY");
            RaisePropertyChanged("MaxYY");
        }
        public bool TraiteContextMenu(ContextMenuTag tag)
        {
            return Graphe2DVM.TraiteContextMenu(tag);
        }
        #endregion
    }
}
