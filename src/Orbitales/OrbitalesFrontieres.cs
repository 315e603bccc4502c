/*
 * Stores a frontier-orbital exercise: up to four molecules, each with a name, a DataBaseEntry
 * format and an orbital label, plus a fragment flag, alongside the shared exercise fields. Save
 * and Load pass the object through XmlSerializer, which, because the class implements
 * IXmlSerializable, calls WriteXml to emit flat elements under the root and ReadXml to read them
 * back by name. Deserialization first runs the parameterless constructor, which calls Effacer, so
 * any element missing from the file leaves its default in place. Slots 1 and 2 are always written;
 * slots 3 and 4 only when their molecule name is non-empty.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using JalteNex;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Resources;
using HelixToolkit.Wpf;
using Simulation;

namespace Orbitales
{
    public class OrbitalesFrontieres : ExerciceSimulation, IXmlSerializable
    {
        /// <summary>
        /// Written with bool.ToString ("True" or "False") and read back with bool.Parse, which
        /// accepts either case.
        /// </summary>
        public bool FlagFragment { get; set; }

        public string Molecule1 { get; set; }
        /// <summary>
        /// Format values are written as their integer value and cast back from int when read.
        /// </summary>
        public DataBaseEntry Format1 { get; set; }
        public string OM1 { get; set; }
        public string Molecule2 { get; set; }
        public DataBaseEntry Format2 { get; set; }
        public string OM2 { get; set; }

        /// <summary>
        /// Slots 3 and 4 are optional: an empty Molecule3 or Molecule4 marks the slot as unused,
        /// and nothing is written for it.
        /// </summary>
        public string Molecule3 { get; set; }
        public DataBaseEntry Format3 { get; set; }
        public string OM3 { get; set; }

        public string Molecule4 { get; set; }
        public DataBaseEntry Format4 { get; set; }
        public string OM4 { get; set; }

        public OrbitalesFrontieres() : base()
        {
            // Effacer sets the defaults that reading relies on for elements that are absent or
            // empty.
            this.Effacer();
        }

        public OrbitalesFrontieres(OrbitalesFrontieres other) : base(other)
        {
            // The base copies title, folder, Cache and Info; then the fields. Format values are
            // enum values, so they are copied by value.
            this.FlagFragment = other.FlagFragment;

            // Strings are shared by reference; since strings are immutable, later changes to one
            // object do not affect the other.
            this.Molecule1 = other.Molecule1;
            this.Format1 = other.Format1;
            this.OM1 = other.OM1;

            this.Molecule2 = other.Molecule2;
            this.Format2 = other.Format2;
            this.OM2 = other.OM2;

            this.Molecule3 = other.Molecule3;
            this.Format3 = other.Format3;
            this.OM3 = other.OM3;

            this.Molecule4 = other.Molecule4;
            this.Format4 = other.Format4;
            this.OM4 = other.OM4;
        }

        public override void Effacer()
        {
            base.Effacer();
            this.FlagFragment = false;
            // All four names become empty, which also marks slots 3 and 4 as unused for WriteXml.
            this.Molecule3 = this.Molecule4 = this.Molecule2 = this.Molecule1 = "";
            // Format fields return to the zero value of DataBaseEntry.
            this.Format4 = this.Format3 = this.Format2 = this.Format1 = 0;
            // Every orbital label starts as "HO"; since slots 3 and 4 are written only when named,
            // a file without them reads back with "HO" there.
            this.OM3 = this.OM4 = this.OM2 = this.OM1 = "HO";
        }

        /// <summary>
        /// Writes one element per field in a fixed order; ReadXml matches by name, so reading does
        /// not depend on that order. The opening comment node is passed over by ReadXml because it
        /// is not an element.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // on écrit le titre du fichier
            writer.WriteComment("Orbitales frontières");
            // base class
            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            // Version is written with ToString and read back with int.Parse.
            writer.WriteElementString("Version", Version.ToString());
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("ReponseExercice", ReponseExercice);
            writer.WriteElementString("Cache", Cache);
            // class
            writer.WriteElementString("FlagFragment", this.FlagFragment.ToString());
            writer.WriteElementString("Molecule1", this.Molecule1);
            // The cast to int writes the format as a number, matching the (DataBaseEntry)int.Parse
            // on read.
            writer.WriteElementString("Format1", ((int)this.Format1).ToString());
            writer.WriteElementString("OM1", this.OM1);
            writer.WriteElementString("Molecule2", this.Molecule2);
            writer.WriteElementString("Format2", ((int)this.Format2).ToString());
            writer.WriteElementString("OM2", this.OM2);
            // An empty or null Molecule3 skips all three slot-3 elements; on reading, those fields
            // then keep "", 0 and "HO" from Effacer.
            if (!String.IsNullOrEmpty(this.Molecule3))
            {
                writer.WriteElementString("Molecule3", this.Molecule3);
                writer.WriteElementString("Format3", ((int)this.Format3).ToString());
                writer.WriteElementString("OM3", this.OM3);
            }
            if (!String.IsNullOrEmpty(this.Molecule4))
            {
                writer.WriteElementString("Molecule4", this.Molecule4);
                writer.WriteElementString("Format4", ((int)this.Format4).ToString());
                writer.WriteElementString("OM4", this.OM4);
            }
        }

        /// <summary>
        /// Reads nodes until the reader has no more; for each element that has content, it steps
        /// once to the next node and copies its value only if that node is Text. Empty elements,
        /// and elements whose first child is not text, leave the field unchanged. Element names not
        /// listed fall to default and are ignored.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            while (reader.Read())
            {
                // Skips self-closing elements, which have no text node to read.
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    switch (reader.Name)
                    {
                        case "Titre":
                            // Read moves from the start tag to its first child; only a Text child
                            // is taken as the value.
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Titre = reader.Value;
                            }
                            break;
                        case "Dossier":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Dossier = reader.Value;
                            }
                            break;
                        case "Auteur":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Auteur = reader.Value;
                            }
                            break;
                        case "FlagFragment":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.FlagFragment = bool.Parse(reader.Value);
                            }
                            break;
                        case "Version":
                            if (reader.Read())
                            {
                                // int.Parse throws on non-numeric text and on values outside the
                                // int range.
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Version = int.Parse(reader.Value);
                            }
                            break;
                        case "Info":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Info = reader.Value;
                            }
                            break;
                        case "EnonceExercice":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.EnonceExercice = reader.Value;
                            }
                            break;
                        case "ReponseExercice":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.ReponseExercice = reader.Value;
                            }
                            break;
                        case "Cache":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Cache= reader.Value;
                            }
                            break;
                        //class
                        case "Molecule1":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Molecule1 = reader.Value;
                            }
                            break;
                        case "Format1":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Format1 = (DataBaseEntry) int.Parse(reader.Value);
                            }
                            break;
                        case "OM1":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.OM1 = reader.Value;
                            }
                            break;
                        case "Molecule2":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Molecule2 = reader.Value;
                            }
                            break;
                        case "Format2":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Format2 = (DataBaseEntry)int.Parse(reader.Value);
                            }
                            break;
                        case "OM2":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.OM2 = reader.Value;
                            }
                            break;
                        case "Molecule3":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Molecule3 = reader.Value;
                            }
                            break;
                        case "Format3":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Format3 = (DataBaseEntry)int.Parse(reader.Value);
                            }
                            break;
                        case "OM3":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.OM3 = reader.Value;
                            }
                            break;
                        case "Molecule4":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Molecule4 = reader.Value;
                            }
                            break;
                        case "Format4":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.Format4 = (DataBaseEntry)int.Parse(reader.Value);
                            }
                            break;
                        case "OM4":
                            if (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Text)
                                    this.OM4 = reader.Value;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returning null is the usual answer for IXmlSerializable; the serializer needs no schema
        /// to call WriteXml and ReadXml.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Serializes entry to fileName and returns (true, "") on success or (false, exception
        /// text) on IOException or InvalidOperationException; exceptions of other types reach the
        /// caller.
        /// </summary>
        public static Tuple<bool, string> Save(OrbitalesFrontieres entry, string fileName)
        {
            bool flag = true;
            string message = "";
            try
            {
                // on serialize l'objet dans le fichier
                XmlSerializer mySerializer = new XmlSerializer(typeof(OrbitalesFrontieres));
                // FileMode.Create makes a new file or truncates an existing one, and
                // FileShare.None keeps other handles out while writing; the using block closes the
                // stream even when Serialize throws.
                using (Stream s = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // Serialize writes the root element and calls WriteXml for its content.
                    mySerializer.Serialize(s, entry);
                }
            }
            catch (IOException err)
            {
                flag = false;
                // err.ToString includes the exception type, message and stack trace.
                message = err.ToString();
            }
            catch (InvalidOperationException err)
            {
                flag = false;
                message = err.ToString();
            }
            return new Tuple<bool, string>(flag, message);
        }

        /// <summary>
        /// Returns (object, "") on success and (null, exception text) on the three caught failures;
        /// other exception types reach the caller.
        /// </summary>
        public static Tuple<OrbitalesFrontieres, string> Load(String fileName)
        {
            OrbitalesFrontieres entry = null;
            string message = "";
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(OrbitalesFrontieres));
                // FileShare.Read lets other readers open the file at the same time.
                using (Stream s = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Deserialize builds the object with the parameterless constructor, which
                    // calls Effacer, then calls ReadXml; parse errors inside ReadXml come back
                    // wrapped in InvalidOperationException.
                    entry = (OrbitalesFrontieres)mySerializer.Deserialize(s);
                }
            }
            catch (IOException err)
            {
                // A missing or locked file lands here, with entry null.
                entry = null;
                message = err.ToString();
            }
            catch (InvalidOperationException err)
            {
                entry = null;
                message = err.ToString();
            }
            catch (ArgumentNullException err)
            {
                // A null fileName lands here.
                entry = null;
                message = err.ToString();
            }
            return new Tuple<OrbitalesFrontieres, string>(entry, message);
        }
    }
}
