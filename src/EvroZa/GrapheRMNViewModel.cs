/*
 * Draws the X grid and labels for a graph whose X range is adjusted by the lengths that
 * SupprimeListe reports. Tick values for which SupprimeX is true are skipped, and each point in
 * SupprimeListe.Liste is marked with a dashed line. Labels show negated X values. The point
 * conversions are overridden to use the same adjusted range. Image mode skips the grid entirely,
 * and otherwise drawCalque draws on backCalque after the grid.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace EvroZa
{
    public class GrapheRMNViewModel : Graphe2DViewModel
    {
        public GrapheRMNViewModel(string identifier) : base(identifier)
        { }


        public override Size DrawGridLinesAndLabels(Canvas backgroundCalque, Canvas backCalque, Canvas gridCalque,
                                                    Point minXY, Point maxXY, Point minXYY, Point maxXYY,
                                                    ref double offsetYY, bool zoomEnCours)
        {
            if (FlagShowImage)
            {
                // In image mode the grid and all axis labels are cleared and a zero size is
                // returned.
                gridCalque.Children.Clear();
                LabelX = ""; LabelY = ""; LabelYY = "";
                return new Size();
            }

            // Shifts the minimum left by LongueurASupprimer(). The scale below subtracts the same
            // amount again. Example: X from 0 to 10 with 2 removed gives ptMinY.X = -2 and a width
            // of 10 - (-2) - 2 = 10.
            ptMinY = new Point(minXY.X - SupprimeListe.LongueurASupprimer(), minXY.Y);
            ptMaxY = new Point(maxXY.X, maxXY.Y);

            // In ECHO mode the YY axis reuses the Y range, scale and step instead of its own data.
            ptMinYY = (typeAxeYY == GRANDEUR_AXE_YY.ECHO) ? new Point(minXY.X - SupprimeListe.LongueurASupprimer(), minXY.Y) : new Point(minXYY.X - SupprimeListe.LongueurASupprimer(), minXYY.Y);
            ptMaxYY = (typeAxeYY == GRANDEUR_AXE_YY.ECHO) ? new Point(maxXY.X, maxXY.Y) : new Point(maxXYY.X, maxXYY.Y);

            Size result = new Size();

            offsetYY = 0;

            size = new Size(gridCalque.ActualWidth, gridCalque.ActualHeight);
            gridCalque.Children.Clear();


            // GrapheNB switches to gray lines and black labels.
            Brush linesBrush = (GrapheNB) ? Brushes.Gray : new SolidColorBrush(gridLineColor);
            Brush labelBrush = (GrapheNB) ? Brushes.Black : new SolidColorBrush(gridLineLabelColor);

            scaleX = 0;
            scaleY = 0;
            scaleYY = 0;
            if (ptMaxY.X != ptMinY.X)
            {
                scaleX = size.Width / (ptMaxY.X - ptMinY.X - SupprimeListe.LongueurASupprimer());
            }
            if (ptMaxY.Y != ptMinY.Y)
            {
                scaleY = size.Height / (ptMaxY.Y - ptMinY.Y);
            }
            if (ptMaxYY.Y != ptMinYY.Y)
            {
                scaleYY = (typeAxeYY == GRANDEUR_AXE_YY.ECHO) ? scaleY : size.Height / (ptMaxYY.Y - ptMinYY.Y);
            }

            double absoluteDistanceX = optimalGridLineSpacing.X / scaleX;
            // The X step is taken from optimalIncrementX times powers of ten, and a step below 2
            // falls back to 1-2-5 steps. The Y steps always use 1-2-5.
            double gridXIncrement = JalteNex.ChartUtilities.ClosestValueInListTimesBaseToInteger(absoluteDistanceX, optimalIncrementX, 10);
            if (gridXIncrement < 2)
                gridXIncrement = JalteNex.ChartUtilities.Closest_1_2_5_Pow10(absoluteDistanceX);

            double absoluteDistanceY = optimalGridLineSpacing.Y / scaleY;
            double gridYIncrement = JalteNex.ChartUtilities.Closest_1_2_5_Pow10(absoluteDistanceY);

            double absoluteDistanceYY = (typeAxeYY == GRANDEUR_AXE_YY.ECHO) ? absoluteDistanceY : optimalGridLineSpacing.Y / scaleYY;
            double gridYYIncrement = (typeAxeYY == GRANDEUR_AXE_YY.ECHO) ? gridYIncrement : JalteNex.ChartUtilities.Closest_1_2_5_Pow10(absoluteDistanceYY);

            int iMinX = (int)Math.Ceiling(ptMinY.X / gridXIncrement);
            int iMaxX = (int)Math.Floor(ptMaxY.X / gridXIncrement);
            int iMinY = (int)Math.Ceiling(ptMinY.Y / gridYIncrement);
            int iMaxY = (int)Math.Floor(ptMaxY.Y / gridYIncrement);
            int iMinYY = (typeAxeYY == GRANDEUR_AXE_YY.ECHO) ? (int)Math.Ceiling(ptMinY.Y / gridYYIncrement) : (int)Math.Ceiling(ptMinYY.Y / gridYYIncrement);
            int iMaxYY = (typeAxeYY == GRANDEUR_AXE_YY.ECHO) ? (int)Math.Floor(ptMaxY.Y / gridYYIncrement) : (int)Math.Floor(ptMaxYY.Y / gridYYIncrement);

            double labelsHeight = 0;

            PathFigure path = new PathFigure();
            for (int i = iMinX; i <= iMaxX; i++)
            {
                double v = i * gridXIncrement;
                // Ticks whose value SupprimeX reports are skipped.
                if (!SupprimeListe.SupprimeX(v))
                {
                    // The position subtracts the length LongueurASupprimerEntre reports between v
                    // and the range start.
                    double x = (v - ptMinY.X - SupprimeListe.LongueurASupprimerEntre(v, ptMinY.X)) * scaleX;
                    Point p0 = new Point(x, size.Height + LONGTICK);
                    // The grid line runs from below the axis to the top of the plot.
                    Point p1 = new Point(x, 0);
                    path.Segments.Add(new LineSegment(p0, false));
                    path.Segments.Add(new LineSegment(p1, true));

                    TextBlock valueText = new TextBlock();
                    // Labels show the negated value, so a tick at 2 reads -2.
                    valueText.Text = (-v).ToString();
                    valueText.Foreground = labelBrush;
                    valueText.Measure(size);
                    valueText.SetValue(Canvas.LeftProperty, x - valueText.DesiredSize.Width / 2);
                    valueText.SetValue(Canvas.TopProperty, size.Height + LONGTICK + 1);
                    gridCalque.Children.Add(valueText);
                    labelsHeight = Math.Max(labelsHeight, valueText.DesiredSize.Height);
                }
            }

            foreach (Point p in SupprimeListe.Liste)
            {
                // Marker lines use the same position formula as the ticks, so they line up with
                // the adjusted axis.
                double x = (p.X - ptMinY.X - SupprimeListe.LongueurASupprimerEntre(p.X, ptMinY.X)) * scaleX;
                Point p0 = new Point(x, size.Height + LONGTICK);
                Point p1 = new Point(x, 0);

                Line line = new Line();
                line.Stroke = Brushes.DarkOliveGreen;
                line.StrokeThickness = 1.5;
                line.StrokeDashArray = new DoubleCollection() { 5.0, 5.0 };
                line.X1 = x;
                line.X2 = x;
                line.Y1 = 0;
                line.Y2 = size.Height;

                gridCalque.Children.Add(line);

                TextBlock valueText = new TextBlock();
                // Marker labels are fixed text rather than values.
                valueText.Text = "xxx" ;
                valueText.Foreground = labelBrush;
                valueText.Measure(size);
                valueText.SetValue(Canvas.LeftProperty, x - valueText.DesiredSize.Width / 2);
                valueText.SetValue(Canvas.TopProperty, size.Height + LONGTICK + 1);
                gridCalque.Children.Add(valueText);
                labelsHeight = Math.Max(labelsHeight, valueText.DesiredSize.Height);
            }

            result.Height = labelsHeight + LONGTICK + 2;
            double labelsWidth = 0;

            // labelsWidth stays 0, so the reserved width is only LONGTICK + 2.
            result.Width = labelsWidth + LONGTICK + 2;


            PathGeometry pathgeom = new PathGeometry(new PathFigure[] { path });
            pathgeom.Transform = (Transform)gridCalque.RenderTransform.Inverse;

            Path thePath = new Path();
            thePath.Stroke = linesBrush;

            thePath.Data = pathgeom;
            gridCalque.Children.Add(thePath);

            // Curves are drawn on backCalque after the grid and scales are set, since they depend
            // on the scale fields computed above.
            drawCalque(backCalque, minXY, maxXY);

            return result;
        }

        /// <summary>
        /// Subtracting LongueurASupprimer() cancels the shift applied to ptMinY.X. With min 0 and 2
        /// removed, X becomes (x - 0) * scaleX. With flipYAxis the maximum Y sits at the bottom;
        /// otherwise the minimum does.
        /// </summary>
        protected override Point PointFromValueOnY(double x, double y)
        {
            double X = (x - ptMinY.X - SupprimeListe.LongueurASupprimer()) * scaleX;
            double Y = (flipYAxis) ? (y - ptMaxY.Y) * scaleY + size.Height : (-y + ptMinY.Y) * scaleY + size.Height;
            return new Point(X, Y);
        }
        protected override Point PointFromValueOnYY(double x, double y)
        {
            // Unlike the Y version there is no extra subtraction, so the same x lands
            // LongueurASupprimer() * scaleX further right when ptMinYY.X carries the shift.
            double X = (x - ptMinYY.X) * scaleX;
            double Y = (flipYAxis) ? (y - ptMaxYY.Y) * scaleYY + size.Height : (-y + ptMinYY.Y) * scaleYY + size.Height;
            return new Point(X, Y);
        }


    }
}
