/*
 * Static chemistry helpers that turn formula strings into atom-count vectors, and build on them
 * periodic-table placement, block colours, charge handling, redox half-equations, reaction
 * balancing and display strings. A formula passes through phase-marker removal, then
 * EnleverCharge, then GetZVecteur for bracket groups, then GetZVecteurOfFragment for symbols, then
 * GetIndiceAfterCaractere for subscripts. ClassificationDB resolves the symbols. GetCharge reads
 * charges separately, from the last two characters. The redox overloads and Equilibre combine
 * several count vectors with those charges into coefficients, which they or EcrireReaction then
 * write out as text; no state is kept between calls.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using System;
using System.Windows.Media;
using JalteNex;

namespace Classification
{
    /// <summary>
    /// Count vectors used throughout have ZMax entries, with entry i holding the number of atoms of
    /// atomic number i+1, so index 0 is hydrogen and index 7 is oxygen.
    /// </summary>
    public static class ClassificationUtil
    {
        /// <summary>
        /// Size of every count vector and the last atomic number that position places in the
        /// f-block row 10; an element with a higher number has no slot in a vector.
        /// </summary>
        public const int ZMax = 103;
        public const int NB_ELEMENT = 111;
        /// <summary>
        /// Block (s, p, d or f) that position assigns to an element and that ColorByBloc turns into
        /// a colour.
        /// </summary>
        public enum BLOC
        {
            S,
            P,
            D,
            F
        }
        /// <summary>
        /// Places atomic number Z in a periodic-table grid by testing Z against the last number of
        /// each period section in turn. The first matching range sets row, column (1 to 18) and
        /// block, then returns at once. The two f-block series go on rows 9 and 10, below the main
        /// table, in columns 4 to 17.
        /// </summary>
        public static void position(int Z, out int ligne, out int colonne,  out BLOC bloc)
        {
            // Out parameters must be assigned before any return; every branch below overwrites all
            // three.
            colonne = 0;
            ligne = 0;
            bloc = BLOC.S;

            if (Z == 1) // H
            {
                ligne = 1;
                colonne = 1;
                bloc = BLOC.S;
                return;
            }
            if (Z == 2) // He
            {
                ligne = 1;
                colonne = 18;
                bloc = BLOC.P;
                return;
            }
            // Z of 0 or less is not rejected and also lands here: Z=0 gives row 2, column -2.
            if (Z <= 4) // [4 , 3] Be, Li
            {
                ligne = 2;
                colonne = Z - 2;
                bloc = BLOC.S;
                return;
            }
            // Z 5 to 10 go to the right edge: Z+8 gives column 13 for Z=5 and 18 for Z=10.
            if (Z <= 10)
            {
                ligne = 2;
                colonne = Z + 8;
                bloc = BLOC.P;
                return;
            }
            if (Z <= 12)
            {
                ligne = 3;
                colonne = Z - 10;
                bloc = BLOC.S;
                return;
            }
            // Z 13 to 18 already equal their column, so no offset is applied.
            if (Z <= 18)
            {
                ligne = 3;
                colonne = Z;
                bloc = BLOC.P;
                return;
            }
            // Period 4 fills all 18 columns in order, so the column is Z-18: Z=21 gives 3, the
            // first d column, and Z=31 gives 13, the first p column.
            if (Z <= 36)
            {
                ligne = 4;
                colonne = Z - 18;
                if (Z <= 20)
                {
                    bloc = BLOC.S;
                    return;
                }
                if (Z <= 30)
                {
                    bloc = BLOC.D;
                    return;
                }

                bloc = BLOC.P;
                return;
            }
            // Period 5 repeats the period 4 split with an offset of 36: columns 1-2 are s, 3-12 d
            // and 13-18 p.
            if (Z <= 54)
            {
                ligne = 5;
                colonne = Z - 36;
                if (Z <= 38)
                {
                    bloc = BLOC.S;
                    return;
                }
                if (Z <= 48)
                {
                    bloc = BLOC.D;
                    return;
                }

                bloc = BLOC.P;
                return;
            }
            // Only the first three elements of period 6 stay on row 6 here: Z 55 and 56 in columns
            // 1-2 as s, and Z 57 in column 3 as d.
            if (Z <= 57)
            {
                ligne = 6;
                colonne = Z - 54;
                if (Z <= 56)
                {
                    bloc = BLOC.S;
                    return;
                }
                bloc = BLOC.D;
                return;
            }
            // Z 58 to 71 go to row 9 as block f; Z-54 gives columns 4 to 17.
            if (Z <= 71)
            {
                ligne = 9;
                colonne = Z - 54;
                bloc = BLOC.F;
                return;
            }
            // The rest of period 6 returns to row 6: Z-68 puts Z=72 in column 4 and Z=86 in column
            // 18, with d up to 80 and p after.
            if (Z <= 86)
            {
                ligne = 6;
                colonne = Z - 68;
                if (Z <= 80)
                {
                    bloc = BLOC.D;
                    return;
                }

                bloc = BLOC.P;
                return;
            }
            // Period 7 starts with columns 1 to 3: Z 87 and 88 as s, Z 89 as d.
            if (Z <= 89)
            {
                ligne = 7;
                colonne = Z - 86;
                if (Z <= 88)
                {
                    bloc = BLOC.S;
                    return;
                }
                bloc = BLOC.D;
                return;
            }
            // Z 90 up to ZMax go to row 10 as block f, in columns 4 to 17 via Z-86.
            if (Z <= ZMax)
            {
                ligne = 10;
                colonne = Z - 86;
                bloc = BLOC.F;
                return;
            }
            // Any Z above ZMax is placed on row 7 in the d block with column Z-100, so Z=104 lands
            // in column 4; no upper bound is checked.
            ligne = 7;
            colonne = Z - 100;
            bloc = BLOC.D;
        }

        /// <summary>
        /// Keeps only the block from position and discards row and column.
        /// </summary>
        public static BLOC blocByZ(int z)
        {
            BLOC retour;
            int ligne, colonne;
            position(z, out ligne, out colonne, out retour);
            return retour;
        }

        /// <summary>
        /// Colour for an atomic number, found through its block.
        /// </summary>
        public static Color ColorByBloc(int Z)
        {
            return ColorByBloc(blocByZ(Z));
        }

        /// <summary>
        /// Maps each block to a fixed colour: s red, p green, d blue, f orange. Gray is returned
        /// only for a BLOC value outside the four named ones.
        /// </summary>
        public static Color ColorByBloc(BLOC bloc)
        {
            var couleur = Colors.Gray;
            switch (bloc)
            {
                case BLOC.S:
                    couleur = Colors.Red;
                    break;
                case BLOC.P:
                    couleur = Colors.Green;
                    break;
                case BLOC.D:
                    couleur = Colors.Blue;
                    break;
                case BLOC.F:
                    couleur = Colors.Orange;
                    break;
            }
            return couleur;
        }

        /// <summary>
        /// True for Z=3 and the ranges 11-13, 19-32, 37-51, 55-84 and 87-91 (the last bound stops
        /// before 92). Every other Z gives false, including 0, negatives and 92 upward.
        /// </summary>
        public static bool IsMetal(int Z)
        {
            return
                Z == 3 ||
                (11 <= Z && Z <= 13) ||
                (19 <= Z && Z <= 32) ||
                (37 <= Z && Z <= 51) ||
                (55 <= Z && Z <= 84) ||
                (87 <= Z && Z < 92);
        }

        public static double GetMasse(string formule)
        {
            return 0;
        }

        /// <summary>
        /// Returns the formula without its charge by copying characters one by one while tracking
        /// bracket depth in position. Every '+' and '-' is dropped wherever it appears. A digit
        /// inside brackets is kept. A digit outside brackets is dropped together with a following
        /// sign, and kept otherwise. For SO42- the 4 is kept because 2 follows it, then 2 and '-'
        /// are skipped, giving SO4. [Fe(CN)6]3- gives [Fe(CN)6], because the 6 still lies inside
        /// the square brackets.
        /// </summary>
        public static string EnleverCharge(string formule)
        {
            string retour = "";
            int i = 0;
            int nb = formule.Count();
            int position = 0;
            while (i < nb)
            {
                switch (formule[i])
                {
                    case '+':
                        break;
                    case '-':
                        break;
                    case '(':
                    case '[':
                    case '{':
                        // Depth counts all three bracket kinds together; brackets are not matched
                        // by kind.
                        position++;
                        retour += formule[i];
                        break;
                    case ')':
                    case ']':
                    case '}':
                        position--;
                        retour += formule[i];
                        break;
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        // Inside a bracket group a digit is always treated as a subscript, so it
                        // is kept without looking ahead.
                        if (position > 0)
                        {
                            retour += formule[i];
                        }
                        else
                        {
                            // This test fails only after closing brackets have outnumbered opening
                            // ones; depth is then negative and the digit is dropped.
                            if (position == 0)
                            {
                                if (i < nb - 1)
                                {
                                    // A digit followed by a sign is taken as the charge number;
                                    // advancing i here, plus the i++ at the end of the loop, skips
                                    // both characters.
                                    char signe = formule[i + 1];
                                    if (signe =='+' || signe =='-')
                                    {
                                        i++;
                                    }
                                    else
                                    {
                                        retour += formule[i];
                                    }
                                }
                                else
                                {
                                    // A digit that ends the string has no sign after it and is
                                    // kept as a subscript.
                                    retour += formule[i];
                                }
                            }
                        }
                        break;
                    default:
                        retour += formule[i];
                        break;
                }
                i++;
            }
            return retour;
        }

        /// <summary>
        /// Reads the charge from the last two characters only. A trailing sign gives +1 or -1,
        /// multiplied by the digit before it when that digit is 1 to 9: Fe3+ gives 3, SO42- gives
        /// -2 and Cu+ gives 1. A formula ending in anything but a sign gives 0. Only one digit is
        /// read. When the last character is a sign, the string must be at least two characters
        /// long, since the character before it is read unconditionally.
        /// </summary>
        public static int GetCharge(string formule)
        {
            int retour = 0;
            int nb = formule.Count();
            if (nb == 0)
            {
                retour = 0;
            }
            else
            {
                switch (formule[nb - 1])
                {
                    // Any character other than 1-9 before the sign, including '0' or a letter,
                    // counts as a charge of 1.
                    case '+':
                        switch (formule[nb - 2])
                        {
                            case '1':
                                retour = 1;
                                break;
                            case '2':
                                retour = 2;
                                break;
                            case '3':
                                retour = 3;
                                break;
                            case '4':
                                retour = 4;
                                break;
                            case '5':
                                retour = 5;
                                break;
                            case '6':
                                retour = 6;
                                break;
                            case '7':
                                retour = 7;
                                break;
                            case '8':
                                retour = 8;
                                break;
                            case '9':
                                retour = 9;
                                break;
                            default:
                                retour = 1;
                                break;
                        }
                        break;
                    case '-':
                        switch (formule[nb - 2])
                        {
                            case '1':
                                retour = -1;
                                break;
                            case '2':
                                retour = -2;
                                break;
                            case '3':
                                retour = -3;
                                break;
                            case '4':
                                retour = -4;
                                break;
                            case '5':
                                retour = -5;
                                break;
                            case '6':
                                retour = -6;
                                break;
                            case '7':
                                retour = -7;
                                break;
                            case '8':
                                retour = -8;
                                break;
                            case '9':
                                retour = -9;
                                break;
                            default:
                                retour = -1;
                                break;
                        }
                        break;
                    default:
                        retour = 0;
                        break;
                }
            }
            return retour;
        }

        /// <summary>
        /// Counts the atoms of one element in a formula by building the full count vector and
        /// taking the entry for the element's atomic number. A ZBySymbol result of zero or less
        /// gives 0.
        /// </summary>
        public static int GetNbSymboleInFormule(string symbole, string formule)
        {
            var liste = new int[ZMax];
            GetZVecteur(formule, ref liste);
            int z = ClassificationDB.ZBySymbol(symbole);
            if (z > 0)
            {
                return liste[z - 1];
            }
            return 0;
        }

        // analyse d'un demi couple redox
        public static int AnalyseDemiCoupleRedox(string formuleOx, string formuleRed, string formuleAutre, string formuleRef, double doOx, double doRed,
            out double coeffOx, out double coeffRed, out double coeffAutre, out double nNernst, out double coeffH, out double coeffH2, out double coeffO2, out double coeffH2O, out string demiCouple)
        {
            // Balances the half-equation between Ox and Red with one extra species. One element
            // present in Ox, Red and the reference formula fixes the Ox and Red coefficients. The
            // extra species takes up the surplus of other elements, then H2O balances oxygen, H+
            // balances hydrogen, and the charge is checked. Returns 0, or -1, -2, -3 or -5; once a
            // code is set, later steps are skipped and demiCouple stays empty. Phase markers are
            // removed first, so they are neither parsed nor copied into demiCouple.
            formuleOx = formuleOx.Replace("(s)", "");
            formuleRed = formuleRed.Replace("(s)", "");
            formuleAutre = formuleAutre.Replace("(s)", "");

            formuleOx = formuleOx.Replace("(l)", "");
            formuleRed = formuleRed.Replace("(l)", "");
            formuleAutre = formuleAutre.Replace("(l)", "");

            formuleOx = formuleOx.Replace("(g)", "");
            formuleRed = formuleRed.Replace("(g)", "");
            formuleAutre = formuleAutre.Replace("(g)", "");

            formuleOx = formuleOx.Replace("(aq)", "");
            formuleRed = formuleRed.Replace("(aq)", "");
            formuleAutre = formuleAutre.Replace("(aq)", "");



            // Values left in place when an error stops the analysis early: 1 for Ox and Red, 0 for
            // all other coefficients, and nNernst as the plain difference of oxidation degrees.
            int erreur = 0;
            coeffOx = 1d;
            coeffRed = 1d;
            coeffAutre = 0d;
            coeffH = 0d;
            coeffH2 = 0d;
            coeffO2 = 0d;
            coeffH2O = 0d;
            nNernst = doOx - doRed;
            demiCouple = "";
            var Zox = new int[ZMax];
            var Zred = new int[ZMax];
            var Zautre = new int[ZMax];
            var Zref = new int[ZMax];
            GetZVecteur(formuleOx, ref Zox);
            GetZVecteur(formuleRed, ref Zred);
            GetZVecteur(formuleAutre, ref Zautre);
            GetZVecteur(formuleRef, ref Zref);
            int zred = 0;


            //devant être vrai pour tous z<ZMax 
            // ZROX+a*Zautre = b*ZRed
            // avec a et b rationnels
            // déterminer a et b
            {
                // Looks for elements present in all three of the reference, Ox and Red. Exactly
                // one is required, and zred keeps its atomic number (index + 1).
                int i;
                int nzii = 0;
                for (i = 0; i < ZMax; i++)
                {
                    if (Zref[i] > 0 & Zox[i] > 0 & Zred[i] > 0)
                    {
                        nzii++;
                        zred = i + 1;
                    }
                }
                if (nzii == 0)
                {
                    erreur = -1; // aucun z commun
                }
                else if (nzii > 1)
                {
                    erreur = -2; // trop de z commun
                }
            }
            {
                if (erreur >= 0)
                {
                    // zred is at least 1 here because exactly one common element was found.
                    // Cross-multiplying the atom counts balances that element: with Nox=2 and
                    // Nred=1, coeffRed=2 and coeffOx=1, so 1*2 = 2*1. Equal counts, such as 2 and
                    // 2, are reduced to 1 and 1.
                    int Nox = Zox[zred - 1];
                    int Nred = Zred[zred - 1];
                    coeffRed = Nox;
                    coeffOx = Nred;
                    if (coeffRed == coeffOx)
                    {
                        coeffRed = 1d;
                        coeffOx = 1d;
                    }
                    // Electrons are the oxidant coefficient times its atom count times the
                    // difference of oxidation degrees. For Cr2O72-/Cr3+ this is 1*2*(6-3)=6.
                    nNernst = coeffOx * Nox * (doOx - doRed);
                    // nuVecteur holds, per element, the atoms left over on the Ox side after
                    // applying the coefficients. The common element always gives 0, since
                    // coeffOx*Nox equals coeffRed*Nred.
                    var nuVecteur = new double[ZMax];
                    int i;
                    for (i = 0; i < ZMax; i++)
                    {
                        nuVecteur[i] = coeffOx * Zox[i] - coeffRed * Zred[i];
                    }
                    bool premier = false;
                    double aMem = 0d;
                    // The extra species must supply every leftover element in one fixed ratio
                    // aMem. The first element with a surplus sets aMem from its count in that
                    // species; every later surplus must equal aMem times its count, or -3 is set.
                    // If the first surplus element is absent from the species, aMem stays 0 and
                    // fails the same test. Example: a surplus of 2 S with 1 S per unit gives
                    // aMem=2.
                    for (i = 0; i < ZMax; i++)
                    {
                        if (nuVecteur[i] != 0d)
                        {
                            // H (index 0) and O (index 7) left over are balanced below by H+ and
                            // H2O, not by the third species.
                            if (i == 0 || i == 7)
                            {
                                continue;
                            }
                            if (premier || Zautre[i] == 0)
                            {
                                if (aMem * Zautre[i] != nuVecteur[i])
                                {
                                    erreur = -3; // le 3ème corps n'a pas le bon nombre d'atome
                                }
                            }
                            else
                            {
                                aMem = nuVecteur[i] / Zautre[i];
                                premier = true;
                            }
                        }
                        else
                        {
                            // An element with no surplus must be absent from the extra species.
                            // This test is not skipped for H and O, so an extra species containing
                            // balanced H or O also gives -3.
                            if (Zautre[i] != 0)
                            {
                                erreur = -3; // le 3ème corps n'a pas le bon nombre d'atome
                            }
                        }
                    }
                    if (erreur >= 0)
                    {
                        coeffAutre = aMem;
                    }
                }
            }
            // calcul du nombre de H+ et de H2O
            {
                if (erreur >= 0)
                {
                    // p and o are the hydrogen and oxygen excess on the Red side (Red plus extra
                    // species, minus Ox). Positive results go on the Red side, negative ones on
                    // the Ox side. For Cr2O72-/Cr3+ with no extra species, o = -7 gives coeffH2O =
                    // 7 on the Red side. Then p = 0 gives coeffH = -(0 + 2*7) = -14, that is 14 H+
                    // on the Ox side.
                    double p = coeffRed * Zred[0] + coeffAutre * Zautre[0] - coeffOx * Zox[0];
                    double o = coeffRed * Zred[7] + coeffAutre * Zautre[7] - coeffOx * Zox[7];
                    coeffH2O = -o;
                    coeffH = -(p + 2d * coeffH2O);

                    // Charges are read after phase markers were removed, so a marker such as (aq)
                    // does not hide the trailing sign. For Cr2O72-/Cr3+ the check below gives 2*3
                    // + 0 - 1*(-2) + 6 + (-14) = 0.
                    int Cox = GetCharge(formuleOx);
                    int Cred = GetCharge(formuleRed);
                    int Cautre = GetCharge(formuleAutre);
                    // vérification des charges coeffRed * Qred + coeffAutre * Qautre - coeffOx * Qox + n + coeffH*Qh == 0  ( Qh==1)
                    if (coeffRed * Cred + coeffAutre * Cautre - coeffOx * Cox + nNernst + coeffH != 0d)
                    {
                        // Reached when the signed sum is not exactly zero; the coefficients stay
                        // set but demiCouple is left empty.
                        erreur = -5; //les charges ne sont pas cohérentes
                    }
                }
            }
            // decription du demi couple
            if (erreur >= 0)
            {
                // Writes the Ox side first: a coefficient above 1 goes before its formula, and a
                // coefficient of exactly 1 is omitted. Negative H+, H2O and extra-species
                // coefficients are written here as absolute values. Then come the electron count,
                // ' e- == ', Red and the positive terms. The Cr2O72-/Cr3+ case gives Cr2O72- + 14
                // H+ + 6 e- == 2Cr3+ + 7 H2O. Numbers use ToString with the current culture.
                demiCouple = "";
                if (coeffOx > 1d)
                {
                    demiCouple += coeffOx.ToString();
                }
                demiCouple += formuleOx;
                if (coeffH < 0d)
                {
                    demiCouple += " + ";
                    if (coeffH < -1d)
                    {
                        demiCouple += (-coeffH).ToString();
                    }
                    demiCouple += " H+";
                }
                if (coeffH2O < 0d)
                {
                    demiCouple += " + ";
                    if (coeffH2O < -1d)
                    {
                        demiCouple += (-coeffH2O).ToString();
                    }
                    demiCouple += " H2O";
                }
                if (coeffO2 < 0d)
                {
                    demiCouple += " + ";
                    if (coeffO2 < -1d)
                    {
                        demiCouple += (-coeffO2).ToString();
                    }
                    demiCouple += " O2";
                }
                if (coeffH2 < 0d)
                {
                    demiCouple += " + ";
                    if (coeffH2 < -1d)
                    {
                        demiCouple += (-coeffH2).ToString();
                    }
                    demiCouple += " H2";
                }
                // The extra species follows its coefficient with no space between them, unlike the
                // H+ and H2O terms.
                if (coeffAutre < 0d)
                {
                    demiCouple += " + ";
                    if (coeffAutre < -1d)
                    {
                        demiCouple += (-coeffAutre).ToString();
                    }
                    demiCouple += formuleAutre;
                }

                demiCouple += " + ";

                // An electron count of 1 or less writes no number, leaving just e-.
                if (nNernst > 1d)
                {
                    demiCouple += nNernst.ToString();
                }
                demiCouple += " e- == ";

                if (coeffRed > 1d)
                {
                    demiCouple += coeffRed.ToString();
                }
                demiCouple += formuleRed;


                if (coeffH > 0d)
                {
                    demiCouple += " + ";
                    if (coeffH > 1d)
                    {
                        demiCouple += coeffH.ToString();
                    }
                    demiCouple += " H+";
                }
                if (coeffH2O > 0d)
                {
                    demiCouple += " + ";
                    if (coeffH2O > 1d)
                    {
                        demiCouple += coeffH2O.ToString();
                    }
                    demiCouple += " H2O";
                }
                if (coeffO2 > 0d)
                {
                    demiCouple += " + ";
                    if (coeffO2 > 1d)
                    {
                        demiCouple += coeffO2.ToString();
                    }
                    demiCouple += " O2";
                }
                if (coeffH2 > 0d)
                {
                    demiCouple += " + ";
                    if (coeffH2 > 1d)
                    {
                        demiCouple += coeffH2.ToString();
                    }
                    demiCouple += " H2";
                }
                if (coeffAutre > 0d)
                {
                    demiCouple += " + ";
                    if (coeffAutre > 1d)
                    {
                        demiCouple += coeffAutre.ToString();
                    }
                    demiCouple += formuleAutre;
                }
            }
            return erreur;
        }

        public static int AnalyseDemiCoupleRedox(string formuleOx, string formuleRed, string formuleRef, double doOx, double doRed,
            out double coeffOx, out double coeffRed, out double nNernst, out double coeffH, out double coeffH2, out double coeffO2, out double coeffH2O, out string demiCouple)
        {
            // Same half-equation analysis without an extra species: the common element fixes the
            // Ox and Red coefficients, then H2O balances O and H+ balances H. Only the '(s)'
            // marker is removed here. The method returns only 0, -1 or -2, because it makes no
            // surplus or charge test, so other elements and the charge are not compared.
            formuleOx = formuleOx.Replace("(s)", "");
            formuleRed = formuleRed.Replace("(s)", "");

            int erreur = 0;
            coeffOx = 1d;
            coeffRed = 1d;
            coeffH = 0d;
            coeffH2 = 0d;
            coeffO2 = 0d;
            coeffH2O = 0d;
            nNernst = doOx - doRed;
            demiCouple = "";
            var Zox = new int[ZMax];
            var Zred = new int[ZMax];
            var Zref = new int[ZMax];
            GetZVecteur(formuleOx, ref Zox);
            GetZVecteur(formuleRed, ref Zred);
            GetZVecteur(formuleRef, ref Zref);
            int zred = 0;

            //devant être vrai pour tous z<ZMax 
            // ZROX+a*Zautre = b*ZRed
            // avec a et b rationnels
            // déterminer a et b
            {
                int i;
                int nzii = 0;
                for (i = 0; i < ZMax; i++)
                {
                    if (Zref[i] > 0 & Zox[i] > 0 & Zred[i] > 0)
                    {
                        nzii++;
                        zred = i + 1;
                    }
                }
                if (nzii == 0)
                {
                    erreur = -1; // aucun z commun
                }
                else if (nzii > 1)
                {
                    erreur = -2; // trop de z commun
                }
            }
            {
                if (erreur >= 0)
                {
                    int Nox = Zox[zred - 1];
                    int Nred = Zred[zred - 1];
                    coeffRed = Nox;
                    coeffOx = Nred;
                    if (coeffRed == coeffOx)
                    {
                        coeffRed = 1d;
                        coeffOx = 1d;
                    }

                    // For Fe3+/Fe2+ with degrees 3 and 2 and reference Fe, Nox = Nred = 1, so both
                    // coefficients are 1 and nNernst = 1*1*(3-2) = 1.
                    nNernst = coeffOx * Nox * (doOx - doRed);




                    // Same H and O balance as above without the extra-species terms. For
                    // MnO4-/Mn2+ with reference Mn, o = 0 - 4 = -4 gives 4 H2O on the Red side,
                    // and p = 0 gives coeffH = -8, that is 8 H+ on the Ox side.
                    double p = coeffRed * Zred[0] - coeffOx * Zox[0];
                    double o = coeffRed * Zred[7] - coeffOx * Zox[7];
                    coeffH2O = -o;
                    coeffH = -(p + 2d * coeffH2O);

                    int Cox = GetCharge(formuleOx);
                    int Cred = GetCharge(formuleRed);


                }
            }

            // decription du demi couple
            if (erreur >= 0)
            {
                // Same layout as the overload with an extra species. MnO4- with degrees 7 and 2
                // gives MnO4- + 8 H+ + 5 e- == Mn2+ + 4 H2O.
                demiCouple = "";
                if (coeffOx > 1d)
                {
                    demiCouple += coeffOx.ToString();
                }
                demiCouple += formuleOx;
                if (coeffH < 0d)
                {
                    demiCouple += " + ";
                    if (coeffH < -1d)
                    {
                        demiCouple += (-coeffH).ToString();
                    }
                    demiCouple += " H+";
                }
                if (coeffH2O < 0d)
                {
                    demiCouple += " + ";
                    if (coeffH2O < -1d)
                    {
                        demiCouple += (-coeffH2O).ToString();
                    }
                    demiCouple += " H2O";
                }
                if (coeffO2 < 0d)
                {
                    demiCouple += " + ";
                    if (coeffO2 < -1d)
                    {
                        demiCouple += (-coeffO2).ToString();
                    }
                    demiCouple += " O2";
                }
                if (coeffH2 < 0d)
                {
                    demiCouple += " + ";
                    if (coeffH2 < -1d)
                    {
                        demiCouple += (-coeffH2).ToString();
                    }
                    demiCouple += " H2";
                }
                demiCouple += " + ";

                if (nNernst > 1d)
                {
                    demiCouple += nNernst.ToString();
                }
                demiCouple += " e- == ";

                if (coeffRed > 1d)
                {
                    demiCouple += coeffRed.ToString();
                }
                demiCouple += formuleRed;


                if (coeffH > 0d)
                {
                    demiCouple += " + ";
                    if (coeffH > 1d)
                    {
                        demiCouple += coeffH.ToString();
                    }
                    demiCouple += " H+";
                }
                if (coeffH2O > 0d)
                {
                    demiCouple += " + ";
                    if (coeffH2O > 1d)
                    {
                        demiCouple += coeffH2O.ToString();
                    }
                    demiCouple += " H2O";
                }
                if (coeffO2 > 0d)
                {
                    demiCouple += " + ";
                    if (coeffO2 > 1d)
                    {
                        demiCouple += coeffO2.ToString();
                    }
                    demiCouple += " O2";
                }
                if (coeffH2 > 0d)
                {
                    demiCouple += " + ";
                    if (coeffH2 > 1d)
                    {
                        demiCouple += coeffH2.ToString();
                    }
                    demiCouple += " H2";
                }
            }
            return erreur;
        }


        /// <summary>
        /// Balances a half-equation with one exchanged species X instead of H+ and H2O. The common
        /// element fixes the Ox and Red coefficients as in the other overloads. X's coefficient is
        /// then the difference between the Ox and Red counts of X's elements, and the charge is
        /// checked. Returns 0, -1, -2 or -5, and demiCouple stays empty on any error. A positive
        /// coeffX places X on the Red side; a negative one places it on the Ox side.
        /// </summary>
        public static int AnalyseDemiCoupleRedox(string formuleOx, string formuleRed, string formuleRef, string formuleX, double doOx, double doRed,
            out double coeffOx, out double coeffRed,  out double nNernst, out double coeffX, out string demiCouple)
        {
            formuleOx = formuleOx.Replace("(s)", "");
            formuleRed = formuleRed.Replace("(s)", "");

            int erreur = 0;
            coeffOx = 1d;
            coeffRed = 1d;
            coeffX = 0d;
            nNernst = doOx - doRed;
            demiCouple = "";
            var Zox = new int[ZMax];
            var Zred = new int[ZMax];
            var Zref = new int[ZMax];
            var Zx = new int[ZMax];
            GetZVecteur(formuleOx, ref Zox);
            GetZVecteur(formuleRed, ref Zred);
            GetZVecteur(formuleRef, ref Zref);
            GetZVecteur(formuleX, ref Zx);
            int zred = 0;

            //devant être vrai pour tous z<ZMax 
            // ZROX + zCommun = b*ZRed
            // avec b rationnel
            // déterminer b
            {
                int i;
                int nzii = 0;
                for (i = 0; i < ZMax; i++)
                {
                    if (Zref[i] > 0 & Zox[i] > 0 & Zred[i] > 0 )
                    {
                        nzii++;
                        zred = i + 1;
                    }
                }
                if (nzii == 0)
                {
                    erreur = -1; // aucun z commun
                }
                else if (nzii > 1)
                {
                    erreur = -2; // trop de z commun
                }
            }
            {
                if (erreur >= 0)
                {
                    int Nox = Zox[zred - 1];
                    int Nred = Zred[zred - 1];
                    coeffRed = Nox;
                    coeffOx = Nred;
                    if (coeffRed == coeffOx)
                    {
                        coeffRed = 1d;
                        coeffOx = 1d;
                    }
                    // Electrons are the oxidant coefficient times its atom count times the
                    // difference of oxidation degrees, as above.
                    nNernst = coeffOx * Nox * (doOx - doRed);
                    // For elements found in X, zOx and zRed take the smallest non-zero count in Ox
                    // and in Red. 100 marks none found and is turned back into 0 below, so a
                    // species without any of X's elements adds nothing. Example: Fe(OH)3/Fe(OH)2
                    // with X = OH- and reference Fe gives zOx = 3 and zRed = 2, so coeffX = 1*3 -
                    // 1*2 = 1.
                    int zOx = 100;
                    int zRed = 100;
                    int i;
                    for (i = 0; i < ZMax; i++)
                    {
                        if (Zx[i] > 0)
                        {
                            if (Zox[i] > 0 & Zox[i] < zOx)
                            {
                                zOx = Zox[i];
                            }
                            if (Zred[i] > 0 & Zred[i] < zRed)
                            {
                                zRed = Zred[i];
                            }
                        }
                    }
                    if (zOx == 100)
                    {
                        zOx = 0;
                    }
                    if (zRed == 100)
                    {
                        zRed = 0;
                    }
                    coeffX = coeffOx * zOx - coeffRed * zRed;
                    // vérification des charges
                    int Cox = GetCharge(formuleOx);
                    int Cred = GetCharge(formuleRed);
                    int Cx = GetCharge(formuleX);
                    // The charge sum has the same form as before, with X in place of H+. For the
                    // Fe(OH)3 example it is 0 - 0 + 1 + 1*(-1) = 0, so no error is set.
                    if (coeffRed * Cred - coeffOx * Cox + nNernst + coeffX * Cx != 0d)
                    {
                        erreur = -5; //les charges ne sont pas cohérentes
                    }
                }
            }
            // decription du demi couple
            if (erreur >= 0)
            {
                // X is written with a space before it, unlike the formulas in the other overloads.
                // A positive coeffX puts X after Red, as in the Fe(OH)3 example; a negative one
                // puts it before the electrons.
                demiCouple = "";
                if (coeffOx > 1d)
                {
                    demiCouple += coeffOx.ToString();
                }
                demiCouple += formuleOx;
                if (coeffX < 0d)
                {
                    demiCouple += " + ";
                    if (coeffX < -1d)
                    {
                        demiCouple += (-coeffX).ToString();
                    }
                    demiCouple += " ";
                    demiCouple += formuleX;
                }
                demiCouple += " + ";

                if (nNernst > 1d)
                {
                    demiCouple += nNernst.ToString();
                }
                demiCouple += " e- == ";

                if (coeffRed > 1d)
                {
                    demiCouple += coeffRed.ToString();
                }
                demiCouple += formuleRed;

                if (coeffX > 0d)
                {
                    demiCouple += " + ";
                    if (coeffX > 1d)
                    {
                        demiCouple += coeffX.ToString();
                    }
                    demiCouple += " ";
                    demiCouple += formuleX;
                }
            }
            return erreur;
        }

        /// <summary>
        /// Runs the full analysis and returns only the electron count, truncated toward zero by the
        /// int cast (2.5 gives 2). Any error code returns 0, which cannot be told apart from a
        /// count of 0 when both oxidation degrees are equal.
        /// </summary>
        public static int GetNNernst(string formuleOx, string formuleRed, string formuleAutre, string formuleRef, double doOx, double doRed)
        {
            double coeffOx;
            double coeffRed;
            double coeffAutre;
            double nNernst;
            double coeffH;
            double coeffH2;
            double coeffO2;
            double coeffH2O;
            string demiCouple;
            int erreur = AnalyseDemiCoupleRedox(formuleOx, formuleRed, formuleAutre, formuleRef, doOx, doRed,


                out coeffOx, out coeffRed, out coeffAutre, out nNernst, out coeffH, out coeffH2, out coeffO2, out coeffH2O, out demiCouple);
            if (erreur >= 0)
            {
                return (int)nNernst;
            }
            return 0;
        }

        /// <summary>
        /// Same as above for the overload without an extra species, which fails only when no single
        /// element is shared by the reference, Ox and Red.
        /// </summary>
        public static int GetNNernst(string formuleOx, string formuleRed, string formuleRef, double doOx, double doRed)
        {
            double coeffOx;
            double coeffRed;
            double nNernst;
            double coeffH;
            double coeffH2;
            double coeffO2;
            double coeffH2O;
            string demiCouple;
            int erreur = AnalyseDemiCoupleRedox(formuleOx, formuleRed, formuleRef, doOx, doRed,


                out coeffOx, out coeffRed, out nNernst, out coeffH, out coeffH2, out coeffO2, out coeffH2O, out demiCouple);
            if (erreur >= 0)
            {
                return (int)nNernst;
            }
            return 0;
        }

        /// <summary>
        /// Returns the written half-equation and ignores the error code; any error leaves
        /// demiCouple empty, so an empty string signals failure.
        /// </summary>
        public static string GetDemiCouple(string formuleOx, string formuleRed, string formuleAutre, string formuleRef, double doOx, double doRed)
        {
            double coeffOx;
            double coeffRed;
            double coeffAutre;
            double nNernst;
            double coeffH;
            double coeffH2;
            double coeffO2;
            double coeffH2O;
            string demiCouple = "";
            AnalyseDemiCoupleRedox(formuleOx, formuleRed, formuleAutre, formuleRef, doOx, doRed,
                out coeffOx, out coeffRed, out coeffAutre, out nNernst, out coeffH, out coeffH2, out coeffO2, out coeffH2O, out demiCouple);
            return demiCouple;
        }

        /// <summary>
        /// Balances a reaction by solving A·x = B for one stoichiometric coefficient per species.
        /// Row 0 fixes the first coefficient. Row 1 is the charge balance when any species is
        /// charged, and the remaining rows are element balances. Reactants come out negative and
        /// products positive. Returns success, either the written reaction or a message, and the
        /// coefficients, which are null on failure.
        /// </summary>
        public static Tuple<bool, string, List<double>> Equilibre(StringCollection reactifListe, bool coeffEntier = false, double coeff = -1d)
        {
            
            string chaine = "";
            // Phase markers and 'dia' are removed only for the analysis; EcrireReaction receives
            // the list as passed in, so the written reaction keeps them.
            var especeListe = new StringCollection(); //enlever les indications de phases
            foreach (string espece in reactifListe)
            {
                string e = espece;
                e = e.Replace("(s)", "");
                e = e.Replace("(l)", "");
                e = e.Replace("(g)", "");
                e = e.Replace("dia", "");
                e = e.Replace("()", "");
                especeListe.Add(e);
            }
            // Two or fewer species give no reaction to balance here; both cases return a message
            // and no coefficients.
            var n = especeListe.Count;
            if (n <= 1)
            {
                return new Tuple<bool, string, List<double>>(false, "Une seule espèce", null);
            }
            if (n == 2)
            {
                return new Tuple<bool, string, List<double>>(false, "Deux espèces seulement", null); ;
            }
            chaine = "Réaction non ajustée";
            var matrixA = new DotNumerics.LinearAlgebra.Matrix(n, n);
            var matrixX = new DotNumerics.LinearAlgebra.Matrix(n, 1);
            var vectorB = new DotNumerics.LinearAlgebra.Matrix(n, 1);
            // prepare AX = B
            for (int i = 0; i < n; i++)
            {
                vectorB[i, 0] = 0d;
                for (int j = 0; j < n; j++)
                {
                    matrixA[i, j] = 0d;
                }
            }
            // Row 0 reads 1*x0 = B0, which fixes the first species' coefficient. It is -1 when
            // integers are wanted, otherwise coeff, which defaults to -1; a negative value makes
            // the first species a reactant.
            if (coeffEntier)
            {
                vectorB[0, 0] = -1d; // premier coefficient = -1
                matrixA[0, 0] = 1d;
            }
            else
            {
                vectorB[0, 0] = coeff; // premier coefficient = coeff
                matrixA[0, 0] = 1d;
            }

            // Row 1 always receives the charges. When every charge is 0, deb stays 1 and the
            // element rows below overwrite row 1, so a neutral reaction uses one more element row
            // instead.
            bool charge = false;
            for (int j = 0; j < n; j++)
            {
                matrixA[1, j] = GetCharge(especeListe[j]);
                if (matrixA[1, j] != 0)
                {
                    charge = true;
                }
            }
            int deb; // debut de vectorB non nulle ( 2 si les charges sont en jeu)
            if (charge)
            {
                deb = 2;
            }
            else
            {
                deb = 1;
            }
            // zUtilises marks each element that appears in any species; znb counts those elements.
            var zUtilises = new int[ZMax]; // les éléments concernés par l'équilibre
            for (int j = 0; j < n; j++)
            {
                var Z = new int[ZMax];
                GetZVecteur(especeListe[j], ref Z); // la formule donne les éléments concernés
                for (int i = 0; i < ZMax; i++)
                {
                    if (Z[i] != 0)
                    {
                        zUtilises[i] = 1;
                    }
                }
            }

            int znb = 0;
            for (int i = 0; i < ZMax; i++)
            {
                if (zUtilises[i] > 0)
                {
                    znb++;
                }
            }
            // There are n - deb element rows to fill; with fewer distinct elements the system is
            // underdetermined and rejected. With more, only the first n - deb elements by
            // increasing atomic number are used, and the rest are not checked.
            if (znb < n - deb)
            {
                return new Tuple<bool, string, List<double>>(false, "Equation non ajustée", null);
            }
            // For species j, column j gets its counts of the used elements from row deb down,
            // skipping indices k of unused elements. The earlier count check keeps k inside the
            // vector.
            for (int j = 0; j < n; j++)
            {
                var Z = new int[ZMax];
                GetZVecteur(especeListe[j], ref Z); // la formule donne les éléments concernés
                int k = 0;
                int i = deb;
                while (i < n)
                {
                    if (zUtilises[k] != 0) // éléments nuls ignorés
                    {
                        matrixA[i, j] = Z[k];
                        i++;
                    }
                    k++;
                }
            }
            // A determinant of exactly 0 means the rows do not fix a unique solution, and the
            // reaction is reported as not balanced.
            if (matrixA.Determinant() == 0)
            {
                return new Tuple<bool, string, List<double>>(false, "Equation non ajustée", null);
            }
            // résoudre le système
            matrixX = matrixA.Inverse() * vectorB;
            // Example: H2, O2 and H2O with no charges give the rows x0 = -1, 2x0 + 2x2 = 0 (H) and
            // 2x1 + x2 = 0 (O), so x = (-1, -0.5, 1).
            var nu = new List<double>();
            for (int j = 0; j < n; j++)
            {
                nu.Add(matrixX[j, 0]);
            }

            chaine = EcrireReaction(reactifListe, nu, coeffEntier);

            return new Tuple<bool, string, List<double>>(true, chaine, nu);
        }

        /// <summary>
        /// Writes a reaction from signed coefficients: species with negative nu come first as
        /// reactants, then those with positive nu as products, and species with nu of 0 are left
        /// out. Terms of the same sign are joined by ' + ' and the change of sign by ' = '. With
        /// imposeEntier the coefficients are first scaled to integers; otherwise each is written as
        /// MathUtil.Rationnel renders it. A coefficient whose absolute value is exactly 1 is not
        /// written.
        /// </summary>
        public static string EcrireReaction(StringCollection especeListe, List<double> nu, bool imposeEntier)
        {
            string chaine = "";
            var n = especeListe.Count;
            bool ok = false;
            int m = 0;
            // Finds the smallest multiplier m from 1 to 50 that brings every m*nu within 0.001 of
            // an integer; if none does, the loop ends with m = 50. For nu = (-1, -0.5, 1), m = 2
            // gives (-2, -1, 2).
            while (!ok & m < 50)
            {
                m++;
                var alpha = new double[n];
                for (int i = 0; i < n; i++)
                {
                    alpha[i] = m * nu[i];
                }

                ok = true;
                for (int i = 0; i < n; i++)
                {
                    double a = alpha[i];
                    double aM = Math.Abs(a);
                    var ia = (int)a;
                    int iaM = (int)aM;
                    double da = Math.Abs(ia - a);
                    double daM = Math.Abs(iaM - aM);
                    if (Math.Abs(Math.Round(alpha[i]) - alpha[i]) >= 0.001)
                    {
                        ok = false;
                    }
                }
            }
            // alphaFinal is filled in reactant-then-product order and keeps the unscaled signed
            // values; its trailing entries stay 0 when some nu is 0.
            var alphaFinal = new double[n];
            var especeFinale = new StringCollection();
            // reactifs
            int j = 0;
            for (int i = 0; i < especeListe.Count; i++)
            {
                if (nu[i] < 0) // compte
                {
                    especeFinale.Add(especeListe[i]);
                    alphaFinal[j] = nu[i];
                    j++;
                }
            }
            // produits
            for (int i = 0; i < especeListe.Count; i++)
            {
                if (nu[i] > 0) // compte
                {
                    especeFinale.Add(especeListe[i]);
                    alphaFinal[j] = nu[i];
                    j++;
                }
            }
            // Scales by the multiplier found above, then resets m to 1, so each coefficient is
            // written as its rounded absolute value with no denominator. For H2, O2 and H2O this
            // writes 2 H2 + O2 = 2 H2O.
            if (imposeEntier)
            {
                for (int i = 0; i < n; i++)
                {
                    alphaFinal[i] = alphaFinal[i] * m;
                }
                m = 1;
                for (int i = 0; i < especeFinale.Count; i++)
                {
                    double a = alphaFinal[i];
                    double b;
                    // b is the next coefficient, or 0 after the last species, which ends the text
                    // with no separator. Since all reactants precede all products, the sign of a*b
                    // changes at most once, so ' = ' is written at most once.
                    if (i < especeFinale.Count - 1)
                    {
                        b = alphaFinal[i + 1];
                    }
                    else
                    {
                        b = 0d;
                    }
                    if (Math.Abs(a) != 1d)
                    {
                        // Rounding removes the small floating-point error left by the matrix
                        // inverse, so a value like 1.9999999 is written as 2.
                        int aPlus = (int)Math.Round(Math.Abs(a) * m);
                        if (aPlus == 1)
                        {
                            if (m != 1)
                            {
                                chaine += "1/";
                                chaine += m.ToString();
                            }
                        }
                        else
                        {
                            chaine += aPlus.ToString();
                            if (m != 1)
                            {
                                chaine += "/";
                                chaine += m.ToString();
                            };
                        }
                        chaine += " ";
                    }
                    chaine += especeFinale[i];
                    if (b != 0d)
                    {
                        if (a * b > 0d)
                        {
                            chaine += " + ";
                        }
                        else
                        {
                            chaine += " = ";
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < especeFinale.Count; i++)
                {
                    double a = alphaFinal[i];
                    double b;
                    if (i < especeFinale.Count - 1)
                    {
                        b = alphaFinal[i + 1];
                    }
                    else
                    {
                        b = 0d;
                    }
                    if (Math.Abs(a) != 1d)
                    {
                        // Receives the signed, unscaled coefficient, so reactant values are
                        // negative here.
                        chaine += MathUtil.Rationnel(a, false);
                        chaine += " ";
                    }
                    chaine += especeFinale[i];
                    if (b != 0d)
                    {
                        if (a * b > 0d)
                        {
                            chaine += " + ";
                        }
                        else
                        {
                            chaine += " = ";
                        }
                    }
                }
            }
            return chaine;
        }

        /// <summary>
        /// Lists the atoms of a formula as Symbol:count pairs joined by '#', in increasing atomic
        /// number, with symbols from ClassificationDB.SymbolByZ. A charged formula then gets an
        /// electron term with the opposite sign of the charge and no colon: a 3+ ion ends in #E-3
        /// and a 2- ion in #E2.
        /// </summary>
        public static string Atomes(string formule)
        {
            string retour = "";
            int charge = GetCharge(formule);
            formule = EnleverCharge(formule);
            var Z = new int[ZMax];
            GetZVecteur(formule, ref Z); // la formule donne les éléments concernés
            bool premier = true;

            for (int i = 0; i < ZMax; i++)
            {
                if (Z[i] != 0)
                {
                    if (premier)
                    {
                        premier = false;
                    }
                    else
                    {
                        retour += "#";
                    }
                    retour += ClassificationDB.SymbolByZ(i + 1);
                    retour += ":";
                    retour += Z[i];
                }
            }
            if (charge != 0)
            {
                retour += "#E";
                if (charge > 0)
                {
                    retour += "-";
                }
                retour += Math.Abs(charge);
            }
            return retour;
        }

        /// <summary>
        /// Extension that rewrites each space-separated word as rich-text markup, putting formula
        /// digits in &lt;[down].../&gt; and the charge in &lt;[up].../&gt;. Words with no capital
        /// letter, of one character, or that parse as a number pass through unchanged. Example:
        /// SO42- becomes SO&lt;[down]4/&gt;&lt;[up]2-/&gt;.
        /// </summary>
        public static string RichText(this string formule)
        {
            string[] morceaux = formule.Split(' ');
            string retour = "";
            foreach (string frag in morceaux)
            {
                if (!string.IsNullOrEmpty(retour))
                {
                    retour += " ";
                }
                string f = frag;
                // f, with '.' turned into ',', is used only for the tests below; the output is
                // built from the unchanged frag.
                f = f.Replace(".", ",");

                bool chimique = false;
                for (int i = 0; i < f.Length; i++)
                {
                    if ("ABCDEFGHIJKLMNOPQRSTUVWXYZ".Contains(f[i]))
                    {
                        chimique = true;
                    }
                }
                if (!chimique)
                {
                    retour += frag;
                    continue;
                }

                if (f.Length <= 1)
                {
                    retour += frag;
                    continue;
                }
                int u;
                double v;
                if (int.TryParse(f, out u) || double.TryParse(f, out v))
                {
                    retour += frag;
                    continue;
                }
                // analyse de la formule brute en fragment chimique
                int charge = GetCharge(frag);
                string composition = charge == 0 ? frag : EnleverCharge(frag);
                // Each digit is wrapped on its own, then every '/><[down]' junction is removed so
                // a run of digits shares one tag: C12 becomes C<[down]12/>. Every digit is
                // affected, including a leading number such as the first 2 in 2H2O.
                composition = composition.Replace("0", "<[down]0/>");
                composition = composition.Replace("1", "<[down]1/>");
                composition = composition.Replace("2", "<[down]2/>");
                composition = composition.Replace("3", "<[down]3/>");
                composition = composition.Replace("4", "<[down]4/>");
                composition = composition.Replace("5", "<[down]5/>");
                composition = composition.Replace("6", "<[down]6/>");
                composition = composition.Replace("7", "<[down]7/>");
                composition = composition.Replace("8", "<[down]8/>");
                composition = composition.Replace("9", "<[down]9/>");
                composition = composition.Replace("/><[down]", "");

                // A charge of absolute value 1 writes only the sign: Cu+ gives <[up]+/> and Fe3+
                // gives <[up]3+/>.
                if (charge != 0)
                {
                    composition += "<[up]";
                    if (Math.Abs(charge) != 1)
                    {
                        composition += Math.Abs(charge);
                    }
                    composition += charge > 0 ? "+" : "-";
                    composition += "/>";
                }
                retour += composition;
            }
            return retour;
        }

        /// <summary>
        /// Returns the symbols of the elements present, once each, in increasing atomic number;
        /// counts are dropped.
        /// </summary>
        public static StringCollection Symbols(string formule)
        {
            var retour = new StringCollection();
            var Z = new int[ZMax];
            GetZVecteur(formule, ref Z); // la formule donne les éléments concernés

            for (int i = 0; i < ZMax; i++)
            {
                if (Z[i] > 0)
                {
                    retour.Add(ClassificationDB.SymbolByZ(i + 1));
                }
            }
            return retour;
        }

        /// <summary>
        /// Works like Composition, but each alias found as a substring is listed first as alias:1.
        /// Every occurrence of that alias is removed before the remaining atoms are counted, so an
        /// alias counts once however often it appears. Aliases are tried in collection order, so an
        /// earlier alias can remove text a later one would have matched. The charge is read from
        /// the formula as passed in; with withCharge it is added as #Q:charge, keeping the ion's
        /// own sign.
        /// </summary>
        public static string CompositionWithAlias(StringCollection alias, string formule, bool withCharge)
        {
            string retour = "";

            int charge = GetCharge(formule);
            foreach (string al in alias)
            {
                if (formule.Contains(al))
                {
                    if (!string.IsNullOrEmpty(retour))
                    {
                        retour += "#";
                    }
                    retour += al;
                    retour += ":1";
                    formule = formule.Replace(al, "");
                }
            }

            var Z = new int[ZMax];
            GetZVecteur(formule, ref Z); // la formule donne les éléments concernés

            for (int i = 0; i < ZMax; i++)
            {
                if (Z[i] > 0)
                {
                    if (!string.IsNullOrEmpty(retour))
                    {
                        retour += "#";
                    }
                    retour += ClassificationDB.SymbolByZ(i + 1);
                    retour += ":";
                    retour += Z[i];
                }
            }
            if (withCharge && charge != 0)
            {
                retour += "#Q:" + charge;
            }
            return retour;
        }

        /// <summary>
        /// Writes Symbol:count pairs joined by '#' in increasing atomic number, then #E: followed
        /// by the ion's signed charge, such as #E:-2 for a 2- ion. Unlike Atomes, the charge keeps
        /// its own sign and has a colon. GetZVecteur strips the charge itself, so no EnleverCharge
        /// call is needed.
        /// </summary>
        public static string Composition(string formule)
        {
            string retour = "";
            int charge = GetCharge(formule);
            var Z = new int[ZMax];
            GetZVecteur(formule, ref Z); // la formule donne les éléments concernés

            for (int i = 0; i < ZMax; i++)
            {
                if (Z[i] > 0)
                {
                    if (!string.IsNullOrEmpty(retour))
                    {
                        retour += "#";
                    }
                    retour += ClassificationDB.SymbolByZ(i + 1);
                    retour += ":";
                    retour += Z[i];
                }
            }
            if (charge != 0)
            {
                retour += "#E" + ":" + charge;
            }
            return retour;
        }

        /// <summary>
        /// Adds the atom counts of a formula into Z, one bracket level deep. Text outside brackets
        /// counts once, and each bracket group is multiplied by the number right after its closing
        /// bracket. Z is added to and not cleared, except for an empty formula, so callers pass a
        /// freshly allocated array. Example: Ca(OH)2 counts Ca at the '(' and then OH times 2,
        /// giving Ca 1, O 2, H 2.
        /// </summary>
        private static void GetZVecteur(string formule, ref int[] Z)
        {
            // tampZ is reused for every fragment; GetZVecteurOfFragment clears it each time.
            var tampZ = new int[ZMax];
            formule = formule.Replace("(s)", "");
            formule = formule.Replace("(a)", "");
            formule = formule.Replace("(b)", "");
            formule = formule.Replace("(c)", "");
            formule = formule.Replace("(cr)", "");
            formule = formule.Replace("(l)", "");
            formule = formule.Replace("(g)", "");
            formule = formule.Replace("dia", "");
            formule = formule.Replace("()", "");
            // The charge is stripped before parsing so its sign and digit are not read as atoms.
            formule = EnleverCharge(formule);
            // An empty result, such as a formula made only of markers or a bare sign, zeroes Z and
            // returns.
            if (formule.Length == 0)
            {
                for (int i = 0; i < ZMax; i++)
                {
                    Z[i] = 0;
                }
                return;
            }
            // One pair of brackets around the whole formula is removed, so (CH3) is read as CH3.
            if (formule[0] == '(' && formule[formule.Length - 1] == ')')
            {
                string t = formule;
                formule = "";
                for (int i = 1; i < t.Length - 1; i++)
                {
                    formule += t[i];
                }
            }

            string fragment = "";
            int par = 0; // nombre de parenthese ouvertes
            bool erreur = false;
            for (int i = 0; i < formule.Length && !erreur; i++)
            {
                switch (formule[i])
                {
                    case '(':
                    case '[':
                    case '{':
                        // Only one level is tracked: an opening bracket met while one is already
                        // open is skipped, and its content joins the current group. A closing
                        // bracket with none open sets erreur and stops the scan; the text gathered
                        // so far is still counted once after the loop.
                        if (par == 0)
                        {
                            par++;
                            GetZVecteurOfFragment(fragment, ref tampZ);
                            for (int j = 0; j < ZMax; j++)
                            {
                                Z[j] += tampZ[j];
                            }
                            fragment = "";
                        }
                        break;
                    case ')':
                    case ']':
                    case '}':
                        {
                            if (par == 0)
                            {
                                erreur = true;
                            }
                            else
                            {
                                par--;
                                GetZVecteurOfFragment(fragment, ref tampZ);
                                // GetIndiceAfterCaractere moves i onto the last digit of the
                                // multiplier so the loop does not read it again; no digit means a
                                // multiplier of 1.
                                int indice = GetIndiceAfterCaractere(formule, ref i);
                                for (int j = 0; j < ZMax; j++)
                                {
                                    Z[j] += tampZ[j] * indice;
                                }
                                fragment = "";
                            }
                        }
                        break;
                    default:
                        fragment += formule[i];
                        break;
                }
            }
            // Counts the text after the last bracket group, or the whole formula when there was no
            // group.
            GetZVecteurOfFragment(fragment, ref tampZ);
            for (int j = 0; j < ZMax; j++)
            {
                Z[j] += tampZ[j];
            }
        }

        /// <summary>
        /// Counts the atoms of a bracket-free fragment into Z, which is cleared first. Each symbol
        /// is one character, plus the next one when that is a lowercase letter, followed by an
        /// optional multi-digit count. H2O gives H 2 and O 1; NaCl gives Na 1 and Cl 1. Parsing
        /// stops at the first symbol that ClassificationDB does not resolve to a positive number,
        /// keeping the counts found before it.
        /// </summary>
        private static void GetZVecteurOfFragment(string fragment, ref int[] Z)
        {
            string atome = "";
            int i = 0;
            int Z1;
            bool erreur = false;
            for (int j = 0; j < Z.Count(); j++)
            {
                Z[j] = 0;
            }
            while (i < fragment.Length & !erreur)
            {
                atome = fragment[i].ToString();
                // A symbol in the last position has nothing after it, so it counts 1 without
                // looking for digits.
                if (i < fragment.Length - 1)
                {
                    char lettre = fragment[i + 1];
                    if (lettre >= 'a' & lettre <= 'z')
                    {
                        i++;
                        atome += lettre;
                        Z1 = ClassificationDB.ZBySymbol(atome);
                        if (Z1 > 0)
                        {
                            // After the call, i points at the last character used, and the i++ at
                            // the end of the loop moves to the next symbol.
                            Z[Z1 - 1] += GetIndiceAfterCaractere(fragment, ref i);
                        }
                        else
                        {
                            erreur = true;
                        }
                    }
                    else
                    {
                        Z1 = ClassificationDB.ZBySymbol(atome);
                        if (Z1 > 0)
                        {
                            Z[Z1 - 1] += GetIndiceAfterCaractere(fragment, ref i);
                        }
                        else
                        {
                            erreur = true;
                        }
                    }
                }
                else
                {
                    Z1 = ClassificationDB.ZBySymbol(atome);
                    if (Z1 > 0)
                    {
                        Z[Z1 - 1] += 1;
                    }
                    else
                    {
                        erreur = true;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Reads the run of digits right after position caractere and returns it as a number, or 1
        /// when no digit follows. caractere is moved onto the last digit read, so the caller's loop
        /// resumes after the number. Example: in C12H22 from position 0 it returns 12 and leaves
        /// caractere at 2.
        /// </summary>
        private static int GetIndiceAfterCaractere(string chaine, ref int caractere)
        {
            int retour = 1;
            string aux = "";
            char ch;
            bool erreur = false;
            while (caractere < chaine.Length - 1 && !erreur)
            {
                ch = chaine[caractere + 1];
                if (ch >= '0' & ch <= '9')
                {
                    aux += ch;
                    caractere = caractere + 1;
                }
                else
                {
                    erreur = true;
                }
            }
            if (string.IsNullOrEmpty(aux))
            {
                retour = 1;
            }
            else
            {
                retour = int.Parse(aux);
            }
            return retour;
        }
    }
}
