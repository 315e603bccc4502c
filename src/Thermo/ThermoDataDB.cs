/*
 * Reads species thermodynamic data from SQLite and builds ThermoData objects. Each species is a
 * row of TableThermoData, and its temperature-range entries are rows of TableThermoDataEntry
 * linked through ThermoDataIdx. Lookups by Idx or Name go through DataBase.BaseDB.ExecuteQuery.
 * Entry loading and the atom searches use the private helpers, which open a new connection from
 * ConnectionString on every call, so ConnectionString must be set before any method runs. The atom
 * searches filter Atomes with LIKE patterns and can keep only rows that pass
 * ThermoData.RienDAutreQue. The stability search also drops a liquid species when another kept row
 * already has the same Atomes text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using DataBase;
using JalteNex;
namespace Thermo
{
    public static class ThermoDataDB
    {
        #region Noms des tables
        public const string TableThermoData = "TableThermoData";
        public const string TableThermoDataEntry = "TableThermoDataEntry";
        #endregion

        /// <summary>
        /// Shared by every query in this class, both the BaseDB calls and the private helpers. As
        /// an auto-property it is null until assigned.
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// Returns null when the query yields nothing or the first row has errors. Only the first
        /// matching row is used, and its entries are loaded through RecupereThermoData.
        /// </summary>
        public static ThermoData GetThermoDataByIdx(int idx)
        {
            System.Data.DataTable dataTable = DataBase.BaseDB.ExecuteQuery(ThermoDataDB.ConnectionString, ThermoDataDB.TableThermoData, "Idx", idx);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
            {
                return null;
            }
            return ThermoDataDB.RecupereThermoData(dataTable.Rows[0]);
        }
        /// <summary>
        /// Same pattern as the Idx lookup. If several rows share a name, the first row in the order
        /// the query returns them is used.
        /// </summary>
        public static ThermoData GetThermoDataByName(string name)
        {
            System.Data.DataTable dataTable = DataBase.BaseDB.ExecuteQuery(ThermoDataDB.ConnectionString, ThermoDataDB.TableThermoData, "Name", name);
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0].HasErrors)
            {
                return null;
            }
            return ThermoDataDB.RecupereThermoData(dataTable.Rows[0]);
        }


        #region Methodes statiques

        /// <summary>
        /// Construit les données thermodynamiques d'une espèce à partir d'une ligne de la table et de ses entrées
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static ThermoData RecupereThermoData(System.Data.DataRow row)
        {
            // The object is created even when row is null or has errors, so this method never
            // returns null. In that case its fields stay at whatever ThermoData's constructor
            // sets.
            ThermoData d = new ThermoData();

            if (row != null && !row.HasErrors)
            {
                d.IDx = int.Parse(row["Idx"].ToString());
                d.Name = row["Name"].ToString();
                d.Info = row["Info"].ToString();
                d.Atomes = row["Atomes"].ToString();
                // Every dot is replaced by a comma before double.Parse, so parsing relies on a
                // current culture whose decimal separator is a comma. For example, the text
                // "298.15" becomes "298,15".
                d.Hf298 = double.Parse(row["Hf298"].ToString().Replace(".", ","));
                d.DeltaH0 = double.Parse(row["DeltaH0"].ToString().Replace(".", ","));
                d.Masse = double.Parse(row["Masse"].ToString().Replace(".", ","));
                d.EtatStr = row["EtatStr"].ToString();
            };
            // The entry query runs even when the row was skipped above, using whatever IDx d holds
            // at that point.
            System.Data.DataTable dataTable = executeQuery(ThermoDataDB.TableThermoDataEntry, "ThermoDataIdx", d.IDx);

            if (dataTable != null)
            {
                // Each entry row becomes one ThermoDataEntry appended to Datas, in the order the
                // query returns them. No sorting by TMin is done here.
                foreach (System.Data.DataRow dataRow in dataTable.Rows)
                {
                    ThermoDataEntry entry = new ThermoDataEntry();
                    entry.Idx = int.Parse(dataRow["Idx"].ToString());
                    entry.TMin = double.Parse(dataRow["TMin"].ToString().Replace(".", ","));
                    entry.TMax = double.Parse(dataRow["TMax"].ToString().Replace(".", ","));
                    entry.Cp1 = double.Parse(dataRow["CP1"].ToString().Replace(".", ","));
                    entry.Cp2 = double.Parse(dataRow["CP2"].ToString().Replace(".", ","));
                    entry.Cp3 = double.Parse(dataRow["CP3"].ToString().Replace(".", ","));
                    entry.Cp4 = double.Parse(dataRow["CP4"].ToString().Replace(".", ","));
                    entry.Cp5 = double.Parse(dataRow["CP5"].ToString().Replace(".", ","));
                    entry.Cp6 = double.Parse(dataRow["CP6"].ToString().Replace(".", ","));
                    entry.Cp7 = double.Parse(dataRow["CP7"].ToString().Replace(".", ","));
                    entry.B1 = double.Parse(dataRow["B1"].ToString().Replace(".", ","));
                    entry.B2 = double.Parse(dataRow["B2"].ToString().Replace(".", ","));
                    d.Datas.Add(entry);
                }
            }
            return d;
        }
        public static List<ThermoData> GetThermoDataWithAtomes(string atome1, string atome2, string atome3, bool strict)
        {
            List<ThermoData> thermoDatas = new List<ThermoData>();

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The pattern is built in SQL with the || operator, so the atom text is bound as a
            // parameter and matched as a substring of Atomes. With atome1 = "C" and atome2 = "O",
            // only rows whose Atomes contains both "C" and "O" remain, sorted by Name.
            string query = "SELECT * FROM TableThermoData WHERE Atomes LIKE '%' || @atome1 || '%'";
            // A null atome1 becomes "", giving the pattern '%%', which matches every row whose
            // Atomes is not NULL.
            parameters.Add("@atome1", atome1 ?? "");
            // A null or empty atome2 or atome3 adds no condition.
            if (!string.IsNullOrEmpty(atome2))
            {
                query += " AND Atomes LIKE '%' || @atome2 || '%'";
                parameters.Add("@atome2", atome2);
            }
            if (!string.IsNullOrEmpty(atome3))
            {
                query += " AND Atomes LIKE '%' || @atome3 || '%'";
                parameters.Add("@atome3", atome3);
            }
            query += " ORDER BY Name";

            System.Data.DataTable dataTable = executeQueryCmd(query, parameters);
            // Only the first row's HasErrors is checked, and it decides for the whole table.
            if (dataTable != null && dataTable.Rows.Count > 0 && !dataTable.Rows[0].HasErrors)
            {
                foreach (System.Data.DataRow row in dataTable.Rows)
                {
                    ThermoData ddb = ThermoDataDB.RecupereThermoData(row);
                    // When strict is false, every matched row is returned. When strict is true, a
                    // row is kept only if RienDAutreQue returns true for the three atoms.
                    if (!strict || ddb.RienDAutreQue(atome1, atome2, atome3))
                    {
                        thermoDatas.Add(ddb);
                    }
                }
            }
            return thermoDatas;
        }

        /// <summary>
        /// Ajoute les données thermodynamiques de formation pour les espèces stables et liquide
        /// Attention a ne pas ajouter deux fois l'espece s'il y a des données pour la phase liquide
        /// </summary>
        public static List<ThermoData> GetDataThermoForStability(string atome1, string atome2, string atome3, double temperature)
        {
            // Only atome1 reaches the SQL. atome2 and atome3 act only through RienDAutreQue below.
            List<ThermoData> thermoDatas = new List<ThermoData>();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            string query = "SELECT * FROM TableThermoData WHERE Atomes LIKE '%' || @atome1 || '%'";
            // A colon is appended unless atome1 already contains one: "Fe" gives the pattern
            // %Fe:%. atome1 must not be null, because Contains is called on it.
            parameters.Add("@atome1", atome1 + ((atome1.Contains(":") ? "" : ":")));
            query += " ORDER BY Name";

            System.Data.DataTable dataTable = executeQueryCmd(query, parameters);

            List<ThermoData> ThermoDataLiquide = new List<ThermoData>();

            if (dataTable != null && dataTable.Rows.Count > 0 && !dataTable.Rows[0].HasErrors)
            {
                //Récupération préliminaire pour virer les produits qui ne contiennent pas que des atomes étudiés
                foreach (System.Data.DataRow row in dataTable.Rows)
                {
                    ThermoData ddb = ThermoDataDB.RecupereThermoData(row);

                    // On ne prend que les éléments qui contiennent des atomes choisis
                    if (ddb.RienDAutreQue(atome1, atome2, atome3))
                    {
                        // La temperature doit être dans l'intervalle calculable par ThermoData
                        if (temperature < 0 || ddb.PossedeDataFor(temperature))
                        {
                            // Liquids are set aside, so that solid or other entries found in the
                            // same Name-ordered pass take precedence.
                            if (temperature > 0 && ddb.Etat == ETAT.LIQUIDE)
                            {
                                ThermoDataLiquide.Add(ddb);
                            }
                            else
                            {
                                thermoDatas.Add(ddb);
                            }

                        }
                    }
                }
                // On interdit les composés liquides si l'espece existe déjà
                foreach (ThermoData dataLiquide in ThermoDataLiquide)
                {
                    bool dejaPrisEnChargeSoitLiquideSoitSolide = false;
                    foreach (ThermoData data in thermoDatas)
                    {
                        if (data.Atomes == dataLiquide.Atomes)
                        {
                            dejaPrisEnChargeSoitLiquideSoitSolide = true;
                        }
                    }
                    if (!dejaPrisEnChargeSoitLiquideSoitSolide)
                    {
                        thermoDatas.Add(dataLiquide);
                    }
                }
            }
            return thermoDatas;
        }

        #endregion

        #region Méthode executeQuery
        private static System.Data.DataTable executeQuery(string table, string field, object value)
        {
            System.Data.DataTable result = new System.Data.DataTable();
            using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(ThermoDataDB.ConnectionString))
            {
                System.Data.SQLite.SQLiteCommand dataCommand = new System.Data.SQLite.SQLiteCommand("SELECT * FROM " + table + " WHERE " + field + " = @param", connection);
                dataCommand.Parameters.AddWithValue("@param", value);
                using (System.Data.SQLite.SQLiteDataAdapter dataReader = new System.Data.SQLite.SQLiteDataAdapter(dataCommand))
                {
                    dataReader.Fill(result);
                }
            }
            return result;
        }
        private static System.Data.DataTable executeQueryCmd(string query, Dictionary<string, object> parameters)
        {
            System.Data.DataTable result = new System.Data.DataTable();
            using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(ThermoDataDB.ConnectionString))
            {
                System.Data.SQLite.SQLiteCommand dataCommand = new System.Data.SQLite.SQLiteCommand(query, connection);
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    dataCommand.Parameters.AddWithValue(parameter.Key, parameter.Value);
                }
                using (System.Data.SQLite.SQLiteDataAdapter dataReader = new System.Data.SQLite.SQLiteDataAdapter(dataCommand))
                {
                    dataReader.Fill(result);
                }
            }
            return result;
        }
        #endregion
    }
}
