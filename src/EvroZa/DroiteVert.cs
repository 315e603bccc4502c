using System.Windows;
using System.Windows.Media;

namespace EvroZa
{
    /// <summary>
    /// Code pour tracer des droites verticales Ligne et Conode
    /// </summary>
    public class DroiteVert : Construction 
    {
        private bool ancre;
        private bool pointille;
        private PointControle ptControle2;
        private PointControle ptControle3;

        /// <summary>
        /// Création d'une droite verticale à partir du point pt1
        /// </summary>
        public DroiteVert(Point pt1, bool dash, bool anchor= false)
            : base(pt1)
        {
            pointille = dash;
            ancre = anchor;
            this.nbEtape = 3;
        }

        /// <summary>
        /// Création à partir d'une chaîne de caractères au format:
        /// DROITE_VERT#xM#yM#xN#yN#pointillé#ancre
        /// </summary>
        /// <param name="cpl"></param>
        public DroiteVert(string cpl)
            : base(new Point())
        {
            this.nbEtape = 3;
            // Dots are swapped for commas so double.Parse reads values under a culture whose
            // decimal separator is a comma; under a dot culture "0.5" would come back as 5.
            cpl = cpl.Replace(".", ",");
            string[] tok = cpl.Split('#');
            // The dash and anchor flags are "1" or "0"; lines saved without them load solid and
            // unanchored.
            pointille = tok.Length > 6 && tok[5] == "1";
            ancre = tok.Length > 6 && tok[6] == "1";
            // Fields 1 and 2 give the anchor point and fields 3 and 4 the second point; fewer than
            // five fields makes the indexing throw.
            ptControle = new PointControle(new Point(double.Parse(tok[1]), double.Parse(tok[2])));
            // Only the Y of field 4 is kept, because add rebuilds the second point on the anchor's
            // X; field 3 is parsed but never used.
            add(new Point(double.Parse(tok[3]), double.Parse(tok[4])));
            // Marks the construction complete, so hit and setControlePointVisibility accept the
            // reloaded line.
            complete();
        }
        /// <summary>
        /// Compilation au format:
        /// DROITE_VERT#p1.X#p1.Y#p2.X#p2.Y#pointillé#ancre
        /// </summary>
        /// <returns></returns>
        public override string Compile()
        {
            this.nbEtape = 3;
            string str = "DROITE_VERT#";
            // Values are written with the current culture's separator, so the parsing constructor
            // reads them back only after its dot-to-comma swap.
            str += ptControle.Position.X + "#" + ptControle.Position.Y + "#";
            str += ptControle2.Position.X + "#" + ptControle2.Position.Y + "#";
            str += (pointille ? "1" : "0") + "#" + (ancre ? "1" : "0");
            // Compile has the side effect of setting the step count to 3 and marking the
            // construction complete.
            this.complete();  // on force pour la compilation
            return str;
        }

        /// <summary>
        /// Ajout du second point de la droite verticale
        /// La seule chose trackée est l'ordonnée de newPt, en gardant x1
        /// </summary>
        /// <param name="newPT"></param>
        public void add(Point newPt)
        {
            // contrainte -- pour les droites ancrées, on vérouille à zéro
            if (ancre && newPt.Y < 0.01) newPt.Y = 0;
            // The second point reuses the first point's X, so the line stays vertical whatever X
            // the pointer has.
            ptControle2 = new PointControle(new Point(ptControle.Position.X, newPt.Y));
            // The middle handle sits halfway between the two ends, e.g. ends at Y=2 and Y=6 put it
            // at Y=4.
            ptControle3 = new PointControle(new Point((ptControle.Position.X + ptControle2.Position.X)/2, (ptControle.Position.Y + ptControle2.Position.Y)/2));
            this.incrementeEtape();
        }

        /// <summary>
        /// Modification d'une droite verticale
        /// Pour indice=0, on déplace verticalement le premier point
        /// Pour Indice=1, on déplace verticalement le second point
        /// Pour indice=2, on déplace l'ensemble
        /// </summary>
        /// <param name="indice"></param>
        /// <param name="newPT"></param>
        public void modifier(int indice, Point newPt)
        {
            // contrainte -- pour les droites ancrées, on vérouille à zéro
            if (ancre && newPt.Y < 0.01) newPt.Y = 0;
            Vector v = new Vector();
            switch (indice)
            {
                case 0:
                    // Only Y changes, so the line stays vertical; the middle handle moves by half
                    // the shift to stay centred.
                    v = new Vector(0, newPt.Y - ptControle.Position.Y);
                    ptControle.translater(v);
                    // With ends at Y=2 and Y=6 and a move of the first end to 4, v is 2 and the
                    // middle moves from 4 to 5.
                    ptControle3.translater(v/2);
                    break;
                case 1:
                    v = new Vector(0, newPt.Y - ptControle2.Position.Y);                    
                    ptControle2.translater(v);
                    ptControle3.translater(v / 2);
                    break;
                case 2:
                    // The shift is taken from the middle handle to the pointer, so the whole line
                    // follows the grab point in X and Y.
                    v = new Vector(newPt.X - ptControle3.Position.X, newPt.Y - ptControle3.Position.Y);
                    ptControle.translater(v);
                    ptControle2.translater(v);
                    ptControle3.translater(v);
                    break;
            }
        }
        /// <summary>
        /// Affichage dans une droite verticale
        /// </summary>
        /// <param name="dg"></param>
        /// <param name="gC"></param>
        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (!this.Show) return;
            base.draw(dc, gC);

            Pen pen = new Pen(new SolidColorBrush(Colors.Black), 1);
            if (pointille==true)
            {
                DoubleCollection doubleCollection = new DoubleCollection();
                doubleCollection.Add(2);
                doubleCollection.Add(2);
                pen.DashStyle = new DashStyle(doubleCollection, 0);
            }

            // Etape tracks the build: at 1 only the first point exists, and from 2 the second and
            // middle points exist and can be drawn.
            if (Etape >= 1)
            {
                ptControle.draw(dc, gC);
            }
            if (Etape >= 2)
            {
                ptControle2.draw(dc, gC);
                ptControle3.draw(dc, gC);
                dc.DrawLine(pen, gC.GetPoint(AXE.Y, ptControle.Position), gC.GetPoint(AXE.Y, ptControle2.Position));
            } 
        }

        /// <summary>
        /// Verification de la construction en cours
        /// Vérifie que tous les points de contrôle existent si nécessaire
        /// </summary>
        /// <returns></returns>
        public override bool Verifie()
        {
            if (!base.Verifie()) return false;
            if (Etape >= 2)
            {
                // Both handles are created together in add, so from step 2 on one without the
                // other means an invalid state.
                if (ptControle2 == null || ptControle3 == null) return false;
            }
            return true;
        }

        /// <summary>
        /// Activation/Désactivation des centres de contrôle
        /// </summary>
        /// <param name="visible"></param>
        public override void setControlePointVisibility(bool visible)
        {
            // The second and third handles exist only after add, so they are left alone until the
            // construction is complete.
            if (this.ConstructionComplete)
            {
                base.setControlePointVisibility(visible);
                ptControle2.Visible = visible;
                ptControle2.Hilight = false;
                ptControle3.Visible = visible;
                ptControle3.Hilight = false;
            }
        }
        /// <summary>
        /// Test de capture d'un des points de contrôle
        /// 0,1 et 2 pour les 3 points
        /// </summary>
        /// <param name="gC"></param>
        /// <param name="ptEcran"></param>
        /// <param name="indiceControle"></param>
        /// <returns></returns>
        public bool hit(GrapheViewModel gC, Point ptEcran, out int indiceControle)
        {
            bool contenu = false;
            indiceControle = 0;
            if (!this.ConstructionComplete) return false;
            // Tests run in order 0, 1, 2 and the last match wins, so the middle handle takes
            // priority when handles overlap.
            if (ptControle.hit(gC, ptEcran)) { contenu = true; indiceControle = 0; }
            if (ptControle2.hit(gC, ptEcran)) { contenu = true; indiceControle = 1; }
            if (ptControle3.hit(gC, ptEcran)) { contenu = true; indiceControle = 2; }
            return contenu;
        }
    }
}
