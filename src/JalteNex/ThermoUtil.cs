/*
 * Computes standard chemical potentials divided by RT for a set of species, from reaction
 * stoichiometry and base-10 equilibrium constants. DetermineMu0SurRT builds an augmented matrix of
 * stoichiometric coefficients plus an RT ln K column and reduces it by Gauss-Jordan elimination
 * with row and column swaps. It then reads each pivot species' value from the right-hand column
 * and sets species left without a pivot to zero. The private helpers do the row and column
 * operations in place, taking 1-based indices and converting them to the 0-based Matrix and Vector
 * indexers, and verifiematricenulle snaps near-integer coefficients before each pivot so exact
 * zero tests work. oldDetermineMu0SurRT repeats the same steps with one difference in the pivot
 * search.
 */
using DotNumerics.LinearAlgebra;
using System;

namespace JalteNex
{
    public static class ThermoUtil
    {
        /// <summary>
        /// Création des fonctions mu0 unidimnensionnelles en fonction du vecteur formé par les rations coefficients stoechiométriques/ lnK
        /// </summary>
        public static void DetermineMu0SurRT(Matrix coefficient_stoechiometriques, Vector logk, ref Vector mu0,
            int nombre_especes, int nombre_reactions, double temperature)
        {
            bool b, NonPivot = true;
            double veryTiny = 0.0000000001;
            // Rows are reactions. The first nombre_especes columns hold coefficients and the extra
            // last column carries RT ln K, so every row operation acts on both sides of each
            // equation together.
            Matrix constitue = new Matrix(nombre_reactions, nombre_especes + 1);
            Vector Position = new Vector(nombre_especes);
            int i, i1;
            int j1 = 1;
            // S01 records whether the current pivot search found a nonzero entry. aliberer is
            // never reset once true, so every later pass skips normalization and elimination.
            bool aliberer = false, S01 = false;
            i1 = 1;
            while (i1 <= nombre_reactions)
            {
                i = 1;
                while (i <= nombre_especes)
                {
                    constitue[i1 - 1, i - 1] = coefficient_stoechiometriques[i1 - 1, i - 1];
                    i++;
                }

                // 8.314 times temperature times ln(10) times logK gives RT ln K, with logK taken
                // as base 10. Example: logK = 1 at 298.15 gives about 2478.8 × 2.3026 ≈ 5707.7.
                constitue[i1 - 1, nombre_especes] = 8.314 * temperature * logk[i1 - 1] * Math.Log(10);
                i1++;
            }

            i = 1;
            while (i <= nombre_especes)
            {
                // Position maps each current column to its 1-based species number. Column swaps
                // below swap these entries too, so results can be written back in the original
                // species order.
                Position[i - 1] = i;
                i++;
            }

            i = 1;
            while (i <= nombre_especes)
            {
                i1 = 1;
                while (i1 <= nombre_reactions)
                {
                    NonPivot = NonPivot && estEntier(constitue[i1 - 1, i - 1], veryTiny);
                    i1++;
                }

                i++;
            }

            i = 1;
            // Each pass i makes column i a unit column with 1 at row i, so at most min(species,
            // reactions) pivots are produced.
            while (i <= Math.Min(nombre_especes, nombre_reactions))
            {
                // Rounding near-integer coefficients to exact integers before each pivot turns
                // elimination residue into exact 0, which the == 0 and != 0 tests below rely on.
                verifiematricenulle(ref constitue, nombre_especes, nombre_reactions);
                if (constitue[i - 1, i - 1] == 0)
                {
                    b = false;
                    S01 = false;
                    // First search looks for a nonzero entry lower in column i. If one is found,
                    // i1 is that row and j1 = i, so the later column swap is a no-op.
                    if (i <= nombre_especes && i < nombre_reactions)
                    {
                        j1 = i;
                        i1 = i + 1;
                        while (i1 <= nombre_reactions && !b)
                        {
                            if (constitue[i1 - 1, j1 - 1] != 0)
                            {
                                b = true;
                                S01 = true;
                            }

                            if (!b) i1++;
                        }
                    }

                    if (!S01)
                    {
                        // Second search looks for a nonzero entry to the right in row i. Here i1 =
                        // i, so only columns end up swapped.
                        if (i < nombre_especes && i <= nombre_reactions)

                        {
                            i1 = i;
                            j1 = i + 1;
                            while (j1 <= nombre_especes && !b)
                            {
                                if (constitue[i1 - 1, j1 - 1] != 0)
                                {
                                    b = true;
                                    S01 = true;
                                }

                                if (!b) j1++;
                            }
                        }

                        if (!S01)
                        {
                            // Third search covers the block below and right of the pivot. When i
                            // reaches either count, j1 is not reset here and keeps the value left
                            // by the earlier searches.
                            if (i < nombre_especes && i < nombre_reactions)
                            {
                                j1 = i + 1;
                            }

                            while (j1 <= nombre_especes && !b)
                            {
                                i1 = i + 1;
                                while (i1 <= nombre_reactions && !b)
                                {
                                    if (constitue[i1 - 1, j1 - 1] != 0)
                                    {
                                        b = true;
                                        S01 = true;
                                    }

                                    if (!b) i1++;
                                }

                                if (!b) j1++;
                            }

                            if (!S01)
                            {
                                // With no nonzero entry found by any search, one of these two
                                // branches sets aliberer, ending pivot work for this and all later
                                // passes.
                                if (i == nombre_especes && i == nombre_reactions)
                                {
                                    aliberer = true;
                                }

                                if (!aliberer && !b)
                                {
                                    aliberer = true;
                                }
                            }
                        }
                    }

                    if (!aliberer)
                    {
                        // Brings the found entry to (i, i). Rows swap across all nombre_especes +
                        // 1 columns, including the RT ln K column; columns swap across every
                        // reaction row; and Position follows the column swap.
                        permutelignes(ref constitue, i, i1, nombre_especes + 1);
                        permutecolonnes(ref constitue, i, j1, nombre_reactions);
                        permute(ref Position, i, j1);
                    }
                }

                if (!aliberer)
                {
                    // Scales row i so the pivot becomes 1, including the right-hand column. The
                    // pivot is nonzero here because it either passed the zero test or was located
                    // by a search.
                    if (constitue[i - 1, i - 1] != 1)
                    {
                        multiplieligne(ref constitue, i, (1) / constitue[i - 1, i - 1], nombre_especes + 1);
                    }

                    // Clears column i in earlier rows: adding -a(i1,i) times the unit-pivot row i
                    // zeroes a(i1,i). Example: with a(i1,i) = 3 and row i = [0, 1, 2 | 5], row i1
                    // has 3 × [0, 1, 2 | 5] subtracted.
                    if (i > 1)
                    {
                        i1 = 1;
                        while (i1 <= i - 1)
                        {
                            if (constitue[i1 - 1, i - 1] != 0)
                            {
                                ajouteligne(ref constitue, i1, i, -constitue[i1 - 1, i - 1], nombre_especes + 1);
                            }

                            i1++;
                        }
                    }

                    // Clears column i in later rows the same way, so each pivot column ends with a
                    // single 1.
                    if (i < nombre_reactions)
                    {
                        i1 = i + 1;
                        while (i1 <= nombre_reactions)
                        {
                            if (constitue[i1 - 1, i - 1] != 0)
                            {
                                ajouteligne(ref constitue, i1, i, -constitue[i1 - 1, i - 1], nombre_especes + 1);
                            }

                            i1++;
                        }
                    }
                }

                i++;
            }

            // mu0 is replaced by a new vector. Each reduced row reads pivot species plus
            // free-species terms equals the right-hand value, so with free species at zero the
            // pivot species gets -value/RT. Example: one reaction with coefficients [1, -1] and
            // logK = 1 at 298.15 gives mu0[0] ≈ -5707.7/2478.8 ≈ -2.3026 and mu0[1] = 0.
            mu0 = new Vector(nombre_especes);
            i1 = 1;
            while (i1 <= nombre_reactions)
            {
                // Position has nombre_especes entries, so this loop expects nombre_reactions not
                // to exceed nombre_especes. The cast turns the stored species number back into a
                // 0-based index.
                mu0[(int) Position[i1 - 1] - 1] = -constitue[i1 - 1, nombre_especes] / (8.314 * temperature);
                i1++;
            }

            // Columns after the reaction count have no pivot. Those species get 0, which fixes the
            // free choice the reduced system leaves open.
            if (nombre_especes > nombre_reactions)
            {
                i1 = nombre_reactions + 1;
                while (i1 <= nombre_especes)
                {
                    mu0[(int) (Position[i1 - 1]) - 1] = 0;
                    i1++;
                }
            }
        }

        /// <summary>
        /// Performs the same elimination and read-out as DetermineMu0SurRT. The only difference is
        /// in the search of the lower-right block.
        /// </summary>
        public static void oldDetermineMu0SurRT(Matrix coefficient_stoechiometriques, Vector logk, ref Vector mu0,
            int nombre_especes, int nombre_reactions, double temperature)
        {
            bool b, NonPivot = true;
            double veryTiny = 0.0000000001;
            Matrix constitue = new Matrix(nombre_reactions, nombre_especes + 1);
            Vector Position = new Vector(nombre_especes);
            int i, i1;
            int j1 = 1;
            bool aliberer = false, S01 = false;
            i1 = 1;
            while (i1 <= nombre_reactions)
            {
                i = 1;
                while (i <= nombre_especes)
                {
                    constitue[i1 - 1, i - 1] = coefficient_stoechiometriques[i1 - 1, i - 1];
                    i++;
                }

                constitue[i1 - 1, nombre_especes] = 8.314 * temperature * logk[i1 - 1] * Math.Log(10);
                i1++;
            }

            i = 1;
            while (i <= nombre_especes)
            {
                Position[i - 1] = i;
                i++;
            }

            i = 1;
            while (i <= nombre_especes)
            {
                i1 = 1;
                while (i1 <= nombre_reactions)
                {
                    NonPivot = NonPivot && estEntier(constitue[i1 - 1, i - 1], veryTiny);
                    i1++;
                }

                i++;
            }

            i = 1;
            while (i <= Math.Min(nombre_especes, nombre_reactions))
            {
                verifiematricenulle(ref constitue, nombre_especes, nombre_reactions);
                if (constitue[i - 1, i - 1] == 0)
                {
                    b = false;
                    S01 = false;
                    if (i <= nombre_especes && i < nombre_reactions)
                    {
                        j1 = i;
                        i1 = i + 1;
                        while (i1 <= nombre_reactions && !b)
                        {
                            if (constitue[i1 - 1, j1 - 1] != 0)
                            {
                                b = true;
                                S01 = true;
                            }

                            if (!b) i1++;
                        }
                    }

                    if (!S01)
                    {
                        if (i < nombre_especes && i <= nombre_reactions)
                        {
                            i1 = i;
                            j1 = i + 1;
                            while (j1 <= nombre_especes && !b)
                            {
                                if (constitue[i1 - 1, j1 - 1] != 0)
                                {
                                    b = true;
                                    S01 = true;
                                }

                                if (!b) j1++;
                            }
                        }

                        if (!S01)
                        {
                            // Here the block search loop sits inside this check, so it is skipped
                            // entirely when i equals either the species or the reaction count.
                            if (i < nombre_especes && i < nombre_reactions)
                            {
                                j1 = i + 1;
                                while (j1 <= nombre_especes && !b)
                                {
                                    i1 = i + 1;
                                    while (i1 <= nombre_reactions && !b)
                                    {
                                        if (constitue[i1 - 1, j1 - 1] != 0)
                                        {
                                            b = true;
                                            S01 = true;
                                        }

                                        if (!b) i1++;
                                    }

                                    if (!b) j1++;
                                }
                            }

                            if (!S01)
                            {
                                if (i == nombre_especes && i == nombre_reactions)
                                {
                                    aliberer = true;
                                }

                                if (!aliberer && !b)
                                {
                                    aliberer = true;
                                }
                            }
                        }
                    }

                    if (!aliberer)
                    {
                        permutelignes(ref constitue, i, i1, nombre_especes + 1);
                        permutecolonnes(ref constitue, i, j1, nombre_reactions);
                        permute(ref Position, i, j1);
                    }
                }

                if (!aliberer)
                {
                    if (constitue[i - 1, i - 1] != 1)
                    {
                        multiplieligne(ref constitue, i, (1) / constitue[i - 1, i - 1], nombre_especes + 1);
                    }

                    if (i > 1)
                    {
                        i1 = 1;
                        while (i1 <= i - 1)
                        {
                            if (constitue[i1 - 1, i - 1] != 0)
                            {
                                ajouteligne(ref constitue, i1, i, -constitue[i1 - 1, i - 1], nombre_especes + 1);
                            }

                            i1++;
                        }
                    }

                    if (i < nombre_reactions)
                    {
                        i1 = i + 1;
                        while (i1 <= nombre_reactions)
                        {
                            if (constitue[i1 - 1, i - 1] != 0)
                            {
                                ajouteligne(ref constitue, i1, i, -constitue[i1 - 1, i - 1], nombre_especes + 1);
                            }

                            i1++;
                        }
                    }
                }

                i++;
            }

            mu0 = new Vector(nombre_especes);
            i1 = 1;
            while (i1 <= nombre_reactions)
            {
                mu0[(int) Position[i1 - 1] - 1] = -constitue[i1 - 1, nombre_especes] / (8.314 * temperature);
                i1++;
            }

            if (nombre_especes > nombre_reactions)
            {
                i1 = nombre_reactions + 1;
                while (i1 <= nombre_especes)
                {
                    mu0[(int) (Position[i1 - 1]) - 1] = 0;
                    i1++;
                }
            }
        }

        /// <summary>
        /// True when |x| lies within maxfrac of its nearest integer, whatever the sign. Example:
        /// with maxfrac 1e-10, -2.00000000001 gives true and 0.5 gives false.
        /// </summary>
        private static bool estEntier(double x, double maxfrac)
        {
            return (Math.Abs(Math.Abs(x) - Math.Round(Math.Abs(x))) < maxfrac);
        }


        //méthodes

        private static void verifiematricenulle(ref Matrix a, int nombre_especes, int nombre_type_atomes_gj)
        {
            int i, j;
            double veryTiny = 0.0000000001;
            // Rows run over the reaction count passed as nombre_type_atomes_gj and columns over
            // the species count, so the RT ln K column at index nombre_especes is never rounded.
            for (i = 1; i <= nombre_type_atomes_gj; i++)
            {
                for (j = 1; j <= nombre_especes; j++)
                {
                    if (estEntier(a[i - 1, j - 1], veryTiny))
                    {
                        a[i - 1, j - 1] = Math.Round(a[i - 1, j - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps columns ii and jj (1-based) in the first nombre_type_atomes_gj rows. Callers pass
        /// the reaction count, which covers every row.
        /// </summary>
        private static void permutecolonnes(ref Matrix ma, int ii, int jj, int nombre_type_atomes_gj)
        {
            int k;
            for (k = 1; k <= nombre_type_atomes_gj; k++)
            {
                var temp = ma[k - 1, ii - 1];
                ma[k - 1, ii - 1] = ma[k - 1, jj - 1];
                ma[k - 1, jj - 1] = temp;
            }
        }

        /// <summary>
        /// Swaps rows ii and jj (1-based) over the first nombre_especes columns. Callers pass
        /// nombre_especes + 1, so the right-hand column moves with its row.
        /// </summary>
        private static void permutelignes(ref Matrix ma, int ii, int jj, int nombre_especes)
        {
            int k;
            for (k = 1; k <= nombre_especes; k++)
            {
                var temp = ma[ii - 1, k - 1];
                ma[ii - 1, k - 1] = ma[jj - 1, k - 1];
                ma[jj - 1, k - 1] = temp;
            }
        }

        /// <summary>
        /// Swaps two 1-based entries of v in place. It is used on Position to mirror column swaps.
        /// </summary>
        private static void permute(ref Vector v, int ii, int jj)
        {
            double temp = v[ii - 1];
            v[ii - 1] = v[jj - 1];
            v[jj - 1] = temp;
        }


        /// <summary>
        /// Multiplies row ii by x over the first nombre_especes columns, in place.
        /// </summary>
        private static void multiplieligne(ref Matrix ma, int ii, double x, int nombre_especes)
        {
            int j1;
            for (j1 = 1; j1 <= nombre_especes; j1++)
            {
                ma[ii - 1, j1 - 1] = ma[ii - 1, j1 - 1] * x;
            }
        }

        /// <summary>
        /// Adds x times row jj to row ii over the first nombre_especes columns. The elimination
        /// loops never pass ii equal to jj, so row jj is read unchanged.
        /// </summary>
        private static void ajouteligne(ref Matrix ma, int ii, int jj, double x, int nombre_especes)
        {
            int j1;
            for (j1 = 1; j1 <= nombre_especes; j1++)
            {
                ma[ii - 1, j1 - 1] = ma[ii - 1, j1 - 1] + x * ma[jj - 1, j1 - 1];
            }
        }
    }
}
