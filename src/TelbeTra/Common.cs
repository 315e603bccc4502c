/*
 * Holds plain data types: copyable lists of geometries and vibrations, a database entry for a
 * vibration exercise, and a set of added atoms with coordinates. Each type has a copy constructor
 * that builds new containers instead of sharing the source's lists. Vibration can also be turned
 * into a UTF-8 XML string and read back from one with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelbeTra.Geometrie;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using Simulation;

namespace TelbeTra
{
    public class Geometries : List<Geometrie.Geometrie>
    {
        public Geometries() : base() { }
        /// <summary>
        /// Builds each element with the Geometrie copy constructor instead of adding the source's
        /// references, so the two lists can be changed independently.
        /// </summary>
        public Geometries(Geometries other) : base()
        {
            foreach (Geometrie.Geometrie geom in other)
            {
                this.Add(new Geometrie.Geometrie(geom));
            }
        }

    }

    public class VibrationEntryDB : ExerciceSimulation
    {
        public string MolName { get; set; }
        public string MolSmile { get; set; }
        public int IndiceVibration { get; set; }
        public string MolDef { get; set; }
        public string VibrationDef { get; set; }
        public double Frequence { get; set; }

        public VibrationEntryDB() : base() { }
        /// <summary>
        /// Copies the inherited ExerciceSimulation state through the base copy constructor, then
        /// the six vibration-specific properties one by one.
        /// </summary>
        public VibrationEntryDB(VibrationEntryDB other) : base((ExerciceSimulation)other)
        {
            this.MolName = other.MolName;
            this.MolSmile = other.MolSmile;
            this.IndiceVibration = other.IndiceVibration;
            this.MolDef = other.MolDef;
            this.VibrationDef = other.VibrationDef;
            this.Frequence = other.Frequence;
        }
    }

    /// <summary>
    /// Vibration
    /// </summary>
    public class Vibration
    {
        public List<double> Deplacements { get; set; }
        public double Frequence { get; set; }

        public Vibration()
        {
            Frequence = 0;
            Deplacements = new List<double>();
        }
        /// <summary>
        /// The displacement list starts empty whatever the frequency; callers fill it afterwards.
        /// </summary>
        public Vibration(double fr)
        {
            Frequence = fr;
            Deplacements = new List<double>();
        }

        /// <summary>
        /// Copies the doubles into a new list, so later changes to either vibration's displacements
        /// do not affect the other.
        /// </summary>
        public Vibration(Vibration other)
        {
            this.Frequence = other.Frequence;
            Deplacements = new List<double>();
            foreach (double dep in other.Deplacements) Deplacements.Add(dep);
        }

        // Methods
        public string Serialise()
        {
            // Any failure during serialisation is swallowed and reported as a null return instead
            // of an exception.
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Vibration));
                    xs.Serialize(memoryStream, this);
                    return Encoding.UTF8.GetString(memoryStream.ToArray());
                }
            }
            catch { return null; }
        }

        public static Vibration DeSerialise(string _strXML)
        {
            if (_strXML != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(_strXML);
                // The bytes are written into the stream and the position is reset to the start
                // before deserialising. Without the Seek, the reader would start at the end of the
                // stream and find nothing.
                using (MemoryStream memStream = new MemoryStream(bytes.Length))
                {
                    memStream.Write(bytes, 0, bytes.Length);

                    XmlSerializer xs = new XmlSerializer(typeof(Vibration));
                    memStream.Seek(0, SeekOrigin.Begin);
                    // There is no catch here, so malformed XML raises the serializer's exception
                    // to the caller. Only a null input gives a null result without reading.
                    object _test = xs.Deserialize(memStream);

                    if (_test is Vibration) return _test as Vibration;
                    else return null;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Ensembe de vibrations
    /// </summary>
    public class Vibrations : List<Vibration>
    {
        public Vibrations() : base() { }
        /// <summary>
        /// Each vibration is rebuilt with its copy constructor, so the displacement lists are not
        /// shared with the source collection.
        /// </summary>
        public Vibrations(Vibrations other) : base()
        {
            foreach (Vibration vib in other)
            {
                this.Add(new Vibration(vib));
            }
        }
    }


    namespace Cristal
    {
        public class Ajout
        {
            public string Symbole { get; set; }
            public System.Windows.Media.Color Couleur { get; set; }
            public double Rayon { get; set; }
            public int NbFois { get; set; }
            public System.Windows.Media.Media3D.Point3DCollection Coordonnees { get; set; }

            /// <summary>
            /// Delegates to Effacer so a new instance has the same defaults as a cleared one,
            /// including a non-null, empty coordinate collection.
            /// </summary>
            public Ajout() { Effacer(); }
            /// <summary>
            /// Constructeur par recopie
            /// </summary>
            /// <param name="other"></param>
            public Ajout(Ajout other)
            {
                this.Symbole = other.Symbole;
                this.Couleur = other.Couleur;
                this.Rayon = other.Rayon;
                this.NbFois = other.NbFois;
                // Builds a new Point3DCollection from the source's points. Point3D is a value
                // type, so the copy shares no point data with the original.
                this.Coordonnees = new System.Windows.Media.Media3D.Point3DCollection(other.Coordonnees);
            }

            public void Effacer()
            {
                Symbole = "";
                Couleur = System.Windows.Media.Colors.Red;
                Rayon = 10;
                NbFois = 0;
                Coordonnees = new System.Windows.Media.Media3D.Point3DCollection();
            }

            /// <summary>
            /// Only replaces an existing point. An index outside 0..Count-1 is silently ignored,
            /// and the collection never grows here.
            /// </summary>
            public void SetCoordonnees(int item, double x, double y, double z)
            {
                if (item >= 0 & item < Coordonnees.Count)
                    Coordonnees[item] = new System.Windows.Media.Media3D.Point3D(x, y, z);
            }
            public void GetCoordonnees(int item, out double x, out double y, out double z)
            {
                // An out-of-range index gives 0 for each axis. For example, with 3 points, item 3
                // returns (0, 0, 0) instead of throwing.
                x = item >= 0 & item < Coordonnees.Count ? Coordonnees[item].X : 0;
                y = item >= 0 & item < Coordonnees.Count ? Coordonnees[item].Y : 0;
                z = item >= 0 & item < Coordonnees.Count ? Coordonnees[item].Z : 0;
            }


        }

    }

}
