using System;
namespace TelbeTra.Geometrie
{
    /// <summary>
    /// Guesses a bond order from two atomic numbers and a distance by comparing the distance with
    /// fixed reference lengths per pair.
    /// </summary>
    public static class BondHelper
    {
        /// <summary>
        /// d must be in the same unit as the table lengths, and toler is a relative tolerance, so
        /// 0.1 accepts distances within 10% of a reference length.
        /// </summary>
        public static LIAISON evaluateLiaison(int z1, int z2, double d, double toler = 0.1)
        {
            int num = z1;
            int num2 = z2;
            // Sorting the pair so that num holds the smaller number makes the call symmetric, so
            // (8, 6) reads the same entries as (6, 8).
            if (z1 > z2)
            {
                num = z2;
                num2 = z1;
            }
            LIAISON result = LIAISON.AUCUNE;
            double num3 = 0.0;
            double num4 = 0.0;
            double num5 = 0.0;
            // flag allows a double bond, flag2 allows a triple bond, and flag3 lets any distance
            // shorter than the single-bond length count as single.
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            // Only pairs whose smaller number is 1 or 6 have reference lengths, so every other
            // pair returns AUCUNE.
            switch (num)
            {
                case 1:
                    switch (num2)
                    {
                        case 1:
                            num3 = 0.80;
                            break;

                        case 6:
                            num3 = 1.07;
                            break;

                        case 7:
                            num3 = 1.10;
                            break;

                        case 8:
                            num3 = 1.10;
                            break;

                        case 17:
                            num3 = 1.30;
                            break;

                        case 35:
                            num3 = 1.50;
                            break;

                        case 53:
                            num3 = 1.70;
                            break;

                        // Any partner of hydrogen not listed here gets a generic single-bond
                        // length of 1.20.
                        default:
                            num3 = 1.20;
                            break;
                    }
                    // Hydrogen bonds are only ever judged single, and any distance below num3 is
                    // accepted even when it falls outside the tolerance.
                    flag3 = true;
                    break;

                case 6:
                    switch (num2)
                    {
                        case 6:
                            num3 = 1.54;
                            num4 = 1.35;
                            num5 = 1.20;
                            flag = true;
                            flag2 = true;
                            break;

                        case 7:
                            num3 = 1.47;
                            num4 = 1.35;
                            num5 = 1.19;
                            flag = true;
                            flag2 = true;
                            break;

                        case 8:
                            num3 = 1.43;
                            num4 = 1.22;
                            flag = true;
                            break;

                        case 16:
                            num3 = 1.83;
                            flag3 = true;
                            break;

                        case 17:
                            num3 = 1.80;
                            flag3 = true;
                            break;

                        case 35:
                            num3 = 2.00;
                            flag3 = true;
                            break;

                        case 53:
                            num3 = 2.30;
                            flag3 = true;
                            break;

                        // Carbon paired with an unlisted element gets a single-bond length of
                        // 1.60, and flag3 stays false, so the distance must fall within toler.
                        default:
                            num3 = 1.60;
                            break;
                    }
                    break;
            }
            // A reference length of zero means the order is not defined for this pair, and the
            // deviation of 100 keeps it from ever winning. Example for C-C at d = 1.34: triple
            // gives 0.117, double gives 0.007, single gives 0.130.
            double num6 = (num5 == 0.0) ? 100.0 : (Math.Abs(d - num5) / num5);
            double num7 = (num4 == 0.0) ? 100.0 : (Math.Abs(d - num4) / num4);
            double num8 = (num3 == 0.0) ? 100.0 : (Math.Abs(d - num3) / num3);
            // Each order needs both a deviation below toler and a strictly smaller deviation than
            // the other two, so an exact tie between two orders yields no bond from these tests.
            if (flag2 && num6 < toler && num6 < num7 && num6 < num8)
            {
                result = LIAISON.TRIPLE;
            }
            else if (flag && num7 < toler && num7 < num6 && num7 < num8)
            {
                result = LIAISON.DOUBLE;
            }
            else if (num8 < toler && num8 < num6 && num8 < num7)
            {
                result = LIAISON.SIMPLE;
            }
            else if (flag3 && d < num3)
            {
                result = LIAISON.SIMPLE;
            }
            return result;
        }
    }
}
