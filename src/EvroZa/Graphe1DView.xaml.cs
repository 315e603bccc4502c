/*
 * Draws a one-dimensional graph with a left axis (Y) and a right axis (YY) for the GrapheViewModel
 * in its DataContext. The pan and zoom state in panZoomCalculator feeds SetChartTransformY and
 * SetChartTransformYY, which compute the visible data window of each axis and the matrices that
 * map data to plot-canvas pixels. MeasureOverride passes those windows to the view model to draw
 * the grid and labels, and RedrawPlotLines rebuilds the legend, the points used for nearest-point
 * picking and the curve elements on those matrices. Mouse handlers on toolCalque pan with the left
 * button and zoom with the right button under TOOL.ZOOM, and pass positions to the view model for
 * other tools.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using GalaSoft.MvvmLight.Messaging;
using JalteNex;

namespace EvroZa
{
    /// <summary>
    /// Logique d'interaction pour Graphe1DView.xaml
    /// </summary>
    public partial class Graphe1DView : GrapheView
    {
        //---------------------
        // Identifiant de l'aide
        //---------------------
        public Composants.HelpIdentifier HelpIdentifier
        {
            get
            {
                if (HelpMessageBox == null)
                    return default(Composants.HelpIdentifier);
                return HelpMessageBox.HelpIdentifier;
            }
            set
            {
                if (HelpMessageBox != null)
                    HelpMessageBox.HelpIdentifier = value;
            }
        }

        //---------------------
        // Constructeur
        //---------------------
        public Graphe1DView()
        {
            InitializeComponent();

            // ActualWidth and ActualHeight are still 0 before layout, so this window and the clip
            // below start empty until toolCalque_SizeChanged sets the real size.
            panZoomCalculator = new PanZoomCalculator( new Rect( 0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight ) );
            panZoomCalculator.Window = new Rect( 0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight );
            panZoomCalculator.PanZoomChanged += panZoomCalculator_PanZoomChanged;

            chartClip = new PathGeometry();
            chartClip.AddGeometry( new RectangleGeometry( new Rect( 0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight ) ) );

            shapeTransformY = new MatrixTransform();
            shapeTransformYY = new MatrixTransform();

            // The adorner receives the first-axis transform, so the coordinates it reports are
            // first-axis values; SetChartTransformY changes this object's Matrix without replacing
            // the object, so holders of the reference see the current mapping.
            adorner = new AdornerCursorCoordinateDrawer( toolCalque, shapeTransformY );
        }

        //
        // Réception d'un message typé graphe en provenance du viewmodel
        //
        override protected void traiteGrapheMessage( GenericMessage<GrapheMessage> parametre)
        {
            // Records whether this class handled the message; unhandled messages go to the base
            // class at the end.
            bool flag = false; // Dans ce cas, le message est traité

            // Messages for another graph, or arriving without a GrapheViewModel, return here, so
            // the base class does not see them either.
            if( parametre.Content.Identifier != GrapheIdentifier )
                return;

            if( DataContext == null )
                return;

            GrapheViewModel viewModel = DataContext as GrapheViewModel;
            if( viewModel == null )
                return;

            // On crée le paragraph à partir de la string
            Paragraph paragraph = RichTextUtil.String2Paragraph(string.IsNullOrEmpty(parametre.Content.Message) ? "" : parametre.Content.Message, TextAlignment.Center);

            // Le modèle étant en couleur, on s'assure que les champs écrits en rouge deviennent noir en cas de noir et blanc
            if (viewModel.GrapheNB)
                paragraph.Foreground = Brushes.Black;

            // The title and the Y label have their content replaced by the new paragraph;
            // invalidateTool only forces a new measure of the tool layer and a redraw.
            switch (parametre.Content.Cible)
            {
                case GRAPHE_CIBLE.titre:
                    titre.Document.Blocks.Clear();
                    titre.Document.TextAlignment = TextAlignment.Center;

                    titre.Document.Blocks.Add(paragraph);
                    flag = true;
                    break;

                case GRAPHE_CIBLE.labelY:
                    labelY.Document.Blocks.Clear();
                    labelY.Document.TextAlignment = TextAlignment.Center;

                    labelY.Document.Blocks.Add(paragraph);
                    flag = true;
                    break;

                case GRAPHE_CIBLE.invalidateTool:
                    toolCalque.InvalidateMeasure();
                    this.InvalidateVisual();
                    flag = true;
                    break;

                default:
                    break;
            }

            if( !flag ) // Le message n'a pas forcément été traité
                // On passe la main pour que la classe mère passe à la suite
                base.traiteGrapheMessage( parametre );
        }
        //
        // Réception d'un message du MainViewModel -- Demande de reset des zooms
        //
        void simulationHasChanged(PropertyChangedMessage<string> parametre)
        {
            // "ResetPanZoom" clears the pending zoom flag and returns pan and zoom to neutral;
            // "NB" switches the backgrounds between white and the colour scheme; in every case the
            // curves are redrawn afterwards.
            if (parametre.NewValue == "ResetPanZoom")
            {
                zoomEnCours = false;
                panZoomCalculator.Reset();
            }
            else if (parametre.NewValue == "NB")
            {
                GrapheViewModel viewModel = DataContext as GrapheViewModel;
                if (viewModel != null)
                {
                    Background = viewModel.GrapheNB ? Brushes.White : Brushes.Beige;
                    border.Background = viewModel.GrapheNB ? Brushes.White : Brushes.AntiqueWhite;
                    grid.Background = viewModel.GrapheNB ? Brushes.White : Brushes.AntiqueWhite;
                    backGroundCalque.Background = viewModel.GrapheNB ? Brushes.White : Brushes.Beige;
                }

                InvalidateVisual();
            }

            RedrawPlotLines();
        }

        //---------------------
        // Gestion des DrawLinesAndLables
        // Définir la forme des axes
        //---------------------
        protected override Size MeasureOverride(Size constraint)
        {

            GrapheViewModel viewModel = DataContext as GrapheViewModel;
            // Defaut runs on the first measure that finds a view model; measures without one leave
            // firstAppel set, so a later measure tries again.
            if (firstAppel)
            {
                if (viewModel != null)
                {
                    viewModel.Defaut();
                    firstAppel = false;
                }
            }

            if (viewModel != null)
            {
                double maxWidthYY = 0;
                // Passes the visible data windows of both axes computed by the transforms; the
                // returned size sets the width of the right-axis label column, and zoomEnCours is
                // passed once and then cleared.
                Size sizeYY = viewModel.DrawGridLinesAndLabels(backGroundCalque, backCalque, gridCalque, scaledMinPointY, scaledMaxPointY, scaledMinPointYY, scaledMaxPointYY, ref maxWidthYY, zoomEnCours);

                yLabels.Width = sizeYY.Width;

                zoomEnCours = false;
            }

            return base.MeasureOverride(constraint);
        }

        //---------------
        // Redimensionnement de la zone
        //---------------
        protected override void ResizePlot()
        {

            // Both transforms are recomputed for the current canvas size before the measure, so
            // the grid drawn in MeasureOverride uses the new windows.
            SetChartTransformY( plotCanvas.ActualWidth, plotCanvas.ActualHeight );
            SetChartTransformYY( plotCanvas.ActualWidth, plotCanvas.ActualHeight );

            InvalidateMeasure();
        }

        //--------------
        // Les courbes
        //--------------
        //----------------
        // Transformation
        //----------------
        protected void SetChartTransformY( double width, double height )
        {
            if( DataContext == null )
                return;

            // Récupère la valeur initiale de l'ensemble des points
            GrapheViewModel viewModel = DataContext as GrapheViewModel;
            // Attention récupère le plot en Y (à gauche)
            Rect totalBB = (!plotAreaOverride.HasValue) ? viewModel.PlotRectangleY : plotAreaOverride.Value;

            // Les points min et max sont la bounding box qui recale le graphe
            scaledMinPointY = totalBB.Location;
            // Moves the window against the pan: a pan of 0.1 in X shifts the left edge by minus a
            // tenth of the rectangle's width, while pan in Y moves it by plus that fraction of the
            // height.
            scaledMinPointY.Offset( -totalBB.Width * panZoomCalculator.Pan.X,
                                     totalBB.Height * panZoomCalculator.Pan.Y );
            // Centres the zoomed window: with a rectangle of 100 by 50, no pan and a zoom of 2,
            // the minimum moves by (25, 12.5) and the maximum becomes (75, 37.5), the central
            // half.
            scaledMinPointY.Offset( 0.5 * totalBB.Width * (1 - (1 / panZoomCalculator.Zoom.X)),
                                     0.5 * totalBB.Height * (1 - (1 / panZoomCalculator.Zoom.Y)) );

            scaledMaxPointY = scaledMinPointY;
            scaledMaxPointY.Offset( totalBB.Width / panZoomCalculator.Zoom.X, totalBB.Height / panZoomCalculator.Zoom.Y );

            //------------------
            // Echelle
            //------------------
            Point newScale = new Point();
            // Pixels per data unit: in the same case, a 400 by 200 canvas gives 400/100*2 = 8 in X
            // and 200/50*2 = 8 in Y, so (25, 12.5) maps to pixel (0, 0) and (75, 37.5) maps to
            // (400, 200).
            newScale.X = (1.0 / totalBB.Width) * width * panZoomCalculator.Zoom.X;
            newScale.Y = (1.0 / totalBB.Height) * height * panZoomCalculator.Zoom.Y;

            // Les transformations sont liées aux matrices, on les fabrique ici;
            Matrix m = Matrix.Identity;
            // Matrix.Translate and Scale append, so points are shifted first and then scaled; the
            // reverse order would scale the offset as well.
            m.Translate( -scaledMinPointY.X, -scaledMinPointY.Y );
            m.Scale( newScale.X, newScale.Y );

            shapeTransformY.Matrix = m;
        }

        // Idem pour le second axe
        protected void SetChartTransformYY( double width, double height )
        {
            if( DataContext == null )
                return;

            GrapheViewModel viewModel = DataContext as GrapheViewModel;
            // When the right axis is not drawn, this method returns here, so shapeTransformYY and
            // the YY window keep their previous values.
            if( viewModel.GrandeurAxeYY != GRANDEUR_AXE_YY.TRACE
                && viewModel.GrandeurAxeYY != GRANDEUR_AXE_YY.TRACESANSAXE )
                return;

            // Same computation as SetChartTransformY with the right-axis rectangle, sharing the
            // same pan and zoom, so both axes move together.
            Rect totalBB = ( !plotAreaOverride.HasValue ) ? viewModel.PlotRectangleYY : plotAreaOverride.Value;

            scaledMinPointYY = totalBB.Location;
            scaledMinPointYY.Offset( -totalBB.Width * panZoomCalculator.Pan.X,
                                     totalBB.Height * panZoomCalculator.Pan.Y );
            scaledMinPointYY.Offset( 0.5 * totalBB.Width * ( 1 - ( 1 / panZoomCalculator.Zoom.X ) ),
                                     0.5 * totalBB.Height * ( 1 - ( 1 / panZoomCalculator.Zoom.Y ) ) );

            scaledMaxPointYY = scaledMinPointYY;
            scaledMaxPointYY.Offset( totalBB.Width / panZoomCalculator.Zoom.X, totalBB.Height / panZoomCalculator.Zoom.Y );

            //------------------
            // Echelle
            //------------------
            Point newScale = new Point();
            newScale.X = ( 1.0 / totalBB.Width ) * width * panZoomCalculator.Zoom.X;
            newScale.Y = ( 1.0 / totalBB.Height ) * height * panZoomCalculator.Zoom.Y;

            // Les transformations sont liées aux matrices, on les fabrique ici;
            Matrix m = Matrix.Identity;
            m.Translate( -scaledMinPointYY.X, -scaledMinPointYY.Y );
            m.Scale( newScale.X, newScale.Y );

            shapeTransformYY.Matrix = m;
        }


        //---------------------
        // Redessiner les segments de courbe
        //---------------------
        protected override void RedrawPlotLines()
        {

            GrapheViewModel viewModel = DataContext as GrapheViewModel;
            if( viewModel == null )
                return;

            Background = viewModel.GrapheNB ? Brushes.White : Brushes.Beige;
            border.Background = viewModel.GrapheNB ? Brushes.White : Brushes.AntiqueWhite;
            grid.Background = viewModel.GrapheNB ? Brushes.White : Brushes.AntiqueWhite;
            backGroundCalque.Background = viewModel.GrapheNB ? Brushes.White : Brushes.Beige;

            // Calcul des Minimum et des Max -- Pour chaque fois que le modèle est rafraichi

            closestPointPicker.Points.Clear();

            // Légende Box
            legendeBox.Children.Clear();

            // Insert at 0 reverses the order: the last curve ends up at the top of the legend, and
            // right-axis curves, added afterwards, appear above left-axis curves.
            foreach (CourbeParam courbe in viewModel.CourbesY)
            {
                if (courbe.ShowInLegend)
                    legendeBox.Children.Insert(0, new LegendeLabel(courbe.Label, courbe.Color));

                // Reconstruction de la liste des points pour le calcul du point le plus proche
                if (courbe.HitTest)
                    closestPointPicker.Points.AddRange(courbe.Points);
            }

            // The picker and the adorner work in first-axis values, so each second-axis point is
            // moved, through the two plot rectangles, to the first-axis values of its pixel.
            Rect rectY = plotAreaOverride ?? viewModel.PlotRectangleY, rectYY = plotAreaOverride ?? viewModel.PlotRectangleYY;
            // Both transforms use the same pan, zoom and canvas, so the same relative place in
            // either rectangle lands on the same pixel; with rectY (0,0,10,100) and rectYY
            // (0,0,10,1), the YY point (5, 0.5) becomes (5, 50).
            foreach (CourbeParam courbe in viewModel.CourbesYY)
            {
                if (courbe.ShowInLegend)
                    legendeBox.Children.Insert(0, new LegendeLabel(courbe.Label, courbe.Color));

                if (courbe.HitTest)
                    foreach (Point pt in courbe.Points)
                        closestPointPicker.Points.Add(new Point(rectY.X + (pt.X - rectYY.X) * rectY.Width / rectYY.Width,
                                                                rectY.Y + (pt.Y - rectYY.Y) * rectY.Height / rectYY.Height));
            }

            
           InvalidateMeasure();

            // Changement de transformation pour y faire pointer tous les objets graphiques
            SetChartTransformY( plotCanvas.ActualWidth, plotCanvas.ActualHeight );
            SetChartTransformYY( plotCanvas.ActualWidth, plotCanvas.ActualHeight );

            // Effacer les objets déjà en place avant de lancer le processus
            plotCanvas.Children.Clear();

            // Transformer les points en coordonnées graphique 
            foreach (CourbeParam courbe in viewModel.CourbesY)
            {
                // Every left-axis curve gets the transform object, even when not drawn, so curves
                // not drawn still hold the current mapping.
                courbe.GeometryTransform = shapeTransformY;
                if (courbe.ATracer)
                    plotCanvas.Children.Add(courbe.GetUIElement());
            }
                

            foreach (CourbeParam courbe in viewModel.CourbesYY)
            {
                courbe.GeometryTransform = shapeTransformYY;
                if (courbe.ATracer)
                    plotCanvas.Children.Add(courbe.GetUIElement());
            }

            // Invalidation de la surface
            toolCanvas.InvalidateVisual();
        }

        //-----------------
        // Méthodes private de la classe 
        //-----------------
        protected void toolCalque_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible && adornerLayer == null)
            {
                // Attaches the cursor adorner once the layer becomes visible, showing it only if
                // the mouse is already over the view.
                adornerLayer = AdornerLayer.GetAdornerLayer(toolCalque);
                adornerLayer.Add(adorner);
                adorner.Visibility = IsMouseOver ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                if (adornerLayer != null)
                {
                    adornerLayer.Remove(adorner);
                    adornerLayer = null;
                }
            }
        }
        protected void toolCalque_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The clip and the pan/zoom window follow the size of toolCalque, then both transforms
            // and the measure are refreshed through ResizePlot.
            chartClip.Clear();
            chartClip.AddGeometry(new RectangleGeometry(new Rect(0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight)));

            panZoomCalculator.Window = new Rect(0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight);

            ResizePlot();

            toolCanvas.InvalidateVisual();
        }
        private void toolCalque_MouseMove(object sender, MouseEventArgs e)
        {
            //
            // 'If you had just called plotAreaCanvas.Mouse.GetPosition, you would have broken
            // things, because it always returns the position with respect to plotArea's RenderTransform.'
            //
            GrapheViewModel viewModel = DataContext as GrapheViewModel;

            Point p = e.GetPosition(toolCalque);

            adorner.MousePoint = p;

            // The picker receives the pixel-to-first-axis mapping, which matches the right-axis
            // points converted to first-axis values in RedrawPlotLines.
            closestPointPicker.MouseMoved(p, shapeTransformY.Inverse);

            TOOL tool = viewModel.Tool;
            // With no tool selected, only the cursor readout and the nearest point follow the
            // mouse.
            if (tool == default(TOOL))
                return;

            switch (tool)
            {
                case TOOL.ZOOM:
                    if (panZoomCalculator.IsPanning || panZoomCalculator.IsZooming)
                    {
                        // The position is brought into toolCalque's untransformed space, the space
                        // of the window given to panZoomCalculator.
                        panZoomCalculator.MouseMoved(toolCalque.RenderTransform.Inverse.Transform(p));
                        toolCanvas.InvalidateVisual();
                    }
                    break;

                default:
                    // Other tools receive the cursor's data value; the tool layer is redrawn only
                    // when the view model reports a change.
                    if (viewModel.ProcessMouseMove(adorner.Value(), null))
                        toolCanvas.InvalidateVisual();
                    break;
            }
        }

        //
        // Clic gauche de la souris sur le graphe 
        // avec un ClickCount a 1 -- debut du rectangle
        private void toolCalque_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            GrapheViewModel viewModel = DataContext as GrapheViewModel;
            Point p = e.GetPosition(toolCalque);

            TOOL tool = viewModel.Tool;
            if (tool == default(TOOL))
                return;

            switch (tool)
            {
                case TOOL.ZOOM:
                    // A single click captures the mouse and starts a pan with the adorner hidden;
                    // a double click releases the capture and resets pan and zoom.
                    if (e.ClickCount < 2)
                    {
                        if ((sender as UIElement).CaptureMouse())
                        {
                            Cursor = Cursors.ScrollAll;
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

                default:
                    adorner.MousePoint = p;
                    if (viewModel.ProcessMouseLeftButtonDown(adorner.Value(), adorner.GetNbDigits(), e.ClickCount, null))
                        toolCanvas.InvalidateVisual();
                    break;
            }
        }


        //
        // Bouton gauche de la souris relachée 
        // Affiche le rectangle de zoom, recalcul et redessine les images ou les labels 
        // définit en fonction de l'axe
        // 
        //
        private void toolCalque_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            GrapheViewModel viewModel = DataContext as GrapheViewModel;

            TOOL tool = viewModel.Tool;
            if (tool == default(TOOL))
                return;

            switch (tool)
            {
                case TOOL.ZOOM:
                    // The capture is released only when no zoom drag is running, so a right-button
                    // zoom in progress keeps the mouse.
                    panZoomCalculator.StopPanning();
                    if (!panZoomCalculator.IsZooming)
                    {
                        Mouse.Capture(null);
                        Cursor = Cursors.None;
                        if (IsMouseOver)
                            adorner.Visibility = Visibility.Visible;
                    }
                    toolCanvas.InvalidateVisual();
                    break;

                default:
                    if (viewModel.ProcessMouseLeftButtonUp())
                        toolCanvas.InvalidateVisual();
                    break;
            }
        }

        //
        // Clic droit de la souris sur le graphe 
        // avec un ClickCount a 1 -- debut du rectangle
        private void toolCalque_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GrapheViewModel viewModel = DataContext as GrapheViewModel;
            if (viewModel.Tool == TOOL.ZOOM)
            {
                // A right click starts a zoom only on a single click with the mouse captured;
                // under the zoom tool the event is marked handled in every case.
                if (e.ClickCount < 2 && (sender as UIElement).CaptureMouse())
                {
                    Cursor = Cursors.ScrollAll;
                    adorner.Visibility = Visibility.Visible;
                    panZoomCalculator.StartZoom(toolCalque.RenderTransform.Inverse.Transform(e.GetPosition(plotCanvas)));
                }
                e.Handled = true;
            }
        }

        //---------------------------------------
        // Invalidation de canvas->Force la reconstruction
        // 
        public void Invalidate()
        {
            toolCanvas.InvalidateVisual();
            this.InvalidateVisual();
        }

        public override void CopierGraphe( BitmapSource other = null )
        {
            try
            {
                // The margin is set to 0 for the capture so the image holds only the chart area,
                // then put back.
                Thickness save = border.Margin;
                border.Margin = new Thickness(0);
                ChartUtilities.CopyChartToClipboard( border, this, border.ActualWidth, border.ActualHeight, other );
                border.Margin = save;
            }
            catch (Exception)
            {
                // Any failure during the copy is shown to the user instead of being propagated.
                MessageBox.Show("Erreur dans la copie du graphe");
            }
        }

        public RenderTargetBitmap BitmapGraphe( BitmapSource other = null )
        {
            // Renders border at its current size without touching the margin, unlike CopierGraphe
            // and Export.
            return ChartUtilities.CopyFrameworkElementToRenderTargetBitmap( border, border.ActualWidth, border.ActualHeight, other );
        }

        public void Export( string fileName, BitmapSource other = null )
        {
            try
            {
                // Same margin handling as CopierGraphe, with the image written to fileName instead
                // of the clipboard.
                Thickness save = border.Margin;
                border.Margin = new Thickness(0);
                ChartUtilities.CopyFramewordElementToFile( border, border.ActualWidth, border.ActualHeight, fileName, other );
                border.Margin = save;
            }
            catch (Exception)
            {
                MessageBox.Show("Erreur dans la copie du graphe");
            }
        }
    }
}
