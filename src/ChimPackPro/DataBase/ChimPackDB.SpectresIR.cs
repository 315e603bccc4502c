/*
 * Fills the infrared spectra table of ChimPackDB with a fixed catalogue of entries.
 * prepareDBSpectresIR first calls clearDBSpectres on TableSpectresIR, then calls
 * createAndAddSpectre once per spectrum. Every call passes, in order, the spectrum type (always IR
 * here), the origin, the storage format, a folder, a display name, an identifier, and a data
 * source. Four groups run one after another: XY curves returned by SpectresIRNumerises methods,
 * PNG image file names, JDX curves returned by SpectresIRNumerisesJDX methods, and .jdx file names
 * read under the IMPORT_JDX format.
 */
using ExtendedGrid;
using Microsoft.Win32;
using RMN;
using RMN.RMNSimulator;
using Simulation;
using Spectrosopie;
using System.Data.SQLite;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        /// <summary>
        /// Takes no arguments and returns nothing. All of its work is the sequence of calls below,
        /// so what ends up in TableSpectresIR is set by the order and arguments of those calls. To
        /// add a spectrum, append one more createAndAddSpectre call with the same seven-argument
        /// shape. For the XY and JDX formats the last argument must be a method call on
        /// SpectresIRNumerises or SpectresIRNumerisesJDX. For the PNG and IMPORT_JDX formats it
        /// must be a file name string.
        /// </summary>
        private static void prepareDBSpectresIR()
        {
            // Runs before every add, so each entry below is written after whatever clearDBSpectres
            // does to TableSpectresIR. If this call were moved after the adds, it would run over
            // the entries just added.
            clearDBSpectres(TableSpectresIR);

            // Digitized group: the origin is NUMERISE and the format is XY. The curve data
            // comes from SpectresIRNumerises methods rather than from a file, so each entry here
            // needs a matching method there.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcanes,
                "Pentane",
                "Pentane",
                SpectresIRNumerises.pentane());
            // In this group the display name and the identifier are usually the same plain
            // compound name. The exceptions are the Cyclohexylamine entry and the DMF entry
            // further down. The folder argument decides which Dossier group the spectrum is filed
            // under.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcenes,
                "Ethylvinyléther",
                "Ethylvinyléther",
                SpectresIRNumerises.ethylvinylether());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcenes,
                "Isoprène",
                "Isoprène",
                SpectresIRNumerises.isoprene());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcenes,
                "Limonène",
                "Limonène",
                SpectresIRNumerises.limonene());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcynes,
                "Hex-1-yne",
                "Hex-1-yne",
                SpectresIRNumerises.hex1yne());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCycles,
                "Cyclohexane",
                "Cyclohexane",
                SpectresIRNumerises.cyclohexane());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCycles,
                "Cyclohexène",
                "Cyclohexène",
                SpectresIRNumerises.cyclohexene());
            // This identifier is written in SMILES notation, not as a compound name or a CAS
            // number. It is the only identifier of that kind in the file, so any code that reads
            // identifiers here must cope with three forms: names, SMILES and CAS numbers.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAmines,
                "Cyclohexylamine",
                "C1CCC(N)CC1",
                SpectresIRNumerises.cyclohexylamine());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCarbonyles,
                "Cyclohexénone",
                "Cyclohexénone",
                SpectresIRNumerises.cyclohexenone());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAromatiques,
                "Benzène",
                "Benzène",
                SpectresIRNumerises.benzene());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAromatiques,
                "Anisole",
                "Anisole",
                SpectresIRNumerises.anisole());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierBio,
                "Aspirine",
                "Aspirine",
                SpectresIRNumerises.aspirine());
            // The folder is given as the literal "Divers" rather than as a Dossier field. The
            // Eugénol entry in the JCAMP group passes the same literal. If that folder name
            // changes, both strings must change together to keep the two entries together.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                "Divers",
                "Vanilline",
                "Vanilline",
                SpectresIRNumerises.vanilline());
            // Styrène appears again in the JCAMP group. That entry uses the CAS number 100-42-5 as
            // its identifier instead of the name used here. The two entries therefore have the
            // same display name but different identifiers and formats.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAromatiques,
                "Styrène",
                "Styrène",
                SpectresIRNumerises.styrene());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierRX,
                "2-chloropropane",
                "2-chloropropane",
                SpectresIRNumerises.chloro2propane());
            // Propan-1-ol is also added from a .jdx file near the end of the method, with
            // identifier 71-23-8. Both entries use DossierAlcools and the same display name. Only
            // the format and the identifier tell them apart.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcools,
                "Propan-1-ol",
                "Propan-1-ol",
                SpectresIRNumerises.propan1ol());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcools,
                "Propan-2-ol",
                "Propan-2-ol",
                SpectresIRNumerises.propan2ol());
            // Butan-2-ol has a second entry in the JCAMP group, with identifier 78-92-2 and the
            // file ir_butan-2-ol_78-92-2.jdx. Both entries use the same folder and display name.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcools,
                "Butan-2-ol",
                "Butan-2-ol",
                SpectresIRNumerises.butan2ol());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcools,
                "Cyclobutanol",
                "Cyclobutanol",
                SpectresIRNumerises.cyclobutanol());
            // The JCAMP group adds a second entry for this compound under the display name
            // But-3-en-1-ol, written without the accent, with identifier 627-27-0. The two display
            // strings differ, so any lookup by display name treats them as different entries.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcools,
                "But-3-ène-1-ol",
                "But-3-ène-1-ol",
                SpectresIRNumerises.but3en1ol());
            // This ether is filed under DossierAlcools, as is the Diéthyléther entry in the JCAMP
            // group. A change to that folder choice would need to cover both.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcools,
                "Ethoxyéthane",
                "Ethoxyéthane",
                SpectresIRNumerises.ethoxyethane());
            // The carbonyl entries that follow all use DossierCarbonyles. Each one's data comes
            // from a differently named SpectresIRNumerises method, and that method must exist for
            // the call to compile.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCarbonyles,
                "Propanone",
                "Propanone",
                SpectresIRNumerises.propanone());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCarbonyles,
                "Butanal",
                "Butanal",
                SpectresIRNumerises.butanal());
            // The JCAMP group also has an entry named Butanone, with its own identifier and .jdx
            // file. Its display name differs from Butan-2-one, so the two appear as separate
            // spectra.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCarbonyles,
                "Butan-2-one",
                "Butan-2-one",
                SpectresIRNumerises.butan2one());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCarbonyles,
                "But-2-énal",
                "But-2-énal",
                SpectresIRNumerises.but2enal());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCarbonyles,
                "4-méthylpentèn-2-one",
                "4-méthylpentèn-2-one",
                SpectresIRNumerises.methyl4penten2one());
            // The method name on the last argument is used exactly as it is declared in
            // SpectresIRNumerises. Renaming either side breaks compilation.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierCarbonyles,
                "4-hydroxy-4-méthylpentan-2-one",
                "4-hydroxy-4-méthylpentan-2-one",
                SpectresIRNumerises.h4ydroxy4methylpentan2one());
            // Filed under DossierAcidesCarboxyliques. Acide malonique, further down in this group,
            // uses the same folder field.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAcidesCarboxyliques,
                "Acide éthanoïque",
                "Acide éthanoïque",
                SpectresIRNumerises.acideAcetique());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierEsters,
                "Ethanoate d'éthyle",
                "Ethanoate d'éthyle",
                SpectresIRNumerises.acetatedethyle());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierEsters,
                "Méthanoate d'éthyle",
                "Méthanoate d'éthyle",
                SpectresIRNumerises.methanoatedethyle());
            // The curve comes from acetoAcetateEthyle. The image group also has an entry whose
            // display name mentions Acétoacétate d'éthyle, but it uses a different display string
            // and the CAS identifier 141-97-9.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierEsters,
                "3-oxoéthanoate d'éthyle",
                "3-oxoéthanoate d'éthyle",
                SpectresIRNumerises.acetoAcetateEthyle());
            // Acétate de vinyle is filed here under DossierEsters. The JCAMP entry with the same
            // display name is filed under DossierAlcenes, so the two spectra appear in different
            // folders.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierEsters,
                "Acétate de vinyle",
                "Acétate de vinyle",
                SpectresIRNumerises.acetatedevinyle());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierEsters,
                "Acrylate de méthyle",
                "Acrylate de méthyle",
                SpectresIRNumerises.acrylatedemethyle());
            // Filed under DossierAmides here. The JCAMP entry with the same display name uses
            // DossierAnhydrideAcides.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAmides,
                "Anhydride éthanoïque",
                "Anhydride éthanoïque",
                SpectresIRNumerises.anhydrideacetique());
            // The display name adds the abbreviation in parentheses, while the identifier keeps
            // only the plain name. This is the one entry in the group where the two strings differ
            // by more than notation.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAmides,
                "Diméthylformamide (DMF)",
                "Diméthylformamide",
                SpectresIRNumerises.dmf());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAcidesCarboxyliques,
                "Acide malonique",
                "Acide malonique",
                SpectresIRNumerises.acidemalonique());
            // The amine entries from here on all use DossierAmines, and each takes its curve from
            // its own SpectresIRNumerises method.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAmines,
                "Isopropylamine",
                "Isopropylamine",
                SpectresIRNumerises.isopropylamine());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAmines,
                "Butylamine",
                "Butylamine",
                SpectresIRNumerises.butylamine());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAmines,
                "Triethylamine",
                "Triethylamine",
                SpectresIRNumerises.triethylamine());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAmines,
                "3-méthylbutanamine",
                "3-méthylbutanamine",
                SpectresIRNumerises.isopentylamine());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAmines,
                "N-méthyl-2-méthylpropan-1-amine",
                "N-méthyl-2-méthylpropan-1-amine",
                SpectresIRNumerises.Nmethylisobutylamine());
            // Alanine and Glucose use DossierBio, the same folder as Aspirine earlier in this
            // group and Paracétamol and Ibuprofène later in the method.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierBio,
                "Alanine",
                "Alanine",
                SpectresIRNumerises.alanine());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierBio,
                "Glucose",
                "Glucose",
                SpectresIRNumerises.glucose());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.XY,
                DossierAlcanes,
                "Pentane",
                "Pentane",
                SpectresIRNumerises.pentane());

            // Image group: the origin is IMAGE and the format is PNG. The last argument is an
            // image file name rather than curve data. Most identifiers in this group are CAS
            // numbers.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.IMAGE,
                FORMAT_SPECTRE.PNG,
                DossierAlcools,
                "Ethanol (image)",
                "Ethanol",
                "IR_Ethanol.png");
            // The display name carries an "(image)" suffix. The JCAMP entry for the same compound
            // has the same identifier, 98-95-3, but the plain display name Nitrobenzène, so only
            // the suffix and the format tell the two apart. The file name here starts
            // IR_Nitrobenzene with a capital N. The .jdx file name uses a lowercase n.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.IMAGE,
                FORMAT_SPECTRE.PNG,
                DossierAromatiques,
                "Nitrobenzène (image)",
                "98-95-3",
                "IR_Nitrobenzene.png");
            // Unlike the entries just above, this display name has no "(image)" suffix, because no
            // other entry in the file uses the name p-Anisaldéhyde.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.IMAGE,
                FORMAT_SPECTRE.PNG,
                DossierAromatiques,
                "p-Anisaldéhyde",
                "123-11-5",
                "IR_pAnisaldehyde.png");
            // The file name contains a comma. It is passed as a literal, so the file on disk must
            // carry that comma too.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.IMAGE,
                FORMAT_SPECTRE.PNG,
                DossierCarbonyles,
                "2,4-pentandione (Acétylacétone)",
                "123-54-6",
                "IR_2,4-pentandione.png");
            // The display name gives a second name in parentheses. Identifier 141-97-9 is a CAS
            // number, in line with the other image entries.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.IMAGE,
                FORMAT_SPECTRE.PNG,
                DossierCarbonyles,
                "3-oxobutanoate d'éthyle (Acétoacétate d'éthyle)",
                "141-97-9",
                "IR_3oxobutanoatedethyle.png");
            // Last entry of the image group. The next group goes back to curve data supplied by
            // method calls.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.IMAGE,
                FORMAT_SPECTRE.PNG,
                DossierBio,
                "Ibuprofène",
                "15687-27-1",
                "IR_ibuprofen.png");

            // Third group: origin NUMERISE with format JDX, and the curve returned by a
            // SpectresIRNumerisesJDX method. The JCAMP group further down also uses origin
            // NUMERISE, so the format value is the only argument that marks whether the last
            // argument is data from a method (JDX) or a file name (IMPORT_JDX). Identifiers in
            // this group are plain names, as in the XY group.
            createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierAlcanes,
                "Hexane",
                "Hexane",
                SpectresIRNumerisesJDX.hexane());
            // The method name ends in _gaz, but the display name has no "(gaz)" suffix. The suffix
            // in a display name is a plain string and is not derived from the method name.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
				DossierAlcenes,
                "But-1-ène",
                "But-1-ène",
                SpectresIRNumerisesJDX.but1ene_gaz());
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.JDX,
                DossierAlcenes,
                "(E)but-2-ène",
                "(E)but-2-ène",
                SpectresIRNumerisesJDX.but2ene_E_gaz());
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierBio,
                "Paracétamol",
                "Paracétamol",
                SpectresIRNumerisesJDX.paracetamol());
			// Same identifier as the entry just above. Only the "(gaz)" suffix in the display name
			// and the method called differ. Code that looks spectra up by identifier alone will
			// find both entries.
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierBio,
                "Paracétamol(gaz)",
                "Paracétamol",
                SpectresIRNumerisesJDX.paracetamol_gaz());
			// Ethanol is also added as a PNG image and as a JCAMP file later in the method. This
			// entry and the JCAMP one both use the display name Ethanol. The identifiers differ:
			// Ethanol here, 64-17-5 there.
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierAlcools,
                "Ethanol",
                "Ethanol",
                SpectresIRNumerisesJDX.ethanol());
			// The gas-phase partner of the entry above. It pairs with it the same way the two
			// Paracétamol entries do: same identifier, "(gaz)" in the display name.
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierAlcools,
                "Ethanol(gaz)",
                "Ethanol",
                SpectresIRNumerisesJDX.ethanol_gaz());
			// A gas-phase entry with no condensed-phase partner in this group. The "(gaz)" suffix
			// still marks the display name.
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierCarbonyles,
                "Ethanal(gaz)",
                "Ethanal",
                SpectresIRNumerisesJDX.ethanal_gaz());
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierCarbonyles,
                "Ethanaloxime(gaz)",
                "Ethanaloxime",
                SpectresIRNumerisesJDX.ethanaloxime_gaz());
			// The method name contains an accented letter, which C# allows in identifiers. A
			// rename on the SpectresIRNumerisesJDX side must keep exactly the same characters, or
			// this call will not compile.
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierCarbonyles,
                "Cyclohex-3-ene-1-carbaldéhyde(gaz)",
                "Cyclohex-3-ene-1-carbaldéhyde",
                SpectresIRNumerisesJDX.cyclohex3ene1carbaldéhyde_gaz());
			// Acétonitrile is added again in the JCAMP group under the same folder and display
			// name, with identifier 75-05-8.
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierNitriles,
                "Acétonitrile",
                "Acétonitrile",
                SpectresIRNumerisesJDX.acetonitrile());
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierAmides,
                "Ethanamide",
                "Ethanamide",
                SpectresIRNumerisesJDX.ethanamide());
			// Last entry whose data comes from a method call. Every call after this passes a .jdx
			// file name string instead.
			createAndAddSpectre(TYPE_SPECTRE.IR,
				ORIGINE_SPECTRE.NUMERISE,
				FORMAT_SPECTRE.JDX,
                DossierAmides,
                "Ethanamide(gaz)",
                "Ethanamide",
                SpectresIRNumerisesJDX.ethanamide_gaz());

			// JCAMP group (format IMPORT_JDX): the last argument is a .jdx file name, and the file is read by name.
			// Each string must match the file exactly, including case (both IR_ and ir_ prefixes
			// appear), accents, spaces and commas. The identifiers are CAS numbers.
			createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierEsters,
                "Acétate d'éthyle",
                "141-78-6",
                "IR_acetatedethyle.jdx");
            // Like the entry above, the file name is a lowercase compound name after the IR_
            // prefix, with no CAS number appended. Other entries in this group also append the CAS
            // number to the file name.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierEsters,
                "Benzoate d'éthyle",
                "93-89-0",
                "IR_benzoatedethyle.jdx");
            // Same identifier, 98-95-3, as the image entry "Nitrobenzène (image)". The file name
            // is all lowercase after the prefix, unlike the PNG name.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "Nitrobenzène",
                "98-95-3",
                "IR_nitrobenzene.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "Toluène",
                "108-88-3",
                "IR_toluene.jdx");
            // Uses the same "Divers" literal as the Vanilline entry in the XY group.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                "Divers",
                "Eugénol",
                "97-53-0",
                "IR_eugenol.jdx");
            // The file name combines a comma, an accented letter and a capital D. All three have
            // to match the stored file exactly.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "1,1-diéthoxyéthane",
                "105-57-7",
                "IR_1,1-Diéthoxyéthane.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "Cyclopenténone",
                "930-30-3",
                "IR_cyclopentenone.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierEsters,
                "Butanoate d'éthyle",
                "105-54-4",
                "IR_butanoatedethyle.jdx");
            // The file name follows the pattern prefix_name_CAS.jdx. Here, 109-65-9 in the name is
            // the same string as the identifier argument. Keeping the two equal makes it easy to
            // check that an entry points at the right file.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierRX,
                "1-bromobutane",
                "109-65-9",
                "ir_1-bromobutane_109-65-9.jdx");
            // The file name keeps the accent from the French name, even though most other file
            // names in this group are written without accents.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcenes,
                "3-bromopropène",
                "106-95-6",
                "ir_3-bromopropène_106-95-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "4-méthylpentan-2-one",
                "108-10-1",
                "ir_4-méthylpentan-2-one_108-10-1.jdx");
            // Uses the uppercase IR_ prefix together with accented letters and a capital M. The
            // file must be stored under exactly this spelling.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "6-méthyl-5-heptén-2-one",
                "110-93-0",
                "IR_6-Méthyl-5-heptén-2-one_110-93-0.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "Butan-1-ol",
                "71-36-3",
                "ir_butan-1-ol_71-36-3.jdx");
            // Identifier 78-92-2 matches the CAS part of the file name, as in the entry for
            // Butan-1-ol just above.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "Butan-2-ol",
                "78-92-2",
                "ir_butan-2-ol_78-92-2.jdx");
            // The identifier and the CAS part of the file name are the same string here too, so a
            // change to one must be made to the other.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "Butanone",
                "78-92-3",
                "ir_butanone_78-92-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierEsters,
                "Malonate d'éthyle",
                "105-53-3",
                "IR_malonatedethyle_105-53-3.jdx");
            // The file name contains spaces and an accented letter. The string is passed unchanged
            // to createAndAddSpectre.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcenes,
                "Méthacrylate de méthyle",
                "80-62-6",
                "ir_méthacrylate de méthyle_80-62-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "Pentan-2-one",
                "107-87-9",
                "ir_pentan-2-one_107-87-9.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "Pentan-3-one",
                "96-22-0",
                "ir_pentan-3-one_96-22-0.jdx");
            // The file name is built from an English compound name, while the display name stays
            // French. The compound part of the file name does not have to match the display name.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcenes,
                "Acétate de vinyle",
                "108-05-4",
                "ir_vinyl acetate_108-05-4.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "4-bromoaniline",
                "106-40-1",
                "ir_4bromoaniline_106-40-1.jdx");
            // Filed under DossierAnhydrideAcides. This is the only entry in the file that uses
            // that folder field.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAnhydrideAcides,
                "Anhydride éthanoïque",
                "108-24-7",
                "ir_anhydrideacetique_108-24-7.jdx");
            // The display name gives the common name in parentheses. The file name uses only that
            // common name.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "1,3-diméthylbenzène (méta xylène)",
                "108-38-3",
                "ir_metaxylene_108-38-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "1,4-diméthylbenzène (para xylène)",
                "106-42-3",
                "ir_paraxylene_106-42-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "Styrène",
                "100-42-5",
                "ir_styrene_100-42-5.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierEsters,
                "(2E)-2-Buténoate de méthyle",
                "18707-60-3",
                "ir_methylcrotonate_18707-60-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "Pentan-1,5-diol",
                "111-29-5",
                "ir_1,5pentandiol_111-29-5.jdx");
            // The display name is shown exactly as written. The file name uses no separators
            // inside the compound part.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierRX,
                "2_bromo-2-methylpropane",
                "507-19-7",
                "ir_2bromo2methylpropane_507-19-7.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierRX,
                "2-bromobutane",
                "78-76-2",
                "ir_2bromobutane_78-76-2.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierRX,
                "2-bromopropane",
                "75-26-3",
                "ir_2bromopropane_75-26-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "2-méthylbutan-2-ol",
                "75-85-4",
                "ir_2methylbutan2ol_75-85-4.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "2-methylpropan-1-ol",
                "78-83-1",
                "ir_2methylpropan1ol_78-83-1.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "But-3-en-1-ol",
                "627-27-0",
                "ir_3buten1ol_627-27-0.jdx");
            // The compound part of the file name is a short form that differs from the display
            // name. Only the prefix, the CAS number 115-19-5 and the .jdx extension line up with
            // the other fields.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "2-méthyl-3-butyn-2-ol",
                "115-19-5",
                "ir_3methylbutynol_115-19-5.jdx");
            // This JCAMP Acétonitrile entry differs from the JDX-format one only in format,
            // identifier and data source. Folder and display name are the same.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierNitriles,
                "Acétonitrile",
                "75-05-8",
                "ir_acetonitrile_75-05-8.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "Acétophénone",
                "98-86-2",
                "ir_acetophenone_98-86-2.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "Acide benzoïque",
                "65-85-0",
                "ir_acidebenzoique_65-85-0.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAcidesCarboxyliques,
                "Acide propanoïque",
                "79-09-4",
                "ir_acidepropanoique_79-09-4.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "Prop-2-en-1-ol",
                "107-18-6",
                "ir_alcoolallylique_107-18-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "Alcool isoamylique",
                "123-51-3",
                "ir_alcoolisoamylique_123-51-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "Aniline",
                "62-53-3",
                "ir_aniline_62-53-3.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "Cumène (isopropylbenzène)",
                "98-82-8",
                "ir_cumene_98-82-8.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "Cyclopropylméthylcétone",
                "765-43-5",
                "ir_cyclopropylmethylcetone_765-43-5.jdx");
            // Filed under DossierAlcools, like the Ethoxyéthane entry in the XY group.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "Diéthyléther",
                "60-29-7",
                "ir_diethylether_60-29-7.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAromatiques,
                "Phénol",
                "108-95-2",
                "ir_phenol_108-95-2.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcynes,
                "Phenylacétylène",
                "536-74-3",
                "ir_phenylacetylene_536-74-3.jdx");
            // This is the .jdx counterpart of the XY Propan-1-ol entry, with identifier 71-23-8.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "Propan-1-ol",
                "71-23-8",
                "ir_propan1ol_71-23-8.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierCarbonyles,
                "Propanal",
                "123-38-6",
                "ir_propanal_123-38-6.jdx");
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "2-méthylpropan-2-ol (tertiobutanol)",
                "75-65-0",
                "ir_tertiobutanol_75-65-0.jdx");
            // Filed under DossierAlcenes, with an accented display name. The XY entry Cyclohexène
            // is filed under DossierCycles. The two display strings differ by the accent, so they
            // are not the same name.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcenes,
                "Cyclohéxène",
                "110-83-8",
                "IR_cyclohexene_110-83-8.jdx");
            // Last call in the method. After it returns, the table holds whatever the calls above
            // have added in this order. This third Ethanol entry uses identifier 64-17-5 and the
            // uppercase IR_ prefix.
            createAndAddSpectre(TYPE_SPECTRE.IR,
                ORIGINE_SPECTRE.NUMERISE,
                FORMAT_SPECTRE.IMPORT_JDX,
                DossierAlcools,
                "Ethanol",
                "64-17-5",
                "IR_ethanol_64-17-5.jdx");

        }
    }
}
