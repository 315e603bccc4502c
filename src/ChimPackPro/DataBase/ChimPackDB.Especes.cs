/*
 * Fills the ChimPackDB species store by calling createAndSave once per entry, each with the same
 * positional argument list. That list is a name, a NATURE category, three numbers, a JalteNex.ETAT
 * phase and three integers, the last of them a count. Up to four related names and eight doubles
 * follow, then a PROBLEME value, four more numbers, a short label and -1. Every value is a literal
 * except three names taken from DossierBinaireFactSage_H2O, DossierEllinghamO2 and
 * DossierEllinghamCl2. The method keeps no state of its own and runs the calls top to bottom, so
 * an exception thrown out of any createAndSave call skips every entry below it.
 */
using Composants;
using ChimSol;
using System.Windows;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        /// <summary>
        /// Private and static, so only members of ChimPackDB can call it. It takes no input and
        /// returns nothing, so its whole effect is whatever createAndSave does with each argument
        /// list. Running it twice repeats every call with identical arguments, and the result for
        /// an existing entry depends on createAndSave alone. The argument list is purely
        /// positional. Swapping two doubles compiles without complaint and passes each value to the
        /// other's parameter, so edits must keep the slot order exactly.
        /// </summary>
        static void prepareDBEspeces()
        {
            //' espèces du	solvant d'ionisation H2O

            createAndSave(DossierBinaireFactSage_H2O, NATURE.INERTE, 0, 18.0, 0, JalteNex.ETAT.LIQUIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0E0, "H", -1);

            // H+ and OH- pass 1 and -1 as their third argument, matching the signs in their names,
            // while the neutral entries around them pass 0. In the number just before the "H"
            // label, H+ passes 1 where the water entry passes 0.
            createAndSave("H+", NATURE.ACIDECONJUGUE, 1, 1, 35, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 1, 1, "H", -1);

            // OH- is a BASEBRONSTED entry yet passes a count of 0 and four empty strings. The
            // count is nonzero only where related names follow it, as with ClO- further down.
            createAndSave("OH-", NATURE.BASEBRONSTED, -1, 17, 19.9, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 1, 0E0, "", -1);

            // H2 shares the "H" label with the water entry and H+, so the label groups several
            // entries rather than naming a single one.
            createAndSave("H2", NATURE.INERTE, 0, 2, 0, JalteNex.ETAT.GAZ, 1, 0, 00,
                              "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0E0, "H", -1);

            // The name comes from the DossierEllinghamO2 member rather than a literal, as the
            // water entry's name comes from DossierBinaireFactSage_H2O. Changing that member
            // renames this entry without touching the call.
            createAndSave(DossierEllinghamO2, NATURE.INERTE, 0, 32, 0, JalteNex.ETAT.GAZ, 1, 0, 00,
                              "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0E0, "H", -1);

            //'uniques espèces du KNO3

            createAndSave("Ag", NATURE.INERTE, 0, 107.9, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 1, 0, "Ag", -1);
            // Ag+ is an ACIDELEWIS SOLUTION entry while the metal Ag above is INERTE and SOLIDE.
            // Fe, Cu, Zn and Al follow the same split with their cations below.
            createAndSave("Ag+", NATURE.ACIDELEWIS, 1, 107.9, 6.2, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 1, 1, "Ag", -1);

            //'uniques espèces du NaNO3

            createAndSave("Na+", NATURE.INERTE, 1, 23, 5, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 1, "Na", -1);

            // The number just before the "Cl" label reads -1 here, 0 for the Cl2 entry and 1 for
            // ClO-, so it changes across the chlorine entries. Cl- also passes -1 as its third
            // argument.
            createAndSave("Cl-", NATURE.BASELEWIS, -1, 35.5, 7.6, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, -1, "Cl", -1);
            // The name comes from the DossierEllinghamCl2 member. Unlike the O2 entry, which uses
            // GAZ, this one passes JalteNex.ETAT.SOLUTION.
            createAndSave(DossierEllinghamCl2, NATURE.INERTE, 0, 71, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                              "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Cl", -1);
            // The first entry with a nonzero count. The count is 1, exactly one related name
            // ("HClO") fills the first string slot, and 7.5 sits in the first of the eight
            // doubles. In every call here the count equals the number of non-empty related names
            // after it, so keep the two in step when adding or removing a name.
            createAndSave("ClO-", NATURE.BASEBRONSTED, -1, 51.5, 5, JalteNex.ETAT.SOLUTION, 1, 0, 1,
                              "HClO", "", "", "", 7.5, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 1, "Cl", -1);

            //'uniques espèces du Fe(NO3)3

            createAndSave("Fe", NATURE.INERTE, 0, 55.8, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Fe", -1);
            // Fe2+ and Fe3+ pass 2 and 3 as their third argument and again just before the "Fe"
            // label, where the metal Fe passes 0. Both reuse Fe's fourth argument of 55.8 and
            // differ in the fifth: 10.7 and 16.
            createAndSave("Fe2+", NATURE.ACIDELEWIS, 2, 55.8, 10.7, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Fe", -1);
            // Fe3+ is the larger Fe cation, with 3 in both the third argument and the slot before
            // its label.
            createAndSave("Fe3+", NATURE.ACIDELEWIS, 3, 55.8, 16, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "Fe", -1);

            //'autres espèces

            createAndSave("(SO4)2-", NATURE.BASEBRONSTED, -2, 96, 16, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                             "(HSO4)-", "", "", "", 2, 0E0, 0E0, 0E0, 5.2, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 1, 6, "S", -1);

            // Count 3 with three related names. The first three doubles hold 2.1, 7.2 and 12.4,
            // and the second block of four holds 5.7 and 3.6 in its first two places, with zeros
            // elsewhere.
            createAndSave("(PO4)3-", NATURE.BASEBRONSTED, -3, 95, 27.9, JalteNex.ETAT.SOLUTION, 0, 0, 3,
                             "(HPO4)2-", "(H2PO4)-", "H3PO4", "", 2.1, 7.2, 12.4, 0E0, 5.7, 3.6, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 1, 5, "P", -1);

            // NH3 passes 0 as its third argument yet is BASEBRONSTED, with the single related name
            // "(NH4)+". It passes -3 before its "N" label, where (NO3)-, (NO2)- and NO below pass
            // 5, 3 and 2.
            createAndSave("NH3", NATURE.BASEBRONSTED, 0, 17, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                             "(NH4)+", "", "", "", 9.2, 0E0, 0E0, 0E0, 7.3, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 1, -3, "N", -1);
            // Only the first double (4.8) is set here. The second block of four doubles stays
            // zero, unlike (SO4)2- above, which puts 5.2 in its fifth double.
            createAndSave("CH3COO-", NATURE.BASEBRONSTED, -1, 59, 4.1, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                             "CH3COOH", "", "", "", 4.8, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 1, 4, "EtOH", -1);
            // The only entry with a count of 4. It fills all four string slots and the first four
            // doubles: 2, 2.7, 6.2 and 10.3. Its fourth argument is 0, as it is for Gly-, Cit3-,
            // Tart2-, En and Sal- further down.
            createAndSave("Y4-", NATURE.BASEBRONSTED, -4, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 4,
                             "HY3-", "H2Y2-", "H3Y-", "H4Y", 2, 2.7, 6.2, 10.3, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 1, 0, "", -1);

            //'uniques espèces du CuCl2aq

            createAndSave("Cu", NATURE.INERTE, 0, 63.5, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Cu", -1);
            // Cu+ passes 0 as its fifth argument while Cu2+ passes 10.72. The slot before the "Cu"
            // label reads 0, 1 and 2 for Cu, Cu+ and Cu2+.
            createAndSave("Cu+", NATURE.ACIDELEWIS, 1, 63.5, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 1, "Cu", -1);
            // Cu2+ keeps Cu's fourth argument of 63.5, as every copper entry does.
            createAndSave("Cu2+", NATURE.ACIDELEWIS, 2, 63.5, 10.72, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Cu", -1);

            //si liste Zn(NO3)2

            createAndSave("Zn", NATURE.INERTE, 0, 65.4, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Zn", -1);
            // Zn2+ passes 2 before the "Zn" label, where the metal Zn passes 0, and 10.56 as its
            // fifth argument.
            createAndSave("Zn2+", NATURE.ACIDELEWIS, 2, 65.4, 10.56, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Zn", -1);

            //   unique cationique si liste bilan Al2(SO4)3

            createAndSave("Al", NATURE.INERTE, 0, 27, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Al", -1);
            // Al3+ passes 3 as its third argument and before its label, with 18.9 as its fifth
            // argument.
            createAndSave("Al3+", NATURE.ACIDELEWIS, 3, 27, 18.9, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "Al", -1);

            //'uniques espèces du Na2CO3

            createAndSave("(CO3)2-", NATURE.BASEBRONSTED, -2, 44, 13.8, JalteNex.ETAT.SOLUTION, 0, 0, 2,
                             "(HCO3)-", "H2CO3", "", "", 6.4, 10.3, 0E0, 0E0, 4.45, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0.04, 45, 1, 4, "C", -1);

            //'uniques espèces du KMnO4

            createAndSave("(MnO4)-", NATURE.INERTE, -1, 118.9, 6.1, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 7, "Mn", -1);
            // Mn2+ is passed as INERTE, unlike the ACIDELEWIS divalent ions Fe2+, Cu2+ and Zn2+.
            // Across the manganese entries, the slot before the "Mn" label reads 7 for (MnO4)-, 2
            // here and 0 for Mn, with 6 and 4 for (MnO4)2- and MnO2 further down.
            createAndSave("Mn2+", NATURE.INERTE, 2, 54.9, 10.7, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Mn", -1);
            // The solid metal shares the fourth argument 54.9 with Mn2+, while (MnO4)- passes
            // 118.9.
            createAndSave("Mn", NATURE.INERTE, 0, 54.9, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Mn", -1);

            //'uniques espèces Ce(SO4)2

            createAndSave("Ce4+", NATURE.INERTE, 4, 140.1, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 4, "Ce", -1);

            // Ce4+ and Ce3+ are both INERTE and both pass 0 as their fifth argument, unlike Fe3+
            // or Al3+. They differ in the third argument and the slot before the label: 4 and 3.
            createAndSave("Ce3+", NATURE.INERTE, 3, 140.1, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "Ce", -1);

            //'uniques espèces du K2Cr2O7

            createAndSave("(Cr2O7)2-", NATURE.ACIDECONJUGUE, -2, 216, 7.9, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 7.2, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.BICHROMATE, 0E0, 0, 0, 6, "Cr", -1);
            // (Cr2O7)2- and (CrO4)2- are the only two calls that pass PROBLEME.BICHROMATE instead
            // of PROBLEME.AUCUN. (Cr2O7)2- is ACIDECONJUGUE with a count of 0 and 7.2 in its first
            // double. (CrO4)2- has a count of 1 with "(HCrO4)-" and two doubles, 6.5 and 7.9.
            createAndSave("(CrO4)2-", NATURE.BASEBRONSTED, -2, 116, 8.3, JalteNex.ETAT.SOLUTION, 1, 0, 1,
                              "(HCrO4)-", "", "", "", 6.5, 7.9, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.BICHROMATE, 0E0, 0, 0, 6, "Cr", -1);

            // Cr3+ passes 3 before the "Cr" label. Cr2+ further down passes 2, the two chromate
            // entries pass 6 and the metal Cr passes 0.
            createAndSave("Cr3+", NATURE.ACIDELEWIS, 3, 52, 20.1, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "Cr", -1);
            createAndSave("Cr", NATURE.INERTE, 0, 52, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Cr", -1);
            //'simples    espèces du CaCl2

            createAndSave("Ca2+", NATURE.ACIDELEWIS, 2, 40, 11.9, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "", -1);
            //'espèces du MgCl2

            createAndSave("Mg2+", NATURE.ACIDELEWIS, 2, 34.3, 11.9, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Mg", -1);
            //'espèces du NaBr

            createAndSave("Br-", NATURE.BASELEWIS, -1, 79.9, 7.8, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, -1, "Br", -1);
            //'espèces du NaI

            createAndSave("I-", NATURE.BASELEWIS, -1, 126.9, 7.7, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, -1, "I", -1);
            // I2 sits between I- and (IO3)-, which pass -1 and 5 before the same "I" label, while
            // I2 passes 0.
            createAndSave("I2", NATURE.INERTE, 0, 253.8, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "I", -1);

            //'espèces du Hg(NO3)2

            createAndSave("CN-", NATURE.BASEBRONSTED, -1, 26, 8.2, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                             "HCN", "", "", "", 9.2, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 1, 0, "", -1);
            // Hg and the water entry are the only ones passing JalteNex.ETAT.LIQUIDE.
            createAndSave("Hg", NATURE.INERTE, 0, 200.5, 0, JalteNex.ETAT.LIQUIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Hg", -1);
            // (Hg2)2+ passes 2 as its third argument but 1 before its label, while Hg2+ below
            // passes 2 in both. (Hg2)2+ is ACIDELEWIS, whereas Hg2+ is INERTE.
            createAndSave("(Hg2)2+", NATURE.ACIDELEWIS, 2, 200.5, 13.66, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 1, "Hg", -1);

            createAndSave("Hg2+", NATURE.INERTE, 2, 200.5, 12.72, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Hg", -1);
            // CO2 is an ACIDECONJUGUE GAZ entry with no related names. It is one of three entries
            // with a nonzero integer right after the double that follows the PROBLEME argument: 26
            // here, 45 for (CO3)2- and 46 for S2-.
            createAndSave("CO2", NATURE.ACIDECONJUGUE, 0, 44, 0, JalteNex.ETAT.GAZ, 0, 0, 00,
                              "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 26, 0, 0, "", -1);

            // The string "H2S" names this GAZ entry and is also the second related name of S2-
            // below, so it appears both as its own entry and inside another entry's list.
            createAndSave("H2S", NATURE.ACIDECONJUGUE, 0, 34, 0, JalteNex.ETAT.GAZ, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "", -1);

            // Count 2 with "HS-" and "H2S". The doubles hold 7 and 12.9, then 6.5 in the fifth
            // place. After PROBLEME it passes 0.1, one of only two nonzero values in that slot;
            // the other is 0.04 for (CO3)2-.
            createAndSave("S2-", NATURE.BASEBRONSTED, -2, 32, 13, JalteNex.ETAT.SOLUTION, 1, 0, 2,
                             "HS-", "H2S", "", "", 7, 12.9, 0E0, 0E0, 6.5, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0.1, 46, 1, -2, "S", -1);

            // Across the "S" entries the slot before the label reads -2 for S2-, 0 here, 1 for
            // (S2O3)2-, 1.5 for (S4O6)2-, 4 for (SO3)2-, 5 for (S2O6)2-, 6 for (SO4)2- and 7 for
            // (S2O8)2-.
            createAndSave("S", NATURE.INERTE, 0, 32, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                              "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "S", -1);

            // (IO3)- passes 5 before its "I" label, the highest of the three iodine entries.
            createAndSave("(IO3)-", NATURE.INERTE, -1, 174.9, 4.1, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 5, "I", -1);

            // (NO3)- is INERTE with no related names, unlike (NO2)- below, which is BASEBRONSTED
            // with "HNO2" and 3.2.
            createAndSave("(NO3)-", NATURE.INERTE, -1, 62, 7.1, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 5, "N", -1);
            createAndSave("(NO2)-", NATURE.BASEBRONSTED, -1, 46, 7.2, JalteNex.ETAT.SOLUTION, 1, 0, 1,
                              "HNO2", "", "", "", 3.2, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 3, "N", -1);

            // NO passes 2 before its "N" label, between (NO2)- at 3 and NH3 at -3.
            createAndSave("NO", NATURE.INERTE, 0, 30, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "N", -1);
            // Completes the cerium set: 4 for Ce4+, 3 for Ce3+ and 0 here, all under the "Ce"
            // label.
            createAndSave("Ce", NATURE.INERTE, 0, 140.1, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                            "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Ce", -1);
            // Cr2+ passes 10 as its fifth argument, where Cr3+ passes 20.1.
            createAndSave("Cr2+", NATURE.ACIDELEWIS, 2, 52, 10, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Cr", -1);
            // (MnO4)2- differs from (MnO4)- only in its charge-related values: -2 as third
            // argument, 10 as fifth, and 6 before the label.
            createAndSave("(MnO4)2-", NATURE.INERTE, -2, 118.9, 10, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 6, "Mn", -1);
            // MnO2 is a SOLIDE entry with 4 before its label, the only manganese entry between
            // Mn2+ and the permanganates.
            createAndSave("MnO2", NATURE.INERTE, 0, 86.9, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 4, "Mn", -1);
            // Another neutral base with a third argument of 0, like NH3, PhNH2 and the exercise
            // entry B, with the single related name "(NH2OH2)+" and 5.96.
            createAndSave("NH2OH", NATURE.BASEBRONSTED, 0, 33, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "(NH2OH2)+", "", "", "", 5.96, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // (HO2)- lists "H2O2" as its only related name, with 11.65 in the first double.
            createAndSave("(HO2)-", NATURE.BASEBRONSTED, -1, 33, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "H2O2", "", "", "", 11.65, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("(N3)-", NATURE.BASEBRONSTED, -1, 42, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "HN3", "", "", "", 4.72, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // Count 2 with "(HS2O3)-" and "H2S2O3" and doubles 0.6 and 1.7. Like (SO3)2- below, it
            // passes 1 in the seventh argument, where most organic bases pass 0.
            createAndSave("(S2O3)2-", NATURE.BASEBRONSTED, -2, 112, 0, JalteNex.ETAT.SOLUTION, 1, 0, 2,
                              "(HS2O3)-", "H2S2O3", "", "", 0.6, 1.7, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 1, "S", -1);
            createAndSave("(SO3)2-", NATURE.BASEBRONSTED, -2, 80, 0, JalteNex.ETAT.SOLUTION, 1, 0, 2,
                              "(HSO3)-", "H2SO3", "", "", 1.8, 7.2, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 4, "S", -1);
            // CH2ClCOO-, CHCl2COO- and CCl3COO- pass fourth arguments 93, 127 and 162 and first
            // doubles 2.85, 1.48 and 0.7. Each has one related name and an empty label.
            createAndSave("CH2ClCOO-", NATURE.BASEBRONSTED, -1, 93, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "CH2ClCOOH", "", "", "", 2.85, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("CHCl2COO-", NATURE.BASEBRONSTED, -1, 127, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "CHCl2COOH", "", "", "", 1.48, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("CCl3COO-", NATURE.BASEBRONSTED, -1, 162, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "CCl3COOH", "", "", "", 0.7, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // Gly- passes 0 as its fourth argument and two related names, "GlyH+-" and "GlyH2+",
            // with 2.3 and 9.8.
            createAndSave("Gly-", NATURE.BASEBRONSTED, -1, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 2,
                              "GlyH+-", "GlyH2+", "", "", 2.3, 9.8, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);

            createAndSave("PhNH2", NATURE.BASEBRONSTED, 0, 93, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "(PhNH3)+", "", "", "", 4.63, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // Three related names with 3.1, 4.8 and 6.4 in the first three doubles, and no label.
            createAndSave("Cit3-", NATURE.BASEBRONSTED, -3, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 3,
                              "HCit2-", "H2Cit-", "H3Cit", "", 3.1, 4.8, 6.4, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("HCOO-", NATURE.BASEBRONSTED, -1, 45, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "HCOOH", "", "", "", 3.8, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // "Ox2-" differs from the placeholder name "Ox2" near the end of the method only by
            // the trailing minus, and the two entries carry different arguments.
            createAndSave("Ox2-", NATURE.BASEBRONSTED, -2, 88, 0, JalteNex.ETAT.SOLUTION, 0, 0, 2,
                              "HOx-", "H2Ox", "", "", 5, 9.9, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("PhO-", NATURE.BASEBRONSTED, -1, 93, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "PhOH", "", "", "", 9.9, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("Tart2-", NATURE.BASEBRONSTED, -2, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 2,
                              "HTart-", "H2Tart", "", "", 2.98, 4.34, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // Count 3 with 2.2, 6.95 and 11.5. Unlike (PO4)3- it leaves the second block of
            // doubles zero and passes an empty label.
            createAndSave("(AsO4)3-", NATURE.BASEBRONSTED, -3, 138, 0, JalteNex.ETAT.SOLUTION, 1, 0, 3,
                              "(HAsO4)2-", "(H2AsO4)-", "H3AsO4", "", 2.2, 6.95, 11.5, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("(HAsO3)2-", NATURE.BASEBRONSTED, -2, 123, 0, JalteNex.ETAT.SOLUTION, 1, 0, 2,
                              "(H2AsO3)-", "H3AsO3", "", "", 9.2, 13.5, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // F- passes -1 before its "F" label like Cl-, Br- and I-, but it is BASEBRONSTED with
            // "HF" and 3.2, where those three are BASELEWIS.
            createAndSave("F-", NATURE.BASEBRONSTED, -1, 19, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                          "HF", "", "", "", 3.2, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, -1, "F", -1);
            // En passes -2 as its third argument, with "HEn+" and "H2En2+" and doubles 7.5 and
            // 10.7.
            createAndSave("En", NATURE.BASEBRONSTED, -2, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 2,
                              "HEn+", "H2En2+", "", "", 7.5, 10.7, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("Sal-", NATURE.BASEBRONSTED, -1, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "HSal", "", "", "", 3.0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // (S4O6)2- passes 1.5 before its label, so that slot takes non-integer values.
            createAndSave("(S4O6)2-", NATURE.INERTE, -2, 224, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                              "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 1.5, "S", -1);
            // SCN- is BASELEWIS with an empty label and 0 in every numeric slot after its fourth
            // argument 58.
            createAndSave("SCN-", NATURE.BASELEWIS, -1, 58, 0, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "", -1);
            // From Ba2+ to Ti3+ the cations pass 0 as their fifth argument. Each passes its charge
            // before the label, except Sr2+ and Th4+, which pass 0 there.
            createAndSave("Ba2+", NATURE.ACIDELEWIS, 2, 137, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Ba", -1);
            createAndSave("Cd2+", NATURE.ACIDELEWIS, 2, 112, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Cd", -1);
            createAndSave("Ni2+", NATURE.ACIDELEWIS, 2, 58, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Ni", -1);
            createAndSave("Pb2+", NATURE.ACIDELEWIS, 2, 207, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Pb", -1);
            createAndSave("Au+", NATURE.ACIDELEWIS, 1, 197, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 1, "Au", -1);
            createAndSave("Au3+", NATURE.ACIDELEWIS, 3, 197, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "Au", -1);
            createAndSave("Co2+", NATURE.ACIDELEWIS, 2, 58, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Co", -1);
            createAndSave("Co3+", NATURE.ACIDELEWIS, 3, 58, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "Co", -1);
            createAndSave("Sn2+", NATURE.ACIDELEWIS, 2, 118, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Sn", -1);
            createAndSave("Sr2+", NATURE.ACIDELEWIS, 2, 87, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Sr", -1);
            // Th4+ also passes 0 as its seventh argument, where the other cations in this run pass
            // 1.
            createAndSave("Th4+", NATURE.ACIDELEWIS, 4, 232, 0, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Th", -1);
            createAndSave("Ti3+", NATURE.ACIDELEWIS, 3, 47, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "Ti", -1);
            // Run of bare elements, all SOLIDE with 0 before the label. F2, P and Na pass 0 as
            // their seventh argument, while the other solids pass 1.
            createAndSave("As", NATURE.INERTE, 0, 74, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "As", -1);
            createAndSave("Ba", NATURE.INERTE, 0, 137, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Ba", -1);
            createAndSave("Bi", NATURE.INERTE, 0, 208, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Bi", -1);
            createAndSave("Br2", NATURE.INERTE, 0, 159.8, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Br", -1);
            createAndSave("Cd", NATURE.INERTE, 0, 112, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                              "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Cd", -1);
            createAndSave("C", NATURE.INERTE, 0, 12, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "C", -1);
            createAndSave("Co", NATURE.INERTE, 0, 58, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Co", -1);
            createAndSave("Sn", NATURE.INERTE, 0, 118, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Sn", -1);
            createAndSave("F2", NATURE.INERTE, 0, 38, 0, JalteNex.ETAT.SOLIDE, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "F", -1);
            createAndSave("Mg", NATURE.INERTE, 0, 24, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Mg", -1);
            createAndSave("Ni", NATURE.INERTE, 0, 58, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                        "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Ni", -1);
            // Au passes 196 as its fourth argument, while Au+ and Au3+ above pass 197.
            createAndSave("Au", NATURE.INERTE, 0, 196, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Au", -1);
            createAndSave("Os", NATURE.INERTE, 0, 190, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Os", -1);
            createAndSave("P", NATURE.INERTE, 0, 30, 0, JalteNex.ETAT.SOLIDE, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "P", -1);
            createAndSave("Pb", NATURE.INERTE, 0, 207, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Pb", -1);
            createAndSave("Na", NATURE.INERTE, 0, 23, 0, JalteNex.ETAT.SOLIDE, 0, 0, 00,
                        "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Na", -1);
            createAndSave("Ti", NATURE.INERTE, 0, 47, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Ti", -1);
            createAndSave("V", NATURE.INERTE, 0, 50, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "V", -1);
            createAndSave("Zr", NATURE.INERTE, 0, 91, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Zr", -1);
            // NiO2 passes 4 before its "Ni" label, with Ni2+ at 2 and Ni at 0.
            createAndSave("NiO2", NATURE.INERTE, 0, 90.7, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 4, "Ni", -1);
            createAndSave("(BrO3)-", NATURE.INERTE, -1, 127.9, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 5, "Br", -1);
            createAndSave("Os2+", NATURE.INERTE, 2, 190.2, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Os", -1);
            // H3PO3, H3PO2 and PH3 pass 3, 1 and -3 before the "P" label, alongside 5 for (PO4)3-
            // and 0 for P.
            createAndSave("H3PO3", NATURE.INERTE, 0, 82, 0, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "P", -1);
            createAndSave("H3PO2", NATURE.INERTE, 0, 66, 0, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 1, "P", -1);
            createAndSave("PH3", NATURE.INERTE, 0, 34, 0, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, -3, "P", -1);
            // PbO2 passes 4 before its "Pb" label, with Pb2+ at 2 and Pb at 0.
            createAndSave("PbO2", NATURE.INERTE, 0, 239.2, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 4, "Pb", -1);
            createAndSave("(S2O8)2-", NATURE.INERTE, -2, 192.1, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 7, "S", -1);
            createAndSave("(S2O6)2-", NATURE.INERTE, -2, 160.1, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 5, "S", -1);
            // For the "Ti" entries the slot before the label reads 4 for TiO2, 3 for Ti3+, 2 for
            // Ti2+ and 0 for Ti.
            createAndSave("TiO2", NATURE.INERTE, 0, 79.9, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 4, "Ti", -1);
            createAndSave("Ti2+", NATURE.INERTE, 2, 47.9, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "Ti", -1);
            // "(VO2)+" and "VO2+" differ only in parentheses but pass different values: 1 and 2 as
            // third argument, 5 and 4 before the label. Editing one toward the other would make
            // the two names identical.
            createAndSave("(VO2)+", NATURE.INERTE, 1, 82.9, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 5, "V", -1);
            createAndSave("VO2+", NATURE.INERTE, 2, 66.9, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 4, "V", -1);
            // V3+ and V2+ complete the "V" set at 3 and 2, with the metal V at 0.
            createAndSave("V3+", NATURE.INERTE, 3, 50.9, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 3, "V", -1);
            createAndSave("V2+", NATURE.INERTE, 2, 50.9, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 2, "V", -1);
            createAndSave("ZrO2", NATURE.INERTE, 0, 123.2, 0, JalteNex.ETAT.SOLIDE, 1, 0, 00,
                             "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 4, "Zr", -1);

            //' Les espèces suivantes sont pour les exercices
            createAndSave("A3-", NATURE.BASEBRONSTED, -3, 0, -15, JalteNex.ETAT.SOLUTION, 0, 0, 3,
                              "HA2-", "H2A-", "H3A", "", 4, 7, 10, 0E0, 10, 5, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // In A3-, A2- and A- the fifth argument is five times the third: -15, -10 and -5. They
            // are the only entries with a negative fifth argument.
            createAndSave("A2-", NATURE.BASEBRONSTED, -2, 0, -10, JalteNex.ETAT.SOLUTION, 0, 0, 2,
                              "HA-", "H2A", "", "", 4, 8, 0E0, 0E0, 5, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("A-", NATURE.BASEBRONSTED, -1, 0, -5, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "HA", "", "", "", 4, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // B is a neutral base with "HB+". It puts 4 in its first double and 5 in its fifth, as
            // A2- does with 4 and 5.
            createAndSave("B", NATURE.BASEBRONSTED, 0, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 1,
                              "HB+", "", "", "", 4, 0E0, 0E0, 0E0, 5, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // M, M' and M+ are ACIDELEWIS entries with no related names and 5 as their fifth
            // argument. Only M+ passes a nonzero third argument (+1).
            createAndSave("M", NATURE.ACIDELEWIS, 0, 0, 5, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                              "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("M'", NATURE.ACIDELEWIS, 0, 0, 5, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                              "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("M+", NATURE.ACIDELEWIS, +1, 0, 5, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                              "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            // L and L' are BASELEWIS with zeros throughout. X- below differs only by -1 as third
            // argument and 5 as fifth.
            createAndSave("L", NATURE.BASELEWIS, 0, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                              "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("L'", NATURE.BASELEWIS, 0, 0, 0, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                              "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);
            createAndSave("X-", NATURE.BASELEWIS, -1, 0, 5, JalteNex.ETAT.SOLUTION, 0, 0, 00,
                              "", "", "", "", 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, 0E0, PROBLEME.AUCUN, 0E0, 0, 0, 0, "", -1);

            // Ox1 and Red1 share the label "Ox1" and differ only in the slot before it, 1 for Ox1
            // and 0 for Red1. Ox2 and Red2 repeat the pattern under "Ox2".
            createAndSave("Ox1", NATURE.INERTE, 0, 0, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                              "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 1, "Ox1", -1);
            createAndSave("Red1", NATURE.INERTE, 0, 0, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                          "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Ox1", -1);
            createAndSave("Ox2", NATURE.INERTE, 0, 0, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                              "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 1, "Ox2", -1);
            createAndSave("Red2", NATURE.INERTE, 0, 0, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                          "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "Ox2", -1);
            // CH3CH2OH is the last entry saved, INERTE with 46 as its fourth argument and 0 before
            // the "CH3C" label.
            createAndSave("CH3CH2OH", NATURE.INERTE, 0, 46, 0, JalteNex.ETAT.SOLUTION, 1, 0, 00,
                              "", "", "", "", 0E0, 0, 0, 0, 0, 0, 0, 0, PROBLEME.AUCUN, 0, 0, 0, 0, "CH3C", -1);
        }


    }
}
