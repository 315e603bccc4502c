/*
 * Maps an atomic number Z to fixed per-element data through one private switch table, parse, which
 * fills eight out values in a single pass: three radii, a bond count, a mass and a red, green,
 * blue triple in the 0 to 1 range. Each public lookup calls parse, keeps only the outputs it needs
 * and discards the rest. Every query therefore walks the switch again, and nothing is cached or
 * shared between calls. Radii are scaled down by ten before they are returned, while mass and
 * color values come out as stored. Symbol lookups do not touch this table at all and are forwarded
 * to Classification.ClassificationDB.
 */
using System.Windows.Media;
namespace TelbeTra.Geometrie
{
    public static class AtomHelper
    {
        /// <summary>
        /// Outputs are positional, so a caller that binds the wrong slot silently gets another
        /// column. RayonByZ, for example, reads the second slot, Rbo, and not the first. Only Z
        /// from 1 to 110 is covered. Any other value, including 0 and negatives, matches no case
        /// and keeps the zeros set just before the switch.
        /// </summary>
        private static void parse(int Z, out double Rcov, out double Rbo, out double Rvdw, out int maxBd, out double mass, out double r, out double g, out double b)
        {
            // The chained assignment zeroes all seven double outputs before the switch. C#
            // requires every out parameter to be assigned on every path, and these zeros are also
            // what an unlisted Z gets back. For such a Z, ColorByZ gives black and the radius and
            // mass lookups give 0.
            Rcov = (Rbo = (Rvdw = (mass = (r = (g = (b = 0.0))))));
            maxBd = 0;
            // Each case sets all eight outputs, so the order of assignments inside a case does not
            // matter. Cases run in ascending Z without gaps from 1 to 110, and there is no default
            // branch.
            switch (Z)
            {
                // Color components of 1.0 map to 255 in ColorByZ, so this entry draws as white
                // (255, 255, 255). RayonByZ returns 0.33 / 10 = 0.033 for it.
                case 1:
                    Rcov = 0.23;
                    Rbo = 0.33;
                    Rvdw = 1.20;
                    maxBd = 1;
                    mass = 1.008;
                    r = 1.0;
                    g = 1.0;
                    b = 1.0;
                    break;

                // maxBd is 0 here, and also for Z = 10, 18, 36, 54 and 86. These six are the only
                // zero bond counts in the table.
                case 2:
                    Rcov = 0.93;
                    Rbo = 0.70;
                    Rvdw = 1.40;
                    maxBd = 0;
                    mass = 4.003;
                    r = 0.85;
                    g = 1.0;
                    b = 1.0;
                    break;

                case 3:
                    Rcov = 0.68;
                    Rbo = 1.23;
                    Rvdw = 1.82;
                    maxBd = 1;
                    mass = 6.941;
                    r = 0.8;
                    g = 0.5;
                    b = 1.0;
                    break;

                // ColorByZ truncates rather than rounds: 0.76 * 255 = 193.8 becomes 193, giving
                // (193, 255, 0) for this entry.
                case 4:
                    Rcov = 0.35;
                    Rbo = 0.90;
                    Rvdw = 1.70;
                    maxBd = 2;
                    mass = 9.012;
                    r = 0.76;
                    g = 1.0;
                    b = 0.0;
                    break;

                // 0.71 * 255 = 181.05 truncates to 181, so the color is (255, 181, 181).
                // RayonVdWByZ returns 2.080 / 10 = 0.208.
                case 5:
                    Rcov = 0.83;
                    Rbo = 0.82;
                    Rvdw = 2.080;
                    maxBd = 3;
                    mass = 10.812;
                    r = 1.0;
                    g = 0.71;
                    b = 0.71;
                    break;

                // Equal components of 0.5 give 127.5 each, truncated to 127, so this entry draws
                // as mid grey (127, 127, 127). RayonVdWByZ returns 1.950 / 10 = 0.195, and
                // MasseByZ returns 12.011.
                case 6:
                    Rcov = 0.68;
                    Rbo = 0.77;
                    Rvdw = 1.950;
                    maxBd = 4;
                    mass = 12.011;
                    r = 0.5;
                    g = 0.5;
                    b = 0.5;
                    break;

                // 0.05 * 255 = 12.75 truncates to 12, so the color is (12, 12, 255). maxBd is 4,
                // the same as for Z = 6.
                case 7:
                    Rcov = 0.68;
                    Rbo = 0.70;
                    Rvdw = 1.850;
                    maxBd = 4;
                    mass = 14.007;
                    r = 0.05;
                    g = 0.05;
                    b = 1.0;
                    break;

                // These are the same three components as the previous entry with red and blue
                // swapped, giving (255, 12, 12).
                case 8:
                    Rcov = 0.68;
                    Rbo = 0.66;
                    Rvdw = 1.70;
                    maxBd = 2;
                    mass = 15.999;
                    r = 1.0;
                    g = 0.05;
                    b = 0.05;
                    break;

                case 9:
                    Rcov = 0.64;
                    Rbo = 0.611;
                    Rvdw = 1.73;
                    maxBd = 1;
                    mass = 18.998;
                    r = 0.7;
                    g = 1.0;
                    b = 1.0;
                    break;

                case 10:
                    Rcov = 1.12;
                    Rbo = 0.70;
                    Rvdw = 1.54;
                    maxBd = 0;
                    mass = 20.18;
                    r = 0.7;
                    g = 0.89;
                    b = 0.96;
                    break;

                case 11:
                    Rcov = 0.97;
                    Rbo = 1.54;
                    Rvdw = 2.270;
                    maxBd = 1;
                    mass = 22.99;
                    r = 0.67;
                    g = 0.36;
                    b = 0.95;
                    break;

                // 0.54 * 255 = 137.7 truncates to 137, giving (137, 255, 0). That differs from the
                // Z = 4 entry only in the red byte.
                case 12:
                    Rcov = 1.10;
                    Rbo = 1.36;
                    Rvdw = 1.73;
                    maxBd = 2;
                    mass = 24.305;
                    r = 0.54;
                    g = 1.0;
                    b = 0.0;
                    break;

                // maxBd rises to 6 here. The same value is used for 14 and 16, for all of 21 to 30
                // except 25, for all of 39 to 48, and for every entry from 58 to 80 and from 89 to
                // 110.
                case 13:
                    Rcov = 1.35;
                    Rbo = 1.18;
                    Rvdw = 2.050;
                    maxBd = 6;
                    mass = 26.982;
                    r = 0.75;
                    g = 0.65;
                    b = 0.65;
                    break;

                case 14:
                    Rcov = 1.20;
                    Rbo = 0.937;
                    Rvdw = 2.10;
                    maxBd = 6;
                    mass = 28.086;
                    r = 0.5;
                    g = 0.6;
                    b = 0.6;
                    break;

                // This is the only entry whose maxBd is 5.
                case 15:
                    Rcov = 0.75;
                    Rbo = 0.890;
                    Rvdw = 2.08;
                    maxBd = 5;
                    mass = 30.974;
                    r = 1.0;
                    g = 0.50;
                    b = 0.0;
                    break;

                case 16:
                    Rcov = 1.02;
                    Rbo = 1.04;
                    Rvdw = 2.0;
                    maxBd = 6;
                    mass = 32.067;
                    r = 1.0;
                    g = 1.0;
                    b = 0.19;
                    break;

                // 0.12 * 255 = 30.6 and 0.94 * 255 = 239.7 truncate to 30 and 239, giving (30,
                // 239, 30).
                case 17:
                    Rcov = 0.99;
                    Rbo = 0.997;
                    Rvdw = 1.970;
                    maxBd = 1;
                    mass = 35.453;
                    r = 0.12;
                    g = 0.94;
                    b = 0.12;
                    break;

                case 18:
                    Rcov = 1.57;
                    Rbo = 1.74;
                    Rvdw = 1.880;
                    maxBd = 0;
                    mass = 39.948;
                    r = 0.5;
                    g = 0.82;
                    b = 0.89;
                    break;

                // Mass does not always grow with Z. 39.098 here is below the 39.948 of Z = 18, and
                // the same drop occurs at 28 after 27, 53 after 52, 91 after 90, 93 after 92, 95
                // after 94 and 104 after 103. Callers therefore cannot sort or search by mass
                // assuming it grows with Z.
                case 19:
                    Rcov = 1.33;
                    Rbo = 2.03;
                    Rvdw = 2.75;
                    maxBd = 1;
                    mass = 39.098;
                    r = 0.56;
                    g = 0.25;
                    b = 0.83;
                    break;

                // Rvdw is stored as 1.9730, so RayonVdWByZ returns 0.1973. Trailing zeros in these
                // literals change nothing.
                case 20:
                    Rcov = 0.99;
                    Rbo = 1.74;
                    Rvdw = 1.9730;
                    maxBd = 2;
                    mass = 40.078;
                    r = 0.24;
                    g = 1.0;
                    b = 0.0;
                    break;

                case 21:
                    Rcov = 1.44;
                    Rbo = 1.44;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 44.956;
                    r = 0.9;
                    g = 0.9;
                    b = 0.9;
                    break;

                case 22:
                    Rcov = 1.47;
                    Rbo = 1.32;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 47.867;
                    r = 0.75;
                    g = 0.76;
                    b = 0.78;
                    break;

                case 23:
                    Rcov = 1.33;
                    Rbo = 1.22;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 50.942;
                    r = 0.65;
                    g = 0.65;
                    b = 0.67;
                    break;

                case 24:
                    Rcov = 1.35;
                    Rbo = 1.18;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 51.996;
                    r = 0.54;
                    g = 0.6;
                    b = 0.78;
                    break;

                // maxBd is 8 here, exceeded in the table only by the 12 at Z = 57.
                case 25:
                    Rcov = 1.35;
                    Rbo = 1.17;
                    Rvdw = 1.70;
                    maxBd = 8;
                    mass = 54.938;
                    r = 0.61;
                    g = 0.48;
                    b = 0.78;
                    break;

                case 26:
                    Rcov = 1.34;
                    Rbo = 1.17;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 55.845;
                    r = 0.50;
                    g = 0.48;
                    b = 0.78;
                    break;

                case 27:
                    Rcov = 1.33;
                    Rbo = 1.16;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 58.933;
                    r = 0.44;
                    g = 0.48;
                    b = 0.78;
                    break;

                case 28:
                    Rcov = 1.50;
                    Rbo = 1.15;
                    Rvdw = 1.63;
                    maxBd = 6;
                    mass = 58.693;
                    r = 0.36;
                    g = 0.48;
                    b = 0.76;
                    break;

                // Rvdw (1.40) is below Rcov (1.52) here. The same holds for entries such as 30,
                // 39, 57 to 71 and 86 to 90, so callers cannot assume the third radius is the
                // largest.
                case 29:
                    Rcov = 1.52;
                    Rbo = 1.17;
                    Rvdw = 1.40;
                    maxBd = 6;
                    mass = 63.546;
                    r = 1.0;
                    g = 0.48;
                    b = 0.38;
                    break;

                case 30:
                    Rcov = 1.45;
                    Rbo = 1.25;
                    Rvdw = 1.39;
                    maxBd = 6;
                    mass = 65.39;
                    r = 0.49;
                    g = 0.5;
                    b = 0.69;
                    break;

                case 31:
                    Rcov = 1.22;
                    Rbo = 1.260;
                    Rvdw = 1.870;
                    maxBd = 3;
                    mass = 69.723;
                    r = 0.76;
                    g = 0.56;
                    b = 0.56;
                    break;

                case 32:
                    Rcov = 1.17;
                    Rbo = 1.188;
                    Rvdw = 1.70;
                    maxBd = 4;
                    mass = 72.610;
                    r = 0.40;
                    g = 0.56;
                    b = 0.56;
                    break;

                case 33:
                    Rcov = 1.210;
                    Rbo = 1.20;
                    Rvdw = 1.850;
                    maxBd = 3;
                    mass = 74.922;
                    r = 0.74;
                    g = 0.50;
                    b = 0.89;
                    break;

                case 34:
                    Rcov = 1.220;
                    Rbo = 1.170;
                    Rvdw = 1.90;
                    maxBd = 2;
                    mass = 78.96;
                    r = 1.0;
                    g = 0.63;
                    b = 0.0;
                    break;

                // Rbo is 1.167, so RayonByZ returns 0.1167. The three radii differ from one
                // another in this entry.
                case 35:
                    Rcov = 1.210;
                    Rbo = 1.167;
                    Rvdw = 2.10;
                    maxBd = 1;
                    mass = 79.904;
                    r = 0.65;
                    g = 0.16;
                    b = 0.16;
                    break;

                // Rcov and Rbo are equal here at 1.91. From 58 through 71 and from 86 through 94,
                // every entry likewise has these two equal.
                case 36:
                    Rcov = 1.91;
                    Rbo = 1.91;
                    Rvdw = 2.02;
                    maxBd = 0;
                    mass = 83.8;
                    r = 0.36;
                    g = 0.72;
                    b = 0.82;
                    break;

                case 37:
                    Rcov = 1.47;
                    Rbo = 2.160;
                    Rvdw = 1.70;
                    maxBd = 1;
                    mass = 85.468;
                    r = 0.44;
                    g = 0.18;
                    b = 0.69;
                    break;

                // Rbo (1.910) is well above Rcov (1.120) in this entry. The color is pure green,
                // (0, 255, 0).
                case 38:
                    Rcov = 1.120;
                    Rbo = 1.910;
                    Rvdw = 1.70;
                    maxBd = 2;
                    mass = 87.62;
                    r = 0.0;
                    g = 1.0;
                    b = 0.0;
                    break;

                case 39:
                    Rcov = 1.78;
                    Rbo = 1.62;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 88.906;
                    r = 0.58;
                    g = 1.0;
                    b = 1.0;
                    break;

                case 40:
                    Rcov = 1.56;
                    Rbo = 1.4500;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 91.224;
                    r = 0.58;
                    g = 0.88;
                    b = 0.88;
                    break;

                case 41:
                    Rcov = 1.48;
                    Rbo = 1.34;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 92.906;
                    r = 0.45;
                    g = 0.76;
                    b = 0.79;
                    break;

                case 42:
                    Rcov = 1.47;
                    Rbo = 1.300;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 95.94;
                    r = 0.33;
                    g = 0.71;
                    b = 0.71;
                    break;

                // Mass is stored as the whole number 98.0 here. The same is true for 61 and for
                // every entry from 84 onward except 90, 91 and 92.
                case 43:
                    Rcov = 1.35;
                    Rbo = 1.27;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 98.0;
                    r = 0.23;
                    g = 0.62;
                    b = 0.62;
                    break;

                case 44:
                    Rcov = 1.40;
                    Rbo = 1.25;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 101.07;
                    r = 0.14;
                    g = 0.56;
                    b = 0.56;
                    break;

                case 45:
                    Rcov = 1.45;
                    Rbo = 1.25;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 102.906;
                    r = 0.04;
                    g = 0.49;
                    b = 0.55;
                    break;

                case 46:
                    Rcov = 1.50;
                    Rbo = 1.28;
                    Rvdw = 1.63;
                    maxBd = 6;
                    mass = 106.42;
                    r = 0.0;
                    g = 0.41;
                    b = 0.52;
                    break;

                case 47:
                    Rcov = 1.59;
                    Rbo = 1.34;
                    Rvdw = 1.72;
                    maxBd = 6;
                    mass = 107.868;
                    r = 0.88;
                    g = 0.88;
                    b = 1.0;
                    break;

                case 48:
                    Rcov = 1.69;
                    Rbo = 1.48;
                    Rvdw = 1.58;
                    maxBd = 6;
                    mass = 112.412;
                    r = 1.0;
                    g = 0.85;
                    b = 0.56;
                    break;

                case 49:
                    Rcov = 1.63;
                    Rbo = 1.44;
                    Rvdw = 1.93;
                    maxBd = 3;
                    mass = 114.818;
                    r = 0.65;
                    g = 0.46;
                    b = 0.45;
                    break;

                case 50:
                    Rcov = 1.46;
                    Rbo = 1.385;
                    Rvdw = 2.17;
                    maxBd = 4;
                    mass = 118.711;
                    r = 0.4;
                    g = 0.5;
                    b = 0.5;
                    break;

                case 51:
                    Rcov = 1.46;
                    Rbo = 1.400;
                    Rvdw = 2.20;
                    maxBd = 3;
                    mass = 121.76;
                    r = 0.62;
                    g = 0.39;
                    b = 0.71;
                    break;

                case 52:
                    Rcov = 1.47;
                    Rbo = 1.378;
                    Rvdw = 2.06;
                    maxBd = 2;
                    mass = 127.60;
                    r = 0.83;
                    g = 0.48;
                    b = 0.0;
                    break;

                // 0.58 * 255 = 147.9 truncates to 147, giving (147, 0, 147). maxBd is 1.
                case 53:
                    Rcov = 1.40;
                    Rbo = 1.387;
                    Rvdw = 2.15;
                    maxBd = 1;
                    mass = 126.904;
                    r = 0.58;
                    g = 0.0;
                    b = 0.58;
                    break;

                case 54:
                    Rcov = 1.98;
                    Rbo = 1.98;
                    Rvdw = 2.16;
                    maxBd = 0;
                    mass = 131.29;
                    r = 0.26;
                    g = 0.62;
                    b = 0.69;
                    break;

                case 55:
                    Rcov = 1.67;
                    Rbo = 2.350;
                    Rvdw = 1.70;
                    maxBd = 1;
                    mass = 132.905;
                    r = 0.34;
                    g = 0.09;
                    b = 0.56;
                    break;

                // 0.79 * 255 = 201.45 truncates to 201, giving (0, 201, 0). Rbo here (1.98) is
                // larger than Rcov (1.34).
                case 56:
                    Rcov = 1.34;
                    Rbo = 1.98;
                    Rvdw = 1.70;
                    maxBd = 2;
                    mass = 137.328;
                    r = 0.0;
                    g = 0.79;
                    b = 0.0;
                    break;

                // maxBd = 12 is the largest value in the table.
                case 57:
                    Rcov = 1.87;
                    Rbo = 1.690;
                    Rvdw = 1.70;
                    maxBd = 12;
                    mass = 138.906;
                    r = 0.44;
                    g = 0.83;
                    b = 1.0;
                    break;

                case 58:
                    Rcov = 1.83;
                    Rbo = 1.83;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 140.116;
                    r = 1.0;
                    g = 1.0;
                    b = 0.78;
                    break;

                case 59:
                    Rcov = 1.82;
                    Rbo = 1.82;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 140.908;
                    r = 0.85;
                    g = 1.0;
                    b = 0.78;
                    break;

                case 60:
                    Rcov = 1.81;
                    Rbo = 1.81;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 144.24;
                    r = 0.78;
                    g = 1.0;
                    b = 0.78;
                    break;

                case 61:
                    Rcov = 1.800;
                    Rbo = 1.80;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 145.0;
                    r = 0.64;
                    g = 1.0;
                    b = 0.78;
                    break;

                // The radii match the Z = 61 entry exactly, and only mass and r differ between the
                // two. ColorByZ gives (142, 255, 198) here against (163, 255, 198) for 61.
                case 62:
                    Rcov = 1.800;
                    Rbo = 1.80;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 150.36;
                    r = 0.56;
                    g = 1.0;
                    b = 0.78;
                    break;

                // The equal radii do not fall steadily across this run. 1.99 here sits between
                // 1.80 and 1.79, and Z = 70 breaks the run the same way with 1.94.
                case 63:
                    Rcov = 1.99;
                    Rbo = 1.99;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 151.964;
                    r = 0.38;
                    g = 1.0;
                    b = 0.78;
                    break;

                case 64:
                    Rcov = 1.79;
                    Rbo = 1.79;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 157.25;
                    r = 0.27;
                    g = 1.0;
                    b = 0.78;
                    break;

                case 65:
                    Rcov = 1.76;
                    Rbo = 1.76;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 158.925;
                    r = 0.19;
                    g = 1.0;
                    b = 0.78;
                    break;

                case 66:
                    Rcov = 1.75;
                    Rbo = 1.75;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 162.5;
                    r = 0.12;
                    g = 1.0;
                    b = 0.78;
                    break;

                case 67:
                    Rcov = 1.74;
                    Rbo = 1.74;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 164.93;
                    r = 0.0;
                    g = 1.0;
                    b = 0.61;
                    break;

                case 68:
                    Rcov = 1.73;
                    Rbo = 1.73;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 167.26;
                    r = 0.0;
                    g = 0.90;
                    b = 0.46;
                    break;

                case 69:
                    Rcov = 1.72;
                    Rbo = 1.72;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 168.934;
                    r = 0.0;
                    g = 0.83;
                    b = 0.32;
                    break;

                case 70:
                    Rcov = 1.94;
                    Rbo = 1.94;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 173.04;
                    r = 0.0;
                    g = 0.75;
                    b = 0.22;
                    break;

                case 71:
                    Rcov = 1.72;
                    Rbo = 1.72;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 174.967;
                    r = 0.0;
                    g = 0.67;
                    b = 0.14;
                    break;

                case 72:
                    Rcov = 1.570;
                    Rbo = 1.44;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 178.49;
                    r = 0.3;
                    g = 0.76;
                    b = 1.0;
                    break;

                case 73:
                    Rcov = 1.43;
                    Rbo = 1.34;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 180.948;
                    r = 0.3;
                    g = 0.65;
                    b = 1.0;
                    break;

                case 74:
                    Rcov = 1.37;
                    Rbo = 1.30;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 183.84;
                    r = 0.13;
                    g = 0.58;
                    b = 0.84;
                    break;

                case 75:
                    Rcov = 1.35;
                    Rbo = 1.280;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 186.207;
                    r = 0.15;
                    g = 0.49;
                    b = 0.67;
                    break;

                case 76:
                    Rcov = 1.37;
                    Rbo = 1.260;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 190.23;
                    r = 0.15;
                    g = 0.40;
                    b = 0.59;
                    break;

                case 77:
                    Rcov = 1.32;
                    Rbo = 1.270;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 192.217;
                    r = 0.09;
                    g = 0.33;
                    b = 0.53;
                    break;

                case 78:
                    Rcov = 1.50;
                    Rbo = 1.30;
                    Rvdw = 1.720;
                    maxBd = 6;
                    mass = 195.078;
                    r = 0.96;
                    g = 0.93;
                    b = 0.82;
                    break;

                case 79:
                    Rcov = 1.50;
                    Rbo = 1.34;
                    Rvdw = 1.660;
                    maxBd = 6;
                    mass = 196.967;
                    r = 0.80;
                    g = 0.82;
                    b = 0.12;
                    break;

                case 80:
                    Rcov = 1.70;
                    Rbo = 1.49;
                    Rvdw = 1.550;
                    maxBd = 6;
                    mass = 200.59;
                    r = 0.71;
                    g = 0.71;
                    b = 0.76;
                    break;

                case 81:
                    Rcov = 1.55;
                    Rbo = 1.48;
                    Rvdw = 1.96;
                    maxBd = 3;
                    mass = 204.383;
                    r = 0.65;
                    g = 0.33;
                    b = 0.3;
                    break;

                case 82:
                    Rcov = 1.54;
                    Rbo = 1.480;
                    Rvdw = 2.02;
                    maxBd = 4;
                    mass = 207.2;
                    r = 0.34;
                    g = 0.35;
                    b = 0.38;
                    break;

                case 83:
                    Rcov = 1.54;
                    Rbo = 1.45;
                    Rvdw = 1.70;
                    maxBd = 3;
                    mass = 208.980;
                    r = 0.62;
                    g = 0.31;
                    b = 0.71;
                    break;

                case 84:
                    Rcov = 1.68;
                    Rbo = 1.46;
                    Rvdw = 1.70;
                    maxBd = 2;
                    mass = 209.0;
                    r = 0.67;
                    g = 0.36;
                    b = 0.0;
                    break;

                case 85:
                    Rcov = 1.70;
                    Rbo = 1.450;
                    Rvdw = 1.70;
                    maxBd = 1;
                    mass = 210.0;
                    r = 0.46;
                    g = 0.31;
                    b = 0.27;
                    break;

                // 2.40 is the largest Rcov and the largest Rbo in the table, so RayonByZ peaks
                // here at 0.24.
                case 86:
                    Rcov = 2.40;
                    Rbo = 2.40;
                    Rvdw = 1.70;
                    maxBd = 0;
                    mass = 222.0;
                    r = 0.26;
                    g = 0.51;
                    b = 0.59;
                    break;

                case 87:
                    Rcov = 2.00;
                    Rbo = 2.00;
                    Rvdw = 1.70;
                    maxBd = 1;
                    mass = 223.0;
                    r = 0.26;
                    g = 0.0;
                    b = 0.4;
                    break;

                case 88:
                    Rcov = 1.90;
                    Rbo = 1.90;
                    Rvdw = 1.70;
                    maxBd = 2;
                    mass = 226.0;
                    r = 0.0;
                    g = 0.49;
                    b = 0.0;
                    break;

                case 89:
                    Rcov = 1.880;
                    Rbo = 1.88;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 227.0;
                    r = 0.44;
                    g = 0.67;
                    b = 0.98;
                    break;

                case 90:
                    Rcov = 1.790;
                    Rbo = 1.79;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 232.038;
                    r = 0.0;
                    g = 0.73;
                    b = 1.0;
                    break;

                case 91:
                    Rcov = 1.610;
                    Rbo = 1.61;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 231.036;
                    r = 0.0;
                    g = 0.63;
                    b = 1.0;
                    break;

                case 92:
                    Rcov = 1.58;
                    Rbo = 1.58;
                    Rvdw = 1.860;
                    maxBd = 6;
                    mass = 238.029;
                    r = 0.0;
                    g = 0.56;
                    b = 1.0;
                    break;

                case 93:
                    Rcov = 1.55;
                    Rbo = 1.55;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 237.0;
                    r = 0.0;
                    g = 0.50;
                    b = 1.0;
                    break;

                case 94:
                    Rcov = 1.53;
                    Rbo = 1.53;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 244.0;
                    r = 0.0;
                    g = 0.42;
                    b = 1.0;
                    break;

                // Rbo (1.07) no longer equals Rcov (1.510), ending the equal run that stops at 94.
                case 95:
                    Rcov = 1.510;
                    Rbo = 1.07;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 243.0;
                    r = 0.33;
                    g = 0.36;
                    b = 0.95;
                    break;

                // From here through Z = 110, Rbo is 0.0, so RayonByZ returns 0 for these entries,
                // the same as for a Z outside the table. Rcov is 1.500 for 96 to 103 and 1.6 for
                // 104 to 110.
                case 96:
                    Rcov = 1.500;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 247.0;
                    r = 0.47;
                    g = 0.36;
                    b = 0.89;
                    break;

                case 97:
                    Rcov = 1.500;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 247.0;
                    r = 0.54;
                    g = 0.31;
                    b = 0.89;
                    break;

                case 98:
                    Rcov = 1.500;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 251.0;
                    r = 0.63;
                    g = 0.21;
                    b = 0.83;
                    break;

                case 99:
                    Rcov = 1.500;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 252.0;
                    r = 0.70;
                    g = 0.12;
                    b = 0.83;
                    break;

                case 100:
                    Rcov = 1.500;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 257.0;
                    r = 0.70;
                    g = 0.12;
                    b = 0.73;
                    break;

                case 101:
                    Rcov = 1.500;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 258.0;
                    r = 0.70;
                    g = 0.05;
                    b = 0.65;
                    break;

                case 102:
                    Rcov = 1.500;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 259.0;
                    r = 0.74;
                    g = 0.05;
                    b = 0.53;
                    break;

                case 103:
                    Rcov = 1.500;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 262.0;
                    r = 0.78;
                    g = 0.0;
                    b = 0.4;
                    break;

                case 104:
                    Rcov = 1.6;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 261.0;
                    r = 0.8;
                    g = 0.0;
                    b = 0.35;
                    break;

                // g is 0.0 for every entry from 103 to 110, so neighbouring colors differ only by
                // a few red and blue steps. Here 0.82 * 255 = 209.1 and 0.31 * 255 = 79.05 give
                // (209, 0, 79).
                case 105:
                    Rcov = 1.6;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 262.0;
                    r = 0.82;
                    g = 0.0;
                    b = 0.31;
                    break;

                case 106:
                    Rcov = 1.6;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 263.0;
                    r = 0.85;
                    g = 0.0;
                    b = 0.27;
                    break;

                case 107:
                    Rcov = 1.6;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 264.0;
                    r = 0.88;
                    g = 0.0;
                    b = 0.22;
                    break;

                case 108:
                    Rcov = 1.6;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 265.0;
                    r = 0.9;
                    g = 0.0;
                    b = 0.18;
                    break;

                case 109:
                    Rcov = 1.6;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 268.0;
                    r = 0.92;
                    g = 0.0;
                    b = 0.15;
                    break;

                // This is the last entry. Z = 111 or above matches no case and keeps the zero
                // defaults.
                case 110:
                    Rcov = 1.6;
                    Rbo = 0.0;
                    Rvdw = 1.70;
                    maxBd = 6;
                    mass = 269.0;
                    r = 0.95;
                    g = 0.0;
                    b = 0.11;
                    break;
            }
        }
        /// <summary>
        /// Only the last three parse outputs are kept. An unlisted Z gets all-zero components and
        /// so comes back as opaque black, since Color.FromRgb sets alpha to 255.
        /// </summary>
        public static Color ColorByZ(int Z)
        {
            parse(Z, out double _, out double _, out double _, out int _, out double _, out double r, out double g, out double b);
            // Each component is scaled by 255 and cast to byte, which truncates. 0.5 therefore
            // becomes 127, not 128, and 1.0 becomes exactly 255.
            return Color.FromRgb((byte)(255.0 * r), (byte)(255.0 * g), (byte)(255.0 * b));
        }
        /// <summary>
        /// This does not go through parse, so for a Z outside 1 to 110 its result is whatever
        /// ClassificationDB gives.
        /// </summary>
        public static string SymbolByZ(int Z)
        {
            return Classification.ClassificationDB.SymbolByZ(Z);
        }
        /// <summary>
        /// This is the reverse direction of SymbolByZ, also forwarded. The Z it returns can be
        /// passed straight to the parse-based lookups in this class.
        /// </summary>
        public static int ZBySymbol(string symbol)
        {
            return Classification.ClassificationDB.ZBySymbol(symbol);
        }
        /// <summary>
        /// This binds the second parse output, Rbo, and divides it by ten. Z = 8 gives 0.66 / 10 =
        /// 0.066, while an unlisted Z, or any Z from 96 to 110, gives 0.
        /// </summary>
        public static double RayonByZ(int Z)
        {
            parse(Z, out double _, out double rayon, out double _, out int _, out double _, out double _, out double _, out double _);
            return rayon / 10.0;
        }
        /// <summary>
        /// This takes the third output and divides it by ten: Z = 1 gives 1.20 / 10 = 0.12. Every
        /// listed Z has a nonzero value here, so 0 comes back only for Z outside 1 to 110.
        /// </summary>
        public static double RayonVdWByZ(int Z)
        {
            parse(Z, out double _, out double _, out double RVdW, out int _, out double _, out double _, out double _, out double _);
            return RVdW / 10.0;
        }
        /// <summary>
        /// Masse molaire de l'élément Z (g/mol), 0 hors table.
        /// </summary>
        public static double MasseByZ(int Z)
        {
            // Unlike the two radius lookups, no scaling is applied: Z = 8 returns 15.999 as
            // stored.
            parse(Z, out double _, out double _, out double _, out int _, out double masse, out double _, out double _, out double _);
            return masse;
        }
    }
}
