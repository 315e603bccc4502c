/*
 * Extends the spectrum entry with NMR settings and builds plottable results from it. Simuler picks
 * a source by origin: digitized points with a computed running integral, a SpectreRMN simulated
 * from a molecule or set up earlier by Modelise or CalculSpectre, a peak list, or an image.
 * updateSpectre relies on the series order (spectrum first, integration second). SelectMassif adds
 * a highlight taken from the H table, which only a molecule simulation fills. XML is written and
 * read by hand; Save and Load wrap XmlSerializer and return failures as tuples.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JalteNex;
using CDK;
using Simulation;

namespace Spectrosopie
{
    public class SpectreRMNEntryDB : SpectreEntryDB, IXmlSerializable
    {
        bool flagAfficheIntegration;
        /// <summary>
        /// Filled only by simulerSpectreRMN and read by SelectMassif, so selecting a group needs a
        /// prior Simuler on a SIMULATION entry.
        /// </summary>
        TypeHVector typeHVector;
        /// <summary>
        /// -1 means no group is selected. SelectMassif sets it from the H table.
        /// </summary>
        int indiceHSelect;

        public SpectreRMN SpectreRMN { get; set; }
        /// <summary>
        /// Like FlagAfficheSpectre, setting this calls updateSpectre, which switches only the trace
        /// flag of the second series.
        /// </summary>
        public bool FlagAfficheIntegration 
        { 
            get { return flagAfficheIntegration; }
            set { flagAfficheIntegration = value; updateSpectre(); }
        }
        /// <summary>
        /// Passed to GetSignal and GetIntegration so the model can account for solvent exchange;
        /// the constructors set it to 1 only when the solvent name contains "D2O" or "DEUTERIUM",
        /// otherwise 0.
        /// </summary>
        public double CoeffD2O { get; set; }   // = 1 si le spectre est realisé dans l'eau deutérée = plus d'integration de H échangeables
        public double Frequence { get; set; }  // frequence de l'appareil en Mhz (la plus utilisée est 400 Mhz)
        public bool FlagAfficheCouplage { get; set; }
        public string Solvant { get; set; }

        public string Points { get; set; }

        public SpectreRMNEntryDB() : base()
        {
            indiceHSelect = -1;
            CoeffD2O = 0.0;
            // Default used when no frequency is given. The constructors that take data receive the
            // frequency as an argument.
            Frequence = 200.0;      // Mhz
            Solvant = "Inconnu";
            FlagAfficheCouplage = true;

            Points = "";
        }

        //Constructeur copie
        public SpectreRMNEntryDB(SpectreRMNEntryDB other) : base(other)
        {
            //INITIALISER LES CHAMPS DE BASE
            FlagAfficheIntegration = other.FlagAfficheIntegration;
            // The computed SpectreRMN and H table are not copied, so the copy rebuilds them
            // through Simuler, Modelise or CalculSpectre before use.
            indiceHSelect = other.indiceHSelect;
            CoeffD2O = other.CoeffD2O;
            Frequence = other.Frequence;
            Solvant = other.Solvant;
            FlagAfficheCouplage = other.FlagAfficheCouplage;
            Points = other.Points;
        }

        /// <summary>
        /// Text payload variant, used for the digitized, JDX or peak-list text that GetPts, Tronque
        /// and the PEAKLIST branch read.
        /// </summary>
        public SpectreRMNEntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, string mol, string cas, string data, double frequence, string solvant) : base(type, origine, format, dossier, mol, cas, data)
        {
            FlagAfficheIntegration = false;
            indiceHSelect = -1;
            Frequence = frequence;      // in Mhz
            Solvant = solvant;
            // The solvent test is case-sensitive and is a substring match, so a solvent written
            // "d2o" leaves the coefficient at 0.
            CoeffD2O = (solvant.Contains("D2O") || solvant.Contains("DEUTERIUM")) ? 1 : 0;
            FlagAfficheCouplage = true;
        }
        /// <summary>
        /// Byte payload variant. Readers decode it as ASCII before parsing.
        /// </summary>
        public SpectreRMNEntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, string mol, string cas, byte[] data, double frequence, string solvant) : base(type, origine, format, dossier, mol, cas, data)
        {
            FlagAfficheIntegration = false;
            indiceHSelect = -1;
            Frequence = frequence;      // in Mhz
            Solvant = solvant;
            CoeffD2O = (solvant.Contains("D2O") || solvant.Contains("DEUTERIUM")) ? 1 : 0;
            FlagAfficheCouplage = true;
        }
        /// <summary>
        /// Molecule payload variant. simulerSpectreRMN casts Data to Molecule and so needs this
        /// one.
        /// </summary>
        public SpectreRMNEntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, string mol, string cas, CDK.Molecule cdkMol, double frequence, string solvant) : base(type, origine, format, dossier, mol, cas, cdkMol)
        {
            FlagAfficheIntegration = false;
            Frequence = frequence;      // in Mhz
            Solvant = solvant;
            CoeffD2O = (solvant.Contains("D2O") || solvant.Contains("DEUTERIUM")) ? 1 : 0;
        }

        /// <summary>
        /// Builds a tabulated model from the given parameters and sets the origin to TABLEAU. The
        /// next Simuler then draws the model directly instead of simulating; any previous
        /// SpectreRMN is replaced.
        /// </summary>
        public void Modelise(double freq, double deltaReference, int nbB, double JAB)
        {
            Frequence = freq;
            OrigineSpectre = ORIGINE_SPECTRE.TABLEAU;
            SpectreRMN =  new SpectreRMN();
            SpectreRMN.Modelise(freq, deltaReference, nbB, JAB);
        }
        /// <summary>
        /// Same as the overload above, with a second group count and coupling passed through to
        /// SpectreRMN.Modelise.
        /// </summary>
        public void Modelise(double freq, double deltaReference, int nM, double jam, int nX, double jax)
        {
            Frequence = freq;
            OrigineSpectre = ORIGINE_SPECTRE.TABLEAU;
            SpectreRMN = new SpectreRMN();
            SpectreRMN.Modelise(freq, deltaReference, nM, jam, nX, jax);
        }

        public override Tuple<bool, string> Simuler()
        {
            Resultats = new ADResultats();
            Resultats.Titre = "Spectre de " + MolName;
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.DEPLACEMENT_CHIMIQUE, "");
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.INTENSITE, "");
            Resultats.TraceAxeY = false;

            switch (OrigineSpectre)
            {
                case ORIGINE_SPECTRE.NUMERISE:
                    PointCollection pts = GetPts();
                    ADSerie sn = new ADSerie() { Name = MolName, FlagAxe = FLAG_AXE.Y, FlagTrace = (FlagAfficheSpectre) ? FLAG_TRACE.NORMAL : FLAG_TRACE.NONTRACE, FlagColor = Colors.Red };
                    sn.Add(pts);
                    Resultats.Series.Add(sn);

                    double somme = 0.0;

                    PointCollection iPts = new PointCollection();
                    // Running integral by the trapezoid rule, walking from the last point back to
                    // the first. Each step adds (x_i - x_{i-1})(y_i + y_{i-1})/2 and plots the
                    // running sum at the midpoint of the two x values; steps whose upper x is at
                    // or below 0.1 add nothing. For (0,0), (0.5,2), (1,4): i=2 adds 0.5*6/2 = 1.5
                    // at x=0.75, and i=1 adds 0.5*2/2 = 0.5 at x=0.25, for a total of 2.0.
                    for (int i = pts.Count() - 1; i > 0; i--)
                    {
                        double d = (pts[i].X > 0.1) ? (pts[i].X - pts[i - 1].X) * (pts[i].Y + pts[i - 1].Y) / 2.0 : 0.0;
                        somme += d;
                        iPts.Add(new Point((pts[i].X + pts[i - 1].X) / 2.0, somme));
                    }
                    // With fewer than two points, or only steps at or below 0.1, the sum stays 0.
                    // Using 1 avoids division by zero and leaves the values unchanged.
                    if (somme == 0.0)
                        somme = 1.0;
                    PointCollection iNPts = new PointCollection();
                    // Dividing by the total makes the last point exactly 1: the example above
                    // becomes 0.75 at x=0.75 and 1.0 at x=0.25.
                    foreach (Point p in iPts) { iNPts.Add(new Point(p.X, p.Y / somme)); }

                    ADSerie sin = new ADSerie() { Name = "Integration", FlagAxe = FLAG_AXE.YY, FlagTrace = (FlagAfficheIntegration) ? FLAG_TRACE.NORMAL : FLAG_TRACE.NONTRACE, FlagColor = Colors.Green };
                    sin.Add(iNPts);
                    Resultats.Series.Add(sin);

                    // Each axis runs from 0 to 1.2 times its series maximum, leaving 20% headroom.
                    // The integration has its own YY axis.
                    double ymax = sn.GetMaxY();
                    Resultats.ImposeSurY(0.0, ymax * 1.2);

                    double iymax = sin.GetMaxY();
                    Resultats.ImposeSurYY(0.0, iymax * 1.2);


                    break;
                case ORIGINE_SPECTRE.SIMULATION:
                case ORIGINE_SPECTRE.TABLEAU:
                    // TABLEAU reuses the SpectreRMN already set by Modelise or CalculSpectre, so
                    // one of them must run first. Only SIMULATION recomputes the model from the
                    // molecule.
                    if (OrigineSpectre == ORIGINE_SPECTRE.SIMULATION)
                        simulerSpectreRMN();
                    Min = 0.0;
                    // The plotted window ends 0.5 above the largest shift in the model.
                    Max = SpectreRMN.getDeltaMax() + 0.5;

                    // The spectrum must be added before the integration, because updateSpectre
                    // addresses them as Series[0] and Series[1].
                    ADSerie s = new ADSerie() { Name = "Spectre", FlagAxe = FLAG_AXE.Y, FlagTrace = (FlagAfficheSpectre) ? FLAG_TRACE.NORMAL : FLAG_TRACE.NONTRACE, FlagColor = Colors.Red };
                    // -1, the value indiceHSelect holds when nothing is selected, is passed for
                    // the main trace. SelectMassif passes a group index instead.
                    s.Add(SpectreRMN.GetSignal(-1, CoeffD2O));
                    Resultats.Series.Add(s);

                    ADSerie si = new ADSerie() { Name = "Integration", FlagAxe = FLAG_AXE.YY, FlagTrace = (FlagAfficheIntegration) ? FLAG_TRACE.NORMAL : FLAG_TRACE.NONTRACE, FlagColor = Colors.Green };
                    si.Add(SpectreRMN.GetIntegration(CoeffD2O));
                    Resultats.Series.Add(si);

                    double y = s.GetMaxY();
                    Resultats.ImposeSurY(0.0, y * 1.2);

                    double iy = si.GetMaxY();
                    Resultats.ImposeSurYY(0.0, iy * 1.2);
                    break;

                case ORIGINE_SPECTRE.IMAGE:
                    Resultats.OrigineSimulation = ORIGINE_SIMULATION.IMAGE;
                    // The base entry's Image is cast to ImageSource. No series is added, so
                    // updateSpectre has nothing to toggle.
                    Resultats.Image = (ImageSource)Image;
                    break;

                case ORIGINE_SPECTRE.PEAKLIST:
                    // Decoded as in GetPts but without replacing dots here. Only one series is
                    // added, with no integration.
                    string s1 = (Data is string) ? (string)Data : Encoding.ASCII.GetString((byte[])Data);
                    ADSerie rps = new ADSerie() { Name = MolName, FlagAxe = FLAG_AXE.Y, FlagTrace = (FlagAfficheSpectre) ? FLAG_TRACE.NORMAL : FLAG_TRACE.NONTRACE, FlagColor = Colors.Red };
                    PointCollection rpts = RMNPeakList.Process(s1);
                    rps.Add(rpts);
                    Resultats.Series.Add(rps);
                    // As for a simulated spectrum the window starts at 0 ppm; it ends where the
                    // processed peaks end (1 ppm past the largest shift).
                    Min = 0.0;
                    Max = rpts.Count > 0 ? rpts.Max(pt => pt.X) : 0.0;
                    double y1 = rps.GetMaxY();
                    Resultats.ImposeSurY(0.0, y1 * 1.2);
                    break;
            }

            return new Tuple<bool, string>(true, "");
        }

        public void Tronque(double min, double max)
        {
            string s = (Data is string) ? (string)Data : Encoding.ASCII.GetString((byte[])Data);
            s = s.Replace(".", ",");
            JDXParser p = new JDXParser();
            p.Decompile(s);
            Tuple<string, string> t = p.Tronque(min, max);
            Info = t.Item1;
            Data = t.Item2;
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Sets the origin to TABLEAU so Simuler draws this computed model, and replaces any
        /// previous SpectreRMN.
        /// </summary>
        public void CalculSpectre(int nbMassif, int[] nbH, double[] delta, double[,] couplages)
        {
            OrigineSpectre = ORIGINE_SPECTRE.TABLEAU;
            SpectreRMN = new SpectreRMN();
            SpectreRMN.CalculSpectre(nbMassif, nbH, delta, couplages);
        }
        /// <summary>
        /// Updates shifts and couplings of the existing model, so SpectreRMN must already exist.
        /// Resultats is not touched; Simuler rebuilds the plotted series from the model.
        /// </summary>
        public void MiseAJourSpectre(double[] delta, double[,] couplage)
        {
            SpectreRMN.MiseAJour(delta, couplage);
        }

        /// <summary>
        /// Data must hold a Molecule here. computeRMN fills a fresh H table through the ref
        /// argument, and the model receives the entry's frequency before CalculSpectre runs. When
        /// FlagAfficheCouplage is false, couplings are removed afterwards.
        /// </summary>
        private void simulerSpectreRMN()
        {
            typeHVector = new TypeHVector();
            Simulator s = new Simulator();
            s.computeRMN((Molecule)Data, ref typeHVector);
            SpectreRMN = new SpectreRMN();
            SpectreRMN.Frequence = Frequence;
            SpectreRMN.CalculSpectre(typeHVector, MolName);
            if (!FlagAfficheCouplage)
                SpectreRMN.MiseAJourSansCouplage();
        }

        /// <summary>
        /// Changes visibility only and recomputes nothing. It relies on Simuler's order, spectrum
        /// then integration, and does nothing with fewer than two series.
        /// </summary>
        protected override void updateSpectre()
        {
            if (Resultats.Series.Count >= 2)
            {
                Resultats.Series[0].FlagTrace = (flagAfficheSpectre) ? FLAG_TRACE.NORMAL : FLAG_TRACE.NONTRACE;
                Resultats.Series[1].FlagTrace = (flagAfficheIntegration) ? FLAG_TRACE.NORMAL : FLAG_TRACE.NONTRACE;
            }
        }

        /// <summary>
        /// Returns the indices the H table fills for the chosen group, or an empty list when
        /// indiceH is negative. Any previous "Sélection" series on the Y axis is removed first, so
        /// at most one highlight is shown. A new one is added only when the table returns a
        /// non-negative index.
        /// </summary>
        public List<int> SelectMassif(int indiceH, SupprimeListe supprimeListe)
        {
            List<int> indiceM = new List<int>();
            indiceHSelect = (indiceH >= 0) ? typeHVector.GetSelectMassif(indiceH, ref indiceM) : -1;
            Resultats.Effacer(FLAG_AXE.Y, "Sélection");
            if (indiceHSelect >= 0)
            {
                ADSerie s = new ADSerie() { Name = "Sélection", FlagAxe = FLAG_AXE.Y, FlagTrace = (FlagAfficheSpectre) ? FLAG_TRACE.NORMAL : FLAG_TRACE.NONTRACE, FlagColor = Colors.Turquoise };
                s.Add(SpectreRMN.GetSignal(indiceHSelect, CoeffD2O));
                // The highlight gets the RMN treatment with supprimeListe; the main spectrum
                // series built in Simuler does not.
                s.Traitement(TRAITEMENT.RMN, "", supprimeListe);
                Resultats.Series.Add(s);
            }
            return indiceM;
        }

        #region Serialisation

        #region IXmlSerializable
        /// <summary>
        /// The base PrepareToSave runs before anything is written. Numbers are written with
        /// ToString in the current culture, and enums as their integer values, which ReadXml parses
        /// back.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            PrepareToSave();
            writer.WriteComment("Spectre RMN");

            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Version", Version.ToString());
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("ReponseExercice", ReponseExercice);
            writer.WriteElementString("Cache", Cache);

            writer.WriteElementString("MolName", MolName);
            writer.WriteElementString("CAS", CAS);
            writer.WriteElementString("TypeSpectre", ((int)TypeSpectre).ToString());
            writer.WriteElementString("OrigineSpectre", ((int)OrigineSpectre).ToString());
            writer.WriteElementString("FormatSpectre", ((int)FormatSpectre).ToString());
            writer.WriteElementString("Min", Min.ToString());
            writer.WriteElementString("Max", Max.ToString());
            writer.WriteElementString("Delta", Delta.ToString());

            writer.WriteElementString("FlagAfficheSpectre", FlagAfficheSpectre.ToString());
            writer.WriteElementString("FlagAfficheIntegration", FlagAfficheIntegration.ToString());
            writer.WriteElementString("FlagAfficheCouplage", FlagAfficheCouplage.ToString());

            writer.WriteElementString("Frequence", Frequence.ToString());
            writer.WriteElementString("Solvant", Solvant);

            // Text payloads are written as they are. Otherwise Data is treated as bytes and
            // converted with ByteToString. ReadXml makes the matching choice from
            // OrigineSimulation.
            if (OrigineSimulation != ORIGINE_SIMULATION.IMAGE && Data is string)
                writer.WriteElementString("Data", Data.ToString());
            else
            {
                string s = JalteNex.Util.ByteToString((byte[])Data);          
                writer.WriteElementString("Data", s);
            }
       }

        /// <summary>
        /// Reads every node to the end, matching elements by name in any order and ignoring unknown
        /// names. An element with no text leaves its property at the default-constructor value; for
        /// example, an empty CAS stays "?". Assigning the display flags here calls updateSpectre,
        /// as in any other assignment.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    switch (reader.Name)
                    {
                        case "Titre":
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                Titre = reader.Value;
                            break;
                        case "Dossier":
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                Dossier = reader.Value;
                            break;
                        case "Auteur":
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                Auteur = reader.Value;
                            break;
                        case "Version":
                            // int.Parse throws on non-numeric text. Under Load, XmlSerializer
                            // reports this as an InvalidOperationException, which Load catches.
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                Version = int.Parse(reader.Value);
                            break;
                        case "Info":
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                Info = reader.Value;
                            break;
                        case "EnonceExercice":
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                EnonceExercice = reader.Value;
                            break;
                        case "ReponseExercice":
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                ReponseExercice = reader.Value;
                            break;
                        case "Cache":
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                                Cache = reader.Value;
                            break;

                        case "MolName":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    MolName = reader.Value;
                            break;
                        case "CAS":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    CAS = reader.Value;
                            break;
                        case "TypeSpectre":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    TypeSpectre = (TYPE_SPECTRE)(int.Parse(reader.Value));
                            break;
                        case "OrigineSpectre":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    OrigineSpectre = (ORIGINE_SPECTRE)(int.Parse(reader.Value));
                            break;
                        case "FormatSpectre":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    FormatSpectre = (FORMAT_SPECTRE)(int.Parse(reader.Value));
                            break;
                        case "Min":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    Min = double.Parse(reader.Value.Replace(".", ","));
                            break;
                        case "Max":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    Max = double.Parse(reader.Value.Replace(".", ","));
                            break;
                        case "Delta":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    Delta = double.Parse(reader.Value.Replace(".", ","));
                            break;
                        case "FlagAfficheSpectre":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    FlagAfficheSpectre = bool.Parse(reader.Value);
                            break;
                        case "FlagAfficheIntegration":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    FlagAfficheIntegration = bool.Parse(reader.Value);
                            break;
                        case "FlagAfficheCouplage":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    FlagAfficheCouplage = bool.Parse(reader.Value);
                            break;

                        case "Frequence":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    Frequence = double.Parse(reader.Value.Replace(".", ","));
                            break;

                        case "Solvant":
                            if (reader.Read())
                                if (reader.NodeType == XmlNodeType.Text)
                                    Solvant = reader.Value;
                            break;

                        case "Data":
                            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            {
                                string s = reader.Value;
                                // Whether Data comes back as text or as bytes depends on
                                // OrigineSimulation at the moment this element is read.
                                if (OrigineSimulation != ORIGINE_SIMULATION.IMAGE)
                                    Data = s;
                                else
                                    Data = JalteNex.Util.StringToByte(s);
                            }
                            break;
                    }
                }
            }
            // Finishes loading through the base class. Load calls CompleteLoad again on the object
            // it returns.
            CompleteLoad();
        }

        public XmlSchema GetSchema()
        {
            // Null is the usual return for IXmlSerializable.GetSchema.
            return null;
        }
        #endregion
        #endregion

        /// <summary>
        /// FileMode.Create overwrites an existing file. IO errors, and serializer errors that
        /// XmlSerializer reports as InvalidOperationException, come back as (false, message); other
        /// exceptions still propagate.
        /// </summary>
        static public Tuple<bool, string> Save(SpectreRMNEntryDB sp, string fileName)
        {
            bool b = true;
            string err = "";

            try
            {
                XmlSerializer s = new XmlSerializer(typeof(SpectreRMNEntryDB));
                using (System.IO.Stream file = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    s.Serialize(file, sp);
                }
            }
            catch (System.IO.IOException e) { b = false; err = e.ToString(); }
            catch (System.InvalidOperationException e) { b = false; err = e.ToString(); }
            return new Tuple<bool, string>(b, err);
        }

        /// <summary>
        /// Returns the entry with an empty message on success. It returns null with the exception
        /// text when the file cannot be opened or parsed, or when the name is null.
        /// </summary>
        static public Tuple<SpectreRMNEntryDB, string> Load(string fileName)
        {
            SpectreRMNEntryDB sp = null;
            string err = "";
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(SpectreRMNEntryDB));
                using (System.IO.Stream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    sp = (SpectreRMNEntryDB)s.Deserialize(file);
                }
            }
            catch (System.IO.IOException e) { sp = null; err = e.ToString(); }
            catch (System.InvalidOperationException e) { sp = null; err = e.ToString(); }
            catch (ArgumentNullException e) { sp = null; err = e.ToString(); }
            // Only a successfully read object gets CompleteLoad.
            if (sp != null)
                sp.CompleteLoad();
            return new Tuple<SpectreRMNEntryDB, string>(sp, err);
        }
    }
}
