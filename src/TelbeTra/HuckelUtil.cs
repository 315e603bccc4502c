/*
 * Runs a Hückel pi-electron calculation through an external program and stores the result in a
 * Geometrie. The ExecuteHuckel overload that takes a geometry converts it to a CDK molecule.
 * PrepareHuckel picks the pi-system atoms, builds a symmetric secular matrix from the ALPHA and
 * BETA tables and writes calcul.huck in Global.CheminTmp. The parameterless ExecuteHuckel then
 * runs Global.CheminHuckel on that file. RecupereHuckel reads res.huck back, replaces the
 * geometry's orbital diagram with pz-only orbitals, fills them with electrons and recomputes
 * partial charges. The steps are linked only through these two fixed file names and the static
 * process field, so they must run in this order, and concurrent runs would overwrite each other's
 * files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JalteNex;
using TelbeTra.Geometrie;
using Orbitales;

namespace TelbeTra
{
    /// <summary>
    /// Valeurs de Methode des pages d'orbitales : HMO (Hückel) est 0, comme Orbitales.METHODE_CALCUL.W1. Dans
    /// TelbeTra, que la page des fragments importe (elle n'importe pas Orbitales).
    /// </summary>
    public static class MethodesCalculs
    {
        public const int HMO = 0;
        public const int MOPAC = 1;
    }

    /// <summary>
    /// Manages HUCKEL calculations.
    /// </summary>
    public class HuckelUtil
    {
        #region Variables

        /// <summary>
        /// A new Process is created on each run of the parameterless ExecuteHuckel and closed in
        /// its finally block; being static, it is shared by every caller.
        /// </summary>
        static Process processHuckel;
        /// <summary>
        /// Both names are relative to Global.CheminTmp. The input name is passed as the program's
        /// only argument, and the program's working directory is that folder, where the output is
        /// then looked for.
        /// </summary>
        private const string inputFileName = "calcul.huck";
        private const string outputFileName = "res.huck";
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;

        //valeurs utilisées pour la construction du determinant séculaire
        private static double ALPHA_C = 0;
        /// <summary>
        /// These are the diagonal entries of the matrix. The 1 variants apply to O and N atoms
        /// found in a multiple bond, and the 2 variants apply to O and N atoms added later as
        /// two-electron neighbours.
        /// </summary>
        private static double ALPHA_O1 = 1.0;
        private static double ALPHA_O2 = 2.0;
        private static double ALPHA_N1 = 0.5;
        private static double ALPHA_N2 = 1.5;
        private static double ALPHA_B = -1;

        /// <summary>
        /// These apply only to atoms added in the second pass of PrepareHuckel: any chlorine, and a
        /// carbon added as a methyl.
        /// </summary>
        private static double ALPHA_CL = 2;
        private static double ALPHA_ME = 2;

        /// <summary>
        /// These are the off-diagonal entries for bonded pairs. The 1 variants are used when both
        /// atoms come from multiple bonds and the 2 variants otherwise; BETA_CME is used for a C–C
        /// bond involving an added methyl carbon.
        /// </summary>
        private static double BETA_CC = 1.0;
        private static double BETA_CO1 = 1.0;
        private static double BETA_CO2 = 0.8;
        private static double BETA_CN1 = 1.0;
        private static double BETA_CN2 = 0.8;
        private static double BETA_CB = 0.7;

        private static double BETA_CCL = 0.4;
        private static double BETA_CME = 0.7;
        #endregion Variables

        /// <summary>
        /// Récupère les résultats de la routine HUCKEL
        /// </summary>
        /// <param name="geometrie"></param>
        /// <param name="n"></param>
        /// <param name="n_electrons"></param>
        /// <param name="seculaire"></param>
        /// <param name="energies"></param>
        /// <param name="coeffs"></param>
        /// <param name="atomHuckelListe"></param>
        /// <param name="chargeHuckelListe"></param>
        /// <param name="fichierResultat"></param>
        /// <returns></returns>
        public static Tuple<bool, string> RecupereHuckel(ref Geometrie.Geometrie geometrie, int n, int n_electrons,
                           double[,] seculaire, out double[] energies, out double[,] coeffs,
                           List<int> atomHuckelListe, List<int> chargeHuckelListe, ref string fichierResultat)
        {
            // The expected layout of res.huck is two header lines, n lines of "label<tab>energy",
            // one skipped line, then n rows of "label<tab>c1<tab>...<tab>cn<tab>".
            string filePath = Path.Combine(Global.CheminTmp, outputFileName);
            bool resultat = false;
            string retour = "";
            // The arrays are allocated before the file check, so the out parameters are always
            // assigned; they stay zero-filled if the file is missing.
            energies = new double[n];
            coeffs = new double[n, n];
            if (File.Exists(filePath))
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    // The full text is handed back to the caller through fichierResultat, and the
                    // file is then reopened so parsing starts from its beginning.
                    fichierResultat = sr.ReadToEnd();
                }
                using (StreamReader sr = new StreamReader(filePath))
                {
                    //on élimine les 2 premières lignes du fichier
                    String line = sr.ReadLine();
                    line = sr.ReadLine();
                    //on récupère les energies
                    for (int j = 0; j < n; j++)
                    {
                        line = sr.ReadLine();
                        // Only the text after the first tab is parsed; if a line has no tab, car
                        // is -1, Remove(0, 0) removes nothing and the whole line is parsed.
                        int car = line.IndexOf("\t");
                        string str = line.Remove(0, car + 1);
                        energies[j] = MathUtil.Parse(str);
                    }
                    //on saute une ligne
                    line = sr.ReadLine();
                    //on récupère les coeffs
                    for (int i = 0; i < n; i++)
                    {
                        // Row i holds orbital i, so coeffs[i, j] is the coefficient of the j-th pi
                        // atom, in atomHuckelListe order.
                        line = sr.ReadLine();
                        int car = line.IndexOf("\t");
                        line = line.Remove(0, car + 1);
                        for (int j = 0; j < n; j++)
                        {
                            // Every coefficient, including the last, must be followed by a tab;
                            // otherwise car is -1 and Substring throws, and nothing here catches
                            // that exception.
                            car = line.IndexOf("\t");
                            string str = line.Substring(0, car);
                            coeffs[i, j] = MathUtil.Parse(str);
                            line = line.Remove(0, car + 1);
                        }
                    }
                    sr.Close();
                    resultat = true;

                    foreach (Atom at in geometrie.Atoms)
                    {
                        // Every atom is zeroed first, so atoms outside the pi system end with
                        // charge 0, and loses the orbitals of an earlier calculation (MOPAC's),
                        // so that AddOM's pz coefficients below are its only ones.
                        at.ChargePartielle = 0;
                        // Clearing the atomic orbitals here also covers atoms outside the pi
                        // system, which keep no orbitals from a previous result.
                        at.EffacerOA();
                    }
                    if (resultat)
                    {//on stocke les infos dans geometrie
                        // The old diagram is cleared; numbering starts at 1 to match om.Indice = i
                        // + 1 below.
                        geometrie.DiagrammeOM.Effacer(true);
                        geometrie.DiagrammeOM.IndiceFirstOMTabulated = 1;
                        geometrie.DiagrammeOM.AtomHuckelListe = new List<int>(atomHuckelListe);
                        for (int i = 0; i < n; i++)
                        {
                            OM om = new OM();
                            // The file's energy is stored with its sign flipped; for example,
                            // 1.618 becomes -1.618.
                            om.Energie = -energies[i];
                            om.Indice = i + 1;
                            for (int j = 0; j < n; j++)
                            {
                                // The third argument j is the position within the pi system.
                                // atomHuckelListe holds CDK atom indices that are used directly on
                                // geometrie.Atoms, so both atom lists must share one order.
                                om.AddCoeff("pZ", geometrie.Atoms[atomHuckelListe[j]].Symbol, j, coeffs[i, j]);
                            }
                            geometrie.AddOM(om);
                        }
                        //on peuple les orbitales du DO
                        geometrie.DiagrammeOM.Populate(n_electrons);
                        //on met à jour les charges partielles sur les atomes à orbital p
                        int k = 0;
      
                        // Each charge is the core charge minus the sum of occupancy × coefficient²
                        // over all orbitals, with k pairing list position with coefficient index.
                        // For ethylene, each carbon gets 1 − 2 × 0.707² ≈ 0.
                        foreach (int i in geometrie.DiagrammeOM.AtomHuckelListe)
                        {
                            geometrie.Atoms[i].ChargePartielle = chargeHuckelListe[k];
                            foreach (OM om in geometrie.DiagrammeOM.OMs)
                            {
                                geometrie.Atoms[i].ChargePartielle -=
                                    om.NbElectron * om.Coeffs[k] * om.Coeffs[k];
                            }
                            k++;
                        }
                    }
                }
            }
            else
            {
                resultat = false;
                // When res.huck is missing, the geometry is left unchanged and the zero-filled
                // arrays are returned.
                retour = "Impossible d'exploiter le fichier résultats";
            }
            return new Tuple<bool, string>(resultat, retour);

        }

        /// <summary>
        /// Prépare le déterminant séculaire pour HUCKEL
        /// </summary>
        /// <param name="mol"></param>
        /// <param name="nAtome"></param>
        /// <param name="nElectron"></param>
        /// <param name="charge"></param>
        /// <param name="seculaire"></param>
        /// <param name="atomHuckelListe"></param>
        /// <param name="chargeHuckelListe"></param>
        /// <returns></returns>
        public static bool PrepareHuckel(CDK.Molecule mol, out int nAtome, out int nElectron, out int charge,
                                         out double[,] seculaire,
                                         out List<int> atomHuckelListe, out List<int> chargeHuckelListe)
        {
            // Bond atoms' Idx values are used below as indices into mol.Atoms and as list entries,
            // so they are reset before the bonds are read.
            mol.ResetIdx();

            nAtome = 0;
            nElectron = 0;
            charge = 0;
            atomHuckelListe = new List<int>();
            chargeHuckelListe = new List<int>();
            CDK.Bond[] liaisons = mol.getBonds();
            //on regarde les liaisons multiples
            for (int i = 0; i < liaisons.Length; i++)
            {
                if (liaisons[i] != null)
                {
                    // First pass: both ends of every bond with order above 1 join the pi system
                    // with core charge 1 and one electron each. The Contains check counts an atom
                    // in two such bonds only once, and a triple bond still adds one electron per
                    // atom.
                    if (liaisons[i].Order > 1)
                    {//on a un atome intégré pour la liaison.
                        if (!atomHuckelListe.Contains(liaisons[i].Atoms[0].Idx))
                        {
                            atomHuckelListe.Add(liaisons[i].Atoms[0].Idx);
                            chargeHuckelListe.Add(1);
                            nElectron++;
                        }
                        if (!atomHuckelListe.Contains(liaisons[i].Atoms[1].Idx))
                        {
                            atomHuckelListe.Add(liaisons[i].Atoms[1].Idx);
                            nElectron++;
                            chargeHuckelListe.Add(1);
                        }
                    }
                }
            }
            //on cherche les atomes à deux liaisons liés à ceux déjà repertoriés et qui ont
            //des orbitales p libres
            List<int> Temp = new List<
                int>();
            // Second pass: only first-pass atoms are scanned, because new atoms go to Temp, so
            // neighbours reach at most one bond beyond the multiple bonds. Only the first three
            // neighbour slots are checked.
            for (int i = 0; i < atomHuckelListe.Count; i++)
            {
                int i_at = atomHuckelListe[i];
                Int32[] indices = new Int32[4];
                mol.AtomesVoisins(i_at, -1, ref indices[0], ref indices[1], ref indices[2], ref indices[3]);

                for (int j = 0; j < 3; j++)
                {
                    // Temp is checked so that a neighbour shared by two pi atoms, such as an ether
                    // oxygen between two vinyl groups, is added once. Negative indices are
                    // skipped.
                    if ((!atomHuckelListe.Contains(indices[j]) && (!Temp.Contains(indices[j]))) && (indices[j] >= 0))
                    {
                        CDK.Atom atL = mol.Atoms[indices[j]];
                        if (atL.IsCarbone())
                        {
                            Int32[] ind1 = new Int32[4];
                            int h_count = mol.HydrogeneVoisins(indices[j], i_at, ref ind1[0], ref ind1[1], ref ind1[2], ref ind1[3]);
                            // A carbon neighbour is added only when HydrogeneVoisins reports three
                            // hydrogens, treating it as a methyl that gives two electrons. Other
                            // carbons are left out.
                            if (h_count == 3)
                            {
                                Temp.Add(indices[j]);//on ajoute l'atome l seulement s'il forme un radical méthyle
                                chargeHuckelListe.Add(2);
                                nElectron += 2;
                            }
                        }
                        else if (atL.IsOxygene())
                        {
                            // Oxygen, nitrogen and chlorine neighbours are always added with two
                            // electrons and core charge 2. Boron below gets core charge 0 and no
                            // electron.
                            Temp.Add(indices[j]);//on ajoute l'atome l;
                            chargeHuckelListe.Add(2);
                            nElectron += 2;

                        }
                        else if (atL.IsNitrogen())
                        {
                            Temp.Add(indices[j]);
                            chargeHuckelListe.Add(2);
                            nElectron += 2;

                        }
                        else if (atL.IsChlore())
                        {
                            Temp.Add(indices[j]);
                            chargeHuckelListe.Add(2);
                            nElectron += 2;

                        }
                        else if (atL.AtomicNumber == 5)//Bore
                        {
                            Temp.Add(indices[j]);
                            chargeHuckelListe.Add(0);
                        }
                    }
                }
            }
            //sauvegarde des atomes appartenant au SP2 ou au SP, avant ajout des methyles et chlores.
            List<int> UnSauf = new List<int>(atomHuckelListe);
            // Added atoms follow the first-pass atoms. chargeHuckelListe was appended in the same
            // sequence, so its entries stay aligned with atomHuckelListe and the matrix rows.
            for (int i = 0; i < Temp.Count; i++)
                atomHuckelListe.Add(Temp[i]);
            // The matrix is filled for j ≥ i and mirrored, so it is symmetric. For propene, C1=C2
            // come from the first pass and the CH3 carbon C3 is added: the diagonal is [0, 0, 2],
            // C1–C2 = 1.0, C2–C3 = 0.7, C1–C3 = 0, with 4 electrons.
            nAtome = atomHuckelListe.Count;
            //on construit le déterminant séculaire
            seculaire = new double[nAtome, nAtome];
            for (int i = 0; i < nAtome; i++)
            {
                CDK.Atom atI = mol.Atoms[atomHuckelListe[i]];
                for (int j = i; j < nAtome; j++)
                {
                    double val = 0;
                    if (i == j)
                    {
                        if (atI.IsCarbone())
                            val = UnSauf.Contains(atomHuckelListe[i]) ? ALPHA_C : ALPHA_ME;
                        else if (atI.IsOxygene())
                            val = UnSauf.Contains(atomHuckelListe[i]) ? ALPHA_O1 : ALPHA_O2;
                        else if (atI.IsNitrogen())
                            val = UnSauf.Contains(atomHuckelListe[i]) ? ALPHA_N1 : ALPHA_N2;
                        else if (atI.IsChlore())
                            val = ALPHA_CL;
                        else if (atI.AtomicNumber == 5)
                            val = ALPHA_B;

                    }
                    else
                    {
                        CDK.Atom atJ = mol.Atoms[atomHuckelListe[j]];
                        // Non-bonded pairs stay 0, and so does any bonded pair without a carbon,
                        // such as N–O. The heteroatom-first branches give the same value as the
                        // carbon-first ones, so the result does not depend on list order.
                        bool liaison = mol.IsConnected(atomHuckelListe[i], atomHuckelListe[j]);
                        if (liaison)
                        {
                            if (atI.IsCarbone())
                            {
                                if (atJ.IsCarbone())
                                    val = UnSauf.Contains(atomHuckelListe[i]) && UnSauf.Contains(atomHuckelListe[j]) ? BETA_CC : BETA_CME;
                                else if (atJ.IsOxygene())
                                    val = UnSauf.Contains(atomHuckelListe[i]) && UnSauf.Contains(atomHuckelListe[j]) ? BETA_CO1 : BETA_CO2;
                                else if (atJ.IsNitrogen())
                                    val = UnSauf.Contains(atomHuckelListe[i]) && UnSauf.Contains(atomHuckelListe[j]) ? BETA_CN1 : BETA_CN2;
                                else if (atJ.IsChlore())
                                    val = BETA_CCL;
                                else if (atJ.AtomicNumber == 5)
                                    val = BETA_CB;

                            }
                            else if (atI.IsOxygene())
                            {
                                if (atJ.IsCarbone())
                                    val = UnSauf.Contains(atomHuckelListe[i]) && UnSauf.Contains(atomHuckelListe[j]) ? BETA_CO1 : BETA_CO2;

                            }
                            else if (atI.IsNitrogen())
                            {
                                if (atJ.IsCarbone())
                                    val = UnSauf.Contains(atomHuckelListe[i]) && UnSauf.Contains(atomHuckelListe[j]) ? BETA_CN1 : BETA_CN2;
                            }
                            else if (atI.IsChlore())
                            {
                                if (atJ.IsCarbone())
                                    val = BETA_CCL;
                            }
                            else if (atI.AtomicNumber == 5)
                            {
                                if (atJ.IsCarbone())
                                    val = BETA_CB;
                            }

                        }
                    }
                    seculaire[i, j] = val;
                    seculaire[j, i] = val;
                }
            }               //Fin de la construction du déterminant séculaire
            //sauvegardes des fichiers nécessaires
            String filePath = Path.Combine(Global.CheminTmp, inputFileName);
            // Both old files are deleted first, because RecupereHuckel checks only whether
            // res.huck exists and could otherwise read a stale result after a failed run.
            String filePath0 = Path.Combine(Global.CheminTmp, outputFileName);
            //on supprime l'ancien fichier si besoin
            if (File.Exists(filePath0))
                File.Delete(filePath0);

            if (File.Exists(filePath))
                File.Delete(filePath);
            bool resultat = false;
            using (StreamWriter file = new StreamWriter(filePath))
            {
                //on écrit le nombre d'atomes et le nombre d'électrons
                file.WriteLine(nAtome.ToString() + "\t" + nElectron.ToString());
                //on écrit le memmentReference
                for (int i = 0; i < nAtome; i++)
                {
                    file.Write("1 \t");
                }
                file.WriteLine("");

                for (int i = 0; i < nAtome; i++)
                {
                    for (int j = 0; j < nAtome; j++)
                    {
                        // ToString follows the current culture, so commas are turned into periods
                        // to give the program a dot decimal separator; for example, "0,8" becomes
                        // "0.8".
                        string str = seculaire[i, j].ToString();
                        str = str.Replace(",", ".");
                        file.Write(str + "\t");
                    }
                    file.WriteLine("");
                }
                file.Close();
                // The method returns true once the file is written; I/O errors propagate as
                // exceptions rather than as false.
                resultat = true;
            }

            return resultat;
        }

        /// <summary>
        /// Execute la routine huckel
        /// </summary>
        /// <param name="geometrie"></param>
        /// <param name="nbElectrons"></param>
        /// <param name="charge"></param>
        /// <param name="seculaire"></param>
        /// <param name="atomHuckelListe"></param>
        /// <param name="chargeHuckelListe"></param>
        /// <param name="energie"></param>
        /// <param name="coeff"></param>
        /// <param name="fichierResultat"></param>
        /// <returns></returns>
        public static Tuple<bool, string> ExecuteHuckel(ref Geometrie.Geometrie geometrie, out int nbElectrons, out int charge, out double[,] seculaire,
                                         out List<int> atomHuckelListe, out List<int> chargeHuckelListe,
                                         out double[] energie, out double[,] coeff, ref string fichierResultat)
        {
            bool resultat = false;
            string retour = "";
            int n = 0;
            nbElectrons = 0;
            charge = 0;
            seculaire = null;
            atomHuckelListe = null;
            chargeHuckelListe = null;
            coeff = null;
            energie = null;
            // All out parameters are set first so that every early exit leaves them assigned. Each
            // failing step stops the chain and leaves its message in retour.
            Tuple<bool, CDK.Molecule> conv = Geometrie.Geometrie.Convert_mol_to_cdk(geometrie);
            if (conv.Item1)
            {
                //en entrée il faut construire le déterminant séculaire. Il faut donc lire la structure 3D
                //detection des orbitales sp2 ou pures
                if (PrepareHuckel(conv.Item2, out n, out nbElectrons, out charge, out seculaire, out atomHuckelListe, out chargeHuckelListe))
                {
                    // This calls the parameterless overload, which runs the external program on
                    // the file written by PrepareHuckel.
                    Tuple<bool, string> executeHuckel = ExecuteHuckel();
                    if (executeHuckel.Item1)
                    {
                        Tuple<bool, string> recuper = RecupereHuckel(ref geometrie, n, nbElectrons, seculaire, out energie, out coeff, atomHuckelListe, chargeHuckelListe, ref fichierResultat);
                        if (recuper.Item1)
                        {
                            resultat = true;
                            //recherche des normales (doit etre précedée d'un spectro)
                            bool found = false;
                            // FindNormaleOfTrivalentAtom is tried on the pi atoms in order until
                            // one returns true; its outcome does not change resultat.
                            for (int i = 0; i < atomHuckelListe.Count && !found; i++)
                                found = geometrie.FindNormaleOfTrivalentAtom(atomHuckelListe[i]);
                        }
                        else
                            retour = recuper.Item2;
                    }
                    else
                        retour = executeHuckel.Item2;
                }
                else
                    retour = "Erreur dans la construction du déterminant séculaire";

            }
            else
                retour = "Erreur d'interprétation de la structure de la molécule";
            return new Tuple<bool, string>(resultat, retour);
        }

        /// <summary>
        /// Execute la routine HUCKEL
        /// </summary>
        /// <returns></returns>
        public static Tuple<bool, string> ExecuteHuckel()
        {
            string retour = "";
            bool resultat = false;
            processHuckel = new Process();
            try
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // The working directory makes the relative input name resolve in the temporary
                // folder. UseShellExecute = false launches the executable directly, and
                // CreateNoWindow hides its console.
                processHuckel.StartInfo.WorkingDirectory = Global.CheminTmp;
                processHuckel.StartInfo.FileName = Global.CheminHuckel;
                processHuckel.StartInfo.Arguments = inputFileName;
                processHuckel.StartInfo.UseShellExecute = false;
                processHuckel.StartInfo.CreateNoWindow = true;

                processHuckel.Start();
                // The run waits at most 10000 ms; if it has not exited by then, the process is
                // killed and a timeout message is returned.
                if (!processHuckel.WaitForExit(10000))
                {
                    if (!processHuckel.HasExited)
                        processHuckel.Kill();
                    retour = "Temps de calcul dépassé";
                }
                else
                {
                    if (processHuckel.ExitCode != 0)
                        retour = "Erreur dans la routine de calcul";

                }
                // resultat is true only when the process finished in time with exit code 0. A
                // timeout or non-zero exit code is described in retour.
                resultat = retour == "";
            }
            catch (Exception e)
            {
                // Any exception, for example from Start when the executable cannot be launched, is
                // returned as text with its full details.
                retour = "Erreur dans l'execution : " + e.ToString();
                resultat = false;
            }
            finally
            {
                // Close releases the process handle; the exit code has already been read by this
                // point.
                processHuckel.Close();
            }
            return new Tuple<bool, string>(resultat, retour);
        }
    }

}
