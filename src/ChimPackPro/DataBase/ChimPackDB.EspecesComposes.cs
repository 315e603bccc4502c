/*
 * Reads, writes and seeds the species table (TableSaucesEspeces) and the compound table
 * (TableSaucesComposes) through parameterised SQL helpers. Each Add is an upsert that reports
 * success through the shared DbError value left by the last database call. prepareDBSauces
 * rebuilds both tables. It seeds the species first, then writes compounds either from explicit
 * component lists or by reading a species back by formula. For Brønsted bases, that species is
 * expanded into one compound per protonation level. Compounds sit in cells of a placard grid (row,
 * column), which ComposesInPlacard returns sorted for display along with the number of rows used.
 */
using JalteNex;
using ChimSol;
using DataBase;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Windows;
namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
   
      /// <summary>
      /// Builds a species from flat arguments and writes it. The int flags propRedox, cache and
      /// autoAcide become booleans through "&gt; 0", so 1 or 5 give true while 0 or -1 give false.
      /// spectreID is -1 when the caller omits it.
      /// </summary>
      private static void createAndSave(string formule, NATURE nature, int charge, double masse, 
        double gamma0, ETAT etat, int propRedox, int cache, int nbH_max,
        string formule1, string formule2, string formule3, string formule4,
        double pKa1, double pKa2, double pKa3, double pKa4,
        double gamma1, double gamma2, double gamma3, double gamma4,
        PROBLEME probleme, double henry, int gazID, int autoAcide, double degre, string refRedoxID
        ,int spectreID=-1)
      {
          // This goes straight to insert rather than through Add, so no existence test is made and
          // a formula already in the table is not updated in place.
          insert(new Espece(formule, nature, charge, masse,
          gamma0, etat, propRedox > 0, cache > 0,  nbH_max,
          formule1, formule2, formule3, formule4,
          pKa1, pKa2, pKa3, pKa4,
          gamma1, gamma2, gamma3, gamma4,
          probleme, henry, gazID, autoAcide > 0, degre, refRedoxID, spectreID));
      }
      /// <summary>
      /// This is an upsert keyed on formula. The existence test uses FormuleRef, but the stored row
      /// is written and matched on Formule. It returns true only when the last database call left
      /// DbError at AUCUNE.
      /// </summary>
      public static bool Add(Espece espece)
      {
          // The test looks for a row whose Formule column equals espece.FormuleRef; a match sends
          // the species to modif, no match to insert.
          if(existeData(TableSaucesEspeces,"Formule",espece.FormuleRef))
          {
            modif(espece);
          }
          else
          {
            insert(espece);
          }
        return DbError == DBERROR.AUCUNE;
      }
      /// <summary>
      /// Writes one species row with 28 named parameters and returns whatever executeNonQuery gives
      /// back. Nature, Etat and Probleme are stored as integers through ChimSolUtil, and the
      /// matching FromInt calls in recupereEspece turn them back into enums.
      /// </summary>
      private static int insert(Espece espece)
      {
        string req = "INSERT INTO TableSaucesEspeces (Masse, Nature, Charge, Etat, PropRedox, Cache, NbH_max, Formule, Formule1, Formule2, Formule3, Formule4, PKa1, PKa2, PKa3, PKa4, Gamma0, Gamma1, Gamma2, Gamma3, Gamma4, Probleme, Henry, GazID, AutoAcide, Degre, RefRedoxID, SpectreID) VALUES";
        req += "(@Masse, @Nature, @Charge, @Etat, @PropRedox, @Cache, @NbH_max, @Formule, @Formule1, @Formule2, @Formule3, @Formule4, @PKa1, @PKa2, @PKa3, @PKa4, @Gamma0, @Gamma1, @Gamma2, @Gamma3, @Gamma4, @Probleme, @Henry, @GazID, @AutoAcide, @Degre, @RefRedoxID, @SpectreID)";
        // Each name here pairs by position with the value at the same index in vals. Adding or
        // moving a column therefore means editing the column list, the VALUES list, this
        // collection and vals, all in the same order.
        StringCollection param = new StringCollection{"@Masse", "@Nature", "@Charge", "@Etat", "@PropRedox", "@Cache", "@NbH_max", "@Formule", "@Formule1", "@Formule2", "@Formule3", "@Formule4", "@PKa1", "@PKa2", "@PKa3", "@PKa4", "@Gamma0", "@Gamma1", "@Gamma2", "@Gamma3", "@Gamma4", "@Probleme", "@Henry", "@GazID", "@AutoAcide", "@Degre", "@RefRedoxID","@SpectreID"};
        // PropRedox, Cache and AutoAcide go in as bool values; recupereEspece reads them back with
        // bool.Parse on the stored value's text.
        List<object> vals = new List<object> { espece.Masse, ChimSolUtil.NatureToInt( espece.Nature), espece.Charge, ChimSolUtil.EtatToInt( espece.Etat), espece.PropRedox, espece.Cache, espece.NbH_max, espece.Formule, espece.Formule1, espece.Formule2, espece.Formule3, espece.Formule4, espece.PKa1, espece.PKa2, espece.PKa3, espece.PKa4, espece.Gamma0, espece.Gamma1, espece.Gamma2, espece.Gamma3, espece.Gamma4, ChimSolUtil.ProblemeToInt( espece.Probleme), espece.Henry, espece.GazID, espece.AutoAcide, espece.Degre, espece.RefRedoxID, espece.SpectreID};
        return executeNonQuery(req, param, vals);
      }
      /// <summary>
      /// Overwrites every column of the species row whose Formule matches, using the same 28 names
      /// and values as insert.
      /// </summary>
      private static void modif(Espece espece)
      {
        string req = "UPDATE TableSaucesEspeces ";
        req = req + " SET Masse = @Masse, Nature = @Nature, Charge = @Charge, Etat = @Etat, PropRedox = @PropRedox, Cache = @Cache, NbH_max = @NbH_max, Formule = @Formule, Formule1 = @Formule1, Formule2 = @Formule2, Formule3 = @Formule3, Formule4 = @Formule4, PKa1 = @PKa1, PKa2 = @PKa2, PKa3 = @PKa3, PKa4 = @PKa4, Gamma0 = @Gamma0, Gamma1 = @Gamma1, Gamma2 = @Gamma2, Gamma3 = @Gamma3, Gamma4 = @Gamma4, Probleme = @Probleme, Henry = @Henry, GazID = @GazID, AutoAcide = @AutoAcide, Degre = @Degre, RefRedoxID = @RefRedoxID, SpectreID = @SpectreID";
        // Formule is both set and matched on, so this update can never change a species' formula,
        // and a species whose Formule is not yet stored changes no row.
        req = req + " WHERE Formule = @Formule";
        // Same positional pairing with vals as in insert; @Formule appears once in the list yet
        // feeds both the SET and the WHERE clause.
        StringCollection param = new StringCollection { "@Masse", "@Nature", "@Charge", "@Etat", "@PropRedox", "@Cache", "@NbH_max", "@Formule", "@Formule1", "@Formule2", "@Formule3", "@Formule4", "@PKa1", "@PKa2", "@PKa3", "@PKa4", "@Gamma0", "@Gamma1", "@Gamma2", "@Gamma3", "@Gamma4", "@Probleme", "@Henry", "@GazID", "@AutoAcide", "@Degre", "@RefRedoxID", "@SpectreID" };
        List<object> vals = new List<object> { espece.Masse, ChimSolUtil.NatureToInt(espece.Nature), espece.Charge, ChimSolUtil.EtatToInt(espece.Etat), espece.PropRedox, espece.Cache, espece.NbH_max, espece.Formule, espece.Formule1, espece.Formule2, espece.Formule3, espece.Formule4, espece.PKa1, espece.PKa2, espece.PKa3, espece.PKa4, espece.Gamma0, espece.Gamma1, espece.Gamma2, espece.Gamma3, espece.Gamma4, ChimSolUtil.ProblemeToInt(espece.Probleme), espece.Henry, espece.GazID, espece.AutoAcide, espece.Degre, espece.RefRedoxID, espece.SpectreID };
        executeNonQuery(req, param, vals);
      }
      
      /// <summary>
      /// Matches the given text against the Formule column and uses the first row when several
      /// match. It returns null when the query yields no table, no rows, or a first row flagged
      /// with errors.
      /// </summary>
      public static Espece EspeceByFormuleRef(string formuleRef)
      {
          DataTable dt = executeQuery(TableSaucesEspeces, "Formule", formuleRef);
          if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors) return null;
          return recupereEspece(dt.Rows[0]);
      }
      /// <summary>
      /// Species IDs are their formulas here, and the ID goes unchanged to EspeceByFormuleRef.
      /// createFromEspeceAndSave relies on this to find each species by formula.
      /// </summary>
      public static  Espece EspeceByID(string id)
      {
          return EspeceByFormuleRef(id);
      }
      /// <summary>
      /// Maps one row of the species table back to an Espece. A row flagged with errors yields a
      /// plain new Espece() carrying whatever defaults that constructor sets, not null.
      /// </summary>
      private static  Espece recupereEspece(DataRow r)
      {
          Espece espece = new Espece();
          if (!r.HasErrors)
          {
              // Numeric columns are read through ToString and then Parse, so any numeric type the
              // provider returns is accepted. double.Parse and int.Parse use the current culture,
              // and a NULL cell becomes an empty string, which makes Parse throw FormatException.
              espece.Masse = double.Parse(r["Masse"].ToString());
              espece.Nature = ChimSolUtil.NatureFromInt(int.Parse(r["Nature"].ToString()));
              espece.Charge = int.Parse(r["Charge"].ToString());
              espece.Etat = ChimSolUtil.EtatFromInt(int.Parse(r["Etat"].ToString()));
              // bool.Parse accepts only the texts True and False, ignoring case, so this column
              // must come back as a value whose text is one of those.
              espece.PropRedox = bool.Parse(r["PropRedox"].ToString());
              espece.Cache = bool.Parse(r["Cache"].ToString());
              espece.NbH_max = int.Parse(r["NbH_max"].ToString());
              // The formula columns are cast directly to string, so they must hold text; a NULL
              // cell arrives as DBNull and the cast throws InvalidCastException.
              espece.Formule = (string)r["Formule"];
              espece.Formule1 = (string)r["Formule1"];
              espece.Formule2 = (string)r["Formule2"];
              espece.Formule3 = (string)r["Formule3"];
              espece.Formule4 = (string)r["Formule4"];
              espece.PKa1 = double.Parse(r["PKa1"].ToString());
              espece.PKa2 = double.Parse(r["PKa2"].ToString());
              espece.PKa3 = double.Parse(r["PKa3"].ToString());
              espece.PKa4 = double.Parse(r["PKa4"].ToString());
              espece.Gamma0 = double.Parse(r["Gamma0"].ToString());
              espece.Gamma1 = double.Parse(r["Gamma1"].ToString());
              espece.Gamma2 = double.Parse(r["Gamma2"].ToString());
              espece.Gamma3 = double.Parse(r["Gamma3"].ToString());
              espece.Gamma4 = double.Parse(r["Gamma4"].ToString());
              // Probleme is stored as an int and mapped back through ChimSolUtil.ProblemeFromInt,
              // mirroring ProblemeToInt in insert and modif.
              espece.Probleme = ChimSolUtil.ProblemeFromInt(int.Parse(r["Probleme"].ToString()));
              espece.Henry = double.Parse(r["Henry"].ToString());
              espece.GazID = int.Parse(r["GazID"].ToString());
              espece.AutoAcide = bool.Parse(r["AutoAcide"].ToString());
              espece.Degre = double.Parse(r["Degre"].ToString());
              espece.RefRedoxID = (string)r["RefRedoxID"];
              espece.SpectreID = int.Parse(r["SpectreID"].ToString());
          }
          // Callers get a non-null species even when the row carried errors; EspeceByFormuleRef
          // screens such rows out before calling, so that path never reaches this case.
          return espece;
      }

       /// <summary>
       /// This deletes every row of the compound table, not just the seeded ones.
       /// </summary>
       /// <summary>
       /// The compounds are built from the species read back (createFromEspeceAndSave), so the
       /// species are seeded first.
       /// </summary>
       private static void prepareDBSauces()
       {
           // Empties the species table before prepareDBEspeces seeds it again, so every species
           // row comes from the seeding code afterwards.
           delete(TableSaucesEspeces);
           prepareDBEspeces();
           // The compound seeding writes through insert with no existence check, so the table is
           // emptied first.
           clearDBComposes();
           // Wrapped protonated series are placed using maxRowInPlacard, which reads the rows
           // already inserted, so the compound table must be empty when seeding starts.
           prepareDBComposes();
       }

       /// <summary>
       /// Last row used in the placard, -1 when it holds no compound yet.
       /// </summary>
       private static int maxRowInPlacard(int placard)
       {
           // MAX over a placard with no rows still returns one row whose Ligne is NULL. Its
           // ToString is an empty string, TryParse fails and -1 comes back. With rows at Ligne 0,
           // 3 and 7 the result is 7.
           DataTable dt = executeQuery("SELECT MAX(Ligne) AS Ligne FROM TableSaucesComposes WHERE Placard = @Placard", new StringCollection { "@Placard" }, new List<object> { placard });
           int ligne;
           return dt.Rows.Count > 0 && int.TryParse(dt.Rows[0]["Ligne"].ToString(), out ligne) ? ligne : -1;
       }

       /// <summary>
       /// The compounds of a placard as (formula, row, column), for the keypads of the dosage
       /// editor; nbLignes is the number of rows they take.
       /// </summary>
       public static List<System.Tuple<string, int, int>> ComposesInPlacard(PLACARD placard, out int nbLignes)
       {
           // The placard is stored as an int, using the same conversion applied when compounds are
           // written.
           int p = ChimSolUtil.PlacardToInt(placard);
           List<System.Tuple<string, int, int>> liste = new List<System.Tuple<string, int, int>>();
           // Sorted by row and then by column, so callers receive the cells in reading order.
           DataTable dt = executeQuery("SELECT Formule, Ligne, Colonne FROM TableSaucesComposes WHERE Placard = @Placard ORDER BY Ligne, Colonne", new StringCollection { "@Placard" }, new List<object> { p });
           // A null table leaves the list empty; nbLignes comes from a separate query below.
           if (dt != null)
               foreach (DataRow r in dt.Rows)
                   liste.Add(new System.Tuple<string, int, int>(r["Formule"].ToString(), int.Parse(r["Ligne"].ToString()), int.Parse(r["Colonne"].ToString())));
           // Derived from the highest Ligne rather than from the list. A placard whose last row is
           // 7 gives nbLignes 8 even if some rows in between hold nothing, and an empty placard
           // gives 0 (-1 + 1).
           nbLignes = maxRowInPlacard(p) + 1;
           return liste;
       }

       private static void updateDBSauces()
       {
           updateDBComposes();
       }

       private static void clearDBComposes()
       {
           delete(TableSaucesComposes, true);
       }
   
      private static void updateDBComposes()
      {
      }
   
  
      /// <summary>
      /// Seeds the compound table in two passes. The createAndSave calls spell out each compound's
      /// components: up to four species IDs with their indices and coefficients, a water
      /// coefficient, a molar mass and a state. The createFromEspeceAndSave calls derive a compound
      /// from a species looked up by formula.
      /// </summary>
      private static void prepareDBComposes()
      {
        // Argument order follows the Compose overload of createAndSave: formula, placard, row,
        // column, component count, four species IDs, four indices, four coefficients, water
        // coefficient, molar mass and state. A single ion such as H+ lists itself as its one
        // component, with coefficient 1.
        createAndSave("H+", PLACARD.GENE1, 0, 0, 1, "H+", "", "", "", 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, ETAT.LIQUIDE);
        createAndSave("OH-", PLACARD.GENE1, 1, 0, 1, "OH-", "", "", "", 0, 0, 0, 0, 1, 0, 0, 0, 0, 17, ETAT.LIQUIDE);
        createAndSave("HCl", PLACARD.GENE1, 0, 2, 2, "H+", "Cl-", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 36.5, ETAT.LIQUIDE);
        createAndSave("NaOH", PLACARD.GENE1, 1, 2, 2, "OH-", "Na+", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 40, ETAT.LIQUIDE);
        createAndSave("H2SO4", PLACARD.GENE1, 2, 2, 2, "H+", "(SO4)2-", "", "", 0, 1, 0, 0, 1, 1, 0, 0, 0, 98, ETAT.LIQUIDE);
        createAndSave("NH4Cl", PLACARD.GENE1, 4, 3, 3, "H+", "NH3", "Cl-", "", 0, 0, 0, 0, 1, 1, 1, 0, 0, 53.5, ETAT.LIQUIDE);
        createAndSave("CH3COONa", PLACARD.ORGA, 0, 3, 2, "CH3COO-", "Na+", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 82, ETAT.LIQUIDE);
        createAndSave("HNO3", PLACARD.GENE1, 7, 1, 2, "H+", "(NO3)-", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 63, ETAT.LIQUIDE);

        createAndSave("NaF", PLACARD.GENE2, 0, 4, 2, "Na+", "F-", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 42, ETAT.LIQUIDE);
        createAndSave("NaCl", PLACARD.GENE2, 1, 4, 2, "Na+", "Cl-", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 58.4, ETAT.LIQUIDE);
        createAndSave("NaBr", PLACARD.GENE2, 2, 4, 2, "Na+", "Br-", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 102.9, ETAT.LIQUIDE);
        createAndSave("NaI", PLACARD.GENE2, 3, 4, 2, "Na+", "I-", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 149.9, ETAT.LIQUIDE);
        createAndSave("AgNO3", PLACARD.CATION, 0, 4, 2, "Ag+", "(NO3)-", "", "", 0, 0, 0, 0, 1, 1, 0, 0, 0, 169.9, ETAT.LIQUIDE);
        createAndSave("AlCl3", PLACARD.CATION, 1, 3, 2, "Al3+", "Cl-", "", "", 0, 0, 0, 0, 1, 3, 0, 0, 0, 133.3, ETAT.LIQUIDE);
        // The coefficients give how many of each component make up the formula: Al2(SO4)3 takes
        // Al3+ with coefficient 2 and (SO4)2- with 3, and its molar mass is 342.2.
        createAndSave("Al2(SO4)3", PLACARD.CATION, 1, 4, 2, "Al3+", "(SO4)2-", "", "", 0, 0, 0, 0, 2, 3, 0, 0, 0, 342.2, ETAT.LIQUIDE);
        createAndSave("BaCl2", PLACARD.CATION, 4, 4, 2, "Ba2+", "Cl-", "", "", 0, 0, 0, 0, 1, 2, 0, 0, 0, 208.2, ETAT.LIQUIDE);
        createAndSave("Na2SO4", PLACARD.GENE1, 2, 4, 2, "Na+", "(SO4)2-", "", "", 0, 0, 0, 0, 2, 1, 0, 0, 0, 142, ETAT.LIQUIDE);
        // Espèces oxydants/reducteurs
        createFromEspeceAndSave("(AsO4)3-", PLACARD.CATION, 2, 1);
        // Each call names a species by formula and the cell where it starts. A formula with no
        // stored species is skipped without any error, so a misspelt ID just leaves its cell
        // empty.
        createFromEspeceAndSave("(Cr2O7)2-", PLACARD.CATION, 11, 4);
        createFromEspeceAndSave("(CrO4)2-", PLACARD.CATION, 10, 3);
        createFromEspeceAndSave("(HAsO3)2-", PLACARD.CATION, 2, 2);
        createFromEspeceAndSave("(Hg2)2+", PLACARD.CATION, 13, 1);
        createFromEspeceAndSave("(MnO4)-", PLACARD.CATION, 15, 2);
        createFromEspeceAndSave("(MnO4)2-", PLACARD.CATION, 15, 3);
        createFromEspeceAndSave("(VO2)+", PLACARD.CATION, 24, 4);
        createFromEspeceAndSave("Ag", PLACARD.CATION, 0, 0);
        createFromEspeceAndSave("Ag+", PLACARD.CATION, 0, 1);
        createFromEspeceAndSave("Al", PLACARD.CATION, 1, 0);
        createFromEspeceAndSave("Al3+", PLACARD.CATION, 1, 1);
        createFromEspeceAndSave("As", PLACARD.CATION, 2, 0);
        createFromEspeceAndSave("Au", PLACARD.CATION, 3, 0);
        createFromEspeceAndSave("Au+", PLACARD.CATION, 3, 1);
        createFromEspeceAndSave("Au3+", PLACARD.CATION, 3, 2);
        createFromEspeceAndSave("Ba", PLACARD.CATION, 4, 0);
        createFromEspeceAndSave("Ba2+", PLACARD.CATION, 4, 1);
            createFromEspeceAndSave("Bi", PLACARD.CATION, 5, 0);

          createFromEspeceAndSave("Ca2+", PLACARD.CATION, 6, 1);
          createFromEspeceAndSave("Cd", PLACARD.CATION, 7, 0);
          createFromEspeceAndSave("Cd2+", PLACARD.CATION, 7, 1);
          createFromEspeceAndSave("Ce", PLACARD.CATION, 8, 0);
          createFromEspeceAndSave("Ce3+", PLACARD.CATION, 8, 1);
          createFromEspeceAndSave("Ce4+", PLACARD.CATION, 8, 2);
          createFromEspeceAndSave("Co", PLACARD.CATION, 9, 0);
          createFromEspeceAndSave("Co2+", PLACARD.CATION, 9, 1);
          createFromEspeceAndSave("Co3+", PLACARD.CATION, 9, 2);
          createFromEspeceAndSave("Cr", PLACARD.CATION, 10, 0);
          createFromEspeceAndSave("Cr2+", PLACARD.CATION, 10, 1);
          createFromEspeceAndSave("Cr3+", PLACARD.CATION, 10, 2);
          createFromEspeceAndSave("Cu", PLACARD.CATION, 11, 0);
          createFromEspeceAndSave("Cu+", PLACARD.CATION, 11, 1);
          createFromEspeceAndSave("Cu2+", PLACARD.CATION, 11, 2);
          createFromEspeceAndSave("Fe", PLACARD.CATION, 12, 0);
          createFromEspeceAndSave("Fe2+", PLACARD.CATION, 12, 1);
          createFromEspeceAndSave("Fe3+", PLACARD.CATION, 12, 2);
          createFromEspeceAndSave("Hg", PLACARD.CATION, 13, 0);
          createFromEspeceAndSave("Hg2+", PLACARD.CATION, 13, 2);
          createFromEspeceAndSave("Mg", PLACARD.CATION, 14, 0);
          createFromEspeceAndSave("Mg2+", PLACARD.CATION, 14, 1);
          createFromEspeceAndSave("Mn", PLACARD.CATION, 15, 0);
          createFromEspeceAndSave("Mn2+", PLACARD.CATION, 15, 1);
          createFromEspeceAndSave("MnO2", PLACARD.CATION, 15, 4);
          createFromEspeceAndSave("Na", PLACARD.CATION, 16, 0);
          createFromEspeceAndSave("Na+", PLACARD.CATION, 16, 1);
          createFromEspeceAndSave("Ni", PLACARD.CATION, 17, 0);
          createFromEspeceAndSave("Ni2+", PLACARD.CATION, 17, 1);
          createFromEspeceAndSave("NiO2", PLACARD.CATION, 17, 2);
          createFromEspeceAndSave("Os", PLACARD.CATION, 18, 0);
          createFromEspeceAndSave("Os2+", PLACARD.CATION, 18, 1);
          createFromEspeceAndSave("Pb", PLACARD.CATION, 19, 0);
          createFromEspeceAndSave("Pb2+", PLACARD.CATION, 19, 1);
          createFromEspeceAndSave("PbO2", PLACARD.CATION, 19, 2);
          createFromEspeceAndSave("Sn", PLACARD.CATION, 20, 0);
          createFromEspeceAndSave("Sn2+", PLACARD.CATION, 20, 1);
          createFromEspeceAndSave("Sr2+", PLACARD.CATION, 21, 1);
          createFromEspeceAndSave("Sr3+", PLACARD.CATION, 22, 2);
          createFromEspeceAndSave("Ti", PLACARD.CATION, 23, 0);
          createFromEspeceAndSave("Ti2+", PLACARD.CATION, 23, 1);
          createFromEspeceAndSave("Ti3+", PLACARD.CATION, 23, 2);
          createFromEspeceAndSave("TiO2", PLACARD.CATION, 23, 3);
          createFromEspeceAndSave("V", PLACARD.CATION, 24, 0);
          createFromEspeceAndSave("V2+", PLACARD.CATION, 24, 1);
          createFromEspeceAndSave("V3+", PLACARD.CATION, 24, 2);
          createFromEspeceAndSave("VO2+", PLACARD.CATION, 24, 3);
          createFromEspeceAndSave("Zn", PLACARD.CATION, 25, 0);
          createFromEspeceAndSave("Zn2+", PLACARD.CATION, 25, 1);
          createFromEspeceAndSave("Zr", PLACARD.CATION, 26, 0);
          createFromEspeceAndSave("ZrO2", PLACARD.CATION, 26, 1);

        // These GENE1 entries start at column 0 of their row. When a species is a Brønsted base,
        // its protonated forms fill the following columns of the same row; an NbH_max of 2, for
        // example, takes columns 0 to 2.
        createFromEspeceAndSave("(CO3)2-", PLACARD.GENE1, 5, 0);
        createFromEspeceAndSave("(HO2)-", PLACARD.GENE1, 9, 0);
        createFromEspeceAndSave("(NO2)-", PLACARD.GENE1, 6, 0);
        createFromEspeceAndSave("(NO3)-", PLACARD.GENE1, 7, 0);
        createFromEspeceAndSave("(PO4)3-", PLACARD.GENE1, 3, 0);
        createFromEspeceAndSave("(SO3)2-", PLACARD.GENE1, 11, 0);
        createFromEspeceAndSave("(SO4)2-", PLACARD.GENE1, 2, 0);
      
        createFromEspeceAndSave("ClO-", PLACARD.GENE1, 12, 0);
        createFromEspeceAndSave("CN-", PLACARD.GENE1, 8, 0);
        createFromEspeceAndSave("NH3", PLACARD.GENE1, 4, 0);
        createFromEspeceAndSave("S2-", PLACARD.GENE1, 10, 0);
        createFromEspeceAndSave("(BrO3)-", PLACARD.GENE2, 2, 2);
        createFromEspeceAndSave("(IO3)-", PLACARD.GENE2, 3, 2);
        createFromEspeceAndSave("(S2O3)2-", PLACARD.GENE2, 5, 2);
        createFromEspeceAndSave("(S2O6)2-", PLACARD.GENE2, 5, 3);
        createFromEspeceAndSave("(S2O8)2-", PLACARD.GENE2, 5, 0);
        createFromEspeceAndSave("(S4O6)2-", PLACARD.GENE2, 5, 1);
        createFromEspeceAndSave("Br-", PLACARD.GENE2, 2, 1);
        createFromEspeceAndSave("Br2", PLACARD.GENE2, 2, 0);
        createFromEspeceAndSave("Cl-", PLACARD.GENE2, 1, 1);
        // The species ID here is the value of the DossierEllinghamCl2 field rather than a literal;
        // it is placed at GENE2 row 1, column 0, beside Cl- at column 1.
        createFromEspeceAndSave(DossierEllinghamCl2, PLACARD.GENE2, 1, 0);
        createFromEspeceAndSave("F-", PLACARD.GENE2, 0, 1);
        createFromEspeceAndSave("F2", PLACARD.GENE2, 0, 0);
        createFromEspeceAndSave("H3PO2", PLACARD.GENE2, 7, 1);
        createFromEspeceAndSave("H3PO3", PLACARD.GENE2, 7, 0);
        createFromEspeceAndSave("I-", PLACARD.GENE2, 3, 1);
        createFromEspeceAndSave("I2", PLACARD.GENE2, 3, 0);
        createFromEspeceAndSave("NH2OH", PLACARD.GENE2, 6, 0);
        createFromEspeceAndSave("NO", PLACARD.GENE2, 6, 1);
        createFromEspeceAndSave("S", PLACARD.GENE2, 4, 0);
        createFromEspeceAndSave("SCN-", PLACARD.GENE2, 4, 1);

        // The GENERIQUE placard holds one-letter and Ox/Red symbols. They go through the same
        // lookup and are skipped when no species with that formula exists.
        createFromEspeceAndSave("A-", PLACARD.GENERIQUE, 0, 0);
        createFromEspeceAndSave("A2-", PLACARD.GENERIQUE, 1, 0);
        createFromEspeceAndSave("A3-", PLACARD.GENERIQUE, 2, 0);
        createFromEspeceAndSave("B", PLACARD.GENERIQUE, 3, 0);
        createFromEspeceAndSave("L", PLACARD.GENERIQUE, 5, 0);
        createFromEspeceAndSave("L'", PLACARD.GENERIQUE, 5, 1);
        createFromEspeceAndSave("M", PLACARD.GENERIQUE, 4, 0);
        createFromEspeceAndSave("M'", PLACARD.GENERIQUE, 4, 1);
        createFromEspeceAndSave("M+", PLACARD.GENERIQUE, 4, 2);
        createFromEspeceAndSave("Ox1", PLACARD.GENERIQUE, 7, 0);
        createFromEspeceAndSave("Ox2", PLACARD.GENERIQUE, 8, 0);
        createFromEspeceAndSave("Red1", PLACARD.GENERIQUE, 7, 1);
        createFromEspeceAndSave("Red2", PLACARD.GENERIQUE, 8, 1);
        createFromEspeceAndSave("X-", PLACARD.GENERIQUE, 6, 0);
        // ORGA rows are given out of call order; CCl3COO- goes to row 3 before CH3COO- goes to row
        // 0. Placement follows the given row unless a protonated series has to wrap, and only then
        // does call order matter.
        createFromEspeceAndSave("CCl3COO-", PLACARD.ORGA, 3, 0);
        createFromEspeceAndSave("CH2ClCOO-", PLACARD.ORGA, 1, 0);
        createFromEspeceAndSave("CH3COO-", PLACARD.ORGA, 0, 0);
        createFromEspeceAndSave("CHCl2COO-", PLACARD.ORGA, 2, 0);
        createFromEspeceAndSave("Cit3-", PLACARD.ORGA, 7, 0);
        createFromEspeceAndSave("En", PLACARD.ORGA, 13, 0);
        createFromEspeceAndSave("Gly-", PLACARD.ORGA, 12, 0);
        createFromEspeceAndSave("HCOO-", PLACARD.ORGA, 4, 0);
        createFromEspeceAndSave("Ox2-", PLACARD.ORGA, 6, 0);
        createFromEspeceAndSave("PhNH2", PLACARD.ORGA, 10, 0);
        createFromEspeceAndSave("PhO-", PLACARD.ORGA, 11, 0);
        createFromEspeceAndSave("Sal-", PLACARD.ORGA, 9, 0);
        createFromEspeceAndSave("Tart2-", PLACARD.ORGA, 8, 0);
        createFromEspeceAndSave("Y4-", PLACARD.ORGA, 5, 0);
        createFromEspeceAndSave("CH3CH2OH", PLACARD.ORGA, 15, 0);
        createFromEspeceAndSave("NTA3-", PLACARD.ORGA, 16, 0);
        createFromEspeceAndSave("(BO2-)", PLACARD.GENE2, 8, 0);
        createFromEspeceAndSave("Succ2-", PLACARD.ORGA, 14, 0);
      }
      /// <summary>
      /// Builds a Compose with -1 as its first argument and hands it straight to insert. insert
      /// writes no IDx column, so that value is never written.
      /// </summary>
      private static void createAndSave(string formule, PLACARD placard, int ligne, int colonne, int nbEsp, string especeID0, string especeID1, string especeID2, string especeID3, int especeIndice0, int especeIndice1, int especeIndice2, int especeIndice3, double especeCoeff0, double especeCoeff1, double especeCoeff2, double especeCoeff3, double coeffH2O, double masse, ETAT etat, bool cache = false)
      {
        insert(new Compose(-1, formule, placard, ligne, colonne, nbEsp, especeID0, especeID1, especeID2, especeID3, especeIndice0, especeIndice1, especeIndice2, especeIndice3, especeCoeff0, especeCoeff1, especeCoeff2, especeCoeff3, coeffH2O, masse, etat, cache));
      }
      /// <summary>
      /// Turns one stored species into one or more compound cells. Species other than Brønsted
      /// bases, and bases with NbH_max 0, yield a single cell. A base with a positive NbH_max
      /// yields NbH_max + 1 cells, one for each protonation level h from 0 to NbH_max.
      /// </summary>
      private static void createFromEspeceAndSave(string especeID, PLACARD placard, int ligne, int colonne)
      {

        Espece espece = EspeceByID(especeID);
        // A formula with no species row ends the call here, writing nothing.
        if (espece == null) return;
        // Only NATURE.BASEBRONSTED species expand; for any other nature, NbH_max is ignored even
        // when it is not zero.
        int hMax = espece.Nature == NATURE.BASEBRONSTED ? espece.NbH_max : 0;

        if (hMax == 0)
        {
          // The single cell uses the species' FormuleRef as the compound formula, with one
          // component (the species itself, coefficient 1) and the species' own mass, state and
          // Cache flag.
          createAndSave(espece.FormuleRef, placard, ligne, colonne, 1, especeID, "", "", "", 0, 0, 0, 0, 1, 0, 0, 0, 0, espece.Masse, espece.Etat, espece.Cache);
        }
        else
        {
          // Placards hold five columns, 0 to 4, and the whole series must fit from colonne. At
          // colonne 1 with NbH_max 3, 1 + 3 + 1 = 5 fits in columns 1 to 4. At colonne 2 the sum
          // is 6, so the series moves to column 0 of the row after the placard's current last row,
          // ignoring the requested row. That row depends on what is already inserted, so call
          // order in prepareDBComposes decides where wrapped series land.
          if (colonne + hMax + 1 > 5) { ligne = maxRowInPlacard(ChimSolUtil.PlacardToInt( placard)) + 1; colonne = 0; }
          // A negative NbH_max on a base reaches this branch, but the loop then runs zero times
          // and writes no cell.
          for (int h = 0; h <= hMax; h = h + 1)
          {
            // Level h uses GetFormule(h) as its formula. For h > 0, H+ is added as a second
            // component with coefficient h, and the mass grows by one per proton, so a base of
            // mass 60 is stored with 62 at h = 2.
            createAndSave(espece.GetFormule(h), placard, ligne, colonne + h, h > 0 ? 2 : 1, especeID, h > 0 ? "H+" : "", "", "", 0, 0, 0, 0, 1, h, 0, 0, 0, espece.Masse + h, espece.Etat, espece.Cache);
          }
        }
      }
    public static bool Add(Compose compose)
    {
      // existe returns the IDx of the row whose Formule matches, or a negative value when none
      // does; that choice sends the compound to insert or to the IDx-based modif.
      int id = existe(TableSaucesComposes, "Formule", compose.Formule);
      if (id < 0)
      {
        insert(compose);
      }
      else
      {
        modif(id, compose);
      }
        // DbError is shared state left by the helpers, so this reflects only the insert or modif
        // call just made.
        return DbError == DBERROR.AUCUNE;

    }
    /// <summary>
    /// Rewrites the compound row whose IDx is given (the row Add found by formula), with the same
    /// columns as insert.
    /// </summary>
    private static void modif(int idx, Compose compose)
    {
      // Uses the same columns as insert plus a WHERE on IDx. Because the match is on IDx rather
      // than Formule, a compound's formula can be changed here, unlike in the species update.
      string req = "UPDATE TableSaucesComposes SET Formule = @Formule, Placard = @Placard, Ligne = @Ligne, Colonne = @Colonne, NbEsp = @NbEsp, EspeceID0 = @EspeceID0, EspeceID1 = @EspeceID1, EspeceID2 = @EspeceID2, EspeceID3 = @EspeceID3, EspeceIndice0 = @EspeceIndice0, EspeceIndice1 = @EspeceIndice1, EspeceIndice2 = @EspeceIndice2, EspeceIndice3 = @EspeceIndice3, EspeceCoeff0 = @EspeceCoeff0, EspeceCoeff1 = @EspeceCoeff1, EspeceCoeff2 = @EspeceCoeff2, EspeceCoeff3 = @EspeceCoeff3, CoeffH2O = @CoeffH2O, MasseMolaire = @MasseMolaire, Etat = @Etat, Cache = @Cache WHERE IDx = @IDx";
      // @IDx comes first among the names and idx first in vals. The two lists pair by position, so
      // their orders must match even though @IDx appears last in the SQL text.
      StringCollection param = new StringCollection { "@IDx", "@Formule", "@Placard", "@Ligne", "@Colonne", "@NbEsp", "@EspeceID0", "@EspeceID1", "@EspeceID2", "@EspeceID3", "@EspeceIndice0", "@EspeceIndice1", "@EspeceIndice2", "@EspeceIndice3", "@EspeceCoeff0", "@EspeceCoeff1", "@EspeceCoeff2", "@EspeceCoeff3", "@CoeffH2O", "@MasseMolaire", "@Etat", "@Cache" };
      List<object> vals = new List<object> { idx, compose.Formule, ChimSolUtil.PlacardToInt( compose.Placard), compose.Ligne, compose.Colonne,  compose.NbEsp, compose.EspeceID0, compose.EspeceID1, compose.EspeceID2, compose.EspeceID3, compose.EspeceIndice0, compose.EspeceIndice1, compose.EspeceIndice2, compose.EspeceIndice3, compose.EspeceCoeff0, compose.EspeceCoeff1, compose.EspeceCoeff2, compose.EspeceCoeff3, compose.CoeffH2O, compose.MasseMolaire, ChimSolUtil.EtatToInt( compose.Etat), compose.Cache };
      executeNonQuery(req, param, vals);
    }
    /// <summary>
    /// Writes one compound row with 21 named parameters; IDx is absent from the column list.
    /// Placard and Etat are stored as ints through ChimSolUtil, and Cache as the bool itself.
    /// </summary>
    private static int insert(Compose compose)
    {
      string req = "INSERT INTO TableSaucesComposes (Formule, Placard, Ligne, Colonne, NbEsp, EspeceID0, EspeceID1, EspeceID2, EspeceID3, EspeceIndice0, EspeceIndice1, EspeceIndice2, EspeceIndice3, EspeceCoeff0, EspeceCoeff1, EspeceCoeff2, EspeceCoeff3, CoeffH2O, MasseMolaire, Etat, Cache) VALUES";
      req = req + "(@Formule, @Placard, @Ligne, @Colonne, @NbEsp, @EspeceID0, @EspeceID1, @EspeceID2, @EspeceID3, @EspeceIndice0, @EspeceIndice1, @EspeceIndice2, @EspeceIndice3, @EspeceCoeff0, @EspeceCoeff1, @EspeceCoeff2, @EspeceCoeff3, @CoeffH2O, @MasseMolaire, @Etat, @Cache)";
      // The name list and vals pair by index, so both must follow the column order written above;
      // modif repeats the same order after its leading @IDx.
      StringCollection param = new StringCollection { "@Formule", "@Placard", "@Ligne", "@Colonne", "@NbEsp", "@EspeceID0", "@EspeceID1", "@EspeceID2", "@EspeceID3", "@EspeceIndice0", "@EspeceIndice1", "@EspeceIndice2", "@EspeceIndice3", "@EspeceCoeff0", "@EspeceCoeff1", "@EspeceCoeff2", "@EspeceCoeff3", "@CoeffH2O", "@MasseMolaire", "@Etat", "@Cache" };
      List<object> vals = new List<object> { compose.Formule, ChimSolUtil.PlacardToInt( compose.Placard), compose.Ligne, compose.Colonne,  compose.NbEsp, compose.EspeceID0, compose.EspeceID1, compose.EspeceID2, compose.EspeceID3, compose.EspeceIndice0, compose.EspeceIndice1, compose.EspeceIndice2, compose.EspeceIndice3, compose.EspeceCoeff0, compose.EspeceCoeff1, compose.EspeceCoeff2, compose.EspeceCoeff3, compose.CoeffH2O, compose.MasseMolaire, ChimSolUtil.EtatToInt( compose.Etat), compose.Cache };
      return executeNonQuery(req, param, vals);
    }
  }
}
