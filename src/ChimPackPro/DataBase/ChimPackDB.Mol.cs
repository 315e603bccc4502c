/*
 * Fills and maintains the molecule tables of the database. prepareDBMol empties the molecule,
 * geometry, atom and bond tables, imports structures from per-folder description files paired with
 * .mol files, and then builds a fixed catalogue of molecules from SMILES strings or preset
 * geometries. Each molecule goes through Add, which looks up its title in TableMol and either
 * inserts a new row with its geometries, atoms, bonds and dummy points, or updates the row that
 * already exists. An update rewrites the molecule row and replaces all of its geometry rows and
 * their child rows. ContainsMol looks a stored molecule up by title first and by CAS second.
 */
using TelbeTra.Geometrie;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.Specialized;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        #region Mol
        /// <summary>
        /// Rebuilds the whole molecule catalogue. Because the tables are emptied first, every Add
        /// below inserts a new row unless the same title was already added earlier in this run. In
        /// that case fromInitialisation is true, so only a CAS other than empty or "?" is copied
        /// onto the existing row.
        /// </summary>
        private static void prepareDBMol()
        {
            // Must run before any insert: Add matches on titles already in TableMol, so leftover
            // rows would turn these inserts into CAS-only updates.
            clearDBMol();
            #region molécules
            #region struct
            // The folder import runs before the hard-coded list. If a title appears in both, the
            // imported row is kept, and the list entry can at most supply its CAS.
            prepareFromChimPackStruct();
            #endregion struct
            #region alcanes
            // Each call builds a Mol from a folder, a title, a SMILES string and a CAS string. "?"
            // marks an unknown CAS, which Add treats the same as an empty one.
            createAndSaveMol(DossierAlcanes, "Méthane", "C", "?");
            createAndSaveMol(DossierAlcanes, "Ethane", "CC", "?");
            createAndSaveMol(DossierAlcanes, "Butane", "CCCC", "?");
            #endregion alcanes
            #region alcènes
            createAndSaveMol(DossierAlcenes, "Ethène", "C=C", "?");
            createAndSaveMol(DossierAlcenes, "Propène", "CC=C", "?");
            createAndSaveMol(DossierAlcenes, "Buta-1,3-diène", "C=CC=C", "?");

            createAndSaveMol(DossierAlcenes, "Enol", "C=CO", "?");
            // The title is stored in the ions folder even though it sits in the alkene block; the
            // folder argument alone decides where the entry is filed.
            createAndSaveMol(DossierIons, "Enolate", "C=C[O-]", "?");
            #endregion alcènes
            #region alcools 52
            createAndSaveMol(DossierAlcools, "Méthanol", "CO", "?");
            createAndSaveMol(DossierAlcools, "Méthanolate", "C[O-]", "?");
            createAndSaveMol(DossierAlcools, "Ethanol", "CCO", "?");
            createAndSaveMol(DossierAlcools, "Butan-1-ol", "CCCCO", "71-36-3");
            createAndSaveMol(DossierAlcools, "Butan-2-ol", "CCC(O)C", "78-92-2");
            createAndSaveMol(DossierAlcools, "3-méthylpentan-3-ol", "CCC(O)(C)CC", "77-74-7");
            #endregion
            #region amine
            createAndSaveMol(DossierAmines, "Méthylamine", "CN", "?");
            createAndSaveMol(DossierAmines, "Triméthylamine", "CN(C)C", "?");
            #endregion amine
            #region aldéhydes
            createAndSaveMol(DossierAldehydes, "Méthanal", "C=O", "?");
            createAndSaveMol(DossierAldehydes, "Ethanal", "CC=O", "?");
            // The folder comes from the first argument and not from the surrounding region, so
            // this ketone is filed under DossierCetones.
            createAndSaveMol(DossierCetones, "Propanone", "CC(=O)C", "?");
            createAndSaveMol(DossierAldehydes, "Acroléine", "C=CC=O", "?");
            #endregion aldéhydes
            #region Esters
            createAndSaveMol(DossierAcidesCarboxyliques, "Ethanoate d'éthyle", "CC(=O)OCC", "?");
            #endregion Esters
            #region halogénes
            createAndSaveMol(DossierAcidesCarboxyliques, "Chlorure d'éthanoyle", "CC(=O)Cl", "?");
            createAndSaveMol(DossierHalogenoalcanes, "Chlorométhane", "CCl", "?");
            createAndSaveMol(DossierHalogenoalcanes, "Iodométhane", "CI", "?");
            createAndSaveMol(DossierHalogenoalcanes, "Chloroéthane", "CCCl", "?");
            createAndSaveMol(DossierHalogenoalcanes, "2-chlorobutane", "CC(Cl)CC", "?");
            createAndSaveMol(DossierHalogenoalcanes, "2-bromo-3-chlorobutane", "CC(Br)C(Cl)C", "?");
            createAndSaveMol(DossierHalogenoalcanes, "2,3-dichlorobutane", "CC(Cl)C(Cl)C", "?");
            #endregion halogénes
            #region cyclique
            createAndSaveMol(DossierAlcanesCycliques, "Cyclohexane", "C1CCCCC1", "?");
            #endregion cyclique
            #region aromatiques 20
            // Aromatic (lowercase) atoms take no '=': Open Babel 3 reads c1=cc=cc=c1 as ring carbons without hydrogen.
            createAndSaveMol(DossierAromatiques, "Benzène", "c1ccccc1", "?");
            // Lower-case ring atoms mark aromatic atoms in SMILES. Later entries such as
            // p-Anisaldéhyde use the alternating upper-case Kekulé form instead.
            createAndSaveMol(DossierAromatiques, "Phénol", "c1c(O)cccc1", "108-95-2");
            createAndSaveMol(DossierAromatiques, "Anisole", "c1c(OC)cccc1", "100-66-3");
            createAndSaveMol(DossierAromatiques, "Aniline", "c1c(N)cccc1", "62-53-3");
            createAndSaveMol(DossierAromatiques, "Toluène", "c1c(C)cccc1", "108-88-3");
            createAndSaveMol(DossierAromatiques, "Nitrobenzène", "c1ccccc1[N+](=O)[O-]", "98-95-3");
            #endregion aromatiques
            #region alcène
            createAndSaveMol(DossierAlcenes, "Limonène", "C1(C)=CCC(C(C)=C)CC1", "?");
            #endregion alcène
            #region aromatique
            createAndSaveMol(DossierAromatiques, "p-Anisaldéhyde", "COC1=CC=C(C=C1)C=O", "123-11-5");
            #endregion aromatique
            #region mineraux
            createAndSaveMol(DossierMine, "H+", "[H+]", "?");
            createAndSaveMol(DossierMine, "H-", "[H-]", "?");
            // The title here is the DossierBinaireFactSage_H2O constant rather than a literal, so
            // it matches whatever string that constant holds.
            createAndSaveMol(DossierMine, DossierBinaireFactSage_H2O, "O", "?");
            createAndSaveMol(DossierMine, "H2S", "S", "?");

            createAndSaveMol(DossierDiatomiques, "HO-", "[HO-]", "?");
            createAndSaveMol(DossierMine, "BH3", "B", "?");
            createAndSaveMol(DossierMine, "NH3", "N", "?");
            createAndSaveMol(DossierMine, "PH3", "P", "?");
            createAndSaveMol(DossierDiatomiques, "CO", "[C]#[O]", "?");
            createAndSaveMol(DossierDiatomiques, "CN-", "[C-]#[N]", "?");
            createAndSaveMol(DossierMine, "SCN-", "[S-][C]#[N]", "?");
            createAndSaveMol(DossierMine, "NO2+", "[O]=[N+]=[O]", "?");
            createAndSaveMol(DossierMine, "NO2-", "[O]=[N-][O]", "?");
            createAndSaveMol(DossierMine, "NO3-", "[O]=[N]([O])([O-])", "?");
            #endregion mineraux
            #region chlorureAcide
            createAndSaveMol(DossierChlorureAcides, "Chlorure de chloroéthanoyle", "ClCC(=O)Cl", "?");
            #endregion chlorureAcide
            #region diatomiques
            // The DossierEllinghamO2 and DossierEllinghamCl2 constants are used as titles.
            // Changing those constants therefore renames these molecules.
            createAndSaveMol(DossierDiatomiques, DossierEllinghamO2, "[O#O]", "?");
            createAndSaveMol(DossierDiatomiques, DossierEllinghamCl2, "ClCl", "?");
            createAndSaveMol(DossierDiatomiques, "ICl", "ICl", "?");
            createAndSaveMol(DossierDiatomiques, "LiH", "[LiH]", "?");
            createAndSaveMol(DossierDiatomiques, "HF", "[HF]", "?");
            #endregion diatomiques
            #region ions
            createAndSaveMol(DossierIons, "Ethanoate", "CC(=O)[O-]", "?");
            createAndSaveMol(DossierIons, "Propanone protonée", "CC(=O[H+])C", "?");
            createAndSaveMol(DossierIons, "Cation méthyle", "[H][C+]([H])[H]", "?");
            createAndSaveMol(DossierIons, "Anion méthyle", "[H][C-]([H])[H]", "?");
            createAndSaveMol(DossierIons, "Radical méthyle", "[H][C]([H])[H]", "?");
            #endregion ions
            #region fragments
            // These calls use the private overload. It takes a geometry block and an imposed
            // orbital string in place of a SMILES, and the final true selects that overload.
            createAndSaveMol(DossierFragments, "H4 plan carré", H4PlanCarre.Geometrie, H4PlanCarre.OM, true);
            createAndSaveMol(DossierFragments, "H4 tétraédrique", H4Tetra.Geometrie, H4Tetra.OM, true);
            createAndSaveMol(DossierFragments, "H6 octaédrique", H6Octa.Geometrie, H6Octa.OM, true);
            createAndSaveMol(DossierFragments, "CH2", CH2.Geometrie, CH2.OM, true);
            createAndSaveMol(DossierFragments, "CH3", CH3.Geometrie, CH3.OM, true);
            createAndSaveMol(DossierFragments, "Chrome", Cr.Geometrie, Cr.OM, true);
            createAndSaveMol(DossierFragments, "H4 plan carré", H4PlanCarre.Geometrie, H4PlanCarre.OM, true);
            #endregion fragments
            #region TMEmbase
            // Dot-separated SMILES describe disconnected fragments, here four CO ligands and one
            // Ni atom, all stored in a single record.
            createAndSaveMol(DossierComplexes, "Ni(CO)4", "[C-]#[O+].[C-]#[O+].[C-]#[O+].[C-]#[O+].[Ni]", "13463-39-3");
            // This preset geometry is stored with an empty imposed-orbital string.
            createAndSaveMol(DossierComplexes, "Fe(CO)5", FeCO5.Geometrie, "", true);
            createAndSaveMol(DossierComplexes, "(CuCl4)2-", "Cl[Cu-2](Cl)(Cl)Cl", "?");
            #endregion TMEmbase
            #region carbonyles
            createAndSaveMol(DossierCarbonyles, "2,4-pentandione", "CC(=O)CC(=O)C", "123-54-6");
            createAndSaveMol(DossierCarbonyles, "3-oxobutanoate d'éthyle", "CC(=O)CC(=O)CC", "141-97-9");
            #endregion carbonyles
            #region esters
            createAndSaveMol(DossierBio, "Ibuprofène", "CC(C)CC1=CC=C(C=C1)C(C)C(=O)O", "15687-27-1");
            // The @/@@ marks give the configuration of the stereocentre, so this enantiomer is
            // stored as its own title, apart from the unmarked entry above.
            createAndSaveMol(DossierBio, "(+)-ibuprofène", "C[C@@H](C1=CC=C(C=C1)CC(C)C)C(=O)O", "51146-56-6");
            createAndSaveMol(DossierEsters, "Acétate d'éthyle", "CC(=O)OCC", "141-78-6");
            createAndSaveMol(DossierEsters, "Benzoate d'éthyle", "c1(C(OCC)=O)ccccc1", "93-89-0");
            // The folder is the literal "Divers" rather than one of the Dossier constants.
            createAndSaveMol("Divers", "Eugénol", "c1(cc(ccc1O)CC=C)OC", "97-53-0");
            createAndSaveMol(DossierCarbonyles, "1,1-diéthoxyéthane", "CCOC(C)OCC", "105-57-7");
            #endregion esters
            #region Cycles
            createAndSaveMol(DossierCycles, "Cyclopentène", "C1C=CCC1", "142-29-0");
            createAndSaveMol(DossierCarbonyles, "Cyclopenténone", "C1C=CC(=O)C1", "930-30-3");
            #endregion Cycles
            #region jus
            createAndSaveMol(DossierEsters, "Butanoate d'éthyle", "CCCC(=O)OCC", "105-54-4");
            createAndSaveMol(DossierRX, "1-bromobutane", "CCCCBr", "109-65-9");
            createAndSaveMol(DossierAlcenes, "3-bromopropène", "C=CCBr", "106-95-6");
            createAndSaveMol(DossierCarbonyles, "4-méthylpentan-2-one", "CC(C)CC(=O)C", "108-10-1");
            createAndSaveMol(DossierCarbonyles, "6-méthyl-5-heptén-2-one", "CC(=O)CCC=C(C)C", "110-93-0");
            createAndSaveMol(DossierCarbonyles, "Butanone", "CCC(=O)C", "78-92-3");
            createAndSaveMol(DossierEsters, "Malonate d'éthyle", "CCOC(=O)CC(=O)OCC", "105-53-3");
            createAndSaveMol(DossierAlcenes, "Méthacrylate de méthyle", "C=C(C)C(=O)OC", "80-62-6");
            createAndSaveMol(DossierCarbonyles, "Pentan-2-one", "CC(=O)CCC", "107-87-9");
            createAndSaveMol(DossierCarbonyles, "Pentan-3-one", "CCC(=O)CC", "96-22-0");
            createAndSaveMol(DossierAlcenes, "Acétate de vinyle", "C=COC(C)=O", "108-05-4");
            createAndSaveMol(DossierDrogues, "Aspirine", "CC(=O)OC1=CC=CC=C1C(=O)O", "50-78-2");
            createAndSaveMol(DossierDrogues, "Paracétamol", "CC(=O)NC1=CC=C(C=C1)O", "103-90-2");
            createAndSaveMol(DossierBio, "L(-)-Proline", "C1C[C@H](NC1)C(=O)O", "147-85-3");
            createAndSaveMol(DossierBio, "L(+)-Alanine", "C[C@@H](C(=O)O)N", "56-41-7");
            createAndSaveMol(DossierBio, "L(+)-Valine", "CC(C)[C@@H](C(=O)O)N", "72-18-4");
            createAndSaveMol(DossierAromatiques, "4-bromoaniline", "C1=CC(=CC=C1N)Br", "106-40-1");
            createAndSaveMol(DossierAnhydrideAcides, "Anhydride éthanoïque", "CC(=O)OC(=O)C", "108-24-7");
            createAndSaveMol(DossierAromatiques, "1,3-diméthylbenzène (méta xylène)", "CC1=CC(=CC=C1)C", "108-38-3");
            createAndSaveMol(DossierAromatiques, "1,2-diméthylbenzène (ortho xylène)", "CC1=CC=CC=C1C", "95-47-6");
            createAndSaveMol(DossierAromatiques, "1,4-diméthylbenzène (para xylène)", "CC1=CC=C(C=C1)C", "106-42-3");
            createAndSaveMol(DossierAromatiques, "Styrène", "C=CC1=CC=CC=C1", "100-42-5");
            // In SMILES, the / ... / pair around the double bond fixes the E geometry, as the
            // title states.
            createAndSaveMol(DossierEsters, "(2E)-2-Buténoate de méthyle", "C/C=C/C(=O)OC", "18707-60-3");
            createAndSaveMol(DossierAlcools, "Pentan-1,5-diol", "OCCCCCO", "111-29-5");
            createAndSaveMol(DossierHalogenoalcanes, "2_bromo-2-methylpropane", "CC(C)(Br)C", "507-19-7");
            createAndSaveMol(DossierHalogenoalcanes, "2-bromobutane", "CC(Br)CC", "78-76-2");
            createAndSaveMol(DossierHalogenoalcanes, "2-bromopropane", "CC(Br)C", "75-26-3");
            createAndSaveMol(DossierAlcools, "2-méthylbutan-2-ol", "CC(C)(O)CC", "75-85-4");
            createAndSaveMol(DossierAlcools, "2-methylpropan-1-ol", "OCC(C)C", "78-83-1");
            createAndSaveMol(DossierAlcools, "But-3-en-1-ol", "OCCC=C", "627-27-0");
            createAndSaveMol(DossierAlcools, "2-méthyl-3-butyn-2-ol", "CC(C)(C#C)O", "115-19-5");
            createAndSaveMol(DossierNitriles, "Acétonitrile", "CC#N", "75-05-8");
            createAndSaveMol(DossierAromatiques, "Acétophénone", "CC(=O)C1=CC=CC=C1", "98-86-2");
            createAndSaveMol(DossierAromatiques, "Acide benzoïque", "C1=CC=CC=C1C(=O)O", "65-85-0");
            createAndSaveMol(DossierAcidesCarboxyliques, "Acide propanoïque", "CCC(=O)O", "79-09-4");
            createAndSaveMol(DossierAlcools, "Prop-2-en-1-ol", "C=CCO", "107-18-6");
            createAndSaveMol(DossierAlcools, "3-méthylbutan-1-ol (alcool isoamylique)", "CC(C)CCO", "123-51-3");
            createAndSaveMol(DossierAromatiques, "Cumène (isopropylbenzène)", "C1=CC=CC=C1C(C)C", "98-82-8");
            createAndSaveMol(DossierCarbonyles, "Cyclopropylméthylcétone", "CC(=O)C1CC1", "765-43-5");
            createAndSaveMol(DossierAlcools, "Diéthyléther", "CCOCC", "60-29-7");
            createAndSaveMol(DossierAlcynes, "Phenylacétylène", "C1=CC=CC=C1C#C", "536-74-3");
            createAndSaveMol(DossierAlcools, "Propan-1-ol", "CCCO", "71-23-8");
            createAndSaveMol(DossierCarbonyles, "Propanal", "CCC=O", "123-38-6");
            createAndSaveMol(DossierAlcools, "2-méthylpropan-2-ol (tertiobutanol)", "CC(C)(O)C", "75-65-0");

            createAndSaveMol(DossierIons, "Acroleine protonée", "C=CC=O[H+]", "?");
            createAndSaveMol(DossierIons, "Propanone protonée", "CC(C)=O[H+]", "?");
            createAndSaveMol(DossierIons, "Méthanal protoné", "C=O[H+]", "?");

            createAndSaveMol(DossierAlcenes, "Isoprène", "C=CC(C)=C", "78-79-5");
            createAndSaveMol(DossierIons, "Isoprène protoné sur C1", "C=C[C+](C)C", "?");
            createAndSaveMol(DossierIons, "Isoprène protonée sur C4bis", "CC=C(C)[C+]", "?");
            createAndSaveMol(DossierIons, "Isoprène protonée sur C4ter", "C[C+]C(C)=C", "?");

            createAndSaveMol(DossierAlcenes, "Isoprène addition 1-2 de HCl", "C=CC(C)(Cl)C", "?");
            createAndSaveMol(DossierAlcenes, "Isoprène addition 1-4 de HCl", "ClCC=C(C)C", "?");
            createAndSaveMol(DossierMine, "Triphénylphosphine", "C1=CC=C(C=C1)P(C2=CC=CC=C2)C3=CC=CC=C3", "603-35-0");
            // Ferrocene is written as two charged cyclopentadienyl rings and an Fe2+ ion, joined
            // by dots as separate fragments.
            createAndSaveMol(DossierComplexes, "Ferrocène", "[cH-]1cccc1.[cH-]1cccc1.[Fe+2]", "102-54-5");
            createAndSaveMol(DossierComplexes, "ML6 d8 octa", ML6d8Octa.Geometrie, "", true);
            createAndSaveMol(DossierComplexes, "Modèle Wilkinson", RhH5Ethylene.Geometrie, "", true);
            createAndSaveMol(DossierBio, "Acétyl-CoA", "O=C(C)CC(=O)SCCNC(=O)CCNC(=O)[C@H](O)C(C)(C)COP(=O)(O)OP(=O)(O)OC[C@H]3O[C@@H](n2cnc1c(ncnc12)N)[C@H](O)[C@@H]3OP(=O)(O)O", "1420-36-6");
            createAndSaveMol(DossierEsters, "Thioacétate d'éthyle", "CC(=O)SCC", "");

            #endregion jus
            #endregion molécules
        }
        private static void updateDBMol()
        {

        }
        /// <summary>
        /// Walks each subfolder of ChemStructPack under the data source path, and the subfolder
        /// name becomes the molecule's Dossier. For every file whose name contains "_fr", it parses
        /// the text for properties and then loads a 3D geometry from a sibling file: dropping
        /// "_fr.html" and appending ".mol" turns "x_fr.html" into "x.mol". Other .html, .xml or
        /// .smi files are deleted from disk during the same walk.
        /// </summary>
        private static void prepareFromChimPackStruct()
        {
            string dossierStructures = System.IO.Path.Combine(JalteNex.Global.CheminDataSource, "ChemStructPack");
            System.IO.DirectoryInfo myDir = new System.IO.DirectoryInfo(dossierStructures);
            foreach (System.IO.DirectoryInfo systeme in myDir.EnumerateDirectories())
            {
                // Files are enumerated lazily, so the Delete calls below run while this subfolder
                // is still being walked.
                IEnumerable<System.IO.FileInfo> dirFiles = systeme.EnumerateFiles();
                string dirPath = System.IO.Path.Combine(dossierStructures, systeme.Name);
                foreach (System.IO.FileInfo fileInfo in dirFiles)
                {
                    string name = fileInfo.ToString();
                    if (name.Contains("_fr"))
                    {
                        try
                        {
                            string filePathOrigin = System.IO.Path.Combine(dirPath, name);
                            string xstr = new System.IO.StreamReader(filePathOrigin).ReadToEnd();
                            // parse returns null as soon as any field fails. A fresh empty Mol is
                            // used instead, so a geometry can still be attached to it.
                            TelbeTra.Mol mol = parse(systeme.Name, xstr);
                            if (mol == null)
                            {
                                mol = new TelbeTra.Mol();
                            }
                            // This cleaned name appears only in the error log line below.
                            name = name.Replace(fileInfo.Extension, "");
                            name = name.Replace(".", "");
                            name = name.Replace("_fr.html", "");
                            // solution temporaire
                            string filePath = filePathOrigin.Replace("_fr.html", "") + ".mol";
                            TelbeTra.Geometrie.Geometrie geo = new TelbeTra.Geometrie.Geometrie();
                            // LoadFromBabel reads the .mol file in "mol" format into geo, which is
                            // passed by ref. The geometry is attached only when the call succeeds
                            // and geo is not null.
                            if (TelbeTra.Geometrie.Geometrie.LoadFromBabel("tmp", ref geo, filePath, "mol"))
                            {
                                if (geo != null)
                                {
                                    // The loaded geometry is labelled with GFN2_XTB as its
                                    // optimisation method and carries the SMILES from the parsed
                                    // file, which may be null.
                                    geo.OptimisationMethode = TelbeTra.Geometrie.OPTIMISATION.GFN2_XTB;
                                    geo.Smile = mol?.Smiles;
                                    // Clearing first leaves the molecule with exactly this one
                                    // geometry.
                                    mol.Geometries.Clear();
                                    mol.Geometries.Add(geo);
                                    // Good decides the Add below. Setting it here means a loaded
                                    // geometry alone is enough for the molecule to be stored, even
                                    // when parsing produced an empty Mol.
                                    mol.Good = true;
                                }
                            }
                            if (mol.Good)
                                Add(mol, true);
                            else
                                errorWriter.WriteLine("ChemStructPack : " + filePath + " - name : " + name);
                        }
                        catch (Exception) { }
                    }
                    else if (fileInfo.Extension.ToUpper() == ".HTML" || fileInfo.Extension.ToUpper() == ".XML" || fileInfo.Extension.ToUpper() == ".SMI")
                    {
                        // Non-_fr description files with these extensions are removed, so the
                        // folder keeps only the _fr files and any other file types.
                        fileInfo.Delete();
                    }
                }
            }
        }
        /// <summary>
        /// extrait à partir du séparateur
        /// </summary>
        private static string extract(string ligne, string separator, ref int error)
        {
            // Removes list-item tags, splits on every character of separator, and requires exactly
            // two pieces. For example, "<li>Nom : Aspirine</li>" gives "Nom " and " Aspirine", and
            // the result is "Aspirine". Any other piece count, such as a value with a second
            // colon, increments error and returns "".
            string res = "";
            ligne = ligne.Replace("<li>", "");
            ligne = ligne.Replace("</li>", "");
            string[] tabStr = ligne.Split(separator.ToCharArray());
            if (tabStr.Count() != 2)
            {
                error++;
                return res;
            }
            else
            {
                res = tabStr[1];
                // Leading spaces are removed one at a time. Trailing spaces are kept.
                while (res[0] == ' ')
                {
                    res = res.Remove(0, 1);
                }
            }
            return res;
        }
        /// <summary>
        /// extrait entre les deux séparateurs
        /// </summary>
        private static string extract(string ligne, string separator1, string separator2, ref int error)
        {
            // Returns the text between separator1 and separator2 as found by
            // StringUtil.GetDelimitedField. The error counter is passed through unchanged.
            return JalteNex.StringUtil.GetDelimitedField(ligne, separator1, separator2);
        }
        private static double extractDouble(string ligne, string separator1, string separator2, ref int error)
        {
            // Parsing is attempted only while error is still zero. Once an earlier field has
            // failed, this and every later number stays at 0.
            double res = 0;
            string str = extract(ligne, separator1, separator2, ref error);
            if (error == 0)
            {
                // The dot becomes a comma before TryParse, so "46.07" turns into "46,07". That
                // reads as 46.07 under a current culture whose decimal separator is a comma. A
                // failed parse increments error and returns 0.
                str = str.Replace(".", ",");
                if (!double.TryParse(str, out res))
                    error++;
            }
            return res;
        }
        /// <summary>
        /// Reads the description file line by line, matches labelled fields such as "Nom :" or
        /// "Masse moléculaire :", and fills a new Mol that carries the folder, AuteurOrigine and
        /// version 1. All fields share one error counter, so a single failed field makes the whole
        /// method return null.
        /// </summary>
        private static TelbeTra.Mol parse(string dossier, string fileStr)
        {
            int error = 0;
            TelbeTra.Mol mol = new TelbeTra.Mol("tmp");
            mol.Auteur = AuteurOrigine;
            mol.Version = 1;
            mol.Dossier = dossier;
            // Normalising CRLF to LF lets one Split on '\n' handle both line-ending styles without
            // leaving stray '\r' at the end of the values.
            string[] ligne = fileStr.Replace("\r\n", "\n").Split('\n');
            foreach (string item in ligne)
            {
                if (!String.IsNullOrEmpty(item))
                {
                    if (item.Contains("Nom :"))
                        mol.Titre = extract(item, ":", ref error);
                    if (item.Contains("Nom IUPAC :"))
                        mol.IUPAC = extract(item, ":", ref error);
                    if (item.Contains("Formule brute :"))
                    {
                        // Subscript tags are removed before extraction, so
                        // "C<sub>2</sub>H<sub>6</sub>O" is stored as "C2H6O".
                        string line = item.Replace("</sub>", "");
                        line = line.Replace("<sub>", "");
                        mol.Formule = extract(line, ":", ref error);
                    }
                    if (item.Contains("Masse moléculaire :"))
                        mol.Masse = extractDouble(item, ":", "g/mol", ref error);
                    if (item.Contains("Point de fusion :"))
                        mol.TFusion = extractDouble(item, ":", "&deg", ref error) + 273;
                    if (item.Contains("Point d'ébullition :"))
                        mol.TEbullition = extractDouble(item, ":", "&deg", ref error) + 273;
                    if (item.Contains("class=\"inchi\""))
                        mol.Inchy = extract(item, "InChI=", "</span>", ref error);
                    if (item.Contains("class=\"smiles\""))
                        mol.Smiles = extract(item, "smiles\">", "</span>", ref error);
                }
            }
            if (error > 0)
                return null;
            return mol;
        }
        /// <summary>
        /// Empties the molecule, geometry, atom and bond tables, so that prepareDBMol starts with
        /// no titles for Add to match.
        /// </summary>
        private static void clearDBMol()
        {
            delete(TableMol);
            delete(TableGeometry);
            delete(TableAtoms);
            delete(TableBonds);
        }
        /// <summary>
        /// Overload for preset geometries: blocGeometrie and omImpose go straight to the Mol
        /// constructor, and Name is set to the title. Each call logs an OK or Error line and
        /// returns Good. A molecule that is not Good is logged but never stored.
        /// </summary>
        private static bool createAndSaveMol(string dossier, string titre, string geometrie, string omImpose, bool blocGeometrie)
        {
            TelbeTra.Mol mol = new TelbeTra.Mol("tmp", dossier, titre, geometrie, omImpose, blocGeometrie);
            mol.Name = titre;
            if (mol.Good)
            {
                Add(mol, true);
                errorWriter.WriteLine("OK - Dossier : " + dossier + " - Titre : " + titre);
            }
            else
            {
                errorWriter.WriteLine("Error - Dossier : " + dossier + " - Titre : " + titre);
            }
            return mol.Good;
        }
        /// <summary>
        /// SMILES overload used by the catalogue. Add is called with fromInitialisation true, so an
        /// existing title only takes a new CAS and keeps its other stored data.
        /// </summary>
        public static bool createAndSaveMol(string dossier, string titre, string smile, string cas)
        {
            TelbeTra.Mol mol = new TelbeTra.Mol("tmp", dossier, titre, smile, cas);
            if (mol.Good)
            {
                Add(mol, true);
                errorWriter.WriteLine("OK - Dossier : " + dossier + " - Titre : " + titre);
            }
            else
            {
                errorWriter.WriteLine("Error - Dossier : " + dossier + " - Titre : " + titre);
            }
            return mol.Good;
        }
        /// <summary>
        /// Also passes a mol-file string to the constructor. Add is called with fromInitialisation
        /// false, so an existing title is fully overwritten, geometries included.
        /// </summary>
        public static bool createAndSaveMolFromChemSpider(string dossier, string name, string smile, string cas, string molFileString)
        {
            TelbeTra.Mol mol = new TelbeTra.Mol("tmp", dossier, name, smile, cas, molFileString);
            if (mol.Good)
            {
                Add(mol, false);
                errorWriter.WriteLine("OK - Dossier : " + dossier + " - Titre : " + name);
            }
            else
            {
                errorWriter.WriteLine("Error - Dossier : " + dossier + " - Titre : " + name);
            }
            return mol.Good;
        }
        /// <summary>
        /// Looks up the title in TableMol, where a negative index means it is absent. An absent
        /// title is inserted. During initialisation an existing row gets only a known CAS.
        /// Otherwise the stored row and all its geometries are replaced by mol. The result is true
        /// only when DbError is AUCUNE after these operations.
        /// </summary>
        public static bool Add(TelbeTra.Mol mol, bool fromInitialisation)
        {
            int idxForAdd = existe(TableMol, mol.Titre);
            if (idxForAdd < 0)
            {
                insert(mol);
            }
            else if (fromInitialisation)
            {
                if (!String.IsNullOrEmpty(mol.CAS) && mol.CAS != "?")
                {
                    // The stored molecule is reloaded so that only its CAS changes. modif then
                    // rewrites the row and its geometries from the stored values.
                    TelbeTra.Mol molExiste = MolByIDx(mol.Identificateur, idxForAdd);
                    molExiste.CAS = mol.CAS;
                    modif(idxForAdd, molExiste);
                }
            }
            else
            {
                modif(idxForAdd, mol);
            }
            return DbError == global::DataBase.DBERROR.AUCUNE;
        }
        /// <summary>
        /// The parameter names and listValues are matched by position, so both lists must keep the
        /// same order and length. The author column takes the class-level Auteur, not mol.Auteur.
        /// The value returned by executeNonQuery is passed on as the MolIdx key for the geometry
        /// rows.
        /// </summary>
        private static int insert(TelbeTra.Mol mol)
        {
            string query = "INSERT INTO TableMol (Titre, Dossier, Auteur, Version, IUPAC, Synonyme, CAS, Smiles, Inchy, Formule, Info, Masse, TFusion, TEbullition, DeltaHFusion, DeltaHEbullition) VALUES" +
                "(@titre,@dossier, @auteur, @version, @IUPAC, @Synonyme, @CAS, @Smiles, @Inchy, @Formule, @Info, @Masse, @TFusion, @TEbullition, @DeltaHFusion, @DeltaHEbullition)";
            StringCollection KeyParam = new StringCollection() {
                "@titre", "@dossier", "@auteur", "@version", "@IUPAC", "@Synonyme", "@CAS", "@Smiles", "@Inchy", "@Formule", "@Info", "@Masse", "@TFusion", "@TEbullition", "@DeltaHFusion","@DeltaHEbullition" };

            List<Object> listValues = new List<Object>() {
                mol.Titre,mol.Dossier, Auteur, mol.Version, mol.IUPAC, mol.Synonyme, mol.CAS, mol.Smiles, mol.Inchy, mol.Formule, mol.Info, mol.Masse, mol.TFusion, mol.TEbullition, mol.DeltaHFusion, mol.DeltaHEbullition  };

            return termineInsert(executeNonQuery(query, KeyParam, listValues), mol);
        }
        /// <summary>
        /// For each geometry, inserts a TableGeometry row and uses the value returned by that
        /// insert as the GeometryIdx of its atom, bond and dummy rows. Returns molIdx unchanged.
        /// </summary>
        private static int termineInsert(int molIdx, TelbeTra.Mol mol)
        {
            foreach (Geometrie geo in mol.Geometries)
            {
                string query = "INSERT INTO TableGeometry (MolIdx, Charge, Smile, Name, PointGroup, DeltaFH0, LogP, P, OrigineGeometrie, Spin, OMImpose) VALUES" +
                    "(@molIdx,@charge, @smile, @name, @PointGroup, @DeltaFH0, @LogP, @P, @OrigineGeometrie, @Spin, @OMImpose)";
                StringCollection KeyParam = new StringCollection() {
                "@molIdx", "@charge", "@smile", "@name", "@PointGroup", "@DeltaFH0", "@LogP", "@P", "@OrigineGeometrie", "@Spin", "@OMImpose" };
                List<Object> listValues = new List<Object>() {
                molIdx,geo.Charge, geo.Smile, geo.Name, geo.PointGroup, geo.DeltaFH0, geo.LogP, geo.P, (int)geo.OptimisationMethode, geo.Spin, geo.OMImpose  };
                int geoIdx = executeNonQuery(query, KeyParam, listValues);
                foreach (TelbeTra.Geometrie.Atom atm in geo.Atoms)
                {
                    string queryAtoms = "INSERT INTO TableAtoms (GeometryIdx, X, Y, Z, NumeroAtomique, Charge) VALUES" +
                        "(@geometryIdx, @x, @y, @z, @numeroAtomique, @charge)";
                    KeyParam = new StringCollection() {
                "@geometryIdx", "@x", "@y", "@z", "@numeroAtomique", "@charge" };
                    listValues = new List<Object>() {
                geoIdx,atm.X, atm.Y, atm.Z, atm.NumeroAtomique, atm.Charge  };
                    executeNonQuery(queryAtoms, KeyParam, listValues);
                }
                foreach (TelbeTra.Geometrie.Bond bond in geo.Bonds)
                {
                    string queryBonds = "INSERT INTO TableBonds (GeometryIdx, Idx1, Idx2, BondOrder) VALUES" +
                        "(@geometryIdx, @idx1, @idx2, @bondOrder)";
                    KeyParam = new StringCollection() {
                "@geometryIdx", "@idx1", "@idx2", "@bondOrder" };
                    listValues = new List<Object>() {
                geoIdx,bond.Idx1, bond.Idx2, bond.BondOrder  };
                    executeNonQuery(queryBonds, KeyParam, listValues);
                }
                foreach (TelbeTra.Geometrie.Dummy dummy in geo.Dummys)
                {
                    string queryDummys = "INSERT INTO TableDummys (GeometryIdx, X, Y, Z) VALUES" +
                        "(@geometryIdx, @x, @y, @z)";
                    KeyParam = new StringCollection() {
                "@geometryIdx", "@x", "@y", "@z" };
                    listValues = new List<Object>() {
                geoIdx,dummy.X, dummy.Y, dummy.Z  };
                    executeNonQuery(queryDummys, KeyParam, listValues);
                }
            }

            return molIdx;
        }
        private static void modif(int idx, TelbeTra.Mol mol)
        {
            // Titre is not in the SET list, so an update never renames a molecule; the row is
            // found by its Idx alone.
            string query = "UPDATE TableMol " +
                " SET Dossier = @dossier, Auteur = @auteur, Version = @version, IUPAC = @IUPAC, Synonyme = @Synonyme, CAS = @CAS, Smiles = @Smiles, Inchy = @Inchy, Formule = @Formule, Info = @Info, Masse = @Masse, TFusion = @TFusion, TEbullition = @TEbullition, DeltaHFusion = @DeltaHFusion, DeltaHEbullition = @DeltaHEbullition" +
                " WHERE Idx = @idx";
            StringCollection KeyParam = new StringCollection() {
                 "@dossier", "@auteur", "@version", "@IUPAC", "@Synonyme", "@CAS", "@Smiles", "@Inchy", "@Formule", "@Info", "@Masse", "@TFusion", "@TEbullition", "@DeltaHFusion","@DeltaHEbullition", "idx" };
            List<Object> listValues = new List<Object>() {
                mol.Dossier, Auteur, mol.Version, mol.IUPAC, mol.Synonyme, mol.CAS, mol.Smiles, mol.Inchy, mol.Formule, mol.Info, mol.Masse, mol.TFusion, mol.TEbullition, mol.DeltaHFusion, mol.DeltaHEbullition, idx  };
            executeNonQuery(query, KeyParam, listValues);
            // delete puis insert
            foreach (DataRow drGeo in executeQuery(TableGeometry, "MolIdx", idx).Rows)
            {
                int geoIdx = int.Parse(drGeo["Idx"].ToString());
                string queryAtoms = "DELETE FROM TableAtoms WHERE GeometryIdx = @geometryIdx";
                string queryBonds = "DELETE FROM TableBonds WHERE GeometryIdx = @geometryIdx";
                string queryDummys = "DELETE FROM TableDummys WHERE GeometryIdx = @geometryIdx";
                StringCollection KeyParam2 = new StringCollection() {
                                "@geometryIdx" };
                List<Object> listValues2 = new List<Object>() {
                                geoIdx  };
                executeNonQuery(queryAtoms, KeyParam2, listValues2);
                executeNonQuery(queryBonds, KeyParam2, listValues2);
                executeNonQuery(queryDummys, KeyParam2, listValues2);
            }
            // With every old geometry gone, termineInsert re-creates them from mol. The molecule
            // ends up with exactly the geometries that mol carries.
            string queryGeom = "DELETE FROM TableGeometry WHERE MolIdx = @molIdx";
            KeyParam = new StringCollection() {
                                "@molIdx" };
            listValues = new List<Object>() {
                                idx  };
            executeNonQuery(queryGeom, KeyParam, listValues);
            termineInsert(idx, mol);
        }
        #endregion Mol
        /// <summary>
        /// Searches by title first and then by CAS. It returns whether a match was found, the
        /// loaded molecule (null when none), and which column matched: "Nom", "CAS", or "?" when
        /// nothing matched. identifier is passed on to MolByIDx to load the record.
        /// </summary>
        public static Tuple<bool, TelbeTra.Mol, string> ContainsMol(string identifier, string titre)
        {
            string typeTest = "?";
            TelbeTra.Mol mol = null;
            int idxForAdd = existe(TableMol, "Titre", titre);
            if (idxForAdd >= 0)
            {
                typeTest = "Nom";
            }
            else
            {
                idxForAdd = existe(TableMol, "CAS", titre);
                if (idxForAdd >= 0)
                    typeTest = "CAS";
            }
            bool res = idxForAdd >= 0;
            if (res)
                mol = MolByIDx(identifier, idxForAdd);
            return new Tuple<bool, TelbeTra.Mol, string>(res, mol, typeTest);
        }
    }
}
