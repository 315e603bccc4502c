/*
 * Stores one aqueous reaction as a constant plus three index-aligned lists of species, signed
 * coefficients and states. The properties are get-only, so each instance is fixed once built. Only
 * the default constructor leaves Valide false, with empty lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using JalteNex;

namespace ChimSol {
    public class ReactionAqEntry {
        public bool Valide {
            get;
        }
        public double K0 {
            get; // LogK ou E°
        }
        public StringCollection EspeceListe {
            get;
        }
        public List<double> CoeffStoechio { // 1  -1/2 -3/2 2 etc
            get;
        }
        public List<ETAT> EtatListe {
            get;
        }
        public ReactionAqEntry() {
            Valide = false;
            EspeceListe = new StringCollection();
            EtatListe = new List<ETAT>();
            CoeffStoechio = new List<double>();
        }
        /// <summary>
        /// The first two species are always added. Each later species is added only if its name is
        /// non-empty, and its coefficient and state go in at the same index. If esp3 is empty but
        /// esp4 is given, esp4 takes index 2.
        /// </summary>
        public ReactionAqEntry(double k,
            string esp1, double nu1, ETAT etat1,
            string esp2, double nu2, ETAT etat2,
            string esp3 = "", double nu3= 0, ETAT etat3= ETAT.SOLUTION,
            string esp4 = "", double nu4 = 0, ETAT etat4 = ETAT.SOLUTION,
            string esp5 = "", double nu5 = 0, ETAT etat5 = ETAT.SOLUTION
            ) {
            /*   nu est un coefficient dans la demi-équation rédox écrite
             *         E° esp1 + nu2 esp2  =0
            ou         LogK esp1 + nu2 esp2  =0
            et il peut-être positif ou négatif
            */
            K0 = k;
            EspeceListe = new StringCollection() { esp1, esp2 };
            EtatListe = new List<ETAT>() { etat1, etat2 };
            CoeffStoechio = new List<double>() { nu1, nu2 };
            if (!string.IsNullOrEmpty(esp3)) {
                EspeceListe.Add(esp3);
                EtatListe.Add(etat3);
                CoeffStoechio.Add(nu3);
            }
            if (!string.IsNullOrEmpty(esp4)) {
                EspeceListe.Add(esp4);
                EtatListe.Add(etat4);
                CoeffStoechio.Add(nu4);
            }
            if (!string.IsNullOrEmpty(esp5)) {
                EspeceListe.Add(esp5);
                EtatListe.Add(etat5);
                CoeffStoechio.Add(nu5);
            }
            Valide = true;
        }
        /// <summary>
        /// The inputs are copied into new collections, but the three lengths are not compared, so
        /// index alignment depends on the caller.
        /// </summary>
        public ReactionAqEntry(double k, StringCollection especes, List<double> coeff, List<ETAT> etat) {
            K0 = k;
            Valide = true;
            EspeceListe = new StringCollection();
            foreach (String esp in especes) EspeceListe.Add(esp);
            EtatListe = new List<ETAT>(etat);
            CoeffStoechio = new List<double>(coeff);
        }
        /// <summary>
        /// Copies each list into a new collection, so the copy shares no list with other.
        /// </summary>
        public ReactionAqEntry(ReactionAqEntry other) {
            K0 = other.K0;
            Valide = other.Valide;
            EspeceListe = new StringCollection();
            foreach (string s in other.EspeceListe) EspeceListe.Add(s);
            EtatListe = new List<ETAT>(other.EtatListe);
            CoeffStoechio = new List<double>(other.CoeffStoechio);
        }
    }
}
