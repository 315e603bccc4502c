/*
 * Seeds and maintains the IR and NMR spectrum tables of the shared database class.
 * prepareDBSpectresRMN empties the NMR table, then calls createAndAddSpectre once per built-in
 * spectrum. That method reads a PNG or parses a JDX file from the data folder for the spectrum
 * type, builds an entry, and hands it to the matching insert overload. Each insert writes one row
 * through a parameterized INSERT run by executeNonQuery. The public Add overloads first look up an
 * existing row by Titre and either insert or modify it, so the same title is never written twice
 * through them; the seeding path has no such lookup.
 */
using System;
using System.IO;
using System.Linq;
using DataBase;
using Spectrosopie;
using Simulation;
using System.Collections.Specialized;
using JalteNex;
using System.Collections.Generic;
using System.Windows.Media;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        #region Update and Add methode

        /// <summary>
        /// Rebuilds the built-in NMR catalogue. The clearing step must stay first, because
        /// createAndAddSpectre inserts directly without the Titre lookup that Add performs. A
        /// spectrum whose file cannot be read or parsed is skipped silently, so the table can end
        /// up with fewer rows than there are calls here.
        /// </summary>
        private static void prepareDBSpectresRMN()
        {
            // Empties TableSpectresRMN before any insert, so rerunning this method replaces the
            // catalogue instead of appending a second copy of every spectrum.
            clearDBSpectres(ChimPackDB.TableSpectresRMN);

            // Image spectra: the last argument is a PNG file name resolved against
            // Global.CheminDataRMN. The bytes are stored as Data, with a fixed 200 and "Inconnu"
            // in the frequency and solvent slots.
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.IMAGE, FORMAT_SPECTRE.PNG, DossierImage, "3-méthylpentan-3-ol", "77-74-7", "RMN_3methylpentan3ol.png");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.IMAGE, FORMAT_SPECTRE.PNG, DossierImage, "p-Anisaldéhyde", "123-11-5", "RMN_pAnisaldehyde.png");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.IMAGE, FORMAT_SPECTRE.PNG, DossierImage, "p-Anisaldéhyde (intégration)", "123-11-5", "RMN_pAnisaldehyde_integration.png");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.IMAGE, FORMAT_SPECTRE.PNG, DossierImage, "2,4-pentandione (Acétylacétone)", "123-54-6", "RMN_2,4-pentandione.png");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.IMAGE, FORMAT_SPECTRE.PNG, DossierImage, "Ibuprofène", "15687-27-1", "RMN_ibuprofen.png");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.IMAGE, FORMAT_SPECTRE.PNG, DossierImage, "Aspirine", "50-78-2", "RMN_aspirine.png");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.IMAGE, FORMAT_SPECTRE.PNG, DossierImage, "Paracétamol", "103-90-2", "RMN_paracetamol.png");

            // Digitised spectra: each file name is resolved against Global.CheminDataRMN and
            // parsed as JDX. The folder argument (DossierEsters here) is only the category stored
            // in the Dossier column, not a path segment.
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierEsters, "Acétate d'éthyle", "141-78-6", "RMN_acetatedethyle.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierEsters, "Benzoate d'éthyle", "93-89-0", "RMN_benzoatedethyle.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "Nitrobenzène", "98-95-3", "RMN_nitrobenzene.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "Toluène", "108-88-3", "h1_toluène_108-88-3.jdx");
            // The category is a literal "Divers" rather than one of the Dossier constants, so
            // renaming those constants does not affect these rows.
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, "Divers", "Eugénol", "97-53-0", "RMN_eugenol.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAcidesCarboxyliques, "Acide aspartique", "56-84-8", "RMN_acideaspartique_56-84-8.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierRX, "1-bromobutane", "109-65-9", "h1_1-bromobutane_109-65-9.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcenes, "3-bromopropène", "106-95-6", "h1_3-bromopropène_106-95-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierCarbonyles, "4-méthylpentan-2-one", "108-10-1", "h1_4-méthylpentan-2-one_108-10-1.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "Butan-2-ol", "78-92-2", "h1_butan-2-ol_78-92-2.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierCarbonyles, "Butanone", "78-92-3", "h1_butanone_78-92-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierEsters, "Malonate d'éthyle", "105-53-3", "h1_malonatedethyle_105-53-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierCarbonyles, "Pentan-2-one", "107-87-9", "h1_pentan-2-one_107-87-9.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierCarbonyles, "Pentan-3-one", "96-22-0", "h1_pentan-3-one_96-22-0.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierEsters, "Acétate de vinyle", "108-05-4", "h1_vinyl acetate_108-05-4.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierBio, "L(-)-Proline", "147-85-3", "RMN_L-(-)-Proline_147-85-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierBio, "L(+)-Alanine", "56-41-7", "RMN_L-(+)-Alanine_56-41-7.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierBio, "L(+)-Valine", "72-18-4", "RMN_L-(+)-Valine_72-18-4.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcenes, "Méthacrylate de méthyle", "80-62-6", "h1_méthacrylate de méthyle_80-62-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "4-bromoaniline", "106-40-1", "h1_4bromoaniline_106-40-1.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierEsters, "Anhydride éthanoïque", "108-24-7", "h1_anhydrideacetique_108-24-7.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "1,3-diméthylbenzène (méta xylène)", "108-38-3", "h1_metaxylene_108-38-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "1,2-diméthylbenzène (ortho xylène)", "95-47-6", "h1_orthoxylene_95-47-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "1,4-diméthylbenzène (para xylène)", "106-42-3", "h1_paraxylene_106-42-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "Styrène", "100-42-5", "h1_styrene_100-42-5.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierEsters, "(2E)-2-Buténoate de méthyle", "18707-60-3", "h1_methylcrotonate_18707-60-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "Pentan-1,5-diol", "111-29-5", "h1_1,5pentandiol_111-29-5.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierRX, "2_bromo-2-methylpropane", "507-19-7", "h1_2bromo2methylpropane_507-19-7.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierRX, "2-bromobutane", "78-76-2", "h1_2bromobutane_78-76-2.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierRX, "2-bromopropane", "75-26-3", "h1_2bromopropane_75-26-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "2-méthylbutan-2-ol", "75-85-4", "h1_2methylbutan2ol_75-85-4.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "2-methylpropan-1-ol", "78-83-1", "h1_2methylpropan1ol_78-83-1.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "But-3-en-1-ol", "627-27-0", "h1_3buten1ol_627-27-0.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "2-methyl-3-butyn-2-ol", "115-19-5", "h1_3methylbutynol_115-19-5.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierNitriles, "Acétonitrile", "75-05-8", "h1_acetonitrile_75-05-8.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "Acétophénone", "98-86-2", "h1_acetophenone_98-86-2.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "Acide benzoïque", "65-85-0", "h1_acidebenzoique_65-85-0.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAcidesCarboxyliques, "Acide propanoïque", "79-09-4", "h1_acidepropanoique_79-09-4.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "Prop-2-en-1-ol", "107-18-6", "h1_alcoolallylique_107-18-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "Alcool isoamylique", "123-51-3", "h1_alcoolisoamylique_123-51-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "Aniline", "62-53-3", "h1_aniline_62-53-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "Cumène (isopropylbenzène)", "98-82-8", "h1_cumene_98-82-8.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAromatiques, "Phénol", "108-95-2", "h1_phenol_108-95-2.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcynes, "Phenylacétylène", "536-74-3", "h1_phenylacetylene_536-74-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "Propan-1-ol", "71-23-8", "h1_propan1ol_71-23-8.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierCarbonyles, "Propanal", "123-38-6", "h1_propanal_123-38-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "2-méthylpropan-2-ol (tertiobutanol)", "75-65-0", "h1_tertiobutanol_75-65-0.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "Ethanol", "64-17-5", "RMN_ethanol_64-17-5.jdx");

            // Peak-list spectra come from RMNPeakList tuples and go to the tuple overload, which
            // reads no file and inserts unconditionally.
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.PEAKLIST, FORMAT_SPECTRE.PEAK, DossierAromatiques, RMNPeakList.ocresol());
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.PEAKLIST, FORMAT_SPECTRE.PEAK, DossierAromatiques, RMNPeakList.mcresol());
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.PEAKLIST, FORMAT_SPECTRE.PEAK, DossierCarbonyles, RMNPeakList.cinnamaldehyde());
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.PEAKLIST, FORMAT_SPECTRE.PEAK, DossierBio, RMNPeakList.ibuprofen());

            // More digitised JDX spectra, handled exactly like the earlier NMR JDX block.
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "2-méthylhexan-2-ol", "625-23-0", "h1_2-méthyl-hexan-2-ol_625-23-0.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "3-méthyl-heptan-3-ol", "5582-82-1", "h1_3-méthyl-heptan-3-ol_5582-82-1.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, DossierAlcools, "4-méthyl-heptan-4-ol", "598-01-6", "h1_4-méthyl-heptan-4-ol_598-01-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, "Divers", "Acétylferrocène", "1271-55-2", "h1_acétyl-ferrocène_1271-55-2.jdx");

            createAndAddSpectre(TYPE_SPECTRE.RMN, ORIGINE_SPECTRE.NUMERISE, FORMAT_SPECTRE.IMPORT_JDX, "Divers", "Ferrocène", "102-54-5", "h1_ferrocène_102-54-5.jdx");
        }

        private static void updateDBSpectresIR()
        {        }

        private static void updateDBSpectresRMN()
        {        }

        // Méthode pour créer et ajouter un spectre
        private static void createAndAddSpectre(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, string mol, string cas, string data)
        {
            // IR branch: it builds a SpectreIREntryDB whose Data holds either PNG bytes or the
            // spectrum text. Frequency, solvent and points are not handled here.
            if(type == TYPE_SPECTRE.IR)
            {
                // Stays null when loading or parsing fails, or when the origin matches no case,
                // and in that case nothing is inserted.
                SpectreIREntryDB entry = null;

                if (origine == ORIGINE_SPECTRE.IMAGE)
                {
                    // Item1 of the returned tuple reports whether the file was read, and Item2
                    // holds the bytes. The file is looked up under the IR data folder, not the NMR
                    // one.
                    Tuple<bool, byte[]> png = Util.ByteFromPdfOrImage(Path.Combine(Global.CheminDataIR, data), "png");

                    if (png.Item1)
                        entry = new SpectreIREntryDB(type, origine, format, dossier, mol, cas, png.Item2);
                }
                else if (origine == ORIGINE_SPECTRE.NUMERISE)
                {
                    // Points given in the call (XY or JDX text) are stored as the spectrum. No
                    // file is opened in this case.
                    if(format != FORMAT_SPECTRE.IMPORT_JDX)
                        entry = new SpectreIREntryDB(type, origine, format, dossier, mol, cas, data);
                    else
                    {
                        // For JDX import, data is instead a file name relative to
                        // Global.CheminDataIR.
                        string fileIR = Path.Combine(Global.CheminDataIR, data);

                        // Only the parse flag and the first string of Item2 are used for IR; the
                        // point collection and JdxRec header are ignored in this branch.
                        Tuple<bool, StringCollection, PointCollection, JdxRec> jdx = new JDXParser().ParseJDX_IRFile(fileIR);

                        if (jdx.Item1)
                            entry = new SpectreIREntryDB(type, origine, format, dossier, mol, cas, jdx.Item2[0]);
                    }
                }

                // A failed read or parse simply skips the spectrum, and no error is raised to the
                // caller.
                if(entry != null)
                    insert(entry);
            }
            else if(type == TYPE_SPECTRE.RMN)
            {
                // NMR branch: unlike the IR one, a successful JDX parse also fills Min, Max, Info
                // and Points from the parsed data.
                SpectreRMNEntryDB entry = null;

                // Only IMAGE and NUMERISE are handled. Any other origin, such as PEAKLIST, leaves
                // entry null here, so peak lists must use the tuple overload.
                switch (origine)
                {
                    case ORIGINE_SPECTRE.IMAGE:

                        Tuple<bool, byte[]> png = Util.ByteFromPdfOrImage(Path.Combine(Global.CheminDataRMN, data), "png");

                        // 200 and "Inconnu" occupy the constructor slots where the JDX path passes
                        // the header's frequence and solvant.
                        if (png.Item1)
                            entry = new SpectreRMNEntryDB(type, origine, format, dossier, mol, cas, png.Item2, 200, "Inconnu");

                        break;
                    case ORIGINE_SPECTRE.NUMERISE:

                        switch(format)
                        {
                            // BRUT produces no entry, so a raw-format NMR spectrum passed to this
                            // overload is never stored.
                            case FORMAT_SPECTRE.BRUT:
                                break;
                            case FORMAT_SPECTRE.IMPORT_JDX:

                                string fileRMN = Path.Combine(Global.CheminDataRMN, data);

                                // Item1 is the success flag, Item2 holds the text lines, Item3 the
                                // parsed points and Item4 the JDX header record.
                                Tuple<bool, StringCollection, PointCollection, JdxRec> jdx = new JDXParser().ParseJDX_RMNFile(fileRMN, true);

                                if (jdx.Item1)
                                {
                                    // The first text line becomes Data, and the header's frequence
                                    // and solvant are stored alongside it.
                                    entry = new SpectreRMNEntryDB(type, origine, format, dossier, mol, cas, jdx.Item2[0], jdx.Item4.frequence, jdx.Item4.solvant);
                                    // The abscissa range comes from the header's firstx and lastx,
                                    // not from the parsed points, so it follows whatever order the
                                    // file declares.
                                    entry.Min = jdx.Item4.firstx;
                                    entry.Max = jdx.Item4.lastx;
                                    // Info is replaced by the compiled header text, overwriting
                                    // any value the constructor set.
                                    entry.Info = jdx.Item4.Compile();
                                    // The points are serialized into one string with '#' as both
                                    // separators for the Points column. Reading them back depends
                                    // on the same StringUtil format.
                                    entry.Points = StringUtil.PointCollectionToString(jdx.Item3, '#', '#');
                                }

                                break;
                        }

                        break;
                }

                // Same rule as the IR branch: nothing is written unless an entry was built.
                if (entry != null)
                    insert(entry);
            }
        }

        /// <summary>
        /// Peak-list overload: the tuple maps Item1 to the molecule name, Item2 to the CAS number,
        /// Item5 to Data, Item3 to the frequency slot and Item4 to the solvent slot. It always
        /// builds an NMR entry whatever type is passed, and it inserts without any success check.
        /// </summary>
        private static void createAndAddSpectre(TYPE_SPECTRE type, ORIGINE_SPECTRE origine, FORMAT_SPECTRE format, string dossier, Tuple<string, string, double, string, string> data)
        {
            insert(new SpectreRMNEntryDB(type, origine, format, dossier, data.Item1, data.Item2, data.Item5, data.Item3, data.Item4));
        }

        #endregion

        #region Methode de base static

        /// <summary>
        /// Removes every row of the named table through the shared delete helper. The table name is
        /// passed as given.
        /// </summary>
        private static void clearDBSpectres(string table)
        {
            delete(table);
        }

        #endregion

        #region interface public

        
        /// <summary>
        /// Upsert keyed on Titre: existe returns a negative value when no IR row has that title,
        /// giving an insert, and otherwise the row id for modif. Two different spectra with the
        /// same title therefore overwrite each other. Success is read from the shared DbError state
        /// after the write, not from the return value of insert or modif.
        /// </summary>
        public static bool Add(SpectreIREntryDB entry)
        {
            int id = existe(ChimPackDB.TableSpectresIR, "Titre", entry.Titre);

            if (id < 0)
                insert(entry);
            else
                modif(id, entry);
            
            return DbError == DBERROR.AUCUNE;
        }

        /// <summary>
        /// NMR counterpart of the IR Add, keyed on Titre in TableSpectresRMN, with the same
        /// overwrite-on-duplicate-title behaviour and the same DbError-based result.
        /// </summary>
        public static bool Add(SpectreRMNEntryDB entry)
        {
            int id = existe(ChimPackDB.TableSpectresRMN, "Titre", entry.Titre);

            if (id < 0)
                insert(entry);
            else
                modif(id, entry);

            return DbError == DBERROR.AUCUNE;
        }

        #endregion

        #region insertion

        /// <summary>
        /// Writes one IR row and returns whatever executeNonQuery reports. The column list, the
        /// parameter names and the value list are matched by position, so adding or reordering a
        /// column means changing all three in step.
        /// </summary>
        private static int insert(SpectreIREntryDB entry)
        {
            // Only the table name is concatenated into the SQL; every value is bound through an @
            // parameter.
            string sql = "INSERT INTO " + ChimPackDB.TableSpectresIR + " (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, "
                + "MolName, CAS, TypeSpectre, OrigineSpectre, FormatSpectre, Min, Max, Delta, Data) VALUES"
                + "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @MolName, @CAS, "
                + "@TypeSpectre, @OrigineSpectre, @FormatSpectre, @Min, @Max, @Delta, @Data)";

            StringCollection param = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", 
                "@MolName", "@CAS", "@TypeSpectre", "@OrigineSpectre", "@FormatSpectre", "@Min", "@Max", "@Delta", "@Data" };

            // FlagExercice is derived, not stored on the entry: an EnonceExercice of null or ""
            // gives false, and any other text gives true. The three enums are stored as their
            // integer values.
            List<object> list = new List<object>() { entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache, 
                entry.MolName, entry.CAS, (int)entry.TypeSpectre, (int)entry.OrigineSpectre, (int)entry.FormatSpectre, entry.Min, entry.Max, entry.Delta, entry.Data };

            return executeNonQuery(sql, param, list);
        }

        /// <summary>
        /// Same layout as the IR insert, plus the Frequence, Solvant and Points columns at the end.
        /// The three lists must still match one to one, 21 items each.
        /// </summary>
        private static int insert(SpectreRMNEntryDB entry)
        {
            string sql = "INSERT INTO " + ChimPackDB.TableSpectresRMN + " (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, "
                + "MolName, CAS, TypeSpectre, OrigineSpectre, FormatSpectre, Min, Max, Delta, Data, Frequence, Solvant, Points) VALUES"
                + "(@Titre, @Dossier, @Auteur, @Version, @Info, @FlagExercice, @EnonceExercice, @ReponseExercice, @Cache, @MolName, @CAS, "
                + "@TypeSpectre, @OrigineSpectre, @FormatSpectre, @Min, @Max, @Delta, @Data, @Frequence, @Solvant, @Points)";

            StringCollection param = new StringCollection() { "@Titre", "@Dossier", "@Auteur", "@Version", "@Info", "@FlagExercice", "@EnonceExercice", "@ReponseExercice", "@Cache", 
                "@MolName", "@CAS", "@TypeSpectre", "@OrigineSpectre", "@FormatSpectre", "@Min", "@Max", "@Delta", "@Data", "@Frequence", "@Solvant", "@Points" };

            // Points is the '#'-separated string built during JDX import. For image and peak-list
            // entries it is whatever the constructor set.
            List<object> list = new List<object>() { entry.Titre, entry.Dossier, entry.Auteur, entry.Version, entry.Info, !String.IsNullOrEmpty(entry.EnonceExercice), entry.EnonceExercice, entry.ReponseExercice, entry.Cache, 
                entry.MolName, entry.CAS, (int)entry.TypeSpectre, (int)entry.OrigineSpectre, (int)entry.FormatSpectre, entry.Min, entry.Max, entry.Delta, entry.Data, entry.Frequence, entry.Solvant, entry.Points };

            return executeNonQuery(sql, param, list);
        }

        #endregion
    }
}
