/*
 * Fills SQLite tables from files and reads some of them back: pure-substance properties, physical
 * properties, molecular cross-references and rotation barriers. Each prepareDB* method first
 * empties or rebuilds its table, then reads a whole CSV file from Global.CheminDataBases. It hands
 * the text to a parse* method, which normalizes line breaks, splits each line on ';' and calls an
 * insert* method for every row. The insert* method builds a parameterized INSERT and passes
 * executeNonQuery two parallel lists, one of parameter names and one of values, that must stay in
 * the same order. Parse failures are counted per row, and a file that cannot be read gives -1.
 * Rotation barriers instead come from one text file each and go through Add, which inserts or
 * updates by title; CorpsPurByName, ListeCorpsPurUnifac and BarriereRotationByTitre read rows back
 * through ConnectionString.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Simulation;
using System.Collections;
using JalteNex;
using TelbeTra;
using ChimSol;
using EvroZa;
using DataBase;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        private static StringWriter errorWriter;

        /// <summary>
        /// Table names passed as the table argument to delete, existe and executeQuery; the SQL
        /// strings in the insert and update methods below spell the same names directly, so
        /// renaming a table means changing both places.
        /// </summary>
        public const string TableProprietesPhysiques = "TableProprietesPhysiques";
        public const string TableMolecularCrossReference = "TableMolecularCrossReference";
        public const string TableCorpsPur = "TableCorpsPur";
        public const string TableBarriereRotation = "TableBarriereRotation";
        public const string TableBigThermo = "TableBigThermo";
        public const string TableEpotCR = "TableEpotCR";
        public const string TableMol = "TableMol";
        public const string TableGeometry = "TableGeometry";
        public const string TableAtoms = "TableAtoms";
        public const string TableBonds = "TableBonds";
        public const string TableDummys = "TableDummys";
        public const string TableAzeotrope = "TableAzeotrope";
        public const string TableUnifacRQ = "TableUnifacRQ";
        public const string TableUnifacResidu = "TableUnifacResidu";
        public const string TableModifiedUnifacRQ = "TableModifiedUnifacRQ";
        public const string TableModifiedUnifacResidu = "TableModifiedUnifacResidu";
        public const string TableSaucesEspeces = "TableSaucesEspeces";
        public const string TableSaucesComposes = "TableSaucesComposes";
        public const string TableSaucesCplx = "TableSaucesCplx";
        public const string TableSaucesSystemesRedox = "TableSaucesSystemesRedox";
        public const string TableSaucesEquationsRedox = "TableSaucesEquationsRedox";
        public const string TableCinRedox = "TableCinRedox";
        public const string TableEpH = "TableEpH";
        public const string TableRepartition = "TableRepartition";
        public const string TableDosage = "TableDosage";
        public const string TableIndicateurs = "TableIndicateurs";
        public const string TableThermoNASA = "TableThermoNASA";
        public const string TableCinetique = "TableCinetique";
        public const string TableMecanisme = "TableMecanisme";
        public const string TableReacteur = "TableReacteur";
        public const string TableCristal = "TableCristal";
        public const string TableThermo = "TableThermo";
        public const string TableBinaire = "TableBinaire";
        public const string TableEllingham = "TableEllingham";
        public const string TableEquilibre = "TableEquilibre";
        public const string TableEquilibres = "TableEquilibres";
        public const string TableStability = "TableStability";
        public const string TableClassification = "TableClassification";
        public const string TableDocuments = "TableDocuments";
        public const string TableSpectresIR = "TableSpectresIR";
        public const string TableSpectresRMN = "TableSpectresRMN";
        public const string TableSpectresUV = "TableSpectresUV";
        public const string TableVibration = "TableVibration";
        public const string TableExercicesSpectro = "TableExercicesSpectro";
        public const string TableBigMol = "TableBigMol";

        /// <summary>
        /// Author codes and folder names are plain string values used as categories; several folder
        /// names contain accents, spaces or '/', so they are compared as exact strings.
        /// </summary>
        public const string AuteurOrigine = "AD";
        public const string AuteurProf = "PROF";
        public const string AuteurEleve = "ELEVE";

        public const string DossierCollection = "Collection";
        public const string DossierPersonnel = "Personnel";
        public const string DossierDivers = "Divers";
        public const string DossierExercice = "Exercice";
        public const string DossierEleve = "Elève";
        public const string DossierDosageAcide = "Dosage acide/base";
        public const string DossierDosageCplx = "Dosage complexation/précipitation";
        public const string DossierDosageRedox = "Dosage rédox";
        public const string DossierRepartitionAcide = "Acide";
        public const string DossierRepartitionCplx = "Complexation-précipitation";
        public const string DossierRepartitionRedox = "Rédox";
        public const string DossierEpH = "EpH";
        public const string DossierEpX = "EpX";
        public const string DossierCinRedoxIE = "IE";
        public const string DossierCinRedoxDosage = "Dosage";
        public const string DossierCinetiqueFormelle = "Cinétique formelle";
        public const string DossierCinetiqueExperimentale = "Etude expérimentale";
        public const string DossierMecanisme = "Mécanisme";
        public const string DossierReacteur = "Réacteur";
        public const string DossierEquilibreHomogeneGaz = "HomegeneGaz";
        public const string DossierEquilibreHeterogene = "Heterogene";
        public const string DossierEquilibresHomogeneGaz = "HomegeneGaz";
        public const string DossierEquilibresHeterogene = "Heterogene";
        public const string DossierStability = "Diagramme de stabilité";
        public const string DossierEllinghamO2 = "O2";
        public const string DossierEllinghamCl2 = "Cl2";
        public const string DossierBinaireLiquideVapeurIsoT = "Isotherme liquide-vapeur";
        public const string DossierBinaireLiquideVapeur = "Isobare liquide-vapeur";
        public const string DossierBinaireSolideLiquide = "Isobare solide-liquide";
        public const string DossierBinaireComplexe = "Diagramme complexe";
        public const string DossierBinaireFactSage = "FactSage";
        public const string DossierBinaireFactSage_Al = "Aluminium";
        public const string DossierBinaireFactSage_Cu = "Cuivre";
        public const string DossierBinaireFactSage_Pb = "Plomb";
        public const string DossierBinaireFactSage_Noble = "Noble";
        public const string DossierBinaireFactSage_H2O = "H2O";
        public const string DossierBinaireFactSage_Sels = "Sels";
        public const string DossierBinaireFactSage_Divers = "Divers";
        public const string DossierCristalReseau = "Réseau";
        public const string DossierCristalMetallique = "Métallique";
        public const string DossierCristalIonique = "Ionique";
        public const string DossierCristalCovalent = "Covalent";
        public const string DossierCristalMoleculaire = "Moléculaire";
        public const string DossierCristauxCambridge = "CambridgeDB";
        public const string DossierRX = "RX";
        public const string DossierCarbonyles = "Carbonyles";
        public const string DossierBio = "Bio";
        public const string DossierAlcanes = "Alcanes";
        public const string DossierAlcanesCycliques = "Alcanes_cycliques";
        public const string DossierAlcenes = "Alcenes";
        public const string DossierAlcynes = "Alcynes";
        public const string DossierAromatiques = "Aromatiques";
        public const string DossierAromatiquesPolycycliques = "Aromatiques_polycycliques";
        public const string DossierHeteroaromatiques = "Heteroaromatiques";
        public const string DossierHalogenoalcanes = "Halogenoalcanes";
        public const string DossierEthers = "Ethers";
        public const string DossierAlcools = "Alcools";
        public const string DossierAldehydes = "Aldehydes";
        public const string DossierCetones = "Cetones";
        public const string DossierAcidesGras = "Acides_gras";
        public const string DossierAmines = "Amines";
        public const string DossierAcidesAmines = "Acides_amines";
        public const string DossierAcidesCarboxyliques = "Acides_carboxyliques";
        public const string DossierAnhydrideAcides = "Anhydrides_acides";
        public const string DossierEsters = "Esters";
        public const string DossierAmides = "Amides";
        public const string DossierNitriles = "Nitriles";
        public const string DossierNitroalcanes = "Nitroalcanes";
        public const string DossierDerivesSoufres = "Derives_soufres";
        public const string DossierComposesPolycycliques = "Composes_polycycliques";
        public const string DossierBasesNucleiques = "Bases_nucleiques";
        public const string DossierDrogues = "Drogues";
        public const string DossierHydrateCarbone = "Hydrates_carbone";
        public const string DossierMacrocycles = "Macrocycles";
        public const string DossierPeptides = "Peptides";
        public const string DossierProduitsNaturels = "Produits_naturels";
        public const string DossierChlorureAcides = "Chlorure_acides";
        public const string DossierIons = "Ions";
        public const string DossierDiatomiques = "Diatomiques";
        public const string DossierMine = "Chimie minérale";
        public const string DossierFragments = "Fragments";
        public const string DossierComplexes = "Organométalliques";
        public const string DossierExperimental = "Experimental";
        public const string DossierIR = "IR";
        public const string DossierRMN = "RMN";
        public const string DossierUV = "UV";
        public const string DossierCycles = "Cycles";
        public const string DossierOF = "Comparaison réactivité";
        public const string DossierEpotCR = "Epot-CR";
        public const string DossierConformations = "Conformations";
        public const string DossierInorganique = "Inorganique";
        public const string DossierOrganique = "Organique";
        public const string DossierPDF = "PDF";
        public const string DossierImage = "Images";

        /// <summary>
        /// Further table names, grouped separately from the list above but used the same way.
        /// </summary>
        public const string TableCycle = "TableCycle";
        public const string TableStepCycle = "TableStepCycle";
        public const string TableOrbitalesFrontieres = "TableOrbitalesFrontieres";
        public const string TableHBCplx = "TableHBCplx";
        public const string TableHBPcpt = "TableHBPcpt";
        public const string TableThermoData = "TableThermoData";
        public const string TableThermoDataEntry = "TableThermoDataEntry";

        private static void constructTableProprietesPhysiques()
        {
        }

        /// <summary>
        /// Deletes the existing rows but keeps the table, so the current schema must already have
        /// every column listed in dataProprietesPhysiques. The error count returned by the file
        /// step is discarded.
        /// </summary>
        private static void prepareDBProprietesPhysiques()
        {
            clearProprietesPhysiques();
            prepareProprietesPhysiquesFile();
        }

        private static void clearProprietesPhysiques()
        {
            delete(TableProprietesPhysiques);
        }

        /// <summary>
        /// Returns the number of CSV rows that failed to insert, or -1 when the file cannot be
        /// opened or read, or when any exception escapes parsing.
        /// </summary>
        private static int prepareProprietesPhysiquesFile()
        {
            int nbError = 0;
            var fileStr = "";
            var filePath = Path.Combine(Global.CheminDataBases, "ProprietesPhysiques.csv");
            try
            {
                //Lecture entier du fichier.
                using (var sr = new StreamReader(filePath))
                {
                    fileStr = sr.ReadToEnd();
                }
                // Parse
                nbError = parseProprietesPhysiques(fileStr);
            }
            catch
            {
                // -1 is kept apart from a row count so that a caller can tell a missing or
                // unreadable file from a file with bad rows.
                nbError = -1;
            }
            return nbError;
        }

        /// <summary>
        /// Fonction recuparatn les donnees du csv
        /// </summary>
        /// <param name="fileStr">le fichier csv</param>
        /// <returns>nombre d'erreurs detectees</returns>
        private static int parseProprietesPhysiques(string fileStr)
        {
            int nbError = 0;
            // Normalizes line endings before splitting: "a;b\r\nc" becomes "a;b\n\nc" and then
            // "a;b\nc". Replace makes only one pass, so "\r\n\r\n" ends up as "\n\n", and
            // RemoveEmptyEntries then drops the blank entry that is left.
            fileStr = fileStr.Replace("\r", "\n");
            fileStr = fileStr.Replace("\t", "");
            fileStr = fileStr.Replace("\n\n", "\n");
            // Turns every period into a comma in every field, text as well as numbers, so "1.5" is
            // stored as "1,5".
            fileStr = fileStr.Replace(".", ",");
            string[] totalList = fileStr.Split(new Char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int cpt = 0;
            foreach (var item in totalList)
            {
                // Split keeps empty fields, so a value stays at its column index even when the
                // fields before it are blank.
                string[] dataList = item.Split(new Char[] { ';' });
                try
                {
                    // The first non-empty line is taken as the header row and is never inserted.
                    if (cpt > 0)
                        insertProprietesPhysiques(dataList);
                }
                catch
                {
                    // Only exceptions count as errors; the value returned by
                    // insertProprietesPhysiques is ignored.
                    nbError++;
                }
                cpt++;
            }
            return nbError;
        }

        private static int insertProprietesPhysiques(string[] data)
        {
            string query = "INSERT INTO TableProprietesPhysiques (";
            for (int i = 0; i < dataProprietesPhysiques.Count; i++)
            {
                query += dataProprietesPhysiques[i];
                if (i < dataProprietesPhysiques.Count - 1)
                {
                    query += ",";
                }
            }
            query += ") VALUES (";
            for (int i = 0; i < dataProprietesPhysiques.Count; i++)
            {
                query += "@" + dataProprietesPhysiques[i];
                if (i < dataProprietesPhysiques.Count - 1)
                {
                    query += ",";
                }
            }
            query += ")";
            StringCollection listeChamp = new StringCollection();
            foreach (string champ in dataProprietesPhysiques)
            {
                listeChamp.Add("@" + champ);
            }
            List<object> listeValeur = new List<object>();
            // The number of values comes from the CSV row, not from the column list, so the two
            // counts only line up when the row has exactly as many fields as there are columns.
            for (int i = 0; i < data.Count(); i++)
            {
                if (i == 0)
                {
                    // The first field must be an integer. Because periods have already become
                    // commas, "12" parses to 12 but "12.0", now "12,0", throws, and the caller
                    // counts the row as an error.
                    listeValeur.Add(Int32.Parse(data[i]));
                }
                else
                {
                    listeValeur.Add(data[i]);
                }
            }
            return executeNonQuery(query, listeChamp, listeValeur);
        }

        /// <summary>
        /// Construction du tableau molecularCrossReference.
        /// </summary>
        private static void constructMolecularCrossReference()
        {
            // Drops the table before creating it, so preparing this table always starts from a
            // fresh schema and loses any rows added earlier.
            executeNonQuery("DROP TABLE IF EXISTS TableMolecularCrossReference");

            // CAS is UNIQUE and NOT NULL, so SQLite refuses a second row with the same CAS. Name
            // is also NOT NULL.
            string query = @"
CREATE TABLE [TableMolecularCrossReference] (
[CAS] TEXT  UNIQUE NOT NULL,
[Name] TEXT  NOT NULL,
[Smiles] TEXT  NULL,
[InChiKey] TEXT  NULL,
[InChi] TEXT  NULL)";
            executeNonQuery(query);
        }

        /// <summary>
        /// Prepare la base de donnee des MolecularCrossReference.
        /// </summary>
        private static void prepareDBMolecularCrossReference()
        {
            // Rebuilds the table through drop and create rather than the row delete used by
            // clearMolecularCrossReference; the error count from the file step is discarded.
            constructMolecularCrossReference();
            prepareMolecularCrossReferenceFile();
        }

        private static void clearMolecularCrossReference()
        {
            delete(TableMolecularCrossReference);
        }

        /// <summary>
        /// Remplie la base de donnee des MolecularCrossReference en utilisant le fichier externe MolecularCrossReference.CSV.
        /// </summary>
        private static int prepareMolecularCrossReferenceFile()
        {
            int nbError = 0;
            var fileStr = "";
            var filePath = Path.Combine(Global.CheminDataBases, "MolecularCrossReference.csv");
            try
            {
                //Lecture entier du fichier.
                using (var sr = new StreamReader(filePath))
                {
                    fileStr = sr.ReadToEnd();
                }
                // Parse
                nbError = parseMolecularCrossReference(fileStr);
            }
            catch
            {
                nbError = -1;
            }
            return nbError;
        }

        /// <summary>
        /// Fonction recuparatn les donnees du csv
        /// </summary>
        /// <param name="fileStr">le fichier csv</param>
        /// <returns>nombre d'erreurs detectees</returns>
        private static int parseMolecularCrossReference(string fileStr)
        {
            int nbError = 0;
            // Same line normalization as the other parsers, but periods are left alone here, so
            // SMILES and InChI strings keep their '.' characters.
            fileStr = fileStr.Replace("\r", "\n");
            fileStr = fileStr.Replace("\t", "");
            fileStr = fileStr.Replace("\n\n", "\n");
            string[] totalList = fileStr.Split(new Char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in totalList)
            {
                // Keep the empty strings so that each value stays in its column
                string[] dataList = item.Split(new Char[] { ';' });
                try
                {
                    // Every line is inserted, including a first line that holds column titles. The
                    // expected column order is CAS;Smiles;Name;InChiKey;InChi, because field 1
                    // goes to the smiles parameter and field 2 to name. A line with fewer than
                    // five fields throws and is counted, and fields past the fifth are ignored.
                    insertMolecularCrossReference(dataList[0], dataList[1], dataList[2],
                        dataList[3], dataList[4]);
                }
                catch
                {
                    nbError++;
                }
            }
            return nbError;
        }

        /// <summary>
        /// Takes smiles before name, and the value list below puts them back into the column order
        /// of the INSERT.
        /// </summary>
        private static int insertMolecularCrossReference(string cas, string smiles,
            string name, string inchikey, string inchi)
        {
            string query = "INSERT INTO TableMolecularCrossReference (CAS, Name, Smiles, InChiKey, InChi) VALUES " +
                "(@CAS, @Name, @Smiles, @InChiKey, @InChi)";
            // Parameter names and values are matched by position, so "@Name" must sit at the same
            // index as name in the value list. A change to one list has to be made in the other as
            // well.
            var MolecularCrossReferenceChamps = new StringCollection { "@CAS", "@Name", "@Smiles", "@InChiKey", "@InChi" };
            var MolecularCrossReferenceData = new List<object> { cas, name, smiles, inchikey, inchi };

            return executeNonQuery(query, MolecularCrossReferenceChamps, MolecularCrossReferenceData);
        }

        /// <summary>
        /// Construction du tableau corps pur.
        /// </summary>
        private static void constructTableCorpsPur()
        {
        }

        /// <summary>
        /// Efface le contenu de la table des corps purs.
        /// </summary>
        private static void clearDBCorpsPur()
        {
            delete(TableCorpsPur);
        }

        /// <summary>
        /// Empties TableCorpsPur, then loads BaseCorpsPur.csv. Returns the summed error count from
        /// parsing, or -1 if the file cannot be read.
        /// </summary>
        private static int prepareDBCorpsPur()
        {
            clearDBCorpsPur();
            int nbError = 0;
            var fileStr = "";
            var filePath = Path.Combine(Global.CheminDataBases, "BaseCorpsPur.csv");
            try
            {
                //Lecture entier du fichier.
                using (var sr = new StreamReader(filePath))
                {
                    fileStr = sr.ReadToEnd();
                }

                // Parse
                nbError = parseCorpsPur(fileStr);
            }
            catch
            {
                nbError = -1;
            }
            return nbError;
        }

        /// <summary>
        /// Reads an optional numeric column and returns 0.0 when the row is too short or the field
        /// is empty. With 21 fields, champ 22 gives 0.0; a field that is present but not a valid
        /// number still throws, which the caller counts.
        /// </summary>
        private static double getDouble(string[] data, int champ)
        {
            if (data.Count() <= champ) return 0.0;
            if (!String.IsNullOrEmpty(data[champ])) return Double.Parse(data[champ]);
            return 0.0;
        }

        /// <summary>
        /// Fonction recuparatn les donnees du csv
        /// </summary>
        /// <param name="fileStr">le fichier csv</param>
        /// <returns>nombre d'erreurs detectees</returns>
        private static int parseCorpsPur(string fileStr)
        {
            int nbError = 0;
            fileStr = fileStr.Replace("\r", "\n");
            fileStr = fileStr.Replace("\t", "");
            fileStr = fileStr.Replace("\n\n", "\n");
            // Periods become commas before Double.Parse runs with the current culture, so "373.15"
            // becomes "373,15". It is read as a decimal only when the current culture uses a comma
            // as its decimal separator.
            fileStr = fileStr.Replace(".", ",");
            string[] totalList = fileStr.Split(new Char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in totalList)
            {
                // Column layout: 0 vapour-pressure formula kind, 1 name, 2 CAS, 3 formula, 4–12
                // molar mass through dipole moment, 13–17 coefficients A–E, 18–19 TMin and TMax,
                // 20 normal boiling temperature, 21 UNIFAC groups and 22 HVap_A.
                string[] dataList = item.Split(new Char[] { ';' });
                // Rows whose first field is exactly "Info" are skipped. The match is exact and
                // case-sensitive, so any other first line is parsed as data.
                if (dataList[0] != "Info")
                {
                    // A missing column or an unparsable number anywhere in the row throws. The
                    // whole row is then skipped and counted once; in the Antoine branch, columns
                    // 20–22 are optional and do not throw when missing.
                    try
                    {
                        // Antoine rows store only A, B and C, with the critical, formation and
                        // dipole columns 4–12 and the coefficients D and E saved as 0. Columns
                        // 20–22 are optional there. Every other row must supply columns 4–21, and
                        // only column 22 is optional. In both cases the value returned by
                        // insertCorpsPur is added to the total as it is.
                        if (dataList[0].Contains("Antoine"))
                        {
                            // cas de l'equation d'Antoine
                            nbError += insertCorpsPur(dataList[1], dataList[2], dataList[3],
                                0, 0, 0, 0, 0, 0, 0, 0, 0,
                                dataList[0], Double.Parse(dataList[13]), Double.Parse(dataList[14]), Double.Parse(dataList[15]), 0, 0,
                                Double.Parse(dataList[18]), Double.Parse(dataList[19]), getDouble(dataList, 20), dataList.Length > 21 ? dataList[21] : "",
                                getDouble(dataList, 22));
                        }
                        else
                        {
                            // cas de l'equation traditionnelle
                            nbError += insertCorpsPur(dataList[1], dataList[2], dataList[3],
                                Double.Parse(dataList[4]), Double.Parse(dataList[5]), Double.Parse(dataList[6]), Double.Parse(dataList[7]), Double.Parse(dataList[8]),
                                Double.Parse(dataList[9]), Double.Parse(dataList[10]), Double.Parse(dataList[11]), Double.Parse(dataList[12]),
                                dataList[0], Double.Parse(dataList[13]), Double.Parse(dataList[14]), Double.Parse(dataList[15]), Double.Parse(dataList[16]), Double.Parse(dataList[17]),
                                Double.Parse(dataList[18]), Double.Parse(dataList[19]), Double.Parse(dataList[20]), dataList[21],
                                getDouble(dataList, 22));
                        }
                    }
                    catch
                    {
                        // Counts one error for the exception; whatever the failed insert call
                        // would have returned is not added.
                        nbError++;
                    }
                }
            }
            return nbError;
        }

        /// <summary>
        /// insertion d'un corps pur dans la base
        /// </summary>
        private static int insertCorpsPur(string Nom, string CAS, string Formule, double MasseMolaire, double TemperatureCritique,
            double PressionCritique, double VolumeCritique, double CristalCompressibility, double EntropieFormation_25C, double EnthalpieFormation_25C,
            double EnthalpieLibreFormation_25C, double MomentDipolaire, string LnPVap_Formule, double LnPVap_A, double LnPVap_B, double LnPVap_C, double LnPVap_D, double LnPVap_E, double LnPVap_TMin, double LnPVap_TMax,
            double TEbNormale, string UnifacGroups = "", double hVap_A = 0.0)
        {
            // The 23 column names, in the order the value list below must follow. UnifacGroups
            // defaults to "" and HVap_A to 0.0 when the caller leaves them out.
            StringCollection compChamp = new StringCollection { "Nom", "CAS", "Formule", "MasseMolaire",
                "TemperatureCritique", "PressionCritique", "VolumeCritique", "CristalCompressibility", "EntropieFormation_25C", "EnthalpieFormation_25C",
                "EnthalpieLibreFormation_25C", "MomentDipolaire", "LnPVap_Formule", "LnPVap_A", "LnPVap_B", "LnPVap_C", "LnPVap_D", "LnPVap_E", "LnPVap_TMin",
                "LnPVap_TMax", "TEbNormale", "UnifacGroups", "HVap_A" };
            // Produces "INSERT INTO TableCorpsPur (Nom, CAS, …, HVap_A) VALUES (@Nom, @CAS, …,
            // @HVap_A)" from the same list, so the columns and placeholders always match.
            string query = "INSERT INTO TableCorpsPur (";
            for (int i = 0; i < compChamp.Count; i++)
            {
                query += compChamp[i];
                if (i < compChamp.Count - 1)
                {
                    query += ", ";
                }
            }
            query += ") VALUES (";
            for (int i = 0; i < compChamp.Count; i++)
            {
                query += "@" + compChamp[i];
                if (i < compChamp.Count - 1) query += ", ";
            }
            query += ")";
            StringCollection listeChamp = new StringCollection();
            foreach (string champ in compChamp)
            {
                listeChamp.Add("@" + champ);
            }

            // Must list the arguments in the same order as compChamp, because executeNonQuery
            // pairs each "@" name with the value at the same index.
            var listeValeur = new List<object> { Nom, CAS, Formule, MasseMolaire, TemperatureCritique, PressionCritique,
            VolumeCritique, CristalCompressibility, EntropieFormation_25C, EnthalpieFormation_25C, EnthalpieLibreFormation_25C, MomentDipolaire, LnPVap_Formule,
            LnPVap_A, LnPVap_B, LnPVap_C, LnPVap_D, LnPVap_E, LnPVap_TMin, LnPVap_TMax, TEbNormale, UnifacGroups, hVap_A };
            return executeNonQuery(query, listeChamp, listeValeur);
        }

        /// <summary>
        /// Returns the stored fields of the first row whose Nom equals name, as strings in a fixed
        /// order, or an empty collection when no row matches.
        /// </summary>
        public static StringCollection CorpsPurByName(string name)
        {
            DataTable dt = new DataTable();
            StringCollection output = new StringCollection();
            using (SQLiteConnection cn = new SQLiteConnection(ConnectionString))
            {
                // The name is bound as a parameter, so quotes or other SQL characters in it are
                // matched literally.
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM TableCorpsPur WHERE Nom = @param", cn);
                cmd.Parameters.AddWithValue("@param", name);
                using (var da = new SQLiteDataAdapter(cmd))
                {
                    // The connection is never opened here; the data adapter's Fill opens it for
                    // the query and closes it afterwards.
                    da.Fill(dt);
                }
                // No match, or a first row flagged with errors, gives an empty collection, so
                // callers must check Count before reading by index.
                if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
                {
                    return output;
                }
                // When several rows share the same name, only the first one returned is used.
                var dr = dt.Rows[0];
                // Returns 22 fields, without HVap_A. Callers read them by position, so this order
                // must not change, and a NULL column comes back as "" through DBNull.ToString.
                string[] listChamps = new string[] { "Nom", "CAS", "Formule", "MasseMolaire", "TemperatureCritique", "PressionCritique",
                    "VolumeCritique", "CristalCompressibility", "EntropieFormation_25C", "EnthalpieFormation_25C", "EnthalpieLibreFormation_25C",
                    "MomentDipolaire", "LnPVap_Formule", "LnPVap_A", "LnPVap_B", "LnPVap_C", "LnPVap_D", "LnPVap_E", "LnPVap_TMin", "LnPVap_TMax",
                    "TEbNormale", "UnifacGroups" };
                foreach (string item in listChamps)
                {
                    output.Add(dr[item].ToString());
                }
            }

            return output;
        }

        /// <summary>
        /// Lists the Nom of each row whose UnifacGroups column is not NULL.
        /// </summary>
        public static StringCollection ListeCorpsPurUnifac()
        {
            StringCollection output = new StringCollection();
            // Rows inserted through insertCorpsPur always get a string, at worst "", so they pass
            // this filter even when they have no UNIFAC groups.
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT Nom FROM TableCorpsPur WHERE UnifacGroups IS NOT NULL"))
            {
                using (SQLiteConnection cn = new SQLiteConnection(ConnectionString))
                {
                    // Opened explicitly and closed when the using block ends.
                    cn.Open();
                    cmd.Connection = cn;
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    {
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Rows flagged with errors are left out.
                            if (!dr.HasErrors)
                            {
                                output.Add((string)dr["Nom"]);
                            }
                        }
                    }
                }
            }
            return output;
        }

        private static void constructDBBarriereRotation()
        {
        }

        /// <summary>
        /// Empties TableBarriereRotation, then loads each file in the BarrieresRotation folder
        /// under Global.CheminDataSource as one entry. The file name gives the title and the file
        /// text gives the definition.
        /// </summary>
        private static void prepareDBBarriereRotation()
        {
            clearDBBarriereRotation();

            var dataFolder = Path.Combine(Global.CheminDataSource, "BarrieresRotation");
            var dir = new DirectoryInfo(@dataFolder);
            // Only the top folder is read. A missing folder throws here, outside the per-file try,
            // so the exception reaches the caller after the table has already been emptied.
            IEnumerable<FileInfo> files = dir.EnumerateFiles();
            foreach (var item in files)
            {
                var filename = item.ToString();
                var filepath = Path.Combine(dataFolder, filename);
                try
                {
                    // Removes every occurrence of the extension text, then all remaining periods.
                    // "Ethane.1.txt" becomes "Ethane.1" and then "Ethane1", so two files can end
                    // up with the same title.
                    filename = filename.Replace(item.Extension, "");
                    filename = filename.Replace(".", "");
                    var content = new StreamReader(filepath).ReadToEnd();
                    // Only Titre and BarriereRotationDef are set. Because Add inserts or updates
                    // by title, a later file with a title already seen overwrites the earlier
                    // entry, and any failure in a single file skips that file silently.
                    ChimPackPro.DataBase.ChimPackDB.Add(new BarriereRotationEntryDB()
                    {
                        Titre = filename,
                        BarriereRotationDef = content,
                    });
                }
                catch
                {
                }
            }
        }

        private static void updateDBBarriereRotation()
        {
        }

        /// <summary>
        /// Efface le contenu de la table des barrières de rotation.
        /// </summary>
        private static void clearDBBarriereRotation()
        {
            delete(TableBarriereRotation);
        }

        /// <summary>
        /// Ajoute un élément dans la table des barrières de rotation si l'information n'existe pas déjà, sinon le met à jour.
        /// </summary>
        /// <param name="entry">La barrière de rotation à enregistrer.</param>
        public static bool Add(TelbeTra.BarriereRotationEntryDB entry)
        {
            // existe returns a negative value when no row has this title; otherwise the returned
            // value is used as the Idx of the row to update.
            int idx = existe(TableBarriereRotation, "Titre", entry.Titre);
            if (idx < 0)
                insert(entry);
            else
                modif(idx, entry);
            // Success is read from the shared DbError value, not from the return value of insert
            // or modif.
            return (DbError == DBERROR.AUCUNE);
        }

        /// <summary>
        /// Inserts the six fields, matching parameter names and values by position.
        /// </summary>
        private static int insert(BarriereRotationEntryDB entry)
        {
            var query = "INSERT INTO TableBarriereRotation (Titre, Dossier, Auteur," +
                " Info, CAS, BarriereRotationDef) VALUES" +
                "(@Titre, @Dossier, @Auteur, @Info, @CAS, @BarriereRotationDef)";

            var barrieredRotationsChamp = new StringCollection
                    {"@Titre", "@Dossier", "@Auteur", "@Info", "@CAS", "@BarriereRotationDef" };
            var barrieredRotationData = new List<object> { entry.Titre, entry.Dossier, entry.Auteur,
                                                        entry.Info, entry.CAS, entry.BarriereRotationDef };
            return executeNonQuery(query, barrieredRotationsChamp, barrieredRotationData);
        }

        private static void modif(int idx, TelbeTra.BarriereRotationEntryDB entry)
        {
            // Also rewrites Titre and every other field, so any field the entry leaves empty
            // overwrites the stored value. The row is chosen by Idx, not by title.
            string query = "UPDATE TableBarriereRotation SET Titre = @Titre, " +
                "Dossier = @Dossier, Auteur = @Auteur, Info = @Info, " +
                "CAS = @CAS, BarriereRotationDef = @BarriereRotationDef WHERE Idx = @idx";

            // "@idx" comes first in both lists. The order of placeholders in the SQL does not
            // matter, but names and values must stay aligned.
            var barrieredRotationsChamp = new StringCollection
                { "@idx", "@Titre", "@Dossier", "@Auteur", "@Info", "@CAS", "@BarriereRotationDef" };
            var barrieredRotationData = new List<object> { idx, entry.Titre, entry.Dossier,
                entry.Auteur, entry.Info, entry.CAS, entry.BarriereRotationDef };
            // The result of executeNonQuery is not returned; Add checks DbError afterwards
            // instead.
            executeNonQuery(query, barrieredRotationsChamp, barrieredRotationData);
        }

        /// <summary>
        /// Looks up the first row whose Titre matches and converts it with
        /// RecupereBarriereRotation. Returns null when nothing matches or the first row is flagged
        /// with errors.
        /// </summary>
        public static BarriereRotationEntryDB BarriereRotationByTitre(string titre)
        {
            DataTable dt = executeQuery(TableBarriereRotation, "Titre", titre);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
            {
                return null;
            }
            return TelbeTra.BarriereRotationDB.RecupereBarriereRotation(dt.Rows[0]);
        }

        private static void constructDBBigThermo()
        {
        }
    }
}
