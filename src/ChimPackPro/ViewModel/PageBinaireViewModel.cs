/*
 * View model for a binary phase-diagram page: it holds a Binaire simulation, draws it on a left
 * diagram graph and draws cooling curves (thermal analyses) on a second graph. Library lists are
 * copied from ChimPackDB into ListeHelper, and most user actions become MVVM Light messages:
 * dialogs are requested with DlogMessage, graph visibility is set with GrapheMessage, and clicks
 * on the graph come back through onGrapheMessage, filtered on GrapheIdentifier. Cooling
 * compositions live in three index-aligned places: RefroidissementListe, the simulation's
 * Refroidissements and the left graph's AnalysesThermiques markers. NbRefroidissement, the
 * Composition0–9 properties and the graph messages keep them in step, and
 * updateRefroidissementFigureDroite redraws the right graph after each change. UpdateSimulation
 * clears all cooling state before rerunning the simulation, so a diagram set through Initialise,
 * Load or SelectedItem starts with no cooling curves.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using EvroZa;
using JalteNex;
using ChimPackPro.DataBase;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using Thermo;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// SimulationGraphe comes from the base class and is cast with "as Binaire" throughout, so it
    /// must hold a Binaire; any other type makes those casts yield null and the following member
    /// calls throw.
    /// </summary>
    public class PageBinaireViewModel : PageBaseGrapheViewModel
    {
        #region Constructeur et membres

        /// <summary>
        /// Seven fixed subfolder names, assigned once in the constructor.
        /// </summary>
        public StringCollection ListeSousDossiersFactSage { get; set; }

        /// <summary>
        /// The base receives the key "TableBinaire". The bloc flag is raised before the graphs and
        /// display flags are set and lowered afterwards, so that work is bracketed as one GUI
        /// initialisation.
        /// </summary>
        public PageBinaireViewModel()
        : base("TableBinaire")
        {
            bloc = true;//GUI

            GrapheIdentifier = "DiagrammeBinaire";

            // Starts with an empty Binaire so the casts elsewhere have an object before any
            // diagram is chosen.
            SimulationGraphe = new Binaire();

            // Left graph: composition on X with an imposed 0 to 1 range, temperature on Y starting
            // at 0 to 100.
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier, "Diagramme binaire", "xB",
                                               new EchelleParam { Echelle = ECHELLE.IMPOSE, Min = 0, Max = 1 }, "Température (°C)",
                                               new EchelleParam(0, 100),
                                               GRANDEUR_AXE_YY.ECHO, "");
            // Right graph for cooling curves; its Y range is overwritten later by
            // updateRefroidissementFigureDroite so that it matches the left graph.
            Graphe2DVM2 = new Graphe2DViewModel(GrapheIdentifier + "_2", "Courbes d'analyse thermique", "temps",
                                               new EchelleParam { Echelle = ECHELLE.IMPOSE, Min = 0, Max = 100 }, "Température (°C)",
                                               new EchelleParam(0, 100),
                                               GRANDEUR_AXE_YY.NONTRACE, "");

            ListeSousDossiersFactSage = new StringCollection() { "H2O", "Sels", "Aluminium", "Cuivre", "Plomb", "Noble", "Divers" };

            CanAfficheGraphe = true;
            // The AfficheGraphe setter already sends visibility messages for both graphs and
            // enables CanAfficheAnalyseThermique.
            AfficheGraphe = true;
            AfficheAnalyseThermique = false;

            bloc = false;//GUI

            // Created after the display flags because none of their setters touch it, but every
            // cooling method later needs it to be non-null.
            refroidissementListe = new DoubleCollection();
            openDlogUnifacImpl = new RelayCommand(executeOpenDlogUnifac);
        }
        #endregion
        #region dérivé
        /// <summary>
        /// Copies every binary diagram list and exercise list from the database into ListeHelper
        /// and appends the folder names to ListeDossiers. The first four folder names must match
        /// the case labels in UpdateBibliotheque exactly, or a save into that folder will not
        /// refresh its list.
        /// </summary>
        public override void OnLoaded()
        {
            ListeHelper.ListeBinaireLiquideVapeurIsoT = ChimPackDB.ListeBinaireLiquideVapeurIsoT;
            ListeHelper.ListeBinaireLiquideVapeur = ChimPackDB.ListeBinaireLiquideVapeur;
            ListeHelper.ListeBinaireSolideLiquide = ChimPackDB.ListeBinaireSolideLiquide;
            ListeHelper.ListeBinaireComplexe = ChimPackDB.ListeBinaireComplexe;
            ListeHelper.ListeBinaireFactSage_Al = ChimPackDB.ListeBinaireFactSage_Al;
            ListeHelper.ListeBinaireFactSage_Cu = ChimPackDB.ListeBinaireFactSage_Cu;
            ListeHelper.ListeBinaireFactSage_Pb = ChimPackDB.ListeBinaireFactSage_Pb;
            ListeHelper.ListeBinaireFactSage_Noble = ChimPackDB.ListeBinaireFactSage_Noble;
            ListeHelper.ListeBinaireFactSage_H2O = ChimPackDB.ListeBinaireFactSage_H2O;
            ListeHelper.ListeBinaireFactSage_Sels = ChimPackDB.ListeBinaireFactSage_Sels;
            ListeHelper.ListeBinaireFactSage_Divers = ChimPackDB.ListeBinaireFactSage_Divers;

            ListeDossiers.Add("Isotherme liquide-vapeur");
            ListeDossiers.Add("Isobare liquide-vapeur");
            ListeDossiers.Add("Isobare solide-liquide");
            ListeDossiers.Add("Diagramme complexe");
            ListeDossiers.Add("FactSage");

            ListeHelper.ListeExerciceBinaireLiquideVapeurIsoT = ChimPackDB.ListeExerciceBinaireLiquideVapeurIsoT;
            ListeHelper.ListeExerciceBinaireLiquideVapeur = ChimPackDB.ListeExerciceBinaireLiquideVapeur;
            ListeHelper.ListeExerciceBinaireSolideLiquide = ChimPackDB.ListeExerciceBinaireSolideLiquide;
            ListeHelper.ListeExerciceBinaireCollection = ChimPackDB.ListeExerciceBinaireCollection;
            ListeHelper.ListeExerciceBinaireExercice = ChimPackDB.ListeExerciceBinaireExercice;

            
        }


        /// <summary>
        /// Calcul unifac
        /// </summary>
        public ICommand ShowDlogUnifac
        {
            get
            {
                return openDlogUnifacImpl;
            }
        }

        /// <summary>
        /// Sends the request through the default Messenger with this view model as sender;
        /// whichever recipient is registered for GenericMessage&lt;DlogMessage&gt; acts on
        /// dlogUnifac.
        /// </summary>
        private void executeOpenDlogUnifac()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogUnifac));
        }

        /// <summary>
        /// The editor, library and file commands below all follow the same pattern: each one only
        /// sends its own DlogMessage value and does no other work here.
        /// </summary>
        protected override void ExecuteShowEditeur()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurBinaire));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterBinaireBibliotheque));
        }
        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterBinaireFichier));

        }
        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceBinaireBibliotheque));
        }
        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceBinaireFichier));
        }

        /// <summary>
        /// The switch refreshes only the list named by dossier, but all five exercise lists are
        /// then reassigned whatever dossier is. A null or unknown folder name therefore still
        /// refreshes every list, including ListeExerciceBinaireExercice, which no case covers.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            if (dossier != null)
            {   
                switch(dossier)
                {   case "Isotherme liquide-vapeur" :
                    ListeHelper.ListeExerciceBinaireLiquideVapeurIsoT = ChimPackDB.ListeExerciceBinaireLiquideVapeurIsoT;
                    break;
                case "Isobare liquide-vapeur":
                    ListeHelper.ListeExerciceBinaireLiquideVapeur = ChimPackDB.ListeExerciceBinaireLiquideVapeur;
                    break;
                case "Isobare solide-liquide":
                    ListeHelper.ListeExerciceBinaireSolideLiquide = ChimPackDB.ListeExerciceBinaireSolideLiquide;
                    break;
                case "Collection":
                    ListeHelper.ListeExerciceBinaireCollection = ChimPackDB.ListeExerciceBinaireCollection;
                    break;
                }
            }
            ListeHelper.ListeExerciceBinaireLiquideVapeurIsoT = ChimPackDB.ListeExerciceBinaireLiquideVapeurIsoT;
            ListeHelper.ListeExerciceBinaireLiquideVapeur = ChimPackDB.ListeExerciceBinaireLiquideVapeur;
            ListeHelper.ListeExerciceBinaireSolideLiquide = ChimPackDB.ListeExerciceBinaireSolideLiquide;
            ListeHelper.ListeExerciceBinaireCollection = ChimPackDB.ListeExerciceBinaireCollection;
            ListeHelper.ListeExerciceBinaireExercice = ChimPackDB.ListeExerciceBinaireExercice;

        }
        /// <summary>
        /// Builds a new Binaire from the one given instead of storing that reference.
        /// UpdateSimulation then clears the cooling curves and reruns the simulation.
        /// </summary>
        public void Initialise(Binaire newBinaire)
        {
            SimulationGraphe = new Binaire(newBinaire);
            UpdateSimulation();
        }


        /// <summary>
        /// The base update runs first. Only when PrepareToSave returns true is the diagram added to
        /// the database. The list refresh only happens for the four folders listed; "FactSage" or
        /// any other name still adds the diagram but leaves ListeHelper unchanged.
        /// </summary>
        public override void UpdateBibliotheque(string dossier, string name)
        {
            base.UpdateBibliotheque(dossier, name);

            if (SimulationGraphe.PrepareToSave())
            {
                ChimPackDB.Add(SimulationGraphe as Binaire);
                switch (dossier)
                        {
                            case "Isotherme liquide-vapeur":
                                ListeHelper.ListeBinaireLiquideVapeurIsoT = ChimPackDB.ListeBinaireLiquideVapeurIsoT;
                                break;
                            case "Isobare liquide-vapeur":
                                ListeHelper.ListeBinaireLiquideVapeur = ChimPackDB.ListeBinaireLiquideVapeur;
                                break;
                            case "Isobare solide-liquide":
                                ListeHelper.ListeBinaireSolideLiquide = ChimPackDB.ListeBinaireSolideLiquide;
                                break;
                            case "Diagramme complexe":
                                ListeHelper.ListeBinaireComplexe = ChimPackDB.ListeBinaireComplexe;
                                break;
                        }
            }
        }

        /// <summary>
        /// If PrepareToSave returns false nothing is written and no error is reported to the
        /// caller.
        /// </summary>
        public override void Save(string fileName)
        {
            if (SimulationGraphe.PrepareToSave())
            {
                Binaire.Save(SimulationGraphe as Binaire, fileName);
            }
        }

        /// <summary>
        /// Binaire.Load returns a pair; a null first item leaves the current diagram untouched. The
        /// string in Item2 is not used here.
        /// </summary>
        public override void Load(string fileName)
        {
            Tuple<Binaire, string> sim = Binaire.Load(fileName);
            if (sim.Item1 != null)
            {
                SimulationGraphe = sim.Item1;
                UpdateSimulation();
            }
        }


        #endregion
        #region Fonction liées aux refroidissements

        //*****************************************************
        // Analyse thermique
        //*****************************************************

        void updateRefroidissementFigureDroite(bool andGauche)
        {
            // Rebuilds the whole right-hand figure from the simulation's current cooling curves
            // rather than updating it step by step. The andGauche flag also asks the left graph to
            // invalidate its tool.
            ADResultats a = new ADResultats()
            {
                Titre = "Analyse thermique",
                GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.TEMPS, "Unité arbitraire"),
                GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.TEMPERATUREC, "")
            };

            // Each cooling curve becomes one series. Its label sits at the midpoint of its first
            // two points, so each Pts needs at least two entries. For example, points (0, 100) and
            // (10, 80) put the label at (5, 90), showing the composition such as "0.250".
            foreach (Refroidissement _refroidissement in (SimulationGraphe as Binaire).Refroidissements)
            {
                ADSerie serie = new ADSerie();
                serie.Add(_refroidissement.Pts);
                a.Series.Add(serie);

                ADLabel serieLabel = new ADLabel((_refroidissement.Pts[0].X + _refroidissement.Pts[1].X) / 2, (_refroidissement.Pts[0].Y + _refroidissement.Pts[1].Y)/2, _refroidissement.Abscisse.ToString("0.000"));
                a.Labels.Add(serieLabel);
            }
            // Imposes the left graph's current Y extremes on the right graph so both figures share
            // one temperature scale.
            Point minY = Graphe2DVM.ptMinY, maxY = Graphe2DVM.ptMaxY;
            a.ImposeSurY(minY.Y, maxY.Y);
            Graphe2DVM2.MiseAJour(a, new List<ADResultats>(), true);
            if (andGauche)
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.invalidateTool }));
        }

        /// <summary>
        /// Messages meant for other graphs, including the "_2" cooling graph, are ignored. Here
        /// updateRefroidissementFigureDroite is called with false because these changes come from
        /// the left graph itself.
        /// </summary>
        protected override void onGrapheMessage(GenericMessage<FromGrapheMessage> parametre)
        {
            if (parametre.Content.Identifier != GrapheIdentifier) return;
            switch (parametre.Content.Target)
            {
                // Clears both the simulation curves and the list. The left graph's markers are not
                // touched here.
                case GRAPHE_TARGET.suppressionAnalysesThermiques:
                    (SimulationGraphe as Binaire).SupprimerRefroidissements();
                    RefroidissementListe.Clear();
                    updateRefroidissementFigureDroite(false);
                    break;
                // Info must hold a boxed int; it indexes both the simulation curve and the list
                // entry removed.
                case GRAPHE_TARGET.suppressionAnalyseThermique:
                    (SimulationGraphe as Binaire).SupprimerRefroidissement((int)parametre.Content.Info);
                    RefroidissementListe.RemoveAt((int)parametre.Content.Info);
                    updateRefroidissementFigureDroite(false);
                    break;
                case GRAPHE_TARGET.selectedAnalyseThermique:
                    {
                        // The index comes from the Message string (int.Parse throws if it is not
                        // an integer) and the composition from Info as a boxed double. An index at
                        // or past the end appends: with two curves, index 2 adds a third, while
                        // index 1 replaces the second.
                        int index = int.Parse(parametre.Content.Message);
                        double val = (double)parametre.Content.Info;
                        (SimulationGraphe as Binaire).CalculerNewRefroidissement(val, index);
                        if (index >= RefroidissementListe.Count())
                        {
                            RefroidissementListe.Add(val);
                        }
                        else
                        {
                            RefroidissementListe[index] = val;
                        }
                        updateRefroidissementFigureDroite(false);
                    }
                    break;
                case GRAPHE_TARGET.selectedMoment:
                    // Info holds the clicked point. The moment is computed at a fixed 100.0, and
                    // the same 100 is passed to UpdateMoment. Message carries an integer that is
                    // passed on unchanged.
                    Point pt = (Point)parametre.Content.Info;
                    double _Frac, _T, _P1, _P2;
                    bool _cc;
                    string s1_liq, s1_vap, s2_liq, s2_vap;
                    bool bon = (SimulationGraphe as Binaire).GetMomentChimique(pt.X, pt.Y, 100.0, out _Frac, out _T, out _P1, out _P2, out _cc, out s1_liq, out s1_vap, out s2_liq, out s2_vap);
                    Graphe2DVM.UpdateMoment(bon, int.Parse(parametre.Content.Message),_Frac, _T, 100, _P1, _P2, _cc, s1_liq, s1_vap, s2_liq, s2_vap);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The activity dialog is requested with dlogCarre.
        /// </summary>
        protected override void ExecuteShowDlogActivite()
        {
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogCarre));
        }
        
        #region Binding
        /// <summary>
        /// Selecting a formula string loads that diagram from the database and reruns the
        /// simulation. A non-string value makes the cast throw. The field is then reset to null and
        /// the change is raised, so the view's selection clears and picking the same entry again
        /// loads it again.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;

                if (value != null)
                {
                    string formule = (string)value;
                    SimulationGraphe = ChimPackDB.BinaireByFormule(formule);
                    UpdateSimulation();
                }
                selectedItem = null;
                RaisePropertyChanged("SelectedItem");
            }
        }




        bool canAfficheCarre;
        /// <summary>
        /// Recomputed in UpdateSimulation from the diagram type.
        /// </summary>
        public bool CanAfficheCarre
        {
            get
            {
                return canAfficheCarre;
            }
            set
            {
                canAfficheCarre = value;
                RaisePropertyChanged("CanAfficheCarre");
            }
        }



        bool canAfficheUnifac;
        /// <summary>
        /// Set to true by UpdateSimulation after every diagram change.
        /// </summary>
        public bool CanAfficheUnifac
        {
            get
            {
                return canAfficheUnifac;
            }
            set
            {
                canAfficheUnifac = value;
                RaisePropertyChanged("CanAfficheUnifac");
            }
        }


        bool canAfficheAnalyseThermique;
        /// <summary>
        /// Turned on whenever AfficheGraphe is set to true, and turned off by AfficheCarre.
        /// </summary>
        public bool CanAfficheAnalyseThermique
        {
            get
            {
                return canAfficheAnalyseThermique;
            }
            set
            {
                canAfficheAnalyseThermique = value;
                RaisePropertyChanged("CanAfficheAnalyseThermique");
            }
        }

        bool canAfficheGraphe;
        public bool CanAfficheGraphe
        {
            get
            {
                return canAfficheGraphe;
            }
            set
            {
                canAfficheGraphe = value;
                RaisePropertyChanged("CanAfficheGraphe");
            }
        }


        bool afficheGraphe;
        /// <summary>
        /// Each set, even to the same value, sends visibility messages to both graphs. Info packs
        /// both flags as 1 or 0 in the order (graph, thermal analysis); for example, graph shown
        /// with analysis hidden gives (1, 0).
        /// </summary>
        public bool AfficheGraphe
        {
            get
            {
                return afficheGraphe;
            }
            set
            {
                afficheGraphe = value;
                if (afficheGraphe == true) CanAfficheAnalyseThermique = true;
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
                {
                    Cible = GRAPHE_CIBLE.AFFICHERETCACHER,
                    Identifier = GrapheIdentifier,
                    Info = new Tuple<int, int>(AfficheGraphe ? 1 : 0, AfficheAnalyseThermique ? 1 : 0)
                }));
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
                {
                    Cible = GRAPHE_CIBLE.AFFICHERETCACHER,
                    Identifier = GrapheIdentifier + "_2",
                    Info = new Tuple<int, int>(AfficheGraphe ? 1 : 0, AfficheAnalyseThermique ? 1 : 0)
                }));
                RaisePropertyChanged("AfficheGraphe");
            }
        }

        bool afficheAnalyseThermique;
        /// <summary>
        /// Sends the same pair of messages as AfficheGraphe, so both graphs always receive both
        /// current flags together.
        /// </summary>
        public bool AfficheAnalyseThermique
        {
            get
            {
                return afficheAnalyseThermique;
            }
            set
            {
                afficheAnalyseThermique = value;
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
                {
                    Cible = GRAPHE_CIBLE.AFFICHERETCACHER,
                    Identifier = GrapheIdentifier,
                    Info = new Tuple<int, int>(AfficheGraphe ? 1 : 0, AfficheAnalyseThermique ? 1 : 0)
                }));
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
                {
                    Cible = GRAPHE_CIBLE.AFFICHERETCACHER,
                    Identifier = GrapheIdentifier + "_2",
                    Info = new Tuple<int, int>(AfficheGraphe ? 1 : 0, AfficheAnalyseThermique ? 1 : 0)
                }));

                RaisePropertyChanged("AfficheAnalyseThermique");
            }
        }

        bool afficheCarre;
        /// <summary>
        /// Setting true forces the graph on, hides the thermal analysis and disables its option.
        /// Setting false restores nothing, so the option stays disabled until AfficheGraphe is set
        /// to true again.
        /// </summary>
        public bool AfficheCarre
        {
            get
            {
                return afficheCarre;
            }
            set
            {
                afficheCarre = value;
                if (afficheCarre == true)
                {
                    AfficheGraphe = value;
                    AfficheAnalyseThermique = false;
                    CanAfficheAnalyseThermique = false;
                }

                RaisePropertyChanged("AfficheCarre");
            }
        }

        //*****************************************************
        // Analyse thermique
        //*****************************************************
        DoubleCollection refroidissementListe;
        /// <summary>
        /// Holds one composition per cooling curve, in the same order as the simulation's
        /// Refroidissements and the left graph's AnalysesThermiques markers.
        /// </summary>
        public DoubleCollection RefroidissementListe
        {
            get
            {
                return refroidissementListe;
            }
            set
            {
                refroidissementListe = value;
                RaisePropertyChanged("RefroidissementListe");
            }
        }
        /// <summary>
        /// Grows or shrinks all three cooling collections to the requested count and redraws after
        /// each step. The ten CompositionNVisible names are raised afterwards so the composition
        /// slots in the view follow the new count.
        /// </summary>
        public int NbRefroidissement
        {
            get
            {
                return RefroidissementListe.Count;
            }
            set
            {
                int ancien_nb = RefroidissementListe.Count;
                if (value > ancien_nb)
                {

                    // Each new curve starts at composition 0.5, with its marker at 95% of the left
                    // graph's top Y. For example, a top of 100 puts the marker at 95.
                    for (int i=0;i<value-ancien_nb;i++)
                    {
                        (SimulationGraphe as Binaire).CalculerNewRefroidissement(0.5, RefroidissementListe.Count);
                        RefroidissementListe.Add(0.5);
                        Graphe2DVM.Constructions.AnalysesThermiques.Add(new AnalyseThermique(0.5, Graphe2DVM.ptMaxY.Y * 0.95));
                        updateRefroidissementFigureDroite(true);
                    }
                }
                else
                {
                    // Removes curves from the end of the list, so the remaining indices stay
                    // aligned across the three collections. When value equals the current count,
                    // neither loop runs.
                    for (int i = 0; i < ancien_nb - value; i++)
                    {
                        int indice = RefroidissementListe.Count() - 1;
                        RefroidissementListe.RemoveAt(indice);
                        Graphe2DVM.Constructions.AnalysesThermiques.RemoveAt(indice);
                        (SimulationGraphe as Binaire).SupprimerRefroidissement(indice);
                        updateRefroidissementFigureDroite(true);
                    }
                }
                RaisePropertyChanged("NbRefroidissement");
                RaisePropertyChanged("Composition0Visible");
                RaisePropertyChanged("Composition1Visible");
                RaisePropertyChanged("Composition2Visible");
                RaisePropertyChanged("Composition3Visible");
                RaisePropertyChanged("Composition4Visible");
                RaisePropertyChanged("Composition5Visible");
                RaisePropertyChanged("Composition6Visible");
                RaisePropertyChanged("Composition7Visible");
                RaisePropertyChanged("Composition8Visible");
                RaisePropertyChanged("Composition9Visible");
            }
        }
        /// <summary>
        /// Slot N is visible when there are more than N curves. The setters only re-raise the
        /// notification and store nothing.
        /// </summary>
        public bool Composition0Visible
        {
            get
            {
                return RefroidissementListe.Count() > 0;
            }
            set
            {
                RaisePropertyChanged("Composition0Visible");
            }
        }

        public bool Composition1Visible
        {
            get
            {
                return RefroidissementListe.Count() > 1;
            }
            set
            {
                RaisePropertyChanged("Composition1Visible");
            }
        }

        public bool Composition2Visible
        {
            get
            {
                return RefroidissementListe.Count() > 2;
            }
            set
            {
                RaisePropertyChanged("Composition2Visible");
            }
        }
        public bool Composition3Visible
        {
            get
            {
                return RefroidissementListe.Count() > 3;
            }
            set
            {
                RaisePropertyChanged("Composition3Visible");
            }
        }

        public bool Composition4Visible
        {
            get
            {
                return RefroidissementListe.Count() > 4;
            }
            set
            {
                RaisePropertyChanged("Composition4Visible");
            }
        }
        public bool Composition5Visible
        {
            get
            {
                return RefroidissementListe.Count() > 5;
            }
            set
            {
                RaisePropertyChanged("Composition5Visible");
            }
        }
        public bool Composition6Visible
        {
            get
            {
                return RefroidissementListe.Count() > 6;
            }
            set
            {
                RaisePropertyChanged("Composition6Visible");
            }
        }
        public bool Composition7Visible
        {
            get
            {
                return RefroidissementListe.Count() > 7;
            }
            set
            {
                RaisePropertyChanged("Composition7Visible");
            }
        }
        public bool Composition8Visible
        {
            get
            {
                return RefroidissementListe.Count() > 8;
            }
            set
            {
                RaisePropertyChanged("Composition8Visible");
            }
        }
        public bool Composition9Visible
        {
            get
            {
                return RefroidissementListe.Count() > 9;
            }
            set
            {
                RaisePropertyChanged("Composition9Visible");
            }
        }

        /// <summary>
        /// Returns 0.0 for a slot with no curve. The setter passes the value to updateComposition.
        /// </summary>
        public double Composition0
        {
            get
            {
                if (RefroidissementListe.Count() > 0) return RefroidissementListe[0];
                else return 0.0;
            }
            set
            {
                updateComposition(0, value);
                RaisePropertyChanged("Composition0");
               
            }
        }
        public double Composition1
        {
            get
            {
                if (RefroidissementListe.Count() > 1) return RefroidissementListe[1];
                else return 0.0;
            }
            set
            {
                updateComposition(1, value);
                RaisePropertyChanged("Composition1");
               
            }
        }
        public double Composition2
        {
            get
            {
                if (RefroidissementListe.Count() > 2) return RefroidissementListe[2];
                else return 0.0;
            }
            set
            {
                updateComposition(2, value);
                RaisePropertyChanged("Composition2");
                
            }
        }
        public double Composition3
        {
            get
            {
                if (RefroidissementListe.Count() > 3) return RefroidissementListe[3];
                else return 0.0;
            }
            set
            {
                updateComposition(3, value);
                RaisePropertyChanged("Composition3");
            
            }
        }
        public double Composition4
        {
            get
            {
                if (RefroidissementListe.Count() > 4) return RefroidissementListe[4];
                else return 0.0;
            }
            set
            {
                updateComposition(4, value);
                RaisePropertyChanged("Composition4");
               
            }
        }
        public double Composition5
        {
            get
            {
                if (RefroidissementListe.Count() > 5) return RefroidissementListe[5];
                else return 0.0;
            }
            set
            {
                updateComposition(5, value);
                RaisePropertyChanged("Composition5");
                
            }
        }
        public double Composition6
        {
            get
            {
                if (RefroidissementListe.Count() > 6) return RefroidissementListe[6];
                else return 0.0;
            }
            set
            {
                updateComposition(6, value);
                RaisePropertyChanged("Composition6");
                
            }
        }
        public double Composition7
        {
            get
            {
                if (RefroidissementListe.Count() > 7) return RefroidissementListe[7];
                else return 0.0;
            }
            set
            {
                updateComposition(7, value);
                RaisePropertyChanged("Composition7");
                
            }
        }
        public double Composition8
        {
            get
            {
                if (RefroidissementListe.Count() > 8) return RefroidissementListe[8];
                else return 0.0;
            }
            set
            {
                updateComposition(8, value);
                RaisePropertyChanged("Composition8");
               
            }
        }
        public double Composition9
        {
            get
            {
                if (RefroidissementListe.Count() > 9) return RefroidissementListe[9];
                else return 0.0;
            }
            set
            {
                updateComposition(9, value);
                RaisePropertyChanged("Composition9");
               
            }
        }
        /// <summary>
        /// The list entry is updated whenever it exists. The simulation curve, the marker and the
        /// redraw change only when a marker exists at that index, so a value for a slot without a
        /// marker reaches only the list.
        /// </summary>
        private void updateComposition(int indice, double composition)
        {
            if (RefroidissementListe.Count() > indice) RefroidissementListe[indice] = composition;
            if (Graphe2DVM.Constructions.AnalysesThermiques.Count() > indice)
            {
                (SimulationGraphe as Binaire).CalculerNewRefroidissement(composition, indice);
                Graphe2DVM.Constructions.AnalysesThermiques[indice].modifier(composition);
                RefroidissementListe[indice] = composition;
                updateRefroidissementFigureDroite(true);
            }
        }

        bool isDlogYOpen;
        /// <summary>
        /// NbRefroidissement is raised too, so the view reads the current curve count again when
        /// this flag changes.
        /// </summary>
        public bool IsDlogYOpen
        {
            get
            {
                return isDlogYOpen;
            }
            set
            {
                isDlogYOpen = value;
                RaisePropertyChanged("NbRefroidissement");
                RaisePropertyChanged("IsDlogYOpen");
            }
        }

        /// <summary>
        /// Built once in the constructor and exposed through ShowDlogUnifac.
        /// </summary>
        RelayCommand openDlogUnifacImpl;

        #endregion

        /// <summary>
        /// The base update runs first. Cooling curves are then removed from the simulation and the
        /// list, and the right figure is redrawn empty, before the left constructions are erased
        /// and Simuler runs. This leaves the list, the simulation and the markers empty together.
        /// </summary>
        public override void UpdateSimulation()
        {

            base.UpdateSimulation();
            bloc = true;
            bloc = false;
            Graphe2DVM.TraceDefinitif = true;
            (SimulationGraphe as Binaire).SupprimerRefroidissements();
            RefroidissementListe.Clear();
            updateRefroidissementFigureDroite(true);

            Graphe2DVM.Constructions.effacer();
            Graphe2DVM.resetGrapheAction(ACTION.aucune);
            Simuler(true);

            // The square option is offered only for the two-phase liquid-vapour diagrams (LGI, LG)
            // and the ideal solid-liquid diagram (SLI). Complex diagrams never get it.
            CanAfficheCarre = (SimulationGraphe as Binaire).GrandeurBinaire == BINAIRE.LGI || (SimulationGraphe as Binaire).GrandeurBinaire == BINAIRE.LG || (SimulationGraphe as Binaire).GrandeurBinaire == BINAIRE.SLI;
            CanAfficheUnifac = true;
        }


        /// <summary>
        /// Only turns the thermal analysis display on; when the tool is not shown, the current
        /// display is left as it is.
        /// </summary>
        protected override void updateViewForTool()
        {
            if (ShowToolAnalysesThermiques)
            {
                AfficheAnalyseThermique = true;
            }
        }
    }
}
