/*
 * Keeps two tables of the ChimPackDB store filled: the element rows of the periodic classification
 * and the document rows. Each table has a public Add that looks an entry up by its key column
 * through existe, then calls the private insert or modif. Those build a parameterized SQL command
 * and pass it to executeNonQuery, pairing names and values by position. prepareDBDocuments empties
 * the document table and refills it from the files in Global.CheminDoc, while DocumentByTitre
 * reads one document back through recupereDocument.
 */
using JalteNex;
using Classification;
using DataBase;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Windows;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        #region Classification périodique

        /// <summary>
        /// No code holds these rows: they come with the database (data/ChimPackPro.sql), so there is
        /// nothing to rebuild here.
        /// </summary>
        private static void prepareDBClassification()
        {
        }

        private static void updateDBClassification()
        {
        }

        /// <summary>
        /// Empties the element table through the shared delete helper.
        /// </summary>
        private static void clearDBClassification()
        {
            delete(TableClassification);
        }

        /// <summary>
        /// Builds an ElementDB from one argument per column and inserts it directly, skipping the
        /// Symbole lookup that Add performs. Config fills Configuration, Vmolaire fills
        /// VolumeMolaire, and Teb and Tfus fill TEb and TFus. formule defaults to an empty string
        /// when the caller leaves it out.
        /// </summary>
        private static void createAndAdd(
            int Z,
            string Symbole,
            string Nom,
            string Name,
            string Config,
            string Decouverte,
            string Etat,
            double Abondance,
            double Masse,
            double Vmolaire,
            double Rayon_atomique,
            double Rayon_covalent,
            double Rayon_vdw,
            double Rayon_M4,
            double Rayon_M3,
            double Rayon_M2,
            double Rayon_M1,
            double Rayon_P1,
            double Rayon_P2,
            double Rayon_P3,
            double Rayon_P4,
            double PI,
            double AE,
            double Electroneg,
            double Densite,
            double Teb,
            double Tfus,
            double Conduc_elect,
            double Conduc_therm,
            double Cp,
            string formule = "")
        {
            insert(new ElementDB()
            {
                Z = Z,
                Symbole = Symbole,
                Nom = Nom,
                Name = Name,
                Configuration = Config,
                Decouverte = Decouverte,
                Etat = Etat,
                Abondance = Abondance,
                Masse = Masse,
                VolumeMolaire = Vmolaire,
                Rayon_atomique = Rayon_atomique,
                Rayon_covalent = Rayon_covalent,
                Rayon_vdw = Rayon_vdw,
                Rayon_M4 = Rayon_M4,
                Rayon_M3 = Rayon_M3,
                Rayon_M2 = Rayon_M2,
                Rayon_M1 = Rayon_M1,
                Rayon_P1 = Rayon_P1,
                Rayon_P2 = Rayon_P2,
                Rayon_P3 = Rayon_P3,
                Rayon_P4 = Rayon_P4,
                PI = PI,
                AE = AE,
                Electroneg = Electroneg,
                Densite = Densite,
                TEb = Teb,
                TFus = Tfus,
                Conduc_elect = Conduc_elect,
                Conduc_therm = Conduc_therm,
                Cp = Cp,
                Formule = formule
            });
        }

        /// <summary>
        /// Upserts by symbol: a new Symbole becomes a new row, and a known one has every column of
        /// its row overwritten with the entry's values, Z included.
        /// </summary>
        public static bool Add(ElementDB entry)
        {
            // existe returns a negative value when no row has this Symbole; otherwise its result
            // is passed to modif as the row key.
            int index = existe(TableClassification, "Symbole", entry.Symbole);

            if (index < 0)
                insert(entry);
            else
                modif(index, entry);

            // Success is read from DbError, the state left by the last database call, because
            // neither branch's own result is used here.
            return DbError == DBERROR.AUCUNE;
        }

        private static int insert(ElementDB entry)
        {
            // The column list, the value list and the two collections below must stay in the same
            // order. Here the radii run M4 to M1 and then P4 to P1, which differs from the order
            // of createAndAdd's parameters.
            string commandText = "INSERT INTO TableClassification (Z,Symbole,Nom,Name,Configuration,Decouverte,Etat,Abondance,Masse,VolumeMolaire,Rayon_atomique,Rayon_covalent,Rayon_vdw,Rayon_M4,Rayon_M3,Rayon_M2,Rayon_M1,Rayon_P4,Rayon_P3,Rayon_P2,Rayon_P1,PI,AE,Electroneg,Densite,TEb,TFus,Conduc_elect,Conduc_therm,Cp,Formule) VALUES" +
                "(@Z,@Symbole,@Nom,@Name,@Configuration,@Decouverte,@Etat,@Abondance,@Masse,@VolumeMolaire,@Rayon_atomique,@Rayon_covalent,@Rayon_vdw,@Rayon_M4,@Rayon_M3,@Rayon_M2,@Rayon_M1,@Rayon_P4,@Rayon_P3,@Rayon_P2,@Rayon_P1,@PI,@AE,@Electroneg,@Densite,@TEb,@TFus,@Conduc_elect,@Conduc_therm,@Cp,@Formule)";
            StringCollection paramName = new StringCollection() {
                 "@Z", "@Symbole" , "@Nom" , "@Name" , "@Configuration" , "@Decouverte" , "@Etat" , "@Abondance" , "@Masse" , "@VolumeMolaire" , "@Rayon_atomique" , "@Rayon_covalent" , "@Rayon_vdw" , "@Rayon_M4" , "@Rayon_M3" , "@Rayon_M2" , "@Rayon_M1" , "@Rayon_P4" , "@Rayon_P3" , "@Rayon_P2" , "@Rayon_P1" , "@PI" , "@AE" , "@Electroneg" , "@Densite" , "@TEb" , "@TFus" , "@Conduc_elect" , "@Conduc_therm" , "@Cp", "@Formule"
            };

            // Values are matched to the names above by position only, so adding a column means
            // inserting it at the same index in all three places.
            List<object> parameters = new List<object> {
                entry.Z, entry.Symbole, entry.Nom, entry.Name, entry.Configuration, entry.Decouverte, entry.Etat ,entry.Abondance , entry.Masse , entry.VolumeMolaire , entry.Rayon_atomique , entry.Rayon_covalent , entry.Rayon_vdw , entry.Rayon_M4 , entry.Rayon_M3 , entry.Rayon_M2 , entry.Rayon_M1 , entry.Rayon_P4 , entry.Rayon_P3 , entry.Rayon_P2 , entry.Rayon_P1 , entry.PI , entry.AE , entry.Electroneg , entry.Densite , entry.TEb , entry.TFus , entry.Conduc_elect , entry.Conduc_therm , entry.Cp, entry.Formule
            };

            // Returns whatever executeNonQuery returns; Add ignores this value and checks DbError
            // instead.
            return executeNonQuery(commandText, paramName, parameters);
        }

        private static void modif(int IDx, ElementDB entry)
        {
            // Every column is rewritten, including Symbole itself, on the row whose IDx equals the
            // value existe returned.
            string commandText = "UPDATE TableClassification SET Z = @Z,Symbole = @Symbole,Nom = @Nom,Name = @Name,Configuration = @Configuration,Decouverte = @Decouverte,Etat = @Etat,Abondance = @Abondance,Masse = @Masse,VolumeMolaire = @VolumeMolaire,Rayon_atomique = @Rayon_atomique,Rayon_covalent = @Rayon_covalent,Rayon_vdw = @Rayon_vdw,Rayon_M4 = @Rayon_M4,Rayon_M3 = @Rayon_M3,Rayon_M2 = @Rayon_M2,Rayon_M1 = @Rayon_M1,Rayon_P4 = @Rayon_P4,Rayon_P3 = @Rayon_P3,Rayon_P2 = @Rayon_P2,Rayon_P1 = @Rayon_P1,PI = @PI,AE = @AE,Electroneg = @Electroneg,Densite = @Densite,TEb = @TEb,TFus = @TFus,Conduc_elect = @Conduc_elect,Conduc_therm = @Conduc_therm,Cp = @Cp,Formule = @Formule WHERE IDx = @IDx";
            StringCollection paramName = new StringCollection()
            {
                "@IDx", "@Z", "@Symbole", "@Nom", "@Name", "@Configuration", "@Decouverte", "@Etat", "@Abondance", "@Masse", "@VolumeMolaire", "@Rayon_atomique", "@Rayon_covalent", "@Rayon_vdw", "@Rayon_M4", "@Rayon_M3", "@Rayon_M2", "@Rayon_M1", "@Rayon_P4", "@Rayon_P3", "@Rayon_P2", "@Rayon_P1", "@PI", "@AE", "@Electroneg", "@Densite", "@TEb", "@TFus", "@Conduc_elect", "@Conduc_therm", "@Cp", "@Formule"
            };

            // The row key comes first to match "@IDx", the first name in the collection; the
            // element values follow in the same order as in insert.
            List<object> parameters = new List<object> {
                IDx, entry.Z, entry.Symbole, entry.Nom, entry.Name, entry.Configuration, entry.Decouverte, entry.Etat ,entry.Abondance , entry.Masse , entry.VolumeMolaire , entry.Rayon_atomique , entry.Rayon_covalent , entry.Rayon_vdw , entry.Rayon_M4 , entry.Rayon_M3 , entry.Rayon_M2 , entry.Rayon_M1 , entry.Rayon_P4 , entry.Rayon_P3 , entry.Rayon_P2 , entry.Rayon_P1 , entry.PI , entry.AE , entry.Electroneg , entry.Densite , entry.TEb , entry.TFus , entry.Conduc_elect , entry.Conduc_therm , entry.Cp, entry.Formule
            };

            executeNonQuery(commandText, paramName, parameters);
        }

        #endregion

        #region Documents

        private static void constructDBDocuments()
        {
        }

        /// <summary>
        /// Rebuilds the document table from disk: the table is cleared first, so afterwards it
        /// holds only the files found now whose Document.Initialise returned true.
        /// </summary>
        private static void prepareDBDocuments()
        {
            clearDBDocuments();

            // An error from opening or enumerating this directory is raised outside the per-file
            // try below and leaves the method.
            string path = Global.CheminDoc;
            DirectoryInfo di = new DirectoryInfo(path);

            var fis = di.EnumerateFiles();

            foreach (var fi in fis)
            {
                // Any exception while reading one file skips that file and lets the loop go on to
                // the next.
                try
                {
                    string s = fi.ToString();
                    string f = Path.Combine(path, s);
                    // Cuts the extension off the end to get the title, for example "cours.pdf"
                    // with extension ".pdf" gives "cours".
                    s = s.Remove(s.Length - fi.Extension.Length, fi.Extension.Length);
                    string ext = fi.Extension;
                    // Drops the dot, so ".pdf" becomes "pdf" for the folder choice and for the
                    // stored Extension.
                    ext = ext.Replace(".", "");

                    Document d = new Document();
                    // Only an extension exactly equal to "pdf" selects DossierPDF; every other
                    // extension selects DossierImage.
                    if (d.Initialise(s, ext == "pdf" ? DossierPDF : DossierImage, ext, f))
                        insert(d);
                }
                catch { }
            }
        }

        private static void updateDBDocuments()
        {
        }

        /// <summary>
        /// Empties the document table through the shared delete helper; prepareDBDocuments relies
        /// on this before reinserting.
        /// </summary>
        private static void clearDBDocuments()
        {
            delete(TableDocuments);
        }

        /// <summary>
        /// Upserts by title: a document whose Titre already exists replaces that row, so two files
        /// with the same title leave one row.
        /// </summary>
        public static bool Add(Document entry)
        {
            int index = existe(TableDocuments, "Titre", entry.Titre);

            if (index < 0)
                insert(entry);
            else
                modif(index, entry);

            return DbError == DBERROR.AUCUNE;
        }

        private static int insert(Document entry)
        {
            string commandText = "INSERT INTO TableDocuments (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, Extension, Data) VALUES" +
                 "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @Extension, @Data)";
            StringCollection paramName = new StringCollection() {
                 "@Titre" , "@Dossier" , "@Auteur" , "@Version" , "@Info" , "@FlagExercice" , "@EnonceExercice" , "@ReponseExercice" , "@Cache" , "@Extension" , "@Data"
            };

            // FlagExercice is not taken from the entry but computed here: it is true exactly when
            // EnonceExercice is neither null nor empty.
            List<object> parameters = new List<object> {
               entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache, entry.Extension, entry.Data
            };

            return executeNonQuery(commandText, paramName, parameters);
        }

        private static void modif(int idx, Document entry)
        {
            // The key column is Idx, filled from the value existe returned for the matching Titre.
            string commandText = "UPDATE TableDocuments SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, Extension = @Extension, Data = @Data WHERE Idx = @idx";
            StringCollection paramName = new StringCollection()
            {
                "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Extension", "@Data"
            };

            // Same positional pairing as in insert, with the row index first to match "@idx".
            // FlagExercice is again derived from EnonceExercice, so an update that clears the
            // statement also clears the flag.
            List<object> parameters = new List<object> {
                idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache, entry.Extension, entry.Data
            };

            executeNonQuery(commandText, paramName, parameters);
        }

        /// <summary>
        /// Returns null when the query fails, finds nothing or its first row has errors; when
        /// several rows share the title, only the first one is used.
        /// </summary>
        public static Document DocumentByTitre(string titre)
        {
            DataTable res = executeQuery(TableDocuments, "Titre", titre);

            if (res == null || res.Rows.Count == 0 || res.Rows[0].HasErrors)
                return null;

            return recupereDocument(res.Rows[0]);
        }

        /// <summary>
        /// Copies each column of the row into a new Document. A null row or one with errors gives
        /// an empty Document rather than null, so callers that need null check first, as
        /// DocumentByTitre does.
        /// </summary>
        private static Document recupereDocument(DataRow row)
        {
            Document d = new Document();

            if (row != null && !row.HasErrors)
            {
                // Idx and Version go through int.Parse on their text, so a cell that is not an
                // integer throws a FormatException.
                d.Idx = int.Parse(row["Idx"].ToString());
                d.Titre = row["Titre"].ToString();
                d.Dossier = row["Dossier"].ToString();
                d.Auteur = row["Auteur"].ToString();
                d.Version = int.Parse(row["Version"].ToString());
                d.Info = row["Info"].ToString();
                d.EnonceExercice = row["EnonceExercice"].ToString();
                d.ReponseExercice = row["ReponseExercice"].ToString();
                d.Cache = row["Cache"].ToString();
                d.Extension = row["Extension"].ToString();
                // The Data cell is cast directly to a byte array, so the column must hold binary
                // content for this cast to succeed. FlagExercice is not read back.
                d.Data = (byte[])row["Data"];
            }

            return d;
        }

        #endregion

        #region Spectres IR

        /// <summary>
        /// Constructeur de la base de données des spectres IR.
        /// </summary>
        private static void constructDBSpectresIR()
        {
        }

        #endregion
    }
}
