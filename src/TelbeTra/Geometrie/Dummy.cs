/*
 * Stores labelled points that carry a symbol (Dummy) and an identified list of them (Dummys). The
 * list deep-copies its elements and replaces list indexing with a bounds-checked getter and a
 * setter that appends when the index is out of range. Each Dummy keeps its coordinates as X, Y and
 * Z, and Position reads and writes them as a single Point3D.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace TelbeTra.Geometrie
{
    /// <summary>
    /// Holds dummies
    /// </summary>
    public class Dummys : List<Dummy>
    {
        public String Identificateur { get; set; }
        public Dummys(String identificateur)
        {
            Identificateur = identificateur;
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        public Dummys(Dummys other)
        {
            Identificateur = other.Identificateur;
            // Each element is rebuilt through the Dummy copy constructor, so the new list holds
            // its own Dummy objects and moving one does not move the matching point in the other
            // list.
            foreach (var atom in other)
            {
                this.Add(new Dummy(atom));
            }
        }
        /// <summary>
        /// clear the Dummys
        /// </summary>
        public void effacer()
        {
            this.Clear();
        }
        /// <summary>
        /// Declared with new, so it only applies when the object is reached through a Dummys-typed
        /// reference; through a List&lt;Dummy&gt; or IList reference the base List indexer runs
        /// instead.
        /// </summary>
        public new Dummy this[int i]
        {
            get
            {
                // Out-of-range reads throw IndexOutOfRangeException with a French message, instead
                // of the ArgumentOutOfRangeException that the base List would throw.
                if ((i >= 0) && (i < this.Count))
                    return base[i];
                else
                    throw new IndexOutOfRangeException("indice hors limite");
            }
            set
            {
                // An index outside 0..Count-1, negative ones included, appends at the end rather
                // than at i: on a 3-element list, this[7] = d stores d at index 3.
                if ((i >= 0) && (i < this.Count))
                    base[i] = value;
                else
                    this.Add(value);
            }
        }
    }

    /// <summary>
    /// represents a dummy made of pos and symbol
    /// </summary>
    public class Dummy : BaseGeometrie
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public String Symbol { get; set; }
        /// <summary>
        /// Every constructor sets Symbol to an empty string unless one is given, so Symbol is not
        /// null after construction.
        /// </summary>
        public Dummy() : base() { X = Y = Z = 0.0; Symbol = ""; }
        public Dummy(String identificateur) : base(identificateur) { X = Y = Z = 0.0; Symbol = ""; }
        public Dummy(String identificateur, double x, double y, double z) : base(identificateur) { X = x; Y = y; Z = z; Symbol = ""; }
        public Dummy(String identificateur, String symb, double x, double y, double z) : base(identificateur) { X = x; Y = y; Z = z; Symbol = symb; }
        /// <summary>
        /// copy constructor
        /// </summary>
        public Dummy(Dummy other) :
            base(other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
            Symbol = other.Symbol;
        }
        /// <summary>
        /// Point3D is a struct, so changing the returned point does not move the Dummy; assign a
        /// whole Position to move it.
        /// </summary>
        public Point3D Position
        {
            get { return new Point3D(X, Y, Z); }
            set { X = value.X; Y = value.Y; Z = value.Z; }
        }
    }
}
