/*
 * Backs the dialog that edits a stability diagram, which is kept as a StabilityDiagram in the
 * inherited Simulation. The window's Stability setter copies an incoming diagram into Simulation
 * and calls Prepare, which loads the form and keeps a copy in _reserve; its getter calls Finalise,
 * which writes the form back into the diagram. restaure sends that copy through Messenger.Default,
 * and the window reloads it through the same setter. IsoT fills the two axis choice lists, and
 * setting a selection calls updateChoixX or updateChoixY, which rewrite the diagram's axis type
 * and the plot ranges, so the order in which these properties are set decides the final ranges.
 * Clicks on the element grid add ItemStability entries to SystemeListe through SelectMetal, and
 * each entry's species list is refreshed and validated through SplitButtonDB.
 */
using EvroZa;
using Classification;
using Composants;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Thermo;

namespace ChimPackPro
{
    /// <summary>
    /// Viewmodel de DlogEditeurStability
    /// </summary>
    public class DlogEditeurStabilityViewModel : DlogEditeurEditeurViewModel
    {
        #region Variables
        private string titreEquilibre;
        /// <summary>
        /// Prepare writes this directly; the Temperature setter turns any negative value into 1000.
        /// </summary>
        private double temperature;
        /// <summary>
        /// The constructor and Prepare write some of these range and grid-count fields directly, so
        /// no change notification is raised for those writes.
        /// </summary>
        private double minX;
        private double maxX;
        private int nbX;
        private double minY;
        private double maxY; 
        private int nbY;
        private ObservableCollection<string> listeChoixX;
        private ObservableCollection<string> listeChoixY;
        private string variable;
        /// <summary>
        /// Prepare writes this directly so that the IsoT setter's rebuild of the lists and ranges
        /// is skipped.
        /// </summary>
        private bool isoT;
        private string selectedItemChoixX;
        private string selectedItemChoixY;
        /// <summary>
        /// liste des systemes traités
        /// </summary>
        private ObservableCollection<ItemStability> systemeListe;
        /// <summary>
        /// sélectionné
        /// </summary>
        private int selectedSystemeIndex;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public DlogEditeurStabilityViewModel() : base()
        {
            // Simulation must exist before doInitialise, which calls Simulation.Effacer and,
            // through the selection setters, writes the axis types of Stability.
            Simulation = new StabilityDiagram();

            XMin = 0;
            XMax = 1000;
            YMin = -1000;
            YMax = 100;

            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Diagramme de stabilité",
                                                XLabel, new EchelleParam() { Echelle = ECHELLE.IMPOSE, Min = XMin, Max = XMax },
                                                YLabel, new EchelleParam(YMin, YMax),
                                                GRANDEUR_AXE_YY.NONTRACE, "", null);
            // Each imposed scale is widened by 0.01 on both ends, so X runs from -0.01 to 1000.01
            // and Y from -1000.01 to 100.01.
            Graphe2DVM.EchelleX.Impose(XMin - 0.01, XMax + 0.01);
            Graphe2DVM.EchelleY.Impose(YMin - 0.01, YMax + 0.01);

            // The collections must exist before doInitialise, because the IsoT setter clears and
            // refills them and doInitialise clears SystemeListe; a null list would throw there.
            listeChoixX = new ObservableCollection<string>();
            listeChoixY = new ObservableCollection<string>();

            systemeListe = new ObservableCollection<ItemStability>();

            doInitialise();

            // These are field writes with no notification, and the IsoT = false call below
            // overwrites four of them through updateChoixX.
            minX = minY = -20;
            maxX = maxY = 0;
            nbX = nbY = 50;
            Modif = false;
            // doInitialise left IsoT true, so this is a real change: the lists are rebuilt for the
            // temperature mode, X becomes T over 300 to 1500 and Y becomes RT.ln(p(O2)/P°) over
            // -1000 to 100, while NbX and NbY stay 50 and Temperature stays 1000.
            IsoT = false;

            XLabel = "T (K)";
            YLabel = "RTLn(P(O2)/P°) (kJ/mol)";
        }

        

        /// <summary>
        /// lien avec le générateur de diagramme de stabilité
        /// </summary>
        public StabilityDiagram Stability
        {
            // The cast holds only while Simulation is a StabilityDiagram; both the constructor and
            // the window's setter put one there.
            get { return (StabilityDiagram)Simulation; }
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// restaure l'équilibre initial, fonction appelé si l'utilisateur abandonne la construction de l'équilbre
        /// </summary>
        protected override void restaure()
        {
            // The window's handler for this message passes the diagram to its Stability setter,
            // which copies it into Simulation and calls Prepare; Prepare then takes a fresh
            // _reserve from the restored state.
            Messenger.Default.Send(new GenericMessage<StabilityDiagram>(this, (StabilityDiagram)_reserve));
        }

        /// <summary>
        /// de xaml à code : ajout d'un métal dans la liste
        /// </summary>
        /// <param name="name"></param>
        public void SelectMetal(String name)
        {
            // Every click adds an entry, so the same metal can appear more than once.
            // The entry comes with the species of its system for the current axes, all ticked,
            // so its submenu has something to open and OK saves them.
            ItemStability item = new ItemStability(name);
            // The temperature is passed only in isothermal mode, otherwise -1, together with the
            // diagram's current axis types.
            item.UpdateDataBase(IsoT ? Temperature : -1, Stability.StabilityX, Stability.StabilityY);
            item.ValidateDataBase();
            SystemeListe.Add(item);
            RaisePropertyChanged("SystemeListe");
        }

        /// <summary>
        /// supprime tout les composants de la liste
        /// </summary>
        protected override void ExecuteEffacerSysteme()
        {
            SystemeListe.Clear();
        }

        /// <summary>
        /// suppression du composant de la liste
        /// </summary>
        protected override void ExecuteSupprimerSysteme()
        {
            // An index outside the list, such as -1 with no selection, does nothing.
            if (SelectedSystemeIndex >= 0 && SelectedSystemeIndex < SystemeListe.Count)
            {
                SystemeListe.RemoveAt(SelectedSystemeIndex);
            }
        }

        /// <summary>
        /// l'ajout se fait par la grille des éléments
        /// </summary>
        protected override void ExecuteAjouterSysteme()
        {
        }

        /// <summary>
        ///  met a jour la liste des composants pour le système sélectionné à chaque ouverture/fermture de la liste
        /// </summary>
        /// <param name="open"></param>
        public void SplitButtonDB(bool open)
        {
            if (open)
            {
                // This needs SelectedSystemeIndex to be a valid index; the window sets it from the
                // row whose menu opened just before this call, and -1 would throw here.
                SystemeListe[SelectedSystemeIndex].UpdateDataBase( IsoT ? Temperature : -1,
                                                                   Stability.StabilityX,
                                                                   Stability.StabilityY);
            }
            else
            {
                SystemeListe[SelectedSystemeIndex].ValidateDataBase();
                // The snapshot is needed because Clear empties the list that the loop below reads
                // from.
                ObservableCollection<ItemStability> its = new ObservableCollection<ItemStability>(SystemeListe);
                SystemeListe.Clear();
                foreach(ItemStability item in its)
                {
                    // Each entry is replaced by a new ItemStability built from the old one, so the
                    // collection raises a reset and then one add per entry, and bound rows are
                    // rebuilt in the same order.
                    SystemeListe.Add(new ItemStability(item));
                }
                RaisePropertyChanged("SystemeListe");
            }
        }

        /// <summary>
        /// méthode d'initialisation
        /// </summary>
        protected override void doInitialise()
        {
            Simulation.Effacer();

            // A non-negative Temperature already sets IsoT to true; when the mode was off, as in
            // the constructor, this rebuilds the lists and selects log10(p(O2)/P°) for X and
            // log10(p(SO2)/P°) for Y, each over -30 to 5.
            Temperature = 1000;
            SystemeListe.Clear();
            // The mode is already true after the Temperature line, so this only raises the IsoT
            // notification.
            IsoT = true;

            Modif = false;
        }

        /// <summary>
        /// nom de la simulation
        /// </summary>
        public string TitreEquilibre
        {
            get { return titreEquilibre; }
            set
            {
                titreEquilibre = value;
                // Every write marks the form as modified, including the one made by Prepare.
                Modif = true;
                RaisePropertyChanged("TitreEquilibre");
            }
        }

        /// <summary>
        /// température du diagramme : valeur si isoT ou quelconque si diagramme tracé en fonction de T
        /// </summary>
        public double Temperature
        {
            get { return temperature; }
            set
            {
                // A negative value is how non-isothermal mode is asked for: -1 stores 1000 and
                // sets IsoT to false, while 800 stores 800 and sets IsoT to true; each of these
                // can rebuild the choice lists if the mode changes.
                if (value < 0)
                {
                    temperature = 1000;
                    IsoT = false;
                }
                else
                {
                    temperature = value;
                    IsoT = true;
                }
                RaisePropertyChanged("Temperature");
            }
        }

        /// <summary>
        /// abscisse Minimum
        /// </summary>
        public double MinX
        {
            get { return minX; }
            set 
            {
                // Stored as given; it reaches the diagram only when Finalise runs with Tab 0.
                minX = value;
                RaisePropertyChanged("MinX");
            }
        }

        /// <summary>
        /// abscisse Maximum
        /// </summary>
        public double MaxX
        {
            get { return maxX; }
            set 
            {
                maxX = value;
                RaisePropertyChanged("MaxX");
            }
        }

        /// <summary>
        /// Nb discrétisation sur axe abscisses
        /// </summary>
        public int NbX
        {
            get { return nbX; }
            set 
            {
                nbX = value;
                RaisePropertyChanged("NbX");
            }
        }

        /// <summary>
        /// Ordonnée minimum
        /// </summary>
        public double MinY
        {
            get { return minY; }
            set 
            {
                minY = value;
                RaisePropertyChanged("MinY");
            }
        }

        /// <summary>
        /// Ordonnée maximum
        /// </summary>
        public double MaxY
        {
            get { return maxY; }
            set 
            {
                maxY = value;
                RaisePropertyChanged("MaxY");
            }
        }

        /// <summary>
        ///  Nb discrétisation sur axe ordonnées
        /// </summary>
        public int NbY
        {
            get { return nbY; }
            set 
            {
                nbY = value;
                RaisePropertyChanged("NbY");
            }
        }

        /// <summary>
        /// liste de choix axe des abscisses
        /// </summary>
        public ObservableCollection<string> ListeChoixX
        {
            get { return listeChoixX; }
            set
            {
                listeChoixX = value;
                RaisePropertyChanged("ListeChoixX");
            }
        }

        /// <summary>
        /// liste de choix axe des ordonnées
        /// </summary>
        public ObservableCollection<string> ListeChoixY
        {
            get { return listeChoixY; }
            set
            {
                listeChoixY = value;
                RaisePropertyChanged("ListeChoixY");
            }
        }

        /// <summary>
        /// titre du groupe
        /// </summary>
        public string Variable
        {
            get { return variable; }
            set
            {
                variable = value;
                RaisePropertyChanged("Variable");
            }
        }

        /// <summary>
        //// choix de la température isotherme
        /// </summary>
        public bool IsoT
        {
            get { return isoT; }
            set
            {
                // Lists and selections are rebuilt only on a real change, so setting the same
                // value again keeps the user's choices and ranges.
                bool previous = isoT;
                isoT = value;
                if (previous != isoT)
                {
                    ListeChoixX.Clear();
                    ListeChoixY.Clear();
                    if (isoT)
                    {
                        Variable = "variable de :";
                        ListeChoixX.Add("log10(p(O2)/P°)");
                        ListeChoixX.Add("log10(p(SO2)/P°)");
                        ListeChoixX.Add("log10(p(CO2)/P°)");
                        ListeChoixX.Add("log10(p(CO)/P°)");
                        ListeChoixX.Add("log10(p(Cl2)/P°)");
                        ListeChoixX.Add("log10(p(Br2)/P°)");

                        ListeChoixY.Add("log10(p(O2)/P°)");
                        ListeChoixY.Add("log10(p(SO2)/P°)");
                        ListeChoixY.Add("log10(p(CO2)/P°)");
                        ListeChoixY.Add("log10(p(CO)/P°)");
                        ListeChoixY.Add("log10(p(Cl2)/P°)");
                        ListeChoixY.Add("log10(p(Br2)/P°)");
                        
                        // Both isothermal lists hold the same six entries; taking index 1 for Y
                        // gives the two default axes different gases.
                        SelectedItemChoixX = ListeChoixX[0];
                        SelectedItemChoixY = ListeChoixY[1];
                    }
                    else
                    {
                        Variable = "T variable de : ";
                        ListeChoixX.Add("T (T en K)");
                        ListeChoixX.Add("1/T (T en K)");
                        ListeChoixY.Add("RT.ln(p(O2)/P°)");
                        ListeChoixY.Add("RT.ln(p(Cl2)/P°)");
                        ListeChoixY.Add("ln(p(H2O)/p(H2))");
                        ListeChoixY.Add("ln(p(H2)/p(H2O))");
                        ListeChoixY.Add("ln(p(CO2)/p(CO))");
                        ListeChoixY.Add("ln(p(CO)/p(CO2))");

                        // X is set before Y, so the Y range chosen in updateChoixY wins over the
                        // one updateChoixX just wrote.
                        SelectedItemChoixX = ListeChoixX[0];
                        SelectedItemChoixY = ListeChoixY[0];
                    }
                    RaisePropertyChanged("ListeChoixX");
                    RaisePropertyChanged("ListeChoixY");
                }
                RaisePropertyChanged("IsoT");
            }
        }

        /// <summary>
        /// item sélectionné dans la liste
        /// </summary>
        public string SelectedItemChoixX
        {
            get { return selectedItemChoixX; }
            set
            {
                // updateChoixX runs on every set, even with the same text, so re-selecting an item
                // resets the ranges.
                selectedItemChoixX = value;
                updateChoixX();
                RaisePropertyChanged("SelectedItemChoixX");
            }
        }

        /// <summary>
        /// item sélectionné dans la liste
        /// </summary>
        public string SelectedItemChoixY
        {
            get { return selectedItemChoixY; }
            set
            {
                selectedItemChoixY = value;
                updateChoixY();
                RaisePropertyChanged("SelectedItemChoixY");
            }
        }
        /// <summary>
        /// liste des produits
        /// </summary>
        public ObservableCollection<ItemStability> SystemeListe
        {
            get { return systemeListe; }
            set 
            { 
                systemeListe = value;
                RaisePropertyChanged("SystemeListe");
            }
        }
        /// <summary>
        /// Produit sélectionné dans la liste
        /// </summary>
        public int SelectedSystemeIndex
        {
            get { return selectedSystemeIndex; }
            set 
            { 
                selectedSystemeIndex = value;
                RaisePropertyChanged("SelectedSystemeIndex");
            }
        }

        /// <summary>
        /// sélection de l'abscisse
        /// </summary>
        private void updateChoixX()
        {
            // Text that matches no case leaves the axis type and the ranges unchanged.
            switch (SelectedItemChoixX){
                case ("T (T en K)") :
                {
                    // An X choice also sets the Y range: T and 1/T give X 300 to 1500 and Y -1000
                    // to 100, and each log10 choice gives -30 to 5 on both axes, so choosing X
                    // after Y discards the Y range that Y chose.
                    Stability.StabilityX = STABILITY_X.T;

                    MinX = 300;
                    MaxX = 1500;

                    MinY = -1000;
                    MaxY = 100;
                    break;
                }
                case("1/T (T en K)") :
                {
                    Stability.StabilityX = STABILITY_X.INVERSET; 

                    MinX = 300;
                    MaxX = 1500;

                    MinY = -1000;
                    MaxY = 100;
                    break;
                }
                case("log10(p(O2)/P°)") :
                {
                    Stability.StabilityX = STABILITY_X.logPO2;

                    // Chained assignment: MaxX and MaxY both receive 5, and the setter of each
                    // property raises its own notification.
                    MinX = MinY = -30;
                    MaxX = MaxY = 5;
                    break;
                }
                case("log10(p(SO2)/P°)") :
                {
                    Stability.StabilityX = STABILITY_X.logPSO2;

                    MinX = MinY = -30;
                    MaxX = MaxY = 5;
                    break;
                }
                case("log10(p(CO2)/P°)") :
                {
                    Stability.StabilityX = STABILITY_X.logPCO2;

                    MinX = MinY = -30;
                    MaxX = MaxY = 5;
                    break;
                }
                case("log10(p(CO)/P°)") :
                {
                    Stability.StabilityX = STABILITY_X.logPCO;

                    MinX = MinY = -30;
                    MaxX = MaxY = 5;
                    break;
                }
                case("log10(p(Cl2)/P°)") :
                {
                    Stability.StabilityX = STABILITY_X.logPCl2;

                    MinX = MinY = -30;
                    MaxX = MaxY = 5;
                    break;
                }
                case("log10(p(Br2)/P°)") :
                {
                    Stability.StabilityX = STABILITY_X.logPBr2;

                    MinX = MinY = -30;
                    MaxX = MaxY = 5;
                    break;
                }
            }
        }

        /// <summary>
        /// sélection de l'ordonnée
        /// </summary>
        private void updateChoixY()
        {
            switch (SelectedItemChoixY)
            {
                // Text that matches no case leaves the axis type and the ranges unchanged.
                case("RT.ln(p(O2)/P°)") :
                {
                    // The RT.ln choices keep whatever Y range is current, such as the -1000 to 100
                    // set by a T or 1/T X choice.
                    Stability.StabilityY = STABILITY_Y.RTlnPO2;
                    break;
                }
                case("RT.ln(p(Cl2)/P°)") :
                {
                    Stability.StabilityY = STABILITY_Y.RTlnPCl2;
                    break;
                }
                case("ln(p(H2O)/p(H2))") :
                {
                    // The four ln ratio choices all give a Y range of -10 to 10.
                    Stability.StabilityY = STABILITY_Y.lnPH2OsurPH2;

                    MinY = -10;
                    MaxY = 10;
                    break;
                }
                case("ln(p(H2)/p(H2O))") :
                {
                    Stability.StabilityY = STABILITY_Y.lnPH2surPH2O;

                    MinY = -10;
                    MaxY = 10;
                    break;
                }
                case("ln(p(CO2)/p(CO))") :
                {
                    Stability.StabilityY = STABILITY_Y.lnPCO2surPCO;

                    MinY = -10;
                    MaxY = 10;
                    break;
                }
                case("ln(p(CO)/p(CO2))") :
                {
                    Stability.StabilityY = STABILITY_Y.lnPCOsurPCO2;

                    MinY = -10;
                    MaxY = 10;
                    break;
                }
                case ("log10(p(O2)/P°)") :
                {
                    // The log10 choices give a Y range of -30 to 5, the same range a log10 X
                    // choice sets.
                    Stability.StabilityY = STABILITY_Y.logPO2;

                    MinY = -30;
                    MaxY = 5;
                    break;
                }
                case ("log10(p(SO2)/P°)") :
                {
                    Stability.StabilityY = STABILITY_Y.logPSO2;

                    MinY = -30;
                    MaxY = 5;
                    break;
                }
                case("log10(p(CO2)/P°)") :
                {
                    Stability.StabilityY = STABILITY_Y.logPCO2;

                    MinY = -30;
                    MaxY = 5;
                    break;
                }
                case("log10(p(CO)/P°)") :
                {
                    Stability.StabilityY = STABILITY_Y.logPCO;

                    MinY = -30;
                    MaxY = 5;
                    break;
                }
                case("log10(p(Cl2)/P°)") :
                {
                    Stability.StabilityY = STABILITY_Y.logPCl2;

                    MinY = -30;
                    MaxY = 5;
                    break;
                }
                case("log10(p(Br2)/P°)") :
                {
                    Stability.StabilityY = STABILITY_Y.logPBr2;

                    MinY = -30;
                    MaxY = 5;
                    break;
                }

            }
        }

        /// <summary>
        /// Loads the form from Stability and keeps a copy in _reserve for restaure. The choice
        /// lists are first matched to the diagram's mode; then selections, temperature and
        /// isotherm flag are written to the fields, not the properties. This keeps the setters
        /// from resetting the ranges just loaded.
        /// </summary>
        public void Prepare()
        {
            // The copy is taken first, before the IsoT setter below can rewrite the diagram's axis
            // types, so restaure gets the diagram as it was received.
            _reserve = new StabilityDiagram(Stability);

            // The IsoT setter rebuilds the choice lists for the incoming mode; it also rewrites
            // the axis types, so they are put back from the diagram.
            STABILITY_X stabX = Stability.StabilityX;
            STABILITY_Y stabY = Stability.StabilityY;
            // For example, X = logPCO2 gives isothermal; when the dialog was already in that mode,
            // the setter does nothing and the lines below only rewrite the same values.
            IsoT = stabX != STABILITY_X.T && stabX != STABILITY_X.INVERSET;
            Stability.StabilityX = stabX;
            Stability.StabilityY = stabY;

            // Going through the property also sets Modif to true.
            TitreEquilibre = Stability.Titre;

            // These setters only store and notify, so the loaded ranges are not reset; the
            // selection setters, which would reset them, are bypassed below.
            MinX = Stability.MinX;
            MaxX = Stability.MaxX;
            NbX = Stability.NbX;

            MinY = Stability.MinY;
            MaxY = Stability.MaxY;
            NbY = Stability.NbY;

            temperature = Stability.T;
            // Default for the switch, which lowers it only for the T and 1/T axes.
            isoT = true;

            // With no matching case, selectedItemChoixX keeps its earlier text.
            switch (Stability.StabilityX)
            {
                case (STABILITY_X.T) :
                    selectedItemChoixX = "T (T en K)";
                    isoT = false;
                    break;
                case (STABILITY_X.INVERSET) :
                    selectedItemChoixX = "1/T (T en K)";
                    isoT = false;
                    break;
                case (STABILITY_X.logPO2) :
                    selectedItemChoixX = "log10(p(O2)/P°)";
                    break;
                case (STABILITY_X.logPSO2) :
                    selectedItemChoixX = "log10(p(SO2)/P°)";
                    break;
                case (STABILITY_X.logPCO2) :
                    selectedItemChoixX = "log10(p(CO2)/P°)";
                    break;
                case (STABILITY_X.logPCO) :
                    selectedItemChoixX = "log10(p(CO)/P°)";
                    break;
                case (STABILITY_X.logPCl2) :
                    selectedItemChoixX = "log10(p(Cl2)/P°)";
                    break;
                case (STABILITY_X.logPBr2) :
                    selectedItemChoixX = "log10(p(Br2)/P°)";
                    break;

            }
            // In temperature mode the field falls back to 1000, the same value the Temperature
            // setter uses for negative input.
            temperature = isoT ? Stability.T : 1000;
            RaisePropertyChanged("Temperature");
            RaisePropertyChanged("IsoT");

            // Fields only: nothing here touches the ranges or the axis types.
            switch (Stability.StabilityY)
            {
                case (STABILITY_Y.RTlnPO2) :
                    selectedItemChoixY = "RT.ln(p(O2)/P°)";
                    break;
                case (STABILITY_Y.RTlnPCl2) :
                    selectedItemChoixY = "RT.ln(p(Cl2)/P°)";
                    break;
                case (STABILITY_Y.lnPH2OsurPH2) :
                    selectedItemChoixY = "ln(p(H2O)/p(H2))";
                    break;
                case (STABILITY_Y.lnPH2surPH2O) :
                    selectedItemChoixY = "ln(p(H2)/p(H2O))";
                    break;
                case (STABILITY_Y.lnPCO2surPCO) :
                    selectedItemChoixY = "ln(p(CO2)/p(CO))";
                    break;
                case (STABILITY_Y.lnPCOsurPCO2) :
                    selectedItemChoixY = "ln(p(CO)/p(CO2))";
                    break;
                case (STABILITY_Y.logPO2) :
                    selectedItemChoixY = "log10(p(O2)/P°)";
                    break;
                case (STABILITY_Y.logPSO2) :
                    selectedItemChoixY = "log10(p(SO2)/P°)";
                    break;
                case (STABILITY_Y.logPCO2) :
                    selectedItemChoixY = "log10(p(CO2)/P°)";
                    break;
                case (STABILITY_Y.logPCO) :
                    selectedItemChoixY = "log10(p(CO)/P°)";
                    break;
                case (STABILITY_Y.logPCl2) :
                    selectedItemChoixY = "log10(p(Cl2)/P°)";
                    break;
                case (STABILITY_Y.logPBr2) :
                    selectedItemChoixY = "log10(p(Br2)/P°)";
                    break;
            }
            RaisePropertyChanged("SelectedItemChoixX");
            RaisePropertyChanged("SelectedItemChoixY");
            RaisePropertyChanged("EspecesListe");
        }

        /// <summary>
        /// finalise la création de l'objet
        /// </summary>
        public void Finalise()
        {
            // The window calls this each time its Stability is read, so every read writes the
            // current form into the diagram; a Tab value other than 0, 1 or 2 changes nothing.
            switch (Tab)
            {
                case 0 :
                {
                    Stability.OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;

                    Stability.T = Temperature;
                    Stability.Titre = TitreEquilibre;

                    Stability.MinX = MinX;
                    Stability.MaxX = MaxX;
                    Stability.NbX = NbX;
                    Stability.MinY = MinY;
                    Stability.MaxY = MaxY;
                    Stability.NbY = NbY;

                    // The list is replaced, not appended to, so the diagram holds exactly one
                    // entry per row of SystemeListe, or none when the list is empty.
                    Stability.ThermoListes = new List<ThermoPackEntryList>();
                    foreach (ItemStability item in SystemeListe)
                    {
                        // Each row adds a new ThermoPackEntryList built from that row's list, in
                        // row order, and duplicate metals give duplicate entries.
                        Stability.ThermoListes.Add(new ThermoPackEntryList(item.ThermoPackEntryList));
                    }
                break;
                }
                case 1 :
                {
                    Stability.OrigineSimulation = ORIGINE_SIMULATION.CONSTRUCTION;
                    Stability.Titre = Titre;

                    // ToString follows the current culture, so with XMin 0, XMax 1000 and label "T
                    // (K)" this gives "AXE_X#0#1000#T (K)", while a fractional bound such as 0.5
                    // may come out as "0,5".
                    string axeX = "AXE_X#" + XMin.ToString() + "#" + XMax.ToString() + "#" + XLabel;
                    string axeY = "AXE_Y#" + YMin.ToString() + "#" + YMax.ToString() + "#" + YLabel;
                    (Graphe2DVM as Graphe2DViewModel).ExecuteValidationOutils(MESSAGE_CONSTRUCTION.aucun);
                    // The axis entries are appended after the compiled constructions, so they are
                    // always the last two items of CompileConstruction.
                    Stability.CompileConstruction = (Graphe2DVM as Graphe2DViewModel).HardConstructions.Compile();
                    Stability.CompileConstruction.Add(axeX);
                    Stability.CompileConstruction.Add(axeY);
                    break;
                }
                case 2 :
                {
                    // In image mode only the origin is recorded; no form values are copied into
                    // the diagram.
                    Stability.OrigineSimulation = ORIGINE_SIMULATION.IMAGE;
                    break;
                }
            }
        }
        #endregion
    }
}
