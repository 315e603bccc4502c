/*
 * Classifies the bond between two elements from their atomic numbers and a distance d. It compares
 * d with reference single, double and triple lengths and picks the closest one that lies within a
 * relative tolerance. Only pairs whose smaller Z is 1 or 6 have reference lengths. Every other
 * pair leaves all lengths at zero and always returns LIAISON.AUCUNE.
 */
using System;
namespace TelbeTra.Geometrie
{
    public static class BondHelper
    {
        /// <summary>
        /// toler is a relative limit, so the default 0.1 accepts d within 10% of a reference
        /// length.
        /// </summary>
        public static LIAISON evaluateLiaison(int z1, int z2, double d, double toler = 0.1)
        {
            int zMin = z1;
            int zMax = z2;
            // Sorting the pair so that zMin holds the smaller number makes the call symmetric, so
            // (8, 6) reads the same entries as (6, 8).
            if (z1 > z2)
            {
                zMin = z2;
                zMax = z1;
            }
            LIAISON result = LIAISON.AUCUNE;
            double longueurSimple = 0.0;
            double longueurDouble = 0.0;
            double longueurTriple = 0.0;
            // doublePossible allows a double bond, triplePossible allows a triple bond, and
            // simpleSiPlusCourt lets any distance shorter than the single-bond length count as single.
            bool doublePossible = false;
            bool triplePossible = false;
            bool simpleSiPlusCourt = false;
            switch (zMin)
            {
                case 1:
                    switch (zMax)
                    {
                        case 1:
                            longueurSimple = 0.80;
                            break;

                        case 6:
                            longueurSimple = 1.07;
                            break;

                        case 7:
                            longueurSimple = 1.10;
                            break;

                        case 8:
                            longueurSimple = 1.10;
                            break;

                        case 17:
                            longueurSimple = 1.30;
                            break;

                        case 35:
                            longueurSimple = 1.50;
                            break;

                        case 53:
                            longueurSimple = 1.70;
                            break;

                        // Any partner of 1 that is not listed above uses 1.20.
                        default:
                            longueurSimple = 1.20;
                            break;
                    }
                    // Hydrogen bonds are only ever judged single, and any distance below
                    // longueurSimple is accepted even when it falls outside the tolerance.
                    simpleSiPlusCourt = true;
                    break;

                case 6:
                    switch (zMax)
                    {
                        case 6:
                            longueurSimple = 1.54;
                            longueurDouble = 1.35;
                            longueurTriple = 1.20;
                            doublePossible = true;
                            triplePossible = true;
                            break;

                        case 7:
                            longueurSimple = 1.47;
                            longueurDouble = 1.35;
                            longueurTriple = 1.19;
                            doublePossible = true;
                            triplePossible = true;
                            break;

                        case 8:
                            longueurSimple = 1.43;
                            longueurDouble = 1.22;
                            doublePossible = true;
                            break;

                        case 16:
                            longueurSimple = 1.83;
                            simpleSiPlusCourt = true;
                            break;

                        case 17:
                            longueurSimple = 1.80;
                            simpleSiPlusCourt = true;
                            break;

                        case 35:
                            longueurSimple = 2.00;
                            simpleSiPlusCourt = true;
                            break;

                        case 53:
                            longueurSimple = 2.30;
                            simpleSiPlusCourt = true;
                            break;

                        // Carbon paired with an unlisted element gets a single-bond length of
                        // 1.60, and simpleSiPlusCourt stays false, so the distance must fall
                        // within toler.
                        default:
                            longueurSimple = 1.60;
                            break;
                    }
                    break;
            }
            // A missing length gets a deviation of 100.0, which fails toler and is never strictly
            // smaller than another 100.0. For C–C at d = 1.34, the triple deviation is 0.14/1.20 ≈
            // 0.117, the double 0.01/1.35 ≈ 0.007 and the single 0.20/1.54 ≈ 0.130, so the result
            // is DOUBLE.
            double ecartTriple = (longueurTriple == 0.0) ? 100.0 : (Math.Abs(d - longueurTriple) / longueurTriple);
            double ecartDouble = (longueurDouble == 0.0) ? 100.0 : (Math.Abs(d - longueurDouble) / longueurDouble);
            double ecartSimple = (longueurSimple == 0.0) ? 100.0 : (Math.Abs(d - longueurSimple) / longueurSimple);
            // Comparisons are strict, so two equal smallest deviations both fail their branches
            // and the decision falls to the later checks.
            if (triplePossible && ecartTriple < toler && ecartTriple < ecartDouble && ecartTriple < ecartSimple)
            {
                result = LIAISON.TRIPLE;
            }
            else if (doublePossible && ecartDouble < toler && ecartDouble < ecartTriple && ecartDouble < ecartSimple)
            {
                result = LIAISON.DOUBLE;
            }
            else if (ecartSimple < toler && ecartSimple < ecartTriple && ecartSimple < ecartDouble)
            {
                result = LIAISON.SIMPLE;
            }
            else if (simpleSiPlusCourt && d < longueurSimple)
            {
                // For H–H at d = 0.50, the deviation is 0.30/0.80 = 0.375, which exceeds 0.1.
                // Since 0.50 < 0.80, this fallback still yields SIMPLE.
                result = LIAISON.SIMPLE;
            }
            return result;
        }
    }
}
