/*
 * Backs a WPF 2D molecule-drawing surface. It holds the default atom and ring that a Mol2DBuilder
 * will place, forwards mouse and key input to that builder, draws a labelled grid on a Canvas, and
 * keeps two Constructions sets of drawn aids along with the context menu that edits or deletes
 * them. The constructor creates the builder and both sets before anything uses them, then
 * registers for GrapheMessage broadcasts; messages carrying another GrapheIdentifier are ignored.
 * DrawGridLinesAndLabels saves the visible data bounds, canvas size and scale factors that
 * PointFromValueOnY reads later, so points are only meaningful after a grid draw.
 * PrepareContextMenu builds items from the selection held in grapheAction and from collection
 * counts, and TraiteContextMenu performs the chosen command and then raises a broadcast
 * "Simulation" change.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using EvroZa;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using JalteNex;
using System.Linq;

namespace TelriTia
{
    /// <summary>
    /// View model for one drawing surface, named by GrapheIdentifier. Its virtual members
    /// (miseAJour, traiteGrapheMessage, GetPoint, DrawGridLinesAndLabels, PrepareContextMenu,
    /// TraiteContextMenu) are the points where a derived view model can extend it.
    /// </summary>
    public class Mol2DViewModel : ViewModelBase
    {

        /// <summary>
        /// Axis parameters. The constructor creates both, and initialise resets each to the range 0
        /// to 10.
        /// </summary>
        protected EchelleParam echelleX;
        protected EchelleParam echelleY;

        protected bool flipHoriz;
        /// <summary>
        /// Working set of constructions: the set that resetGrapheAction, PrepareContextMenu and
        /// TraiteContextMenu act on.
        /// </summary>
        private Constructions constructions;
        /// <summary>
        /// Second set. ExecuteModificationOutils and ExecuteValidationOutils exchange content
        /// between it and the working set.
        /// </summary>
        private Constructions hardConstructions;



        /// <summary>
        /// Divided by the scale factor in DrawGridLinesAndLabels, this pixel spacing becomes a
        /// spacing in data units.
        /// </summary>
        protected Point optimalGridLineSpacing = new Point(50, 50); // Baseline number of pixels between gridlines.
        protected readonly Color gridLineColor = Colors.Silver;
        protected readonly Color gridLineLabelColor = Colors.Black;
        /// <summary>
        /// Chooses which of the two pixel-Y formulas PointFromValueOnY and the horizontal gridlines
        /// use; both places must stay in step.
        /// </summary>
        protected bool flipYAxis;

        /// <summary>
        /// Pixels per data unit, computed in DrawGridLinesAndLabels. Each stays 0 when the data
        /// range along its axis is empty.
        /// </summary>
        protected double scaleX;
        protected double scaleY;  // scaling factors.
        /// <summary>
        /// Lower and upper data corners of the visible area, for both coordinates despite the
        /// names. DrawGridLinesAndLabels saves them and PointFromValueOnY reuses them.
        /// </summary>
        protected Point ptMinY; // for drawing at 0,0.
        protected Point ptMaxY;
        /// <summary>
        /// Candidate list passed to ChartUtilities.ClosestValueInListTimesBaseToInteger when the x
        /// gridline spacing is chosen.
        /// </summary>
        protected double[] optimalIncrementX;

        /// <summary>
        /// Canvas size in pixels as read at the last grid draw; it is the default zero size before
        /// the first one.
        /// </summary>
        protected Size size;
        /// <summary>
        /// Current builder tool. Both Tool and Tool2D write it, but only Tool2D also pushes it to
        /// the builder.
        /// </summary>
        protected TOOL_BUILDER2D tool;
        public Mol2DBuilder Mol2DBuilder { get; set; }
        public string GrapheIdentifier { get; set; }
        /// <summary>
        /// Current selection: the action kind, indice of the selected element (-1 for none) and
        /// indiceControle for a point inside that element.
        /// </summary>
        protected GrapheAction grapheAction;
        protected int oldIndice;

        private string selectedSymbol;
        private string defaultSymbol;
        private string selectedCycle;
        private string defaultCycle;
        /// <summary>
        /// Order matters here. The command is built first. The builder and both Constructions must
        /// exist before resetGrapheAction, which calls Constructions.setAction, and before
        /// SelectAtom and ExecuteDefaultCycle, which write the builder's default atomic number and
        /// cycle. Assigning Tool goes through the property, which does not call
        /// Mol2DBuilder.SetMode. The starting defaults are oxygen (Z = 8) and the six-membered
        /// ring.
        /// </summary>
        public Mol2DViewModel(string identifier)
        {
            buildCommand();
            Mol2DBuilder = new Mol2DBuilder(this);
            GrapheIdentifier = identifier;

            echelleX = new EchelleParam();
            echelleY = new EchelleParam();
            constructions = new Constructions();
            hardConstructions = new Constructions();
            resetGrapheAction();
            Tool = TOOL_BUILDER2D.SIMPLE;
            // Registration is by message type, so messages meant for other views arrive here too.
            // traiteGrapheMessage drops those whose Identifier differs.
            Messenger.Default.Register<GenericMessage<GrapheMessage>>(this, (parametre) => traiteGrapheMessage(parametre));
            BackColor = Colors.Beige;
            Cursor = Cursors.Arrow;
            SelectAtom("O", 8);
            ExecuteDefaultCycle("C6");
        }

        /// <summary>
        /// In this class miseAJour has an empty body, so clearing only has an effect where a
        /// derived class overrides it.
        /// </summary>
        public virtual void Effacer()
        {
            miseAJour(andUpdateDefaut: true, forNB: false);
        }


        /// <summary>
        /// Backing field for Ims: a pack URI of the icon for the chosen ring.
        /// </summary>
        string ims;
        private RelayCommand<String> defaultCycleImpl;

        /// <summary>
        /// Bindable command whose string parameter is one of the keys handled by
        /// ExecuteDefaultCycle.
        /// </summary>
        public ICommand DefaultCycle
        {
            get
            {
                return defaultCycleImpl;
            }
        }

        private void buildCommand()
        {
            defaultCycleImpl = new RelayCommand<string>(ExecuteDefaultCycle);
        }

        /// <summary>
        /// Maps a ring key (C3 to C8, Benzene or Naphtalene) to four settings that change together:
        /// the label shown, the stored key, the icon URI and the CYCLE the builder will draw. A key
        /// not listed, including null, reaches the default branch and leaves the previous ring and
        /// its label untouched.
        /// </summary>
        public void ExecuteDefaultCycle(String parametre)
        {
            switch (parametre)
            {
                case "C3":
                    SelectedCycle = "Cycle à 3";
                    defaultCycle = "C3";
                    // Pack URI into the ChimPackPro assembly's Images folder; the other cases
                    // differ only in the file name.
                    Ims = "/ChimPackPro;component/Images/BuilderCycle3.ico";
                    Mol2DBuilder._defautCycle = CYCLE.cyclopropane;
                    break;
                case "C4":
                    SelectedCycle = "Cycle à 4";
                    defaultCycle = "C4";
                    Ims = "/ChimPackPro;component/Images/BuilderCycle4.ico";
                    Mol2DBuilder._defautCycle = CYCLE.cyclobutane;
                    break;
                case "C5":
                    SelectedCycle = "Cycle à 5";
                    defaultCycle = "C5";
                    Ims = "/ChimPackPro;component/Images/BuilderCycle5.ico";
                    Mol2DBuilder._defautCycle = CYCLE.cyclopentane;
                    break;
                case "C6":
                    SelectedCycle = "Cycle à 6";
                    defaultCycle = "C6";
                    Ims = "/ChimPackPro;component/Images/BuilderCycle6.ico";
                    Mol2DBuilder._defautCycle = CYCLE.cyclohexane;
                    break;
                case "C7":
                    SelectedCycle = "Cycle à 7";
                    defaultCycle = "C7";
                    Ims = "/ChimPackPro;component/Images/BuilderCycle7.ico";
                    Mol2DBuilder._defautCycle = CYCLE.cycloheptane;
                    break;
                case "C8":
                    SelectedCycle = "Cycle à 8";
                    defaultCycle = "C8";
                    Ims = "/ChimPackPro;component/Images/BuilderCycle8.ico";
                    Mol2DBuilder._defautCycle = CYCLE.cyclooctane;
                    break;
                case "Benzene":
                    SelectedCycle = "Benzène";
                    defaultCycle = "Benzene";
                    Ims = "/ChimPackPro;component/Images/BuilderCycleBenzene.ico";
                    Mol2DBuilder._defautCycle = CYCLE.benzene;
                    break;
                case "Naphtalene":
                    SelectedCycle = "Naphtalène";
                    defaultCycle = "Naphtalene";
                    Ims = "/ChimPackPro;component/Images/BuilderCycleNaphtalene.ico";
                    Mol2DBuilder._defautCycle = CYCLE.naphtalene;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Integer view of the tool, for bindings. The int is cast to TOOL_BUILDER2D with no range
        /// check, passed to the builder through SetMode, and announced as Tool2D only; the Tool
        /// property's notification is not raised here.
        /// </summary>
        public int Tool2D
        {
            get
            {
                return (int)tool;
            }
            set
            {
                tool = (TOOL_BUILDER2D)value;
                Mol2DBuilder.SetMode(tool);
                RaisePropertyChanged("Tool2D");
            }
        }



        /// <summary>
        /// Plain auto-properties, like Capture and Cursor below; setting them raises no change
        /// notification.
        /// </summary>
        public Color BackColor { get; set; }

        public bool Capture { get; set; }

        public Cursor Cursor { get; set; }

        public void Focus()
        {
        }

        /// <summary>
        /// Asks for a redraw by broadcasting a simulationChanged GrapheMessage tagged with this
        /// view's identifier.
        /// </summary>
        public void Invalidate()
        {
            GrapheMessage message1 = new GrapheMessage() { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.simulationChanged };
            var message = new GenericMessage<GrapheMessage>(message1);
            Messenger.Default.Send(message);
        }
        /// <summary>
        /// Sends the same message as the parameterless overload, whatever rectangle and flag are
        /// passed.
        /// </summary>
        public void Invalidate(Rect r, bool pourquoi = true)
        {
            GrapheMessage message1 = new GrapheMessage() { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.simulationChanged };
            var message = new GenericMessage<GrapheMessage>(message1);
            Messenger.Default.Send(message);
        }
        /// <summary>
        /// SelectAtom writes the backing field directly, so selecting an atom does not raise
        /// DefaultSymbol; only this setter does.
        /// </summary>
        public string DefaultSymbol
        {
            get
            {
                return defaultSymbol;
            }
            set
            {
                defaultSymbol = value;
                RaisePropertyChanged("DefaultSymbol");
            }
        }
        /// <summary>
        /// Display text, for example "Atome : O" after SelectAtom("O", 8).
        /// </summary>
        public string SelectedSymbol
        {
            get
            {
                return selectedSymbol;
            }
            set
            {
                selectedSymbol = value;
                RaisePropertyChanged("SelectedSymbol");
            }
        }
        public string SelectedCycle
        {
            get
            {
                return selectedCycle;
            }
            set
            {
                selectedCycle = value;
                RaisePropertyChanged("SelectedCycle");
            }
        }

        public string Ims
        {
            get
            {
                return ims;
            }
            set
            {
                ims = value;
                RaisePropertyChanged("Ims");
            }
        }

        /// <summary>
        /// Acts only on messages addressed to this GrapheIdentifier, and of those only on the tool
        /// target. Info is cast to TOOL_BUILDER2D and assigned through Tool, which notifies only on
        /// a real change and does not update the builder's mode.
        /// </summary>
        protected virtual void traiteGrapheMessage(GenericMessage<GrapheMessage> parametre)
        {
            if (parametre.Content.Identifier != GrapheIdentifier) return;
            if (parametre.Content.Cible == GRAPHE_CIBLE.tool)
            {

                this.Tool = (TOOL_BUILDER2D)parametre.Content.Info;
            }
        }

        /// <summary>
        /// Sets the atom the builder places by default: the symbol goes into defaultSymbol, a
        /// prefixed label into SelectedSymbol, and Z into the builder's default atomic number.
        /// Symbol and Z are stored independently. SelectAtom("O", 8) gives the label "Atome : O"
        /// and atomic number 8.
        /// </summary>
        public void SelectAtom(String symbol, int Z)
        {
            defaultSymbol = symbol;
            SelectedSymbol = "Atome : " + symbol;
            Mol2DBuilder._defautNumeroAtomique = Z;
        }

        /// <summary>
        /// Resets both axes with EchelleParam.Initialise(0, 10).
        /// </summary>
        protected virtual void initialise()
        {
            echelleX.Initialise(0, 10);
            echelleY.Initialise(0, 10);
        }

        /// <summary>
        /// Hook for derived classes. Effacer calls it with andUpdateDefaut true and forNB false.
        /// </summary>
        protected virtual void miseAJour(bool andUpdateDefaut, bool forNB)
        {

        }

        /// <summary>
        /// Notifies only when the assigned value differs under the != comparison; assigning the
        /// same value again raises nothing.
        /// </summary>
        public EchelleParam EchelleX
        {
            get { return echelleX; }
            set
            {
                if (echelleX != value)
                {
                    echelleX = (EchelleParam)value;
                    RaisePropertyChanged("EchelleX");
                }
            }
        }
        public EchelleParam EchelleY
        {
            get { return echelleY; }
            set
            {
                if (echelleY != value)
                {
                    echelleY = (EchelleParam)value;
                    RaisePropertyChanged("EchelleY");
                }
            }
        }
        /// <summary>
        /// Converts a data point to canvas pixels using the bounds, scales and size saved by the
        /// last DrawGridLinesAndLabels. Before the first draw all of these are zero, so every point
        /// maps to (0, 0). With bounds (0,0)-(10,10) on a 500 by 500 canvas both scales are 50, and
        /// (2, 3) maps to x = 100 with y = (-3 + 0) * 50 + 500 = 350. With flipYAxis set, y = (3 -
        /// 10) * 50 + 500 = 150.
        /// </summary>
        protected Point PointFromValueOnY(double x, double y)
        {
            // difference of values times scaling factor equals pixel count.
            double pixelX = (x - ptMinY.X) * scaleX;

            // pixel point is in lower left, but expected in upper left.
            double pixelY = flipYAxis ?
                (y - ptMaxY.Y) * scaleY + size.Height :
                (-y + ptMinY.Y) * scaleY + size.Height;

            return new Point(pixelX, pixelY);
        }
        /// <summary>
        /// Convenience overload that splits a Point into x and y.
        /// </summary>
        public Point GetPoint(AXE axe, Point value)
        {
            return GetPoint(axe, value.X, value.Y);
        }
        /// <summary>
        /// In this class the axis argument is ignored and every axis uses PointFromValueOnY; a
        /// derived class can override this to map each axis differently.
        /// </summary>
        public virtual Point GetPoint(AXE axe, double x, double y)
        {
            return PointFromValueOnY(x, y);
        }
        /// <summary>
        /// Redraws the grid layer. It saves the visible bounds and canvas size, derives
        /// pixels-per-unit scales, picks round gridline spacings, draws each gridline that lands on
        /// a whole multiple of the spacing into one Path, and places value labels outside the
        /// canvas: below it for x, to its left for y. The returned Size is the room those labels
        /// need, with Height for the x labels and Width for the y labels.
        /// </summary>
        public virtual Size DrawGridLinesAndLabels(Canvas gridCalque, Point minXY, Point maxXY, bool zoomEnCours)
        {
            ptMinY = new Point(minXY.X, minXY.Y);
            ptMaxY = new Point(maxXY.X, maxXY.Y);
            Size LabelSize;
            LabelSize = new Size();
            // ActualWidth and ActualHeight are zero until the canvas has been laid out, which
            // leaves both scales at 0.
            size = new Size(gridCalque.ActualWidth, gridCalque.ActualHeight);

            // Every child is removed, not only the previous grid, so this canvas must hold nothing
            // but the grid. Without this step each redraw would stack a new grid on the old one.
            gridCalque.Children.Clear();


            Brush lineBrush = new SolidColorBrush(gridLineColor);
            Brush labelBrush = new SolidColorBrush(gridLineLabelColor);

            scaleX = 0;
            scaleY = 0;

            // Guards the division: when both bounds coincide, the scale stays 0.
            if (ptMaxY.X != ptMinY.X)
            {
                scaleX = size.Width / (ptMaxY.X - ptMinY.X);
            }

            if (ptMaxY.Y != ptMinY.Y)
            {
                scaleY = size.Height / (ptMaxY.Y - ptMinY.Y);
            }

            // Data units covered by the baseline pixel spacing. With width 500 and x from 0 to 10,
            // scaleX is 50 and xIncrement is 50 / 50 = 1.
            double xIncrement = optimalGridLineSpacing.X / scaleX;

            // Snaps the raw spacing using the optimalIncrementX list with base 10. A result below
            // 2 is replaced by ChartUtilities.Closest_1_2_5_Pow10 of the raw spacing.
            double newXIncrement = ChartUtilities.ClosestValueInListTimesBaseToInteger(xIncrement, optimalIncrementX, 10);
            if (newXIncrement < 2)
                newXIncrement = ChartUtilities.Closest_1_2_5_Pow10(xIncrement);

            xIncrement = newXIncrement;
            // The y spacing always comes from Closest_1_2_5_Pow10; optimalIncrementX plays no part
            // here.
            double yIncrement = ChartUtilities.Closest_1_2_5_Pow10(optimalGridLineSpacing.Y / scaleY);
            //  Determine the valid range of x values we are expected to draw.

            //  The range is determined by what is visible, because it would be
            //  too much work to precompute what is necessary for an arbitrarily
            //  small chart region.
            int nMinGridLineX = (int)Math.Ceiling(ptMinY.X / xIncrement);
            // Gridlines sit at integer multiples of the spacing. Taking the ceiling of the low
            // bound and the floor of the high bound keeps only the multiples inside the view. With
            // x from 0.3 to 4.7 and spacing 1, the indices run from 1 to 4, giving lines at 1, 2,
            // 3 and 4. When the low index exceeds the high one, that axis gets no lines.
            int nMaxGridLineX = (int)Math.Floor(ptMaxY.X / xIncrement);
            int nMinGridLineY = (int)Math.Ceiling(ptMinY.Y / yIncrement);
            int nMaxGridLineY = (int)Math.Floor(ptMaxY.Y / yIncrement);


            double labelSize = 0;
            // A single figure collects every gridline, so the whole grid becomes one Path element.
            PathFigure pf = new PathFigure();

            //  Draw the vertical gridlines.

            for (int i = nMinGridLineX; i <= nMaxGridLineX; i++)
            {
                // Multiplying the index, rather than adding the spacing in each pass, gives every
                // value a single rounding instead of an accumulated one.
                double value = i * xIncrement;  // value to draw.
                double pixelLeft = (value - ptMinY.X) * scaleX;
                Point ptstart = new Point(pixelLeft, size.Height);
                Point ptENd = new Point(pixelLeft, 0);

                // The unstroked segment moves the pen to the bottom of the line and the stroked
                // one draws to the top. Without the unstroked move, consecutive gridlines in the
                // shared figure would be joined by diagonal strokes.
                pf.Segments.Add(new LineSegment(ptstart, false));
                pf.Segments.Add(new LineSegment(ptENd, true));

                TextBlock tb = new TextBlock();
                tb.Text = value.ToString();
                tb.Foreground = labelBrush;
                // Measuring against the canvas size fills DesiredSize, which is needed both to
                // centre the label and to size the label band.
                tb.Measure(size);

                tb.SetValue(Canvas.LeftProperty, pixelLeft - tb.DesiredSize.Width * 0.5);
                // Placed just below the canvas bottom, outside the plotted area.
                tb.SetValue(Canvas.TopProperty, size.Height + 1);

                gridCalque.Children.Add(tb);
                labelSize = Math.Max(labelSize, tb.DesiredSize.Height);
            }
            // Band height for the x labels: the tallest label plus 2 pixels.
            LabelSize.Height = labelSize + 2;
            //  Draw horizontal gridlines.
            labelSize = 0;
            for (int i = nMinGridLineY; i <= nMaxGridLineY; i++)
            {
                double value = i * yIncrement;


                // Same y mapping as PointFromValueOnY, so the gridlines line up with plotted
                // points.
                double pixelTop = flipYAxis ?
                            (value - ptMaxY.Y) * scaleY + size.Height :
                            (-value + ptMinY.Y) * scaleY + size.Height;

                Point ptstart2 = new Point(0, pixelTop);

                Point ptENd2 = new Point(size.Width, pixelTop);

                pf.Segments.Add(new LineSegment(ptstart2, false));
                pf.Segments.Add(new LineSegment(ptENd2, true));


                TextBlock tb = new TextBlock();
                tb.Text = value.ToString();
                // Rotated labels read vertically. LayoutTransform, unlike RenderTransform, changes
                // DesiredSize, so the measure below reflects the rotated box.
                tb.LayoutTransform = new RotateTransform(-90);

                tb.Measure(size);

                // Right edge one pixel left of the canvas, centred vertically on the gridline.
                tb.SetValue(Canvas.LeftProperty, -tb.DesiredSize.Width - 1);
                tb.SetValue(Canvas.TopProperty, pixelTop - tb.DesiredSize.Height * 0.5);
                gridCalque.Children.Add(tb);
                labelSize = Math.Max(labelSize, tb.DesiredSize.Height);
            }
            // The y label band width comes from the largest DesiredSize.Height among the rotated
            // labels, plus 2.
            LabelSize.Width = labelSize + 2;

            Path path = new Path();
            path.Stroke = lineBrush;
            PathGeometry pg = new PathGeometry(new PathFigure[] { pf });

            // Applying the inverse of the canvas's RenderTransform cancels that transform for the
            // gridlines, so they keep their pixel positions even when gridCalque is transformed.
            pg.Transform = (Transform)gridCalque.RenderTransform.Inverse;

            path.Data = pg;

            gridCalque.Children.Add(path);

            return LabelSize;
        }
        // *****************************************
        //
        //          GESTION DE LA MEMENTO
        //
        // *****************************************

        public void ExecuteModificationOutils(MESSAGE_CONSTRUCTION msg = MESSAGE_CONSTRUCTION.aucun)
        {
            // Runs the working set against the second set's content. HardConstructions is passed
            // to Constructions.Add, the working set's action is reset to none, execute runs with
            // msg, and only after that is HardConstructions cleared with effacer.
            Constructions.Add(HardConstructions);
            Constructions.setAction(ACTION.aucune);
            Constructions.execute(msg);
            HardConstructions.effacer();

        }
        /// <summary>
        /// Same steps as ExecuteModificationOutils with the roles swapped: the working set is added
        /// into HardConstructions, which is reset and executed, and the working set is cleared
        /// last.
        /// </summary>
        public void ExecuteValidationOutils(MESSAGE_CONSTRUCTION msg = MESSAGE_CONSTRUCTION.aucun)
        {
            HardConstructions.Add(Constructions);
            HardConstructions.setAction(ACTION.aucune);
            HardConstructions.execute(msg);
            Constructions.effacer();
        }

        /// <summary>
        /// Used by the constructor and traiteGrapheMessage. Its setter notifies only on a real
        /// change and leaves the builder's mode as it was.
        /// </summary>
        public TOOL_BUILDER2D Tool
        {
            get { return tool; }
            set
            {
                if (tool != value)
                {
                    tool = (TOOL_BUILDER2D)value;
                    RaisePropertyChanged("Tool");
                }
            }
        }
        /// <summary>
        /// Clears the selection. An indice of -1 means no selected element, so PrepareContextMenu
        /// adds per-element items only when indice is 0 or more, and indiceControle returns to 0.
        /// The action is also passed to Constructions.setAction, so Constructions must already be
        /// assigned.
        /// </summary>
        protected void resetGrapheAction(ACTION act = ACTION.aucune)
        {
            grapheAction.action = act;
            grapheAction.indice = -1;
            grapheAction.indiceControle = 0;
            Constructions.setAction(act);
        }

        /// <summary>
        /// Both of these set accessors replace the instance without change notification.
        /// </summary>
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
            get { return constructions; }
            set
            {
                constructions = value;
            }
        }

        /// <summary>
        /// Forwards the click to the builder. The element index, point index and label it returns
        /// by ref are discarded, and the method reports true in every case.
        /// </summary>
        public bool ProcessMouseLeftButtonDown(Point valeur, MouseButtonEventArgs e)
        {
            bool result = true;
            int indiceCurve = -1;
            int indicePoint = -1;
            string label = "";
            Mol2DBuilder.OnLButtonDownMol2D(valeur, ref indiceCurve, ref indicePoint, ref label);
            return result;
        }

        public bool ProcessMouseLeftButtonUp(Point valeur, MouseButtonEventArgs e)
        {
            bool result = true;
            Mol2DBuilder.OnLButtonUpMol2D(valeur);
            return result;
        }
        /// <summary>
        /// Like the button handlers, this forwards the position and always returns true.
        /// </summary>
        public bool ProcessMouseMove(Point valeur, MouseEventArgs e)
        {
            bool result = true;
            Mol2DBuilder.OnMouseMoveMol2D(valeur);
            return result;
        }
        //
        // OnKey()
        //
        public void OnKey(KeyEventArgs e)
        {
            // Keyboard input goes straight to the builder with no filtering here.
            Mol2DBuilder.OnKey(e);
        }

        /// <summary>
        /// Fills the context menu in two passes. The first adds items for the element selected in
        /// grapheAction (edit or delete it, or for curves and broken lines also delete or insert a
        /// point at indiceControle) and sets a matching flag. The second adds delete-all items for
        /// each collection of Constructions. The last argument of each item matches the casts in
        /// TraiteContextMenu: an index, a Tuple of element and point index, or null.
        /// </summary>
        public virtual void PrepareContextMenu(ref ContextMenu contextMenu)
        {
            // Each flag records that the selection pass already offered deletion of that kind,
            // which suppresses the singular bulk entry for the same kind below.
            bool dejaLuStandard = false,
                dejaLuStandardLabel = false,
                dejaLuStandardResult = false,
                dejaLuStandardVertical = false,
                dejaLuStandardHorizontal = false,
                dejaLuRegle = false, dejaLuDroite = false, dejaLuEquation = false,
                dejaLuTangente = false,
                dejaLuDroiteHoriz = false, dejaLuDroiteVert = false,
                dejaLuMassif = false, dejaLuCurve = false, dejaLuSegment = false, dejaLuMoment = false, dejaLuAnalyseThermique = false;
            // An indice below 0 (the -1 set by resetGrapheAction) means nothing is selected, and
            // this pass adds nothing.
            if (grapheAction.indice >= 0)
            {
                switch (grapheAction.action)
                {
                    case ACTION.label:
                    case ACTION.label_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Modifier le texte", CONTEXT_MENU_COMMAND.modifier_label, this, grapheAction.indice));
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le texte", CONTEXT_MENU_COMMAND.supprimer_label, this, grapheAction.indice));
                        dejaLuStandardLabel = true;
                        break;
                    case ACTION.rappel_modif:
                    case ACTION.rappel:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel", CONTEXT_MENU_COMMAND.supprimer_rappel, this, grapheAction.indice));
                        dejaLuStandard = true;
                        break;
                    case ACTION.rappelVert:
                    case ACTION.rappelVert_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel", CONTEXT_MENU_COMMAND.supprimer_rappelVert, this, grapheAction.indice));
                        dejaLuStandardVertical = true;
                        break;
                    case ACTION.rappelHoriz:
                    case ACTION.rappelHoriz_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel", CONTEXT_MENU_COMMAND.supprimer_rappelHoriz, this, grapheAction.indice));
                        dejaLuStandard = true;
                        break;
                    case ACTION.droite_modif:
                    case ACTION.droite:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite", CONTEXT_MENU_COMMAND.supprimer_droite, this, grapheAction.indice));
                        dejaLuDroite = true;
                        break;
                    case ACTION.equationDroite_modif:
                    case ACTION.equationDroite:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'équation de droite", CONTEXT_MENU_COMMAND.supprimer_equationDroite, this, grapheAction.indice));
                        dejaLuEquation = true;
                        break;
                    case ACTION.pente_modif:
                    case ACTION.pente:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la tangente", CONTEXT_MENU_COMMAND.supprimer_pente, this, grapheAction.indice));
                        dejaLuTangente = true;
                        break;
                    case ACTION.regle:
                    case ACTION.regle_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la règle", CONTEXT_MENU_COMMAND.supprimer_regle, this, grapheAction.indice));
                        dejaLuDroite = true;
                        break;
                    case ACTION.tangentes:
                    case ACTION.tangentes_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer ces tangentes", CONTEXT_MENU_COMMAND.supprimer_tangente, this, grapheAction.indice));
                        dejaLuDroite = true;
                        break;

                    case ACTION.droiteHoriz:
                    case ACTION.droiteHoriz_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite", CONTEXT_MENU_COMMAND.supprimer_droiteHoriz, this, grapheAction.indice));
                        dejaLuDroiteHoriz = true;
                        break;
                    case ACTION.droiteVert:
                    case ACTION.droiteVert_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite", CONTEXT_MENU_COMMAND.supprimer_droiteVert, this, grapheAction.indice));
                        dejaLuDroiteVert = true;
                        break;
                    case ACTION.moments:
                    case ACTION.moments_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le moment chimique", CONTEXT_MENU_COMMAND.supprimer_moment, this, grapheAction.indice));
                        dejaLuMoment = true; ;
                        break;
                    case ACTION.analyseThermique:
                    case ACTION.analyseThermique_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'analyse thermique", CONTEXT_MENU_COMMAND.supprimer_analyseThermique, this, grapheAction.indice));
                        dejaLuAnalyseThermique = true;
                        break;
                    case ACTION.massif_vide:
                    case ACTION.massif_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Modifier le massif", CONTEXT_MENU_COMMAND.modifier_massif, this, grapheAction.indice));
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le massif", CONTEXT_MENU_COMMAND.supprimer_massif, this, grapheAction.indice));
                        dejaLuMassif = true;
                        break;
                    case ACTION.curve_modif:
                        // Point operations need both the curve index and the point index, so the
                        // two are packed into a Tuple<int, int>.
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le point", CONTEXT_MENU_COMMAND.supprimer_point_courbe, this, new Tuple<int, int>(grapheAction.indice, grapheAction.indiceControle)));
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Insérer un point", CONTEXT_MENU_COMMAND.ajouter_point_courbe, this, new Tuple<int, int>(grapheAction.indice, grapheAction.indiceControle)));
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la courbe", CONTEXT_MENU_COMMAND.supprimer_courbe, this, grapheAction.indice));
                        dejaLuCurve = true;
                        break;

                    case ACTION.segments_modif:
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le point", CONTEXT_MENU_COMMAND.supprimer_point_segments, this, new Tuple<int, int>(grapheAction.indice, grapheAction.indiceControle)));
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Insérer un point", CONTEXT_MENU_COMMAND.ajouter_point_segments, this, new Tuple<int, int>(grapheAction.indice, grapheAction.indiceControle)));
                        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la ligne", CONTEXT_MENU_COMMAND.supprimer_segments, this, grapheAction.indice));
                        dejaLuSegment = true;
                        break;
                    default:
                        break;
                }
            }
            // Every collection follows the same rule. With one element and no selection item
            // already offered, it gets a singular entry. With two or more it gets a plural entry
            // regardless of the flag. With none it gets nothing.
            if ((Constructions.Labels.Count == 1) && (!dejaLuStandardLabel))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le texte", CONTEXT_MENU_COMMAND.supprimer_labels, this, null));
            }
            else if (Constructions.Labels.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les textes", CONTEXT_MENU_COMMAND.supprimer_labels, this, null));
            }
            if ((Constructions.Rappels.Count == 1) && (!dejaLuStandard))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel", CONTEXT_MENU_COMMAND.supprimer_rappels, this, null));
            }
            else if (Constructions.Rappels.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les traits de rappel", CONTEXT_MENU_COMMAND.supprimer_rappels, this, null));
            }
            if ((Constructions.RappelsVert.Count == 1) && (!dejaLuStandardVertical))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel vertical", CONTEXT_MENU_COMMAND.supprimer_rappelsVert, this, null));

            }
            else if (Constructions.RappelsVert.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les traits de rappel vertical", CONTEXT_MENU_COMMAND.supprimer_rappelsVert, this, null));
            }
            if ((Constructions.RappelsHoriz.Count == 1) && (!dejaLuStandardHorizontal))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel horizontal", CONTEXT_MENU_COMMAND.supprimer_rappelsHoriz, this, null));
            }
            else if (Constructions.RappelsHoriz.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les traits de rappel horizontaux", CONTEXT_MENU_COMMAND.supprimer_rappelsHoriz, this, null));

            }
            if ((Constructions.Droites.Count == 1) && (!dejaLuDroite))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite", CONTEXT_MENU_COMMAND.supprimer_droites, this, null));

            }
            else if (Constructions.Droites.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les droites", CONTEXT_MENU_COMMAND.supprimer_droites, this, null));
            }
            if ((Constructions.EquationDroites.Count == 1) && (!dejaLuEquation))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'équation droite", CONTEXT_MENU_COMMAND.supprimer_equationDroites, this, null));

            }
            else if (Constructions.EquationDroites.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les équations de droite", CONTEXT_MENU_COMMAND.supprimer_equationDroites, this, null));
            }
            if ((Constructions.Pentes.Count == 1) && (!dejaLuTangente))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'équation de droite", CONTEXT_MENU_COMMAND.supprimer_pentes, this, null));

            }
            else if (Constructions.Pentes.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les équations de droite", CONTEXT_MENU_COMMAND.supprimer_pentes, this, null));

            }
            if ((Constructions.Tangentes.Count == 1) && (!dejaLuStandardResult))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les tangentes", CONTEXT_MENU_COMMAND.supprimer_tangentes, this, null));

            }
            else if (Constructions.Tangentes.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les tangentes", CONTEXT_MENU_COMMAND.supprimer_tangentes, this, null));

            }
            // From here on the tests form one else-if chain, so the first match wins and at most
            // one entry is added among règles, horizontal and vertical lines, massifs, curves,
            // broken lines, moments and thermal analyses. For example, with two règles and three
            // curves only "Supprimer les règles" appears.
            if ((Constructions.Regles.Count == 1) && (!dejaLuRegle))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la règle", CONTEXT_MENU_COMMAND.supprimer_regles, this, null));

            }
            else if (Constructions.Regles.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les règles", CONTEXT_MENU_COMMAND.supprimer_regles, this, null));

            }
            else if ((Constructions.DroitesHoriz.Count == 1) && (!dejaLuDroiteHoriz))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite", CONTEXT_MENU_COMMAND.supprimer_droitesHoriz, this, null));

            }
            else if ((Constructions.DroitesVert.Count == 1) && (!dejaLuDroiteVert))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite", CONTEXT_MENU_COMMAND.supprimer_droitesVert, this, null));

            }
            else if (Constructions.DroitesHoriz.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les droites", CONTEXT_MENU_COMMAND.supprimer_droitesHoriz, this, null));

            }
            else if (Constructions.DroitesVert.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les droites", CONTEXT_MENU_COMMAND.supprimer_droitesVert, this, null));

            }
            else if ((Constructions.OutilMassifs.Count == 1) && (!dejaLuMassif))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le massif", CONTEXT_MENU_COMMAND.supprimer_massifs, this, null));

            }
            else if (Constructions.OutilMassifs.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les massifs", CONTEXT_MENU_COMMAND.supprimer_massifs, this, null));

            }
            else if ((constructions.Curves.Count == 1) && (!dejaLuCurve))
            {
                // With a single curve, the index passed is 0, its only position.
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la courbe", CONTEXT_MENU_COMMAND.supprimer_courbe, this, 0));

            }
            else if (constructions.Curves.Count > 1)
            {
                // The supprimer_courbes handler clears the whole list, so the index passed along
                // here is not read.
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les courbes", CONTEXT_MENU_COMMAND.supprimer_courbes, this, grapheAction.indice));

            }
            else if ((constructions.Segmentss.Count == 1) && (!dejaLuSegment))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la ligne brisée", CONTEXT_MENU_COMMAND.supprimer_segments, this, 0));

            }
            else if (constructions.Segmentss.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les lignes brisées", CONTEXT_MENU_COMMAND.supprimer_segmentss, this, grapheAction.indice));

            }
            else if ((constructions.Moments.Count == 1) && (!dejaLuMoment))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le moment chimique", CONTEXT_MENU_COMMAND.supprimer_moment, this, 0));

            }
            else if (constructions.Moments.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les moments chimiques", CONTEXT_MENU_COMMAND.supprimer_moments, this, grapheAction.indice));

            }
            else if ((constructions.AnalysesThermiques.Count == 1) && (!dejaLuAnalyseThermique))
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la courbe d'analyse thermique", CONTEXT_MENU_COMMAND.supprimer_analyseThermique, this, 0));

            }
            else if (constructions.AnalysesThermiques.Count > 1)
            {
                contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les courbes d'analyse thermique", CONTEXT_MENU_COMMAND.supprimer_analysesThermiques, this, grapheAction.indice));

            }
        }
        /// <summary>
        /// Carries out the command chosen in the menu. tag.param is cast according to the command:
        /// an int for single-element edits and deletions, a Tuple&lt;int, int&gt; for point
        /// operations, and it is ignored by bulk deletions. A command not listed returns false with
        /// no notification, leaving it to an override. Handled commands raise a broadcast
        /// "Simulation" change and return true.
        /// </summary>
        public virtual bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool traite = true;
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.modifier_label:
                    // Collects the label's index and current text, switches the selection to label
                    // editing, and sends a LabelInfo message with this view model as sender.
                    LabelInfo li = new LabelInfo() { Indice = (int)tag.param, Message = Constructions.Labels[(int)tag.param].Message };
                    resetGrapheAction(ACTION.label);
                    Messenger.Default.Send<GenericMessage<LabelInfo>>(new GenericMessage<LabelInfo>(this, li));
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_label:

                    // prepareDelete runs while the label is still in the list, before RemoveAt
                    // shifts the later indices down by one.
                    Constructions.Labels[(int)tag.param].prepareDelete();
                    Constructions.Labels.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_labels:
                    // Every label gets prepareDelete before the list is emptied; the other kinds
                    // below are removed without such a call.
                    foreach (EvroZa.Label l in Constructions.Labels)
                        l.prepareDelete();
                    Constructions.Labels.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_rappel:
                    Constructions.Rappels.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_rappels:
                    Constructions.Rappels.Clear();
                    break;

                case CONTEXT_MENU_COMMAND.supprimer_rappelVert:
                    Constructions.RappelsVert.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_rappelsVert:
                    Constructions.RappelsVert.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_rappelHoriz:
                    Constructions.RappelsHoriz.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_rappelsHoriz:
                    Constructions.RappelsHoriz.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_droite:
                    Constructions.Droites.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_droites:
                    Constructions.Droites.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_equationDroite:
                    Constructions.EquationDroites.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_equationDroites:
                    Constructions.EquationDroites.Clear();
                    break;

                case CONTEXT_MENU_COMMAND.supprimer_pente:
                    Constructions.Pentes.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_pentes:
                    Constructions.Pentes.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_tangente:
                    Constructions.Tangentes.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_tangentes:
                    Constructions.Tangentes.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_regle:
                    Constructions.Regles.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_regles:
                    Constructions.Regles.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_droiteHoriz:
                    Constructions.DroitesHoriz.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_droitesHoriz:
                    Constructions.DroitesHoriz.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_droiteVert:
                    Constructions.DroitesVert.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_droitesVert:
                    Constructions.DroitesVert.Clear();
                    break;

                case CONTEXT_MENU_COMMAND.supprimer_moment:
                    Constructions.Moments.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_moments:
                    Constructions.Moments.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_analyseThermique:
                    Constructions.AnalysesThermiques.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_analysesThermiques:
                    Constructions.AnalysesThermiques.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_massif:
                    Constructions.OutilMassifs.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_massifs:
                    Constructions.OutilMassifs.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.modifier_massif:
                    // "modif" fills the target argument of the three-argument GenericMessage
                    // constructor. The message carries the index together with the massif itself,
                    // and the selection then switches to massif editing.
                    Messenger.Default.Send<GenericMessage<OutilMassifInfo>>(new GenericMessage<OutilMassifInfo>(this, "modif", new OutilMassifInfo((int)tag.param, Constructions.OutilMassifs[(int)tag.param])));
                    resetGrapheAction(ACTION.massif_modif);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_courbe:
                    constructions.Curves.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_courbes:
                    constructions.Curves.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_point_courbe:
                    Tuple<int, int> t = (Tuple<int, int>)(tag.param);
                    constructions.SupprimerPointCourbe(t.Item1, t.Item2);
                    break;
                case CONTEXT_MENU_COMMAND.ajouter_point_courbe:
                    // t was declared in the previous case. A switch block is one scope, so here it
                    // is only reassigned; s below follows the same pattern.
                    t = (Tuple<int, int>)(tag.param);
                    constructions.AjouterPointCourbe(t.Item1, t.Item2);
                    break;
                //gestion des segementss
                case CONTEXT_MENU_COMMAND.supprimer_segments:
                    constructions.Segmentss.RemoveAt((int)tag.param);
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_segmentss:
                    constructions.Segmentss.Clear();
                    break;
                case CONTEXT_MENU_COMMAND.supprimer_point_segments:
                    Tuple<int, int> s = (Tuple<int, int>)(tag.param);
                    constructions.SupprimerPointSegments(s.Item1, s.Item2);
                    break;
                case CONTEXT_MENU_COMMAND.ajouter_point_segments:
                    s = (Tuple<int, int>)(tag.param);
                    constructions.AjouterPointSegments(s.Item1, s.Item2);
                    break;
                default:
                    traite = false;
                    break;
            }
            if (traite)
                RaisePropertyChanged<string>("Simulation", "", "", true);
            return traite;
        }




    }




}
