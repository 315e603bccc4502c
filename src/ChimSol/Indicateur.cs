/*
 * Describes a colour indicator: its kind, two limiting colours with display names, limit values, a
 * turning value and a linked species id. The colours are stored as Color values and mirrored as
 * strings through JalteNex.Util. couleur blends the two colours by the share that fraction
 * computes for a given pH from ValeurVirage.
 */
using System;
using System.Windows.Media;

namespace ChimSol {
    public class Indicateur {
        public int IDx {
            get; set;
        }
        public INDICATEUR Nature {
            get; set;
        }
        public String Nom {
            get; set;
        }
        /// <summary>
        /// String view of CouleurBas: reading converts the stored Color, and writing parses the
        /// string and replaces CouleurBas. CouleurNameBas is kept apart and is not changed by this
        /// setter.
        /// </summary>
        public String CouleurBasStr {
            get {
                return JalteNex.Util.ColorToString(CouleurBas);
            }
            set {
                CouleurBas = JalteNex.Util.ColorFromString(value);
            }
        }
        public String CouleurHautStr {
            get {
                return JalteNex.Util.ColorToString(CouleurHaut);
            }
            set {
                CouleurHaut = JalteNex.Util.ColorFromString(value);
            }
        }

        public Color CouleurBas {
            get; set;
        }
        public Color CouleurHaut {
            get; set;
        }
        public String CouleurNameBas {
            get; set;
        }
        public String CouleurNameHaut {
            get; set;
        }
        public double ValeurLimiteHaut {
            get; set;
        }
        public double ValeurLimiteBas {
            get; set;
        }
        public double ValeurVirage {
            get; set;   // Texact pour Acidobasique  et log(K) pour Complexometrique
        }
        public int EspeceID { // Acidobasique, Indicateur lié à une Espece Réversible
            get; set;
        }

        public Indicateur() {
            IDx = 0;
            Nature = INDICATEUR.ACIDE;
            Nom = "indicateur";
            CouleurBas = Colors.Transparent;
            CouleurHaut = Colors.Red;
            CouleurNameBas = "Transparent";
            CouleurNameHaut = "Rouge";
            ValeurLimiteBas = 6;
            ValeurLimiteHaut = 8;
            ValeurVirage = 7;// pH 
            EspeceID = -1;
            ValeurVirage = 0;
            EspeceID = 0; // pour Acidobasique, si EspeceID = 0, indicateur spécial H+ libre

        }

        public Indicateur(Indicateur other) {
            IDx = other.IDx;
            Nature = other.Nature;
            Nom = other.Nom;
            CouleurBas = other.CouleurBas;
            CouleurHaut = other.CouleurHaut;
            CouleurNameBas = other.CouleurNameBas;
            CouleurNameHaut = other.CouleurNameHaut;
            ValeurLimiteBas = other.ValeurLimiteBas;
            ValeurLimiteHaut = other.ValeurLimiteHaut;
            ValeurVirage = other.ValeurVirage;
            EspeceID = other.EspeceID;
        }


        public Indicateur(int idx, INDICATEUR nature, string nom, Color couleurMin, Color couleurMax, string couleurNameMin, string couleurNameMax, double valeurLimiteMin, double valeurLimiteMax, double valeurVirage, int especeID) {
            IDx = idx;
            Nature = nature;
            Nom = nom;
            CouleurBas = couleurMin;
            CouleurHaut = couleurMax;
            CouleurNameBas = couleurNameMin;
            CouleurNameHaut = couleurNameMax;
            ValeurLimiteHaut = valeurLimiteMax;
            ValeurLimiteBas = valeurLimiteMin;
            ValeurVirage = valeurVirage;
            EspeceID = especeID;
        }

        /// <summary>
        /// Two-form split around Ka = 10^ValeurVirage and H = 10^-pH. An indice above 0 returns
        /// Ka·H/(1+Ka·H), and any other indice returns 1/(1+Ka·H), so the two shares sum to 1. With
        /// ValeurVirage 7 at pH 7, Ka·H is 1 and each share is 0.5; at pH 9, Ka·H is 0.01 and the
        /// indice-0 share is about 0.99.
        /// </summary>
        private double fraction(int indice, double pH) {
            double Ka = Math.Pow(10, ValeurVirage);
            double H = Math.Pow(10, -pH);
            double den = 1 + Ka * H;
            double frac = (indice > 0) ? Ka * H : 1;
            return frac / den;
        }
        /// <summary>
        /// The indice-0 share weights CouleurHaut, so the colour moves toward CouleurHaut as pH
        /// rises above ValeurVirage and toward CouleurBas below it.
        /// </summary>
        public Color couleur(double pH) // couleur du dosage
        {
            double x = fraction(0, pH);
            double y = 1 - x; // deux formes seulement
            // Each channel is a weighted mean of two bytes, so it stays within 0 to 255 before the
            // cast. FromRgb returns an opaque colour, so the alpha of either stored colour plays
            // no part.
            return Color.FromRgb((byte)(x * CouleurHaut.R + y * CouleurBas.R),
                (byte)(x * CouleurHaut.G + y * CouleurBas.G),
                        (byte)(x * CouleurHaut.B + y * CouleurBas.B));
        }
        public override string ToString() {
            return Nom;
        }
    }
}
