/*
 * Gives every chemical object an identifier, an index and a small array of boolean flags addressed
 * by the CDKConstants indices. Element adds equality on symbol and atomic number. AtomType extends
 * Isotope with bond-order and charge data. Bond joins exactly two Atom references and answers
 * contains and getConnectedAtom by reference comparison; AtomContainer builds its graph searches
 * from those two answers.
 */
using System;
using System.Collections;

namespace CDK
{
    /// <summary>
    /// Indices des drapeaux portés par chaque ChemObject (Flags[...]).
    /// </summary>
    public static class CDKConstants
    {
        /// <summary>
        /// Positions in ChemObject.flags; MAX_FLAG_INDEX, the largest of them, sizes that array.
        /// </summary>
        public const int SELECTED = 0;
        public const int VISITED = 1;
        public const int ENCOURS = 2;
        public const int MARKED = 3;
        public const int MAX_FLAG_INDEX = 3;
    }

    /// <summary>
    /// Objet chimique de base : identifiant, indice dans son conteneur et drapeaux.
    /// </summary>
    public class ChemObject
    {
        /// <summary>
        /// Four flags, all false at creation.
        /// </summary>
        protected bool[] flags = new bool[CDKConstants.MAX_FLAG_INDEX + 1];
        public string Id { get; set; }
        public int Idx { get; set; }
        public bool[] Flags
        {
            get { return flags; }
            // Replacing the array with a shorter one makes setFlag and getFlag throw on the higher
            // indices.
            set { flags = value; }
        }

        public ChemObject()
        {
            Id = "";
            // -1 marks an object not yet given an index.
            Idx = -1;
        }

        public void setFlag(int flag, bool value)
        {
            // An index above MAX_FLAG_INDEX throws IndexOutOfRangeException.
            flags[flag] = value;
        }

        public bool getFlag(int flag)
        {
            return flags[flag];
        }
    }

    /// <summary>
    /// Un élément : symbole et numéro atomique.
    /// </summary>
    public class Element : ChemObject
    {
        public string Symbol { get; set; }
        public int AtomicNumber { get; set; }

        public Element() : base()
        {
            Symbol = "";
            AtomicNumber = 0;
        }

        public Element(string symbol) : this()
        {
            Symbol = symbol;
        }

        public Element(string symbol, int atomicNumber) : this(symbol)
        {
            AtomicNumber = atomicNumber;
        }

        public override bool Equals(object obj)
        {
            Element e = obj as Element;
            // Uses as rather than a type test, so any derived object with the same symbol and
            // atomic number compares equal.
            return e != null && e.Symbol == Symbol && e.AtomicNumber == AtomicNumber;
        }

        public override int GetHashCode()
        {
            // A null symbol is hashed as "", so equal elements always give equal hashes.
            return (Symbol ?? "").GetHashCode() ^ AtomicNumber;
        }

        public override string ToString()
        {
            return "Element(" + Symbol + ", AN:" + AtomicNumber + ")";
        }
    }

    /// <summary>
    /// Type d'atome : ordre de liaison maximal, somme des ordres et charge formelle.
    /// </summary>
    public class AtomType : Isotope
    {
        public double MaxBondOrder { get; set; }
        public double BondOrderSum { get; set; }
        public int FormalCharge { get; set; }

        public AtomType() : base()
        {
        }

        public AtomType(string symbol) : base(symbol)
        {
        }

        public override bool Equals(object obj)
        {
            // The three AtomType fields are compared only once the base comparison has succeeded.
            if (!base.Equals(obj))
                return false;
            AtomType t = (AtomType)obj;
            return t.MaxBondOrder == MaxBondOrder && t.BondOrderSum == BondOrderSum && t.FormalCharge == FormalCharge;
        }

        public override int GetHashCode()
        {
            // The three extra fields stay out of the hash; objects differing only there collide,
            // which Equals allows.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "AtomType(MBO:" + MaxBondOrder + ", BOS:" + BondOrderSum + ", FC:" + FormalCharge + ", " + base.ToString() + ")";
        }
    }

    /// <summary>
    /// Atome dont le symbole n'est pas un élément connu de la fabrique d'isotopes.
    /// </summary>
    public class PseudoAtom : Atom
    {
        public PseudoAtom(string label) : base(label)
        {
        }
    }

    /// <summary>
    /// Conteneur d'électrons (liaison, doublet libre).
    /// </summary>
    public class ElectronContainer : ChemObject
    {
        public ElectronContainer() : base()
        {
        }
    }

    /// <summary>
    /// Liaison entre deux atomes, d'ordre 1, 2 ou 3.
    /// </summary>
    public class Bond : ElectronContainer
    {
        public Atom[] Atoms { get; set; }
        public double Order { get; set; }

        public Bond(Atom atom1, Atom atom2, double order) : base()
        {
            Atoms = new Atom[] { atom1, atom2 };
            Order = order;
        }

        public Bond(Atom atom1, Atom atom2) : this(atom1, atom2, 1.0)
        {
        }

        public bool contains(Atom atom)
        {
            // Compares references, so a different Atom object with the same data does not count.
            return Atoms[0] == atom || Atoms[1] == atom;
        }

        public Atom getConnectedAtom(Atom atom)
        {
            if (Atoms[0] == atom) return Atoms[1];
            if (Atoms[1] == atom) return Atoms[0];
            // Returned when the atom is neither end of the bond; callers such as
            // getConnectedAtomsVector test contains first.
            return null;
        }

        public override string ToString()
        {
            return "Bond(" + Order + ", " + Atoms[0] + ", " + Atoms[1] + ")";
        }
    }
}
