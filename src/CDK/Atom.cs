/*
 * Extends AtomType with optional 2D, 3D and fractional 3D positions, plus hydrogen count, stereo
 * parity, charge, a stereo descriptor and three Morgan number slots. Each position stays null
 * until it is set. The per-axis accessors read a missing position as zeros, and the first write to
 * an axis creates the point with the other components at 0. X and Y take the 3D point ahead of the
 * 2D one, while Z uses the 3D point only. Equals builds on the base comparison and then compares
 * coordinates by value. The element helpers and GetValence all work from AtomicNumber.
 */
using System;

namespace CDK
{
    /// <summary>
    ///   An atom is a type of atom with point2d + a number of additional fields
    /// </summary>
    public class Atom : AtomType
    {
        /// <summary>
        /// A null point means the atom has no coordinates of that kind; the axis accessors below
        /// report such an atom as sitting at zero.
        /// </summary>
        protected Point2d point2d=null;
        protected Point3d point3d=null;
        protected Point3d fractionalPoint3d=null;
        protected int hydrogenCount;
        protected int stereoParity;
        protected double charge;
        /// <summary>
        /// Every constructor also sets this to INCONNU, so a new atom never carries a stereo
        /// descriptor left over from elsewhere.
        /// </summary>
        protected TelbeTra.Geometrie.DESCRIPTEUR stereochimie=TelbeTra.Geometrie.DESCRIPTEUR.INCONNU;

        /// <summary>
        /// These are plain storage filled by outside code; nothing in this class reads them, and
        /// Equals does not compare them.
        /// </summary>
        public int MorganNumber { get; set; }
        public int MorganNumberPlusIDC { get; set; }
        public int MorganNumberTotal { get; set; }

        /// <summary>
        /// The setter keeps the caller's object rather than a copy, and the X2d/Y2d setters write
        /// into that same object, so the change is visible to anyone else holding it.
        /// </summary>
        public Point2d Point2d
        {
            set
            {
                point2d = value;
            }
            get
            {
                return point2d;
            }
        }
        public Point3d Point3d
        {
            set
            {
                point3d = value;
            }
            get
            {
                return point3d;
            }
        }
        public Point3d FractionalPoint3d
        {
            set
            {
                fractionalPoint3d = value;
            }
            get
            {
                return fractionalPoint3d;
            }
        }
        public int HydrogenCount {
            get => hydrogenCount;
            set => hydrogenCount = value;
        }
        public int StereoParity
        {
            get => stereoParity;
            set => stereoParity = value;
        }
        public double Charge
        {
            get => charge;
            set => charge = value;
        }
        public TelbeTra.Geometrie.DESCRIPTEUR Stereochimie {
            get => stereochimie;
            set => stereochimie = value;
        }

        public Atom() : base()
        {
            fractionalPoint3d =null;
            point3d =null;
            point2d =null;
            stereochimie = TelbeTra.Geometrie.DESCRIPTEUR.INCONNU;
        }
        public Atom(string symbol) : base(symbol)
        {
            fractionalPoint3d =null;
            point3d =null;
            point2d =null;
            stereochimie = TelbeTra.Geometrie.DESCRIPTEUR.INCONNU;
        }
        /// <summary>
        /// Only the 3D point is built here; the 2D and fractional points stay null from their field
        /// initializers.
        /// </summary>
        public Atom(string symbol, double x, double y, double z) : base(symbol)
        {
            point3d = new Point3d(x,y,z);
            stereochimie = TelbeTra.Geometrie.DESCRIPTEUR.INCONNU;
        }
        /// <summary>
        /// Stores the caller's point reference, so later X3d/Y3d/Z3d writes change that shared
        /// object.
        /// </summary>
        public Atom(string symbol,Point3d point3d) : base(symbol)
        {
            this.point3d = point3d;
            stereochimie = TelbeTra.Geometrie.DESCRIPTEUR.INCONNU;
        }
        public Atom(string symbol,Point2d point2d) : base(symbol)
        {
            this.point2d = point2d;
            stereochimie = TelbeTra.Geometrie.DESCRIPTEUR.INCONNU;
        }

        /// <summary>
        /// Id, MaxBondOrder and BondOrderSum are members inherited from AtomType, set here after
        /// the base constructor has taken the symbol.
        /// </summary>
        public Atom(string symbol,string id,double maxBondOrder,double bondOrderSum) : base(symbol)
        {
            Id = id;
            MaxBondOrder = maxBondOrder;
            BondOrderSum = bondOrderSum;

            fractionalPoint3d = null;
            point3d = null;
            point2d = null;
            stereochimie = TelbeTra.Geometrie.DESCRIPTEUR.INCONNU;
        }

        /// Vector operations
        public double X2d
        {
            get
            {
                // Returning 0.0 for a missing point means an atom with no 2D coordinates cannot be
                // told apart from one at the origin through this property.
                if(point2d == null)
                {
                    return 0.0;
                }
                return point2d.X;
            }
            set
            {
                // On the first write the other axis starts at 0; for example, setting X2d = 1.5 on
                // an atom with no point gives (1.5, 0.0).
                if(point2d == null)
                {
                    point2d = new Point2d(value,0.0);
                    return;
                }
                point2d.X = value;
            }
        }
        public double Y2d
        {
            get
            {
                if (point2d == null)
                {
                    return 0.0;
                }
                return point2d.Y;
            }
            set
            {
                if (point2d == null)
                {
                    point2d = new Point2d(0.0, value);
                    return;
                }
                point2d.Y = value;
            }
        }
        public double X3d
        {
            get
            {
                if(point3d == null)
                {
                    return 0;
                }
                return point3d.X;
            }
            set
            {
                // Like X2d, the first write creates the point with the unset axes at 0, so setting
                // X3d = 2 on a bare atom gives (2, 0, 0).
                if (point3d == null)
                {
                    point3d = new Point3d(value, 0,0);
                    return;
                }
                point3d.X = value;
            }
        }
        public double Y3d
        {
            get
            {
                if(point3d == null)
                {
                    return 0;
                }
                return point3d.Y;
            }
            set
            {
                if (point3d == null)
                {
                    point3d = new Point3d(0.0,value,0.0);
                    return;
                }
                point3d.Y = value;
            }
        }
        public double Z3d
        {
            get
            {
                if (point3d == null)
                {
                    return 0;
                }
                return point3d.Z;
            }
            set
            {
                if (point3d == null)
                {
                    point3d = new Point3d(0.0, 0.0, value );
                    return;
                }
                point3d.Z = value;
            }
        }
        /// <summary>
        /// The 3D point wins whenever it exists. For example, an atom with 2D (1, 2) and no 3D
        /// point has X = 1, but after Z3d = 5 creates the point (0, 0, 5), X becomes 0.
        /// </summary>
        public double X
        {
            get
            {
               if( point3d==null)
               {
                    if(point2d ==null)
                    {
                        return 0.0;
                    }
                    return point2d.X;
               }
               return point3d.X;

            }
        }
        public double Y
        {
            get
            {
                if (point3d == null)
                {
                    if (point2d == null)
                    {
                        return 0.0;
                    }
                    return point2d.Y;
                }
                return point3d.Y;
            }
        }
        /// <summary>
        /// Unlike X and Y, there is no fallback to the 2D point, which has no Z, so a 2D-only atom
        /// gives 0.0.
        /// </summary>
        public double Z
        {
            get
            {
                if (point3d != null)
                {
                    return point3d.Z;
                }
                return 0.0;
            }
        }
        /// <summary>
        /// Goes through the axis setters, so on an atom without a 3D point the first assignment
        /// creates (x, 0, 0) and the next two fill in y and z.
        /// </summary>
        public void XYZ(double x, double y,double z)
        {
            X3d = x; Y3d = y; Z3d = z;
        }
        /// <summary>
        /// Moves only the 3D position; the 2D and fractional points are left alone. On an atom with
        /// no 3D point the getters read 0, so the result is (dx, dy, dz).
        /// </summary>
        public void Deplace(double dx, double dy, double dz)
        {
            X3d += dx; Y3d += dy; Z3d += dz;
        }

        /// <summary>
        /// Fractional coordinates are kept apart from the Cartesian point3d, and nothing here
        /// converts between them.
        /// </summary>
        public double FractX3d
        {
            get
            {
                if(fractionalPoint3d == null)
                {
                    return 0.0;
                }
                return fractionalPoint3d.X;
            }
            set
            {
                if (fractionalPoint3d == null)
                {
                    fractionalPoint3d = new Point3d(value,0,0);
                    return;
                }
                fractionalPoint3d.X = value;
            }
        }
        public double FractY3d
        {
            get
            {
                if (fractionalPoint3d == null)
                {
                    return 0.0;
                }
                return fractionalPoint3d.Y;
            }
            set
            {
                if (fractionalPoint3d == null)
                {
                    fractionalPoint3d = new Point3d(0.0, value, 0);
                    return;
                }
                fractionalPoint3d.Y = value;
            }
        }
        public double FractZ3d
        {
            get
            {
                if (fractionalPoint3d == null)
                {
                    return 0.0;
                }
                return fractionalPoint3d.Z;
            }
            set
            {
                if (fractionalPoint3d == null)
                {
                    fractionalPoint3d = new Point3d(0.0, 0.0, value);
                    return;
                }
                fractionalPoint3d.Z = value;
            }
        }

        /// <summary>
        /// The 2D and 3D parts appear only when those points exist. Fractional coordinates,
        /// Stereochimie and the Morgan numbers are never printed, and the base description is
        /// nested inside the parentheses.
        /// </summary>
        public override string ToString()
        {
            string msg = "";
            msg += "Atom(";
            msg += Symbol + ", ";
            msg += "H: " + HydrogenCount.ToString() + ", ";
            msg += "SP: "+StereoParity.ToString()+", ";
            if (this.Point2d != null)
            {
                msg += "2d: " + this.Point2d.ToString() + ", ";
            }
            if (this.Point3d != null)
            {
                msg += "3d: " + this.Point3d.ToString() + ", ";
            }

            msg += "C: " + Charge.ToString() + ", ";
            msg += "FC: " + FormalCharge.ToString() + ", ";
            msg += base.ToString();
            msg += ")";
            return msg;
        }


        /// <summary>
        /// Null or an object of another runtime type returns false. Even a subclass of Atom counts
        /// as another type.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if(obj == null)
            {
                return false;
            }
            if(obj.GetType() != this.GetType())
            {
                return false;
            }
            // The fields held by AtomType are checked first. The cast to Object picks the
            // Equals(Object) overload, and base. calls AtomType's version rather than this
            // override.
            if(!base.Equals((Object)(AtomType)obj))
            {
                return false;
            }
            // The comparison goes through the axis properties, so a missing point equals a point
            // at zero: an atom with no 2D point equals one at (0, 0). Values are compared with
            // exact double equality, and fractional coordinates, Stereochimie and the Morgan
            // numbers are not compared.
            if(((Atom)obj).X2d != X2d)
            {
                return false;
            }
            if (((Atom)obj).Y2d != Y2d)
            {
                return false;
            }
            if (((Atom)obj).X3d != X3d)
            {
                return false;
            }
            if (((Atom)obj).Y3d != Y3d)
            {
                return false;
            }
            if (((Atom)obj).Z3d != Z3d)
            {
                return false;
            }
            if (((Atom)obj).HydrogenCount != HydrogenCount )
            {
                return false;
            }
            if (((Atom)obj).StereoParity != StereoParity)
            {
                return false;
            }
            if (((Atom)obj).Charge != Charge)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Two atoms equal under Equals have also passed AtomType's Equals, so using the base hash
        /// keeps equal atoms in the same bucket, provided AtomType's own Equals and GetHashCode
        /// agree.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Check to see if the atom is a certain element number
        /// </summary>
        /// <param name="Z"> the element number to match</param>
        /// <returns>weather the atom is that element</returns>
        public bool IsElement(int Z)
        {
            // This is an exact integer match on AtomicNumber; the symbol is not consulted.
            return AtomicNumber == Z;
        }

        /// <summary>
        /// Each helper below checks one fixed atomic number: 6, 1, 8, 7, 16, 9, 17, 35 and 53 in
        /// that order.
        /// </summary>
        public bool IsCarbone()
        {
            return IsElement(6);
        }
        public bool IsHydrogene()
        {
            return IsElement(1);
        }
        public bool IsOxygene()
        {
            return IsElement(8);
           
        }
        public bool IsNitrogen()
        {
            return IsElement(7);
           
        }
        public bool IsSulfur()
        {
            return IsElement(16);
        }
        public bool IsFluor()
        {
            return IsElement(9);
        }
        public bool IsChlore()
        {
            return IsElement(17);
        }
        public bool IsBrome()
        {
            return IsElement(35);
        }
        public bool IsIode()
        {
            return IsElement(53);
        }
        /// <summary>
        /// Gives one fixed valence per element from its atomic number alone, ignoring charge, bond
        /// orders and hydrogen count. For example, 16 gives 2 and 15 gives 3. Any number not
        /// listed, such as 5, falls to the default case and returns 0, which callers cannot tell
        /// apart from a real valence of zero.
        /// </summary>
        public int GetValence()
        {
            int valence = 0;
            switch (AtomicNumber)
            {
                case 6:
                case 14:
                    valence = 4;
                    break;

                case 1:
                case 9:
                case 17:
                case 53:
                case 35:
                    valence = 1;
                    break;

                case 8:
                case 16:
                    valence = 2;
                    break;

                case 7:
                case 15:
                    valence = 3;
                    break;
                default:
                    break;
            }
            return valence;
        }
    }
}
