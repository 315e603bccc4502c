/*
 * Draws a WPF chart of curves on two vertical axes, a first axis (Y) and a second one (YY), which
 * share one pan and zoom state. Messages reaching traiteGrapheMessage set the title, axis labels,
 * statement text, colours and the view's place in a parent Grid, or reset pan and zoom, and most
 * of them end in updateView, which redraws through RedrawPlotLines. Mouse events on toolCalque
 * either drive the PanZoomCalculator (ZOOM tool) or pass the cursor's value, read from the
 * adorner, to the view model. SetChartTransformY and SetChartTransformYY turn pan and zoom into
 * two shared matrices and visible data ranges, which MeasureOverride then hands to the view model
 * to draw grid lines and labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;

namespace EvroZa
{
    /// <summary>
    /// Interaction logic for Graphe2DView.xaml
    /// </summary>
    public partial class Graphe2DView : GrapheView
    {
        /// <summary>
        /// Reads 0 while HelpMessageBox is null, and a value set at that time is dropped.
        /// </summary>
        public Composants.HelpIdentifier HelpIdentifier
        {
            get { return (HelpMessageBox == null) ? 0 : HelpMessageBox.HelpIdentifier; }
            set { if (HelpMessageBox != null) HelpMessageBox.HelpIdentifier = value; }
        }

        /// <summary>
        /// Runs before any layout, so toolCalque's ActualWidth and ActualHeight are still 0 and the
        /// pan/zoom window and clip start empty; toolCalque_SizeChanged gives them real sizes
        /// later. The two MatrixTransform objects are created once and only their Matrix is
        /// replaced afterwards, so the adorner and the curves that hold them follow each change.
        /// </summary>
        public Graphe2DView()
        {
            InitializeComponent();

            panZoomCalculator = new PanZoomCalculator(new Rect(0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight));
            panZoomCalculator.Window = new Rect(0.0, 0.0, toolCalque.ActualWidth, toolCalque.ActualHeight);
            panZoomCalculator.PanZoomChanged += panZoomCalculator_PanZoomChanged;

            chartClip = new PathGeometry();
            chartClip.AddGeometry(new RectangleGeometry(new Rect(0.0, 0.0, toolCalque.ActualWidth, toolCalque.ActualHeight)));

            shapeTransformY = new MatrixTransform();
            shapeTransformYY = new MatrixTransform();

            adorner = new AdornerCursorCoordinateDrawer(toolCalque, shapeTransformY);

            copyright.Visibility = JalteNex.Global.Licence == JalteNex.LICENCE.DEMO?Visibility.Visible:Visibility.Collapsed;
        }

        /// <summary>
        /// Messages for another identifier are dropped, except nbSimulation, which reaches every
        /// view and is filtered below by Contains. Cases that set raffraichir redraw here; all
        /// others, including labelYY, enonce and unknown targets, go on to the base implementation
        /// instead.
        /// </summary>
        protected override void traiteGrapheMessage(GalaSoft.MvvmLight.Messaging.GenericMessage<GrapheMessage> parametre)
        {
            bool raffraichir = false;
            if (parametre.Content.Identifier != GrapheIdentifier && parametre.Content.Cible != GRAPHE_CIBLE.nbSimulation) return;

            if (this.DataContext == null) return;
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            if (gvm == null) return;

            // A null or empty message becomes an empty paragraph, and this one paragraph is reused
            // by whichever case runs.
            Paragraph p = JalteNex.RichTextUtil.String2Paragraph(String.IsNullOrEmpty(parametre.Content.Message)?"":parametre.Content.Message, TextAlignment.Center);
            if (gvm.GrapheNB)
            {
                p.Foreground = Brushes.Black;
            }

            switch (parametre.Content.Cible)
            {
                case GRAPHE_CIBLE.nbSimulation:
                    // Info must be a pair of ints here. For the two binary diagrams, (1,1) shows
                    // both side by side with a column span of 1 and puts _2 in column 1, while
                    // (1,0) shows only the first, spanning two columns, and (0,1) shows only _2,
                    // in column 0 and spanning two columns.
                    System.Tuple<int, int> info = (System.Tuple<int, int>)parametre.Content.Info;
                    if (GrapheIdentifier.Contains(parametre.Content.Identifier))
                    {
                        if (parametre.Content.Identifier == "DiagrammeBinaire" || parametre.Content.Identifier == "DiagrammeBinaire_2")
                        {
                            Grid.SetRowSpan(this, 2);
                            Grid.SetColumnSpan(this, (info.Item1 + info.Item2 == 2) ? 1 : 2);

                            if (parametre.Content.Identifier == "DiagrammeBinaire") Visibility = (info.Item1 == 1) ? Visibility.Visible : Visibility.Collapsed;
                            if (parametre.Content.Identifier == "DiagrammeBinaire_2")
                            {
                                Visibility = (info.Item2 == 1) ? Visibility.Visible : Visibility.Collapsed;
                                Grid.SetColumn(this, (info.Item1 == 1) ? 1 : 0);
                            }
                        }
                        else
                        {
                            // Other views place themselves by their current cell. For example,
                            // with (2,1) both row-0 views show and each spans two rows, while the
                            // row-1 views are collapsed. With (1,2) the top-left view spans two
                            // columns and the row-1 views show.
                            int row = Grid.GetRow(this);
                            switch (row)
                            {
                                case 0:
                                    switch (Grid.GetColumn(this))
                                    {
                                        case 0:
                                            Grid.SetColumnSpan(this, (info.Item1 == 1) ? 2 : 1);
                                            Grid.SetRowSpan(this, (info.Item2 == 1) ? 2 : 1);
                                            break;
                                        case 1:
                                            Visibility = (info.Item1 == 2) ? Visibility.Visible : Visibility.Collapsed;
                                            Grid.SetRowSpan(this, (info.Item2 == 1) ? 2 : 1);
                                            break;
                                    }
                                    break;
                                case 1:
                                    Visibility = (info.Item2 == 2) ? Visibility.Visible : Visibility.Collapsed;
                                    break;
                            }
                        }
                    }
                    break;
                case GRAPHE_CIBLE.titre:
                    // Clearing before adding replaces the text rather than appending to it.
                    titre.Document.Blocks.Clear();
                    titre.Document.TextAlignment = TextAlignment.Center;
                    titre.Document.Blocks.Add(p);
                    raffraichir = true;
                    break;
                case GRAPHE_CIBLE.labelX:
                    LabelX.Document.Blocks.Clear();
                    LabelX.Document.TextAlignment = TextAlignment.Center;
                    LabelX.Document.Blocks.Add(p);
                    raffraichir = true;
                    break;
                case GRAPHE_CIBLE.labelY:
                    LabelY.Document.Blocks.Clear();
                    // The Y and YY labels keep their document alignment, and a labelYY change does
                    // not trigger a redraw here.
                    LabelY.Document.Blocks.Add(p);
                    raffraichir = true;
                    break;
                case GRAPHE_CIBLE.labelYY:
                    LabelYY.Document.Blocks.Clear();
                    LabelYY.Document.Blocks.Add(p);
                    break;
                case GRAPHE_CIBLE.enonce:
                    gridEnonce.Document.Blocks.Clear();
                    gridEnonce.HorizontalContentAlignment = HorizontalAlignment.Left;
                    gridEnonce.HorizontalAlignment = HorizontalAlignment.Left;
                    gridEnonce.Document.TextAlignment = TextAlignment.Left;
                    p.Background = Brushes.White;
                    p.TextAlignment = TextAlignment.Left;
                    gridEnonce.Document.Blocks.Add(p);
                    // Info must be a string or null here. When it is non-empty, a second paragraph
                    // starting with "Solution :" is added in dark blue below the statement.
                    if (!String.IsNullOrEmpty((string)parametre.Content.Info))
                    {
                        Paragraph p1 = JalteNex.RichTextUtil.String2Paragraph("Solution :\n" + parametre.Content.Info.ToString(), TextAlignment.Center);
                        p1.Foreground = Brushes.DarkBlue;
                        p1.Background = Brushes.White;
                        p1.TextAlignment = TextAlignment.Left;
                        gridEnonce.Document.Blocks.Add(p1);
                    }
                    break;
                case GRAPHE_CIBLE.invalidateTool:
                    toolCalque.InvalidateMeasure();
                    this.InvalidateVisual();
                    raffraichir = true;
                    break;
                case GRAPHE_CIBLE.resetPanZoom:
                    // Clears the zoomEnCours flag that MeasureOverride passes to
                    // DrawGridLinesAndLabels, then returns pan and zoom to their reset state
                    // before redrawing.
                    zoomEnCours = false;
                    panZoomCalculator.Reset();
                    updateView();
                    raffraichir = true;
                    break;
                case GRAPHE_CIBLE.NB:
                    // Uses the same colour choice as RedrawPlotLines: white when the view model's
                    // GrapheNB flag is set, beige tones otherwise.
                    this.Background = (gvm.GrapheNB) ? Brushes.White : Brushes.Beige;
                    border.Background = (gvm.GrapheNB) ? Brushes.White : Brushes.AntiqueWhite;
                    grid.Background = (gvm.GrapheNB) ? Brushes.White : Brushes.AntiqueWhite;
                    backGroundCalque.Background = (gvm.GrapheNB) ? Brushes.White : Brushes.Beige;
                
                    this.InvalidateVisual();
                    updateView();
                    raffraichir = true;
                    break;
                case GRAPHE_CIBLE.deleteRTBLabel:
                    toolCanvas.Children.Clear();
                    break ;
                case GRAPHE_CIBLE.deleteLabelTool :
                    // Info must be a Label here. Its rich text box is removed from toolCanvas and
                    // the reference is cleared, so a second delete message does nothing.
                    if (((Label)parametre.Content.Info).RTB != null)
                    {
                        toolCanvas.Children.Remove(((Label)parametre.Content.Info).RTB);
                        ((Label)parametre.Content.Info).RTB = null ;
                    }
                    break;
                case GRAPHE_CIBLE.labelTool :
                    raffraichir = true;
                    break;
            }
            // Redrawing cases call InvalidateVisual and then updateView; every other case is
            // handed to the base class.
            if (raffraichir)
            {
                this.InvalidateVisual();
                updateView();
            }
            else base.traiteGrapheMessage(parametre);
        }

        protected override void updateView()
        {
            RedrawPlotLines();
        }

        /// <summary>
        /// The first measure that finds a view model calls Defaut once. Each measure then passes
        /// the visible ranges set by the two transform methods to DrawGridLinesAndLabels, which
        /// returns the label sizes and, through w, the width of the second-axis labels.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            if (firstAppel && gvm != null) { gvm.Defaut(); firstAppel = false; }
            if (gvm != null)
            {
                double w = 0;
                Size xLabelsMesure = gvm.DrawGridLinesAndLabels(backGroundCalque, backCalque, gridCalque, scaledMinPointY, scaledMaxPointY, scaledMinPointYY, scaledMaxPointYY, ref w, zoomEnCours);
                xLabels.Height = xLabelsMesure.Height;
                yLabels.Width = xLabelsMesure.Width;
                yyLabels.Width = w;
                // Cleared after each drawing, so the flag affects a single measure pass.
                zoomEnCours = false;
            }
            return base.MeasureOverride(constraint);
        }
       
        /// <summary>
        /// Both transforms follow plotCanvas's current size, and the new measure redraws labels for
        /// the new ranges.
        /// </summary>
        protected override void ResizePlot()
        {
            SetChartTransformY(plotCanvas.ActualWidth, plotCanvas.ActualHeight);
            SetChartTransformYY(plotCanvas.ActualWidth, plotCanvas.ActualHeight);
            this.InvalidateMeasure();
        }

        /// <summary>
        /// Turns pan and zoom into the visible data range and a data-to-pixel matrix. Example: rect
        /// (0,0,10,100), Pan (0,0), Zoom (2,2) gives min (2.5,25) and max (7.5,75), the central
        /// half; with width 400, scale.X is 400/10*2 = 80, so x 2.5 maps to pixel 0 and 7.5 to 400.
        /// </summary>
        private void SetChartTransformY(double width, double height)
        {
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            if (gvm == null) return;
            Rect rect = (plotAreaOverride.HasValue ? plotAreaOverride.Value : gvm.PlotRectangleY);

            scaledMinPointY = rect.Location;
            // Pan is a fraction of the rectangle: a positive Pan.X moves the window toward lower
            // x, while a positive Pan.Y moves it toward higher y.
            scaledMinPointY.Offset(-rect.Width * panZoomCalculator.Pan.X, rect.Height * panZoomCalculator.Pan.Y);
            scaledMinPointY.Offset(0.5 * rect.Width * (1.0 - 1.0 / panZoomCalculator.Zoom.X), 0.5 * rect.Height * (1.0 - 1.0 / panZoomCalculator.Zoom.Y));

            scaledMaxPointY = scaledMinPointY;
            scaledMaxPointY.Offset(rect.Width / panZoomCalculator.Zoom.X, rect.Height / panZoomCalculator.Zoom.Y);

            Point scale = new Point();
            scale.X = width / rect.Width * panZoomCalculator.Zoom.X;
            scale.Y = height / rect.Height * panZoomCalculator.Zoom.Y;

            Matrix m = Matrix.Identity;
            // Translate comes before Scale, so the visible minimum is moved to the origin before
            // scaling; this matrix does not flip the y direction.
            m.Translate(-scaledMinPointY.X, -scaledMinPointY.Y);
            m.Scale(scale.X, scale.Y);
            shapeTransformY.Matrix = m;
        }
        /// <summary>
        /// Uses the same math on the second axis's rectangle, so both axes pan and zoom together.
        /// When the second axis is not traced, the YY matrix and scaled points keep their previous
        /// values.
        /// </summary>
        private void SetChartTransformYY(double width, double height)
        {
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            if (gvm == null) return;
            if (gvm.GrandeurAxeYY == GRANDEUR_AXE_YY.TRACE || gvm.GrandeurAxeYY == GRANDEUR_AXE_YY.TRACESANSAXE)
            {
                Rect rect = (plotAreaOverride.HasValue ? plotAreaOverride.Value : gvm.PlotRectangleYY);
                scaledMinPointYY = rect.Location;
                scaledMinPointYY.Offset(-rect.Width * panZoomCalculator.Pan.X, rect.Height * panZoomCalculator.Pan.Y);
                scaledMinPointYY.Offset(0.5 * rect.Width * (1.0 - 1.0 / panZoomCalculator.Zoom.X), 0.5 * rect.Height * (1.0 - 1.0 / panZoomCalculator.Zoom.Y));

                scaledMaxPointYY = scaledMinPointYY;
                scaledMaxPointYY.Offset(rect.Width / panZoomCalculator.Zoom.X, rect.Height / panZoomCalculator.Zoom.Y);

                Point scale = new Point();
                scale.X = width / rect.Width * panZoomCalculator.Zoom.X;
                scale.Y = height / rect.Height * panZoomCalculator.Zoom.Y;

                Matrix m = Matrix.Identity;
                m.Translate(-scaledMinPointYY.X, -scaledMinPointYY.Y);
                m.Scale(scale.X, scale.Y);
                shapeTransformYY.Matrix = m;
            }
        }

        #region events toolCalque

        /// <summary>
        /// The adorner layer is looked up and the adorner added on the first time the view becomes
        /// visible. The adorner is removed again on hiding, so the next show adds it anew, visible
        /// only if the mouse is over the view.
        /// </summary>
        protected void toolCalque_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible && adornerLayer == null)
            {
                // First time: create the AdornerLayer and apply an Adorner
                adornerLayer = AdornerLayer.GetAdornerLayer(toolCalque);
                adornerLayer.Add(adorner);
                adorner.Visibility = this.IsMouseOver ? Visibility.Visible : Visibility.Hidden;
                return;
            }
            if (adornerLayer != null)
            {
                adornerLayer.Remove(adorner);
                adornerLayer = null;
            }
        }

        protected void toolCalque_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Zero sizes, as when collapsed, are ignored so the clip and pan/zoom window never
            // become empty.
            if (toolCalque == null || toolCalque.ActualWidth == 0 || toolCalque.ActualHeight == 0) return;
            chartClip.Clear();
            chartClip.AddGeometry(new RectangleGeometry(new Rect(0.0, 0.0, toolCalque.ActualWidth, toolCalque.ActualHeight)));
            panZoomCalculator.Window = new Rect(0.0, 0.0, toolCalque.ActualWidth, toolCalque.ActualHeight);
            ResizePlot();
            toolCanvas.InvalidateVisual();
        }

        private void toolCalque_MouseMove(object sender, MouseEventArgs e)
        {
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            if (gvm == null) return;
            Point p = e.GetPosition(toolCalque);
            adorner.FlagHuckel = gvm.NegateAxeY;
            adorner.MousePoint = p;

            // The picker gets the inverse of the first-axis transform to turn pixels into data
            // values, so every point it holds must be in first-axis values.
            closestPointPicker.MouseMoved(p, shapeTransformY.Inverse);

            switch (gvm.Tool)
            {
                // During a pan or zoom drag, the position has toolCalque's RenderTransform undone
                // before it goes to the calculator.
                case TOOL.ZOOM:
                    if (panZoomCalculator.IsPanning || panZoomCalculator.IsZooming)
                    {
                        panZoomCalculator.MouseMoved(toolCalque.RenderTransform.Inverse.Transform(p));
                        toolCanvas.InvalidateVisual();
                    }
                    break;
                case TOOL.MOMENTS:
                    // The adorner's value of the cursor goes to the view model, and toolCanvas
                    // repaints only when the model reports a change.
                    if (gvm.ProcessMouseMove(adorner.Value(), null)) toolCanvas.InvalidateVisual();
                    break;
                case TOOL.AUCUN:
                    break;
                default:
                    if (gvm.ProcessMouseMove(adorner.Value(), null)) toolCanvas.InvalidateVisual();
                    break;
            }
        }

        /// <summary>
        /// ZOOM: a single click captures the mouse, hides the adorner and starts a pan, and a
        /// double click releases capture and resets pan and zoom. Other tools move the adorner to
        /// the click first, so Value() gives the clicked point.
        /// </summary>
        private void toolCalque_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            Point p = e.GetPosition(toolCalque);
            switch (gvm.Tool)
            {
                case TOOL.ZOOM:
                    if (e.ClickCount == 1)
                    {
                       if (((UIElement)sender).CaptureMouse())
                        {
                            this.Cursor = System.Windows.Input.Cursors.ScrollAll;
                            adorner.Visibility = Visibility.Hidden;
                            panZoomCalculator.StartPan(toolCalque.RenderTransform.Inverse.Transform(e.GetPosition(toolCalque)));
                        }
                    }
                    else
                    {
                        Mouse.Capture(null);
                        panZoomCalculator.Reset();
                    }
                    break;
                case TOOL.MOMENTS:
                    adorner.MousePoint = p;
                    if (gvm.ProcessMouseLeftButtonDown(adorner.Value(), adorner.GetNbDigits(), e.ClickCount, null)) toolCanvas.InvalidateVisual();
                    break;
                case TOOL.AUCUN:
                    break;
                default:
                    adorner.MousePoint = p;
                    if (gvm.ProcessMouseLeftButtonDown(adorner.Value(), adorner.GetNbDigits(), e.ClickCount, null)) toolCanvas.InvalidateVisual();
                    break;
            }
        }
        
        /// <summary>
        /// Ends a pan. Capture is released and the system cursor hidden only when no right-button
        /// zoom is still running; the adorner is shown again if the pointer is over the view.
        /// </summary>
        private void toolCalque_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            switch (gvm.Tool)
            {
                case TOOL.ZOOM:
                    panZoomCalculator.StopPanning();
                    if (!panZoomCalculator.IsZooming)
                    {
                        Mouse.Capture(null);
                        this.Cursor = System.Windows.Input.Cursors.None;
                        if (IsMouseOver) adorner.Visibility = Visibility.Visible;
                    }
                    toolCanvas.InvalidateVisual();
                    break;
                case TOOL.AUCUN:
                    break;
                default:
                    if(gvm.ProcessMouseLeftButtonUp()) toolCanvas.InvalidateVisual();
                    break;
            }            
        }

        /// <summary>
        /// For DiagrammeBinaire_2 the right click is always marked handled. With ZOOM, a single
        /// click that gets the capture starts a zoom from a point taken relative to plotCanvas, and
        /// the event is marked handled even when capture fails.
        /// </summary>
        private void toolCalque_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            if ((GrapheIdentifier == "DiagrammeBinaire_2")) e.Handled = true;
            if (gvm.Tool == TOOL.ZOOM)
            {
                if ((e.ClickCount == 1) && ((UIElement)sender).CaptureMouse())
                {
                    this.Cursor = System.Windows.Input.Cursors.ScrollAll;
                    adorner.Visibility = Visibility.Visible;
                    panZoomCalculator.StartZoom(toolCalque.RenderTransform.Inverse.Transform(e.GetPosition(plotCanvas)));
                }
                e.Handled = true;
            }
        }
        #endregion events toolCalque

        /// <summary>
        /// Sets the colours, then rebuilds the legend and the picker's points, then recomputes both
        /// transforms, and then puts the curves back on plotCanvas.
        /// </summary>
        protected override void RedrawPlotLines()
        {
            GrapheViewModel gvm = this.DataContext as GrapheViewModel;
            if (gvm == null) return;

            this.Background = (gvm.GrapheNB) ? Brushes.White : Brushes.Beige;
            border.Background = (gvm.GrapheNB) ? Brushes.White : Brushes.AntiqueWhite;
            grid.Background = (gvm.GrapheNB) ? Brushes.White : Brushes.AntiqueWhite;
            backGroundCalque.Background = (gvm.GrapheNB) ? Brushes.White : Brushes.Beige;
            
            // Both are emptied first so curves no longer in the model leave the legend and can no
            // longer be picked.
            closestPointPicker.Points.Clear();
            legendeBox.Effacer();
            foreach (CourbeParam cp in gvm.CourbesY)
            {
                if (cp.ShowInLegend) legendeBox.Add(cp.Label, cp.Color);
                // Only curves flagged for hit testing give points to the picker, and only those
                // flagged for the legend are listed.
                if (cp.HitTest) closestPointPicker.Points.AddRange(cp.Points);
            }
            // The picker and the adorner work in first-axis values, so each second-axis point is
            // moved, through the two plot rectangles, to the first-axis values of its pixel.
            Rect rectY = plotAreaOverride ?? gvm.PlotRectangleY, rectYY = plotAreaOverride ?? gvm.PlotRectangleYY;
            // Example: rectY (0,0,10,100) and rectYY (0,0,10,50) move a second-axis point (4,20)
            // to (4,40).
            foreach (CourbeParam cp in gvm.CourbesYY)
            {
                if (cp.ShowInLegend) legendeBox.Add(cp.Label, cp.Color);
                if (cp.HitTest)
                    foreach (Point pt in cp.Points)
                        closestPointPicker.Points.Add(new Point(rectY.X + (pt.X - rectYY.X) * rectY.Width / rectYY.Width,
                                                                rectY.Y + (pt.Y - rectYY.Y) * rectY.Height / rectYY.Height));
            }
            this.InvalidateMeasure();
            SetChartTransformY(plotCanvas.ActualWidth, plotCanvas.ActualHeight);
            SetChartTransformYY(plotCanvas.ActualWidth, plotCanvas.ActualHeight);

            // Each curve keeps the shared transform object, so later Matrix changes in
            // SetChartTransformY or SetChartTransformYY move the curves already on the canvas.
            plotCanvas.Children.Clear();
            foreach (CourbeParam cp in gvm.CourbesY)
            {
                cp.GeometryTransform = shapeTransformY;
                plotCanvas.Children.Add(cp.GetUIElement());
            }
            foreach (CourbeParam cp in gvm.CourbesYY)
            {
                cp.GeometryTransform = shapeTransformYY;
                plotCanvas.Children.Add(cp.GetUIElement());
            }
            toolCanvas.InvalidateVisual();
        }

        /// <summary>
        /// Repaints the tool layer and the view itself.
        /// </summary>
        public void Invalidate()
        {
            toolCanvas.InvalidateVisual();
            this.InvalidateVisual();
        }

        /// <summary>
        /// With border's margin set to 0, the clipboard image holds no margin, and the margin is
        /// restored afterwards. If the copy throws, a message box is shown and the margin is left
        /// at 0.
        /// </summary>
        public override void CopierGraphe(BitmapSource other = null)
        {
            try
            {
                Thickness t = border.Margin;
                border.Margin = new Thickness(0);
                JalteNex.ChartUtilities.CopyChartToClipboard(border, this, border.ActualWidth, border.ActualHeight, other);
                border.Margin = t;
            }
            catch { MessageBox.Show("Erreur dans la copie du graphe"); }
        }

        /// <summary>
        /// Renders border at its current size without changing its margin. Exceptions are not
        /// caught here and reach the caller.
        /// </summary>
        public System.Windows.Media.Imaging.RenderTargetBitmap BitmapGraphe(BitmapSource other = null)
        {
               return JalteNex.ChartUtilities.CopyFrameworkElementToRenderTargetBitmap(border, border.ActualWidth, border.ActualHeight, other);
        }

        /// <summary>
        /// Does the same as CopierGraphe with the margin, but writes the image to fileName.
        /// </summary>
        public void Export(string fileName, BitmapSource other = null)
        {
            try
            {
                Thickness t = border.Margin;
                border.Margin = new Thickness(0);
                JalteNex.ChartUtilities.CopyFramewordElementToFile(border, border.ActualWidth, border.ActualHeight, fileName, other);
                border.Margin = t;
            }
            catch { MessageBox.Show("Erreur dans la copie du graphe"); }
        }
    }
}
