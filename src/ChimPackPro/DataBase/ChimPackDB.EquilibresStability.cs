/*
 * Stores and reads back two kinds of thermodynamic records, equilibria and stability diagrams, in
 * the TableEquilibres and TableStability tables through parameterized SQL. For stability diagrams,
 * Add looks the title up with existe and sends the entry either to insert, for a new title, or to
 * modif with the row's Idx, so the title works as the record's key. Each writer builds an SQL
 * string, a list of parameter names and a list of values, and executeNonQuery pairs the last two
 * by position. Readers query on Titre with executeQuery and pass the first matching row to
 * ThermoDB to rebuild the object. Add reads its result from the class-wide DbError state.
 */
using System.Data;
using System;
using System.Collections.Generic;
using System.Windows;
using DataBase;
using Thermo;
using System.Collections.Specialized;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        #region private static methods

        // données thermodynamiques (thermodynamics data)
        /// <summary>
        /// Insertion d'un equilibre
        /// </summary>
        /// <param name="entry"> Equilibre</param>
        /// <returns> 0 si OK</returns>
        private static int insert(Equilibres entry)
        {
            // The column list and the VALUES placeholders below must stay in the same order, with
            // 15 entries each.
            String sqlString = "INSERT INTO TableEquilibres (Titre, Dossier, Auteur, Version, Info, FlagExercice," +
              " EnonceExercice, ReponseExercice, Cache, Grandeur, EspecesStr, ReactionsStr, QuantitesStr, Affichage, DataImposed) VALUES";

            sqlString += @"(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice," +
                  " @Cache, @Grandeur, @EspecesStr, @ReactionsStr, @QuantitesStr, @Affichage, @DataImposed)";

            // cols and values are parallel lists: the nth name gets the nth value, so adding a
            // column means inserting it at the same position in both.
            StringCollection cols = new StringCollection { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice",
              "@EnonceExercice", "@ReponseExercice", "@Cache", "@Grandeur", "@EspecesStr", "@ReactionsStr", "@QuantitesStr", "@Affichage", "@DataImposed"};

            // FlagExercice is not read from the entry but derived from it: EnonceExercice null or
            // "" gives false, and any text such as "Calculer pH" gives true.
            var values = new List<object> { entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info,
              !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
              entry.Grandeur, entry.EspecesStr, entry.ReactionsStr, entry.QuantitesStr,
              entry.Affichage, entry.DataImposed };

            // Returns whatever executeNonQuery reports.
            return executeNonQuery(sqlString, cols, values);
        }


        /// <summary>
        /// Modif Equilibres
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="entry"></param>
        private static void modif(int idx, Equilibres entry)
        {
            // Every column is overwritten, so the entry must be complete; the row is found by Idx,
            // not by title.
            String sqlString = "UPDATE TableEquilibres SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info," +
              " FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache," +
              " Grandeur = @Grandeur, EspecesStr = @EspecesStr, ReactionsStr = @ReactionsStr, QuantitesStr = @QuantitesStr, Affichage = @Affichage," +
              " DataImposed = @DataImposed" +
              " WHERE Idx = @idx";

            StringCollection cols = new StringCollection { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice",
              "@EnonceExercice", "@ReponseExercice", "@Cache", "@Grandeur", "@EspecesStr", "@ReactionsStr", "@QuantitesStr", "@Affichage", "@DataImposed"
              };

            // Idx comes first here because "@idx" is first in cols; the pairing is by position,
            // not by name.
            var values = new List<object> { idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info,
              !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
              entry.Grandeur, entry.EspecesStr, entry.ReactionsStr, entry.QuantitesStr,
              entry.Affichage, entry.DataImposed };

            // The return value of executeNonQuery is dropped here.
            executeNonQuery(sqlString, cols, values);
        } // Modif Equilibres

        #endregion

        #region Public static methods
        //=====================================  public methods equilibres =================================================

        // recupère un équilibre en fonction de son titre
        public static Equilibres EquilibresByTitre(String titre)
        {
            // Looks up rows whose Titre column matches the given title.
            DataTable table = executeQuery(TableEquilibres, "Titre", titre);

            // A missing table, no match or a first row flagged with errors all give null, so
            // callers must test for null rather than catch an exception.
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return null;

            // If several rows share the title, only the first is used.
            return ThermoDB.RecupereEquilibres(table.Rows[0]);
        }

        //=====================================  public methods stability =================================================
        //                                   table Stability : diagrammes de stabilite

        public static bool Add(StabilityDiagram entry)
        {
            // existe returns the Idx of the row with this title, or a negative value when there is
            // none.
            int idx = existe(TableStability, entry.Titre);

            // Inserting on a negative index and updating otherwise keeps a title from being stored
            // twice through this path.
            if (idx < 0)
                insert(entry);

            else
                modif(idx, entry);

            // Success is judged from the shared DbError state after the write, not from insert's
            // return value.
            return DbError == DBERROR.AUCUNE;
        }

        // private static methods stability
        private static int insert(StabilityDiagram entry)
        {
            // The columns T through MaxY are specific to diagrams; the first nine columns mirror
            // TableEquilibres.
            String sqlString = "INSERT INTO TableStability (Titre, Dossier, Auteur, Version, Info, FlagExercice," +
              " EnonceExercice, ReponseExercice, Cache, T, Reference, Abscisse, Ordonnee, Especes, DataImposed, StabilityX, StabilityY, MinX, MaxX, MinY, MaxY) VALUES";

            sqlString += @"(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice," +
                  " @Cache, @T, @Reference, @Abscisse, @Ordonnee, @Especes, @DataImposed, @StabilityX, @StabilityY, @MinX, @MaxX, @MinY, @MaxY )";

            // 21 names here must line up one to one with the 21 values below.
            StringCollection cols = new StringCollection { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice",
              "@EnonceExercice", "@ReponseExercice", "@Cache", "@T", "@Reference", "@Abscisse", "@Ordonnee", "@Especes", "@DataImposed","@StabilityX", "@StabilityY", "@MinX", "@MaxX", "@MinY", "@MaxY"};

            // FlagExercice is derived the same way as for equilibria, so it is true only when
            // EnonceExercice holds text.
            var values = new List<object> { entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info,
              !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
              entry.T, entry.Reference, entry.Abscisse, entry.Ordonnee,
              entry.Especes, entry.DataImposed, entry.StabilityX, entry.StabilityY,
              entry.MinX, entry.MaxX, entry.MinY, entry.MaxY };

            return executeNonQuery(sqlString, cols, values);
        }


        /// <summary>
        /// Modif StabilityDiagram
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="entry"></param>
        private static void modif(int idx, StabilityDiagram entry)
        {
            // Rewrites all 21 data columns of the row whose Idx matches; the title is also
            // rewritten, with the same value existe found.
            String sqlString = "UPDATE TableStability SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info," +
              " FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache," +
              " T = @T, Reference = @Reference, Abscisse = @Abscisse, Ordonnee = @Ordonnee, Especes = @Especes, DataImposed = @DataImposed, StabilityX = @StabilityX, StabilityY = @StabilityY, MinX = @MinX, MaxX = @MaxX, MinY = @MinY, MaxY = @MaxY " +
              " WHERE Idx = @idx";

            // This list has 22 entries, the extra "@idx" in first place, matching the 22 values
            // below.
            StringCollection cols = new StringCollection { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice",
              "@EnonceExercice", "@ReponseExercice", "@Cache", "@T", "@Reference", "@Abscisse", "@Ordonnee", "@Especes", "@DataImposed","@StabilityX", "@StabilityY", "@MinX", "@MaxX", "@MinY", "@MaxY"
              };

            // idx leads the list to pair with "@idx" above.
            var values = new List<object> { idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info,
              !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
              entry.T, entry.Reference, entry.Abscisse, entry.Ordonnee,
              entry.Especes, entry.DataImposed, entry.StabilityX, entry.StabilityY,
              entry.MinX, entry.MaxX, entry.MinY, entry.MaxY };

            executeNonQuery(sqlString, cols, values);
        } // Modif StabilityDiagram
        /// <summary>
        /// Returns null when no usable row exists for the title, the same rule as
        /// EquilibresByTitre.
        /// </summary>
        public static StabilityDiagram StabilityDiagramByTitre(String titre)
        {
            DataTable table = executeQuery(TableStability, "Titre", titre);

            // Null table, empty result and a first row with errors all end here.
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return null;

            // Only the first row is converted, even when the title matches several rows.
            return ThermoDB.RecupereStabilityDiagram(table.Rows[0]);
        }

        private static void constructDBClassification()
        {

        }
        #endregion
    }
}
