/*
 * Holds the data behind the scanned, digitized and simulated infrared spectra, and turns infrared
 * spectra to and from XML and database rows. The abstract Spectre keeps the molecule name, the
 * origin, an image path with a lazily decoded bitmap, and a digitized point list. Its WriteXml and
 * ReadXml use the same element names, so a written spectrum reads back into the same fields.
 * SpectreIR adds a list of infrared peaks, whose summed intensities are sampled once into a
 * transmission curve. SpectreIRDB turns a DataRow into a SpectreIREntryDB, whose Simuler fills an
 * ADResultats either with the stored image or with the digitized points.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Data;

using JalteNex;
using Simulation;
using CDK;

namespace Spectrosopie
{
    /// <summary>
    /// classe commune à SpectreIR, SpectreRMN
    /// </summary>
    public abstract class Spectre : IXmlSerializable
    {
        #region membres générales

        #region membres données
        /// <summary>
        /// nom de la moélcule
        /// </summary>
        public string MoleculeName { get; set; }

        /// <summary>
        /// True  si on doit montrer la molécule comme structure
        /// </summary>
        public bool ShowMol { get; set; }

        /// <summary>
        /// type de spectre
        /// </summary>
        public ORIGINE_SPECTRE OrigineSpectre { get; set; }

        /// <summary>
        /// path de l'image bitmap du spectre
        /// </summary>
        public string BitmapPath { get; set; }

        /// <summary>
        /// Chaine de caractère décrivant l'image numérisée
        /// </summary>
        public string EquivalentDigitalizedSpectrum { get; set; }

        /// <summary>
        /// POints décrivant l'image numérisée
        /// </summary>
        public PointCollection DigitalizedSpectrum { get; set; }

        /// <summary>
        /// Etat contenant si on affiche :
        /// l'image scannée
        /// l'image numérisée
        /// le spectre simulé
        /// </summary>
        public ORIGINE_SPECTRE ChoixAffichageSpectre { get; set; }
        #endregion

        #region Faire image bitmap, Affiche

        /// <summary>
        /// Cache for the decoded image: it is filled on the first get from BitmapPath or by ReadXml
        /// from a BitmapStr element, and it is not reloaded if BitmapPath changes later.
        /// </summary>
        BitmapImage bitmapSpectrum = null;
        /// <summary>
        /// Returns null while BitmapPath is null or empty and no BitmapStr was read.
        /// </summary>
        public BitmapImage BitmapSpectrum
        {
            get
            {
                // The image is loaded from BitmapPath when it is not empty.
                if (bitmapSpectrum == null && !string.IsNullOrEmpty(BitmapPath))
                {
                    bitmapSpectrum = new BitmapImage();
                    bitmapSpectrum.BeginInit();
                    bitmapSpectrum.UriSource = new Uri(
                        BitmapPath,
                        UriKind.RelativeOrAbsolute);
                    // Only the width is set, so WPF decodes the image 400 pixels wide and scales
                    // its height to keep the aspect ratio.
                    bitmapSpectrum.DecodePixelWidth = 400;
                    bitmapSpectrum.EndInit();
                }
                return bitmapSpectrum;
            }
        }
        #endregion
    #endregion

        #region constructeurs, add

        /// <summary>
        /// Default state: unknown origin and display choice, no molecule shown.
        /// </summary>
        public Spectre()
        {
            OrigineSpectre = ORIGINE_SPECTRE.INCONNU;
            ChoixAffichageSpectre = ORIGINE_SPECTRE.INCONNU;
            ShowMol = false;
        }

        /// <summary>
        /// A named spectrum starts with ShowMol true, overriding the false set by the parameterless
        /// constructor.
        /// </summary>
        public Spectre(string nom) : this()
        {
            MoleculeName = nom;
            ShowMol = true;
        }

        /// <summary>
        /// constructeur par copie
        /// </summary>
        /// <param name="other"></param>
        public Spectre(Spectre other)
        {
            OrigineSpectre = other.OrigineSpectre;
            MoleculeName = other.MoleculeName;
            ShowMol = other.ShowMol;
            ChoixAffichageSpectre = other.ChoixAffichageSpectre;
            if (!string.IsNullOrEmpty(other.BitmapPath))
            {
                this.BitmapPath = other.BitmapPath;
            }
            // Reading other.BitmapSpectrum runs its getter, so the source image is decoded from
            // its path first if it was not loaded yet.
            if (other.BitmapSpectrum != null)
            {
                // The copy gets its own bitmap object rather than a reference to the source's.
                bitmapSpectrum = other.BitmapSpectrum.Clone();
            }
            if (!string.IsNullOrEmpty(other.EquivalentDigitalizedSpectrum))
            {
                this.EquivalentDigitalizedSpectrum = other.EquivalentDigitalizedSpectrum;
            }
            if (other.DigitalizedSpectrum != null)
            {
                // Cloned so that later edits to either point list leave the other one unchanged.
                DigitalizedSpectrum = other.DigitalizedSpectrum.Clone();
            }
        }

        /// <summary>
        /// Ajouter une numérisation de l'image du spectre
        /// </summary>
        /// <param name="pts"></param>
        public void add(PointCollection pts)
        {
            // Adding a digitization switches the origin to NUMERISE, which SpectreIR.getpts and
            // Simuler use to choose the digitized points.
            OrigineSpectre = ORIGINE_SPECTRE.NUMERISE;
            DigitalizedSpectrum = new PointCollection();
            // The clone keeps the spectrum independent of the caller's collection; a null pts
            // throws here.
            DigitalizedSpectrum = pts.Clone();
        }
        #endregion

        #region méthodes XML

        /// <summary>
        /// méthode supplémentaire de sauvegarde
        /// </summary>
        /// <param name="writer"></param>
        public virtual void WriteXml(System.Xml.XmlWriter writer)
        {
            // The origin is always written as its enum name, which ReadXml maps back through its
            // switch; the other values are written only when present.
            writer.WriteElementString(nameof(OrigineSpectre), OrigineSpectre.ToString());
            if (!string.IsNullOrEmpty(MoleculeName))
                writer.WriteElementString(nameof(MoleculeName), MoleculeName.ToString());
            // bool.ToString gives "True" or "False", both accepted by Boolean.Parse in ReadXml.
            writer.WriteElementString(nameof(ShowMol), ShowMol.ToString());

            if (!string.IsNullOrEmpty(BitmapPath))
                writer.WriteElementString(nameof(BitmapPath), BitmapPath.ToString());
 
            // Uses the field, not the property, so the image is embedded only if it was already
            // decoded or read; writing never loads it from disk.
            if (bitmapSpectrum != null)
            {
                string s = BitmapUtil.BitmapToString(bitmapSpectrum);
                if (!string.IsNullOrEmpty(s))
                    writer.WriteElementString("BitmapStr", s);
            }

            if (!string.IsNullOrEmpty(EquivalentDigitalizedSpectrum))
                writer.WriteElementString(nameof(EquivalentDigitalizedSpectrum), EquivalentDigitalizedSpectrum.ToString());
            if (DigitalizedSpectrum != null)
                XmlUtil.getSerializer(nameof(DigitalizedSpectrum), typeof(PointCollection)).
                    Serialize(writer, DigitalizedSpectrum);
        }

        /// <summary>
        /// méthode supplémentaire de lecture
        /// </summary>
        /// <param name="reader"></param>
        public virtual void ReadXml(System.Xml.XmlReader reader)
        {
            // Reads until the reader is exhausted and matches element names at any depth, so it
            // consumes everything the reader covers; derived classes hand it a subtree reader to
            // keep it inside their own element.
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == nameof(OrigineSpectre))
                    {
                        // Each text value is taken from the node right after the start tag; an
                        // empty element has no text node and leaves the field unchanged.
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            // An unrecognised name leaves OrigineSpectre at its current value.
                            switch (reader.Value)
                            {
                                case "INCONNU": OrigineSpectre = ORIGINE_SPECTRE.INCONNU;
                                    break;
                                case "SIMULATION": OrigineSpectre = ORIGINE_SPECTRE.SIMULATION;
                                    break;
                                case "TABLEAU": OrigineSpectre = ORIGINE_SPECTRE.TABLEAU;
                                    break;
                                // The texts "BITMAP" and "IMAGE" (the name written by WriteXml)
                                // both map to IMAGE.
                                case "IMAGE":
                                case "BITMAP": OrigineSpectre = ORIGINE_SPECTRE.IMAGE;
                                    break;
                                case "NUMERISE": OrigineSpectre = ORIGINE_SPECTRE.NUMERISE;
                                    break;
                            }
                        }
                    }
                    else if (reader.Name == nameof(MoleculeName))
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                            MoleculeName = reader.Value;
                    }
                    else if (reader.Name == nameof(ShowMol))
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                            ShowMol = Boolean.Parse(reader.Value);
                    }
                    else if (reader.Name == nameof(BitmapPath))
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                            BitmapPath = reader.Value;
                    }
                    else if (reader.Name == "BitmapStr")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            string s = reader.Value;
                            // Restores the image directly from the embedded string, so the getter
                            // then returns it without reading BitmapPath.
                            bitmapSpectrum = BitmapUtil.StringToBitmap(s);
                        }
                    }
                    else if (reader.Name == nameof(EquivalentDigitalizedSpectrum))
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                            EquivalentDigitalizedSpectrum = reader.Value;
                    }
                    else if (reader.Name == nameof(DigitalizedSpectrum))
                    {
                        // The point list is read from its own subtree reader so that the
                        // serializer sees only that element.
                        DigitalizedSpectrum = (PointCollection)XmlUtil.getSerializer(nameof(DigitalizedSpectrum), typeof(PointCollection)).
                            Deserialize(reader.ReadSubtree());
                    }
                }
            }
        }

        /// <summary>
        /// on ne va pas écrire de schéma particulier ici
        /// </summary>
        /// <returns></returns>
        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            // Returning null is what IXmlSerializable expects when no schema is supplied.
            return null;
        }
        #endregion
    }

    public static class SpectreIRDB
    {
        public const string TableSpectresIR = "TableSpectresIR";
        /// <summary>
        /// Shared by every caller through the static property; it stays null until it is assigned.
        /// </summary>
        private static string connectionString = null;

        public static string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                connectionString = value;
            }
        }

        /// <summary>
        /// Récupération d'un spectre IR à partir d'une ligne de la table des Spectres IR
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static SpectreIREntryDB RecupereSpectre(DataRow row)
        {
            SpectreIREntryDB tmp = new SpectreIREntryDB();
            // A null row or a row with errors gives an entry with only its constructor defaults.
            if (row != null && row.HasErrors == false)
            {
                tmp.Idx = Int32.Parse(row["Idx"].ToString());
                tmp.Titre = row["Titre"].ToString();
                tmp.Dossier = row["Dossier"].ToString();
                tmp.Auteur = row["Auteur"].ToString();
                tmp.Version = Int32.Parse(row["Version"].ToString());
                tmp.Info = row["Info"].ToString();
                tmp.EnonceExercice = row["EnonceExercice"].ToString();
                tmp.ReponseExercice = row["ReponseExercice"].ToString();
                tmp.Cache = row["Cache"].ToString();

                tmp.MolName = row["MolName"].ToString();
                tmp.CAS = row["CAS"].ToString();
                // The enums are stored as integer codes and cast back; a code with no named member
                // still casts without error.
                tmp.TypeSpectre = (TYPE_SPECTRE)Int32.Parse(row["TypeSpectre"].ToString());
                tmp.OrigineSpectre = (ORIGINE_SPECTRE)Int32.Parse(row["OrigineSpectre"].ToString());
                tmp.FormatSpectre = (FORMAT_SPECTRE)Int32.Parse(row["FormatSpectre"].ToString());
                // The decimal point is turned into a comma before parsing with the current
                // culture, so "1.5" becomes "1,5" and reads as 1.5 where the comma is the decimal
                // separator.
                tmp.Min = double.Parse(row["Min"].ToString().Replace(".", ","));
                tmp.Max = double.Parse(row["Max"].ToString().Replace(".", ","));
                tmp.Delta = double.Parse(row["Delta"].ToString().Replace(".", ","));
                // The Data column is kept as the raw object, with no conversion.
                tmp.Data = row["Data"];
            }
            return tmp;
        }
    }
    public class SpectreIREntryDB : SpectreEntryDB
    {
        #region constructeurs, add, remove, fabrication feuille
        /// <summary>
        /// constructeur vide
        /// </summary>
        public SpectreIREntryDB() : base()
        {
        }

        /// <summary>
        /// constructeur par copie
        /// </summary>
        /// <param name="other"></param>
        public SpectreIREntryDB(SpectreIREntryDB other):
            base(other)
        {
        }

        public SpectreIREntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format,
            string dossier, string mol, string smile, string data):
            base(type,origine,format,dossier,mol,smile,data)
        { }

        public SpectreIREntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format,
            string dossier, string mol, string smile, byte[] data) :
            base(type, origine, format, dossier, mol, smile, data)
        { }

        public SpectreIREntryDB(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format,
            string dossier, string mol, string smile, Molecule cdkMol) :
            base(type, origine, format, dossier, mol, smile, cdkMol)
        { }
        #endregion

        #region méthodes virtuelles
        /// <summary>
        /// Rebuilds Resultats on each call, with wavenumber on X and absorbance on Y, and always
        /// reports success with an empty message.
        /// </summary>
        public override Tuple<bool, string> Simuler()
        {
            Resultats = new ADResultats();
            Resultats.Titre = "Spectre de " + MolName;
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.NOMBRE_ONDE, ("").ToString());
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.ABSORBANCE, ("").ToString());
            Resultats.ImposeSurX(0, 50.0);
            Resultats.ImposeSurY(0, 1.0);
            switch (this.OrigineSpectre)
            {
                // An image spectrum is shown as the picture itself, without any series.
                case ORIGINE_SPECTRE.IMAGE:
                    this.Resultats.OrigineSimulation = ORIGINE_SIMULATION.IMAGE;
                    this.Resultats.Image = Image;
                    break;
                // A digitized spectrum becomes a single series named after the molecule, built
                // from GetPts.
                case ORIGINE_SPECTRE.NUMERISE:
                    this.Resultats.OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
                    var s = new ADSerie() { Name = MolName };
                    s.Add(this.GetPts());
                    this.Resultats.Series.Add(s);
                    break;
            }
            return new Tuple<bool, string>(true, "");
        }
        #endregion
    }

    /// <summary>
    /// Classe contenant la liste des pics représentant un spectre IR simulé
    /// </summary>
    public class SimulatedIRSpectrum : List<PicIR>
    {
        #region members

        /// <summary>
        /// Computed once on first access; peaks added afterwards do not change the cached points.
        /// </summary>
        private PointCollection pts = null;
        public PointCollection Pts
        {
            get
            {
                if (pts == null)
                {
                    pts = new PointCollection();
                    // Samples from 4000 down to 500 in steps of 10, which gives 351 points; steps
                    // of 10.0 keep whole numbers exact, so 500 is included.
                    for (double sigma = 4000; sigma >= 500.0; sigma -= 10.0)
                        pts.Add(new Point(sigma, 100.0-5.0 * getIntensite(sigma)));
                }
                return pts;
            }
        }
        #endregion

        #region constructeurs

        public SimulatedIRSpectrum()
        {}
        #endregion

        #region methodes
        public void add(string bande, double sigma, double intensite, double largeur)
            { Add(new PicIR(bande, sigma, intensite, largeur)); }

        /// <summary>
        /// Fonction simulant le spectre IR d'une molécule.
        /// On entre en x la fréquence du spectre IR.
        /// On en sort l'intensité
        /// </summary>
        /// <param name="sigma"></param>
        /// <returns></returns>
        private double getIntensite(double sigma)
        {
            // Sums the contribution of every peak at sigma; with no peaks the result is 0 and the
            // curve stays flat at 100.
            double intensite = 0;
            foreach (PicIR p in this)
            {
                intensite += p.getIntensite(sigma);
            }
            return intensite;
        }
        #endregion
    }

    /// <summary>
    /// Classe décrivant un spectre d'absorption Infra Rouge
    /// </summary>
    public class SpectreIR : Spectre
    {
        public SimulatedIRSpectrum SimulatedSpectrum { get; set; }

        #region constructeurs

        public SpectreIR() : base()
        {
            SimulatedSpectrum = new SimulatedIRSpectrum();
        }

        /// <summary>
        /// constructeur par copie
        /// </summary>
        /// <param name="other"></param>
        public SpectreIR(SpectreIR other) : base(other)
        {
            // The simulated peaks are copied into a new peak list.
            SimulatedSpectrum = new SimulatedIRSpectrum();
            // A null peak list in the source leaves the copy with an empty list.
            if (other.SimulatedSpectrum != null)
                SimulatedSpectrum.AddRange(other.SimulatedSpectrum);
        }
        #endregion

        #region methodes

        public void add(string bande, double sigma, double intensite, double largeur)
        {
            SimulatedSpectrum.Add(new PicIR(bande, sigma, intensite, largeur));
        }

        /// <summary>
        /// Returns the stored collection itself, not a copy, for NUMERISE or SIMULATION; any other
        /// origin gives null.
        /// </summary>
        public PointCollection getpts()
        {
            if (OrigineSpectre==ORIGINE_SPECTRE.NUMERISE)
                return DigitalizedSpectrum;
            else if (OrigineSpectre == ORIGINE_SPECTRE.SIMULATION)
                return SimulatedSpectrum.Pts;
            return null;
        }
        #endregion

        #region XML methods
        public override void WriteXml(XmlWriter writer)
        {
            // Only the base fields are written; the simulated peaks are not saved.
            base.WriteXml(writer);
        }


        public override void ReadXml(XmlReader reader)
        {
            // The subtree limits the base read loop to this element, and the Read after it moves
            // the outer reader past the end tag so the next sibling can be read.
            reader.MoveToContent();
            using (XmlReader sub = reader.ReadSubtree())
                base.ReadXml(sub);
            reader.Read();
        }
        #endregion
    }

    #region Spectre IR Entry
    /// <summary>
    /// classe de définition des spectres IR de base dans le catalogue
    /// </summary>
    public class SpectreIREntry
    {
        public string Name { get; set; }
        public string Smile { get; set; }
        public string Origine { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// The catalogue entry keeps a display name, a file name, an optional SMILES string and an
        /// origin tag, which defaults to "AD".
        /// </summary>
        public SpectreIREntry(string nom, string fName, string smi = "", string orgn = "AD")
        {
            Name = nom;
            Smile = smi;
            Origine = orgn;
            FileName = fName;
        }
    }
    #endregion
}
