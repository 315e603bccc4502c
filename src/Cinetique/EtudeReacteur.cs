/*
 * Builds one plotted series for an isothermal reactor study: a batch reactor, a plug-flow reactor
 * ("Piston") or a cascade of equal continuous stirred tanks ("RPA"), for first- or second-order
 * kinetics. Simuler clears Resultats, turns Precision into a sample count, picks the curve for the
 * chosen Etude, fills the series from the private concentration and conversion formulas, then
 * publishes the series, axis labels and time unit. Every formula reads the shared rate constant,
 * reaction order and tank count from the properties. A few of them also take the volume, flow or
 * feed concentration from the properties rather than from their arguments.
 */
using Classification;
using System;
using Simulation;
using System.Windows;
using JalteNex;

namespace Cinetique {
    public class EtudeReacteur : ExerciceSimulation {

        public UNITE_TEMPS UniteTemps
        {
            get; private set;
        }

        /// <summary>
        /// Defaults describe one batch reactor (V = 1, flow 0.1, first order, c0 = 0.1, k = 1)
        /// studied as conversion against time up to 10 minutes.
        /// </summary>
        public EtudeReacteur() {
            reacteur = REACTEUR.BATCH;
            nombreReacteur = 1;
            volumeReacteur = 1.0;
            debitReacteur = 0.1;
            ordreReaction = 1;
            concentrationInitiale = 0.1;
            constanteVitesse = 1;
            tempsMax = 10;
            UniteTemps = UNITE_TEMPS.minute;
            grandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.TEMPS, "Temps (min)");
            grandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.TAUX_CONVERSION, "Taux de conversion");
            etude = ETUDE_REACTEUR.TAUX_TEMPS;
        }

        /// <summary>
        /// Takes every study setting from other after the base copy. The axis tuples are shared
        /// with other, which is harmless because Tuple is immutable.
        /// </summary>
        public EtudeReacteur(EtudeReacteur other) : base(other) {
            reacteur = other.reacteur;
            nombreReacteur = other.nombreReacteur;
            volumeReacteur = other.volumeReacteur;
            debitReacteur = other.debitReacteur;
            ordreReaction = other.ordreReaction;
            concentrationInitiale = other.concentrationInitiale;
            constanteVitesse = other.constanteVitesse;
            tempsMax = other.tempsMax;
            UniteTemps = other.UniteTemps;
            grandeurX = other.grandeurX;
            grandeurY = other.grandeurY;
            etude = other.etude;
        }

        private REACTEUR reacteur;
        public REACTEUR Reacteur {
            get { return reacteur; }
            set { reacteur = value; }
        }
        private int nombreReacteur;
        public int NombreReacteur {
            get { return nombreReacteur; }
            set { nombreReacteur = value; }
        }
        private double volumeReacteur;
        public double VolumeReacteur {
            get { return volumeReacteur; }
            set { volumeReacteur = value; }
        }
        private double debitReacteur;
        public double DebitReacteur {
            get { return debitReacteur; }
            set { debitReacteur = value; }
        }
        private int ordreReaction;
        public int OrdreReaction {
            get { return ordreReaction; }
            set { ordreReaction = value; }
        }
        private double concentrationInitiale;
        public double ConcentrationInitiale {
            get { return concentrationInitiale; }
            set { concentrationInitiale = value; }
        }
        private double constanteVitesse;
        public double ConstanteVitesse {
            get { return constanteVitesse; }
            set { constanteVitesse = value; }
        }
        private double tempsMax;
        public double TempsMax {
            get { return tempsMax; }
            set { tempsMax = value; }
        }
        /// <summary>
        /// Axis descriptions. Simuler overwrites both for every study it handles before copying
        /// them into Resultats.
        /// </summary>
        private Tuple<GRANDEUR, string> grandeurX;
        private Tuple<GRANDEUR, string> grandeurY;
        private ETUDE_REACTEUR etude;
        public ETUDE_REACTEUR Etude {
            get { return etude; }
            set { etude = value; }
        }

        /// <summary>
        /// Returns the conversion as a percentage of c0, not a fraction: c = 0.05 with c0 = 0.1
        /// gives 100 * 0.05 / 0.1 = 50. A c0 of zero gives a non-finite double.
        /// </summary>
        private double tauxConversion(double c, double c0) {
            return 100 * (c0 - c) / c0;
        }

        private double tauxConversion(double c) {
            return tauxConversion(c, ConcentrationInitiale);
        }

        /// <summary>
        /// Closed-form batch concentration after time t. For order 1 with k = 1, t = 1 and c0 =
        /// 0.1, c = 0.1 * e^-1 ≈ 0.0368, which is a conversion of about 63.2 %. An order other than
        /// 1 or 2 leaves c at c0, which means no conversion.
        /// </summary>
        private double concentrationBatch(double t, double c0) {
            double c = c0;
            switch (OrdreReaction) {
                case 1:  c = c0 * Math.Exp(-ConstanteVitesse * t); break;
                // The denominator uses the ConcentrationInitiale property, so this matches the
                // usual second-order law only when c0 equals that property.
                case 2:  c = c0 / (1.0 + ConcentrationInitiale * ConstanteVitesse * t); break;
            }
            return c;
        }

        private double concentrationBatch(double t) {
            return concentrationBatch(t, ConcentrationInitiale);
        }

        /// <summary>
        /// Outlet concentration of one tank when the total volume is split evenly over
        /// NombreReacteur tanks. vDroite is k times the per-tank volume divided by the flow. With
        /// the defaults, vDroite = 1 * (1 / 1) / 0.1 = 10, and order 1 gives c = 0.1 / 11 ≈
        /// 0.00909, a conversion of about 90.9 %.
        /// </summary>
        private double concentrationRPA(double c0, double vReacteur, double dReacteur) {
            double c = c0;
            double vDroite = ConstanteVitesse * (vReacteur / NombreReacteur) / dReacteur;
            switch (OrdreReaction) {
                case 1: c = c0 / (1.0 + vDroite); break;
                // The order-2 tank balance vDroite·c² + c − c0 = 0 is solved here, and this keeps
                // only its positive root.
                case 2: c = (-1.0 + Math.Sqrt(1.0 + 4 * vDroite * c0)) / (2.0 * vDroite); break;
            }
            return c;
        }

        /// <summary>
        /// Chains the tank formula NombreReacteur times and reports the overall conversion against
        /// the cascade's original feed c0, not against the last tank's inlet.
        /// </summary>
        private double tauxConversionRPA(double c0, double vReacteur, double dReacteur) {
            double c = c0;
            // Each tank's outlet feeds the next, as in the cascade study.
            for (int i = 0; i < NombreReacteur; i++) {
                c = concentrationRPA(c, vReacteur, dReacteur);
            }
            return tauxConversion(c, c0);
        }

        /// <summary>
        /// tempsPassage is the residence time of the whole cascade, so each tank gets an equal
        /// share of it.
        /// </summary>
        private double concentrationRPA(double c0, double tempsPassage) {
            double c = c0;
            double vDroite = ConstanteVitesse * tempsPassage / NombreReacteur;
            switch (OrdreReaction) {
                case 1: c = c0 / (1.0 + vDroite); break;
                // A zero residence time leaves the feed unconverted.
                case 2: c = vDroite == 0 ? c0 : (-1.0 + Math.Sqrt(1.0 + 4 * vDroite * c0)) / (2.0 * vDroite); break;
            }
            return c;
        }

        private double tauxConversionRPA(double c0, double tempsPassage) {
            return tauxConversion(concentrationRPA(c0, tempsPassage), c0);
        }

        private double concentrationRPA(double c0) {
            double c = c0;
            double vDroite = ConstanteVitesse * (VolumeReacteur / NombreReacteur) / DebitReacteur;
            switch (OrdreReaction) {
                case 1: c = c0 / (1.0 + vDroite); break;
                case 2: c = (-1.0 + Math.Sqrt(1.0 + 4 * vDroite * c0)) / (2.0 * vDroite); break;
            }
            return c;
        }

        private double concentrationRPA() {
            return concentrationRPA(ConcentrationInitiale);
        }

        /// <summary>
        /// Plug-flow conversion for a given volume and flow. vtr = k·V/d is the dimensionless
        /// residence time. With the defaults, vtr = 10, and order 1 leaves c = 0.1·e^-10, a
        /// conversion of about 99.995 %.
        /// </summary>
        private double tauxConversionPiston(double c0, double vReacteur, double dReacteur) {
            double c = c0;
            double vtr = ConstanteVitesse * vReacteur / dReacteur;
            switch (OrdreReaction) {
                case 1: c = c0 * Math.Exp(-vtr); break;
                case 2: c = c0 / (1 + vtr * c0); break;
            }
            return tauxConversion(c, c0);
        }

        /// <summary>
        /// Same plug-flow law, with the residence time given directly instead of as volume over
        /// flow.
        /// </summary>
        private double tauxConversionPiston(double c0, double tempsPassage) {
            double c = c0;
            double vtr = ConstanteVitesse * tempsPassage;
            switch (OrdreReaction) {
                case 1: c = c0 * Math.Exp(-vtr); break;
                case 2: c = c0 / (1 + vtr * c0); break;
            }
            return tauxConversion(c, c0);
        }

        private double concentrationPiston(double c0) {
            double c = c0;
            double vtr = ConstanteVitesse * VolumeReacteur / DebitReacteur;
            switch (OrdreReaction) {
                case 1: c = c0 * Math.Exp(-vtr); break;
                case 2: c = c0 / (1 + vtr * c0); break;
            }
            return c;
        }

        private double concentrationPiston() {
            return concentrationPiston(ConcentrationInitiale);
        }

        /// <summary>
        /// Inverts the batch law to get the time needed for a conversion given in percent. For X =
        /// 0.5 and k = 1, order 1 gives −ln(0.5) ≈ 0.693. Order 2 with c0 = 0.1 gives 0.5 / (0.1 ·
        /// 0.5) = 10. Both grow without bound as taux approaches 100.
        /// </summary>
        private double tempsPourTauxBatch(double taux) {
            double t = 0.0;
            taux /= 100.0;
            switch (OrdreReaction) {
                case 1: t = -(1.0 / ConstanteVitesse) * Math.Log(1.0 - taux); break;
                case 2: t = (1.0 / (ConstanteVitesse * ConcentrationInitiale)) * (taux / (1.0 - taux)); break;
            }
            return t;
        }

        /// <summary>
        /// Single-tank residence time for a target conversion; NombreReacteur is not used. For X =
        /// 0.5, k = 1 and c0 = 0.1, order 1 gives 1 and order 2 gives 0.5 / (0.1 · 0.25) = 20.
        /// </summary>
        private double tempsPourTauxRPA(double taux) {
            double t = 0.0;
            taux /= 100.0;
            switch (OrdreReaction) {
                case 1: t = (1.0 / ConstanteVitesse) * (taux / (1 - taux)); break;
                case 2: t = (1.0 / (ConstanteVitesse * ConcentrationInitiale)) * (taux / ((1 - taux) * (1 - taux))); break;
            }
            return t;
        }

        /// <summary>
        /// A plug-flow reactor follows the same kinetics along its residence time as a batch
        /// reactor does in time, so the batch inversion is reused.
        /// </summary>
        private double tempsPourTauxPiston(double taux) {
            return tempsPourTauxBatch(taux);
        }

        public override Tuple<bool, string> Simuler() {
            Resultats.Effacer();

            // Precision levels 1 to 10 map to 10 through 5000 samples. Any other value keeps 100.
            int n = 100;
            switch (Precision) {
                case 1: n = 10; break;
                case 2: n = 25; break;
                case 3: n = 50; break;
                case 4: n = 75; break;
                case 5: n = 100; break;
                case 6: n = 250; break;
                case 7: n = 500; break;
                case 8: n = 1000; break;
                case 9: n = 2000; break;
                case 10: n = 5000; break;
            }

            string name = "Réacteur";
            switch (Reacteur) {
                case REACTEUR.BATCH: name = "Batch"; break;
                case REACTEUR.PISTON: name = "Piston"; break;
                case REACTEUR.RPA: name = "RCPA"; break;
            }

            ADSerie serie = new ADSerie() { Name = name };

            switch (Etude) {
                case ETUDE_REACTEUR.TAUX_TEMPS: {
                    grandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, Reacteur == REACTEUR.BATCH ? "Temps (min)" : "Temps de séjour (min)");
                    grandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Taux de conversion");
                    double deltat = TempsMax / n;
                    // Samples t from 0 in steps of TempsMax / n. For Piston and RPA, t is read as
                    // the residence time.
                    for (double t = 0.0; t <= TempsMax; t += deltat) {
                        switch (Reacteur) {
                            case REACTEUR.BATCH: serie.Add(t, tauxConversion(concentrationBatch(t))); break;
                            case REACTEUR.PISTON: serie.Add(t, tauxConversionPiston(concentrationInitiale, t)); break;
                            // Each of the NombreReacteur tanks receives the previous tank's outlet
                            // and t / NombreReacteur of residence time. The conversion is then
                            // taken against the original feed.
                            case REACTEUR.RPA:
                                double cInt = ConcentrationInitiale;
                                double cFinal = cInt;
                                for (int i = 0; i < NombreReacteur; i++) {
                                    cFinal = concentrationRPA(cInt, t);
                                    cInt = cFinal;
                                }
                                double taux = tauxConversion(cFinal);
                                serie.Add(t, taux);
                                break;
                        }
                    }
                } break;
                // Only relabels the axes; the series is published with no points.
                case ETUDE_REACTEUR.QUANTITE_TEMPS:
                    grandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Temps (min)");
                    grandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Quantité consommée (mol)");
                    break;
                case ETUDE_REACTEUR.CASCADE: {
                    grandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Réacteur");
                    grandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Taux de conversion");
                    // Uses VolumeReacteur / NombreReacteur per tank at DebitReacteur, and records
                    // the cumulative conversion after each tank.
                    double cInt = ConcentrationInitiale, cFinal = cInt;
                    for (int i = 0; i < NombreReacteur; i++) {
                        cFinal = concentrationRPA(cInt);
                        cInt = cFinal;
                        double taux = tauxConversion(cFinal);
                        // Two points per tank draw a step: tank i+1's conversion is held flat from
                        // x = i to x = i + 1. With the defaults (one tank), this gives (0, 90.9)
                        // and (1, 90.9).
                        serie.Add(i, taux);
                        serie.Add(i + 1, taux);
                    }
                } break;
                case ETUDE_REACTEUR.TAUX_DEBIT: {
                    grandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Débit (L/min)");
                    grandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Taux de conversion");
                    // Flow starts at one step above zero, because the flow is a divisor in both
                    // formulas. A BATCH reactor matches neither case and yields an empty series.
                    double deltaD = DebitReacteur / n;
                    for (double d = deltaD; d <= DebitReacteur; d += deltaD) {
                        switch (reacteur) {
                            case REACTEUR.RPA: serie.Add(d, tauxConversionRPA(concentrationInitiale, volumeReacteur, d)); break;
                            case REACTEUR.PISTON: serie.Add(d, tauxConversionPiston(concentrationInitiale, volumeReacteur, d)); break;
                        }

                    }
                } break;
                case ETUDE_REACTEUR.TAUX_VOLUME: {
                    grandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Volume réacteur (L)");
                    grandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Taux de conversion");
                    // Volume is sampled from one step up to VolumeReacteur. As with the flow
                    // study, BATCH adds no points.
                    double deltaV = VolumeReacteur / n;
                    for (double v = deltaV; v <= VolumeReacteur; v += deltaV) {
                        switch (reacteur) {
                            case REACTEUR.RPA: serie.Add(v, tauxConversionRPA(concentrationInitiale, v, debitReacteur)); break;
                            case REACTEUR.PISTON: serie.Add(v, tauxConversionPiston(concentrationInitiale, v, debitReacteur)); break;
                        }

                    }
                } break;
                case ETUDE_REACTEUR.TEMPS_TAUX: {
                    grandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, Reacteur == REACTEUR.BATCH ? "Temps (min)" : "Temps de séjour (min)");
                    grandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.PERSO, "Taux de conversion");
                    // The axes are swapped: conversion is on X and time on Y. Conversion runs from
                    // one step to one step below 100, avoiding 0 and 100, where 1 − X reaches zero
                    // in the inverse formulas. With n = 100, that is 1 % to 99 %.
                    double deltat = 100.0 / n;
                    for (double taux = deltat; taux <= 100.0 - deltat; taux += deltat) {
                        switch (reacteur) {
                            case REACTEUR.BATCH: serie.Add(taux, tempsPourTauxBatch(taux)); break;
                            case REACTEUR.RPA: serie.Add(taux, tempsPourTauxRPA(taux)); break;
                            case REACTEUR.PISTON: serie.Add(taux, tempsPourTauxPiston(taux)); break;
                        }
                    }
                } break;
            }

            Resultats.Series.Add(serie);
            Resultats.Titre = ClassificationUtil.RichText("Etude cinétique d'un réacteur isotherme");
            // A null label becomes an empty string when copied into the results.
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(grandeurX.Item1, grandeurX.Item2 == null ? "" : grandeurX.Item2);
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(grandeurY.Item1, grandeurY.Item2 == null ? "" : grandeurY.Item2);
            Resultats.UniteTempsX = UniteTemps;

            // Always reports success with an empty message.
            return new Tuple<bool, string>(true, "");
        }
    }

}
