/*
 * Looks up chemical elements in one SQLite table, either by atomic number or by symbol, and
 * returns single columns, a whole ElementDB, or the smallest and largest values of a column.
 * ConnectionString must be set before the first call. Each public lookup opens its own connection
 * and runs a fresh query through lire. Missing rows and NULL cells become 0, "" or an empty
 * element, so the methods return these defaults where another design would throw.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace Classification
{
    /// <summary>
    /// Lit les éléments (Z, symbole, nom, configuration, état, masse, rayon, électronégativité...)
    /// dans la table TableClassification, avec la chaîne de connexion fixée au démarrage.
    /// </summary>
    public static class ClassificationDB
    {
        public const string TableClassification = "TableClassification";

        public static string ConnectionString { get; set; }

        /// <summary>
        /// The filter text is appended to the SELECT as given, and only a value passed through
        /// param is bound as a SQL parameter. Fill opens and closes the connection, and the using
        /// block disposes it after the table is filled.
        /// </summary>
        static DataTable lire(string where, string param, object valeur)
        {
            DataTable tab = new DataTable();
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + TableClassification + where, connection);
                if (param != null) cmd.Parameters.AddWithValue(param, valeur);
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(tab);
                }
            }
            return tab;
        }

        static DataRow ligneByZ(int Z)
        {
            DataTable tab = lire(" WHERE Z = @Z", "@Z", Z);
            // If several rows match, only the first is used. No match gives null, which reel and
            // texte turn into 0 or "".
            return tab.Rows.Count > 0 ? tab.Rows[0] : null;
        }

        static DataRow ligneBySymbol(string symbole)
        {
            DataTable tab = lire(" WHERE Symbole = @Symbole", "@Symbole", symbole);
            return tab.Rows.Count > 0 ? tab.Rows[0] : null;
        }

        static double reel(DataRow row, string colonne)
        {
            return row == null || row[colonne] == DBNull.Value ? 0d : Convert.ToDouble(row[colonne]);
        }

        static string texte(DataRow row, string colonne)
        {
            return row == null || row[colonne] == DBNull.Value ? "" : row[colonne].ToString();
        }

        /// <summary>
        /// Symbole de l'élément Z, "" s'il est absent de la table.
        /// </summary>
        public static string SymbolByZ(int Z)
        {
            return texte(ligneByZ(Z), "Symbole");
        }

        /// <summary>
        /// Numéro atomique du symbole, 0 s'il est inconnu.
        /// </summary>
        public static int ZBySymbol(string symbole)
        {
            DataRow row = ligneBySymbol(symbole);
            // An unknown symbol gives 0 because no element has Z = 0.
            return row == null ? 0 : Convert.ToInt32(row["Z"]);
        }

        public static string NomByZ(int Z)
        {
            return texte(ligneByZ(Z), "Nom");
        }

        public static string GetNomBySymbol(string symbole)
        {
            return texte(ligneBySymbol(symbole), "Nom");
        }

        /// <summary>
        /// Masse molaire atomique en g/mol.
        /// </summary>
        public static double Masse(int Z)
        {
            return reel(ligneByZ(Z), "Masse");
        }

        /// <summary>
        /// Rayon atomique en nm.
        /// </summary>
        public static double RayonByZ(int Z)
        {
            return reel(ligneByZ(Z), "Rayon_atomique");
        }

        /// <summary>
        /// Electronégativité de Pauling (0 quand elle n'est pas connue).
        /// </summary>
        public static double Electronegativite(int Z)
        {
            return reel(ligneByZ(Z), "Electroneg");
        }

        public static ElementDB.ETAT EtatByZ(int Z)
        {
            ElementDB.ETAT etat;
            // The state text is matched to the enum without regard to case. Text that does not
            // match, including the "" of a missing row, leaves the enum's default value.
            Enum.TryParse(texte(ligneByZ(Z), "Etat"), true, out etat);
            return etat;
        }

        public static string Configuration(string symbole)
        {
            return texte(ligneBySymbol(symbole), "Configuration");
        }

        /// <summary>
        /// Electrons de valence : ceux des sous-couches s, p et d au-delà du cœur de gaz noble (les
        /// sous-couches d pleines des éléments du bloc p exclues), soit 8 pour Fe ([Ar] 3d6 4s2).
        /// </summary>
        public static int NbElectronValence(string symbole)
        {
            // Subshells are read by their fixed layout: digit, letter, count. For "[Ar] 3d6 4s2",
            // "[Ar]" is skipped, "3d6" adds 6 to nbD and "4s2" adds 2 to nb, giving 8. For "[Ar]
            // 3d10 4s2 4p5" the full d subshell is left out because p electrons are present,
            // giving 2 + 5 = 7. f subshells never count.
            int nb = 0, nbD = 0, nbP = 0;
            foreach (string sc in Configuration(symbole).Split(' '))
            {
                // Pieces too short to hold a subshell, and the bracketed noble-gas core, are
                // skipped.
                if (sc.Length < 3 || sc.StartsWith("[")) continue;
                int n;
                if (!int.TryParse(sc.Substring(2), out n)) continue;
                if (sc[1] == 's') nb += n;
                else if (sc[1] == 'p') nbP += n;
                else if (sc[1] == 'd') nbD += n;
            }
            return nb + nbP + (nbP > 0 && nbD == 10 ? 0 : nbD);
        }

        public static ElementDB ElementByZ(int Z)
        {
            DataRow row = ligneByZ(Z);
            ElementDB element = new ElementDB();
            // An unknown Z gives an empty ElementDB instead of null, so callers can read its
            // fields without a null check.
            if (row == null) return element;
            element.Idx = Convert.ToInt32(row["IDx"]);
            element.Z = Z;
            element.Symbole = texte(row, "Symbole");
            element.Nom = texte(row, "Nom");
            element.Name = texte(row, "Name");
            element.Configuration = texte(row, "Configuration");
            element.Decouverte = texte(row, "Decouverte");
            element.Etat = texte(row, "Etat");
            element.Abondance = reel(row, "Abondance");
            element.Masse = reel(row, "Masse");
            element.VolumeMolaire = reel(row, "VolumeMolaire");
            element.Rayon_atomique = reel(row, "Rayon_atomique");
            element.Rayon_covalent = reel(row, "Rayon_covalent");
            element.Rayon_vdw = reel(row, "Rayon_vdw");
            element.Rayon_M4 = reel(row, "Rayon_M4");
            element.Rayon_M3 = reel(row, "Rayon_M3");
            element.Rayon_M2 = reel(row, "Rayon_M2");
            element.Rayon_M1 = reel(row, "Rayon_M1");
            element.Rayon_P4 = reel(row, "Rayon_P4");
            element.Rayon_P3 = reel(row, "Rayon_P3");
            element.Rayon_P2 = reel(row, "Rayon_P2");
            element.Rayon_P1 = reel(row, "Rayon_P1");
            element.PI = reel(row, "PI");
            element.AE = reel(row, "AE");
            element.Electroneg = reel(row, "Electroneg");
            element.Densite = reel(row, "Densite");
            element.TEb = reel(row, "TEb");
            element.TFus = reel(row, "TFus");
            element.Conduc_elect = reel(row, "Conduc_elect");
            element.Conduc_therm = reel(row, "Conduc_therm");
            element.Cp = reel(row, "Cp");
            element.Formule = texte(row, "Formule");
            return element;
        }

        static void min_max(string colonne, out double min, out double max)
        {
            // The column name is put straight into the SQL. "> 0" drops both absent values stored
            // as 0 and NULLs, because a comparison with NULL is never true.
            DataTable tab = lire(" WHERE " + colonne + " > 0", null, null);
            min = double.MaxValue;
            max = double.MinValue;
            foreach (DataRow row in tab.Rows)
            {
                double v = reel(row, colonne);
                min = Math.Min(min, v);
                max = Math.Max(max, v);
            }
            // With no qualifying rows, MaxValue and MinValue would remain, so both ends are set to
            // 0.
            if (tab.Rows.Count == 0) min = max = 0;
            // dans l'unité de Util.gradient, qui multiplie la valeur par 1000
            min *= 1000;
            max *= 1000;
        }

        /// <summary>
        /// Extrêmes des électronégativités connues (les valeurs absentes, 0, sont ignorées).
        /// </summary>
        public static void min_max_Electronegativite(out double min, out double max)
        {
            min_max("Electroneg", out min, out max);
        }

        public static void min_max_Rayon(out double min, out double max)
        {
            min_max("Rayon_atomique", out min, out max);
        }
    }
}
