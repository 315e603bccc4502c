using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight.Messaging;
using EvroZa;
using GalaSoft.MvvmLight;
using Composants;
using JalteNex;

namespace TelbeTra
{
    /// <summary>
    /// Interaction logic for CycleView.xaml
    /// </summary>
    public partial class CycleView : UserControl
    {
        /// <summary>
        /// Allows setting the plot area to a custom area.
        /// </summary>
        protected
        Nullable<Rect> plotAreaOverride;


        /// <summary>
        /// Stores the clip representing the actual visible chart area.
        /// </summary>
        protected PathGeometry chartClip;
        public string GrapheIdentifier { get; set; }


        /// <summary>
        /// Stores the most up-to-date transformation used to convert y-coordinate 
        /// data to screen values.
        /// </summary>
        protected MatrixTransform shapeTransformY;

        /// <summary>
        /// Stores the scaled minimum y-axis data point.
        /// </summary>
        protected Point scaledMinPointY;

        /// <summary>
        /// Stores the scaled maximum y-axis data point.
        /// </summary>
        protected Point scaledMaxPointY;

        /// <summary>
        /// Calculates the pan and zoom that is mapped to the y-axis.
        /// </summary>
        protected PanZoomCalculator panZoomCalculator;

        /// <summary>
        /// Calculates which point in the x-axis data collection is closest to
        /// a given window-relative point.
        /// </summary>
        protected
        readonly ClosestPointPicker closestPointPicker;

        /// <summary>
        /// Displays a tooltip if the mouse is hovering over a chart.
        /// </summary>
        protected AdornerCursorCoordinateDrawer adorner;

        /// <summary>
        /// Stores the AdornerLayer that is used to display the adorner.
        /// </summary>
        protected
        AdornerLayer adornerLayer;

        /// <summary>
        /// Context menu for the chart.
        /// </summary>
        protected ContextMenu contextMenu;
        /// <summary>
        /// Handles graph messages. It acts on messages addressed to this view's GrapheIdentifier,
        /// plus broadcasts whose Cible is TOUT.
        /// </summary>
        protected void traiteGrapheMessage(GenericMessage<GrapheMessage> parametre)
        {
            bool invalide = false;
            // A message with another identifier is still processed when its target is TOUT, so one
            // broadcast reaches every graph view.
            if (parametre.Content.Identifier != GrapheIdentifier && parametre.Content.Cible != GRAPHE_CIBLE.TOUT) return;
            // Stops early while no DataContext is set, or when it is not a CycleViewModel, because
            // the cases below need a live view model.
            if (this.DataContext == null) return;
            var viewModel = ViewModel;
            if (viewModel == null) return;
            RichTextUtil.String2Paragraph(String.IsNullOrEmpty(parametre.Content.Message) ? "" : parametre.Content.Message, TextAlignment.Center);
            switch (parametre.Content.Cible)
            {
                case GRAPHE_CIBLE.HIGHLIGHT: updateView(); break;
                case GRAPHE_CIBLE.simulationChanged:
                    {
                        toolCalque.InvalidateMeasure();
                         Invalidate();
                        invalide = true;
                    }
                    break;
                case GRAPHE_CIBLE.TEMP: toolCalque.InvalidateMeasure(); InvalidateTmp(); invalide = true; break;
                // Ending the zoom state before Reset lets the PanZoomChanged handler that Reset
                // may raise set zoomEnCours again.
                case GRAPHE_CIBLE.resetPanZoom: zoomEnCours = false; panZoomCalculator.Reset(); updateView(); invalide = true; break;
            }
            // PRINCIPAL, TEMP and ZOOM all end up here. ZOOM therefore calls updateView twice;
            // HIGHLIGHT calls it only once, inside the switch.
            if (invalide)
            {
                this.InvalidateVisual();
                updateView();
            }
        }
         
        protected virtual void updateView() {}
        /// <summary>
        /// This method adjust the Matrix parameter used for data transformation.
        /// It takes into account multiple factor like the actual frame to draw 
        /// in (scaledMinPointY, scaledMaxPointY), the PlotRectangleY and the
        /// ActualWidth and ActualHeight of the MsChartCanvas
        /// </summary>
        /// <remarks>
        /// This is the meat and bones to make the opearation accurate and
        /// precise.
        /// </remarks>
        /// <param name="width">Width of the chart in pixels – ActualWidth</param>
        /// <param name="height">Height of the chart in pixels – ActualHeight</param>
        private void SetChartTransformY(double width, double height)
        {
            // Reads the DataContext as GrapheViewModel, not CycleViewModel. When the DataContext
            // is another type the transform is left unchanged.
            GrapheViewModel viewModel = this.DataContext as GrapheViewModel;
            if (viewModel == null)
                return;

            // adjust the y-axis coordinates with padding and pan/zoom

            Rect plotRectangle =
                (plotAreaOverride != null) ?
                    plotAreaOverride.Value : viewModel.PlotRectangleY;

            // Point is a struct, so Offset below changes this field's copy and leaves
            // plotRectangle unchanged.
            this.scaledMinPointY = plotRectangle.Location;
            // subtract out pan amount
            this.scaledMinPointY.Offset(
                -plotRectangle.Width * panZoomCalculator.Pan.X,
                plotRectangle.Height * panZoomCalculator.Pan.Y);
            // adjust scaled values for zoom
            this.scaledMinPointY.Offset(
                (0.5 * plotRectangle.Width * (1 - 1 / panZoomCalculator.Zoom.X)),
                (0.5 * plotRectangle.Height * (1 - 1 / panZoomCalculator.Zoom.Y)));

            // Copied after the pan and zoom offsets, so the maximum starts from the already
            // shifted minimum.
            this.scaledMaxPointY = this.scaledMinPointY;
            this.scaledMaxPointY.Offset(
                plotRectangle.Width /
                panZoomCalculator.Zoom.X,
                plotRectangle.Height /
                panZoomCalculator.Zoom.Y);

            // adjust the for the actual area available
            Point densities = new Point();
            densities.X = width / plotRectangle.Width * panZoomCalculator.Zoom.X;
            densities.Y = height / plotRectangle.Height * panZoomCalculator.Zoom.Y;

            // Translate is applied before Scale, so the shifted minimum maps to screen origin
            // (0,0).
            Matrix chartTransform = Matrix.Identity;
            chartTransform.Translate(-this.scaledMinPointY.X,
                -this.scaledMinPointY.Y);
            chartTransform.Scale(densities.X, densities.Y);

            this.shapeTransformY.Matrix = chartTransform;
        }

        /// <summary>
        /// Initializes the CycleView object.
        /// </summary>
        public CycleView()
        {
            this.InitializeComponent();

            // The control has not been laid out yet, so ActualWidth and ActualHeight are 0 here.
            // The real window size is set later in toolCalque_SizeChanged.
            this.panZoomCalculator = new PanZoomCalculator(
                new Rect(0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight));
            this.panZoomCalculator.Window = new Rect(0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight);
            this.panZoomCalculator.PanZoomChanged +=
                new EventHandler<PanZoomArgs>(panZoomCalculator_PanZoomChanged);

            // Starts as an empty rectangle; toolCalque_SizeChanged rebuilds it once the size is
            // known.
            this.chartClip = new PathGeometry();
            this.chartClip.AddGeometry(new RectangleGeometry(
                new Rect(0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight)));

            // setup chart size transform
            this.shapeTransformY = new MatrixTransform();

            // hook up the adorner
            adorner = new AdornerCursorCoordinateDrawer(
                toolCalque, this.shapeTransformY);
            // Must match the identifier carried by GrapheMessage, or traiteGrapheMessage ignores
            // the message unless it targets TOUT.
            GrapheIdentifier = "Cycle";

            // initialize the ClosestPointPicker
            this.closestPointPicker = new ClosestPointPicker(new Size(13, 13));
            this.closestPointPicker.ClosestPointChanged +=
                new EventHandler<ClosestPointArgs>(closestPointPicker_ClosestPointChanged);


             


            // Uses the default Messenger with this view as recipient, so messages arrive for as
            // long as the registration lasts.
            Messenger.Default.Register<GenericMessage<GrapheMessage>>(this, traiteGrapheMessage);
            this.zoomEnCours = false;
            toolCanvas.Temp = false;
            toolTmpCanvas.Temp = false;
            // firstAppel starts true; nothing shown here resets it.
            this.firstAppel = true;
        }



        protected bool zoomEnCours;
        protected bool firstAppel;
        protected virtual void ResizePlot() { 
           

        }


        /// <summary>
        /// Raised by the pan/zoom calculator, including during Reset in the ZOOM message case.
        /// </summary>
        protected virtual void panZoomCalculator_PanZoomChanged(object sender, PanZoomArgs e)
        {
            // if we're doing a pan/zoom, we can't be doing a closest-point picker
            // update
            zoomEnCours = true;
            this.ResizePlot();
        }

        protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
        {
            return base.MeasureOverride(constraint);
        }
        #region Events

        /// <summary>
        /// Updates the adorner's cursor coordinate display to the new 
        /// closest-point.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The information associated with the event.</param>
        protected virtual void closestPointPicker_ClosestPointChanged(
            object sender, ClosestPointArgs e)
        {
            // The lock state is copied before the point so the adorner knows whether the new
            // LockPoint is pinned.
            adorner.Locked = closestPointPicker.Locked;
            adorner.LockPoint = closestPointPicker.ClosestPoint;
        }

        protected virtual void RedrawPlotLines()
        {
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the plot area override.
        /// This replaces the built-in calculation of the plot area.
        /// If this value is null, normal calculation of the plot area occurs.
        /// </summary>
        public Nullable<Rect> PlotAreaOverride
        {
            get
            {
                return this.plotAreaOverride;
            }

            set
            {
                Nullable<Rect> oldValue = this.plotAreaOverride;
                Nullable<Rect> newValue = value;
                // Compares the nullable values, so assigning the same rectangle, or null twice,
                // does not trigger a redraw.
                if (oldValue != newValue)
                {
                    this.plotAreaOverride = value;
                    RedrawPlotLines();
                }
            }
        }
        #endregion Properties

        #region Action sur le tool calque
        protected void toolCalque_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Adds the adorner only once, the first time the control becomes visible, because
            // adornerLayer stays set afterwards.
            if (this.IsVisible && this.adornerLayer == null)
            {
                // GetAdornerLayer returns null when no AdornerDecorator is above toolCalque; the
                // next line assumes one exists.
                this.adornerLayer = AdornerLayer.GetAdornerLayer(toolCalque);
                this.adornerLayer.Add(adorner);
                // Matches the adorner's visibility to the current hover state, so it does not show
                // until the pointer is over the control.
                adorner.Visibility = this.IsMouseOver ?
                    Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                // Reached when the control is hidden, and also while it stays visible with the
                // adorner attached. In both cases the adorner is detached.
                if (this.adornerLayer != null)
                {
                    this.adornerLayer.Remove(this.adorner);
                    this.adornerLayer = null;
                }
            }
        }

        protected void toolCalque_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Skips zero-size layouts; those would give an empty clip and a zero window to the
            // pan/zoom calculator.
            if (toolCalque == null || toolCalque.ActualWidth == 0 || toolCalque.ActualHeight == 0) return;
            // adjust the clip area
            this.chartClip.Clear();
            this.chartClip.AddGeometry(new RectangleGeometry(
                new Rect(0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight)));

            // notify the pan/zoom calculator
            this.panZoomCalculator.Window = new Rect(0, 0, toolCalque.ActualWidth, toolCalque.ActualHeight);
            toolCanvas.InvalidateVisual();
            toolTmpCanvas.InvalidateVisual();

        }

        private void toolCalque_MouseMove(object sender, MouseEventArgs e)
        {
            Point pos = e.GetPosition(toolCalque);


            // Passes coordinates relative to toolCalque. ViewModel is null when the DataContext is
            // not a CycleViewModel.
            ViewModel.ProcessMouseMove(pos, e);
        }

        private void toolCalque_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point pos = e.GetPosition(toolCalque);

            ViewModel.ProcessMouseLeftButtonDown(pos, e);
            // Focus is taken after the click so the arrow keys that follow reach
            // toolCalque_KeyDown.
            toolCalque.Focus();
        }

        private void toolCalque_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point pos = e.GetPosition(toolCalque);
            ViewModel.ProcessMouseLeftButtonUp(pos, e);
        }

        private void toolCalque_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
             
        }

        protected void toolCalque_MouseEnter(object sender, MouseEventArgs e)
        {
             
        }

        protected void toolCalque_MouseLeave(object sender, MouseEventArgs e)
        {
             
        }



        protected void toolCalque_LostMouseCapture(object sender, MouseEventArgs e)
        {
             
        }

        protected void toolCalque_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
             
        }
        private void toolCalque_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the four arrow keys go to the view model on key-down.
            switch (e.Key)
            {
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                    ViewModel.OnKey(e);
                    break;
            }
        }
        private void toolCalque_KeyUp(object sender, KeyEventArgs e) {
          // Every key release goes to the view model, not just the arrows.
          ViewModel.OnKey( e);
        }
        #endregion
        #region Menu contextuel
        /// <summary>
        /// Returns true only for COPIER; any other command is left for another handler.
        /// </summary>
        public virtual bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool retour = true;
            if (tag.command == CONTEXT_MENU_COMMAND.copier_graphe)
                CopierGraphe();
            else retour = false;
            return retour;
        }
        #endregion
        /// <summary>
        /// Expécute les invalidations des différent canvas
        /// </summary>
        public void Invalidate()
        {
            // Invalidates the main tool canvas and the control, but not toolTmpCanvas;
            // InvalidateTmp handles that layer.
            toolCanvas.InvalidateVisual();
            this.InvalidateVisual();
        }
        public void InvalidateTmp()
        {
            toolTmpCanvas.InvalidateVisual();
        }

        public void CopierGraphe(BitmapSource other = null)
        {
            try
            {
                var stockMargin = border.Margin;
                border.Margin = new Thickness(0);
                border.Margin = stockMargin;
            }
            catch
            {
                MessageBox.Show("Erreur dans la copie du graphe");
            }
        }

        /// <summary>
        /// Renders border at its current size, margin included, unlike Export, which zeroes the
        /// margin first.
        /// </summary>
        public RenderTargetBitmap BitmapGraphe(BitmapSource other = null)
        {
           return ChartUtilities.CopyFrameworkElementToRenderTargetBitmap(border, border.ActualWidth, border.ActualHeight, other);
            
        }

        public void Export(string fileName, BitmapSource other = null)
        {
            try
            {
                var stockMargin = border.Margin;
                // The margin is set to zero during rendering so the image fits the border's own
                // area; the original margin is put back afterwards.
                border.Margin = new Thickness(0);
                ChartUtilities.CopyFramewordElementToFile(border, border.ActualWidth, border.ActualHeight, fileName, other);
                border.Margin = stockMargin;
            }
            catch
            {
                MessageBox.Show("Erreur dans la copie du graphe");
            }
        }
        /// <summary>
        /// Null when DataContext is missing or of another type, so callers must handle null.
        /// </summary>
        public CycleViewModel ViewModel { get { return (DataContext != null)? DataContext as CycleViewModel:null; } }
    }
}
