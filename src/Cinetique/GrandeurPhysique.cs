/*
 * Holds one physical quantity to plot: its label, its abscissa and ordinate kinds, one or more
 * curves of points, and the titration settings used when the quantity is a dosage. Points are
 * added per curve index, and Pts hands out copies. Effacer resets to a single empty curve.
 * TraiteInfoDosage fills or resets the titration fields from a kinetics entry.
 */
using Simulation;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Linq;
using JalteNex;

namespace Cinetique {
    public class GrandeurPhysique {

       /// <summary>
       /// Starts with exactly one empty curve, so curve index 0 is always valid before any Ajouter.
       /// </summary>
       public GrandeurPhysique() {
            Label = "Simulation";
            Abscisse = GRANDEUR.TEMPS;
            Grandeur = GRANDEUR.N;
            IndiceEspece = 0;

            valeurs = new List<PointCollection>();
            valeurs.Add(new PointCollection());

            EquationDosage = "";
            EspeceDosante = "";
            EspeceDosee = "";
            ConcentrationDosante = 1.0;
            VolumePrelevement = 100;
            RapportStoechiometrique = 1.0;
        }

        /// <summary>
        /// Rebuilds every curve point by point, so the new object shares no PointCollection with
        /// other.
        /// </summary>
        public GrandeurPhysique(GrandeurPhysique other) {
            Label = other.Label;
            Abscisse = other.Abscisse;
            Grandeur = other.Grandeur;
            IndiceEspece = other.IndiceEspece;
            valeurs = new List<PointCollection>();
            foreach (var pts in other.valeurs) {
                PointCollection tmp = new PointCollection();
                foreach (Point p in pts) {
                    tmp.Add(new Point(p.X, p.Y));
                }
                valeurs.Add(tmp);
            }
            EquationDosage = other.EquationDosage;
            EspeceDosante = other.EspeceDosante;
            EspeceDosee = other.EspeceDosee;
            ConcentrationDosante = other.ConcentrationDosante;
            VolumePrelevement = other.VolumePrelevement;
            RapportStoechiometrique = other.RapportStoechiometrique;
        }

        public string Label { get; set; }
        public GRANDEUR Abscisse { get; set; }
        public GRANDEUR Grandeur { get; set; }
        private List<PointCollection> valeurs;
        public int IndiceEspece { get; set; }

        public string EquationDosage { get; set; }
        public string EspeceDosante { get; set; }
        public string EspeceDosee { get; set; }

        public double ConcentrationDosante { get; set; }
        public double VolumePrelevement { get; set; }
        public double RapportStoechiometrique { get; set; }
        /// <summary>
        /// Factor converting a titration reading into an amount. With the constructor defaults, 1 ·
        /// 100 / 1 = 100. A ConcentrationDosante of zero gives an infinite or NaN double.
        /// </summary>
        public double MultiplicateurDosage {
            get {
                return RapportStoechiometrique * VolumePrelevement / ConcentrationDosante;
            }
        }

        /// <summary>
        /// Leaves one empty curve rather than none, matching the state after construction.
        /// </summary>
        public void Effacer() {
            valeurs.Clear();
            valeurs.Add(new PointCollection());
        }

        /// <summary>
        /// Appends a point to a curve and returns that curve's new point count. An index past the
        /// end adds only one new curve, so indiceCourbe may exceed the last index by at most one; a
        /// larger or negative index makes the list indexer throw.
        /// </summary>
        public int Ajouter(int indiceCourbe, double t, double g) {
            if (indiceCourbe >= valeurs.Count) {
                valeurs.Add(new PointCollection());
            }
            Point p = new Point(t, g);
            valeurs[indiceCourbe].Add(p);
            return valeurs[indiceCourbe].Count;
        }

        /// <summary>
        /// Returns a copy of the requested curve. An out-of-range index yields an empty collection
        /// instead of an error.
        /// </summary>
        public PointCollection Pts(int indiceCourbe) {
            PointCollection res = new PointCollection();
            if (indiceCourbe >= 0 && indiceCourbe < valeurs.Count) {
                foreach (Point p in valeurs[indiceCourbe]) {
                    res.Add(new Point(p.X, p.Y));
                }
            }
            return res;
        }

         public bool IsIsotherme {
            get {
                return Grandeur != GRANDEUR.TEMPERATUREC;
            }
        }

        /// <summary>
        /// Every quantity except a concentration-dependent rate and a mixture volume is treated as
        /// a function of time.
        /// </summary>
        public bool IsFdeT {
            get {
                return Grandeur != GRANDEUR.VITESSE_FDE_CONCENTRATION && Grandeur != GRANDEUR.VOLUMEMELANGE;
            }
        }

        /// <summary>
        /// Always returns true. A non-DOSAGE quantity gets fixed titration values (0.1, 10.0, 1.0)
        /// that differ from the constructor's (1.0, 100, 1.0).
        /// </summary>
        public bool TraiteInfoDosage(CinetiqueEntry ce, string especeDoseeName) {
            if (Grandeur != GRANDEUR.DOSAGE) {
                EquationDosage = "";
                EspeceDosante = "";
                EspeceDosee = "";
                ConcentrationDosante = 0.1;
                VolumePrelevement = 10.0;
                RapportStoechiometrique = 1.0;
            } else {
                EquationDosage = ce.ReactionDosage;
                EspeceDosante = ce.ReactifTitrant;
                EspeceDosee = especeDoseeName;
                ConcentrationDosante = ce.ConcentrationDosante;
                VolumePrelevement = ce.VolumePrelevement;
                RapportStoechiometrique = ce.RapportStoechiometrique;
            }
            return true;
        }
    }
}
