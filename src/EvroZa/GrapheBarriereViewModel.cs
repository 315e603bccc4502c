/*
 * Sets up a 2D graph for energy against dihedral angle and moves a marked point along the first Y
 * curve as the angle changes. The constructor runs the update with defaults, turns on the hot
 * point display and signals "Tool" so views refresh.
 */
using System;
using System.Linq;
using System.Windows;


namespace EvroZa
{
    public class GrapheBarriereViewModel : Graphe2DViewModel
    {
        public GrapheBarriereViewModel(string identifier) : base(identifier)
        {
            miseAJour(true, false);
            Constructions.HotPoint.Show = true;
            RaisePropertyChanged("Tool");
        }


        protected override void miseAJour(bool andUpdateDefaut, bool forNB)
        {
            // The base update runs first, so Defaut's settings override whatever it sets.
            base.miseAJour(andUpdateDefaut, forNB);

            if (andUpdateDefaut)
            {
                Defaut();
            }
        }

        public override void Defaut()
        {
            base.Defaut();

            flagShowTitre = false;

            LabelX = "Angle dièdre (°)";
            LabelY = "Energie (kJ/mol)";
            LabelYY = "Energie (kJ/mol)";

            grandeurX = Simulation.GRANDEUR.ENERGIE;
            grandeurY = Simulation.GRANDEUR.ENERGIE;
            grandeurYY = Simulation.GRANDEUR.ENERGIE;
            flagShowY = true;

            typeAxeYY = GRANDEUR_AXE_YY.ECHO;

            // Fixes the X axis to one full turn, 0 to 360, whatever the data range.
            EchelleX.Impose(0, 360);
            optimalIncrementX = new double[] { 1, 3, 6 };
        }

        public void HotPoint(double angle)
        {
            // With no Y curve nothing happens. Otherwise the marked point takes the first curve's
            // value at the given angle.
            if (CourbesY.Count() > 0)
            {
                Point ptRef = GetPoint(AXE.Y, new Point(angle, 0));
                double xRef = angle;
                double yRef = CourbesY[0].Extrapole(xRef);
                ptRef = new Point(xRef, yRef);

                Constructions.UpdateHotPoint(ptRef);

                RaisePropertyChanged("HotPoint", "", "", true);
            }
        }

    }
}
