/*
 * Holds the numeric output of a simulation as an ordered list of Serie columns that share one
 * point count. Series 0 is the abscissa, series 1 the default ordinate, species concentration
 * series start at ResultatUtil.OffsetBase, and derived series are appended at the end. Initialise
 * sets the counts and rebuilds DispatchTable and the series list; AddPt then grows every series by
 * one zero that callers fill with SetValeur. DispatchTable has one row per base species, found
 * through its position in EspeceIDTable, and maps it to its concentration series, its weak-acid
 * count and offset, and the percentage and s series that CalculComplementaire_pct and _s append.
 * Accessors such as Get_C, Get_pct and Get_gamma read through these maps, the other
 * CalculComplementaire methods create conductivity and derivative series and record their
 * positions in the Index_ fields, and GetMin/MaxByGrandeur give axis bounds per GRANDEUR.
 */
using JalteNex;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Simulation
{
    public class Resultat : List<Serie>
    {
        //******************************************************************************************
        //   TYPE STRUCTURE SERIE
        //******************************************************************************************
        // PAS de READ ONLY

        #region variables

        // GRANDEUR ABSCISSE
        public RESULTAT GrandeurResultat { get; set; }

        // Initialisation
        public int NumPb { get; set; }
        /// <summary>
        /// NbSerie counts the C series that Initialise appends after its three leading series.
        /// NbEspeceBase is the DispatchTable row count, and NbEspeceBase + NbAcideFaible + NbCplx
        /// is the number of species series the CalculComplementaire methods scan from
        /// ResultatUtil.OffsetBase.
        /// </summary>
        public int NbSerie { get; set; }
        public int NbEspeceBase { get; set; }
        public int NbAcideFaible { get; set; }
        public int NbCplx { get; set; }
        public int NbPcpt { get; set; }
        /// <summary>
        /// NbPt is the point count every series is kept at; AddPt raises it, and the per-point
        /// loops run from 0 to NbPt - 1.
        /// </summary>
        public int NbPt { get; set; }
        public double VEq { get; set; }
        /// <summary>
        /// V0 is added to the abscissa value in Get_n and Get_gammaC, so the total volume at a
        /// point is V0 + V.
        /// </summary>
        public double V0 { get; set; }

        // null du calcul
        private int Index_gamma { get; set; }
        /// <summary>
        /// Each of these is -1 after Initialise until the matching builder appends its series. The
        /// default constructor leaves them at 0, which the gamma, dpH and d2pH builders also treat
        /// as not created because they test for 0 or less.
        /// </summary>
        private int Index_dpH { get; set; }
        private int Index_d2pH { get; set; }
        private int Index_Gran0 { get; set; }
        private int Index_Gran1 { get; set; }

        // autre paramètres
        public Boolean ATracer { get; set; }
        /// <summary>
        /// SetGrandeurResultat sets Index_E and Index_pH to 1 for the matching ordinate and to 0
        /// otherwise; CalculComplementaire_dpH differentiates the series at Index_pH.
        /// </summary>
        private int Index_E { get; set; }
        private int Index_pH { get; set; }

        //DispatchTable
        public double[,] DispatchTable { get; set; }

        // EspeceIDTable
        public StringCollection EspeceIDTable { get; set; }
        #endregion

        /// <summary>
        /// Two empty series are added first because SetGrandeurResultat writes titles and GRANDEUR
        /// values into series 0 and 1. DispatchTable starts as a 1 by 1 placeholder until
        /// Initialise sizes it.
        /// </summary>
        public Resultat(RESULTAT laGrandeur = RESULTAT.pH_de_V)
        {
            // Table de stockage de espèce, sonIndexDansResultat, coeff stoechio dans courbe finale
            DispatchTable = new double[1, 1];
            EspeceIDTable = new StringCollection();
            AddSerie();
            AddSerie();

            // parametrage du resultat
            SetGrandeurResultat(laGrandeur);
        }

        // copy constructor
        public Resultat(Resultat other)
        {
            // Table de stockage de espèce, sonIndexDansResultat, coeff stoechio dans courbe finale
            DispatchTable = new double[other.NbEspeceBase, ResultatUtil.NbColDispatchTable];
            // The IDs go into a new StringCollection and each source Serie is passed to the Serie
            // copy constructor, so the two results do not share their list or their ID collection.
            EspeceIDTable = new StringCollection();
            foreach (string s in other.EspeceIDTable)
            {
                EspeceIDTable.Add(s);
            }
            // copie liste de serie
            foreach (Serie s in other)
            {
                Add(new Serie(s));
            }

            GrandeurResultat = other.GrandeurResultat;

            // Initialisation
            NumPb = other.NumPb;
            NbSerie = other.NbSerie;
            NbEspeceBase = other.NbEspeceBase;
            NbAcideFaible = other.NbAcideFaible;
            NbCplx = other.NbCplx;
            NbPcpt = other.NbPcpt;
            NbPt = other.NbPt;
            VEq = other.VEq;
            V0 = other.V0;

            // null du calcul
            Index_gamma = other.Index_gamma;
            Index_dpH = other.Index_dpH;
            Index_d2pH = other.Index_d2pH;
            Index_Gran0 = other.Index_Gran0;
            Index_Gran1 = other.Index_Gran1;

            // autre paramètres
            Index_E = other.Index_E;
            Index_pH = other.Index_pH;

            // This replaces the freshly sized table allocated above with a copy of the source
            // table, so each result owns its own DispatchTable.
            DispatchTable = (double[,])other.DispatchTable.Clone();
        }

        /// <summary>
        /// Initialise d'un resultat
        /// pour le type STRUCTURE des SERIES
        /// </summary>
        /// <param name="lePb"></param>
        /// <param name="nbSerie"></param>
        /// <param name="nbEspeceBase"></param>
        /// <param name="nbAcideFaible"></param>
        /// <param name="nbCplx"></param>
        /// <param name="nbPcpt"></param>
        /// <param name="v0"></param>
        public void Initialise(int lePb,
            int nbSerie,
            int nbEspeceBase,
            int nbAcideFaible,
            int nbCplx,
            int nbPcpt,
            double v0)
        {
            // Initialisation
            NumPb = lePb;
            // Initialise must run before points are added: it resets NbPt to 0 and VEq to -1, and
            // sizes DispatchTable as NbEspeceBase rows by ResultatUtil.NbColDispatchTable columns
            // filled with 0. EspeceIDTable is emptied, so an ID must be added for each row before
            // the lookups by ID can find it.
            NbSerie = nbSerie;
            NbEspeceBase = nbEspeceBase;
            NbAcideFaible = nbAcideFaible;
            NbCplx = nbCplx;
            NbPcpt = nbPcpt;
            NbPt = 0;
            VEq = -1;
            V0 = v0;

            // Table de stockage de espèce, sonIndexDansResultat, coeff stoechio dans courbe finale
            DispatchTable = new double[NbEspeceBase, ResultatUtil.NbColDispatchTable];
            EspeceIDTable = new StringCollection();
            for (int i = 0; i < NbEspeceBase; i++)
            {
                for (int j = 0; j < ResultatUtil.NbColDispatchTable; j++)
                {
                    DispatchTable[i, j] = 0;
                }
            }

            // null du calcul
            Index_gamma = Index_dpH = Index_d2pH = Index_Gran0 = Index_Gran1 = -1;

            // Reinitialisation
            Clear();

            // SERIES
            AddSerie();
            // Clear drops every series, including the abscissa and ordinate set up by
            // SetGrandeurResultat, so the list becomes three untitled series followed by NbSerie
            // series titled C. For example, NbSerie = 4 gives seven series at positions 0 to 6;
            // SetGrandeurResultat has to be called again to title series 0 and 1.
            AddSerie();
            AddSerie();
            for (int i = 0; i < NbSerie; i++)
            {
                AddSerie("C", GRANDEUR.C, 0);
            }
        }

        /// <summary>
        /// The ID is turned into a DispatchTable row and column 2, the weak acid count, is read. An
        /// unknown ID gives row -1, the read fails and returns -1, and that negative result is
        /// clamped to 0. indexDebut is passed by reference but left unchanged.
        /// </summary>
        public int GetNbAcideFaibleByBaseID(string especeBaseID, ref int indexDebut)
        {
            int res = 0;
            res = GetDataInDispatchTable(GetIndexBaseByID(especeBaseID), 2);

            if (res < 0)
            {
                res = 0;
            }
            return res;
        }
        /// <summary>
        /// Any exception from the read, such as a row or column outside the table, is swallowed and
        /// -1 is returned, so callers must treat -1 as missing. The cast truncates the stored
        /// double toward zero, so 2.9 gives 2.
        /// </summary>
        public int GetDataInDispatchTable(int indiceEspeceBase, int colonne)
        {
            int res = -1;
            try
            {
                res = (int)DispatchTable[indiceEspeceBase, colonne];
            }
            catch (Exception)
            {
            }

            return res;
        }
        /// <summary>
        /// The StringCollection indexer throws ArgumentOutOfRangeException for a position outside
        /// EspeceIDTable.
        /// </summary>
        public string GetEspeceID(int indiceEspece)
        {
            return EspeceIDTable[indiceEspece];
        }

        /// <summary>
        /// retourne l'index dans le resultat d'une serie x = f(V), x de indiceEspeceBase
        /// 
        /// calcul valable si concentration et pas neutre
        /// </summary>
        /// <param name="indiceEspeceBase"></param>
        /// <param name="acide"></param>
        /// <returns></returns>
        public int GetIndexSerieAcide(int indiceEspeceBase, int acide)
        {
            // The position is mapped to its ID and back, which yields the first row holding that
            // ID. For acide 0, column 1 is read as a 1-based position of the base species series.
            // Any other acide value places the series after all NbEspeceBase base series, starting
            // from column 3. Example: column 3 = 2, NbEspeceBase = 3 and acide = 1 give 2 + 3 + 1
            // - 1 = 5, plus ResultatUtil.OffsetBase.
            int indexSerieDansDispatchTable = 0;
            int indexEspeceBase = GetIndexBaseByID(GetEspeceID(indiceEspeceBase));

            if (acide == 0)
            {
                indexSerieDansDispatchTable = (int)DispatchTable[indexEspeceBase, 1] - 1;
            }
            else
            {
                indexSerieDansDispatchTable = (int)DispatchTable[indexEspeceBase, 3] + NbEspeceBase + acide - 1;
            }

            // offset
            return indexSerieDansDispatchTable + ResultatUtil.OffsetBase;
        }
        /// <summary>
        /// retourne l'index dans le resultat d'une serie x = f(V), x de indiceEspeceBase
        /// 
        /// calcul valable si concentration et pas neutre
        /// </summary>
        public int GetIndexSerieCplx(int indiceEspeceBase, int cplx)
        {
            return 0;
        }

        /// <summary>
        /// Appends a series built from every metadata field, with nbPt initial values;
        /// CalculComplementaire_pct and _s call the same Serie constructor directly.
        /// </summary>
        public void AddSerie(string titre,
        GRANDEUR typeSerie,
        ETAT etatPhysique,
        bool flagH,
        string especeID1,
        string especeID2,
        int coeff1,
        int coeff2,
        bool flagATracer,
        bool fBadPoint,
        double double1,
        double double2,
        int entier,
        int nbPt)
        {
            // avec données
            Add(new Serie(titre,
            typeSerie,
            etatPhysique,
            flagH,
            especeID1,
            especeID2,
            coeff1,
            coeff2,
            flagATracer,
            fBadPoint,
            double1,
            double2,
            entier,
            nbPt));
        }
        /// <summary>
        /// Derived series are created with NbPt values so that SetValeur can fill points 0 to NbPt
        /// - 1 right away.
        /// </summary>
        public void AddSerie(string titre, GRANDEUR leGrandeur, int nbPt = 0)
        {
            Serie s = new Serie(nbPt);
            s.Titre = titre;
            s.GrandeurSerie = leGrandeur;
            Add(s);
        }
        public void AddSerie(int nbPt = 0)
        {
            // sans données
            Add(new Serie(nbPt));
        }
        public void ResetData(int indexSerie)
        {
            this[indexSerie].ResetData();
        }

        /// <summary>
        /// Only series 0 and 1 are set up, so at least two series must exist. Index_pH and Index_E
        /// both start at 0, and only the one matching the chosen ordinate becomes 1. For the volume
        /// abscissas, SetConstanteDouble(0, 1, 0) stores 1 in slot 0 of series 0, the slot Get_x
        /// passes to GetMultiplication. Values not listed in the switch leave both series
        /// untouched.
        /// </summary>
        public void SetGrandeurResultat(RESULTAT leGrandeur)
        {
            GrandeurResultat = leGrandeur;
            Index_pH = 0;
            Index_E = 0;
            switch (GrandeurResultat)
            {
                case RESULTAT.pH_de_V:
                    SetGRANDEUR(0, GRANDEUR.V);
                    SetTitre(0, "V");
                    SetConstanteDouble(0, 1, 0);
                    SetGRANDEUR(1, GRANDEUR.PH);
                    SetTitre(1, "pH");
                    Index_pH = 1;
                    break;
                case RESULTAT.E_de_V:
                    SetGRANDEUR(0, GRANDEUR.V);
                    SetTitre(0, "V");
                    SetConstanteDouble(0, 1, 0);
                    SetGRANDEUR(1, GRANDEUR.E);
                    SetTitre(1, "E");
                    Index_E = 1;
                    break;
                case RESULTAT.C_de_pX:
                    SetGRANDEUR(0, GRANDEUR.PC);
                    SetTitre(0, "pC");
                    SetGRANDEUR(1, GRANDEUR.C);
                    SetTitre(1, "C");
                    break;
                case RESULTAT.pct_de_pX:
                    SetGRANDEUR(0, GRANDEUR.PC);
                    SetTitre(0, "pC");
                    SetGRANDEUR(1, GRANDEUR.PCT);
                    SetTitre(1, "%");
                    break;
                case RESULTAT.s_de_pX:
                    SetGRANDEUR(0, GRANDEUR.PC);
                    SetTitre(0, "pC");
                    SetGRANDEUR(1, GRANDEUR.S);
                    SetTitre(1, "s");
                    break;
                case RESULTAT.perso:
                    SetGRANDEUR(0, GRANDEUR.V);
                    SetTitre(0, "V");
                    SetGRANDEUR(1, GRANDEUR.PERSO);
                    SetTitre(1, "perso");
                    break;
                default:
                    break;
            }
        }


        public void SetData(int indexSerie,
        string titre,
        GRANDEUR typeSerie,
        ETAT etatPhysique,
        bool flagH,
        string especeID1,
        string especeID2,
        int coeff1,
        int coeff2,
        bool flagATracer,
        bool fBadPoint,
        double double1,
        double double2,
        int entier)
        {
            this[indexSerie].SetData(titre,
            typeSerie,
            etatPhysique,
            flagH,
            especeID1,
            especeID2,
            coeff1,
            coeff2,
            flagATracer,
            fBadPoint,
            double1,
            double2,
            entier);
        }
        public void SetTitre(int indexSerie, string titre)
        {
            this[indexSerie].Titre = titre;
        }
        public void SetGRANDEUR(int indexSerie, GRANDEUR aGrandeur)
        {
            this[indexSerie].GrandeurSerie = aGrandeur;
        }
        public void SetEtatPhysique(int indexSerie, ETAT aEtat)
        {
            this[indexSerie].EtatPhysique = aEtat;
        }
        public void SetFlagATracer(int indexSerie, bool fATracer)
        {
            this[indexSerie].FlagATracer = fATracer;
        }
        public void SetFlagH(int indexSerie, bool fH)
        {
            this[indexSerie].FlagH = fH;
        }
        public void SetConstanteDouble(int indexSerie, double aDouble, int indice)
        {
            this[indexSerie].SetConstanteDouble(aDouble, indice);
        }
        public void SetEspece(int indexSerie,
            string aID1,
            int aCoeff1,
            string aID2 = "",
            int aCoeff2 = 0)
        {
            this[indexSerie].SetEspece(
                aID1,
                aCoeff1,
                aID2,
                aCoeff2);
        }
        public void SetBadPoint(int indexSerie, bool badPoint = true)
        {
            this[indexSerie].BadPoint1 = badPoint;
        }

        public void GetData(int indexSerie,
        ref string titre,
        ref GRANDEUR typeSerie,
        ref ETAT etatPhysique,
        ref bool flagH,
        ref string especeID1,
        ref string especeID2,
        ref int coeff1,
        ref int coeff2,
        ref bool flagATracer,
        ref bool fBadPoint,
        ref double double1,
        ref double double2,
        ref int entier)
        {
            this[indexSerie].GetData(ref titre,
            ref typeSerie,
            ref etatPhysique,
            ref flagH,
            ref especeID1,
            ref especeID2,
            ref coeff1,
            ref coeff2,
            ref flagATracer,
            ref fBadPoint,
            ref double1,
            ref double2,
            ref entier);
        }
        public string GetTitre(int indexSerie)
        {
            return this[indexSerie].Titre;
        }
        public Boolean GetBadPoint(int indexSerie)
        {
            return this[indexSerie].BadPoint1;
        }
        public GRANDEUR GetGRANDEUR(int indexSerie)
        {
            return this[indexSerie].GrandeurSerie;
        }


        // Ajout d'un point
        public void AddPt()
        {
            // Every series gets one more value set to 0, so series of equal length stay aligned
            // with NbPt. The new point has index NbPt - 1 and is filled later with SetValeur.
            NbPt++;

            // Add de zero pour toutes les series
            foreach (var serie in this)
            {
                serie.AddValeur(0);
            }
        }

        public void SetValeur(int indexSerie, int pt, double valeur)
        {
            this[indexSerie].SetValeur(pt, valeur);
        }

        public double GetValeur(int indexSerie, int pt)
        {
            return this[indexSerie].GetValeur(pt);
        }

        public double GetMultiplication(int indexSerie, int pt, int indice = 0)
        {
            return this[indexSerie].GetMultiplication(pt, indice);
        }

        // Serie Index_X
        // V
        // x
        // Default
        public double Get_abscisse(int pt)
        {
            // Series 0 holds the abscissa: V for the volume results and pC for the others, so
            // Get_abscisse and Get_V read the same values.
            return GetValeur(0, pt);
        }
        public double Get_V(int pt)
        {
            return GetValeur(0, pt);
        }
        public double Get_x(int pt)
        {
            // Get_x reads the value Serie.GetMultiplication returns for series 0 with slot 0.
            return GetMultiplication(0, pt);
        }
        public double Get_Defaut(int pt)
        {
            return GetValeur(1, pt);
        }

        // SerieIndex_PH
        // pH
        public double Get_pH(int pt)
        {
            // Index_pH is 1 only for pH_de_V; for the other result types it is 0, and this reads
            // the abscissa.
            return GetValeur(Index_pH, pt);
        }

        //C
        //logC
        //pC
        //n
        public double Get_C(int indexEspece, int pt)
        {
            // indexEspece counts from the first species series, so species 0 is at list position
            // ResultatUtil.OffsetBase.
            return GetValeur(indexEspece + ResultatUtil.OffsetBase, pt);
        }
        public double Get_logC(int indexEspece, int pt)
        {
            // Math.Log10 gives negative infinity for a zero concentration and NaN for a negative
            // one, so Get_logC and Get_pC pass those values on.
            return Math.Log10(Get_C(indexEspece, pt));
        }
        public double Get_pC(int indexEspece, int pt)
        {
            return -Math.Log10(Get_C(indexEspece, pt));
        }
        public double Get_n(int indexEspece, int pt)
        {
            // The amount at a point is the concentration times the total volume V0 + V. For
            // example, C = 0.1 with V0 = 20 and V = 5 gives 2.5.
            return Get_C(indexEspece, pt) * (V0 + GetValeur(0, pt));
        }
        public double Get_C(string especeBaseID, int offsetEspeceBase, int pt)
        {
            // Uses the same position rule as GetIndexSerieAcide but without the offset, which the
            // int overload of Get_C adds. An unknown ID gives row -1, and the array read then
            // throws IndexOutOfRangeException.
            int indexSerieDansDispatchTable = 0;
            int indexEspeceBase = GetIndexBaseByID(especeBaseID);

            if (offsetEspeceBase == 0)
            {
                indexSerieDansDispatchTable = (int)DispatchTable[indexEspeceBase, 1] - 1;
            }
            else
            {
                indexSerieDansDispatchTable = (int)DispatchTable[indexEspeceBase, 3] + NbEspeceBase + offsetEspeceBase - 1;
            }

            return Get_C(indexSerieDansDispatchTable, pt);
        }
        public double Get_logC(string especeBaseID, int offsetEspeceBase, int pt)
        {
            return Math.Log10(Get_C(especeBaseID, offsetEspeceBase, pt));
        }
        public double Get_pC(string especeBaseID, int offsetEspeceBase, int pt)
        {
            return -Math.Log10(Get_C(especeBaseID, offsetEspeceBase, pt));
        }
        public double Get_n(string especeBaseID, int offsetEspeceBase, int pt)
        {
            return Get_C(especeBaseID, offsetEspeceBase, pt) * (V0 + GetValeur(0, pt));
        }


        public Boolean IsGoodID(int indexSerie, string aID)
        {
            return this[indexSerie].IsGoodID(aID);
        }
        public double GetContributionByID(int indexSerie, string aEspeceID, int pt)
        {
            return this[indexSerie].GetContributionByID(aEspeceID, pt);
        }






        // pct
        // s
        // ps
        // logs
        public double Get_pct(string especeBaseID, int offsetEspeceBase, int pt)
        {
            // Gives the share of one offset in the total over offsets 0 up to the acid count
            // inclusive. Example: with one acid, C(0) = 0.02 and C(1) = 0.06, offset 1 gives 100 ×
            // 0.06 / 0.08 = 75. A zero total returns 0 instead of dividing.
            double concentrationBase = Get_C(especeBaseID, offsetEspeceBase, pt);
            double sommeConcentration = 0;
            int indexEspeceBase = GetIndexBaseByID(especeBaseID);

            int indexDebut = 0;
            for (int acide = 0; acide <= GetNbAcideFaibleByBaseID(especeBaseID, ref indexDebut); acide++)
            {
                sommeConcentration += Get_C(especeBaseID, acide, pt);
            }

            if (sommeConcentration != 0)
            {
                return 100 * concentrationBase / sommeConcentration;
            }
            else
            {
                return 0;
            }
        }
        public double Get_s(string especeBaseID, int pt)
        {
            int indexEspeceBase = GetIndexBaseByID(especeBaseID);
            // Column 8 holds the absolute list position of the s series written by
            // CalculComplementaire_s, so that method must run for this ID first; until then the
            // cell is 0 and series 0 is read.
            int indexDansResultat = (int)DispatchTable[indexEspeceBase, 8];
            return GetValeur(indexDansResultat, pt);
        }
        public double Get_ps(string especeBaseID, int pt)
        {
            return -Math.Log10(Get_s(especeBaseID, pt));
        }
        public double Get_logs(string especeBaseID, int pt)
        {
            return Math.Log10(Get_s(especeBaseID, pt));
        }



        // gamma
        // gammaC
        public double Get_gamma(int pt)
        {
            // A negative Index_gamma triggers the sum once. Later calls read the stored series and
            // do not sum again, even after points change.
            if (Index_gamma < 0)
            {
                CalculComplementaire_gamma();
            }
            return GetValeur(Index_gamma, pt);
        }
        public double Get_gammaC(int pt, bool surV0 = true)
        {
            // The conductivity is multiplied by the total volume and, when surV0 is true, divided
            // by V0. Example: V0 = 20 and V = 10 give a factor of 1.5 with surV0 and 30 without.
            double res = Get_gamma(pt)
                * (V0 + Get_V(pt));
            if (surV0)
            {
                res = res / V0;
            }
            return res;
        }

        // dpH
        public double Get_dpH(int pt)
        {
            // Index_dpH is -1 after Initialise until CalculComplementaire_dpH runs, and reading
            // list position -1 throws ArgumentOutOfRangeException; Get_d2pH behaves the same with
            // Index_d2pH.
            return GetValeur(Index_dpH, pt);
        }

        // d2pH
        public double Get_d2pH(int pt)
        {
            return GetValeur(Index_d2pH, pt);
        }

        // Gran0
        public double Get_Gran1(int pt)
        {
            // Get_Gran1 reads the series at Index_Gran0, and Get_Gran2 the one at Index_Gran1.
            return GetValeur(Index_Gran0, pt);
        }

        // Gran1
        public double Get_Gran2(int pt)
        {
            return GetValeur(Index_Gran1, pt);
        }

        // E
        public double Get_E(int pt)
        {
            // E is read from series 2, the third of the series Initialise adds, whatever the
            // result type.
            return GetValeur(2, pt);
        }














        // min et Max d'un GRANDEUR parmis les series du resultat
        public double GetMinByGrandeur(GRANDEUR leGrandeur, ref int ptMin, bool verifieFlagATracer = false)
        {
            // Gives the lower axis bound per GRANDEUR. Some cases are fixed (pH, C and % at 0, the
            // log scales at -10), while others scan one series or every series of a GRANDEUR. The
            // pC and pS bounds come from the highest value: a max C of 0.01 gives 2. ptMin is
            // written only by the scanning cases, and DEFAULT or an unlisted value returns 0.
            double res = 0;
            switch (leGrandeur)
            {
                case GRANDEUR.V:
                    // The smallest value of the volume series is used.
                    res = GetMinInSerie(0, ref ptMin);
                    break;
                case GRANDEUR.X:
                    res = Get_x(NbPt);
                    break;
                case GRANDEUR.PH:
                    res = 0;
                    break;
                case GRANDEUR.DEFAULT:
                    break;
                case GRANDEUR.CONDUCTIVITE:
                    res = GetMinInSerie(Index_gamma, ref ptMin);
                    break;
                case GRANDEUR.PCT:
                    res = 0;
                    break;
                case GRANDEUR.C:
                    res = 0;
                    break;
                case GRANDEUR.PC:
                    var maxC = GetMaxInSeries(GRANDEUR.C, ref ptMin, verifieFlagATracer);
                    res = -Math.Log10(maxC);
                    break;
                case GRANDEUR.LOGC:
                    res = -10;
                    break;
                case GRANDEUR.N:
                    res = GetMinInSeries(GRANDEUR.N, ref ptMin, verifieFlagATracer);
                    break;
                case GRANDEUR.S:
                    res = GetMinInSeries(GRANDEUR.S, ref ptMin, verifieFlagATracer);
                    break;
                case GRANDEUR.LOGS:
                    res = -10;
                    break;
                case GRANDEUR.PS:
                    var maxS = GetMaxInSeries(GRANDEUR.S, ref ptMin, verifieFlagATracer);
                    res = -Math.Log10(maxS);
                    break;
                case GRANDEUR.E:
                    res = GetMinInSerie(Index_E, ref ptMin);
                    break;
                case GRANDEUR.DPH:
                    res = GetMinInSerie(Index_dpH, ref ptMin);
                    break;
                case GRANDEUR.D2PH:
                    res = GetMaxInSerie(Index_d2pH, ref ptMin);
                    break;
                case GRANDEUR.CONDUCTIVITE_CORRIGEE:
                    res = GetMaxInSeries(GRANDEUR.CONDUCTIVITE_CORRIGEE, ref ptMin, false);
                    break;
                case GRANDEUR.COURBE:
                    res = GetMinInSeries(GRANDEUR.COURBE, ref ptMin, false);
                    break;
                case GRANDEUR.PERSO:
                    res = GetMinInSeries(GRANDEUR.PERSO, ref ptMin, false);
                    break;
                case GRANDEUR.RIEN:
                    res = 0;
                    break;
                default:
                    break;
            }
            return res;
        }
        public double GetMaxByGrandeur(GRANDEUR leGrandeur, ref int ptMax, bool verifieFlagATracer = false)
        {
            // Gives the upper axis bound: fixed at 14 for pH, 100 for %, and 10 for pC, pS, RIEN
            // and any unlisted value. LOGC takes the log of the max C, so 0.01 gives -2. If no
            // series of that GRANDEUR exists, GetMaxInSeries returns -1e50, and Log10 of that is
            // NaN.
            double res = 10;
            switch (leGrandeur)
            {
                case GRANDEUR.V:
                    res = Get_V(NbPt);
                    break;
                case GRANDEUR.X:
                    res = Get_x(NbPt);
                    break;
                case GRANDEUR.PH:
                    res = 14;
                    break;
                case GRANDEUR.DEFAULT:
                    res = GetMaxInSerie(Index_pH, ref ptMax);
                    break;
                case GRANDEUR.CONDUCTIVITE:
                    res = GetMaxInSerie(Index_gamma, ref ptMax);
                    break;
                case GRANDEUR.PCT:
                    res = 100;
                    break;
                case GRANDEUR.C:
                    res = GetMaxInSeries(GRANDEUR.C, ref ptMax, verifieFlagATracer);
                    break;
                case GRANDEUR.PC:
                    res = 10;
                    break;
                case GRANDEUR.LOGC:
                    res = Math.Log10(GetMaxInSeries(GRANDEUR.C, ref ptMax, verifieFlagATracer));
                    break;
                case GRANDEUR.N:
                    res = GetMaxInSeries(GRANDEUR.N, ref ptMax, verifieFlagATracer);
                    break;
                case GRANDEUR.S:
                    res = GetMaxInSeries(GRANDEUR.S, ref ptMax, verifieFlagATracer);
                    break;
                case GRANDEUR.LOGS:
                    res = Math.Log10(GetMaxInSeries(GRANDEUR.S, ref ptMax, verifieFlagATracer));
                    break;
                case GRANDEUR.PS:
                    res = 10;
                    break;
                case GRANDEUR.E:
                    res = GetMaxInSerie(Index_E, ref ptMax);
                    break;
                case GRANDEUR.DPH:
                    res = GetMaxInSerie(Index_dpH, ref ptMax);
                    break;
                case GRANDEUR.D2PH:
                    res = GetMaxInSerie(Index_d2pH, ref ptMax);
                    break;
                case GRANDEUR.CONDUCTIVITE_CORRIGEE:
                    res = GetMaxInSeries(GRANDEUR.CONDUCTIVITE_CORRIGEE, ref ptMax, false);
                    break;
                case GRANDEUR.COURBE:
                    res = GetMaxInSeries(GRANDEUR.COURBE, ref ptMax, false);
                    break;
                case GRANDEUR.PERSO:
                    res = GetMaxInSeries(GRANDEUR.PERSO, ref ptMax, false);
                    break;
                case GRANDEUR.RIEN:
                    res = 10;
                    break;
                default:
                    break;
            }
            return res;
        }






        #region CalculComplementaire
        // création d'une serie complémentaire
        public void CalculComplementaire_gamma()
        {
            // série vide => ajout
            if (Index_gamma <= 0)
            {
                // Position 0 is the abscissa, so a value of 0 or less means no conductivity series
                // exists yet. The new series is appended with NbPt values, and its position is the
                // last one in the list.
                AddSerie(
                    "Sigma",
                    GRANDEUR.CONDUCTIVITE,
                    NbPt);
                Index_gamma = Count - 1;
            }

            // gamma
            double sommeConductivite;
            // Each point sums the value Serie.GetMultiplication returns for every species series,
            // from ResultatUtil.OffsetBase up to but excluding OffsetBase + NbEspeceBase +
            // NbAcideFaible + NbCplx. With the offset written k, 2 base species, 1 acid and 1
            // complex, series k to k + 3 are scanned. The whole series is rewritten on every call.
            int indexDebut = ResultatUtil.OffsetBase; // offset
            int indexFin = NbEspeceBase + NbAcideFaible + NbCplx + ResultatUtil.OffsetBase;
            for (int pt = 0; pt < NbPt; pt++)
            {
                sommeConductivite = 0;
                for (int indexSerie = indexDebut; indexSerie < indexFin; indexSerie++)
                {
                    sommeConductivite += GetMultiplication(indexSerie, pt);
                }
                SetValeur(Index_gamma, pt, sommeConductivite);
            }
        }

        public void CalculComplementaire_pct(string especeBaseID)
        {
            // Two passes find the species series that IsGoodID accepts for the base ID: the first
            // counts them to size indexSeries, and the second stores their list positions.
            var nb = 0;
            var indexDebut = ResultatUtil.OffsetBase;
            var indexFin = NbEspeceBase + NbAcideFaible + NbCplx + ResultatUtil.OffsetBase;
            for (int i = indexDebut; i < indexFin; i++)
            {
                if (IsGoodID(i, especeBaseID))
                {
                    nb += 1;
                }
            }

            // indexSeries keeps the series indexes of the species that involve especeBaseID, in ascending
            // order. They are stored as doubles and cast back to int when read.
            double[] indexSeries = new double[nb];
            var j = -1;
            for (int i = indexDebut; i < indexFin; i++)
            {
                if (IsGoodID(i, especeBaseID))
                {
                    j++;
                    indexSeries[j] = i;
                }
            }
            int indexEspece = GetIndexBaseByID(especeBaseID);
            // Column 6 records how many percentage series belong to this base. An unknown ID gives
            // row -1, and this write then throws IndexOutOfRangeException.
            DispatchTable[indexEspece, 6] = nb;
            // The new percentage series are appended from here on, in the same order as indexSeries, so
            // series Count + j receives the percentage of indexSeries[j].
            DispatchTable[indexEspece, 7] = Count;// futur index de la serie
            // These locals only receive the metadata GetData copies out. The GRANDEUR read is not
            // used, since each new series gets GRANDEUR.PCT and the title %.
            GRANDEUR leGrandeur = GRANDEUR.RIEN;
            ETAT etatPhysique = ETAT.INCONNU;
            bool flagH = false;
            bool flagATracer = false, fBadPoint = false;
            string especeID1 = "", especeID2 = "";
            int coeff1 = 0, coeff2 = 0, entier = 0;
            string titre = "";
            double double1 = 0, double2 = 0;
            j = 0;
            for (int i = j; i < nb; i++)
            {
                GetData((int)indexSeries[i],
                ref titre,
                ref leGrandeur,
                ref etatPhysique,
                ref flagH,
                ref especeID1,
                ref especeID2,
                ref coeff1,
                ref coeff2,
                ref flagATracer,
                ref fBadPoint,
                ref double1,
                ref double2,
                ref entier);
                // Each appended series carries the species IDs, coefficients, flags and constants
                // of its source series. Each call appends nb new series even if an earlier call
                // already did, and column 7 then points at the newest ones.
                Add(new Serie("%",
                GRANDEUR.PCT,
                etatPhysique,
                flagH,
                especeID1,
                especeID2,
                coeff1,
                coeff2,
                flagATracer,
                fBadPoint,
                double1,
                double2,
                entier,
                NbPt));
            }


            // calcul
            double sommeConcentration = 0;
            double concentrationCplx = 0;
            for (int pt = 0; pt < NbPt; pt++)
            {
                // The total is the base ID's contribution summed over all matching series at this
                // point, and each percentage is its share times 100. For example, contributions
                // 0.01 and 0.03 give 25 and 75. When the total is 0, 0/0 yields NaN in double
                // arithmetic rather than an exception.
                sommeConcentration = 0;
                for (j = 0; j < nb; j++)
                {
                    sommeConcentration = sommeConcentration + GetContributionByID((int)indexSeries[j], especeBaseID, pt);
                }

                for (j = 0; j < nb; j++)
                {
                    concentrationCplx = GetContributionByID((int)indexSeries[j], especeBaseID, pt);
                    SetValeur((int)DispatchTable[indexEspece, 7] + j, pt, 100 * concentrationCplx / sommeConcentration);
                }
            }
        }
        public void CalculComplementaire_s(string especeBaseID)
        {
            // Selects matching series the same way as CalculComplementaire_pct, but appends a
            // single series titled s that holds the summed contribution at each point.
            int nb = 0;
            int indexDebut = ResultatUtil.OffsetBase;
            int indexFin = NbEspeceBase + NbAcideFaible + NbCplx + ResultatUtil.OffsetBase;
            for (int i = indexDebut; i < indexFin; i++)
            {
                if (IsGoodID(i, especeBaseID))
                {
                    nb += 1;
                }
            }
            double[] indexSeries = new double[nb];
            var j = -1;
            for (int i = indexDebut; i < indexFin; i++)
            {
                if (IsGoodID(i, especeBaseID))
                {
                    j++;
                    indexSeries[j] = i;
                }
            }
            int indexEspece = GetIndexBaseByID(especeBaseID);
            // Column 8 gets the position the new series will have, which Get_s reads.
            DispatchTable[indexEspece, 8] = Count;// futur index de la serie
            GRANDEUR leGrandeur = GRANDEUR.RIEN;
            ETAT etatPhysique = ETAT.INCONNU;
            bool flagH = false;
            bool flagATracer = false, fBadPoint = false;
            string especeID1 = "", especeID2 = "";
            int coeff1 = 0, coeff2 = 0, entier = 0;
            string titre = "";
            double double1 = 0, double2 = 0;
            // After the selection loop, j is nb - 1, so the metadata comes from the last matching
            // series. With no match, j stays -1 and indexSeries[-1] throws
            // IndexOutOfRangeException.
            GetData((int)indexSeries[j],
            ref titre,
            ref leGrandeur,
            ref etatPhysique,
            ref flagH,
            ref especeID1,
            ref especeID2,
            ref coeff1,
            ref coeff2,
            ref flagATracer,
            ref fBadPoint,
            ref double1,
            ref double2,
            ref entier);
            Add(new Serie("s",
            GRANDEUR.S,
            etatPhysique,
            flagH,
            especeID1,
            especeID2,
            coeff1,
            coeff2,
            flagATracer,
            fBadPoint,
            double1,
            double2,
            entier,
            NbPt));


            // calcul
            double sommeConcentration = 0;
            for (int pt = 0; pt < NbPt; pt++)
            {
                sommeConcentration = 0;
                for (j = 0; j < nb; j++)
                {
                    sommeConcentration = sommeConcentration + GetContributionByID((int)indexSeries[j], especeBaseID, pt);
                }
                SetValeur((int)DispatchTable[indexEspece, 8], pt, sommeConcentration);
            }
        }
        public void CalculComplementaire_dpH()
        {
            // série vide => ajout
            if (Index_dpH <= 0)
            {
                // The dpH/dV series is created only when Index_dpH is 0 or less, but it is
                // recomputed on every call.
                AddSerie(
                    "dpH/dV",
                    GRANDEUR.DPH,
                    NbPt);
                Index_dpH = Count - 1;
            }
            // The derivative is taken against series 0, the volume abscissa, instead of the
            // default third argument 1.
            CalculComplementaire_derive(Index_dpH, Index_pH, 0);
        }

        public void CalculComplementaire_d2pH()
        {
            // La dérivé première doit être faite
            if (Index_dpH <= 0)
            {
                // dpH is computed here only when its series does not exist yet, so an existing dpH
                // series is reused as it is before the second derivative is taken against series
                // 0.
                CalculComplementaire_dpH();
            }
            // série vide => ajout
            if (Index_d2pH <= 0)
            {
                AddSerie(
                    "d2pH/dV2",
                    GRANDEUR.D2PH,
                    NbPt);
                Index_d2pH = Count - 1;
            }
            CalculComplementaire_derive(Index_d2pH, Index_dpH, 0);
        }

        public void CalculComplementaire_Gran(
            int superGrandeur,
            int typeGran,
            double vMin,
            double vMax,
            double vOrigine)
        {
        }

        public void CalculComplementaire_derive(int indexSerie,
        int indexSerieADeriver,
        int indexSerieParRapport = 1)
        {
            // Uses central differences: the value at pt is (y[pt+1] - y[pt-1]) / (x[pt+1] -
            // x[pt-1]) for pt = 1 to NbPt - 2, so both end points are never written. For example,
            // NbPt = 5 fills points 1, 2 and 3.
            int indexDebut = 1;
            int indexFin = NbPt - 1;

            // A source flagged with bad end points narrows the range to points 2 to NbPt - 3, so
            // NbPt = 5 fills only point 2.
            if (GetBadPoint(indexSerieADeriver))
            {
                indexDebut = 2; indexFin = NbPt - 2;
            }

            // valeurs extremes non calculées => 0
            double calc;
            for (int pt = indexDebut; pt < indexFin; pt++)
            {
                // If the two abscissa values around pt are equal, the denominator is zero, which
                // gives infinity or NaN rather than an exception.
                calc =
                (GetValeur(indexSerieADeriver, pt + 1) - GetValeur(indexSerieADeriver, pt - 1)) /
                (GetValeur(indexSerieParRapport, pt + 1) - GetValeur(indexSerieParRapport, pt - 1));
                SetValeur(indexSerie, pt, calc);
            }

            // The result is flagged so that a derivative taken from it, as d2pH is from dpH, uses
            // the narrower range.
            SetBadPoint(indexSerie);
        }

        #endregion CalculComplementaire

        /// <summary>
        /// The first point whose volume lies within plus or minus deltaV of the target is returned,
        /// or -1 if none does. Points 0 to NbPt - 1 are tested in order.
        /// </summary>
        public int GetPtdeV(double volume, double deltaV = 0.01)
        {
            // With NbPt = 0 the loop never runs. For example, volume 10 with deltaV 0.01 accepts
            // values from 9.99 to 10.01, both ends included.
            int res = -1;
            int nb = NbPt;
            double volumeEnPt;
            bool trouve = false;
            int pt = -1;
            while ((!trouve) && (pt < nb - 1))
            {
                pt++;
                volumeEnPt = Get_V(pt);
                if ((volumeEnPt >= volume - deltaV) && (volumeEnPt <= volume + deltaV))
                {
                    trouve = true;
                    res = pt;
                }
            }

            return res;
        }
        public bool xPossible()
        {
            // VEq is -1 after Initialise, so this is false until VEq is set above 0.
            return VEq > 0;
        }



        #region private


        private int GetIndexBaseByID(string aID)
        {
            // Returns the position of the first equal string, or -1 when it is absent;
            // StringCollection compares by string equality, so the match is case sensitive.
            int res = -1;
            if (EspeceIDTable.Contains(aID))
            {
                res = EspeceIDTable.IndexOf(aID);
            }

            return res;
        }
        private double GetMaxInSerie(int indexSerie, ref int ptMax)
        {
            // Serie.GetMax writes the point where its extreme lies into ptMax; GetMinInSerie does
            // the same through GetMin.
            return this[indexSerie].GetMax(ref ptMax);
        }
        private double GetMinInSerie(int indexSerie, ref int ptMin)
        {
            return this[indexSerie].GetMin(ref ptMin);
        }


        private double GetMaxInSeries(GRANDEUR leGrandeur, ref int ptMax, bool verifieFlagATracer = false)
        {
            // Scans every series of the given GRANDEUR, or only those with FlagATracer when
            // verifieFlagATracer is true, and keeps the largest GetMax result. The strict > keeps
            // the earliest series on a tie. With no selected series, -1e50 is returned and ptMax
            // is left as passed in.
            bool aSelectionner = false;
            double vMax = -1e+50;
            double vAux;
            int ptMaxAux = 0;
            for (int i = 0; i < Count; i++)
            {
                Serie s = this[i];
                if (s.GrandeurSerie == leGrandeur)
                {
                    if (verifieFlagATracer)
                    {
                        aSelectionner = s.FlagATracer;
                    }
                    else
                    {
                        aSelectionner = true;
                    }
                }
                else
                {
                    aSelectionner = false;
                }

                if (aSelectionner)
                {
                    vAux = s.GetMax(ref ptMaxAux);
                    if (vAux > vMax)
                    {
                        vMax = vAux;
                        ptMax = ptMaxAux;
                    }
                }
            }
            return vMax;
        }

        private double GetMinInSeries(GRANDEUR leGrandeur, ref int ptMin, bool verifieFlagATracer = false)
        {
            // Mirrors GetMaxInSeries using GetMin and a strict <. With no selected series it
            // returns 1e50 and leaves ptMin unchanged.
            bool aSelectionner = false;
            double vMin = 1e+50;
            double vAux;
            int ptMinAux = 0;
            for (int i = 0; i < Count; i++)
            {
                Serie s = this[i];
                if (s.GrandeurSerie == leGrandeur)
                {
                    if (verifieFlagATracer)
                    {
                        aSelectionner = s.FlagATracer;
                    }
                    else
                    {
                        aSelectionner = true;
                    }
                }
                else
                {
                    aSelectionner = false;
                }

                if (aSelectionner)
                {
                    vAux = s.GetMin(ref ptMinAux);
                    if (vAux < vMin)
                    {
                        vMin = vAux;
                        ptMin = ptMinAux;
                    }
                }
            }
            return vMin;
        }
        #endregion

    }
}
