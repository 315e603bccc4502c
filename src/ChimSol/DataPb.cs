/*
 * Builds, from the beaker and burette selections and a Constantes table, the arrays a titration
 * solver reads: free-species rows in EspecePbListe, complex columns in CplxPbListe or redox
 * couples in redoxEntryListe, and precipitate columns in PcptPbListe. One of the Initialise
 * methods has to run first. Each one calls Effacer, picks GrandeurDosage, and seeds row 0 (H+ when
 * acids are present, the electron "e" in redox mode). It then passes both mixtures through an
 * InitialiseMelange variant, which appends rows and advances the IndexResultat and IndexCplx
 * counters. After that, GetNbecher, GetNburette, GetS, GetBeta, GetSP and GetKs return arrays
 * whose rows follow EspecePbListe order, and MiseAJour sizes and labels a Resultat with the same
 * layout. RecalculConcentrations later refreshes only the amounts and reuses the rows of the last
 * initialisation.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using JalteNex;
using CalcEngine;
using Simulation;
using DataBase;
using Classification;


namespace ChimSol
{
    public class DataPb
    {
        //sommaire:
        // I propriétés
        // II fonctions
        // III méthodes
        # region I propriétés

        private int IndexResultat;
        /// <summary>
        /// Count of result slots reserved so far. It is exposed as NbConst and also stored as the
        /// Index of each new complex or precipitate. Every new free species adds one slot, and an
        /// acid with a reaction adds NbH_max + 1.
        /// </summary>
        private int IndexCplx;
        private int IndexPcpt;
        /// <summary>
        /// Number of protonation complexes, taken as CplxPbListe.Count - 1 right after the mixtures
        /// are read. MiseAJour subtracts it to size the complex block.
        /// </summary>
        private int NbAcideFaible;

        /// <summary>
        /// Formulas appended as free-species rows are created.
        /// </summary>
        private StringCollection EspeceStrArray;
        /// <summary>
        /// Formulas of the complexes, used as column titles by MiseAJour and appended to
        /// EspeceListe at the end of Initialise. It can hold fewer entries than CplxPbListe, since
        /// the complex loop of InitialisePourAcide adds nothing here.
        /// </summary>
        private StringCollection CplxStrArray;

        /// <summary>
        /// The mode requested by the entry point: AUTOMATIQUE from Initialise, ACIDEBASE from
        /// InitialisePourAcide, REDOXSEUL from InitialisePourRedox.
        /// </summary>
        private DOSAGE GrandeurDosageImpose;

        /// <summary>
        /// Redox couples built by InitialiseMelangePourRedox. It is null until InitialisePourRedox
        /// creates it. Effacer leaves it as it is, and GetBeta, GetS and MiseAJour read it only in
        /// REDOX mode.
        /// </summary>
        private List<RedoxEntry> redoxEntryListe;

        /// <summary>
        /// Rows of every solver matrix. Row i here is row i of GetS, GetSP and the amount arrays.
        /// </summary>
        public EspecePbListe EspecePbListe { get; private set; }
        public int NbEspecePb { get { return (EspecePbListe.Count); } }

        /// <summary>
        /// Columns of GetS and GetBeta outside redox mode. When FlagAcide is set, index 0 holds the
        /// water autoprotolysis entry.
        /// </summary>
        public CplxPbListe CplxPbListe { get; private set; }
        public int NbCplxPb { get { return (CplxPbListe.Count); } }

        /// <summary>
        /// Columns of GetSP and GetKs, one per precipitate kept by the initialiser.
        /// </summary>
        public PcptPbListe PcptPbListe { get; private set; }
        public int NbPcptPb { get { return (PcptPbListe.Count); } }

        /// <summary>
        /// Redox equations chosen in the redox branch of InitialiseMelangePourAcide.
        /// </summary>
        public EquationRedoxListe EquationRedoxListe { get; private set; }

        /// <summary>
        /// One flag per CplxPbListe entry, added each time a complex is added. It is true when the
        /// ligand is written "OH-" or "HO-".
        /// </summary>
        public List<bool> FlagOHCplxListe { get; private set; }
        /// <summary>
        /// One flag per PcptPbListe entry, with the same hydroxide test as for complexes.
        /// </summary>
        public List<bool> FlagOHPcptListe { get; private set; }

        /// <summary>
        /// FlagAcide, FlagCplx and FlagPcpt mirror what the Constantes table holds. FlagRedox
        /// depends on how many redox constants are switched on.
        /// </summary>
        public bool FlagAcide { get; private set; }
        public bool FlagCplx { get; private set; }
        public bool FlagPcpt { get; private set; }
        public bool FlagRedox { get; private set; }

        /// <summary>
        /// IndiceDefaut, GrandeurDefaut, IDDefaut and LabelDefaut describe the default plotted
        /// quantity. Apart from two direct writes to GrandeurDefaut inside Initialise,
        /// SetGrandeurDefaut is what sets them.
        /// </summary>
        public int IndiceDefaut { get; private set; }
        public GRANDEUR GrandeurDefaut { get; private set; }
        public String IDDefaut { get; private set; }
        /// <summary>
        /// The chosen mode. It decides which branch GetBeta, GetS and GetKs take, and how mixtures
        /// are read and recalculated.
        /// </summary>
        public DOSAGE GrandeurDosage { get; private set; }

        /// <summary>
        /// Group labels such as "H+ / OH-" or "X dans : X / XL". GetIndexListeInGroupe parses them
        /// back into EspeceListe indices.
        /// </summary>
        public StringCollection GroupeEspecesListe { get; private set; }
        /// <summary>
        /// Slash-separated multiplier strings such as "1/1". Only Initialise and InitialiseMelange
        /// fill it.
        /// </summary>
        public StringCollection MultiplicateurGroupeEspecesListe { get; private set; }
        /// <summary>
        /// Integer multipliers appended next to species names. In the redox branch they are atom
        /// counts of the redox element.
        /// </summary>
        public List<int> MultiplicateurListe { get; private set; }

        /// <summary>
        /// These store the GetGamma(0) values of free species and of complexes. Only Initialise and
        /// InitialiseMelange fill them.
        /// </summary>
        public List<double> ConductiviteListe { get; private set; }
        public List<double> ConductiviteCplxListe { get; private set; }

        public String LabelDefaut { get; private set; }

        /// <summary>
        /// The same counter as IndexResultat, read after initialisation.
        /// </summary>
        public int NbConst { get { return IndexResultat; } }

        /// <summary>
        /// Names of free species followed by complex names. GetIndexListeInGroupe searches it.
        /// </summary>
        public StringCollection EspeceListe { get; private set; }
        /// <summary>
        /// Formulas of the kept precipitates. GetListes returns a copy of it.
        /// </summary>
        public StringCollection PcptStrArray { get; private set; }

        # endregion

        # region Constructeur et Destructeur
        /// <summary>
        /// Starts with empty lists, the pH quantity and automatic mode. redoxEntryListe stays null.
        /// </summary>
        public DataPb()
        {

            FlagAcide = false;
            FlagCplx = false;
            FlagPcpt = false;
            FlagRedox = false;

            IndexResultat = 0;
            IndexCplx = 0;
            IndexPcpt = 0;
            NbAcideFaible = 0;

            IndiceDefaut = 0;
            GrandeurDefaut = GRANDEUR.PH;
            // AUTOMATIQUE is only a starting value. Every Initialise method replaces it with a
            // concrete mode.
            GrandeurDosage = DOSAGE.AUTOMATIQUE;
            GrandeurDosageImpose = DOSAGE.AUTOMATIQUE;
            IDDefaut = "";
            LabelDefaut = "";

            // These list instances are created once and then emptied in place by Effacer, so
            // references obtained from the properties stay tied to this object.
            EspecePbListe = new EspecePbListe();
            CplxPbListe = new CplxPbListe();
            PcptPbListe = new PcptPbListe();
            EquationRedoxListe = new EquationRedoxListe();

            FlagOHCplxListe = new List<bool>();
            FlagOHPcptListe = new List<bool>();

            GroupeEspecesListe = new StringCollection();
            MultiplicateurGroupeEspecesListe = new StringCollection();
            MultiplicateurListe = new List<int>();
            ConductiviteListe = new List<double>();
            ConductiviteCplxListe = new List<double>();

            EspeceStrArray = new StringCollection();
            CplxStrArray = new StringCollection();
            EspeceListe = new StringCollection();
            PcptStrArray = new StringCollection();

        }

        /// <summary>
        /// Deep copy: every list and string collection is rebuilt, so changes to this copy leave
        /// the other one untouched.
        /// </summary>
        public DataPb(DataPb other)
        {

            FlagAcide = other.FlagAcide;
            FlagCplx = other.FlagCplx;
            FlagPcpt = other.FlagPcpt;
            FlagRedox = other.FlagRedox;

            IndexResultat = other.IndexResultat;
            IndexCplx = other.IndexCplx;
            IndexPcpt = other.IndexPcpt;
            NbAcideFaible = other.NbAcideFaible;

            IndiceDefaut = other.IndiceDefaut;
            GrandeurDefaut = other.GrandeurDefaut;
            GrandeurDosage = other.GrandeurDosage;
            GrandeurDosageImpose = other.GrandeurDosageImpose;
            IDDefaut = other.IDDefaut;
            LabelDefaut = other.LabelDefaut;

            EspecePbListe = new EspecePbListe(other.EspecePbListe);
            CplxPbListe = new CplxPbListe(other.CplxPbListe);
            PcptPbListe = new PcptPbListe(other.PcptPbListe);
            EquationRedoxListe = new EquationRedoxListe(other.EquationRedoxListe);

            FlagOHCplxListe = new List<bool>(other.FlagOHCplxListe);
            FlagOHPcptListe = new List<bool>(other.FlagOHPcptListe);
            redoxEntryListe = (other.redoxEntryListe == null) ? null : new List<RedoxEntry>(other.redoxEntryListe);

            GroupeEspecesListe = new StringCollection();
            foreach (String s in other.GroupeEspecesListe)
            {
                GroupeEspecesListe.Add(s);
            }

            MultiplicateurGroupeEspecesListe = new StringCollection();
            foreach (String s in other.MultiplicateurGroupeEspecesListe)
            {
                MultiplicateurGroupeEspecesListe.Add(s);
            }
            MultiplicateurListe = new List<int>(other.MultiplicateurListe);
            ConductiviteListe = new List<double>(other.ConductiviteListe);
            ConductiviteCplxListe = new List<double>(other.ConductiviteCplxListe);

            EspeceStrArray = new StringCollection();
            foreach (String s in other.EspeceStrArray)
            {
                EspeceStrArray.Add(s);
            }

            CplxStrArray = new StringCollection();
            foreach (String s in other.CplxStrArray)
            {
                CplxStrArray.Add(s);
            }

            EspeceListe = new StringCollection();
            foreach (String s in other.EspeceListe)
            {
                EspeceListe.Add(s);
            }

            PcptStrArray = new StringCollection();
            foreach (String s in other.PcptStrArray)
            {
                PcptStrArray.Add(s);
            }

        }

        /// <summary>
        /// Returns the object to its constructor state, except that GrandeurDosage is kept, because
        /// each Initialise sets it again.
        /// </summary>
        public void Effacer()
        {
            FlagAcide = false;
            FlagCplx = false;
            FlagPcpt = false;
            FlagRedox = false;

            IndexResultat = 0;
            IndexCplx = 0;
            IndexPcpt = 0;
            NbAcideFaible = 0;

            IndiceDefaut = 0;
            GrandeurDefaut = GRANDEUR.PH;
            GrandeurDosageImpose = DOSAGE.AUTOMATIQUE;
            IDDefaut = "";
            LabelDefaut = "";

            // The lists are emptied through their own Effacer or Clear rather than replaced, so
            // the same instances are reused by the next initialisation.
            EspecePbListe.Effacer();
            CplxPbListe.Effacer();
            PcptPbListe.Effacer();
            // redoxEntryListe is not touched here. InitialisePourRedox is the place that gives it
            // a fresh list.
            EquationRedoxListe.Clear();

            EspeceStrArray.Clear();
            CplxStrArray.Clear();
            PcptStrArray.Clear();
            EspeceListe.Clear();
            GroupeEspecesListe.Clear();
            MultiplicateurGroupeEspecesListe.Clear();
            MultiplicateurListe.Clear();
            FlagOHCplxListe.Clear();
            FlagOHPcptListe.Clear();
            ConductiviteListe.Clear();
            ConductiviteCplxListe.Clear();
        }

        # endregion

        #region II fonctions

        # endregion

        #region III méthodes

        /// <summary>
        /// Sets up a problem from one set of selections only. An empty burette list and pHimpose =
        /// false are passed, so only pileListe brings species.
        /// </summary>
        public void InitialisePile(SelectionListe pileListe, Constantes lesConstantes,
                                    double V0)
        {

            SelectionListe buretteListe = new SelectionListe();

            Initialise(pileListe, buretteListe, lesConstantes, V0, false);

        }

        /// <summary>
        /// Builds a redox-only problem. The electron row and one row per redox element come from
        /// InitialiseMelangePourRedox, and the default quantity is the potential E.
        /// </summary>
        public void InitialisePourRedox(SelectionListe aBecherListe,
                                SelectionListe aBuretteListe, Constantes lesConstantes,
                                double V0)
        {
            Boolean flag;

            Effacer();

            GrandeurDosageImpose = DOSAGE.REDOXSEUL;

            String formule;
            double valeur;
            int nbPresent = 0;
            // Counts the redox constants whose flag is on. The formula and value out parameters
            // are not used.
            for (int i = 0; i < lesConstantes.NbConstantesRedox; i++)
            {
                lesConstantes.GetConstanteRedox(i, out formule, out valeur, out flag);
                if(flag == true)
                    nbPresent++;
            }
            // A redox titration needs at least two active couples; otherwise FlagRedox is off.
            if (nbPresent >= 2)
                FlagRedox = true;
            else
                FlagRedox = false;

            // GrandeurDosage is set to REDOX even when FlagRedox is false. The block below
            // therefore always runs, and with too few couples GetBeta and GetS fall back to their
            // 1x1 arrays.
            GrandeurDosage = DOSAGE.REDOX;

            IndexResultat = 0;
            IndexCplx = 0;
            IndexPcpt = 0;

            if (GrandeurDosage == DOSAGE.REDOX)
            {
                // The list has to exist before the mixtures are read, because
                // InitialiseMelangePourRedox appends couples to it.
                redoxEntryListe = new List<RedoxEntry>();

                //ajout de l'espèce e aux espèces rencontrées
                EspecePb unEspecePb;
                unEspecePb = new EspecePb();
                // The electron is entered first so that it takes row 0, the balance row used by
                // GetS and the AddN(0, ...) calls.
                unEspecePb.Formule = "e";
                EspecePbListe.Add(unEspecePb);

                // The beaker is read before the burette, so beaker species create their rows
                // first. The burette call works on a 1000 volume basis instead of V0.
                InitialiseMelangePourRedox(aBecherListe, lesConstantes, V0);
                InitialiseMelangePourRedox(aBuretteListe, lesConstantes, V0);
                // The solver is built from the couples kept here: GetS and GetBeta need two of
                // them and the electron row plus two species rows.
                FlagRedox = FlagRedox && redoxEntryListe.Count >= 2 && EspecePbListe.Count >= 3;
            }

            // The potential is the default quantity for every redox problem, with species row 0.
            SetGrandeurDefaut(GRANDEUR.E, "E (V)", 0, "");

        }

        /// <summary>
        /// Builds an acid-base problem. Unlike Initialise, it keeps every complex level with a
        /// non-zero log beta and every precipitate with a non-zero pKs, without checking the
        /// AutoCplx or AutoPcpt flags, and it fills no conductivity lists.
        /// </summary>
        public void InitialisePourAcide(SelectionListe aBecherListe,
                                SelectionListe aBuretteListe, Constantes lesConstantes,
                                double V0)
        {
            Effacer();

            GrandeurDosageImpose = DOSAGE.ACIDEBASE;

            // The mode is chosen from these flags in the order precipitate, then complex, then pH.
            FlagAcide = lesConstantes.PossedeAcide();
            FlagCplx = lesConstantes.PossedeCplx();
            FlagPcpt = lesConstantes.PossedePcpt();
            Boolean flag;
            String formule;
            double valeur;
            int nbPresent = 0;
            for (int i = 0; i < lesConstantes.NbConstantesRedox; i++)
            {
                lesConstantes.GetConstanteRedox(i, out formule, out valeur, out flag);
                if (flag == true)
                    nbPresent++;
            }
            if (nbPresent >= 2)
                FlagRedox = true;
            else
                FlagRedox = false;


            // GrandeurDosageImpose was just set to ACIDEBASE, so this redox branch cannot be taken
            // here.
            if (FlagRedox && GrandeurDosageImpose == DOSAGE.REDOXSEUL)
                GrandeurDosage = DOSAGE.REDOX;
            else if (FlagPcpt)
                GrandeurDosage = DOSAGE.PCPT;
            else if (FlagCplx)
                GrandeurDosage = DOSAGE.CPLX;
            else
                GrandeurDosage = DOSAGE.PH;

            IndexResultat = 0;
            IndexCplx = 0;
            IndexPcpt = 0;

            if (GrandeurDosage == DOSAGE.REDOX)
            {
                //ajout de l'espèce e aux espèces rencontrées
                EspecePb unEspecePb;
                unEspecePb = new EspecePb();
                unEspecePb.Formule = "e";
                EspecePbListe.Add(unEspecePb);

                InitialiseMelangePourAcide(aBecherListe, lesConstantes, V0);
                InitialiseMelangePourAcide(aBuretteListe, lesConstantes, V0);
            }
            else
            {
                //première entrée pour simuler la prise en compte de l'eau sous forme H+ et HO-
                if (FlagAcide)
                {
                    // Effacer has just emptied the rows, so H+ lands at row 0. The AddN(0, ...)
                    // calls of the mixture methods rely on that.
                    Espece especeH = ChimSolDB.EspeceByFormule("H+", "");
                    EspecePb unEspecePb = new EspecePb(especeH);
                    EspecePbListe.Add(unEspecePb);
                    EspeceStrArray.Add("H+");

                    CplxPb unCplxPb = new CplxPb();
                    Espece especeOH = ChimSolDB.EspeceByFormule("HO-", "OH-");
                    // Water autoprotolysis H2O = H+ + OH-, stored as a complex with log beta -14
                    // (pKe at 25 °C) and a cation coefficient of -1.
                    unCplxPb.SetData("H+", "H2O", 0, 0, -1, 0, -14.0, especeOH.GetGamma(0));
                    // IndexCplx is still 0 here, so the water entry takes index 0 and the counter
                    // then moves to 1.
                    unCplxPb.Index = IndexCplx;
                    CplxPbListe.Add(unCplxPb);
                    FlagOHCplxListe.Add(false);
                    CplxStrArray.Add("OH-");
                    IndexCplx++;
                    IndexResultat++;
                    EspeceListe.Add("H+");
                    MultiplicateurListe.Add(1);
                    EspeceListe.Add("OH-");
                    MultiplicateurListe.Add(1);
                    GroupeEspecesListe.Add("H+ / OH-");
                }

                //ajout des espèces apportées par le melange 
                InitialiseMelangePourAcide(aBecherListe, lesConstantes, V0);
                InitialiseMelangePourAcide(aBuretteListe, lesConstantes, V0);
                // Counted right after the mixture has been read: every CplxPb present at that
                // point is a protonation level, apart from the water entry at index 0.
                NbAcideFaible = (CplxPbListe.Count > 0) ? CplxPbListe.Count - 1 : 0;
                //ajout des complexes formes par les especes dosantes
                for (int i = 0; i < lesConstantes.NbConstantesCplx; i++)
                {
                    // Each complex constant is looked up through GetIndexOfCplx. Its cation and
                    // ligand are resolved to row indices with VerifieExiste, which gives a
                    // negative value when the formula has no row.
                    Cplx unCplx = lesConstantes.CplxListe[lesConstantes.GetIndexOfCplx(i)];
                    String cationID = ChimSolUtil.GetCationID(unCplx.CplxID);
                    String ligandID = ChimSolUtil.GetLigandID(unCplx.CplxID);

                    int index1 = EspecePbListe.VerifieExiste(cationID);
                    int index2 = EspecePbListe.VerifieExiste(ligandID);

                    int coeffCation = 1; int coeffLigand = 1;

                    // One CplxPb per non-zero log beta level. The ligand coefficient is the level
                    // plus one and the cation coefficient stays 1: levels 0 and 1 give ML and ML2.
                    for (int j = 0; j < ChimSolUtil.NBCPLXMAX; j++)
                    {
                        if (unCplx.GetLogBeta(j) != 0)
                        {
                            coeffLigand = j + 1;

                            CplxPb unCplxPb = new CplxPb();
                            unCplxPb.SetData(cationID, ligandID, index1, index2,
                                                coeffCation, coeffLigand, unCplx.GetLogBeta(j), 0);
                            // The complex's Index is its slot in the result numbering, taken from
                            // IndexResultat, which then advances by one.
                            unCplxPb.Index = IndexResultat;
                            IndexResultat++;
                            CplxPbListe.Add(unCplxPb);
                            FlagOHCplxListe.Add((ligandID == "OH-") || (ligandID == "HO-"));
                        }
                    }
                }
                for (int i = 0; i < lesConstantes.NbConstantesPcpt; i++)
                {
                    Cplx unCplx = lesConstantes.CplxListe[lesConstantes.GetIndexOfPcpt(i)];
                    String cationID = ChimSolUtil.GetCationID(unCplx.CplxID);
                    String ligandID = ChimSolUtil.GetLigandID(unCplx.CplxID);

                    int index1 = EspecePbListe.VerifieExiste(cationID);
                    int index2 = EspecePbListe.VerifieExiste(ligandID);

                    int coeffCation = 1; int coeffLigand = 1;

                    // A precipitate is kept only when its pKs is non-zero, and it uses the cation
                    // and ligand coefficients stored with the constant.
                    if (unCplx.PKs != 0)
                    {
                        coeffCation = unCplx.CoeffCationPcpt;
                        coeffLigand = unCplx.CoeffLigandPcpt;
                        PcptPb unPcptPb = new PcptPb();
                        unPcptPb.SetData(cationID, ligandID, index1, index2,
                                           coeffCation, coeffLigand, unCplx.PKs);
                        unPcptPb.Index = IndexResultat;
                        IndexResultat++;
                        PcptPbListe.Add(unPcptPb);
                        FlagOHPcptListe.Add((ligandID == "OH-") || (ligandID == "HO-"));
                    }
                }

            }

            // The pH is the default quantity for every problem built by this method.
            SetGrandeurDefaut(GRANDEUR.PH, "pH", 0, "");

        }

        /// <summary>
        /// General entry point with automatic mode. It builds the water entry, reads both mixtures,
        /// adds the complexes and precipitates whose Auto flags are set, and builds their labels.
        /// It then chooses the default plotted quantity from the nature of the species in both
        /// containers.
        /// </summary>
        public void Initialise(SelectionListe aBecherListe,
                                SelectionListe aBuretteListe, Constantes lesConstantes,
                                double V0, Boolean pHimpose)
        {
            Effacer();

            GrandeurDosageImpose = DOSAGE.AUTOMATIQUE;

            // These flags drive both the mode choice below and whether the H+ row and water entry
            // are created.
            FlagAcide = lesConstantes.PossedeAcide();
            FlagCplx = lesConstantes.PossedeCplx();
            FlagPcpt = lesConstantes.PossedePcpt();

            // Precipitation has priority over complexation, and complexation over pH, as the
            // quantity to titrate.
            if (FlagPcpt)
                GrandeurDosage = DOSAGE.PCPT;
            else if (FlagCplx)
                GrandeurDosage = DOSAGE.CPLX;
            else if (pHimpose && FlagCplx)
                GrandeurDosage = DOSAGE.CPLX;
            else 
                GrandeurDosage = DOSAGE.PH;

            IndexResultat = 0;
            IndexCplx = 0;
            IndexPcpt = 0;

            //première entrée pour simuler la prise en compte de l'eau sous forme H+ et HO-
            if (FlagAcide)
            {
                // With FlagAcide set, H+ becomes row 0 and gets a conductivity entry and
                // multiplier 1. OH- is not a row: it exists only as the water complex.
                Espece especeH = ChimSolDB.EspeceByFormule("H+", "");
                EspecePb unEspecePb = new EspecePb(especeH);
                EspecePbListe.Add(unEspecePb);
                EspeceStrArray.Add("H+");
                EspeceListe.Add("H+");
                ConductiviteListe.Add(especeH.GetGamma(0));
                MultiplicateurListe.Add(1);
                CplxPb unCplxPb = new CplxPb();
                Espece especeOH = ChimSolDB.EspeceByFormule("HO-", "OH-");
                unCplxPb.SetData("H+", "H2O", 0, 0, -1, 0, -14.0, especeOH.GetGamma(0));
                unCplxPb.Index = IndexCplx;
                CplxPbListe.Add(unCplxPb);
                FlagOHCplxListe.Add(false);
                CplxStrArray.Add("OH-");
                ConductiviteCplxListe.Add(especeOH.GetGamma(0));
                IndexCplx++;
                IndexResultat++;
                GroupeEspecesListe.Add("H+ / OH-");
                // "1/1" gives one multiplier for each member of the "H+ / OH-" group.
                MultiplicateurGroupeEspecesListe.Add("1/1");
            }

            //ajout des espèces apportées par le melange 
            InitialiseMelange(aBecherListe, lesConstantes, V0);
            InitialiseMelange(aBuretteListe, lesConstantes, V0);
            NbAcideFaible = (CplxPbListe.Count > 0) ? CplxPbListe.Count - 1 : 0;

            //ajout des complexes formes par les especes dosantes
            for (int i = 0; i < lesConstantes.NbConstantesCplx; i++)
            {
                // Same lookup as in InitialisePourAcide. ss, sss, ssss and sssss collect the
                // cation-view and ligand-view labels and their coefficient strings.
                Cplx unCplx = lesConstantes.CplxListe[lesConstantes.GetIndexOfCplx(i)];
                String cationID = ChimSolUtil.GetCationID(unCplx.CplxID);
                String ligandID = ChimSolUtil.GetLigandID(unCplx.CplxID);

                int index1 = EspecePbListe.VerifieExiste(cationID);
                int index2 = EspecePbListe.VerifieExiste(ligandID);

                int coeffCation = 1; int coeffLigand = 1;
                // Labels start as "X dans : X", and each kept level adds " / " plus its formula.
                // With levels 0 and 1 kept, the coefficient strings become "1 / 1 / 1" for the
                // cation and "1 / 1 / 2" for the ligand.
                String ss = unCplx.FormuleCation; ss += " dans : "; ss += unCplx.FormuleCation;
                String sss = unCplx.FormuleLigand; sss += " dans : "; sss += unCplx.FormuleLigand;
                String ssss = "1"; String sssss = "1";

                for (int j = 0; j < ChimSolUtil.NBCPLXMAX; j++)
                {
                    // Both conditions must hold: a non-zero log beta and that level's Auto flag.
                    if ((unCplx.GetLogBeta(j) != 0) && unCplx.GetAutoCplx(j))
                    {
                        coeffLigand = j + 1;

                        CplxPb unCplxPb = new CplxPb();
                        unCplxPb.SetData(cationID, ligandID, index1, index2,
                                            coeffCation, coeffLigand, unCplx.GetLogBeta(j), 0);
                        unCplxPb.Index = IndexResultat;
                        IndexResultat++;
                        CplxPbListe.Add(unCplxPb);
                        FlagOHCplxListe.Add((ligandID == "OH-") || (ligandID == "HO-"));
                        ss += " / "; ss += unCplx.GetFormuleCplx(j + 1);
                        sss += " / "; sss += unCplx.GetFormuleCplx(j + 1);
                        ssss += " / "; ssss += coeffCation.ToString();
                        sssss += " / "; sssss += coeffLigand.ToString();
                        // The complex's formula and its Gamma0 are appended here, so the title and
                        // conductivity lists grow with the kept levels.
                        CplxStrArray.Add(unCplx.GetFormuleCplx(j + 1));
                        ConductiviteCplxListe.Add(unCplxPb.Gamma0);
                    }
                }
                // Two groups are added for each complex constant, one for the cation and one for
                // the ligand. This happens even when no level was kept, in which case each label
                // is just "X dans : X".
                GroupeEspecesListe.Add(ss);
                MultiplicateurGroupeEspecesListe.Add(ssss);
                GroupeEspecesListe.Add(sss);
                MultiplicateurGroupeEspecesListe.Add(sssss);
            }
            //ajout des pcpts formes par les especes dosantes
            for (int i = 0; i < lesConstantes.NbConstantesPcpt; i++)
            {
                Cplx unCplx = lesConstantes.CplxListe[lesConstantes.GetIndexOfPcpt(i)];
                String cationID = ChimSolUtil.GetCationID(unCplx.CplxID);
                String ligandID = ChimSolUtil.GetLigandID(unCplx.CplxID);

                int index1 = EspecePbListe.VerifieExiste(cationID);
                int index2 = EspecePbListe.VerifieExiste(ligandID);

                int coeffCation = 1; int coeffLigand = 1;

                // Precipitates need a non-zero pKs and AutoPcpt. Each kept one also adds its
                // formula to PcptStrArray.
                if (unCplx.PKs != 0 && unCplx.AutoPcpt)
                {
                    coeffCation = unCplx.CoeffCationPcpt;
                    coeffLigand = unCplx.CoeffLigandPcpt;
                    PcptPb unPcptPb = new PcptPb();
                    unPcptPb.SetData(cationID, ligandID, index1, index2,
                                        coeffCation, coeffLigand, unCplx.PKs);
                    unPcptPb.Index = IndexResultat;
                    IndexResultat++;
                    PcptPbListe.Add(unPcptPb);
                    FlagOHPcptListe.Add((ligandID == "OH-") || (ligandID == "HO-"));
                    PcptStrArray.Add(unCplx.GetFormulePcpt());
                }
            }

            if (GrandeurDefaut == GRANDEUR.RIEN)
                GrandeurDefaut = GRANDEUR.PH;

            // The complex names follow the free species, so EspeceListe indices cover both kinds
            // for GetIndexListeInGroupe.
            foreach (String s in CplxStrArray)
                EspeceListe.Add(s);

            //calcul de la grandeur à doser
            Boolean thereIsOH = false;
            // nbDosantAH and nbDosantBH count acid and base species in both containers. ssError
            // keeps the first reactive formula met, scanning the burette before the beaker.
            int nbDosantAH = 0, nbDosantBH = 0;
            String ssError = "";

            // The default is reset here, so the fallback to PH set above always gets overwritten
            // by the following choice.
            GrandeurDefaut = GRANDEUR.RIEN;
            // Every species of every burette selection is classified here. The beaker loop below
            // repeats the same rules.
            foreach (Selection unSelect in aBuretteListe)
            {
                Compose aCompose = ChimSolDB.ComposeByID(unSelect.IDx);
                for (int i = 0; i < aCompose.NbEsp; i++)
                {
                    Espece unEspece = ChimSolDB.EspeceByID(aCompose.GetEspeceID(i));
                    // A species flagged IsHOH only sets thereIsOH and is not classified further.
                    if (unEspece.IsHOH)
                        thereIsOH = true;
                    else 
                    {
                        switch (unEspece.Nature)
                        {
                            case NATURE.INERTE:
                                break;
                            // Lewis species can become the plotted species but do not count as
                            // acid or base titrants.
                            case NATURE.BASELEWIS:
                            case NATURE.ACIDELEWIS:
                                if (String.IsNullOrEmpty(ssError))
                                    ssError = unEspece.Formule;
                                break;
                            // Brønsted bases and conjugate acids both record the first formula and
                            // add to their own counters.
                            case NATURE.BASEBRONSTED:
                                if (String.IsNullOrEmpty(ssError))
                                    ssError = unEspece.Formule;
                                nbDosantBH++;
                                break;
                            case NATURE.ACIDECONJUGUE:
                                if (String.IsNullOrEmpty(ssError))
                                    ssError = unEspece.Formule;
                                nbDosantAH++;
                                break;    
                        }
                    }
                }
            }
            // The beaker is scanned second, so its species set ssError only if the burette gave
            // none.
            foreach (Selection unSelect in aBecherListe)
            {
                Compose aCompose = ChimSolDB.ComposeByID(unSelect.IDx);
                for (int i = 0; i < aCompose.NbEsp; i++)
                {
                    Espece unEspece = ChimSolDB.EspeceByID(aCompose.GetEspeceID(i));
                    if (unEspece.IsHOH)
                        thereIsOH = true;
                    else
                    {
                        switch (unEspece.Nature)
                        {
                            case NATURE.INERTE:
                                break;
                            case NATURE.BASELEWIS:
                            case NATURE.ACIDELEWIS:
                                if (String.IsNullOrEmpty(ssError))
                                    ssError = unEspece.Formule;
                                break;
                            case NATURE.BASEBRONSTED:
                                if (String.IsNullOrEmpty(ssError))
                                    ssError = unEspece.Formule;
                                nbDosantBH++;
                                break;
                            case NATURE.ACIDECONJUGUE:
                                if (String.IsNullOrEmpty(ssError))
                                    ssError = unEspece.Formule;
                                nbDosantAH++;
                                break;
                        }
                    }
                }
            }


            // Hydroxide present, or more than two acid/base titrants, makes pH the only meaningful
            // axis unless pH is imposed.
            if (thereIsOH || (nbDosantAH + nbDosantBH > 2))
            {
                // With pH imposed, the method goes on to the concentration choice below even when
                // hydroxide or many titrants are present.
                if (!pHimpose)
                {
                    SetGrandeurDefaut(GRANDEUR.PH, "pH", 0, "");
                    return;
                }
            }

            // The first reactive species found in the burette (or else in the beaker) becomes the
            // plotted free concentration; if it has no row, the total concentration "sigma" is
            // used instead.
            int index = EspecePbListe.VerifieExiste(ssError);
            // For example, a Lewis acid found first in the burette with its row at 3 gives a PC
            // default labelled with the reference formula of row 3 and index 3.
            if (!String.IsNullOrEmpty(ssError) && (index >= 0))
                SetGrandeurDefaut(GRANDEUR.PC, EspecePbListe.GetFormuleRef(index), index, ssError);
            else
                SetGrandeurDefaut(GRANDEUR.C, "sigma", 0, "");
        }


        //récupère les données depuis le melange données en paramètres d'entrée
        public void InitialiseMelangePourAcide(SelectionListe aMelange, Constantes lesConstantes, 
                                                double V0)
        {
            // Reads one container for InitialisePourAcide. It loops over the selections themselves
            // and counts them in iMelange. In REDOX mode it builds ox/red pairs of rows; otherwise
            // it follows the InitialiseMelange rules without conductivities or multiplier strings,
            // and it also sets the default quantity.
            RECIPIENT aRecipient = aMelange.Recipient;
            if (aRecipient == RECIPIENT.BURETTE)
                V0 = 1000.0;
            aMelange.Volume = V0;
            // iMelange counts selections, not species, so every species of the first burette
            // selection can reset the default quantity, and the last one to do so wins.
            int iMelange = 0;
            //prise en compte des espèces mises en jeux
            int arrayPosition = 0;

            // The compose is fetched by the selection's IDx, and each of its species is handled in
            // turn.
            foreach (Selection unSelect in aMelange) 
            {
                Compose aCompose = ChimSolDB.ComposeByID(unSelect.IDx);
                for (int i = 0; i < aCompose.NbEsp; i++)
                {
                    Espece unEspece = ChimSolDB.EspeceByID(aCompose.GetEspeceID(i));
                    double aConcentration = unSelect.GetN(i, 1.0);
                    // In REDOX mode only species with PropRedox are used. They either add to an
                    // existing row or create the rows of their chosen couple.
                    if (GrandeurDosage == DOSAGE.REDOX)
                    {
                        if (unEspece.PropRedox)
                        {
                            // A species already present as a row, for example a form added by an
                            // earlier couple, only has its amount added.
                            arrayPosition = EspecePbListe.VerifieExiste(unEspece.Formule);
                            if (arrayPosition >= 0)
                            {
                                EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                            }
                            else
                            {
                                List<EquationRedox> equationRedoxGroupeListe = lesConstantes.EquationRedoxListe.EquationRedoxListeByRefRedoxID(unEspece.RefRedoxID);

                                // Picks the AutoRedox equation with the highest oxidant degree;
                                // indice stays -1 when none applies, and then the species is not
                                // added at all.
                                double aDegre, degreMax = -100.0;
                                string FormuleThermo, formuleRed;
                                string formuleOx = "";
                                int i1, indice = -1;
                                for (i1 = 0; i1 < equationRedoxGroupeListe.Count(); i1++)
                                {
                                    EquationRedox unEquationRedox = equationRedoxGroupeListe[i1];
                                    if (unEquationRedox.AutoRedox)
                                    {
                                        FormuleThermo = unEquationRedox.FormuleOx;
                                        aDegre = ChimSolDB.EspeceByID(FormuleThermo).Degre;
                                        if (aDegre > degreMax)
                                        {
                                            degreMax = aDegre;
                                            formuleOx = FormuleThermo;
                                            indice = i1;
                                        }
                                    }
                                }
                                // A group with no AutoRedox equation leaves indice at -1, so
                                // nothing is added for this species.
                                if (indice >= 0)
                                {
                                    EquationRedox unEquationRedox = equationRedoxGroupeListe[indice];

                                    formuleRed = unEquationRedox.FormuleRed;

                                    // These keep the rows of the new oxidised and reduced forms,
                                    // so the species' amount goes into the row that matches its
                                    // own formula.
                                    int summitIndex0 = -1, summitIndex1 = -1;

                                    // Only a species that is itself the oxidant or the reductant
                                    // of the chosen couple creates the ox/red pair of rows. Any
                                    // other member of the group is skipped.
                                    if (unEspece.Formule == formuleOx || unEspece.Formule == formuleRed)
                                    {
                                        ///on prend la forme la plus oxydée
                                        EspecePbListe.Add(new EspecePb(ChimSolDB.EspeceByID(formuleOx)));
                                        arrayPosition = EspecePbListe.Count - 1;
                                        EspecePbListe.SetIndexDebut(IndexResultat, arrayPosition);
                                        IndexResultat++;
                                        summitIndex0 = arrayPosition;

                                        ///on prend la forme réduite
                                        EspecePbListe.Add(new EspecePb(new EspecePb(ChimSolDB.EspeceByID(formuleRed))));
                                        arrayPosition = EspecePbListe.Count - 1;
                                        EspecePbListe.SetIndexDebut(IndexResultat, arrayPosition);
                                        IndexResultat++;
                                        summitIndex1 = arrayPosition;

                                        string symboleStr = ChimSolDB.GetSymboleOfRefRedoxID(unEspece.RefRedoxID);
                                        // The amount is expressed in atoms of the redox element:
                                        // 0.01 mol of a species holding 2 atoms counts as 0.02.
                                        aConcentration *= ClassificationUtil.GetNbSymboleInFormule(symboleStr, unEspece.GetFormule(0));
                                        EspecePbListe.SetN((unEspece.Formule == formuleOx ? summitIndex0 : summitIndex1), aRecipient, aConcentration);
                                        // Row 0 (the electron entry "e") collects amount times
                                        // degree, which is the total oxidation balance of the
                                        // mixture.
                                        EspecePbListe.AddN(0, aRecipient, aConcentration * unEspece.Degre);

                                        // The chosen equation and both of its formulas are
                                        // recorded, along with atom-count multipliers and a
                                        // "symbol dans Ox / Red" group label.
                                        EquationRedoxListe.Add(unEquationRedox);
                                        EspeceListe.Add(unEquationRedox.FormuleOx);
                                        EspeceListe.Add(unEquationRedox.FormuleRed);
                                        String s = symboleStr; s += " dans "; s += unEquationRedox.FormuleOx; s += " / "; s += unEquationRedox.FormuleRed;
                                        MultiplicateurListe.Add(ClassificationUtil.GetNbSymboleInFormule(symboleStr, unEquationRedox.FormuleOx));
                                        MultiplicateurListe.Add(ClassificationUtil.GetNbSymboleInFormule(symboleStr, unEquationRedox.FormuleRed));
                                        GroupeEspecesListe.Add(s);
                                    }
                                }
                            }
                        }
                        // Runs for each species read in REDOX mode, so the default ends up as the
                        // potential.
                        SetGrandeurDefaut(GRANDEUR.E, "E (V)", 0, "");
                    }
                    else
                    {
                        // The continue statements act on the species loop, so H+ and OH- skip both
                        // the Nature switch and the concentration default below.
                        switch (unEspece.Formule)
                        {
                            case "H+":
                                EspecePbListe.AddN(0, aRecipient, aConcentration);
                                // Only the first selection of the burette sets the default
                                // quantity; later ones do not override it.
                                if ((aRecipient == RECIPIENT.BURETTE) && (iMelange == 0))
                                    SetGrandeurDefaut(GRANDEUR.PH, "pH", 0, "");
                                continue;
                            case "OH-":
                            case "HO-":
                                EspecePbListe.AddN(0, aRecipient, -aConcentration);
                                if ((aRecipient == RECIPIENT.BURETTE) && (iMelange == 0))
                                    SetGrandeurDefaut(GRANDEUR.PH, "pH", 0, "");
                                continue;
                        }
                        //
                        switch (unEspece.Nature)
                        {
                            // Inert and Lewis species get one row each. A repeat of the same
                            // formula only adds to the amount already stored.
                            case NATURE.INERTE:
                            case NATURE.BASELEWIS:
                            case NATURE.ACIDELEWIS:
                                arrayPosition = EspecePbListe.VerifieExiste(unEspece.Formule);
                                if (arrayPosition >= 0)
                                {
                                    EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                                }
                                else
                                {
                                    EspecePbListe.Add(new EspecePb(unEspece));
                                    arrayPosition = EspecePbListe.Count - 1;
                                    EspecePbListe.SetN(arrayPosition, aRecipient, aConcentration);
                                    EspecePbListe.SetIndexDebut(arrayPosition, IndexResultat);
                                    EspeceStrArray.Add(unEspece.Formule);
                                    IndexResultat++;
                                    EspeceListe.Add(unEspece.Formule);
                                    GroupeEspecesListe.Add(unEspece.Formule);
                                    MultiplicateurListe.Add(1);
                                }
                                break;
                            case NATURE.BASEBRONSTED:
                            case NATURE.ACIDECONJUGUE:
                                // Chromate and dichromate share one row, named after the chromate
                                // formula, and the dimer enters only through its complex.
                                if (unEspece.Probleme == PROBLEME.BICHROMATE)
                                {
                                    Espece unEspecePlus = ChimSolDB.EspeceByFormule("(CrO4)2-", "");
                                    Espece unEspeceMoins = ChimSolDB.EspeceByFormule("(Cr2O7)2-", "");
                                    String nomPlus = unEspecePlus.Formule;
                                    String nomMoins = unEspeceMoins.Formule;
                                    arrayPosition = EspecePbListe.VerifieExiste(nomPlus);
                                    if (arrayPosition >= 0)
                                    {
                                        if (unEspece.Formule == nomMoins)
                                        {
                                            // Dichromate is counted as two chromates plus two
                                            // protons (Cr2O7²⁻ + H2O = 2 CrO4²⁻ + 2 H+). So 0.01
                                            // mol of dichromate adds 0.02 to the chromate row and
                                            // 0.02 to the H+ row.
                                            EspecePbListe.AddN(arrayPosition, aRecipient, 2.0 * aConcentration); 
                                            EspecePbListe.AddN(0, aRecipient, 2.0 * aConcentration); 
                                        }
                                        else
                                            EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                                    }
                                    else
                                    {
                                        EspecePbListe.Add(new EspecePb(unEspecePlus));
                                        arrayPosition = EspecePbListe.Count - 1;
                                        EspecePbListe.SetGamma(arrayPosition, unEspecePlus.GetGamma(0));
                                        if (unEspece.Formule == nomMoins)
                                        {
                                            EspecePbListe.SetN(arrayPosition, aRecipient, 2.0 * aConcentration); 
                                            EspecePbListe.AddN(0, aRecipient, 2.0 * aConcentration);
                                        }
                                        else
                                            EspecePbListe.SetN(arrayPosition, aRecipient, aConcentration);
                                        EspeceStrArray.Add(unEspecePlus.Formule);
                                        EspeceListe.Add(unEspecePlus.Formule);
                                        String s = "Cr dans "; s += unEspecePlus.Formule;
                                        EspecePbListe.SetIndexDebut(arrayPosition, IndexResultat);
                                        IndexResultat++;
                                        EspecePbListe.SetIndexAcide(arrayPosition, IndexCplx);
                                        // IndexCplx advances by the NbH_max of the species being
                                        // read, which may be chromate or dichromate.
                                        IndexCplx += unEspece.NbH_max; //la première entrée transférée est simulée par 
                                        //la prise en compte de l'eau
                                        int cation0 = 0;
                                        int ligand0 = arrayPosition;
                                        int xcoeff0 = 2;
                                        int xcoeff1 = 2;
                                        double gamma0 = unEspeceMoins.GetGamma(0);
                                        // Dimerisation constant for 2 CrO4²⁻ + 2 H+ is twice the
                                        // pKa, because both the proton and chromate coefficients
                                        // are 2.
                                        double pKs0 = 2.0 * unEspeceMoins.GetPKa(0);
                                        CplxPb unCplx0 = new CplxPb();
                                        unCplx0.SetData("H+", unEspecePlus.Formule, cation0, ligand0, xcoeff1, xcoeff0, pKs0, gamma0);
                                        CplxPbListe.Add(unCplx0);
                                        FlagOHCplxListe.Add(false);
                                        CplxStrArray.Add(unEspeceMoins.Formule);
                                        EspeceListe.Add(unEspeceMoins.Formule);
                                        s += " / "; s += unEspeceMoins.Formule;
                                        GroupeEspecesListe.Add(s);
                                        MultiplicateurListe.Add(1);
                                        MultiplicateurListe.Add(2);
                                    }
                                }
                                else
                                {
                                    // A Brønsted species already present only adds its amount and
                                    // its protons. A new one is expanded into protonation
                                    // complexes only if the constants give it an acid reaction.
                                    arrayPosition = EspecePbListe.VerifieExiste(unEspece.Formule);
                                    if (arrayPosition >= 0)
                                    {
                                        EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                                        // Row 0 is the proton balance: each species adds its own
                                        // formula-count times the concentration. This lets a weak
                                        // acid bring its H+ in the base-plus-protons
                                        // representation.
                                        EspecePbListe.AddN(0, aRecipient,
                                                aConcentration * aCompose.GetEspeceIndice(i));
                                    }
                                    else if (lesConstantes.ParticipeAReactionAcide(unEspece.Formule))
                                    {
                                        EspecePbListe.Add(new EspecePb(unEspece));
                                        arrayPosition = EspecePbListe.Count - 1;
                                        EspecePbListe.SetGamma(arrayPosition, unEspece.GetGamma(0));
                                        EspecePbListe.SetN(arrayPosition, aRecipient, aConcentration);
                                        EspecePbListe.AddN(0, aRecipient,
                                                            aConcentration * aCompose.GetEspeceIndice(i));
                                        EspeceStrArray.Add(unEspece.Formule);
                                        EspeceListe.Add(unEspece.Formule);
                                        MultiplicateurListe.Add(1);
                                        String ss = unEspece.Formule;
                                        EspecePbListe.SetIndexDebut(arrayPosition, IndexResultat);
                                        // Reserves one result slot for the base form and one per
                                        // acidic proton; a diprotic acid takes 3 slots.
                                        IndexResultat += (unEspece.NbH_max + 1);
                                        // Records where this species' protonation complexes begin
                                        // in the complex numbering, then reserves NbH_max of them.
                                        EspecePbListe.SetIndexAcide(IndexCplx, arrayPosition);
                                        IndexCplx += unEspece.NbH_max; //la première entrée transférée est simulée par 
                                        //la prise en compte de l'eau
                                        int cation0 = 0;
                                        int ligand0 = arrayPosition;
                                        int xcoeff0 = 1;
                                        // One complex per protonation level, from the least
                                        // protonated upward. The constant is the cumulative sum of
                                        // the pKa values, so with pKa {2, 7} level 1 gets 7 and
                                        // level 2 gets 9.
                                        for (int j = unEspece.NbH_max - 1; j >= 0; j--)
                                        {
                                            int xcoeff1 = unEspece.NbH_max - j;
                                            double gamma0 = unEspece.GetGamma(unEspece.NbH_max - j); ;
                                            double pKs0 = 0.0;
                                            for (int k = unEspece.NbH_max - 1; k >= j; k--)
                                            {
                                                pKs0 += unEspece.GetPKa(k);
                                            }
                                            CplxPb unCplx0 = new CplxPb();
                                            unCplx0.SetData("H+", unEspece.FormuleRef, cation0, ligand0, xcoeff1, xcoeff0, pKs0, gamma0);
                                            CplxPbListe.Add(unCplx0);
                                            FlagOHCplxListe.Add(false);
                                            CplxStrArray.Add(unEspece.GetFormule(unEspece.NbH_max - j));
                                            EspeceListe.Add(unEspece.GetFormule(unEspece.NbH_max - j));
                                            MultiplicateurListe.Add(1);
                                            ss += " / "; 
                                            ss += unEspece.GetFormule(unEspece.NbH_max - j);
                                        }
                                        GroupeEspecesListe.Add(ss);
                                    }
                                    else
                                    {
                                        // A Brønsted species with no acid reaction is kept as a
                                        // plain row with one result slot and no labels.
                                        EspecePbListe.Add(new EspecePb(unEspece));
                                        arrayPosition = EspecePbListe.Count - 1;
                                        EspecePbListe.SetN(arrayPosition, aRecipient, aConcentration);
                                        EspecePbListe.SetIndexDebut(arrayPosition, IndexResultat);
                                        IndexResultat++;
                                    }
                                }
                                break;                                                     
                        }
                        // Uses the row index of the species just handled, so the plotted species
                        // is the one read last from the first burette selection.
                        if ((aRecipient == RECIPIENT.BURETTE) && (iMelange == 0))
                            SetGrandeurDefaut(GRANDEUR.PC, unEspece.FormuleRef, arrayPosition, unEspece.Formule);
                    }
                }

                // Moves to the next selection. Only selection 0 of the burette can set the default
                // quantity in this method.
                iMelange++;
            }
        }

        /// <summary>
        /// Reads one container for InitialisePourRedox. For each species with PropRedox it finds
        /// the most oxidised AutoRedox form of its element group, creates that group's row and
        /// couples the first time the group is met, and adds the species' amount. Species without
        /// PropRedox are ignored.
        /// </summary>
        public void InitialiseMelangePourRedox(SelectionListe aMelange, Constantes lesConstantes,
                                double V0)
        {
            RECIPIENT aRecipient = aMelange.Recipient;
            if (aRecipient == RECIPIENT.BURETTE)
                V0 = 1000.0;
            aMelange.Volume = V0;
            //prise en compte des espèces mises en jeux
            int arrayPosition = 0;

            // Selections are read by position, and amounts come from GetN(selection, species
            // index).
            for (int i = 0; i < aMelange.Count; i++)
            {
                Compose aCompose = ChimSolDB.ComposeByID(aMelange.GetComposeID(i));
                for (int j = 0; j < aCompose.NbEsp; j++)
                {
                    Espece unEspece = ChimSolDB.EspeceByID(aCompose.GetEspeceID(j));

                    // Only redox species take part. Everything else in the mixture brings nothing
                    // to this problem.
                    if (unEspece.PropRedox)
                    {
                        String symboleRedox = ChimSolDB.GetSymboleOfRefRedoxID(unEspece.RefRedoxID);
                        double aConcentration = aMelange.GetN(i, j);
                        
                        // All equations sharing the species' RefRedoxID form one group, and that
                        // group gets a single row.
                        List<EquationRedox> equationRedoxGroupeListe = lesConstantes.EquationRedoxListe.EquationRedoxListeByRefRedoxID(unEspece.RefRedoxID);
                        
                        String bestEspeceOxFormule = "";
                        double coeffOx = 1.0;

                        // Starts below any real oxidation degree so that the first AutoRedox
                        // equation always wins; if none has AutoRedox set, formuleOx stays empty.
                        double aDegre, degreMax = -10.0;
                        string FormuleRed,FormuleThermo;
                        string formuleOx = "";
                        foreach (EquationRedox unEquationRedox in equationRedoxGroupeListe)
                        {
                            if (unEquationRedox.AutoRedox)
                            {
                                FormuleThermo = unEquationRedox.FormuleOx;
                                Espece espce = ChimSolDB.EspeceByID(FormuleThermo);
                                aDegre = espce.Degre;
                                if (aDegre > degreMax)
                                {
                                    // formuleOx takes the database formula of the winning oxidant.
                                    // bestEspeceOxFormule keeps the equation's FormuleOx string,
                                    // which the row lookup below searches for.
                                    formuleOx = espce.Formule;
                                    degreMax = aDegre;
                                    FormuleRed = FormuleThermo;
                                    bestEspeceOxFormule = FormuleRed;
                                    // Atoms of the redox element in the oxidised form: moles of the
                                    // element divided by it give moles of the oxidised form.
                                    coeffOx = ClassificationUtil.GetNbSymboleInFormule(symboleRedox,formuleOx);

                                }
                            }
                        }
                        // Only one row per redox element: the first species of a group creates the
                        // row and its couples, and later species of the same group just add to it.
                        arrayPosition = EspecePbListe.VerifieExiste(bestEspeceOxFormule);
                        // A negative result means no row yet for this group, so the row and its
                        // couples are created now.
                        if (arrayPosition < 0)
                        {
                            ///on prend la forme la plus oxydée
                            EspecePbListe.Add(new EspecePb() { Formule = formuleOx });
                            // The new row is named formuleOx, and its amounts are set only by the
                            // AddN calls at the end of the loop body.
                            arrayPosition = EspecePbListe.Count - 1;

                            // Every AutoRedox equation of the group is visited, but only those
                            // whose oxidant is the chosen form are kept.
                            foreach (EquationRedox unEquationRedox in equationRedoxGroupeListe)
                            {
                                if (unEquationRedox.AutoRedox)
                                {
                                    Espece especeRed = ChimSolDB.EspeceByID(unEquationRedox.FormuleRed);
                                    int coeffRedU = ClassificationUtil.GetNbSymboleInFormule(symboleRedox, especeRed.Formule);
                                    Espece especeOx = ChimSolDB.EspeceByID(unEquationRedox.FormuleOx);
                                    int coeffOxU = ClassificationUtil.GetNbSymboleInFormule(symboleRedox, especeOx.Formule);

                                    // Pcpt marks couples whose reduced form is a solid or a gas.
                                    RedoxEntry redoxEntry = new RedoxEntry { FormuleOx = formuleOx,
                                        FormuleRed = especeRed.Formule,
                                        Pcpt = ((especeRed.Etat == ETAT.SOLIDE) || (especeRed.Etat == ETAT.GAZ))
                                    };

                                    // Only couples whose oxidant is the chosen most oxidised form
                                    // become table entries; the other AutoRedox equations are
                                    // built and dropped.
                                    if (especeOx.Formule == bestEspeceOxFormule)
                                    {
                                        //mise à jour de la ligne en cours du tableau
                                        redoxEntry.CoeffH = unEquationRedox.CoeffH / unEquationRedox.CoeffRed;
                                        // N becomes the row-0 entry of this couple's column in
                                        // GetS, and CoeffOx becomes the entry in the row at
                                        // IndexOx.
                                        redoxEntry.N = unEquationRedox.NNernst / unEquationRedox.CoeffRed;
                                        // Nernst relation at 25 °C with the 0.06 V slope, per unit
                                        // of reduced form: log K = E0·n/(0.06·coeffRed). For
                                        // example, E0=0.77, n=1, coeffRed=1 gives a log K of about
                                        // 12.8.
                                        redoxEntry.LogK0 = (unEquationRedox.E0 * unEquationRedox.NNernst / (0.06 * unEquationRedox.CoeffRed));
                                        redoxEntry.CoeffOx = unEquationRedox.CoeffOx / unEquationRedox.CoeffRed;
                                        redoxEntry.IndexOx = arrayPosition;
                                        redoxEntryListe.Add(redoxEntry);
                                    }
                                }
                            }
                        }
                        // Atoms of the redox element in the species itself, used by both amount
                        // updates below.
                        int nbSymbole = ClassificationUtil.GetNbSymboleInFormule(symboleRedox, unEspece.Formule);
                        // The row counts the species' atoms of the element in units of the
                        // oxidised form (0.2 M (S2O3)2- is 0.1 M (S4O6)2-; 0.01 M I2 against (IO3)-
                        // would be 0.02 M), row 0 the electrons those atoms miss compared with the
                        // most oxidised state. If the species already is that state, the term is 0.
                        EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration * nbSymbole / coeffOx);
                        EspecePbListe.AddN(0, aRecipient, aConcentration * nbSymbole * (degreMax - unEspece.Degre));
                    }
                }
            }
        }

        /// <summary>
        /// Reads one container for Initialise. Water ions go to row 0. Inert and Lewis species get
        /// a row each. Brønsted species with an acid reaction get a row plus NbH_max protonation
        /// complexes, and others get a plain row. It also fills the conductivity lists and
        /// multiplier strings.
        /// </summary>
        public void InitialiseMelange(SelectionListe aMelange, Constantes lesConstantes,
                                        double V0)
        {
            int arrayPosition;
            // Each AddN and SetN call passes the recipient, so beaker and burette amounts are kept
            // apart in the same row.
            RECIPIENT aRecipient = aMelange.Recipient;
            // Burette contents are normalised to a fixed 1000 (per-litre basis) whatever V0 is;
            // only the beaker uses the real initial volume.
            if (aRecipient == RECIPIENT.BURETTE)
                V0 = 1000.0;
            aMelange.Volume = V0;

            //prise en compte des espèces mises en jeux
            for (int i = 0; i < aMelange.Count; i++)
            {
                // Each selection's compose is expanded into its species, and the amounts are read
                // with GetN(i, j).
                Compose aCompose = ChimSolDB.ComposeByID(aMelange.GetComposeID(i));

                for (int j = 0; j < aCompose.NbEsp; j++)
                {
                    Espece unEspece = ChimSolDB.EspeceByID(aCompose.GetEspeceID(j));

                    double aConcentration = aMelange.GetN(i, j);

                    // The formula is tested before the nature, so H+ and OH- never reach the
                    // Nature switch below.
                    switch (unEspece.Formule)
                    {
                        case "H+":
                            // Free H+ and OH- never get a row of their own; they only shift the
                            // proton balance in row 0, where OH- counts as negative H+. This
                            // requires row 0 to exist, which it does when FlagAcide created H+
                            // first.
                            EspecePbListe.AddN(0, aRecipient, aConcentration);
                        continue;
                        case "OH-":
                        case "HO-":
                            EspecePbListe.AddN(0, aRecipient, -aConcentration);
                        continue;
                    }
                    //
                    switch (unEspece.Nature)
                    {
                        // Inert and Lewis species: the first occurrence creates a row with one
                        // result slot and a conductivity entry, and later occurrences only add to
                        // the amount.
                        case NATURE.INERTE:
                        case NATURE.BASELEWIS:
                        case NATURE.ACIDELEWIS:
                            arrayPosition = EspecePbListe.VerifieExiste(unEspece.Formule);
                            if (arrayPosition >= 0)
                            {
                                EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                            }
                            else
                            {
                                EspecePbListe.Add(new EspecePb(unEspece));
                                arrayPosition = EspecePbListe.Count - 1;
                                EspecePbListe.SetN(arrayPosition, aRecipient, aConcentration);
                                EspecePbListe.SetIndexDebut(arrayPosition, IndexResultat);
                                EspeceStrArray.Add(unEspece.Formule);
                                IndexResultat++;
                                EspeceListe.Add(unEspece.Formule);
                                MultiplicateurListe.Add(1);
                                ConductiviteListe.Add(unEspece.GetGamma(0));
                            }
                            break;
                        case NATURE.BASEBRONSTED:
                        case NATURE.ACIDECONJUGUE:
                            // Chromate and dichromate are handled as in
                            // InitialiseMelangePourAcide: one chromate row plus one dimer complex
                            // with coefficients 2 and 2.
                            if (unEspece.Probleme == PROBLEME.BICHROMATE)
                            {
                                Espece unEspecePlus = ChimSolDB.EspeceByFormule("(CrO4)2-", "");
                                Espece unEspeceMoins = ChimSolDB.EspeceByFormule("(Cr2O7)2-", "");
                                String nomPlus = unEspecePlus.Formule;
                                String nomMoins = unEspeceMoins.Formule;
                                arrayPosition = EspecePbListe.VerifieExiste(nomPlus);
                                if (arrayPosition >= 0)
                                {
                                    if (unEspece.Formule == nomMoins)
                                    {
                                        EspecePbListe.AddN(arrayPosition, aRecipient, 2.0 * aConcentration);
                                        EspecePbListe.AddN(0, aRecipient, 2.0 * aConcentration);
                                    }
                                    else
                                        EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                                }
                                else
                                {
                                    // The new chromate row gets its gamma, its amount (doubled
                                    // when the species read is dichromate), a label, and one
                                    // complex whose constant is twice the first pKa of dichromate.
                                    EspecePbListe.Add(new EspecePb(unEspecePlus));
                                    arrayPosition = EspecePbListe.Count - 1;
                                    EspecePbListe.SetGamma(arrayPosition, unEspecePlus.GetGamma(0));
                                    if (unEspece.Formule == nomMoins)
                                    {
                                        EspecePbListe.SetN(arrayPosition, aRecipient, 2.0 * aConcentration);
                                        EspecePbListe.AddN(0, aRecipient, 2.0 * aConcentration);
                                    }
                                    else
                                        EspecePbListe.SetN(arrayPosition, aRecipient, aConcentration);
                                    EspeceStrArray.Add(unEspecePlus.Formule);
                                    EspeceListe.Add(unEspecePlus.Formule);
                                    String s = "Cr dans "; s += unEspecePlus.Formule;
                                    EspecePbListe.SetIndexDebut(IndexResultat, arrayPosition);
                                    IndexResultat++;
                                    EspecePbListe.SetIndexAcide(IndexCplx, arrayPosition);
                                    // Advances by NbH_max of the species actually read, which may
                                    // be chromate or dichromate.
                                    IndexCplx += unEspece.NbH_max; //la première entrée transférée est simulée par 
                                    //la prise en compte de l'eau
                                    int cation0 = 0;
                                    int ligand0 = arrayPosition;
                                    int xcoeff0 = 2;
                                    int xcoeff1 = 2;
                                    double gamma0 = unEspeceMoins.GetGamma(0);
                                    double pKs0 = 2.0 * unEspeceMoins.GetPKa(0);
                                    CplxPb unCplx0 = new CplxPb();
                                    unCplx0.SetData("H+", unEspecePlus.Formule, cation0, ligand0, xcoeff1, xcoeff0, pKs0, gamma0);
                                    CplxPbListe.Add(unCplx0);
                                    FlagOHCplxListe.Add(false);
                                    CplxStrArray.Add(unEspeceMoins.Formule);
                                    s += " / "; s += unEspeceMoins.Formule;
                                    GroupeEspecesListe.Add(s);
                                    // "1/2" gives one chromate and two chromium atoms in the
                                    // dimer.
                                    MultiplicateurGroupeEspecesListe.Add("1/2");
                                    ConductiviteListe.Add(unEspecePlus.GetGamma(0));
                                    ConductiviteCplxListe.Add(unEspeceMoins.GetGamma(0));
                                }
                            }
                            else
                            {
                                arrayPosition = EspecePbListe.VerifieExiste(unEspece.Formule);
                                if (arrayPosition >= 0)
                                {
                                    EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                                    EspecePbListe.AddN(0, aRecipient,
                                            aConcentration * aCompose.GetEspeceIndice(j));
                                }
                                else if (lesConstantes.ParticipeAReactionAcide(unEspece.Formule))
                                {
                                    // A negative index means the constants table has no entry for
                                    // this formula, so the database pKa values are used below.
                                    int indexLesConstantes = lesConstantes.EspeceListe.ExisteDataWithID(unEspece.Formule);
                                    EspecePbListe.Add(new EspecePb(unEspece));
                                    arrayPosition = EspecePbListe.Count - 1;
                                    EspecePbListe.SetGamma(arrayPosition, unEspece.GetGamma(0));
                                    EspecePbListe.SetN(arrayPosition, aRecipient, aConcentration);
                                    EspecePbListe.AddN(0, aRecipient,
                                                        aConcentration * aCompose.GetEspeceIndice(j));
                                    EspeceStrArray.Add(unEspece.Formule);
                                    EspeceListe.Add(unEspece.Formule);
                                    ConductiviteListe.Add(unEspece.GetGamma(0));
                                    MultiplicateurListe.Add(1);
                                    String ss = unEspece.Formule;
                                    // sss gets one "/1" per protonation level, so a diprotic acid
                                    // gives "1/1/1".
                                    String sss = "1";
                                    EspecePbListe.SetIndexDebut(IndexResultat, arrayPosition);
                                    IndexResultat += (unEspece.NbH_max + 1);
                                    EspecePbListe.SetIndexAcide(IndexCplx, arrayPosition);
                                    IndexCplx += unEspece.NbH_max; //la première entrée transférée est simulée par 
                                    //la prise en compte de l'eau
                                    int cation0 = 0;
                                    int ligand0 = arrayPosition;
                                    int xcoeff0 = 1;
                                    // Builds the protonation complexes from one proton up to
                                    // NbH_max protons.
                                    for (int k = unEspece.NbH_max - 1; k >= 0; k--)
                                    {
                                        // xcoeff1 is the number of protons at this level. GetGamma
                                        // and GetFormule are indexed by that same count: for
                                        // NbH_max = 2, k = 1 gives 1 proton and k = 0 gives 2.
                                        int xcoeff1 = unEspece.NbH_max - k;
                                        double gamma0 = unEspece.GetGamma(unEspece.NbH_max - k);
                                        double pKs0 = 0.0;
                                        // When the constants table has its own entry for this
                                        // species, its pKa values take precedence over the
                                        // database values.
                                        if (indexLesConstantes >= 0)
                                        {
                                            Espece redoxSpecie = lesConstantes.EspeceListe[indexLesConstantes];
                                            // The sum runs over the constants entry's own pKa
                                            // values, from its top level down to k.
                                            for (int l = redoxSpecie.NbH_max - 1; l >= k; l--)
                                            {
                                                pKs0 += redoxSpecie.GetPKa(l);
                                            }
                                        }
                                        else
                                        {
                                            for (int l = unEspece.NbH_max - 1; l >= k; l--)
                                            {
                                                pKs0 += unEspece.GetPKa(l);
                                            }
                                        }
                                        CplxPb unCplx0 = new CplxPb();
                                        unCplx0.SetData("H+", unEspece.FormuleRef, cation0, ligand0, xcoeff1, xcoeff0, pKs0, gamma0);
                                        CplxPbListe.Add(unCplx0);
                                        FlagOHCplxListe.Add(false);
                                        CplxStrArray.Add(unEspece.GetFormule(unEspece.NbH_max - k));
                                        ConductiviteCplxListe.Add(gamma0);
                                        MultiplicateurListe.Add(1);
                                        ss += " / "; 
                                        ss += unEspece.GetFormule(unEspece.NbH_max - k);
                                        sss += "/1";
                                    }
                                    GroupeEspecesListe.Add(ss);
                                    MultiplicateurGroupeEspecesListe.Add(sss);
                                }
                                else
                                {
                                    // A Brønsted species with no acid reaction is tracked as a
                                    // plain free species that has no protonation complexes.
                                    EspecePbListe.Add(new EspecePb(unEspece));
                                    // The row gets one result slot, a name in EspeceListe,
                                    // multiplier 1 and a conductivity entry.
                                    arrayPosition = EspecePbListe.Count - 1;
                                    EspecePbListe.SetN(arrayPosition, aRecipient, aConcentration);
                                    EspecePbListe.SetIndexDebut(arrayPosition, IndexResultat);
                                    IndexResultat++;
                                    EspeceListe.Add(unEspece.Formule);
                                    MultiplicateurListe.Add(1);
                                    ConductiviteListe.Add(unEspece.GetGamma(0));
                                }
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Sizes the result as free species + weak acids + complexes + precipitates + 1 extra slot.
        /// Columns start at ResultatUtil.OffsetBase in that same order: free, then all CplxPbListe
        /// entries, then precipitates.
        /// </summary>
        public void MiseAJour(Simulation.Resultat aResultat, double v0)
        {
            // Worked size: 3 free rows, water plus 2 protonation complexes (NbAcideFaible = 2), 1
            // metal complex and 1 precipitate give 3 + 2 + (4 - 2) + 1 + 1 = 9.
            int NbEspeceLibreTotal = EspecePbListe.Count;
            int NbEspeceAcideFaibleLibreTotal = NbAcideFaible;
            // The water entry is counted in neither term: NbAcideFaible is Count-1, so this term
            // equals 1 plus the count of the true complexes. A redox problem's complexes are its
            // couples (GetBeta, GetS).
            int NbEspeceComplexeTotal = (GrandeurDosage == DOSAGE.REDOX ? redoxEntryListe.Count : CplxPbListe.Count) - NbAcideFaible;
            int NbEspecePcptTotal = PcptPbListe.Count;
            // The trailing +1 adds one slot beyond the free, complex and precipitate columns laid
            // out below.
            int NbConstant = NbEspeceLibreTotal + NbEspeceAcideFaibleLibreTotal
                                + NbEspeceComplexeTotal + NbEspecePcptTotal + 1;

            aResultat.Initialise(0, NbConstant, NbEspeceLibreTotal,
                NbEspeceAcideFaibleLibreTotal, NbEspeceComplexeTotal, NbEspecePcptTotal,
                v0);

            double aGamma;

            // Column positions in the Resultat start at ResultatUtil.OffsetBase, not at 0.
            int iConst = ResultatUtil.OffsetBase;
            //définition des espèces
            for (int i = 0; i < NbEspeceLibreTotal; i++)
            {
                // Each free row passes its gamma, its bad-point flag, its first formula as title,
                // and its formula.
                aGamma = EspecePbListe.GetGamma(i);
                aResultat.SetConstanteDouble(i + iConst, aGamma, 0);
                aResultat.SetBadPoint(i + iConst, EspecePbListe.GetBadPoint1(i));
                aResultat.SetTitre(i + iConst, EspecePbListe.GetFormule(i, 0));

                aResultat.SetEspece(i + iConst, EspecePbListe[i].Formule,
                                        1, "", 0);
            }
            //définition des acides faibles
            iConst += NbEspeceLibreTotal;
            // This loop covers every CplxPbListe entry, water included, and it marks every complex
            // column as a bad point.
            for (int i = 0; i < CplxPbListe.Count; i++)
            {
                aGamma = CplxPbListe.GetGamma(i);
                aResultat.SetConstanteDouble(i + iConst, aGamma, 0);
                aResultat.SetBadPoint(i + iConst, true);
                // A title is set only when CplxStrArray has an entry at this position.
                if (i < CplxStrArray.Count)
                    aResultat.SetTitre(i + iConst, CplxStrArray[i]);
            }
            //définition des pcpt
            iConst += CplxPbListe.Count;
            // Precipitate columns follow the complexes and are all marked as solids.
            for (int i = 0; i < NbEspecePcptTotal; i++)
            {
                aResultat.SetEtatPhysique(i + iConst, ETAT.SOLIDE);
                aResultat.SetBadPoint(i + iConst, true);
            }
            //première entrée H+
            if (EspecePbListe.GetID(0) == "H+")
            {
                // Only an H+ row 0 sets this flag, so a redox problem whose row 0 is "e" leaves it
                // unset.
                aResultat.SetFlagH(ResultatUtil.OffsetBase, true);
            }

            int NbColDispatchTable = ResultatUtil.NbColDispatchTable;
            double[,] dispatchTable;
            //la première entrée est toujours H+
            dispatchTable = new double[NbEspeceLibreTotal, NbColDispatchTable];
            // The dispatch table and EspeceIDTable have one entry per free row, in EspecePbListe
            // order.
            aResultat.EspeceIDTable = new StringCollection();
            for (int i = 0; i < NbEspeceLibreTotal; i++)
            {
                var aEspece = EspecePbListe[i];
                // Per-species dispatch columns: 0 is the row index, 1 is the one-based position, 2
                // is the maximum number of acidic protons, 3 is the first acid index, and 4 to 8
                // are reserved and zeroed.
                dispatchTable[i, 0] = i;
                dispatchTable[i, 2] = aEspece.NbH_max;
                dispatchTable[i, 3] = EspecePbListe.GetIndexAcide(i);
                dispatchTable[i, 1] = i + 1;
                dispatchTable[i, 4] = 0.0;
                dispatchTable[i, 5] = 0.0;
                dispatchTable[i, 6] = 0.0;
                dispatchTable[i, 7] = 0.0;
                dispatchTable[i, 8] = 0.0;
                // EspeceIDTable[i] names dispatch row i.
                aResultat.EspeceIDTable.Add(aEspece.Formule);
            }
            // The table is handed to the result as it is, after all of its rows have been filled.
            aResultat.DispatchTable = dispatchTable;

        }

        /// <summary>
        /// Records what is plotted by default: the quantity type, the axis label, the species row
        /// and the formula.
        /// </summary>
        public void SetGrandeurDefaut(GRANDEUR typeDefaut, String label,
                int indiceDefaut = 0, String idDefaut = "")
        {
            GrandeurDefaut = typeDefaut;
            IndiceDefaut = indiceDefaut;
            IDDefaut = idDefaut;
            LabelDefaut = label;
        }

        /// <summary>
        /// Returns the N0 amounts, one per row in EspecePbListe order, so index i matches row i of
        /// GetS and GetSP.
        /// </summary>
        public double[] GetNbecher()
        {
            int aSize = EspecePbListe.Count;
            var aArray = new double[aSize];
            for (int i = 0; i < aSize; i++)
                aArray[i] = EspecePbListe.GetN0(i);
            return aArray;
        }

        /// <summary>
        /// Returns the Nt amounts in the same row order as GetNbecher.
        /// </summary>
        public double[] GetNburette()
        {
            int aSize = EspecePbListe.Count;
            var aArray = new double[aSize];
            for (int i = 0; i < aSize; i++)
                aArray[i] = EspecePbListe.GetNt(i);
            return aArray;
        }

        /// <summary>
        /// The log constants, in the same column order as GetS. In redox mode they are the LogK0
        /// values of the couples; otherwise they are the complex betas. An empty table gives the
        /// single value 1.0 so that the array sizes match the 1x1 fallback matrix.
        /// </summary>
        public double[] GetBeta()
        {
            // In REDOX mode the size check matches GetS, so both return real arrays or both return
            // their fallbacks.
            if (GrandeurDosage == DOSAGE.REDOX)
            {
                int size = redoxEntryListe.Count;
                if (size >= 2 && EspecePbListe.Count >= 3)
                {
                    var aArray = new double[size];
                    for (int i = 0; i < size; i++)
                        aArray[i] = redoxEntryListe[i].LogK0;
                    return aArray;
                }
                else
                    return new double[] { 1.0 };
            }
            else
            {
                // One value per complex, taken from CplxPbListe.GetBeta in column order.
                int aSize = CplxPbListe.Count;
                if (aSize > 0)
                {
                    double[] aArray = new double[aSize];
                    for (int i = 0; i < aSize; i++)
                        aArray[i] = CplxPbListe.GetBeta(i);
                    return aArray;
                }
                else
                    return new double[] { 1.0 };
            }
        }

        /// <summary>
        /// Builds the stoichiometry matrix: one row per free species in EspecePbListe, one column
        /// per complex (or per redox couple in REDOX mode). Row 0 is the proton/electron balance
        /// row, so water-derived entries are written there with a negative sign.
        /// </summary>
        public double[,] GetS()
        {
            // The row count is always the number of free species. Only the column source changes
            // with the mode.
            int aSizeX = EspecePbListe.Count;
            if (GrandeurDosage == DOSAGE.REDOX)
            {
                int aSizeY = redoxEntryListe.Count;
                // Redox needs at least row 0 plus two species rows and two couples; otherwise a
                // 1x1 matrix holding 1.0 is returned so the solver always gets a non-empty array.
                if (aSizeX >= 3 && aSizeY >= 2)
                {
                    double[,] aArray = new double[aSizeX, aSizeY];
                    for (int i = 0; i < aSizeY; i++)
                    {
                        RedoxEntry redoxEntry = redoxEntryListe[i];
                        aArray[0, i] = redoxEntry.N;
                        // Each couple puts its electron count in row 0 and its oxidant coefficient
                        // in the row of the most oxidised form recorded when the couple was built.
                        aArray[redoxEntry.IndexOx, i] = redoxEntry.CoeffOx;
                    }
                    return aArray;
                }
                else
                    return new double[,] { { 1.0 } };
            }
            else
            {
                // Outside redox mode every CplxPbListe entry becomes a column, including the water
                // entry and the protonation complexes.
                int aSizeY = CplxPbListe.Count;
                if (aSizeX > 0 & aSizeY > 0)
                {
                    var aArray = new double[aSizeX, aSizeY];
                    int indexCation; int indexLigand;
                    int xcoeff0; int xcoeff1;
                    double aPKs, aGamma;
                    String cationID; String ligandID;
                    // For column i, GetData gives the row indices and coefficients that the
                    // branches below write.
                    for (int i = 0; i < aSizeY; i++)
                    {
                        CplxPbListe.GetData(i, out cationID, out ligandID,
                                            out indexCation, out indexLigand,
                                            out xcoeff0, out xcoeff1, out aPKs, out aGamma);
                        // A complex whose cation and ligand point at the same row gets only the
                        // cation coefficient; writing both would overwrite it with xcoeff1.
                        if (indexCation == indexLigand)
                        {
                            // A complex whose cation and ligand resolve to the same row puts
                            // xcoeff0 in that row.
                            aArray[indexCation, i] = xcoeff0;
                        }
                        else
                        {
                            // For example, a column whose GetData gives indexCation 0, indexLigand
                            // 2, xcoeff0 2 and xcoeff1 1 gets 2 in row 0 and 1 in row 2.
                            if (indexCation >= 0)
                                aArray[indexCation, i] = xcoeff0;
                            // Index 0 is H+, and a ligand index of 0 is how the water
                            // autoprotolysis entry (ligand "H2O") is stored. That entry gets
                            // -xcoeff1 in row 0; with the water entry built as (-1, 0), this
                            // writes 0 over the -1 from the cation branch.
                            if (indexLigand > 0)
                                aArray[indexLigand, i] = xcoeff1;
                            else
                            {
                                //pour l'eau
                                aArray[0, i] = -xcoeff1;
                            }
                        }
                    }
                    return aArray;
                }
                else
                    return new double[,] { { 1.0 } };
            }  
        }

        /// <summary>
        /// Precipitates are ignored in redox mode; the single value 1.0 stands in for "no solid".
        /// </summary>
        public double[] GetKs()
        {
            // One Ks per precipitate when precipitates exist and the mode is not redox.
            int aSize = PcptPbListe.Count;
            if ((aSize > 0) && (GrandeurDosage != DOSAGE.REDOX))
            {
                var aArray = new double[aSize];
                for (int i = 0; i < aSize; i++)
                    aArray[i] = PcptPbListe.GetKs(i);
                return aArray;
            }
            else
                return new double[] { 1.0 }; ;
        }

        /// <summary>
        /// Same layout as GetS for precipitates: rows are free species and columns are solids. A
        /// ligand index below zero means the ligand was not found among the species and falls back
        /// to row 0.
        /// </summary>
        public double[,] GetSP()
        {
            // Rows follow EspecePbListe and columns follow PcptPbListe, as in GetKs.
            int aSizeX = EspecePbListe.Count;
            int aSizeY = PcptPbListe.Count;
            if (aSizeX > 0 & aSizeY > 0)
            {
                var aArray = new double[aSizeX, aSizeY];
                int indexCation; int indexLigand;
                int xcoeff0; int xcoeff1;
                double aPKs;
                String cationID; String ligandID;
                for (int i = 0; i < aSizeY; i++)
                {
                    // Each precipitate's GetData gives the row indices and coefficients of its
                    // cation and ligand.
                    PcptPbListe.GetData(i, out cationID, out ligandID,
                                        out indexCation, out indexLigand,
                                        out xcoeff0, out xcoeff1, out aPKs);

                    // For example, indexCation 3, indexLigand -1, xcoeff0 1 and xcoeff1 2 give 1
                    // in row 3 and -2 in row 0.
                    if (indexCation >= 0)
                        aArray[indexCation, i] = xcoeff0;
                    if (indexLigand >= 0)
                        aArray[indexLigand, i] = xcoeff1;
                    else
                    {
                        //pour l'eau
                        aArray[0, i] = -xcoeff1;
                    }
                }
                return aArray;
            }
            else
                return new double[,] { { 1.0 } }; ;
        }

        /// <summary>
        /// Hands out copies of the species names, group labels and precipitate formulas.
        /// </summary>
        public void GetListes(
                   out StringCollection especeListe,
                   out StringCollection groupeEspecesListe,
                   out StringCollection pcptListe)
        {
            // Each output is a new StringCollection, so callers can change it without touching
            // this object's lists.
            especeListe = new StringCollection();
            foreach (String s in EspeceListe)
            {
                especeListe.Add(s);
            }
            groupeEspecesListe = new StringCollection();
            foreach (String s in GroupeEspecesListe)
            {
                groupeEspecesListe.Add(s);
            }
            pcptListe = new StringCollection();
            foreach (String s in PcptStrArray)
            {
                pcptListe.Add(s);
            }
        }

        /// <summary>
        /// Returns the EspeceListe indices of the species named in group string "X dans : A / B".
        /// Text up to "dans : " is dropped, and unknown names are skipped; an out-of-range group
        /// returns 0 with an empty list.
        /// </summary>
        public int GetIndexListeInGroupe(int groupe, ref List<int> indexListe)
        {
            int size = 0;
            indexListe.Clear();
            // A negative or too-large group index skips all parsing, and the cleared list is
            // returned with 0.
            if (groupe >= 0 && groupe < GroupeEspecesListe.Count)
            {
                // A label with no "dans : ", such as "H+ / OH-", keeps the whole string for the
                // split on '/' below.
                String ss = GroupeEspecesListe[groupe];
                String[] separators = { "dans : " };
                String[] ssArr = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                // The "dans : " split is done twice because complex group strings repeat the
                // prefix.
                if (ssArr.Count() > 1)
                {
                    ss = ssArr[1];
                    ssArr = ss.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if(ssArr.Count() > 1)
                        ss = ssArr[1];
                }
                // "H+ / OH-" splits into "H+ " and " OH-", and both are found once their spaces
                // are removed.
                String[] ssArr2 = ss.Split(new Char[] { '/' });
                for(int i = 0; i < ssArr2.Count(); i++)
                {
                    String ss2 = ssArr2[i];
                    // Spaces are removed so that " A " matches the stored formula "A".
                    ss2 = ss2.Replace(" ", "");
                    int index = EspeceListe.IndexOf(ss2);
                    if(index >= 0) 
                        indexListe.Add(index);
                }
                // The count includes only the names found in EspeceListe.
                size = indexListe.Count;
            }
            return size;
        }

        /// <summary>
        /// Resets the amounts of every row and re-adds both containers, beaker first, so the result
        /// depends only on the current selections.
        /// </summary>
        public void RecalculConcentrations(SelectionListe aBecherListe, SelectionListe aBuretteListe, 
                                            double V0)
        {
            // Clears both beaker and burette amounts before re-adding them, so repeated calls do
            // not accumulate.
            for (int i = 0; i < EspecePbListe.Count; i++)
            {
                EspecePbListe.SetNt(0, i);
                EspecePbListe.SetN0(0, i);
            }
            // The burette is again read on a 1000 basis instead of V0.
            recalculConcentrations(aBecherListe, V0);
            recalculConcentrations(aBuretteListe, V0);
        }

        /// <summary>
        /// Recomputes only the amounts; it adds no rows, complexes or labels, so the species set
        /// must match the last initialisation.
        /// </summary>
        private void recalculConcentrations(SelectionListe aMelange, double V0)
        {
            // Follows the same paths as the initialisers but only calls AddN, so the rows,
            // complexes and labels from the last initialisation are left as they are.
            int arrayPosition;
            RECIPIENT aRecipient = aMelange.Recipient;
            // The burette volume basis is reset exactly as in the initialisers, so recalculated
            // amounts are on the same scale.
            if (aRecipient == RECIPIENT.BURETTE)
                V0 = 1000.0;
            aMelange.Volume = V0;
            //prise en compte des espèces mises en jeux
            for (int i = 0; i < aMelange.Count; i++)
            {
                // Selections are read by position with GetN(i, j), as in InitialiseMelange.
                Compose aCompose = ChimSolDB.ComposeByID(aMelange.GetComposeID(i));
                for (int j = 0; j < aCompose.NbEsp; j++)
                {
                    Espece unEspece = ChimSolDB.EspeceByID(aCompose.GetEspeceID(j));

                    double aConcentration = aMelange.GetN(i, j);

                    // In REDOX mode species without PropRedox are skipped, as in
                    // InitialiseMelangePourRedox.
                    if (GrandeurDosage == DOSAGE.REDOX)
                    {
                        if (unEspece.PropRedox)
                        {
                            // Relies on every species already having a row from an earlier
                            // InitialisePourRedox, which keeps one row per redox system, that of its
                            // most oxidised form: the species is counted there as in
                            // InitialiseMelangePourRedox, with the electrons it misses in row 0.
                            String symboleRedox = ChimSolDB.GetSymboleOfRefRedoxID(unEspece.RefRedoxID);
                            // The search starts at row 1 so the electron row 0 is never taken for
                            // a redox element.
                            arrayPosition = EspecePbListe.FindIndex(1, e => ChimSolDB.EspeceByID(e.Formule).RefRedoxID == unEspece.RefRedoxID);
                            // The row's own formula gives the oxidised form whose degree and atom
                            // count scale the amounts.
                            Espece especeOx = ChimSolDB.EspeceByID(EspecePbListe[arrayPosition].Formule);
                            int nbSymbole = ClassificationUtil.GetNbSymboleInFormule(symboleRedox, unEspece.Formule);
                            EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration * nbSymbole / ClassificationUtil.GetNbSymboleInFormule(symboleRedox, especeOx.Formule));
                            // Row 0 gets the atoms times the degree gap, as in
                            // InitialiseMelangePourRedox.
                            EspecePbListe.AddN(0, aRecipient, aConcentration * nbSymbole * (especeOx.Degre - unEspece.Degre));
                        }
                    }
                    else
                    {
                        // Water ions only move the proton balance in row 0, as in
                        // InitialiseMelange.
                        switch (unEspece.Formule)
                        {
                            case "H+":
                                EspecePbListe.AddN(0, aRecipient, aConcentration);
                            continue;
                            case "OH-":
                            case "HO-":
                                EspecePbListe.AddN(0, aRecipient, -aConcentration);
                            continue;
                        }
                        //
                        switch (unEspece.Nature)
                        {
                            case NATURE.INERTE:
                            case NATURE.BASELEWIS:
                            case NATURE.ACIDELEWIS:
                                // The row is looked up by formula and never created here.
                                arrayPosition = EspecePbListe.VerifieExiste(unEspece.Formule);
                                EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                                break;
                            case NATURE.BASEBRONSTED:
                            case NATURE.ACIDECONJUGUE:
                                // Brønsted species add to their row and add their formula proton
                                // count times the amount to row 0.
                                arrayPosition = EspecePbListe.VerifieExiste(unEspece.Formule);
                                EspecePbListe.AddN(arrayPosition, aRecipient, aConcentration);
                                EspecePbListe.AddN(0, aRecipient,aConcentration * aCompose.GetEspeceIndice(j));
                                break;
                        }
                    }
                }
            }
        }

        #endregion

    }
}
