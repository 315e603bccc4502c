using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace DataBase
{
    /// <summary>
    /// Enumeration des différentes tbales de la base de données
    /// </summary>
    public enum TABLE { GENERALE = 0, DOSAGE, CINETIQUE, MOL, EXO_UV, EXO_SPECTRO, BARRIERE, EPOTCR, SPECTRE_UV, DOCUMENT, VIBRATION};

    /// <summary>
    /// Erreurs pouvant survenir lors de la manipulation de la base de données
    /// </summary>
    public enum DBERROR { AUCUNE, SQLITEERROR, ERROR_CHARGEMENT, CONSTRUCT_MOL, UPDATE_MOL };

    /// <summary>
    /// Classe de manipulation des données communes aux bases de données d'éfficacité mini et de cinétique
    /// </summary>
    public static class BaseDB
    {
        #region Attributs

        /// <summary>
        /// Derniere erreur de l'ensemble des éléments de la base de données
        /// </summary>
        public static DBERROR DbError { get; set; }
        /// <summary>
        /// Resultat de l'exception lors de la derniere erreur base de données
        /// </summary> 
        static Exception ExceptionError { get; set; }

        #endregion

        #region Methodes

        /// <summary>
        /// Execution d'une commande de manipulation de base de donnes
        /// ex : Delete, Insert, Commit, Begin, ...
        /// Each call opens its own connection, so a Begin and its Commit go in the same cmdStr.
        /// </summary>
        /// <param name="cmdStr">Chaine de caractere de la commande</param>
        /// <returns>True si l'opération s'est déroulé avec succès</returns>
        public static bool Execute(string connectionString, string cmdStr)
        {
            bool succes = false;
            try
            {
                using (var conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    // Disposing the connection at the end of the using block does not dispose this
                    // command; only the connection's lifetime is managed here.
                    DbCommand cmd = new SQLiteCommand(conn);

                    cmd.CommandText = cmdStr;
                    // Success means the command ran, so a BEGIN, a CREATE or a DELETE that
                    // matches nothing, which affect no row, return true as well.
                    cmd.ExecuteNonQuery();
                    succes = true;
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                succes = false;
                // Only the failure path sets DbError and ExceptionError; a later success never
                // resets them, so they hold the last failure rather than the state of the last
                // call.
                ExceptionError = exc;
                DbError = DBERROR.SQLITEERROR;
            }
            return succes;
        }

        /// <summary>
        /// Execution d'une commande de manipulation de base de donnes
        /// ex : Delete, Insert, Commit, Begin, ...
        /// Les valeurs de la commande sont au préalabre passé en paramètre
        /// </summary>
        /// <param name="cmdStr">Chaine de caractere de la commande</param>
        /// <returns>Retourne l'ID de la derniere insertion, -1 en cas d'erreur</returns>
        public static int ExecuteNonQuery(string connectionString, string cmdStr, StringCollection param, List<object> paramValue)
        {
            int lastInsertID = -1;
            try
            {
                using (var conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(conn);

                    cmd.CommandText = cmdStr;
                    int i = 0;
                    // Parameter names and values are paired by position, so paramValue must hold
                    // at least as many items as param, in the same order; a shorter list throws
                    // and lands in the catch, returning -1.
                    foreach (string p in param)
                    {
                        cmd.Parameters.AddWithValue(p, paramValue[i++]);
                    }

                    // LastInsertRowId is read only when a row was affected, so an UPDATE that
                    // matches no row keeps -1, the same value as an error.
                    if (cmd.ExecuteNonQuery() > 0)
                        lastInsertID = (int)conn.LastInsertRowId;
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                lastInsertID = -1;
                ExceptionError = exc;
                DbError = DBERROR.SQLITEERROR;
            }
            return lastInsertID;
        }

        public static bool Delete(string connectionString, string tableSource)
        {
            // The result of the DELETE is not checked; an empty table gives 0 affected rows, yet
            // the sequence reset still runs.
            Execute(connectionString, "DELETE FROM " + tableSource);
            // Setting the SQLITE_SEQUENCE counter to -1 resets it: on the emptied table the next
            // AUTOINCREMENT id starts again from 1. A table without AUTOINCREMENT has no row here,
            // so nothing changes and the call returns -1.
            int index = BaseDB.ExecuteNonQuery(connectionString, "UPDATE SQLITE_SEQUENCE SET SEQ=-1 WHERE NAME=@tableName", new StringCollection() { "@tableName" }, new List<object>() { tableSource });

            // After an UPDATE, LastInsertRowId keeps the connection's last insert, which is 0 on
            // this new connection; so true means the sequence row was found and updated, and false
            // covers both a missing row and an error.
            return index==0;
        }

        /// <summary>
        /// Transfert de données d'une table dans une autre table
        /// </summary>
        public static bool Transfert(string connectionString, string tableSource, string tableDest)
        {
            // The destination is emptied first so the copy replaces its rows instead of appending
            // to them; its own outcome is not checked.
            string cmdStr = "DELETE FROM " + tableDest;
            Execute(connectionString, cmdStr);
            // SELECT * inserts by column position, so both tables need the same number of columns
            // in the same order.
            cmdStr = "INSERT INTO " + tableDest + " SELECT * FROM " + tableSource;
            // Only the INSERT result is returned; copying from an empty source returns true.
            return Execute(connectionString, cmdStr);
        }

        /// <summary>
        /// Verifie que l'element d'un champ spécifié d'une table de la base de donnée existe ou non
        /// Retourne l'ID de l'élément trouvé sinon -1 
        /// </summary>
        public static int Existe(string connectionString, string table, string champ, object value)
        {
            int id = -1;
            DataTable dt = ExecuteQuery(connectionString, table, champ, value);
            // When several rows match, only the first returned row is used, with no ORDER BY to
            // fix which one it is.
            if (dt != null && dt.Rows.Count >= 1)
                id = int.Parse(dt.Rows[0]["Idx"].ToString());
            return id;
        }

        /// <summary>
        /// Verifie que l'element d'un titre spécifié d'une table de la base de donnée existe ou non
        /// Retourne l'ID de l'élément trouvé sinon -1 
        /// </summary>
        public static int Existe(string connectionString, string table, string titre)
        {
            // Looks the record up by its Titre column, which every table queried this way must
            // have.
            return Existe(connectionString, table, "Titre", titre);
        }

        /// <summary>
        /// Execution d'une requete de type SELECT
        /// </summary>
        /// <param name="connectionString">Chemin vers la base de données</param>
        /// <param name="table">Table interrogée</param>
        /// <returns>Résultat de la commande éffectué</returns>
        public static DataTable ExecuteQuery(string connectionString, string table)
        {
            var dt = new DataTable();
            using (var conn = new SQLiteConnection(connectionString))
            {               
                // The adapter opens and closes the connection itself when it finds it closed, so
                // no explicit Open is needed before Fill.
                using (var da = new SQLiteDataAdapter(new SQLiteCommand("SELECT * FROM " + table, conn)))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Execution d'une requete de type SELECT
        /// </summary>
        /// <param name="connectionString">Chemin vers la base de données</param>
        /// <param name="table">Table interrogée</param>
        /// <returns>Résultat de la commande éffectué</returns>
        public static DataTable ExecuteQuery(string connectionString, string table, string field, object value)
        {            
            var dt = new DataTable();
            using (var conn = new SQLiteConnection(connectionString))
            {
                // Only the value is bound as a parameter; the table and column names are
                // concatenated into the text, because SQLite cannot bind identifiers.
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + table + " WHERE " + field + " = @param", conn);
                cmd.Parameters.AddWithValue("@param", value);

                using (var da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Execution d'une requete de type SELECT
        /// </summary>
        /// <param name="connectionString">Chemin vers la base de données</param>
        /// <param name="table">Table interrogée</param>
        /// <returns>Résultat de la commande éffectué</returns>
        public static DataTable ExecuteQuery(string connectionString, string table, string field1, object value1, string field2, object value2)
        {
            var dt = new DataTable();
            using (var conn = new SQLiteConnection(connectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + table + " WHERE " + field1
                    + " = @param1 AND " + field2 + " = @param2", conn);
                cmd.Parameters.AddWithValue("@param1", value1);
                cmd.Parameters.AddWithValue("@param2", value2);

                using (var da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Execution d'une requete de type SELECT avec un tri sur une colonne specifié en argument
        /// </summary>
        /// <param name="connectionString">Chemin vers la base de données</param>
        /// <param name="table">Table interrogée</param>
        /// <returns>Résultat de la commande éffectué</returns>
        public static DataTable ExecuteQuery(string connectionString, string table, string field, object value, string orderedField, int ordre=1)
        {
            var dt = new DataTable();
            using (var conn = new SQLiteConnection(connectionString))
            {
                string query = "SELECT * FROM " + table + " WHERE " + field + " = @param ORDER BY " + orderedField;
                // Any zero or positive ordre sorts ascending, so the default of 1 and 0 behave the
                // same; only a negative value sorts descending.
                if (ordre >= 0)
                    query += " ASC";
                else if (ordre < 0)
                    query += " DESC";
                
                SQLiteCommand cmd = new SQLiteCommand(query, conn);
                cmd.Parameters.AddWithValue("@param", value);

                using (var da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Execution d'une requete de type SELECT en commande SQLite
        /// </summary>
        /// <param name="connectionString">Chemin vers la base de données</param>
        /// <param name="sqlCommand">Commande au format SQLITE</param>
        /// <returns>Résultat de la commande éffectué</returns>
        public static DataTable ExecuteQueryCmd(string connectionString, string sqlCommand)
        {
            // The command text is run as given, so any statement that returns rows works here; a
            // statement that returns none leaves the table empty.
            var dt = new DataTable();
            using (var conn = new SQLiteConnection(connectionString))
            {
                using (var da = new SQLiteDataAdapter(new SQLiteCommand(sqlCommand, conn)))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Execution d'une requete de type SELECT * FROM
        /// </summary>
        /// <param name="connectionString">Chemin vers la base de données</param>
        /// <param name="table">Table interrogée</param>
        /// <returns>Résultat de la commande éffectué</returns>
        public static DataTable ExecuteQueryAll(string connectionString, string table)
        {
            var dt = new DataTable();
            using (var conn = new SQLiteConnection(connectionString))
            {
                using (var da = new SQLiteDataAdapter(new SQLiteCommand("SELECT * FROM " + table, conn)))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Execution d'une requete de type SELECT * FROM avec un tri sur une colonne spécifié
        /// </summary>
        /// <param name="connectionString">Chemin vers la base de données</param>
        /// <param name="table">Table interrogée</param>
        /// <param name="ordre">Ordre ascendant (positif ou nul), ou descendant (négatif)</param>
        /// <returns>Résultat de la commande éffectué</returns>
        public static DataTable ExecuteQueryAll(string connectionString, string table, string orderedField, int ordre=1)
        {
            var dt = new DataTable();
            using (var conn = new SQLiteConnection(connectionString))
            {
                //Gestion de l'ordre
                string query = "SELECT * FROM " + table + " ORDER BY " + orderedField;
                if (ordre >= 0)
                    query += " ASC";
                else if (ordre < 0)
                    query += " DESC";

                using (var da = new SQLiteDataAdapter(new SQLiteCommand(query, conn)))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        #endregion
    }
}
