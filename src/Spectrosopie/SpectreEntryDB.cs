/*
 * Holds one spectrum entry: its name and CAS, flags for type, origin and format, and a Data
 * payload whose runtime type depends on the constructor used (string, byte[] or Molecule). GetPts
 * turns a digitized payload into plot points according to FormatSpectre. Simuler only prepares an
 * empty result titled after the molecule. PossedeMol reports whether the entry can be tied to a
 * molecule. Changing FlagAfficheSpectre calls the virtual updateSpectre hook; it does nothing
 * here, and subclasses override it to toggle what is drawn.
 */
using JalteNex;
using CDK;
using Simulation;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace Spectrosopie
{
    public class SpectreEntryDB : ExerciceSimulation
    {
        protected bool flagAfficheSpectre;
        public string MolName { get; set; }
        public string CAS { get; set; }
        public TYPE_SPECTRE TypeSpectre { get; set; }                // IR ou RMN
        public ORIGINE_SPECTRE OrigineSpectre { get; set; }               // Image, numérisé ou simulation
        public FORMAT_SPECTRE FormatSpectre { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public double Delta { get; set; }
        /// <summary>
        /// Because the setter calls a virtual method, a constructor below that assigns it already
        /// runs a subclass override before the subclass constructor body.
        /// </summary>
        public bool FlagAfficheSpectre
        {
            get { return flagAfficheSpectre; }
            set { flagAfficheSpectre = value; updateSpectre(); }
        }

        //CONSTRUCTEUR PAR DEFAUT
        public SpectreEntryDB() : base()
        {
            Data = null;
            MolName = "";
            // "?" is the placeholder that PossedeMol treats as meaning no CAS.
            CAS = "?";
            FlagAfficheSpectre = true;
        }

        //Constructeur copie
        public SpectreEntryDB(SpectreEntryDB other) : base(other)
        {
            //INITIALISER LES CHAMPS DE BASE
            MolName = other.MolName;
            CAS = other.CAS;
            TypeSpectre = other.TypeSpectre;
            OrigineSpectre = other.OrigineSpectre;
            FormatSpectre = other.FormatSpectre;
            Min = other.Min;
            Max = other.Max;
            Delta = other.Delta;
            FlagAfficheSpectre = other.FlagAfficheSpectre;
        }
 

        /// <summary>
        /// The three constructors differ only in the payload type stored in Data. Min, Max and
        /// Delta start at 0.
        /// </summary>
        public SpectreEntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier,  string mol, string cas, string dta)
        {
            Dossier = dossier;
            Titre = mol;
            MolName = mol;
            CAS = cas;
            TypeSpectre = type;
            OrigineSpectre = origine;
            FormatSpectre = format;
            Min = Max = Delta = 0.0;
            Data = dta;
            FlagAfficheSpectre = true;
        }
        public SpectreEntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, string mol, string cas, byte[] dta)
        {
            Dossier = dossier;
            Titre = mol;
            MolName = mol;
            CAS = cas;
            TypeSpectre = type;
            OrigineSpectre = origine;
            FormatSpectre = format;
            Min = Max = Delta = 0.0;
            Data = dta;
            FlagAfficheSpectre = true;
        }
        public SpectreEntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, string mol, string cas, Molecule cdkMol)
        {
            Dossier = dossier;
            Titre = mol;
            MolName = mol;
            CAS = cas;
            TypeSpectre = type;
            OrigineSpectre = origine;
            FormatSpectre = format;
            Min = Max = Delta = 0.0;
            Data = cdkMol;
            FlagAfficheSpectre = true;
        }

        public virtual PointCollection GetPts()
        {
            PointCollection pts = new PointCollection();
            // Only digitized spectra carry point data here. Every other origin, and any format not
            // handled below, yields an empty collection.
            if (OrigineSpectre != ORIGINE_SPECTRE.NUMERISE)
            return pts;

            // Data is read as text or as ASCII bytes. Dots become commas so that double.Parse,
            // which uses the current culture, accepts the decimals under a culture that uses a
            // comma.
            string s = (Data is string) ? (string)Data : Encoding.ASCII.GetString((byte[])Data);
            s = s.Replace(".", ",");
            switch (FormatSpectre)
            {
                case FORMAT_SPECTRE.XY:
                    // Tokens alternate x and y: "1.5#2#3#4" gives (1.5, 2) and (3, 4). Empty
                    // entries from doubled separators are dropped, so an odd token count leaves
                    // the last x without a y and ss[i + 1] throws.
                    string[] ss = s.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < ss.Count(); i += 2)
                    {
                        pts.Add(new Point(double.Parse(ss[i]), double.Parse(ss[i + 1])));
                    }
                    break;
                case FORMAT_SPECTRE.JDX:
                    pts = SpectresIRNumerisesJDX.Parse(s);
                    break;
                case FORMAT_SPECTRE.IMPORT_JDX:
                    Tuple<bool, string, JdxRec, System.Windows.Media.PointCollection> t = new JalteNex.JDXParser().Decompile(s);
                    // A failed import keeps the empty collection instead of raising.
                    if (t.Item1)
                        pts = t.Item4;
                    break;
            }
            return pts;
        }

        public override Tuple<bool, string> Simuler()
        {
            Resultats = new ADResultats();
            Resultats.Titre = "Spectre de " + MolName;
            return new Tuple<bool, string>(true, "");
        }
  
        /// <summary>
        /// Returns whether the entry names a molecule, plus the value it checked. For simulated
        /// spectra that value is the name; for others it is the CAS, rejected when it is the "?"
        /// placeholder or contains "Aucun" or "Inconnu". The contains checks are case-sensitive.
        /// </summary>
        public Tuple<bool, string> PossedeMol()
        {
            bool trouve = false;
            string val = "";
            if (OrigineSpectre == ORIGINE_SPECTRE.SIMULATION)
            {
                val = MolName;
                trouve = !String.IsNullOrEmpty(MolName);
            }
            else
            {
                val = CAS;
                trouve = !String.IsNullOrEmpty(CAS);
                if (trouve)
                    trouve = (CAS != "?" && !CAS.Contains("Aucun") && !CAS.Contains("Inconnu"));
            }
            return new Tuple<bool, string>(trouve, val);
        }

        /// <summary>
        /// Empty hook. Subclasses override it to reapply the display flags to series that are
        /// already computed.
        /// </summary>
        protected virtual void updateSpectre()
        {
        }
    }
}
