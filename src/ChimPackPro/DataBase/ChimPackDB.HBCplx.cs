/*
 * Loads a fixed table of entries in one private static method: it calls clearDBHBCplx once, then
 * makes a long run of addHBCplx calls. Each call passes two strings followed by six numbers in
 * fixed positions. The first string stays the same across a run of consecutive rows and marks a
 * block; the second string changes from row to row within the block. The method has no branches,
 * loops or inputs, so the entries passed and their order come only from the order of these lines.
 * ChimPackDB is a static partial class, so any state these calls touch belongs to the class itself
 * rather than to an instance.
 */
namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {

        #region Complex

        /// <summary>
        /// Being private and static, this method can be called only from ChimPackDB, and that
        /// includes code in any other partial file of the class. It takes no arguments and returns
        /// nothing. Its whole effect is the sequence of calls below, made strictly in source order.
        /// The numeric arguments mix integer literals such as 14 with decimal literals such as
        /// 2.65. C# converts an integer literal to the same double as its decimal form, so 14 and
        /// 14.0 give identical values.
        /// </summary>
        private static void prepareDBHBCplx()
        {
            // This call must stay the first statement. Every addHBCplx call below runs after it,
            // so whatever it resets happens before any row from this method is passed. If an add
            // were moved above this call, that row would be sent before the reset rather than
            // after it.
            DataBase.ChimPackDB.clearDBHBCplx();
            // The first block holds 12 calls that share the first string "NH3". The Cd2+ row shows
            // that values along a row are not kept in rising order: they climb to 7.12 in the
            // fourth slot, then drop to 6.8 and 5.14. No code here sorts or checks the six
            // numbers; each value is passed in the position where it is written.
            DataBase.ChimPackDB.addHBCplx("NH3", "Cd2+", 2.65, 4.75, 6.19, 7.12, 6.8, 5.14);
            DataBase.ChimPackDB.addHBCplx("NH3", "Co2+", 2.11, 3.74, 4.79, 5.55, 5.73, 5.11);
            // The Co3+ row fills all six slots with values that rise from 6.7 to 35.2. Each step
            // is smaller than the one before it: 14 − 6.7 = 7.3, then 6.1, 5.6, 5.1 and 4.4. The
            // 14 is an integer literal and passes the same value as 14.0 would.
            DataBase.ChimPackDB.addHBCplx("NH3", "Co3+", 6.7, 14, 20.1, 25.7, 30.8, 35.2);
            // Here the unused slots are written as 0.00 rather than 0. Both literals denote the
            // same double, so the choice of spelling has no effect on what is passed.
            DataBase.ChimPackDB.addHBCplx("NH3", "Cu+", 5.93, 10.86, 0.00, 0.00, 0.00, 0.00);
            // A row can end with a 0 after nonzero values. Here the values peak at 13.32 in the
            // fourth slot, fall to 12.86 in the fifth, and the sixth slot is 0.
            DataBase.ChimPackDB.addHBCplx("NH3", "Cu2+", 4.31, 7.98, 11.02, 13.32, 12.86, 0);
            DataBase.ChimPackDB.addHBCplx("NH3", "Fe2+", 1.4, 2.2, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("NH3", "Mn2+", 0.8, 1.3, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("NH3", "Hg2+", 8.8, 17.5, 18.5, 19.28, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NH3", "Ni2+", 2.8, 5.04, 6.77, 7.96, 8.71, 8.74);
            // Only the sixth slot is nonzero here. Because the six numbers are positional, the
            // 35.3 is passed in the sixth position even though the five slots before it are all 0.
            DataBase.ChimPackDB.addHBCplx("NH3", "Pt2+", 0, 0, 0, 0, 0, 35.3);
            DataBase.ChimPackDB.addHBCplx("NH3", "Ag+", 3.24, 7.05, 0, 0, 0, 0);
            // The second string here is the bare "Zn", while the acetate and acac blocks spell it
            // "Zn2+". These are different string values, so they stay distinct wherever the
            // strings are compared as written.
            DataBase.ChimPackDB.addHBCplx("NH3", "Zn", 2.37, 4.81, 7.31, 9.46, 0, 0);

            // The 23 calls in this block share the first string "Br-". Several of its rows set
            // only the first slot and pass 0 in the other five.
            DataBase.ChimPackDB.addHBCplx("Br-", "At+", 2.51, 0, 0, 0, 0, 0);
            // The Bi3+ row has a 0 in the fifth slot between nonzero values in the fourth and
            // sixth slots. A zero can therefore appear in the middle of a row, and not only after
            // the last nonzero value.
            DataBase.ChimPackDB.addHBCplx("Br-", "Bi3+", 4.3, 5.55, 5.89, 7.82, 0, 9.7);
            DataBase.ChimPackDB.addHBCplx("Br-", "Br2", 1.24, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Cd2+", 1.75, 2.34, 3.32, 3.7, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Ce3+", 0.42, 0, 0, 0, 0, 0);
            // The first slot is 0 and the second holds 5.89. A row does not have to set its first
            // slot before setting later ones.
            DataBase.ChimPackDB.addHBCplx("Br-", "Cu+", 0, 5.89, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Cu2+", 0.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Au+", 0, 12.46, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "In", 1.3, 1.88, 2.48, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "I+", 2.64, 0, 0, 0, 0, 0);
            // Negative values are written directly with unary minus and are passed as they stand.
            // Here -0.3 is followed by -0.5, so the second value is lower than the first.
            DataBase.ChimPackDB.addHBCplx("Br-", "Fe3+", -0.3, -0.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Pb2+", 1.2, 1.9, 1.1, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Hg2+", 9.05, 17.32, 19.74, 21, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Pd2+", 0, 0, 0, 13.1, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Pt2+", 0, 0, 0, 20.5, 0, 0);
            // This row starts with 0, rises through 14.3, 16.3 and 17.6 to 18.4, then falls to
            // 17.2 in the sixth slot.
            DataBase.ChimPackDB.addHBCplx("Br-", "Rh3+", 0, 14.3, 16.3, 17.6, 18.4, 17.2);
            DataBase.ChimPackDB.addHBCplx("Br-", "Sc", 2.08, 3.08, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Ag+", 4.38, 7.33, 8, 8.73, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Tl+", 0.93, 0, 0, 0, 0, 0);
            // The Tl3+ row is one of the few in this block that fills all six slots, rising from
            // 9.7 to 31.6.
            DataBase.ChimPackDB.addHBCplx("Br-", "Tl3+", 9.7, 16.6, 21.2, 23.9, 29.2, 31.6);
            DataBase.ChimPackDB.addHBCplx("Br-", "Sn2+", 1.11, 1.81, 1.46, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "U4+", 0.18, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Br-", "Y", 1.32, 0, 0, 0, 0, 0);

            // The 28 calls in this block share the first string "Cl-". Most of its rows set only
            // one, two or four leading slots and pass 0 in the rest.
            DataBase.ChimPackDB.addHBCplx("Cl-", "Am3+", 1.17, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Sb3+", 2.26, 3.49, 4.18, 4.72, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Bi3+", 2.44, 4.7, 5, 5.6, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Cd2+", 1.95, 2.5, 2.6, 2.8, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Ce3+", 0.48, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Cu+", 0, 5.5, 5.7, 0, 0, 0);
            // The Cu2+ row goes from 0.1 to -0.6, a drop of 0.7, and shows that a later slot can
            // hold a negative value after a positive one.
            DataBase.ChimPackDB.addHBCplx("Cl-", "Cu2+", 0.1, -0.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Cm3+", 1.17, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Au3+", 0, 9.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "In", 1.42, 2.23, 3.23, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Fe2+", 0.36, 0, 0, 0, 0, 0);
            // The fourth value, 0.01, is small but not zero. Code that tells filled slots from
            // empty ones by testing for exactly 0 would count four filled slots in this row.
            DataBase.ChimPackDB.addHBCplx("Cl-", "Fe3+", 1.48, 2.13, 1.99, 0.01, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Pb2+", 1.62, 2.44, 1.7, 1.6, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Mn2+", 0.96, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Hg2+", 6.74, 13.22, 14.07, 15.07, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Pd2+", 6.1, 10.7, 13.1, 15.7, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Pt2+", 0, 11.5, 14.5, 16, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Pu3+", 1.17, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Ag+", 3.04, 5.04, 5.3, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Tl+", 0.52, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Tl3+", 8.14, 13.6, 15.78, 18, 0, 0);
            // The second value, 0.38, is lower than the first, 1.38, by exactly 1.0.
            DataBase.ChimPackDB.addHBCplx("Cl-", "Th", 1.38, 0.38, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Sn2+", 1.51, 2.24, 2.03, 1.48, 0, 0);
            // Writing 4.00 and 0.80 with trailing zeros has no effect: they pass the same doubles
            // as 4 and 0.8.
            DataBase.ChimPackDB.addHBCplx("Cl-", "Sn4+", 4.00, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "U4+", 0.80, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "U6+", 0.22, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Zn", 0.43, 0.61, 0.53, 0.2, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Cl-", "Zr", 0.90, 1.3, 1.5, 1.2, 0, 0);

            // The 9 calls in this block share the first string "CN-". The Cd2+ row is the only one
            // here with a nonzero first slot; every other row starts with 0 and sets only later
            // slots.
            DataBase.ChimPackDB.addHBCplx("CN-", "Cd2+", 5.48, 10.6, 15.23, 18.78, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CN-", "Cu+", 0, 24.00, 28.59, 30.3, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CN-", "Au+", 0, 38.3, 0, 0, 0, 0);
            // The Fe2+ row and the Fe3+ row after it each set only the sixth slot, with 35 and 42.
            // Both values are integer literals that convert to doubles.
            DataBase.ChimPackDB.addHBCplx("CN-", "Fe2+", 0, 0, 0, 0, 0, 35);
            DataBase.ChimPackDB.addHBCplx("CN-", "Fe3+", 0, 0, 0, 0, 0, 42);
            DataBase.ChimPackDB.addHBCplx("CN-", "Hg2+", 0, 0, 0, 41.4, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CN-", "Ni2+", 0, 0, 0, 31.3, 0, 0);
            // The Ag+ row rises from 21.1 to 21.7, then falls to 20.6 in the fourth slot.
            DataBase.ChimPackDB.addHBCplx("CN-", "Ag+", 0, 21.1, 21.7, 20.6, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CN-", "Zn", 0, 0, 0, 16.7, 0, 0);

            // The 20 calls in this block share the first string "F-". The Al row fills all six
            // slots. Its steps shrink from one slot to the next: 11.15 − 6.1 = 5.05, then 3.85,
            // 2.75, 1.62 and 0.47, ending at 19.84.
            DataBase.ChimPackDB.addHBCplx("F-", "Al", 6.1, 11.15, 15, 17.75, 19.37, 19.84);
            DataBase.ChimPackDB.addHBCplx("F-", "Be", 5.1, 8.8, 12.6, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Ce3+", 3.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Cr3+", 4.41, 7.81, 10.29, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Gd", 3.46, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Ga", 5.08, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "In", 3.7, 6.25, 8.6, 9.7, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Fe3+", 5.28, 9.3, 12.06, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "La", 2.77, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Mg2+", 1.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Mn2+", 5.48, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Pu3+", 6.77, 0, 0, 0, 0, 0);
            // The Sc row sets only the sixth slot, 17.3. The Sc row in the "HO-" block sets only
            // the first, so the same second string can use different slots under different first
            // strings.
            DataBase.ChimPackDB.addHBCplx("F-", "Sc", 0, 0, 0, 0, 0, 17.3);
            DataBase.ChimPackDB.addHBCplx("F-", "Tl+", 0.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Tl3+", 6.44, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Th", 7.65, 13.46, 17.97, 0, 0, 0);
            // The second string is not limited to a single element symbol. "TiO2" is passed here,
            // and other blocks pass names such as "(PuO2)2+", "ZrO2+" and "NbO3+".
            DataBase.ChimPackDB.addHBCplx("F-", "TiO2", 5.4, 9.8, 13.7, 18, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "U6+", 4.59, 7.93, 10.47, 11.84, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Y", 4.81, 8.54, 12.14, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("F-", "Zr", 8.8, 16.12, 21.94, 0, 0, 0);

            // The 42 calls in this block share the first string "HO-". Gaps are common: the Al row
            // sets the first and fourth slots and passes 0 in the second and third.
            DataBase.ChimPackDB.addHBCplx("HO-", "Al", 9.27, 0, 0, 33.03, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Sb3+", 0, 24.3, 36.7, 38.3, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "As", 14.33, 18.73, 20.6, 21.2, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Be", 9.7, 14, 15.2, 0, 0, 0);
            // Bi3+ has values in the first, second and fourth slots, with 0 in the third.
            DataBase.ChimPackDB.addHBCplx("HO-", "Bi3+", 12.7, 15.8, 0, 35.2, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Cd2+", 4.17, 8.33, 9.02, 8.62, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Ce3+", 14.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Ce4+", 13.28, 26.46, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Cr3+", 10.10, 17.8, 0, 29.9, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Cu2+", 7, 13.68, 17, 18.5, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Dy", 5.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Er3+", 5.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Gd", 4.60, 0, 0, 0, 0, 0);
            // The Ga row leaves only the third slot at 0. Its other values rise from 11 to 40.3.
            DataBase.ChimPackDB.addHBCplx("HO-", "Ga", 11, 21.7, 0, 34.3, 38, 40.3);
            DataBase.ChimPackDB.addHBCplx("HO-", "In", 9.9, 19.8, 0, 28.7, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "I2", 9.49, 11.24, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Fe2+", 5.56, 9.77, 9.67, 8.58, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Fe3+", 11.87, 21.17, 29.67, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "La", 3.3, 0, 0, 0, 0, 0);
            // Pb2+ sets the first three slots, leaves two at 0, and then puts 61 in the sixth.
            // That 61 is far above the 14.58 before it.
            DataBase.ChimPackDB.addHBCplx("HO-", "Pb2+", 7.82, 10.85, 14.58, 0, 0, 61);
            DataBase.ChimPackDB.addHBCplx("HO-", "Lu", 6.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Mg2+", 2.58, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Mn2+", 3.9, 0, 8.3, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Nd", 5.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Ni2+", 4.97, 8.55, 11.33, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Pr", 4.30, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Pu3+", 7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Pu4+", 12.39, 0.00, 0, 0, 0, 0);
            // The second string here carries parentheses around the formula, as in "(PuO2)2+" and
            // the "(UO2)2+" row further down. The acetate, acac and later blocks write "UO22+"
            // without them. These are different strings and are passed as different values.
            DataBase.ChimPackDB.addHBCplx("HO-", "(PuO2)2+", 8.3, 16.6, 20.9, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Sm3+", 4.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Sc", 8.9, 0, 0, 0, 0, 0);
            // The first two slots are 0, then the values run 41.6, 53, 64.8 and 72. The 72 is the
            // largest number passed anywhere in this block.
            DataBase.ChimPackDB.addHBCplx("HO-", "Tl4+", 0, 0, 41.6, 53, 64.8, 72);
            DataBase.ChimPackDB.addHBCplx("HO-", "Tl3+", 12.86, 25.37, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Ti3+", 12.71, 0, 0, 0, 0, 0);
            // The U4+ row sets the first slot to 13.3 and the fifth slot to 41.2, with zeros in
            // between and after.
            DataBase.ChimPackDB.addHBCplx("HO-", "U4+", 13.3, 0, 0, 0, 41.2, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "(UO2)2+", 9.5, 22.8, 0, 32.4, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "V3+", 11.1, 21.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "VO2+", 8.6, 0, 0, 0, 0, 0);
            // The VO3+ row fills the second, fourth and fifth slots (25.2, 46.2, 58.5) and passes
            // 0 in the first, third and sixth.
            DataBase.ChimPackDB.addHBCplx("HO-", "VO3+", 0, 25.2, 0, 46.2, 58.5, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Y", 5.00, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("HO-", "Zn", 4.4, 11.3, 14.14, 17.66, 0, 0);
            // The Zr row fills four slots in near-equal steps: 28.3 − 14.3 = 14.0, then 13.6 and
            // 13.4.
            DataBase.ChimPackDB.addHBCplx("HO-", "Zr", 14.3, 28.3, 41.9, 55.3, 0, 0);

            // The 11 calls in this block share the first string "I-". The Bi row sets the first
            // slot, skips the second and third, and then sets 14.95, 16.8 and 18.8. Note that "Bi"
            // here is a different string from "Bi3+" in the "Br-" and "Cl-" blocks.
            DataBase.ChimPackDB.addHBCplx("I-", "Bi", 3.63, 0, 0, 14.95, 16.8, 18.8);
            DataBase.ChimPackDB.addHBCplx("I-", "Cd2+", 2.10, 3.43, 4.49, 5.41, 0, 0);
            DataBase.ChimPackDB.addHBCplx("I-", "Cu+", 0, 8.85, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("I-", "In", 1.00, 2.26, 0, 0, 0, 0);
            // The second string can be a neutral molecule such as "I2", which also appears in the
            // "HO-" block.
            DataBase.ChimPackDB.addHBCplx("I-", "I2", 2.89, 5.79, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("I-", "Fe3+", 1.88, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("I-", "Pb2+", 2.00, 3.15, 3.92, 4.47, 0, 0);
            DataBase.ChimPackDB.addHBCplx("I-", "Hg2+", 12.87, 23.82, 27.6, 29.83, 0, 0);
            DataBase.ChimPackDB.addHBCplx("I-", "Ag+", 6.58, 11.74, 13.68, 0, 0, 0);
            // The Tl+ values are small and close together: 0.72, 0.9 and 1.08, each a step of
            // 0.18.
            DataBase.ChimPackDB.addHBCplx("I-", "Tl+", 0.72, 0.9, 1.08, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("I-", "Tl3+", 11.41, 20.88, 27.6, 31.82, 0, 0);

            // The 5 calls in this block share "(IO3)-". The parentheses are part of the literal.
            // Only the Th row goes beyond the first slot, with 2.88, 4.79 and 7.15.
            DataBase.ChimPackDB.addHBCplx("(IO3)-", "Ba2+", 1.05, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(IO3)-", "Ca2+", 0.89, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(IO3)-", "Mg2+", 0.72, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(IO3)-", "Sr", 1.00, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(IO3)-", "Th", 2.88, 4.79, 7.15, 0, 0, 0);

            // The 24 calls in this block share "(NO3)-". Most rows set only the first slot, and
            // several values are below 1, such as 0.26 and 0.20.
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Ba2+", 0.92, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Be", 1.62, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Bi3+", 1.26, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Cd2+", 0.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Ca2+", 0.28, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Ce3+", 1.04, 2.55, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Cm3+", 0.57, 0, 0, 0, 0, 0);
            // The Hf row fills all six slots. Its steps grow rather than shrink: 2.43 − 0.92 =
            // 1.51, then 1.89, 2.08 and 2.08, then 1.81.
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Hf", 0.92, 2.43, 4.32, 6.4, 8.48, 10.29);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Fe3+", 1.00, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "La", 0.26, 0.69, 1.27, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Pb2+", 1.18, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Hg2+", 0.35, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Nd", 0.52, 1.18, 0, 0, 0, 0);
            // The second string here spells out "Neptunium4+" in full, whereas the oxalate block
            // uses "NpO22+". Rows are passed with whatever spelling is written.
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Neptunium4+", 0.38, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Pu3+", 0.77, 1.93, 3.09, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Pu4+", 0.54, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Sr", 0.82, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Tl+", 0.33, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Tl3+", 0.92, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Th", 0.78, 1.89, 2.89, 3.63, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "U4+", 0.20, 0.37, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "U6+", 0.34, 0.45, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "Yb", 0.45, 1.30, 2.42, 0, 0, 0);
            // The ZrO2+ row sets only the second and fourth slots, 1.91 and 3.54.
            DataBase.ChimPackDB.addHBCplx("(NO3)-", "ZrO2+", 0, 1.91, 0, 3.54, 0, 0);

            // The 10 calls in this block share "(P2O7)4-". The Ba2+ and Ca2+ rows pass identical
            // values (4.60), so equal numbers under different second strings are allowed.
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Ba2+", 4.60, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Ca2+", 4.60, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Cd2+", 5.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Cu2+", 6.7, 9, 0, 0, 0, 0);
            // The Pb2+ row leaves the first slot at 0 and sets only the second, 5.3. The Y and Zr
            // rows below follow the same pattern.
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Pb2+", 0, 5.3, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Mg2+", 5.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Ni2+", 5.8, 7.4, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Sr", 4.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Y", 0, 9.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(P2O7)4-", "Zr", 0, 6.5, 0, 0, 0, 0);

            // The 18 calls in this block share "(SO4)2-". Most rows set only the first slot, and
            // several rows repeat the same values: 3.58, 3.64 and 3.66 each occur more than once.
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Ce3+", 3.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Er", 3.58, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Gd", 3.66, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Ho", 3.58, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "In", 1.78, 1.88, 2.36, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Fe3+", 2.03, 2.98, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "La", 3.64, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Nd", 3.64, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Ni2+", 2.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Pu4+", 3.66, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Pr", 3.62, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Sm", 3.66, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Th", 3.32, 5.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "U4+", 3.24, 5.42, 0, 0, 0, 0);
            // The U6+ row sets three slots, 1.7, 2.45 and 3.3, while the U4+ row above it sets
            // two.
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "U6+", 1.7, 2.45, 3.3, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Y", 3.47, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Yb", 3.58, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO4)2-", "Zr", 3.79, 6.64, 7.77, 0, 0, 0);

            // The 3 calls in this block share "(SO3)2-". The Hg2+ row in it sets only the second
            // slot.
            DataBase.ChimPackDB.addHBCplx("(SO3)2-", "Cu+", 7.5, 8.5, 9.2, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO3)2-", "Hg2+", 0, 22.66, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(SO3)2-", "Ag+", 5.3, 7.35, 0, 0, 0, 0);

            // The 18 calls in this block share "SCN-". Rows range from one filled slot up to four.
            DataBase.ChimPackDB.addHBCplx("SCN-", "Bi", 1.15, 2.26, 3.41, 4.23, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Cd2+", 1.39, 1.98, 2.58, 3.6, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Cr3+", 1.87, 2.98, 0, 0, 0, 0);
            // The Co2+ row mixes signs: -0.04 and -0.7, then 0.10 and 3.00. Negative values sit in
            // the first two slots and positive ones in the next two.
            DataBase.ChimPackDB.addHBCplx("SCN-", "Co2+", -0.04, -0.7, 0.10, 3.00, 0, 0);
            // The Cu+ row drops from 12.11 to 5.18, a fall of 6.93, so the second slot can be much
            // lower than the first.
            DataBase.ChimPackDB.addHBCplx("SCN-", "Cu+", 12.11, 5.18, 0, 0, 0, 0);
            // The Au+ row sets only the second and fourth slots, with 23 and 42.
            DataBase.ChimPackDB.addHBCplx("SCN-", "Au+", 0, 23, 0, 42, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "In", 2.58, 3.00, 4.63, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Fe3+", 2.95, 3.36, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Hg2+", 0, 17.47, 0, 21.23, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Ni2+", 1.18, 1.64, 1.81, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Ru3+", 1.78, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Ag+", 7.57, 9.08, 10.08, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Tl+", 0.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "U4+", 1.49, 2.11, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "U6+", 0.76, 0.74, 1.18, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "V3+", 2.00, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "V4+", 0.92, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("SCN-", "Zn", 1.62, 0, 0, 0, 0, 0);

            // The 6 calls in this block share "(S2O3)2-". The Pb2+ and Hg2+ rows start with 0 in
            // the first slot.
            DataBase.ChimPackDB.addHBCplx("(S2O3)2-", "Cd2+", 3.92, 6.44, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(S2O3)2-", "Cu+", 10.27, 12.22, 13.84, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(S2O3)2-", "Fe3+", 2.10, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(S2O3)2-", "Pb2+", 0, 5.13, 6.35, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(S2O3)2-", "Hg2+", 0, 29.44, 31.9, 33.24, 0, 0);
            DataBase.ChimPackDB.addHBCplx("(S2O3)2-", "Ag+", 8.82, 13.46, 0, 0, 0, 0);

            // The 22 calls in this block share "CH3COO-". Unlike many earlier blocks, it puts
            // charge suffixes on names such as "Zn2+", "La3+", "Sr2+", "Y3+" and "In3+". Those are
            // distinct strings from the bare "Zn", "La", "Sr", "Y" and "In" used elsewhere.
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Ag+", 0.73, 0.64, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Ba2+", 0.41, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Ca2+", 0.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Cd2+", 1.5, 2.3, 2.4, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Ce3+", 1.68, 2.69, 3.13, 3.18, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Co2+", 1.5, 1.9, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Cr3+", 1.8, 4.72, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Cu2+", 2.16, 3.20, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Fe2+", 3.2, 6.1, 8.3, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Fe3+", 3.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "In3+", 3.5, 5.95, 7.9, 9.08, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Hg2+", 0, 8.43, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "La3+", 1.56, 2.48, 2.98, 2.95, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Mg2+", 0.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Mn2+", 9.84, 2.06, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Ni2+", 1.12, 1.81, 0, 0, 0, 0);
            // The Pb2+ row fills four slots, 2.52, 4, 6.4 and 8.5, with steps of 1.48, 2.4 and
            // 2.1.
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Pb2+", 2.52, 4, 6.4, 8.5, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Sr2+", 0.44, 0, 0, 0, 0, 0);
            // The Tl3+ row sets only the fourth slot, 15.4.
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Tl3+", 0, 0, 0, 15.4, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "UO22+", 2.38, 4.36, 6.34, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Y3+", 1.53, 2.65, 3.38, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("CH3COO-", "Zn2+", 1.5, 0, 0, 0, 0, 0);

            // The 40 calls in this block share the lowercase first string "acac". Every second
            // string in this block ends with a charge suffix ending in "+", from "Al3+" to "Zr4+".
            DataBase.ChimPackDB.addHBCplx("acac", "Al3+", 8.6, 15.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Be2+", 7.8, 14.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Cd2+", 3.84, 6.66, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Ce3+", 5.3, 9.27, 12.65, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Cr2+", 5.9, 11.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Co2+", 5.4, 9.54, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Cu2+", 8.27, 16.34, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Dy3+", 6.03, 10.7, 14.04, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Er3+", 5.99, 10.67, 14.09, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Eu3+", 5.87, 10.35, 13.64, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Fe2+", 5.07, 8.67, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Fe3+", 11.4, 22.1, 26.7, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Ga3+", 9.5, 17.9, 23.6, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Gd3+", 5.9, 10.38, 13.79, 0, 0, 0);
            // The Hf4+ row fills four slots with steps of 6.7, 6.4 and 6.3, ending at 28.1.
            DataBase.ChimPackDB.addHBCplx("acac", "Hf4+", 8.7, 15.4, 21.8, 28.1, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Ho3+", 6.05, 10.73, 14.13, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "In3+", 8, 15.1, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "La3+", 5.10, 8.9, 11.9, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Lu3+", 6.23, 11, 13.63, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Mg2+", 3.65, 6.27, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Mn2+", 4.24, 7.35, 0, 0, 0, 0);
            // The Mn3+ row sets only the fourth slot, 3.86, which is lower than the leading values
            // of the other rows in this block.
            DataBase.ChimPackDB.addHBCplx("acac", "Mn3+", 0, 0, 0, 3.86, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Nd3+", 5.60, 9.9, 13.1, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Ni2+", 6.06, 10.77, 13.09, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Pd2+", 16.2, 27.1, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Pr3+", 5.4, 9.5, 12.5, 0, 0, 0);
            // The Pu4+ row fills four slots (10.5, 19.7, 28.1, 34.1). Its steps shrink from 9.2 to
            // 8.4 to 6.0.
            DataBase.ChimPackDB.addHBCplx("acac", "Pu4+", 10.5, 19.7, 28.1, 34.1, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Sc3+", 8, 15.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Sm3+", 5.90, 10.4, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Tb3+", 6.02, 10.63, 14.04, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Th4+", 8.8, 16.2, 22.5, 26.7, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Tm4+", 6.09, 10.85, 14.33, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "U4+", 8.6, 17, 23.4, 29.5, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "UO22+", 7.74, 14.19, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "VO2+", 8.68, 15.79, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "V2+", 5.4, 10.2, 14.7, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Y3+", 6.4, 11.1, 13.90, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Yb3+", 6.18, 11.04, 13.64, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Zn2+", 4.98, 8.81, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("acac", "Zr4+", 8.4, 16, 23.2, 30.1, 0, 0);

            // The 9 calls in this block share "Alizarin,red". Here and in later blocks, commas
            // inside the literal are part of the string and do not split arguments, because they
            // sit between the quotes.
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "Cr6+", 4.7, 0.00, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "Cu2+", 4.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "Hf4+", 0, 10.4, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "Mo6+", 0, 9.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "Pb2+", 6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "Th4+", 0, 8.24, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "UO22+", 4.22, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "V5+", 0, 8.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Alizarin,red", "W6+", 0, 7.8, 0, 0, 0, 0);

            // Both calls under "Arsenazo" set only the first slot.
            DataBase.ChimPackDB.addHBCplx("Arsenazo", "Hf4+", 10.07, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Arsenazo", "Zr4+", 12.95, 0, 0, 0, 0, 0);

            // The 5 calls under "Aurintricarboxylic,acid" set the first slot, and the Cu2+ row
            // also sets the second.
            DataBase.ChimPackDB.addHBCplx("Aurintricarboxylic,acid", "Be2+", 4.54, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Aurintricarboxylic,acid", "Cu2+", 4.1, 8.81, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Aurintricarboxylic,acid", "Fe3+", 4.68, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Aurintricarboxylic,acid", "Th4+", 5.04, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Aurintricarboxylic,acid", "UO22+", 4.77, 0, 0, 0, 0, 0);

            // The 15 calls in this block share "Benzoylacetone". The Ba2+ row sets only the second
            // slot, and the Ce3+, La3+, Pr3+ and Y3+ rows each fill three slots.
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Ba2+", 0, 9.4, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Be2+", 12.59, 24.01, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Cd2+", 7.79, 14.36, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Ce3+", 10.09, 19.42, 27.04, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Co2+", 9.42, 17.83, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Cu2+", 12.05, 23.01, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "La3+", 6.33, 11.66, 16.78, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Mg2+", 7.69, 14.09, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Mn2+", 8.66, 15.78, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Ni2+", 9.58, 18, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Pb2+", 8.84, 16.35, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Pr3+", 7.02, 13.62, 18.74, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "UO22+", 12.15, 23.27, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Y3+", 8.24, 14.98, 20.57, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Benzoylacetone", "Zn2+", 9.62, 17.9, 0, 0, 0, 0);

            // Both calls under "Calmagite" set only the first slot.
            DataBase.ChimPackDB.addHBCplx("Calmagite", "Ca2+", 6.05, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Calmagite", "Mg2+", 8.05, 0, 0, 0, 0, 0);

            // Three consecutive blocks use different first strings that begin "Citric,acid,": this
            // one, then "Citric,acid,L3-" and "Citric,acid,H2L-". Because the strings differ, the
            // three blocks are passed under three separate names. In this 23-call block every row
            // fills exactly one slot except the UO2 row, which fills two. The Ce3+, Eu3+, La and
            // Nd3+ rows fill only the second slot.
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Ag+", 7.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Al", 7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Ba2+", 2.98, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Be", 4.52, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Ca2+", 4.68, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Cd2+", 3.98, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Ce3+", 0, 6.18, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Co2+", 4.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Cu2+", 4.35, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Eu3+", 0, 6.46, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Fe2+", 3.08, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Fe3+", 12.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "La", 0, 6.97, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Mg2+", 3.29, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Mn2+", 3.67, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Nd3+", 0, 6.32, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Ni2+", 5.11, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Pb2+", 6.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Ra", 2.36, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Sr", 2.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Tl+", 1.04, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "UO2", 8.5, 10.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,HL2-", "Zn", 4.71, 0, 0, 0, 0, 0);


            // Each of the 13 calls under "Citric,acid,L3-" fills exactly one slot. That slot is
            // the second for the Ce3+, Eu3+, La, Nd3+ and Yb rows, and the first for the rest.
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Al", 20, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Cd2+", 11.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Ce3+", 0, 9.65, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Co2+", 12.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Cu2+", 14.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Eu3+", 0, 9.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Fe2+", 15.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Fe3+", 25, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "La", 0, 9.45, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Nd3+", 0, 9.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Ni2+", 14.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Yb", 0, 8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,L3-", "Zn", 11.4, 0, 0, 0, 0, 0);

            // All 4 calls under "Citric,acid,H2L-" set only the third slot and pass 0 in the other
            // five.
            DataBase.ChimPackDB.addHBCplx("Citric,acid,H2L-", "Ce3+", 0, 0, 3.2, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,H2L-", "La", 0, 0, 6.22, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,H2L-", "Pr", 0, 0, 3.4, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Citric,acid,H2L-", "Y", 0, 0, 3.6, 0, 0, 0);

            // All 31 calls in this block pass only the first slot. Each call repeats the same long
            // literal, including its "#" characters, so renaming this entry means changing every
            // row. A partial change would send some rows under the old string and some under the
            // new one.
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Al", 17.63, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Ba2+", 8.64, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Ca2+", 12.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Cd2+", 19.88, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Ce3+", 16.76, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Co2+", 19.57, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Cu2+", 21.95, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Dy3+", 19.69, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Er3+", 20.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Eu3+", 18.77, 0, 0, 0, 0, 0);
            // The Fe3+ row passes 27.48, the largest value in this block. The smallest is the 8.64
            // in the Ba2+ row.
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Fe3+", 27.48, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Ga", 22.91, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Gd", 18.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Hg2+", 24.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Ho", 19.89, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "La", 16.35, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Lu", 21.51, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Mg2+", 10.41, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Mn2+", 17.43, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Nd", 17.69, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Ni2+", 19.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Pb2+", 20.33, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Pr", 17.23, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Sm3+", 18.63, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Sr", 8.92, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Tb", 19.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Tm", 20.46, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "VO2+", 19.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Y", 19.41, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Yb", 20.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,2-Diaminocyclohexane-N,N,N#,N#-tetraacetic,acid", "Zn", 18.6, 0, 0, 0, 0, 0);

            // The 19 calls under "Dibenzoylmethane" include second strings such as "Cs", "Li",
            // "Na" and "Rb" that set only the first slot. Most of the other rows fill two slots,
            // and the Ce3+ row fills three.
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Ba2+", 6.1, 11.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Be", 13.62, 26.03, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Ca2+", 7.17, 13.55, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Cd2+", 8.67, 16.63, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Ce3+", 10.99, 21.53, 30.38, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Co2+", 10.35, 20.05, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Cu2+", 12.98, 24.98, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Cs", 3.42, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Fe2+", 11.15, 21.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "LogK", 3.67, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Li", 5.95, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Mg2+", 8.54, 16.21, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Mn2+", 9.32, 17.79, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Na", 4.18, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Ni2+", 10.83, 20.72, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Pb2+", 9.75, 18.79, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Rb", 3.52, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Sr", 6.4, 12.1, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dibenzoylmethane", "Zn", 10.23, 19.65, 0, 0, 0, 0);

            // The 17 calls in this block share "4,5-Dihydroxybenzene-1,3-disulfonic,acid". The Al
            // and Fe3+ rows fill three slots, and the Ce3+ row sets only the second.
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Al", 19.02, 31.1, 33.5, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Ba2+", 4.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Ca2+", 5.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Cd2+", 7.69, 13.29, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Ce3+", 0, 3.75, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Co2+", 8.19, 14.41, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Cu2+", 12.76, 23.73, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Fe3+", 20.7, 35.90, 46.9, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "La", 12.9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Mg2+", 6.86, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Mn2+", 8.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Ni2+", 8.56, 14.9, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Pb2+", 11.95, 18.28, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Sr", 4.55, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "UO22+", 15.90, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "VO2+", 15.88, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("4,5-Dihydroxybenzene-1,3-disulfonic,acid", "Zn", 9.00, 16.91, 0, 0, 0, 0);

            // The 5 calls in this block vary in which slots they set: some set only the first, the
            // Mn2+ and Zn rows set two, and the Ni2+ row sets only the second.
            DataBase.ChimPackDB.addHBCplx("2,3-Dimercaptopropan-1-of", "Fe2+", 15.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,3-Dimercaptopropan-1-of", "Fe3+", 30.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,3-Dimercaptopropan-1-of", "Mn2+", 5.23, 10.43, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,3-Dimercaptopropan-1-of", "Ni2+", 0, 22.78, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,3-Dimercaptopropan-1-of", "Zn", 13.48, 23.3, 0, 0, 0, 0);

            // The 8 calls under "Dimethylglyoxime" include a Fe2+ row that sets only the second
            // slot, and a Ni2+ row that sets only the first.
            DataBase.ChimPackDB.addHBCplx("Dimethylglyoxime", "Cd2+", 5.7, 10.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dimethylglyoxime", "Co2+", 9.8, 18.94, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dimethylglyoxime", "Cu2+", 12, 33.44, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dimethylglyoxime", "Fe2+", 0, 7.25, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dimethylglyoxime", "La", 6.60, 12.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dimethylglyoxime", "Ni2+", 11.16, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dimethylglyoxime", "Pb2+", 7.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Dimethylglyoxime", "Zn", 7.7, 13.9, 0, 0, 0, 0);

            // The 15 calls under "2,2-Dipyridyl" mostly fill up to three slots. Steps between
            // slots do not shrink in every row: for Fe2+, 8 − 4.36 = 3.64 and then 17.45 − 8 =
            // 9.45.
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Ag+", 3.65, 7.15, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Cd2+", 4.26, 7.81, 10.47, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Co2+", 5.73, 11.57, 17.59, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Cr2+", 4.5, 10.5, 14, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Cu+", 0, 14.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Cu2+", 8, 13.6, 17.08, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Fe2+", 4.36, 8, 17.45, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Hg2+", 9.64, 16.74, 19.54, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Mg2+", 0.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Mn2+", 4.06, 7.84, 11.47, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Ni2+", 6.8, 13.26, 18.46, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Pb2+", 3, 0, 0, 0, 0, 0);
            // The Ti3+ row sets only the third slot, 25.28.
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Ti3+", 0, 0, 25.28, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "V2+", 4.9, 9.6, 13.1, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("2,2-Dipyridyl", "Zn", 5.30, 9.83, 13.63, 0, 0, 0);

            // The 3 calls under "NET" set the first slot, and the Zn row also sets the second,
            // 20.6.
            DataBase.ChimPackDB.addHBCplx("NET", "Ca2+", 5.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NET", "Mg2+", 7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NET", "Zn", 13.5, 20.6, 0, 0, 0, 0);

            // The Cu2+ row under "Ethanolamine" sets only the second and fourth slots, 6.68 and
            // 16.48.
            DataBase.ChimPackDB.addHBCplx("Ethanolamine", "Ag+", 3.29, 6.92, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethanolamine", "Cu2+", 0, 6.68, 0, 16.48, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethanolamine", "Hg2+", 8.51, 17.32, 0, 0, 0, 0);

            // The 15 calls under "Ethylenediamine" fill up to three slots. The Co3+ row reaches
            // 48.69 in its third slot, the largest value in this block.
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Ag+", 4.7, 7.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Cd2+", 5.47, 10.09, 12.09, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Co2+", 5.91, 10.64, 13.94, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Co3+", 18.70, 34.9, 48.69, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Cr2+", 5.15, 9.19, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Cu+", 0, 10.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Cu2+", 10.67, 20, 21, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Fe2+", 4.34, 7.65, 9.7, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Hg2+", 14.3, 23.3, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Mg2+", 0.37, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Mn2+", 2.73, 4.79, 5.67, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Ni2+", 7.52, 13.84, 18.33, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Pd2+", 0, 26.9, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "V2+", 4.6, 7.5, 8.8, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Ethylenediamine", "Zn", 5.77, 10.83, 14.11, 0, 0, 0);

            // At 62 calls, the "H4Y" block is the largest here, and every one of its rows sets
            // only the first slot. Values range from 1.66 for Na to 36 for Co3+.
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ag+", 7.32, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Al", 16.11, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Am3+", 18.18, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ba2+", 7.78, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Be", 9.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Bi", 22.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ca2+", 11, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Cd2+", 16.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ce3+", 16.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Cf3+", 19.09, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Cm3+", 18.45, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Co2+", 16.31, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Co3+", 36, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Cr2+", 13.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Cr3+", 23, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Cu2+", 18.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Dy", 18, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Er", 18.15, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Eu3+", 17.99, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Fe2+", 14.33, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Fe3+", 24.23, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ga", 20.25, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Gd", 17.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Hg2+", 21.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ho", 18.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "In", 24.95, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "La", 16.34, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Li", 2.79, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Lu", 19.83, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Mg2+", 8.64, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Mn2+", 13.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Mo5+", 6.36, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Na", 1.66, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Nd", 16.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ni2+", 18.56, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Pb2+", 18.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Pd2+", 18.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Pm3+", 17.45, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Pr", 16.55, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Pu3+", 18.12, 0, 0, 0, 0, 0);
            // The Pu4+ row and the Pu6+ row after it pass the same value, 17.66, under different
            // second strings.
            DataBase.ChimPackDB.addHBCplx("H4Y", "Pu4+", 17.66, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Pu6+", 17.66, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ra", 7.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Sc", 23.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Sm", 16.43, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Sn2+", 22.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Sr", 8.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Tb", 17.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Th", 23.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Ti3+", 21.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "TiO2+", 17.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Tl3+", 22.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Tm", 19.49, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "U4+", 17.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "V2+", 12.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "V3+", 25.9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "VO2+", 18, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "V5+", 18.05, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Y", 18.32, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Yb", 18.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Zn", 16.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("H4Y", "Zr", 19.4, 0, 0, 0, 0, 0);

            // The 25 calls under "Glycine" include many rows that leave the first slot at 0 and
            // set only the second. These are Be, Dy, Er, Gd, La, Pr, Sm, Y and Yb.
            DataBase.ChimPackDB.addHBCplx("Glycine", "Ag+", 3.41, 6.89, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Ba2+", 0.77, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Be", 0, 4.95, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Ca2+", 1.38, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Cd2+", 4.74, 8.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Co2+", 5.23, 9.25, 10.76, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Cu2+", 8.6, 15.54, 16.27, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Dy", 0, 12.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Er", 0, 12.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Fe2+", 4.3, 7.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Fe3+", 10, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Gd", 0, 11.9, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Hg2+", 10.3, 19.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "La", 0, 11.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Mg2+", 3.44, 6.46, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Mn2+", 3.6, 6.6, 0, 0, 0, 0);
            // The Ni2+ row fills three slots, 6.18, 11.14 and 15, with steps of 4.96 and 3.86.
            DataBase.ChimPackDB.addHBCplx("Glycine", "Ni2+", 6.18, 11.14, 15, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Pb2+", 5.47, 8.92, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Pd2+", 9.12, 17.55, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Pr", 0, 11.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Sm", 0, 11.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Sr", 0.91, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Y", 0, 12.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Yb", 0, 13, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Glycine", "Zn", 5.52, 9.96, 0, 0, 0, 0);

            // All 30 calls under this long "N-(2-Hydroxyethyl)..." literal set only the first
            // slot. As with the other long names, the identical string is repeated on each row,
            // "#" included.
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Ba2+", 5.54, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Ca2+", 8.43, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Cd2+", 13, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Ce3+", 14.11, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Co2+", 14.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Cu2+", 17.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Dy", 15.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Er", 15.42, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Eu3+", 15.35, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Fe2+", 11.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Fe3+", 19.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Gd", 15.22, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Hg2+", 20.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Ho", 15.32, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "La", 13.46, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Lu", 15.88, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Mg2+", 5.78, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Mn2+", 10.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Nd", 14.86, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Ni2+", 17, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Pb2+", 15.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Pr", 14.61, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Sm", 15.28, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Sr", 6.92, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Tb", 15.32, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Th", 18.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Tm", 15.59, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Y", 14.65, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Yb", 15.88, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("N-(2-Hydroxyethyl)ethylenediamine-N,N,N#-triacetic,acid", "Zn", 14.5, 0, 0, 0, 0, 0);

            // The 11 calls under "8-Hydroxy-2-methylquinoline" mostly set two slots. The Cd2+ row
            // passes 9 in both of the first two slots and 16.6 in the third.
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Cd2+", 9, 9, 16.6, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Ce3+", 7.71, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Co2+", 9.63, 18.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Cu2+", 12.48, 24, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Fe2+", 8.75, 17.1, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Mg2+", 5.24, 9.64, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Mn2+", 7.44, 13.99, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Ni2+", 9.41, 17.76, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Pb2+", 10.3, 18.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "UO22+", 9.4, 17, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxy-2-methylquinoline", "Zn", 9.82, 18.72, 0, 0, 0, 0);

            // The 21 calls under "8-Hydroxyquinoline-5-sulfonic,acid" fill between one and three
            // slots, apart from the Th row, which fills four.
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Ba2+", 2.31, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Ca2+", 3.52, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Cd2+", 7.7, 14.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Ce3+", 6.05, 11.05, 14.95, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Co2+", 8.11, 15.05, 20.41, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Cu2+", 11.92, 21.87, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Er", 7.16, 13.34, 18.56, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Fe2+", 8.4, 15.7, 21.75, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Fe3+", 11.6, 22.8, 35.65, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Gd", 6.64, 12.37, 17.27, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "La", 5.63, 10.13, 13.83, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Mg2+", 4.79, 8.19, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Mn2+", 5.67, 10.72, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Nd", 6.3, 11.6, 16, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Ni2+", 9.57, 18.27, 22.9, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Pb2+", 8.53, 16.13, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Pr", 6.17, 11.37, 15.67, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Sm", 6.58, 12.28, 17.04, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Sr", 2.75, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Th", 9.56, 18.29, 25.92, 32.04, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Hydroxyquinoline-5-sulfonic,acid", "Zn", 8.65, 16.15, 0, 0, 0, 0);

            // The 25 calls under "Lactic,acid" contain tab characters before some commas, and
            // spell their zero slots as 0.00. Tabs are whitespace between tokens and 0.00 equals
            // 0, so the values passed are the same as in the other blocks.
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Ba2+", 0.64	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Ca2+", 1.42	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Cd2+", 1.7	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Ce3+", 2.76	, 4.73, 5.96, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Co2+", 1.9	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Cu2+", 3.02	, 4.85, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Er", 2.77	, 5.11, 6.7, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Eu3+", 2.53	, 4.6, 5.88, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Fe3+", 7.1	, 0.00, 0.00, 0.00, 0.00, 0.00);
            // Starting with this row, a tab also sits between the second string and its comma.
            // This changes nothing passed, because it is outside the quotes.
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Gd"	, 2.53	, 4.63, 5.91, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Ho"	, 2.71	, 4.97, 6.55, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "La"	, 2.6	, 4.34, 5.64, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Li"	, 0.2	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Mg2+"	, 1.37	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Mn2+"	, 1.43	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Nd"	, 2.47	, 4.37, 5.6, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Ni2+"	, 2.22	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Pb2+"	, 2.4	, 3.8, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Pr"	, 2.85	, 4.9, 6.1, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Sm"	, 2.56	, 4.58, 5.9, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Sr"	, 0.98	, 0.00, 0.00, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Tb"	, 2.61	, 4.73, 6.01, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Y"	, 2.53	, 4.7, 6.12, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Yb"	, 2.85	, 5.27, 7.96, 0.00, 0.00, 0.00);
            DataBase.ChimPackDB.addHBCplx("Lactic,acid", "Zn"	, 2.2	, 3.75, 0.00, 0.00, 0.00, 0.00);

            // The 37 calls under "NTA" set one or two slots. The Zr row passes 20.8, the largest
            // single value in this block.
            DataBase.ChimPackDB.addHBCplx("NTA", "Al", 10, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Ba2+", 5.88, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Ca2+", 7.6, 11.61, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Cd2+", 9.8, 15.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Ce3+", 10.83, 18.67, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Co2+", 10.38, 14.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Cr3+", 10, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Cu2+", 13.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Dy", 11.74, 21.15, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Er", 12.03, 21.29, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Eu3+", 11.52, 20.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Fe2+", 8.84, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Fe3+", 15.87, 24.32, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Gd", 11.54, 20.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Hg2+", 12.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Ho", 11.9, 21.25, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "In", 15, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "La", 10.36, 17.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Li", 3.28, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Lu", 12.49, 21.91, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Mg2+", 5.36, 10.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Mn2+", 8.6, 11.1, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Na", 2.15, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Nd", 11.26, 19.73, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Ni2+", 11.26, 16, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Pb2+", 11.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Pr", 11.07, 19.25, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Sm3+", 11.53, 20.53, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Sr", 6.73, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Tb", 11.59, 20.97, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Tl+", 3.44, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Th", 12.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Tm", 12.22, 21.45, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Y", 11.48, 20.43, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Yb", 12.4, 21.69, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Zn", 10.45, 13.45, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("NTA", "Zr", 20.8, 0, 0, 0, 0, 0);

            // The 13 calls under "1-Nitroso-2-naphthol" fill up to four slots. The Th row goes
            // 8.5, 16.13, 24.03, 30.29.
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Ag+", 7.74, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Cd2+", 6.18, 11.38, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Co2+", 10.67, 22.81, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Cu2+", 12.52, 23.37, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Mg2+", 6.2, 10.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Nd", 9.5, 17.7, 25.6, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Ni2+", 10.75, 21.29, 28.09, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Pb2+", 9.73, 17.31, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Pr", 9.04, 17.06, 23.85, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Th", 8.5, 16.13, 24.03, 30.29, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Y", 9.02, 17.74, 25.04, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Zn", 9.32, 17.02, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-Nitroso-2-naphthol", "Zr", 3.6, 0, 0, 0, 0, 0);

            // The 38 calls under "Oxalate" include rows that set only a later slot. Am3+, Hg2+,
            // Pb2+, PuO22+, UO22+ and VO2+ set only the second slot, Co3+ only the third, and Th
            // only the fourth.
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Ag+", 2.41, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Al", 7.26, 13, 16.3, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Am3+", 0, 9.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Ba2+", 2.31, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Be", 4.9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Ca2+", 3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Cd2+", 3.52, 5.77, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Ce3+", 6.52, 10.5, 11.3, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Co2+", 4.79, 6.7, 9.7, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Co3+", 0, 0, 20, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Cu2+", 6.16, 8.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Er", 4.82, 8.21, 10.03, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Fe2+", 2.9, 4.52, 5.22, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Fe3+", 9.4, 16.2, 20.2, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Gd", 7.04, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Hg2+", 0, 6.98, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Mg2+", 3.43, 4.38, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Mn2+", 3.97, 5.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Mn3+", 9.98, 16.57, 19.42, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Mo3+", 3.38, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Nd", 7.21, 11.5, 14, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Ni2+", 5.3, 7.64, 8.5, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "NpO22+", 3.3, 7.07, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Pb2+", 0, 6.54, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Pu3+", 9.31, 18.7, 28, 0, 0, 0);
            // The Pu4+ row fills four slots, 8.74, 16.91, 23.39 and 27.5, with steps of 8.17, 6.48
            // and 4.11.
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Pu4+", 8.74, 16.91, 23.39, 27.5, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "PuO22+", 0, 11.4, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Sr", 2.54, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Th", 0, 0, 0, 24.48, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "TiO2+", 2.67, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Tl+", 2.03, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "UO22+", 0, 10.57, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "VO2+", 0, 9.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "V2+", 2.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Y", 6.52, 10.1, 11.47, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Yb", 7.3, 11.7, 14, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Zn", 4.89, 7.6, 8.15, 0, 0, 0);
            // The trailing space after the semicolon on this row has no effect on the call.
            DataBase.ChimPackDB.addHBCplx("Oxalate", "Zr", 9.8, 17.14, 20.86, 21.15, 0, 0); 

            // The 14 calls under "1,10-Phenanthroline" fill one to three slots. The Hg2+ row
            // starts with 0, and the Fe2+ and Fe3+ rows jump sharply at the third slot: 11.45 to
            // 21.3, and 11.4 to 23.5.
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Ag+", 5.02, 12.07, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Ca2+", 0.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Cd2+", 5.93, 10.53, 14.31, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Co2+", 7.25, 13.95, 19.9, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Cu2+", 9.08, 15.76, 20.94, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Fe2+", 5.85, 11.45, 21.3, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Fe3+", 6.5, 11.4, 23.5, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Hg2+", 0, 19.65, 23.35, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Mg2+", 1.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Mn2+", 3.88, 7.04, 10.11, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Ni2+", 8.8, 17.1, 24.8, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Pb2+", 4.65, 7.5, 9, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "VO2+", 5.47, 9.69, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,10-Phenanthroline", "Zn", 6.55, 12.35, 17.55, 0, 0, 0);

            // The 10 calls under "Phthalic,acid" mostly set only the first slot. The Co2+ and Cu2+
            // rows set two, and the La row sets only the second.
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "Ba2+", 2.33, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "Ca2+", 2.43, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "Cd2+", 2.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "Co2+", 1.81, 4.51, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "Cu2+", 3.46, 4.83, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "La", 0, 7.74, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "Ni2+", 2.14, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "Pb2+", 3.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "UO22+", 4.38, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Phthalic,acid", "Zn", 2.2, 0, 0, 0, 0, 0);

            // The 3 calls under "Piperidine" include a Pt2+ row whose values sit in the fifth and
            // sixth slots.
            DataBase.ChimPackDB.addHBCplx("Piperidine", "Ag+", 3.3, 6.48, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Piperidine", "Hg2+", 8.7, 17.44, 0, 0, 0, 0);
            // The third argument is written ".0", a valid C# double literal equal to 0. This row
            // therefore passes zeros in its first four slots, followed by 5.7 and 8.2.
            DataBase.ChimPackDB.addHBCplx("Piperidine", "Pt2+", 0, 0, .0, 0, 5.7, 8.2);

            // The 6 calls under "Propylene-1,2-diamine" include a Cd2+ row that leaves the first
            // slot at 0. In the Hg2+ row the third value, 23.25, is slightly below the second,
            // 23.53.
            DataBase.ChimPackDB.addHBCplx("Propylene-1,2-diamine", "Cd2+", 0, 9.97, 12.12, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Propylene-1,2-diamine", "Co2+", 5.42, 11.47, 14.72, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Propylene-1,2-diamine", "Cu2+", 6.41, 20.06, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Propylene-1,2-diamine", "Hg2+", 10.78, 23.53, 23.25, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Propylene-1,2-diamine", "Ni2+", 7.43, 13.62, 17.89, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Propylene-1,2-diamine", "Zn", 5.89, 10.87, 12.57, 0, 0, 0);

            // The 10 calls under "Pyridine" show several patterns. Cu+ has a zero gap in the fifth
            // slot before 6.89. VO2+ passes a negative first value, -1.7. In the Zn row the second
            // value, 1.11, is lower than the first, 1.41.
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Ag+", 1.97, 4.35, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Cd2+", 1.4, 1.95, 2.27, 2.5, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Co2+", 1.14, 1.54, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Cu+", 0, 3.34, 4.51, 5.44, 0, 6.89);
            // The Cu2+ row is the only one under "Pyridine" that fills all six slots. Its last
            // step, from 7 to 10.2, is the largest in the row.
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Cu2+", 2.59, 4.33, 5.93, 6.54, 7, 10.2);
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Fe2+", 0.71, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Hg2+", 5.1, 10, 10.4, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Mn2+", 1.92, 2.77, 3.37, 3.5, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine", "VO2+", -1.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine", "Zn", 1.41, 1.11, 1.61, 1.93, 0, 0);

            // The 29 calls under "Pyridine-2,6-dicarboxylic,acid" fill one to three slots. The
            // Hg2+ row passes 20.28 in its first slot alone, well above the other first-slot
            // values in this block.
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Ba2+", 3.46, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Ca2+", 4.6, 7.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Cd2+", 5.7, 10, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Ce3+", 8.34, 14.42, 18.8, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Co2+", 7, 12.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Cu2+", 9.14, 16.52, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Dy", 8.69, 16.19, 22.14, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Er", 8.77, 16.39, 22.14, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Eu3+", 8.84, 15.98, 21, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Fe2+", 5.71, 10.36, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Fe3+", 10.91, 17.13, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Gd", 8.74, 16.06, 21.83, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Ho", 8.72, 16.23, 22.08, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "La", 7.98, 13.79, 18.06, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Lu", 9.03, 16.8, 21.48, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Hg2+", 20.28, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Mg2+", 2.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Mn2+", 5.01, 8.49, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Nd", 8.78, 15.6, 20.66, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Ni2+", 6.95, 13.5, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Pb2+", 8.7, 10.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Pr", 8.63, 15.1, 19.94, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Sm", 8.86, 15.88, 21.23, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Sr", 3.89, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Tb", 8.68, 16.11, 22.03, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Tm", 8.83, 16.54, 22.04, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Y", 8.46, 15.73, 21.34, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Yb", 8.85, 16.61, 21.83, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Pyridine-2,6-dicarboxylic,acid", "Zn", 6.35, 11.88, 0, 0, 0, 0);

            // The 6 calls under "1-(2-Pyridylazo)-2-naphthol" set one or two slots. The
            // parentheses and hyphens are part of the literal.
            DataBase.ChimPackDB.addHBCplx("1-(2-Pyridylazo)-2-naphthol", "Co2+", 12, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-(2-Pyridylazo)-2-naphthol", "Cu2+", 16, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-(2-Pyridylazo)-2-naphthol", "Mn2+", 8.5, 16.4, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-(2-Pyridylazo)-2-naphthol", "Ni2+", 12.7, 25.3, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-(2-Pyridylazo)-2-naphthol", "Tl3+", 2.29, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1-(2-Pyridylazo)-2-naphthol", "Zn", 11.2, 21.7, 0, 0, 0, 0);

            // The 22 calls under "8-Quinolinol" include gaps and uneven steps. The Sm row passes
            // 6.84, then 0, then 19.5. The La row jumps from 5.85 to 16.95.
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Ba2+", 2.07, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Be", 3.36, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Ca2+", 7.3, 13.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Cd2+", 7.2, 13.4, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Ce3+", 9.15, 17.13, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Co2+", 9.1, 17.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Cu2+", 12.2, 23.4, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Fe2+", 8.58, 16.93, 22.23, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Fe3+", 12.3, 23.6, 33.9, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "La", 5.85, 16.95, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Mg2+", 6.38, 11.81, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Mn2+", 8.28, 15.45, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Ni2+", 11.44, 21.38, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Pb2+", 10.61, 18.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Sm", 6.84, 0, 19.5, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Sr", 2.89, 6.08, 0, 0, 0, 0);
            // The Th row fills four slots, with steps of 9.95, 9.45 and 8.95, each 0.5 smaller
            // than the one before.
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Th", 10.45, 20.4, 29.85, 38.8, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "UO22+", 11.25, 20.89, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "V2+", 12.8, 23.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "VO2+", 10.97, 20.19, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Y", 8.15, 14.9, 20.25, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("8-Quinolinol", "Zn", 9.96, 18.86, 0, 0, 0, 0);

            // The 20 calls under "Salicylic,acid" mostly set one or two slots. The Fe3+ row fills
            // three and the Th row fills four.
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Al", 14.11, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Be", 17.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Cd2+", 5.55, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Ce3+", 2.66, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Co2+", 6.72, 11.42, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Cr2+", 8.4, 15.3, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Cu2+", 10.6, 18.45, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Fe2+", 6.55, 11.25, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Fe3+", 16.48, 28.12, 36.8, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "La", 2.64, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Mg2+", 4.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Mn2+", 5.9, 9.8, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Nd", 2.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Ni2+", 6.95, 11.75, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Pr", 2.68, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Th", 4.25, 7.6, 10.05, 11.6, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "TiO2+", 6.09, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "UO22+", 13.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "V2+", 6.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Salicylic,acid", "Zn", 6.85, 0, 0, 0, 0, 0);

            // The 17 calls under "Succinic,acid" set only the first slot, except the Hg2+ row,
            // which sets only the second.
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Ba2+", 2.08, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Be", 3.08, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Ca2+", 2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Cd2+", 2.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Co2+", 2.22, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Cu2+", 3.33, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Fe3+", 7.49, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Hg2+", 0, 7.28, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "La", 3.96, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Mg2+", 1.20, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Mn2+", 2.26, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Nd", 8.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Ni2+", 2.36, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Pb2+", 2.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Ra", 1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Sr", 1.06, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Succinic,acid", "Zn", 1.6, 0, 0, 0, 0, 0);

            // The 15 calls under "5-Sulfosalicylic,acid" fill one to three slots. The Cd2+ row's
            // first value, 16.68, is larger than the first values of most other rows here.
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Al", 13.2, 22.83, 28.89, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Be", 11.71, 20.81, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Cd2+", 16.68, 29.08, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Co2+", 6.13, 9.82, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Cr2+", 7.1, 12.9, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Cr3+", 9.56, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Cu2+", 9.52, 16.45, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Fe2+", 5.9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Fe3+", 14.64, 25.18, 32.12, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "La", 9.11, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Mn2+", 5.24, 8.24, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "NbO3+", 4, 7.7, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Ni2+", 6.42, 10.24, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "UO22+", 11.14, 19.2, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("5-Sulfosalicylic,acid", "Zn", 6.05, 10.65, 0, 0, 0, 0);

            // The 15 calls under "Tartaric,acid" vary in which slots they set. Ba2+ and Mg2+ set
            // only the second slot and Bi only the third. Pb2+ sets the first and third with 0
            // between them.
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Ba2+", 0, 1.62, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Bi", 0, 0, 8.3, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Ca2+", 2.98, 9.01, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Cd2+", 2.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Co2+", 2.1, 0, 0, 0, 0, 0);
            // The Cu2+ row goes up and down: 3.2, 5.11, then 4.78, then 6.51.
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Cu2+", 3.2, 5.11, 4.78, 6.51, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Eu3+", 4.98, 8.11, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Fe3+", 7.49, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "La", 3.06, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Mg2+", 0, 1.36, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Nd", 9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Pb2+", 3.78, 0, 4.7, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Ra", 1.24, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Sr", 1.6, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Tartaric,acid", "Zn", 2.68, 8.32, 0, 0, 0, 0);

            // The 10 calls under "Thioglycolic,acid" set one or two slots. The Hg2+ row passes
            // 43.82 in the second slot alone, and the Fe2+ row likewise leaves the first slot at
            // 0.
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Ce3+", 1.99, 3.03, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Co2+", 5.84, 12.15, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Fe2+", 0, 10.92, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Hg2+", 0, 43.82, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "La", 1.98, 2.98, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Mn2+", 4.38, 7.56, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Pb2+", 8.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Ni2+", 6.98, 13.53, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Y", 1.91, 3.19, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thioglycolic,acid", "Zn", 7.86, 15.04, 0, 0, 0, 0);

            // The 7 calls under "Thiourea" include a Bi row that sets only the sixth slot (11.9),
            // and a Ru3+ row that sets the first and third slots with 0 between them.
            DataBase.ChimPackDB.addHBCplx("Thiourea", "Ag+", 7.4, 13.1, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thiourea", "Bi", 0, 0, 0, 0, 0, 11.9);
            DataBase.ChimPackDB.addHBCplx("Thiourea", "Cd2+", 0.6, 1.6, 2.6, 4.6, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thiourea", "Cu+", 0, 13, 15.4, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thiourea", "Hg2+", 22.1, 24.7, 26.8, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thiourea", "Pb2+", 1.4, 3.1, 4.7, 8.3, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Thiourea", "Ru3+", 1.21, 0, 0.72, 0, 0, 0);

            // The 6 calls under "Triethanolamine" set only the first slot, except the Ag+ and Hg2+
            // rows, which also set the second.
            DataBase.ChimPackDB.addHBCplx("Triethanolamine", "Ag+", 2.3, 3.64, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethanolamine", "Co2+", 1.73, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethanolamine", "Cu2+", 4.3, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethanolamine", "Hg2+", 6.9, 13.08, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethanolamine", "Ni2+", 2.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethanolamine", "Zn", 2.00, 0, 0, 0, 0, 0);

            // Among the 11 calls under "Triethylenetetramine", only the Cd2+ row sets two slots;
            // every other row sets only the first.
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Ag+", 7.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Cd2+", 10.75, 13.9, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Co2+", 11, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Cu2+", 20.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Fe2+", 7.8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Fe3+", 21.9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Hg2+", 25.26, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Mn2+", 4.9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Ni2+", 14, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Pb2+", 10.4, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("Triethylenetetramine", "Zn", 11.9, 0, 0, 0, 0, 0);

            // This last block has 16 calls under a literal containing "$". Because the string is
            // not written as an interpolated string, the "$" is an ordinary character. The Ba2+
            // row sets only the second slot, and the other rows set only the first.
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Ba2+", 0, 10.6, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Cu2+", 6.55, 13, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Fe3+", 6.9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Ni2+", 10, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Pr", 9.53, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Pu3+", 9.53, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Pu4+", 8, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Th", 8.1, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "U4+", 7.2, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Zr", 3.03, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Bi", 5.52, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Fe3+", 5.7, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Hf", 6.5, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Tl3+", 4.9, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Zn", 6.15, 0, 0, 0, 0, 0);
            DataBase.ChimPackDB.addHBCplx("1,1,1-Trifluoro-3-2$-Thenoylacetone", "Zr", 7.6, 0, 0, 0, 0, 0);
        }

        #endregion
    }
}
