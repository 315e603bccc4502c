/*
 * Draws guide lines from a construction's control point to the graph axes, horizontally to the
 * left edge and vertically to the bottom, each labelled with its coordinate. The constructor fixes
 * which lines appear and their number formats, and draw reads the control point's current position
 * on each call, so moving the point moves lines and labels.
 */
using System.Windows;
using System.Windows.Media;
using JalteNex;
namespace EvroZa
{
    /// <summary>
    /// Création de lignes reliant un point aux axes du graphe
    /// </summary>
    public class Rappel : Construction 
    {
        private bool flagVertical;
        private bool flagHorizontal;

        private string xFormat;
        private string yFormat;

        /// <summary>
        /// Rappels vertical et/ou horizontal vers les axes
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="digits">format d'affichage</param>
        /// <param name="vertical"></param>
        /// <param name="horizontal"></param>
        public Rappel(Point pt, Point digits, bool vertical = true, bool horizontal = true)
            : base(pt)
        {
            flagHorizontal = horizontal;
            flagVertical = vertical;
            // The digits count is the most decimals shown; with 2 the format is "#0.##", so 3.5
            // prints "3.5" and 0.123 prints "0.12".
            xFormat = "#0." + new string('#', (int)digits.X);
            yFormat = "#0." + new string('#', (int)digits.Y);
        }

        /// <summary>
        /// Affichage des rappels dans le conteneur graphique
        /// </summary>
        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (!this.Show) return;
            base.draw(dc, gC);

            // Point de contrôle
            ptControle.draw(dc, gC);

            // Trace des lignes
            Pen pen = new Pen(new SolidColorBrush( this.Couleur), 1);
            if (flagHorizontal)
            {
                Point pH = gC.GetHorizontalGaucheOfValeur(ptControle.Position.Y);
                dc.DrawLine(pen, pH, gC.GetPoint(AXE.Y, ptControle.Position));
                string str = ptControle.Position.Y.ToString(yFormat);
                Size taille = Util.SizeOfString(str, new Typeface("Verdana"), 10);

                // The value is printed 4 pixels right of the axis end, just above the line.
                Util.PrintString(dc, new Point(pH.X + 4, pH.Y - taille.Height - 2), str, new Typeface("Verdana"), 10, Couleur, TextAlignment.Left, 0);
            }
            if (flagVertical)
            {
                Point pV = gC.GetVerticalBasOfValeur(ptControle.Position.X);
                dc.DrawLine(pen, gC.GetPoint(AXE.Y, ptControle.Position), pV);
                // A non-empty Info replaces the X value as the label at the bottom axis.
                string str = string.IsNullOrEmpty(this.Info) ? ptControle.Position.X.ToString(xFormat): this.Info;
                Size taille = Util.SizeOfString(str, new Typeface("Verdana"),10);
                Util.PrintString(dc, new Point(pV.X + 4, pV.Y - taille.Height - 2), str, new Typeface("Verdana"), 10, Couleur, TextAlignment.Left, 0);
            }
        }
  
    }
}
