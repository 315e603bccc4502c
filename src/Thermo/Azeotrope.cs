/*
 * Carries one azeotrope record for a pair of components A and B: the name, CAS, molar mass and
 * boiling point of each, plus AzeotropeType, BinaireUnite, CompositionB with TKelvin, Densite and
 * Pression. It also holds optional Up and Low composition–density pairs. AzeotropeDB fills it, the
 * copy constructor duplicates it field by field, and the class itself does no computation.
 */
using System.Data.SQLite;

namespace Thermo
{
    public class Azeotrope
    {
        public string Source { get; set; }

        public string A { get; set; }

        public string CASA { get; set; }

        public double TEbA { get; set; }

        public double MasseA { get; set; }

        public string B { get; set; }

        public string CASB { get; set; }

        public double TEbB { get; set; }

        public double MasseB { get; set; }

        public AZEOTROPE_TYPE AzeotropeType { get; set; }

        public BINAIRE_UNITE BinaireUnite { get; set; }

        public double CompositionB { get; set; }

        public double TKelvin { get; set; }

        public double Densite { get; set; }

        public double CompositionBUp { get; set; }

        public double DensiteUp { get; set; }

        public double CompositionBLow { get; set; }

        public double DensiteLow { get; set; }

        public double Pression { get; set; }

        public Azeotrope() { }

        /// <summary>
        /// Copies all 19 properties from other, which must not be null.
        /// </summary>
        public Azeotrope(Azeotrope other)
        {
            Source = other.Source;
            A = other.A;
            CASA = other.CASA;
            TEbA = other.TEbA;
            MasseA = other.MasseA;
            B = other.B;
            CASB = other.CASB;
            TEbB = other.TEbB;
            MasseB = other.MasseB;
            AzeotropeType = other.AzeotropeType;
            BinaireUnite = other.BinaireUnite;
            CompositionB = other.CompositionB;
            TKelvin = other.TKelvin;
            Densite = other.Densite;
            CompositionBUp = other.CompositionBUp;
            DensiteUp = other.DensiteUp;
            CompositionBLow = other.CompositionBLow;
            DensiteLow = other.DensiteLow;
            Pression = other.Pression;
        }

        /// <summary>
        /// The parameter order differs from the property order: masseA comes before tEbA, and
        /// pression comes before azeotropeType. Positional calls must follow this signature, not
        /// the property list. The last five values default to 0 when a record has no density or
        /// Up/Low data.
        /// </summary>
        public Azeotrope(string source, string a, string cASA, double masseA, double tEbA, string b, string cASB, double masseB, 
            double tEbB, double pression, AZEOTROPE_TYPE azeotropeType, BINAIRE_UNITE binaireUnite, double tKelvin, double compositionB, 
            double densite = 0, double compositionBUp = 0, double densiteUp = 0, double compositionBLow = 0, double densiteLow = 0)
        {
            Source = source;
            A = a;
            CASA = cASA;
            TEbA = tEbA;
            MasseA = masseA;
            B = b;
            CASB = cASB;
            TEbB = tEbB;
            MasseB = masseB;
            AzeotropeType = azeotropeType;
            BinaireUnite = binaireUnite;
            CompositionB = compositionB;
            TKelvin = tKelvin;
            Densite = densite;
            CompositionBUp = compositionBUp;
            DensiteUp = densiteUp;
            CompositionBLow = compositionBLow;
            DensiteLow = densiteLow;
            Pression = pression;
        }
    }
}
