using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JalteNex;
using Simulation;

namespace Orbitales
{
    /// <summary>
    /// Orbitale moléculaire : énergie, numéro (Indice, à partir de 1), occupation et combinaison linéaire
    /// d'orbitales atomiques, un coefficient par fonction (type d'orbitale, centre, numéro d'atome).
    /// </summary>
    public class OM
    {
        public double Energie { get; set; }
        public string Symetrie { get; set; }
        public int Indice { get; set; }
        public int NbElectron { get; set; }
        public List<double> Coeffs { get; set; }
        public List<int> Indices { get; set; }
        public List<string> Orbitales { get; set; }
        public List<string> Centres { get; set; }

        public OM()
        {
            Symetrie = "";
            Coeffs = new List<double>();
            Indices = new List<int>();
            Orbitales = new List<string>();
            Centres = new List<string>();
        }

        public OM(OM other)
        {
            Energie = other.Energie;
            Symetrie = other.Symetrie;
            Indice = other.Indice;
            NbElectron = other.NbElectron;
            Coeffs = new List<double>(other.Coeffs);
            Indices = new List<int>(other.Indices);
            Orbitales = new List<string>(other.Orbitales);
            Centres = new List<string>(other.Centres);
        }

        public void AddCoeff(string orbitale, string centre, int indice, double coeff)
        {
            Orbitales.Add(orbitale);
            Centres.Add(centre);
            Indices.Add(indice);
            Coeffs.Add(coeff);
        }
    }

    /// <summary>
    /// Diagramme d'OM d'une géométrie (Hückel, MOPAC ou OM imposées d'un fragment). Les OM sont rangées par
    /// énergie croissante. Un « indice » d'OM compte toutes les OM à partir de 0 : OMs[p] a l'indice
    /// p + IndiceFirstOMTabulated - 1 (IndiceFirstOMTabulated est le numéro, à partir de 1, de la première OM
    /// lue). Simuler trace un niveau par OM, le premier étant l'OM d'indice IndiceFirstOMDrawn.
    /// </summary>
    public class DiagrammeOM : Simulation.Simulation
    {
        public List<OM> OMs { get; set; }
        public List<int> AtomHuckelListe { get; set; }
        public bool DiagrammeHuckel { get; set; }
        public int IndiceFirstOMTabulated { get; set; }
        public bool Inverse { get; set; }
        public bool Alterner { get; set; }

        public DiagrammeOM() : base()
        {
            OMs = new List<OM>();
            AtomHuckelListe = new List<int>();
            IndiceFirstOMTabulated = 1;
        }

        public DiagrammeOM(DiagrammeOM other) : base(other)
        {
            OMs = other.OMs.Select(o => new OM(o)).ToList();
            AtomHuckelListe = new List<int>(other.AtomHuckelListe);
            DiagrammeHuckel = other.DiagrammeHuckel;
            IndiceFirstOMTabulated = other.IndiceFirstOMTabulated;
            Inverse = other.Inverse;
            Alterner = other.Alterner;
        }

        /// <summary>
        /// OM imposées d'un fragment : "centre1$centre2$…$E#c…#c…_E#c…#c…_…", une énergie puis, pour chaque
        /// centre, ses coefficients séparés par '/' (1 : s ; 3 : p ; 4 : s p ; 5 : d ; 9 : s p d, dans l'ordre
        /// de MOPAC). spin est la multiplicité (2S + 1).
        /// </summary>
        public DiagrammeOM(string omImpose, int nbElectrons, int spin) : this()
        {
            if (String.IsNullOrEmpty(omImpose)) return;
            string[] champs = omImpose.Split('$');
            string[] centres = champs.Take(champs.Length - 1).ToArray();
            int indice = 1;
            foreach (string texteOM in champs[champs.Length - 1].Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] valeurs = texteOM.Split('#');
                OM om = new OM() { Energie = MathUtil.Parse(valeurs[0]), Indice = indice++ };
                for (int a = 0; a < centres.Length && a + 1 < valeurs.Length; a++)
                {
                    string[] coeffs = valeurs[a + 1].Split('/');
                    string[] types = coeffs.Length == 1 ? new[] { "S" } : coeffs.Length == 3 ? new[] { "PX", "PY", "PZ" }
                        : coeffs.Length == 4 ? new[] { "S", "PX", "PY", "PZ" } : coeffs.Length == 5 ? new[] { "X2", "XZ", "Z2", "YZ", "XY" }
                        : new[] { "S", "PX", "PY", "PZ", "X2", "XZ", "Z2", "YZ", "XY" };
                    for (int c = 0; c < coeffs.Length && c < types.Length; c++)
                        om.AddCoeff(types[c], centres[a], a + 1, MathUtil.Parse(coeffs[c]));
                }
                OMs.Add(om);
            }
            int celibataires = Math.Max(0, spin - 1);
            Populate(Math.Max(0, (nbElectrons - celibataires) / 2), celibataires, 0);
        }

        public void Effacer(bool huckel)
        {
            OMs.Clear();
            AtomHuckelListe.Clear();
            DiagrammeHuckel = huckel;
            IndiceFirstOMTabulated = 1;
        }

        /// <summary>
        /// Remplit les OM par énergie croissante, deux électrons par OM ; un nombre impair laisse la dernière
        /// OM occupée à moitié. Les OM non tabulées (avant IndiceFirstOMTabulated) comptent comme remplies.
        /// </summary>
        public void Populate(int nbElectrons)
        {
            nbElectrons -= 2 * (IndiceFirstOMTabulated - 1);
            foreach (OM om in OMs)
            {
                om.NbElectron = Math.Max(0, Math.Min(2, nbElectrons));
                nbElectrons -= om.NbElectron;
            }
        }

        /// <summary>
        /// nbDoubles OM doublement occupées, puis les électrons α et β (MOPAC : niveaux remplis, électrons
        /// ALPHA et BETA, ou niveaux doublement et simplement occupés), comptés à partir de la première OM
        /// (numéro 1), la première tabulée étant la numéro IndiceFirstOMTabulated.
        /// </summary>
        public void Populate(int nbDoubles, int nbAlpha, int nbBeta)
        {
            for (int i = 0, n = IndiceFirstOMTabulated - 1; i < OMs.Count; i++, n++)
                OMs[i].NbElectron = n < nbDoubles ? 2 : (n - nbDoubles < nbAlpha ? 1 : 0) + (n - nbDoubles < nbBeta ? 1 : 0);
        }

        /// <summary>Position dans OMs de l'OM d'indice indice, -1 si elle n'y est pas.</summary>
        public int IndiceOM(int indice)
        {
            int p = indice - (IndiceFirstOMTabulated - 1);
            return p >= 0 && p < OMs.Count ? p : -1;
        }

        /// <summary>Indice de la plus haute OM occupée, -1 sans OM occupée.</summary>
        public int IndiceHO
        {
            get
            {
                int p = OMs.FindLastIndex(o => o.NbElectron > 0);
                return p < 0 ? -1 : p + IndiceFirstOMTabulated - 1;
            }
        }

        /// <summary>Indice de la plus basse OM vacante au-dessus de la HO, -1 sans OM vacante.</summary>
        public int IndiceBV
        {
            get
            {
                int p = OMs.FindIndex(Math.Max(0, OMs.FindLastIndex(o => o.NbElectron > 0) + 1), o => o.NbElectron == 0);
                return p < 0 ? -1 : p + IndiceFirstOMTabulated - 1;
            }
        }

        public bool UseHOBV { get { return IndiceHO >= 0 && IndiceBV >= 0; } }

        public int IndiceFirstOMDrawn { get { return IndiceFirstOMTabulated - 1; } }

        public double Energie(int indice)
        {
            int p = IndiceOM(indice);
            return p < 0 ? 0 : OMs[p].Energie;
        }

        public double EnergieHO() { return Energie(IndiceHO); }
        public double EnergieBV() { return Energie(IndiceBV); }

        /// <summary>
        /// Energie π de Hückel, n α + x β : (nombre d'électrons, somme des nbElectron·x), avec x = -Energie.
        /// </summary>
        public Tuple<int, double> EnergieHuckel
        {
            get { return new Tuple<int, double>(OMs.Sum(o => o.NbElectron), OMs.Sum(o => -o.NbElectron * o.Energie)); }
        }

        /// <summary>
        /// Diagramme des niveaux : un niveau par OM, les OM dégénérées côte à côte.
        /// </summary>
        public override Tuple<bool, string> Simuler()
        {
            Resultats = new ADResultats();
            Resultats.Titre = DiagrammeHuckel ? "Diagramme d'OM (Hückel)" : "Diagramme d'OM";
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.RIEN, "");
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(DiagrammeHuckel ? GRANDEUR.ENERGIE_BETA : GRANDEUR.ENERGIE_EV, "");
            var inv = CultureInfo.InvariantCulture;
            Resultats.ToolActions.Add("LEVELS#CLEAR");
            int ho = IndiceOM(IndiceHO), bv = IndiceOM(IndiceBV);
            int colonne = 0, colonneMax = 0;
            for (int i = 0; i < OMs.Count; i++)
            {
                colonne = i > 0 && Math.Abs(OMs[i].Energie - OMs[i - 1].Energie) < 1e-3 ? colonne + 1 : 0;
                colonneMax = Math.Max(colonneMax, colonne);
                Resultats.ToolActions.Add(String.Format(inv, "LEVEL#{0}#{1}#1#{2}#RED#{3}#{4}#{5}", 1.2 * colonne, OMs[i].Energie, OMs[i].NbElectron,
                    i == ho ? 1 : 0, i == bv ? 1 : 0, DiagrammeHuckel ? 1 : 0));
            }
            if (OMs.Count > 0)
            {
                double min = OMs.Min(o => o.Energie), max = OMs.Max(o => o.Energie), marge = Math.Max(0.5, 0.1 * (max - min));
                Resultats.ToolActions.Add(String.Format(inv, "AXE_X#-0.5#{0}#", 1.2 * colonneMax + 1.5));
                Resultats.ToolActions.Add(String.Format(inv, "AXE_Y#{0}#{1}#{2}", min - marge, max + marge, DiagrammeHuckel ? "(E - α) / |β|" : "E (eV)"));
            }
            Resultats.ToolActions.Add("ACTION#LEVEL");
            Resultats.ToolActions.Add("TOOL#LEVEL");
            return new Tuple<bool, string>(true, "");
        }
    }
}
