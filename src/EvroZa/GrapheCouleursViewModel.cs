/*
 * Draws a visible-light spectrum strip as the graph background. White and absorption spectra get a
 * continuous colour band, and emission spectra get a black strip. Either one is overlaid with
 * narrow lines at the wavelengths of the chosen element: black lines for absorption, coloured
 * lines otherwise. MiseAJour stores the spectrum type, title and wavelength list, then raises a
 * change. DrawGridLinesAndLabels reads those fields to draw the X ticks, labels, axis arrow and
 * the coloured bands. The miseAJour override is empty, so the base update logic never runs for
 * this graph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EvroZa
{
    public class GrapheCouleursViewModel : Graphe2DViewModel
    {
        /// <summary>
        /// Chooses which background DrawGridLinesAndLabels paints.
        /// </summary>
        SPECTRE spectre;
        string especeEntry;
        /// <summary>
        /// Wavelengths in nm of the element's lines, drawn 1 nm wide over the background.
        /// </summary>
        List<double> lambdas;

        public GrapheCouleursViewModel(string identifier) : base(identifier)
        {
            // Defaut creates the lambdas list, so it must run before MiseAJour clears and fills
            // that list.
            Defaut();
        }

        public override void Defaut()
        {
            base.Defaut();

            FlagShowTitre = true;
            Titre = "Spectre de la lumière blanche";

            // Limits the X axis to the 380–700 nm visible range.
            EchelleX.Impose(380, 700);

            LabelX = "<[symbol]l/> (nm)";
            FlagShowY = false;

            typeAxeYY = GRANDEUR_AXE_YY.NONTRACE;

            spectre = SPECTRE.blanc;

            lambdas = new List<double>();
        }

        public void MiseAJour(SPECTRE newSpectre, string espece)
        {
            spectre = newSpectre;
            // A spectrum value not listed below keeps the previous title.
            switch (spectre)
            {
                case SPECTRE.blanc: Titre = "Spectre de la lumière blanche"; break;
                case SPECTRE.absorption: Titre = "Spectre d'absorption : " + espece; break;
                case SPECTRE.emission: Titre = "Spectre d'émission : " + espece; break;
            }

            especeEntry = espece;
            lambdas.Clear();
            // A null or unrecognised element leaves the line list empty, so only the background is
            // drawn.
            if (espece != null)
                switch (espece)
                {
                    case "Hydrogène": lambdas.Add(656.3); lambdas.Add(486.1); break;
                    case "Mercure":
                        lambdas.Add(404.7); lambdas.Add(435.8); lambdas.Add(546.1);
                        lambdas.Add(577); lambdas.Add(519.6); lambdas.Add(579.1);
                        break;
                    case "Sodium": lambdas.Add(588.5); lambdas.Add(591.1); break;
                }
            RaisePropertyChanged("Simulation","","spectre",true);
        }


        protected override void miseAJour(bool andUpdateDefaut, bool forNB)
        {
        }

        public override Size DrawGridLinesAndLabels(Canvas backgroundCalque, Canvas backCalque, Canvas gridCalque,
                                                    Point minXY, Point maxXY, Point minXYY, Point maxXYY,
                                                    ref double offsetYY, bool zoomEnCours)
        {
            // With an imposed X scale the horizontal range comes from EchelleX. Otherwise it comes
            // from the data, and Y always comes from the data.
            ptMinY = new Point(EchelleX.Echelle == ECHELLE.IMPOSE ? EchelleX.CurrentMin : minXY.X, minXY.Y);
            ptMaxY = new Point(EchelleX.Echelle == ECHELLE.IMPOSE ? EchelleX.CurrentMax : maxXY.X, maxXY.Y);

            ptMinYY = new Point(EchelleX.Echelle == ECHELLE.IMPOSE ? EchelleX.CurrentMin : minXYY.X, minXYY.Y);
            ptMaxYY = new Point(EchelleX.Echelle == ECHELLE.IMPOSE ? EchelleX.CurrentMax : maxXYY.X, maxXYY.Y);

            Size result = new Size();
            offsetYY = 0;

            size = new Size(gridCalque.ActualWidth, gridCalque.ActualHeight);
            gridCalque.Children.Clear();


            Brush linesBrush = new SolidColorBrush(gridLineColor);
            Brush labelBrush = new SolidColorBrush(gridLineLabelColor);

            // Scales stay 0 when a range is degenerate (max equals min).
            scaleX = scaleY = scaleYY = 0;
            if (ptMaxY.X != ptMinY.X)
            {
                scaleX = size.Width / (ptMaxY.X - ptMinY.X);
            }
            if (ptMaxY.Y != ptMinY.Y)
            {
                scaleY = size.Height / (ptMaxY.Y - ptMinY.Y);
            }


            // Converts the preferred pixel spacing to nm and picks a step of 1, 2 or 5 times a
            // power of ten. A step below 2 falls back to Closest_1_2_5_Pow10.
            double absoluteDistanceX = optimalGridLineSpacing.X / scaleX;
            double gridXIncrement = JalteNex.ChartUtilities.ClosestValueInListTimesBaseToInteger(absoluteDistanceX, new double[] { 1, 2, 5 }, 10);
            if (Math.Abs(gridXIncrement) < 2)
                gridXIncrement = JalteNex.ChartUtilities.Closest_1_2_5_Pow10(absoluteDistanceX);


            // Ticks fall on multiples of the step inside the range. Example: 380–700 with step 50
            // gives i from 8 (ceiling of 7.6) to 14, so ticks run from 400 to 700.
            int iMinX = (gridXIncrement == 0) ? (int)Math.Ceiling(ptMinY.X) : (int)Math.Ceiling(ptMinY.X / gridXIncrement);
            int iMaxX = (gridXIncrement == 0) ? (int)Math.Floor(ptMaxY.X) : (int)Math.Floor(ptMaxY.X / gridXIncrement);

            double labelsHeight = 0;

            PathFigure path = new PathFigure();
            for (int i = iMinX; i <= iMaxX; i++)
            {
                double v = i * gridXIncrement;
                double x = (v - ptMinY.X) * scaleX;
                Point p0 = new Point(x, size.Height + LONGTICK);
                Point p1 = new Point(x, size.Height);
                // The first segment is unstroked, so it only moves the pen. Each tick then runs
                // LONGTICK below the axis up to it.
                path.Segments.Add(new LineSegment(p0, false));
                path.Segments.Add(new LineSegment(p1, true));

                // The value is negated twice, so the label shows v unchanged.
                double value = -v;
                TextBlock valueText = new TextBlock();
                value = -value;
                valueText.Text = value.ToString();
                valueText.Foreground = labelBrush;
                valueText.Measure(size);
                valueText.SetValue(Canvas.LeftProperty, x - valueText.DesiredSize.Width / 2);
                valueText.SetValue(Canvas.TopProperty, size.Height + LONGTICK + 1);
                gridCalque.Children.Add(valueText);
                labelsHeight = Math.Max(labelsHeight, valueText.DesiredSize.Height);
            }

            // The returned height reserves room below the plot for the tick length plus the
            // tallest label.
            result.Height = labelsHeight + LONGTICK + 2;

            // The axis runs 10 px past the plot width and ends in an arrowhead drawn as two
            // strokes. The unstroked segment returns the pen to the tip between them.
            path.Segments.Add(new LineSegment(new Point(0, size.Height), false));
            path.Segments.Add(new LineSegment(new Point(size.Width + 10, size.Height), true));
            path.Segments.Add(new LineSegment(new Point(size.Width + 5, size.Height - 5), true));
            path.Segments.Add(new LineSegment(new Point(size.Width + 10, size.Height), false));
            path.Segments.Add(new LineSegment(new Point(size.Width + 5, size.Height + 5), true));

            // Fixed margin and YY offset, since this graph draws no Y axis.
            result.Width = 12;
            offsetYY = 7;

            Path thePath = new Path();
            thePath.Stroke = linesBrush;
            PathGeometry pathgeom = new PathGeometry(new PathFigure[] { path });
            // Applies the inverse of the canvas transform so the grid geometry is drawn in
            // untransformed canvas coordinates.
            pathgeom.Transform = (Transform)gridCalque.RenderTransform.Inverse;
            thePath.Data = pathgeom;
            gridCalque.Children.Add(thePath);

            backgroundCalque.Background = new SolidColorBrush(Colors.Transparent);
            backgroundCalque.Children.Clear();

            switch (spectre)
            {
                case SPECTRE.blanc:
                case SPECTRE.absorption:
                    {
                        // Each band is centred on v and spans v ± 0.5, while v steps by 1 nm, so
                        // adjacent bands touch. The loop starts half a step before the data
                        // minimum. Example: minimum 380 gives a first v of 379.5, covering
                        // 379–380.
                        double pasBandes = 0.5;
                        for (double v = minXY.X - pasBandes; v < maxXY.X + pasBandes; v += 2 * pasBandes)
                        {
                            Color color = JalteNex.SpectrumUtil.RGBFromLambda(v);
                            // These conversions come after ptMinY and the scales are set earlier
                            // in this call.
                            Point p0 = PointFromValueOnY(v - pasBandes, 0);
                            Point p1 = PointFromValueOnY(v + pasBandes, 0);
                            Rectangle rectangle = new Rectangle();
                            rectangle.Width = p1.X - p0.X;
                            rectangle.Height = backgroundCalque.ActualHeight;
                            rectangle.Margin = new Thickness(p0.X, 0, 0, 0);

                            rectangle.Fill = new SolidColorBrush(color);
                            rectangle.Stroke = new SolidColorBrush(color);
                            backgroundCalque.Children.Add(rectangle);
                        }
                    }
                    break;
                case SPECTRE.emission:
                    {
                        // Emission gets a single black strip across the data range, so only the
                        // element lines show colour.
                        Color color = Colors.Black;
                        Rectangle rectangle = new Rectangle();
                        Point p0 = PointFromValueOnY(minXY.X, 0);
                        Point p1 = PointFromValueOnY(maxXY.X, 0);
                        rectangle.Width = p1.X - p0.X;
                        rectangle.Height = backgroundCalque.ActualHeight;
                        rectangle.Margin = new Thickness(p0.X, 0, 0, 0);

                        rectangle.Fill = new SolidColorBrush(color);
                        rectangle.Stroke = new SolidColorBrush(color);
                        backgroundCalque.Children.Add(rectangle);
                    }
                    break;
            }
            // Lines are added after the background so they sit on top of it. Each is 1 nm wide,
            // centred on its wavelength.
            foreach (double l0 in lambdas)
            {
                Color color = (spectre == SPECTRE.absorption) ? Colors.Black : JalteNex.SpectrumUtil.RGBFromLambda(l0);
                Rectangle rectangle = new Rectangle();
                Point p0 = PointFromValueOnY(l0 - 0.5, 0);
                Point p1 = PointFromValueOnY(l0 + 0.5, 0);
                rectangle.Width = p1.X - p0.X;
                rectangle.Height = backgroundCalque.ActualHeight;
                rectangle.Margin = new Thickness(p0.X, 0, 0, 0);

                rectangle.Fill = new SolidColorBrush(color);
                rectangle.Stroke = new SolidColorBrush(color);
                backgroundCalque.Children.Add(rectangle);
            }
            return result;
        }
    }
}
