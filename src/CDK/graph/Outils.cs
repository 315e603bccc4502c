using System;
using System.Collections.Generic;

namespace CDK.graph
{
    public static class PathTools
    {
        /// <summary>
        /// Plus courts chemins entre toutes les paires d'atomes (Floyd) : costMatrix est la matrice
        /// d'adjacence (1 si liés), le résultat le nombre de liaisons ; 999999999 si aucun chemin.
        /// </summary>
        public static int[,] computeFloydAPSP(int[,] costMatrix, int n)
        {
            const int infini = 999999999;
            int[,] d = new int[n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    d[i, j] = (i == j) ? 0 : (costMatrix[i, j] != 0 ? costMatrix[i, j] : infini);
            for (int k = 0; k < n; k++)
                for (int i = 0; i < n; i++)
                    for (int j = 0; j < n; j++)
                        if (d[i, k] + d[k, j] < d[i, j])
                            d[i, j] = d[i, k] + d[k, j];
            return d;
        }
    }
}

namespace CDK.tools
{
    public static class AtomContainerManipulator
    {
        /// <summary>
        /// Met newAtom à la place de atom dans le conteneur, liaisons comprises.
        /// </summary>
        public static void replaceAtomByAtom(AtomContainer container, Atom atom, Atom newAtom)
        {
            int i = container.getAtomNumber(atom);
            if (i < 0)
                return;
            container.setAtomAt(i, newAtom);
            newAtom.Idx = atom.Idx;
            for (int b = 0; b < container.getBondCount(); b++)
            {
                Bond bond = container.getBondAt(b);
                for (int k = 0; k < 2; k++)
                    if (bond.Atoms[k] == atom)
                        bond.Atoms[k] = newAtom;
            }
        }
    }
}

namespace CDK.config
{
    /// <summary>
    /// Fabrique qui complète un atome (numéro atomique, isotope majoritaire, masses, rayons) à
    /// partir de son symbole.
    /// </summary>
    public class IsotopeFactory
    {
        private static IsotopeFactory instance;
        public static IsotopeFactory Instance
        {
            get
            {
                if (instance == null)
                    instance = new IsotopeFactory();
                return instance;
            }
        }

        // symbole : Z, nombre de masse, masse exacte, abondance (%), masse moyenne, rayon covalent, rayon de van der Waals (Å)
        private readonly Dictionary<string, double[]> table = new Dictionary<string, double[]>
        {
            { "H",  new double[] { 1, 1, 1.007825, 99.9885, 1.008, 0.31, 1.20 } },
            { "B",  new double[] { 5, 11, 11.009305, 80.1, 10.81, 0.84, 1.92 } },
            { "C",  new double[] { 6, 12, 12.0, 98.93, 12.011, 0.76, 1.70 } },
            { "N",  new double[] { 7, 14, 14.003074, 99.636, 14.007, 0.71, 1.55 } },
            { "O",  new double[] { 8, 16, 15.994915, 99.757, 15.999, 0.66, 1.52 } },
            { "F",  new double[] { 9, 19, 18.998403, 100, 18.998, 0.57, 1.47 } },
            { "Si", new double[] { 14, 28, 27.976927, 92.223, 28.085, 1.11, 2.10 } },
            { "P",  new double[] { 15, 31, 30.973762, 100, 30.974, 1.07, 1.80 } },
            { "S",  new double[] { 16, 32, 31.972071, 94.99, 32.06, 1.05, 1.80 } },
            { "Cl", new double[] { 17, 35, 34.968853, 75.76, 35.45, 1.02, 1.75 } },
            { "Br", new double[] { 35, 79, 78.918338, 50.69, 79.904, 1.20, 1.85 } },
            { "I",  new double[] { 53, 127, 126.904473, 100, 126.904, 1.39, 1.98 } },
        };

        /// <summary>
        /// Renseigne l'atome et le rend ; lève ArgumentException pour un symbole inconnu.
        /// </summary>
        public Atom configure(ref Atom atom)
        {
            double[] d;
            if (atom == null || !table.TryGetValue(atom.Symbol, out d))
                throw new ArgumentException("Symbole inconnu");
            atom.AtomicNumber = (int)d[0];
            atom.MassNumber = (int)d[1];
            atom.ExactMass = d[2];
            atom.NaturalAbundance = d[3];
            atom.Mass = d[4];
            atom.RayonCovalent = d[5];
            atom.RayonVderW = d[6];
            return atom;
        }
    }
}
