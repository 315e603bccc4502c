/*
 * Builds input files for the external MOPAC program, runs it and reads its results back into a
 * Geometrie: atom positions, heat of formation, partial charges, dipole, molecular orbitals,
 * vibration modes and bond orders. The enum overload of ExecuteMopac assembles the input text from
 * DebutMopac, EnteteMopac, MilieuMopac, GeometrieMopac and FinMopac. The string overload then
 * writes that text as calcul.dat in Global.CheminTmp, runs Global.CheminMopac on it, reads the
 * file named by Global.CheminMopacRes and parses it, stopping at the first step that fails.
 * PrepareMopac is a separate way to write calcul.dat directly. parseMopac chooses its parser from
 * Global.UseMopac2012, and the non-2012 parser depends on parseFichierSortie having filled the
 * static cartesianCoordinates and Charge first. Each step reports back as a Tuple of a success
 * flag and a French message.
 */
namespace TelbeTra
{
    using EvroZa;
    using TelbeTra.Geometrie;
    using JalteNex;
    using Orbitales;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media.Media3D;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Every member is static, so the values kept in the fields below are shared by all callers and
    /// are replaced on each run or parse.
    /// </summary>
    public class MopacUtil
    {
        /// <summary>
        /// A new Process is created by each call of the parameterless ExecuteMopac and closed in
        /// its finally block; no other method uses this field.
        /// </summary>
        private static Process processMopac;
        /// <summary>
        /// Holds the raw output lines of the coordinate table. parseFichierSortie fills it and the
        /// non-2012 branch of parseMopac reads it. It stays null until an output holding FINAL HEAT
        /// OF FORMATION followed by CARTESIAN COORDINATES has been parsed; the foreach in
        /// parseMopac then throws, and its catch reports a parse error.
        /// </summary>
        private static StringCollection cartesianCoordinates;
        /// <summary>
        /// ChaleurDeFormation, EnergieTotale and EnergieElectronique are set only when a matching
        /// line parses, so when a later output has no such line or an unreadable number they keep
        /// the previous run's value.
        /// </summary>
        public static double ChaleurDeFormation;
        public static double EnergieTotale;
        public static double EnergieElectronique;
        /// <summary>
        /// Reset to 0 at the start of parseFichierSortie, then read from the CHARGE ON SYSTEM line.
        /// Both parsers copy it into a geometry whose atoms they have just built.
        /// </summary>
        public static int Charge;

        /// <summary>
        /// Optimises the geometry with the default method, Cartesian coordinates, the geometry's
        /// own charge and automatic multiplicity. The parser updates the existing atoms by index,
        /// so their order must match the order MOPAC prints. The raw output text ends up in a local
        /// and is not returned.
        /// </summary>
        public static Tuple<bool, string> OptimiseGeometrieMopac(ref Geometrie.Geometrie geometrie)
        {
            string item = "";
            return ExecuteMopac(MOPAC_CALCUL.OPTIMISATION_GEOMETRIE, MOPAC_METHODE.DEFAUT, MOPAC_COORDONNEES.CARTESIENNE, geometrie.Charge, MOPAC_MULTIPLICITE.AUTO, true, ref item, ref geometrie);
        }

        /// <summary>
        /// Passes newGeometrie as false, so the parsers update the atoms already present instead of
        /// clearing the geometry. optimiseGeometrie only changes the keywords written for
        /// MOPAC_CALCUL.OM.
        /// </summary>
        public static Tuple<bool, string> ExecuteMopac(MOPAC_CALCUL calcul, MOPAC_METHODE methode, MOPAC_COORDONNEES coord, int charge, MOPAC_MULTIPLICITE multiplicite, bool optimiseGeometrie, ref string outputFileStr, ref Geometrie.Geometrie geometrie)
        {
            // The keyword line from EnteteMopac has no line break of its own; the first WriteLine
            // in MilieuMopac ends it, then adds the title line and a blank line. GeometrieMopac's
            // atom lines follow, and FinMopac's all-zero line closes the list.
            string inputFileStr = DebutMopac() + EnteteMopac(calcul, methode, coord, charge, multiplicite, optimiseGeometrie) + MilieuMopac() + GeometrieMopac(geometrie) + FinMopac();
            return ExecuteMopac(inputFileStr, ref outputFileStr, ref geometrie, false);
        }

        /// <summary>
        /// Runs the steps in order: write calcul.dat, run MOPAC, read the result file, parse it. On
        /// failure it returns false and the message of the first step that failed; on success it
        /// returns the parser's tuple unchanged. With newGeometrie true, parseMopac clears the
        /// geometry and rebuilds its atoms from the output.
        /// </summary>
        public static Tuple<bool, string> ExecuteMopac(string inputFileStr, ref string outputFileStr, ref Geometrie.Geometrie geometrie, bool newGeometrie)
        {
            bool item = false;
            string str = "";
            // prepareMopac calls Util.PurgeAndCreateDirectory on Global.CheminTmp and then writes
            // the text as calcul.dat. That is the file name the run step passes to MOPAC.
            prepareMopac(inputFileStr);
            // Cleared before the run, so when the result file cannot be read the caller gets an
            // empty string and not the text passed in.
            outputFileStr = "";
            Tuple<bool, string> tuple = ExecuteMopac();
            if (tuple.Item1)
            {
                // When the result file is missing, RecupereMopac also shows its own message box
                // before this generic message is returned.
                if (RecupereMopac(ref outputFileStr))
                {
                    return parseMopac(outputFileStr, ref geometrie, newGeometrie);
                }
                str = "Impossible de localiser le fichier résultat";
            }
            else
            {
                str = tuple.Item2;
            }
            return new Tuple<bool, string>(item, str);
        }

        /// <summary>
        /// Starts Global.CheminMopac without a shell or window, with Global.CheminTmp as working
        /// directory and calcul.dat as argument, and blocks the calling thread until MOPAC exits or
        /// the wait runs out. It returns (true, "") only for a run that ends in time with exit code
        /// 0.
        /// </summary>
        public static Tuple<bool, string> ExecuteMopac()
        {
            string item = "";
            bool flag = false;
            processMopac = new System.Diagnostics.Process();
            try
            {
                string folderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                processMopac.StartInfo.WorkingDirectory = Global.CheminTmp;
                processMopac.StartInfo.FileName = Global.CheminMopac;
                // A relative file name is enough because the working directory is the folder where
                // calcul.dat was written.
                processMopac.StartInfo.Arguments = @"calcul.dat";
                // CreateNoWindow only takes effect when UseShellExecute is false, and FileName
                // must then be the executable itself rather than a document to open.
                processMopac.StartInfo.UseShellExecute = false;
                processMopac.StartInfo.CreateNoWindow = true;
                processMopac.Start();
                // MOPAC gets 30 seconds. On timeout the process is killed and the run fails.
                if (!processMopac.WaitForExit(30000))
                {
                    // The process may end between the timed-out wait and this test, so Kill is
                    // only called on a process that is still running.
                    if (!processMopac.HasExited)
                    {
                        processMopac.Kill();
                    }
                    item = "Temps de calcul dépassé";
                }
                else if (processMopac.ExitCode != 0)
                {
                    item = "Erreur dans la routine de calcul";
                }
                // flag is true only when MOPAC finished in time with exit code 0. A timeout or
                // non-zero exit code is described in item, which the caller reports.
                flag = item == "";
            }
            catch (Exception exception)
            {
                // Any exception from starting or waiting, such as a wrong executable path, becomes
                // the message. ToString adds the exception type and stack trace to its text.
                string[] str1 = new string[] { "Erreur dans l'execution : ", exception != null ? exception.ToString() : null };
                item = string.Concat(str1);
                flag = false;
            }
            finally
            {
                // Close frees the Process object's resources whatever the outcome; it does not
                // stop a MOPAC process that is still running.
                processMopac.Close();
            }
            return new Tuple<bool, string>(flag, item);
        }

        /// <summary>
        /// Runs a FORCE calculation on the geometry in place. When Global.UseMopac2012 is set,
        /// parseMopac2012 fills geometrie.Vibrations from the NORMAL COORDINATE ANALYSIS block.
        /// </summary>
        public static Tuple<bool, string> VibrationMopac(ref Geometrie.Geometrie geometrie)
        {
            Vibrations vibrations = new Vibrations();
            string item = "";
            return ExecuteMopac(MOPAC_CALCUL.VIBRATION, MOPAC_METHODE.DEFAUT, MOPAC_COORDONNEES.CARTESIENNE, geometrie.Charge, MOPAC_MULTIPLICITE.AUTO, true, ref item, ref geometrie);
        }

        /// <summary>
        /// Runs on a new Geometrie built from mol.Geometrie. Only when the run succeeds does it
        /// store another Geometrie built from the result at mol.Geometries[0]; a failed run writes
        /// nothing back to mol.
        /// </summary>
        public static Tuple<bool, string> VibrationMopac(ref Mol mol)
        {
            Geometrie.Geometrie geometrie = new Geometrie.Geometrie(mol.Geometrie);
            Tuple<bool, string> tuple = VibrationMopac(ref geometrie);
            if (tuple.Item1)
            {
                mol.Geometries[0] = new Geometrie.Geometrie(geometrie);
            }
            return tuple;
        }

        /// <summary>
        /// Passes r = 0, which becomes every atom's X value only when calcul is OM_DIATOMIQUE_DE_R.
        /// </summary>
        public static bool PrepareMopac(Mol mol, MOPAC_CALCUL calcul, MOPAC_METHODE methode, int charge, MOPAC_MULTIPLICITE multiplicite, bool optimiseGeometrie, List<int> blocIds)
        {
            return PrepareMopac(mol.Geometrie, calcul, methode, charge, multiplicite, optimiseGeometrie, 0, blocIds);
        }

        public static bool PrepareMopac(Mol mol, MOPAC_CALCUL calcul, MOPAC_METHODE methode, int charge, MOPAC_MULTIPLICITE multiplicite, bool optimiseGeometrie)
        {
            // Passes an empty blocIds list, so no atom gets its flags set to 0 on that account.
            return PrepareMopac(mol.Geometrie, calcul, methode, charge, multiplicite, optimiseGeometrie, 0, new List<int>());
        }

        /// <summary>
        /// Prépare un fichier pour le calcul Mopac
        /// </summary>
        /// <param name="geometrie">la géométrie à calculer</param>
        /// <param name="calcul">le type de calcul Mopac</param>
        /// <param name="methode" >la méthode utilisée</param>
        /// <param name="charge">la charge de la molécule</param>
        /// <param name="multiplicite">la multiplicité la molécule</param>
        /// <param name="optimiseGeometrie">true si l'optimisation est demandée</param>
        /// <param name="r">pour les diatomiques la distance entre les 2 atomes</param>
        /// <param name="blocIds">indice des bloqués</param>
        public static bool PrepareMopac(Geometrie.Geometrie geometrie, MOPAC_CALCUL calcul, MOPAC_METHODE methode, int charge, MOPAC_MULTIPLICITE multiplicite, bool optimiseGeometrie, double r, List<int> blocIds)
        {
            // Writes calcul.dat directly instead of building a string, and its keywords differ
            // from EnteteMopac's. It writes no XYZ keyword, writes SINGLET for AUTO, writes PM3
            // for AUTO, adds no method for DEFAUT and writes no MNDO. It also supports blocked
            // atoms and the two diatomic cases.
            string str = Path.Combine(Global.CheminTmp, "calcul.dat");
            Util.PurgeAndCreateDirectory(Global.CheminTmp);
            bool flag = false;
            using (StreamWriter streamWriter = new StreamWriter(str))
            {
                // A fixed '.' decimal separator makes the numbers come out the same in any current
                // culture; a comma culture would otherwise write 1.5 as 1,5.
                NumberFormatInfo numberFormatInfo = new NumberFormatInfo()
                {
                    NumberDecimalSeparator = "."
                };
                // AUTO is 0 and SINGULET is 1, so the <= test writes SINGLET for both; TRIPLET
                // writes TRIPLET.
                if (multiplicite <= MOPAC_MULTIPLICITE.SINGULET)
                {
                    streamWriter.Write("SINGLET ");
                }
                else if (multiplicite == MOPAC_MULTIPLICITE.TRIPLET)
                {
                    streamWriter.Write("TRIPLET ");
                }
                switch (calcul)
                {
                    // OPTIMISATION_GEOMETRIE and ENERGIE_OPTIMISEE share the same keywords, and
                    // DIPOLE is added only when Global.UseMopac2012 is false.
                    case MOPAC_CALCUL.OPTIMISATION_GEOMETRIE:
                    case MOPAC_CALCUL.ENERGIE_OPTIMISEE:
                        if (Global.UseMopac2012)
                        {
                            streamWriter.Write("EF GNORM=0.00100 MMOK GEO-OK");
                        }
                        else
                        {
                            streamWriter.Write("EF GNORM=0.00100 MMOK GEO-OK DIPOLE");
                        }
                        break;

                    case MOPAC_CALCUL.OPTIMISATION_SYMETRIQUE:
                        streamWriter.Write("EF GNORM=0.00100 MMOK GEO-OK DIPOLE SYMMETRY");
                        break;

                    case MOPAC_CALCUL.ENERGIE_CONFORMATION:
                        streamWriter.Write("1SCF");
                        break;


                    case MOPAC_CALCUL.OM:
                        // Both branches of the Global.UseMopac2012 test write the same text, so
                        // only optimiseGeometrie changes the result. True asks for an EF
                        // optimisation with VECTORS; false asks for a single SCF (1SCF) with
                        // VECTORS, LOCAL, BONDS, MULLIK and DENSITY.
                        if (optimiseGeometrie)
                        {
                            if (Global.UseMopac2012)
                            {
                                streamWriter.Write("EF GNORM=0.00100 MMOK GEO-OK DIPOLE VECTORS ");
                            }
                            else
                            {
                                streamWriter.Write("EF GNORM=0.00100 MMOK GEO-OK DIPOLE VECTORS ");
                            }
                        }
                        else
                        {
                            streamWriter.Write("VECTORS LOCAL BONDS MULLIK 1SCF DENSITY");
                        }
                        break;

                    // No optimiser keyword is written here, and the atom flags below keep Y and Z
                    // at 0, so only X stays marked with 1.
                    case MOPAC_CALCUL.OM_DIATOMIQUE:
                        streamWriter.Write("GNORM=0.00100 MMOK GEO-OK DIPOLE VECTORS BONDS MULLIK DENSITY");
                        break;

                    // A single SCF: every atom's X is written as r and all its flags as 0.
                    case MOPAC_CALCUL.OM_DIATOMIQUE_DE_R:
                        streamWriter.Write("1SCF");
                        break;

                    case MOPAC_CALCUL.VIBRATION:
                        streamWriter.Write("SINGLET VECTORS SYMMETRY FORCE");
                        break;

                    default:
                        break;
                }
                // AUTO and PM3 both write PM3 and MINDO writes MINDO/2. DEFAUT and every value
                // without a case add no method keyword.
                switch (methode)
                {
                    case MOPAC_METHODE.AM1:
                        streamWriter.Write(" AM1");
                        break;

                    case MOPAC_METHODE.AUTO:
                    case MOPAC_METHODE.PM3:
                        streamWriter.Write(" PM3");
                        break;

                    case MOPAC_METHODE.DEFAUT:
                        break;

                    case MOPAC_METHODE.MINDO:
                        streamWriter.Write(" MINDO/2");
                        break;

                    default:
                        break;
                }

                // A charge is written only when it is not zero, for example -1 gives " charge=-1".
                if (charge != 0)
                {
                    streamWriter.Write(" charge=");
                    streamWriter.Write(charge);
                }
                // Ends the keyword line. The title and blank line after it give the same header
                // layout that MilieuMopac produces for the string-built input.
                streamWriter.WriteLine("");
                streamWriter.WriteLine("automatically generated MOPAC input file.");
                streamWriter.WriteLine("");
                // Each atom gets one line: symbol, tab, then X, Y and Z, each followed by a 0 or 1
                // flag. For example, a free carbon at (1.2, 0, -0.5) gives "C \t1.2 1 0 1 -0.5 1
                // ". Atom i is blocked when blocIds holds the index i.
                for (int i = 0; i < geometrie.Atoms.Count; i++)
                {
                    Atom atome = geometrie.Atoms[i];
                    streamWriter.Write(atome.Symbol);
                    streamWriter.Write(" \t");
                    if (calcul == MOPAC_CALCUL.OM_DIATOMIQUE_DE_R)
                    {
                        streamWriter.Write(r.ToString(numberFormatInfo));
                    }
                    else
                    {
                        streamWriter.Write(atome.Position.X.ToString(numberFormatInfo));
                    }
                    // The X flag is 0 for blocked atoms and for every atom in OM_DIATOMIQUE_DE_R.
                    // OM_DIATOMIQUE, unlike the Y and Z tests below, leaves X at 1.
                    if (calcul != MOPAC_CALCUL.OM_DIATOMIQUE_DE_R && !blocIds.Contains(i))
                    {
                        streamWriter.Write(" 1 ");
                    }
                    else
                    {
                        streamWriter.Write(" 0 ");
                    }
                    streamWriter.Write(atome.Position.Y.ToString(numberFormatInfo));
                    // The Y and Z flags are 0 in both diatomic calculations and for blocked atoms;
                    // they are 1 otherwise.
                    if (calcul == MOPAC_CALCUL.OM_DIATOMIQUE || calcul == MOPAC_CALCUL.OM_DIATOMIQUE_DE_R || blocIds.Contains(i))
                    {
                        streamWriter.Write(" 0 ");
                    }
                    else
                    {
                        streamWriter.Write(" 1 ");
                    }
                    streamWriter.Write(atome.Position.Z.ToString(numberFormatInfo));
                    if (calcul == MOPAC_CALCUL.OM_DIATOMIQUE || calcul == MOPAC_CALCUL.OM_DIATOMIQUE_DE_R || blocIds.Contains(i))
                    {
                        streamWriter.Write(" 0 ");
                    }
                    else
                    {
                        streamWriter.Write(" 1 ");
                    }
                    streamWriter.WriteLine("");
                }
                // The same closing line that FinMopac gives the string-built input.
                streamWriter.WriteLine("0 0 0 0 0 0 0");
                streamWriter.Close();
                // Only reached after every write has succeeded. An exception from the directory
                // call or the writer reaches the caller instead of a false return.
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Reads the whole file named by Global.CheminMopacRes into fileStr. It returns true only
        /// when the file exists, is read without an exception and is not empty. A missing file also
        /// opens a message box, which waits until the user closes it.
        /// </summary>
        public static bool RecupereMopac(ref string fileStr)
        {
            bool flag = false;
            string cheminMopacRes = Global.CheminMopacRes;
            if (File.Exists(cheminMopacRes))
            {
                try
                {
                    using (StreamReader streamReader = new StreamReader(cheminMopacRes))
                    {
                        // fileStr is emptied before the read, so a read that throws leaves it
                        // empty rather than holding the caller's text.
                        fileStr = "";
                        fileStr = streamReader.ReadToEnd();
                        flag = !string.IsNullOrEmpty(fileStr);
                    }
                }
                catch
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
                MessageBox.Show("Fichier résultat non créé");
            }
            return flag;
        }

        /// <summary>
        /// Works like RecupereMopac, but on Global.CheminMopacSlater, and a missing file only
        /// returns false, with no message box.
        /// </summary>
        public static bool RecupereMopacSlater(ref string fileStr)
        {
            bool flag = false;
            string cheminMopacSlater = Global.CheminMopacSlater;
            if (File.Exists(cheminMopacSlater))
            {
                try
                {
                    using (StreamReader streamReader = new StreamReader(cheminMopacSlater))
                    {
                        fileStr = "";
                        fileStr = streamReader.ReadToEnd();
                        flag = !string.IsNullOrEmpty(fileStr);
                    }
                }
                catch
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns the keyword line without a line break. For example, OPTIMISATION_GEOMETRIE,
        /// DEFAUT, CARTESIENNE, charge 1 and AUTO with Global.UseMopac2012 true give "XYZ EF
        /// GNORM=0.1 LET MMOK GEO-OK VECTORS  " followed by Global.MethodeMopacDefaut and "
        /// charge=1".
        /// </summary>
        public static string EnteteMopac(MOPAC_CALCUL calcul, MOPAC_METHODE methode = MOPAC_METHODE.DEFAUT, MOPAC_COORDONNEES coordonnes = MOPAC_COORDONNEES.CARTESIENNE, int charge = 0, MOPAC_MULTIPLICITE multiplicite = MOPAC_MULTIPLICITE.AUTO, bool optimiseGeometrie = false)
        {
            StringBuilder result = new StringBuilder();
            using (StringWriter sw = new StringWriter(result))
            {
                // INTERNE only drops the XYZ keyword; GeometrieMopac writes Cartesian values
                // either way.
                if (coordonnes == MOPAC_COORDONNEES.CARTESIENNE)
                {
                    sw.Write("XYZ ");
                }
                // Unlike PrepareMopac, AUTO writes no multiplicity keyword here.
                switch (multiplicite)
                {
                    case MOPAC_MULTIPLICITE.SINGULET:
                        sw.Write("SINGLET ");
                        break;

                    case MOPAC_MULTIPLICITE.TRIPLET:
                        sw.Write("TRIPLET ");
                        break;

                    case MOPAC_MULTIPLICITE.AUTO:
                        break;
                }
                // When Global.UseMopac2012 is set, the optimising cases write GNORM=0.1 with LET
                // and VECTORS instead of GNORM=0.00100 with DIPOLE, which is what PrepareMopac
                // always writes for them.
                switch (calcul)
                {
                    case MOPAC_CALCUL.OPTIMISATION_GEOMETRIE:
                    case MOPAC_CALCUL.ENERGIE_OPTIMISEE:
                        if (Global.UseMopac2012)
                        {
                            sw.Write("EF GNORM=0.1 LET MMOK GEO-OK VECTORS ");
                        }
                        else
                        {
                            sw.Write("EF GNORM=0.00100 MMOK GEO-OK DIPOLE");
                        }
                        break;

                    case MOPAC_CALCUL.OPTIMISATION_SYMETRIQUE:
                        sw.Write("EF GNORM=0.00100 MMOK GEO-OK DIPOLE SYMMETRY");
                        break;

                    case MOPAC_CALCUL.ENERGIE_CONFORMATION:
                        sw.Write("1SCF");
                        break;

                    case MOPAC_CALCUL.OM:
                        if (optimiseGeometrie)
                        {
                            if (Global.UseMopac2012)
                            {
                                sw.Write("EF GNORM=0.1 LET MMOK GEO-OK VECTORS  ");
                            }
                            else
                            {
                                sw.Write("EF GNORM=0.00100 MMOK GEO-OK DIPOLE VECTORS ");
                            }
                        }
                        else
                        {
                            sw.Write("VECTORS LOCAL BONDS MULLIK 1SCF DENSITY   ");
                        }
                        break;

                    case MOPAC_CALCUL.OM_DIATOMIQUE:
                        sw.Write("GNORM=0.00100 MMOK GEO-OK DIPOLE VECTORS BONDS MULLIK DENSITY");
                        break;

                    case MOPAC_CALCUL.OM_DIATOMIQUE_DE_R:
                        sw.Write("1SCF");
                        break;

                    // SYMMETRY is left out when Global.UseMopac2012 is set. In that case
                    // parseMopac2012 takes the modes from the NORMAL COORDINATE ANALYSIS block.
                    case MOPAC_CALCUL.VIBRATION:
                        if (Global.UseMopac2012)
                        {
                            sw.Write("SINGLET VECTORS FORCE ");
                        }
                        else
                        {
                            sw.Write("SINGLET VECTORS SYMMETRY FORCE");
                        }
                        break;
                }
                switch (methode)
                {
                    case MOPAC_METHODE.AM1:
                        sw.Write(" AM1");
                        break;

                    case MOPAC_METHODE.PM3:
                        sw.Write(" PM3");
                        break;

                    // DEFAUT and AUTO both ask for the preferences' default method here, unlike
                    // PrepareMopac, where DEFAUT adds no method.
                    case MOPAC_METHODE.DEFAUT:
                    case MOPAC_METHODE.AUTO:
                        sw.Write(" " + Global.MethodeMopacDefaut);
                        break;

                    case MOPAC_METHODE.MNDO:
                        sw.Write(" MNDO");
                        break;

                    case MOPAC_METHODE.MINDO:
                        sw.Write(" MINDO/2");
                        break;
                }
                if (charge != 0)
                {
                    sw.Write(" charge=");
                    sw.Write(charge);
                }
                sw.Close();
            }
            return result.ToString();
        }

        /// <summary>
        /// Returns an empty string, so the assembled input starts directly with the keyword line.
        /// </summary>
        public static string DebutMopac()
        {
            return "";
        }

        /// <summary>
        /// Its first WriteLine ends the keyword line that EnteteMopac leaves open, so this text
        /// must come right after the header.
        /// </summary>
        public static string MilieuMopac()
        {
            StringBuilder result = new StringBuilder();
            using (StringWriter sw = new StringWriter(result))
            {
                sw.WriteLine("");
                sw.WriteLine("automatically generated MOPAC input file.");
                sw.WriteLine("");
                sw.Close();
            }
            return result.ToString();
        }

        /// <summary>
        /// Writes one line per atom, with all three flags set to 1, in the same layout as
        /// PrepareMopac. For example, H at (0, 0, 0.74) gives "H \t0 1 0 1 0.74 1 ". There are no
        /// blocked atoms or diatomic cases here.
        /// </summary>
        public static string GeometrieMopac(Geometrie.Geometrie geometrie)
        {
            StringBuilder result = new StringBuilder();
            using (StringWriter sw = new StringWriter(result))
            {
                NumberFormatInfo numberFormatInfo = new NumberFormatInfo()
                {
                    NumberDecimalSeparator = "."
                };

                for (int i = 0; i < geometrie.Atoms.Count; i++)
                {
                    Atom atome = geometrie.Atoms[i];
                    sw.Write(atome.Symbol);
                    sw.Write(" \t");
                    sw.Write(atome.Position.X.ToString(numberFormatInfo));
                    sw.Write(" 1 ");
                    sw.Write(atome.Position.Y.ToString(numberFormatInfo));
                    sw.Write(" 1 ");
                    sw.Write(atome.Position.Z.ToString(numberFormatInfo));
                    sw.Write(" 1 ");
                    sw.WriteLine("");
                }
                sw.Close();
            }
            return result.ToString();
        }

        /// <summary>
        /// Supplies the all-zero line that follows the last atom line, as PrepareMopac also writes.
        /// </summary>
        public static string FinMopac()
        {
            StringBuilder result = new StringBuilder();
            using (StringWriter sw = new StringWriter(result))
            {
                sw.WriteLine("0 0 0 0 0 0 0");
                sw.Close();
            }
            return result.ToString();
        }

        /// <summary>
        /// Writes the assembled text unchanged as calcul.dat after calling
        /// Util.PurgeAndCreateDirectory on Global.CheminTmp. It must use the same file name that
        /// the parameterless ExecuteMopac passes to MOPAC.
        /// </summary>
        private static void prepareMopac(string fileStr)
        {
            string str = Path.Combine(Global.CheminTmp, "calcul.dat");
            Util.PurgeAndCreateDirectory(Global.CheminTmp);
            using (StreamWriter streamWriter = new StreamWriter(str))
            {
                streamWriter.Write(fileStr);
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Scans the output used when Global.UseMopac2012 is false. It fills the static energies
        /// and Charge and collects the final coordinate table into cartesianCoordinates. It fails
        /// only for an empty text or one without MOPAC DONE; otherwise it returns (true, "")
        /// whatever it found.
        /// </summary>
        private static Tuple<bool, string> parseFichierSortie(string fileStr)
        {
            if (fileStr.Length == 0)
            {
                return new Tuple<bool, string>(false, "Fichier résultat vide");
            }
            if (!fileStr.Contains("MOPAC DONE"))
            {
                return new Tuple<bool, string>(false, "Calcul impossible, il doit y avoir une erreur dans le fichier d'entrée");
            }
            bool item = true;
            string str = "";
            // Every period becomes a comma, because the double.TryParse calls below use the
            // current culture. They read values such as 12,345 as intended only where that
            // culture's decimal separator is a comma.
            fileStr = fileStr.Replace(".", ",");
            fileStr = fileStr.Replace("\r\n", "\n");
            // RemoveEmptyEntries drops empty lines but keeps lines that hold only spaces.
            string[] strArrays = fileStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // flag marks being inside the coordinate table. flag1 marks that the table has already
            // been read, so later CARTESIAN COORDINATES lines are ignored. flag2 marks that FINAL
            // HEAT OF FORMATION has been seen, so only a table printed after it is taken.
            bool flag = false;
            bool flag1 = false;
            bool flag2 = false;
            double num = 0;
            Charge = 0;
            string[] strArrays1 = strArrays;
            for (int i = 0; i < strArrays1.Length; i++)
            {
                // The branches test for absence, so the chain resolves like this: a TOTAL ENERGY
                // line stores token 3 in EnergieTotale, an ELECTRONIC ENERGY line stores token 3
                // in EnergieElectronique, and a CHARGE ON SYSTEM line stores token 5 in Charge.
                // Only lines with none of these markers reach the coordinate logic.
                string str1 = strArrays1[i];
                string[] strArrays2 = str1.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (str1.Contains("FINAL HEAT OF FORMATION"))
                {
                    flag2 = true;
                    // The heat of formation is token 5, multiplied by 4.18 before it is stored; a
                    // token of 10,0 gives 41.8.
                    if (double.TryParse(strArrays2[5], out num))
                    {
                        ChaleurDeFormation = num * 4.18;
                    }
                }
                else if (!str1.Contains("TOTAL ENERGY"))
                {
                    if (!str1.Contains("ELECTRONIC ENERGY"))
                    {
                        if (!str1.Contains("CHARGE ON SYSTEM"))
                        {
                            // A new StringCollection replaces the one from any earlier call at the
                            // start of each table.
                            if (flag2 && !flag1 && str1.Contains("CARTESIAN COORDINATES"))
                            {
                                flag = true;
                                cartesianCoordinates = new StringCollection();
                            }
                            else if (!flag || !str1.Contains("DENSITY MATRIX"))
                            {
                                // Inside the table, a line whose first token is an integer is an
                                // atom row and is kept whole. A line with another first token ends
                                // the table unless it contains NO. A DENSITY MATRIX line also ends
                                // the table, through the else below.
                                if (flag)
                                {
                                    int num1 = 0;
                                    if (!int.TryParse(strArrays2[0], out num1))
                                    {
                                        // Lines containing NO are skipped without closing the
                                        // table.
                                        if (!str1.Contains("NO"))
                                        {
                                            flag = false;
                                            flag1 = true;
                                        }
                                    }
                                    else
                                    {
                                        cartesianCoordinates.Add(str1);
                                    }
                                }
                            }
                            else
                            {
                                flag = false;
                                flag1 = true;
                            }
                        }
                        else
                        {
                            int num2 = 0;
                            if (int.TryParse(strArrays2[5], out num2))
                            {
                                Charge = num2;
                            }
                        }
                    }
                    else if (double.TryParse(strArrays2[3], out num))
                    {
                        EnergieElectronique = num;
                    }
                }
                else if (double.TryParse(strArrays2[3], out num))
                {
                    EnergieTotale = num;
                }
            }
            // item stays true and str stays empty, so any text that passes the two opening checks
            // is reported as a success.
            return new Tuple<bool, string>(item, str);
        }

        /// <summary>
        /// The formula is the field StringUtil.GetDelimitedField returns between ':' and '=', with
        /// its spaces removed. The atom count is the field between '=' and "atoms", and the result
        /// tells whether that count parses; int.TryParse accepts surrounding blanks.
        /// </summary>
        private static bool parse_EmpiricalFormula(string str, out string formula, out int nbAtom)
        {
            formula = StringUtil.GetDelimitedField(str, ":", "=");
            formula = formula.Replace(" ", "");
            return int.TryParse(StringUtil.GetDelimitedField(str, "=", "atoms"), out  nbAtom);
        }

        /// <summary>
        /// Splits on '=' and reads the third part with KJ/MOL removed, so the line needs at least
        /// two '=' signs; with fewer, the indexing throws and parseMopac2012's catch reports it.
        /// For example, "... = -20,1 KCAL/MOL = -84,1 KJ/MOL" gives -84,1.
        /// </summary>
        private static bool parse_HeatOfFormation(string str, out double valeur)
        {
            string[] strArrays = str.Split(new char[] { '=' });
            string str1 = strArrays[2].Replace("KJ/MOL", "");
            valeur = 0;
            return double.TryParse(str1, out valeur);
        }

        /// <summary>
        /// Reads the integer after the first '=' and ignores anything after a second one. It serves
        /// for FILLED LEVELS and for both the ALPHA and BETA electron lines; for example, "...
        /// FILLED LEVELS = 7" gives 7.
        /// </summary>
        private static bool parse_NoOfFilledLevel(string str, out int valeur)
        {
            string[] strArrays = str.Split(new char[] { '=' });
            valeur = 0;
            return int.TryParse(strArrays[1], out valeur);
        }

        /// <summary>
        /// Keeps the trimmed text after the last '=' or ':' and always reports success. For
        /// example, "MOLECULAR POINT GROUP   :   C2v" gives C2v.
        /// </summary>
        private static bool parse_MolecularPointGroup(string str, out string ptgr)
        {
            string[] strArrays = str.Split(new char[] { '=', ':' });
            ptgr = strArrays[strArrays.Length - 1].Trim();
            return true;
        }

        /// <summary>
        /// Token 0 is the atom number and token 1 the symbol. A row containing '*' takes X, Y and Z
        /// from tokens 2, 4 and 6, skipping the token after each coordinate; other rows use tokens
        /// 2, 3 and 4. Values that fail to parse become 0, and the method still returns true.
        /// </summary>
        private static bool parse_Coordonnees(string ligne, out int indice, out string symbol, out double x, out double y, out double z)
        {
            string[] strArrays = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            indice = 0;
            int.TryParse(strArrays[0], out indice);
            symbol = strArrays[1];
            symbol = symbol.Replace(" ", "");
            if (!ligne.Contains("*"))
            {
                Double.TryParse(strArrays[2], out x);
                Double.TryParse(strArrays[3], out y);
                Double.TryParse(strArrays[4], out z);
            }
            else
            {
                Double.TryParse(strArrays[2], out x);
                Double.TryParse(strArrays[4], out y);
                Double.TryParse(strArrays[6], out z);
            }
            return true;
        }

        /// <summary>
        /// The charge is token 2; for example, "1  C  -0,1234  4,1234" gives -0,1234.
        /// </summary>
        private static bool parse_Charge(string ligne, out double charge)
        {
            string[] strArrays = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            return double.TryParse(strArrays[2], out charge);
        }

        /// <summary>
        /// Token 0 is the label, tokens 1 to 3 are the components and token 4 the total. For
        /// example, "SUM 0,1 0,2 0,3 0,37" gives p 0,37. Failed parses leave 0.
        /// </summary>
        private static bool parse_Dipole(string ligne, out double p, out double px, out double py, out double pz)
        {
            string[] strArrays = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            double.TryParse(strArrays[1], out px);
            double.TryParse(strArrays[2], out py);
            double.TryParse(strArrays[3], out pz);
            double.TryParse(strArrays[4], out p);
            return true;
        }

        /// <summary>
        /// Makes one pass over the non-empty lines with a single shared index. A section handler
        /// may advance index to consume its block, and the loop's own index++ then moves past it. A
        /// handler that stops on the next section's line steps back once, so that line is tested
        /// again. message names the last section entered, and a success returns (true, that name).
        /// </summary>
        public static Tuple<bool, string> parseMopac2012(string fileStr, ref Geometrie.Geometrie geometrie, bool newGeometrie)
        {
            if (fileStr.Length == 0)
            {
                return new Tuple<bool, string>(false, "Fichier résultat vide");
            }
            // CORRECT FAULT is reported as an input-file error before the geometry is touched.
            if (fileStr.Contains("CORRECT FAULT"))
            {
                return new Tuple<bool, string>(false, "Erreur dans le fichier de données");
            }

            // The same period-to-comma conversion as parseFichierSortie, for the same
            // culture-dependent parsing.
            fileStr = fileStr.Replace(".", ",");
            fileStr = fileStr.Replace("\r\n", "\n");

            // With newGeometrie, Effacer is called on the geometry through
            // global::Simulation.Simulation, and the atoms are rebuilt from the output. Otherwise
            // each existing atom gets EffacerOA and keeps its place, because positions are later
            // written by index.
            if (newGeometrie)
            {
                ((global::Simulation.Simulation)geometrie).Effacer();
            }
            else
            {
                foreach (TelbeTra.Geometrie.Atom atome in geometrie.Atoms)
                {
                    atome.EffacerOA();
                }
            }

            bool resultat = false;
            string message = "";

            string[] tableau = fileStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // noOfAtoms has to be read from the Empirical Formula line before the coordinate,
            // charge and vibration blocks, because each of them reads exactly that many rows.
            int noOfFilledLevels = 0;
            int noOfAlphaElectrons = 0;
            int noOfBetaElectrons = 0;
            int noOfAtoms = 0;
            string emperiFormula = "";
            // cartCoordFound lets only the first NUMBER   SYMBOL table be read. isCompTime lets
            // EIGENVECTORS count only after COMPUTATION TIME. distGeomFound lets only one
            // eigenvector block be read.
            bool cartCoordFound = false;
            bool distGeomFound = false;
            bool isCompTime = false;
            int index = 0;
            string ligne = "";
            try
            {
                for (index = 0; index < tableau.Count(); index++)
                {
                    // The section tests below are separate ifs run in order on ligne. A handler
                    // that consumes rows leaves ligne on the last row it read, so the tests after
                    // it examine that row, not the one that triggered the handler.
                    ligne = tableau[index];

                    // Eigenvector blocks that come before this line are ignored, because the
                    // EIGENVECTORS test also needs isCompTime.
                    if (ligne.Contains("COMPUTATION TIME"))
                    {
                        message = "COMPUTATION TIME";
                        isCompTime = true;
                    }

                    if (ligne.Contains("Empirical Formula"))
                    {
                        message = "Empirical Formula";
                        int nb;
                        if (parse_EmpiricalFormula(ligne, out emperiFormula, out nb))
                        {
                            noOfAtoms = nb;
                        }
                    }

                    if (ligne.Contains("FINAL HEAT OF FORMATION"))
                    {
                        message = "FINAL HEAT OF FORMATION";
                        double chal;
                        if (parse_HeatOfFormation(ligne, out chal))
                        {

                            geometrie.DeltaFH0 = chal;
                        }

                    }

                    if (ligne.Contains("FILLED LEVELS"))
                    {
                        message = "FILLED LEVELS";
                        int nb;
                        if (parse_NoOfFilledLevel(ligne, out nb))
                        {
                            noOfFilledLevels = nb;
                        }
                    }

                    if (ligne.Contains("ALPHA ELECTRONS"))
                    {
                        message = "FILLED LEVELS";
                        int nb;
                        if (parse_NoOfFilledLevel(ligne, out nb))
                        {
                            noOfAlphaElectrons = nb;
                        }
                    }

                    // The two spaces between BETA and ELECTRONS are part of the match.
                    if (ligne.Contains("BETA  ELECTRONS"))
                    {
                        message = "BETA  ELECTRONS";
                        int nb;
                        if (parse_NoOfFilledLevel(ligne, out nb))
                        {
                            noOfBetaElectrons = nb;
                        }
                    }

                    if (ligne.Contains("MOLECULAR POINT GROUP"))
                    {
                        message = "MOLECULAR POINT GROUP";
                        string ptGrp;
                        if (parse_MolecularPointGroup(ligne, out ptGrp))
                        {
                            geometrie.PointGroup = ptGrp;
                        }
                    }

                    // Coordinates are read at the first NUMBER   SYMBOL header once the atom count
                    // is known. They are read again at every ORIENTATION OF MOLECULE IN FORCE
                    // CALCULATION line, whatever cartCoordFound says.
                    if (((ligne.Contains("NUMBER   SYMBOL") && !cartCoordFound) && (noOfAtoms > 0))
                        || ligne.Contains("ORIENTATION OF MOLECULE IN FORCE CALCULATION"))
                    {
                        message = "NUMBER   SYMBOL";

                        // The atom rows start at the first line that begins with an atom number
                        // (blank lines are already gone, a column-header line may come first).
                        // Each atom row then follows, one per atom, in order.
                        int noAtomLcture = 0;
                        while (!int.TryParse(tableau[index + 1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(), out noAtomLcture))
                        {
                            index++;
                        }

                        // Reads exactly noOfAtoms rows. With newGeometrie the atoms are appended
                        // in file order; otherwise atom k gets the position from row k, so the
                        // existing atom order must match MOPAC's.
                        for (int k = 0; k < noOfAtoms; k++)
                        {
                            index++;
                            ligne = tableau[index];
                            string symbol;
                            double x;
                            double y;
                            double z;

                            parse_Coordonnees(ligne, out noAtomLcture, out symbol, out x, out y, out z);

                            if (newGeometrie)
                            {
                                geometrie.AddAtom(symbol, x, y, z);
                            }
                            else
                            {
                                geometrie.Atoms[k].Position = new Point3D(x,y,z);
                            }
                        }

                        // noAtomLcture holds the number on the last row read, and it must equal
                        // the atom count; five atoms must end on a row numbered 5.
                        if (noAtomLcture != noOfAtoms)
                        {
                            return new Tuple<bool, string>(false, "Erreur dans l'interprétation des coordonnées");
                        }
                        // Only a rebuilt geometry takes Charge and ConnectBonds. Charge is the
                        // static field, which in this class only parseFichierSortie assigns.
                        // Center runs in both cases.
                        if (newGeometrie)
                        {
                            geometrie.Charge = Charge;
                            geometrie.ConnectBonds();
                        }
                        geometrie.Center();

                        cartCoordFound = true;
                    }

                    // Skips the row after the title, then gives each atom, by position, the charge
                    // read from one row. A table with too few rows throws, and the catch reports
                    // it.
                    if (ligne.Contains("NET ATOMIC CHARGES AND DIPOLE CONTRIBUTIONS"))
                    {
                        message = "NET ATOMIC CHARGES AND DIPOLE CONTRIBUTIONS";
                        int noAtom = 0;
                        index++;
                        for (int j = 0; j < noOfAtoms; j++)
                        {
                            index++;
                            ligne = tableau[index];

                            double charge;

                            parse_Charge(ligne, out charge);

                            geometrie.Atoms[j].ChargePartielle = charge;

                            noAtom++;
                        }

                        if (noAtom != noOfAtoms)
                        {
                            return new Tuple<bool, string>(false, "Erreur dans l'interprétation des charges");
                        }
                    }

                    // Any line containing SUM is taken as the dipole line, so the last such line
                    // in the file decides P and VecteurMomentDipolaire.
                    if (ligne.Contains("SUM"))
                    {
                        message = "SUM";
                        double px;
                        double py;
                        double pz;
                        double p;
                        parse_Dipole(ligne, out p, out px, out py, out pz);

                        geometrie.P = p;
                        geometrie.VecteurMomentDipolaire = new Vector3D(px, py, pz);
                    }

                    // Recherche des modes de vibrations

                    if (ligne.Contains("NORMAL COORDINATE ANALYSIS"))
                    {
                        // Rebuilds Vibrations from this block. The line two rows after each "Root"
                        // header lists frequencies, one new Vibration per value. After one more
                        // row come 3N displacement rows whose token 0 is a row label, so token i+1
                        // goes to mode noModeEnCours+i. With 3 atoms each block has 9 such rows.
                        // The scan stops at MASS-WEIGHTED and steps back onto it.
                        message = "NORMAL COORDINATE ANALYSIS";
                        geometrie.Vibrations.Clear();

                        int taille = 3 * noOfAtoms;
                        int noModeEnCours = 0;
                        bool seekingEigenvectors3N = true;

                        while (seekingEigenvectors3N)
                        {
                            index++;
                            ligne = tableau[index];
                            if (ligne.Contains("MASS-WEIGHTED"))
                            {
                                seekingEigenvectors3N = false;
                                index--;
                            }
                            else if (ligne.Contains("Root"))
                            {
                                index += 2;
                                ligne = tableau[index];

                                string[] strArrays = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                int nb = strArrays.Count();
                                for (int i = 0; i < nb; i++)
                                {
                                    double valeur = 0;
                                    double.TryParse(strArrays[i], out valeur);
                                    geometrie.Vibrations.Add(new Vibration(valeur));
                                }

                                index++;
                                for (int k = 0; k < taille; k++)
                                {
                                    index++;
                                    ligne = tableau[index];

                                    strArrays = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                                    for (int i = 0; i < nb; i++)
                                    {
                                        double valeur = 0;
                                        double.TryParse(strArrays[i + 1], out valeur);
                                        geometrie.Vibrations[noModeEnCours + i].Deplacements.Add(valeur);
                                    }
                                }
                                noModeEnCours += nb;

                            }
                        }
                    }

                    // Reads the orbital block once, only after COMPUTATION TIME. The DiagrammeOM
                    // is emptied with Effacer(false), then filled block by block, each block
                    // starting at a "Root" line.
                    if ((ligne.Contains("EIGENVECTORS")) & isCompTime && (!distGeomFound))
                    {
                        message = "EIGENVECTORS";

                        geometrie.DiagrammeOM.Effacer(false);

                        int noOM = 0;
                        bool seekingEigenvectors = true;
                        int indexDebut = 1;
                        while (seekingEigenvectors)
                        {
                            index++;
                            ligne = tableau[index];

                            // A BETA line also ends the scan, so vectors printed after it are not
                            // read.
                            if ((ligne.Contains("NET ATOMIC CHARGES AND DIPOLE CONTRIBUTIONS"))
                                || (ligne.Contains("BETA")))
                            {
                                seekingEigenvectors = false;
                                index--;
                            }
                            else if (ligne.Contains("Root"))
                            {
                                ligne = tableau[index];

                                string[] strArrays;

                                strArrays = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                // The Root line's orbital numbers start at token 2, so nb is the
                                // token count minus 2. For example, "Root No, 5 6 7" gives nb 3
                                // and, for the first block, IndiceFirstOMTabulated 5.
                                int nb = strArrays.Count() - 2;
                                if (noOM == 0)
                                {
                                    indexDebut = int.Parse(strArrays[2]);
                                    geometrie.DiagrammeOM.IndiceFirstOMTabulated = indexDebut;
                                }
                                index++;
                                ligne = tableau[index];

                                // The next line holds symmetry labels at the odd tokens (1, 3, 5
                                // …), and the line after it holds the energies, one per orbital in
                                // the block.
                                string[] strItemC = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                                index++;
                                ligne = tableau[index];

                                string[] strArrayE = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                                for (int i = 0; i < nb; i++)
                                {
                                    double valeur = 0;
                                    double.TryParse(strArrayE[i], out valeur);
                                    OM om = new OM()
                                    {
                                        Energie = valeur,
                                        Symetrie = strItemC[i * 2 + 1],
                                        Indice = (int.Parse(strArrays[i + 2])),
                                    };
                                    geometrie.DiagrammeOM.OMs.Add(om);
                                }

                                // The first step skips the row after the energies; the second
                                // lands on the first coefficient row.
                                index++;
                                ligne = tableau[index];
                                index++;
                                ligne = tableau[index];
                                // Each coefficient row passes tokens 0 and 1, plus the integer in
                                // token 2, to AddCoeff along with the coefficient from token 3+i
                                // for orbital noOM+i. The rows run until the next Root, NET ATOMIC
                                // or BETA line.
                                while ((!ligne.Contains("Root"))
                                    && (!ligne.Contains("NET ATOMIC"))
                                    && (!ligne.Contains("BETA")))
                                {
                                    string[] strItem = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    for (int i = 0; i < nb; i++)
                                    {
                                        double valeur = 0;
                                        double.TryParse(strItem[3 + i], out valeur);
                                        int indice = 0;
                                        int.TryParse(strItem[2], out indice);
                                        geometrie.DiagrammeOM.OMs[noOM + i].AddCoeff(strItem[0], strItem[1], indice, valeur);
                                    }
                                    index++;
                                    ligne = tableau[index];
                                }
                                // Steps back so that the outer while reads the line that ended
                                // this block again.
                                index--;
                                noOM += nb;
                            }
                        }

                        // When the output gave no filled-level, alpha or beta count, orbitals are
                        // filled from the geometry's valence electron count; otherwise from those
                        // counts.
                        if ((noOfFilledLevels + noOfAlphaElectrons + noOfBetaElectrons) == 0)
                        {
                            geometrie.DiagrammeOM.Populate(geometrie.NbElectronsValence);
                        }
                        else
                        {
                            geometrie.DiagrammeOM.Populate(noOfFilledLevels, noOfAlphaElectrons, noOfBetaElectrons);
                        }

                        geometrie.TransfertLCAO();

                        distGeomFound = true;
                    }

                    // Reads the bond-order matrix in column blocks of six. Each "---" line moves
                    // col from -6 to 0, 6 and so on. A row followed by a "---" line is treated as
                    // a header and skipped. Other rows give the row atom in token 1 and orders
                    // from token 2 up to the second-to-last token, stored at column col+i-2. The
                    // scan stops at a NUMBER line.
                    if (ligne.Contains("BOND ORDERS AND VALENCIES"))
                    {
                        message = "BOND ORDERS AND VALENCIES";
                        index++;
                        ligne = tableau[index];

                        int col = -6;
                        while (!ligne.Contains("NUMBER"))
                        {

                            string l = tableau[index + 1];
                            if (ligne.Contains("---"))
                            {
                                col += 6;
                            }
                            else if (!l.Contains("---"))
                            {


                                string[] strArrays = ligne.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                int indLig = int.Parse(strArrays[1]);
                                int nb = strArrays.Count() - 1;
                                for (int i = 2; i < nb; i++)
                                {
                                    double indCol = double.Parse(strArrays[i]);
                                    geometrie.Bonds.SetMopacBondOrder(indLig - 1, col + i - 2, indCol);
                                }
                            }
                            index++;
                            ligne = tableau[index];
                        }
                        // Steps back onto the NUMBER line so the outer loop tests it.
                        index--;
                    }

                    // MOPAC 2016 and later (Debian's mopac) print the bond orders as a list: one
                    // line per atom, "i  X  (valence)  j  Y  order  k  Z  order ...", long lists
                    // continuing on lines of "j  Y  order" pairs. Decimal points are commas here.
                    if (ligne.Contains("(VALENCIES)") && ligne.Contains("BOND ORDERS"))
                    {
                        message = "(VALENCIES)   BOND ORDERS";
                        // ligneAtome captures the atom number and the rest of a line that opens
                        // with a number, an element and a bracketed valence. suite matches
                        // continuation lines made only of number–element–order triples, and paire
                        // takes each neighbour number and order. For example, "1 C (3,987) 2 H
                        // 0,975" stores 0,975 at (0, 1).
                        var ligneAtome = new System.Text.RegularExpressions.Regex(@"^\s*(\d+)\s+[A-Z][a-z]?\s+\(\s*[-\d,]+\)(.*)$");
                        var suite = new System.Text.RegularExpressions.Regex(@"^(\s*\d+\s+[A-Z][a-z]?\s+-?\d+,\d+)+\s*$");
                        var paire = new System.Text.RegularExpressions.Regex(@"(\d+)\s+[A-Z][a-z]?\s+(-?\d+,\d+)");
                        int indLig = 0;
                        index++;
                        // Lines holding only spaces are skipped. The loop ends at the first line
                        // that is neither an atom line, a continuation after one, nor blank, and
                        // index then steps back so the outer loop sees that line.
                        while (index < tableau.Length)
                        {
                            ligne = tableau[index];
                            string paires;
                            var m = ligneAtome.Match(ligne);
                            if (m.Success)
                            {
                                indLig = int.Parse(m.Groups[1].Value);
                                paires = m.Groups[2].Value;
                            }
                            else if (indLig > 0 && suite.IsMatch(ligne)) paires = ligne;
                            else if (ligne.Trim().Length == 0) { index++; continue; }
                            else break;
                            foreach (System.Text.RegularExpressions.Match p in paire.Matches(paires))
                                geometrie.Bonds.SetMopacBondOrder(indLig - 1, int.Parse(p.Groups[1].Value) - 1, double.Parse(p.Groups[2].Value));
                            index++;
                        }
                        index--;
                    }

                }
                resultat = true;
            }
            catch
            {
                resultat = false;
                // The message gives the line where parsing stopped, if index is still in range,
                // and the last section entered.
                message = "Erreur dans l'interprétation du fichier résultat : ligne : " + (index < tableau.Length ? tableau[index] : "") + " routine : " + message;
            }

            // MOPAC writes its final block (COMPUTATION TIME, or a FORCE run's NORMAL COORDINATE
            // ANALYSIS) only for a run that ended well; without it (EXCESS NUMBER OF OPTIMIZATION
            // CYCLES, no atom read, run stopped at 30 s) nothing counts as read.
            if (!fileStr.Contains("COMPUTATION TIME") && !fileStr.Contains("NORMAL COORDINATE ANALYSIS"))
                return new Tuple<bool, string>(false, "Calcul MOPAC sans résultat final : voir la fin du fichier résultat");
            return new Tuple<bool, string>(resultat, message);
        }

        public static Tuple<bool, string> parseMopacSlater(string fileStr, ref Geometrie.Geometrie geometrie)
        {
            if (fileStr.Length == 0)
            {
                return new Tuple<bool, string>(false, "Fichier résultat vide");
            }
            if (fileStr.Contains("CORRECT FAULT"))
            {
                return new Tuple<bool, string>(false, "Erreur dans le fichier de données");
            }

            fileStr = fileStr.Replace(".", ",");
            fileStr = fileStr.Replace("\r\n", "\n");

            MopacSlaterReader mopacSlaterReader = new MopacSlaterReader();
            bool valeur = true;
            string str = "";

            string[] tableau = fileStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            int beginInd = geometrie.NbAtom + 1;
            try
            {
                for (int k = 0; k < geometrie.NbAtom; k++)
                {

                    geometrie.Atoms[k].Slaters = mopacSlaterReader.Parse(k, geometrie.Atoms[k].NumeroAtomique, tableau[k + beginInd]);
                }
            }
            catch
            {
                valeur = false;
                str = "Erreur dans l'interprétation du fichier résultat";
            }
            return new Tuple<bool, string>(valeur, str);
        }

        /// <summary>
        /// Passes everything to parseMopac2012 when Global.UseMopac2012 is set. Otherwise it checks
        /// for MOPAC DONE and lets parseFichierSortie fill the statics. It then places the atoms
        /// and reads, in this order, eigenvectors, charges and orbital filling, then vibration
        /// modes.
        /// </summary>
        private static Tuple<bool, string> parseMopac(string fileStr, ref Geometrie.Geometrie geometrie, bool newGeometrie)
        {
            if (Global.UseMopac2012)
            {
                return parseMopac2012(fileStr, ref geometrie, newGeometrie);
            }

            if (fileStr.Length == 0)
            {
                return new Tuple<bool, string>(false, "Fichier résultat vide");
            }
            if (!fileStr.Contains("MOPAC DONE"))
            {
                return new Tuple<bool, string>(false, "Erreur d'execution mopac");
            }
            fileStr = fileStr.Replace(".", ",");
            fileStr = fileStr.Replace("\r\n", "\n");

            if (newGeometrie)
            {
                ((global::Simulation.Simulation)geometrie).Effacer();
            }

            // Decided after the optional clearing, so a cleared or empty geometry is rebuilt from
            // the output and a non-empty one is updated by index.
            bool newAtom = (geometrie.Atoms.Count == 0) ? true : false;

            bool valeur = true;
            string str = "";
            // Must run before the coordinate loop, because it fills cartesianCoordinates and
            // Charge, which the loop reads.
            Tuple<bool, string> result = parseFichierSortie(fileStr);
            if (!result.Item1)
            {
                return result;
            }

            // From here fileStr is what StringUtil.GetDelimitedField returns for CARTESIAN
            // COORDINATES and TOTAL CPU TIME. Every later Contains test and section lookup works
            // on that text, not on the whole output.
            fileStr = StringUtil.GetDelimitedField(fileStr, "CARTESIAN COORDINATES", "TOTAL CPU TIME");
            StringUtil.GetDelimitedField(StringUtil.GetDelimitedField(fileStr, "TOTAL ENERGY", "ELECTRONIC ENERGY"), "=", "EV");
            try
            {
                int index = 0;
                // Token 1 is the symbol and tokens 2 to 4 the coordinates. A row is used only when
                // all three coordinates parse, but index advances for every row, so each row keeps
                // its own atom slot.
                foreach (string rec in cartesianCoordinates)
                {
                    string[] strArrays = rec.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    double x;
                    double y;
                    double z;

                    if (double.TryParse(strArrays[2], out x)
                        && (double.TryParse(strArrays[3], out y))
                        && (double.TryParse(strArrays[4], out z)))
                    {
                        if (newAtom)
                        {
                            geometrie.AddAtom(strArrays[1], x, y, z);
                        }
                        else
                        {
                            geometrie.Atoms[index].Position = new Point3D(x, y, z);
                        }
                    }
                    index++;
                }
                if (newAtom)
                {
                    geometrie.Charge = Charge;
                    geometrie.ConnectBonds();
                }
                geometrie.Center();

                if (fileStr.Contains("EIGENVECTORS"))
                {
                    string Vecth = StringUtil.GetDelimitedField(fileStr, "EIGENVECTORS", "NET ATOMIC CHARGES AND DIPOLE CONTRIBUTIONS");
                    if (Vecth.Length > 10)
                    {
                        Vecth = Vecth.Replace("\r\n", "\n");
                        string[] strArrayStr = Vecth.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        // Every array is sized by geometrie.NbOA. A coefficient row or energy
                        // column beyond that size throws, and the catch reports it.
                        int nb = geometrie.NbOA;
                        int cpt = 0;
                        double[] ener = new double[nb];
                        double[,] arrayC = new double[nb, nb];
                        string[] arraySymet = new string[nb];
                        string[] arrayFonct = new string[nb];
                        int[] arrayIndex = new int[nb];

                        // Counting only lines with more than one token, the text comes in packets
                        // of nb+2 lines: one line skipped (cpt 0), one energy line (cpt 1), then
                        // nb coefficient rows. Each packet covers six orbitals, so debutPacket
                        // rises by 6; with NbOA 8, the second packet fills columns 6 and 7.
                        int interval = nb + 2;

                        int debutPacket = 0;
                        foreach (string str2 in strArrayStr)
                        {
                            if (!string.IsNullOrWhiteSpace(str2))
                            {
                                string[] strItem = str2.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                // Lines with a single token are skipped and do not advance cpt.
                                if (strItem.Count() > 1)
                                {
                                    int idx = 0;
                                    foreach (string st in strItem)
                                    {

                                        if (cpt == 1)
                                        {
                                            // A token that does not parse gives 0 instead of
                                            // throwing.
                                            double energie = (double.TryParse(st, out energie) ? energie : 0);
                                            ener[debutPacket + idx] = energie;
                                        }
                                        else if (cpt != 0)
                                        {

                                            switch (idx)
                                            {
                                                case 0:
                                                    arraySymet[cpt - 2] = st;
                                                    break;
                                                case 1:
                                                    arrayFonct[cpt - 2] = st;
                                                    break;
                                                case 2:
                                                    int val = 0;
                                                    arrayIndex[cpt - 2] = (int.TryParse(st, out val) ? val : 0);
                                                    break;
                                                default:
                                                    double coef = (double.TryParse(st, out coef) ? coef : 0);
                                                    arrayC[cpt - 2, debutPacket + idx - 3] = coef;
                                                    break;
                                            }
                                        }
                                        idx++;
                                    }
                                    cpt++;

                                    if (cpt == interval)
                                    {
                                        cpt = 0;
                                        debutPacket += 6;
                                    }
                                }

                            }
                        }
                        // In the charge section, the first non-blank line is skipped; each
                        // following line gives token 2 as the charge of atom cpt-1. More lines
                        // than atoms throw, and the catch reports it.
                        string chargeStr = StringUtil.GetDelimitedField(fileStr, "NET ATOMIC CHARGES AND DIPOLE CONTRIBUTIONS", "DIPOLE").Replace("\r\n", "\n");
                        string[] arrayNet = chargeStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

                        double[] arrayCharge = new double[geometrie.NbAtom];
                        cpt = 0;
                        foreach (string str2 in arrayNet)
                        {
                            if (!string.IsNullOrWhiteSpace(str2))
                            {
                                string[] strItem = str2.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                if (cpt >= 1)
                                {
                                    double val = (double.TryParse(strItem[2], out val) ? val : 0);
                                    arrayCharge[cpt - 1] = val;
                                }
                                cpt++;
                            }
                        }


                        if (valeur)
                        {
                            geometrie.DiagrammeOM.Effacer(false);

                            // Remplissage des OM
                            int ind = 0;
                            // Each energy gives one OM, whose coefficient iii is arrayC[iii, ind].
                            // Columns of arrayC are orbitals and rows are the coefficient lines,
                            // along with their tokens 0 to 2.
                            foreach (double en in ener)
                            {

                                OM om = new OM() { Energie = en };
                                for (int iii = 0; iii < nb; iii++)
                                {
                                    om.AddCoeff(arraySymet[iii], arrayFonct[iii], arrayIndex[iii], arrayC[iii, ind]);
                                }
                                geometrie.AddOM(om);
                                ind++;
                            }
                            int ndb = 0;
                            int nsb = 0;

                            int ndbInt = 0;
                            // The counts are the text StringUtil.GetDelimitedField returns after
                            // "OF DOUBLY OCCUPIED LEVELS =" and "OF SINGLY OCCUPIED LEVELS =" up
                            // to the line end. When neither is found or both are 0, filling falls
                            // back to the valence electron count; otherwise the beta count passed
                            // is 0.
                            if (fileStr.Contains("OF DOUBLY OCCUPIED LEVELS =")
                                && (int.TryParse(StringUtil.GetDelimitedField(fileStr, "OF DOUBLY OCCUPIED LEVELS =", "\n"), out ndbInt)))
                            {
                                ndb = ndbInt;
                            }

                            int nsbInt = 0;
                            if (fileStr.Contains("OF SINGLY OCCUPIED LEVELS =")
                                && (int.TryParse(StringUtil.GetDelimitedField(fileStr, "OF SINGLY OCCUPIED LEVELS =", "\n"), out nsbInt)))
                            {
                                nsb = nsbInt;
                            }

                            if (ndb + nsb == 0)
                            {
                                geometrie.DiagrammeOM.Populate(geometrie.NbElectronsValence);
                            }
                            else
                            {
                                geometrie.DiagrammeOM.Populate(ndb, nsb, 0);
                            }

                            ind = 0;
                            // Charges are assigned by atom position, so atom order must match the
                            // charge table.
                            foreach (TelbeTra.Geometrie.Atom atome in geometrie.Atoms)
                            {
                                atome.ChargePartielle = arrayCharge[ind++];
                            }
                        }
                    }

                }
                // Every ROOT header is read as starting a block of six modes. The line after it
                // gives six frequencies, and the following rows labelled 1 to 3N each give six
                // displacements, with token i+1 going to mode decalage+i.
                if (fileStr.Contains("NORMAL COORDINATE ANALYSIS"))
                {
                    // Traitement des vibrations
                    geometrie.Vibrations.Clear();

                    string str2 = StringUtil.GetDelimitedField(fileStr, "NORMAL COORDINATE ANALYSIS", "MASS-WEIGHTED COORDINATE ANALYSIS");
                    int fieldCount = StringUtil.GetFieldCount(str2, "\n");
                    int nb = StringUtil.GetFieldCount(str2, "ROOT");
                    bool seekingFreqVibration = false;
                    bool seekingEigenvectors3N = false;
                    int taille = 3 * geometrie.Atoms.Count;

                    int decalage = 0;
                    for (int cpt = 0; cpt < fieldCount; cpt++)
                    {
                        string ligne = StringUtil.GetField(str2, "\n", cpt);
                        // Runs of spaces collapse to one and carriage returns are removed, so that
                        // StringUtil.GetField with ' ' finds one value per field.
                        while (ligne.Contains("  "))
                        {
                            ligne = ligne.Replace("  ", " ");
                        }
                        while (ligne.Contains("\r"))
                        {
                            ligne = ligne.Replace("\r", "");
                        }
                        ligne = ligne.Replace("\n", "");
                        ligne = ligne.TrimStart(new char[] { ' ' });
                        if (((ligne.Length > 0)))
                        {
                            string buffer = ligne;
                            if (buffer.Contains("ROOT"))
                            {
                                seekingFreqVibration = true;
                                seekingEigenvectors3N = false;
                                // decalage is the header's last number minus 6, the index of the
                                // block's first mode; a header ending in 12 gives 6.
                                decalage = (int.Parse(StringUtil.GetField(buffer, " ", StringUtil.GetFieldCount(buffer, " ") - 1))) - 6;
                                buffer = "";
                            }
                            string champ = StringUtil.GetField(buffer, " ", 0);

                            if (((champ.Length > 0) & seekingFreqVibration))
                            {
                                double frequence = double.Parse(champ);
                                // Six Vibration entries are added for each block whose modes are
                                // not yet in the list, so displacements written from decalage
                                // match the list.
                                if (geometrie.Vibrations.Count <= decalage)
                                {
                                    geometrie.Vibrations.Add(new Vibration(frequence));
                                    for (int i = 1; i <= 5; i++)
                                    {
                                        geometrie.Vibrations.Add(new Vibration(double.Parse(StringUtil.GetField(buffer, " ", i))));
                                    }
                                }
                                seekingFreqVibration = false;
                                seekingEigenvectors3N = true;
                                champ = "";
                            }
                            // Only a row whose first field is an integer from 1 to 3N adds
                            // displacements.
                            if (((champ.Length > 0) & seekingEigenvectors3N))
                            {
                                int value = int.Parse(champ);
                                if ((value >= 1 && value <= taille))
                                {
                                    for (int i = 0; i <= 5; i++)
                                    {
                                        {
                                            geometrie.Vibrations[i + decalage].Deplacements.Add(double.Parse(StringUtil.GetField(buffer, " ", i + 1)));

                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch
            {
                valeur = false;
                str = "Erreur dans l'interprétation du fichier résultat";
            }
            return new Tuple<bool, string>(valeur, str);
        }
        /// <summary>
        /// CARTESIEN shares the value of CARTESIENNE, so the two names are interchangeable, and a
        /// switch cannot list both as separate cases.
        /// </summary>
        public enum MOPAC_COORDONNEES
        {
            CARTESIENNE = 0,
            INTERNE = 1,
            CARTESIEN = CARTESIENNE,
        }

        /// <summary>
        /// The two keyword writers read these differently: PrepareMopac writes PM3 for AUTO and
        /// nothing for DEFAUT, while EnteteMopac writes Global.MethodeMopacDefaut for both.
        /// </summary>
        public enum MOPAC_METHODE
        {
            DEFAUT = 0,
            AUTO = 1,
            AM1 = 2,
            PM3 = 3,
            PM6 = 4,
            PM7 = 5,
            MNDO = 6,
            MINDO = 7,
        }

        /// <summary>
        /// SPE, SPEOPTIF and OPTIF share their values with ENERGIE_CONFORMATION, OM and
        /// OPTIMISATION_GEOMETRIE, so each acts exactly like its target in every switch. ToString
        /// on such a value may return either name.
        /// </summary>
        public enum MOPAC_CALCUL
        {
            OPTIMISATION_GEOMETRIE = 0,
            OPTIMISATION_SYMETRIQUE = 1,
            ENERGIE_CONFORMATION = 2,
            ENERGIE_OPTIMISEE = 3,
            OM = 4,
            OM_DIATOMIQUE = 5,
            OM_DIATOMIQUE_DE_R = 6,
            VIBRATION = 7,
            // noms de l'éditeur de calcul : énergie en un point (1SCF), OM avec ou sans optimisation, optimisation
            SPE = ENERGIE_CONFORMATION,
            SPEOPTIF = OM,
            OPTIF = OPTIMISATION_GEOMETRIE,
        }

        /// <summary>
        /// PrepareMopac depends on the order AUTO &lt; SINGULET &lt; TRIPLET through its &lt;=
        /// test.
        /// </summary>
        public enum MOPAC_MULTIPLICITE
        {
            AUTO = 0,
            SINGULET = 1,
            TRIPLET = 2,
        }
    }
}
