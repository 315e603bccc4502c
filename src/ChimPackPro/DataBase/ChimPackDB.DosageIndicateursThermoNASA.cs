using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Collections.Specialized;

using DataBase;
using JalteNex;
using ChimSol;
using Thermo;

namespace ChimPackPro.DataBase
{
    /// <summary>
    /// Classe statique permettant d'accéder à des éléments d'une base de données
    /// </summary>
    public static partial class ChimPackDB
    {
        // **************************************
        // DB Titrages
        // **************************************

        // préparation de la table à partir des titrages prédéfinis dans le code
        private static void prepareDBDosage()
        {
            // The table is emptied first because createAndAddD inserts without checking titles.
            // Reseeding without clearing would duplicate every preset.
            clearDBDosage();

            // Dosages classiques
            createAndAddD("Dosage d'un acide fort", DossierDosageAcide, TypeDosage.NOTREDOX, "100#HCl#0,01", "20#NaOH#0,1");
            createAndAddD("Dosage CH3COOH par NaOH", DossierDosageAcide, TypeDosage.NOTREDOX, "100#CH3COOH#0,01", "20#NaOH#0,1");
            createAndAddD("Dosage CH3COOH par OH-", DossierDosageAcide, TypeDosage.NOTREDOX, "100#CH3COOH#0,01", "20#OH-#0,1");
            createAndAddD("Dosage NH4Cl par NaOH", DossierDosageAcide, TypeDosage.NOTREDOX, "100#NH4Cl#0,01", "20#NaOH#0,1");
            createAndAddD("Dosage NH4+ par OH-", DossierDosageAcide, TypeDosage.NOTREDOX, "100#(NH4)+#0,01", "20#OH-#0,1");
            createAndAddD("Dosage H3PO4 par OH-", DossierDosageAcide, TypeDosage.NOTREDOX, "100#H3PO4#0,01", "50#OH-#0,1");

            // This beaker holds three species in 100 of volume.
            createAndAddD("Dosage d'un mélange d'acide", DossierDosageAcide, TypeDosage.NOTREDOX, "100#H+#0,015#CH3COOH#0,01#(NH4)+#0,025", "30#OH-#0,2");
            createAndAddD("Dosage d'un mélange d'halogénure", DossierDosageCplx, TypeDosage.NOTREDOX, "100#Cl-#0,0#I-#0,02", "25#Ag+#0,2");
            createAndAddD("Dosage d'un mélange H+, Al3+", DossierDosageCplx, TypeDosage.NOTREDOX, "100#H+#0,01#Al3+#0,01", "25#OH-#0,5");

            // The last three arguments are the exercise statement, the answer and the Cache code.
            // A non-empty statement marks the row as an exercise.
            createAndAddD("Dosage d'un mélange d'acide (exo)", DossierDosageAcide, TypeDosage.NOTREDOX, "100#H+#0,015#CH3COOH#0,01#(NH4)+#0,025", "25#OH-#0,2", "C'est quoi la concentration ?", "H+ = 0,15 - CH3COOH : = 0.01 et (NH4)+ = 0,025", "CB");
            createAndAddD("Dosage d'un mélange d'halogénure (exo)", DossierDosageCplx, TypeDosage.NOTREDOX, "100#Cl-#0,0#I-#0,02", "25#Ag+#0,2", "C'est quoi la concentration ?", "je m'en fiche", "C");
            createAndAddD("Dosage d'un mélange H+, Al3+ (exo)", DossierDosageCplx, TypeDosage.NOTREDOX, "100#H+#0,01#Al3+#0,01", "25#OH-#0,5", "C'est quoi la concentration ?", "je m'en fiche", "CK");
            createAndAddD("Dosage H3PO4 par OH- (exo)", DossierDosageAcide, TypeDosage.NOTREDOX, "100#H3PO4#0,01", "50#OH-#0,1", "Que vaut C et les pKa ?", "0.01 et 2 ; 7 ; 10", "CK");

            createAndAddD("Test I2 thiosulfate", DossierDosageRedox, TypeDosage.REDOX, "100#I2#0,01", "20#(S2O3)2-#0,2");
            createAndAddD("Test I2 thiosulfate (bis)", DossierDosageRedox, TypeDosage.REDOX, "100#I2#0,01", "20#(S2O3)2-#0,2");
            createAndAddD("Test Fe2+ permanganate", DossierDosageRedox, TypeDosage.REDOX, "100#Fe2+#0,01#H+#1", "20#(MnO4)-#0,2");
            createAndAddD("Test Fe2+ permanganate (bis)", DossierDosageRedox, TypeDosage.REDOX, "100#Fe2+#0,011#H+#1", "20#(MnO4)-#0,2");
            createAndAddD("Test iodure iodate H+", DossierDosageRedox, TypeDosage.REDOX, "100#I-#0,01#(IO3)-#0,01", "20#H+#0,1");
            createAndAddD("Test iodure iodate H+ (bis)", DossierDosageRedox, TypeDosage.REDOX, "100#I-#0,01#(IO3)-#0,01", "20#H+#0,1");
            createAndAddD("Test Cu2+ Zn", DossierDosageRedox, TypeDosage.REDOX, "100#Zn#0,001", "20#Cu2+#0,1");
            createAndAddD("Test Cu2+ Zn (bis)", DossierDosageRedox, TypeDosage.REDOX, "100#Zn#0,001", "20#Cu2+#0,1");
            createAndAddD("Test électrode chlorure d'argent", DossierDosageRedox, TypeDosage.REDOX, "100#Ag#1#Ag+#0,1", "20#Cl-#0,1");
            createAndAddD("Test électrode chlorure d'argent (bis)", DossierDosageRedox, TypeDosage.REDOX, "100#Ag#1#Ag+#0,1", "20#Cl-#0,1");
            createAndAddD("Test iodure iodate H+ (ter)", DossierDosageRedox, TypeDosage.REDOX, "100#I-#0,1#(IO3)-#0,01", "20#H+#1");
        }

        private static void createAndAddD(string titre, string dossier, TypeDosage typeDosage, string becher, string burette, string enonce = "", string reponse = "", string cache = "")
        {
            // This bypasses Add, so no title lookup is done. Uniqueness depends on the prior
            // clear.
            insert(new Dosage(titre, dossier, typeDosage, becher, burette) { EnonceExercice = enonce, ReponseExercice = reponse, Cache = cache });
        }

        // Mise à jour
        private static void updateDBDosage()
        { }

        // Suppression
        private static void clearDBDosage()
        {
            ChimPackDB.delete(TableDosage);
        }

        // construction de la table si celle-ci n'existe pas
        private static void constructDosage()
        { }

        /// <summary>
        /// Mise à jour d'un dosage dans la table (Titre existe => UPDATE, titre n'existe pas => INSERT)
        /// </summary>
        /// <param name="entry"></param>
        public static bool Add(Dosage entry)
        {
            // Dosage entries are keyed by title. existe gives a negative value when the title is
            // absent.
            int idx = existe(TableDosage, entry.Titre);

            // si il n'existe pas => INSERT
            if (idx < 0)
                insert(entry);
            // sinon on l'update !
            else
                modif(idx, entry);

            // The result reflects DbError after the insert or update, not the rows affected.
            return (DbError == DBERROR.AUCUNE);
        }

        // Insésertion dans la base
        private static int insert(Dosage entry)
        {
            // prépare la requète
            string request = "INSERT INTO TableDosage (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, Grandeur, BecherListe, BuretteListe, Affichage) VALUES"
                + "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @Grandeur, @BecherListe, @BuretteListe, @Affichage)";
            // Names are matched to values by position. This list and the value list below must
            // keep the same order and length.
            StringCollection sc = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Grandeur", "@BecherListe", "@BuretteListe", "@Affichage" };

            // prépare les paramètres
            List<Object> l = new List<object>() {
                        entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
                        entry.TypeDosage, entry.CollectionBecherListe, entry.CollectionBuretteListe, entry.CollectionAffichage };

            return (executeNonQuery(request, sc, l));
        }

        // modif d'un enregistrement existant dans la table
        private static void modif(int idx, Dosage entry)
        {
            // prépare la requète
            string request = "UPDATE TableDosage SET Titre = @Titre, Dossier = @Dossier, Auteur = @Auteur, Version = @Version, Info = @Info, FlagExercice = @FlagExercice, EnonceExercice = @EnonceExercice, ReponseExercice = @ReponseExercice, Cache = @Cache, Grandeur = @Grandeur, BecherListe = @BecherListe, BuretteListe = @BuretteListe, Affichage = @Affichage WHERE Idx = @idx";

            // prépare les paramètres
            StringCollection sc = new StringCollection() { "@idx", "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", "@Grandeur", "@BecherListe", "@BuretteListe", "@Affichage" };

            // prépare les paramètres
            List<Object> l = new List<object>() {
                        idx, entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !string.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache,
                        entry.TypeDosage, entry.CollectionBecherListe, entry.CollectionBuretteListe, entry.CollectionAffichage };

            executeNonQuery(request, sc, l);
        }

        // Sélectionne la dosage correspondant à un titre
        public static Dosage DosageByTitre(string titre)
        {
            DataTable dt = executeQuery(TableDosage, "Titre", titre); ;
            // Only the first matching row is used. If a title appears twice, later rows are
            // ignored.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
                return null;

            return ChimSolDB.RecupereDosage(dt.Rows[0]);
        }

        // **************************************
        // DB Indicateurs
        // **************************************

        // construction de la table si celle-ci n'existe pas
        private static void constructDBIndicateurs()
        { }

        // préparation de la table à partir des indicateurs prédéfinis dans le code
        private static void prepareDBIndicateurs()
        {
            // The table is emptied first because createAndAddI inserts without checking names.
            clearDBIndicateurs();

            // Colours are three '#'-separated components. The limits 8.0 to 9.9 bound the change
            // zone, and 9.6 is the change value.
            createAndAddI(INDICATEUR.ACIDE, "Phénol-phtaléine", "255#240#252", "254#171#230", "Incolore", "Rouge", 8.0, 9.9, 9.6);
            createAndAddI(INDICATEUR.ACIDE, "Hélianthine", "255#149#149", "254#208#146", "Rouge", "Jaune orangé", 3.1, 4.4, 3.7);
            createAndAddI(INDICATEUR.ACIDE, "Bleu de bromothymol", "250#254#199", "218#254#239", "Jaune", "Bleu", 6.0, 7.6, 7.0);
            createAndAddI(INDICATEUR.ACIDE, "Bleu de bromophénol", "253#255#174", "131#198#252", "Jaune", "Bleu", 3.0, 4.6, 4.2);
            createAndAddI(INDICATEUR.ACIDE, "Vert de bromocrésol", "253#255#174", "136#247#233", "Jaune", "Bleu", 3.8, 5.4, 4.7);
            createAndAddI(INDICATEUR.ACIDE, "Rouge de méthyle", "252#180#177", "255#242#170", "Rouge", "Jaune", 4.2, 6.2, 5.1);

            // Redox indicators use one potential for both limits and the change value, here 1.06.
            createAndAddI(INDICATEUR.REDOX, "Phénantroline fer(II)", "255#149#149", "218#254#239", "Rouge", "Bleu pâle", 1.06, 1.06, 1.06);
            createAndAddI(INDICATEUR.REDOX, "Empois d'amidon", "255#240#252", "218#254#239", "Incolore", "Bleu", 0.53, 0.53, 0.53);
            createAndAddI(INDICATEUR.REDOX, "Diphénylaminosulfonate de sodium", "255#240#252", "22#0#254", "Incolore", "Violette", 0.84, 0.84, 0.84);
        }

        private static void createAndAddI(INDICATEUR type, string titre, string couleurMin, string couleurMax, string nomMin, string nommax, double valeurLimiteMin, double valeurLimiteMax, double valeurVirage, int especeID = -1)
        {
            // The Idx is passed as 0. A new row takes its key from the table on insert.
            insert(new Indicateur(0, type, titre, JalteNex.Util.ColorFromString(couleurMin), JalteNex.Util.ColorFromString(couleurMax), nomMin, nommax, valeurLimiteMin, valeurLimiteMax, valeurVirage, especeID));
        }

        // Mise à jour
        private static void updateDBIndicateurs()
        { }

        // Suppression
        private static void clearDBIndicateurs()
        {
            ChimPackDB.delete(TableIndicateurs);
        }

        // construction de la table si celle-ci n'existe pas
        private static void constructIndicateurs()
        { }

        /// <summary>
        /// Mise à jour d'un indicateur dans la table (Titre existe => UPDATE, titre n'existe pas => INSERT)
        /// </summary>
        /// <param name="entry"></param>
        public static bool Add(Indicateur entry)
        {
            // Indicator entries are keyed by Nom, which is written to the Titre column that
            // IndicateurByTitre searches.
            int idx = existe(TableIndicateurs, entry.Nom);

            // si il n'existe pas => INSERT
            if (idx < 0)
                insert(entry);
            // sinon on l'update !
            else
                modif(idx, entry);

            // The result reflects DbError after the insert or update, not the rows affected.
            return (DbError == DBERROR.AUCUNE);
        }

        // Insésertion dans la base
        private static int insert(Indicateur entry)
        {
            // prépare la requète
            string request = "INSERT INTO TableIndicateurs (Titre, Nature, CouleurBas, CouleurHaut, CouleurNameBas, CouleurNameHaut, ValeurLimiteBas, ValeurLimiteHaut, ValeurVirage, EspeceID) VALUES"
                + "(@Titre, @Nature, @CouleurBas, @CouleurHaut, @CouleurNameBas, @CouleurNameHaut, @ValeurLimiteBas, @ValeurLimiteHaut, @ValeurVirage, @EspeceID)";
            // Names are matched to values by position. This list and the value list below must
            // keep the same order and length.
            StringCollection sc = new StringCollection() { "@Titre", "@Nature", "@CouleurBas", "@CouleurHaut", "@CouleurNameBas", "@CouleurNameHaut", "@ValeurLimiteBas", "@ValeurLimiteHaut", "@ValeurVirage", "@EspeceID" };

            // prépare les paramètres
            List<Object> l = new List<object>() { entry.Nom, (int)entry.Nature, JalteNex.Util.ColorToString(entry.CouleurBas), JalteNex.Util.ColorToString(entry.CouleurHaut), entry.CouleurNameBas, entry.CouleurNameHaut, entry.ValeurLimiteBas, entry.ValeurLimiteHaut, entry.ValeurVirage, entry.EspeceID };

            return (executeNonQuery(request, sc, l));
        }

        // modif d'un enregistrement existant dans la table
        private static void modif(int idx, Indicateur entry)
        {
            // prépare la requète
            string request = "UPDATE TableIndicateurs SET Titre = @Titre, Nature = @Nature, CouleurBas = @CouleurBas, CouleurHaut = @CouleurHaut, CouleurNameBas = @CouleurNameBas, CouleurNameHaut = @CouleurNameHaut, ValeurLimiteBas = @ValeurLimiteBas, ValeurLimiteHaut = @ValeurLimiteHaut, ValeurVirage = @ValeurVirage, EspeceID = @EspeceID WHERE Idx = @idx";

            // prépare les paramètres
            StringCollection sc = new StringCollection() { "@idx", "@Titre", "@Nature", "@CouleurBas", "@CouleurHaut", "@CouleurNameBas", "@CouleurNameHaut", "@ValeurLimiteBas", "@ValeurLimiteHaut", "@ValeurVirage", "@EspeceID" };

            // prépare les paramètres
            List<Object> l = new List<object>() {
                        idx, entry.Nom, (int)entry.Nature, JalteNex.Util.ColorToString(entry.CouleurBas), JalteNex.Util.ColorToString(entry.CouleurHaut), entry.CouleurNameBas, entry.CouleurNameHaut, entry.ValeurLimiteBas, entry.ValeurLimiteHaut, entry.ValeurVirage, entry.EspeceID };

            executeNonQuery(request, sc, l);
        }

        // Sélectionne l'indicateur correspondant à un titre
        public static Indicateur IndicateurByTitre(string titre)
        {
            DataTable dt = executeQuery(TableIndicateurs, "Titre", titre); ;
            // Only the first matching row is used. If a title appears twice, later rows are
            // ignored.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
                return null;

            return ChimSolDB.RecupereIndicateur(dt.Rows[0]);
        }



        // **************************************
        // DB ThermoNASA
        // **************************************

        // construction de la table si celle-ci n'existe pas
        private static void constructDBThermoNASA()
        { }

        // préparation de la table à partir du fichier Thermodat
        private static void prepareDBThermoNASA()
        {
            // The table is cleared before the file is read. If reading or parsing fails, the table
            // stays empty or partly filled.
            clearDBThermoNASA();

            // The data file name is fixed and resolved under Global.CheminDataBases.
            string fileTD = Path.Combine(Global.CheminDataBases, "Thermodat_new.txt");

            // Any read error is swallowed, so a missing file leaves the table empty without
            // notice.
            try
            {
                string fileString = "";

                using (StreamReader sr = new StreamReader(fileTD))
                {
                    fileString = sr.ReadToEnd();
                }

                parseThermodat(fileString);
            }
            catch
            {
            }
        }



        static void parseNasa(string fileStr)
        {
            int failedCompCount = 0;

            // Remove all newline characters and extra spaces
            // Assume that the same files will always be used
            fileStr = fileStr.Replace("\r", "\n");
            // Blank lines are collapsed so that each record keeps a fixed count of physical lines.
            // The line counter below depends on that count.
            while (fileStr.Contains("\n\n"))
            {
                fileStr = fileStr.Replace("\n\n", "\n");
            }
            fileStr = fileStr.Replace("\r\n", "\n");

            // Temporarily change exponent string charachter to an E, so that we may interpret is a double
            fileStr = fileStr.Replace("D+", "E+");
            fileStr = fileStr.Replace("D-", "E-");

            // Double.Parse below uses the current culture, and every number in the file is
            // rewritten with a comma decimal separator before it is parsed. Changing the culture
            // handling means changing this line and each parse together.
            fileStr = fileStr.Replace(".", ",");

            // RemoveEmptyEntries drops a trailing empty line, so it is not counted as a record
            // line.
            string[] datSplit = fileStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);


            // Chemkin file thermo format - each component data is given in 4 or 5 lines
            // Line 1 - Component name is in the first 16 characters

            // Line 2 - Number of different atom types is in the second group of two characters
            // There are 5 atom entries possible, and each atom's type is in the second character of an 8 character group 
            // eg. C8H18 would have an atom C with value 8, and H with 18
            // Get the temperature boundaries and Enthalpy of formation from the last chunk

            // Line 3 - Low end of cp eqn must equal the upper end of cp eqn in line 5, then 
            // And high temperatures of each function
            // Species enthalpy is in last group

            // Line 4 - Low temperature range coefficients for 1st function. isspecies[6]
            // The first five coefficients are for non-exponential terms of polynomial
            // The last two are exponential terms - Cp over R

            // Line 5 - Rest of first function coefficients (isspecies[2] and isspecies[3] for exponents)
            // isspecies[4] and isspecies[5] are for calculating the species enthalpy

            // Line 6 - High temp range coefficients for 2nd temp range (isspecies[7] to isspecies[9])

            int currentLine = 1;
            int maxDataLine = 0;
            DataThermoNASA current = null;
            // This is a line-driven state machine. currentLine says which line of the current
            // record this text is; a record is inserted when it reaches maxDataLine.
            foreach (string line in datSplit)
            {
                // If a line throws, the error is only counted and the next text line is read at the
                // next record position. A record whose last line throws is not stored.
                try
                {
                    switch (currentLine)
                    {
                        case 1:
                            current = new Thermo.DataThermoNASA();
                            current.Info = "NASA";
                            // General raped fix -> remove any non caps L in name
                            string tempNameCap = line.Substring(0, 18);
                            // Names are upper case in the file, so "CL2" becomes "Cl2". Only an
                            // "l" followed by a lower-case "i" is turned back into "Li".
                            tempNameCap = tempNameCap.Replace("L", "l");
                            tempNameCap = tempNameCap.Replace("li", "Li");
                            current.Name = tempNameCap.Replace(" ", "");
                            break;

                        case 2:
                            // The term count is read from the first two characters. A non-numeric
                            // value throws and is counted as a failure.
                            int numTerms = Int32.Parse(line.Substring(0, 2));
                            // This is the last line of a record, derived from the term count. With
                            // 0 terms the record ends on line 3; with 2 terms it ends on line 2 +
                            // 3*2 = 8.
                            maxDataLine = (numTerms == 0) ? 3 : 2 + 3 * numTerms;

                            string cellStr = "";
                            for (int j = 0; j < 5; j++)
                            {
                                // The five atom slots are 8 characters wide, starting at column
                                // 10. For j=0 the symbol is at 10-11 and the count at 12-17; for
                                // j=1 they are at 18-19 and 20-25.
                                string cell = line.Substring(10 + 8 * j, 2);
                                cell = cell.Replace(" ", "");
                                if (cell.Length == 2)
                                {
                                    // A two-letter symbol such as "CL" becomes "Cl". A one-letter
                                    // symbol is left as it is.
                                    cell = cell[0].ToString().ToUpper() + cell[1].ToString().ToLower();
                                }

                                if (!String.IsNullOrEmpty(cell))
                                {
                                    // Atomes is stored as "Sym:count" pairs joined by '#', for
                                    // example "C:8#H:18". The count is truncated to an integer.
                                    if (j > 0) cellStr += "#";
                                    int compoNum = (int)Double.Parse(line.Substring(12 + 8 * j, 6));
                                    cellStr += cell + ":" + compoNum.ToString();
                                }
                            }

                            current.Atomes = cellStr;

                            // Get the gas phase and the heat of formation at 298 K
                            current.Etat = line.Substring(51, 1);
                            current.Hf298 = Double.Parse(line.Substring(65, 13));
                            break;
                        case 3:
                            current.TMin_1 = Double.Parse(line.Substring(1, 10));
                            current.TMax_1 = Double.Parse(line.Substring(11, 10));
                            current.DeltaH0 = Double.Parse(line.Substring(65, 15));
                            break;
                        case 4:
                            // Each coefficient takes 16 characters. Columns 32-47 of line 5 are
                            // not read.
                            current.CP1_1 = Double.Parse(line.Substring(0, 16));
                            current.CP2_1 = Double.Parse(line.Substring(16, 16));
                            current.CP3_1 = Double.Parse(line.Substring(32, 16));
                            current.CP4_1 = Double.Parse(line.Substring(48, 16));
                            current.CP5_1 = Double.Parse(line.Substring(64, 16));
                            break;
                        case 5:
                            current.CP6_1 = Double.Parse(line.Substring(0, 16));
                            current.CP7_1 = Double.Parse(line.Substring(16, 16));
                            current.B1_1 = Double.Parse(line.Substring(48, 16));
                            current.B2_1 = Double.Parse(line.Substring(64, 16));
                            break;
                        case 6:
                            current.TMin_2 = Double.Parse(line.Substring(1, 10));
                            current.TMax_2 = Double.Parse(line.Substring(11, 10));
                            break;
                        case 7:
                            current.CP1_2 = Double.Parse(line.Substring(0, 16));
                            current.CP2_2 = Double.Parse(line.Substring(16, 16));
                            current.CP3_2 = Double.Parse(line.Substring(32, 16));
                            current.CP4_2 = Double.Parse(line.Substring(48, 16));
                            current.CP5_2 = Double.Parse(line.Substring(64, 16));
                            break;
                        case 8:
                            current.CP6_2 = Double.Parse(line.Substring(0, 16));
                            current.CP7_2 = Double.Parse(line.Substring(16, 16));
                            current.B1_2 = Double.Parse(line.Substring(48, 16));
                            current.B2_2 = Double.Parse(line.Substring(64, 16));
                            break;
                        case 9:
                            break;
                        case 10:
                            break;
                        case 11:
                            break;
                    }

                    // If it's the line with the last compound in it, 
                    if (currentLine == maxDataLine)
                    {
                        // insert is called directly, with no name lookup. Parsing on an uncleared
                        // table would add duplicate names.
                        insert(current);
                        // The counter is reset to 0 so that the increment below starts the next
                        // record at line 1.
                        currentLine = 0;
                    }


                    currentLine++;
                }
                catch
                {
                    failedCompCount++;
                    currentLine = currentLine == maxDataLine ? 1 : currentLine + 1;
                }

            }
        }

        static void parseThermodat(string fileStr)
        {
            // Remove all newline characters and extra spaces
            // Assume that the same files will always be used
            int failedCompCount = 0;
            fileStr = fileStr.Replace("\r", "\n");
            // Blank lines are collapsed so that each record keeps a fixed count of physical lines.
            // The line counter below depends on that count.
            while (fileStr.Contains("\n\n"))
            {
                fileStr = fileStr.Replace("\n\n", "\n");
            }
            fileStr = fileStr.Replace("\r\n", "\n");

            // Temporarily change exponent string charachter to an E, so that we may interpret is a double
            fileStr = fileStr.Replace("D+", "E+");
            fileStr = fileStr.Replace("D-", "E-");

            // Double.Parse below uses the current culture, and every number in the file is
            // rewritten with a comma decimal separator before it is parsed. Changing the culture
            // handling means changing this line and each parse together.
            fileStr = fileStr.Replace(".", ",");

            string[] datSplit = fileStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);


            // Thermodatfile format
            // Line 1 - Substance name in the range of the first 18 characters
            // The rest of the line is not necessary
            // Line 2 - Data sheet
            // Line 3 thru 7 - Cp divided by R coefficients. Polynomial in reduced temp. form. 

            int currentLine = 1;
            // A record is always six lines: name, composition, then four coefficient lines.
            int maxDataLine = 6;
            DataThermoNASA current = null;
            // This is a line-driven state machine. currentLine says which line of the current
            // record this text is; a record is inserted when it reaches maxDataLine.
            foreach (string line in datSplit)
            {
                // If a line throws, the error is only counted and the next text line is read at the
                // next record position. A record whose last line throws is not stored.
                try
                {
                    switch (currentLine)
                    {
                        case 1:
                            current = new Thermo.DataThermoNASA();
                            string tempnameCap = line.Substring(0, 18);
                            // Names are upper case in the file, so "CL2" becomes "Cl2". Only an
                            // "l" followed by a lower-case "i" is turned back into "Li".
                            tempnameCap = tempnameCap.Replace("L", "l");
                            tempnameCap = tempnameCap.Replace("li", "Li");
                            // These are fixed columns: Info is 18-35, the state letter is at 46,
                            // and TMin/TMax are 10 characters each from 47.
                            current.Info = line.Substring(18, 18);
                            current.Name = tempnameCap.Replace(" ", "");
                            current.Etat = line.Substring(46, 1);
                            current.TMin_1 = Double.Parse(line.Substring(47, 10));
                            current.TMax_1 = Double.Parse(line.Substring(57, 10));
                            break;

                        case 2:
                            string cellStr = "";
                            for (int j = 0; j < 10; j++)
                            {
                                // The ten atom slots are 5 characters wide. For j=0 the symbol is
                                // at 0-1 and the count at 2-4; for j=3 they are at 15-16 and
                                // 17-19.
                                string cell = line.Substring(5 * j, 2);
                                cell = cell.Replace(" ", "");
                                if (cell.Length == 2)
                                {
                                    cell = cell[0].ToString().ToUpper() + cell[1].ToString().ToLower();
                                }

                                if (!String.IsNullOrEmpty(cell))
                                {
                                    // Atomes is stored as "Sym:count" pairs joined by '#', for
                                    // example "C:8#H:18". The count is truncated to an integer.
                                    if (j > 0) cellStr += "#";
                                    int compoNum = (int)Double.Parse(line.Substring(2 + 5 * j, 3));
                                    cellStr += cell + ":" + compoNum.ToString();
                                }
                            }

                            current.Atomes = cellStr;
                            // The molar volume takes 14 characters from column 50.
                            current.VMolaire = Double.Parse(line.Substring(50, 14));
                            break;
                        case 3:
                            // Each coefficient takes 15 characters. Columns 30-44 of the next line
                            // are not read.
                            current.CP1_1 = Double.Parse(line.Substring(0, 15));
                            current.CP2_1 = Double.Parse(line.Substring(15, 15));
                            current.CP3_1 = Double.Parse(line.Substring(30, 15));
                            current.CP4_1 = Double.Parse(line.Substring(45, 15));
                            current.CP5_1 = Double.Parse(line.Substring(60, 15));
                            break;
                        case 4:
                            current.CP6_1 = Double.Parse(line.Substring(0, 15));
                            current.CP7_1 = Double.Parse(line.Substring(15, 15));
                            current.B1_1 = Double.Parse(line.Substring(45, 15));
                            current.B2_1 = Double.Parse(line.Substring(60, 15));
                            break;
                        case 5:
                            current.CP1_2 = Double.Parse(line.Substring(0, 15));
                            current.CP2_2 = Double.Parse(line.Substring(15, 15));
                            current.CP3_2 = Double.Parse(line.Substring(30, 15));
                            current.CP4_2 = Double.Parse(line.Substring(45, 15));
                            current.CP5_2 = Double.Parse(line.Substring(60, 15));
                            break;
                        case 6:
                            current.CP6_2 = Double.Parse(line.Substring(0, 15));
                            current.CP7_2 = Double.Parse(line.Substring(15, 15));
                            current.B1_2 = Double.Parse(line.Substring(45, 15));
                            current.B2_2 = Double.Parse(line.Substring(60, 15));
                            break;
                    }

                    if (currentLine == maxDataLine)
                    {
                        // insert is called directly, with no name lookup. Parsing on an uncleared
                        // table would add duplicate names.
                        insert(current);
                        // The counter is reset to 0 so that the increment below starts the next
                        // record at line 1.
                        currentLine = 0;
                    }

                    currentLine++;
                }
                catch
                {
                    failedCompCount++;
                    currentLine = currentLine == maxDataLine ? 1 : currentLine + 1;
                }

            }
        }

        static void add(string name)
        {
            insert(new DataThermoNASA());
        }

        // Mise à jour
        private static void updateDBThermoNASA()
        { }

        // Suppression
        private static void clearDBThermoNASA()
        {
            ChimPackDB.delete(TableThermoNASA);
        }

        /// <summary>
        /// Mise à jour d'un ThermoNASA dans la table (Titre existe => UPDATE, titre n'existe pas => INSERT)
        /// </summary>
        /// <param name="entry"></param>
        public static bool Add(DataThermoNASA entry)
        {
            // Thermo entries are keyed by Name.
            int idx = existe(TableThermoNASA, entry.Name);

            // si il n'existe pas => INSERT
            if (idx < 0)
                insert(entry);
            // sinon on l'update !
            else
                modif(idx, entry);

            // The result reflects DbError after the insert or update, not the rows affected.
            return (DbError == DBERROR.AUCUNE);
        }

        // Insésertion dans la base
        private static int insert(DataThermoNASA entry)
        {
            // prépare la requète
            string request = "INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat ) VALUES"
                + "(@Name, @Info, @Atomes, @Hf298, @DeltaH0, @TMin_1, @TMax_1, @CP1_1, @CP2_1, @CP3_1, @CP4_1, @CP5_1, @CP6_1, @CP7_1, @B1_1, @B2_1, @TMin_2, @TMax_2, @CP1_2, @CP2_2, @CP3_2, @CP4_2, @CP5_2, @CP6_2, @CP7_2, @B1_2, @B2_2, @Masse, @VMolaire, @Etat)";
            // Names are matched to values by position. The 30 entries here must line up with the
            // 30 values below.
            StringCollection sc = new StringCollection() { "@Name", "@Info", "@Atomes", "@Hf298", "@DeltaH0", "@TMin_1", "@TMax_1", "@CP1_1", "@CP2_1", "@CP3_1", "@CP4_1", "@CP5_1", "@CP6_1", "@CP7_1", "@B1_1", "@B2_1", "@TMin_2", "@TMax_2", "@CP1_2", "@CP2_2", "@CP3_2", "@CP4_2", "@CP5_2", "@CP6_2", "@CP7_2", "@B1_2", "@B2_2", "@Masse", "@VMolaire", "@Etat" };

            // prépare les paramètres
            List<Object> l = new List<object>() {
                        entry.Name, entry.Info, entry.Atomes, entry.Hf298, entry.DeltaH0, entry.TMin_1, entry.TMax_1, entry.CP1_1, entry.CP2_1, entry.CP3_1, entry.CP4_1, entry.CP5_1, entry.CP6_1, entry.CP7_1, entry.B1_1, entry.B2_1, entry.TMin_2, entry.TMax_2, entry.CP1_2, entry.CP2_2, entry.CP3_2, entry.CP4_2, entry.CP5_2, entry.CP6_2, entry.CP7_2, entry.B1_2, entry.B2_2, entry.Masse, entry.VMolaire, entry.Etat};

            return (executeNonQuery(request, sc, l));
        }

        // modif d'un enregistrement existant dans la table
        private static void modif(int idx, DataThermoNASA entry)
        {
            // prépare la requète
            string request = "UPDATE TableThermoNASA SET Name = @Name, Info = @Info, Atomes = @Atomes, Hf298 = @Hf298, DeltaH0 = @DeltaH0, TMin_1 = @TMin_1, TMax_1 = @TMax_1, CP1_1 = @CP1_1, CP2_1 = @CP2_1, CP3_1 = @CP3_1, CP4_1 = @CP4_1, CP5_1 = @CP5_1, CP6_1 = @CP6_1, CP7_1 = @CP7_1, B1_1 = @B1_1, B2_1 = @B2_1, TMin_2 = @TMin_2, TMax_2 = @TMax_2, CP1_2 = @CP1_2, CP2_2 = @CP2_2, CP3_2 = @CP3_2, CP4_2 = @CP4_2, CP5_2 = @CP5_2, CP6_2 = @CP6_2, CP7_2 = @CP7_2, B1_2 = @B1_2, B2_2 = @B2_2, Masse = @Masse, VMolaire = @VMolaire, Etat = @Etat WHERE Idx = @idx";
            // prépare les paramètres
            StringCollection sc = new StringCollection() { "@idx", "@Name", "@Info", "@Atomes", "@Hf298", "@DeltaH0", "@TMin_1", "@TMax_1", "@CP1_1", "@CP2_1", "@CP3_1", "@CP4_1", "@CP5_1", "@CP6_1", "@CP7_1", "@B1_1", "@B2_1", "@TMin_2", "@TMax_2", "@CP1_2", "@CP2_2", "@CP3_2", "@CP4_2", "@CP5_2", "@CP6_2", "@CP7_2", "@B1_2", "@B2_2", "@Masse", "@VMolaire", "@Etat" };

            // prépare les paramètres
            List<Object> l = new List<object>() {
                        idx, entry.Name, entry.Info, entry.Atomes, entry.Hf298, entry.DeltaH0, entry.TMin_1, entry.TMax_1, entry.CP1_1, entry.CP2_1, entry.CP3_1, entry.CP4_1, entry.CP5_1, entry.CP6_1, entry.CP7_1, entry.B1_1, entry.B2_1, entry.TMin_2, entry.TMax_2, entry.CP1_2, entry.CP2_2, entry.CP3_2, entry.CP4_2, entry.CP5_2, entry.CP6_2, entry.CP7_2, entry.B1_2, entry.B2_2, entry.Masse, entry.VMolaire, entry.Etat };

            executeNonQuery(request, sc, l);
        }

        // Sélectionne les données thermodynamiques correspondant à un nom
        public static DataThermoNASA DataThermoNASAByName(string name)
        {
            DataTable dt = executeQuery(TableThermoNASA, "Name", name); ;
            // Only the first matching row is used. If a name appears twice, later rows are
            // ignored.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0].HasErrors)
                return null;

            return ThermoNASADB.RecupereDataThermoNASA(dt.Rows[0]);
        }

        // **************************************
        // DB CInetique
        // **************************************

        // construction de la table si celle-ci n'existe pas
        private static void constructDBCinetique()
        { }
    }
}
