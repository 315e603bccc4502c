using System.Windows;
using System.Windows.Media;
using JalteNex;

namespace EvroZa
{
    /// <summary>
    /// Code pour tracer des moments horizontaux (monophasés ou biphasés)
    /// </summary>
    public class Moment:Construction 
    {
        private double min, max;
        private string phaseMin, phaseMax;
        /// <summary>
        /// Set in the constructors but never read in this class.
        /// </summary>
        private bool flagMolaire;
        private bool biphase;

        private double nGauche;
        private double nDroite;

        /// <summary>
        /// Création d'une moment horizontal à l'ordonnée y à l'abscisse x
        /// </summary>
        public Moment(Point pt, string phaseStr, bool molaire)
            : base(pt)
        {
            // A single-phase moment spans the whole 0 to 1 range with the same phase at both ends.
            min = 0;
            max = 1;
            phaseMin = phaseMax = phaseStr;
            flagMolaire = molaire;
            biphase = false;
        }

        /// <summary>
        /// Création d'un moment horizontal de gauche à droite à l'ordonnée y 
        /// </summary> 
        /// <param name="pt">Point de contrôle du moment</param>
        /// <param name="minX">Valeur minimale pour X</param>
        /// <param name="maxX">Valeur maximale pour X</param>
        public Moment(Point pt, double minX, double maxX, string minStr, string maxStr, bool molaire)
            : base(pt)
        {
            min = minX;
            max = maxX;
            phaseMin = minStr;
            phaseMax = maxStr;
            flagMolaire = molaire;
            biphase = true;
        }

        /// <summary>
        /// Modification d'un moment monophasé
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="phaseStr"></param>
        public void modifier(Point pt, string phaseStr)
        {
            base.modifier(pt);
            min = 0;
            max = 1;
            phaseMin = phaseMax = phaseStr;
            biphase = false;
        }

        /// <summary>
        /// Only biphase, the bounds, the left and right amounts and the two formulas are kept; n,
        /// the flagMolaire parameter and the phase names are not stored.
        /// </summary>
        public void Update(bool valide, double minX, double maxX, double n, double n1, double n2, bool flagMolaire,
            string formule1, string formule2, string phase1, string phase2)
        {
            // The valid flag controls biphase, so an invalid result hides the horizontal segment
            // and its labels.
            biphase = valide;
            min = minX;
            max = maxX;
            nGauche = n1;
            nDroite = n2;
            phaseMin = formule1;
            phaseMax = formule2;
        }

        /// <summary>
        /// Modification d'un moment biphasé
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="minX"></param>
        /// <param name="maxX"></param>
        public void modifier(Point pt, double minX, double maxX, string minStr, string maxStr)
        {
            base.modifier(pt);
            min = minX;
            max = maxX;
            phaseMin = minStr;
            phaseMax = maxStr;
            biphase = true;
        }

        /// <summary>
        /// Affichage du moment horizontal dans le conteneur graphique
        /// </summary>
        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (!this.Show) return;
            base.draw(dc, gC);
            ptControle.draw(dc, gC);
            // Only a two-phase moment draws its segment and labels; a single-phase one shows only
            // its control point.
            if (biphase)
            {
                Pen pen = new Pen(new SolidColorBrush(this.Couleur), 1);
                // Trace horizontal
                Point pMin = gC.GetPoint(AXE.Y, min, ptControle.Position.Y);
                Point pMax = gC.GetPoint(AXE.Y, max, ptControle.Position.Y);
                dc.DrawLine(pen, pMin, pMax);

                // Trace point de contrôle
                Point pt = gC.GetPoint(AXE.Y, ptControle.Position.X, ptControle.Position.Y);
                // A short vertical tick 6 pixels high marks the control point on the segment.
                dc.DrawLine(pen, new Point(pt.X, pt.Y - 3), new Point(pt.X, pt.Y + 3));

                string str;
                Size taille;

                //Affiche Nombre de moles à gauche
                str = nGauche.ToString(".0");
                taille = Util.SizeOfString(str, new Typeface("Verdana"), 10);
                Util.PrintString(dc, new Point(pMin.X + 4, pMin.Y - taille.Height - 2),
                         str, new Typeface("Verdana"), 10, Couleur, TextAlignment.Left, 0);

                //Affiche Nombre de moles à droite
                str = nDroite.ToString(".0");
                taille = Util.SizeOfString(str, new Typeface("Verdana"), 10);
                // Right-aligned inside the segment by subtracting the text width, placed on the
                // same line as the left amount.
                Util.PrintString(dc, new Point(pMax.X - 4 - taille.Width, pMin.Y - taille.Height - 2),
                         str, new Typeface("Verdana"), 10, Couleur, TextAlignment.Left, 0);

                // on imprime la bordure
                str = min.ToString("0.00");
                taille = Util.SizeOfString(str, new Typeface("Verdana"), 10);
                // The bounds are centred under each end of the segment.
                Util.PrintString(dc, new Point(pMin.X - taille.Width / 2, pMin.Y + taille.Height + 2),
                         str, new Typeface("Verdana"), 10, Couleur, TextAlignment.Left, 0);

                str = max.ToString("0.00");
                taille = Util.SizeOfString(str, new Typeface("Verdana"), 10);
                Util.PrintString(dc, new Point(pMax.X - taille.Width / 2, pMax.Y + taille.Height + 2),
                         str, new Typeface("Verdana"), 10, Couleur, TextAlignment.Left, 0);

                //valeur de x  
                str = ptControle.Position.X.ToString("0.00");
                taille = Util.SizeOfString(str, new Typeface("Verdana"), 10);
                Util.PrintString(dc, new Point(pt.X - taille.Width / 2, pt.Y + taille.Height + 2),
                         str, new Typeface("Verdana"), 10, Couleur, TextAlignment.Left, 0);
            }
        }
    }
}
