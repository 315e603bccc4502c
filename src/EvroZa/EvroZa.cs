/*
 * Draws axis gridlines with numeric tick labels on a WPF canvas, and defines small info records
 * plus a family of drawable constructions (energy levels, text captions, reference points). The
 * canvas rebuilds all its children in update, which runs on every size change and is queued
 * through the dispatcher whenever Min or Max is set. Each construction keeps one PointControle
 * anchor in graph coordinates and converts it to screen coordinates through
 * GrapheViewModel.GetPoint(AXE.Y, ...) when drawing and hit testing. Level.hit reuses the bar
 * width measured by its last draw, so draw should run before hit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;


using JalteNex;

namespace EvroZa
{
    #region Axe
    /// <summary>
    /// Implements ticks/gridlines.
    /// </summary>
    public class AxeCanvas : Canvas
    {
        /// <summary>
        /// Used for the grid path stroke and the X-axis label text; update wraps it in a fresh
        /// brush on every pass.
        /// </summary>
        private System.Windows.Media.Color gridLineColor ;
        public AXE Axe { get; set; }
        private double min;
        private double max;
        /// <summary>
        /// The redraw is queued, not run at once, so when Min and Max are both set before the queue
        /// runs, each queued update sees both new values.
        /// </summary>
        public double Min { get { return min; } set { min = value; Dispatcher.BeginInvoke(new Action(update)); } }
        public double Max { get { return max; } set { max = value; Dispatcher.BeginInvoke(new Action(update)); } }
        /// <summary>
        /// Only the X component is read in update, and it is used for both axis orientations.
        /// </summary>
        private Point optimalGridLineSpacing = new Point(100,75); // optimal spacing between gridlines in pixels for x and y

        public AxeCanvas()
        {
            gridLineColor = System.Windows.Media.Colors.Blue;
            this.Axe = AXE.X ;
            // Each of these setters queues an update. At construction ActualWidth and ActualHeight
            // are still zero, so those passes and the direct call below just clear and return; the
            // SizeChanged handler draws once layout gives the canvas a size.
            this.Min = 0;
            this.Max = 10;

            SizeChanged += (s, e) => update();
            update();
        }

        private void update()
        {
            // Children are cleared first, so every early return below leaves an empty canvas
            // instead of stale ticks.
            Children.Clear();

            // Equal bounds would make the pixels-per-unit division below divide by zero.
            if (this.Min == this.Max) return ;

            var scaleSize = new Size(this.ActualWidth, this.ActualHeight);
            // A zero width or height means the canvas has not been laid out yet or is collapsed.
            if ((scaleSize.Width * scaleSize.Height) == 0)
                return;

            Brush gridLineColor = new SolidColorBrush(this.gridLineColor);

            // pixels per unit
            double pixpu = (Axe == AXE.X ? scaleSize.Width : scaleSize.Height) / (Max - Min);

            // gridline frequency that will be visually pleasing and also well-spaced
            double freq = optimalGridLineSpacing.X / pixpu;

            // Constrain x to be a base times 1,3 or 6 and base is a power of 10
            double x = ChartUtilities.ClosestValueInListTimesBaseToInteger(freq, new double[] { 1, 3, 6 }, 12);
            // if x is too small, use the closest 1-2-5 value instead
            if (x < 2)
                x = ChartUtilities.Closest_1_2_5_Pow10(freq);

            // Caclulate integer multiple range of labels
            int startx = (int)Math.Ceiling(Min / x);
            // Example: width 500 and range 0 to 10 give 50 pixels per unit and freq = 100 / 50 =
            // 2. If the step x is 2 and Min is 0.5, startx = ceil(0.25) = 1 and endx = floor(5) =
            // 5, so ticks land on 2, 4, 6, 8 and 10. Ticks fall only on whole multiples of x that
            // lie inside [Min, Max].
            int endx = (int)Math.Floor(Max / x);


            // The tallest X label and the widest Y label are tracked so the canvas can be resized
            // to fit its labels after the loop.
            double maxHeight = 0;               // for x-axis              
            double maxWidth = 0;              // for y-axis

            // gridlines as lines for each x,y frequency
            PathFigure pthFigure = new PathFigure();

            // The X branch draws vertical lines with labels centred below them. The else branch
            // draws horizontal lines with rotated labels to their left.
            if (Axe == AXE.X )
            {
                // for each x that we are putting a ticker on
                for (int i = startx; i <= endx; i++)
                {
                    // value of x toward the min or max
                    double toMinMax = i * x;

                    // Align x radially inward in direction of x ticker placement
                    // This is in SCREEN coordinates
                    double xOnScreen = (toMinMax - Min) * pixpu;

                    // create vertical gridlines
                    var a = new Point(xOnScreen, scaleSize.Height);
                    var b = new Point(xOnScreen, 0);
                    // The unstroked segment moves the pen to the bottom without drawing, and the
                    // stroked one draws up to the top. This keeps every tick a separate line
                    // inside one figure, and keeps the figure's default start point at (0,0) from
                    // being joined to the first tick.
                    pthFigure.Segments.Add(new LineSegment(a, false));
                    pthFigure.Segments.Add(new LineSegment(b, true));

                    // Create text placeholder and place it
                    TextBlock textblock = new TextBlock();
                    textblock.Text = toMinMax.ToString();
                    textblock.Foreground = gridLineColor;
                    textblock.Measure(scaleSize);
                    // Shifting left by half the measured width centres the label on its gridline.
                    textblock.SetValue(Canvas.LeftProperty, xOnScreen - textblock.DesiredSize.Width * 0.5);
                    // The label sits just past the canvas's bottom edge. Setting Height after the
                    // loop can raise SizeChanged and run update again; this settles once the
                    // height stops changing.
                    textblock.SetValue(Canvas.TopProperty, scaleSize.Height + 1); // + 1 : visually more pleasing
                    this.Children.Add(textblock);

                    // Update
                    maxHeight = Math.Max(maxHeight, textblock.DesiredSize.Height);
                }
                // Add some height to show all ticker labels
                Height = maxHeight + 2;
            }
            else
            {
                // for each y that we are putting a ticker on
                for (int i = startx; i <= endx; i++)
                {
                    // value of x toward the min or max
                    double toMinMax = i * x;

                    // Align y radially inward in direction of y ticker placement
                    // This is in SCREEN coordinates
                    double yOnScreen = (toMinMax - Max) * pixpu + scaleSize.Height;

                    // Create vertical and horizontal gridlines
                    var a = new Point(0, yOnScreen);
                    // yOnScreen equals Height - (Max - value) * pixpu, so Max maps to the bottom
                    // edge and Min to the top. Example: height 300 and range 0 to 10 give 30 px
                    // per unit, and value 4 lands at (4 - 10) * 30 + 300 = 120.
                    var b = new Point(scaleSize.Width, yOnScreen );
                    pthFigure.Segments.Add(new LineSegment(a, false));
                    pthFigure.Segments.Add(new LineSegment(b, true));

                    // Create text placeholder and place it
                    TextBlock textblock = new TextBlock();
                    textblock.Text = toMinMax.ToString();
                    // With a LayoutTransform, Measure reports the rotated box, so
                    // DesiredSize.Width is the text's height and DesiredSize.Height is its length.
                    textblock.LayoutTransform = new RotateTransform(-90);
                    textblock.Measure(scaleSize);
                    // A negative Left places the label outside the canvas, just to the left of its
                    // edge.
                    textblock.SetValue(Canvas.LeftProperty, (-textblock.DesiredSize.Width - 1)); // + 1 : visually more pleasing
                    // Subtracting half the rotated height centres the label on its gridline.
                    textblock.SetValue(Canvas.TopProperty, yOnScreen - textblock.DesiredSize.Height * 0.5);

                    this.Children.Add(textblock);

                    // Update
                    maxWidth = Math.Max(maxWidth, textblock.DesiredSize.Width);
                }
                // Add some width to show all ticker labels
                this.Width = maxWidth + 2;
            }

            // All gridlines go into one Path, which is added last so it draws above the labels.
            System.Windows.Shapes.Path p1 = new System.Windows.Shapes.Path();
            p1.Stroke = gridLineColor;
            PathGeometry pthGeometry = new PathGeometry(new[] { pthFigure });
            // With the default identity RenderTransform this leaves the geometry unchanged.
            // Otherwise only the lines cancel the canvas's own render transform, while the labels
            // stay transformed.
            pthGeometry.Transform = (Transform)(this.RenderTransform.Inverse); // pthGeometry is in world coords; converting world --> screen here
            p1.Data = pthGeometry;
            this.Children.Add(p1);
        }
    }
    #endregion

    #region Info
    /// <summary>
    /// Plain record. The default constructor leaves Identifier null, and the copy constructor
    /// copies all three fields.
    /// </summary>
    public class LabelInfo
    {
        public int Indice{ get; set; }
        public string Message { get; set; }
        public string Identifier { get; set; }

        public LabelInfo()
        {
            Indice = 0;
            Message = "?";
        }

        public LabelInfo(LabelInfo other)
        {
            Indice = other.Indice;
            Message = other.Message;
            Identifier = other.Identifier;
        }

    }
    #endregion

    #region Outil
    /// <summary>
    /// Base record for tool settings, carrying only the index that subclasses and copies pass
    /// along.
    /// </summary>
    public class OutilInfo
    {
        public int Indice { get; set; }

        public OutilInfo()
        {
            Indice = 0;
        }

        public OutilInfo(OutilInfo other)
        {
            Indice = other.Indice;
        }
    }

    public class OutilMassifInfo : OutilInfo
    {
        public int NbH { get; set; }
        public int NbCouplage { get; set; }
        public int NbSousCouplage { get; set; }

        public double JAB { get; set; }
        public double JAX { get; set; }
        public double Frequence { get; set; }

        /// <summary>
        /// Defaults a new tool to one NbH, no couplings, JAB 8, JAX 3 and Frequence 100.
        /// </summary>
        public OutilMassifInfo()
        {
            Indice = 0;
            NbH = 1;
            NbCouplage = 0;
            NbSousCouplage = 0;

            JAB = 8.0;
            JAX = 3.0;
            Frequence = 100.0;
        }

        /// <summary>
        /// base(other) copies Indice before the subclass fields are copied.
        /// </summary>
        public OutilMassifInfo(OutilMassifInfo other) : base(other)
        {
            NbH = other.NbH;
            NbCouplage = other.NbCouplage;
            NbSousCouplage = other.NbSousCouplage;

            JAB = other.JAB;
            JAX = other.JAX;
            Frequence = other.Frequence;
        }

        /// <summary>
        /// The implicit base() call sets Indice to 0 first, and it is then overwritten with indic.
        /// </summary>
        public OutilMassifInfo(int indic, OutilMassif outil)
        {
            this.Indice = indic;
            this.NbH = outil.NbH;
            this.NbCouplage = outil.NbCouplage;
            this.NbSousCouplage = outil.NbSousCouplage;

            this.JAB = outil.JAB;
            this.JAX = outil.JAX;
            this.Frequence = outil.Frequence;
        }
 
    }
    #endregion
 
    #region Controle
    /// <summary>
    /// The position can be changed only through modifier and translater. Both of these, like the
    /// Point constructor, make the point visible and highlighted.
    /// </summary>
    public class PointControle
    {
        public Point Position { get; private set; }
        public bool Visible { get; set; }
        public bool Hilight { get; set; }

        public PointControle(PointControle other)
        {
            Position = new Point(other.Position.X, other.Position.Y);
            Visible = other.Visible;
            Hilight = other.Hilight;
        }

        public PointControle(Point pt)
        {
            Position = new Point(pt.X, pt.Y);
            Visible = true;
            Hilight = true;
        }

        public void modifier(Point newPt)
        {
            Position = new Point(newPt.X, newPt.Y);
            Visible = true;
            Hilight = true;
        }

        public void translater(Vector v)
        {
            // Example: position (1,2) translated by (0.5,-1) becomes (1.5,1).
            Position = new Point(Position.X + v.X, Position.Y + v.Y);
            Visible = true;
            Hilight = true;
        }

        /// <summary>
        /// Builds an 8 by 8 pixel square centred on the screen position. A screen point (100,50)
        /// gives a rect from (96,46) to (104,54).
        /// </summary>
        private Rect rect(GrapheViewModel gC)
        {
            Point p = gC.GetPoint(AXE.Y, Position);
            return new Rect(p.X - 4, p.Y - 4, 8, 8);
        }

        public void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (Visible)
            {
                // The border pen is passed only when Hilight is set, so an unhighlighted point
                // draws as a plain yellow square.
                dc.DrawRectangle(
                new SolidColorBrush(Colors.Yellow),
                Hilight == true ? new Pen(new SolidColorBrush(Colors.Red), 1) : null,
                rect(gC));
            }
        }

        /// <summary>
        /// Hit testing also overwrites Hilight, so calling it on each pointer move turns the
        /// highlight on under the pointer and off once the pointer leaves.
        /// </summary>
        public bool hit(GrapheViewModel gC, Point ptEcran)
        {
            Rect r = rect(gC);
            Hilight = r.Contains(ptEcran);
            return Hilight;
        }
    }
    #endregion

    #region Construction
    /// <summary>
    /// Base for every drawable item. It holds one snapped control point, style settings, and a step
    /// counter that subclasses use to tell when building is finished.
    /// </summary>
    public class Construction
    {
        /// <summary>
        /// Step count that completes a construction. incrementeEtape stops at it and complete jumps
        /// straight to it.
        /// </summary>
        protected int nbEtape;
        protected PointControle ptControle;

        public Color Couleur { get; set; }
        public int EpaisseurTrait { get; set; }

        public int Etape { get; private set; }
        public bool ConstructionComplete { get { return Etape == nbEtape; } }
        public bool Show { get; set; }
        public bool Snaps { get; set; }
        public double SnapsMinX { get; set; }
        public double SnapsMaxX { get; set; }
        public double GridX { get; set; }
        public double GridY { get; set; }
        public string Format { get; set; }
        public bool ShowEquation { get; set; }
        public string Info { get; set; }

        #region Constructor
        public Construction(Point pt)
        {
            Couleur = Colors.Black;
            EpaisseurTrait = 1;
            // Snaps still has its default false value here, so the initial point is never snapped
            // by this constructor.
            ptControle = new PointControle(snaps(pt));
            Etape = 1;
            Show = true;
            Snaps = false;
            SnapsMinX = 0;
            SnapsMaxX = 1;
            GridX = 0.01;
            GridY = 0.01;
            this.Info = "";
        }

        public Construction(Construction other)
        {
            Couleur = other.Couleur;
            EpaisseurTrait = other.EpaisseurTrait;
            // Copying through a new PointControle gives the copy its own anchor, so moving one
            // construction does not move the other.
            ptControle = new PointControle(other.ptControle);
            Etape = other.Etape;
            Show = other.Show;
            Snaps = other.Snaps;
            SnapsMinX = other.SnapsMinX;
            SnapsMaxX = other.SnapsMaxX;
            GridX = other.GridX;
            GridY = other.GridY;
        }
        #endregion

        public virtual void modifier(Point pt, string info)
        {
            ptControle.modifier(snaps(pt));
            Info = info;
        }

        public virtual void modifier(Point pt)
        {
            ptControle.modifier(snaps(pt));
        }

        /// <summary>
        /// Moves only horizontally, keeping the current Y, and still passes through snapping.
        /// </summary>
        public virtual void modifier(double x)
        {
            ptControle.modifier(snaps(new Point(x, ptControle.Position.Y)));
        }

        public virtual void draw(DrawingContext dc, GrapheViewModel gC)
        {
        }

        public void incrementeEtape()
        {
            if (Etape < nbEtape)
                Etape++;
        }

        public void complete()
        {
            Etape = nbEtape;
        }

        /// <summary>
        /// Clears the highlight as well, so a shown point reappears without a red border until the
        /// next hit or modifier call.
        /// </summary>
        public virtual void setControlePointVisibility(bool visible)
        {
            ptControle.Visible = visible;
            ptControle.Hilight = false;
        }

        public virtual bool hit(GrapheViewModel gC, Point ptEcran)
        {
            return ptControle.hit(gC, ptEcran);
        }

        public virtual void UpdateWith(OutilInfo info)
        {
        }

        /// <summary>
        /// The base check only requires an anchor to exist.
        /// </summary>
        public virtual bool Verifie()
        {
            return ptControle != null;
        }

        public virtual string Compile()
        {
            return "";
        }

        public virtual void execute(MESSAGE_CONSTRUCTION msg, Object param = null)
        {
        }

        /// <summary>
        /// Affects only later modifier calls; the current position is not re-snapped.
        /// </summary>
        public virtual void SnapsToGrid(bool snaps, double dx, double dy)
        {
            Snaps = snaps;
            GridX = dx;
            GridY = dy;
        }

        /// <summary>
        /// Snapping truncates toward zero through the int cast instead of rounding. With GridX
        /// 0.01, X 0.237 becomes 0.23 and X -0.237 becomes -0.23.
        /// </summary>
        protected Point snaps(Point pt)
        {
            Point ptGrid = new Point(pt.X, pt.Y);
            if (Snaps)
            {
                ptGrid.X = GridX * (int)(pt.X / GridX);
                ptGrid.Y = GridY * (int)(pt.Y / GridY);
            }

            return ptGrid;
        }

        public virtual void Finalise()
        {
            // rien a faire par defaut
        }

    }
    #endregion

    #region Level
    /// <summary>
    /// Energy level drawn as a horizontal bar delta graph units long, starting at the anchor, with
    /// electron arrows and an optional value label.
    /// </summary>
    public class Level : Construction
    {
        public bool Select { get; set; }
        public bool SuperSelect { get; set; }
        private bool isHO;
        private bool isBV;
        private int nbElectron;
        private bool hilight;
        private string info;
        private double delta;
        private double deltaGraphe;
        private bool huckel;

        /// <summary>
        /// The label text is built once from the starting Y and is not refreshed when the level
        /// moves. HO takes precedence over BV. Example: ho, non-Huckel, Y -5.2 gives "HO : -5.20
        /// eV", while Huckel with Y -1.5 gives "1.50".
        /// </summary>
        public Level(Point middleLeft, double dta, int nbE, Color clr, bool ho, bool bv,bool flagHuck)
            : base(middleLeft)
        {
            nbElectron = nbE;
            Couleur = clr;
            isHO = ho;
            isBV = bv;
            info = "";
            huckel = flagHuck;
            if (isHO)
                info = "HO : ";
            else
            {
                if (isBV)
                    info = "BV : ";
            }
            if (huckel )
                info += (-middleLeft.Y).ToString("0.00");
            else 
                info += middleLeft.Y.ToString("0.00 eV");
            delta = dta;
            SuperSelect = false;
        }

        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            Point middleLeft = gC.GetPoint(AXE.Y, ptControle.Position);
            Point middleRight = gC.GetPoint(AXE.Y, new Point(ptControle.Position.X + delta, ptControle.Position.Y));
            // The on-screen bar length is stored here because hit needs it and cannot compute it
            // without drawing.
            deltaGraphe = middleRight.X - middleLeft.X;

            // A highlighted or selected bar is 2 px wider on each side and 7 px tall, instead of 3
            // px tall.
            Rect r = hilight || Select ? new Rect(middleLeft.X - 2, middleLeft.Y - 3, deltaGraphe + 4, 6 + 1) : new Rect(middleLeft.X, middleLeft.Y - 1, deltaGraphe, 2 + 1);
            if (SuperSelect)
            {
                // Inflating and then deflating leaves r unchanged, so the bar fill below keeps its
                // normal size inside the aquamarine frame.
                r.Inflate(4, 4);
                dc.DrawRectangle(Brushes.Aquamarine, new Pen(Brushes.BlueViolet, 2), r);
                r.Inflate(-4, -4);
            }

            // Fill priority is hover highlight first, then selection, then the level's own colour.
            dc.DrawRectangle(hilight ? Brushes.Yellow : Select ? Brushes.LightBlue : new SolidColorBrush(Couleur), null, r);
            Pen pn = new Pen(Brushes.Black, 2);
            // Two electrons draw an up arrow 2 px left of centre and a down arrow 2 px right of
            // it. A count of one draws a single centred up arrow, and any other count draws no
            // arrows.
            if (nbElectron == 2)
            {
                dc.DrawLine(pn, new Point(middleLeft.X + deltaGraphe / 2 - 2, middleLeft.Y + 8), new Point(middleLeft.X + deltaGraphe / 2 - 2, middleLeft.Y - 8));
                dc.DrawLine(pn, new Point(middleLeft.X + deltaGraphe / 2 - 2, middleLeft.Y - 8), new Point(middleLeft.X + deltaGraphe / 2 - 5, middleLeft.Y - 5));
                dc.DrawLine(pn, new Point(middleLeft.X + deltaGraphe / 2 + 2, middleLeft.Y - 8), new Point(middleLeft.X + deltaGraphe / 2 + 2, middleLeft.Y + 8));
                dc.DrawLine(pn, new Point(middleLeft.X + deltaGraphe / 2 + 2, middleLeft.Y + 8), new Point(middleLeft.X + deltaGraphe / 2 + 5, middleLeft.Y + 5));
            }
            else
            {
                if (nbElectron == 1)
                {
                    dc.DrawLine(pn, new Point(middleLeft.X + deltaGraphe / 2, middleLeft.Y + 8), new Point(middleLeft.X + deltaGraphe / 2, middleLeft.Y - 8));
                    dc.DrawLine(pn, new Point(middleLeft.X + deltaGraphe / 2, middleLeft.Y - 8), new Point(middleLeft.X + deltaGraphe / 2 - 3, middleLeft.Y - 5));
                    dc.DrawLine(pn, new Point(middleLeft.X + deltaGraphe / 2, middleLeft.Y - 8), new Point(middleLeft.X + deltaGraphe / 2 + 3, middleLeft.Y - 5));
                }
            }

            // The label is printed just right of the bar's top-right corner, only while the level
            // is hovered or selected.
            if (hilight || Select)
                Util.PrintString(dc, new Point(r.TopRight.X + 2, r.TopRight.Y - 2), info, new Typeface("Verdana"), 12, Colors.Black, TextAlignment.Left, 0.0);
        }

        public override bool hit(GrapheViewModel gC, Point ptEcran)
        {
            Point middleLeft = gC.GetPoint(AXE.Y, ptControle.Position);
            // Uses deltaGraphe from the last draw. Before the first draw it is 0, so the hit box
            // is only 4 px wide.
            Rect r = new Rect(middleLeft.X - 2, middleLeft.Y - 3, deltaGraphe + 4, 6 + 1);
            hilight = r.Contains(ptEcran);
            return hilight;
        }
    }
    #endregion

    #region Legende
    /// <summary>
    /// Text caption whose font, size and colour are fixed at construction.
    /// </summary>
    public class Legende : Construction
    {
        public string Info { get; set; }
        public int Taille { get; set; }
        public string Fonte { get; set; }

        public Legende(Point topleft, string msg, Color clr, int taille,string fonte)
            : base(topleft)
        {
            Info = msg;
            Couleur = clr;
            Show = true;
            Taille = taille;
            Fonte = fonte;
        }

  
        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (!Show)
                return;

            Pen pn = new Pen(new SolidColorBrush(Couleur), 1);
            // The anchor is passed straight to PrintString without a GetPoint conversion, so a
            // caption's position is used as screen coordinates.
            Util.PrintString(dc, ptControle.Position, Info, new Typeface(Fonte), Taille, Couleur, TextAlignment.Left, 0.0);
        }
    }
    #endregion

    #region HotPoint
    /// <summary>
    /// Simple point de référence pour la géometrie
    /// </summary>
    public class HotPoint : Construction
    {
        /// <summary>
        /// Hidden by default, including through the copy constructor, even when the source point
        /// was shown.
        /// </summary>
        public HotPoint(Point pt) : base(pt)
        {
            Show = false;
        }

        public HotPoint(HotPoint other) : base(other)
        {
            Show = false ;
        }

        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            // Draws a 5 px radius purple dot with a pink rim at the anchor's screen position.
            if (Show)
                dc.DrawEllipse(new SolidColorBrush(Colors.Purple), new Pen(new SolidColorBrush(Colors.Pink), 2), gC.GetPoint(AXE.Y, ptControle.Position), 5, 5);
        }
    }
    #endregion

}
