/*
 * Reads chemistry reference data (species, compounds, complexes, redox systems and equations,
 * indicators) and saved studies from database tables, and turns each table row into the matching
 * model object. Every lookup uses the static ConnectionString and one of the table-name constants,
 * calls BaseDB.ExecuteQuery or ExecuteQueryAll, and then checks the returned table: null, empty,
 * or a first row with HasErrors counts as "not found". Rows are converted by the Recupere*
 * readers, which are also public so that callers holding their own DataRow can reuse them. Single
 * lookups return null (or "" or -1 in the wrapper helpers) on a miss, while list lookups return an
 * empty collection. ConnectionString has to be set before any query method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Data;
using JalteNex;
using Simulation;
using System.Data.SqlClient;
using DataBase;

namespace ChimSol
{
    /// <summary>
    /// Stateless apart from ConnectionString: each method runs its own query and builds fresh
    /// objects, so results are not cached between calls and every call goes back to the database.
    /// </summary>
    public static class ChimSolDB
    {
        /// <summary>
        /// Table names handed to BaseDB as the second argument of every query; renaming one here
        /// changes which table all related lookups read.
        /// </summary>
        public const string TableSaucesEspeces = "TableSaucesEspeces";
        public const string TableSaucesComposes = "TableSaucesComposes";
        public const string TableSaucesCplx = "TableSaucesCplx";
        public const string TableSaucesSystemesRedox = "TableSaucesSystemesRedox";
        public const string TableSaucesEquationsRedox = "TableSaucesEquationsRedox";
        public const string TableIndicateurs = "TableIndicateurs";

        /// <summary>
        /// Shared by every query in this class and read on each call, so changing it redirects all
        /// later lookups; it must be assigned before the first query.
        /// </summary>
        public static string ConnectionString { get; set; }

        #region Especes

        /// <summary>
        /// Recherche d'un espece à partir de sa formule
        /// </summary>
        /// <param name="formule"></param>
        /// <param name="formuleAlternative"></param>
        /// <returns></returns>
        public static Espece EspeceByFormule(string formule, string formuleAlternative = "")
        {
            // Exact lookup on the Formule column only; the other formula columns are searched by
            // EspeceByID, not here.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "Formule", formule);
            // A null table, zero rows or an error flag on the first row are all treated the same
            // way, as "not found".
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
            {
                // Falls back once to the alternative formula. The recursive call passes no
                // alternative, so the recursion is at most one level deep: EspeceByFormule("A",
                // "B") queries "A", then "B", then returns null.
                if (!string.IsNullOrEmpty(formuleAlternative))
                    return (EspeceByFormule(formuleAlternative));
                return null;
            }
            // When several rows match, only the first one returned by the query is used.
            return (RecupereEspece(table.Rows[0]));
        }

        /// <summary>
        /// Recherche d'un espece en connaissant son ID.
        /// Il peut y avoir plusieurs formules associées à un Espece
        /// Donc on effectue une recherche dans les 5 colonnes des formules
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Espece EspeceByID(string id)
        {
            // The flag is recomputed after each query, so this starting value is always
            // overwritten by the checks that follow.
            bool ok = true;
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "Formule", id);
            if (table == null || table.Rows.Count == 0)
                ok = false;
            else if (table.Rows[0].HasErrors == true)
                ok = false;
            else
                ok = true;

            // Each later block runs only while nothing has been found, so the columns are tried in
            // order Formule, Formule1, Formule2, Formule3, Formule4 and the search stops at the
            // first hit; an id stored only in Formule2 costs three queries.
            if (!ok)
            {
                // pas trouvé, on recherche Formule1
                table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "Formule1", id);
                if (table == null || table.Rows.Count == 0)
                    ok = false;
                else if (table.Rows[0].HasErrors == true)
                    ok = false;
                else
                    ok = true;
            }

            if (!ok)
            {
                // pas trouvé, on recherche Formule2
                table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "Formule2", id);
                if (table == null || table.Rows.Count == 0)
                    ok = false;
                else if (table.Rows[0].HasErrors == true)
                    ok = false;
                else
                    ok = true;
            }

            if (!ok)
            {
                // pas trouvé, on recherche Formule3
                table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "Formule3", id);
                if (table == null || table.Rows.Count == 0)
                    ok = false;
                else if (table.Rows[0].HasErrors == true)
                    ok = false;
                else
                    ok = true;
            }

            if (!ok)
            {
                // pas trouvé, on recherche Formule4
                table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "Formule4", id);
                if (table == null || table.Rows.Count == 0)
                    ok = false;
                else if (table.Rows[0].HasErrors == true)
                    ok = false;
                else
                    ok = true;
            }

            // All five columns missed, so there is no row to read.
            if (!ok)
                return null;

            // table still holds the result of the last query that ran, which is the one that
            // succeeded.
            return (RecupereEspece(table.Rows[0]));
        }

        /// <summary>
        /// Lecture d'une ligne de la table TableSaucesEspeces
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static Espece RecupereEspece(DataRow r)
        {
            // A row flagged with errors yields this default Espece with no field filled in, not
            // null.
            Espece espece = new Espece();
            // Each numeric column goes through ToString then Parse, so a DBNull value (empty text)
            // makes int.Parse or double.Parse throw a FormatException instead of giving a default.
            if (r.HasErrors == false)
            {
                // double.Parse uses the current culture, so the decimal separator in the text must
                // match it.
                espece.Masse = double.Parse(r["Masse"].ToString());
                // Integer codes are mapped to enum values through ChimSolUtil rather than by a
                // direct cast.
                espece.Nature = ChimSolUtil.NatureFromInt(int.Parse(r["Nature"].ToString()));
                espece.Charge = int.Parse(r["Charge"].ToString());
                espece.Etat = ChimSolUtil.EtatFromInt(int.Parse(r["Etat"].ToString()));
                espece.PropRedox = bool.Parse(r["PropRedox"].ToString());
                espece.Cache = bool.Parse(r["Cache"].ToString());
                espece.NbH_max = int.Parse(r["NbH_max"].ToString());
                // Direct string casts throw InvalidCastException if the column holds DBNull, so
                // all five formula columns must contain text.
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
                espece.Probleme = ChimSolUtil.ProblemeFromInt(int.Parse(r["Probleme"].ToString()));
                espece.Henry = double.Parse(r["Henry"].ToString());
                espece.GazID = int.Parse(r["GazID"].ToString());
                espece.AutoAcide = bool.Parse(r["AutoAcide"].ToString());
                espece.Degre = double.Parse(r["Degre"].ToString());
                // RefRedoxID links the species to its redox system; GetEspeceListeByRefRedoxID
                // queries by this same column.
                espece.RefRedoxID = (string)r["RefRedoxID"];
                espece.SpectreID = int.Parse(r["SpectreID"].ToString());
            }
            return (espece);
        }

        /// <summary>
        /// Retourne la liste des especes associées à un système redox à partir de RefRedoxID
        /// </summary>
        /// <param name="refRedoxID"></param>
        /// <param name="degreCroissant"></param>
        /// <returns></returns>
        public static EspeceListe GetEspeceListeByRefRedoxID(string refRedoxID, int degreCroissant = 1)
        {
            // The extra column name "Degre" and the degreCroissant value are passed straight
            // through to BaseDB.ExecuteQuery together with the RefRedoxID filter.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "RefRedoxID", refRedoxID, "Degre", degreCroissant);
            // Unlike the other list methods, this one returns null rather than an empty list when
            // nothing matches.
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (null);

            // Every returned row is read, including any after the first that carry errors;
            // RecupereEspece then returns a default Espece for those rows.
            EspeceListe listeEspece = new EspeceListe();
            foreach (DataRow row in table.Rows)
            {
                listeEspece.Add(RecupereEspece(row));
            }
            return (listeEspece);
        }

        /// <summary>
        /// Recupère des especes par Nature sous forme de liste de formules
        /// </summary>
        /// <param name="nature"></param>
        /// <returns></returns>
        public static StringCollection GetListeByNature(NATURE nature)
        {
            // Returns an empty collection, never null, when the query finds nothing.
            StringCollection listeEspece = new StringCollection();
            // Filters on the nature's integer code from ChimSolUtil.NatureToInt, with "Formule"
            // and 1 as extra query arguments.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "Nature", ChimSolUtil.NatureToInt(nature), "Formule", 1);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (listeEspece);

            foreach (DataRow row in table.Rows)
            {
                // The whole row is parsed even though only Formule is kept, so a bad value in any
                // other column still throws here.
                Espece espece = RecupereEspece(row);
                listeEspece.Add(espece.Formule);
            }
            return (listeEspece);
        }

        /// <summary>
        /// Recupère la liste des especes par Nature sous forme de liste d'especes
        /// </summary>
        /// <param name="nature"></param>
        /// <returns></returns>
        public static List<Espece> GetEspecesListeByNature(NATURE nature)
        {
            // Same query as GetListeByNature, but keeps the full Espece objects instead of only
            // their formulas.
            List<Espece> listeEspece = new List<Espece>();
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEspeces, "Nature", ChimSolUtil.NatureToInt(nature), "Formule", 1);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (listeEspece);

            foreach (DataRow row in table.Rows)
            {
                listeEspece.Add(RecupereEspece(row));
            }
            return (listeEspece);
        }

        #endregion

        #region Composés

        /// <summary>
        /// Retourne un composé par son ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Compose ComposeByID(int id)
        {
            // Filters on the IDx column, not on any formula.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesComposes, "IDx", id);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (null);

            // Only the first matching row is read.
            return (RecupereCompose(table.Rows[0]));
        }

        /// <summary>
        /// Retourne un composé par sa formule
        /// </summary>
        /// <param name="formule"></param>
        /// <returns></returns>
        public static Compose ComposeByFormule(string formule)
        {
            // Exact match on Formule; returns null when nothing matches.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesComposes, "Formule", formule);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (null);

            return (RecupereCompose(table.Rows[0]));
        }

        /// <summary>
        /// Lecture d'une ligne de la table TableSaucesComposes
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static Compose RecupereCompose(DataRow r)
        {
            // A row flagged with errors yields a default Compose, so callers cannot tell it apart
            // from an empty record by a null check.
            Compose compose = new Compose();
            if (r.HasErrors == false)
            {
                compose.IDx = int.Parse(r["IDx"].ToString());
                compose.Formule = (string)r["Formule"];
                compose.Placard = ChimSolUtil.PlacardFromInt(int.Parse(r["Placard"].ToString()));
                compose.Ligne = int.Parse(r["Ligne"].ToString());
                compose.Colonne = int.Parse(r["Colonne"].ToString());
                compose.NbEsp = int.Parse(r["NbEsp"].ToString());
                // The four EspeceID, EspeceIndice and EspeceCoeff columns are read as parallel
                // slots 0 to 3; NbEsp is stored as read and is not used to limit which slots are
                // filled.
                compose.EspeceID0 = (string)r["EspeceID0"];
                compose.EspeceID1 = (string)r["EspeceID1"];
                compose.EspeceID2 = (string)r["EspeceID2"];
                compose.EspeceID3 = (string)r["EspeceID3"];
                compose.EspeceIndice0 = int.Parse(r["EspeceIndice0"].ToString());
                compose.EspeceIndice1 = int.Parse(r["EspeceIndice1"].ToString());
                compose.EspeceIndice2 = int.Parse(r["EspeceIndice2"].ToString());
                compose.EspeceIndice3 = int.Parse(r["EspeceIndice3"].ToString());
                compose.EspeceCoeff0 = double.Parse(r["EspeceCoeff0"].ToString());
                compose.EspeceCoeff1 = double.Parse(r["EspeceCoeff1"].ToString());
                compose.EspeceCoeff2 = double.Parse(r["EspeceCoeff2"].ToString());
                compose.EspeceCoeff3 = double.Parse(r["EspeceCoeff3"].ToString());
                compose.CoeffH2O = double.Parse(r["CoeffH2O"].ToString());
                compose.MasseMolaire = double.Parse(r["MasseMolaire"].ToString());
                compose.Etat = ChimSolUtil.EtatFromInt(int.Parse(r["Etat"].ToString()));
                compose.Cache = bool.Parse(r["Cache"].ToString());
            }
            return (compose);
        }

        /// <summary>
        /// Retourne la formule d'un composé connaissant son ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetComposeFormuleByID(int id)
        {
            // Returns "" when no compound has this ID.
            string formule = "";
            Compose compose = ComposeByID(id);
            if (compose != null)
                formule = compose.Formule;

            return (formule);
        }

        /// <summary>
        /// Retourne l'IDx d'un composé connaissant sa formule
        /// </summary>
        /// <param name="formule"></param>
        /// <returns></returns>
        public static int GetComposeIDByFormule(string formule)
        {
            // -1 marks "not found", because ComposeByFormule returned null.
            int res = -1;
            Compose compose = ComposeByFormule(formule);
            if(compose != null)
                res = compose.IDx;

            return (res);
        }

        #endregion

        #region Complexes

        /// <summary>
        /// Retourne le complexe connaissant son ID
        /// </summary>
        /// <param name="cplxID"></param>
        /// <returns></returns>
        public static Cplx CplxByCplxID(string cplxID)
        {
            // Exact match on the CplxID column, whose values come from ChimSolUtil.CalculCplxID in
            // the lookups below.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesCplx, "CplxID", cplxID);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (null);

            return (RecupereCplx(table.Rows[0]));
        }

        /// <summary>
        /// Lecture d'une ligne de la base de données
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static Cplx RecupereCplx(DataRow r)
        {
            // A row flagged with errors yields a default Cplx.
            Cplx cplx = new Cplx();
            if (r.HasErrors == false)
            {
                cplx.CplxID = (string)r["CplxID"];
                cplx.FormuleCation = (string)r["FormuleCation"];
                cplx.FormuleLigand = (string)r["FormuleLigand"];
                cplx.CoeffCationPcpt = int.Parse(r["CoeffCationPcpt"].ToString());
                cplx.CoeffLigandPcpt = int.Parse(r["CoeffLigandPcpt"].ToString());
                // PKs and LogBeta1 to LogBeta6 are read as they are stored; the AutoPcpt and
                // AutoCplx flags that follow are parsed with bool.Parse, so the column text must
                // read as true or false.
                cplx.PKs = double.Parse(r["PKs"].ToString());
                cplx.LogBeta1 = double.Parse(r["LogBeta1"].ToString());
                cplx.LogBeta2 = double.Parse(r["LogBeta2"].ToString());
                cplx.LogBeta3 = double.Parse(r["LogBeta3"].ToString());
                cplx.LogBeta4 = double.Parse(r["LogBeta4"].ToString());
                cplx.LogBeta5 = double.Parse(r["LogBeta5"].ToString());
                cplx.LogBeta6 = double.Parse(r["LogBeta6"].ToString());
                cplx.AutoPcpt = bool.Parse(r["AutoPcpt"].ToString());
                cplx.AutoCplx1 = bool.Parse(r["AutoCplx1"].ToString());
                cplx.AutoCplx2 = bool.Parse(r["AutoCplx2"].ToString());
                cplx.AutoCplx3 = bool.Parse(r["AutoCplx3"].ToString());
                cplx.AutoCplx4 = bool.Parse(r["AutoCplx4"].ToString());
                cplx.AutoCplx5 = bool.Parse(r["AutoCplx5"].ToString());
                cplx.AutoCplx6 = bool.Parse(r["AutoCplx6"].ToString());
            }
            return (cplx);
        }

        /// <summary>
        /// Cette fonction calcule le complexe spécifié
        /// Si le paramètre "cationPremier" est vrai, l'ID est cationID+anionID sinon anionID+cationID
        /// Exemple: Ag+ + Cl- => Ag(1)Cl(-1) et
        ///          Cl- + Ag+ => Cl(-1)Ag(1)
        /// </summary>
        /// <param name="cationID"></param>
        /// <param name="anionID"></param>
        /// <param name="cationPremier"></param>
        /// <returns></returns>
        public static Cplx GetCplxByID(string cationID, string anionID, bool cationPremier)
        {
            // The cation-then-anion ID is always tried first, whatever cationPremier is.
            Cplx cplx = CplxByCplxID(ChimSolUtil.CalculCplxID(cationID, anionID));
            // Returns the first result, even when it is null, if cationPremier is set; otherwise a
            // miss falls through to the reversed order. For example cationPremier false and no
            // "cation+anion" row leads to a second query on "anion+cation".
            if (cationPremier == true || cplx != null)
                return (cplx);

            // Only reached when cationPremier is false and the first lookup found nothing; null
            // here means neither order exists.
            cplx = CplxByCplxID(ChimSolUtil.CalculCplxID(anionID, cationID));
            return (cplx);
        }

        /// <summary>
        /// Cette fonction calcule le complexe spécifié et renvoi son ID
        /// Si le paramètre "cationPremier" est vrai, l'ID est cationID+anionID sinon anionID+cationID
        /// Exemple: Ag+ + Cl- => Ag(1)Cl(-1) et
        ///          Cl- + Ag+ => Cl(-1)Ag(1)
        /// </summary>
        /// <param name="cationID"></param>
        /// <param name="anionID"></param>
        /// <param name="cationPremier"></param>
        /// <returns></returns>
        public static string ExisteCplxByID(string cationID, string anionID, bool cationPremier)
        {
            // Follows the same two-step order as GetCplxByID but returns the ID that matched, or
            // "" when neither matched.
            string ID1 = ChimSolUtil.CalculCplxID(cationID, anionID);
            Cplx cplx = CplxByCplxID(ID1);
            // With cationPremier set, only the first order is ever checked.
            if (cationPremier == true || cplx != null)
            {
                if (cplx != null)
                    return (ID1);
                return ("");
            }
            // il faut tester la deuxième possibilité ID2
            string ID2 = ChimSolUtil.CalculCplxID(anionID, cationID);
            // The reversed ID is checked only when cationPremier is false and the first order
            // failed.
            cplx = CplxByCplxID(ID2);
            if (cplx != null)
                return (ID2);

            // "" means no complex exists in either order.
            return ("");
        }

        /// <summary>
        /// Retourne la liste des complexes ou précipités associés à un ligand (=anion)
        /// </summary>
        /// <param name="ligandName"></param>
        /// <returns></returns>
        public static List<Cplx> GetCplxListeMWithL(string ligandName)
        {
            // Returns an empty list, never null, on a miss.
            List<Cplx> lst = new List<Cplx>();
            // Filters on the ligand formula, with "FormuleCation" and 1 as extra query arguments.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesCplx, "FormuleLigand", ligandName, "FormuleCation", 1);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (lst);

            foreach (DataRow row in table.Rows)
                lst.Add(RecupereCplx(row));

            return (lst);
        }

        /// <summary>
        /// Retourne la liste des complexes ou précipités associés à un cation
        /// </summary>
        /// <param name="cationName"></param>
        /// <returns></returns>
        public static List<Cplx> GetCplxListeLWithM(string cationName)
        {
            List<Cplx> lst = new List<Cplx>();
            // Mirror of GetCplxListeMWithL: filters on the cation formula, with "FormuleLigand"
            // and 1 as extra query arguments.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesCplx, "FormuleCation", cationName, "FormuleLigand", 1);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (lst);

            foreach (DataRow row in table.Rows)
                lst.Add(RecupereCplx(row));

            return (lst);
        }

        /// <summary>
        /// Retourne la liste des complexes ou des précipités des ligands (anions)
        /// </summary>
        /// <param name="precipite"></param>
        /// <returns></returns>
        public static StringCollection GetListePL(bool precipite)
        {
            // Reads the whole complex table and builds a list of distinct ligand formulas.
            StringCollection lst = new StringCollection();
            // This overload of ExecuteQuery takes no filter, so every row of the table is read.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesCplx);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (lst);

            foreach (DataRow row in table.Rows)
            {
                Cplx cplx = RecupereCplx(row);
                // The flag decides which test each row must pass: IsPcpt when true, IsCplx when
                // false. A row passing neither adds nothing.
                if (precipite)
                {
                    // StringCollection.Contains is a linear, case-sensitive scan, so removing
                    // duplicates costs O(n²) on the row count and keeps the first-seen order.
                    if (cplx.IsPcpt() && !lst.Contains(cplx.FormuleLigand))
                        lst.Add(cplx.FormuleLigand);
                }
                else
                {
                    if (cplx.IsCplx() && !lst.Contains(cplx.FormuleLigand))
                        lst.Add(cplx.FormuleLigand);
                }
            }
            return (lst);
        }

        /// <summary>
        /// Retourne la liste des complexes ou des précipités des cations
        /// </summary>
        /// <param name="precipite"></param>
        /// <returns></returns>
        public static StringCollection GetListePM(bool precipite)
        {
            // Same scan as GetListePL(bool), but collects distinct cation formulas.
            StringCollection lst = new StringCollection();
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesCplx);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (lst);

            foreach (DataRow row in table.Rows)
            {
                Cplx cplx = RecupereCplx(row);
                if (precipite)
                {
                    if (cplx.IsPcpt() && !lst.Contains(cplx.FormuleCation))
                        lst.Add(cplx.FormuleCation);
                }
                else
                {
                    if (cplx.IsCplx() && !lst.Contains(cplx.FormuleCation))
                        lst.Add(cplx.FormuleCation);
                }
            }
            return (lst);
        }

        /// <summary>
        /// Retourne la liste des ID des ligands
        /// </summary>
        /// <returns></returns>
        public static StringCollection GetListePL()
        {
            // Unlike the overload with a flag, every row contributes its ligand, whether it is a
            // complex or a precipitate.
            StringCollection lst = new StringCollection();
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesCplx);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (lst);

            foreach (DataRow row in table.Rows)
            {
                Cplx cplx = RecupereCplx(row);
                // Duplicates are skipped, so each ligand appears once, in the order it is first
                // met.
                if(!lst.Contains(cplx.FormuleLigand))
                    lst.Add(cplx.FormuleLigand);
            }
            return (lst);
        }

        /// <summary>
        /// Retourne la liste des ID des cations
        /// </summary>
        /// <returns></returns>
        public static StringCollection GetListePM()
        {
            // Distinct cation formulas from every row, with no complex/precipitate filter.
            StringCollection lst = new StringCollection();
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesCplx);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (lst);

            foreach (DataRow row in table.Rows)
            {
                Cplx cplx = RecupereCplx(row);
                if(!lst.Contains(cplx.FormuleCation))
                    lst.Add(cplx.FormuleCation);
            }
            return (lst);
        }
        #endregion

        #region Systemes et couples redox

        /// <summary>
        /// Retourne une ligne de la table des équations redox
        /// </summary>
        /// <param name="equationRedoxID"></param>
        /// <returns></returns>
        public static EquationRedox EquationRedoxByEquationRedoxID(int equationRedoxID)
        {
            // Filters on the integer EquationRedoxID column; only the first matching row is read.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEquationsRedox, "EquationRedoxID", equationRedoxID);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (null);

            return (RecupereEquationRedox(table.Rows[0]));
        }

        /// <summary>
        /// Retourne le EquationRedox à partir d'une ligne de la table
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static EquationRedox RecupereEquationRedox(DataRow r)
        {
            // A row flagged with errors yields a default EquationRedox.
            EquationRedox sauceEquationRedox = new EquationRedox();
            if (r.HasErrors == false)
            {
                sauceEquationRedox.EquationRedoxID = int.Parse(r["EquationRedoxID"].ToString());
                sauceEquationRedox.RefRedoxID = (string)r["RefRedoxID"];
                sauceEquationRedox.E0 = double.Parse(r["E0"].ToString());
                sauceEquationRedox.FormuleOx = (string)r["FormuleOx"];
                sauceEquationRedox.FormuleRed = (string)r["FormuleRed"];
                sauceEquationRedox.FormuleAutre = (string)r["FormuleAutre"];
                sauceEquationRedox.DemiEquation = (string)r["DemiEquation"];
                // NNernst is read as an integer while the other numeric columns here are parsed as
                // doubles.
                sauceEquationRedox.NNernst = int.Parse(r["NNernst"].ToString());
                sauceEquationRedox.CoeffOx = double.Parse(r["CoeffOx"].ToString());
                sauceEquationRedox.CoeffRed = double.Parse(r["CoeffRed"].ToString());
                sauceEquationRedox.CoeffH = double.Parse(r["CoeffH"].ToString());
                sauceEquationRedox.CoeffH2O = double.Parse(r["CoeffH2O"].ToString());
                sauceEquationRedox.CoeffH2 = double.Parse(r["CoeffH2"].ToString());
                sauceEquationRedox.CoeffO2 = double.Parse(r["CoeffO2"].ToString());
                sauceEquationRedox.CoeffAutre = double.Parse(r["CoeffAutre"].ToString());
                sauceEquationRedox.AutoRedox = bool.Parse(r["AutoRedox"].ToString());
                sauceEquationRedox.DataCinRedox = bool.Parse(r["DataCinRedox"].ToString());
                sauceEquationRedox.LogJ0 = double.Parse(r["LogJ0"].ToString());
                sauceEquationRedox.EtaOx = double.Parse(r["EtaOx"].ToString());
                sauceEquationRedox.EtaRed = double.Parse(r["EtaRed"].ToString());
                sauceEquationRedox.CourantDiffusionOx = double.Parse(r["CourantDiffusionOx"].ToString());
                sauceEquationRedox.CourantDiffusionRed = double.Parse(r["CourantDiffusionRed"].ToString());
                sauceEquationRedox.CourantDiffusionAutre = double.Parse(r["CourantDiffusionAutre"].ToString());
                sauceEquationRedox.Alpha = double.Parse(r["Alpha"].ToString());
                sauceEquationRedox.IntensiteFlade = double.Parse(r["IntensiteFlade"].ToString());
                sauceEquationRedox.PotentielFlade = double.Parse(r["PotentielFlade"].ToString());
                sauceEquationRedox.CinetiqueReaction = ChimSolUtil.CinetiqueReactionFromInt(int.Parse(r["CinetiqueReaction"].ToString()));
            }
            return (sauceEquationRedox);
        }

        /// <summary>
        /// Retourne l'ID d'une équation redox à partir de la formule "Red/Ox"
        /// </summary>
        /// <param name="oxred"></param>
        /// <returns></returns>
        public static string GetEquationRedoxIdByRedOx(string oxred)
        {
            // Returns the numeric ID as text, or "" when the couple is not found.
            EquationRedox e = GetEquationRedoxByRedOx(oxred);
            if (e != null)
                return (e.EquationRedoxID.ToString());

            return ("");
        }

        /// <summary>
        /// Retourne l'équation redox à partir de la formule "Red/Ox"
        /// </summary>
        /// <param name="oxred"></param>
        /// <returns></returns>
        public static EquationRedox GetEquationRedoxByRedOx(string oxred)
        {
            // pour l'instant oxred est de la forme red/ox
            string[] strs = StringUtil.DecompileString(oxred, "/", true);
            // Input without a "/" piece gives fewer than two parts and therefore null; any parts
            // after the second are ignored.
            if (strs.Count() < 2)
                return (null);

            // The first part is used as the reduced form and the second as the oxidized form,
            // which matches the order of the two-argument overload's parameters.
            return (GetEquationRedoxByRedOx(strs[0], strs[1]));
        }

        /// <summary>
        /// Retourne l'équation redox à partir de la formule Ox et Red
        /// </summary>
        /// <param name="red"></param>
        /// <param name="ox"></param>
        /// <returns></returns>
        public static EquationRedox GetEquationRedoxByRedOx(string red, string ox)
        {
            // Both formulas must match in the same row; swapping red and ox finds nothing unless
            // the reversed couple is also stored.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEquationsRedox, "FormuleOx", ox, "FormuleRed", red);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (null);

            return (RecupereEquationRedox(table.Rows[0]));
        }

        /// <summary>
        /// Retourne la liste des équations redox
        /// </summary>
        /// <returns></returns>
        public static EquationRedoxListe GetEquationRedoxListe()
        {
            // Returns an empty list, never null, when the table is empty.
            EquationRedoxListe listeEquationRedox = new EquationRedoxListe();
            // Uses ExecuteQueryAll rather than ExecuteQuery, with "FormuleOx" and 1 as arguments.
            DataTable table = BaseDB.ExecuteQueryAll(ConnectionString,TableSaucesEquationsRedox,"FormuleOx",1);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (listeEquationRedox);

            foreach (DataRow row in table.Rows)
            {
                listeEquationRedox.Add(RecupereEquationRedox(row));
            }
            return (listeEquationRedox);
        }

        /// <summary>
        /// Retourne la liste des équations redox
        /// </summary>
        /// <returns></returns>
        public static EquationRedoxListe EquationRedoxListeByRefRedoxID(string refRedoxID, bool withoutAutre=true)
        {
            // Empty list, never null, on a miss.
            EquationRedoxListe listeEquationRedox = new EquationRedoxListe();
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesEquationsRedox, "RefRedoxID", refRedoxID);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (listeEquationRedox);

            foreach (DataRow row in table.Rows)
            {
                EquationRedox er = RecupereEquationRedox(row);
                // With withoutAutre true (the default), only equations whose CoeffAutre is exactly
                // 0.0 are kept; an equation with CoeffAutre 1.0 is dropped. With false, every row
                // is kept.
                if (withoutAutre == false || er.CoeffAutre == 0.0)
                        listeEquationRedox.Add(er);
            }
            return (listeEquationRedox);
        }

        /// <summary>
        /// Retourne le symbole du système redox connaissant son ID
        /// </summary>
        /// <param name="refRedoxID"></param>
        /// <returns></returns>
        public static string GetSymboleOfRefRedoxID(string refRedoxID)
        {
            string symbole = "";
            // SystemeRedoxByID returns an unfilled SystemeRedox rather than null on a miss, so for
            // an unknown ID the result is whatever Symbole holds by default in a new SystemeRedox.
            SystemeRedox systeme = SystemeRedoxByID(refRedoxID);
            if (systeme != null)
                symbole = systeme.Symbole;
            return (symbole);
        }

        /// <summary>
        /// Retourne l'ID associé au nom du couple
        /// </summary>
        /// <param name="symbole"></param>
        /// <returns></returns>
        public static string GetRefRedoxIDBySymbole(string symbole)
        {
            string refRedoxID = "";
            // SystemeRedoxBySymbole also returns an unfilled object on a miss, so the result for
            // an unknown symbol is the default EspeceRefID of a new SystemeRedox.
            SystemeRedox systeme = SystemeRedoxBySymbole(symbole);
            if(systeme != null)
                refRedoxID = systeme.EspeceRefID;
            return (refRedoxID);
        }

        /// <summary>
        /// Retourne un systeme redox connaissant son ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static SystemeRedox SystemeRedoxByID(string id)
        {
            // Created before the query so a miss returns this empty object instead of null.
            SystemeRedox systeme = new SystemeRedox();
            // Filters on EspeceRefID; only the first matching row is used.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesSystemesRedox, "EspeceRefID", id);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (systeme);
            
            DataRow r = table.Rows[0];
            // Only three columns are read; the object keeps its defaults for anything else.
            if (r.HasErrors == false)
            {
                systeme.Formule = (string)r["Formule"];
                systeme.Symbole = (string)r["Symbole"];
                systeme.EspeceRefID = (string)r["EspeceRefID"];
            }
            return (systeme);
        }

        /// <summary>
        /// Retourne un systeme redox à partir du symbole du couple
        /// </summary>
        /// <param name="symbole"></param>
        /// <returns></returns>
        public static SystemeRedox SystemeRedoxBySymbole(string symbole)
        {
            // Same as SystemeRedoxByID but filtered on the Symbole column.
            SystemeRedox systeme = new SystemeRedox();
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesSystemesRedox, "Symbole", symbole);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (systeme);

            DataRow r = table.Rows[0];
            if (r.HasErrors == false)
            {
                systeme.Formule = (string)r["Formule"];
                systeme.Symbole = (string)r["Symbole"];
                systeme.EspeceRefID = (string)r["EspeceRefID"];
            }
            return (systeme);
        }

        /// <summary>
        /// Retourne liste des systèmes redox
        /// </summary>
        /// <returns></returns>
        public static StringCollection GetListeSystemesRedox()
        {
            // Empty collection on a miss, never null.
            StringCollection listeSystemes = new StringCollection();
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableSaucesSystemesRedox);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (listeSystemes);

            foreach (DataRow row in table.Rows)
            {
                // Only the Formule column is kept, and duplicate formulas are not removed.
                listeSystemes.Add((string)row["Formule"]);
            }
            return (listeSystemes);
        }

        #endregion

        /// <summary>
        /// Retourne les paramètres de l'étude cinétique redox depuis la DB
        /// </summary>
        public static EtudeCinRedox RecupereEtudeCinRedox(DataRow row)
        {
            // Study readers accept a null row and then return a default object instead of
            // throwing.
            EtudeCinRedox etudeCinRedox = new EtudeCinRedox();
            if (row != null && row.HasErrors == false)
            {
                etudeCinRedox.Idx = int.Parse(row["Idx"].ToString());
                // Text columns go through ToString, so a DBNull value becomes "" here instead of
                // throwing as the casts in the reference-data readers do.
                etudeCinRedox.Titre = row["Titre"].ToString();
                etudeCinRedox.Dossier = row["Dossier"].ToString();
                etudeCinRedox.Auteur = row["Auteur"].ToString();
                etudeCinRedox.Version = int.Parse(row["Version"].ToString());
                etudeCinRedox.Info = row["Info"].ToString();
                etudeCinRedox.EnonceExercice = row["EnonceExercice"].ToString();
                etudeCinRedox.ReponseExercice = row["ReponseExercice"].ToString();
                etudeCinRedox.Cache = row["Cache"].ToString();
                // The stored integer is cast straight to the enum, so an out-of-range code gives
                // an unnamed enum value instead of an error.
                etudeCinRedox.Etude = (ETUDE_CINREDOX)int.Parse(row["Etude"].ToString());
                etudeCinRedox.EMin = double.Parse(row["EMin"].ToString());
                etudeCinRedox.EMax = double.Parse(row["EMax"].ToString());
                etudeCinRedox.IMin = double.Parse(row["IMin"].ToString());
                etudeCinRedox.IMax = double.Parse(row["IMax"].ToString());
                // Only the exact text "1" counts as true; "True", "0" or "" all give false. This
                // differs from RecupereDiagrammeEpH, which reads FlagEau with bool.Parse.
                etudeCinRedox.FlagSomme = (row["FlagSomme"].ToString() == "1");
                etudeCinRedox.FlagEau = (row["FlagEau"].ToString() == "1");
                etudeCinRedox.Systeme0 = row["Systeme0"].ToString();
                etudeCinRedox.Systeme1 = row["Systeme1"].ToString();
                etudeCinRedox.Systeme2 = row["Systeme2"].ToString();
                // FlagDosage stays an integer code, unlike FlagSomme and FlagEau.
                etudeCinRedox.FlagDosage = int.Parse(row["FlagDosage"].ToString());
                etudeCinRedox.InfoDosage = row["InfoDosage"].ToString();
            }
            return (etudeCinRedox);
        }

        /// <summary>
        /// Retourne les paramètres d'une étude E/pH depuis la DB
        /// A LA DIFFERENCE DES AUTRES SAUCES, LA COMPILATION EST EFFECTUEE
        /// </summary>
        public static DiagrammeEpH RecupereDiagrammeEpH(DataRow row)
        {
            // A null or error row still reaches CompleteLoad below, which then runs on a default
            // DiagrammeEpH.
            DiagrammeEpH diagrammeEpH = new DiagrammeEpH();
            if (row != null && row.HasErrors == false)
            {
                diagrammeEpH.Idx = int.Parse(row["Idx"].ToString());
                diagrammeEpH.Titre = row["Titre"].ToString();
                diagrammeEpH.Dossier = row["Dossier"].ToString();
                diagrammeEpH.Auteur = row["Auteur"].ToString();
                diagrammeEpH.Version = int.Parse(row["Version"].ToString());
                diagrammeEpH.Info = row["Info"].ToString();
                diagrammeEpH.EnonceExercice = row["EnonceExercice"].ToString();
                diagrammeEpH.ReponseExercice = row["ReponseExercice"].ToString();
                diagrammeEpH.Cache = row["Cache"].ToString();
                diagrammeEpH.Grandeur = row["Grandeur"].ToString();
                diagrammeEpH.Contenu = row["Contenu"].ToString();
                diagrammeEpH.Affichage = int.Parse(row["Affichage"].ToString());
                // Here FlagEau must read as true or false for bool.Parse; a stored "1" would throw
                // a FormatException.
                diagrammeEpH.FlagEau = bool.Parse(row["FlagEau"].ToString());
                diagrammeEpH.OrigineSimulation = (ORIGINE_SIMULATION)int.Parse(row["OrigineSimulation"].ToString());
                // Data comes back as stored: bytes stay bytes, text (a construction, or the empty
                // text written for a plain diagram) stays text, as CompleteLoad expects.
                diagrammeEpH.Data = (row["Data"] is byte[]) ? row["Data"] : (object)row["Data"].ToString();
            }
            // Runs on every path, after the fields are filled, so the object is always completed
            // before it is returned.
            diagrammeEpH.CompleteLoad();
            return (diagrammeEpH);
        }

        /// <summary>
        /// Retourne les paramètres de l'étude REPARTITION depuis la DB
        /// </summary>
        public static Repartition RecupereRepartition(DataRow row)
        {
            // Null or error rows yield a default Repartition, and no completion step runs
            // afterwards.
            Repartition repartition = new Repartition();
            if (row != null && row.HasErrors == false)
            {
                repartition.Idx = int.Parse(row["Idx"].ToString());
                repartition.Titre = row["Titre"].ToString();
                repartition.Dossier = row["Dossier"].ToString();
                repartition.Auteur = row["Auteur"].ToString();
                repartition.Version = int.Parse(row["Version"].ToString());
                repartition.Info = row["Info"].ToString();
                repartition.EnonceExercice = row["EnonceExercice"].ToString();
                repartition.ReponseExercice = row["ReponseExercice"].ToString();
                repartition.Cache = row["Cache"].ToString();
                repartition.AbscisseName = row["AbscisseName"].ToString();
                // Data is kept as plain text, unlike DiagrammeEpH, where byte arrays are
                // preserved.
                repartition.Data = row["Data"].ToString();
                repartition.Min = double.Parse(row["Min"].ToString());
                repartition.Max = double.Parse(row["Max"].ToString());
                // Both enum codes are cast directly from their stored integers.
                repartition.TypeRepartition = (REPARTITION)int.Parse(row["TypeRepartition"].ToString());
                repartition.GrandeurRepartition = (GRANDEUR)int.Parse(row["GrandeurRepartition"].ToString());
            }
            return (repartition);
        }

        /// <summary>
        /// Retourne les paramètres d'un DOSAGE COLORIMETRIQUE depuis la DB
        /// </summary>
        public static Dosage RecupereDosage(DataRow row)
        {
            // As in RecupereDiagrammeEpH, a null or error row still goes through the completion
            // call below.
            Dosage dosage = new Dosage();
            if (row != null && row.HasErrors == false)
            {
                dosage.Idx = int.Parse(row["Idx"].ToString());
                dosage.Titre = row["Titre"].ToString();
                dosage.Dossier = row["Dossier"].ToString();
                dosage.Auteur = row["Auteur"].ToString();
                dosage.Version = int.Parse(row["Version"].ToString());
                dosage.Info = row["Info"].ToString();
                dosage.EnonceExercice = row["EnonceExercice"].ToString();
                dosage.ReponseExercice = row["ReponseExercice"].ToString();
                dosage.Cache = row["Cache"].ToString();
                // The dosage type is read from the "Grandeur" column and cast to TypeDosage.
                dosage.TypeDosage = (TypeDosage)int.Parse(row["Grandeur"].ToString());
                dosage.CollectionBecherListe = row["BecherListe"].ToString();
                dosage.CollectionBuretteListe = row["BuretteListe"].ToString();
                dosage.CollectionAffichage = int.Parse(row["Affichage"].ToString());
            }
            // Called on every path, including a default Dosage when the row was null or flagged.
            dosage.Decompile(); 
            return (dosage);
        }

        #region Indicateur

        /// <summary>
        /// Fonction obtenant un indicateur grave son nom
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Indicateur GetIndicateurByName(string name)
        {
            // Matches the indicator name against the Titre column; only the first row is read, and
            // a miss gives null.
            DataTable table = BaseDB.ExecuteQuery(ConnectionString, TableIndicateurs, "Titre", name);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors == true)
                return (null);
            return (RecupereIndicateur(table.Rows[0]));
        }

        /// <summary>
        /// Lecture d'une ligne de la base de données
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static Indicateur RecupereIndicateur(DataRow row)
        {
            // Null or error rows give a default Indicateur.
            Indicateur ind = new Indicateur();
            if (row != null && row.HasErrors == false)
            {
                // The database column is "Idx" while the property is IDx; RecupereIndicateur reads
                // Idx and Titre, which differ from the Nom and IDx property names.
                ind.IDx = int.Parse(row["Idx"].ToString());
                ind.Nom = row["Titre"].ToString();
                ind.Nature = (INDICATEUR)int.Parse(row["Nature"].ToString());
                // Both colors are built from their stored text by Util.ColorFromString; the color
                // names are kept separately as plain text.
                ind.CouleurBas = Util.ColorFromString(row["CouleurBas"].ToString());
                ind.CouleurHaut = Util.ColorFromString(row["CouleurHaut"].ToString());
                ind.CouleurNameBas = row["CouleurNameBas"].ToString();
                ind.CouleurNameHaut = row["CouleurNameHaut"].ToString();
                // Dots are replaced by commas before parsing, so "4.5" becomes "4,5"; double.Parse
                // reads that with the current culture, which must therefore use a comma as decimal
                // separator for the value to come out as 4.5.
                ind.ValeurLimiteBas = double.Parse(row["ValeurLimiteBas"].ToString().Replace('.', ','));
                ind.ValeurLimiteHaut = double.Parse(row["ValeurLimiteHaut"].ToString().Replace('.', ','));
                ind.ValeurVirage = double.Parse(row["ValeurVirage"].ToString().Replace('.', ','));
                ind.EspeceID = int.Parse(row["EspeceID"].ToString());
            }
            return (ind);
        }

        #endregion
    }
}
