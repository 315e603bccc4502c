/*
 * Loads molecules and their stored geometries (atoms, bonds, dummy points) from SQLite tables into
 * Mol objects, and refills the azeotrope and UNIFAC parameter tables from CSV files and hard-coded
 * rows. The three molecule lookups share one path: take the first matching row of TableMol, fill
 * the Mol, then for each geometry row query the atoms, bonds and dummies by GeometryIdx. A bad
 * child row sets a flag that keeps that geometry and any later one out and leaves Good false. The
 * azeotrope loader clears TableAzeotrope before parsing, and each parser counts the lines it could
 * not insert.
 */
using TelbeTra;
using TelbeTra.Geometrie;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using Simulation;
using JalteNex;
using Thermo;
using System.IO;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {
        #region Molecule
        /// <summary>
        /// Looks up the molecule by its Titre column and returns a Mol whose Good flag tells the
        /// caller whether it loaded completely. Good stays false when no row matches, when the
        /// first row has errors, or when the geometry query returns null. Only the first row is
        /// used if several share the title. Unlike MolByIDx and MolByCAS, it also fills IUPAC,
        /// Synonyme, Smiles, Inchy, Formule, Info, Masse and the fusion and boiling values.
        /// </summary>
        public static Mol MolByName(string identificateur, string titre)
        {
            Mol mMol = new Mol(identificateur);
            // Good is set false up front so that every early return below reports failure.
            mMol.Good = false;
            DataTable table = executeQuery(TableMol, "Titre", titre);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return mMol;

            DataRow row = table.Rows[0];
            mMol.Idx = int.Parse(row["Idx"].ToString());
            mMol.Titre = titre;
            mMol.Dossier = (string)row["Dossier"];
            mMol.Auteur = (string)row["Auteur"];
            mMol.IUPAC = (string)row["IUPAC"];
            mMol.Synonyme = (string)row["Synonyme"];
            mMol.CAS = (string)row["CAS"];
            mMol.Smiles = (string)row["Smiles"];
            mMol.Inchy = (string)row["Inchy"];
            mMol.Formule = (string)row["Formule"];
            mMol.Info = (string)row["Info"];
            // Before double.Parse, each dot is swapped for a comma, so stored text such as 78.5 is
            // read as 78,5 under the current culture.
            mMol.Masse = double.Parse(row["Masse"].ToString().Replace(".", ","));
            mMol.TFusion = double.Parse(row["TFusion"].ToString().Replace(".", ","));
            mMol.TEbullition = double.Parse(row["TEbullition"].ToString().Replace(".", ","));
            mMol.DeltaHFusion = double.Parse(row["DeltaHFusion"].ToString().Replace(".", ","));
            mMol.DeltaHEbullition = double.Parse(row["DeltaHEbullition"].ToString().Replace(".", ","));

            // A null geometry table returns here with Good false but the molecule fields already
            // filled; an empty table falls through and ends with Good true and no geometries.
            DataTable tableGeometrys = executeQuery(TableGeometry, "MolIdx", mMol.Idx);
            if (tableGeometrys == null)
                return mMol;

            // The list is cleared so that it holds only the geometries read below.
            mMol.Geometries.Clear();
            // One flag serves all geometries of this molecule: once any atom, bond or dummy row
            // has errors it stays true, so that geometry and every later one are left out.
            bool erreur = false;
            foreach (DataRow row2 in tableGeometrys.Rows)
            {
                // A geometry row with errors is skipped on its own and, unlike a bad child row,
                // does not mark the molecule as failed.
                if (row2.HasErrors)
                    continue;

                Geometrie geometrie = new Geometrie(identificateur);
                geometrie.Idx = int.Parse(row2["Idx"].ToString());
                geometrie.Charge = int.Parse(row2["Charge"].ToString());
                geometrie.Smile = row2["Smile"].ToString();
                geometrie.Name = row2["Name"].ToString();
                geometrie.PointGroup = row2["PointGroup"].ToString();
                geometrie.DeltaFH0 = double.Parse(row2["DeltaFH0"].ToString().Replace(".", ","));
                geometrie.LogP = double.Parse(row2["LogP"].ToString().Replace(".", ","));
                geometrie.P = double.Parse(row2["P"].ToString().Replace(".", ","));
                geometrie.OptimisationMethode = (OPTIMISATION)int.Parse(row2["OrigineGeometrie"].ToString());
                geometrie.Spin = int.Parse(row2["Spin"].ToString());
                geometrie.OMImpose = row2["OMImpose"].ToString();

                // All three child tables are fetched by this geometry's database Idx before any of
                // them is read.
                DataTable tableAtoms = executeQuery(TableAtoms, "GeometryIdx", geometrie.Idx);
                DataTable tableBonds = executeQuery(TableBonds, "GeometryIdx", geometrie.Idx);
                DataTable tableDummys = executeQuery(TableDummys, "GeometryIdx", geometrie.Idx);

                // n, b and d give atoms, bonds and dummies the numbers 0, 1, 2 in row order, so
                // their Idx is a position within this geometry, not a database key; a skipped bad
                // row takes no number, so rows good, bad, good become 0 and 1.
                int n = 0;
                int b = 0;
                int d = 0;
                foreach (DataRow row3 in tableAtoms.Rows)
                {
                    if (row3.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Atom atome = new Atom(identificateur);
                    atome.Idx = n++;
                    atome.NumeroAtomique = int.Parse(row3["NumeroAtomique"].ToString());
                    atome.X = double.Parse(row3["X"].ToString());
                    atome.Y = double.Parse(row3["Y"].ToString());
                    atome.Z = double.Parse(row3["Z"].ToString());
                    atome.Charge = int.Parse(row3["Charge"].ToString());
                    geometrie.Atoms.Add(atome);
                }
                foreach (DataRow row4 in tableBonds.Rows)
                {
                    if (row4.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Bond bond = new Bond(identificateur);
                    bond.Idx = b++;
                    // The two atom references are kept as stored and are not renumbered like the
                    // bond's own Idx.
                    bond.Idx1 = int.Parse(row4["Idx1"].ToString());
                    bond.Idx2 = int.Parse(row4["Idx2"].ToString());
                    bond.BondOrder = int.Parse(row4["BondOrder"].ToString());
                    geometrie.Bonds.Add(bond);
                }
                foreach (DataRow row5 in tableDummys.Rows)
                {
                    if (row5.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Dummy dummy = new Dummy(identificateur);
                    dummy.Idx = d++;
                    dummy.X = double.Parse(row5["X"].ToString().Replace(".", ","));
                    dummy.Y = double.Parse(row5["Y"].ToString().Replace(".", ","));
                    dummy.Z = double.Parse(row5["Z"].ToString().Replace(".", ","));
                    geometrie.Dummys.Add(dummy);
                }

                // The geometry is added only while no error has occurred in this molecule so far,
                // including errors from earlier geometries.
                if (!erreur)
                {
                    mMol.Geometries.Add(geometrie);
                }
            }

            // With any error the molecule is handed to Effacer and Good stays false; otherwise
            // Good becomes true.
            if (erreur)
            {
                mMol.Effacer();
            }
            else
            {
                mMol.Good = true;
            }
            return mMol;
        }

        /// <summary>
        /// Same loading path as MolByName but keyed on the Idx column. Only Titre, Dossier, Auteur
        /// and CAS are read from the molecule row, so the other descriptive fields and the mass are
        /// not set here.
        /// </summary>
        public static Mol MolByIDx(string identificateur, int idx)
        {
            Mol mMol = new Mol(identificateur);
            mMol.Good = false;
            DataTable table = executeQuery(TableMol, "Idx", idx);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return mMol;

            DataRow row = table.Rows[0];
            mMol.Idx = int.Parse(row["Idx"].ToString());
            mMol.Titre = (string)row["Titre"];
            mMol.Dossier = (string)row["Dossier"];
            mMol.Auteur = (string)row["Auteur"];
            mMol.CAS = (string)row["CAS"];

            // From here the geometry loading matches MolByName, including the shared error flag
            // and the row-order numbering.
            DataTable tableGeometrys = executeQuery(TableGeometry, "MolIdx", mMol.Idx);
            if (tableGeometrys == null)
                return mMol;

            mMol.Geometries.Clear();
            bool erreur = false;
            foreach (DataRow row2 in tableGeometrys.Rows)
            {
                if (row2.HasErrors)
                    continue;

                Geometrie geometrie = new Geometrie(identificateur);
                geometrie.Idx = int.Parse(row2["Idx"].ToString());
                geometrie.Charge = int.Parse(row2["Charge"].ToString());
                geometrie.Smile = row2["Smile"].ToString();
                geometrie.Name = row2["Name"].ToString();
                geometrie.PointGroup = row2["PointGroup"].ToString();
                geometrie.DeltaFH0 = double.Parse(row2["DeltaFH0"].ToString().Replace(".", ","));
                geometrie.LogP = double.Parse(row2["LogP"].ToString().Replace(".", ","));
                geometrie.P = double.Parse(row2["P"].ToString().Replace(".", ","));
                geometrie.OptimisationMethode = (OPTIMISATION)int.Parse(row2["OrigineGeometrie"].ToString());
                geometrie.Spin = int.Parse(row2["Spin"].ToString());
                geometrie.OMImpose = row2["OMImpose"].ToString();

                DataTable tableAtoms = executeQuery(TableAtoms, "GeometryIdx", geometrie.Idx);
                DataTable tableBonds = executeQuery(TableBonds, "GeometryIdx", geometrie.Idx);
                DataTable tableDummys = executeQuery(TableDummys, "GeometryIdx", geometrie.Idx);

                int n = 0;
                int b = 0;
                int d = 0;
                foreach (DataRow row3 in tableAtoms.Rows)
                {
                    if (row3.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Atom atome = new Atom(identificateur);
                    atome.Idx = n++;
                    atome.NumeroAtomique = int.Parse(row3["NumeroAtomique"].ToString());
                    atome.X = double.Parse(row3["X"].ToString());
                    atome.Y = double.Parse(row3["Y"].ToString());
                    atome.Z = double.Parse(row3["Z"].ToString());
                    atome.Charge = int.Parse(row3["Charge"].ToString());
                    geometrie.Atoms.Add(atome);
                }
                foreach (DataRow row4 in tableBonds.Rows)
                {
                    if (row4.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Bond bond = new Bond(identificateur);
                    bond.Idx = b++;
                    bond.Idx1 = int.Parse(row4["Idx1"].ToString());
                    bond.Idx2 = int.Parse(row4["Idx2"].ToString());
                    bond.BondOrder = int.Parse(row4["BondOrder"].ToString());
                    geometrie.Bonds.Add(bond);
                }
                foreach (DataRow row4 in tableDummys.Rows)
                {
                    if (row4.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Dummy dummy = new Dummy(identificateur);
                    dummy.Idx = d++;
                    dummy.X = double.Parse(row4["X"].ToString().Replace(".", ","));
                    dummy.Y = double.Parse(row4["Y"].ToString().Replace(".", ","));
                    dummy.Z = double.Parse(row4["Z"].ToString().Replace(".", ","));
                    geometrie.Dummys.Add(dummy);
                }

                if (!erreur)
                {
                    mMol.Geometries.Add(geometrie);
                }
            }

            if (erreur)
            {
                mMol.Effacer();
            }
            else
            {
                mMol.Good = true;
            }
            return mMol;
        }

        /// <summary>
        /// True only when at least one molecule row carries this CAS number and the first such row
        /// has no errors; a null table also gives false.
        /// </summary>
        public static bool PossedeMolWithCAS(string cas)
        {
            DataTable table = executeQuery(TableMol, "CAS", cas);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return false;
            return true;
        }

        /// <summary>
        /// Same path as MolByIDx but matched on the CAS column. CAS is set from the argument rather
        /// than read back, and when several rows share one CAS only the first is loaded.
        /// </summary>
        public static Mol MolByCAS(string identificateur, string cas)
        {
            Mol mMol = new Mol(identificateur);
            mMol.Good = false;

            DataTable table = executeQuery(TableMol, "CAS", cas);
            if (table == null || table.Rows.Count == 0 || table.Rows[0].HasErrors)
                return mMol;

            DataRow row = table.Rows[0];
            mMol.Idx = int.Parse(row["Idx"].ToString());
            mMol.Titre = (string)row["Titre"];
            mMol.Dossier = (string)row["Dossier"];
            mMol.Auteur = (string)row["Auteur"];
            mMol.CAS = cas;

            DataTable tableGeometrys = executeQuery(TableGeometry, "MolIdx", mMol.Idx);
            if (tableGeometrys == null)
                return mMol;

            mMol.Geometries.Clear();
            bool erreur = false;
            foreach (DataRow row2 in tableGeometrys.Rows)
            {
                if (row2.HasErrors)
                    continue;

                Geometrie geometrie = new Geometrie(identificateur);
                geometrie.Idx = int.Parse(row2["Idx"].ToString());
                geometrie.Charge = int.Parse(row2["Charge"].ToString());
                geometrie.Smile = row2["Smile"].ToString();
                geometrie.Name = row2["Name"].ToString();
                geometrie.PointGroup = row2["PointGroup"].ToString();
                geometrie.DeltaFH0 = double.Parse(row2["DeltaFH0"].ToString().Replace(".", ","));
                geometrie.LogP = double.Parse(row2["LogP"].ToString().Replace(".", ","));
                geometrie.P = double.Parse(row2["P"].ToString().Replace(".", ","));
                geometrie.OptimisationMethode = (OPTIMISATION)int.Parse(row2["OrigineGeometrie"].ToString());
                geometrie.Spin = int.Parse(row2["Spin"].ToString());
                geometrie.OMImpose = row2["OMImpose"].ToString();

                DataTable tableAtoms = executeQuery(TableAtoms, "GeometryIdx", geometrie.Idx);
                DataTable tableBonds = executeQuery(TableBonds, "GeometryIdx", geometrie.Idx);
                DataTable tableDummys = executeQuery(TableDummys, "GeometryIdx", geometrie.Idx);

                int n = 0;
                int b = 0;
                int d = 0;
                foreach (DataRow row3 in tableAtoms.Rows)
                {
                    if (row3.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Atom atome = new Atom(identificateur);
                    atome.Idx = n++;
                    atome.NumeroAtomique = int.Parse(row3["NumeroAtomique"].ToString());
                    atome.X = double.Parse(row3["X"].ToString());
                    atome.Y = double.Parse(row3["Y"].ToString());
                    atome.Z = double.Parse(row3["Z"].ToString());
                    atome.Charge = int.Parse(row3["Charge"].ToString());
                    geometrie.Atoms.Add(atome);
                }
                foreach (DataRow row4 in tableBonds.Rows)
                {
                    if (row4.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Bond bond = new Bond(identificateur);
                    bond.Idx = b++;
                    bond.Idx1 = int.Parse(row4["Idx1"].ToString());
                    bond.Idx2 = int.Parse(row4["Idx2"].ToString());
                    bond.BondOrder = int.Parse(row4["BondOrder"].ToString());
                    geometrie.Bonds.Add(bond);
                }
                foreach (DataRow row4 in tableDummys.Rows)
                {
                    if (row4.HasErrors)
                    {
                        erreur = true;
                        continue;
                    }

                    Dummy dummy = new Dummy(identificateur);
                    dummy.Idx = d++;
                    dummy.X = double.Parse(row4["X"].ToString().Replace(".", ","));
                    dummy.Y = double.Parse(row4["Y"].ToString().Replace(".", ","));
                    dummy.Z = double.Parse(row4["Z"].ToString().Replace(".", ","));
                    geometrie.Dummys.Add(dummy);
                }

                if (!erreur)
                {
                    mMol.Geometries.Add(geometrie);
                }
            }

            if (erreur)
            {
                mMol.Effacer();
            }
            else
            {
                mMol.Good = true;
            }
            return mMol;
        }
        #endregion
      
        #region Azeotrope
        private static void constructAzeotrope()
        {
        }

        /// <summary>
        /// The table is emptied before reloading from azeotropes.csv so a rebuild does not double
        /// the rows; the loader's count of failed lines is not used here.
        /// </summary>
        private static void prepareDBAzeotrope()
        {
            clearDBAzeotrope();
            prepareDBAzeotropeFile();
        }
        private static void clearDBAzeotrope()
        {
            delete(TableAzeotrope);
        }
        /// <summary>
        /// Returns -1 when the file cannot be read or parsing throws. Otherwise it returns the
        /// number of lines parseAzeotrope could not insert, so 0 means every data line went in.
        /// </summary>
        private static int prepareDBAzeotropeFile()
        {
            int ret = 0;
            string dossier = Path.Combine(Global.CheminDataBases, "azeotropes.csv");
            try
            {
                string fileStr = "";
                // The whole file is read into memory before parsing; a missing file throws, and
                // the catch turns that into -1.
                using (StreamReader r = new StreamReader(dossier))
                {
                    fileStr = r.ReadToEnd();
                }
                ret = parseAzeotrope(fileStr);
            }
            catch
            {
                ret = -1;
            }
            return ret;
        }
        /// <summary>
        /// Same pattern as prepareDBAzeotropeFile for homoazeotropes_molaire.csv, but it does not
        /// clear the table first and parses with parseHomoazeotrope.
        /// </summary>
        private static int prepareDBHomoazeotrope()
        {
            int ret = 0;
            string dossier = Path.Combine(Global.CheminDataBases, "homoazeotropes_molaire.csv");
            try
            {
                string fileStr = "";
                using (StreamReader r = new StreamReader(dossier))
                {
                    fileStr = r.ReadToEnd();
                }
                ret = parseHomoazeotrope(fileStr);
            }
            catch
            {
                ret = -1;
            }
            return ret;
        }
        private static int parseHomoazeotrope(string fileStr)
        {
            int ret = 0;
            // Line endings are unified: \r becomes \n, so a \r\n pair turns into \n\n, which the
            // next replace collapses; blank entries left over are dropped by the split.
            fileStr = fileStr.Replace("\r", "\n");
            fileStr = fileStr.Replace("\t", "");
            fileStr = fileStr.Replace("\n\n", "\n");
            // Every dot becomes a comma, in names as well as numbers, so the numbers parse under a
            // comma-decimal culture and a name containing a dot is stored with a comma.
            fileStr = fileStr.Replace(".", ",");
            string[] lines = fileStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                // RemoveEmptyEntries closes up empty fields, so columns are counted among
                // non-empty fields only. The second field is ignored, and the third, fourth and
                // fifth give B, the composition and the temperature; a;x;b;0.1;351.3 inserts a, b,
                // 0.1 and 351.3.
                string[] data = line.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    insertAzeotrope(data[0], data[2], false, true, double.Parse(data[3]), double.Parse(data[4]));
                }
                catch
                {
                    // A line that is too short, or has a number that won't parse, throws; it is
                    // counted and skipped while the other lines still go in.
                    ret++;
                }
            }
            return ret;
        }
        private static int parseAzeotrope(string fileStr)
        {
            int ret = 0;
            fileStr = fileStr.Replace("\r", "\n");
            fileStr = fileStr.Replace("\t", "");
            fileStr = fileStr.Replace("\n\n", "\n");
            // Line endings and decimal dots are normalised the same way as in parseHomoazeotrope.
            fileStr = fileStr.Replace(".", ",");
            string[] lines = fileStr.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                // StringSplitOptions.None keeps empty fields, so each column stays at a fixed
                // index, which the checks for optional values below depend on.
                string[] data = line.Split(new char[] { ';' }, StringSplitOptions.None);
                try
                {
                    // A first field of Info marks a header line, which is skipped without counting
                    // as a failure.
                    if (data[0] == "Info")
                        continue;
                    // The seventh column picks the kind of azeotrope; a code other than N, A or H
                    // matches no case, and the line is dropped without being counted.
                    switch (data[6])
                    {
                        case "N"://minimale
                            // An empty CAS field gives an empty string, and an empty boiling point
                            // gives 0 without the TABSOLUE offset; a filled one has the offset
                            // added, so 100 becomes 100 + TABSOLUE. Masses are stored as 0 and
                            // pressure as 1, with no azeotrope point for this kind.
                            insertAzeotrope("en.wikipedia.org / wiki / Azeotrope_tables", data[0], string.IsNullOrEmpty(data[1]) ? "" : data[1], 0, string.IsNullOrEmpty(data[2]) ? 0 : double.Parse(data[2]) + Thermo.ThermoUtil.TABSOLUE,
                                                                                          data[3], string.IsNullOrEmpty(data[4]) ? "" : data[4], 0, string.IsNullOrEmpty(data[5]) ? 0 : double.Parse(data[5]) + Thermo.ThermoUtil.TABSOLUE,
                                                                                          1, AZEOTROPE_TYPE.NONE, BINAIRE_UNITE.MOLAIRE, 0, 0, 0, 0, 0, 0, 0);
                            break;
                        case "A"://maximale
                            // Column 8 is the azeotrope temperature, offset by TABSOLUE, and
                            // column 9 the composition of B. Column 10 is an optional density,
                            // read as 0 when the line has fewer than ten fields or the field is
                            // empty.
                            insertAzeotrope("en.wikipedia.org / wiki / Azeotrope_tables", data[0], string.IsNullOrEmpty(data[1]) ? "" : data[1], 0, string.IsNullOrEmpty(data[2]) ? 0 : double.Parse(data[2]) + Thermo.ThermoUtil.TABSOLUE,
                                                                                          data[3], string.IsNullOrEmpty(data[4]) ? "" : data[4], 0, string.IsNullOrEmpty(data[5]) ? 0 : double.Parse(data[5]) + Thermo.ThermoUtil.TABSOLUE,
                                                                                          1, AZEOTROPE_TYPE.HOMO, BINAIRE_UNITE.MOLAIRE, double.Parse(data[7]) + Thermo.ThermoUtil.TABSOLUE, double.Parse(data[8]), data.Count() < 10 ? 0 : string.IsNullOrEmpty(data[9]) ? 0 : double.Parse(data[9]), 0, 0, 0, 0);
                            break;
                        case "H"://hétéro
                            // Columns 10 and 11 go to Composition1 and Composition2, and columns
                            // 12 and 13 to Densite1 and Densite2, so the argument order differs
                            // from the column order. All four must be present and numeric or the
                            // line fails.
                            insertAzeotrope("en.wikipedia.org / wiki / Azeotrope_tables", data[0], string.IsNullOrEmpty(data[1]) ? "" : data[1], 0, string.IsNullOrEmpty(data[2]) ? 0 : double.Parse(data[2]) + Thermo.ThermoUtil.TABSOLUE,
                                                                                          data[3], string.IsNullOrEmpty(data[4]) ? "" : data[4], 0, string.IsNullOrEmpty(data[5]) ? 0 : double.Parse(data[5]) + Thermo.ThermoUtil.TABSOLUE,
                                                                                          1, AZEOTROPE_TYPE.HETERO, BINAIRE_UNITE.MOLAIRE, double.Parse(data[7]) + Thermo.ThermoUtil.TABSOLUE, double.Parse(data[8]), 0, double.Parse(data[9]), double.Parse(data[11]), double.Parse(data[10]),
                                                                                          double.Parse(data[12]));
                            break;
                    }
                }
                catch
                {
                    ret++;
                }
            }
            return ret;
        }
        /// <summary>
        /// Short form used by the homoazeotrope parser: it writes six columns, binds every value as
        /// a parameter and returns what executeNonQuery reports.
        /// </summary>
        private static int insertAzeotrope(string a, string b, bool heteroazeotrope, bool molaire, double compositionB, double tKelvin)
        {
            string requette = "INSERT INTO TableAzeotrope (A, B, Hetero, Molaire, CompositionB, TKelvin) VALUES "
                              + "(@A, @B, @Hetero, @Molaire, @CompositionB, @TKelvin)";
            StringCollection sc = new StringCollection() { "@A", "@B", "@Hetero", "@Molaire", "@CompositionB", "@TKelvin" };
            List<object> li = new List<object>() { a, b, heteroazeotrope, molaire, compositionB, tKelvin };
            return executeNonQuery(requette, sc, li);
        }

        /// <summary>
        /// Builds the column list and the matching @-parameter list from one list of names, so the
        /// names in sc and the values in li must keep the same order and count (19 each); a new
        /// column has to be added to both. The enums are stored as integers, and binaireUnite goes
        /// into the Molaire column.
        /// </summary>
        private static int insertAzeotrope(string Source,
                                                string A, string CASA, double MasseA, double TEbA,//A
                                                string B, string CASB, double MasseB, double TEbB,//B
                                                double Pression, AZEOTROPE_TYPE azeotropeType, BINAIRE_UNITE binaireUnite, double TKelvin, double CompositionB, double Densite = 0,
                                                double Composition1 = 0, double Densite1 = 0,
                                                double Composition2 = 0, double Densite2 = 0)
        {
            StringCollection sc = new StringCollection() { "Source",
                                                            "A", "CASA", "MasseA", "TEbA" ,//A
                                                            "B", "CASB", "MasseB", "TEbB" ,//B
                                                            "Pression","Type","Molaire","TKelvin","CompositionB", //Main
                                                            "Densite","Composition1","Densite1","Composition2","Densite2"};

            string requette = "INSERT INTO TableAzeotrope (";
            // With the names Source and A alone, the two loops would give INSERT INTO
            // TableAzeotrope (Source, A) VALUES (@Source, @A); no comma follows the last item.
            for (int i = 0; i < sc.Count; i++)
            {
                requette += sc[i];
                if (i < sc.Count - 1)
                    requette += ", ";
            }
            requette += ") VALUES (";
            for (int i = 0; i < sc.Count; i++)
            {
                requette += "@" + sc[i];
                if (i < sc.Count - 1)
                    requette += ", ";
            }
            requette += ")";

            // executeNonQuery is given the parameter names with their @ prefix, so a second
            // collection is built rather than reusing sc.
            StringCollection stringc = new StringCollection();
            foreach (string s in sc)
            {
                stringc.Add("@" + s);
            }

            List<object> li = new List<object>() { Source,
                                                    A, CASA, MasseA, TEbA, //A
                                                    B, CASB, MasseB, TEbB, //B
                                                    Pression, (int)azeotropeType, (int)binaireUnite, TKelvin, CompositionB, //Main
                                                    Densite, Composition1, Densite1, Composition2, Densite2};
            return executeNonQuery(requette, stringc, li);
        }

        /// <summary>
        /// Collects every molecule name found in column A or B, each once, in order of first
        /// appearance. StringCollection.Contains compares case-sensitively, so names that differ
        /// only in case are both kept.
        /// </summary>
        public static StringCollection ListeMoleculesAzeotrope()
        {
            StringCollection liste = new StringCollection();
            SQLiteCommand com = new SQLiteCommand("SELECT A,B FROM TableAzeotrope");
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();
                // The command is tied to the connection after it opens and is disposed before the
                // connection's using block ends.
                com.Connection = connection;

                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(com))
                {
                    DataSet set = new DataSet();
                    adapter.Fill(set);
                    foreach (DataRow row in set.Tables[0].Rows)
                    {
                        if (row.HasErrors)
                            continue;
                        if (!liste.Contains((string)row["A"]))
                        {
                            liste.Add((string)row["A"]);
                        }
                        if (!liste.Contains((string)row["B"]))
                        {
                            liste.Add((string)row["B"]);
                        }
                    }
                }
                com.Dispose();
            }
            return liste;
        }

        /// <summary>
        /// Returns the partners of filtre: for each row, B is added when A equals filtre, otherwise
        /// A. Duplicates are kept, so a pair stored twice gives its partner twice, and a row with
        /// filtre in both columns adds filtre itself.
        /// </summary>
        public static StringCollection ListeMoleculesAzeotrope(string filtre)
        {
            StringCollection liste = new StringCollection();
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                // filtre is bound once as a parameter and serves both sides of the OR.
                SQLiteCommand com = new SQLiteCommand("SELECT A,B FROM TableAzeotrope WHERE A = @param OR B = @param", connection);
                com.Parameters.AddWithValue("@param", filtre);
                connection.Open();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(com))
                {
                    DataSet set = new DataSet();
                    adapter.Fill(set);
                    foreach (DataRow row in set.Tables[0].Rows)
                    {
                        if (row.HasErrors)
                            continue;
                        if ((string)row["A"] == filtre)
                        {
                            liste.Add((string)row["B"]);
                        }
                        else
                        {
                            liste.Add((string)row["A"]);
                        }
                    }
                }
                com.Dispose();
            }
            return liste;
        }

        /// <summary>
        /// Passes the two names straight to AzeotropeDB, which does the lookup.
        /// </summary>
        public static Azeotrope AzeotropeByNames(string name1, string name2)
        {
            return AzeotropeDB.AzeotropeByNames(name1, name2);
        }
        #endregion

        #region UnifacVLE
        private static void constructDBUnifac()
        {
        }

        /// <summary>
        /// The four tables are emptied first so that the inserts that follow do not add duplicates;
        /// of the four fill steps, only prepareDBUnifacRQ writes rows in this code.
        /// </summary>
        private static void prepareVLE()
        {
            clearVLE();
            prepareDBUnifacRQ();
            prepareDBUnifacResidu();
            prepareDBModifiedUnifacRQ();
            prepareDBModifiedUnifacResidu();
        }
        private static void clearVLE()
        {
            delete(TableUnifacRQ);
            delete(TableUnifacResidu);
            delete(TableModifiedUnifacRQ);
            delete(TableModifiedUnifacResidu);
        }
        /// <summary>
        /// Each call stores a UNIFAC group with its main group number, subgroup number, volume
        /// parameter R and surface parameter Q. Subgroup numbers are not contiguous (C=C takes 70
        /// within main group 2), so rows can't be found by position. The water row takes its group
        /// name from DossierBinaireFactSage_H2O instead of a literal.
        /// </summary>
        private static void prepareDBUnifacRQ()
        {
            insertUnifacRQ("CH3", 1, 1, 0.9011, 0.848);//CH3, 1
            insertUnifacRQ("CH2", 1, 2, 0.6744, 0.54);//CH2, 1
            insertUnifacRQ("CH", 1, 3, 0.4469, 0.228);//CH, 1
            insertUnifacRQ("C", 1, 4, 0.2195, 0.0);//C, 1
            insertUnifacRQ("CH2=CH", 2, 5, 1.3454, 1.176);//CH2=CH, 2
            insertUnifacRQ("CH=CH", 2, 6, 1.1167, 0.867);//CH=CH, 2
            insertUnifacRQ("CH2=C", 2, 7, 1.1173, 0.988);//CH2=C, 2
            insertUnifacRQ("CH=C", 2, 8, 0.8886, 0.676);//CH=C, 2
            insertUnifacRQ("C=C", 2, 70, 0.6605, 0.485);
            insertUnifacRQ("ACH", 3, 9, 0.5313, 0.4);//ACH, 3
            insertUnifacRQ("AC", 3, 10, 0.3652, 0.120);//AC, 3
            insertUnifacRQ("ACCH3", 4, 11, 1.2663, 0.968);//ACCH3, 4
            insertUnifacRQ("ACCH2", 4, 12, 1.0396, 0.66);//ACCH2, 4
            insertUnifacRQ("ACCH", 4, 13, 0.8121, 0.348);//ACCH, 4
            insertUnifacRQ("OH", 5, 14, 1.000, 1.2);//OH, 5
            insertUnifacRQ("CH3OH", 6, 15, 1.4311, 1.432);//CH3OH, 6
            insertUnifacRQ(DossierBinaireFactSage_H2O, 7, 16, 0.92, 1.40);//H2O, 7
            insertUnifacRQ("ACOH", 8, 17, 0.8952, 0.68);//ACOH, 8
            insertUnifacRQ("CH3CO", 9, 18, 1.6724, 1.488);//CH3CO, 9
            insertUnifacRQ("CH2CO", 9, 19, 1.4457, 1.18);//CH2CO, 9
            insertUnifacRQ("CHO", 10, 20, 0.9980, 0.948);//CHO, 10
            insertUnifacRQ("CH3COO", 11, 21, 1.9031, 1.728);//CH3COO, 11
            insertUnifacRQ("CH2COO", 11, 22, 1.6764, 1.42);//CH2COO, 11
            insertUnifacRQ("CH2NH2", 14, 29, 1.3692, 1.236);//14
            insertUnifacRQ("ACNH2", 17, 36, 1.06, 0.816);//17
            insertUnifacRQ("COOH", 20, 42, 1.3013, 1.224);//20
            insertUnifacRQ("CCL2", 22, 49, 1.8016, 1.448);//22
            insertUnifacRQ("CCL3", 23, 51, 2.6401, 2.184);//23
            insertUnifacRQ("CON(CH2)2", 46, 99, 2.4054, 1.812);
        }

        /// <summary>
        /// The table name is joined into the SQL text from TableUnifacRQ, while all five values go
        /// in as parameters; the result of executeNonQuery is returned unchanged.
        /// </summary>
        private static int insertUnifacRQ(string groupe, int mainGroup, int subGroup, double r, double q)
        {
            string query = "INSERT INTO " + TableUnifacRQ + " (Groupe, MainGroup, SubGroup, R, Q) VALUES (@Groupe, @MainGroup, @SubGroup, @R, @Q)";
            StringCollection param = new StringCollection { "@Groupe", "@MainGroup", "@SubGroup", "@R", "@Q" };
            return executeNonQuery(query, param, new List<object> { groupe, mainGroup, subGroup, r, q });
        }

        /// <summary>
        /// No code holds these rows: they come with the database (data/ChimPackPro.sql), so there is
        /// nothing to rebuild here.
        /// </summary>
        private static void prepareDBUnifacResidu()
        {
        }

        /// <summary>
        /// No code holds these rows: they come with the database (data/ChimPackPro.sql), so there is
        /// nothing to rebuild here.
        /// </summary>
        private static void prepareDBModifiedUnifacRQ()
        {
        }

        /// <summary>
        /// No code holds these rows: they come with the database (data/ChimPackPro.sql), so there is
        /// nothing to rebuild here.
        /// </summary>
        private static void prepareDBModifiedUnifacResidu()
        {
        }
        #endregion

    }
}
