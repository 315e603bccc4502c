/*
 * Tracks the amount of one species in a titration simulation: its beaker and burette
 * contributions, its starting amount and its per-point results. Recalcul sets N from the poured
 * volume. Each solved point is appended through AddN, which keeps NFinal and LogAFinal aligned by
 * point index for Concentration and Grandeur to read back. Composition is a '#'-separated list of
 * symbol:count entries that Stoechiometrie and Symbols parse.
 */
using Classification;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using JalteNex;

namespace ChimSol {
    public class QuantiteEspeceAq {
        public string Espece {
            get; set;
        }
        public double NBecher {
            get; set; // Matière apportée au Becher
        }
        public double NBurette { //mmol.L-1
            get; set; // si mmol.L-1 de titrant burette
        }
        public double N {
            get; set; // Matière initiale = Au point 0
        }
        public List<double> NFinal {
            get; private set; // Matière finale pour les différents points de la simulation. Index=point=de 0 à N
        }
        public List<double> LogAFinal {
            get; private set; // Idem pour le logA
        }
        public double NMin {
            get; set;
        }
        public double NMax {
            get; set; // Pour calcul Matière Scanning
        }
        public ETAT Etat {
            get; set;
        }
        public string Composition {
            get; set;
        }
        public bool ImposeUse {
            get; set;
        }
        public double ValeurImpose {
            get; set; // Valeur imposée par l'utilisateur
        }
        /// <summary>
        /// Factor used by Grandeur. It is left at 0 unless the constructor receives one, and while
        /// it is 0 Grandeur returns 0.
        /// </summary>
        private double grandeurMolaire = 0;

        public QuantiteEspeceAq() {
            Espece = "";
            NMin = NMax = N = 0.1;
            NFinal = new List<double>();
            LogAFinal = new List<double>();
            Composition = "";
            Etat = ETAT.SOLUTION;
            ImposeUse = false;
            NBurette = NBecher = 0;
            grandeurMolaire = 0;
        }

        public QuantiteEspeceAq(string espece, string comp, ETAT etat, double nBecher, double nBurette, bool flagRedox, double gMolaire = 0, double valeurImpose = 0) {
            Espece = espece;
            string chargestr = "";
            NMin = NMax = N = 0; // Matière initiale
            // For redox species the composition is derived from the species formula and gets an
            // extra EE entry holding its charge. Otherwise the comp argument is used as given.
            if (flagRedox) {
                int charge = ClassificationUtil.GetCharge(espece);
                chargestr = "#EE:" + charge.ToString(); // Automatique
            }
            Composition = flagRedox ? this.parseComposition(espece) + chargestr : comp; //Composition de l'espèce.
            Etat = etat;
            NFinal = new List<double>(); // Matière finale
            LogAFinal = new List<double>(); // Matière finale
            NBecher = nBecher;
            NBurette = nBurette;
            grandeurMolaire = gMolaire;
            // A valeurImpose of 0 means nothing is imposed, so ImposeUse is false and ValeurImpose
            // keeps its default. An imposed value of exactly 0 cannot be expressed.
            ImposeUse = (valeurImpose != 0);
            if (valeurImpose != 0) {
                ValeurImpose = valeurImpose;
            }
        }

        public QuantiteEspeceAq(QuantiteEspeceAq other) {
            Espece = other.Espece;
            N = other.N;
            NMin = other.NMin;
            NMax = other.NMax;
            Composition = other.Composition;
            Etat = other.Etat;
            // The result lists are copied into new lists, so later AddN calls on either object
            // leave the other unchanged.
            NFinal = new List<double>(other.NFinal);
            LogAFinal = new List<double>(other.LogAFinal);
            ImposeUse = other.ImposeUse;
            ValeurImpose = other.ValeurImpose;
            NBurette = other.NBurette;
            NBecher = other.NBecher;
            grandeurMolaire = other.grandeurMolaire;
        }

        /// <summary>
        /// Example: NBecher 0.1, NBurette 0.1 and vVerse 10 give N = 0.1 + 0.1·10/1000 = 0.101.
        /// NMin and NMax are not touched.
        /// </summary>
        public double Recalcul(double vVerse) {
            N = NBecher + NBurette * vVerse / 1000;
            return N;
        }
        private string parseComposition(string espece) {
            string Comp = "";
            if (!string.IsNullOrEmpty(espece)) {
                Comp = ClassificationUtil.CompositionWithAlias(ChimSolUtil.Alias, espece, false);
            }
            return Comp;
        }
        /// <summary>
        /// Scans every entry and matches the symbol case-insensitively; the last match wins, and 0
        /// is returned when nothing matches. With Composition "C:2#H:6#O:1", Stoechiometrie("h")
        /// gives 6. Dots are turned into commas before parsing with the current culture.
        /// </summary>
        public double Stoechiometrie(string symbol) {
            double stoechio = 0;
            foreach (string s in Composition.Split('#')) {
                string[] t = s.Split(':');
                if (t[0].ToUpper() == symbol.ToUpper()) {
                    stoechio = double.Parse(t[1].Replace(".", ","));
                }
            }
            return stoechio;
        }

        /// <summary>
        /// An empty Composition yields one empty symbol, because splitting an empty string returns
        /// a single empty entry.
        /// </summary>
        public StringCollection Symbols() {
            StringCollection symbols = new StringCollection();
            foreach (string s in Composition.Split('#')) {
                string[] t = s.Split(':');
                symbols.Add(t[0]);
            }
            return symbols;
        }
        public double Grandeur(int pt, double vTotal) {
            return grandeurMolaire * Concentration(pt, vTotal);
        }
        public double Concentration(int pt, double vTotal) {
            // Points outside the recorded range give 0. Otherwise the stored amount is scaled by
            // 1000/vTotal, so 0.002 with vTotal 20 gives 0.1.
            if (pt < 0 || pt >= this.NFinal.Count) return 0;
                return NFinal[pt] * 1000 / vTotal;
        }

        public void AddN(double n, double vTotal) {
            NFinal.Add(n); // Matière finale
            // Solutions store log10 of the concentration, so n = 0 gives negative infinity. For
            // other states the stored value is 0 for a nonzero amount and positive infinity when
            // the amount is 0.
            if (Etat == ETAT.SOLUTION) {
                LogAFinal.Add(Math.Log10(n * 1000 / vTotal));
            } else {
                LogAFinal.Add((n == 0) ? double.PositiveInfinity : 0); // Evite calcul inutile
            }
        }
    }
}
