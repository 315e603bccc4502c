/*
 * Computes current–potential curves for a list of redox couples and turns them into plotted
 * series. CinRedoxUtil holds the rate laws: an exponential anodic and cathodic term per couple,
 * optionally limited by diffusion rate constants and shifted by overpotentials, plus a fixed law
 * for water. Each DataCinRedox turns its equation data and current activities into a current
 * density J(E, pH), and DataCinRedoxListe sums or separates these over a potential range into
 * ADSerie curves. For titration studies, PrepareDosage saves each couple's activities, Dosage
 * rescales them by formulas in x, and ResetDosage restores them, so these three must be called in
 * that order around any sampling. DataCinRedox and DataCinRedoxListe serialize to '$'- and
 * '#'-delimited strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalcEngine;
using Simulation;
using JalteNex;
using Classification;

namespace ChimSol
{
    /// <summary>
    /// Holds per-electrode options. The three arrays are sized from kNbElectrodeCinRedox when an
    /// instance is built, so changing that static later leaves existing instances at their old
    /// length. New arrays start all false and all zero.
    /// </summary>
    public class OptionCinRedox
    {
        public ETUDE_CINREDOX Etude
        {
            get;
            set;
        }
        public bool[] FlagSomme
        {
            get;
            set;
        }
        public bool[] FlagEau
        {
            get;
            set;
        }
        public double[] Surface
        {
            get;
            set;
        }
        public OptionCinRedox()
        {
            Etude = ETUDE_CINREDOX.I_E;
            FlagSomme = new bool[CinRedoxUtil.kNbElectrodeCinRedox];
            FlagEau = new bool[CinRedoxUtil.kNbElectrodeCinRedox];
            Surface = new double[CinRedoxUtil.kNbElectrodeCinRedox];
        }
    }

    public static class CinRedoxUtil
    {
        /// <summary>
        /// Computes the anodic density as j0 × CRed^|nuRed| × exp(40(1−alpha)n(E−E0)), multiplied
        /// by CAutre^nuAutre only when nuAutre is positive. At E = E0 with CRed = 1 and nuAutre ≤
        /// 0, the result is exactly j0. With CRed = 0 and nuRed ≠ 0 it is 0, which is how callers
        /// switch the anodic branch off.
        /// </summary>
        public static double JAnodique(double E, double E0, int n, double j0, double alpha, double CRed, double CAutre, double nuRed, double nuAutre)
        {
            double j = j0 * Math.Pow(CRed, Math.Abs(nuRed)) * Math.Exp(40 * (1 - alpha) * n * (E - E0));
            if (nuAutre > 0)
                j = j * Math.Pow(CAutre, nuAutre);
            return j;
        }
        /// <summary>
        /// Uses the same law with the potential shifted by etaOx. The exponent takes E − etaOx −
        /// E0, so a positive etaOx moves the anodic wave up by etaOx.
        /// </summary>
        public static double JAnodique(double E, double E0, int n, double j0, double alpha,
                                        double etaOx, double CRed, double CAutre, double nuRed, double nuAutre)
        {
            double j = j0 * Math.Pow(CRed, Math.Abs(nuRed)) * Math.Exp(40 * (1 - alpha) * n * (E - etaOx - E0));
            if (nuAutre > 0)
                j = j * Math.Pow(CAutre, nuAutre);
            return j;
        }

        /// <summary>
        /// Returns the cathodic density as a negative value: −j0 × COx^|nuOx| ×
        /// exp(−40·alpha·n(E−E0)), times CAutre^|nuAutre| only when nuAutre is negative. Both laws
        /// share E0 and alpha, so at E = E0 with unit concentrations and nuAutre = 0 the two terms
        /// cancel in J.
        /// </summary>
        public static double JCathodique(double E, double E0, int n, double j0, double alpha, double COx, double CAutre, double nuOx, double nuAutre)
        {
            double j = -j0 * Math.Pow(COx, Math.Abs(nuOx)) * Math.Exp(-40 * alpha * n * (E - E0));
            if (nuAutre < 0)
                j = j * Math.Pow(CAutre, Math.Abs(nuAutre));
            return j;
        }
        /// <summary>
        /// The overpotential enters as |etaRed|, so its sign does not matter: the cathodic wave
        /// always moves to lower potentials by that amount.
        /// </summary>
        public static double JCathodique(double E, double E0, int n, double j0, double alpha, double etaRed, double COx, double CAutre, double nuOx, double nuAutre)
        {
            double j = -j0 * Math.Pow(COx, Math.Abs(nuOx)) * Math.Exp(-40 * alpha * n * (E + Math.Abs(etaRed) - E0));
            if (nuAutre < 0)
                j = j * Math.Pow(CAutre, Math.Abs(nuAutre));
            return j;
        }

        /// <summary>
        /// Net density is the anodic term plus the negative cathodic term, so the sign of the
        /// result shows which process dominates at E.
        /// </summary>
        public static double J(double E, double E0, int n, double j0, double alpha, double COx, double CRed, double CAutre, double nuOx, double nuRed, double nuAutre)
        {
            return JAnodique(E, E0, n, j0, alpha, CRed, CAutre, nuRed, nuAutre) + JCathodique(E, E0, n, j0, alpha, COx, CAutre, nuOx, nuAutre);
        }
        public static double J(double E, double E0, int n, double j0, double alpha, double etaOx, double etaRed, double COx, double CRed, double CAutre, double nuOx, double nuRed, double nuAutre)
        {
            return JAnodique(E, E0, n, j0, alpha, etaOx, CRed, CAutre, nuRed, nuAutre) + JCathodique(E, E0, n, j0, alpha, etaRed, COx, CAutre, nuOx, nuAutre);
        }

        /// <summary>
        /// Combines kinetics and diffusion as a sum of resistances. j1 is the kinetic density for a
        /// unit exchange density, and denom adds, for each positive rate constant, that side's
        /// exponential divided by k/1000. Far on the anodic side, with nuAutre = 0, the current
        /// levels off near CRed·kOx/1000; the cathodic side levels off near −COx·kRed/1000. A
        /// constant of 0 or less adds no term and so no plateau. With every constant off, the
        /// result reduces to j0·j1.
        /// </summary>
        public static double JDiff(double E, double E0, int n, double j0, double alpha, double COx, double CRed, double CAutre, double nuOx, double nuRed, double nuAutre,
                                                        double kOx, double kRed, double kAutre)
        {
            double j1 = CinRedoxUtil.J(E, E0, n, 1, alpha, COx, CRed, CAutre, nuOx, nuRed, nuAutre);
            double denom = 1.0 / j0;
            if (kOx > 0) denom += Math.Exp(40 * (1 - alpha) * n * (E - E0)) / (kOx / 1000);
            if (kRed > 0) denom += Math.Exp(-40 * alpha * n * (E - E0)) / (kRed / 1000);
            if (nuAutre > 0 && kAutre > 0) denom += Math.Exp(40 * (1 - alpha) * n * (E - E0)) / (kAutre / 1000);
            if (nuAutre < 0 && kAutre > 0) denom += Math.Exp(-40 * alpha * n * (E - E0)) / (kAutre / 1000);
            return j1 / denom;
        }
        /// <summary>
        /// Uses the rate constants as given, without the /1000. j1 ignores etaOx and etaRed; the
        /// overpotentials act only through the first denominator term, which takes the anodic form
        /// when j1 is positive and the cathodic form with |etaRed| otherwise. A larger
        /// overpotential therefore lowers the effective exchange density on the side the current
        /// flows: etaOx = 0.1, alpha = 0.5 and n = 1 divide it by exp(2) ≈ 7.4.
        /// </summary>
        public static double JDiff(double E, double E0, int n, double j0, double alpha, double etaOx, double etaRed, double COx, double CRed, double CAutre, double nuOx, double nuRed, double nuAutre,
                                                        double kOx, double kRed, double kAutre)
        {
            double j1 = CinRedoxUtil.J(E, E0, n, 1, alpha, COx, CRed, CAutre, nuOx, nuRed, nuAutre);
            double denom = (j1 > 0) ? 1.0 / (j0 * Math.Exp(-40 * (1 - alpha) * n * etaOx)) : 1.0 / (j0 * Math.Exp(-40 * alpha * n * Math.Abs(etaRed)));

            if (kOx > 0) denom += Math.Exp(40 * (1 - alpha) * n * (E - E0)) / kOx;
            if (kRed > 0) denom += Math.Exp(-40 * alpha * n * (E - E0)) / kRed;
            if (nuAutre > 0 && kAutre > 0) denom += Math.Exp(40 * (1 - alpha) * n * (E - E0)) / kAutre;
            if (nuAutre < 0 && kAutre > 0) denom += Math.Exp(-40 * alpha * n * (E - E0)) / kAutre;
            return j1 / denom;
        }

        /// <summary>
        /// Water oxidation uses E0 = 1.23 − 0.06·pH (0.81 at pH 7), n = 4, j0 = 1e−12 and alpha
        /// 0.48. COx = 0 with nuOx = 1 zeroes the cathodic term, so only the anodic branch remains.
        /// </summary>
        public static double JOxydationEau(double E, double pH)
        {
            return CinRedoxUtil.J(E, 1.23 - 0.06 * pH, 4, 1.0e-12, 0.48, 0, 1, 0, 1, 1, 0);
        }
        /// <summary>
        /// Water reduction uses E0 = −0.06·pH (−0.42 at pH 7), n = 2 and alpha 0.58. CRed = 0
        /// zeroes the anodic term, leaving a purely negative current.
        /// </summary>
        public static double JReductionEau(double E, double pH)
        {
            return CinRedoxUtil.J(E, -0.06 * pH, 2, 1.0e-12, 0.58, 1, 0, 0, 1, 1, 0);
        }
        /// <summary>
        /// Adds both water branches. No diffusion limit applies, so the result grows exponentially
        /// at both ends of the potential window.
        /// </summary>
        public static double JEau(double E, double pH)
        {
            return JOxydationEau(E, pH) + JReductionEau(E, pH);
        }

        /// <summary>
        /// Evaluates −3 − (1−alpha)·n·50·etaOx/ln 10, with alpha from GetAlphaFromEta. For example,
        /// n = 1 and etaOx = etaRed = 0.2 give alpha 0.5 and −3 − 5/2.303 ≈ −5.17. With both
        /// overpotentials 0 the result stays −3. With only etaRed nonzero, alpha is 0.5 and the
        /// etaOx term vanishes, so the result is also −3.
        /// </summary>
        public static double GetLogJ0FromEta(int nNernst, double etaOx, double etaRed)
        {
            double logj = -3;
            if (etaOx != 0 || etaRed != 0)
            {
                double alpha = GetAlphaFromEta(etaOx, etaRed);
                logj = Math.Log10(Math.Exp(Math.Log(Math.Pow(10, logj)) - (1 - alpha) * nNernst * 50 * etaOx));
            }

            return logj;
        }
        /// <summary>
        /// alpha is the oxidation share of the total overpotential: 0.3 and 0.1 give 0.75. If
        /// either value is 0, the default 0.5 is kept.
        /// </summary>
        public static double GetAlphaFromEta(double etaOx, double etaRed)
        {
            double alpha = 0.5;
            if (etaOx != 0 && etaRed != 0)
                alpha = etaOx / (etaOx + etaRed);
            return alpha;
        }
        /// <summary>
        /// Inverts GetLogJ0FromEta for the oxidation side: etaOx = ln(10^(−3 − logJ)) /
        /// ((1−alpha)·n·50). A logJ of −5.17 with alpha 0.5 and n = 1 gives back about 0.2. A logJ
        /// of −3 gives 0, and a logJ above −3 gives a negative value.
        /// </summary>
        public static double GetEtaOxFromLogJ0(int nNernst, double logJ, double alpha)
        {
            double jlim = -3;
            return Math.Log(Math.Pow(10, jlim - logJ)) / ((1 - alpha) * nNernst * 50);
        }
        /// <summary>
        /// The two minus signs cancel, so this divides by alpha·n·50. With alpha 0.5 it returns the
        /// same value as GetEtaOxFromLogJ0.
        /// </summary>
        public static double GetEtaRedFromLogJ0(int nNernst, double logJ, double alpha)
        {
            double jlim = -3;
            return -Math.Log(Math.Pow(10, jlim - logJ)) / (-alpha * nNernst * 50);
        }

        public static List<ComboBoxItemCinRedox> ComboCinRedox()
        {
            List<ComboBoxItemCinRedox> list = new List<ComboBoxItemCinRedox>() {new ComboBoxItemCinRedox(ETUDE_CINREDOX.I_E),
                                                                                new ComboBoxItemCinRedox(ETUDE_CINREDOX.J_E),
                                                                                new ComboBoxItemCinRedox(ETUDE_CINREDOX.E_I),
                                                                                new ComboBoxItemCinRedox(ETUDE_CINREDOX.E_J),
                                                                                new ComboBoxItemCinRedox(ETUDE_CINREDOX.I_X),
                                                                                new ComboBoxItemCinRedox(ETUDE_CINREDOX.E_X)
                                                                               };
            return list;
        }

        /// <summary>
        /// These labels must stay identical to the case strings in StringToCinRedox, because that
        /// method matches them exactly to read a choice back.
        /// </summary>
        public static string CinRedoxToString(ETUDE_CINREDOX etude)
        {
            string s = "?";
            switch (etude)
            {
                case ETUDE_CINREDOX.I_E:
                    s = "Intensité - potentiel";
                    break;
                case ETUDE_CINREDOX.J_E:
                    s = "Densité de courant - potentiel";
                    break;
                case ETUDE_CINREDOX.E_I:
                    s = "Potentiel - intensité";
                    break;
                case ETUDE_CINREDOX.E_J:
                    s = "Potentiel - densité de courant";
                    break;
                case ETUDE_CINREDOX.I_X:
                    s = "Intensité - avancement";
                    break;
                case ETUDE_CINREDOX.E_X:
                    s = "Potentiel - avancement";
                    break;
                default:
                    s = "?";
                    break;
            }
            return s;
        }
        /// <summary>
        /// Matching is exact, including case and accents. Null or any other string gives I_E.
        /// </summary>
        public static ETUDE_CINREDOX StringToCinRedox(string s)
        {
            ETUDE_CINREDOX etude = ETUDE_CINREDOX.I_E;
            if (s != null)
            {
                switch (s)
                {
                    case "Intensité - potentiel":
                        etude = ETUDE_CINREDOX.I_E;
                        break;
                    case "Densité de courant - potentiel":
                        etude = ETUDE_CINREDOX.J_E;
                        break;
                    case "Potentiel - intensité":
                        etude = ETUDE_CINREDOX.E_I;
                        break;
                    case "Potentiel - densité de courant":
                        etude = ETUDE_CINREDOX.E_J;
                        break;
                    case "Intensité - avancement":
                        etude = ETUDE_CINREDOX.I_X;
                        break;
                    case "Potentiel - avancement":
                        etude = ETUDE_CINREDOX.E_X;
                        break;
                    default:
                        break;
                }
            }
            return etude;
        }

        /// <summary>
        /// This static is public and writable, and OptionCinRedox reads it each time an instance is
        /// built to size its arrays.
        /// </summary>
        public static int kNbElectrodeCinRedox = 3;
    }

    /// <summary>
    /// Dosage overwrites the three Activite properties in place, so during a titration they hold
    /// the scaled values until ResetDosage restores them.
    /// </summary>
    public class DataCinRedox : EquationRedox
    {
        public double ActiviteOx
        {
            get;
            set;
        }
        public double ActiviteRed
        {
            get;
            set;
        }
        public double ActiviteAutre
        {
            get;
            set;
        }
        public string FonctionDosageOx
        {
            get;
            set;
        }
        public string FonctionDosageRed
        {
            get;
            set;
        }
        public string FonctionDosageAutre
        {
            get;
            set;
        }

        public DataCinRedox()
        {
            ActiviteRed = ActiviteAutre = ActiviteOx = 1;
            FonctionDosageOx = "1";
            FonctionDosageRed = "1";
            FonctionDosageAutre = "1";
        }
        public DataCinRedox(DataCinRedox other)
            : base(other)
        {
            ActiviteOx = other.ActiviteOx;
            ActiviteRed = other.ActiviteRed;
            ActiviteAutre = other.ActiviteAutre;
            FonctionDosageOx = other.FonctionDosageOx;
            FonctionDosageRed = other.FonctionDosageRed;
            FonctionDosageAutre = other.FonctionDosageAutre;
        }
        public DataCinRedox(EquationRedox equationRedox, double aOx = 1, double aRed = 1, double aAutre = 1,
                            string fonctionOx = "1", string fonctionRed = "1", string fonctionAutre = "1")
            : base(equationRedox)
        {
            ActiviteOx = aOx;
            ActiviteRed = aRed;
            ActiviteAutre = aAutre;
            FonctionDosageOx = fonctionOx;
            FonctionDosageRed = fonctionRed;
            FonctionDosageAutre = fonctionAutre;
        }
        public DataCinRedox(int equationRedoxId)
        {
            // Equation fields come from ChimSolDB through InitialiseWith. The activities and
            // formulas are then set to 1 and "1", so nothing stored with the equation overrides
            // them.
            InitialiseWith(ChimSolDB.EquationRedoxByEquationRedoxID(equationRedoxId));
            ActiviteOx = 1;
            ActiviteRed = 1;
            ActiviteAutre = 1;
            FonctionDosageOx = "1";
            FonctionDosageRed = "1";
            FonctionDosageAutre = "1";
        }
        public DataCinRedox(String fromCollection)
        {
            // Unlike the other constructors, this one sets no defaults before parsing. If the
            // string has fewer than 19 fields, the activities stay 0 and the formulas stay null.
            FromCollection(fromCollection);
        }
        /// <summary>
        /// Reads back the 19 '$'-separated fields that ToCollection writes, in the same order: the
        /// equation is loaded from the database by its ID, then the stored values replace its
        /// own. A string with fewer fields leaves the data untouched.
        /// </summary>
        public void FromCollection(String sys)
        {
            String[] items = StringUtil.DecompileString(sys, "$");
            if (items == null || items.Count() < 19)
                return;
            // Loading the equation first lets the fields below overwrite what the database holds.
            // Parsing uses the current culture, as ToString does in ToCollection. A malformed
            // field throws, with the fields before it already changed.
            InitialiseWith(ChimSolDB.EquationRedoxByEquationRedoxID(int.Parse(items[0])));
            DataCinRedox = (items[1] == "1");
            E0 = double.Parse(items[2]);
            LogJ0 = double.Parse(items[3]);
            Alpha = double.Parse(items[4]);
            EtaOx = double.Parse(items[5]);
            EtaRed = double.Parse(items[6]);
            CourantDiffusionOx = double.Parse(items[7]);
            CourantDiffusionRed = double.Parse(items[8]);
            CourantDiffusionAutre = double.Parse(items[9]);
            PotentielFlade = double.Parse(items[10]);
            IntensiteFlade = double.Parse(items[11]);
            // The stored code is the enum's underlying value, written by the cast in ToCollection,
            // and is read back with a cast rather than through CinetiqueReactionFromInt.
            CinetiqueReaction = (CINETIQUEREACTION)int.Parse(items[12]);
            ActiviteOx = double.Parse(items[13]);
            ActiviteRed = double.Parse(items[14]);
            ActiviteAutre = double.Parse(items[15]);
            FonctionDosageOx = items[16];
            FonctionDosageRed = items[17];
            FonctionDosageAutre = items[18];
        }
        /// <summary>
        /// The dosage formulas are copied verbatim, so a '$' inside one would shift every later
        /// field on reading. Inside a DataCinRedoxListe string they must also contain no '#'.
        /// </summary>
        public void ToCollection(out String sys)
        {
            sys = "";
            sys += EquationRedoxID.ToString();
            sys += "$";
            sys += DataCinRedox ? "1" : "0";
            sys += "$";
            sys += E0.ToString();
            sys += "$";
            sys += LogJ0.ToString();
            sys += "$";
            sys += Alpha.ToString();
            sys += "$";
            sys += EtaOx.ToString();
            sys += "$";
            sys += EtaRed.ToString();
            sys += "$";
            sys += CourantDiffusionOx.ToString();
            sys += "$";
            sys += CourantDiffusionRed.ToString();
            sys += "$";
            sys += CourantDiffusionAutre.ToString();
            sys += "$";
            sys += PotentielFlade.ToString();
            sys += "$";
            sys += IntensiteFlade.ToString();
            sys += "$";
            sys += ((int)CinetiqueReaction).ToString();
            sys += "$";
            sys += ActiviteOx.ToString();
            sys += "$";
            sys += ActiviteRed.ToString();
            sys += "$";
            sys += ActiviteAutre.ToString();
            sys += "$";
            sys += FonctionDosageOx;
            sys += "$";
            sys += FonctionDosageRed;
            sys += "$";
            sys += FonctionDosageAutre;
        }

        /// <summary>
        /// With IntensiteFlade positive, the density follows a three-range passivation profile.
        /// Otherwise it uses the overpotential form of JDiff with j0 = 1 and alpha 0.5, so LogJ0
        /// and Alpha do not enter that branch. There the kinetics come only from EtaOx, EtaRed and
        /// the diffusion constants.
        /// </summary>
        public double J(double E, double pH)
        {
            double dpot = 0.2;
            if (IntensiteFlade > 0)
            {
                double Eappareil = 0.1;
                // Between PotentielFlade − 0.2 and PotentielFlade, the current follows a
                // logarithmic ramp. coef makes coef·0.1 equal tanh(0.05), so the log term reaches
                // exactly ±Eappareil at the ends of the range. The current rises from 0 at the
                // lower end, through IntensiteFlade/2000 at the midpoint, to IntensiteFlade/1000
                // at PotentielFlade. Above PotentielFlade, only water oxidation is returned.
                double coef = 2 * (Math.Exp(Eappareil) - 1) / ((Math.Exp(Eappareil) + 1) * dpot);
                // Below the ramp, JDiff runs with CRed = 0 and nuRed = 1, which zeroes the anodic
                // term. Only the reduction current of ActiviteOx flows, limited by the diffusion
                // constants.
                if (E < (PotentielFlade - dpot))
                    return CinRedoxUtil.JDiff(E, E0, NNernst, Math.Pow(10, LogJ0), Alpha, ActiviteOx, 0, 0, 1, 1, 0, CourantDiffusionOx, CourantDiffusionRed, CourantDiffusionAutre);
                else
                    if (E < PotentielFlade)
                        return IntensiteFlade / 2000 * (1 + 1 / Eappareil * Math.Log((1 + coef * (E - PotentielFlade + dpot / 2)) / (1 - coef * (E - PotentielFlade + dpot / 2))));
                    else
                        return CinRedoxUtil.JOxydationEau(E, pH);
            }
            else
                return CinRedoxUtil.JDiff(E, E0, NNernst, Math.Pow(10, 0), 0.5, EtaOx, EtaRed, ActiviteOx, ActiviteRed, ActiviteAutre, CoeffOx, CoeffRed, CoeffAutre,
                                        CourantDiffusionOx, CourantDiffusionRed, CourantDiffusionAutre);
        }

        /// <summary>
        /// PrepareDosage sets this state: the activities to restore and scale, the before/after
        /// formulas for each species, and the evaluator holding x. It stays unset until
        /// PrepareDosage runs, and Dosage reads the evaluator, so calling Dosage first fails on a
        /// null reference.
        /// </summary>
        double activiteOx_res;
        double activiteRed_res;
        double activiteAutre_res;
        string fnOx_avant;
        string fnOx_apres;
        string fnRed_avant;
        string fnRed_apres;
        string fnAutre_avant;
        string fnAutre_apres;
        CalcEngine.CalcEngine calculateur;

        /// <summary>
        /// Each formula string is split on ';'. The first part applies for x ≤ 1 and the second for
        /// x &gt; 1, and a missing part becomes "1", meaning no change. For example, "1-x;0" scales
        /// the activity from full at x = 0 to zero at x = 1 and keeps it at zero afterwards.
        /// </summary>
        public void PrepareDosage()
        {
            activiteOx_res = ActiviteOx;
            activiteRed_res = ActiviteRed;
            activiteAutre_res = ActiviteAutre;

            string[] fnCompileOm = StringUtil.DecompileString(FonctionDosageOx, ";");
            fnOx_avant = fnCompileOm.Count() > 0 ? fnCompileOm[0] : "1";
            fnOx_apres = fnCompileOm.Count() > 1 ? fnCompileOm[1] : "1";

            string[] fnCompileRed = StringUtil.DecompileString(FonctionDosageRed, ";");
            fnRed_avant = fnCompileRed.Count() > 0 ? fnCompileRed[0] : "1";
            fnRed_apres = fnCompileRed.Count() > 1 ? fnCompileRed[1] : "1";

            string[] fnCompileAutre = StringUtil.DecompileString(FonctionDosageAutre, ";");
            fnAutre_avant = fnCompileAutre.Count() > 0 ? fnCompileAutre[0] : "1";
            fnAutre_apres = fnCompileAutre.Count() > 1 ? fnCompileAutre[1] : "1";

            calculateur = new CalcEngine.CalcEngine();
            calculateur.Variables.Add("x", 0);
        }
        public void ResetDosage()
        {
            ActiviteOx = activiteOx_res;
            ActiviteRed = activiteRed_res;
            ActiviteAutre = activiteAutre_res;
        }
        /// <summary>
        /// Each activity becomes its saved value times its formula evaluated at x, so repeated
        /// calls never compound. With ActiviteOx saved as 0.1 and the formula "1-x", Dosage(0.25)
        /// sets 0.075 and Dosage(0.5) sets 0.05.
        /// </summary>
        public void Dosage(double x)
        {
            calculateur.Variables["x"] = x;

            ActiviteOx = activiteOx_res * (double)(calculateur.Parse(x <= 1 ? fnOx_avant : fnOx_apres));
            ActiviteRed = activiteRed_res * (double)(calculateur.Parse(x <= 1 ? fnRed_avant : fnRed_apres));
            ActiviteAutre = activiteAutre_res * (double)(calculateur.Parse(x <= 1 ? fnAutre_avant : fnAutre_apres));
        }
    }

    /// <summary>
    /// Holds the couples drawn together, with the electrode Surface (default 1) and pH (default 7)
    /// shared by every curve.
    /// </summary>
    public class DataCinRedoxListe : List<DataCinRedox>
    {
        public double Surface
        {
            get;
            set;
        }
        public double PH
        {
            get;
            set;
        }

        public DataCinRedoxListe() : base()
        {
            Effacer();
        }
        /// <summary>
        /// Each couple is a new DataCinRedox built by its copy constructor, not the same object as
        /// in the source list.
        /// </summary>
        public DataCinRedoxListe(DataCinRedoxListe other) : base()
        {
            foreach (DataCinRedox o in other)
            {
                Add(new DataCinRedox(o));
            }
            Surface = other.Surface;
            PH = other.PH;
        }

        public void Effacer()
        {
            this.Clear();
            Surface = 1;
            PH = 7;
        }
        public void SetOption(double surface)
        {
            Surface = surface;
        }
        /// <summary>
        /// With two couples the title reads "Courbes intensité - potentiel des systèmes : Ox1/Red1
        /// ; Ox2/Red2." With none, it is just the base phrase.
        /// </summary>
        public string TitreGraphe
        {
            get
            {
                string titre = "Courbes intensité - potentiel";
                int nbSystemes = this.Count;
                switch (nbSystemes)
                {
                    case 0:
                        break;
                    case 1:
                        titre += " du système : ";
                        break;
                    default:
                        titre += " des systèmes : ";
                        break;
                }
                for (int i = 0; i < this.Count; i++)
                {
                    titre += this[i].FormuleOx;
                    titre += "/";
                    titre += this[i].FormuleRed;
                    titre += (i == this.Count - 1) ? "." : " ; ";
                }
                return titre;
            }
        }

        /// <summary>
        /// Reads Surface and PH from the first two '#' fields and one couple from each remaining
        /// field. Existing couples are kept and the new ones are appended after them. A field with
        /// fewer than 19 '$' parts still adds a couple with default values.
        /// </summary>
        public void FromCollection(String sys)
        {
            String[] items = StringUtil.DecompileString(sys, "#");
            if (items == null || items.Count() < 2)
                return;
            Surface = double.Parse(items[0]);
            PH = double.Parse(items[1]);
            for (int i = 2; i < items.Count(); i++)
            {
                String d = items[i];
                DataCinRedox c = new DataCinRedox();
                c.FromCollection(d);
                Add(c);
            }
        }
        /// <summary>
        /// The layout is Surface#PH#couple1#couple2…, with each couple in its own '$' form.
        /// </summary>
        public void ToCollection(out String sys)
        {
            sys = "";
            sys += Surface.ToString();
            sys += "#";
            sys += PH.ToString();
            for (int i = 0; i < this.Count; i++)
            {
                sys += "#";
                String s;
                this[i].ToCollection(out s);
                sys += s;
            }
        }

        /// <summary>
        /// With flagDosage positive, each value in infoDosage, separated by '/', becomes a
        /// titration step, and one set of curves is added per step; the activities are restored
        /// afterwards. Otherwise one set of curves is drawn for the data as they stand.
        /// </summary>
        public int Simuler(ref ADResultats resultats, ETUDE_CINREDOX etude, double eMin, double eMax, double iMin, double iMax, bool flagSomme, bool flagEau, int flagDosage, string infoDosage)
        // Simulation de toutes les données stockées dans la liste this.
        {
            if (flagDosage > 0)
            { // Données pour dosage
                // Every couple saves its activities before the first step, so each step scales the
                // original values rather than those left by the previous step.
                foreach (DataCinRedox data in this)
                {
                    data.PrepareDosage();
                }
                string[] values = StringUtil.DecompileString(infoDosage, "/");
                foreach (string s in values)
                {
                    // double.Parse uses the current culture. If a step value throws, ResetDosage
                    // is not reached and the activities stay scaled.
                    double d = double.Parse(s);
                    foreach (DataCinRedox data in this)
                    {
                        data.Dosage(d);
                    }
                    // Each step appends its own series, with the same names as the series of the
                    // other steps.
                    Simuler(ref resultats, etude, eMin, eMax, iMin, iMax, flagSomme, flagEau);
                }
                foreach (DataCinRedox data in this)
                {
                    data.ResetDosage();
                }
            }
            else
                Simuler(ref resultats, etude, eMin, eMax, iMin, iMax, flagSomme, flagEau);
            // The return value is always 0.
            return 0;
        }
        private int Simuler(ref ADResultats resultats, ETUDE_CINREDOX etude, double eMin, double eMax, double iMin, double iMax, bool flagSomme, bool flagEau)
        {
            int res = 0;
            // With no couples, only the water curve can be drawn, so nothing is added unless
            // flagEau is set.
            if (Count == 0 && !flagEau)
                return res;

            double e;
            double j = 0;
            // The window is cut into 500 steps. Because the loop runs while e < eMax, about 500
            // points are tried, and none if eMax ≤ eMin, though an empty series is still added.
            double h = (eMax - eMin) / 500;
            e = eMin;

            if (flagSomme)
            {
                ADSerie adSerie = new ADSerie();
                adSerie.Name = "Somme";

                while (e < eMax)
                {
                    j = 0;
                    for (int i = 0; i < Count; i++)
                    {
                        j += this[i].J(e, PH);
                    }
                    if (flagEau)
                    {
                        j += CinRedoxUtil.JEau(e, PH);
                    }
                    // Only the I_E study multiplies by Surface; every other study plots the
                    // density itself. The [iMin, iMax] filter comes after that scaling, so the
                    // bounds are in the plotted unit. Points outside them are dropped, which
                    // leaves gaps rather than clipped values.
                    if (etude == ETUDE_CINREDOX.I_E)
                        j = j * Surface;
                    if (iMin <= j && j <= iMax) adSerie.Add(e, j);
                    e += h;
                }
                resultats.Series.Add(adSerie);
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    e = eMin;
                    ADSerie adSerie = new ADSerie();
                    // In separate mode, each couple gets its own series named Ox/Red, followed by
                    // an optional "Eau" series.
                    adSerie.Name = this[i].OxRedString("/");
                    while (e < eMax)
                    {
                        j = this[i].J(e, PH);
                        if (etude == ETUDE_CINREDOX.I_E)
                            j = j * Surface;
                        if (iMin <= j && j <= iMax) adSerie.Add(e, j);
                        e += h;
                    }
                    resultats.Series.Add(adSerie);
                }
                if (flagEau)
                {
                    e = eMin;
                    ADSerie adSerie = new ADSerie();
                    adSerie.Name = "Eau";
                    while (e < eMax)
                    {
                        j = CinRedoxUtil.JEau(e, PH);
                        if (etude == ETUDE_CINREDOX.I_E)
                            j = j * Surface;
                        if (iMin <= j && j <= iMax) adSerie.Add(e, j);
                        e += h;
                    }
                    resultats.Series.Add(adSerie);
                }
            }
            return res;
        }
        /// <summary>
        /// Unlike Simuler, this always multiplies by Surface, so the dosage methods work in
        /// intensity whatever the study.
        /// </summary>
        private double f(double E, double pH, bool flagEau)
        {
            double j = 0;
            for (int i = 0; i < Count; i++)
            {
                j += this[i].J(E, pH);
            }
            if (flagEau)
            {
                j += CinRedoxUtil.JEau(E, pH);
            }
            j *= Surface;
            return j;
        }
        public void DosageEX(ref ADResultats resultats, double eMin, double eMax, double iMin, double iMax, double iRef, bool flagEau)
        {
            // For each x from 0 to 2 in steps of 0.005, the couples are rescaled and the potential
            // in [eMin, eMax] where the total intensity equals iRef is found by bisection.
            ADSerie adSerie = new ADSerie();
            adSerie.Name = "E=f(x)";
            foreach (DataCinRedox data in this)
            {
                data.PrepareDosage();
            }
            for (double x = 0; x <= 2; x += 0.005)
            {
                foreach (DataCinRedox data in this)
                {
                    data.Dosage(x);
                }

                double a = eMin;
                double fa = f(a, PH, flagEau) - iRef;
                double b = eMax;
                double fb = f(b, PH, flagEau) - iRef;
                const double precision = 0.001;
                // A point is added only when f − iRef changes sign between eMin and eMax;
                // otherwise that x is skipped. Each pass halves [a, b] until it is at most 0.001
                // wide, so a 2 V window takes 11 halvings (2/2048 ≈ 0.00098). The midpoint is then
                // stored.
                if (fa * fb < 0)
                {
                    while ((b - a) > precision)
                    {
                        // Calcul du nouveau milieu de [a,b]
                        double m = (a + b) / 2;
                        double fm = f(m, PH, flagEau) - iRef;

                        // Teste la moitiée des deux intervalles déterminés par a, m, b
                        if (fm * fb > 0)
                        {
                            // la racine est dans l'intervalle [a,m]
                            b = m; fb = fm;
                        }
                        else
                        {
                            // la racine est dans l'intervalle [m,b]
                            a = m;
                        }
                    }
                    adSerie.Add(x, (a + b) / 2);
                }
            }
            // Restores the activities saved by PrepareDosage, leaving the couples as they were
            // before the sweep.
            foreach (DataCinRedox data in this)
            {
                data.ResetDosage();
            }
            resultats.Series.Add(adSerie);
        }
        public void DosageIX(ref ADResultats resultats, double eMin, double eMax, double iMin, double iMax, double eRef, bool flagEau)
        {
            // Runs the same sweep of x but reads the total intensity at the fixed potential eRef.
            // The absolute value is stored, so anodic and cathodic currents both plot as positive.
            ADSerie adSerie = new ADSerie();
            adSerie.Name = "I=f(x)";
            foreach (DataCinRedox data in this)
            {
                data.PrepareDosage();
            }
            for (double x = 0; x <= 2; x += 0.005)
            {
                foreach (DataCinRedox data in this)
                {
                    data.Dosage(x);
                }

                double e = f(eRef, PH, flagEau);
                adSerie.Add(x, Math.Abs(e));
            }
            foreach (DataCinRedox data in this)
            {
                data.ResetDosage();
            }
            resultats.Series.Add(adSerie);
        }
    }
}
