/*
 * Fills and maintains two tables, one of kinetics examples and one of reaction mechanisms, through
 * the shared static ChimPackDB class. prepareDBCinetique and prepareDBMecanisme first empty their
 * table, then insert a fixed list of entries through createAndAdd or createAndAddM, which build an
 * entry object and pass it straight to the matching insert overload. The public Add methods look a
 * title up with existe, then either insert a new row or rewrite the existing one with modif, and
 * report success only through the shared DbError value. CinetiqueByName, MecanismeByTitre and
 * RecupereMecanisme read a row back and parse each column into a fresh object. Each insert or
 * update builds a parameter-name list and a value list that must stay paired one-to-one with the
 * SQL placeholders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cinetique;
using Simulation;
using System.Collections.Specialized;
using DataBase;

namespace ChimPackPro.DataBase
{
    /// <summary>
    /// Classe ChimPackDB, pour la gestion de la base de donnée
    /// </summary>
    public static partial class ChimPackDB
    {
        #region Méthodes "privee"

        /// <summary>
        /// Supprime puis ajoute les exemples pour la cinétique
        /// </summary>
        private static void prepareDBCinetique()
        {
            // On supprime les exemples de la bd
            clearDBCinetique();

            // on ajoute les entrées
            #region Cinetique formelle

            createAndAdd("Avancement en fonction du temps",
                DossierCinetiqueFormelle, "A -> B",
                "solution", "", "25#1#0", "k[A]", UNITE_TEMPS.seconde, 1, 0, 100,
                GRANDEUR.KSI_1L, 0, "", "", "", "", 0.1, 10.0, 1, 0, 0);

            // The trailing arguments fill the optional parameters in order: grandeursMolaire
            // "1#1", three empty titration strings, then cDosante 0.1, vPrelev 10.0, rapport 1,
            // deltaRH0 0 and capacite 0. Here k1 is 1, k2 is 0 and eA is 0.
            createAndAdd("Concentrations en fonction du temps",
                DossierCinetiqueFormelle, "2 A -> B",
                "solution", "", "25#1#0", "k[A]^2", UNITE_TEMPS.seconde, 1, 0, 0,
                GRANDEUR.CONCENTRATIONS, 0, "1#1", "", "", "", 0.1, 10.0, 1, 0, 0);

            // For this reversible entry k2 is 1, not 0 as in the one-way examples above, and
            // grandeursMolaire "10#-10" has two values.
            createAndAdd("Racémisation",
                DossierCinetiqueFormelle, "R = S",
                "solution", "", "25#1#0", "k[R]-k[S]",
                UNITE_TEMPS.seconde, 1, 1, 0, GRANDEUR.POUVOIR_ROTATOIRE, 0,
                "10#-10", "", "", "", 0.1, 10.0, 1, 0, 0);

            // Both rate constants are set (k1 = 2, k2 = 1), matching the two terms of the rate law
            // string.
            createAndAdd("Equilibre",
                DossierCinetiqueFormelle, "A = B",
                "solution", "", "25#1#0", "k1[A] - k2[B]", UNITE_TEMPS.seconde,
                2, 1, 0, GRANDEUR.ABSORBANCE, 0, "10#0", "", "", "",
                0.1, 10.0, 1, 0, 0);

            // This is the only entry in the formal-kinetics group with non-zero deltaRH0 (-50.0)
            // and capaciteCalorifique (1000.0), the last two arguments, which it pairs with
            // GRANDEUR.TEMPERATUREC.
            createAndAdd("Température du système",
                DossierCinetiqueFormelle, "A -> B",
                "solution", "", "25#0.1#0", "k[A]",
                UNITE_TEMPS.minute, 1, 0, 20,
                GRANDEUR.TEMPERATUREC, 0, "", "", "", "", 0.1, 10.0, 1, -50.0, 1000.0);

            // dataDef is passed as an empty string here, and indice is 1 instead of 0.
            createAndAdd("SN2",
                DossierCinetiqueFormelle, "RX + Nu- -> RNu + X-",
                "solution", "", "", "k[RX][Nu-]",
                UNITE_TEMPS.minute, 1, 0, 0, GRANDEUR.DOSAGE, 1,
                "0#1#0#0", "", "", "", 0.1, 10.0, 1, 0, 0);

            #endregion

            #region Expériences

            // From here on, entries go to DossierCinetiqueExperimentale instead of the
            // formal-kinetics folder, using the same positional layout.
            createAndAdd("Saponification de l'acétate d'éthyle",
                DossierCinetiqueExperimentale,
                "CH3COOEt + HO- -> CH3COO- + EtOH",
                "solution", "", "25#.1#.1#0#0", "k[CH3COOEt][HO-]",
                UNITE_TEMPS.minute, 2, 0, 50, GRANDEUR.CONDUCTIVITE, 0,
                "0#19#4.1#0", "", "", "", 0.1, 10.0, 1, 0, 0);

            // The catalyseur argument is "H+" here, while every other entry passes an empty
            // string. The rate law names [Cat] rather than a species of the equation.
            createAndAdd("Hydrolyse du saccharose",
                DossierCinetiqueExperimentale,
                "Saccharose + H2O -> Glucose + Fructose",
                "solution", "H+", "25#1#1#0#0#4", "k[Saccharose][Cat]",
                UNITE_TEMPS.minute, 0.01, 0, 110,
                GRANDEUR.POUVOIR_ROTATOIRE, 0, "22.7#0#9.5#-16.6", "", "", "",
                0.1, 10.0, 1, 0, 0);

            // Among these entries, only this one and the Fe3+ reduction below fill the titration
            // fields: a titration equation, the titrated species "I2", the titrant "(S2O3)2-", and
            // rapport 2.
            createAndAdd("Oxydation de l'ion iodure par l'ion peroxodisulfate",
                DossierCinetiqueExperimentale,
                "2 I- + (S2O8)2- -> I2 + 2 (SO4)2-",
                "solution", "", "25#.2#.1#0#0", "k[I-][(S2O8)2-]",
                UNITE_TEMPS.minute, 0.04, 0, 100,
                GRANDEUR.DOSAGE, 2, "0#0#1#0",
                "I2 + 2 (S2O3)2- -> 2 I- + (S4O6)2-", "I2", "(S2O3)2-",
                0.1, 10.0, 2, 0, 0);

            // Uses GRANDEUR.DOSAGE with indice 2 but leaves all three titration strings empty, so
            // only the defaults of the titration numbers apply.
            createAndAdd("Oxydation de l'ion iodure par l'ion fer III",
                DossierCinetiqueExperimentale,
                "2 I- + 2 Fe3+ -> I2 + 2 Fe2+",
                "solution", "", "25#.1#.1#0#0", "k[I-][Fe3+]",
                UNITE_TEMPS.seconde, 8.9, 0, 50, GRANDEUR.DOSAGE, 2,
                "0#0#1#0", "", "", "", 0.1, 10.0, 1, 0, 0);

            createAndAdd("Hydrolyse du chlorure de tertiobutyle",
                DossierCinetiqueExperimentale,
                "RCl + H2O -> ROH + H+ + Cl-",
                "solution", "", "25#.1#1#0#0#0", "k[RCl]",
                UNITE_TEMPS.seconde, 0.21, 0, 100,
                GRANDEUR.CONDUCTIVITE, 0,
                "0#0#0#35#7.6", "", "", "", 0.1, 10.0, 1, 0, 0);

            createAndAdd("Décomposition de l'eau oxygénée",
                DossierCinetiqueExperimentale,
                "H2O2 -> H2O + 1/2 O2(g)",
                "heterogene", "", "25#.1#0#0", "k[H2O2]",
                UNITE_TEMPS.minute, 0.9, 0, 0, GRANDEUR.PRESSION, 2,
                "0#0#1", "", "", "", 0.1, 10.0, 1, 0, 0);

            createAndAdd("Décomposition de N2O5",
                DossierCinetiqueExperimentale,
                "N2O5 -> 2 NO2 + 1/2 O2",
                "gaz", "", "25#1#0#0", "k[N2O5]", UNITE_TEMPS.heure,
                0.0031, 0, 103, GRANDEUR.PRESSION,
                0, "1#1#1", "", "", "", 0.1, 10.0, 1, 0, 0);

            createAndAdd("Décomposition de la nitramide",
                DossierCinetiqueExperimentale,
                "H2N2O2 -> N2O(g) + H2O",
                "heterogene", "", "25#1#0#0", "k[H2N2O2]",
                UNITE_TEMPS.minute, 0.0009, 0, 0, GRANDEUR.PRESSION,
                1, "0#1#0", "", "", "", 0.1, 10.0, 1, 0, 0);
            // The second titration example: rapport is .2, and deltaRH0 is written as 0.0 but
            // equals the default.
            createAndAdd("Réduction de Fe3+",
                DossierCinetiqueExperimentale,
                "2 Fe3+ + Sn2+ -> 2 Fe2+ + Sn4+",
                "solution", "", "25#.2#.1#0#0", "k([Fe3+]^2)[Sn2+]",
                UNITE_TEMPS.minute, 0.18, 0, 0, GRANDEUR.DOSAGE, 2,
                "0#0#1#0",
                "5 Fe2+ + (MnO4)- + 8 H+ -> 5 Fe3+ + Mn2+ + 4 H2O",
                "Fe2+", "(MnO4)-", 0.1, 10.0, .2,
                0.0, 0);

            // The call stops after grandeursMolaire, so the five numeric options take their
            // declared defaults (0.1, 10.0, 1.0, 0.0, 0.0), the same values the longer calls above
            // pass explicitly.
            createAndAdd("Dissociation de PH3",
                DossierCinetiqueExperimentale,
                "4 PH3 -> P4 + 6 H2",
                "gaz", "", "25#1", "k[PH3]",
                UNITE_TEMPS.heure, 0.0034, 0, 0,
                GRANDEUR.PRESSION, 0, "1#1#1");

            // Also relies on the optional-parameter defaults, and dataDef has only three "#"
            // fields.
            createAndAdd("Dimérisation du butadiène",
                DossierCinetiqueExperimentale,
                "2 C4H6 -> C8H12",
                "gaz", "", "25#0.1#0", "k[C4H6]^2",
                UNITE_TEMPS.heure, 0.204, 0, 0,
                GRANDEUR.PRESSION, 0, "1#1");
            // Another short call: titration strings empty, numeric options defaulted.
            createAndAdd("Alkylation d'une amine",
                DossierCinetiqueExperimentale,
                "CH3I + NEt3 -> NEt3MeI",
                "solution", "", "25#.1#.1#0", "k[CH3I][NEt3]",
                UNITE_TEMPS.minute, 0.0247, 0, 0,
                GRANDEUR.DOSAGE, 1, "0#1#0");
            // One of the few entries with a non-zero k2 (0.0000047), which fits the two-term rate
            // law.
            createAndAdd("Isomérisation du butène",
                DossierCinetiqueExperimentale,
                "cis = trans",
                "solution", "", "25#1#0", "k1[cis] - k2[trans]",
                UNITE_TEMPS.heure, 0.034, 0.0000047, 0,
                GRANDEUR.DOSAGE, 1, "0#1");

            #endregion

            #region Collection

            // This call matches only the second overload: in the first overload the eighth
            // position is a UNITE_TEMPS, and here it receives a string. The question, answer and
            // cache strings therefore come right after the folder, before the equation.
            createAndAdd("Temps de demi-réaction", DossierCollection,
                "Déterminer, pour cette réaction A -> B si le temps de demi-réaction est indépendant, proportionnel ou inversement proportionnel à la concentration en A",
                "On vérifie que le temps de demi-réaction est indépendant de la concentration en A (et vaut 0,7 K à 25°C)", "",
                "A -> B", "solution", "", "25#1#0", "k[A]", UNITE_TEMPS.seconde, 1, 0, 100,
                GRANDEUR.KSI_1L, 0, "", "", "", "", 0.1, 10.0, 1, 0, 0);

            // The cache string is "LEGENDE", and dataDef joins two "#" lists with "$". No other
            // entry here does either.
            createAndAdd("Influence de la température", DossierCollection,
                "On donne l'avancement de la réaction A -> B en fonction du temps pour deux températures 25 et 30°C ; identifier les deux courbes",
                "La courbe du dessus correspond à 30°C", "LEGENDE",
                "A -> B", "solution", "", "25#1#0$30#1#0", "k[A]", UNITE_TEMPS.seconde, 1, 0, 100,
                GRANDEUR.KSI_1L, 0, "", "", "", "", 0.1, 10.0, 1, 0, 0);

            #endregion
        }

        /// <summary>
        /// Mettre à jour la version de la bd
        /// </summary>
        private static void updateDBCinetique()
        {
        }
        /// <summary>
        /// Supprime les entrées de la table
        /// </summary>
        private static void clearDBCinetique()
        {
            // Emptying the table first is what keeps prepareDBCinetique from doubling its rows
            // when it runs again, because createAndAdd inserts without checking titles.
            delete(TableCinetique);
            }

        /// <summary>
        /// Création de la table
        /// </summary>
        private static void constructCinetique()
        {
        }

        /// <summary>
        /// Crée un objet réaction et l'ajoute à la base de donnée
        /// </summary>
        private static void createAndAdd(string nom, string dossier, string equation, string phases, string catalyseur, string dataDef, string loiVitesse,
            UNITE_TEMPS uniteTemps, double k1, double k2, double eA, GRANDEUR grandeur, int indice,
            string grandeursMolaire = "", string equationDosage = "", string especeDosee = "", string reactifTitrant = "", 
            double cDosante = 0.1, double vPrelev = 10.0, double rapport = 1.0, double deltaRH0 = 0.0, double capaciteCalorifique = 0.0)
        {
            // The first overload always stores empty exercise fields and a TemperatureRef of 25.
            // UniteTemperatureString is not set, so insert sends whatever CinetiqueEntryDB holds
            // by default. It calls insert directly, so unlike Add it never checks whether the
            // title exists.
            insert(new CinetiqueEntryDB {
                Titre = nom, Dossier = dossier, EquationReaction = equation,
                PhaseString = phases, Catalyseur = catalyseur, LoiVitesse = loiVitesse, UniteTempsString = UniteTempsUtil.ToString(uniteTemps), K1 = k1, K2 = k2, EnergieActivation = eA, GrandeurPhysiqueString = GrandeurUtil.GrandeurToString(grandeur),
                IndiceEspece = indice, GrandeursEspeceString = grandeursMolaire, ReactionDosage = equationDosage, EspeceDosee = especeDosee, ReactifTitrant = reactifTitrant,
                ConcentrationDosante = cDosante, VolumePrelevement = vPrelev, RapportStoechiometrique = rapport, DeltaRH0 = deltaRH0, Capacite = capaciteCalorifique, 
                CacheExercice = "", EnonceExercice = "", ReponseExercice = "" ,DataDef = dataDef, TemperatureRef = 25
            });
        }

        /// <summary>
        /// Crée un objet réaction et l'ajoute à la base de donnée
        /// </summary>
        private static void createAndAdd(string nom, string dossier, string question, string reponse, string cacheString, string equation, string phases, string catalyseur, string dataDef, string loiVitesse, 
            UNITE_TEMPS uniteTemps, double k1, double k2, double eA, GRANDEUR grandeur, int indice,
            string grandeursMolaire = "", string equationDosage = "", string especeDosee = "", string reactifTitrant = "", 
            double cDosante = 0.1, double vPrelev = 10.0, double rapport = 1.0, double deltaRH0 = 0.0, double capaciteCalorifique = 0.0)
        {
            // This overload matches the first except that question, reponse and cacheString land
            // in EnonceExercice, ReponseExercice and CacheExercice. A non-empty question later
            // makes insert write FlagExercice as true.
            insert(new CinetiqueEntryDB
            {
                Titre = nom, Dossier = dossier, EquationReaction = equation, 
                PhaseString = phases, Catalyseur = catalyseur, LoiVitesse = loiVitesse, UniteTempsString = UniteTempsUtil.ToString(uniteTemps), K1 = k1, K2 = k2, EnergieActivation = eA, GrandeurPhysiqueString = GrandeurUtil.GrandeurToString(grandeur),
                IndiceEspece = indice, GrandeursEspeceString = grandeursMolaire, ReactionDosage = equationDosage, EspeceDosee = especeDosee, ReactifTitrant = reactifTitrant,
                ConcentrationDosante = cDosante, VolumePrelevement = vPrelev, RapportStoechiometrique = rapport, DeltaRH0 = deltaRH0, Capacite = capaciteCalorifique, 
                CacheExercice = cacheString, EnonceExercice = question, ReponseExercice = reponse, DataDef = dataDef, TemperatureRef = 25
            });
        }

        /// <summary>
        /// Ajoute une entrée dans la table cinétique, ou la modifie si elle existe déjà
        /// </summary>
        /// <param name="entry">L'entrée</param>
        /// <returns>true si DbError = DBERROR.AUCUNE</returns>
        public static bool Add(CinetiqueEntryDB entry)
        {
            // The title works as the lookup key: a negative index means no row carries it, and any
            // other value is passed to modif as the row's Idx.
            int idx = existe(TableCinetique, entry.Titre);
            // ie on n'a pas déjà l'entrée dans la bd
            if (idx < 0)
            {
                // insert's returned count is ignored here; the caller learns the outcome only
                // through DbError after either branch.
                insert(entry);
            }
            else
                modif(idx, entry);

            // On regarde pas si l'add s'est bien passé, c'est à l'utilisateur de controler
            return (DbError == DBERROR.AUCUNE);
        }

            /// <summary>
            /// Insertion dans la table cinetique
            /// </summary>
            /// <param name="entry">L'entrée</param>
            /// <returns>Le résultat de la requête</returns>
            private static int insert(CinetiqueEntryDB entry)
        {
            // La requete d'insertion dans la bd
            string sqlCmd =
                "INSERT INTO TableCinetique (Titre, Dossier, Auteur, EquationReaction, PhaseString, Catalyseur, DataDef, LoiVitesse, TemperatureRef, EnergieActivation, UniteTemperatureString, UniteTempsString, K1, K2, GrandeurPhysiqueString, GrandeurEspecesString, IndiceEspece, ReactionDosage, EspeceDosee, ReactifTitrant, ConcentrationDosante, VolumePrelevement, RapportStoechiometrique, DeltaRH0, Capacite, CacheString, FlagExercice, Question, Reponse) VALUES"
                + "(@titre,@dossier,@auteur, @equationReaction,@phaseString,@catalyseur,@dataDef,@loiVitesse ,@temperatureRef, @energieActivation, @uniteTemperatureString, @uniteTempsString,@K1,@K2,@grandeurPhysiqueString,@grandeurEspeceString,@indiceEspece,@reactionDosage,@especeDosee,@reactifTitrant,@concentrationDosante,@volumePrelevement,@rapportStoechiometrique,@deltaRH0,@capacite,@cacheString, @flagExercice, @question, @reponse)";
            // The names, the placeholders in sqlCmd and the values list must stay aligned
            // one-to-one (29 each). The author value is the class-level Auteur, not a field of the
            // entry. FlagExercice is computed from whether EnonceExercice is non-empty, so it is
            // never read from the entry itself.
            StringCollection champs = new StringCollection() { "@titre", "@dossier", "@auteur", "@equationReaction", "@phaseString", "@catalyseur", "@dataDef", "@loiVitesse", "@temperatureRef", "@energieActivation",
            "@uniteTemperatureString", "@uniteTempsString", "@K1", "@K2", "@grandeurPhysiqueString", "@grandeurEspeceString", "@indiceEspece", "@reactionDosage", "@especeDosee", "@reactifTitrant",
            "@concentrationDosante", "@volumePrelevement", "@rapportStoechiometrique", "@deltaRH0", "@capacite", "@cacheString", "@flagExercice", "@question", "@reponse"};
            // Les valeurs associées
            List<object> values = new List<object> { entry.Titre, entry.Dossier, Auteur, entry.EquationReaction, entry.PhaseString, entry.Catalyseur, entry.DataDef, entry.LoiVitesse, entry.TemperatureRef, entry.EnergieActivation,
            entry.UniteTemperatureString, entry.UniteTempsString, entry.K1, entry.K2, entry.GrandeurPhysiqueString, entry.GrandeursEspeceString, entry.IndiceEspece, entry.ReactionDosage, entry.EspeceDosee, entry.ReactifTitrant,
             entry.ConcentrationDosante, entry.VolumePrelevement,  entry.RapportStoechiometrique, entry.DeltaRH0, entry.Capacite, entry.CacheExercice, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice};

            // Returns executeNonQuery's result unchanged to the caller.
            return executeNonQuery(sqlCmd, champs, values);
        }

        /// <summary>
        /// Modifie une entrée dans la bd
        /// </summary>
        /// <param name="idx">l'index de l'entrée a modif</param>
        private static void modif(int idx, CinetiqueEntryDB entry)
        {
           // La requete de mise à jour dans la bd
            string sqlCmd = "UPDATE TableCinetique SET Dossier = @dossier, Auteur = @auteur, EquationReaction = @equationReaction, PhaseString = @phaseString, Catalyseur = @catalyseur, DataDef = @dataDef, LoiVitesse = @loiVitesse, TemperatureRef = @temperatureRef, EnergieActivation = @energieActivation, UniteTemperatureString = @uniteTemperatureString, UniteTempsString = @uniteTempsString, K1 = @K1, K2 = @K2, GrandeurPhysiqueString = @grandeurPhysiqueString, GrandeurEspecesString = @grandeurEspeceString, IndiceEspece = @indiceEspece, ReactionDosage = @reactionDosage, EspeceDosee = @especeDosee, ReactifTitrant = @reactifTitrant, VolumePrelevement = @volumePrelevement, ConcentrationDosante = @concentrationDosante, RapportStoechiometrique = @rapportStoechiometrique, DeltaRH0 = @deltaRH0, Capacite = @capacite, CacheString = @cacheString, FlagExercice = @flagExercice, Question = @question, Reponse = @reponse WHERE Idx = @idx";
            // The lists start with @idx and idx to bind the WHERE clause. The other 29 pairs copy
            // insert's order, so one column change must be made in both methods. Titre has a pair
            // but is absent from the SET clause, so the stored title is left as is.
            StringCollection champs = new StringCollection() { "@idx", "@titre", "@dossier", "@auteur", "@equationReaction", "@phaseString", "@catalyseur", "@dataDef", "@loiVitesse", "@temperatureRef", "@energieActivation",
            "@uniteTemperatureString", "@uniteTempsString", "@K1", "@K2", "@grandeurPhysiqueString", "@grandeurEspeceString", "@indiceEspece", "@reactionDosage", "@especeDosee", "@reactifTitrant",
            "@concentrationDosante", "@volumePrelevement", "@rapportStoechiometrique", "@deltaRH0", "@capacite", "@cacheString", "@flagExercice", "@question", "@reponse"};
            // Les valeurs associées
            List<object> values = new List<object> {idx, entry.Titre, entry.Dossier, Auteur, entry.EquationReaction, entry.PhaseString, entry.Catalyseur, entry.DataDef, entry.LoiVitesse, entry.TemperatureRef, entry.EnergieActivation,
            entry.UniteTemperatureString, entry.UniteTempsString, entry.K1, entry.K2, entry.GrandeurPhysiqueString, entry.GrandeursEspeceString, entry.IndiceEspece, entry.ReactionDosage, entry.EspeceDosee, entry.ReactifTitrant,
             entry.ConcentrationDosante, entry.VolumePrelevement,  entry.RapportStoechiometrique, entry.DeltaRH0, entry.Capacite, entry.CacheExercice, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice};

            // The result is discarded; Add reads DbError instead.
            executeNonQuery(sqlCmd, champs, values);
        }

        /// <summary>
        /// Retourne une Cinétique par son nom
        /// </summary>
        /// <param name="name">Le titre de l'entrée</param>
        /// <returns>L'entrée, ou null si elle n'existe pas</returns>
        public static CinetiqueEntryDB CinetiqueByName(string name)
        {
            // On regarde si l'entrée existe
            DataTable dTable = executeQuery(TableCinetique, "Titre", name);
            // A missing table, no rows or a first row with errors all give null. When several rows
            // share the title, only the first is used.
            if (dTable == null || dTable.Rows.Count == 0 || dTable.Rows[0].HasErrors)
                return null;

            // By this point the first row is known to exist and have no errors, so the check below
            // always passes.
            DataRow dRow = dTable.Rows[0];
            CinetiqueEntryDB entry = new CinetiqueEntryDB();

            // Si on l'a trouvée
            if (dRow != null && !dRow.HasErrors)
            {
                // Idx is parsed with int.Parse from the column's text. It is the value modif
                // matches in its WHERE clause.
                entry.Idx = int.Parse(dRow["Idx"].ToString());
                entry.Titre = dRow["Titre"].ToString();
                entry.Dossier = dRow["Dossier"].ToString();
                entry.EquationReaction = dRow["EquationReaction"].ToString();
                entry.PhaseString = dRow["PhaseString"].ToString();
                entry.Catalyseur = dRow["Catalyseur"].ToString();
                entry.DataDef = dRow["DataDef"].ToString();
                entry.LoiVitesse = dRow["LoiVitesse"].ToString();
                // Each double column is turned to text and its '.' replaced by ',' before
                // double.Parse, which uses the current culture. The value parses as written under
                // a culture whose decimal separator is a comma: "0.1" becomes "0,1", read as 0.1.
                entry.TemperatureRef = double.Parse(dRow["TemperatureRef"].ToString().Replace(".", ","));
                entry.EnergieActivation = double.Parse(dRow["EnergieActivation"].ToString().Replace(".", ","));
                // Read back even though createAndAdd never sets it, so seeded rows hold whatever
                // insert stored from the entry's default.
                entry.UniteTemperatureString = dRow["UniteTemperatureString"].ToString();
                entry.UniteTempsString = dRow["UniteTempsString"].ToString();
                entry.K1 = double.Parse(dRow["K1"].ToString().Replace(".", ","));
                entry.K2 = double.Parse(dRow["K2"].ToString().Replace(".", ","));
                entry.GrandeurPhysiqueString = dRow["GrandeurPhysiqueString"].ToString();
                // The column is named GrandeurEspecesString while the property is
                // GrandeursEspeceString; both spellings must be kept as they are.
                entry.GrandeursEspeceString = dRow["GrandeurEspecesString"].ToString();
                // IndiceEspece is an integer, so it is parsed without the '.' to ',' replacement.
                entry.IndiceEspece = int.Parse(dRow["IndiceEspece"].ToString()); ;
                entry.ReactionDosage = dRow["ReactionDosage"].ToString();
                entry.EspeceDosee = dRow["EspeceDosee"].ToString();
                entry.ReactifTitrant = dRow["ReactifTitrant"].ToString();
                entry.ConcentrationDosante = double.Parse(dRow["ConcentrationDosante"].ToString().Replace(".", ","));
                entry.VolumePrelevement = double.Parse(dRow["VolumePrelevement"].ToString().Replace(".", ","));
                entry.RapportStoechiometrique = double.Parse(dRow["RapportStoechiometrique"].ToString().Replace(".", ","));
                entry.DeltaRH0 = double.Parse(dRow["DeltaRH0"].ToString().Replace(".", ","));
                entry.Capacite = double.Parse(dRow["Capacite"].ToString().Replace(".", ","));
                // The exercise columns are named CacheString, Question and Reponse in this table,
                // while the mechanism table uses other names for the same kind of data.
                entry.CacheExercice = dRow["CacheString"].ToString();
                entry.EnonceExercice = dRow["Question"].ToString();
                entry.ReponseExercice = dRow["Reponse"].ToString();

            }

            // Returns the filled entry. The null cases were already handled above.
            return entry;
        }

        #endregion

        #region Mecanisme réactionnel

        /// <summary>
        /// Crée une premiere fois la table des mécanisme
        /// </summary>
        private static void constructDBMecanisme()
        {
        }

        /// <summary>
        /// Same pattern as prepareDBCinetique: clear, then insert directly. In each call, Reactions
        /// and Constantes are "#" lists with one constant per reaction. In every entry here,
        /// Concentrations has one value per distinct species: "A + B -&gt; C" gives three values,
        /// "1#1#0".
        /// </summary>
        private static void prepareDBMecanisme()
        {
            // d'abord on supprime les exemples de la bd
            clearDBMecanisme();

            // on ajoute les entrées
            createAndAddM("Réaction élémentaire ordre 1", DossierCollection, "A -> B", "1", "1#0", 5.0);
            // tmax is written as the int 10 and converted to the double parameter.
            createAndAddM("Réaction élémentaire ordre 2", DossierCollection, "A + B -> C", "1", "1#1#0", 10);
            // Two reactions ("A -> B" and "B -> A") take two constants, "1#1". Two species give
            // "1#0".
            createAndAddM("Réaction inversable", DossierCollection, "A -> B#B -> A", "1#1", "1#0", 5);
            createAndAddM("Réactions successives", DossierCollection, "A -> B#B -> C", "1#10", "1#0#0", 5);
            // Three reactions, three constants, three species A, X and Y. The trailing tab in the
            // reactions string is stored as part of Reactions.
            createAndAddM("Réaction oscillante (modèle de Lotka)", DossierCollection,
            "A + X -> 2 X#X + Y -> 2 Y#Y + A -> 2 A\t", "0.100#0.101#0.100", "2#2#2", 100);
            // Five species (A, B, AB, C, AC) give five concentrations. Numbers are written with
            // '.' decimals and three places.
            createAndAddM("Réactions parallèles", DossierCollection, "A + B -> AB#A + C -> AC", "1.000#2.000",
                "1.000#1.000#0.000#1.000#0.000", 5.0);
            // Four reactions take four constants, with three species A, B and C.
            createAndAddM("Contrôle cinétique et thermodynamique", DossierCollection,
                "A -> B#A -> C#B -> A#C -> A", "5.000#2.000#1.000#0.200", "1.000#0.000#0.000", 5.0);
            // The first constant is in exponent form, "1.000E-002". Five species (RX, R+, X-, Nu-,
            // RNu) give five concentrations.
            createAndAddM(
                "SN1", DossierCollection, "RX -> R+ + X-#R+ + X- -> RX#R+ + Nu- -> RNu", "1.000E-002#0.100#10.000",
                "1.000#0.000#0.000#1.000#0.000", 100);

                // The statement is passed by position and the answer by name. The non-empty
                // statement makes insert write FlagExercice as true.
                createAndAddM("Réaction élémentaire ordre 1 (exo)", DossierCollection, "A -> B", "1", "1#0", 5.0
                , "La il faudra se décarcasser pour essayer de trouver l'ordre mais bon c'est fastoche et il y a la solution"
                    , reponse:"ordre 1 bien sur");
                    // No answer is given, so ReponseExercice keeps the default empty string while
                    // FlagExercice is still true.
                    createAndAddM("Réaction élémentaire ordre 2 (exo)", DossierCollection, "A + B -> C", "1", "1#1#0", 10
                    , "La il faudra se décarcasser pour essayer de trouver l'ordre mais bon c'est fastoche et il y a la solution");
        }

        /// <summary>
        /// Crée un objet réaction et l'ajoute à la base de donnée
        /// </summary>
        private static void createAndAddM(string titre, string dossier, string reactions, string constantes, string concentrations, double tmax, string enonce = "", string reponse = "")
        {
            // Builds the mechanism with its six-argument constructor, then sets the two exercise
            // fields. Auteur, Version, Info and Cache are whatever that constructor leaves. The
            // Mecanisme argument type selects the mechanism insert overload.
            insert(new Mecanisme(titre, dossier, reactions, constantes, concentrations, tmax)
            {
                EnonceExercice = enonce,
                ReponseExercice = reponse,
            });
        }


        /// <summary>
        /// Mettre à jour la version de la bd
        /// </summary>
        private static void updateDBMecanisme()
        {
        }

        /// <summary>
        /// Supprime les entrées de la table
        /// </summary>
        private static void clearDBMecanisme()
        {
            // Without this delete, a second run of prepareDBMecanisme would add the same titles
            // again, since createAndAddM does not look titles up.
            delete(TableMecanisme);
        }

        /// <summary>
        /// Création de la table
        /// </summary>
        private static void constructMecanisme()
        {
            
        }

        /// <summary>
        /// Ajoute un mécanisme dans la table des mécanismes, ou le modifie s'il existe déjà
        /// </summary>
        /// <param name="entry">Le mécanisme</param>
        /// <returns>true si DbError = DBERROR.AUCUNE</returns>
        public static bool Add(Mecanisme entry)
        {
            // Same lookup as the kinetics Add: a negative index means the title is not stored yet.
            int idx = existe(TableMecanisme, entry.Titre);
            // On regarde si le mécanisme n'existe pas déjà
            if (idx < 0)
            {
                // The insert result is not checked; DbError alone decides the return value.
                insert(entry);
            }
            else
                modif(idx, entry);

            // On regarde pas si l'add s'est bien passé, c'est à l'utilisateur de contrôler (?)
            return (DbError == DBERROR.AUCUNE);
        }

        /// <summary>
        /// Insertion d'un nouveau mecanisme 
        /// </summary>
        /// <param name="mecanisme">Le mecanisme</param>
        /// <returns>Le résultat de la requête</returns>
        private static int insert(Mecanisme mecanisme)
        {
            // Les colones
            string sqlCmd = "INSERT INTO TableMecanisme (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, Reactions, Constantes, Concentrations, TMax) VALUES"
                + "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @Reactions, @Constantes, @Concentrations, @TMax)";
            // The 13 names pair in order with the 13 values. Here the author comes from
            // mecanisme.Auteur, unlike the kinetics insert, which uses the class-level Auteur.
            StringCollection champs = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Reactions", "@Constantes", "@Concentrations", "@TMax" };
            List<object> values = new List<object> { mecanisme.Titre, mecanisme.Dossier, mecanisme.Auteur, mecanisme.Version, mecanisme.Info, !string.IsNullOrEmpty(mecanisme.EnonceExercice), mecanisme.EnonceExercice, mecanisme.ReponseExercice, mecanisme.Cache, mecanisme.Reactions, mecanisme.Constantes, mecanisme.Concentrations, mecanisme.TMax};

            return executeNonQuery(sqlCmd, champs, values);
        }

        /// <summary>
        /// Modifie une entrée 
        /// </summary>
        /// <param name="idx">l'index du mécanisme a modif</param>
        private static void modif(int idx, Mecanisme mecanisme)
        {
            // La requete de mise à jour dans la bd
            string sqlCmd = "UPDATE TableMecanisme SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, Reactions = @Reactions, Constantes = @Constantes, Concentrations = @Concentrations, TMax = @TMax WHERE Idx = @idx";
            // @idx leads both lists to bind the WHERE clause. Unlike the kinetics update, Titre is
            // in the SET clause, so the stored title is rewritten.
            StringCollection champs = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Reactions", "@Constantes", "@Concentrations", "@TMax" };
            List<object> values = new List<object> { idx, mecanisme.Titre, mecanisme.Dossier, mecanisme.Auteur, mecanisme.Version, mecanisme.Info, !string.IsNullOrEmpty(mecanisme.EnonceExercice), mecanisme.EnonceExercice, mecanisme.ReponseExercice, mecanisme.Cache, mecanisme.Reactions, mecanisme.Constantes, mecanisme.Concentrations, mecanisme.TMax };

            // The result is discarded; Add reports through DbError.
            executeNonQuery(sqlCmd, champs, values);
        }

        /// <summary>
        /// Retourne un mécanisme par son titre
        /// </summary>
        /// <param name="titre">Le titre du mécanisme</param>
        /// <returns>Le mécanisme, ou null s'il n'existe pas</returns>
        public static Mecanisme MecanismeByTitre(string titre)
        {
            // On regarde si le mécanisme existe
            DataTable dTable = executeQuery(TableMecanisme, "Titre", titre);
            // Same guard as CinetiqueByName: a missing table, an empty result or a first row with
            // errors gives null, and only the first match is used.
            if (dTable == null || dTable.Rows.Count == 0 || dTable.Rows[0].HasErrors)
                return null;

            // The row is parsed by the public RecupereMecanisme, so both paths convert columns the
            // same way.
            return RecupereMecanisme(dTable.Rows[0]);
        }

        /// <summary>
        /// Retourne un mecanisme depuis une db 
        /// </summary>
        /// <param name="row">La ligne de la table</param>
        /// <returns>Le mécanisme</returns>
        public static Mecanisme RecupereMecanisme(DataRow row)
        {
            // A row that is null or has errors yields this default Mecanisme, not null.
            Mecanisme mecanisme = new Mecanisme();

            // Si on l'a trouvée
            if (row != null && !row.HasErrors)
            {
                mecanisme.Idx = int.Parse(row["Idx"].ToString());
                mecanisme.Titre = row["Titre"].ToString();
                mecanisme.Dossier = row["Dossier"].ToString();
                mecanisme.Auteur = row["Auteur"].ToString();
                // Version is stored as an integer column and parsed with int.Parse.
                mecanisme.Version = int.Parse(row["Version"].ToString());
                mecanisme.Info = row["Info"].ToString();
                mecanisme.EnonceExercice = row["EnonceExercice"].ToString();
                mecanisme.ReponseExercice = row["ReponseExercice"].ToString();
                mecanisme.Cache = row["Cache"].ToString();
                mecanisme.Reactions = row["Reactions"].ToString();
                mecanisme.Constantes = row["Constantes"].ToString();
                mecanisme.Concentrations = row["Concentrations"].ToString();
                // TMax goes through the same '.' to ',' replacement before the culture-dependent
                // double.Parse: "5.0" becomes "5,0".
                mecanisme.TMax = double.Parse(row["TMax"].ToString().Replace(".",","));
            }

            // Returns the filled object, or the default one when the row was skipped.
            return mecanisme;
        }

        #endregion

        #region Cristal

        private static void constructDBCristal()
        {
        }

        #endregion
    }
}
