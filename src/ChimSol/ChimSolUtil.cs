/*
 * Converts enumeration values to and from integer codes, and builds or splits the '#'-joined
 * identifiers of complexes and redox couples. Each XToInt/XFromInt pair is a plain switch. A round
 * trip gives back the starting value for every listed member, but each direction falls back to its
 * own default for anything unlisted. The identifier helpers read field 0 or 1 through
 * StringUtil.GetField, so the position a Calcul method writes decides which getter returns which
 * part. GetContributionRedox is the one method here that reads the database, through ChimSolDB.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Resources;

using JalteNex;

namespace ChimSol
{
    public static class ChimSolUtil
    {
        /// <summary>
        /// Codes run from 0 to 4 in the order of the cases. An unlisted value leaves n at 0, the
        /// same code as INERTE, so it reads back as INERTE.
        /// </summary>
        public static int NatureToInt(NATURE nature)
        {
            int n = 0;
            switch (nature)
            {
                case NATURE.INERTE:
                    n = 0;
                    break;
                case NATURE.BASELEWIS:
                    n = 1;
                    break;
                case NATURE.BASEBRONSTED:
                    n = 2;
                    break;
                case NATURE.ACIDELEWIS:
                    n = 3;
                    break;
                case NATURE.ACIDECONJUGUE:
                    n = 4;
                    break;
            }
            return n;
        }

        public static NATURE NatureFromInt(int n)
        {
            // Any code outside 0 to 4, negative ones included, keeps this INERTE default.
            NATURE nat = NATURE.INERTE;
            switch (n)
            {
                case 0:
                    nat = NATURE.INERTE;
                    break;
                case 1:
                    nat = NATURE.BASELEWIS;
                    break;
                case 2:
                    nat = NATURE.BASEBRONSTED;
                    break;
                case 3:
                    nat = NATURE.ACIDELEWIS;
                    break;
                case 4:
                    nat = NATURE.ACIDECONJUGUE;
                    break;
            }
            return nat;
        }
        /// <summary>
        /// Unlisted states are written as 0, the code for SOLUTION (dissolved), while EtatFromInt falls back to GAZ
        /// for an unknown code, so the two defaults differ.
        /// </summary>
        public static int EtatToInt(ETAT e)
        {
            int n = 0;
            switch (e)
            {
                case ETAT.SOLUTION:
                    n = 0;
                    break;
                case ETAT.SOLIDE:
                    n = 1;
                    break;
                case ETAT.LIQUIDE:
                    n = 2;
                    break;
                case ETAT.GAZ:
                    n = 3;
                    break;
            }
            return n;
        }
        public static ETAT EtatFromInt(int e)
        {
            ETAT etat = ETAT.GAZ;
            switch (e)
            {
                case 0:
                    etat = ETAT.SOLUTION;
                    break;
                case 1:
                    etat = ETAT.SOLIDE;
                    break;
                case 2:
                    etat = ETAT.LIQUIDE;
                    break;
                case 3:
                    etat = ETAT.GAZ;
                    break;
            }
            return etat;
        }

        public static int ProblemeToInt(PROBLEME pb)
        {
            int n = 0;
            switch (pb)
            {
                case PROBLEME.AUCUN:
                    n = 0;
                    break;
                case PROBLEME.BICHROMATE:
                    n = 1;
                    break;
                case PROBLEME.GAZ:
                    n = 2;
                    break;
            }
            return n;
        }
        /// <summary>
        /// Codes outside 0 to 2 read back as AUCUN, the same value ProblemeToInt writes as code 0.
        /// </summary>
        public static PROBLEME ProblemeFromInt(int p)
        {
            PROBLEME pb = PROBLEME.AUCUN;
            switch (p)
            {
                case 0:
                    pb = PROBLEME.AUCUN;
                    break;
                case 1:
                    pb = PROBLEME.BICHROMATE;
                    break;
                case 2:
                    pb = PROBLEME.GAZ;
                    break;
            }
            return pb;
        }
        /// <summary>
        /// Codes follow the case order from 0 to 6. An unlisted value is written as 0, which
        /// PlacardFromInt reads as GENE1.
        /// </summary>
        public static int PlacardToInt(PLACARD pl)
        {
            int n = 0;
            switch (pl)
            {
                case PLACARD.GENE1:
                    n = 0;
                    break;
                case PLACARD.GENE2:
                    n = 1;
                    break;
                case PLACARD.ORGA:
                    n = 2;
                    break;
                case PLACARD.CATION:
                    n = 3;
                    break;
                case PLACARD.GENERIQUE:
                    n = 4;
                    break;
                case PLACARD.DIVERS:
                    n = 5;
                    break;
                case PLACARD.TRAVAIL:
                    n = 6;
                    break;
            }
            return n;
        }
        public static PLACARD PlacardFromInt(int p)
        {
            // Unknown codes fall back to DIVERS (code 5), not to GENE1 (code 0), so the two
            // directions use different defaults. An unlisted PLACARD is written as 0 and read back
            // as GENE1, while a bad code such as 9 reads as DIVERS.
            PLACARD pl = PLACARD.DIVERS;
            switch (p)
            {
                case 0:
                    pl = PLACARD.GENE1;
                    break;
                case 1:
                    pl = PLACARD.GENE2;
                    break;
                case 2:
                    pl = PLACARD.ORGA;
                    break;
                case 3:
                    pl = PLACARD.CATION;
                    break;
                case 4:
                    pl = PLACARD.GENERIQUE;
                    break;
                case 5:
                    pl = PLACARD.DIVERS;
                    break;
                case 6:
                    pl = PLACARD.TRAVAIL;
                    break;
            }
            return pl;
        }
        /// <summary>
        /// Codes 0 to 3 follow the case order. An unknown value maps to AUCUNE in both directions,
        /// through code 0.
        /// </summary>
        public static int CinetiqueReactionToInt(CINETIQUEREACTION cin)
        {
            int n = 0;
            switch (cin)
            {
                case CINETIQUEREACTION.AUCUNE:
                    n = 0;
                    break;
                case CINETIQUEREACTION.OX:
                    n = 1;
                    break;
                case CINETIQUEREACTION.RED:
                    n = 2;
                    break;
                case CINETIQUEREACTION.REDOX:
                    n = 3;
                    break;
            }
            return n;
        }
        public static CINETIQUEREACTION CinetiqueReactionFromInt(int c)
        {
            CINETIQUEREACTION cin = CINETIQUEREACTION.AUCUNE;
            switch (c)
            {
                case 0:
                    cin = CINETIQUEREACTION.AUCUNE;
                    break;
                case 1:
                    cin = CINETIQUEREACTION.OX;
                    break;
                case 2:
                    cin = CINETIQUEREACTION.RED;
                    break;
                case 3:
                    cin = CINETIQUEREACTION.REDOX;
                    break;
            }
            return cin;
        }

        /// <summary>
        /// These are public, writable statics, so an assignment anywhere changes the value for
        /// every later reader.
        /// </summary>
        public static int NBHMAX = 4;
        public static int NBCPLXMAX = 6;
        /// <summary>
        /// The collection is public and mutable, so entries added or removed at run time are seen
        /// by every later user. Entries keep the order listed here.
        /// </summary>
        public static StringCollection Alias = new StringCollection() { "Y", "CH3C", "CH2ClC", "CHCl2C", "CCl3C", "Gly", "Ph", "Cit", "HC", "Ox", "Tart", "En", "Sal", "NTA", "Succ" };
        /// <summary>
        /// Complex identifiers have the form cation#ligand, as CalculCplxID builds them, so field 0
        /// is the cation and field 1 the ligand. For "A#B", GetCationID gives "A" and GetLigandID
        /// gives "B".
        /// </summary>
        public static string GetCationID(string aCplxID) { return StringUtil.GetField(aCplxID, "#", 0); }
        public static string GetLigandID(string aCplxID) { return StringUtil.GetField(aCplxID, "#", 1); }

        /// <summary>
        /// These use an exact, case-sensitive string comparison against the field taken from the
        /// complex identifier.
        /// </summary>
        public static bool IsValidCationID(string aCplxID, string aCationID) { return (aCationID == GetCationID(aCplxID)); }
        public static bool IsValidLigandID(string aCplxID, string aLigandID) { return (aLigandID == GetLigandID(aCplxID)); }

        public static string CalculCplxID(string aCationID, string aLigandID) { return aCationID + "#" + aLigandID; }
        /// <summary>
        /// The parameters come in the order (red, ox), but the identifier is written oxidant first:
        /// CalculRedoxID("R", "O") gives "O#R", and with offset "2" it gives "O#R#2". A null or
        /// empty offset adds no third field. GetOxID and GetRedID read fields 0 and 1 to match and
        /// ignore any offset.
        /// </summary>
        public static string CalculRedoxID(string aRedID, string aOxID, string offset="") { return aOxID + "#" + aRedID + (String.IsNullOrEmpty(offset)? "" : "#" + offset)  ; }
        public static string GetRedID(string redoxID) { return StringUtil.GetField(redoxID, "#", 1); }
        public static string GetOxID(string redoxID) { return StringUtil.GetField(redoxID, "#", 0); }
        /// <summary>
        /// Returns the negated Degre of the species, converted to int and multiplied by the count
        /// GetNbSymboleInFormule gives for the species in its RefRedoxID formula. For Degre 3 and a
        /// count of 2, the result is -6. An ID not found in ChimSolDB gives 0.
        /// </summary>
        public static int GetContributionRedox(string especeID)
        {
            int contribution = 0;
            Espece espece = ChimSolDB.EspeceByID(especeID);
            if (espece != null)
            {
                contribution = (int)-(espece.Degre);
                int nb = Classification.ClassificationUtil.GetNbSymboleInFormule(espece.RefRedoxID, especeID);
                contribution *= nb;
            }
            return contribution;
        }
    }
}
