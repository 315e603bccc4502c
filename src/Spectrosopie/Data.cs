/*
 * Declares the namespace's shared data: numeric tables held as static fields in structs nested
 * inside Data, enums that label values with implicit or explicit integers, and small structs whose
 * int fields hold ids. No method is declared here, so nothing runs and no call order is needed;
 * what these values mean depends on the code that reads them. Every table value is a public static
 * field rather than a const or readonly member. One process-wide copy therefore exists, and any
 * assignment, or any write into one of the double[] arrays, is seen by every later reader. The id
 * structs are value types, so assigning one copies its ints, while Fonction_cyclique copies only
 * the reference to its list.
 */
using System.Collections.Generic;

namespace Spectrosopie
{
    /// <summary>
    /// Data has no instance fields, and its nested structs carry only static members, so values are
    /// read through the type path, as in Data.DELTA_H.ALCOOL. C# rejects reading a static member
    /// through an instance.
    /// </summary>
    public struct Data
    {
        /// <summary>
        /// Ten scalar entries; 11, 16 and 7 are int literals converted implicitly to double, so
        /// they read back as 11.0, 16.0 and 7.0.
        /// </summary>
        public struct DELTA_H
        {
            public static double ALCOOL = 3.25;
            public static double THIOL = 1.5;
            public static double ALDEHYDE = 9.5;
            public static double ACIDE = 11;
            public static double ENOL = 16;
            public static double AMINO = 3.0;
            public static double ACETYLENIQUE = 1.8;
            public static double AMIDE = 7;
            public static double HCARBOXYLE = 8.0;
            public static double HAMIDE = 8.2;
            
        }
        /// <summary>
        /// Seven scalar entries ranging from 0.23 to 7.26; ANE is written with three decimals
        /// (0.933), the others with at most two.
        /// </summary>
        public struct DELTA_REF
        {
            public static double CH4 = 0.23;
            public static double CH3 = 0.87;
            public static double CH2 = 1.2;
            public static double CH = 1.55;
            public static double ETHYLENIQUE = 5.25;
            public static double AROMATIQUE = 7.26;
            public static double ANE = 0.933;
        }
        /// <summary>
        /// Mixes scalar doubles with double[] arrays. Every array here has exactly three entries,
        /// so indices 0 to 2 are valid and index 3 throws IndexOutOfRangeException. Each array is
        /// its own instance, so writing into one never changes another, even where their contents
        /// are equal.
        /// </summary>
        public struct INCREMENT
        {
            public static double CH3 = 0.47;
            public static double ENE = 1.32;
            public static double YNE = 1.44;
            public static double PHENYL = 1.85;
            public static double CF2 = 1.12;
            public static double CF3 = 1.14;
            public static double CL = 2.53;
            public static double BR = 2.33;
            public static double I = 1.82;
            public static double OH = 2.56;
            public static double OR = 2.36;
            public static double OPHENYL = 3.23;
            public static double OCOR = 3.13;
            public static double COR = 1.7;
            public static double COPHENYL = 1.84;
            public static double COOR = 1.55;
            public static double CONR2 = 1.59;
            public static double CN = 1.7;
            public static double NR2 = 1.57;
            public static double NHCOR = 2.27;
            public static double SR = 1.64;
            public static double OSO2R = 3.13;
            /// <summary>
            /// C, CC, ISO and TERTIO are much smaller than the scalars above: 0.006 to 0.248,
            /// against 0.47 to 3.23 for CH3 through OSO2R.
            /// </summary>
            public static double C = 0.248;
            public static double CC = 0.244;
            public static double ISO = 0.147;
            public static double TERTIO = 0.006;

            /// <summary>
            /// CR3 is zero at indices 0 and 1; only index 2 (-0.038) is non-zero.
            /// </summary>
            public static double[] CR3 = {0.0, 0.0, -0.038};
            /// <summary>
            /// Several ANE_ arrays hold a zero at one end: ANE_YNE, ANE_OCH3, ANE_I and ANE_NH2 end
            /// in 0.0, and ANE_ILE and ANE_F start with 0.0.
            /// </summary>
            public static double[] ANE_ENE = {3.802, 0.583, 0.203};
            public static double[] ANE_YNE = {1.032, 0.694, 0.0};
            public static double[] ANE_ILE = {0.0, 1.021, 0.004};
            /// <summary>
            /// ANE_OCH3 and ANE_OCH2CR3 share index 0 (2.26) but differ at index 1 (-0.374 against
            /// -0.237) and index 2 (0.0 against 0.210).
            /// </summary>
            public static double[] ANE_OCH3 = { 2.26, -0.374, 0.0 };
            public static double[] ANE_OCH2CR3 = { 2.26, -0.237, 0.210 };
            public static double[] ANE_OH = { 2.467, 0.048, 0.235 };
            public static double[] ANE_SH = { 1.4, 0.45, 0.235 };
            public static double[] ANE_OCOCR3 = { 2.931, 0.041, -0.086 };
            public static double[] ANE_F = { 0.0, 0.089, 0.131 };
            public static double[] ANE_CL = { 2.17, 0.254, 0.177 };
            public static double[] ANE_BR = { 1.995, 0.363, 0.023 };
            public static double[] ANE_I = { 1.846, 0.388, 0.0 };
            public static double[] ANE_NH2 = { 1.32, 0.22, 0.0 };
            /// <summary>
            /// ENE_H holds three zeros, so adding any of its entries to a total leaves that total
            /// unchanged; BZ_H below is the same.
            /// </summary>
            public static double[] ENE_H = { 0.0, 0.0, 0.0 };
            public static double[] ENE_ALKYLE = { 0.44, -0.26, -0.29 };
            public static double[] ENE_ALKYLE_INCYCLE = { 0.71, -0.33, -0.30 };
            public static double[] ENE_CH2AR = { 1.05, -0.29, -0.32 };
            public static double[] ENE_CH2O = { 0.67, -0.02, -0.07 };
            /// <summary>
            /// ENE_CH2I repeats ENE_CH2O exactly ({0.67, -0.02, -0.07}), and ENE_CH2BR repeats
            /// ENE_CH2CL ({0.72, 0.12, 0.07}). Each is a separate array, so keeping a pair equal
            /// after an edit means editing both.
            /// </summary>
            public static double[] ENE_CH2I = { 0.67, -0.02, -0.07 };
            public static double[] ENE_CH2S = { 0.53, -0.15, -0.15 };
            public static double[] ENE_CH2CL = { 0.72, 0.12, 0.07 };
            public static double[] ENE_CH2BR = { 0.72, 0.12, 0.07 };
            public static double[] ENE_CH2N = { 0.58, -0.10, -0.08 }; 
            public static double[] ENE_YNE = { 0.5, 0.35, 0.1 };
            public static double[] ENE_CN = { 0.23, 0.78, 0.58 }; 
            public static double[] ENE_ENE = { 0.98, -0.04, -0.21 }; 
            /// <summary>
            /// Several arrays differ from a neighbour only by a CONJ suffix, e.g. ENE_ENE {0.98,
            /// -0.04, -0.21} and ENE_ENECONJ {1.26, 0.08, -0.01}; no code here links the two
            /// members of such a pair.
            /// </summary>
            public static double[] ENE_ENECONJ = { 1.26, 0.08, -0.01 };
            public static double[] ENE_CO = { 1.1, 1.13, 0.81 };
            public static double[] ENE_COCONJ = { 1.06, 1.01, 0.95 };
            public static double[] ENE_COOH = { 1.0, 1.35, 0.74 };
            public static double[] ENE_COOHCONJ = { 0.69, 0.97, 0.39 };
            public static double[] ENE_COOR = { 0.84, 1.15, 0.56 };
            public static double[] ENE_COORCONJ = { 0.68, 1.02, 0.33 };
            public static double[] ENE_CHO = { 1.03, 0.97, 1.21 };
            public static double[] ENE_CNO = { 1.37, 0.93, 0.35 };
            public static double[] ENE_COCL = { 1.10, 1.41, 0.99 };
            public static double[] ENE_OR = { 1.18, -1.06, -1.28 };
            public static double[] ENE_ORCONJ = { 1.14, -0.65, -1.05 };
            public static double[] ENE_OCOR = { 2.09, -0.40, -0.67 };
            public static double[] ENE_AR = { 1.35, 0.37, -0.10 };
            public static double[] ENE_F = { 1.54, -0.40, -1.02 };
            public static double[] ENE_CL = { 1.00, 0.19, 0.03 };
            public static double[] ENE_BR = { 1.04, 0.40, 0.55 };
            public static double[] ENE_I = { 1.14, 0.81, 0.88 };
            public static double[] ENE_NR2 = { 0.69, -1.19, -1.31 };
            public static double[] ENE_NR2CONJ = { 2.30, -0.73, -0.81 };
            public static double[] ENE_SR = { 1.00, -0.24, -0.04 };
            public static double[] ENE_SO2 = { 1.58, 1.15, 0.95 }; 
            /// <summary>
            /// BZ_H is all zeros like ENE_H; the other BZ_ arrays are mostly small, with magnitudes
            /// up to 0.95 (BZ_NO2 index 0).
            /// </summary>
            public static double[] BZ_H = { 0.0, 0.0, 0.0 };
            public static double[] BZ_METHYL = { -0.18, -0.10, -0.20 };
            public static double[] BZ_ETHYL = { -0.15, -0.06, -0.18 };
            /// <summary>
            /// BZ_ISOPROPYL and BZ_ALKYLE hold the same three values, {-0.13, -0.08, -0.18}, as
            /// separate arrays.
            /// </summary>
            public static double[] BZ_ISOPROPYL = { -0.13, -0.08, -0.18 };
            public static double[] BZ_TERTIOBUTYL = { 0.02, -0.09, -0.22 };
            /// <summary>
            /// BZ_CH2CL, BZ_CH2I, BZ_CH2S and BZ_CH2BR all hold {0.00, 0.01, 0.00}; BZ_CH2NH2
            /// differs from them at indices 0 and 2, where it holds 0.01.
            /// </summary>
            public static double[] BZ_CH2CL = { 0.00, 0.01, 0.00 };
            /// <summary>
            /// BZ_CH2OH has the same value (-0.07) at all three indices, as BZ_CH2NH2 does with
            /// 0.01.
            /// </summary>
            public static double[] BZ_CH2OH = { -0.07, -0.07, -0.07 };
            public static double[] BZ_CH2NH2 = { 0.01, 0.01, 0.01 };
            public static double[] BZ_ETHYLENE = { 0.06, -0.03, -0.10 };
            public static double[] BZ_ACETYLENE = { 0.15, -0.02, -0.01 };
            public static double[] BZ_PHENYL = { 0.30, 0.12, 0.10 };
            public static double[] BZ_CHO = { 0.26, 0.22, 0.29 };
            public static double[] BZ_COCH3 = { 0.62, 0.14, 0.21 };
            public static double[] BZ_COR = { 0.63, 0.13, 0.20 };
            public static double[] BZ_COAR = { 0.47, 0.13, 0.22 };
            public static double[] BZ_COOH = { 0.85, 0.18, 0.25 };
            public static double[] BZ_COOR = { 0.71, 0.11, 0.21 };
            public static double[] BZ_COOAR = { 0.90, 0.17, 0.27 };
            public static double[] BZ_CONH2 = { 0.61, 0.10, 0.17 };
            public static double[] BZ_COCL = { 0.84, 0.20, 0.36 };
            public static double[] BZ_CN = { 0.36, 0.18, 0.28 };
            public static double[] BZ_NH2 = { -0.75, -0.25, -0.65 };
            public static double[] BZ_NHR = { -0.80, -0.22, -0.68 };
            public static double[] BZ_NR2 = { -0.66, -0.18, -0.67 };
            public static double[] BZ_NR3I = { 0.69, 0.36, 0.31 };
            public static double[] BZ_NHCOR = { 0.12, -0.07, -0.28 };
            public static double[] BZ_NO = { 0.58, 0.31, 0.37 };
            public static double[] BZ_NO2 = { 0.95, 0.26, 0.38 };
            public static double[] BZ_SH = { -0.08, -0.16, -0.22 };
            public static double[] BZ_SR = { -0.08, -0.10, -0.24 };
            public static double[] BZ_SAR = { 0.06, -0.09, -0.15 };
            public static double[] BZ_SO2OH = { 0.64, 0.26, 0.36 };
            public static double[] BZ_SO2NH2 = { 0.66, 0.26, 0.36 };
            public static double[] BZ_OH = { -0.56, -0.12, -0.45 };
            public static double[] BZ_OCH3 = { -0.48, -0.09, -0.44 };
            public static double[] BZ_OR = { -0.46, -0.10, -0.43 };
            public static double[] BZ_OAR = { -0.29, -0.05, -0.23 };
            public static double[] BZ_OCOR = { -0.25, 0.03, -0.13 };
            public static double[] BZ_OCOAR = { -0.09, 0.09, -0.08 };
            /// <summary>
            /// BZ_F holds exactly 0.0 at index 1.
            /// </summary>
            public static double[] BZ_F = { -0.26, 0.0, -0.20 };
            public static double[] BZ_CL = { 0.03, -0.02, -0.09 };
            public static double[] BZ_BR = { 0.18, -0.08, -0.04 };
            public static double[] BZ_I = { 0.39, -0.21, -0.03 };
            public static double[] BZ_ALKYLE = { -0.13, -0.08, -0.18 };
            public static double[] BZ_CH2I = { 0.00, 0.01, 0.00 };
            public static double[] BZ_CH2S = { 0.00, 0.01, 0.00 };
            public static double[] BZ_CH2BR = { 0.00, 0.01, 0.00 };
        }
        /// <summary>
        /// Field names mirror the three-membered IN_CYCLE members: DEFAUT sits beside _3, and N,
        /// N_A, O and S beside _3_N, _3_N_A, _3_O and _3_S. No code here maps one to the other.
        /// </summary>
        public struct DELTA_REF_IN_CYCLE_3
        {
            public static double DEFAUT = 0.22;

            public static double N = 0.9;
            public static double N_A = 1.61;

            public static double O = 2.54;

            public static double S = 2.27;
        }
        /// <summary>
        /// Names follow the IN_CYCLE _4 members, with DEFAUT beside _4. However, _4_O, _4_S,
        /// _4_ENE_O and _4_ENE_S have no field of the same name here.
        /// </summary>
        public struct DELTA_REF_IN_CYCLE_4
        {
            public static double DEFAUT = 1.96;

            /// <summary>
            /// N and ENE_N both hold 2.38, and N_A and ENE_N_A both hold 3.54; O_A and ENE_O_A
            /// share 4.73, and ENE_N_ACC, ENE_O_ACC and ENE_S_ACC are each 6.0.
            /// </summary>
            public static double N = 2.38;
            public static double N_A = 3.54;
            public static double N_B = 2.23;

            public static double O_A = 4.73;
            public static double O_B = 2.72;

            public static double S_A = 3.21;
            public static double S_B = 2.94;

            public static double ENE = 5.95;
            public static double ENE_A = 2.57;

            public static double ENE_N = 2.38;
            public static double ENE_N_ACC = 6.0;
            public static double ENE_N_B = 5.8;
            public static double ENE_N_A = 3.54;

            public static double ENE_O_ACC = 6.0;
            public static double ENE_O_B = 5.9;
            public static double ENE_O_A = 4.73;

            public static double ENE_S_ACC = 6.0;
            public static double ENE_S_B = 5.8;
            public static double ENE_S_A = 2.94;
        }
        /// <summary>
        /// Names follow the IN_CYCLE _5 members. _5_O, _5_S, _5_ENE_O, _5_ENE_S, _5_AR_O and
        /// _5_AR_S have no field of the same name, while AR_N does match _5_AR_N.
        /// </summary>
        public struct DELTA_REF_IN_CYCLE_5
        {
            public static double DEFAUT = 1.51;

            public static double N = 2.01;
            public static double N_A = 2.75;
            public static double N_B = 1.59;

            public static double O_A = 3.75;
            public static double O_B = 1.85;

            public static double S_A = 3.25;
            public static double S_B = 1.75;

            public static double ENE = 5.60;
            /// <summary>
            /// ENE_A (2.38) holds the same value as ENE_N below.
            /// </summary>
            public static double ENE_A = 2.38;
            public static double ENE_B = 1.90;
            

            public static double ENE_N = 2.38;
            public static double ENE_N_A = 4.00;
            public static double ENE_N_B = 5.98;

            public static double ENE_O_A = 4.43;
            public static double ENE_O_B = 5.78;

            public static double ENE_S_A = 3.67;
            public static double ENE_S_B = 5.81;

            public static double AR_N = 8.5;
            public static double AR_N_A = 6.62;
            public static double AR_N_B = 6.05;
            
            public static double AR_O_A = 7.38;
            public static double AR_O_B = 6.3;

            public static double AR_S_A = 7.2;
            public static double AR_S_B = 6.96;
        }
        /// <summary>
        /// Names follow the IN_CYCLE _6 members, with AR beside _6_AR. _6_O, _6_S, _6_ENE_O,
        /// _6_ENE_S and _6_AR_N have no field of the same name here.
        /// </summary>
        public struct DELTA_REF_IN_CYCLE_6
        {
            public static double DEFAUT = 1.44;

            public static double N = 1.84;
            public static double N_A = 2.74;
            /// <summary>
            /// N_B and N_C share 1.50; O_B, O_C and S_B share 1.60.
            /// </summary>
            public static double N_B = 1.50;
            public static double N_C = 1.50;

            public static double O_A = 3.60;
            public static double O_B = 1.60;
            public static double O_C = 1.60;

            public static double S_A = 2.52;
            public static double S_B = 1.60;
            public static double S_C = 1.80;

            public static double ENE = 5.59;
            public static double ENE_A = 1.96;
            public static double ENE_B = 1.65;

            public static double ENE_N = 1.63;
            public static double ENE_N_ACC = 3.33;
            public static double ENE_N_BCC = 5.77;
            public static double ENE_N_C = 5.72;
            public static double ENE_N_A = 2.07;
            public static double ENE_N_B = 2.95;

            public static double ENE_O_ACC = 3.6;
            public static double ENE_O_BCC = 5.55;
            public static double ENE_O_C = 5.50;
            public static double ENE_O_A = 2.20;
            public static double ENE_O_B = 2.80;

            public static double ENE_S_ACC = 3.3;
            public static double ENE_S_BCC = 5.45;
            public static double ENE_S_C = 5.40;
            public static double ENE_S_A = 2.10;
            public static double ENE_S_B = 2.70;

            public static double AR = 7.23;
            public static double AR_N_A = 8.59;
            public static double AR_N_B = 7.38;
            public static double AR_N_C = 7.75;
        }
        /// <summary>
        /// J2 through J5 each hold only scalar doubles; J5 has a single field.
        /// </summary>
        public struct J2
        {
            public static double ETHYLENIQUE = 1.5;
            public static double EPOXYDE = 6.0;
        }
        public struct J3
        {
            /// <summary>
            /// DEFAUT and PROPENE both hold 7.0, and ETHYLENIQUE_CIS, BUTADIENE and
            /// CYCLOPROPANE_CIS each hold 10.0.
            /// </summary>
            public static double DEFAUT = 7.0;
            public static double ALDEHYDE = 2.5;
            public static double ALDEHYDE_CONJUGUE = 6.0;
            public static double ETHYLENIQUE_TRANS = 17.0;
            public static double ETHYLENIQUE_CIS = 10.0;
            public static double BENZENE_ORTHO = 9.0;
            public static double PROPENE = 7.0;
            public static double BUTADIENE = 10.0;
            /// <summary>
            /// ETHYLENE_CYCLE_3 to ETHYLENE_CYCLE_8 rise with the number in the name: 1.25, 3.25,
            /// 6.05, 9.9, 11.0 and 11.5.
            /// </summary>
            public static double ETHYLENE_CYCLE_3 = 1.25;
            public static double ETHYLENE_CYCLE_4 = 3.25;
            public static double ETHYLENE_CYCLE_5 = 6.05;
            public static double ETHYLENE_CYCLE_6 = 9.9;
            public static double ETHYLENE_CYCLE_7 = 11.0;
            public static double ETHYLENE_CYCLE_8 = 11.5;
            public static double CYCLOPROPANE_CIS = 10.0;
            public static double CYCLOPROPANE_TRANS = 6.5;
            public static double EPOXYDE_CIS = 4.0;
            public static double EPOXYDE_TRANS = 2.5;
        }
        /// <summary>
        /// Here PROPENE_TRANS (1.5) is below PROPENE_CIS (2.0), whereas in J3 ETHYLENIQUE_TRANS
        /// (17.0) is above ETHYLENIQUE_CIS (10.0).
        /// </summary>
        public struct J4
        {
            public static double ACETYLENIQUE = 2.5;
            public static double BENZENE_META = 3.0;
            public static double PROPENE_TRANS = 1.5;
            public static double PROPENE_CIS = 2.0;
        }
        public struct J5
        {
            public static double BUTENE = 1.5;
        }
        
    }
    /// <summary>
    /// No explicit values are given, so UV is 0, IR 1 and RMN 2, and default(TYPE_SPECTRE) is UV.
    /// Reordering the members changes the integer behind each name.
    /// </summary>
    public enum TYPE_SPECTRE { UV, IR, RMN };
    /// <summary>
    /// Values run from INCONNU = 0 to DESSIN = 10, so an unassigned field of this type reads as
    /// INCONNU.
    /// </summary>
    public enum ORIGINE_SPECTRE { INCONNU, SIMULATION, IMAGE, PDF, NUMERISE, TABLEAU, FICHIER, PEAKLIST, COURS, ESTIME, DESSIN };
    /// <summary>
    /// Implicit values run from XY = 0 to INBROWSER2 = 9, so default(FORMAT_SPECTRE) is XY;
    /// inserting a member shifts every later value.
    /// </summary>
    public enum FORMAT_SPECTRE { XY, DELTA, JDX, PERSO, IMPORT_JDX, PNG, NS, PEAK, BRUT, INBROWSER2};
    /// <summary>
    /// Values come in blocks of ten with gaps (19, 27 to 29, 34 to 39, 44, 47 to 49). Casting an
    /// int from a gap gives an unnamed value: ToString returns its digits and Enum.IsDefined
    /// returns false.
    /// </summary>
    public enum FONCTION
    {
        /// <summary>
        /// INCONNU is -1, not 0, so default(FONCTION) and a zeroed field hold 0. That value names
        /// no member and does not equal INCONNU.
        /// </summary>
        INCONNU = -1,
        CHLORURE_ACIDE = 10, ANHYDRIDE_ACIDE = 11, ESTER = 12, AMIDEHH = 13, AMIDECH = 14, AMIDECC = 15, ACIDE = 16, ALDEHYDE = 17, CETONE = 18,
        ALCOOL1 = 20, ALCOOL2 = 21, ALCOOL3 = 22, ETHER = 23, ETHERENOL = 24, ACETAL = 25, HEMIACETAL = 26,
        FLUORO = 30, CHLORO = 31, BROMO = 32, IODO = 33,
        AROMATIQUE = 40, ETHYLENIQUE = 41, ACETYLENIQUE = 42, CYCLIQUE = 43, BENZENE = 45, PYRIDINE = 46,
        /// <summary>
        /// HCARBOXYLE (54) and HAMIDE (55) share names with the DELTA_H fields holding 8.0 and 8.2;
        /// no code here links the enum values to those doubles.
        /// </summary>
        AMINE1 = 50, AMINE2 = 51, AMINE3 = 52, AMINE4 = 53, HCARBOXYLE = 54, HAMIDE = 55,
        THIOL1 = 56, THIOL2 = 57, THIOL3 = 58, THIOETHER = 59,
        NITRO = 60
    }

    /// <summary>
    /// DELTA is 0, GAUSS 1 and LORENTZ 2, so an unassigned PIC reads as DELTA.
    /// </summary>
    public enum PIC { DELTA, GAUSS, LORENTZ };


    /// <summary>
    /// Like the other id structs below, except Fonction_cyclique, this one has only public int
    /// fields. new Fonction_acetal() sets each to 0, so an id of 0 looks the same as one never set.
    /// </summary>
    public struct Fonction_acetal
    {
        public int id_C;
        public int id_O1; public int id_C1;
        public int id_O2; public int id_C2;
    }
    public struct Fonction_acetylenique
    {
        public int id_C1; public int id_C2; 
        public int id_alpha1; public int id_alpha2;
    }
    public struct Fonction_acide
    {
        public int id_O;
        public int id_C; 
        public int id_O2; public int id_H;
        public int id_Calpha;
    }
    /// <summary>
    /// Alcool1, alcool2 and alcool3 each hold six ids. From 1 to 3, the id_H-numbered fields drop
    /// from two to none as the id_C-numbered fields rise from one to three; thiol1 to thiol3 below
    /// follow the same layout.
    /// </summary>
    public struct Fonction_alcool1
    {
        public int id_H;
        public int id_O;
        public int id_C; public int id_H1; public int id_H2; public int id_C1;
    }
    public struct Fonction_alcool2
    {
        public int id_H;
        public int id_O;
        public int id_C; public int id_H1; public int id_C1; public int id_C2; 
    }
    public struct Fonction_alcool3
    {
        public int id_H;
        public int id_O;
        public int id_C;
        public int id_C1; public int id_C2; public int id_C3; 
    }
    public struct Fonction_aldehyde
    {
        public int id_O;
        public int id_C;public int id_H;
        public int id_Calpha;
    }
    /// <summary>
    /// AmideCC, amideCH and amideHH each hold six ids and differ only in the two fields after id_N:
    /// two id_CN, one id_HN plus one id_CN, or two id_HN.
    /// </summary>
    public struct Fonction_amideCC
    {
        public int id_O;
        public int id_C;
        public int id_N; public int id_CN1;  public int id_CN2; 
        public int id_Calpha;
    }
    public struct Fonction_amideCH
    {
        public int id_O;
        public int id_C;
        public int id_N; public int id_HN; public int id_CN;
        public int id_Calpha;
    }
    public struct Fonction_amideHH
    {
        public int id_O;
        public int id_C;
        public int id_N; public int id_HN1; public int id_HN2; 
        public int id_Calpha;
    }
    /// <summary>
    /// Amine1 to amine3 each hold four ids, trading id_H-numbered fields for id_C-numbered ones.
    /// Amine4 adds a fourth id_C and so holds five.
    /// </summary>
    public struct Fonction_amine1
    {
        public int id_N;
        public int id_H1; public int id_H2; public int id_C1;
    }
    public struct Fonction_amine2
    {
        public int id_N;
        public int id_H1; public int id_C1; public int id_C2;
    }
    public struct Fonction_amine3
    {
        public int id_N;
        public int id_C1; public int id_C2; public int id_C3;
    }
    public struct Fonction_amine4
    {
        public int id_N;
        public int id_C1; public int id_C2; public int id_C3; public int id_C4;
    }
    /// <summary>
    /// Two numbered O/C pairs, one plain id_O and two id_Calpha fields; the same suffix numbers
    /// appear on the id_O, id_C and id_Calpha fields.
    /// </summary>
    public struct Fonction_anhydride
    {
        public int id_O1; public int id_C1;
        public int id_O;
        public int id_O2; public int id_C2;
        public  int id_Calpha1; public int id_Calpha2; 
    }
    /// <summary>
    /// Twelve ids: six id_C and six id_alpha fields whose suffixes both run from 1 to 6.
    /// </summary>
    public struct Fonction_benzene
    {
        public int id_C1; public int id_C2; public int id_C3; public int id_C4; public int id_C5; public int id_C6;
        public int id_alpha1; public int id_alpha2; public int id_alpha3; public int id_alpha4; public int id_alpha5; public int id_alpha6;
    }
    public struct Fonction_bromo
    {
        public int id_Br; public int id_C;
    }
    public struct Fonction_cetone
    {
        public int id_O; 
        public int id_C;
        public int id_Calpha1; public int id_Calpha2; 
    }
    public struct Fonction_chloro
    {
        public int id_Cl; public int id_C;
    }
    public struct Fonction_chlorureacide
    {
        public int id_O;
        public int id_C;
        public int id_Cl;
        public int id_Calpha;
    }
    /// <summary>
    /// Unlike the other id structs, this one holds a reference type, so copies made by assignment
    /// share one List.
    /// </summary>
    public struct Fonction_cyclique
    {
        /// <summary>
        /// size is a separate field; nothing here keeps it equal to cycleID.Count.
        /// </summary>
        public int size;
        /// <summary>
        /// cycleID is null in a default or new instance until a List is assigned, and calling Count
        /// or Add on it before then throws NullReferenceException.
        /// </summary>
        public List<int> cycleID;
    }
    public struct Fonction_ester
    {
        public int id_O1; public int id_C1;
        public int id_O;
        public int id_C2; 
        public int id_Calpha;
    }
    public struct Fonction_ether
    {
        public int id_C1; public int id_C2;
        public int id_O;
    }
    /// <summary>
    /// id_alpha1A and 1B are the two substituents on id_C1; 2A and 2B those on id_C2. 2A is on the same
    /// side of the double bond as 1A (cis), 2B on the same side as 1B.
    /// </summary>
    public struct Fonction_ethylenique
    {
        public int id_C1; public int id_C2;
        public int id_alpha1A; public int id_alpha1B;
        public int id_alpha2A; public int id_alpha2B; 
    }
    public struct Fonction_fluoro
    {
        public int id_F; public int id_C;
    }
    public struct Fonction_hemiacetal
    {
        public int id_H;
        public int id_O;
        public int id_C;
        public int id_O2; public int id_C2;
    }
    /// <summary>
    /// FONCTION has no member named for Fonction_imine or Fonction_nitrile, while Fonction_nitro
    /// pairs by name with NITRO = 60.
    /// </summary>
    public struct Fonction_imine
    {
        public int id_N; public int id_C;
        public int id_alphaCA; public int id_alphaCB;
        public int id_alphaN;
    }
    public struct Fonction_iodo
    {
        public int id_I; public int id_C;
    }
    public struct Fonction_nitrile
    {
        public int id_N; public int id_C; public int id_Calpha; 
    }
    public struct Fonction_nitro
    {
        public int id_N;
        public int id_O1; public int id_O2;
        public int id_C;
    }
    public struct Fonction_thioether
    {
        public int id_C1; public int id_C2;
        public int id_S;
    }
    public struct Fonction_thiol1
    {
        public int id_H;
        public int id_S;
        public int id_C; public int id_H1; public int id_H2; public int id_C1;
    }
    public struct Fonction_thiol2
    {
        public int id_H;
        public int id_S;
        public int id_C; public int id_H1; public int id_C1; public int id_C2;
    }
    public struct Fonction_thiol3
    {
        public int id_H;
        public int id_S;
        public int id_C;
        public int id_C1; public int id_C2; public int id_C3;
    }
    /// <summary>
    /// Blocks by ring size: three-membered members use 10 to 40, _4 members 100 to 163, _5 members
    /// 200 to 292 and _6 members 300 to 383. Integer division by 100 gives 1, 2 or 3 for the last
    /// three blocks, e.g. _5_AR_S_B = 292 / 100 = 2, but 0 for the three-membered block.
    /// </summary>
    public enum IN_CYCLE
    {
        /// <summary>
        /// NOT is -1, so default(IN_CYCLE) is 0, which names no member and does not equal NOT.
        /// </summary>
        NOT = -1,
        /// <summary>
        /// The three-membered block steps by ten instead: _3 = 10, _3_N = 20, _3_N_A = 21, _3_O =
        /// 30, _3_S = 40.
        /// </summary>
        _3 = 10, _3_N = 20, _3_N_A = 21, _3_O = 30, _3_S = 40,
        /// <summary>
        /// Within the _4 block the tens digit separates sub-groups. (value % 100) / 10 gives 0 for
        /// _4 and the _4_N members, 1 for O, 2 for S, 3 for ENE, 4 for ENE_N, 5 for ENE_O and 6 for
        /// ENE_S, e.g. _4_ENE_O_B = 152 gives 5.
        /// </summary>
        _4 = 100, _4_N = 101, _4_N_A = 102, _4_N_B = 103, _4_O = 110, _4_O_A = 111, _4_O_B = 112, _4_S = 120, _4_S_A = 121, _4_S_B = 122,
            _4_ENE = 130, _4_ENE_A = 131, _4_ENE_N = 140, _4_ENE_N_ACC = 141, _4_ENE_N_B = 142, _4_ENE_N_A = 143, _4_ENE_O = 150, _4_ENE_O_ACC = 151, _4_ENE_O_B = 152, _4_ENE_O_A = 153, _4_ENE_S = 160, _4_ENE_S_ACC = 161, _4_ENE_S_B = 162, _4_ENE_S_A = 163, 
        /// <summary>
        /// The _5 block uses the same tens-digit scheme and extends to 7, 8 and 9 for the AR_N,
        /// AR_O and AR_S members, e.g. _5_AR_O_A = 281 gives 8.
        /// </summary>
        _5 = 200, _5_N = 201, _5_N_A = 202, _5_N_B = 203, _5_O = 210, _5_O_A = 211, _5_O_B = 212, _5_S = 220, _5_S_A = 221, _5_S_B = 222, 
            _5_ENE = 230, _5_ENE_A = 231, _5_ENE_B = 232, _5_ENE_N = 240, _5_ENE_N_A = 241, _5_ENE_N_B = 242, _5_ENE_O = 250, _5_ENE_O_A = 251, _5_ENE_O_B = 252, _5_ENE_S = 260, _5_ENE_S_A = 261, _5_ENE_S_B = 262, 
            _5_AR_N = 270, _5_AR_N_A = 271, _5_AR_N_B = 272, _5_AR_O = 280, _5_AR_O_A = 281, _5_AR_O_B = 282, _5_AR_S = 290, _5_AR_S_A = 291, _5_AR_S_B = 292,
        /// <summary>
        /// In the _6 block, tens digits 0 to 6 follow the _4 pattern; 370 is _6_AR alone, and 380
        /// to 383 hold the _6_AR_N members.
        /// </summary>
        _6 = 300, _6_N = 301, _6_N_A = 302, _6_N_B = 303, _6_N_C = 304, _6_O = 310, _6_O_A = 311, _6_O_B = 312, _6_O_C = 313, _6_S = 320, _6_S_A = 321, _6_S_B = 322, _6_S_C = 323, 
            _6_ENE = 330, _6_ENE_A = 331, _6_ENE_B = 332, _6_ENE_N = 340, _6_ENE_N_ACC = 341, _6_ENE_N_BCC = 342, _6_ENE_N_C = 343, _6_ENE_N_A = 344, _6_ENE_N_B = 345, _6_ENE_O = 350, _6_ENE_O_ACC = 351, _6_ENE_O_BCC = 352, _6_ENE_O_C = 353, _6_ENE_O_A = 354, _6_ENE_O_B = 355, _6_ENE_S = 360, _6_ENE_S_ACC = 361, _6_ENE_S_BCC = 362, _6_ENE_S_C = 363, _6_ENE_S_A = 364, _6_ENE_S_B = 365,
            _6_AR = 370,
            _6_AR_N = 380, _6_AR_N_A = 381, _6_AR_N_B = 382, _6_AR_N_C = 383    
    }
    /// <summary>
    /// NOT is -1, so a zeroed field holds an unnamed 0. The tens digit matches the leading number
    /// in the name for _2_CC, _2_CN, _2_CO (20 to 22) and _3_CC, _3_CN (30, 31), but not for _2_NN
    /// and _2_NO, which sit at 40 and 41. AROMATIQUE is 100.
    /// </summary>
    public enum IN_MULTIBOND
    {
        NOT = -1,
        _2_CC = 20, _2_CN = 21, _2_CO = 22, _3_CC = 30, _3_CN = 31, _2_NN = 40, _2_NO = 41, AROMATIQUE = 100
    }
    /// <summary>
    /// Implicit values: CH3 = 0, CH2 = 1, CH = 2. The names match DELTA_REF fields, but these ints
    /// are indices, not those doubles.
    /// </summary>
    public enum INDICE { CH3, CH2, CH }
    /// <summary>
    /// groupe_C, groupe_CH and groupe_CH2 each total five ids. Moving from groupe_C to groupe_CH2,
    /// one id_C-numbered field is replaced by an id_H-numbered field at each step: four and zero,
    /// three and one, two and two.
    /// </summary>
    public struct groupe_C
    {
        public int id_C;
        public int id_C1; public int id_C2;
        public int id_C3; public int id_C4;
    }
    public struct groupe_CH
    {
        public int id_C;
        public int id_H1; public int id_C1; public int id_C2; public int id_C3;
    }
    public struct groupe_CH2
    {
        public int id_C;
        public int id_H1; public int id_H2;
        public int id_C1; public int id_C2;
    }

    
}
