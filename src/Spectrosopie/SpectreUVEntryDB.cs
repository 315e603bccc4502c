/*
 * Extends the shared spectrum entry with UV-visible data: concentration, conditions, a colour, an
 * ordinate format and a multiplier. GetPts decodes Data into points according to FormatSpectre,
 * converts log-epsilon ordinates and scales by Multiplicateur. Simuler wraps those points in a
 * single-series result for display. Color turns the stored RGB channels into a drawing colour.
 */
using System;
using System.Linq;
using System.Text;
using CDK;
using Simulation;
using System.Windows;
using System.Windows.Media;


namespace Spectrosopie
{
    public class SpectreUVEntryDB : SpectreEntryDB
    {
        public string MolEntry { get; set; }

        public double Concentration { get; set; }

        public string Conditions { get; set; }

        public string Couleur { get; set; }

        public int Red { get; set; }

        public int Green { get; set; }

        public int Blue { get; set; }

        public string FormatOrd { get; set; }

        public double Multiplicateur { get; set; }

        /// <summary>
        /// The defaults are ordinate format "A", a neutral multiplier of 1 and Couleur "?". Because
        /// "?" is non-empty, Color takes the RGB branch with channels 0, 0, 0.
        /// </summary>
        public SpectreUVEntryDB() : base()
        {
            MolEntry = "";
            Concentration = 0;
            Conditions = "";
            Couleur = "?";
            Green= Blue = 0;
            Red = 0;
            FormatOrd = "A";
            Multiplicateur = 1.0;
        }

        public SpectreUVEntryDB(SpectreUVEntryDB other)
            : base(other)
        {
            MolEntry = other.MolEntry;
            Concentration = other.Concentration;
            Conditions = other.Conditions;
            Couleur = other.Couleur;
            Red = other.Red;
            Green = other.Green;
            Blue = other.Blue;
            FormatOrd = other.FormatOrd;
            Multiplicateur = other.Multiplicateur;
        }

        public SpectreUVEntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, string mol, string cas, string data) :
            base(type, origine, format, dossier, mol, cas, data)
        {
        }

        public SpectreUVEntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, string mol, string cas, CDK.Molecule cdkMol) :
            base(type, origine, format, dossier, mol, cas, cdkMol)
        {
        }

        /// <summary>
        /// Replaces Resultats on each call and always reports success. An empty point list still
        /// yields one series, and parse errors raised in GetPts propagate as exceptions.
        /// </summary>
        public override Tuple<bool, string> Simuler() // construit les resultats a partir des points du spectre
        {
            // de base, construit un spectrum "standard" avec les infos de base
            Resultats = new ADResultats();
            Resultats.Titre = "Spectre UV-visible de " + MolName;
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.LONGUEUR_ONDE, "");
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.ABSORBANCE, "");
            ADSerie serie = new ADSerie() { Name = MolName };
            serie.Add(GetPts());
            Resultats.Series.Add(serie);
            return new Tuple<bool, string>(true, "");
        }

        public override PointCollection GetPts()
        {
            PointCollection points = new PointCollection();
            // Data may hold text or a byte array. Bytes are decoded as ASCII, so any byte above
            // 127 becomes '?'.
            string d = Data is string ? (Data as string) : System.Text.Encoding.ASCII.GetString(Data as byte[]);
            // A single pass collapses doubled separators: ";;" becomes ";", but ";;;" becomes ";;"
            // and still leaves an empty token.
            d = d.Replace(";;", ";");
            d = d.Replace(".", ",");
            string[] valeurs = d.Split(new char[] { ';' });
            switch (FormatSpectre)
            {
                case FORMAT_SPECTRE.XY: // donne les ordonnées aux abcisses définies par valeurs
                    for (int i = 0; i <valeurs.Count() / 2; i++)
                    {
                        double x = double.Parse(valeurs[2 * i]);
                        double y = double.Parse(valeurs[2 * i + 1]);
                        if (FormatOrd == "logeps")
                        {
                            // Example: a stored value of 4 becomes 10^4 = 10000, and a
                            // Multiplicateur of 0.5 then gives 5000.
                            y = Math.Pow(10, y); // passage du format logeps vers format epsilon
                        }
                        y = y * Multiplicateur;
                        points.Add(new Point(x, y));
                    }
                    break;
                case FORMAT_SPECTRE.DELTA: // donne les ordonnées aux abcisses en "saut constant" à partir du min
                    // x starts at Min and grows by Delta for each value. Example: Min 200, Delta
                    // 0.5 and three values give x = 200, 200.5 and 201. An empty token, such as
                    // one left by a trailing ';', makes double.Parse throw FormatException.
                    double xd = Min;
                    for (int i = 0; i < valeurs.Count(); i++)
                    {
                        double y = double.Parse(valeurs[i]);
                        if (FormatOrd == "logeps")
                        {
                            y = Math.Pow(10, y);
                        }
                        y = y * Multiplicateur;
                        points.Add(new Point(xd, y));
                        xd += Delta;
                    }
                    break;
                case FORMAT_SPECTRE.IMPORT_JDX:
                    points = base.GetPts();
                    break;
                // Any other format returns an empty collection.
                default:
                    break;
            }
            return points;
        }

        public Color Color()
        {
            Color c = Colors.Transparent;
            // A null or empty Couleur means no colour and gives Transparent. Any other text, even
            // "?", builds the colour from the three channels.
            if (!string.IsNullOrEmpty(Couleur))
            {
                c = JalteNex.Util.RGB(Red, Green, Blue);
            }
            return c;
        }
    }
}
