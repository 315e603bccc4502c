/*
 * Builds the curves of an atomic-orbital exercise: Simuler reads ChoixOA and RepresentationOA,
 * picks among fifteen private samplers and stores their point lists as named series in a fresh
 * result set. Each sampler walks r in units of a0 and asks OAUtil for the radial function of one
 * orbital (1s, 2s, 3s, 2p or 3p), then yields it as psi, psi squared or r² times psi squared. The
 * combined S1S2S3 choice puts the three s curves on one plot, so they share the same y quantity.
 * Callers set the two choices, then call Simuler and read Resultats.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Simulation;

namespace Orbitales
{
    public class OrbitaleAtomique : ExerciceSimulation
    {
        /// <summary>
        /// Selects the orbital or orbital set; Simuler maps P to 2p and P3 to 3p.
        /// </summary>
        public CHOIX_OA ChoixOA { get; set; }
        /// <summary>
        /// Selects the y quantity: PSI, PSI2 (squared) or DPR (radial density, r² psi²).
        /// </summary>
        public REPRESENTATION_OA RepresentationOA { get; set; }
        public OrbitaleAtomique() : base()
        {
            // The defaults give the 1s wave function itself.
            this.ChoixOA = CHOIX_OA.S1;
            this.RepresentationOA = REPRESENTATION_OA.PSI;
        }

        public OrbitaleAtomique(OrbitaleAtomique other) : base(other)
        {
            this.ChoixOA = other.ChoixOA;
            this.RepresentationOA = other.RepresentationOA;
        }

        // fonction d'onde pour 1s
        private PointCollection psi_1s(double max = 10, double step = 0.1)
        {
            // A new PointCollection is made on each call, so each caller receives its own list.
            PointCollection points = new PointCollection();
            // r runs from 0 to 10 a0 in steps of 0.1. Repeated addition of 0.1 is not exact: after
            // 100 steps i is about 9.99999999999998, still ≤ 10, so each curve gets 101 points and
            // the last x is just under 10.
            for (double i = 0; i <= 10; i += 0.1)
            {
                // Each point is (r, psi_1s(r)); OAUtil supplies the radial function, so sign and
                // normalization come from there.
                points.Add(new Point(i, OAUtil.psi_1s(i)));
            }
            return points;
        }
        // fonction d'onde pour 2s
        private PointCollection psi_2s(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                // Same grid as psi_1s; only the OAUtil function changes, so the five psi samplers
                // produce x values that line up point for point.
                points.Add(new Point(i, OAUtil.psi_2s(i)));
            }
            return points;
        }
        // fonction d'onde pour 3s
        private PointCollection psi_3s(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                points.Add(new Point(i, OAUtil.psi_3s(i)));
            }
            return points;
        }
        // fonction d'onde pour 2p
        private PointCollection psi_2p(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                // 2p radial part, reached from CHOIX_OA.P with the PSI representation.
                points.Add(new Point(i, OAUtil.psi_2p(i)));
            }
            return points;
        }
        // fonction d'onde pour 3p
        private PointCollection psi_3p(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                // 3p radial part, reached from CHOIX_OA.P3 with the PSI representation.
                points.Add(new Point(i, OAUtil.psi_3p(i)));
            }
            return points;
        }

        // densité de probabilité pour 1s
        private PointCollection psi2_1s(double max = 10, double step = 0.1)
        {
            // The psi2 samplers square the same radial value, so each y is ≥ 0 and sign changes of
            // psi become zeros of the curve.
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                // Squaring keeps the shape but turns negative lobes upward: a value of -0.3 gives
                // 0.09.
                points.Add(new Point(i, OAUtil.psi_1s(i) * OAUtil.psi_1s(i)));
            }
            return points;
        }
        // densité de probabilité pour 2s
        private PointCollection psi2_2s(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                points.Add(new Point(i, OAUtil.psi_2s(i) * OAUtil.psi_2s(i)));
            }
            return points;
        }
        // densité de probabilité pour 3s
        private PointCollection psi2_3s(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                points.Add(new Point(i, OAUtil.psi_3s(i) * OAUtil.psi_3s(i)));
            }
            return points;
        }
        // densité de probabilité pour 2p
        private PointCollection psi2_2p(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                // Reached from CHOIX_OA.P with PSI2; each y is psi_2p(r)².
                points.Add(new Point(i, OAUtil.psi_2p(i) * OAUtil.psi_2p(i)));
            }
            return points;
        }
        // densité de probabilité pour 3p
        private PointCollection psi2_3p(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                points.Add(new Point(i, OAUtil.psi_3p(i) * OAUtil.psi_3p(i)));
            }
            return points;
        }

        // densité de probabilité radiale pour 1s
        private PointCollection dpr_1s(double max = 10, double step = 0.1)
        {
            // The dpr samplers weight psi² by r², giving a curve proportional to the probability
            // of finding the electron in a thin shell at radius r.
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                // The r² factor makes the first point, r = 0, equal 0 for every orbital, whatever
                // psi(0) is; at r = 2, y = 4 · psi(2)².
                points.Add(new Point(i, i * i * OAUtil.psi_1s(i) * OAUtil.psi_1s(i)));
            }
            return points;
        }
        // densité de probabilité radiale pour 2s
        private PointCollection dpr_2s(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                points.Add(new Point(i, i * i * OAUtil.psi_2s(i) * OAUtil.psi_2s(i)));
            }
            return points;
        }
        // densité de probabilité radiale pour 3s
        private PointCollection dpr_3s(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                // Same grid and weighting as dpr_1s; the 3s curve differs only through
                // OAUtil.psi_3s.
                points.Add(new Point(i, i * i * OAUtil.psi_3s(i) * OAUtil.psi_3s(i)));
            }
            return points;
        }
        // densité de probabilité radiale pour 2p
        private PointCollection dpr_2p(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                points.Add(new Point(i, i * i * OAUtil.psi_2p(i) * OAUtil.psi_2p(i)));
            }
            return points;
        }
        // densité de probabilité radiale pour 3p
        private PointCollection dpr_3p(double max = 10, double step = 0.1)
        {
            PointCollection points = new PointCollection();
            for (double i = 0; i <= 10; i += 0.1)
            {
                // All fifteen samplers share the 0 to 10 grid, so combined plots can overlay them
                // directly.
                points.Add(new Point(i, i * i * OAUtil.psi_3p(i) * OAUtil.psi_3p(i)));
            }
            return points;
        }

        /// <summary>
        /// Rebuilds the result set on each call: the outer switch picks the orbital and the title,
        /// the inner switch picks the y quantity and the sampler, and each chosen curve becomes one
        /// ADSerie. The method always returns (true, "").
        /// </summary>
        public override Tuple<bool, string> Simuler()
        {
            // A new ADResultats replaces any previous one, so earlier series and titles are
            // dropped before the new ones are added.
            Resultats = new ADResultats();
            // The x axis is always the distance r, labelled in units of a0, whatever the choices.
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.R, "unité a0");
            // Each case sets Titre before its inner switch, so the title is set even when the
            // representation falls to default.
            switch (ChoixOA)
            {
                case CHOIX_OA.S1:
                    Resultats.Titre = "Fonction d'onde 1s - partie radiale";
                    switch (RepresentationOA)
                    {
                        // GrandeurY and the series are set together so the axis label matches the
                        // sampled quantity.
                        case REPRESENTATION_OA.PSI:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI, "");
                            Resultats.Series.Add(new ADSerie { Name = "1s", Points = psi_1s(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.PSI2:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI2, "");
                            Resultats.Series.Add(new ADSerie { Name = "1s", Points = psi2_1s(10.0, 0.1) });
                            break;
                        // DPR plots r² psi² from dpr_1s, not psi² from psi2_1s.
                        case REPRESENTATION_OA.DPR:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.DPR, "");
                            Resultats.Series.Add(new ADSerie { Name = "1s", Points = dpr_1s(10.0, 0.1) });
                            break;
                        // An unlisted representation adds no series and does not set GrandeurY.
                        default:
                            break;
                    }
                    break;
                case CHOIX_OA.S2:
                    Resultats.Titre = "Fonction d'onde 2s - partie radiale";
                    switch (RepresentationOA)
                    {
                        case REPRESENTATION_OA.PSI:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI, "");
                            Resultats.Series.Add(new ADSerie { Name = "2s", Points = psi_2s(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.PSI2:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI2, "");
                            Resultats.Series.Add(new ADSerie { Name = "2s", Points = psi2_2s(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.DPR:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.DPR, "");
                            Resultats.Series.Add(new ADSerie { Name = "2s", Points = dpr_2s(10.0, 0.1) });
                            break;
                        default:
                            break;
                    }
                    break;
                case CHOIX_OA.S3:
                    Resultats.Titre = "Fonction d'onde 3s - partie radiale";
                    switch (RepresentationOA)
                    {
                        case REPRESENTATION_OA.PSI:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI, "");
                            Resultats.Series.Add(new ADSerie { Name = "3s", Points = psi_3s(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.PSI2:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI2, "");
                            Resultats.Series.Add(new ADSerie { Name = "3s", Points = psi2_3s(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.DPR:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.DPR, "");
                            Resultats.Series.Add(new ADSerie { Name = "3s", Points = dpr_3s(10.0, 0.1) });
                            break;
                        default:
                            break;
                    }
                    break;
                // CHOIX_OA.P selects the 2p samplers, with series named "2p".
                case CHOIX_OA.P:
                    Resultats.Titre = "Fonction d'onde 2p - partie radiale";
                    switch (RepresentationOA)
                    {
                        case REPRESENTATION_OA.PSI:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI, "");
                            Resultats.Series.Add(new ADSerie { Name = "2p", Points = psi_2p(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.PSI2:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI2, "");
                            Resultats.Series.Add(new ADSerie { Name = "2p", Points = psi2_2p(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.DPR:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.DPR, "");
                            Resultats.Series.Add(new ADSerie { Name = "2p", Points = dpr_2p(10.0, 0.1) });
                            break;
                        default:
                            break;
                    }
                    break;
                // CHOIX_OA.P3 is the 3p counterpart, with series named "3p".
                case CHOIX_OA.P3:
                    Resultats.Titre = "Fonction d'onde 3p - partie radiale";
                    switch (RepresentationOA)
                    {
                        case REPRESENTATION_OA.PSI:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI, "");
                            Resultats.Series.Add(new ADSerie { Name = "3p", Points = psi_3p(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.PSI2:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI2, "");
                            Resultats.Series.Add(new ADSerie { Name = "3p", Points = psi2_3p(10.0, 0.1) });
                            break;
                        case REPRESENTATION_OA.DPR:
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.DPR, "");
                            Resultats.Series.Add(new ADSerie { Name = "3p", Points = dpr_3p(10.0, 0.1) });
                            break;
                        default:
                            break;
                    }
                    break;
                // The combined case adds three series in the order 1s, 2s, 3s; all share the y
                // quantity set just before them, so one axis serves all three.
                case CHOIX_OA.S1S2S3:
                    {
                        Resultats.Titre = "Fonctions d'onde 1s, 2s, 3s";
                        switch (RepresentationOA)
                        {
                            case REPRESENTATION_OA.PSI:
                                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI, "");
                                // Each series keeps its own name so the plot can tell the three
                                // curves apart; their x values are identical.
                                Resultats.Series.Add(new ADSerie { Name = "1s", Points = psi_1s(10.0, 0.1) });
                                Resultats.Series.Add(new ADSerie { Name = "2s", Points = psi_2s(10.0, 0.1) });
                                Resultats.Series.Add(new ADSerie { Name = "3s", Points = psi_3s(10.0, 0.1) });
                                break;
                            case REPRESENTATION_OA.PSI2:
                                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PSI2, "");
                                Resultats.Series.Add(new ADSerie { Name = "1s", Points = psi2_1s(10.0, 0.1) });
                                Resultats.Series.Add(new ADSerie { Name = "2s", Points = psi2_2s(10.0, 0.1) });
                                Resultats.Series.Add(new ADSerie { Name = "3s", Points = psi2_3s(10.0, 0.1) });
                                break;
                            case REPRESENTATION_OA.DPR:
                                // With DPR the three curves all start at (0, 0) because of the r²
                                // factor.
                                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.DPR, "");
                                Resultats.Series.Add(new ADSerie { Name = "1s", Points = dpr_1s(10.0, 0.1) });
                                Resultats.Series.Add(new ADSerie { Name = "2s", Points = dpr_2s(10.0, 0.1) });
                                Resultats.Series.Add(new ADSerie { Name = "3s", Points = dpr_3s(10.0, 0.1) });
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                // Any other ChoixOA sets no title and adds no series; the return value is the
                // same.
                default:
                    break;
            }
            return new Tuple<bool, string>(true, "");
        }
    }
}
