/*
 * Holds a molecule as two arrays, one of atoms and one of bonds, that grow or shrink by exactly
 * one slot on every change, so each array's length always equals its counter. Bonds point to the
 * Atom objects directly, not to their indices. Lookups such as getBond, getConnectedAtoms and
 * getAtomNumber scan those arrays linearly. getConnectionMatrix turns the bonds into an adjacency
 * matrix through getAtomNumber. Center3D and AttacheMomentDipolaire both start from the plain mean
 * of the atoms' 3D coordinates.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CDK
{
    /// <summary>
    /// Conteneur d'atomes et de liaisons. Les tableaux ont exactement atomCount et bondCount
    /// éléments, dans l'ordre d'ajout.
    /// </summary>
    public class AtomContainer : ChemObject
    {
        /// <summary>
        /// Only the first atomCount slots count; every method here keeps the array exactly that
        /// long, so atoms.Length == atomCount.
        /// </summary>
        protected Atom[] atoms = new Atom[0];
        protected int atomCount = 0;
        protected Bond[] bonds = new Bond[0];
        protected int bondCount = 0;

        /// <summary>
        /// Returns the internal array itself, so writes through it change the container; getBonds,
        /// by contrast, hands out a copy.
        /// </summary>
        public Atom[] Atoms { get { return atoms; } }
        public int AtomCount { get { return atomCount; } }
        public Bond[] BondContainers { get { return bonds; } }
        /// <summary>
        /// Counts bonds only; this class stores no other electron containers.
        /// </summary>
        public int ElectronContainerCount { get { return bondCount; } }

        public AtomContainer() : base()
        {
        }

        public AtomContainer(int atomCount, int bondCount) : this()
        {
        }

        /// <summary>
        /// Les atomes et les liaisons sont partagés avec le conteneur d'origine.
        /// </summary>
        public AtomContainer(AtomContainer ac) : this()
        {
            // Clone copies only the arrays, so adding or removing in one container leaves the
            // other's arrays as they were.
            atoms = (Atom[])ac.atoms.Clone();
            atomCount = ac.atomCount;
            bonds = (Bond[])ac.bonds.Clone();
            bondCount = ac.bondCount;
        }

        public void addAtom(Atom atom)
        {
            // Growing by one slot per call keeps the length equal to the count, at the cost of
            // copying the whole array on each addition.
            Array.Resize(ref atoms, atomCount + 1);
            atoms[atomCount++] = atom;
        }

        public void addBond(Bond bond)
        {
            Array.Resize(ref bonds, bondCount + 1);
            bonds[bondCount++] = bond;
        }

        public void addBond(int atom1, int atom2, double order)
        {
            // atom1 and atom2 are positions in atoms; an index outside 0..atomCount-1 throws
            // IndexOutOfRangeException.
            addBond(new Bond(atoms[atom1], atoms[atom2], order));
        }

        public Atom getAtomAt(int i)
        {
            return atoms[i];
        }

        public Bond getBondAt(int i)
        {
            return bonds[i];
        }

        public int getBondCount()
        {
            return bondCount;
        }

        public Bond[] getBonds()
        {
            return (Bond[])bonds.Clone();
        }

        public Bond getBond(Atom atom1, Atom atom2)
        {
            // Matches the pair in either order and returns the first matching bond; null when the
            // atoms are not bonded.
            for (int i = 0; i < bondCount; i++)
                if (bonds[i].contains(atom1) && bonds[i].getConnectedAtom(atom1) == atom2)
                    return bonds[i];
            return null;
        }

        public Atom[] getConnectedAtoms(Atom atom)
        {
            // The order follows the bonds, and an atom bonded twice to the same neighbour lists it
            // twice.
            return (Atom[])getConnectedAtomsVector(atom).ToArray(typeof(Atom));
        }

        public ArrayList getConnectedAtomsVector(Atom atom)
        {
            ArrayList liste = new ArrayList();
            for (int i = 0; i < bondCount; i++)
                if (bonds[i].contains(atom))
                    liste.Add(bonds[i].getConnectedAtom(atom));
            return liste;
        }

        internal int getAtomNumber(Atom atom)
        {
            // The search is limited to the first atomCount slots; -1 when the atom is absent.
            return Array.IndexOf(atoms, atom, 0, atomCount);
        }

        internal void setAtomAt(int i, Atom atom)
        {
            atoms[i] = atom;
        }

        /// <summary>
        /// Matrice d'adjacence n x n (1 si les atomes sont liés, 0 sinon).
        /// </summary>
        public int[,] getConnectionMatrix(ref int n)
        {
            // Example: three atoms with bonds 0-1 and 1-2 give m[0,1], m[1,0], m[1,2] and m[2,1]
            // equal to 1, and every other cell, the diagonal included, equal to 0.
            n = atomCount;
            int[,] m = new int[n, n];
            for (int i = 0; i < bondCount; i++)
            {
                int a = getAtomNumber(bonds[i].Atoms[0]);
                int b = getAtomNumber(bonds[i].Atoms[1]);
                // A bond whose atom is not in this container gives index -1 and is skipped rather
                // than written.
                if (a >= 0 && b >= 0)
                    m[a, b] = m[b, a] = 1;
            }
            return m;
        }

        public void InitFlags(int flag)
        {
            // Clears this flag on the atoms only; bond flags are left untouched.
            for (int i = 0; i < atomCount; i++)
                atoms[i].setFlag(flag, false);
        }

        public void removeBond(Atom atom1, Atom atom2)
        {
            Bond b = getBond(atom1, atom2);
            if (b == null)
                return;
            // Because the array is exactly bondCount long, copying it whole into the list is
            // enough, and removing one entry keeps length and count equal.
            int i = Array.IndexOf(bonds, b, 0, bondCount);
            List<Bond> l = new List<Bond>(bonds);
            l.RemoveAt(i);
            bonds = l.ToArray();
            bondCount--;
        }

        public void removeAtomAndConnectedElectronContainers(Atom atom)
        {
            int i = getAtomNumber(atom);
            if (i < 0)
                return;
            List<Bond> lb = new List<Bond>(bonds);
            // Every bond that touches the atom goes first, then the atom; atoms after it move down
            // one index.
            lb.RemoveAll(b => b.contains(atom));
            bonds = lb.ToArray();
            bondCount = bonds.Length;
            List<Atom> la = new List<Atom>(atoms);
            la.RemoveAt(i);
            atoms = la.ToArray();
            atomCount--;
        }

        public void XYZ(int i, double x, double y, double z)
        {
            atoms[i].XYZ(x, y, z);
        }

        /// <summary>
        /// Place le centre géométrique des atomes à l'origine.
        /// </summary>
        public void Center3D()
        {
            // An empty container returns here, before the division by atomCount.
            if (atomCount == 0)
                return;
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < atomCount; i++)
            {
                x += atoms[i].X3d; y += atoms[i].Y3d; z += atoms[i].Z3d;
            }
            // Example: two atoms at x = 0 and x = 2 have a mean of 1 and end up at -1 and 1.
            x /= atomCount; y /= atomCount; z /= atomCount;
            for (int i = 0; i < atomCount; i++)
                atoms[i].Deplace(-x, -y, -z);
        }

        /// <summary>
        /// Atome qui porte le moment dipolaire : le plus proche du centre géométrique.
        /// </summary>
        protected int AttacheMomentDipolaire()
        {
            // Stays -1 when the container has no atoms.
            int iMin = -1;
            double dMin = double.MaxValue;
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < atomCount; i++)
            {
                x += atoms[i].X3d; y += atoms[i].Y3d; z += atoms[i].Z3d;
            }
            // The guard avoids dividing by zero; the loop below then never runs.
            if (atomCount > 0) { x /= atomCount; y /= atomCount; z /= atomCount; }
            for (int i = 0; i < atomCount; i++)
            {
                double d = JalteNex.MathUtil.Norme(atoms[i].X3d - x, atoms[i].Y3d - y, atoms[i].Z3d - z);
                // The strict comparison keeps the first of several equally near atoms.
                if (d < dMin)
                {
                    dMin = d;
                    iMin = i;
                }
            }
            return iMin;
        }

        public override string ToString()
        {
            return "AtomContainer(#A:" + atomCount + ", #B:" + bondCount + ")";
        }
    }
}
