/*
 * Holds one spectroscopy exercise: the exercise fields from its base class plus the CASMol string
 * and the names of its infrared, simulated and experimental NMR, and UV spectra. It round-trips
 * through XML by hand. Save and Load wrap XmlSerializer, which calls WriteXml and ReadXml, and
 * these call the base PrepareToSave before writing and CompleteLoad after reading. The three Cache
 * flag properties share the single Cache string, and each one owns one letter in it. Save and Load
 * report failures as a message in the returned tuple instead of throwing for the caught exception
 * types.
 */
using System;
using Simulation;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Xml.Schema;


namespace Spectrosopie
{
    public class ExerciceSpectroEntryDB : ExerciceSimulation, IXmlSerializable
    {
        public string CASMol { get; set; }

        public string SpectreIRName { get; set; }

        public string SpectreRMNSimuleName { get; set; }

        public string SpectreRMNExpName { get; set; }

        public string SpectreUVName { get; set; }

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before ReadXml. Effacer therefore
        /// sets the five spectrum strings to empty, and any of them that is missing or empty in the
        /// file keeps that value.
        /// </summary>
        public ExerciceSpectroEntryDB()
        {
            Effacer();
        }

        /// <summary>
        /// The base copy constructor copies the shared fields first, then the five local strings
        /// are copied. Strings are immutable, so sharing the references is enough.
        /// </summary>
        public ExerciceSpectroEntryDB(ExerciceSpectroEntryDB other) : base(other)
        {
            CASMol = other.CASMol;
            SpectreIRName = other.SpectreIRName;
            SpectreUVName = other.SpectreUVName;
            SpectreRMNSimuleName = other.SpectreRMNSimuleName;
            SpectreRMNExpName = other.SpectreRMNExpName;
        }

        /// <summary>
        /// The base reset runs first so the shared fields are cleared as well. The five local
        /// strings are then set to empty, not null.
        /// </summary>
        public override void Effacer()
        {
            base.Effacer();
            CASMol = "";
            SpectreIRName = "";
            SpectreUVName = "";
            SpectreRMNSimuleName = "";
            SpectreRMNExpName = "";
        }

        /// <summary>
        /// Each flag is one letter in Cache. The setter removes every occurrence of its letter and
        /// then appends one if the value is true, so the letter appears at most once. Example: with
        /// Cache "MS", setting CacheMolecule to false gives "S", and setting it to true again gives
        /// "SM". Other letters and their order are kept.
        /// </summary>
        public bool CacheMolecule
        {
            get { return Cache.Contains("M"); }
            set
            {
                Cache = Cache.Replace("M", "");
                if (value)
                {
                    Cache += "M";
                }
            }
        }

        /// <summary>
        /// Same pattern with the letter S. The getter only tests whether the letter is present, so
        /// its position in the string does not matter.
        /// </summary>
        public bool CacheSpectre
        {
            get { return Cache.Contains("S"); }
            set
            {
                Cache = Cache.Replace("S", "");
                if (value)
                {
                    Cache += "S";
                }
            }
        }

        public bool CacheIntegration
        {
            get { return Cache.Contains("I"); }
            set
            {
                Cache = Cache.Replace("I", "");
                if (value)
                {
                    Cache += "I";
                }
            }
        }

        /// <summary>
        /// Writes child elements only; XmlSerializer writes the enclosing root element around them.
        /// PrepareToSave runs first so the base class can adjust fields before they are written.
        /// Version is written as text through ToString.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            PrepareToSave();

            writer.WriteComment("Exercice des spectroscopie");
            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Version", Version.ToString());
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("InfoExercice", InfoExercice);
            // Idx is not written, so a save and reload loses it.
            writer.WriteElementString("ReponseExercice", ReponseExercice);
            writer.WriteElementString("Cache", Cache);
            writer.WriteElementString("CASMol", CASMol);
            writer.WriteElementString("SpectreIRName", SpectreIRName);
            writer.WriteElementString("SpectreRMNSimuleName", SpectreRMNSimuleName);
            writer.WriteElementString("SpectreRMNExpName", SpectreRMNExpName);
            writer.WriteElementString("SpectreUVName", SpectreUVName);
        }


        /// <summary>
        /// Reads until the reader reports the end of input instead of stopping at this object's end
        /// tag. Start elements are matched by name, so element order does not matter and unknown
        /// names are passed over.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                // Self-closing empty elements are skipped, so the property keeps its constructor
                // value. The next Read must also land on a text node, or the value stays
                // unchanged.
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "Titre")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            Titre = reader.Value;
                        }
                    }
                    else if (reader.Name == "Dossier")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            Dossier = reader.Value;
                        }
                    }
                    else if (reader.Name == "Auteur")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            Auteur = reader.Value;
                        }
                    }
                    else if (reader.Name == "Version")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            // int.Parse throws FormatException on non-integer text. XmlSerializer
                            // reports that as an InvalidOperationException, which Load catches.
                            Version = int.Parse(reader.Value);
                        }
                    }
                    else if (reader.Name == "Info")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            Info = reader.Value;
                        }
                    }
                    else if (reader.Name == "EnonceExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            EnonceExercice = reader.Value;
                        }
                    }
                    else if (reader.Name == "InfoExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            InfoExercice = reader.Value;
                        }
                    }
                    else if (reader.Name == "ReponseExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            ReponseExercice = reader.Value;
                        }
                    }
                    else if (reader.Name == "Cache")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            Cache = reader.Value;
                        }
                    }
                    else if (reader.Name == "CASMol" && reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            CASMol = reader.Value;
                        }
                    }
                    else if (reader.Name == "SpectreIRName" && reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            SpectreIRName = reader.Value;
                        }
                    }
                    else if (reader.Name == "SpectreRMNSimuleName" && reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            SpectreRMNSimuleName = reader.Value;
                        }
                    }
                    else if (reader.Name == "SpectreRMNExpName" && reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            SpectreRMNExpName = reader.Value;
                        }
                    }
                    else if (reader.Name == "SpectreUVName" && reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            SpectreUVName = reader.Value;
                        }
                    }
                }
            }

            // CompleteLoad runs after every element has been read, so it sees the final value of
            // each field.
            CompleteLoad();
        }


        /// <summary>
        /// IXmlSerializable requires this member, and null is the usual return when no schema is
        /// provided.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// Returns (true, "") on success and (false, full exception text) on an I/O or
        /// serialization failure. Other exception types are not caught and reach the caller; for
        /// example, a denied path raises UnauthorizedAccessException, which is not an IOException.
        /// </summary>
        public static Tuple<bool, string> Save(ExerciceSpectroEntryDB exo, string fileName)
        {
            bool res = true;
            string msg = "";
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ExerciceSpectroEntryDB));

                // FileMode.Create overwrites an existing file, and FileShare.None keeps other
                // openers out until the stream is disposed.
                using (Stream s = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    xs.Serialize(s, exo);
                }

            }
            catch (IOException exc)
            {
                res = false;
                msg = exc.ToString();
            }
            catch (InvalidOperationException exco)
            {
                res = false;
                msg = exco.ToString();
            }
            return new Tuple<bool, string>(res, msg);
        }

        /// <summary>
        /// Returns (entry, "") on success. It returns (null, exception text) when the file is
        /// missing or unreadable, when the XML does not deserialize, or when the name is null.
        /// </summary>
        public static Tuple<ExerciceSpectroEntryDB, string> Load(string fileName)
        {
            ExerciceSpectroEntryDB simu = null;
            string msg = "";
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ExerciceSpectroEntryDB));

                // FileShare.Read lets other readers open the file at the same time. A missing file
                // throws FileNotFoundException, an IOException caught below.
                using (Stream s = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    simu = (ExerciceSpectroEntryDB)xs.Deserialize(s);
                }
            }
            catch (IOException exc)
            {
                simu = null;
                msg = exc.ToString();
            }
            catch (InvalidOperationException exco)
            {
                simu = null;
                msg = exco.ToString();
            }
            catch (ArgumentNullException excn)
            {
                simu = null;
                msg = excn.ToString();
            }
            if (simu != null)
            {
                simu.CompleteLoad();
            }
            return new Tuple<ExerciceSpectroEntryDB, string>(simu, msg);
        }

    }
}
