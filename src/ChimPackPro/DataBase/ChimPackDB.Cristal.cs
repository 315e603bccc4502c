/*
 * Fills the crystal table of the static ChimPackDB store with a fixed list of structures: metals,
 * ionic and molecular solids, alloys, covalent networks and bare lattice models. One private
 * method does all the work. It calls clearDBCristal first, then passes each structure to
 * createAndAdd as one row of 19 positional arguments, and calls prepareDB_CIF last. Each row gives
 * an identifier, a display name, a bracketed category label, a formula, three more numbers, one of
 * the Dossier constants, an integer, six cell values, two counts and two packed strings that place
 * the atoms. Identifiers and category labels are not written in ascending order, so the order of
 * the calls is the only order this method sets.
 */
namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {

        /// <summary>
        /// Takes no parameters and returns nothing. Its whole effect comes from the three methods
        /// it calls, which are defined in other parts of this partial class. Calling it again runs
        /// the full sequence again, the clear step included.
        /// </summary>
        private static void prepareDBCristal()
        {
            // Called before the first createAndAdd, so whatever it removes cannot include the rows
            // added below. Moving it lower in the method would make it run after some of these
            // rows had been added.
            clearDBCristal();
            // Arguments read across the rows as: identifier, name, label, formula, three numbers
            // (here 0, 704, 3.59), a Dossier constant, an integer, three lengths, three angles,
            // the number of '$' segments in the first string, the number of '$' groups in the
            // second, then both strings. Here "0,0,0,1#Ba,m,217,0,0,0" is one segment. It holds
            // position 0,0,0 and count 1, then one entry: symbol Ba, tag m, value 217 and three
            // zero offsets. The second string is empty, so its count is 0.
            createAndAdd(1, "Baryum", "[01] Cubique Centré", "Ba", 0, 704, 3.59, DossierCristalMetallique, 11, 502, 502, 502.0, 90, 90, 90, 1, 0, "0,0,0,1#Ba,m,217,0,0,0", "");
            createAndAdd(2, "Fer (alpha)", "[01] Cubique Centré", "Fe", 0, 1535, 7.89, DossierCristalMetallique, 11, 286, 286, 286.0, 90, 90, 90, 1, 0, "0,0,0,1#Fe,m,124,0,0,0", "");
            createAndAdd(3, "Sodium", "[01] Cubique Centré", "Na", 0, 97.5, 0.97, DossierCristalMetallique, 11, 429, 429, 429.0, 90, 90, 90, 1, 0, "0,0,0,1#Na,m,185,0,0,0", "");
            createAndAdd(4, "Tungstène", "[01] Cubique Centré", "W", 0, 3410, 19.26, DossierCristalMetallique, 11, 316, 316, 316.0, 90, 90, 90, 1, 0, "0,0,0,1#W,m,137,0,0,0", "");
            createAndAdd(5, "Zirconium (beta)", "[01] Cubique Centré", "Zr", 0, 1750, 6.49, DossierCristalMetallique, 11, 362, 362, 362.0, 90, 90, 90, 1, 0, "0,0,0,1#Zr,m,160,0,0,0", "");
            // The name comes from the DossierBinaireFactSage_Al constant instead of a literal, so
            // this row shows whatever that constant holds. The copper row below does the same with
            // its own constant.
            createAndAdd(6, DossierBinaireFactSage_Al, "[02] Cubique Faces Centrées", "Al", 0, 660, 2.7, DossierCristalMetallique, 13, 405, 405, 405.0, 90, 90, 90, 1, 0, "0,0,0,1#Al,m,143,0,0,0", "");
            createAndAdd(7, "Platine", "[02] Cubique Faces Centrées", "Pt", 0, 1774, 21.45, DossierCristalMetallique, 13, 392, 392, 392.0, 90, 90, 90, 1, 0, "0,0,0,1#Pt,m,138,0,0,0", "");
            createAndAdd(8, "Nickel", "[02] Cubique Faces Centrées", "Ni", 0, 1455, 8.9, DossierCristalMetallique, 13, 352, 352, 352.0, 90, 90, 90, 1, 0, "0,0,0,1#Ni,m,124,0,0,0", "");
            createAndAdd(9, "Fer (gamma)", "[02] Cubique Faces Centrées", "Fe", 0, 1535, 7.87, DossierCristalMetallique, 13, 359, 359, 359.0, 90, 90, 90, 1, 0, "0,0,0,1#Fe,m,124,0,0,0", "");
            createAndAdd(10, DossierBinaireFactSage_Cu, "[02] Cubique Faces Centrées", "Cu", 0, 1083, 8.92, DossierCristalMetallique, 13, 361, 361, 361.0, 90, 90, 90, 1, 0, "0,0,0,1#Cu,m,128,0,0,0", "");
            createAndAdd(11, "Or", "[02] Cubique Faces Centrées", "Au", 0, 1063, 19.3, DossierCristalMetallique, 13, 408, 408, 408.0, 90, 90, 90, 1, 0, "0,0,0,1#Au,m,144,0,0,0", "");
            createAndAdd(12, "Argent", "[02] Cubique Faces Centrées", "Ag", 0, 1600, 10.07, DossierCristalMetallique, 13, 408, 408, 408.0, 90, 90, 90, 1, 0, "0,0,0,1#Ag,m,144,0,0,0", "");
            createAndAdd(13, "Calcium (alpha)", "[02] Cubique Faces Centrées", "Ca", 0, 850, 1.55, DossierCristalMetallique, 13, 558, 558, 558.0, 90, 90, 90, 1, 0, "0,0,0,1#Ca,m,197,0,0,0", "");
            // This row and the next share identifier 14 and every value except the name and the
            // integer after the Dossier constant, which is 27 here and 25 below. The same 27/25
            // pair separates the two hexagonal compact lattice models at the end, so a change to
            // one zinc row usually belongs in both.
            createAndAdd(14, "Zinc (base hexagonale)", "[03] Hexagonal Compact", "Zn", 0, 419, 7.13, DossierCristalMetallique, 27, 266, 266, 495.0, 90, 90, 60, 1, 0, "0,0,0,1#Zn,m,139,0,0,0", "");
            createAndAdd(14, "Zinc", "[03] Hexagonal Compact", "Zn", 0, 419, 7.13, DossierCristalMetallique, 25, 266, 266, 495.0, 90, 90, 60, 1, 0, "0,0,0,1#Zn,m,139,0,0,0", "");
            createAndAdd(15, "Calcium (beta)", "[03] Hexagonal Compact", "Ca", 0, 842, 1.55, DossierCristalMetallique, 25, 398, 398, 652.0, 90, 90, 60, 1, 0, "0,0,0,1#Ca,m,197,0,0,0", "");
            createAndAdd(16, "Zirconium (alpha)", "[03] Hexagonal Compact", "Zr", 0, 1750, 6.49, DossierCristalMetallique, 25, 323, 323, 515.0, 90, 90, 60, 1, 0, "0,0,0,1#Zr,m,160,0,0,0", "");
            createAndAdd(17, "Cadmium", "[03] Hexagonal Compact", "Cd", 0, 3209, 8.65, DossierCristalMetallique, 25, 298, 298, 562.0, 90, 90, 60, 1, 0, "0,0,0,1#Cd,m,156,0,0,0", "");
            createAndAdd(18, "Magnésium", "[03] Hexagonal Compact", "Mg", 0, 650, 1.74, DossierCristalMetallique, 25, 321, 321, 521.0, 90, 90, 60, 1, 0, "0,0,0,1#Mg,m,160,0,0,0", "");
            // First row with a non-empty second string. Each of its '$' groups reads symbol, tag,
            // value, count, and then that many x,y,z triples after '#'. Sb5+ lists 4 triples and
            // O2- lists 12, which makes two groups: the 2 passed just before the strings. The
            // first string has two segments, which matches the other 2.
            createAndAdd(19, "Structure trirutile : ZnSb2O6", "[04] Grandeur CsCl et dérivés", "ZnSb2O6", 0, 0, 0, DossierCristalIonique, 31, 466, 466, 924.0, 90, 90, 90, 2, 2, "0,0,0,1#Zn2+,c1,74,0,0,0$0.5,0.5,0.5,1#Zn2+,c1,74,0,0,0", "Sb5+,c2,81,4#0,0,.333#.5,.5,.833#0,0,.667#.5,.5,.167$O2-,a,140,12#.303,.303,0#.803,.197,.5#.697,.697,0,#.197,.803,.5#.303,.303,.328#.697,.697,.328#.803,.197,.828#.197,.803,.828#.697,.697,.672#.303,.303,.672#.197,.803,.172#.803,.197,.172");
            // Cuprite layout: the first string puts O2- at the origin and at the cell centre, and
            // the one Cu+ group lists 4 triples at quarter positions. The Ag2O and Pb2O rows
            // repeat this layout and change only the symbol, value and cell length.
            createAndAdd(20, "Structure cuprite : Cu2O", "[04] Grandeur CsCl et dérivés", "Cu2O", 0, 0, 0, DossierCristalIonique, 100, 427, 427, 427.0, 90, 90, 90, 2, 1, "0,0,0,1#O2-,a,140,0,0,0$0.5,0.5,0.5,1#O2-,a,140,0,0,0", "Cu+,c,96,4#0.25,0.25,0.25#0.75,0.75,0.25#0.75,0.25,0.75#0.25,0.75,0.75");
            createAndAdd(21, "Alliage AgCd (beta)", "[04] Grandeur CsCl et dérivés", "AgCd", 0, 0, 0, DossierCristalMetallique, 100, 333, 333, 333.0, 90, 90, 90, 2, 0, "0,0,0,1#Ag,m1,144,0,0,0$0.5,0.5,0.5,1#Cd,m2,162,0,0,0", "");
            createAndAdd(22, "Alliage AlFe", "[04] Grandeur CsCl et dérivés", "AlFe", 0, 0, 0, DossierCristalMetallique, 100, 290, 290, 290.0, 90, 90, 90, 2, 0, "0,0,0,1#Al,m1,143,0,0,0$0.5,0.5,0.5,1#Fe,m2,124,0,0,0", "");
            createAndAdd(23, "Alliage BaCd", "[04] Grandeur CsCl et dérivés", "BaCd", 0, 0, 0, DossierCristalMetallique, 100, 421, 421, 421.0, 90, 90, 90, 2, 0, "0,0,0,1#Ba,m1,217,0,0,0$0.5,0.5,0.5,1#Cd,m2,162,0,0,0", "");
            createAndAdd(24, "Alliage CoFe", "[04] Grandeur CsCl et dérivés", "CoFe", 0, 0, 0, DossierCristalMetallique, 100, 286, 286, 286.0, 90, 90, 90, 2, 0, "0,0,0,1#Co,m1,125,0,0,0$0.5,0.5,0.5,1#Fe,m2,124,0,0,0", "");
            createAndAdd(25, "Bromure de césium", "[04] Grandeur CsCl et dérivés", "CsBr", 0, 0, 0, DossierCristalIonique, 100, 429, 429, 429.0, 90, 90, 90, 2, 0, "0,0,0,1#Br-,a,195,0,0,0$0.5,0.5,0.5,1#Cs+,c,169,0,0,0", "");
            createAndAdd(26, "Chlorure de césium", "[04] Grandeur CsCl et dérivés", "CsCl", 0, 0, 0, DossierCristalIonique, 100, 412, 412, 412.0, 90, 90, 90, 2, 0, "0,0,0,1#Cl-,a,181,0,0,0$0.5,0.5,0.5,1#Cs+,c,169,0,0,0", "");
            // Each triple in this row carries a fourth value of 1, whereas the neighbouring
            // cuprite rows use plain three-value triples.
            createAndAdd(27, "Structure cuprite : Ag2O", "[04] Grandeur CsCl et dérivés", "Ag20", 0, 0, 0, DossierCristalIonique, 100, 472, 472, 472.0, 90, 90, 90, 2, 1, "0,0,0,1#O2-,a,140,0,0,0$0.5,0.5,0.5,1#O2-,a,140,0,0,0", "Ag+,c,126,4#0.25,0.25,0.25,1#0.75,0.75,0.25,1#0.75,0.25,0.75,1#0.25,0.75,0.75,1");
            createAndAdd(28, "Structure cuprite : Pb2O", "[04] Grandeur CsCl et dérivés", "Pb2O", 0, 0, 0, DossierCristalIonique, 100, 538, 538, 538.0, 90, 90, 90, 2, 1, "0,0,0,1#O2-,a,140,0,0,0$0.5,0.5,0.5,1#O2-,a,140,0,0,0", "Pb+,c,84,4#0.25,0.25,0.25#0.75,0.75,0.25#0.75,0.25,0.75#0.25,0.75,0.75");
            createAndAdd(29, "Structure rutile : TiO2", "[04] Grandeur CsCl et dérivés", "TiO2", 0, 0, 0, DossierCristalIonique, 31, 460, 460, 296.0, 90, 90, 90, 2, 1, "0,0,0,1#Ti4+,c,68,0,0,0$0.5,0.5,0.5,1#Ti4+,c,68,0,0,0", "O2-,a,140,4#.3,.3,0#.7,.7,0#.8,.2,.5#.2,.8,.5");
            createAndAdd(30, "Structure rutile : GeO2", "[04] Grandeur CsCl et dérivés", "GeO2", 0, 0, 0, DossierCristalIonique, 31, 440, 440, 286.0, 90, 90, 90, 2, 1, "0,0,0,1#Ge4+,c,53,0,0,0$0.5,0.5,0.5,1#Ge4+,c,53,0,0,0", "O2-,a,140,4#.3,.3,0#.7,.7,0#.8,.2,.5#.2,.8,.5");
            createAndAdd(31, "Structure rutile : PbO2", "[04] Grandeur CsCl et dérivés", "PbO2", 0, 0, 0, DossierCristalIonique, 31, 495, 495, 338.0, 90, 90, 90, 2, 1, "0,0,0,1#Pb4+,c,84,0,0,0$0.5,0.5,0.5,1#Pb4+,c,84,0,0,0", "O2-,a,140,4#.3,.3,0#.7,.7,0#.8,.2,.5#.2,.8,.5");
            createAndAdd(32, "Iodure de césium", "[04] Grandeur CsCl et dérivés", "CsI", 0, 0, 0, DossierCristalIonique, 100, 457, 457, 457.0, 90, 90, 90, 2, 0, "0,0,0,1#I-,a,216,0,0,0$0.5,0.5,0.5,1#Cs+,c,169,0,0,0", "");
            createAndAdd(33, "Oxyde de zirconium (II)", "[05] Grandeur NaCl et dérivés", "ZrO", 0, 0, 0, DossierCristalIonique, 101, 462, 462, 462.0, 90, 90, 90, 2, 0, "0,0,0,1#O2-,a,126,0,0,0$0.5,0,0,1#Zr2+,c,98,0,0,0", "");
            createAndAdd(34, "Oxyde de fer(II)", "[05] Grandeur NaCl et dérivés", "FeO", 0, 0, 0, DossierCristalIonique, 101, 429, 429, 429.0, 90, 90, 90, 2, 0, "0,0,0,1#O2-,a,126,0,0,0$0.5,0,0,1#Fe2+,c,83,0,0,0", "");
            // Four segments, so the count before the strings is 4. Tags m1, m2 and m3 go with Mn,
            // Al and Cu, and both Cu segments, at .25 and .75, reuse m3.
            createAndAdd(35, "Alliage : Cu2AlMn", "[05] Grandeur NaCl et dérivés", "Cu2AlMn", 0, 0, 0, DossierCristalMetallique, 13, 636, 636, 636.0, 90, 90, 90, 4, 0, "0,0,0,1#Mn,m1,131,0,0,0$.5,0,0,1#Al,m2,143,0,0,0$.25,.25,.25,1#Cu,m3,128,0,0,0$.75,.75,.75,1#Cu,m3,128,0,0,0", "");
            // The segment at .5,0,0 has count 2 and holds two C entries with offsets 0,0,77 and
            // 0,0,-77. A grouped segment therefore places its entries symmetrically around one
            // position instead of giving each its own fractional coordinates.
            createAndAdd(36, "Carbure de calcium", "[05] Grandeur NaCl et dérivés", "CaC2", 0, 0, 0, DossierCristalMoleculaire, 53, 363, 363, 604.0, 90, 90, 90, 2, 0, "0,0,0,1#Ca,m1,180,0,0,0$.5,0,0,2#C,m2,70,0,0,77#C,m2,70,0,0,-77", "");
            createAndAdd(37, "Sulfure de plomb", "[05] Grandeur NaCl et dérivés", "PbS", 0, 0, 0, DossierCristalIonique, 101, 594, 594, 594.0, 90, 90, 90, 2, 0, "0,0,0,1#S2-,a,184,0,0,0$0.5,0,0,1#Pb2+,c,132,0,0,0", "");
            // Pyrite puts only Fe in the first string, which gives a segment count of 1. All eight
            // S positions form one second-string group of 8 triples, so both counts are 1.
            createAndAdd(39, "Structure pyrite : FeS2", "[05] Grandeur NaCl et dérivés", "FeS2", 0, 0, 0, DossierCristalIonique, 13, 541, 541, 541.0, 90, 90, 90, 1, 1, "0,0,0,1#Fe,m1,140,0,0,0", "S,m2,100,8#.386,.386,.386#.886,.114,.614#.614,.886,.114#.114,.614,.886#.614,.614,.614#.114,.886,.386#.386,.114,.886#.886,.386,.114");
            createAndAdd(40, "Oxyde de manganèse (II)", "[05] Grandeur NaCl et dérivés", "MnO", 0, 0, 0, DossierCristalIonique, 101, 444, 444, 444.0, 90, 90, 90, 2, 0, "0,0,0,1#O2-,a,126,0,0,0$0.5,0,0,1#Mn2+,c,91,0,0,0", "");
            createAndAdd(41, "Chlorure de sodium", "[05] Grandeur NaCl et dérivés", "NaCl", 0, 0, 0, DossierCristalIonique, 101, 564, 564, 564.0, 90, 90, 90, 2, 0, "0,0,0,1#Cl-,a,181,0,0,0$0.5,0,0,1#Na+,c,95,0,0,0", "");
            createAndAdd(42, "Bromure de sodium", "[05] Grandeur NaCl et dérivés", "NaBr", 0, 0, 0, DossierCristalIonique, 101, 597, 597, 597.0, 90, 90, 90, 2, 0, "0,0,0,1#Br-,a,195,0,0,0$0.5,0,0,1#Na+,c,95,0,0,0", "");
            createAndAdd(43, "Iodure de sodium", "[05] Grandeur NaCl et dérivés", "NaI", 0, 0, 0, DossierCristalIonique, 101, 647, 647, 647.0, 90, 90, 90, 2, 0, "0,0,0,1#I-,a,216,0,0,0$0.5,0,0,1#Na+,c,95,0,0,0", "");
            // The tag position here holds the numbers 1256 and 128 instead of a letter code, just
            // as the lattice models below hold 16711680 there. That field is not always a letter
            // code in this table.
            createAndAdd(44, "Alliage AsSn", "[05] Grandeur NaCl et dérivés", "AsSn", 0, 0, 0, DossierCristalMetallique, 101, 573, 573, 573.0, 90, 90, 90, 2, 0, "0,0,0,1#Sn,1256,150,0,0,0$0.5,0,0,1#As,128,135,0,0,0", "");
            createAndAdd(45, "Oxyde de magnésium", "[05] Grandeur NaCl et dérivés", "MgO", 0, 0, 0, DossierCristalIonique, 101, 421, 421, 421.0, 90, 90, 90, 2, 0, "0,0,0,1#O2-,a,126,0,0,0$0.5,0,0,1#Mg2+,c,65,0,0,0", "");
            createAndAdd(46, "Oxyde de calcium", "[05] Grandeur NaCl et dérivés", "CaO", 0, 0, 0, DossierCristalIonique, 101, 481, 481, 481.0, 90, 90, 90, 2, 0, "0,0,0,1#O2-,a,126,0,0,0$0.5,0,0,1#Ca2+,c,99,0,0,0", "");
            createAndAdd(47, "Sulfure de manganèse", "[05] Grandeur NaCl et dérivés", "MnS", 0, 0, 0, DossierCristalIonique, 101, 522, 522, 522.0, 90, 90, 90, 2, 0, "0,0,0,1#S2-,a,184,0,0,0$0.5,0,0,1#Mn2+,c,91,0,0,0", "");
            createAndAdd(48, "Oxyde de baryum", "[05] Grandeur NaCl et dérivés", "BaO", 0, 0, 0, DossierCristalIonique, 101, 552, 552, 552.0, 90, 90, 90, 2, 0, "0,0,0,1#O2-,a,126,0,0,0$0.5,0,0,1#Ba2+,c,135,0,0,0", "");
            createAndAdd(49, "Chlorure d'argent", "[05] Grandeur NaCl et dérivés", "AgCl", 0, 0, 0, DossierCristalIonique, 101, 555, 555, 555.0, 90, 90, 90, 2, 0, "0,0,0,1#Cl-,a,181,0,0,0$0.5,0,0,1#Ag+,c,126,0,0,0", "");
            createAndAdd(50, "Hydrure de sodium", "[05] Grandeur NaCl et dérivés", "NaH", 0, 0, 0, DossierCristalIonique, 101, 488, 488, 488.0, 90, 90, 90, 2, 0, "0,0,0,1#H-,a,208,0,0,0$0.5,0,0,1#Na+,c,95,0,0,0", "");
            createAndAdd(51, "Hydrure de lithium", "[05] Grandeur NaCl et dérivés", "LiH", 0, 0, 0, DossierCristalIonique, 101, 408, 408, 408.0, 90, 90, 90, 2, 0, "0,0,0,1#H-,a,208,0,0,0$0.5,0,0,1#Li+,c,60,0,0,0", "");
            createAndAdd(52, "Hydrure de potassium", "[05] Grandeur NaCl et dérivés", "KH", 0, 0, 0, DossierCristalIonique, 101, 570, 570, 570.0, 90, 90, 90, 2, 0, "0,0,0,1#H-,a,208,0,0,0$0.5,0,0,1#K+,c,133,0,0,0", "");
            createAndAdd(53, "Chlorure de lithium", "[05] Grandeur NaCl et dérivés", "LiCl", 0, 0, 0, DossierCristalIonique, 101, 513, 513, 513.0, 90, 90, 90, 2, 0, "0,0,0,1#Cl-,a,181,0,0,0$0.5,0,0,1#Li+,c,60,0,0,0", "");
            createAndAdd(54, "Bromure de potassium", "[05] Grandeur NaCl et dérivés", "KBr", 0, 0, 0, DossierCristalIonique, 101, 660, 660, 660.0, 90, 90, 90, 2, 0, "0,0,0,1#Br-,a,195,0,0,0$0.5,0,0,1#K+,c,133,0,0,0", "");
            createAndAdd(55, "Chlorure de potassium", "[05] Grandeur NaCl et dérivés", "KCl", 0, 0, 0, DossierCristalIonique, 101, 629, 629, 629.0, 90, 90, 90, 2, 0, "0,0,0,1#Cl-,a,181,0,0,0$0.5,0,0,1#K+,c,133,0,0,0", "");
            // In this block the first segment has count 0 even though one O2- entry follows it,
            // while the second segment uses 1. Each blende row below repeats this 0-then-1
            // pattern.
            createAndAdd(56, "Oxyde de zinc (blende)", "[06] Grandeur Blende et dérivés", "ZnO", 0, 0, 0, DossierCristalIonique, 102, 462, 462, 462.0, 90, 90, 90, 2, 0, "0,0,0,0#O2-,a,126,0,0,0$0.25,0.25,0.25,1#Zn2+,c,74,0,0,0", "");
            // This row's C entry has five fields after the symbol where its neighbours have six.
            createAndAdd(57, "SiC (beta)", "[06] Grandeur Blende et dérivés", "SiC", 0, 0, 0, DossierCristalMetallique, 102, 436, 436, 436.0, 90, 90, 90, 2, 0, "0,0,0,0#Si,m1,117,0,0,0$0.25,0.25,0.25,1#C,m2,74,0,0", "");
            createAndAdd(58, "Alliage : AsGa", "[06] Grandeur Blende et dérivés", "AsGa", 0, 1280, 0, DossierCristalMetallique, 102, 566, 566, 566.0, 90, 90, 90, 2, 0, "0,0,0,0#As,m1,141,0,0,0$0.25,0.25,0.25,1#Ga,m2,131,0,0,0", "");
            // The second segment has count 5: one Si4+ entry with zero offsets and four O2-
            // entries at ±62, ±62, ±86. The four offsets add up to zero on each axis, so the group
            // is centred on the segment position.
            createAndAdd(59, "Cristobalite : SiO2", "[06] Grandeur Blende et dérivés", "SiO2", 0, 0, 0, DossierCristalIonique, 102, 497, 497, 693.0, 90, 90, 90, 2, 0, "0,0,0,1#Si4+,c,117,0,0,0$.25,.25,.25,5#Si4+,c,117,0,0,0#O2-,a,126,-62,-62,86#O2-,a,126,62,62,86#O2-,a,126,62,-62,-86#O2-,a,126,-62,62,-86", "");
            createAndAdd(60, "Alliage : AlAs", "[06] Grandeur Blende et dérivés", "AlAs", 0, 1600, 0, DossierCristalMetallique, 102, 566, 566, 566.0, 90, 90, 90, 2, 0, "0,0,0,0#Al,m1,143,0,0,0$0.25,0.25,0.25,1#As,m2,141,0,0,0", "");
            createAndAdd(61, "Chlorure cuivreux (blende)", "[06] Grandeur Blende et dérivés", "CuCl", 0, 0, 0, DossierCristalIonique, 102, 540, 540, 540.0, 90, 90, 90, 2, 0, "0,0,0,0#Cl-,a,181,0,0,0$0.25,0.25,0.25,1#Cu+,c,96,0,0,0", "");
            createAndAdd(62, "Iodure cuivreux", "[06] Grandeur Blende et dérivés", "CuI", 0, 0, 0, DossierCristalIonique, 102, 615, 615, 615.0, 90, 90, 90, 2, 0, "0,0,0,0#I-,a,216,0,0,0$0.25,0.25,0.25,1#Cu+,c,96,0,0,0", "");
            createAndAdd(63, "Sulfure de zinc (blende)", "[06] Grandeur Blende et dérivés", "ZnS", 0, 0, 0, DossierCristalIonique, 102, 541, 541, 541.0, 90, 90, 90, 2, 0, "0,0,0,0#S2-,a,184,0,0,0$0.25,0.25,0.25,1#Zn2+,c,74,0,0,0", "");
            createAndAdd(64, "Sulfure de cadmium (blende)", "[06] Grandeur Blende et dérivés", "CdS", 0, 0, 0, DossierCristalIonique, 102, 583, 583, 583.0, 90, 90, 90, 2, 0, "0,0,0,0#S2-,a,184,0,0,0$0.25,0.25,0.25,1#Cd2+,c,97,0,0,0", "");
            createAndAdd(65, "Iodure d'argent (blende)", "[06] Grandeur Blende et dérivés", "AgI", 0, 0, 0, DossierCristalIonique, 102, 647, 647, 647.0, 90, 90, 90, 2, 0, "0,0,0,0#I-,a,216,0,0,0$0.25,0.25,0.25,1#Ag+,c,126,0,0,0", "");
            // Würtzite rows use the angles 90, 90, 60, put the anion at the origin and the cation
            // segment at 0,0,.375, and keep the third length larger than the first two (here 626
            // against 382).
            createAndAdd(66, "Sulfure de zinc (würtzite)", "[07] Grandeur würtzite et dérivés", "ZnS", 0, 0, 0, DossierCristalIonique, 103, 382, 382, 626.0, 90, 90, 60, 2, 0, "0,0,0,1#S2-,a,184,0,0,0$0,0,.375,1#Zn2+,c,74,0,0,0", "");
            createAndAdd(67, "Sulfure de cadmium (würtzite)", "[07] Grandeur würtzite et dérivés", "CdS", 0, 0, 0, DossierCristalIonique, 103, 413, 413, 671.0, 90, 90, 60, 2, 0, "0,0,0,1#S2-,a,184,0,0,0$0,0,.375,1#Cd2+,c,97,0,0,0", "");
            createAndAdd(68, "Oxyde de zinc (würtzite)", "[07] Grandeur würtzite et dérivés", "ZnO", 0, 0, 0, DossierCristalIonique, 103, 325, 325, 521.0, 90, 90, 60, 2, 0, "0,0,0,1#O2-,a,126,0,0,0$0,0,.375,1#Zn2+,c,74,0,0,0", "");
            createAndAdd(69, "Oxyde de beryllium", "[07] Grandeur würtzite et dérivés", "BeO", 0, 0, 0, DossierCristalIonique, 103, 270, 270, 438.0, 90, 90, 60, 2, 0, "0,0,0,1#O2-,a,126,0,0,0$0,0,.375,1#Be2+,c,31,0,0,0", "");
            createAndAdd(70, "Chlorure cuivreux (würtzite)", "[07] Grandeur würtzite et dérivés", "CuI", 0, 0, 0, DossierCristalIonique, 103, 391, 391, 642.0, 90, 90, 60, 2, 0, "0,0,0,1#Cl-,a,181,0,0,0$0,0,.375,1#Cu+,c,96,0,0,0", "");
            createAndAdd(71, "Carbure de silicium : SiC (alpha)", "[07] Grandeur würtzite et dérivés", "SiC", 0, 0, 0, DossierCristalMetallique, 103, 308, 308, 505.0, 90, 90, 60, 2, 0, "0,0,0,1#Si,m1,117,0,0,0$0,0,.375,1#C,m2,74,0,0,0", "");
            createAndAdd(72, "Iodure d'argent (würtzite)", "[07] Grandeur würtzite et dérivés", "AgI", 0, 0, 0, DossierCristalIonique, 103, 459, 459, 751.0, 90, 90, 60, 2, 0, "0,0,0,1#I-,a,216,0,0,0$0,0,.375,1#Ag+,c,126,0,0,0", "");
            // Fluorine-type rows have three segments: one species at the origin and the other at
            // .25,.25,.25 and .75,.25,.25. That is why the count before the strings is 3
            // throughout this block.
            createAndAdd(73, "Oxyde de potassium", "[08] Grandeur fluorine et dérivés", "K2O", 0, 0, 0, DossierCristalIonique, 104, 645, 645, 645.0, 90, 90, 90, 3, 0, "0,0,0,1#O2-,a,126,0,0,0$0.25,0.25,0.25,1#K+,c,133,0,0,0$0.75,0.25,0.25,1#K+,c,133,0,0,0", "");
            createAndAdd(74, "Sulfure de sodium", "[08] Grandeur fluorine et dérivés", "Na2S", 0, 0, 0, DossierCristalIonique, 104, 653, 653, 653.0, 90, 90, 90, 3, 0, "0,0,0,1#S2-,a,184,0,0,0$0.25,0.25,0.25,1#Na+,c,95,0,0,0$0.75,0.25,0.25,1#Na+,c,95,0,0,0", "");
            createAndAdd(75, "Sulfure de potassium", "[08] Grandeur fluorine et dérivés", "K2S", 0, 0, 0, DossierCristalIonique, 104, 739, 739, 739.0, 90, 90, 90, 3, 0, "0,0,0,1#S2-,a,184,0,0,0$0.25,0.25,0.25,1#K+,c,133,0,0,0$0.75,0.25,0.25,1#K+,c,133,0,0,0", "");
            // The first segment groups seven entries: Pt4+ with zero offsets, plus six Cl- entries
            // at +244 or -244 along a single axis each. Adding the two K+ segments gives the
            // segment count of 3.
            createAndAdd(76, "Structure K2PtCl6", "[08] Grandeur fluorine et dérivés", "K2PtCl6", 0, 0, 0, DossierCristalIonique, 104, 976, 976, 976.0, 90, 90, 90, 3, 0, "0,0,0,7#Pt4+,c1,65,0,0,0#Cl-,a,181,244,0,0#Cl-,a,181,-244,0,0#Cl-,a,181,0,244,0#Cl-,a,181,0,-244,0#Cl-,a,181,0,0,244#Cl-,a,181,0,0,-244$0.25,0.25,0.25,1#K+,c2,133,0,0,0$0.75,0.25,0.25,1#K+,c2,133,0,0,0", "");
            createAndAdd(77, "Oxyde de sodium", "[08] Grandeur fluorine et dérivés", "Na2O", 0, 0, 0, DossierCristalIonique, 104, 556, 556, 556.0, 90, 90, 90, 3, 0, "0,0,0,1#O2-,a,126,0,0,0$0.25,0.25,0.25,1#Na+,c,95,0,0,0$0.75,0.25,0.25,1#Na+,c,95,0,0,0", "");
            createAndAdd(78, "Alliage : AgAsMg", "[08] Grandeur fluorine et dérivés", "AgAsMg", 0, 0, 0, DossierCristalMetallique, 104, 624, 624, 624.0, 90, 90, 90, 3, 0, "0,0,0,1#As, m1,141,0,0,0$.25,.25,.25,1#Ag,m1,144,0,0,0$.75,.25,.25,1#Mg,m2,160,0,0,0", "");
            createAndAdd(79, "Fluorine", "[08] Grandeur fluorine et dérivés", "CaF2", 0, 0, 0, DossierCristalIonique, 104, 546, 546, 546.0, 90, 90, 90, 3, 0, "0,0,0,1#Ca2+,c,99,0,0,0$0.25,0.25,0.25,1#F-,a,136,0,0,0$0.75,0.25,0.25,1#F-,a,136,0,0,0", "");
            createAndAdd(80, "Alliage : Al2Au", "[08] Grandeur fluorine et dérivés", "Al2Au", 0, 0, 0, DossierCristalMetallique, 104, 601, 601, 601.0, 90, 90, 90, 3, 0, "0,0,0,1#Au,m1,144,0,0,0$0.25,0.25,0.25,1#Al,m2,143,0,0,0$0.75,0.25,0.25,1#Al,m2,143,0,0,0", "");
            createAndAdd(81, "Fluorure de baryum", "[08] Grandeur fluorine et dérivés", "BaF2", 0, 0, 0, DossierCristalIonique, 104, 620, 620, 620.0, 90, 90, 90, 3, 0, "0,0,0,1#Ba2+,c,135,0,0,0$0.25,0.25,0.25,1#F-,a,136,0,0,0$0.75,0.25,0.25,1#F-,a,136,0,0,0", "");
            createAndAdd(82, "Chlorure de strontium", "[08] Grandeur fluorine et dérivés", "SrCl2", 0, 0, 0, DossierCristalIonique, 104, 698, 698, 698.0, 90, 90, 90, 3, 0, "0,0,0,1#Sr2+,c,113,0,0,0$0.25,0.25,0.25,1#Cl-,a,181,0,0,0$0.75,0.25,0.25,1#Cl-,a,181,0,0,0", "");
            createAndAdd(83, "Oxyde d'uranium", "[08] Grandeur fluorine et dérivés", "UO2", 0, 0, 0, DossierCristalIonique, 104, 547, 547, 547.0, 90, 90, 90, 3, 0, "0,0,0,1#U4+,c,105,0,0,0$0.25,0.25,0.25,1#O2-,a,126,0,0,0$0.75,0.25,0.25,1#O2-,a,126,0,0,0", "");
            // Four segments: Re6+ at the origin and one O2- at the midpoint of each axis (.5 on x,
            // y or z alone). The CaTiO3-type rows below add a cation at the cell centre as a fifth
            // segment, which raises the count to 5.
            createAndAdd(84, "Grandeur ReO3", "[09] Structures type perovskyte et apparentées", "ReO3", 0, 0, 0, DossierCristalIonique, 1, 375, 375, 375.0, 90, 90, 90, 4, 0, "0,0,0,1#Re6+,c,60,0,0,0$.5,0,0,1#O2-,a,126,0,0,0$0,.5,0,1#O2-,a,126,0,0,0$0,0,.5,1#O2-,a,126,0,0,0", "");
            createAndAdd(85, "Grandeur CaTiO3 : KIO3", "[09] Structures type perovskyte et apparentées", "KIO3", 0, 0, 0, DossierCristalIonique, 1, 892, 892, 892.0, 90, 90, 90, 5, 0, "0,0,0,1#K+,c1,133,0,0,0$.5,.5,.5,1#I5+,c2,62,0,0,0$.5,0,0,1#O2-,a,126,0,0,0$0,.5,0,1#O2-,a,126,0,0,0$0,0,.5,1#O2-,a,126,0,0,0", "");
            // Unlike the other rows in this block, the three lengths all differ (538, 764, 544).
            // The integer after the Dossier constant is 5, the same value the orthorhombic lattice
            // model uses.
            createAndAdd(86, "Grandeur CaTiO3 : CaTiO3", "[09] Structures type perovskyte et apparentées", "CaTiO3", 0, 0, 0, DossierCristalIonique, 5, 538, 764, 544.0, 90, 90, 90, 5, 0, "0,0,0,1#Ca2+,c1,99,0,0,0$.5,.5,.5,1#Ti4+,c2,68,0,0,0$.5,0,0,1#O2-,a,126,0,0,0$0,.5,0,1#O2-,a,126,0,0,0$0,0,.5,1#O2-,a,126,0,0,0", "");
            createAndAdd(87, "Grandeur PbO", "[09] Structures type perovskyte et apparentées", "PbO", 0, 0, 0, DossierCristalIonique, 3, 395, 395, 499.0, 90, 90, 90, 4, 0, "0,0,0,1#O2-,a,126,0,0,0$.5,.5,0,1#O2-,a,126,0,0,0$.5,0,.25,1#Pb2+,c,132,0,0,0$0,.5,.75,1#Pb2+,c,132,0,0,0", "");
            createAndAdd(88, "Grandeur Cu3Au", "[09] Structures type perovskyte et apparentées", "Cu3Au", 0, 0, 0, DossierCristalMetallique, 1, 375, 375, 375.0, 90, 90, 90, 4, 0, "0,0,0,1#Au,m1,134,0,0,0$0.5,0.5,0,1#Cu,m2,135,0,0,0$0.5,0,0.5,1#Cu,m2,135,0,0,0$0,0.5,0.5,1#Cu,m2,135,0,0,0", "");
            createAndAdd(89, "Grandeur CaTiO3 : BaTiO3", "[09] Structures type perovskyte et apparentées", "BaTiO3", 0, 0, 0, DossierCristalIonique, 3, 399, 399, 403.0, 90, 90, 90, 5, 0, "0,0,0,1#Ba2+,c1,135,0,0,0$.5,.5,.5,1#Ti4+,c2,68,0,0,0$.5,0,0,1#O2-,a,126,0,0,0$0,.5,0,1#O2-,a,126,0,0,0$0,0,.5,1#O2-,a,126,0,0,0", "");
            // Four segments: two Ni at 0,0,0 and 0,0,.5, and two As at .333,.333,.25 and
            // .667,.667,.75, all with the 90, 90, 60 angles. The BiMn, FeS and CoS rows keep these
            // positions and change only symbols, values and lengths.
            createAndAdd(90, "NiAs", "[10] Structure type NiAs et dérivées", "NiAs", 0, 0, 0, DossierCristalMetallique, 2, 362, 362, 503.0, 90, 90, 60, 4, 0, "0,0,0,1#Ni,m1,124,0,0,0$0,0,.5,1#Ni,m1,124,0,0,0$.333,.333,.25,1#As,m2,141,0,0,0$.667,.667,.75,1#As,m2,141,0,0,0", "");
            createAndAdd(91, "BiMn", "[10] Structure type NiAs et dérivées", "BiMn", 0, 0, 0, DossierCristalMetallique, 2, 427, 427, 615.0, 90, 90, 60, 4, 0, "0,0,0,1#Bi,m1,165,0,0,0$0,0,.5,1#Bi,m1,165,0,0,0$.333,.333,.25,1#Mn,m2,135,0,0,0$.667,.667,.75,1#Mn,m2,135,0,0,0", "");
            createAndAdd(92, "Sulfure de fer : FeS (beta)", "[10] Structure type NiAs et dérivées", "FeS", 0, 0, 0, DossierCristalIonique, 2, 345, 345, 588.0, 90, 90, 60, 4, 0, "0,0,0,1#S2-,a,184,0,0,0$0,0,.5,1#S2-,a,184,0,0,0$.333,.333,.25,1#Fe2+,c,83,0,0,0$.667,.667,.75,1#Fe2+,c,83,0,0,0", "");
            createAndAdd(93, "Sulfure de cobalt : CoS", "[10] Structure type NiAs et dérivées", "CoS", 0, 0, 0, DossierCristalIonique, 2, 337, 337, 519.0, 90, 90, 60, 4, 0, "0,0,0,1#S2-,a,184,0,0,0$0,0,.5,1#S2-,a,184,0,0,0$.333,.333,.25,1#Co2+,c,82,0,0,0$.667,.667,.75,1#Co2+,c,82,0,0,0", "");
            // The diamond-family rows have a single origin segment and no second-string groups,
            // the same string shape as the one-atom metal rows. They differ from those rows in the
            // integer 201 and the DossierCristalCovalent constant.
            createAndAdd(94, "Diamant", "[12] Grandeur diamant", "C", 0, 0, 0, DossierCristalCovalent, 201, 357, 357, 357.0, 90, 90, 90, 1, 0, "0,0,0,1#C,m,77,0,0,0", "");
            createAndAdd(95, "Germanium", "[12] Grandeur diamant", "Ge", 0, 937, 0, DossierCristalCovalent, 201, 566, 566, 566.0, 90, 90, 90, 1, 0, "0,0,0,1#Ge,m,122,0,0,0", "");
            createAndAdd(96, "Silicium", "[12] Grandeur diamant", "Si", 0, 1420, 0, DossierCristalCovalent, 201, 543, 543, 543.0, 90, 90, 90, 1, 0, "0,0,0,1#Si,m,117,0,0,0", "");
            // The segments here use a shorter form: position x,y,z, then '#' and symbol, tag,
            // value, with no per-segment count and no offsets. Twelve such segments give the count
            // 12.
            createAndAdd(97, "Grandeur CuAl2", "[13] Structures type graphite et apparentées", "CuAl2", 0, 0, 0, DossierCristalMetallique, 3, 607, 607, 487.0, 90, 90, 90, 12, 0, "0,0,.25#Cu,m1,128$0,0,.75#Cu,m1,128$.5,.5,.25#Cu,m1,128$.5,.5,.75#Cu,m1,128$.167,.667,0#Al,m2,143$.833,.333,0#Al,m2,143$.667,.833,0#Al,m2,143$.333,.166,0#Al,m2,143$.666,.166,.5#Al,m2,143$.333,.833,.5#Al,m2,143$.166,.333,.5#Al,m2,143$.833,.667,.5#Al,m2,143", "");
            // Graphite uses the integer 200 and the 90, 90, 60 angles with a single origin
            // segment. Its third length (670) is much larger than the first two (246).
            createAndAdd(98, "Graphite", "[13] Structures type graphite et apparentées", "C", 0, 0, 0, DossierCristalCovalent, 200, 246, 246, 670.0, 90, 90, 60, 1, 0, "0,0,0,1#C,m,77,0,0,0", "");
            // Identifier 99 carries label [14], while the rows from identifier 100 on carry [11].
            // Identifier order and label order are independent of each other.
            createAndAdd(99, "Carbure de tungstène", "[14] Grandeur carbure de tungstène", "WC", 0, 0, 0, DossierCristalMetallique, 2, 291, 291, 284.0, 90, 90, 60, 2, 0, "0,0,0,1#W,m1,137,0,0,0$.333,.333,.5,1#C,m2,77,0,0,0", "");
            createAndAdd(100, "Iodure de cadmium", "[11] Grandeur iodure de cadmium et dérivés", "CdI2", 0, 0, 0, DossierCristalIonique, 2, 424, 424, 684.0, 90, 90, 60, 3, 0, "0,0,0,1#Cd2+,c,97,0,0,0$.333,.333,.25,1#I-,a,216,0,0,0$.667,.667,.75,1#I-,a,216,0,0,0", "");
            createAndAdd(101, "Bromure de fer II", "[11] Grandeur iodure de cadmium et dérivés", "FeBr2", 0, 0, 0, DossierCristalIonique, 2, 374, 374, 617.0, 90, 90, 60, 3, 0, "0,0,0,1#Fe2+,c,83,0,0,0$.333,.333,.25,1#Br-,a,195,0,0,0$.667,.667,.75,1#Br-,a,195,0,0,0", "");
            createAndAdd(102, "Iodure de plomb", "[11] Grandeur iodure de cadmium et dérivés", "PbI2", 0, 0, 0, DossierCristalIonique, 2, 455, 455, 698.0, 90, 90, 60, 3, 0, "0,0,0,1#Pb2+,c,132,0,0,0$.333,.333,.25,1#I-,a,216,0,0,0$.667,.667,.75,1#I-,a,216,0,0,0", "");
            createAndAdd(103, "Structure AgB2 (type AlB2)", "[11] Grandeur iodure de cadmium et dérivés", "AgB2", 0, 0, 0, DossierCristalMetallique, 2, 300, 300, 324.0, 90, 90, 60, 3, 0, "0,0,0,1#Ag,m1,144,0,0,0$.333,.333,.5,1#B,m2,100,0,0,0$.667,.667,.5,1#B,m2,100,0,0,0", "");
            createAndAdd(104, "Structure type La2O3", "[11] Grandeur iodure de cadmium et dérivés", "La2O3", 0, 0, 0, DossierCristalIonique, 2, 394, 394, 613.0, 90, 90, 60, 5, 0, "0,0,0,1#O2-,a,126,0,0,0$.333,.333,.25,1#O2-,a,126,0,0,0$.667,.667,.75,1#O2-,a,126,0,0,0$.333,.333,.75,1#La3+,c,115,0,0,0$.667,.667,.25,1#La3+,c,115,0,0,0", "");
            // This is the first row whose formula is the DossierBinaireFactSage_H2O constant and
            // whose fifth argument is nonzero (18). Each of its four segments groups one O entry
            // and two H entries with nonzero offsets such as 0,0,110, so each segment's count is
            // 3. Its label [07] puts it beside the würtzite rows even though it sits after the
            // [11] rows.
            createAndAdd(105, "Modèle glace I", "[07] Grandeur würtzite et dérivés", DossierBinaireFactSage_H2O, 18, 0, 0, DossierCristalMoleculaire, 300, 452, 452, 739.0, 90, 90, 60, 4, 0, "0.000,0.000,0.000,3#O,a,73.000,0.000,0.000,0.000#H,m,37.000,0,0,110#H,m,37.000,60.5,60.5,-22.69$0.333,0.333,0.500,3#O,a,73.000,0.000,0.000,0.000#H,m,37.000,0,0,110#H,m,37.000,-60.5,-60.5,-22.69,.191$0.000,0.000,0.375,3#O,a,73.000,0.000,0.000,0.000#H,m,37.000,60.5,-121,22.69#H,m,37.000,-121,60.5,22.69$0.333,0.333,0.875,3#O,a,73.000,0.000,0.000,0.000#H,m,37.000,-60.5,121,22.69#H,m,37.000,121,-60.5,22.69", "");
            // Identifier 124 is placed between 105 and 106. The second segment groups one O with
            // four H entries: two at ±63.5 and two at ±103.7 on each axis, which gives count 5.
            createAndAdd(124, "Modèle glace diamant", "[12] Grandeur diamant", DossierBinaireFactSage_H2O, 18, 0, 0, DossierCristalMoleculaire, 101, 638, 638, 638.0, 90, 90, 90, 2, 0, "0.000,0.000,0.000,1#O,a,73.000,0.000,0.000,0.000$0.25,0.25,0.25,5#O,a,73.000,0.000,0.000,0.000#H,m,37.000,-63.5,-63.5,-63.5#H,m,37.000,63.5,63.5,-63.5#H,m,37.000,103.7,-103.7,103.7#H,m,37.000,-103.7,103.7,103.7", "");
            // Four face-centred segments. Each holds one C and two O entries whose offsets of
            // ±61.199 are exact negatives on every axis, so the two O entries mirror each other
            // through the C.
            createAndAdd(106, "Modèle carboglace", "[02] Cubique Faces Centrées", "CO2", 44, 0, 0, DossierCristalMoleculaire, 301, 558, 558, 558.0, 90, 90, 90, 4, 0, "0.000,0.000,0.000,3#C,m,57.000,0.000,0.000,0.000#O,a,49.000,61.199,61.199,61.199#O,a,49.000,-61.199,-61.199,-61.199$0.000,0.500,0.500,3#C,m,57.000,0.000,0.000,0.000#O,a,49.000,61.199,-61.199,61.199#O,a,49.000,-61.199,61.199,-61.199$0.500,0.000,0.500,3#C,m,57.000,0.000,0.000,0.000#O,a,49.000,61.199,61.199,-61.199#O,a,49.000,-61.199,-61.199,61.199$0.500,0.500,0.000,3#C,m,57.000,0.000,0.000,0.000#O,a,49.000,61.199,61.199,61.199#O,a,49.000,-61.199,-61.199,-61.199", "");
            createAndAdd(107, "Modèle diiode", "[02] Cubique Faces Centrées", "I2", 253.8, 0, 0, DossierCristalMoleculaire, 302, 725, 977, 478.0, 90, 90, 90, 4, 0, "0.000,0.000,0.000,2#I,m,135.000,0.000,95.459,95.459#I,m,135.000,0.000,-95.459,-95.459$0.500,0.000,0.500,2#I,m,135.000,0.000,95.459,95.459#I,m,135.000,0.000,-95.459,-95.459$0.500,0.500,0.000,2#I,m,135.000,0.000,95.459,-95.459#I,m,135.000,0.000,-95.459,95.459$0.000,0.500,0.500,2#I,m,135.000,0.000,95.459,-95.459#I,m,135.000,0.000,-95.459,95.459", "");
            // The lattice models all use symbol M, the number 16711680 in the tag position and a
            // first length of 100. Only the three cubic models change the entry value: 50 here,
            // 43.301 and 35.355 below. Those values equal 100/2, 100·√3/4 and 100·√2/4.
            createAndAdd(121, "Modèle cubique", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 1, 100, 100, 100.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            createAndAdd(122, "Modèle cubique centré", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 11, 100, 100, 100.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,43.301,0.000,0.000,0.000", "");
            createAndAdd(123, "Modèle cubique faces centrées", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 13, 100, 100, 100.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,35.355,0.000,0.000,0.000", "");
            // The four orthorhombic models keep lengths 100, 150, 200 with right angles. They
            // differ only in identifier, name and the integer 5, 51, 52 or 53.
            createAndAdd(111, "Modèle orthorhombique", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 5, 100, 150, 200.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            createAndAdd(112, "Modèle orthorhombique centré", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 51, 100, 150, 200.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            createAndAdd(113, "Modèle orthorhombique base centrée", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 52, 100, 150, 200.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            createAndAdd(114, "Modèle orthorhombique faces centrées", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 53, 100, 150, 200.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            // The hexagonal model uses the same 90, 90, 60 angles as the hexagonal crystal rows
            // and the integer 2, which the NiAs and CdI2 blocks also use.
            createAndAdd(118, "Modèle hexagonal", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 2, 100, 100, 200.0, 90, 90, 60, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            createAndAdd(116, "Modèle quadratique", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 3, 100, 100, 150.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            createAndAdd(117, "Modèle quadratique centré", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 31, 100, 100, 150.0, 90, 90, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            // These two models carry 25 and 27, the same pair as the two zinc rows, with third
            // length 163 against 100.
            createAndAdd(119, "Modèle hexagonal compact", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 25, 100, 100, 163.0, 90, 90, 60, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            createAndAdd(120, "Modèle hexagonal compact (base hexagonale)", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 27, 100, 100, 163.0, 90, 90, 60, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            // The rhombohedral model is the only row whose three angles are all 60, with three
            // equal lengths of 100.
            createAndAdd(115, "Modèle rhomboédrique", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 4, 100, 100, 100.0, 60, 60, 60, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            // The monoclinic models change only the second angle, to 60, and use the integers 6
            // and 62.
            createAndAdd(109, "Modèle monoclinique", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 6, 100, 150, 200.0, 90, 60, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            createAndAdd(110, "Modèle monoclinique base centrée", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 62, 100, 150, 200.0, 90, 60, 90, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");
            // The triclinic model is the only row with three different angles (60, 120, 80) as
            // well as three different lengths.
            createAndAdd(108, "Modèle triclinique", "[00] Réseaux de Bravais", "M", 0, 0, 0, DossierCristalReseau, 7, 100, 150, 200.0, 60, 120, 80, 1, 0, "0.000,0.000,0.000,1#M,16711680,50.000,0.000,0.000,0.000", "");

            // Runs only after every row above has been passed to createAndAdd, so anything it does
            // comes after the whole hard-coded list has been added.
            prepareDB_CIF();
        }
    }
}
