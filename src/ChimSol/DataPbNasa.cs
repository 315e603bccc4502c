/*
 * Turns a beaker selection, a burette selection and a set of equilibrium constants into the
 * numeric problem a solver consumes: a species list, a list of complex and acid constants, a list
 * of precipitation constants, and display lists kept in step with them. Initialise clears
 * everything, puts H+ at species index 0 and the water constant at complex index 0, and runs
 * InitialiseMelange on the beaker and then the burette to add species and weak-acid families. It
 * then appends metal complexes and precipitates and chooses a default plotted quantity. The Get
 * methods export amounts, constants and stoichiometry matrices in those same list orders, and
 * MiseAJour sizes a Resultat to match. RecalculConcentrations refills amounts later without
 * rebuilding any list, so it depends on a prior Initialise with the same species.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalteNex;
using Classification;
using Simulation;
using System.Collections.Specialized;








namespace ChimSol
{
    /// <summary>
    /// La classe DataPbNasa est la représentation objet du problème à résolure par le Noyeau (fichier .nasa)
    /// 
    /// c'est une liste de : 
    /// 
    /// 
    ///  constante acide faible : <see cref="CplxPbListe"/> 
    /// 
    /// constante de formation de complexe: <see cref="CplxPbListe"/> 
    /// 
    /// constante de précipitation: <see cref="PcptPbListe"/>
    /// 
    /// espece du problème: <see cref="EspecePbListe"/>
    /// 
    /// </summary>



    public class DataPbNasa
    {
        /// <summary>
        /// Running count of result slots. It is raised by one for each plain species, metal complex
        /// and precipitate, and by NbH_max + 1 for a weak-acid family. NbConst exposes it.
        /// </summary>
        private Int32 IndexResultat;
        /// <summary>
        /// Running start index for acid forms. The water entry leaves it at 1, and each weak-acid
        /// family, including the chromate one, moves it on by the NbH_max of the species that
        /// created it. The value before the move is stored with SetIndexAcide.
        /// </summary>
        private Int32 IndexCplx;
        private Int32 IndexPcpt;
        /// <summary>
        /// Number of CplxPbListe entries made while the mixtures were read, not counting the water
        /// entry. It is fixed in Initialise before the metal complexes are appended, so MiseAJour
        /// can split CplxPbListe into an acid part and a metal/ion part.
        /// </summary>
        private Int32 NbAcideFaible;
        /// <summary>
        /// Formulas of H+ and of species that enter a constant or are inert or Lewis species.
        /// Bronsted species with no acid constant are added to EspecePbListe but not to this list.
        /// </summary>
        private StringCollection EspeceStrArray;
        /// <summary>
        /// Display formula of every CplxPbListe entry, in the same order: OH- first, then acid
        /// forms and the chromate dimer, then metal complexes. MiseAJour takes the titles of
        /// complex rows from it, and Initialise appends it to EspeceListe.
        /// </summary>
        private StringCollection CplxStrArray;               
        private List<RedoxEntry> redoxEntryListe;

        // Liste des especes du problème
        public EspecePbListe EspecePbListe { get; private set; }

        public Int32 NbEspecePb { get { return EspecePbListe.Count; } }



        // Liste des constantes cplx  du problème
        public CplxPbListe CplxPbListe { get; private set; }

        public Int32 NbCplxPb { get { return CplxPbListe.Count; } }


        // Liste des precipites du problème
        public PcptPbListe PcptPbListe { get; private set; }

        public Int32 NbPcptPb { get { return PcptPbListe.Count; } }

        /// <summary>
        /// La liste des equations Redox
        /// </summary>
        public EquationRedoxListe EquationRedoxListe { get; private set; }

        /// <summary>
        /// One flag per CplxPbListe entry, appended next to every CplxPbListe.Add in this class. It
        /// is true only when the ligand is OH- or HO-.
        /// </summary>
        public List<bool> FlagOHCplxListe { get; private set; }

        /// <summary>
        /// One flag per PcptPbListe entry, true when the precipitate's ligand is OH- or HO-.
        /// </summary>
        public List<bool> FlagOHPcptListe { get; private set; }

        /// <summary>
        /// Set to true by Initialise, so the H+ and water setup always runs there.
        /// </summary>
        public bool FlagAcide { get; private set; }

        public bool FlagCplx { get; private set; }

        public bool FlagPcpt { get; private set; }

        /// <summary>
        /// Initialise and Effacer leave this false. When it is true, recalculConcentrations refills
        /// only species flagged PropRedox and skips all acid and chromate handling.
        /// </summary>
        public bool FlagRedox { get; private set; }


        /// <summary>
        /// Index in EspecePbListe of the species used as the default quantity. It is 0 for the pH
        /// and sigma defaults.
        /// </summary>
        public Int32 IndiceDefaut { get; private set; }

        public GRANDEUR GrandeurDefaut { get; private set; }

        /// <summary>
        /// Formula of the default species for the PC default, otherwise empty.
        /// </summary>
        public string IDDefaut { get; private set; }

        public TypeDosage TypeDosage { get; private set; }


        /// <summary>
        /// Liste des noms des groupes d'espèces
        /// </summary>
        public StringCollection GroupeEspecesListe { get; private set; }

        /// <summary>
        /// Liste des multiplicateurs de groupe d'espèces
        /// </summary>
        public StringCollection MultiplicateurGroupeEspecesListe { get; private set; }

        /// <summary>
        /// A 1 for each species added and for each acid form created. Chromate entries add none.
        /// </summary>
        public List<Int32> MultiplicateurListe { get; private set; }

        /// <summary>
        /// Value of GetGamma(0) for each species appended to the problem, starting with H+.
        /// </summary>
        public List<Double> ConductiviteListe { get; private set; }

        /// <summary>
        /// One gamma per CplxPbListe entry, in the same order: OH-, acid forms, the dimer, then
        /// metal complexes.
        /// </summary>
        public List<Double> ConductiviteCplxListe { get; private set; }


        /// <summary>
        /// Label of the default quantity: "pH", "sigma", or the reference formula of the chosen
        /// species.
        /// </summary>
        public String LabelDefaut { get; private set; }



        /// <summary>
        /// le nombre de constantes metalliques
        /// </summary>
        public Int32 NbConst
        {
            // IndexResultat as left by the last Initialise or InitialiseMelange, so this count
            // includes species, acid forms, metal complexes and precipitates.
            get { return IndexResultat; }
        }

        // 
        /// <summary>
        /// liste des ID des especes participants au problme
        ///
        //// Resultats :       nombre H + sigmholydrox + acidefaible+pcpt+1
        //           ion      complexe
        // debut data   0           nbEspece
        //              ret=nEspece+1 if not pH sinon 
        //             (ret= nEspece + EspeceListe.Count)
        //                un ion incrémente ret d'une unité
        //                un complexe acide incrémente ret du nbH
        //                un complexe metallique incrémente ret d'une unité
        // a la fin du calcul : ret =
        //                 nEspece
        //                 nCplxAcide
        //                 NbCplxMetallique
        //                 NbPcpt
        //                 pas de pH et sigmaH2O
        /// 
        /// </summary>
        public StringCollection EspeceListe { get; private  set; }

        /// <summary>
        /// Formula of each precipitate, one per PcptPbListe entry, in the same order.
        /// </summary>
        public StringCollection PcptStrArray { get; private set; }


        public DataPbNasa()
        {
            // Starts empty with pH as the default quantity. Initialise must run before any Get
            // method gives useful data.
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
            TypeDosage = TypeDosage.NOTREDOX;
            IDDefaut = "";
            LabelDefaut = "";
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
        /// clone 
        /// </summary>
        /// <param name="other"></param>
        public DataPbNasa(DataPbNasa other)
        {
            // Builds new containers from the other instance, so adding to or clearing a list on
            // the clone leaves other's lists as they were. StringCollections have no copy
            // constructor, so they are copied element by element.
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
            TypeDosage = other.TypeDosage;
            IDDefaut = other.IDDefaut;
            LabelDefaut = other.LabelDefaut;
            EspecePbListe = new EspecePbListe(other.EspecePbListe);
            CplxPbListe = new CplxPbListe(other.CplxPbListe);
            PcptPbListe = new PcptPbListe(other.PcptPbListe);

            EquationRedoxListe = new EquationRedoxListe(other.EquationRedoxListe);

            FlagOHCplxListe = new List<bool>(other.FlagOHCplxListe);
            FlagOHPcptListe = new List<bool>(other.FlagOHPcptListe);

            GroupeEspecesListe = new StringCollection();
            foreach (string s in other.GroupeEspecesListe)
            {
                GroupeEspecesListe.Add(s);
            }

            MultiplicateurGroupeEspecesListe = new StringCollection();
            foreach (string s in other.MultiplicateurGroupeEspecesListe)
            {
                MultiplicateurGroupeEspecesListe.Add(s);
            }

            MultiplicateurListe = new List<int>(other.MultiplicateurListe);

            ConductiviteListe = new List<double>(other.ConductiviteListe);
            ConductiviteCplxListe = new List<double>(other.ConductiviteCplxListe);

            EspeceStrArray = new StringCollection();
            foreach (string s in other.EspeceStrArray)
            {
                EspeceStrArray.Add(s);
            }

            CplxStrArray = new StringCollection();
            foreach (string s in other.CplxStrArray)
            {
                CplxStrArray.Add(s);
            }

            EspeceListe = new StringCollection();
            foreach (string s in other.EspeceListe)
            {
                EspeceListe.Add(s);
            }

            PcptStrArray = new StringCollection();
            foreach (string s in other.PcptStrArray)
            {
                PcptStrArray.Add(s);
            }
        }


        public void Effacer()
        {
            // Resets every field to its constructor value but clears the existing collections
            // instead of replacing them, so a reference obtained earlier from a property now sees
            // an empty list.
            FlagAcide = false;
            FlagCplx = false;
            FlagPcpt = false;
            FlagRedox = false;
            IndexResultat = 0;
            IndexCplx = 0;
            IndexPcpt = 0;
            NbAcideFaible = 0;

            IndiceDefaut = 0;
            GrandeurDefaut =  GRANDEUR.PH;
            TypeDosage = TypeDosage.NOTREDOX;
            IDDefaut = "";
            LabelDefaut = "";
            EspecePbListe.Effacer();
            CplxPbListe.Effacer();
            PcptPbListe.Effacer();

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

        /// <summary>
        /// initialise le problem par charge les espèces du nasa et le data base
        /// </summary>
        /// <param name="aBecherListe"></param>
        /// <param name="aBuretteListe"></param>
        /// <param name="lesConstantes"></param>
        /// <param name="V0"></param>
        /// <param name="pHimpose"></param>
        public void Initialise(SelectionListe aBecherListe, SelectionListe aBuretteListe, ConstantesNasa lesConstantes, double V0, bool pHimpose)
        {
            // Clearing first means a repeated Initialise rebuilds from scratch. Without it,
            // species and constants would pile up.
            Effacer();
            FlagAcide = true;
            FlagCplx = lesConstantes.PossedeCplx();
            FlagPcpt = lesConstantes.PossedePcpt();

            IndexResultat = 0;
            IndexCplx = 0;
            IndexPcpt = 0;

            bool flagH2O;
            Int32 nbcompagerchargeOX; // oxydants
            Int32 nbcompagerchargeRED; // neutres et reducteurs pour les ABRONSTED et ACIDECONJUGUE

            String formuleDefautOxydant;
            Int32 indexFormuleDefautOxydant;




            if (FlagAcide)
            {
                // H+ must be species 0. InitialiseMelange, recalculConcentrations, GetS, GetSP and
                // MiseAJour all write protons to, or test, index 0.
                Espece H = ChimSolDB.EspeceByFormule("H+");
                EspecePb EPH = new EspecePb(H);
                EspecePbListe.Add(EPH);
                EspeceStrArray.Add("H+");
                EspeceListe.Add("H+");
                ConductiviteListe.Add(H.GetGamma(0));

                // Multiplier entry for H+, which keeps MultiplicateurListe starting with the
                // proton row.
                MultiplicateurListe.Add(1);

                CplxPb CP = new CplxPb();

                Espece EOH = ChimSolDB.EspeceByFormule("HO-", "OH-");
                // Records water autoprotolysis as complex entry 0, with OH- tied to H+ by a
                // coefficient of -1 and a log constant of -14, the value of Kw = 10^-14. Its gamma
                // is that of OH-.
                CP.SetData("H+", "H2O", 0, 0, -1, 0, -14.0, EOH.GetGamma(0));
                CP.Index = IndexCplx;
                CplxPbListe.Add(CP);
                FlagOHCplxListe.Add(false);
                CplxStrArray.Add("OH-");

                ConductiviteCplxListe.Add(EOH.GetGamma(0));

                // After this block IndexCplx and IndexResultat are both 1, so the mixture's
                // species and acid forms are numbered after the water entry.
                IndexCplx += 1;
                IndexResultat += 1;

                GroupeEspecesListe.Add("H+ / OH-");
                MultiplicateurGroupeEspecesListe.Add("1/1");
            }

            // The beaker is read before the burette, so beaker species take the lower indices. A
            // burette species already present only has its burette amount added.
            InitialiseMelange(aBecherListe, lesConstantes, V0);
            InitialiseMelange(aBuretteListe, lesConstantes, V0);

            // Counts the acid entries created by the mixtures. Example: one diprotic acid gives
            // water plus two protonated forms, three entries in all, so NbAcideFaible = 2.
            if (CplxPbListe.Count > 0)
                NbAcideFaible = CplxPbListe.Count - 1;
            else
                NbAcideFaible = 0;

            // Each complex constant may contribute several stepwise complexes. Only steps with a
            // nonzero log beta and the auto flag set are added.
            for (Int32 i = 0; i < lesConstantes.NbConstantesCplx; i++)
            {
                Int32 IndexConst;
                IndexConst = lesConstantes.GetIndexOfCplx(i);
                Cplx CPX = lesConstantes.CplxListe[IndexConst];
                {
                    String cation = ChimSolUtil.GetCationID(CPX.CplxID);
                    String ligand = ChimSolUtil.GetLigandID(CPX.CplxID);
                    // VerifieExiste gives the index of a species already in the problem. Elsewhere
                    // in this class a result below 0 means absent, and such a value is passed on
                    // unchanged into SetData.
                    Int32 IDCation = EspecePbListe.VerifieExiste(cation);
                    Int32 IDLigand = EspecePbListe.VerifieExiste(ligand);
                    Int32 NHL = 1;
                    Int32 NHC = 1;
                    String FormGroup;
                    // The group string repeats the cation around " dans : ". GetIndexListeInGroupe
                    // splits on that marker to recover the species names that follow.
                    FormGroup = CPX.FormuleCation;
                    FormGroup += " dans : ";
                    FormGroup += CPX.FormuleCation;

                    String FormGroup2;
                    FormGroup2 = CPX.FormuleLigand;
                    FormGroup2 += " dans : ";
                    FormGroup2 += CPX.FormuleLigand;

                    String Mult = "1";
                    String Mult2 = "1";

                    // NHC = j + 1 labels step j: j = 0 is the complex with one ligand and j = 1
                    // the one with two, named by GetFormuleCplx(j + 1). NHL stays 1 for every
                    // step.
                    for (Int32 j = 0; j < ChimSolUtil.NBCPLXMAX; j++)
                    {
                        if ((CPX.GetLogBeta(j) != 0.0) && (CPX.GetAutoCplx(j)))
                        {
                            NHC = j + 1;
                            CplxPb L = new CplxPb();
                            L.SetData(cation, ligand, IDCation, IDLigand, NHL, NHC, CPX.GetLogBeta(j), 0.0);
                            // Metal complexes take result slots after all species and acid forms,
                            // in the order the steps are found.
                            L.Index = IndexResultat;
                            IndexResultat++;
                            CplxPbListe.Add(L);


                            // les groupes d'espèces des constantes
                            FlagOHCplxListe.Add((ligand == "OH-") || (ligand == "HO-"));

                            FormGroup += " / ";
                            FormGroup += CPX.GetFormuleCplx(j + 1);

                            FormGroup2 += " / ";
                            FormGroup2 += CPX.GetFormuleCplx(j + 1);

                            // Mult records NHL and Mult2 records NHC for each kept step. With
                            // steps 0 and 1 kept, Mult ends as "1 / 1 / 1" and Mult2 as "1 / 1 /
                            // 2".
                            Mult += " / ";
                            Mult += NHL.ToString();

                            Mult2 += " / ";
                            Mult2 += NHC.ToString();

                            CplxStrArray.Add(CPX.GetFormuleCplx(j + 1));
                            ConductiviteCplxListe.Add(L.Gamma0);
                        }

                    }
                    // Two groups are added for every complex constant, one seen from the cation
                    // and one from the ligand. They are added even when no step qualified, leaving
                    // just "X dans : X".
                    GroupeEspecesListe.Add(FormGroup);
                    MultiplicateurGroupeEspecesListe.Add(Mult);
                    GroupeEspecesListe.Add(FormGroup2);
                    MultiplicateurGroupeEspecesListe.Add(Mult2);
                }
            }


            // Each precipitation constant gives at most one PcptPb. It needs a nonzero PKs and
            // AutoPcpt, and its stoichiometry comes from CoeffCationPcpt and CoeffLigandPcpt.
            for (Int32 i = 0; i < lesConstantes.NbConstantesPcpt; i++)
            {
                Int32 IndexConst;

                IndexConst = lesConstantes.GetIndexOfPcpt(i);
                Cplx CPX = lesConstantes.CplxListe[IndexConst];
                {
                    String cation = ChimSolUtil.GetCationID(CPX.CplxID);
                    String ligand = ChimSolUtil.GetLigandID(CPX.CplxID);
                    Int32 IDCation = EspecePbListe.VerifieExiste(cation);
                    Int32 IDLigand = EspecePbListe.VerifieExiste(ligand);
                    Int32 Nhc = 1;
                    Int32 Nhl = 1;

                    if ((CPX.PKs != 0.0) && (CPX.AutoPcpt))
                    {
                        Nhc = CPX.CoeffCationPcpt;
                        Nhl = CPX.CoeffLigandPcpt;
                        PcptPb L = new PcptPb();
                        L.SetData(cation, ligand, IDCation, IDLigand, Nhc, Nhl, CPX.PKs);
                        // Precipitates take result slots after the metal complexes.
                        L.Index = IndexResultat;
                        IndexResultat++;
                        PcptPbListe.Add(L);

                        // les groupes d'espèces des constantes
                        FlagOHPcptListe.Add((ligand == "OH-") || (ligand == "HO-"));
                        PcptStrArray.Add(CPX.GetFormulePcpt());
                    }

                }
            }

            if (GrandeurDefaut == GRANDEUR.RIEN)
            {
                GrandeurDefaut = GRANDEUR.PH;
            }


            // EspeceListe becomes the species names followed by every complex name in CplxPbListe
            // order. GetIndexListeInGroupe searches this combined list.
            foreach (String s in CplxStrArray)
            {
                EspeceListe.Add(s);
            }

            // The code below scans the burette and then the beaker to choose the default plotted
            // quantity. It notes water and counts Bronsted bases and conjugate acids.
            flagH2O = false;
            nbcompagerchargeOX = 0;
            nbcompagerchargeRED = 0;
            formuleDefautOxydant = "";
            indexFormuleDefautOxydant = 0;
            
            GrandeurDefaut = GRANDEUR.RIEN; /* initialisation importante */
            
            foreach (Selection s in aBuretteListe)
            {
                Compose composeSol = ChimSolDB.ComposeByID(s.IDx);
                for (Int32 j = 0; j < composeSol.NbEsp; j++)
                {
                    Espece e = ChimSolDB.EspeceByID(composeSol.GetEspeceID(j));
                    // Any compound that contains water sets flagH2O, and the species is not
                    // classified further.
                    if (e.IsHOH)
                    {
                        flagH2O = true;
                    }
                    else
                    {
                        switch (e.Nature)
                        {
                            case NATURE.NONE:
                                break;
                            case NATURE.INERTE:
                                break;

                            case NATURE.BASELEWIS:
                            case NATURE.ACIDELEWIS:
                                // Only the first Lewis, Bronsted or conjugate-acid species met is
                                // kept as the candidate default. The burette is scanned first, so
                                // its species win.
                                if (String.IsNullOrEmpty(formuleDefautOxydant))
                                {
                                    formuleDefautOxydant = e.Formule;
                                }
                                break;

                            case NATURE.BASEBRONSTED: /*(e.Nature==NATURE.BASEBRONSTED)*/

                                if (String.IsNullOrEmpty(formuleDefautOxydant))
                                {
                                    formuleDefautOxydant = e.Formule;
                                }
                                // Bronsted bases add to the RED count and conjugate acids to the
                                // OX count. A species that appears in several compounds is counted
                                // once per appearance.
                                nbcompagerchargeRED += 1;
                                break;


                            case NATURE.ACIDECONJUGUE:    /*(e.Nature==NATURE.ACIDECONJUGUE)*/

                                if (String.IsNullOrEmpty(formuleDefautOxydant))
                                {
                                    formuleDefautOxydant = e.Formule;
                                }
                                nbcompagerchargeOX += 1;
                                break;
                        }
                    }

                }
            }

            // Same classification as the burette loop, applied to the beaker. The counters and the
            // candidate formula carry over from the burette pass.
            foreach (Selection s in aBecherListe)
            {
                var composeSol = ChimSolDB.ComposeByID(s.IDx);
                for (Int32 j = 0; j < composeSol.NbEsp; j++)
                {
                    Espece e = ChimSolDB.EspeceByID(composeSol.GetEspeceID(j));
                    if (e.IsHOH)
                    {
                        flagH2O = true;
                    }
                    else
                    {
                        switch (e.Nature)
                        {
                            case NATURE.NONE:
                                break;
                            case NATURE.INERTE:
                                break;

                            case NATURE.BASELEWIS:
                            case NATURE.ACIDELEWIS:
                                if (String.IsNullOrEmpty(formuleDefautOxydant))
                                {
                                    formuleDefautOxydant = e.Formule;
                                }
                                break;

                            case NATURE.BASEBRONSTED: /*(e.Nature==NATURE.BASEBRONSTED)*/

                                if (String.IsNullOrEmpty(formuleDefautOxydant))
                                {
                                    formuleDefautOxydant = e.Formule;
                                }
                                nbcompagerchargeRED += 1;
                                break;


                            case NATURE.ACIDECONJUGUE:    /*(e.Nature==NATURE.ACIDECONJUGUE)*/

                                if (String.IsNullOrEmpty(formuleDefautOxydant))
                                {
                                    formuleDefautOxydant = e.Formule;
                                }
                                nbcompagerchargeOX += 1;
                                break;
                        }
                    }

                }
            }

            // pH is chosen when water is present or more than two acid-base species were counted,
            // as long as pH is not imposed. Example: an acid and a base in the burette plus one
            // more in the beaker gives 3 > 2. When pH is imposed, the code falls through to the
            // species or sigma choice.
            if (flagH2O || (nbcompagerchargeOX + nbcompagerchargeRED > 2))
            {
                if (!pHimpose)
                {
                    SetGrandeurDefaut(GRANDEUR.PH, "pH");
                    return;
                }
            }

            // formuleDefautOxydant is the first Lewis or Bronsted species met, burette first and then
            // beaker. If no such species was found, or it is not a problem species, the default
            // becomes sigma.
            indexFormuleDefautOxydant = EspecePbListe.VerifieExiste(formuleDefautOxydant);
            // The PC default stores both the reference formula, used as the label, and the species
            // index and formula, so later code can find the plotted species.
            if (!String.IsNullOrEmpty(formuleDefautOxydant) && indexFormuleDefautOxydant >= 0)
                SetGrandeurDefaut(GRANDEUR.PC, EspecePbListe.GetFormuleRef(indexFormuleDefautOxydant), indexFormuleDefautOxydant, formuleDefautOxydant);
            else
                SetGrandeurDefaut(GRANDEUR.C, "sigma");
        }


        /// <summary>
        /// initialise uniquement le melange d'espece du data Base en un melange pour le NASA.
        ///  par  Mix flim  les 1ere  aBuretteListe ou %
        /// 2emes    aBecherListe. 
        /// les volumes sont supposes non nuls.
        /// 
        /// </summary>
        /// <param name="aMelange"></param>
        /// <param name="lesConstantes"></param>
        /// <param name="V0"></param>
        public void InitialiseMelange(SelectionListe aMelange, ConstantesNasa lesConstantes, double V0)
        {
            // Cette procedure est lancee deux fois la premiere fois aMelange=aBecherListe
            // la deuseme fois  aMelange=aBuretteListe

            RECIPIENT aRecipient = aMelange.Recipient;
            // Burette amounts are always computed with a volume of 1000.0, and only the beaker
            // uses V0. The volume is set before the loop reads GetN.
            if (aRecipient == RECIPIENT.BURETTE) V0 = 1000.0;

            aMelange.Volume = V0;

            for (Int32 i = 0; i < aMelange.Count; i++)
            {
                Compose ci = ChimSolDB.ComposeByID(aMelange.GetComposeID(i));
                for (int j = 0; j < ci.NbEsp; j++)
                {
                    Espece e = ChimSolDB.EspeceByID(ci.GetEspeceID(j));

                    // N is the amount of species j in compound i of this mixture, as returned by
                    // GetN.
                    Double N = aMelange.GetN(i, j);

                  

                    // H+ and hydroxide are both folded into row 0, hydroxide with a minus sign, so
                    // row 0 holds net protons. Example: 0.01 of H+ and 0.004 of OH- leave 0.006.
                    // The continue skips the nature switch for these species. This assumes
                    // Initialise has already put H+ at index 0.
                    switch (e.Formule)
                    {
                        case "H+":
                            EspecePbListe.AddN(0, aRecipient, N);
                            continue;

                        case "OH-":
                        case "HO-":
                            EspecePbListe.AddN(0, aRecipient, -N);
                            continue;

                        default:
                            break;
                    }

                    switch (e.Nature)
                    {

                        case NATURE.INERTE:
                        case NATURE.BASELEWIS:
                        case NATURE.ACIDELEWIS:
                            // Inert and Lewis species are merged by formula. A repeat only adds to
                            // the amount, and a new one gets one result slot and entries in the
                            // name, multiplier and conductivity lists.
                            Int32 ID = EspecePbListe.VerifieExiste(e.Formule);
                            if (ID >= 0)
                            {
                                EspecePbListe.AddN(ID, aRecipient, N);
                            }
                            else
                            {
                                EspecePbListe.Add(new EspecePb(e));

                                ID = EspecePbListe.Count - 1;

                                EspecePbListe.SetN(ID, aRecipient, N);
                                EspecePbListe.SetIndexDebut(ID, IndexResultat);
                                EspeceStrArray.Add(e.Formule);
                                IndexResultat++;
                                EspeceListe.Add(e.Formule);
                                MultiplicateurListe.Add(1);
                                ConductiviteListe.Add(e.GetGamma(0));

                            }
                            break;

                        case NATURE.BASEBRONSTED:
                        case NATURE.ACIDECONJUGUE:
                            // Chromate and dichromate are both entered as the single (CrO4)2-
                            // species. Dichromate counts as two chromates and releases two
                            // protons, following Cr2O7 2- + H2O = 2 CrO4 2- + 2 H+. Example: 0.001
                            // of dichromate adds 0.002 to chromate and 0.002 to row 0.
                            if (e.Probleme == PROBLEME.BICHROMATE)
                            {
                                // Nous sommes dans le cas d'un bichromate qui dosera suivant
                                // la règle de Kittrel
                                //la base est :(VUS DE DOSAGE uniquement) (Cr2O7)2-->  (CrO4)2-  + (Cr2O7)2- (Suivant KITTREL :Cr2O7)= 2 et Cr= 6 
                                //l'acide n'est PAS  ( (Cr2O7)2- + 14H+ )  

                                //calcul de l'indice de base (CrO4)2-

                                Espece eCrO4 = ChimSolDB.EspeceByFormule("(CrO4)2-");
                                Espece eCr2O7 = ChimSolDB.EspeceByFormule("(Cr2O7)2-");

                                String sCrO4 = eCrO4.Formule;
                                String sCr2O7 = eCr2O7.Formule;

                                ID = EspecePbListe.VerifieExiste(sCrO4);
                                if (ID >= 0)
                                {
                                    if (e.Formule == sCr2O7)
                                    {
                                        EspecePbListe.AddN(ID, aRecipient, (Double)2 * N);// COTE CHROMAte

                                        EspecePbListe.AddN(0, aRecipient, (Double)2 * N); // COTE H+
                                    }
                                    else
                                    {
                                        EspecePbListe.AddN(ID, aRecipient, N);
                                    }
                                }
                                else
                                {
                                    // The first chromate seen creates the species, its group, and
                                    // the dimer constant. Later chromate or dichromate amounts
                                    // only go through the AddN branch above.
                                    EspecePbListe.Add(new EspecePb(eCrO4));
                                    ID = EspecePbListe.Count - 1;
                                    EspecePbListe.SetGamma(ID, eCrO4.GetGamma(0));

                                    if (e.Formule == sCr2O7)
                                    {
                                        EspecePbListe.SetN(ID, aRecipient, (Double)2 * N); // COTE Cr
                                        EspecePbListe.AddN(0, aRecipient, (Double)2 * N); // COTE H+
                                    }
                                    else
                                    {
                                        EspecePbListe.SetN(ID, aRecipient, N);
                                    }

                                    EspeceStrArray.Add(eCrO4.Formule);
                                    EspeceListe.Add(eCrO4.Formule);

                                    // le groupe d'espèces 
                                    String FormGroup;
                                    FormGroup = "Cr dans ";
                                    FormGroup += eCrO4.Formule;

                                    // les espèces du problèmes commence atuellement à IndexResultat

                                    EspecePbListe.SetIndexDebut(IndexResultat, ID);
                                    IndexResultat++;

                                    // les ions acide commencent à IndexCplx

                                    EspecePbListe.SetIndexAcide(IndexCplx, ID);
                                    // The acid index moves on by the NbH_max of the species being
                                    // read, which may be chromate or dichromate.
                                    IndexCplx += e.NbH_max;

                                    #region la constante acide
                                    const Int32 nhc = 0;
                                    Int32 nhA = ID;

                                    Int32 nhl = 2;
                                    Int32 ncomp = 2;

                                    Double g0 = eCr2O7.GetGamma(0);
                                    // The dimer is stored as a complex of H+ with chromate with
                                    // coefficients 2 and 2. Its constant is twice pKa(0) of the
                                    // dichromate entry, and its gamma is that of dichromate.
                                    Double p = (Double)2 * eCr2O7.GetPKa(0); // pKa de la console de 2 à 7

                                    CplxPb CP = new CplxPb();
                                    CP.SetData("H+", eCrO4.Formule, nhc, nhA, ncomp, nhl, p, g0);
                                    CplxPbListe.Add(CP);
                                    FlagOHCplxListe.Add(false);
                                    CplxStrArray.Add(eCr2O7.Formule);
                                    #endregion
                                    FormGroup += " / ";
                                    FormGroup += eCr2O7.Formule;

                                    GroupeEspecesListe.Add(FormGroup);
                                    // The group multiplier "1/2" goes with "Cr dans (CrO4)2- /
                                    // (Cr2O7)2-" and reflects the two chromium atoms carried by
                                    // each dimer.
                                    MultiplicateurGroupeEspecesListe.Add("1/2");
                                    ConductiviteListe.Add(eCrO4.GetGamma(0));
                                    ConductiviteCplxListe.Add(eCr2O7.GetGamma(0));
                                }
                            }
                            else
                            {
                                // A weak acid or base already present only gets more of its
                                // amount, plus N times the compound's indice in row 0. Example: N
                                // = 0.01 with indice 2 adds 0.02 to row 0.
                                ID = EspecePbListe.VerifieExiste(e.Formule);
                                if (ID >= 0)
                                {
                                    EspecePbListe.AddN(ID, aRecipient, N);
                                    EspecePbListe.AddN(0, aRecipient, N * ci.GetEspeceIndice(j));
                                }
                                else
                                {
                                    // A new species that appears in the acid constants gets a full
                                    // protonation family. idxConst is its position in the
                                    // constants' species list, or below 0 when it is not there, in
                                    // which case the database pKa values are used.
                                    if (lesConstantes.ParticipeAReactionAcide(e.Formule))
                                    {
                                        Int32 idxConst = lesConstantes.EspeceListe.ExisteDataWithID(e.Formule);

                                        EspecePbListe.Add(new EspecePb(e));

                                        ID = EspecePbListe.Count - 1;
                                        EspecePbListe.SetGamma(ID, e.GetGamma(0));
                                        EspecePbListe.SetN(ID, aRecipient, N);
                                        EspecePbListe.AddN(0, aRecipient, N * ci.GetEspeceIndice(j));
                                        EspeceStrArray.Add(e.Formule);
                                        EspeceListe.Add(e.Formule);

                                        ConductiviteListe.Add(e.GetGamma(0));
                                        MultiplicateurListe.Add(1);

                                        // le groupe d'espèces 
                                        String FormGroup = e.Formule;

                                        String Mult = "1";

                                        // les espèces du problèmes commence atuellement à IndexResultat
                                        EspecePbListe.SetIndexDebut(IndexResultat, ID);
                                        // A family takes one result slot for the base form and one
                                        // for each protonated form. Example: NbH_max = 2 uses 3
                                        // slots.
                                        IndexResultat += e.NbH_max + 1;

                                        // les ions acide commencent à IndexCplx
                                        EspecePbListe.SetIndexAcide(IndexCplx, ID);
                                        IndexCplx += e.NbH_max;

                                        Int32 nhc = 0;
                                        Int32 nhA = ID;
                                        Int32 nhl = 1;


                                        // One constant is made per protonated form, from one
                                        // proton up to NbH_max. The form with Ncomp protons gets p
                                        // equal to the sum of pKa(k) for k from NbH_max-1 down to
                                        // ikH. Example: NbH_max 2 with pKa(0) = 2.1 and pKa(1) =
                                        // 7.2 gives HA with p = 7.2 and H2A with p = 9.3.
                                        for (Int32 ikH = e.NbH_max - 1; ikH >= 0; ikH--)
                                        {
                                            Int32 Ncomp = e.NbH_max - ikH;

                                            Double g0 = e.GetGamma(e.NbH_max - ikH);
                                            Double p = 0.0;
                                            CplxPb CP;

                                            if (idxConst >= 0)
                                            {
                                                Espece eConst = lesConstantes.EspeceListe[idxConst];

                                                // When the species is in the constants' list, its
                                                // pKa values come from there rather than from the
                                                // database entry.
                                                for (Int32 k = eConst.NbH_max - 1; k >= ikH; k--)
                                                {
                                                    p += eConst.GetPKa(k);
                                                }
                                            }
                                            else
                                            {
                                                for (Int32 k = e.NbH_max - 1; k >= ikH; k--)
                                                {
                                                    p += e.GetPKa(k);
                                                }
                                            }


                                            CP = new CplxPb();
                                            CP.SetData("H+", e.FormuleRef, nhc, nhA, Ncomp, nhl, p, g0);
                                            CplxPbListe.Add(CP);
                                            FlagOHCplxListe.Add(false);
                                            // Every protonated form adds one entry to
                                            // CplxStrArray, FlagOHCplxListe, ConductiviteCplxListe
                                            // and MultiplicateurListe, so the first three stay in
                                            // step with CplxPbListe.
                                            CplxStrArray.Add(e.GetFormule(e.NbH_max - ikH));
                                            ConductiviteCplxListe.Add(g0);
                                            MultiplicateurListe.Add(1);

                                            FormGroup += " / ";
                                            FormGroup += e.GetFormule(e.NbH_max - ikH);

                                            Mult += "/" + "1";
                                        }

                                        // The group lists the base and then each protonated form,
                                        // such as "A / HA / H2A", with the multiplier string
                                        // "1/1/1".
                                        GroupeEspecesListe.Add(FormGroup);
                                        MultiplicateurGroupeEspecesListe.Add(Mult);
                                    }
                                    else
                                    {
                                        // il ne participe à aucune cinétique/equilibre
                                        EspecePbListe.Add(new EspecePb(e));

                                        // A species with no acid constant gets a single result
                                        // slot and no group. Unlike the other branches, it is not
                                        // recorded in EspeceStrArray.
                                        ID = EspecePbListe.Count - 1;
                                        EspecePbListe.SetN(ID, aRecipient, N);

                                        EspecePbListe.SetIndexDebut(ID, IndexResultat);
                                        IndexResultat++;
                                        EspeceListe.Add(e.Formule);
                                        MultiplicateurListe.Add(1);
                                        ConductiviteListe.Add(e.GetGamma(0));
                                    }
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Liste des différents groupe d'espèces , toutes seules , 
        /// comme si elles étaient en quantité équimolaire
        /// </summary>
        /// <param name="aResultat"></param> 
        /// <param name="v0"></param>
        public void MiseAJour(Resultat aResultat, Double v0)
        {
            // Result rows are the species, then acid entries, then metal/ion complexes, then
            // precipitates, then one volume row. Acid plus metal entries equal CplxPbListe.Count.
            // Example: 3 species, 3 complexes with NbAcideFaible 2, and 1 precipitate give 3 + 2 +
            // 1 + 1 + 1 = 8.
            Int32 nesp = EspecePbListe.Count;

            Int32 ncplxAc = NbAcideFaible;
            Int32 ncplxMetIon = CplxPbListe.Count - NbAcideFaible;
            Int32 npcpt = PcptPbListe.Count;
            Int32 nvol = 1; // un volume
            Int32 nConst = nesp + ncplxAc + ncplxMetIon + npcpt + nvol;

            aResultat.Initialise(0, nConst, nesp, ncplxAc, ncplxMetIon, npcpt, v0);

            Double _Gamma;

            // Species rows start at ResultatUtil.OffsetBase, complex rows follow directly after
            // them, and precipitate rows after those.
            Int32 offset = ResultatUtil.OffsetBase;// offset

            for (Int32 i = 0; i < nesp; i++)
            {
                _Gamma = EspecePbListe.GetGamma(i);

                aResultat.SetConstanteDouble(i + offset, _Gamma, 0);
                aResultat.SetBadPoint(i + offset, EspecePbListe.GetBadPoint1(i));

                aResultat.SetTitre(i + offset, EspecePbListe.GetFormule(i, 0));

                aResultat.SetEspece(i + offset, EspecePbListe[i].Formule, 1);
            }

            offset = offset + nesp;
            for (Int32 i = 0; i < CplxPbListe.Count; i++)
            {
                _Gamma = CplxPbListe.GetGamma(i);
                aResultat.SetConstanteDouble(i + offset, _Gamma, 0);
                aResultat.SetBadPoint(i + offset, true);
                // The count check keeps a shorter CplxStrArray from causing an index error. Rows
                // without a name are simply left untitled.
                if (i < CplxStrArray.Count)
                {
                    aResultat.SetTitre(i + offset, CplxStrArray[i]);
                }
            }

            offset = offset + CplxPbListe.Count;

            // Precipitate rows are only marked as solid and flagged. No gamma or title is set for
            // them.
            for (Int32 i = 0; i < npcpt; i++)
            {
                aResultat.SetEtatPhysique(i + offset, ETAT.SOLIDE);
                aResultat.SetBadPoint(i + offset, true);
            }

            // The H flag is set only when species 0 is H+, which is how Initialise arranges the
            // list.
            if (EspecePbListe.GetID(0) == "H+")
            {
                aResultat.SetFlagH(ResultatUtil.OffsetBase, true);
            }


            
            // One row per species: column 0 is the index, 1 is the index plus 1, 2 is NbH_max, 3
            // is the acid start index, and columns 4 to 8 are zero. NbColDispatchTable must be at
            // least 9 or these writes go out of bounds.
            Double[,] DispatchTable = new Double[nesp, ResultatUtil.NbColDispatchTable];
            aResultat.EspeceIDTable = new StringCollection();

            for (Int32 i = 0; i < nesp; i++)
            {
                EspecePb EPb = EspecePbListe[i];
                DispatchTable[i, 0] = i;
                DispatchTable[i, 2] = EPb.NbH_max;
                DispatchTable[i, 3] = EspecePbListe.GetIndexAcide(i);
                DispatchTable[i, 1] = i + 1;
                DispatchTable[i, 4] = 0;
                DispatchTable[i, 5] = 0;
                DispatchTable[i, 6] = 0;
                DispatchTable[i, 7] = 0;
                DispatchTable[i, 8] = 0;
                aResultat.EspeceIDTable.Add(EPb.Formule);
            }

            aResultat.DispatchTable = DispatchTable;

        }



        /// <summary>
        /// Sets the four default fields together. Index 0 and an empty ID are the defaults, which
        /// the pH and sigma choices rely on.
        /// </summary>
        public void SetGrandeurDefaut(GRANDEUR typeDefaut, String label, Int32 indiceDefaut = 0, string idDefaut = "")
        {
            GrandeurDefaut = typeDefaut;
            IndiceDefaut = indiceDefaut;
            IDDefaut = idDefaut;
            LabelDefaut = label;
        }


        /// <summary>
        /// liste dans la Becher
        /// </summary>
        /// <returns></returns>
        public Double[] GetNbecher()
        {
            // Returns GetN0 for each species in EspecePbListe order. Row 0 is the net proton
            // amount built from H+, hydroxide and acid indices.
            Int32 Nesp = EspecePbListe.Count;

            Double[] A = new Double[Nesp];

            for (Int32 i = 0; i < Nesp; i++)
            {
                A[i] = EspecePbListe.GetN0(i);
            }
            return A;
        }




        /// <summary>
        /// liste dans la Burette
        /// </summary>
        /// <returns></returns>
        public Double[] GetNburette()
        {
            // Returns GetNt for each species, in the same order as GetNbecher, so the two arrays
            // line up row by row.
            Int32 Nesp = EspecePbListe.Count;

            Double[] A = new Double[Nesp];

            for (Int32 i = 0; i < Nesp; i++)
            {
                A[i] = EspecePbListe.GetNt(i);
            }
            return A;
        }


        public Double[] GetBeta()
        {
            Int32 NCplxPb = CplxPbListe.Count;
            Double[] beta;

            // With no complexes, a one-element array holding 1.0 is returned, so callers never
            // receive an empty array.
            if (NCplxPb > 0)
            {
                beta = new Double[NCplxPb];
                for (Int32 j = 0; j < NCplxPb; j++)
                {
                    beta[j] = CplxPbListe.GetBeta(j);
                }
            }
            else
            {
            
                  beta = new Double[1];
                  beta[0] = 1.0;
            }
            return beta;
        }


        public Double[,] GetS()
        {
            Int32 Nesp = EspecePbListe.Count;
            Int32 NCplxPb = CplxPbListe.Count;
            Double lg;

            // Builds a species-by-complex stoichiometry matrix. When either count is zero, it
            // returns a 1x1 matrix holding 1.0 instead of an empty one.
            if ((Nesp > 0) & (NCplxPb > 0))
            {
                Double[,] S = new Double[Nesp, NCplxPb];

                {
                    Int32 idC, idL, Nc, Nl;
                    Double log_, gama;
                    String formuleRef;
                    String espece;

                    for (int i = 0; i < NCplxPb; i++)
                    {
                        CplxPbListe.GetData(i, out formuleRef, out espece, out idC, out idL

                            , out Nc, out Nl, out log_, out gama);

                        // When cation and ligand share a row, only Nc is written, and it
                        // overwrites that cell.
                        if (idC == idL)
                        {
                            S[idC, i] = Nc;

                        }
                        else
                        {
                            // Example: idC 3, idL 5, Nc 1, Nl 2 give S[3,i] = 1 and S[5,i] = 2. A
                            // ligand index of 0 or below instead writes -Nl into row 0, the proton
                            // row.
                            if (idC >= 0)
                            {
                                S[idC, i] = Nc; // non compté l'esp acide faibles et protonation sans H+
                            }
                            if (idL > 0)
                                S[idL, i] = Nl;
                            else

                                S[0, i] = -Nl; // non compté l'esp acide faibles et protonation sans H+
                        }
                    }
                }
                return S;
            }
            else
            {
                lg = 1.0;
                return (new Double[1, 1] { { lg } });
            }
        }

        // Ks
        public Double[] GetKs()
        {
            Int32 NPcptPb = PcptPbListe.Count;
            Double[] Ks;

            // With no precipitates, a single 1.0 is returned, mirroring GetBeta.
            if (NPcptPb > 0)
            {
                Ks = new Double[NPcptPb];
                for (Int32 j = 0; j < NPcptPb; j++)
                {
                    Ks[j] = PcptPbListe.GetKs(j);
                }
            }
            else
            {
                Ks = new Double[1];
                Ks[0] = 1.0;
            }
            return Ks;
        }
        // S'p
        public Double[,] GetSP()
        {
            Int32 Nesp = EspecePbListe.Count;
            Int32 NPcptPb = PcptPbListe.Count;
            Double lg;

            // Species-by-precipitate stoichiometry matrix built the same way as GetS, with a 1x1
            // matrix of 1.0 when either count is zero.
            if ((Nesp > 0) & (NPcptPb > 0))
            {
                Double[,] SP = new Double[Nesp, NPcptPb];

                {
                    Int32 idC, idL, Nc, Nl;
                    Double Pk;
                    String formuleRef;
                    String espece;

                    for (int i = 0; i < NPcptPb; i++)
                    {
                        PcptPbListe.GetData(i, out formuleRef, out espece, out idC, out idL, out Nc, out Nl, out Pk);


                        if (idC >= 0)
                            SP[idC, i] = Nc; // non compté l'esp acide faibles et protonation sans H+

                        // A ligand index of 0 or more takes Nl in its own row. A negative ligand
                        // index puts -Nl in row 0.
                        if (idL >= 0)
                        {
                            SP[idL, i] = Nl; // non compté l'esp acide faibles et protonation sans H+
                        }
                        else
                        {
                            SP[0, i] = -Nl; // cas où l'on n'a pas pH
                        }
                    }
                }

                return SP;
            }
            else
            {
                lg = 1.0;
                return (new Double[1, 1] { { lg } });

            }
        }


        public void GetListes(out StringCollection especeListe, out StringCollection groupeEspecesListe, out StringCollection pcptListe)
        {
            // Returns fresh copies, so the caller can change them without changing this problem's
            // lists.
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
        /// Fills indexListe with the EspeceListe positions of the species named in group number
        /// groupe and returns how many were found. An out-of-range group leaves the list empty and
        /// returns 0.
        /// </summary>
        public Int32 GetIndexListeInGroupe(Int32 groupe, ref List<Int32> indexListe)
        {
            Int32 retour = 0;

            indexListe.Clear();
            if (groupe >= 0 && groupe < GroupeEspecesListe.Count)
            {
                String s = GroupeEspecesListe[groupe];

                // For "Cu2+ dans : Cu2+ / CuL / CuL2" the first split gives "Cu2+ " and "Cu2+ /
                // CuL / CuL2", and the second part is kept. A group without the marker, such as
                // "H+ / OH-", is used whole.
                String[] separator = new String[] { "dans : " };
                string[] splits = s.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                if (splits.Count() > 1)
                {
                    s = splits[1];
                    splits = s.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                    if (splits.Count() > 1)
                        s = splits[1];
                }

                // Each piece between slashes has all its spaces removed before the lookup. Names
                // not found in EspeceListe are skipped, and a duplicate name matches its first
                // occurrence.
                splits = s.Split('/');

                for (int i = 0; i < splits.Count(); i++)
                {
                    String p = splits[i];

                    // trim
                    p = p.Replace(" ", "");

                    // indexOf
                    int index = EspeceListe.IndexOf(p);

                    if (index >= 0)
                        indexListe.Add(index);
                }

                retour = indexListe.Count;
            }
            return retour;
        }


        /// <summary>
        /// recalcule les concentrations des éspèces en quantité de matiére (mole)
        /// 
        /// </summary>
        /// <param name="aBecherListe"></param>
        /// <param name="aBuretteListe"></param>
        /// <param name="V0"></param>
        public void RecalculConcentrations(SelectionListe aBecherListe, SelectionListe aBuretteListe, double V0)
        {
            // Every species amount is zeroed first, so the two refills below are sums over the
            // current selections only. Species and constants are not rebuilt, so every selected
            // species must already be in EspecePbListe from a previous Initialise.
            for (Int32 i = 0; i < EspecePbListe.Count; i++)
            {
                EspecePbListe.SetNt(0, i);
                EspecePbListe.SetN0(0, i);

            }

            // initialiser les cocentrations a 0
            // faire getcompose des la liste de la Becher
            // ajouter les concentrations en mole de chaque especes de chaque compose
            recalculConcentrations(aBecherListe, V0);
            recalculConcentrations(aBuretteListe, V0);
        }


        private void recalculConcentrations(SelectionListe aMelange, double V0)
        {
            // Cette procedure est lancee deux fois la premiere fois aMelange=aBecherListe
            // la deuseme fois  aMelange=aBuretteListe

            RECIPIENT aRecipient = aMelange.Recipient;
            // Uses the same volume rule as InitialiseMelange: 1000.0 for the burette and V0 for
            // the beaker.
            if (aRecipient == RECIPIENT.BURETTE) V0 = 1000.0;

            aMelange.Volume = V0;

            Int32 ID;
            
            for (Int32 i = 0; i < aMelange.Count; i++)
            {
                Compose ci = ChimSolDB.ComposeByID(aMelange.GetComposeID(i));
                for (int j = 0; j < ci.NbEsp; j++)
                {
                    Espece e = ChimSolDB.EspeceByID(ci.GetEspeceID(j));

                    Double N = aMelange.GetN(i, j);

                    // In redox mode only species flagged PropRedox are refilled, and H+ and the
                    // acid indices are not touched.
                    if (FlagRedox)
                    {
                        if (e.PropRedox)
                        {
                            ID = EspecePbListe.VerifieExiste(e.Formule);
                            EspecePbListe.AddN(ID, aRecipient, N);
                        }
                    }
                    else
                    {
                        // H+ adds to row 0 and hydroxide subtracts from it, as in
                        // InitialiseMelange.
                        switch (e.Formule)
                        {
                            case "H+":
                                EspecePbListe.AddN(0, aRecipient, N);
                                continue;

                            case "OH-":
                            case "HO-":
                                EspecePbListe.AddN(0, aRecipient, -N);
                                continue;

                            default:
                                break;
                        }

                        // Chromate and dichromate map onto the existing (CrO4)2- row, with
                        // dichromate counted twice and adding two protons, matching the amounts
                        // set by InitialiseMelange.
                        if (e.Probleme == PROBLEME.BICHROMATE && (e.Nature == NATURE.BASEBRONSTED || e.Nature == NATURE.ACIDECONJUGUE))
                        {
                            Espece eCrO4 = ChimSolDB.EspeceByFormule("(CrO4)2-");
                            Espece eCr2O7 = ChimSolDB.EspeceByFormule("(Cr2O7)2-");
                            ID = EspecePbListe.VerifieExiste(eCrO4.Formule);
                            if (e.Formule == eCr2O7.Formule)
                            {
                                EspecePbListe.AddN(ID, aRecipient, (Double)2 * N); // COTE CHROMAte
                                EspecePbListe.AddN(0, aRecipient, (Double)2 * N); // COTE H+
                            }
                            else
                            {
                                EspecePbListe.AddN(ID, aRecipient, N);
                            }
                            continue;
                        }

                        switch (e.Nature)
                        {

                            case NATURE.INERTE:
                            case NATURE.BASELEWIS:
                            case NATURE.ACIDELEWIS:
                                ID = EspecePbListe.VerifieExiste(e.Formule);
                                EspecePbListe.AddN(ID, aRecipient, N);
                                break;

                            // A Bronsted base adds its own amount and puts N times the compound
                            // indice into row 0, as in InitialiseMelange.
                            case NATURE.BASEBRONSTED:
                                ID = EspecePbListe.VerifieExiste(e.Formule);
                                EspecePbListe.AddN(ID, aRecipient, N);


                                EspecePbListe.AddN(0, aRecipient, N * ci.GetEspeceIndice(j));
                                break;

                            // A conjugate acid is handled the same way as a base: its amount plus
                            // N times the indice in row 0.
                            case NATURE.ACIDECONJUGUE:
                                ID = EspecePbListe.VerifieExiste(e.Formule);
                                EspecePbListe.AddN(ID, aRecipient, N);

                   
                                EspecePbListe.AddN(0, aRecipient, N * ci.GetEspeceIndice(j));

                                break;


                            default:
                                break;
                        }
                    }
                }
            }
        }



    }
}
