/*
 * Loads thermodynamic records from database tables and turns each DataRow into a domain object:
 * species data (DataThermo), binaries, Ellingham diagrams, equilibria and stability diagrams.
 * Every query goes through BaseDB with the shared ConnectionString, so it must be set before any
 * call. Each returned row is then handed to a Recupere* mapper. The mappers read columns by name
 * and rewrite '.' to ',' before parsing numbers. They return a default-constructed object, not
 * null, when the row is null or flagged with errors. The Ellingham helpers read the whole species
 * table and filter it in memory rather than querying by criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using JalteNex;
using DataBase;
using Simulation;

namespace Thermo
{
  public static class ThermoDB
  {
    #region Constantes de classe
    /// <summary>
    /// Shared by every method of this class and passed unchanged to BaseDB; it stays null until a
    /// caller assigns it.
    /// </summary>
    public static string ConnectionString { get; set; }
    /// <summary>
    /// Used by the single-row lookups and the full-table read; the hand-built SQL in the atom
    /// searches writes the table name as a literal, so renaming this constant does not change those
    /// queries.
    /// </summary>
    public const string TableThermo = "TableThermo";
    #endregion

    /// <summary>
    /// Asks BaseDB for rows whose Idx column equals idx and maps only the first one. Returns null
    /// when there is no table, no row, or a first row flagged with errors, so callers must test for
    /// null.
    /// </summary>
    public static DataThermo GetDataThermoByIdx(int idx)
    {
      DataTable dt = BaseDB.ExecuteQuery(ConnectionString, TableThermo, "Idx", idx);
      if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
      {
        return null;
      }
      else
      {
        return RecupereDataThermo(dt.Rows[0]);
      }
    }

    /// <summary>
    /// Same lookup as GetDataThermoByIdx but matched on the Titre column, which RecupereDataThermo
    /// stores as Formule; if several rows share a title, only the first returned row is used.
    /// </summary>
    public static DataThermo GetDataThermoByFormule(string formule)
    {
      DataTable dt = BaseDB.ExecuteQuery(ThermoDB.ConnectionString, TableThermo, "Titre", formule);
      if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
      {
        return null;
      }
      else
      {
        return RecupereDataThermo(dt.Rows[0]);
      }
    }

    /// <summary>
    /// Returns null, not an empty list, when the full-table read yields no table; otherwise one
    /// entry per row, each passed through the DataThermo copy constructor.
    /// </summary>
    public static List<DataThermo> GetListeDataThermo()
    {
      List<DataThermo> Liste = new List<DataThermo>();
      // Structure dataThermo
      DataTable dt = BaseDB.ExecuteQueryAll(ConnectionString, TableThermo);
      if (dt == null) { return null; }
      foreach (DataRow row in dt.Rows)
      {
        DataThermo dataThermo = RecupereDataThermo(row);
        // RecupereDataThermo always returns an instance, so this test never skips a row;
        // error-flagged rows arrive as default objects.
        if (dataThermo != null)
        {
          Liste.Add(new DataThermo(dataThermo));
        }
      }
      return Liste;
    }

    /// <summary>
    /// Copies one TableThermo row into a DataThermo, column by column. Decimal cells have '.'
    /// replaced by ',' before double.Parse, so parsing depends on the current culture using a comma
    /// as decimal separator: "1.5" becomes "1,5" and reads as 1.5 only under such a culture. An
    /// empty or non-numeric cell makes Parse throw, and a missing column makes the row indexer
    /// throw. A null or error-flagged row yields a DataThermo holding only its constructor
    /// defaults.
    /// </summary>
    public static DataThermo RecupereDataThermo(DataRow row)
    {
      DataThermo dataThermo = new DataThermo();
      if (row != null && !row.HasErrors)
      {
        dataThermo.IDx = int.Parse(row["Idx"].ToString());
        dataThermo.Formule = row["Titre"].ToString();
        dataThermo.Atomes = row["Atomes"].ToString();
        // The integer is cast without a range check, so a stored value outside 0..4 gives an
        // unnamed BACTHERMO value.
        dataThermo.Bac = (BACTHERMO)int.Parse(row["Bac"].ToString());
        // Ligne and Colonne get the same '.'-to-',' rewrite as the decimals but go to int.Parse,
        // so they must hold plain integer text.
        dataThermo.Ligne = int.Parse(row["Ligne"].ToString().Replace(".", ","));
        dataThermo.Colonne = int.Parse(row["Colonne"].ToString().Replace(".", ","));
        dataThermo.Tabulation = int.Parse(row["Tabulation"].ToString());
        // Solide
        dataThermo.DeltaFH0_s = double.Parse(row["DeltaFH0_s"].ToString().Replace(".", ","));
        dataThermo.DeltaFG0_s = double.Parse(row["DeltaFG0_s"].ToString().Replace(".", ","));
        dataThermo.S0_s = double.Parse(row["S0_s"].ToString().Replace(".", ","));
        dataThermo.Cp0_s = double.Parse(row["Cp0_s"].ToString().Replace(".", ","));
        // Liquide
        dataThermo.DeltaFH0_l = double.Parse(row["DeltaFH0_l"].ToString().Replace(".", ","));
        dataThermo.DeltaFG0_l = double.Parse(row["DeltaFG0_l"].ToString().Replace(".", ","));
        dataThermo.S0_l = double.Parse(row["S0_l"].ToString().Replace(".", ","));
        dataThermo.Cp0_l = double.Parse(row["Cp0_l"].ToString().Replace(".", ","));
        // Gaz
        dataThermo.DeltaFH0_g = double.Parse(row["DeltaFH0_g"].ToString().Replace(".", ","));
        dataThermo.DeltaFG0_g = double.Parse(row["DeltaFG0_g"].ToString().Replace(".", ","));
        dataThermo.S0_g = double.Parse(row["S0_g"].ToString().Replace(".", ","));
        dataThermo.Cp0_g = double.Parse(row["Cp0_g"].ToString().Replace(".", ","));
        // Solution aqueuse
        dataThermo.DeltaFH0_sol = double.Parse(row["DeltaFH0_sol"].ToString().Replace(".", ","));
        dataThermo.DeltaFG0_sol = double.Parse(row["DeltaFG0_sol"].ToString().Replace(".", ","));
        dataThermo.S0_sol = double.Parse(row["S0_sol"].ToString().Replace(".", ","));
        //
        dataThermo.Densite = double.Parse(row["Densite"].ToString().Replace(".", ","));
        dataThermo.Tfus = double.Parse(row["Tfus"].ToString().Replace(".", ","));
        dataThermo.Tvap = double.Parse(row["Tvap"].ToString().Replace(".", ","));
        dataThermo.Lfus = double.Parse(row["Lfus"].ToString().Replace(".", ","));
        dataThermo.Lvap = double.Parse(row["Lvap"].ToString().Replace(".", ","));
        dataThermo.Ellingham = row["Ellingham"].ToString();
      }
      return dataThermo;
    }

    // Double les apostrophes pour une insertion sure dans une requete
    private static string EchappeSql(string valeur)
    {
      // Doubles every apostrophe so a value such as O'x stays inside the quoted LIKE literal; null
      // passes through as null. The '%' and '_' characters are not touched and keep their LIKE
      // wildcard meaning.
      return valeur == null ? null : valeur.Replace("'", "''");
    }

    /// <summary>
    /// Builds a LIKE query requiring atome1 and, when non-empty, atome2 and atome3 as substrings of
    /// Atomes, sorted by Titre. Substring matching also admits compounds that contain other atoms;
    /// with strict set, each row is kept only if RienDAutreQue accepts it for the three atoms.
    /// Returns an empty list, never null, when nothing matches.
    /// </summary>
    public static List<DataThermo> GetDataThermoWithAtomes(string atome1, string atome2, string atome3, bool strict)
    {
      List<DataThermo> list = new List<DataThermo>();
      string query = "SELECT * FROM TableThermo WHERE Atomes LIKE '%" + EchappeSql(atome1) + "%'";
      if (!string.IsNullOrEmpty(atome2))
      {
        query += " AND Atomes LIKE '%" + EchappeSql(atome2) + "%'";
      }
      if (!string.IsNullOrEmpty(atome3))
      {
        query += " AND Atomes LIKE '%" + EchappeSql(atome3) + "%'";
      }
      query += " ORDER BY Titre";
      DataTable dt = BaseDB.ExecuteQueryCmd(ConnectionString, query);
      // Only the first row's error flag is checked; any later rows are mapped regardless of their
      // own flags.
      if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0].HasErrors)
      {
        foreach (DataRow row in dt.Rows)
        {
          DataThermo data = RecupereDataThermo(row);
          if (!strict || data.RienDAutreQue(atome1, atome2, atome3)) // Cas O Cl -> on vire O3 Cl et Cl O
          {
            list.Add(data);
          }
        }
      }
      return list;
    }

    /// <summary>
    /// Only atome1 goes into the SQL, and a ':' is appended when it has none, so "Fe" gives the
    /// pattern '%Fe:%'. atome2 and atome3 act only through RienDAutreQue, which is always applied
    /// here, unlike the optional strict filter of GetDataThermoWithAtomes.
    /// </summary>
    public static List<DataThermo> GetDataThermoForStability(string atome1, string atome2, string atome3, double T)
    {
      List<DataThermo> list = new List<DataThermo>();
      string query = "SELECT * FROM TableThermo WHERE Atomes LIKE '%" + EchappeSql(atome1) + (atome1.Contains(":") ? "" : ":") + "%'";
      query += " ORDER BY Titre";
      DataTable dt = BaseDB.ExecuteQueryCmd(ConnectionString, query);
      if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0].HasErrors)
      {
        foreach (DataRow row in dt.Rows)
        {
          DataThermo data = RecupereDataThermo(row);
          if (data.RienDAutreQue(atome1, atome2, atome3)) // Cas O Cl -> on vire O3 Cl et Cl O
          {
            list.Add(data);
          }
        }
      }
      return list;
    }

    /// <summary>
    /// Recupere la liste des composés de la base de données pour le diagramme d'Ellingham
    /// </summary>
    public static List<DataThermo> GetDataThermoEllingham(ELLINGHAM id, string symbole)
    {
      List<DataThermo> list = new List<DataThermo>();
      List<DataThermo> listeEllingham = GetListeEllingham(id); // Rend copies
      if (listeEllingham == null)
        return null;

      // Narrows the O2 or Cl2 candidates to compounds whose Ellingham text contains symbole
      // followed by '_'; with symbole "Fe" the test is Contains("Fe_"). A null from
      // GetListeEllingham is passed on as null.
      string search = symbole + "_";
      foreach (DataThermo data in listeEllingham)
      {
        if (data.Ellingham.Contains(search))
        {
          list.Add(new DataThermo(data));
        }
      }
      return list;
    }

    /// <summary>
    /// Recupere la liste des composés pour Ellingham
    /// </summary>
    public static List<DataThermo> GetListeEllingham(ELLINGHAM id)
    {
      List<DataThermo> list = new List<DataThermo>();
      // Reads and maps the whole table on every call before filtering.
      List<DataThermo> listeDataThermo = GetListeDataThermo(); // Rend copies
      if (listeDataThermo == null)
        return null;

      // Selection is a plain substring test on the Ellingham column: "O" for the O2 diagram, "Cl"
      // for Cl2. Any Ellingham text containing a capital O therefore enters the O2 list.
      string search = "O";
      if (id == ELLINGHAM.Cl2)
      {
        search = "Cl";
      }
      foreach (DataThermo data in listeDataThermo)
      {
        if (data.Ellingham.Contains(search))
        {
          list.Add(new DataThermo(data));
        }
      }

      return list;
    }


    /// <summary>
    /// Maps a binary-system row in the same way as RecupereDataThermo: enum columns are cast from
    /// int without a range check, and decimals use the '.'-to-',' rewrite.
    /// </summary>
    public static Binaire RecupereBinaire(DataRow row)
    {
      Binaire binaire = new Binaire();
      if (row != null && !row.HasErrors)
      {
        binaire.Idx = int.Parse(row["Idx"].ToString());
        binaire.Titre = row["Titre"].ToString();
        binaire.Dossier = row["Dossier"].ToString();
        binaire.SousDossier = row["SousDossier"].ToString();
        binaire.Auteur = row["Auteur"].ToString();
        binaire.Version = int.Parse(row["Version"].ToString());
        binaire.Info = row["Info"].ToString();
        binaire.EnonceExercice = row["EnonceExercice"].ToString();
        binaire.ReponseExercice = row["ReponseExercice"].ToString();
        binaire.Cache = row["Cache"].ToString();
        binaire.GrandeurBinaire = (BINAIRE)(int.Parse(row["GrandeurBinaire"].ToString()));
        binaire.FlagIso = (BINAIRE_ISO)(int.Parse(row["FlagIso"].ToString()));
        binaire.GrandeurAbscisse = (BINAIRE_UNITE)(int.Parse(row["GrandeurAbscisse"].ToString()));
        binaire.TRef = double.Parse(row["TRef"].ToString().Replace(".", ","));
        binaire.PRef = double.Parse(row["PRef"].ToString().Replace(".", ","));
        binaire.FormuleA = row["FormuleA"].ToString();
        binaire.MasseA = double.Parse(row["MasseA"].ToString().Replace(".", ","));
        binaire.TA = double.Parse(row["TA"].ToString().Replace(".", ","));
        binaire.PA = double.Parse(row["PA"].ToString().Replace(".", ","));
        binaire.LA = double.Parse(row["LA"].ToString().Replace(".", ","));
        binaire.FormuleB = row["FormuleB"].ToString();
        binaire.MasseB = double.Parse(row["MasseB"].ToString().Replace(".", ","));
        binaire.TB = double.Parse(row["TB"].ToString().Replace(".", ","));
        binaire.PB = double.Parse(row["PB"].ToString().Replace(".", ","));
        binaire.LB = double.Parse(row["LB"].ToString().Replace(".", ","));
        binaire.XAz = double.Parse(row["XAz"].ToString().Replace(".", ","));
        binaire.TAz = double.Parse(row["TAz"].ToString().Replace(".", ","));
        binaire.PAz = double.Parse(row["PAz"].ToString().Replace(".", ","));
        binaire.InfoMiscibiliteA = row["InfoMiscibiliteA"].ToString();
        binaire.InfoMiscibiliteB = row["InfoMiscibiliteB"].ToString();
        binaire.InfoActivite = row["InfoActivite"].ToString();
        binaire.InfoDefini = row["InfoDefini"].ToString();
        binaire.InfoEutectique = row["InfoEutectique"].ToString();
        binaire.InfoRefroidissement = row["InfoRefroidissement"].ToString();
        binaire.OrigineSimulation = (ORIGINE_SIMULATION)(int.Parse(row["OrigineSimulation"].ToString()));
        binaire.FlagGenerique = bool.Parse(row["FlagGenerique"].ToString());
        // The cell is cast straight to a byte array. When it holds anything else, for instance
        // DBNull for an empty field, the cast throws and Data is left null instead.
        try
        {
          binaire.Data = (byte[])row["Data"];
        }
        catch
        {
          binaire.Data = null;
        }
        binaire.FormatData = (FORMAT_DATA)(int.Parse(row["FormatData"].ToString()));
        binaire.Biblio = row["Biblio"].ToString();
      }
      // This runs after the row check, on whichever FormatData was loaded. A FACTSAGE_BIN payload
      // is decoded as UTF-8 text and handed to PrepareFromFactSage before the object is returned.
      if (binaire.FormatData == FORMAT_DATA.FACTSAGE_BIN)
      {
        // Decode les data
        byte[] byteTab = (byte[])binaire.Data;
        string chaine = System.Text.Encoding.UTF8.GetString(byteTab);
        binaire.PrepareFromFactSage(chaine);
      }

      return binaire;
    }


    /// <summary>
    /// Recupere le diagramme d'Ellingham
    /// </summary>
    public static DiagrammeEllingham RecupereDiagrammeEllingham(DataRow row)
    {
      // Unlike the equilibrium and stability mappers, no CompleteLoad step follows here, and
      // Grandeur stays text whereas Equilibre parses it as an int.
      DiagrammeEllingham diagramme = new DiagrammeEllingham();
      if (row != null && !row.HasErrors)
      {
        diagramme.Idx = int.Parse(row["Idx"].ToString());
        diagramme.Titre = row["Titre"].ToString();
        diagramme.Dossier = row["Dossier"].ToString();
        diagramme.Auteur = row["Auteur"].ToString();
        diagramme.Version = int.Parse(row["Version"].ToString());
        diagramme.Info = row["Info"].ToString();
        diagramme.EnonceExercice = row["EnonceExercice"].ToString();
        diagramme.ReponseExercice = row["ReponseExercice"].ToString();
        diagramme.Cache = row["Cache"].ToString();
        //
        diagramme.Grandeur = row["Grandeur"].ToString();
        diagramme.Contenu = row["Contenu"].ToString();
        diagramme.Affichage = int.Parse(row["Affichage"].ToString());
      }
      return diagramme;
    }

    public static Equilibre RecupereEquilibre(DataRow row)
    {
      Equilibre equilibre = new Equilibre();
      if (row != null && !row.HasErrors)
      {
        equilibre.Idx = int.Parse(row["Idx"].ToString());
        equilibre.Titre = row["Titre"].ToString();
        equilibre.Dossier = row["Dossier"].ToString();
        equilibre.Auteur = row["Auteur"].ToString();
        equilibre.Version = int.Parse(row["Version"].ToString());
        equilibre.Info = row["Info"].ToString();
        equilibre.EnonceExercice = row["EnonceExercice"].ToString();
        equilibre.ReponseExercice = row["ReponseExercice"].ToString();
        equilibre.Cache = row["Cache"].ToString();
        //
        equilibre.Grandeur = int.Parse(row["Grandeur"].ToString());
        equilibre.Contenu = row["Contenu"].ToString();
        equilibre.Affichage = int.Parse(row["Affichage"].ToString());
        equilibre.DataImposed = row["DataImposed"].ToString();
        equilibre.QuantitesStr = row["QuantitesStr"].ToString();
      }
      // CompleteLoad runs after every column is assigned, so it sees the loaded Contenu,
      // DataImposed and QuantitesStr text. It also runs on the default object when the row is null
      // or flagged.
      equilibre.CompleteLoad();
      return equilibre;
    }

    public static Equilibres RecupereEquilibres(DataRow row)
    {
      Equilibres equilibres = new Equilibres();
      if (row != null && !row.HasErrors)
      {
        equilibres.Idx = int.Parse(row["Idx"].ToString());
        equilibres.Titre = row["Titre"].ToString();
        equilibres.Dossier = row["Dossier"].ToString();
        equilibres.Auteur = row["Auteur"].ToString();
        equilibres.Version = int.Parse(row["Version"].ToString());
        equilibres.Info = row["Info"].ToString();
        equilibres.EnonceExercice = row["EnonceExercice"].ToString();
        equilibres.ReponseExercice = row["ReponseExercice"].ToString();
        equilibres.Cache = row["Cache"].ToString();
        equilibres.Grandeur = int.Parse(row["Grandeur"].ToString());
        //
        equilibres.EspecesStr = row["EspecesStr"].ToString();
        equilibres.ReactionsStr = row["ReactionsStr"].ToString();
        equilibres.QuantitesStr = row["QuantitesStr"].ToString();
        equilibres.Affichage = int.Parse(row["Affichage"].ToString());
        equilibres.DataImposed = row["DataImposed"].ToString();
      }
      // As for Equilibre, CompleteLoad has to come last so it can work from EspecesStr,
      // ReactionsStr and QuantitesStr.
      equilibres.CompleteLoad();
      return equilibres;
    }

    /// <summary>
    /// Maps a stability-diagram row. The StabilityX, StabilityY and Min/Max columns are read
    /// unconditionally, so a table lacking any of them makes the row indexer throw.
    /// </summary>
    public static StabilityDiagram RecupereStabilityDiagram(DataRow row)
    {
      StabilityDiagram stabilityDiag = new StabilityDiagram();
      if (row != null && !row.HasErrors)
      {
        stabilityDiag.Idx = int.Parse(row["Idx"].ToString());
        stabilityDiag.Titre = row["Titre"].ToString();
        stabilityDiag.Dossier = row["Dossier"].ToString();
        stabilityDiag.Auteur = row["Auteur"].ToString();
        stabilityDiag.Version = int.Parse(row["Version"].ToString());
        stabilityDiag.Info = row["Info"].ToString();
        stabilityDiag.EnonceExercice = row["EnonceExercice"].ToString();
        stabilityDiag.ReponseExercice = row["ReponseExercice"].ToString();
        stabilityDiag.Cache = row["Cache"].ToString();
        //
        stabilityDiag.T = double.Parse(row["T"].ToString().Replace(".", ","));
        stabilityDiag.Reference = row["Reference"].ToString();
        stabilityDiag.Abscisse = row["Abscisse"].ToString();
        stabilityDiag.Ordonnee = row["Ordonnee"].ToString();
        stabilityDiag.Especes = row["Especes"].ToString();
        stabilityDiag.DataImposed = row["DataImposed"].ToString();
        // 2.2.01
        stabilityDiag.StabilityX = (STABILITY_X)int.Parse(row["StabilityX"].ToString());
        stabilityDiag.StabilityY = (STABILITY_Y)int.Parse(row["StabilityY"].ToString());
        // 3.0
        stabilityDiag.MinX = double.Parse(row["MinX"].ToString().Replace(".", ","));
        stabilityDiag.MaxX = double.Parse(row["MaxX"].ToString().Replace(".", ","));
        stabilityDiag.MinY = double.Parse(row["MinY"].ToString().Replace(".", ","));
        stabilityDiag.MaxY = double.Parse(row["MaxY"].ToString().Replace(".", ","));
      }
      // Called after the axis bounds are set, so CompleteLoad sees the full loaded state.
      stabilityDiag.CompleteLoad();
      return stabilityDiag;
    }
  }
}
