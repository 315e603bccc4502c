using EvroZa;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro
{
    /// <summary>
    /// View(Model) de la DLog de lʼéditeur.
    /// </summary>
    public class DlogEditeurEditeurViewModel : DlogEditeurGrapheBaseViewModel
    {
        #region Variables locales

        /// <summary>
        /// Onglets des éditeurs dérivés : 0 la simulation (données), 1 l'éditeur (constructions).
        /// </summary>
        protected const int SIMULATEUR = 0, EDITEUR = 1;

        /// <summary>
        /// Commande relative à la fermeture de la pop up d'ajout d'une droite.
        /// </summary>
        private RelayCommand effacerDroiteImpl;

        /// <summary>
        /// Commande relative à la fermeture de la pop up d'ajout d'une droite verticale.
        /// </summary>
        private RelayCommand effacerDroiteVerticaleImpl;

        /// <summary>
        /// Commande relative à la fermeture de la pop up d'ajout d'une étiquette.
        /// </summary>
        private RelayCommand effacerLabelImpl;

        /// <summary>
        /// Commande relativ à l'ajout d'une droite.
        /// </summary>
        private RelayCommand ajouterDroiteImpl;

        /// <summary>
        /// Commande relativ à l'ajout d'une droite verticale.
        /// </summary>
        private RelayCommand ajouterDroiteVerticaleImpl;

        /// <summary>
        /// Commande relativ à l'ajout d'une étiquette.
        /// </summary>
        private RelayCommand ajouterLabelImpl;

        /// <summary>
        /// Varibles pour l'ajout d'une droite.
        /// </summary>
        private double pente;

        /// <summary>
        /// Varibles pour l'ajout d'une droite.
        /// </summary>
        private double ordonneeOrigine;

        /// <summary>
        /// Varibles pour l'ajout d'une droite verticale.
        /// </summary>
        private double abscisse;

        /// <summary>
        /// Varibles pour l'ajout d'une droite verticale.
        /// </summary>
        private double min;

        /// <summary>
        /// Varibles pour l'ajout d'une droite verticale.
        /// </summary>
        private double max;

        /// <summary>
        /// Varibles pour l'ajout d'une étiquette.
        /// </summary>
        private string etiquette;

        /// <summary>
        /// Booléen pour la pop up de l'ajout d'une droite.
        /// </summary>
        private bool isAjouterDroiteOpen;

        /// <summary>
        /// Booléen pour la pop up de l'ajout d'une droite verticale.
        /// </summary>
        private bool isAjouterDroiteVerticaleOpen;

        /// <summary>
        /// Booléen pour la pop up de l'ajout d'une étiquette.
        /// </summary>
        private bool isAjouterLabelOpen;

        #endregion Variables locales
        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public DlogEditeurEditeurViewModel()
            : base()
        {
            // Commands are created here, in the constructor, so each command property already
            // returns a non-null command when the view first binds to it.
            initialiseCommandes();
        }

        #endregion Constructeur
        #region Accesseurs

        /// <summary>
        /// Close Droite Pop Up Command.
        /// </summary>
        public System.Windows.Input.ICommand EffacerDroite
        {
            get { return effacerDroiteImpl; }
        }


        /// <summary>
        /// Close Droite Verticale Pop Up Command.
        /// </summary>
        public System.Windows.Input.ICommand EffacerDroiteVerticale
        {
            get { return effacerDroiteVerticaleImpl; }
        }


        /// <summary>
        /// Close Label Pop Up Command.
        /// </summary>
        public System.Windows.Input.ICommand EffacerLabel
        {
            get { return effacerLabelImpl; }
        }


        /// <summary>
        /// Add Droite Pop Up Command.
        /// </summary>
        public System.Windows.Input.ICommand AjouterDroite
        {
            get { return ajouterDroiteImpl; }
        }

        /// <summary>
        /// Add Droite Verticale Pop Up Command.
        /// </summary>
        public System.Windows.Input.ICommand AjouterDroiteVerticale
        {
            get { return ajouterDroiteVerticaleImpl; }
        }


        /// <summary>
        /// Add Label Pop Up Command.
        /// </summary>
        public System.Windows.Input.ICommand AjouterLabel
        {
            get { return ajouterLabelImpl; }
        }
        #endregion Accesseurs
        #region Méthodes

        /// <summary>
        /// Initialisation de commandes.
        /// </summary>
        private void initialiseCommandes()
        {
            effacerDroiteImpl				= new RelayCommand(executeEffacerDroite);
            effacerDroiteVerticaleImpl		= new RelayCommand(executeEffacerDroiteVerticale);
            effacerLabelImpl				= new RelayCommand(executeEffacerLabel);
            ajouterDroiteImpl				= new RelayCommand(executeAjouterDroite);
            ajouterDroiteVerticaleImpl		= new RelayCommand(executeAjouterDroiteVerticale);
            ajouterLabelImpl				= new RelayCommand(executeAjouterLabel);
        }

        /// <summary>
        /// Ajoute une droite.
        /// </summary>
        private void executeAjouterDroite()
        {
            // a=f(x) = ax + b
            // x1 = Min
            // f(x1) = Min * a + b
            // x2 = Max
            // f(x2) = Max * a + b
            string Cpl = "EQUATIONDROITE#";

            // ToString() here uses the current culture, so the decimal separator may be a comma.
            // '#' is the field separator, so a comma inside a number does not split a field.
            Cpl += Min.ToString();
            Cpl += "#";
            // The line is stored by its two end points, not by slope and intercept: x runs from
            // Min to Max and y = OrdonneeOrigine + x * Pente. For example, Pente 2,
            // OrdonneeOrigine 1, Min 0 and Max 3 give "EQUATIONDROITE#0#1#3#7#0".
            Cpl += (OrdonneeOrigine + Min * Pente).ToString();
            Cpl += "#";
            Cpl += Max.ToString();
            Cpl += "#";
            Cpl += (OrdonneeOrigine + Max * Pente).ToString();
            Cpl += "#0";

            executeAjouterDroite(Cpl);
        }

        /// <summary>
        /// Ajoute une droite.
        /// </summary>
        protected void executeAjouterDroite(string cpl)
        {
            // Tool validation runs before the new construction is added, so that any pending tool
            // state is settled first.
            ExecuteValidationOutils();

            Graphe2DVM.HardConstructions.EquationDroites.Add(new EquationDroite(cpl));
            // After each addition the construction action is reset to aucune. Sending the message
            // then lets the editor graph with this identifier redraw.
            Graphe2DVM.HardConstructions.setAction(ACTION.aucune);

            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.invalidateTool,
                Identifier = this.GrapheIdentifier
            }));

            IsAjouterDroiteOpen = false;
        }

        /// <summary>
        /// Ajoute une droite verticale.
        /// </summary>
        private void executeAjouterDroiteVerticale()
        {
            // x=Abscisse
            // y1 = Min
            // y2 = Max
            string Cpl = "EQUATIONDROITE#";

            // A vertical line reuses the same EQUATIONDROITE format as a sloped line, with both x
            // values equal to Abscisse and y running from Min to Max. It shares Min and Max with
            // the sloped-line dialog.
            Cpl += Abscisse.ToString();
            Cpl += "#";
            Cpl += Min.ToString();
            Cpl += "#";
            Cpl += Abscisse.ToString();
            Cpl += "#";
            Cpl += Max.ToString();
            Cpl += "#0";

            executeAjouterDroiteVerticale(Cpl);
        }

        /// <summary>
        /// Ajoute une droite verticale.
        /// </summary>
        protected void executeAjouterDroiteVerticale(string cpl)
        {
            ExecuteValidationOutils();

            Graphe2DVM.HardConstructions.EquationDroites.Add(new EquationDroite(cpl));
            Graphe2DVM.HardConstructions.setAction(ACTION.aucune);

            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.invalidateTool,
                Identifier = this.GrapheIdentifier
            }));

            IsAjouterDroiteVerticaleOpen = false;
        }

        /// <summary>
        /// Ajoute une étiquette.
        /// </summary>
        private void executeAjouterLabel()
        {
            // Label(-30,150,"abc")
            string Cpl = "LABEL#";

            // The label position reuses Abscisse for x and OrdonneeOrigine for y, the same
            // properties the line dialogs edit. Etiquette goes in last and is not escaped, so the
            // text it holds ends the string.
            Cpl += Abscisse.ToString();
            Cpl += "#";
            Cpl += OrdonneeOrigine.ToString();
            Cpl += "#";
            Cpl += Etiquette;

            executeAjouterLabel(Cpl);
        }

        /// <summary>
        /// Ajoute une étiquette.
        /// </summary>
        protected void executeAjouterLabel(string cpl)
        {
            ExecuteValidationOutils();

            // Unlike the line constructions, a label is built with the graph identifier as well as
            // its description string.
            Label Cur = new Label(Graphe2DVM.GrapheIdentifier, cpl);

            Graphe2DVM.HardConstructions.Labels.Add(Cur);
            Graphe2DVM.HardConstructions.setAction(ACTION.aucune);

            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.invalidateTool,
                Identifier = this.GrapheIdentifier
            }));

            IsAjouterLabelOpen = false;
        }

        /// <summary>
        /// Ajoute des segments.
        /// </summary>
        protected void executeAjouterSegments(string cpl)
        {
            ExecuteValidationOutils();

            Segments Cur = new Segments(cpl);

            Graphe2DVM.HardConstructions.Segmentss.Add(Cur);
            Graphe2DVM.HardConstructions.setAction(ACTION.aucune);

            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.invalidateTool,
                Identifier = this.GrapheIdentifier
            }));

            // Adding segments closes the label popup, since segments have no popup flag of their
            // own.
            IsAjouterLabelOpen = false;
        }

        /// <summary>
        /// Ferme la pop up d'ajout de droite.
        /// </summary>
        private void executeEffacerDroite()
        {
            IsAjouterDroiteOpen = false;
        }

        /// <summary>
        /// Ferme la pop up d'ajout de droite verticale.
        /// </summary>
        private void executeEffacerDroiteVerticale()
        {
            IsAjouterDroiteVerticaleOpen = false;
        }

        /// <summary>
        /// Ferme la pop up d'ajout d'étiquette.
        /// </summary>
        private void executeEffacerLabel()
        {
            IsAjouterLabelOpen = false;
        }

        #endregion Méthodes
        #region Accesseurs

        /// <summary>
        /// Pente de la droite.
        /// </summary>
        public double Pente
        {
            get { return pente; }
            set { pente = value; RaisePropertyChanged("Pente"); }
        }

        /// <summary>
        /// Ordonnée de l'origine de la droite.
        /// </summary>
        public double OrdonneeOrigine
        {
            get { return ordonneeOrigine; }
            set { ordonneeOrigine = value; RaisePropertyChanged("OrdonneeOrigine"); }
        }

        /// <summary>
        /// Abscisse de la droite verticale.
        /// </summary>
        public double Abscisse
        {
            get { return abscisse; }
            set { abscisse = value; RaisePropertyChanged("Abscisse"); }
        }

        /// <summary>
        /// Minimum de la droite.
        /// </summary>
        public double Min
        {
            get { return min; }
            set { min = value; RaisePropertyChanged("Min"); }
        }

        /// <summary>
        /// Maximum de la droite.
        /// </summary>
        public double Max
        {
            get { return max; }
            set { max = value; RaisePropertyChanged("Max"); }
        }

        /// <summary>
        /// Etiquette.
        /// </summary>
        public string Etiquette
        {
            get { return etiquette; }
            set { etiquette = value; RaisePropertyChanged("Etiquette"); }
        }

        /// <summary>
        /// Pop up d'ajout de droite.
        /// </summary>
        public bool IsAjouterDroiteOpen
        {
            get { return isAjouterDroiteOpen; }
            set { isAjouterDroiteOpen = value; RaisePropertyChanged("IsAjouterDroiteOpen"); }
        }

        /// <summary>
        /// Pop up d'ajout de droite verticale.
        /// </summary>
        public bool IsAjouterDroiteVerticaleOpen
        {
            get { return isAjouterDroiteVerticaleOpen; }
            set { isAjouterDroiteVerticaleOpen = value; RaisePropertyChanged("IsAjouterDroiteVerticaleOpen"); }
        }

        /// <summary>
        /// Pop up d'ajout de d'étiquette.
        /// </summary>
        public bool IsAjouterLabelOpen
        {
            get { return isAjouterLabelOpen; }
            set { isAjouterLabelOpen = value; RaisePropertyChanged("IsAjouterLabelOpen"); }
        }
        #endregion Accesseurs
        #region Methodes


        /// <summary>
        /// Annuler.
        /// </summary>
        protected override void doUndo()
        {
            // Undo takes the previous state from cm and pushes a copy of the current constructions
            // onto cn so that redo can restore it. Pop throws if cm is empty, so this relies on
            // the base class calling doUndo only when there is something to undo.
            Constructions Undo = new Constructions((Constructions)cm.Pop());
            cn.Push(new Constructions(Graphe2DVM.HardConstructions));

            // Copies are pushed and assigned, not the same instances. Later edits to
            // HardConstructions therefore cannot change states already saved on the stacks.
            Graphe2DVM.HardConstructions = new Constructions(Undo);
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.invalidateTool,
                Identifier = this.GrapheIdentifier
            }));
        }
        /// <summary>
        /// Refaire.
        /// </summary>
        protected override void doRedo()
        {
            // Redo mirrors undo: it pops from cn and saves the current state onto cm, so repeated
            // undo and redo calls move one state at a time between the two stacks.
            Constructions Redo = new Constructions((Constructions)cn.Pop());
            cm.Push(new Constructions(Graphe2DVM.HardConstructions));

            Graphe2DVM.HardConstructions = new Constructions(Redo);
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.invalidateTool,
                Identifier = this.GrapheIdentifier
            }));
        }


        /// <summary>
        /// Initialisation selon l'onglet.
        /// </summary>
        protected override void doInitialise()
        {
            base.doInitialise();
            switch (Tab)
            {
                case SIMULATEUR:
                    initialiseSimulation();
                    break;
                case EDITEUR:
                    // On the editor tab, the current constructions are saved on the undo stack
                    // before the graph is cleared, so a single undo brings back the previous
                    // drawing.
                    cm.Push(new Constructions(Graphe2DVM.HardConstructions));
                    Graphe2DVM.HardConstructions = new Constructions();
                    Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage()
                    {
                        Cible = GRAPHE_CIBLE.invalidateTool,
                        Identifier = this.GrapheIdentifier
                    }));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Initialisation de la simulation.
        /// </summary>
        protected virtual void initialiseSimulation()
        {
            // This does nothing here. Derived classes override it to prepare the simulator tab.
            return;
        }

        #endregion Methodes
    }
}
