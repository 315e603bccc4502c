// Stand-in for OBDotNet's OBMol, OBAtom and OBBond (Open Babel's molecule): atoms and bonds held here, written and
// read as MDL molfiles when Open Babel's programs do the chemistry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace OpenBabel
{
    public class OBAtom
    {
        // Parity and Valence: the molfile's atom stereo parity and valence columns (Open Babel writes a radical's valence
        // there, so that adding hydrogens leaves it as it is).
        internal int AtomicNum, Charge, Parity, Valence;
        internal double X, Y, Z;
        public void SetAtomicNum(int z) { AtomicNum = z; }
        public uint GetAtomicNum() { return (uint)AtomicNum; }
        public void SetVector(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double GetX() { return X; }
        public double GetY() { return Y; }
        public double GetZ() { return Z; }
        public void SetFormalCharge(int charge) { Charge = charge; }
        public int GetFormalCharge() { return Charge; }
        internal V3 Position { get { return new V3(X, Y, Z); } set { X = value.X; Y = value.Y; Z = value.Z; } }
    }

    public class OBBond
    {
        // Stereo: the molfile's bond stereo column (1 wedge, 6 hash from Begin), which holds the chirality of 2D coordinates.
        internal int Begin, End, Order, Stereo;
        public uint GetBeginAtomIdx() { return (uint)Begin; }
        public uint GetEndAtomIdx() { return (uint)End; }
        public uint GetBondOrder() { return (uint)Order; }
    }

    public class VectorInt : List<int> { }

    public class OBMol
    {
        internal static readonly string[] Symbols = ("Xx H He Li Be B C N O F Ne Na Mg Al Si P S Cl Ar K Ca Sc Ti V Cr Mn Fe Co Ni Cu Zn Ga Ge As Se Br Kr " +
            "Rb Sr Y Zr Nb Mo Tc Ru Rh Pd Ag Cd In Sn Sb Te I Xe Cs Ba La Ce Pr Nd Pm Sm Eu Gd Tb Dy Ho Er Tm Yb Lu Hf Ta W Re Os Ir Pt Au Hg " +
            "Tl Pb Bi Po At Rn Fr Ra Ac Th Pa U Np Pu Am Cm Bk Cf Es Fm Md No Lr Rf Db Sg Bh Hs Mt Ds Rg Cn Nh Fl Mc Lv Ts Og").Split(' ');

        internal List<OBAtom> Atoms = new List<OBAtom>();
        internal List<OBBond> Bonds = new List<OBBond>();

        /// <summary>
        /// Both do nothing in this stub. In Open Babel, EndModify by default also discards data
        /// perceived from the molecule.
        /// </summary>
        public void BeginModify() { }
        public void EndModify() { }
        public void Clear() { Atoms.Clear(); Bonds.Clear(); }
        public void ReserveAtoms(int n) { Atoms.Capacity = Math.Max(Atoms.Capacity, n); }
        public bool AddAtom(OBAtom atom)
        {
            Atoms.Add(new OBAtom { AtomicNum = atom.AtomicNum, Charge = atom.Charge, X = atom.X, Y = atom.Y, Z = atom.Z, Parity = atom.Parity, Valence = atom.Valence });
            return true;
        }
        /// <summary>Atom numbers start at 1.</summary>
        public bool AddBond(int begin, int end, int order)
        {
            if (begin < 1 || end < 1 || begin > Atoms.Count || end > Atoms.Count) return false;
            Bonds.Add(new OBBond { Begin = begin, End = end, Order = order });
            return true;
        }
        public uint NumAtoms() { return (uint)Atoms.Count; }
        public uint NumBonds() { return (uint)Bonds.Count; }
        /// <summary>Atom numbers start at 1; bond numbers at 0.</summary>
        public OBAtom GetAtom(int idx) { return idx >= 1 && idx <= Atoms.Count ? Atoms[idx - 1] : null; }
        public OBBond GetBond(int idx) { return idx >= 0 && idx < Bonds.Count ? Bonds[idx] : null; }

        /// <summary>
        /// Both replace every OBAtom and OBBond with new objects read back from obabel, so atoms
        /// fetched before the call no longer belong to the molecule. Open Babel changes the
        /// molecule in place and keeps its existing atoms.
        /// </summary>
        public bool AddHydrogens() { return Filter("-h"); }
        public bool DeleteHydrogens() { return Filter("-d"); }

        /// <summary>
        /// Formula and mass are taken from obabel's report output rather than computed. A field
        /// missing from that output gives an empty formula or a mass of 0 here.
        /// </summary>
        public string GetFormula() { return reportField("FORMULA:"); }
        public double GetExactMass()
        {
            double m;
            return double.TryParse(reportField("EXACT MASS:"), NumberStyles.Float, CultureInfo.InvariantCulture, out m) ? m : 0;
        }

        /// <summary>Atoms reached from second without passing through first (1-based numbers, second excluded).</summary>
        public void FindChildren(VectorInt children, int first, int second)
        {
            children.Clear();
            var seen = new HashSet<int> { first, second };
            var todo = new Queue<int>();
            todo.Enqueue(second);
            while (todo.Count > 0)
            {
                int a = todo.Dequeue();
                foreach (OBBond b in Bonds)
                {
                    int other = b.Begin == a ? b.End : b.End == a ? b.Begin : 0;
                    if (other > 0 && seen.Add(other)) { children.Add(other); todo.Enqueue(other); }
                }
            }
        }

        /// <summary>Dihedral angle a-b-c-d in degrees (1-based numbers).</summary>
        public double GetTorsion(int a, int b, int c, int d)
        {
            return torsion(Atoms[a - 1].Position, Atoms[b - 1].Position, Atoms[c - 1].Position, Atoms[d - 1].Position) * 180 / Math.PI;
        }

        /// <summary>Turns the side of c away from b about the b-c axis so that the dihedral a-b-c-d becomes ang (radians).</summary>
        public void SetTorsion(OBAtom a, OBAtom b, OBAtom c, OBAtom d, double ang)
        {
            int ib = Atoms.IndexOf(b) + 1, ic = Atoms.IndexOf(c) + 1;
            var side = new VectorInt();
            FindChildren(side, ib, ic);
            V3 axis = (c.Position - b.Position).Unit;
            double delta = ang - torsion(a.Position, b.Position, c.Position, d.Position);
            foreach (int i in side) Atoms[i - 1].Position = c.Position + (Atoms[i - 1].Position - c.Position).Rotate(axis, delta);
        }

        internal static double torsion(V3 a, V3 b, V3 c, V3 d)
        {
            V3 b1 = b - a, b2 = c - b, b3 = d - c;
            V3 n1 = V3.Cross(b1, b2), n2 = V3.Cross(b2, b3);
            return Math.Atan2(V3.Dot(V3.Cross(n1, n2), b2.Unit), V3.Dot(n1, n2));
        }

        /// <summary>Passes the molecule through obabel with the given options and keeps the result.</summary>
        internal bool Filter(string options)
        {
            string mol = Babel.Run("obabel", "-imol -omol " + options, ToMolfile());
            return FromMolfile(mol);
        }

        private string reportField(string key)
        {
            string report = Babel.Run("obabel", "-imol -oreport", ToMolfile());
            foreach (string line in report.Split('\n'))
                if (line.StartsWith(key)) return line.Substring(key.Length).Trim();
            return "";
        }

        internal string ToMolfile()
        {
            var sb = new StringBuilder();
            sb.Append("\n OBDotNet\n\n");
            sb.AppendFormat("{0,3}{1,3}  0  0  0  0  0  0  0  0999 V2000\n", Atoms.Count, Bonds.Count);
            foreach (OBAtom a in Atoms)
                sb.AppendFormat("{0,10}{1,10}{2,10} {3,-3} 0  0{4,3}  0  0{5,3}  0  0  0  0  0  0\n", Babel.F(a.X), Babel.F(a.Y), Babel.F(a.Z),
                    a.AtomicNum > 0 && a.AtomicNum < Symbols.Length ? Symbols[a.AtomicNum] : "*", a.Parity, a.Valence);
            foreach (OBBond b in Bonds) sb.AppendFormat("{0,3}{1,3}{2,3}{3,3}  0  0  0\n", b.Begin, b.End, b.Order, b.Stereo);
            for (int i = 0; i < Atoms.Count; i++)
                if (Atoms[i].Charge != 0) sb.AppendFormat("M  CHG  1 {0,3} {1,3}\n", i + 1, Atoms[i].Charge);
            sb.Append("M  END\n");
            return sb.ToString();
        }

        /// <summary>Reads the first molecule of an MDL molfile (V2000); false when it holds no atom.</summary>
        internal bool FromMolfile(string text)
        {
            string[] lines = text.Replace("\r", "").Split('\n');
            int start = Array.FindIndex(lines, l => l.Contains("V2000"));
            if (start < 0) return false;
            int nAtoms = int.Parse(lines[start].Substring(0, 3).Trim()), nBonds = int.Parse(lines[start].Substring(3, 3).Trim());
            var atoms = new List<OBAtom>();
            var bonds = new List<OBBond>();
            var inv = CultureInfo.InvariantCulture;
            for (int i = 0; i < nAtoms; i++)
            {
                string l = lines[start + 1 + i];
                string symbol = l.Substring(31, 3).Trim();
                int ccc = l.Length >= 39 ? int.Parse(l.Substring(36, 3).Trim()) : 0;
                atoms.Add(new OBAtom
                {
                    X = double.Parse(l.Substring(0, 10), inv), Y = double.Parse(l.Substring(10, 10), inv), Z = double.Parse(l.Substring(20, 10), inv),
                    AtomicNum = Math.Max(0, Array.IndexOf(Symbols, symbol)), Charge = ccc == 0 ? 0 : 4 - ccc,
                    Parity = l.Length >= 42 ? int.Parse(l.Substring(39, 3).Trim()) : 0, Valence = l.Length >= 51 ? int.Parse(l.Substring(48, 3).Trim()) : 0
                });
            }
            for (int i = 0; i < nBonds; i++)
            {
                string l = lines[start + 1 + nAtoms + i];
                bonds.Add(new OBBond { Begin = int.Parse(l.Substring(0, 3).Trim()), End = int.Parse(l.Substring(3, 3).Trim()), Order = int.Parse(l.Substring(6, 3).Trim()),
                    Stereo = l.Length >= 12 ? int.Parse(l.Substring(9, 3).Trim()) : 0 });
            }
            for (int i = start + 1 + nAtoms + nBonds; i < lines.Length && !lines[i].StartsWith("M  END"); i++)
            {
                if (!lines[i].StartsWith("M  CHG")) continue;
                string[] f = lines[i].Substring(6).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int k = 1; k + 1 < f.Length; k += 2) atoms[int.Parse(f[k]) - 1].Charge = int.Parse(f[k + 1]);
            }
            Atoms = atoms;
            Bonds = bonds;
            return nAtoms > 0;
        }
    }
}
