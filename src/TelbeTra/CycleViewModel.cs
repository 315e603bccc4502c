/*
 * View model for a cycle chart. It holds X and Y scale parameters, converts data values to canvas
 * pixels, and builds grid lines and axis labels on a canvas it is given. It also moves pending
 * edits back and forth between two Constructions sets. DrawGridLinesAndLabels must run before
 * GetPoint returns usable points, because it stores the axis range, canvas size and scales that
 * PointFromValueOnY reads. Redraw requests go out as GrapheMessage broadcasts tagged with
 * GrapheIdentifier, and incoming messages with another identifier are ignored.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Input;
using System.IO;
using EvroZa;
using GalaSoft.MvvmLight;
using Composants;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;

namespace TelbeTra
{
    public class CycleViewModel : ViewModelBase
    {
        protected EvroZa.EchelleParam echelleX; //Param Echelle du spectr	e en X
        protected EvroZa.EchelleParam echelleY; //Param Echelle du spectr	e en Y

        #region Propriétés généralistes
        protected bool flipHoriz;
        /// <summary>
        /// When true, larger y values map lower on the canvas (measured from ptMaxY); otherwise
        /// larger y values sit higher, measured up from the bottom edge.
        /// </summary>
        protected bool flipYAxis; // as DependencyProperty
        /// <summary>
        /// Pixels per data unit on each axis, set by DrawGridLinesAndLabels; both stay 0 when a
        /// range or the canvas size is zero.
        /// </summary>
        protected double scaleX, scaleY;
        /// <summary>
        /// ptMinY and ptMaxY are the data-space corners of the visible range, stored by
        /// DrawGridLinesAndLabels and read by every value-to-pixel conversion.
        /// </summary>
        protected Point ptMinY;
        protected Point ptMaxY;
        /// <summary>
        /// Target pixel gap between grid lines; dividing it by a scale gives the raw data step
        /// before it is snapped to a round value.
        /// </summary>
        protected Point optimalGridLineSpacing = new Point(50, 50);
        protected
        readonly Color gridLineColor = Colors.Silver;
        protected
        readonly Color gridLineLabelColor = Colors.Black;
        /// <summary>
        /// Candidate x steps passed, with base 10, to
        /// ChartUtilities.ClosestValueInListTimesBaseToInteger when choosing the x grid step.
        /// </summary>
        protected double[] optimalIncrementX;

        /// <summary>
        /// Canvas size captured by the last grid drawing; its Height anchors the y mapping at the
        /// bottom edge.
        /// </summary>
        protected Size size;
        #endregion

        //Constructeur
        public CycleBuilder CycleBuilder { get; set; }
        public string GrapheIdentifier { get; set; }
        Constructions constructions, hardConstructions;
        /// <summary>
        /// The identifier tags every outgoing GrapheMessage and filters incoming ones, so only a
        /// view listening for the same identifier reacts to this model's redraw requests.
        /// </summary>
        public CycleViewModel(string identifier)
        {
             
            buildCommand();
            CycleBuilder = new CycleBuilder(this);
            GrapheIdentifier = identifier;

            echelleX = new EchelleParam();
            echelleY = new EchelleParam();
        
            constructions = new Constructions();
            hardConstructions = new Constructions();
            // Must come after both Constructions are created, because resetGrapheAction calls
            // setAction on constructions.
            resetGrapheAction(ACTION.aucune);

       
            Messenger.Default.Register<GenericMessage<GrapheMessage>>(this, traiteGrapheMessage);

            BackColor = Colors.Beige;
            Cursor = Cursors.Arrow;
        }
        // Methodes execs Children ViewModel 
        public virtual void Effacer()
        {
            // Delegates to miseAJour with andUpdateDefaut true and forNB false; the base miseAJour
            // is empty, so any effect comes from an override.
            miseAJour(true, false);
        }
        #region Propriétés
        private string selectedSymbol;
        private string defaultSymbol;
        private string selectedCycle;
        private string defaultCycle;
        private int nbStep;
        /// <summary>
        /// The setter raises the change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public int NbStep { 
            get { return nbStep; }
            set { nbStep = value; RaisePropertyChanged("NbStep"); }
        
        }
        private void buildCommand()
        {
            
        }

        public Color BackColor { get; set; }
        public bool Capture { get; set; }
        public Cursor Cursor { get; set; }
        
        public void Focus()
        {
        }

        #endregion
        #region Demande le refresh du graphe
        /// <summary>
        /// Invalide l'ensemble du graphe
        /// </summary>
        public  void Invalidate()
        {
            // Broadcasts simulationChanged for this identifier; CycleView reacts by invalidating
            // its tool layer and canvases and calling updateView.
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.simulationChanged }));
        }
        /// <summary>
        /// Invalide une partie du graphe
        /// </summary>
        /// <param name="r"></param>
        /// <param name="pourquoi"></param>
        public void Invalidate(Rect r, bool pourquoi = true)
        {
            // Sends the same whole-graph simulationChanged message as the parameterless overload,
            // whatever r and pourquoi hold.
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage() { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.simulationChanged } ));
        }


        #endregion
        public string Ims
        {
            get { return ims; }
            set { ims = value; RaisePropertyChanged("Ims"); }
        }
        private string ims;
        #region Reception message MVVM
        protected virtual void traiteGrapheMessage(GenericMessage<GrapheMessage> parametre)
        {
            // Messages for other graphs are dropped; a matching message falls through an empty
            // switch here, so any handling must come from an override.
            if (parametre.Content.Identifier != GrapheIdentifier) return;
            switch (parametre.Content.Cible)
            {
            }
        }
        #endregion
        #region Fonctions virtuelles de l'interface

        protected virtual void initialise()
        {
            echelleX.Initialise(0, 10);
            echelleY.Initialise(0, 10);


        }

        protected virtual void miseAJour(bool andUpdateDefaut, bool forNB)
        {
          
        }
        #endregion
        #region Propriétés générales

         
        public EchelleParam EchelleX
        {
            get { return echelleX; }
            // Notifies only when a value that compares unequal to the current one is assigned.
            set { if (echelleX != value) { echelleX = value; RaisePropertyChanged("EchelleX"); } }
        }

        public EchelleParam EchelleY
        {
            get { return echelleY; }
            set { if (echelleY != value) { echelleY = value; RaisePropertyChanged("EchelleY"); } }
        }
        #endregion
        #region Vue générale du cycle
        /// <summary>
        /// Maps data (x,y) to canvas pixels, with x measured from ptMinY.X and y measured from the
        /// bottom edge. Example: x 0..100 and y 0..50 on a 200x100 canvas give scaleX 2 and scaleY
        /// 2, so unflipped (25,10) maps to (50, (-10+0)*2+100 = 80).
        /// </summary>
        protected Point PointFromValueOnY(double x, double y)
        {
            double xo = ((x - this.ptMinY.X) * this.scaleX);
            // Flipped, y = ptMaxY.Y lands at Height (bottom) and y = ptMinY.Y at 0 (top);
            // unflipped, ptMinY.Y lands at the bottom and ptMaxY.Y at the top.
            double yo = (flipYAxis ? (y - this.ptMaxY.Y) * this.scaleY + this.size.Height :
              ((-y + this.ptMinY.Y) * this.scaleY + this.size.Height));

            return new Point(xo, yo);
        }
        /// <summary>
        /// Converti une valeur en coordonnées de point
        /// </summary>
        /// <param name="value">valeur en double</param>
        /// <param name="axis">longueur en pixel sur l'axe</param>
        /// <returns></returns>
        public Point GetPoint(AXE axe, Point value)
        {
            return GetPoint(axe, value.X, value.Y);
        }
        /// <summary>
        /// The axe argument is not used here, so every axis gets the same mapping unless an
        /// override tells them apart.
        /// </summary>
        public virtual Point GetPoint(AXE axe, double x, double y)
        {
            return PointFromValueOnY(x, y);
        }

         
        /// <summary>
        /// Paint the supporting gridlines onto the canvas.
        /// </summary>
        /// <param name="gridCanvas">The canvas to add gridlines to.</param>
        /// <param name="minXY">The minimum value of the x and y axes</param>
        /// <param name="maxXY">The maximum value of the x and y axes</param>
        public virtual Size DrawGridLinesAndLabels(Canvas gridCalque, Point minXY, Point maxXY, bool zoomEnCours)
        {
            // The range is stored first, so GetPoint uses the same bounds as the grid, even when
            // the method returns early with zero scales.
            this.ptMinY = new Point(minXY.X, minXY.Y);
            this.ptMaxY = new Point(maxXY.X, maxXY.Y);
            // The returned size reports how far labels reach outside the canvas: Height for x
            // labels below the bottom edge, Width for y labels left of it; it stays 0x0 when no
            // grid is drawn.
            Size debordement = new Size( );
                debordement = new Size();
                // Uses the canvas's actual size at call time; a canvas not yet laid out has size
                // 0, which gives zero scales and an early return.
                this.size = new Size(gridCalque.ActualWidth, gridCalque.ActualHeight);

                // clear the previous gridlines
                gridCalque.Children.Clear();

                // calculate the gridlines

                // figure out what the scale is

                // some constants that make code below more readable
                var grayBrush = new SolidColorBrush(gridLineColor);
                var blackBrush = new SolidColorBrush(gridLineLabelColor);


                // Scale stays 0 when a range has zero width or the canvas has no size, and no
                // grid is drawn in that case.
                this.scaleX = 0;
                this.scaleY = 0;

                // Example: a width of 400 over x 0..20 gives scaleX 20 pixels per unit.
                if (this.ptMaxY.X != this.ptMinY.X)
                    this.scaleX =
                      size.Width / (this.ptMaxY.X - this.ptMinY.X);
                if (ptMaxY.Y != this.ptMinY.Y)
                    this.scaleY =
                      size.Height / (this.ptMaxY.Y - this.ptMinY.Y);
                if (this.scaleX == 0 || this.scaleY == 0)
                    return debordement;

                // base unit on x-axis texts

                double isx = optimalGridLineSpacing.X / scaleX;
                // The raw step of 50 px / scaleX (2.5 units when scaleX is 20) is snapped using
                // optimalIncrementX; if the snapped step is below 2, Closest_1_2_5_Pow10 is used
                // instead.
                double iss = ChartUtilities.ClosestValueInListTimesBaseToInteger(isx, optimalIncrementX, 10);
                if (iss < 2) iss = ChartUtilities.Closest_1_2_5_Pow10(isx);


                // The y step is always rounded with Closest_1_2_5_Pow10, starting from 50 px /
                // scaleY.
                double ssy = ChartUtilities.Closest_1_2_5_Pow10(
                    optimalGridLineSpacing.Y / scaleY);


                // figure out the starting points for the gridlines

                int ptmX = (int)Math.Ceiling(ptMinY.X / iss);
                // First and last multiples of the step inside the range, so lines fall on round
                // values. Example: x 3..17 with step 5 gives indexes 1..3 and lines at 5, 10 and
                // 15.
                int ptMx = (int)Math.Floor(ptMaxY.X / iss);
                int ptmY = (int)Math.Ceiling(ptMinY.Y / ssy);
                int ptMy = (int)Math.Floor(ptMaxY.Y / ssy);
                // calcul les marges gauche inférieur et supérieur

                double mxInf = 0;
            #region Grid Lines
                // One figure collects every grid line, first the vertical ones and then the
                // horizontal ones.
                PathFigure path1 = new PathFigure();
                for (int i = ptmX; i <= ptMx; i++)
                {
                    // Début de la grille 

                    double val = i * iss;
                    // la padding ajouté servira de base pour placer le label
                    double xv = (val - ptMinY.X) * scaleX;
                    // pt is at y = size.Height, the canvas's bottom edge in WPF coordinates, and
                    // pb is at the top, so each line spans the full height.
                    Point pt = new Point(xv, size.Height); //haut
                    Point pb = new Point(xv, 0); // bas
                   

                    // The unstroked segment only moves the pen, which keeps consecutive grid lines
                    // from joining; the stroked one draws the line.
                    path1.Segments.Add(new LineSegment(pt, false));
                    path1.Segments.Add(new LineSegment(pb, true));
                    // Fin gridline

                    // Début label
                    // affecte le label x du current gridline
                    TextBlock label = new TextBlock();
                    // The value is formatted with the default double ToString, so separators
                    // follow the current culture.
                    label.Text = String.Format( val.ToString());
                    label.Foreground = blackBrush;
                    label.Measure(size);
                    // Centres the label on its line and places it 1 px below the canvas, outside
                    // the canvas bounds.
                    Canvas.SetLeft(label, xv - (label.DesiredSize.Width * 0.5));
                    Canvas.SetTop(label, size.Height+1);
                    gridCalque.Children.Add(label);
                    // The tallest x label, plus 2 px, becomes the bottom overflow.
                    mxInf = Math.Max(mxInf, label.DesiredSize.Height );
                    // Fin du label
                }
                debordement.Height = mxInf + 2 ;
                double mxSup = 0;
                for (int i = ptmY; i <= ptMy; i++)
                {
                    double val = i * ssy;
                    // Same y mapping as PointFromValueOnY, so horizontal lines match plotted
                    // points.
                    double yv = ((this.flipYAxis) ?
                      (val - ptMaxY.Y) * scaleY + this.size.Height :
                      (-val + ptMinY.Y) * scaleY + this.size.Height);

                    Point pl = new Point(0, yv);
                    Point pr = new Point(size.Width, yv);

                    path1.Segments.Add(new LineSegment(pl, false));
                    path1.Segments.Add(new LineSegment(pr, true));

                    TextBlock label = new TextBlock();
                    label.Text = val.ToString();
                    // The label is rotated -90° so it reads from bottom to top; with a
                    // LayoutTransform, DesiredSize is measured after rotation.
                    label.LayoutTransform = new RotateTransform(-90);

                    label.Measure(size);

                    // Places the rotated label just left of the canvas, centred vertically on its
                    // line.
                    Canvas.SetLeft(label, -label.DesiredSize.Width - 1);
                    Canvas.SetTop(label, yv - (label.DesiredSize.Height * 0.5));

                    gridCalque.Children.Add(label);
                    mxSup = Math.Max(mxSup, label.DesiredSize.Height);
                }
                debordement.Width = mxSup + 2;
          #endregion

                System.Windows.Shapes.Path path1gm = new System.Windows.Shapes.Path();
                path1gm.Stroke = grayBrush;
                PathGeometry pathgeo4 = new PathGeometry(new PathFigure[] { path1 });
                // The geometry gets the inverse of the canvas RenderTransform, so grid lines are
                // laid out in untransformed canvas pixels.
                pathgeo4.Transform = (Transform)gridCalque.RenderTransform.Inverse;
                path1gm.Data = pathgeo4;
                 
                gridCalque.Children.Add(path1gm);

            return debordement;

        }
        #endregion

        #region Construction


        /// <summary>
        /// Execute les messages qui proviennent d'outils pour modifier l'action courante
        /// </summary>
        /// <param name="msg"></param>
        public void ExecuteModificationOutils(MESSAGE_CONSTRUCTION msg = MESSAGE_CONSTRUCTION.aucun)
        {
            // Adds HardConstructions into Constructions, runs Constructions with no action and the
            // given msg, then clears HardConstructions; ExecuteValidationOutils does the
            // mirror-image move.
            Constructions.Add(HardConstructions); // on rajoute le constructions en cours au destructions en cours
            Constructions.setAction(ACTION.aucune);
            Constructions.execute(msg, null);
            HardConstructions.effacer(); // purge les constructions en cours
        }
        /// <summary>
        /// Valide les modifications en cours en modifiant les destructions en cours
        /// </summary>
        public void ExecuteValidationOutils(MESSAGE_CONSTRUCTION msg = MESSAGE_CONSTRUCTION.aucun)
        {
            // Adds Constructions into HardConstructions, runs HardConstructions with no action and
            // msg, then clears Constructions.
            HardConstructions.Add(Constructions); // on rajoute le constructions en cours au hardconstructions que l'on a mis en constructions en cours
            HardConstructions.setAction(ACTION.aucune);
            HardConstructions.execute(msg, null);
            Constructions.effacer();
        }
        #endregion

        #region Affichage atome courant
        #endregion
        #region Traite les actions clic
        public Constructions HardConstructions
        {
            get
            {
                return hardConstructions;
            }
            set
            {
                hardConstructions = value;
            }
        }
        public Constructions Constructions
        {
            get
            {
                return constructions;
            }
            set
            {
                constructions = value;
            }
        }
        /// <summary>
        /// indice -1 fails the &gt;= 0 test in PrepareContextMenu; indiceControle goes back to 0,
        /// and the same action is passed to constructions.
        /// </summary>
        protected void resetGrapheAction(EvroZa.ACTION act = EvroZa.ACTION.aucune)
        {
            grapheAction.action = act;
            grapheAction.indice = -1;
            grapheAction.indiceControle = 0;
            constructions.setAction(act);
        }
        /// <summary>
        /// Current graph action and its indices, reset by resetGrapheAction during construction.
        /// </summary>
        protected EvroZa.GrapheAction grapheAction;
        #region implémentation Tool niveau ViewModel
        protected int oldIndice;
        /// <summary>
        /// The view calls these with positions relative to its tool layer; each returns true and
        /// changes nothing here.
        /// </summary>
        public bool ProcessMouseLeftButtonDown(Point valeur, MouseButtonEventArgs e)
        {
            return true;
        }
        public bool ProcessMouseLeftButtonUp(Point valeur, MouseButtonEventArgs e)
        {

            return  true;
        }

        public bool ProcessMouseMove(Point valeur, MouseEventArgs e)
        { 

            return true;
         }
        /// <summary>
        /// The view calls this for arrow key presses and for every key release; it does nothing
        /// here.
        /// </summary>
        public void OnKey(KeyEventArgs e)
        {

        }

     
 
        #region Selection des options


        #endregion
        #endregion 
        #endregion

        #region Menu contextuel
        public virtual void PrepareContextMenu(ref ContextMenu contextMenu)
        {
         
            // With indice 0 or above the method returns early; on either path the menu is left
            // unchanged in this class.
            if (grapheAction.indice >= 0)
            {
            
         
                return;
            }
             
        }

     
        /// <summary>
        /// Reports every tag as not handled.
        /// </summary>
        public virtual bool TraiteContextMenu(ContextMenuTag tag)
        {
            return false;

        }
        #endregion
    }
}
