// Stand-in for OBDotNet's OBConversion, OBBuilder and OBForceField (Open Babel's format conversion, 3D builder and
// force fields): each call runs obabel, obminimize or obenergy on a molfile of the molecule.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace OpenBabel
{
    public class OBConversion
    {
        public enum Option_type { INOPTIONS, OUTOPTIONS, GENOPTIONS }

        private string inFormat = "smi", outFormat = "smi", inFile, outFile;
        private readonly List<string> options = new List<string>();

        public bool SetInFormat(string format) { inFormat = format; return true; }
        public bool SetOutFormat(string format) { outFormat = format; return true; }
        public bool SetInAndOutFormats(string inF, string outF) { inFormat = inF; outFormat = outF; return true; }
        public void AddOption(string name, Option_type type, string value = null)
        {
            // gen2D / gen3D are obabel's --gen2d / --gen3d.
            options.Add("--" + name.ToLowerInvariant() + (value != null ? " " + value : ""));
        }
        private string opts { get { return options.Count == 0 ? "" : " " + string.Join(" ", options); } }

        public bool ReadString(OBMol mol, string input)
        {
            // A SMILES is read with 2D coordinates (--gen2d): their wedges keep its @/@@ and the layout its / \, which a
            // molfile without coordinates would lose on its way to --gen3d.
            string gen = inFormat == "smi" && !options.Any(o => o.StartsWith("--gen")) ? " --gen2d" : "";
            return mol.FromMolfile(Babel.Run("obabel", "-i" + inFormat + " -omol" + opts + gen, input + "\n"));
        }

        public string WriteString(OBMol mol)
        {
            return Babel.Run("obabel", "-imol -o" + outFormat + opts, mol.ToMolfile());
        }

        public bool ReadFile(OBMol mol, string fileName)
        {
            return File.Exists(fileName) && mol.FromMolfile(Babel.Run("obabel", "-i" + inFormat + " " + Babel.Quote(fileName) + " -omol" + opts, null));
        }

        public bool WriteFile(OBMol mol, string fileName)
        {
            Babel.Run("obabel", "-imol -o" + outFormat + " -O " + Babel.Quote(fileName) + opts, mol.ToMolfile());
            return File.Exists(fileName);
        }

        public bool OpenInAndOutFiles(string inName, string outName) { inFile = inName; outFile = outName; return File.Exists(inName); }

        /// <summary>Converts the file opened by OpenInAndOutFiles; returns the number of molecules written.</summary>
        public int Convert()
        {
            if (inFile == null || outFile == null) return 0;
            if (File.Exists(outFile)) File.Delete(outFile);
            Babel.Run("obabel", "-i" + inFormat + " " + Babel.Quote(inFile) + " -o" + outFormat + " -O " + Babel.Quote(outFile) + opts, null);
            return File.Exists(outFile) ? 1 : 0;
        }

        public void CloseOutFile() { }
    }

    public class OBBuilder
    {
        /// <summary>Builds 3D coordinates (obabel --gen3d).</summary>
        public bool Build(OBMol mol) { return mol.Filter("--gen3d"); }

        /// <summary>
        /// Swaps substituent b (on a) with substituent d (on c): both branches turn by a half-turn about the axis through
        /// a bisecting the directions a→b and c→d, which exchanges them; a stereocentre a = c is inverted and, the move
        /// being a rotation, every other centre keeps its configuration. Numbers start at 1.
        /// </summary>
        public static bool Swap(OBMol mol, int a, int b, int c, int d)
        {
            if (mol.GetAtom(a) == null || mol.GetAtom(b) == null || mol.GetAtom(c) == null || mol.GetAtom(d) == null) return false;
            V3 pa = mol.GetAtom(a).Position, u = (mol.GetAtom(b).Position - pa).Unit, v = (mol.GetAtom(d).Position - mol.GetAtom(c).Position).Unit;
            if ((u - v).Length < 1e-8) return false;
            // Opposite directions have no bisector: any axis normal to them exchanges them.
            V3 n = (u + v).Length > 1e-8 ? u + v : V3.Cross(u, Math.Abs(u.X) < 0.9 ? new V3(1, 0, 0) : new V3(0, 1, 0));
            n = n.Unit;
            var moved = new VectorInt();
            mol.FindChildren(moved, a, b);
            moved.Add(b);
            var other = new VectorInt();
            mol.FindChildren(other, c, d);
            moved.AddRange(other);
            moved.Add(d);
            foreach (int i in moved.Distinct())
            {
                OBAtom at = mol.GetAtom(i);
                at.Position = pa + (at.Position - pa).Rotate(n, Math.PI);
            }
            return true;
        }
    }

    public class OBForceField
    {
        private readonly string name;
        private OBMol work;

        private OBForceField(string ffName) { name = ffName; }

        /// <summary>The force field of that name among obabel's (MMFF94, UFF, GAFF, Ghemical…), or null.</summary>
        public static OBForceField FindForceField(string ffName)
        {
            if (string.IsNullOrEmpty(ffName)) return null;
            string list = Babel.Run("obabel", "-L forcefields", null);
            foreach (string line in list.Split('\n'))
            {
                string id = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
                if (string.Equals(id, ffName, StringComparison.OrdinalIgnoreCase)) return new OBForceField(id);
            }
            return null;
        }

        public bool SetupCalculations() { return true; }

        public bool Setup(OBMol mol)
        {
            work = new OBMol();
            foreach (OBAtom a in mol.Atoms) work.AddAtom(a);
            foreach (OBBond b in mol.Bonds) work.AddBond(b.Begin, b.End, b.Order);
            return work.Atoms.Count > 0;
        }

        public void ConjugateGradients(int steps)
        {
            string f = Babel.TempFile("mol");
            try
            {
                File.WriteAllText(f, work.ToMolfile());
                string result = Babel.Run("obminimize", "-ff " + name + " -cg -n " + steps + " -omol " + Babel.Quote(f), null);
                var optimised = new OBMol();
                if (optimised.FromMolfile(result) && optimised.Atoms.Count == work.Atoms.Count)
                    for (int i = 0; i < work.Atoms.Count; i++) work.Atoms[i].Position = optimised.Atoms[i].Position;
            }
            finally { if (File.Exists(f)) File.Delete(f); }
        }

        public bool UpdateCoordinates(OBMol mol)
        {
            if (work == null || work.Atoms.Count != mol.Atoms.Count) return false;
            for (int i = 0; i < mol.Atoms.Count; i++) mol.Atoms[i].Position = work.Atoms[i].Position;
            return true;
        }

        /// <summary>Energy of the current coordinates (obenergy), in the force field's unit.</summary>
        public double Energy()
        {
            string f = Babel.TempFile("mol");
            try
            {
                File.WriteAllText(f, work.ToMolfile());
                string output = Babel.Run("obenergy", "-ff " + name + " " + Babel.Quote(f), null);
                foreach (string line in output.Split('\n'))
                    if (line.Trim().StartsWith("TOTAL ENERGY"))
                    {
                        string[] t = line.Split('=')[1].Trim().Split(' ');
                        return double.Parse(t[0], CultureInfo.InvariantCulture);
                    }
                return 0;
            }
            finally { if (File.Exists(f)) File.Delete(f); }
        }
    }
}
