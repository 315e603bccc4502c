/*
 * Stores and retrieves crystal records in the crystal table of the shared ChimPackDB class.
 * Records come either from a folder of files, one record per file titled by the file name, or from
 * callers that pass a full CristalEntryDB. Add looks the title up first to choose between an
 * insert and an update, and reports success through the shared DbError value. CristalByName reads
 * the first row matching a title back into a CristalEntryDB, parsing the stored text of each
 * column into numbers, integers and a boolean.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Windows.Controls;
using TelbeTra;
using TelbeTra.Cristal;
using JalteNex;
using DataBase;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        /// <summary>
        /// Loads every file in the crystal folder as a new record. The file name without its
        /// extension becomes the title, and it is passed to CristalEntryDB with id 0,
        /// DossierCristauxCambridge and the whole file text.
        /// </summary>
        private static void prepareDB_CIF()
        {
            string chemincif = Global.CheminCristaux;
            DirectoryInfo diCif = new DirectoryInfo(chemincif);
            System.Collections.Generic.IEnumerable<FileInfo> fiCif = diCif.EnumerateFiles();
            StringCollection cifFormatFile = new StringCollection();

            foreach (FileInfo fCif in fiCif)
            {
                // Any failure while reading or inserting one file is swallowed, so a single bad
                // file does not stop the rest of the folder from loading.
                try
                {
                    string nom = fCif.ToString();
                    string ccif = Path.Combine(chemincif, nom);
                    // Strips the extension by length. For "quartz.cif" the extension ".cif" has
                    // length 4, so 4 characters are removed from the end, leaving "quartz".
                    nom = nom.Remove(nom.Length - fCif.Extension.Length, fCif.Extension.Length);
                    string initpath = Path.Combine(chemincif, nom);
                    string typetriple = fCif.Extension.Replace(".", "");
                    string fcontent = "";
                    using (StreamReader sr = new StreamReader(ccif))
                        fcontent = sr.ReadToEnd();
                    // Inserted directly, so no check is made here for an existing record with the
                    // same title, unlike in Add.
                    insert(new CristalEntryDB(0, nom, DossierCristauxCambridge, fcontent));
                }
                catch { }
            }
        }

        private static void updateDBCristal()
        {
        }

        private static void clearDBCristal()
        {
            delete(TableCristal);
        }

        private static void constructCristal()
        {
        }

        /// <summary>
        /// Builds an entry from its separate values and inserts it. Like the folder loader, it
        /// skips the title lookup that Add performs.
        /// </summary>
        private static void createAndAdd(int id, string titre, string bac, string formule, double masse, double tfus, double densite, string dossier, int typeStructure, double a, double b, double c, double alpha, double beta, double gamma, int nbMotif, int nbAjout, string motif, string ajout = "")
        {
            insert(new CristalEntryDB(id, titre, bac, formule, masse, tfus, densite, dossier, typeStructure, a, b, c, alpha, beta, gamma, nbMotif, nbAjout, motif, ajout));
        }
        /// <summary>
        /// Upserts by title. existe looks the title up in the crystal table; a negative result
        /// leads to an insert, and any other value is taken as the IDx of the row to overwrite. The
        /// result reflects DbError after that call, so it is true only when the last operation left
        /// no error.
        /// </summary>
        public static bool Add(CristalEntryDB entry)
        {
            int ID = existe(TableCristal, entry.Titre);
            if (ID < 0)
                insert(entry);
            else
                modif(ID, entry);
            return (DbError == DBERROR.AUCUNE);
        }

        private static int insert(CristalEntryDB entry)
        {
            string query = "INSERT INTO " + TableCristal
                + " (Titre, Bac, Formule, Masse, TFusion, Densite, Dossier, TypeStructure, A, B, C, Alpha, Beta, Gamma, NbMotif, NbAjout, Motif, Ajout, FlagExercice, Info, EnonceExercice, ReponseExercice, CIF) "
                + "VALUES(@Titre, @Bac, @Formule, @Masse, @TFusion, @Densite, @Dossier, @TypeStructure, @A, @B, @C, @Alpha, @Beta, @Gamma, @NbMotif, @NbAjout, @Motif, @Ajout, @FlagExercice, @Info, @EnonceExercice, @ReponseExercice, @CIF)";
            // Parameter names and values are matched by position. A column added to the query must
            // be added at the same place in both lists.
            StringCollection columnNames = new StringCollection { "@Titre", "@Bac", "@Formule", "@Masse", "@TFusion", "@Densite", "@Dossier", "@TypeStructure", "@A", "@B", "@C", "@Alpha", "@Beta", "@Gamma", "@NbMotif", "@NbAjout", "@Motif", "@Ajout", "@FlagExercice", "@Info", "@EnonceExercice", "@ReponseExercice", "@CIF" };
            List<object> values = new List<object> { entry.Titre, entry.Bac, entry.Formule, entry.Masse, entry.TFusion, entry.Densite, entry.Dossier, entry.TypeStructure, entry.A, entry.B, entry.C, entry.Alpha, entry.Beta, entry.Gamma, entry.NbMotif, entry.NbAjout, entry.Motif, entry.Ajout, entry.FlagExercice, entry.Info, entry.EnonceExercice, entry.ReponseExercice, entry.CIF };
            return executeNonQuery(query, columnNames, values);
        }

        private static void modif(int IDx, CristalEntryDB entry)
        {
            string query = "UPDATE " + TableCristal
                + " SET Titre = @Titre, Bac = @Bac, Formule = @Formule, Masse = @Masse, TFusion = @TFusion, Densite = @Densite, Dossier = @Dossier, TypeStructure = @TypeStructure, A = @A, B = @B, C = @C, Alpha = @Alpha, Beta = @Beta, Gamma = @Gamma, NbMotif = @NbMotif, NbAjout = @NbAjout, Motif = @Motif, Ajout = @Ajout, FlagExercice = @FlagExercice, Info = @Info, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, CIF = @CIF WHERE IDx = @IDx";
            StringCollection columnNames = new StringCollection { "@IDx", "@Titre", "@Bac", "@Formule", "@Masse", "@TFusion", "@Densite", "@Dossier", "@TypeStructure", "@A", "@B", "@C", "@Alpha", "@Beta", "@Gamma", "@NbMotif", "@NbAjout", "@Motif", "@Ajout", "@FlagExercice", "@Info", "@EnonceExercice", "@ReponseExercice", "@CIF" };
            // IDx leads both lists here so the WHERE clause parameter lines up with its value. The
            // rest follow the same order as in insert.
            List<object> values = new List<object> { IDx, entry.Titre, entry.Bac, entry.Formule, entry.Masse, entry.TFusion, entry.Densite, entry.Dossier, entry.TypeStructure, entry.A, entry.B, entry.C, entry.Alpha, entry.Beta, entry.Gamma, entry.NbMotif, entry.NbAjout, entry.Motif, entry.Ajout, entry.FlagExercice, entry.Info, entry.EnonceExercice, entry.ReponseExercice, entry.CIF };
            executeNonQuery(query, columnNames, values);
        }

        /// <summary>
        /// Returns null when the query gives no table, no rows, or a first row with errors. When
        /// several rows share the title, only the first is read.
        /// </summary>
        public static CristalEntryDB CristalByName(string name)
        {
            DataTable table = executeQuery(TableCristal, "Titre", name);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors) return null;
            DataRow row = table.Rows[0];
            CristalEntryDB entry = new CristalEntryDB();
            if (row != null && !row.HasErrors)
            {
                entry.IDx = int.Parse(row["IDx"].ToString());
                entry.Titre = row["Titre"].ToString();
                entry.Bac = row["Bac"].ToString();
                entry.Formule = row["Formule"].ToString();
                // Stored numbers are read as text, and any point is turned into a comma before
                // parsing with the current culture. So "12.5" becomes "12,5" and parses to 12.5
                // where the comma is the decimal separator. A value that does not parse throws out
                // of this method.
                entry.Masse = Double.Parse(row["Masse"].ToString().Replace(".", ","));
                entry.TFusion = double.Parse(row["TFusion"].ToString().Replace(".", ","));
                entry.Densite = double.Parse(row["Densite"].ToString().Replace(".", ","));
                entry.Dossier = row["Dossier"].ToString();
                entry.TypeStructure = int.Parse(row["TypeStructure"].ToString());
                entry.A = double.Parse(row["A"].ToString().Replace(".", ","));
                entry.B = double.Parse(row["B"].ToString().Replace(".", ","));
                entry.C = double.Parse(row["C"].ToString().Replace(".", ","));
                entry.Alpha = double.Parse(row["Alpha"].ToString().Replace(".", ","));
                entry.Beta = double.Parse(row["Beta"].ToString().Replace(".", ","));
                entry.Gamma = double.Parse(row["Gamma"].ToString().Replace(".", ","));
                entry.NbMotif = int.Parse(row["NbMotif"].ToString());
                entry.NbAjout = int.Parse(row["NbAjout"].ToString());
                entry.Motif = row["Motif"].ToString();
                entry.Ajout = row["Ajout"].ToString();
                // Boolean.Parse accepts only text such as "True" or "False", case-insensitive with
                // surrounding whitespace allowed. Anything else, including an empty field, throws.
                entry.FlagExercice = Boolean.Parse(row["FlagExercice"].ToString());
                entry.Info = row["Info"].ToString();
                entry.EnonceExercice = row["EnonceExercice"].ToString();
                entry.ReponseExercice = row["ReponseExercice"].ToString();
                entry.CIF = row["CIF"].ToString();
            }
            return entry;
        }

        private static void constructDBThermo()
        {
        }


    }
}
