/*
 * Fills a 2D graph's view model from simulation results and draws its axes, grid and background
 * zones. MiseAJour rebuilds the left-axis (Y) and right-axis (YY) curve lists from an ADResultats
 * and any memorised results. One colour counter runs through the whole rebuild, so curves without
 * their own colour take successive default colours. It then sets the three scales, replays the
 * tool action strings and broadcasts GrapheMessage notices through the MvvmLight Messenger.
 * DrawGridLinesAndLabels stores the display bounds and pixel scales in inherited fields and picks
 * a layout from GrapheIdentifier: fixed IR ticks, horizontal lines only, negated RMN labels, or
 * the base layout plus dosage bands. In the IR, RMN and default branches, drawCalque runs last and
 * fills the back canvas with coloured bands or labelled zones when FlagAfficheCalque is set.
 */
using ChimSol;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

using JalteNex;

namespace EvroZa
{
    /// <summary>
    /// Adds to GrapheViewModel the content rebuild from results, per-graph grid layouts and the
    /// background zones drawn behind the curves.
    /// </summary>
    public class Graphe2DViewModel : GrapheViewModel
    {
        #region OBJET METIER
        /// <summary>
        /// Indicators whose colour ranges are painted behind the graph identified as DosageGraphe;
        /// when null, no indicator band is drawn there.
        /// </summary>
        public List<Indicateur> Indicateurs
        {
            get;
            set;
        }
        /// <summary>
        /// When set, the dosage bands become vertical strips along X. Each strip is coloured by the
        /// pH that MathUtil.Extrapole returns from these points at the strip's volume. When null,
        /// the bands are horizontal strips along the Y (pH) axis.
        /// </summary>
        public PointCollection PHdeV                    // Valeur des pH le long du titrage
        {
            get;
            set;
        }
        #endregion

        #region FLAG GRAPHE 2D
        /// <summary>
        /// When true, MiseAJour also adds each result's SegmentsAvant as dashed curves; Defaut sets
        /// it back to false.
        /// </summary>
        public bool   TraceConstruction               { get; set; }
        /// <summary>
        /// When true, MiseAJour adds each result's Segments as solid curves; Defaut sets it back to
        /// true.
        /// </summary>
        public bool   TraceDefinitif                  { get; set; }
        /// <summary>
        /// Assigned by both constructors, so it is non-null unless a caller later replaces it.
        /// </summary>
        public SupprimeListe SupprimeListe { get; set; }
        #endregion
        //=================================CONSTRUCTEUR classe Graphe2DViewModel===============================

        public Graphe2DViewModel(string identifier)
            : base(identifier)
        {
            SupprimeListe = new SupprimeListe();
        }
        /// <summary>
        /// The optional YY parameters default to an untraced right axis with an empty label and no
        /// scale, and all of them are handed to the base constructor unchanged.
        /// </summary>
        public Graphe2DViewModel(string identifier, string titre, string labelX, EchelleParam echX, string labelY, EchelleParam echY, GRANDEUR_AXE_YY typeAxeYY = GRANDEUR_AXE_YY.NONTRACE, string labelYY = "", EchelleParam echYY = null)
            : base(identifier, titre, labelX, echX, labelY, echY, typeAxeYY, labelYY, echYY)
        {
            SupprimeListe = new SupprimeListe();
        }
        /// <summary>
        /// Restores titles, labels and scales to the given values and the default drawing mode,
        /// which shows solid final segments without dashed construction lines. The YY label and
        /// scale are overwritten only when non-empty or non-null, so a caller can reset the left
        /// axes while keeping the right one.
        /// </summary>
        public void Defaut(string titre, string labelX, EchelleParam echelleX, string labelY, EchelleParam echelleY, GRANDEUR_AXE_YY typeAxeYY = GRANDEUR_AXE_YY.NONTRACE, string labelYY = "", EchelleParam echelleYY = null)
        {
            this.Titre = titre;
            this.LabelX = labelX;
            this.EchelleX = echelleX;
            this.LabelY = labelY;
            this.EchelleY = echelleY;
            this.GrandeurAxeYY = typeAxeYY;
            if (!string.IsNullOrEmpty(labelYY)) this.LabelYY = labelYY;
            if (echelleYY != null) this.EchelleYY = echelleYY;
            this.TraceConstruction = false;
            this.TraceDefinitif = true;
        }
        //========================================MISE A JOUR DU GRAPHE==================================================
        public void MiseAJour(ADResultats resultats, List<ADResultats> memoire, bool andUpdateDefaut)
        {
            // Title and labels are taken from the result only when requested; otherwise the values
            // set by Defaut, or by an earlier call, stay on screen. The title is passed through
            // RichText, unlike the TITRE action below, which assigns raw text.
            if (andUpdateDefaut)
            {
                this.Titre = Classification.ClassificationUtil.RichText(resultats.Titre);
                this.LabelX = resultats.LabelX;
                this.LabelY = resultats.LabelY;
                this.LabelYY = resultats.LabelYY;
            }
            // Shared colour index. A series with a Transparent FlagColor takes
            // DefaultCouleurTrait(couleurN) and advances the index; each segment group advances it
            // once, whatever its own colour. Example: series A (transparent), B (red) and C
            // (transparent) get colours 0, red and 1. A following transparent segment group then
            // uses colour 2 for all its pieces and moves the index to 3. In GrapheNB mode the
            // series ternary stops at Black and never evaluates couleurN++, so the index then
            // moves only at segment groups.
            int couleurN = 0;

            // Both curve lists are rebuilt from scratch on every call, so nothing from the
            // previous result survives.
            this.CourbesY.Clear();
            this.CourbesYY.Clear();
            //on supprime d'abord toutes les étiquettes.
            GrapheMessage msg = new GrapheMessage { Cible = GRAPHE_CIBLE.deleteRTBLabel, Identifier = GrapheIdentifier, Message = "", Info = this };
            // The deleteRTBLabel notice, carrying this view model as Info, is sent before the
            // local Labels list is cleared and refilled below.
            Messenger.Default.Send<GenericMessage<GrapheMessage>>(new GenericMessage<GrapheMessage>(msg));
            this.Constructions.Labels.Clear();
            //========================PARTIE COURBESY==================================================
            foreach (var serie in resultats.Series)
            {
                // Series flagged NONTRACE and empty series are skipped, so they never take a
                // colour slot.
                if (serie.FlagTrace != FLAG_TRACE.NONTRACE && serie.Pts.Count > 0)
                {
                    // Offsets come from the result as a whole, not from the series, so every
                    // series of one result shares them.
                    var c = new CourbeParam
                    {
                        Label = serie.Name,
                        Color = GrapheNB ? Colors.Black : (serie.FlagColor != Colors.Transparent ? serie.FlagColor : JalteNex.ColorUtil.DefaultCouleurTrait(couleurN++)),
                        OffsetHaut = resultats.OffsetHaut,
                        OffsetBas = resultats.OffsetBas
                    };
                    c.Add(serie.Pts);
                    // Only FLAG_AXE.YY sends a curve to the right-axis list; any other axis flag
                    // lands on the left axis.
                    if (serie.FlagAxe == FLAG_AXE.YY)
                    {
                        this.CourbesYY.Add(c);
                    }
                    else
                    {
                        this.CourbesY.Add(c);
                    }
                }
            }

            // Trace construction
            if (TraceConstruction)
            {
                foreach (var seg in resultats.SegmentsAvant)
                {
                    foreach (var vseg in seg)
                    {
                        // All pieces of one group share the group's name and colour. The default
                        // colour is read without incrementing, and the index moves once after the
                        // group's inner loop.
                        Color col = ((seg.Couleur == Colors.Transparent) ? JalteNex.ColorUtil.DefaultCouleurTrait(couleurN) : seg.Couleur);
                        // Dashed marks construction segments; the definitive segments below use
                        // the same colour rule but solid lines. Both kinds always go to the
                        // left-axis list.
                        var c = new CourbeParam { Label = seg.Name, Color = GrapheNB ? Colors.Black : col, Dashed = true };
                        c.Add(vseg.Pts);
                        this.CourbesY.Add(c);
                    }
                    couleurN++;
                }
            }
            // Trace definitif
            if (TraceDefinitif)
            {
                // Definitive segments are added after construction segments, so when both flags
                // are on they continue the same colour sequence.
                foreach (var seg in resultats.Segments)
                {
                    foreach (var vseg in seg)
                    {
                        Color col = ((seg.Couleur == Colors.Transparent) ? JalteNex.ColorUtil.DefaultCouleurTrait(couleurN) : seg.Couleur);
                        var c = new CourbeParam { Label = seg.Name, Color = GrapheNB ? Colors.Black : col };
                        c.Add(vseg.Pts);
                        this.CourbesY.Add(c);
                    }
                    couleurN++;
                }
            }

            // Tracé des labels
            foreach (var l in resultats.Labels)
            {
                // Each result label is recoloured black in GrapheNB mode and otherwise keeps its
                // own colour.
                var lab = new Label(GrapheIdentifier, l.Position, l.Label, true) { Couleur = GrapheNB ? Colors.Black : l.Couleur };
                // Hides the control point of every label coming from the main result.
                lab.setControlePointVisibility(false);
                this.Constructions.Labels.Add(lab);
            }
            // si le graphe contient de la mémoire, la tracer !
            if (memoire != null)
            {
                // Each memorised result is drawn after the main one with the same series, segment
                // and label rules, and it continues the same colour index.
                foreach (var res in memoire)
                {
                    foreach (var serie in res.Series)
                    {
                        if (serie.FlagTrace != FLAG_TRACE.NONTRACE && serie.Pts.Count > 0)
                        {
                            // Memorised series names get the memory name appended in parentheses.
                            // Example: series "pH" from memory "Essai1" becomes "pH(Essai1)".
                            var c = new CourbeParam
                            {
                                Label = serie.Name + "(" + res.MemoryName + ")",
                                Color = GrapheNB ? Colors.Black : (serie.FlagColor != Colors.Transparent ? serie.FlagColor : JalteNex.ColorUtil.DefaultCouleurTrait(couleurN++)),
                                OffsetHaut = res.OffsetHaut,
                                OffsetBas = res.OffsetBas
                            };
                            c.Add(serie.Pts);
                            if (serie.FlagAxe == FLAG_AXE.YY)
                            {
                                this.CourbesYY.Add(c);
                            }
                            else
                            {
                                this.CourbesY.Add(c);
                            }
                        }
                    }
                    // Trace construction
                    if (TraceConstruction)
                    {
                        foreach (var seg in res.SegmentsAvant)
                        {
                            foreach (var vseg in seg)
                            {
                                Color col = ((seg.Couleur == Colors.Transparent) ? JalteNex.ColorUtil.DefaultCouleurTrait(couleurN) : seg.Couleur);
                                var c = new CourbeParam { Label = seg.Name, Color = GrapheNB ? Colors.Black : col, Dashed = true };
                                c.Add(vseg.Pts);
                                this.CourbesY.Add(c);
                            }
                            couleurN++;
                        }
                    }
                    // Trace definitif
                    if (TraceDefinitif)
                    {
                        foreach (var seg in res.Segments)
                        {
                            foreach (var vseg in seg)
                            {
                                Color col = ((seg.Couleur == Colors.Transparent) ? JalteNex.ColorUtil.DefaultCouleurTrait(couleurN) : seg.Couleur);
                                var c = new CourbeParam { Label = seg.Name, Color = GrapheNB ? Colors.Black : col };
                                c.Add(vseg.Pts);
                                this.CourbesY.Add(c);
                            }
                            couleurN++;
                        }
                    }

                    // Tracé des labels
                    foreach (var l in res.Labels)
                    {
                        // Memory labels are added without the setControlePointVisibility(false)
                        // call applied to the main result's labels.
                        var lab = new Label(GrapheIdentifier, l.Position, l.Label, true) { Couleur = GrapheNB ? Colors.Black : l.Couleur };
                        this.Constructions.Labels.Add(lab);
                    }
                }
            }
            //gestion des échelles en fin pour profiter du clac des minmax by Traces
            if (resultats.ImposeX)
            {
                // Each of the three axes follows the same rule. When imposed, the X and Y
                // components of the result's MinMax point go to Impose; otherwise the axis
                // switches to AUTOMATIQUE.
                this.echelleX.Impose(resultats.MinMaxX.X, resultats.MinMaxX.Y);
            }
            else
            {
                this.echelleX.Echelle = ECHELLE.AUTOMATIQUE;            // Les bornes re sont plus fixées !
            }
            if (resultats.ImposeY)
            {
                this.echelleY.Impose(resultats.MinMaxY.X, resultats.MinMaxY.Y);
            }
            else
            {
                this.echelleY.Echelle = ECHELLE.AUTOMATIQUE;
            }
            if (resultats.ImposeYY)
            {
                this.echelleYY.Impose(resultats.MinMaxYY.X, resultats.MinMaxYY.Y);
            }
            else
            {
                this.echelleYY.Echelle = ECHELLE.AUTOMATIQUE;
            }
            // Partie flags
            this.FlagShowY = resultats.TraceAxeY;

            // Records the result's X-axis quantity on this view model, alongside FlagShowY set
            // just above.
            this.typeAxeX = resultats.GrandeurAxeX;
            //===============================================================
            this.HardConstructions.effacer();
            // Existing hard constructions are cleared and the current action reset before the
            // parsed tool actions are replayed. Each action is a string of '#'-separated fields,
            // with a keyword first.
            StringCollection actions = HardConstructions.Parse(GrapheIdentifier, resultats.ToolActions);
            this.HardConstructions.setAction(ACTION.aucune);
            foreach (string value in actions)
            {
                // Dots become commas before splitting, and Double.Parse below uses the current
                // culture. Example: "AXE_Y#0.5#2#pH" yields the fields AXE_Y, 0,5, 2 and pH. This
                // imposes offset 0,5 and amplitude 2 on Y and relabels the axis pH. The same
                // replacement also alters any dot inside label or title text.
                string[] val = (value.Replace(".", ",")).Split('#');
                // Unknown keywords and unknown sub-keywords fall through without effect.
                switch (val[0])
                {
                    case "ACTION":
                        // Only LEVEL is recognised; the existing comment explains why only the
                        // action is assigned.
                        switch (val[1])
                        {
                            case "LEVEL":
                                {
                                    grapheAction.action = ACTION.level;             // il faut ici affecter seulement nue action polymporphique level car la simulation garde la trace de l'outil
                                    break;
                                }
                        }
                        break;
                    case "TOOL":
                        switch (val[1])
                        {
                            case "LEVEL":
                                {
                                    Tool = TOOL.LEVEL;
                                    break;
                                }
                        }
                        // invalidateTool is sent for every TOOL entry, including one whose name is
                        // not LEVEL and so leaves Tool unchanged.
                        Messenger.Default.Send<GenericMessage<GrapheMessage>>(new GenericMessage<GrapheMessage>(new GrapheMessage { Cible = GRAPHE_CIBLE.invalidateTool, Identifier = GrapheIdentifier }));
                        break;
                    case "AXE_Y":
                        // Fields are offset, amplitude, then an optional label. An entry with
                        // fewer than three fields throws IndexOutOfRangeException, and a
                        // non-numeric field throws FormatException, ending the replay.
                        double offset = Double.Parse(val[1]);
                        double ampl = Double.Parse(val[2]);
                        EchelleY.Impose(offset, ampl);
                        // The fourth field is optional; a fifth or later field is ignored.
                        if (val.Count() > 3)
                        {
                            LabelY = val[3];
                        }
                        break;
                    case "AXE_X":
                        double offsetX = Double.Parse(val[1]);
                        double amplX = Double.Parse(val[2]);
                        EchelleX.Impose(offsetX, amplX);
                        if (val.Count() > 3)
                        {
                            LabelX = val[3];
                        }
                        break;
                    case "TITRE":
                        this.Titre = val[1];
                        break;
                }
            }

            // Image is replaced only for IMAGE results. Otherwise the previous image stays in the
            // property while FlagShowImage hides it.
            this.FlagShowImage = (resultats.OrigineSimulation == ORIGINE_SIMULATION.IMAGE);
            if (resultats.OrigineSimulation == ORIGINE_SIMULATION.IMAGE)
            {
                Image = resultats.Image;
            }
            // simulationChanged is sent last, after curves, scales, flags and image have all been
            // updated.
            GrapheMessage msg2 = new GrapheMessage { Cible = GRAPHE_CIBLE.simulationChanged, Message = "new", Info = null, Identifier = GrapheIdentifier };
            Messenger.Default.Send<GenericMessage<GrapheMessage>>(new GenericMessage<GrapheMessage>(msg2));
        }
        //=================================CALIBRAGE AXES : DRAW GRIDLINE and LABELS==========================
        /// <summary>
        /// Dessine les lignes de grille et les étiquettes des axes
        /// </summary>
        /// <param name="backgroundCalque">Le calque de fond collé au canvas d'EvroZa</param>
        /// <param name="backCalque">le calque des zones de fond</param>
        /// <param name="gridCalque">le calque des lignes de grille</param>
        /// <param name="minXY">point bornant de la zone d'affichage Y gauche</param>
        /// <param name="maxXY">point bornant de la zone d'affichage Y droit</param>
        /// <param name="minXYY">point bornant de la zone d'affichage YY bas</param>
        /// <param name="maxXYY">point bornant de la zone d'affichage YY haut</param>
        /// <param name="offsetYY">décalage de l'axe YY (retourné en sortie)</param>
        /// <param name="zoomEnCours">flag pour savoir si on est en mode zoom ou pas</param>
        /// <returns>La taille du calque de grille</returns>
        public override Size DrawGridLinesAndLabels(Canvas backgroundCalque, Canvas backCalque, Canvas gridCalque, Point minXY, Point maxXY, Point minXYY, Point maxXYY, ref double offsetYY, bool zoomEnCours)
        {
            // An empty Size tells the caller to reserve no margin for axis labels.
            Size res;
            res = new Size();
            // In image mode the grid canvas is emptied and all three axis labels are blanked. The
            // back and background canvases are left untouched.
            if (FlagShowImage)
            {
                gridCalque.Children.Clear();
                this.LabelX = this.LabelY = this.LabelYY = "";
                return res;
            }

            // IR layout. Bounds are stored in the shared fields; with ECHO the YY axis reuses the
            // Y bounds, and later the Y scale. offsetYY is always returned as 0 from this branch.
            if (this.GrapheIdentifier == "SpectreIR" || this.GrapheIdentifier == "EditeurSpectreIR")
            {
                this.ptMinY = new Point(minXY.X, minXY.Y);
                this.ptMaxY = new Point(maxXY.X, maxXY.Y);
                this.ptMinYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? new Point(minXY.X, minXY.Y) : new Point(minXYY.X, minXYY.Y));
                this.ptMaxYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? new Point(maxXY.X, maxXY.Y) : new Point(maxXYY.X, maxXYY.Y));
                Size res1 = new Size();
                offsetYY = 0.0;
                this.size = new Size(gridCalque.ActualWidth, gridCalque.ActualHeight);
                gridCalque.Children.Clear();

                Brush gridLineBrush = this.GrapheNB ? Brushes.Gray : new SolidColorBrush(this.gridLineColor);
                var gridLineColorBrush = this.GrapheNB ? Brushes.Black : new SolidColorBrush(this.gridLineLabelColor);
                this.scaleX = 0.0;
                this.scaleY = 0.0;
                this.scaleYY = 0.0;
                // Scales are pixels per data unit. Example: a 600 px wide canvas over X from 0 to
                // 50 gives scaleX = 12. A zero-length range leaves the scale at 0, so the
                // pixel-to-unit divisions below yield infinite doubles instead of throwing.
                if (this.ptMaxY.X != this.ptMinY.X)
                {
                    this.scaleX = this.size.Width / (ptMaxY.X - ptMinY.X);
                }
                if (this.ptMaxY.Y != this.ptMinY.Y)
                {
                    this.scaleY = this.size.Height / (ptMaxY.Y - ptMinY.Y);
                }
                if (this.ptMaxYY.Y != this.ptMinYY.Y)
                {
                    this.scaleYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? this.scaleY : this.size.Height / (ptMaxYY.Y - ptMinYY.Y));
                }
                // Converts the preferred grid spacing in pixels into data units. Example: 80 px at
                // scaleX 12 gives about 6.67 units. A list-based result below 2 is replaced by the
                // 1-2-5 power-of-ten rounding.
                double incrementxPixel = this.optimalGridLineSpacing.X / this.scaleX;
                double incrementx = ChartUtilities.ClosestValueInListTimesBaseToInteger(incrementxPixel, this.optimalIncrementX);
                if (incrementx < 2)
                {
                    incrementx = ChartUtilities.Closest_1_2_5_Pow10(incrementxPixel);
                }
                double minX = Math.Ceiling(this.ptMinY.X / incrementx);
                double maxX = Math.Floor(this.ptMaxY.X / incrementx);

                double incrementyPixel = this.optimalGridLineSpacing.Y / this.scaleY;
                double incrementy = ChartUtilities.Closest_1_2_5_Pow10(incrementyPixel);

                double incrementyPixelYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? incrementyPixel : this.optimalGridLineSpacing.Y / this.scaleYY);
                double incrementYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? incrementy : ChartUtilities.Closest_1_2_5_Pow10(incrementyPixelYY));
                double minY = Math.Ceiling(this.ptMinY.Y / incrementy);
                double maxY = Math.Floor(this.ptMaxY.Y / incrementy);
                double minYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? Math.Ceiling(this.ptMinYY.Y / incrementYY) : 0);

                //================== AXE POUR ECHO ET IR ======================
                //CALIBRAGE DE L'AXE X : NOMBRE D'ONDES
                double tailleX = 0d;

                PathFigure axeXgridLine = new PathFigure();
                // The IR X axis uses fixed positions in graph units rather than computed
                // increments. A vertical line is drawn at each value of list1000, and a text label
                // at each value of list500. list500 and sc both have six entries, so the i-th
                // position shows the i-th text.
                List<double> list1000 = new List<double> { 50, 40, 30, 28, 26, 24, 22, 20, 15, 10, 5, 0 };
                List<double> list500 = new List<double> { 50, 40, 30, 20, 10, 0 };
                StringCollection sc = new StringCollection { "500", "1000", "1500", "2000", "3000", "4000" };
                foreach (double x in list1000)
                {
                    // Data to pixel: (x - ptMinY.X) * scaleX. Example: with ptMinY.X = 0 and
                    // scaleX = 12, x = 10 lands at 120 px.
                    double posPixelBottom = (x - ptMinY.X) * scaleX;
                    // Each line is an unstroked move to LONGTICK below the bottom edge, then a
                    // stroked segment to the top, so all lines share one PathFigure without
                    // joining each other.
                    Point v1 = new Point(posPixelBottom, size.Height + LONGTICK);
                    Point v2 = new Point(posPixelBottom, 0);
                    axeXgridLine.Segments.Add(new LineSegment(v1, false));
                    axeXgridLine.Segments.Add(new LineSegment(v2, true));
                }
                int i = 0;
                foreach (double x in list500)
                {
                    double posPixelBottom = (x - ptMinY.X) * scaleX;
                    TextBlock txtBotom = new TextBlock();
                    txtBotom.Text = sc[i].ToString();
                    txtBotom.Foreground = gridLineColorBrush;
                    txtBotom.Measure(size);
                    // The label is centred on its tick using its measured width and placed 6 px
                    // below the plot area.
                    txtBotom.SetValue(Canvas.LeftProperty, posPixelBottom - txtBotom.DesiredSize.Width * 0.5);
                    txtBotom.SetValue(Canvas.TopProperty, size.Height + 6);
                    gridCalque.Children.Add(txtBotom);
                    tailleX = Math.Max(tailleX, txtBotom.DesiredSize.Height);
                    i++;
                }
                // The returned Height is the space needed under the plot: the tallest bottom label
                // plus the tick length plus 2 px.
                res1.Height = tailleX + LONGTICK + 2;
                //CALIBRAGE DE L'AXE Y : TRANSMITTANCE en %
                double tailleY = 0;
                for (double y = 0; y <= 1.0; y += 0.2)
                {
                    // Non-flipped axes put ptMinY.Y at the bottom; flipped axes put ptMaxY.Y at
                    // the bottom. Example with Y from 0 to 1 and a 300 px height: y = 0.2 maps to
                    // 240 px unflipped and to 60 px flipped.
                    double posPixelRight = this.flipYAxis ? (y - ptMaxY.Y) * scaleY + size.Height : ((-y) + ptMinY.Y) * scaleY + size.Height;
                    Point h1right = new Point(-LONGTICK, posPixelRight);
                    Point h2right = new Point(size.Width, posPixelRight);
                    if (y == 0.0 || y == 1.0)       // Seules les lignes 0 et 1 sont tracées
                    {
                        axeXgridLine.Segments.Add(new LineSegment(h1right, false));
                        axeXgridLine.Segments.Add(new LineSegment(h2right, true));
                    }
                    TextBlock txtRight = new TextBlock();
                    // NegateAxeY changes only the displayed text, not the line positions.
                    double label = this.NegateAxeY ? -y : y;
                    txtRight.Text = label.ToString();
                    // A LayoutTransform, unlike a RenderTransform, is included in Measure.
                    // DesiredSize is therefore the rotated box, and the label's right edge ends 1
                    // px left of the tick.
                    txtRight.LayoutTransform = new RotateTransform(-90);
                    txtRight.Measure(size);
                    txtRight.SetValue(Canvas.LeftProperty, -LONGTICK - txtRight.DesiredSize.Width - 1);
                    txtRight.SetValue(Canvas.TopProperty, posPixelRight - txtRight.DesiredSize.Height * 0.5);
                    gridCalque.Children.Add(txtRight);
                    //on met a jour le Max
                    tailleY = Math.Max(tailleY, txtRight.DesiredSize.Height);
                }
                // The returned Width is the left margin: the largest label DesiredSize.Height plus
                // 2 px plus the tick length.
                res1.Width = tailleY + 2 + LONGTICK;

                Path axeYgridPath = new Path();
                axeYgridPath.Stroke = gridLineBrush;
                PathGeometry geo = new PathGeometry(new[] { axeXgridLine });
                // The geometry is multiplied by the inverse of the canvas RenderTransform, which
                // cancels that transform for the lines so they land on the pixel positions
                // computed above.
                geo.Transform = (Transform)gridCalque.RenderTransform.Inverse;
                axeYgridPath.Data = geo;
                gridCalque.Children.Add(axeYgridPath);

                //Le calque de fond
                this.drawCalque(backCalque, minXY, maxXY);

                return res1;
            }
            else if (this.GrapheIdentifier == "OMGraphe" || this.GrapheIdentifier == "OFGraphe")
            {
                // OM/OF layout: only horizontal grid lines and rotated Y labels are drawn, with no
                // X labels and no drawCalque call.
                this.ptMinY = new Point(minXY.X, minXY.Y);
                this.ptMaxY = new Point(maxXY.X, maxXY.Y);
                this.ptMinYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? new Point(minXY.X, minXY.Y) : new Point(minXYY.X, minXYY.Y));
                this.ptMaxYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? new Point(maxXY.X, maxXY.Y) : new Point(maxXYY.X, maxXYY.Y));
                Size res1 = new Size();
                offsetYY = 0.0;
                this.size = new Size(gridCalque.ActualWidth, gridCalque.ActualHeight);
                gridCalque.Children.Clear();
                Brush gridLineBrush = this.GrapheNB ? Brushes.Gray : new SolidColorBrush(this.gridLineColor);
                var gridLineLabelBrush = this.GrapheNB ? Brushes.Black : new SolidColorBrush(this.gridLineLabelColor);
                this.scaleX = 0.0;
                this.scaleY = 0.0;
                this.scaleYY = 0.0;
                if (this.ptMaxY.X != this.ptMinY.X)
                {
                    this.scaleX = this.size.Width / (ptMaxY.X - ptMinY.X);
                }
                if (this.ptMaxY.Y != this.ptMinY.Y)
                {
                    this.scaleY = this.size.Height / (ptMaxY.Y - ptMinY.Y);
                }
                if (this.ptMaxYY.Y != this.ptMinYY.Y)
                {
                    this.scaleYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? this.scaleY : this.size.Height / (ptMaxYY.Y - ptMinYY.Y));
                }
                double incrementxPixel = this.optimalGridLineSpacing.X / this.scaleX;
                double incrementx = ChartUtilities.ClosestValueInListTimesBaseToInteger(incrementxPixel, this.optimalIncrementX);
                if (incrementx < 2)
                {
                    incrementx = ChartUtilities.Closest_1_2_5_Pow10(incrementxPixel);
                }
                double minX = Math.Ceiling(this.ptMinY.X / incrementx);
                double maxX = Math.Floor(this.ptMaxY.X / incrementx);

                double incrementyPixel = this.optimalGridLineSpacing.Y / this.scaleY;
                double incrementy = ChartUtilities.Closest_1_2_5_Pow10(incrementyPixel);

                double incrementyPixelYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? incrementyPixel : this.optimalGridLineSpacing.Y / this.scaleYY);
                double incrementYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? incrementy : ChartUtilities.Closest_1_2_5_Pow10(incrementyPixelYY));
                double minY = Math.Ceiling(this.ptMinY.Y / incrementy);
                double maxY = Math.Floor(this.ptMaxY.Y / incrementy);
                double minYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? Math.Ceiling(this.ptMinYY.Y / incrementYY) : 0);

                double tailleX = 0;
                PathFigure axeXgridLine = new PathFigure();
                // With no X labels, tailleX stays 0 and the returned Height is just LONGTICK + 2.
                res1.Height = tailleX + LONGTICK + 2;
                double tailleY = 0;
                // Lines fall on whole multiples of the increment inside the range. Example: Y from
                // 0.3 to 2.1 with increment 0.5 gives i = 1 to 4, so lines at 0.5, 1, 1.5 and 2.
                for (int i = (int)minY; i <= maxY; i++)
                {
                    double y = i * incrementy;
                    double posPixelRight = this.flipYAxis ? (y - ptMaxY.Y) * scaleY + size.Height : ((-y) + ptMinY.Y) * scaleY + size.Height;
                    Point h1right = new Point(-LONGTICK, posPixelRight);
                    Point h2right = new Point(size.Width, posPixelRight);
                    axeXgridLine.Segments.Add(new LineSegment(h1right, false));
                    axeXgridLine.Segments.Add(new LineSegment(h2right, true));
                    TextBlock txtRight = new TextBlock();
                    double label = this.NegateAxeY ? -y : y;
                    txtRight.Text = label.ToString();
                    txtRight.LayoutTransform = new RotateTransform(-90);
                    txtRight.Measure(size);
                    txtRight.SetValue(Canvas.LeftProperty, -LONGTICK - txtRight.DesiredSize.Width - 1);
                    txtRight.SetValue(Canvas.TopProperty, posPixelRight - txtRight.DesiredSize.Height * 0.5);
                    gridCalque.Children.Add(txtRight);
                    //on met a jour le Max
                    tailleY = Math.Max(tailleY, txtRight.DesiredSize.Height);
                }
                res1.Width = tailleY + 2 + LONGTICK;
                Path axeYgridPath = new Path();
                axeYgridPath.Stroke = gridLineBrush;
                PathGeometry geo = new PathGeometry(new[] { axeXgridLine });
                geo.Transform = (Transform)gridCalque.RenderTransform.Inverse;
                axeYgridPath.Data = geo;
                gridCalque.Children.Add(axeYgridPath);
                return res1;
            }
            else if (this.GrapheIdentifier == "RMNGraphe" || this.GrapheIdentifier == "GrapheCouplage" || this.GrapheIdentifier == "EditeurSpectreRMN")
            {
                this.ptMinY = new Point(minXY.X, minXY.Y);
                this.ptMaxY = new Point(maxXY.X, maxXY.Y);
                this.ptMinYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? new Point(minXY.X, minXY.Y) : new Point(minXYY.X, minXYY.Y));
                this.ptMaxYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? new Point(maxXY.X, maxXY.Y) : new Point(maxXYY.X, maxXYY.Y));
                Size res1 = new Size();
                offsetYY = 0.0;
                this.size = new Size(gridCalque.ActualWidth, gridCalque.ActualHeight);

                gridCalque.Children.Clear();

                Brush gridLineBrush = this.GrapheNB ? Brushes.Gray : new SolidColorBrush(this.gridLineColor);
                var gridLineBrushLabel = this.GrapheNB ? Brushes.Black : new SolidColorBrush(this.gridLineLabelColor);

                this.scaleX = 0.0;
                this.scaleY = 0.0;
                this.scaleYY = 0.0;
                if (this.ptMaxY.X != this.ptMinY.X)
                {
                    this.scaleX = this.size.Width / (ptMaxY.X - ptMinY.X);
                }
                if (this.ptMaxY.Y != this.ptMinY.Y)
                {
                    this.scaleY = this.size.Height / (ptMaxY.Y - ptMinY.Y);
                }
                if (this.ptMaxYY.Y != this.ptMinYY.Y)
                {
                    this.scaleYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? this.scaleY : this.size.Height / (ptMaxYY.Y - ptMinYY.Y));
                }
                double incrementxPixel = this.optimalGridLineSpacing.X / this.scaleX;
                double incrementx = ChartUtilities.ClosestValueInListTimesBaseToInteger(incrementxPixel, this.optimalIncrementX);
                if (incrementx < 2)
                {
                    incrementx = ChartUtilities.Closest_1_2_5_Pow10(incrementxPixel);
                }
                double incrementyPixel = this.optimalGridLineSpacing.Y / this.scaleY;
                double incrementy = ChartUtilities.Closest_1_2_5_Pow10(incrementyPixel);

                double incrementyPixelYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? incrementyPixel : this.optimalGridLineSpacing.Y / this.scaleYY);
                double incrementYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? incrementy : ChartUtilities.Closest_1_2_5_Pow10(incrementyPixelYY));
                double minX = Math.Ceiling(this.ptMinY.X / incrementx);
                double maxX = Math.Floor(this.ptMaxY.X / incrementx);

                double minY = Math.Ceiling(this.ptMinY.Y / incrementy);
                double maxY = Math.Floor(this.ptMaxY.Y / incrementy);
                double minYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? Math.Ceiling(this.ptMinYY.Y / incrementYY) : 0);
                double maxYY = (this.typeAxeYY == GRANDEUR_AXE_YY.ECHO ? Math.Floor(this.ptMaxYY.Y / incrementYY) : 0);

                //================== AXE POUR RMN ==================================================
                //CALIBRAGE DE L'AXE X
                double tailleX = 0;
                PathFigure axeXgridLine = new PathFigure();        // Constuction de la grille avec ts les traits
                // Example: X from -10 to 0 with an increment of 2 gives i = -5 to 0, so lines at
                // -10, -8 and so on up to 0.
                for (int i = (int)minX; i <= maxX; i++)
                {
                    double x = i * incrementx;
                    double posPixelBottom = (x - ptMinY.X) * scaleX;
                    Point v1 = new Point(posPixelBottom, size.Height + LONGTICK);
                    Point v2 = new Point(posPixelBottom, 0);
                    axeXgridLine.Segments.Add(new LineSegment(v1, false));
                    axeXgridLine.Segments.Add(new LineSegment(v2, true));

                    TextBlock txtBotom = new TextBlock();
                    // Labels show the negated value, so a line at x = -3 reads "3". This matches
                    // drawZoneCalqueRMN placing a zone given in positive values at negative X.
                    txtBotom.Text = (-x).ToString();
                    txtBotom.Foreground = gridLineBrushLabel;
                    txtBotom.Measure(size);
                    txtBotom.SetValue(Canvas.LeftProperty, posPixelBottom - txtBotom.DesiredSize.Width * 0.5);
                    txtBotom.SetValue(Canvas.TopProperty, size.Height + LONGTICK + 1);
                    gridCalque.Children.Add(txtBotom);
                    tailleX = Math.Max(tailleX, txtBotom.DesiredSize.Height);
                }
                res1.Height = tailleX + LONGTICK + 2;
                double tailleY = 0;
                // No Y labels are drawn in this layout, so the left margin is only the tick plus 2
                // px.
                res1.Width = tailleY + 2 + LONGTICK;

                Path axeXgridPath = new Path();
                axeXgridPath.Stroke = gridLineBrush;
                PathGeometry geo = new PathGeometry(new[] { axeXgridLine });
                geo.Transform = (Transform)gridCalque.RenderTransform.Inverse;
                axeXgridPath.Data = geo;
                gridCalque.Children.Add(axeXgridPath);

                //Le calque de fond
                this.drawCalque(backCalque, minXY, maxXY);

                return res1;
            }
            else
            {
                //==================CALCUL DES INCREMENTS===========================================
                res = base.DrawGridLinesAndLabels(backgroundCalque, backCalque, gridCalque, minXY, maxXY, minXYY, maxXYY, ref offsetYY, zoomEnCours);

                //Le cas particluler du dosage dont l'image principale porte sur les indicateurs
                if (this.GrapheIdentifier == "DosageGraphe")
                {
                    // The background canvas is made transparent and emptied on every redraw, so
                    // bands from earlier bounds or indicators disappear.
                    backgroundCalque.Background = new SolidColorBrush(Colors.Transparent);
                    backgroundCalque.Children.Clear();
                    if (this.Indicateurs != null)
                    {
                        // dpH is the half-width of one band: each step advances by 2 * dpH and is
                        // coloured by the value at its centre.
                        double dpH = 0.02;
                        foreach (Indicateur indic in this.Indicateurs)
                        {
                            double min = indic.ValeurVirage;
                            // Default pH span is one unit either side of the change value, clipped
                            // at 0 and 14. Example: 8.2 gives 7.2 to 9.2, 0.5 gives 0 to 1.5, and
                            // 13.5 gives 12.5 to 14.
                            double bore_min = min < 1 ? 0 : min - 1;
                            double bore_max = min > 13 ? 14 : min + 1;
                            if (this.PHdeV != null)
                            {
                                // le vecteur des pH est connu les bornes de l'indicateur sont plus faibles plus fortes en V
                                bore_min = minXY.X;
                                bore_max = maxXY.X;
                                dpH = 0.05;
                                // Strips are 0.1 volume units apart, starting at 0.05 and stopping
                                // before maxXY.X - 0.05. Each rectangle is twice the pixel width
                                // of that step, so neighbouring strips overlap.
                                for (double V = 0.0 + dpH; V < bore_max - dpH; V += 2 * dpH)
                                {
                                    double pH = MathUtil.Extrapole(V, this.PHdeV);
                                    Color c = indic.couleur(pH);
                                    Point p1 = this.PointFromValueOnY(V - dpH, minXY.Y);
                                    Point p2 = this.PointFromValueOnY(V + dpH, minXY.Y);
                                    Rectangle rect = new Rectangle();
                                    rect.VerticalAlignment = VerticalAlignment.Center;
                                    rect.Height = backgroundCalque.ActualHeight;
                                    rect.Width = 2 * (p2.X - p1.X);
                                    rect.Margin = new Thickness(p1.X, 0, 0, 0);
                                    rect.Fill = new SolidColorBrush(c);
                                    rect.Stroke = new SolidColorBrush(c);
                                    backgroundCalque.Children.Add(rect);
                                }
                            }
                            else
                            {
                                // A single indicator is painted across the whole visible Y range
                                // instead of its change value ± 1.
                                if (Indicateurs.Count == 1)
                                {
                                    bore_min = minXY.Y;
                                    bore_max = maxXY.Y;
                                }
                                // Horizontal strips every 0.04 pH across the span widened by dpH.
                                // Example: 7.2 to 9.2 runs V from 7.18 to just under 9.22, which
                                // gives about 51 strips.
                                for (double V = bore_min - dpH; V < bore_max + dpH; V += 2 * dpH)
                                {
                                    Color c = indic.couleur(V);
                                    Point p1 = this.PointFromValueOnY(0, V - dpH);
                                    Point p2 = this.PointFromValueOnY(0, V + dpH);
                                    Rectangle rect = new Rectangle();
                                    rect.Height = Math.Abs(p2.Y - p1.Y);
                                    rect.Width = backgroundCalque.ActualWidth;
                                    // The strip's top margin is taken from the pixel point of V +
                                    // dpH, and its height from the pixel distance between the two
                                    // edges.
                                    rect.Margin = new Thickness(0, p2.Y, 0, 0);
                                    rect.Fill = new SolidColorBrush(c);
                                    rect.Stroke = new SolidColorBrush(c);
                                    backgroundCalque.Children.Add(rect);
                                }
                                // Nom de l'indicateur lorsqu'il y en a plusieurs
                                if (Indicateurs.Count > 1)
                                {
                                    string texte = indic.Nom;
                                    Size sz = JalteNex.Util.SizeOfString(texte, new Typeface("Verdana"), 14);
                                    Point p = this.PointFromValueOnY(0, min);
                                    p.Y -= sz.Height / 2;
                                    TextBlock lbl = new TextBlock();
                                    lbl.Margin = new Thickness(10, p.Y, 0, 0);
                                    lbl.Text = texte;
                                    lbl.Background = new SolidColorBrush(Colors.Transparent);
                                    lbl.Foreground = new SolidColorBrush(Colors.Blue);
                                    backgroundCalque.Children.Add(lbl);
                                }
                            }
                        }
                    }
                }

                // The back canvas is redrawn after the base layout has set the bounds for this
                // call.
                this.drawCalque(backCalque, minXY, maxXY);
            }
            return res;
        }

        /// <summary>
        /// Backs FlagAfficheCalque; when false, drawCalque only empties the back canvas.
        /// </summary>
        private bool flagAfficheCalque = false;
        public bool FlagAfficheCalque
        {
            get { return flagAfficheCalque; }
            set
            {
                flagAfficheCalque = value;
                // Raises PropertyChanged on every assignment, even when the value does not change.
                base.RaisePropertyChanged("FlagAfficheCalque");
            }
        }


        /// Dessine les zones du calque de fond selon le graphe
        protected virtual void drawCalque(Canvas calque, Point minXY, Point maxXY)
        {
            // The canvas is emptied before the flag test, so turning the flag off leaves the back
            // canvas blank at the next redraw.
            calque.Children.Clear();
            if (!this.FlagAfficheCalque)
            {
                return;
            }
            switch (this.GrapheIdentifier)
            {
                case "UVGraphe":
                    {
                        // UV: 2-unit strips centred on each x from minXY.X - 1 to just below
                        // maxXY.X + 1, coloured by RGBFromLambda(x). Example: 400 to 700 gives
                        // centres 399, 401, up to 699, which is 151 strips.
                        for (double x = minXY.X - 1; x < maxXY.X + 1; x += 2)
                        {
                            Color c = SpectrumUtil.RGBFromLambda(x);
                            Point p1 = this.PointFromValueOnY(x - 1, 0.0);
                            Point p2 = this.PointFromValueOnY(x + 1, 0.0);
                            Rectangle rect = new Rectangle();
                            rect.Width = p2.X - p1.X;
                            rect.Height = calque.ActualHeight;
                            rect.Margin = new Thickness(p1.X, 0, 0, 0);
                            rect.Fill = new SolidColorBrush(c);
                            rect.Stroke = new SolidColorBrush(c);
                            calque.Children.Add(rect);
                        }
                    }
                    break;
                case "SpectreIR":
                    // Each IR zone spans two sigma bounds converted by SigmaToGrapheIR. A decal of
                    // 5 lifts the NH and C=C boxes above the others so overlapping ranges stay
                    // readable.
                    drawZoneCalqueIR(calque, 3500, 3700, "OH (g)");
                    drawZoneCalqueIR(calque, 3200, 3400, "OH (l)");
                    drawZoneCalqueIR(calque, 3302, 3500, "NH (g)", 5);
                    drawZoneCalqueIR(calque, 3100, 3298, "NH (l)", 5);

                    drawZoneCalqueIR(calque, 2900, 3100, "CH");
                    drawZoneCalqueIR(calque, 1700, 1800, "C=O");
                    drawZoneCalqueIR(calque, 1500, 1700, "C=C", 5);
                    drawZoneCalqueIR(calque, 500, 1500, "Empreintes digitales");
                    break;
                case "RMNGraphe":
                    drawZoneCalqueRMN(calque, 0.5, 2.5, "H alcane");
                    drawZoneCalqueRMN(calque, 3.1, 5.0, "H-C-X(électronégatif)");
                    drawZoneCalqueRMN(calque, 4.5, 6.0, "H alcène", 55);
                    drawZoneCalqueRMN(calque, 6.5, 8.2, "H aromatique");
                    drawZoneCalqueRMN(calque, 9.5, 11.0, "H aldéhyde");
                    drawZoneCalqueRMN(calque, 10.5, 12, "H acide", 55);
                    drawZoneCalqueRMN(calque, 0.5, 5.5, "H alcool ou amine", 110);
                    break;
                default:
                    break;
            }
        }

        private void drawZoneCalqueIR(Canvas calque, double sMin, double sMax, string label, double decal = 0)
        {
            // The box height runs from (1 + decal)/100 to (6 + decal)/100 in Y units. decal is a
            // double, so there is no integer division: 0 gives 0.01 to 0.06, and 5 gives 0.06 to
            // 0.11.
            Point p1 = this.PointFromValueOnY(SpectrumUtil.SigmaToGrapheIR(sMin), (1 + decal) / 100);
            Point p2 = this.PointFromValueOnY(SpectrumUtil.SigmaToGrapheIR(sMax), (6 + decal) / 100);
            Color c = Colors.LightGray;
            // Alpha 120 of 255 keeps the grey box partly transparent, so the spectrum remains
            // visible through it.
            c.A = 120;
            TextBox rect = new TextBox();
            rect.Width = Math.Abs(p2.X - p1.X);
            rect.Height = Math.Abs(p2.Y - p1.Y);
            // The box is anchored at the pixel corner of sMax, with its top one box height above
            // p2.Y.
            rect.Margin = new Thickness(p2.X, p2.Y - rect.Height, 0, 0);
            rect.Background = new SolidColorBrush(c);
            rect.BorderBrush = new SolidColorBrush(c);
            rect.Text = label;
            rect.TextAlignment = TextAlignment.Center;
            rect.VerticalContentAlignment = VerticalAlignment.Center;
            rect.HorizontalContentAlignment = HorizontalAlignment.Center;
            calque.Children.Add(rect);
        }

        private void drawZoneCalqueRMN(Canvas calque, double deltaMin, double deltaMax, string label, double decalage = 0)
        {
            // Zones are placed at the negated values on X, matching the negated RMN axis labels.
            // Each box is 50 px tall and sits decalage px above the zero line in pixel Y. Example:
            // decalage 55 puts it between 55 and 105 px above that line.
            Point p1 = this.GetPoint(AXE.Y, -deltaMin, 0.0);
            Point p2 = this.GetPoint(AXE.Y, -deltaMax, 0.0);
            p1.Y -= decalage;
            p2.Y -= (50 + decalage);
            Color c = Colors.LightGray;
            SolidColorBrush brush = new SolidColorBrush(c);
            Rectangle rect = new Rectangle();
            rect.Fill = brush;
            // The left edge is taken at p2.X, the pixel point of -deltaMax.
            rect.SetValue(Canvas.LeftProperty, p2.X);
            rect.SetValue(FrameworkElement.WidthProperty, Math.Abs(p2.X - p1.X));
            rect.SetValue(Canvas.TopProperty, p2.Y);
            rect.SetValue(FrameworkElement.HeightProperty, Math.Abs(p2.Y - p1.Y));

            calque.Children.Add(rect);
            //ajout de label
            TextBlock txt = new TextBlock();
            txt.Text = label;
            txt.Foreground = new SolidColorBrush(Colors.DarkGray);
            Size sz = JalteNex.Util.SizeOfString(label, new Typeface("Verdana"), 10);
            // The label is centred horizontally using its size at Verdana 10 and placed a quarter
            // of the way down from the box top. Example: p1.Y = 300 and p2.Y = 250 give 262.5.
            txt.SetValue(Canvas.LeftProperty, (p1.X + p2.X) / 2 - sz.Width * 0.5);
            txt.SetValue(Canvas.TopProperty, (p1.Y + 3 * p2.Y) / 4);
            calque.Children.Add(txt);
        }
        //FIN GRAPHE 2D
    }
}
