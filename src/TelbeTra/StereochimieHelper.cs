using CDK;
using System;
using System.Collections;
using System.Linq;
using System.Windows.Media.Media3D;
using Spectrosopie;
using TelbeTra.Geometrie;

namespace TelbeTra
{
    /// <summary>
    /// All working state is kept in static arrays, so calls are not reentrant: two concurrent
    /// analyses overwrite each other. Arrays are 1-based and hold at most 99 atoms and 99 bonds.
    /// </summary>
    public static class StereochimieHelper
    {

        /// <summary>
        /// Algorithme de traitement des éléments de stéréochimie
        /// </summary>
        /// <param name="geometrie">Géométrie à traiter</param>
        public static STEREOISOMERIE TraiteRSZE(ref Geometrie.Geometrie geometrie)
        {
            string msg = "";
            return StereochimieHelper.TraiteRSZE(ref geometrie, ref msg);
        }

        /// <summary>
        /// Ranks atoms by an iterative canonical ordering, marks stereo centres, then assigns R/S
        /// to atoms and Z/E to double bonds of the geometry, and returns the stereoisomerism class
        /// from their counts.
        /// </summary>
        public static STEREOISOMERIE TraiteRSZE(ref Geometrie.Geometrie geometrie, ref string stereoStr)
        {
            STEREOISOMERIE result = STEREOISOMERIE.AUCUNE;
            int i;
            int j;
            int k;
            int l, ll;
            int ks = (ll = (l = (k = (j = (i = 0)))));
            StereochimieHelper.nbRS = 0;
            StereochimieHelper.nbZE = 0;
            stereoStr = "";

            // Every slot is reset, including index 0, because readmol fills only 1..natom and
            // 1..nlsn and stale values from a previous molecule would otherwise leak in.
            for (i = 0; i < StereochimieHelper.nmax; i++)
            {
                StereochimieHelper.nat[i] =
                    (StereochimieHelper.nat2[i] = (StereochimieHelper.atd[i] = StereochimieHelper.atf[i] = StereochimieHelper.cl[i] = 0));
                StereochimieHelper.nblsn[i] = (StereochimieHelper.x[i] = (StereochimieHelper.y[i] = (StereochimieHelper.z[i] = 0.0)));
                for (j = 0; j < StereochimieHelper.nc; j++)
                    StereochimieHelper.tab[i, j] = 0;
                StereochimieHelper.dbl[i, 0] = 0;
                StereochimieHelper.dbl[i, 1] = 0;
                // Column 2 of dbl holds a bond index; -1 marks an unused entry.
                StereochimieHelper.dbl[i, 2] = -1;
            }
            StereochimieHelper.readmol(geometrie);
            for (i = 1; i <= StereochimieHelper.natom; i++)
                StereochimieHelper.nat2[i] = StereochimieHelper.nat[i];
            // Initial classes: atoms are grouped by atomic number in ascending order, class 1
            // being the lightest element present. 54 is the stop sentinel, so atomic numbers of 54
            // or more are never given a class.
            k = 1;
            do
            {
                ll = 54;
                for (i = 1; i <= StereochimieHelper.natom; i++)
                    if (
                        StereochimieHelper.nat2[i] < ll &&
                        StereochimieHelper.nat2[i] != 0
                    )
                        ll = StereochimieHelper.nat2[i];
                // This loop starts at 0, where nat2 is 0; index 0 takes a class only when ll is 0,
                // which cannot happen since zero entries are skipped.
                for (ks = 0; ks <= StereochimieHelper.natom; ks++)
                    if (StereochimieHelper.nat2[ks] == ll)
                    {
                        StereochimieHelper.cl[ks] = k;
                        StereochimieHelper.nat2[ks] = 0;
                    }
                k++;
            }
            while (ll != 54);
            // Row layout of tab: column 0 the atom number, 1 its class, 2..8 the classes of its
            // neighbours, 9 its rank.
            for (i = 1; i <= StereochimieHelper.natom; i++)
            {
                StereochimieHelper.tab[i, 1] = StereochimieHelper.cl[i];
                StereochimieHelper.tab[i, 0] = i;
            }
            // A neighbour bonded by a double or triple bond is listed two or three times, so
            // multiple bonds weigh more in the ranking. More than seven listed neighbours would
            // overflow into column 9.
            for (i = 1; i <= StereochimieHelper.natom; i++)
            {
                k = 2;
                for (j = 1; j <= StereochimieHelper.nlsn; j++)
                {
                    if (i == StereochimieHelper.atd[j])
                    {
                        StereochimieHelper.tab[i, k] = StereochimieHelper.cl[StereochimieHelper.atf[j]];
                        k++;
                        if (StereochimieHelper.nblsn[j] == 2)
                        {
                            StereochimieHelper.tab[i, k] = StereochimieHelper.cl[StereochimieHelper.atf[j]];
                            k++;
                        }
                        if (StereochimieHelper.nblsn[j] == 3)
                        {
                            StereochimieHelper.tab[i, k] = StereochimieHelper.cl[StereochimieHelper.atf[j]];
                            k++;
                        }
                    }
                    if (i == StereochimieHelper.atf[j])
                    {
                        StereochimieHelper.tab[i, k] = StereochimieHelper.cl[StereochimieHelper.atd[j]];
                        k++;
                        if (StereochimieHelper.nblsn[j] == 2)
                        {
                            StereochimieHelper.tab[i, k] = StereochimieHelper.cl[StereochimieHelper.atd[j]];
                            k++;
                        }
                        if (StereochimieHelper.nblsn[j] == 3)
                        {
                            StereochimieHelper.tab[i, k] = StereochimieHelper.cl[StereochimieHelper.atd[j]];
                            k++;
                        }
                    }
                }
                // Unused neighbour slots are padded with 0 so rows of atoms with fewer neighbours
                // compare as lower.
                for (; k <= 8; k++)
                    StereochimieHelper.tab[i, k] = 0;
            }
            for (i = 1; i <= StereochimieHelper.natom; i++)
                StereochimieHelper.tab[i, 9] = i;
            // Neighbour classes are sorted in descending order before comparing rows.
            for (i = 1; i <= StereochimieHelper.natom; i++)
                StereochimieHelper.tri(i, 8);
            StereochimieHelper.clastab();
            StereochimieHelper.renom(ref l);
            // Refinement: neighbour classes are replaced by current ranks and atoms reranked until
            // the number of distinct ranks stops growing. For example, in ethanol both carbons
            // start with one class and split once their neighbours are taken into account.
            do
            {
                ll = l;
                for (i = 1; i <= StereochimieHelper.natom; i++)
                    StereochimieHelper.tab[i, 1] = StereochimieHelper.tab[i, 9];
                for (i = 1; i <= StereochimieHelper.natom; i++)
                {
                    k = 2;
                    for (j = 1; j <= StereochimieHelper.nlsn; j++)
                    {
                        if (i == StereochimieHelper.atd[j])
                        {
                            StereochimieHelper.tab[i, k] = StereochimieHelper.tab[StereochimieHelper.atf[j], 9];
                            k++;
                            if (StereochimieHelper.nblsn[j] == 2)
                            {
                                StereochimieHelper.tab[i, k] = StereochimieHelper.tab[StereochimieHelper.atf[j], 9];
                                k++;
                            }
                            if (StereochimieHelper.nblsn[j] == 3)
                            {
                                StereochimieHelper.tab[i, k] = StereochimieHelper.tab[StereochimieHelper.atf[j], 9];
                                k++;
                            }
                        }
                        if (i == StereochimieHelper.atf[j])
                        {
                            StereochimieHelper.tab[i, k] = StereochimieHelper.tab[StereochimieHelper.atd[j], 9];
                            k++;
                            if (StereochimieHelper.nblsn[j] == 2)
                            {
                                StereochimieHelper.tab[i, k] = StereochimieHelper.tab[StereochimieHelper.atd[j], 9];
                                k++;
                            }
                            if (StereochimieHelper.nblsn[j] == 3)
                            {
                                StereochimieHelper.tab[i, k] = StereochimieHelper.tab[StereochimieHelper.atd[j], 9];
                                k++;
                            }
                        }
                    }
                }
                for (i = 1; i <= StereochimieHelper.natom; i++)
                    StereochimieHelper.tab[i, 9] = i;
                for (i = 1; i <= StereochimieHelper.natom; i++)
                    StereochimieHelper.tri(i, 8);
                StereochimieHelper.clastab();
                StereochimieHelper.renom(ref l);
            }
            while (l > ll);
            // asym must run after the last renom, since it reads the final neighbour ranks in
            // columns 2..5.
            StereochimieHelper.asym();
            stereoStr = "";
            StereochimieHelper.RS(ref geometrie, ref stereoStr);
            StereochimieHelper.ZE(ref geometrie, ref stereoStr);
            if (StereochimieHelper.nbRS == 0 && StereochimieHelper.nbZE == 0)
                result = STEREOISOMERIE.AUCUNE;
            else if (StereochimieHelper.nbRS == 1 && StereochimieHelper.nbZE == 0)
                result = STEREOISOMERIE.RS;
            else if (StereochimieHelper.nbRS == 0 && StereochimieHelper.nbZE == 1)
                result = STEREOISOMERIE.ZE;
            else if (StereochimieHelper.nbRS == 1 && StereochimieHelper.nbZE == 1)
                result = STEREOISOMERIE.RSZE;
            else if (StereochimieHelper.nbRS == 2 && StereochimieHelper.nbZE == 0)
            {
                // With two stereo centres, equal Morgan numbers mean the two centres are
                // equivalent, which selects RSRSi; otherwise RSRSd.
                int mi = -1;
                int mj = -1;

                geometrie.CalculMorganNumber();
                foreach (Geometrie.Atom atom in geometrie.Atoms)
                {
                    if (atom.Descripteur == DESCRIPTEUR.R || atom.Descripteur == DESCRIPTEUR.S)
                    {
                        if (mi < 0)
                            mi = atom.MorganNumber;
                        else
                            mj = atom.MorganNumber;
                    }
                }
                result = (mi == mj) ? STEREOISOMERIE.RSRSi : STEREOISOMERIE.RSRSd;
            }
            else if (StereochimieHelper.nbRS >= 2 || StereochimieHelper.nbZE >= 2)
                result = STEREOISOMERIE.PLUS;

            return result;

        }

        private static int nbRS = -1;
        private static int nbZE = -1;
        private static int[] nat = new int[nmax];
        private static int[] nat2 = new int[nmax];
        private static int[] atd = new int[nmax];
        private static int[] atf = new int[nmax];
        private static double[] nblsn = new double[nmax];
        private static int[] cl = new int[nmax];
        private static int[,] tab = new int[nmax, nc];
        private static double[] x = new double[nmax];
        private static double[] y = new double[nmax];
        private static double[] z = new double[nmax];
        private static int[,] dbl = new int[nmax, 3];
        private const int nc = 10;
        private const int nmax = 100;
        private static int natom = 0;
        private static int nlsn = 0;
        private static int nbdbl = 0;

        /// <summary>
        /// Copies atoms and bonds into the 1-based arrays; bond atom indices from the geometry are
        /// 0-based and are shifted by one.
        /// </summary>
        private static void readmol(Geometrie.Geometrie geometrie)
        {
            natom = geometrie.Atoms.Count;
            int i = 1;
            for (int it = 0; it < natom; it++)
            {
                Geometrie.Atom atom = geometrie.Atoms[it];
                StereochimieHelper.nat[i] = atom.NumeroAtomique;
                StereochimieHelper.x[i] = atom.Position.X;
                StereochimieHelper.y[i] = atom.Position.Y;
                StereochimieHelper.z[i] = atom.Position.Z;
                i++;
            }
            nlsn = geometrie.Bonds.Count;
            i = 1;
            nbdbl = 0;
            for (int it = 0; it < nlsn; it++)
            {
                Geometrie.Bond bond = geometrie.Bonds[it];
                StereochimieHelper.atd[i] = bond.Idx1 + 1;
                StereochimieHelper.atf[i] = bond.Idx2 + 1;
                StereochimieHelper.nblsn[i] = bond.BondOrder;

                if (bond.BondOrder == 2)
                {
                    nbdbl++;
                    StereochimieHelper.dbl[nbdbl, 0] = bond.Idx1 + 1;
                    StereochimieHelper.dbl[nbdbl, 1] = bond.Idx2 + 1;
                    // dbl keeps the two end atoms and the 1-based index of the bond itself, used
                    // later to write its Z/E descriptor.
                    StereochimieHelper.dbl[nbdbl, 2] = bond.Idx + 1;
                }
                i++;
            }
        }

        /// <summary>
        /// Insertion sort of columns 3..n of one row into descending order; column 2 is the front
        /// of the sorted range, and column 1 and the row's rank are left alone.
        /// </summary>
        private static void tri(int fixe, int n)
        {
            int temp;

            for (int i = 3; i <= n; i++)
            {
                temp = StereochimieHelper.tab[fixe, i];
                int j = i - 1;
                while (j >= 2 && StereochimieHelper.tab[fixe, j] < temp)
                {
                    StereochimieHelper.tab[fixe, j + 1] = StereochimieHelper.tab[fixe, j];
                    j--;
                }
                StereochimieHelper.tab[fixe, j + 1] = temp;
            }
        }

        /// <summary>
        /// Locates the rows ranked k and l, then compares them column by column from 1 to 8.
        /// Returns 1 when equal, 0 when the row of k is lower and 2 when it is higher. u and v
        /// receive the row indices found.
        /// </summary>
        private static int comparlin(int k, int l, ref int u, ref int v)
        {
            int result = 0;
            u = 1;
            v = 1;
            int i = 1;
            // If no row carries the rank, the search stops at natom and that last row is compared.
            while (StereochimieHelper.tab[u, 9] != k && u < StereochimieHelper.natom)
                u++;
            while (StereochimieHelper.tab[v, 9] != l && v < StereochimieHelper.natom)
                v++;
            while (StereochimieHelper.tab[u, i] == StereochimieHelper.tab[v, i] && i < 8)
                i++;
            if (StereochimieHelper.tab[u, i] == StereochimieHelper.tab[v, i])
                result = 1;
            if (StereochimieHelper.tab[u, i] < StereochimieHelper.tab[v, i])
                result = 0;
            if (StereochimieHelper.tab[u, i] > StereochimieHelper.tab[v, i])
                result = 2;
            return result;
        }

        /// <summary>
        /// Sorts ranks by swapping the rank values of misordered rows, then gives identical rows
        /// the same rank so symmetry-equivalent atoms share one.
        /// </summary>
        private static void clastab()
        {
            int k;
            int l;
            int u;
            int v;
            int temp = (v = (u = (l = (k = 0))));

            for (int i = 1; i < StereochimieHelper.natom; i++)
            {
                for (int j = (u = i + 1); j <= StereochimieHelper.natom; j++)
                {
                    if (StereochimieHelper.comparlin(i, j, ref l, ref v) == 2)
                    {
                        temp = StereochimieHelper.tab[l, 9];
                        StereochimieHelper.tab[l, 9] = StereochimieHelper.tab[v, 9];
                        StereochimieHelper.tab[v, 9] = temp;
                    }
                }
            }
            for (k = 1; k < StereochimieHelper.natom; k++)
            {
                for (int m = (u = k + 1); m <= StereochimieHelper.natom; m++)
                {
                    if (StereochimieHelper.comparlin(k, m, ref l, ref v) == 1)
                        StereochimieHelper.tab[v, 9] = StereochimieHelper.tab[l, 9];
                }
            }
        }

        /// <summary>
        /// Renumbers ranks densely from 1 in ascending order of column 9, writes them into column
        /// 1, and returns the next free number, i.e. the count of distinct ranks plus one.
        /// </summary>
        private static void renom(ref int k)
        {
            for (int i = 1; i <= StereochimieHelper.natom; i++)
                StereochimieHelper.tab[i, 1] = 0;
            int temp;
            int nref = 1;
            bool go;
            do
            {
                go = false;
                temp = StereochimieHelper.natom + 1;
                int ma = 0;
                for (int i = 1; i <= StereochimieHelper.natom; i++)
                {
                    if (StereochimieHelper.tab[i, 1] == 0 && StereochimieHelper.tab[i, 9] < temp)
                    {
                        temp = StereochimieHelper.tab[i, 9];
                        ma = i;
                    }
                }
                if (ma != 0)
                {
                    StereochimieHelper.tab[ma, 1] = nref;
                    for (int i = ma + 1; i <= StereochimieHelper.natom; i++)
                    {
                        if (StereochimieHelper.tab[i, 9] == temp)
                            StereochimieHelper.tab[i, 1] = nref;
                    }
                    nref++;
                    go = true;
                }
            }
            while (go);

            k = nref;
        }

        /// <summary>
        /// Column 8 is reused as the stereo-centre flag: 1 only for carbon or nitrogen with at
        /// least four listed neighbours, all four of columns 2..5 different.
        /// </summary>
        private static void asym()
        {
            for (int i = 1; i <= StereochimieHelper.natom; i++)
            {
                StereochimieHelper.tab[i, 8] = 1;
                if (
                    StereochimieHelper.nat[i] != 6 &&
                    StereochimieHelper.nat[i] != 7
                )
                    StereochimieHelper.tab[i, 8] = 0;
                if (StereochimieHelper.tab[i, 5] == 0)
                    StereochimieHelper.tab[i, 8] = 0;

                for (int j = 2; j <= 4; j++)
                {
                    for (int k = j + 1; k <= 5; k++)
                    {
                        if (StereochimieHelper.tab[i, j] == StereochimieHelper.tab[i, k])
                        {
                            StereochimieHelper.tab[i, 8] = 0;
                            // Setting the counters past their limits leaves both loops once a
                            // duplicate is found.
                            k = 6;
                            j = 5;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each flagged centre, the four neighbour ranks in columns 2..5 are turned back into
        /// atom numbers, then the sign of the triple product of the three lower-priority bonds,
        /// taken from the top-priority neighbour, gives the descriptor.
        /// </summary>
        private static void RS(ref Geometrie.Geometrie geometrie, ref string stereoStr)
        {
            for (int ii = 1; ii <= StereochimieHelper.natom; ii++)
            {
                if (StereochimieHelper.tab[ii, 8] == 1)
                {
                    int j;
                    for (j = 2; j <= 5; j++)
                    {
                        int mi = 1;
                        bool go = false;
                        while (!go)
                        {
                            // The search starts at row 1 and skips rows of the same rank that are
                            // not bonded to the centre, so each rank maps to a neighbour atom of
                            // the centre.
                            while (StereochimieHelper.tab[ii, j] != StereochimieHelper.tab[mi, 9])
                                mi++;
                            for (int it = 1; it <= StereochimieHelper.nlsn && !go; it++)
                            {
                                if (
                                    (ii == StereochimieHelper.atd[it] && mi == StereochimieHelper.atf[it]) ||
                                    (ii == StereochimieHelper.atf[it] && mi == StereochimieHelper.atd[it])
                                )
                                    go = true;
                            }
                            mi++;
                        }
                        StereochimieHelper.tab[ii, j] = StereochimieHelper.tab[mi - 1, 0];
                    }

                    double x1 =
                        StereochimieHelper.x[StereochimieHelper.tab[ii, 3]] -
                        StereochimieHelper.x[StereochimieHelper.tab[ii, 2]];
                    double x2 =
                        StereochimieHelper.x[StereochimieHelper.tab[ii, 4]] -
                        StereochimieHelper.x[StereochimieHelper.tab[ii, 2]];
                    double x3 =
                        StereochimieHelper.x[StereochimieHelper.tab[ii, 5]] -
                        StereochimieHelper.x[StereochimieHelper.tab[ii, 2]];

                    double y1 =
                        StereochimieHelper.y[StereochimieHelper.tab[ii, 3]] -
                        StereochimieHelper.y[StereochimieHelper.tab[ii, 2]];
                    double y2 =
                        StereochimieHelper.y[StereochimieHelper.tab[ii, 4]] -
                        StereochimieHelper.y[StereochimieHelper.tab[ii, 2]];
                    double y3 =
                        StereochimieHelper.y[StereochimieHelper.tab[ii, 5]] -
                        StereochimieHelper.y[StereochimieHelper.tab[ii, 2]];

                    double z1 =
                        StereochimieHelper.z[StereochimieHelper.tab[ii, 3]] -
                        StereochimieHelper.z[StereochimieHelper.tab[ii, 2]];
                    double z2 =
                        StereochimieHelper.z[StereochimieHelper.tab[ii, 4]] -
                        StereochimieHelper.z[StereochimieHelper.tab[ii, 2]];
                    double z3 =
                        StereochimieHelper.z[StereochimieHelper.tab[ii, 5]] -
                        StereochimieHelper.z[StereochimieHelper.tab[ii, 2]];

                    // Determinant of the three vectors from neighbour 2 to neighbours 3, 4 and 5;
                    // a negative sign gives S, zero or positive gives R.
                    double det = (y1 * z2 - z1 * y2) * x3 + (z1 * x2 - x1 * z2) * y3 + (x1 * y2 - y1 * x2) * z3;

                    // The priority order is stored on the atom as text, for example "[3,1,5,7]".
                    string p = "[" +
                        StereochimieHelper.tab[ii, 2].ToString() + "," +
                        StereochimieHelper.tab[ii, 3].ToString() + "," +
                        StereochimieHelper.tab[ii, 4].ToString() + "," +
                        StereochimieHelper.tab[ii, 5].ToString() +
                        "]" +
                        "";
                    stereoStr += ii.ToString();
                    stereoStr += ":";
                    if (det < 0)
                    {
                        stereoStr += "S" + p + "#";
                        geometrie.Atoms[ii - 1].Descripteur = DESCRIPTEUR.S;
                        geometrie.Atoms[ii - 1].PrioriteDescripteur = p;
                        nbRS++;
                    }
                    else
                    {
                        stereoStr += "R" + p + "#";
                        geometrie.Atoms[ii - 1].Descripteur = DESCRIPTEUR.R;
                        geometrie.Atoms[ii - 1].PrioriteDescripteur = p;
                        nbRS++;
                    }
                }
                else
                    geometrie.Atoms[ii - 1].Descripteur = DESCRIPTEUR.AUCUN;
            }
        }

        /// <summary>
        /// Assigns Z or E to each double bond. When both end atoms have equal Morgan numbers the
        /// ethylenic groups computed by CDK are used; otherwise the highest-ranked substituent on
        /// each side is compared by geometry. Any exception empties the summary text, which is
        /// still appended.
        /// </summary>
        private static void ZE(ref Geometrie.Geometrie geometrie, ref string stereoStr)
        {
            int i;
            int j;
            int k;
            int l;
            double xx;
            double yy;
            double zz;
            double xxx;
            double yyy;
            double zzz;
            string name = "[";
            bool[] fait = new bool[StereochimieHelper.nmax];
            try
            {
                bool ok = false;
                if (nbdbl > 0)
                    geometrie.CalculMorganNumber();
                Groupements groupements = new Groupements();

                Tuple<bool, Molecule> mm = Geometrie.Geometrie.Convert_mol_to_cdk(geometrie);
                if (mm.Item1)
                {
                    new Simulator().computeGroupements(mm.Item2, ref groupements);

                    for (i = 1; i <= StereochimieHelper.nbdbl; i++)
                    {
                        j = StereochimieHelper.dbl[i, 0];
                        k = StereochimieHelper.dbl[i, 1];
                        name = name + StereochimieHelper.dbl[i, 2].ToString();
                        name += ":";
                        // Equal Morgan numbers mean the two ends are equivalent, so priorities
                        // cannot be told apart by rank and the substituents are compared through
                        // the ethylenic groups.
                        if (geometrie.Atoms[j - 1].MorganNumber == geometrie.Atoms[k - 1].MorganNumber)
                        {
                            if (!ok)
                                ok = true;
                            foreach (Fonction_ethylenique fluor in (ArrayList)groupements.Fonction_ethylenique_vector)
                            {
                                if ((fluor.id_C1 == j - 1 && fluor.id_C2 == k - 1) || (fluor.id_C1 == k - 1 && fluor.id_C2 == j - 1))
                                {
                                    if (geometrie.Atoms[fluor.id_alpha1A].MorganNumber == geometrie.Atoms[fluor.id_alpha2A].MorganNumber)
                                    {
                                        name += "z#";
                                        geometrie.Bonds[StereochimieHelper.dbl[i, 2] - 1].Descripteur = DESCRIPTEUR.Z;
                                        nbZE++;
                                    }
                                    else
                                    {
                                        name += "e#";
                                        geometrie.Bonds[StereochimieHelper.dbl[i, 2] - 1].Descripteur = DESCRIPTEUR.E;
                                        nbZE++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (j = 2; j <= 5 && !fait[StereochimieHelper.dbl[i, 0]]; j++)
                            {
                                l = 1;
                                while (StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], j] != StereochimieHelper.tab[l, 9])
                                    l++;
                                StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], j] = StereochimieHelper.tab[l, 0];
                            }
                            fait[StereochimieHelper.dbl[i, 0]] = true;
                            for (j = 2; j <= 5 && !fait[StereochimieHelper.dbl[i, 1]]; j++)
                            {
                                l = 1;
                                while (StereochimieHelper.tab[StereochimieHelper.dbl[i, 1], j] != StereochimieHelper.tab[l, 9])
                                    l++;
                                StereochimieHelper.tab[StereochimieHelper.dbl[i, 1], j] = StereochimieHelper.tab[l, 0];
                            }
                            fait[StereochimieHelper.dbl[i, 1]] = true;
                            // ix and jx take the first neighbour on each side that is neither end
                            // of the bond; if the same neighbour appears again, for example
                            // through a multiple bond, no descriptor is set.
                            int ix = -1;
                            int jx = -1;
                            bool ok2 = true;
                            for (j = 2; j <= 5; j++)
                            {
                                if (ix < 0 && StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], j] != StereochimieHelper.dbl[i, 1] && StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], j] != StereochimieHelper.dbl[i, 0])
                                {
                                    ix = StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], j];
                                }
                                else if (StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], j] == ix)
                                {
                                    ok2 = false;
                                }
                            }
                            for (j = 2; j <= 5; j++)
                            {
                                if (jx < 0 && StereochimieHelper.tab[StereochimieHelper.dbl[i, 1], j] != StereochimieHelper.dbl[i, 0] && StereochimieHelper.tab[StereochimieHelper.dbl[i, 1], j] != StereochimieHelper.dbl[i, 1])
                                {
                                    jx = StereochimieHelper.tab[StereochimieHelper.dbl[i, 1], j];
                                }
                                else if (StereochimieHelper.tab[StereochimieHelper.dbl[i, 1], j] == jx)
                                {
                                    ok2 = false;
                                }
                            }
                            if (ok2)
                            {
                                xx = StereochimieHelper.x[StereochimieHelper.tab[ix, 0]] - StereochimieHelper.x[StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], 0]];
                                xxx = StereochimieHelper.x[StereochimieHelper.tab[jx, 0]] - StereochimieHelper.x[StereochimieHelper.tab[k, 0]];
                                yy = StereochimieHelper.y[StereochimieHelper.tab[ix, 0]] - StereochimieHelper.y[StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], 0]];
                                yyy = StereochimieHelper.y[StereochimieHelper.tab[jx, 0]] - StereochimieHelper.y[StereochimieHelper.tab[k, 0]];
                                zz = StereochimieHelper.z[StereochimieHelper.tab[ix, 0]] - StereochimieHelper.z[StereochimieHelper.tab[StereochimieHelper.dbl[i, 0], 0]];
                                zzz = StereochimieHelper.z[StereochimieHelper.tab[jx, 0]] - StereochimieHelper.z[StereochimieHelper.tab[k, 0]];
                                // A positive dot product of the two substituent vectors means they
                                // point the same way across the bond, giving Z.
                                if (xx * xxx + yy * yyy + zz * zzz > 0)
                                {
                                    name += "z#";
                                    geometrie.Bonds[StereochimieHelper.dbl[i, 2] - 1].Descripteur = DESCRIPTEUR.Z;
                                    nbZE++;
                                }
                                else
                                {
                                    name += "e#";
                                    geometrie.Bonds[StereochimieHelper.dbl[i, 2] - 1].Descripteur = DESCRIPTEUR.E;
                                    nbZE++;
                                }
                            }
                            else
                            {
                                geometrie.Bonds[StereochimieHelper.dbl[i, 2] - 1].Descripteur = DESCRIPTEUR.AUCUN;
                            }
                        }
                    }
                    name = name + "]";
                }
            }
            catch
            {
                name = "";
            }
            finally
            {
                stereoStr += name;
            }
        }

        /// <summary>
        /// Indique le nombre de stéréoisomères possibles d'une molécule
        /// </summary>
        /// <param name="mol">Molécule à tester</param>
        /// <returns>Nombre de stéréoisomères</returns>
        public static int NbStereoisomeres(Mol mol)
        {
            int result = 0;

            switch (mol.Stereoisomerie)
            {
                case STEREOISOMERIE.RS:
                case STEREOISOMERIE.ZE:
                    result = 1;
                    break;
                case STEREOISOMERIE.RSRSd:
                    result = 3;
                    break;
                case STEREOISOMERIE.RSRSi:
                    result = 2;
                    break;
                case STEREOISOMERIE.RSZE:
                    result = 3;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Teste si une molécule est chirale ou non
        /// </summary>
        /// <param name="mol">la molécule à tester</param>
        /// <returns>vrai ou faux</returns>
        public static bool IsChiral(Mol mol)
        {
            bool result = false;
            switch (mol.Stereoisomerie)
            {
                case STEREOISOMERIE.RS:
                    result = true;
                    break;
                case STEREOISOMERIE.RSZE:
                    result = true;
                    break;
                case STEREOISOMERIE.RSRSd:
                    result = true;
                    break;
                case STEREOISOMERIE.RSRSi:
                    DESCRIPTEUR premi = DESCRIPTEUR.INCONNU;
                    DESCRIPTEUR descr = DESCRIPTEUR.INCONNU;
                    for (int i = 0; descr == DESCRIPTEUR.INCONNU && i < mol.Geometrie.Atoms.Count(); i++)
                    {
                        if (mol.Geometrie.Atoms[i].Descripteur == DESCRIPTEUR.R)
                        {
                            if (premi == DESCRIPTEUR.INCONNU)
                            {
                                premi = DESCRIPTEUR.R;
                            }
                            else
                            {
                                descr = DESCRIPTEUR.R;
                            }
                        }
                        else if (mol.Geometrie.Atoms[i].Descripteur == DESCRIPTEUR.S)
                        {
                            if (premi == DESCRIPTEUR.INCONNU)
                            {
                                premi = DESCRIPTEUR.S;
                            }
                            else
                            {
                                descr = DESCRIPTEUR.S;
                            }
                        }
                    }
                    result = premi == descr;

                    break;
                case STEREOISOMERIE.PLUS:
                    result = true;
                    break;

            }

            return result;
        }

        /// <summary>
        /// Renvoie l'énantiomère d'une molécule
        /// </summary>
        /// <param name="origineMol">la molécule</param>
        /// <returns>La molécule issue de l'épimérisation</returns>
        public static Geometrie.Geometrie Enantiomere(Geometrie.Geometrie origineMol)
        {
            Geometrie.Geometrie result = new Geometrie.Geometrie(origineMol);

            foreach (Geometrie.Atom atom in result.Atoms)
            {
                atom.Position = new Point3D(-atom.Position.X, -atom.Position.Y, -atom.Position.Z);
                if (atom.Descripteur == DESCRIPTEUR.R)
                    atom.Descripteur = DESCRIPTEUR.S;
                else if (atom.Descripteur == DESCRIPTEUR.S)
                    atom.Descripteur = DESCRIPTEUR.R;
            }

            return result;
        }

        /// <summary>
        /// Epimérise un atome de carbone de la molécule
        /// </summary>
        /// <param name="origineMol">la molécule</param>
        /// <returns>La molécule épimérisée</returns>
        public static Geometrie.Geometrie DiastereoisomereRS(Geometrie.Geometrie origineMol)
        {
            Geometrie.Geometrie result = new Geometrie.Geometrie(origineMol);
            DESCRIPTEUR premi = DESCRIPTEUR.INCONNU;
            DESCRIPTEUR descr = DESCRIPTEUR.INCONNU;
            int iRS_first = -1;
            int iRS_second = -1;

            for (int i = 0; descr == DESCRIPTEUR.INCONNU && i < origineMol.Atoms.Count(); i++)
            {
                if (origineMol.Atoms[i].Descripteur == DESCRIPTEUR.R)
                {
                    if (premi == DESCRIPTEUR.INCONNU)
                    {
                        iRS_first = i;
                        premi = DESCRIPTEUR.R;
                    }
                    else
                    {
                        iRS_second = i;
                        descr = DESCRIPTEUR.R;
                    }
                }
                else if (origineMol.Atoms[i].Descripteur == DESCRIPTEUR.S)
                {
                    if (premi == DESCRIPTEUR.INCONNU)
                    {
                        iRS_first = i;
                        premi = DESCRIPTEUR.S;
                    }
                    else
                    {
                        iRS_second = i;
                        descr = DESCRIPTEUR.S;
                    }
                }
            }

            // With fewer than two centres the molecule is returned as an unchanged copy.
            if (iRS_second >= 0)
            {
                result.Epimerise(iRS_second);
                TraiteRSZE(ref result);

                DESCRIPTEUR resPremi = DESCRIPTEUR.INCONNU;
                DESCRIPTEUR resDescr = DESCRIPTEUR.INCONNU;

                for (int i = 0; resDescr == DESCRIPTEUR.INCONNU && i < result.Atoms.Count(); i++)
                {
                    if (result.Atoms[i].Descripteur == DESCRIPTEUR.R)
                    {
                        if (resPremi == DESCRIPTEUR.INCONNU)
                        {
                            resPremi = DESCRIPTEUR.R;
                        }
                        else
                        {
                            resDescr = DESCRIPTEUR.R;
                        }
                    }
                    else if (result.Atoms[i].Descripteur == DESCRIPTEUR.S)
                    {
                        if (resPremi == DESCRIPTEUR.INCONNU)
                        {
                            resPremi = DESCRIPTEUR.S;
                        }
                        else
                        {
                            resDescr = DESCRIPTEUR.S;
                        }
                    }
                }

                if (resPremi != premi && resDescr != descr)
                {
                    result = new Geometrie.Geometrie(origineMol);
                    result.Epimerise(iRS_first);
                    TraiteRSZE(ref result);
                }
            }

            return result;
        }

        /// <summary>
        /// Isomérise une liaison éthylénique de la molécule
        /// </summary>
        /// <param name="origineMol">la molécule</param>
        /// <returns>La molécule isomérisée</returns>
        public static Geometrie.Geometrie DiastereoisomereZE(Geometrie.Geometrie origineMol)
        {
            Geometrie.Geometrie result = new Geometrie.Geometrie(origineMol);

            int i = -1;

            for (int j = 0; i < 0 && j < origineMol.Bonds.Count(); j++)
            {
                if (origineMol.Bonds[j].Descripteur == DESCRIPTEUR.Z || origineMol.Bonds[j].Descripteur == DESCRIPTEUR.E)
                {
                    i = j;
                }
            }
            if (i >= 0)
            {
                result.Isomerise(i);
                TraiteRSZE(ref result);
            }

            return result;
        }
        /// <summary>
        /// Renvoie un des stéréoisomères de la molécule
        /// </summary>
        /// <param name="mol">la molécule</param>
        /// <param name="indice">numéro du stéréoisomère</param>
        /// <returns>La molécule demandée</returns>
        public static Geometrie.Geometrie Stereoisomere(Mol mol, int indice)
        {
            Geometrie.Geometrie result = null;

            switch (mol.Stereoisomerie)
            {
                case STEREOISOMERIE.RS:
                    result = Enantiomere(mol.Geometrie);
                    break;
                case STEREOISOMERIE.ZE:
                    result = DiastereoisomereZE(mol.Geometrie);
                    break;
                case STEREOISOMERIE.RSRSd:
                    switch (indice)
                    {
                        case 0:
                            result = Enantiomere(mol.Geometrie);
                            break;
                        case 1:
                            result = DiastereoisomereRS(mol.Geometrie);
                            break;
                        case 2:
                            result = Enantiomere(DiastereoisomereRS(mol.Geometrie));
                            break;
                    }
                    break;
                case STEREOISOMERIE.RSRSi:
                    switch (indice)
                    {
                        case 0:
                            if (IsChiral(mol))
                            {
                                result = Enantiomere(mol.Geometrie);
                            }
                            else
                            {
                                result = DiastereoisomereRS(mol.Geometrie);
                            }
                            break;
                        case 1:
                            if (IsChiral(mol))
                            {
                                result = DiastereoisomereRS(mol.Geometrie);
                            }
                            else
                            {
                                result = Enantiomere(DiastereoisomereRS(mol.Geometrie));
                            }
                            break;
                    }
                    break;
                case STEREOISOMERIE.RSZE:
                    switch (indice)
                    {
                        case 0:
                            result = Enantiomere(mol.Geometrie);
                            break;
                        case 1:
                            result = DiastereoisomereZE(mol.Geometrie);
                            break;
                        case 2:
                            result = Enantiomere(DiastereoisomereZE(mol.Geometrie));
                            break;
                    }
                    break;
                default:
                    result = new Geometrie.Geometrie(mol.Geometrie);
                    break;
            }
            // Descriptors are recomputed on the result because mirroring only swaps R and S and
            // does not update Z/E.
            TraiteRSZE(ref result);

            return result;
        }

    }
}
