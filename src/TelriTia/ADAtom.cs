/*
 * Holds one atom's coordinates, element number, charge, hydrogen count, bond bookkeeping and
 * display formula, exposing each field through an underscore-prefixed property. Both constructors
 * call CommonConstruct first, so the two lists and the four-entry chemattr array exist before
 * Effacer clears them or the copy constructor replaces them with copies. Effacer resets the atom
 * to Z = 6 with an empty formula. MiseAJour rewrites the formula, or switches to a bare element
 * through the _Z setter, when the order of one of the atom's bonds changes.
 */
using System;
using System.Collections.Generic;


namespace TelriTia
{
    // Classe permettant de repérer les atomes de la molécule
    public class ADAtom
    {
        protected double x;
        protected double y;
        protected double z;    
        protected Int32 Z;
        protected Int32 charge;    
        protected Int32 nH;    
        protected Int32 Nbond;    
        protected Int32 nclass;    
        protected Int32 canon_num;    
        protected Int32 valence;    
        protected bool aromatic;    
        protected List<int> bonds;    
        protected List<int> neighbors;    
        /// <summary>
        /// Four entries allocated by CommonConstruct, zeroed by Effacer and cloned by the copy
        /// constructor.
        /// </summary>
        private UInt32[] chemattr;
        protected string formule;
        protected ATOM_ALIGN alignement;
        protected bool flagGroupement = false;

        public double _x
        {
            get { return x; }
            set { x = value; }
        }

        public double _y
        {
            get { return y; }
            set { y = value; }
        }

        public double _z
        {
            get { return z; }
            set { z = value; }
        }

        public Int32 _Z
        {
            get { return Z; }
            set 
            { 
                // The value is always stored, but the symbol and flag only change when Z indexes
                // TelbeTraUtil.symbol; an out-of-range Z keeps the previous formula and grouping
                // flag.
                Z = value;
                if (Z >= 0 && Z < TelriTia.TelbeTraUtil.symbol.Length)
                {
                    formule = TelriTia.TelbeTraUtil.symbol[Z];
                    flagGroupement = false;
                }
            }
        }

        public Int32 _charge
        {
            get { return charge; }
            set { charge = value; }
        }

        public Int32 _nH
        {
            get { return nH; }
            set { nH = value; }
        }

        public Int32 _Nbond
        {
            get { return Nbond; }
            set { Nbond = value; }
        }

        public Int32 _nclass
        {
            get { return nclass; }
            set { nclass = value; }
        }

        public Int32 _canon_num
        {
            get { return canon_num; }
            set { canon_num = value; }
        }

        public Int32 _valence
        {
            get { return valence; }
            set { valence = value; }
        }

        public bool _aromatic
        {
            get { return aromatic; }
            set { aromatic = value; }
        }

        public List<Int32> _bonds
        {
            get { return bonds; }
            set { bonds = value; }
        }

        public List<Int32> _neighbors
        {
            get { return neighbors; }
            set { neighbors = value; }
        }

        public UInt32[] _chemattr
        {
            get { return chemattr; }
            set { chemattr = value; }
        }

        public string _formule
        {
            get { return formule; }
            set { formule = value; }
        }

        public ATOM_ALIGN _alignement
        {
            get { return alignement; }
            set { alignement = value; }
        }

        public bool _flagGroupement
        {
            get { return flagGroupement; }
            set { flagGroupement = value; }
        }
        /// <summary>
        /// The lists must exist before Effacer runs, because Effacer clears them rather than
        /// creating them.
        /// </summary>
        public ADAtom()
        {
            CommonConstruct();
            Effacer();
        }

        /// <summary>
        /// other must be non-null and have non-null bonds, neighbors and chemattr, or the list
        /// copies or Clone throw.
        /// </summary>
        public ADAtom(ADAtom other)
        {
            // The fresh lists built here are replaced just below by copies of the other atom's lists.
            CommonConstruct();

            x = other.x;
            y = other.y;
            z = other.z;
            // Writes the field directly rather than through _Z, so the symbol table is not
            // consulted and formule is taken from other below.
            Z = other.Z;
            charge = other.charge;
            nH = other.nH;
            Nbond = other.Nbond;
            nclass = other.nclass;
            canon_num = other.canon_num;
            valence = other.valence;
            aromatic = other.aromatic;
            // The lists and the chemattr array are copied, so a change through either atom is
            // not seen by the other.
            bonds = new List<Int32>(other.bonds);
            neighbors = new List<Int32>(other.neighbors);
            chemattr = (UInt32[])other.chemattr.Clone();
            formule = other.formule;
            alignement = other.alignement;
            flagGroupement = other._flagGroupement;
        }

        private void CommonConstruct()
        {
            bonds = new List<Int32>();
            neighbors = new List<Int32>();
            chemattr = new UInt32[4];
        }

        public void Effacer()
        {
            int i;

            x = y = z = 0.0;
            // Z is written to the field, not through _Z, so the formula set below stays empty
            // instead of becoming the symbol at index 6.
            Z = 6;
            charge = nH = Nbond = nclass = canon_num = valence = 0;
            aromatic = false;
            bonds.Clear();
            neighbors.Clear();
            // Clears the first four entries, the size CommonConstruct allocates.
            for (i = 0; i < 4; ++i)
                chemattr[i] = 0;
            formule = "";
            alignement = ATOM_ALIGN.DEFAUT;
            flagGroupement = false;
        }

        /// <summary>
        /// Only the exact formulas OH, CH3, CH2 and CH are handled; any other formula, or any delta
        /// not listed for it, leaves the atom unchanged.
        /// </summary>
        public void MiseAJour(int oldOrder, int newOrder)
        {
            // Example: raising a single bond to double gives delta 1, and lowering a triple bond
            // to single gives -2.
            int delta = newOrder - oldOrder;

            switch (formule)
            {
                case "OH":
                    if (delta == 1)
                        _Z = 8;
                    break;

                case "CH3":
                    if (delta == 1)
                        formule = "CH2";
                    break;

                case "CH2":
                    if (delta == 1)
                        formule = "CH";
                    else if (delta == 2)
                        _Z = 6;
                    else if (delta == -1)
                        formule = "CH3";
                    break;
                case "CH":
                    if (delta == 1)
                        _Z = 6;
                    else if (delta == -1)
                        formule = "CH2";
                    else if (delta == -2)
                        formule = "CH3";
                    break;
            }
         }
    }
}
