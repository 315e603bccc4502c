/*
 * Holds the data behind a simulation plot: checkable labels, data series with switchable
 * mathematical treatments, text labels, polylines, and ADResultats, which groups them with the
 * axis settings. Each ADSerie keeps its raw points in resPoints and rebuilds the shown Points from
 * them on every Traitement call, so treatments replace one another rather than stacking.
 * ADResultats.Traitement applies one treatment to every series, records it per Y axis along with
 * its formulas, and swaps the X quantity for GUGGENHEIM. After Effacer resets the recorded inputs,
 * CheckTraitement replays the recorded treatment, and the Label properties turn quantities and
 * treatments into axis text.
 */
using System;
using System.Linq;

namespace Simulation
{
    /// <summary>
    /// Pairs a text with a checked state, plus an untyped Info payload for the caller.
    /// </summary>
    public class DataCheck
    {
        public string Label { get; set; }
        public bool IsChecked { get; set; }

        public object Info { get; set; }

        public DataCheck(string s, bool b)
        {
            Label = s;
            IsChecked = b;
        }
        /// <summary>
        /// Copies only Label and IsChecked, so Info stays null in the new instance.
        /// </summary>
        public DataCheck(DataCheck other)
        {
            this.Label = other.Label;
            this.IsChecked = other.IsChecked;
        }
    }
    // ---------------------------------------------------------------
    public class ADSerie
    {
        /// <summary>
        /// Points shown on the plot. Traitement rebuilds this collection from resPoints, so direct
        /// edits here last only until the next Traitement call.
        /// </summary>
        public System.Windows.Media.PointCollection Points { get; set; }
        /// <summary>
        /// Untransformed points. Every Add writes here as well as to Points, and Traitement reads
        /// only from here, so each treatment starts again from the raw data.
        /// </summary>
        private System.Windows.Media.PointCollection resPoints { get; set; }


        public string Name
        {
            get;
            set;
        }
        public GRANDEUR Grandeur { get; set; }

        /// <summary>
        /// Last treatment applied by Traitement. It is set even when that call produced no points.
        /// </summary>
        private TRAITEMENT traitement;
  
        public FLAG_TRACE FlagTrace { get; set; }
        public FLAG_AXE FlagAxe { get; set; }

        public System.Windows.Media.Color FlagColor { get; set; }

        public ADSerie()
        {
            this.Points = new System.Windows.Media.PointCollection();
            this.resPoints = new System.Windows.Media.PointCollection();
            this.Name = "";
            this.Grandeur = GRANDEUR.DEFAULT;
            this.traitement = TRAITEMENT.AUCUN;
            this.FlagAxe = FLAG_AXE.Y;
            this.FlagTrace = FLAG_TRACE.NORMAL;
            this.FlagColor = System.Windows.Media.Colors.Transparent; 
        }
        /// <summary>
        /// Builds new point collections so the copy and the original can be changed independently.
        /// Point is a value type, so the copied points share nothing with the source.
        /// </summary>
        public ADSerie(ADSerie other)
        {
            this.Points = new System.Windows.Media.PointCollection(other.Points);
            this.resPoints = new System.Windows.Media.PointCollection(other.resPoints);
            this.Name = other.Name;
            this.Grandeur = other.Grandeur;
            this.traitement = other.traitement;
            this.FlagAxe = other.FlagAxe;
            this.FlagTrace = other.FlagTrace;
            this.FlagColor = other.FlagColor;
        }
        /// <summary>
        /// A null collection gives an empty series. Otherwise each point goes into both the shown
        /// and the raw collections.
        /// </summary>
        public ADSerie(System.Windows.Media.PointCollection pts)
        {
            this.Points = new System.Windows.Media.PointCollection();
            this.resPoints = new System.Windows.Media.PointCollection();
            if (pts != null)
            {
                foreach (System.Windows.Point p in pts)
                {
                    this.Points.Add(p);
                    this.resPoints.Add(p);
                }
            }
            this.Name = "";
            this.Grandeur = GRANDEUR.DEFAULT;
            this.traitement = TRAITEMENT.AUCUN;
            this.FlagAxe = FLAG_AXE.Y;
            this.FlagTrace = FLAG_TRACE.NORMAL;
            this.FlagColor = System.Windows.Media.Colors.Transparent; 
        }
        /// <summary>
        /// Returns a fresh copy on every read, so callers can change it without touching the
        /// series. Each read also allocates a new collection.
        /// </summary>
        public  System.Windows.Media.PointCollection Pts {
            get
                {
                return new System.Windows.Media.PointCollection(this.Points);
            }
        }
        /// <summary>
        /// The point is added unchanged to Points even when a treatment is active. It is only
        /// transformed once Traitement rebuilds Points from resPoints.
        /// </summary>
        public void Add(double x, double y)
        {   
                this.Points.Add(new System.Windows.Point(x, y));
                this.resPoints.Add(new System.Windows.Point(x, y));
        }

        public void Add(System.Windows.Media.PointCollection pts)
        {
            foreach (System.Windows.Point p in pts)
            {
                this.Points.Add(new System.Windows.Point(p.X, p.Y));
                this.resPoints.Add(new System.Windows.Point(p.X, p.Y));
            }
        }
        /// <summary>
        /// Replaces Points with a transform of resPoints chosen by job and returns (true, "") if at
        /// least one point came out, otherwise false with a message. formule is read only by
        /// GUGGENHEIM, as a number, and by FONCTION, as an expression. supprimeListe is read only
        /// by RMN.
        /// </summary>
        public Tuple<bool, string> Traitement(TRAITEMENT job, string formule, SupprimeListe supprimeListe)
        {
            string info = "";
            // Resets to the raw data first, which is the result for AUCUN and for any value not
            // handled below. An empty raw series therefore fails even with AUCUN.
            this.Points = new System.Windows.Media.PointCollection(this.resPoints);
            switch (job)
            {
                case TRAITEMENT.LN:
                    this.Points.Clear();
                    foreach (System.Windows.Point ptCalc in this.resPoints)
                    {
                        // The logarithm is undefined for zero or negative Y, so those points are
                        // dropped rather than plotted as NaN or -infinity.
                        if (ptCalc.Y > 0.0)
                            this.Points.Add(new System.Windows.Point(ptCalc.X, System.Math.Log(ptCalc.Y)));
                    }
                    break;
                case TRAITEMENT.LOG:
                    this.Points.Clear();
                    foreach (System.Windows.Point ptCalc in this.resPoints)
                    {
                        if (ptCalc.Y > 0.0)
                            this.Points.Add(new System.Windows.Point(ptCalc.X, System.Math.Log10(ptCalc.Y)));
                    }
                    break;
                case TRAITEMENT.P:
                    this.Points.Clear();
                    foreach (System.Windows.Point ptCalc in this.resPoints)
                    {
                        // Same filter as LOG, but the negated base-10 logarithm is kept. For
                        // example, Y = 0.001 gives 3.
                        if (ptCalc.Y > 0.0)
                            this.Points.Add(new System.Windows.Point(ptCalc.X, -System.Math.Log10(ptCalc.Y)));
                    }
                    break;
                case TRAITEMENT.INVERSE:
                    this.Points.Clear();
                    foreach (System.Windows.Point ptCalc in this.resPoints)
                    {
                        // Drops points with Y equal to zero instead of producing an infinite
                        // value.
                        if (ptCalc.Y != 0.0)
                            this.Points.Add(new System.Windows.Point(ptCalc.X, 1.0 / ptCalc.Y));
                    }
                    break;
                // Finite-difference derivative: each kept point gives the slope to the previous
                // kept point, placed at the midpoint of their X values. For example, (0,0), (2,4),
                // (3,10) give (1,2) and (2.5,6), so the output has one point fewer than the input.
                case TRAITEMENT.DERIVE:
                    {
                    this.Points.Clear();
                    bool bFirst = true;
                    double xOld = 0, yOld = 0, dx = 0, dy = 0;
                    foreach (System.Windows.Point ptCalc in this.resPoints)
                    {
                            if (!bFirst)
                            {
                                dx = ptCalc.X - xOld;
                                dy = ptCalc.Y - yOld;
                            }
                            if (bFirst)
                            {
                                bFirst = false;
                                xOld = ptCalc.X;
                                yOld = ptCalc.Y;
                            }
                            else if (dx != 0)
                            {
                                this.Points.Add(new System.Windows.Point((ptCalc.X + xOld) / 2.0, dy / dx));
                                xOld = ptCalc.X;
                                yOld = ptCalc.Y;
                            }
                        }
                    }
                    break;
                // Builds pairs (y(x), y(x+tau)) with tau parsed from formule. double.Parse uses
                // the current culture and throws on text that is not a number. The last raw point
                // must exist, and its X is taken as the upper bound. Only points whose shifted X
                // stays strictly below that bound are kept.
                case TRAITEMENT.GUGGENHEIM:
                    {
                        this.Points.Clear();
                        double tau = double.Parse(formule);
                        double xMax = this.resPoints[this.resPoints.Count - 1].X;
                        foreach (System.Windows.Point ptCalc in this.resPoints)
                        {
                            double xOld = ptCalc.X + tau;
                            if (xOld < xMax)
                            {
                                // The Y value at the shifted X comes from
                                // JalteNex.MathUtil.Extrapole over the raw points.
                                double yOld = JalteNex.MathUtil.Extrapole(xOld, this.resPoints);
                                this.Points.Add(new System.Windows.Point(ptCalc.Y, yOld));
                            }
                        }

                        break;
                    }
                // Evaluates formule once per point after putting the raw Y in place of every "G".
                // Points whose result is not a double, or whose evaluation throws, are left out
                // without any report.
                case TRAITEMENT.FONCTION:
                {
                    this.Points.Clear();
                    CalcEngine.CalcEngine ce = new CalcEngine.CalcEngine();
                    foreach (System.Windows.Point ptCalc in this.resPoints)
                    {
                            string expr = formule.Replace("G", ptCalc.Y.ToString());
                            // Y.ToString follows the current culture, so Y = 1,5 in a
                            // comma-decimal culture turns "2*G" into "2*1,5". This line then makes
                            // it "2*1.5", giving 3. Every comma in the expression is turned into a
                            // dot, including any comma written in the formula itself.
                            expr = expr.Replace(",", ".");
                            try
                            {
                                object y = ce.Evaluate(expr);
                                if (y is System.Double)
                                    this.Points.Add(new System.Windows.Point(ptCalc.X, (double)y));
                            }
                            catch (Exception)
                            {

                            }
                    }
                    break;
                }
                case TRAITEMENT.IR:
                    this.Points.Clear();

                    foreach (System.Windows.Point ptCalc in this.resPoints)
                    {
                        // Maps X piecewise: above 2000 it uses -0.01x+40, and up to 2000 it uses
                        // -0.02x+60. Both pieces give 20 at x = 2000. For example, x = 3000 gives
                        // 10 and x = 1000 gives 20. Y is divided by 100.
                        this.Points.Add(new System.Windows.Point((ptCalc.X > 2000) ? -0.01 * ptCalc.X + 40 : -0.02 * ptCalc.X + 60, ptCalc.Y/100));
                    }
                    break;
                // Mirrors X by negating it. When supprimeListe has entries, each mirrored X is
                // tested by SupprimeX, which can drop the point. A point that is kept is shifted
                // by LongueurASupprimerEntre(x, minX).
                case TRAITEMENT.RMN:
                {
                    this.Points.Clear();
                    if (supprimeListe == null || supprimeListe.Liste.Count() == 0)
                    {
                        foreach (System.Windows.Point ptCalc in this.resPoints)
                        {
                            this.Points.Add(new System.Windows.Point(-ptCalc.X, ptCalc.Y));
                        }
                    }
                    else
                    {
                        // minX is taken from the raw, non-negated points, while x in the loop is
                        // already negated.
                        double minX = JalteNex.MathUtil.MinX(this.resPoints);
                        foreach (System.Windows.Point ptCalc in this.resPoints)
                        {
                            double x = -ptCalc.X;
                                if (supprimeListe.SupprimeX(x)) continue;

                                double L = supprimeListe.LongueurASupprimerEntre(x, minX);
                                x += L;

                            this.Points.Add(new System.Windows.Point(x, ptCalc.Y));
                        }
                    }
                    break;
                }
                case TRAITEMENT.AUCUN:
                default:
                    break;
            }
            // The job is recorded before the result is checked, so a failed call still changes
            // traitement.
            this.traitement = job;
            var n = this.Points.Count;
            if (n == 0)
                info = "Aucun des calculs demandés n'a été possible";
            return new Tuple<bool, string>(n > 0, info);
        }
        public double GetMaxY()
        {
            // Starts from -1e100, so an empty series returns -1e100 rather than throwing. The
            // maximum is taken over the shown points, not the raw ones.
            double maxY = -1e100;
            foreach (System.Windows.Point point in this.Pts)
            {
                if (point.Y > maxY)
                    maxY = point.Y;
            }
            return maxY;
        }
    }
    // ---------------------------------------------------------------
    public class ADLabel
    {
        public System.Windows.Point Position { get; set; }
        public string Label { get; set; }
        public System.Windows.Media.Color Couleur { get; set; }
        public ADLabel()
        {
            this.Position = new System.Windows.Point();
            this.Label = "";
            this.Couleur = System.Windows.Media.Colors.Black;
        }
        public ADLabel(ADLabel other)
        {
            this.Position = new System.Windows.Point(other.Position.X, other.Position.Y);
            this.Label = other.Label;
            this.Couleur = other.Couleur;
        }
        public ADLabel(double x, double y, string label)
        {
            this.Position = new System.Windows.Point(x, y);
            this.Label = label;
            this.Couleur = System.Windows.Media.Colors.Black;
        }
        public ADLabel(double x, double y, string label, System.Windows.Media.Color couleur)
        {
            this.Position = new System.Windows.Point(x, y);
            this.Label = label;
            this.Couleur = couleur;
        }
    }
    // ---------------------------------------------------------------
    public class ADSegment
    {
        public System.Windows.Media.PointCollection Pts { get; set; }
        public ADSegment()
        {
            this.Pts = new System.Windows.Media.PointCollection();
        }
        /// <summary>
        /// Copies the point list so the copy's points can be changed on their own.
        /// </summary>
        public ADSegment(ADSegment other)
        {
            this.Pts = new System.Windows.Media.PointCollection(other.Pts);
        }
        public ADSegment(double x1, double y1, double x2, double y2)
        {
            this.Pts = new System.Windows.Media.PointCollection();
            this.Pts.Add(new System.Windows.Point(x1, y1));
            this.Pts.Add(new System.Windows.Point(x2, y2));

        }
        public void Add(double x, double y)
        {
            this.Pts.Add(new System.Windows.Point(x, y));
        }
    }
    // ---------------------------------------------------------------
    public class ADSegments : System.Collections.Generic.List<ADSegment>
    {
        public string Name { get; set; }
        public bool Dash { get; set; }
        public System.Windows.Media.Color Couleur { get; set; }
        public ADSegments() : base()
        {
            this.Name = "";
            this.Dash = false;
            this.Couleur = System.Windows.Media.Colors.Transparent;
        }
        /// <summary>
        /// Copies each ADSegment one by one, so the segments of the copy can be changed without
        /// touching other.
        /// </summary>
        public ADSegments(ADSegments other) : base()
        {
            this.Name = other.Name;
            this.Dash = other.Dash;
            this.Couleur = other.Couleur;
            foreach(ADSegment seg in other)
            {
                this.Add(new ADSegment(seg));
            }
        }

        /// <summary>
        /// Appends a point to the polyline at position indice, first adding empty segments until
        /// that index exists. For example, with Count 0 and indice 2, three segments are added and
        /// the point goes into the third. A negative indice skips the loop and then throws on the
        /// indexer.
        /// </summary>
        public void AddValeurs(int indice, double x, double y)
        {
            while (indice >= this.Count)
            {
                this.Add(new ADSegment());
            }
            this[indice].Add(x, y);
        }
    }

    // ---------------------------------------------------------------
    public class ADResultats
    {
        public string MemoryName { get; set; }
        public System.Collections.Generic.List<ADSerie> Series { get; set; }
        public System.Collections.Generic.List<ADLabel> Labels { get; set; }
        public System.Collections.Generic.List<ADSegments> Segments { get; set; }
        /// <summary>
        /// Kept separate from Segments. Effacer clears both lists, and the copy constructor copies
        /// both.
        /// </summary>
        public System.Collections.Generic.List<ADSegments> SegmentsAvant { get; set; }
        public System.Collections.Specialized.StringCollection ToolActions { get; set; }
        public double OffsetBas { get; set; }
        public double OffsetHaut { get; set; }

        public string Titre { get; set; }
        /// <summary>
        /// Snapshot of GrandeurX taken when an axis moves away from AUCUN. Traitement restores it
        /// whenever the job is not GUGGENHEIM.
        /// </summary>
        private Tuple<GRANDEUR, string> grandeurXOrigine;
        public Tuple<GRANDEUR, string> GrandeurX { get; set; }
        public UNITE_TEMPS UniteTempsX { get; set; }

        public Tuple<GRANDEUR, string> GrandeurY { get; set; }
        private TRAITEMENT traitementX;
        private TRAITEMENT traitementY;
        /// <summary>
        /// Records the treatment actually applied to the current series. CheckTraitement replays
        /// traitementY whenever this differs from it.
        /// </summary>
        private TRAITEMENT inputTraitementY;
        private string fonctionOrigineY;
        private string fonctionY;
        public TRAITEMENT TraitementY
        {
            get { return this.traitementY; }
        }


        public Tuple<GRANDEUR, string> GrandeurYY { get; set; }
        private TRAITEMENT traitementYY;
        private TRAITEMENT inputTraitementYY;
        private string fonctionOrigineYY;
        private string fonctionYY;
        public TRAITEMENT TraitementYY
        {
            get { return this.traitementYY; }
        }

        public bool ImposeX { get; set; }
        public System.Windows.Point MinMaxX { get; set; }
        public bool ImposeY { get; set; }
        public System.Windows.Point MinMaxY { get; set; }
        public bool ImposeYY { get; set; }
        public System.Windows.Point MinMaxYY { get; set; }
        public bool TraceAxeY { get; set; }
        public GRANDEUR_AXE_X GrandeurAxeX { get; set; }
        public ORIGINE_SIMULATION OrigineSimulation { get; set; }
        public System.Windows.Media.ImageSource Image { get; set; }
        public ADResultats()
        {
            this.Effacer();
        }
        /// <summary>
        /// The lists are new, but they hold the same ADSerie, ADLabel and ADSegments objects as
        /// other. Treating or editing a series through one result therefore affects the other. Only
        /// ToolActions and the Tuple and Point values are rebuilt.
        /// </summary>
        public ADResultats(ADResultats other)
        {
            this.MemoryName = other.MemoryName;
            this.Titre = other.Titre;

            this.Series = new System.Collections.Generic.List<ADSerie>(other.Series);
            this.Labels = new System.Collections.Generic.List<ADLabel>(other.Labels);
            this.Segments = new System.Collections.Generic.List<ADSegments>(other.Segments);
            this.SegmentsAvant = new System.Collections.Generic.List<ADSegments>(other.SegmentsAvant);
            this.ToolActions = new System.Collections.Specialized.StringCollection();
            foreach (string s in other.ToolActions)
                this.ToolActions.Add(s);
            this.OffsetBas = other.OffsetBas;
            this.OffsetHaut = other.OffsetHaut;

            this.ImposeX = other.ImposeX;
            this.MinMaxX = new System.Windows.Point(other.MinMaxX.X, other.MinMaxX.Y);
            this.ImposeY = other.ImposeY;
            this.MinMaxY = new System.Windows.Point(other.MinMaxY.X, other.MinMaxY.Y);
            this.ImposeYY = other.ImposeYY;
            this.MinMaxYY = new System.Windows.Point(other.MinMaxYY.X, other.MinMaxYY.Y);
            this.TraceAxeY = other.TraceAxeY;

            this.GrandeurY = new Tuple<GRANDEUR, string>(other.GrandeurY.Item1, other.GrandeurY.Item2);
            this.GrandeurYY = new Tuple<GRANDEUR, string>(other.GrandeurYY.Item1, other.GrandeurYY.Item2);
            this.GrandeurAxeX = GRANDEUR_AXE_X.NORMAL;

            this.traitementX = other.traitementX;
            this.traitementY = other.traitementY;
            this.traitementYY = other.traitementYY;
            this.inputTraitementY = other.inputTraitementY;
            this.inputTraitementYY = other.inputTraitementYY;
            this.fonctionOrigineY = other.fonctionOrigineY;
            this.fonctionY = other.fonctionY;
            this.fonctionOrigineYY = other.fonctionOrigineYY;
            this.fonctionYY = other.fonctionYY;
            this.OrigineSimulation = other.OrigineSimulation;
            this.Image = other.Image;
        }

        /// <summary>
        /// Resets content and axis settings to their defaults but leaves traitementY and
        /// traitementYY as they were. Because the input fields go back to AUCUN, a later
        /// CheckTraitement replays the recorded treatment on whatever series are loaded next.
        /// </summary>
        public void Effacer()
        {

            this.MemoryName = "";
            this.Titre = "Simulation";
            this.Series = new System.Collections.Generic.List<ADSerie>();
            this.Labels = new System.Collections.Generic.List<ADLabel>();
            this.Segments = new System.Collections.Generic.List<ADSegments>();
            this.SegmentsAvant = new System.Collections.Generic.List<ADSegments>();
            this.ToolActions = new System.Collections.Specialized.StringCollection();
            this.OffsetBas = 0;
            this.OffsetHaut = 0;

            this.traitementX = TRAITEMENT.AUCUN;
            this.inputTraitementY = TRAITEMENT.AUCUN;
            this.inputTraitementYY = TRAITEMENT.AUCUN;
            
            this.ImposeX = false;
            this.MinMaxX = new System.Windows.Point(0, 10);
            this.ImposeY = false;
            this.MinMaxY = new System.Windows.Point(0, 10);
            this.ImposeYY = false;
            this.MinMaxYY = new System.Windows.Point(0, 10);
            this.TraceAxeY = true;

            this.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.RIEN, "");
            this.GrandeurYY = new Tuple<GRANDEUR, string>(GRANDEUR.RIEN, "");
            this.GrandeurAxeX = GRANDEUR_AXE_X.NORMAL;
            this.OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
            this.Image = null;
        }
        /// <summary>
        /// Walks backwards so that RemoveAt does not shift series that have not yet been checked.
        /// </summary>
        public void Effacer(FLAG_AXE axe)
        {
            for (int index = this.Series.Count - 1; index >= 0; index--)
            {
                var serie = this.Series[index];
                if (serie.FlagAxe == axe) this.Series.RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes only the series that match both the axis and the exact name. Like Effacer(axe),
        /// it walks backwards for the same reason.
        /// </summary>
        public void Effacer(FLAG_AXE axe, string name)
        {
            for (int index = this.Series.Count - 1; index >= 0; index--)
            {
                var serie = this.Series[index];
                if (serie.FlagAxe == axe && serie.Name == name) this.Series.RemoveAt(index);
            }
        }

        /// <summary>
        /// Fixes the X range. The stored Point holds min in X and max in Y, and defaults to 0 to 10
        /// after Effacer.
        /// </summary>
        public void ImposeSurX(double min, double max)
        {
                this.ImposeX = true;
                this.MinMaxX = new System.Windows.Point(min, max);
        }
        public void ImposeSurY(double min, double max)
        {
            this.ImposeY = true;
            this.MinMaxY = new System.Windows.Point(min, max);
        }
        public void ImposeSurYY(double min, double max)
        {
            this.ImposeYY = true;
            this.MinMaxYY = new System.Windows.Point(min, max);
        }
        /// <summary>
        /// Replays the stored treatment and formulas for the axis when they differ from what was
        /// last applied to the series. No supprimeListe is passed, so an RMN replay runs without
        /// removals. Any value other than Y is treated as YY.
        /// </summary>
        public void CheckTraitement(FLAG_AXE axe = FLAG_AXE.Y)
        {
            switch (axe)
            {
                case FLAG_AXE.Y:    if (this.traitementY != inputTraitementY) Traitement(traitementY, axe,fonctionOrigineY, fonctionY); break;
                case FLAG_AXE.YY:
                default:            if (this.traitementYY != inputTraitementYY) Traitement(traitementYY,axe, fonctionOrigineYY, fonctionYY);break;
            }

        }
        /// <summary>
        /// Applies job to every series, whatever its FlagAxe, and records job and formulas against
        /// the given axis. A series that ends up empty stops the loop and its failure result is
        /// returned as is. Series processed before it stay transformed, and the axis record is left
        /// unchanged.
        /// </summary>
        public Tuple<bool, string> Traitement(TRAITEMENT job, FLAG_AXE axe = FLAG_AXE.Y,string formuleOrigine="", string formule = "", SupprimeListe supprimeListe = null)
        {
            // A treatment changes the scale of the values, so a fixed range on the affected axis
            // is released. AUCUN keeps it.
            if (job != TRAITEMENT.AUCUN)
            {
                switch (axe)
                {
                    case FLAG_AXE.Y: this.ImposeY = false; break;
                    case FLAG_AXE.YY:
                    default: this.ImposeYY = false; break;
                }
            }
            foreach (ADSerie serie in this.Series)
            {
                Tuple<bool, string> result = serie.Traitement(job, formule, supprimeListe);
                if (!result.Item1) return result;
            }
            switch (axe)
            {
                case FLAG_AXE.Y:  
                    this.fonctionOrigineY = formuleOrigine;
                    this.fonctionY = formule;
                    // The X quantity is saved only on the move from no treatment to a treatment on
                    // this axis. Changing from one treatment to another keeps the first snapshot.
                    if (this.traitementY == TRAITEMENT.AUCUN && this.GrandeurX != null)
                    {
                        grandeurXOrigine=new Tuple<GRANDEUR, string>(GrandeurX.Item1, GrandeurX.Item2);
                    }
                    this.traitementY = job;
                    this.inputTraitementY = job; break;
                case FLAG_AXE.YY:
                default:
                    this.fonctionOrigineYY = formuleOrigine;
                    this.fonctionYY = formule;
                    if (this.traitementYY == TRAITEMENT.AUCUN && this.GrandeurX != null)
                    {
                        grandeurXOrigine = new Tuple<GRANDEUR, string>(GrandeurX.Item1, GrandeurX.Item2);
                    }
                    this.traitementYY = job;
                    this.inputTraitementYY = job; break;
            }

            // A GUGGENHEIM plot puts the series' own values on X, so the X quantity becomes the
            // quantity of the treated Y axis. Any other job restores the saved X quantity, if one
            // was saved.
            if (job == TRAITEMENT.GUGGENHEIM)
            {
                GrandeurX = new Tuple<GRANDEUR, string>(axe == FLAG_AXE.Y ? GrandeurY.Item1:GrandeurYY.Item1,"");
                traitementX = TRAITEMENT.GUGGENHEIM;
            }
            else
            {
                traitementX = TRAITEMENT.AUCUN;
                if (grandeurXOrigine != null)
                {
                    GrandeurX = new Tuple<GRANDEUR, string>(grandeurXOrigine.Item1, grandeurXOrigine.Item2);
                }
            }
            return new Tuple<bool, string>(true, "");
        }
        /// <summary>
        /// Axis texts come from GrandeurUtil, built from the quantity, the recorded treatment and a
        /// time unit. Only LabelX uses UniteTempsX. Both Y labels always pass seconds.
        /// </summary>
        public string LabelX
        {
            get
            {
                return GrandeurUtil.GrandeurToString(false, this.GrandeurX, this.traitementX, this.UniteTempsX);
            }
        }
        public string LabelY
        {
            get
            {
                return GrandeurUtil.GrandeurToString(true, this.GrandeurY, this.traitementY, UNITE_TEMPS.seconde);
            }
        }

        public string LabelYY
        {
            get
            {
                return GrandeurUtil.GrandeurToString(true, this.GrandeurYY, this.traitementYY, UNITE_TEMPS.seconde);
            }
        }
        
        /// <summary>
        /// Appends every fifth point of the first series (indices 0, 5, 10 and so on) to temp.txt
        /// in the current working directory. It does nothing when there are no series.
        /// </summary>
        public void Print()
        {
            if (Series.Count() > 0)
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter("temp.txt", true))
                {
                    int i = 0;
                    foreach (System.Windows.Point point in Series[0].Points)
                    {
                        if (i == 0)
                        {
                            sw.WriteLine(point.ToString());
                        }
                        i++;
                        if (i == 5)
                        {
                            i = 0;
                        }


                    }
                }
            }

        }

    }
}
