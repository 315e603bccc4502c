using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Media;
using System.Collections.Specialized;
using System.Collections.Generic;
using Simulation;
using JalteNex;
using CalcEngine;

namespace ChimSol
{
    /// <summary>
    /// Classe de simulation d'un dosage
    /// </summary>
    public class Dosage : ExerciceSimulation, IXmlSerializable
    {
        #region Propriétés
        /// <summary>
        /// Liste de composés présents dans le bécher
        /// </summary>
        public SelectionListe BecherListe { get; set; }

        /// <summary>
        /// Liste de composés présents dans la burette
        /// </summary>
        public SelectionListe BuretteListe { get; set; }

        /// <summary>
        /// Liste des constantes utilisées dans les calculs
        /// </summary>
        public Constantes Constantes { get; set; }
        /// <summary>
        /// Constant set used in place of Constantes on the useNasaqueux path; Analyse and Simuler
        /// re-initialise it from both lists before every simulerNasa call, so edits made to it
        /// beforehand are rebuilt from the current compositions.
        /// </summary>
        public ConstantesNasa ConstantesNasa { get; set; }
        /// <summary>
        /// Filled by NasaqueuxSolver.Titrage through a ref argument; traiteParameter reads its Data
        /// dictionary by column name ("V", "pH", "E", "conductivite" and the species labels), one
        /// value per computed point up to NbPt.
        /// </summary>
        ChimSolResult chimsolResult;
        /// <summary>
        /// Résultats de la simulation
        /// </summary>
        public ChimSolResult ChimSolResult { get { return chimsolResult; } }
        /// <summary>
        /// Kept as a field rather than an auto-property because the classic solvers' Calcul methods
        /// receive it by ref; Simuler and the other Simuler overloads treat a null value as a
        /// failed calculation.
        /// </summary>
        Resultat resultat;

        
        public Resultat Resultat { get { return resultat; } }
        /// <summary>
        /// Liste des données utilisées pour le calcul d'un problème
        /// </summary>
        public DataPb DataPb { get; private set; }
        /// <summary>
        /// Problem data built by simulerNasa from the lists and ConstantesNasa; the species,
        /// complex and precipitate list properties below return it instead of DataPb while
        /// useNasaqueux is set.
        /// </summary>
        public DataPbNasa DataPbNasa { get; private set; }
        /// <summary>
        /// Chooses the solver path in Simuler and which problem data and result object the listing
        /// properties, GetListes and traiteParameter read; Effacer sets it to false and the copy
        /// constructor copies it.
        /// </summary>
        private bool useNasaqueux;

        /// <summary>
        /// Volume de solution dans le bécher (en mL)
        /// </summary>
        public double VBecher { get; set; }

        /// <summary>
        /// Volume maximum qu'il est possible d'ajouter à la solution du bécher (en mL)
        /// </summary>
        public double VBurette { get; set; }

        /// <summary>
        /// Nombre total de constantes (utilisé dans l'interface)
        /// </summary>
        public int NbConst {get;private set;}
        /// <summary>
        /// Copy of the abscissa strings last handed to CalculDiscret; Effacer replaces it with an
        /// empty collection and the copy constructor copies it string by string.
        /// </summary>
        StringCollection DataDiscret;

        /// <summary>
        /// Together with PHImpose, handed unchanged to DataPb.Initialise, DataPbNasa.Initialise and
        /// the classic solvers as the imposed-pH switch and value; Effacer clears the flag and sets
        /// the value to 0.
        /// </summary>
        public bool FlagImposePH { get; set; }
        public double PHImpose { get; set; }
        /// <summary>
        /// Solver created anew on each simulerNasa call and kept so the first GetListes overload
        /// can read its Quantites afterwards; it is null until the first such call.
        /// </summary>
        NasaqueuxSolver nasa;
        #endregion
        #region Labels pour les graphes
        /// <summary>
        /// Label axe des abscisses (quantité de titrant)
        /// </summary>
        public string LabelAbscisse { get { return "V"; } }

        /// <summary>
        /// Label axe des ordonnées (dépend du type de grandeur sélectionnée)
        /// </summary>
        public string LabelOrdonnee
        {
            get
            {
                string ret = "Y";
                // The label follows DataPb.GrandeurDefaut; for a followed concentration the
                // formula of species DataPb.IDDefaut is looked up in ChimSolDB, so with formula X
                // the label is "p(X)", and any other grandeur keeps the generic "Y".
                switch(DataPb.GrandeurDefaut)
                {
                case GRANDEUR.PH:
                    ret = "pH";
                    break;
                case GRANDEUR.E:
                    ret = "E";
                    break;
                case GRANDEUR.PC:
                    {
                        ret = "p(";
                        ret += ChimSolDB.EspeceByID(DataPb.IDDefaut).Formule;
                        ret += ")";
                    }
                    break;
                }
                return ret;
            }
        }
        #endregion
        public EspecePbListe EspecePbListe {
            get
            {
                // Each of these accessors returns DataPbNasa's list while useNasaqueux is set and
                // DataPb's otherwise, so callers always see the data of the path the flag
                // currently selects.
                if (!useNasaqueux) return DataPb.EspecePbListe;
                return DataPbNasa.EspecePbListe;
            }
        }
        public CplxPbListe CplxPbListe {
            get
            {
                if (!useNasaqueux) return DataPb.CplxPbListe;
                return DataPbNasa.CplxPbListe;
            }
        }
        public PcptPbListe PcptPbListe { get { 
            if (!useNasaqueux) return DataPb.PcptPbListe;
                return DataPbNasa.PcptPbListe; } 
        }
        public int NbEsp
        {
            get { 
                // The classic count comes from DataPb.EspeceListe while the other path counts
                // DataPbNasa.EspecePbListe; AfficheResultats sizes its columns and GetEspeceName
                // bounds its index with this value.
                if(!useNasaqueux)return DataPb.EspeceListe.Count;
                return DataPbNasa.EspecePbListe.Count;
            }
        }

        /// <summary>
        /// Grandeur par défaut suivie pendant le dosage.
        /// On peut suivre, à choix, le pH, la conductivité, E ou les concentrations de l'un des composés présents
        /// </summary>
        public DOSAGE GrandeurSimulation2 { get; private set; }

        /// <summary>
        /// Composition du bécher sous forme de chaine de caractère
        /// </summary>
        public string CollectionBecherListe{get;set;}

        /// <summary>
        /// Composition de la burette sous forme de chaine de caractère
        /// </summary>
        public string CollectionBuretteListe { get; set; }

        /// <summary>
        /// Type du dosage : dosage acide base, dosage redox
        /// </summary>
        public TypeDosage TypeDosage { get; set; }

        /// <summary>
        /// Chaine de caractère stockant tous les flags relatifs à l'affichage des résultats,
        /// fonction du type d'utilisateur courant
        /// </summary>
        public int CollectionAffichage { get; set; }
        /// <summary>
        /// Species check boxes; on a full simulerNasa run the labels of the checked entries are
        /// passed to the solver, and the copy constructor gives the copy a new list holding the
        /// same entries.
        /// </summary>
        public List<DataCheck> SelectionEspeceListe {
            get;set;
        }
        #region Constructeurs
        /// <summary>
        /// Constructeur du dosage
        /// </summary>
        public Dosage()
        {
            // XmlSerializer in Load needs this public parameterless constructor before ReadXml
            // fills the fields, so Effacer must leave every list, constant set and result object
            // allocated.
            Effacer();
        }

        /// <summary>
        /// Constructeur par recopie du dosage
        /// </summary>
        /// <param name="other">Dosage à recopier</param>
        public Dosage(Dosage other):base(other)
        {
            // Each list, constant set and result object is rebuilt through its own copy
            // constructor rather than assigned; GrandeurSimulation2 is not among the copied
            // members and is set again by the next simuler call.
            useNasaqueux = other.useNasaqueux;
            VBecher = other.VBecher;
            VBurette = other.VBurette;
            NbConst = other.NbConst;
            DataPb = new ChimSol.DataPb(other.DataPb);
            DataPbNasa = new DataPbNasa(other.DataPbNasa);
            BecherListe = new ChimSol.SelectionListe(other.BecherListe);
            BuretteListe = new ChimSol.SelectionListe(other.BuretteListe);
            Constantes = new ChimSol.Constantes(other.Constantes);
            ConstantesNasa = new ChimSol.ConstantesNasa(other.ConstantesNasa);
            resultat = new Simulation.Resultat(other.Resultat);
            chimsolResult = new ChimSol.ChimSolResult(other.ChimSolResult);
            FlagImposePH = other.FlagImposePH;
            PHImpose = other.PHImpose;
            DataDiscret = new System.Collections.Specialized.StringCollection();
            foreach (string s in other.DataDiscret)
                DataDiscret.Add(s);
            // The base copy is followed by forcing TypeSimulation to DOSAGE, the same value
            // Effacer sets.
            TypeSimulation = SIMULATION.DOSAGE;
            CollectionBecherListe = other.CollectionBecherListe;
            CollectionBuretteListe = other.CollectionBuretteListe;
            TypeDosage = other.TypeDosage;
            CollectionAffichage = other.CollectionAffichage;
            SelectionEspeceListe = new List<DataCheck>(other.SelectionEspeceListe);
        }
        /// <summary>
        /// Constructeur du dosage
        /// </summary>
        /// <param name="titre">Titre du dosage</param>
        /// <param name="dossier">Dossier de sauvegarde du dosage</param>
        /// <param name="typeDosage">Type du dosage</param>
        /// <param name="becher">Composition du bécher</param>
        /// <param name="burette">Composition de la burette</param>
        public Dosage(string titre, string dossier,TypeDosage typeDosage, string becher,string burette)
            : base(titre, dossier, "AD", string.Empty, string.Empty, string.Empty)
        {
            Effacer();
            TypeDosage = typeDosage;
            CollectionBecherListe = becher;
            CollectionBuretteListe = burette;
        }
        #endregion
        #region Simulation

        /// <summary>
        /// Réinitialise le dosage
        /// </summary>
        public override void Effacer()
        {
            // Resets to a new titration: classic solver path, automatic mode, a 10 mL beaker and a
            // 25 mL burette, empty lists, constants and results, no imposed pH, empty composition
            // strings and display flags 0. Both non-copy constructors call it, so a new field that
            // needs a default belongs here.
            useNasaqueux = false;
            TypeSimulation = SIMULATION.DOSAGE;
            GrandeurSimulation2 = DOSAGE.AUTOMATIQUE;
            VBecher = 10.00;       // volume du bécher
            VBurette = 25.00;      // valeur de la verrerie
            NbConst = 0;
            resultat = new Resultat(RESULTAT.pH_de_V);            
            chimsolResult = new ChimSolResult();
            DataPb = new DataPb();
            DataPbNasa = new DataPbNasa();
            BecherListe = new SelectionListe(RECIPIENT.BECHER);
            BuretteListe = new SelectionListe(RECIPIENT.BURETTE);
            Constantes = new Constantes();
            ConstantesNasa = new ConstantesNasa();
            FlagImposePH = false;
            PHImpose = 0.0;
            DataDiscret = new System.Collections.Specialized.StringCollection();
            CollectionBecherListe = "";
            CollectionBuretteListe = "";
            TypeDosage = TypeDosage.NOTREDOX;
            CollectionAffichage = 0;
            SelectionEspeceListe = new List<DataCheck>();
        }
        public List<double> ConductivitesListe{get{
                return new List<double>();
            }
        }
        public List<double> ConductivitesCplxListe {
            get {
                return new List<double>();
            }
        }

        /// <summary>
        /// Vérifie la validité du mélange effectué dans le bécher
        /// </summary>
        /// <returns>vero, erreur</returns>
        public Tuple<Boolean,string> VerifieMelange()
        {
            // Validates the object's own volumes and lists; the overload describes the order of
            // the tests and which message wins.
            return VerifieMelange(VBecher, VBurette, BecherListe, BuretteListe);
        }
        /// <summary>
        /// Vérifie la validité du mélange effectué dans le bécher
        /// </summary>
        /// <param name="vBecher">Volume de la solution dans le bécher (mL)</param>
        /// <param name="vBurette">Volume de la burette (mL)</param>
        /// <param name="becherListe">Liste de composés présents dans le bécher</param>
        /// <param name="buretteListe">Liste de composés présents dans la burette</param>
        /// <returns>vero, erreur</returns>
        public Tuple<Boolean,string> VerifieMelange(double vBecher, double vBurette, SelectionListe becherListe, SelectionListe buretteListe)
        {
            // Every test runs even after an earlier failure, and each failing test overwrites
            // error, so only the message of the last failing test is returned. Example: a beaker
            // volume of -1 mL together with a burette given in amounts yields false with the
            // burette message.
            bool vero = true;
            string error = "";
            if (vBecher <= 0.0)
            {
                error = "Le volume du bécher doit, quand même, être positif !";
                vero = false;
            }
            if (vBurette <= 0.0)
            {
                error = "Le volume de la burette doit, quant même, être positif !";
                vero = false;
            }
            // When ContientQuantiteVolume returns true, the value it leaves in dResolution is
            // compared with the beaker volume, which must not be smaller; the message treats it as
            // the sum of the introduced volumes, the rest being water. With dResolution 7 and
            // VBecher 5 the mix is rejected.
            double dResolution = 0.0;
            if (becherListe.ContientQuantiteVolume(ref dResolution))
                if (vBecher < dResolution)
                {
                    error = "Le volume du bécher doit être supérieur à la somme des volumes des espèces introduites (le complément est de l'eau) !";
                    vero = false;
                }
            // Any burette species given in a unit other than concentration makes the mix invalid.
            if (buretteListe.ContientQuantiteAutreQueC())
            {
                error = "Il faut indiquer les concentrations des espèces dans la burette, non leur quantité de matière";
                vero = false;
            }
            return new Tuple<bool, string>(vero, error);
        }
        #region Droits 

        /// <summary>
        /// Flag indiquant si on doit cacher les concentrations
        /// </summary>
        public bool CacheConcentration
        {
            get 
            {
                // The three Cache flags each store one letter in the inherited Cache string:
                // setting true appends the letter only when it is absent, and setting false
                // removes every occurrence. Example: Cache "K" with CacheConcentration set to true
                // becomes "KC".
                return Cache.Contains('C');
            }
            set
            {
                // The Contains guard keeps a single copy of the letter, so setting the flag
                // repeatedly does not grow the string.
                if (value && !Cache.Contains('C')) Cache += 'C';
                else if (!value) Cache = Cache.Replace("C", "");
            }
        }

        /// <summary>
        /// Flag indiquant si on doit cacher les constantes
        /// </summary>
        public bool CacheConstante
        {
            get
            {
                return Cache.Contains('K');
            }
            set
            {
                // Same letter scheme with 'K'; while set, GetListes and Substitue leave the
                // constants out, except in professor mode.
                if (value && !Cache.Contains('K')) Cache += 'K';
                else if (!value) Cache = Cache.Replace("K", "");
            }
        }

        /// <summary>
        /// Flag indiquant si on doit cacher les données de la burette
        /// </summary>
        public bool CacheBurette
        {
            get
            {
                return Cache.Contains('B');
            }
            set
            {
                // Same letter scheme with 'B'.
                if (value && !Cache.Contains('B')) Cache += 'B';
                else if (!value) Cache = Cache.Replace("B", "");
            }
        }
        #endregion
        /// <summary>
        /// Transforme les chaines de caractères décrivant le contenu du bécher et de la burette dans les tableaux associés
        /// </summary>
        public void Decompile()
        {
            // Parses both composition strings back into BecherListe and BuretteListe and then
            // rebuilds Constantes; Load calls it right after deserialisation, because only the
            // strings are stored in XML.
            SetCompileListe(CollectionBecherListe, CollectionBuretteListe);
        }

        /// <summary>
        /// Transforme les tableaux décrivant le contenu du bécher et de la burette en chaine de caractères
        /// </summary>
        public void Compile()
        {
            // Refreshes both composition strings from the current lists and volumes, beaker first.
            Compile(RECIPIENT.BECHER);
            Compile(RECIPIENT.BURETTE);
        }
        public void Compile(RECIPIENT recipient)
        {
            switch (recipient)
            {
                case RECIPIENT.BECHER:
                    CollectionBecherListe = GetCompileListe(recipient);
                break;
                case RECIPIENT.BURETTE:
                    CollectionBuretteListe = GetCompileListe(recipient);
                break;
            }
        }
        public string GetCompileListe(RECIPIENT recipient){
            // Builds "volume#formula#C#formula#C..." with one formula/concentration pair per entry
            // and no trailing '#'. Example: a 10 mL beaker holding F1 at 0.1 and F2 at 0.05 gives
            // "10#F1#0,1#F2#0,05" under a comma-decimal culture, since ToString follows the
            // current culture. An empty list gives "10#".
            string compileListe = "";
            SelectionListe selectionListe = new SelectionListe();
            // A recipient outside both cases keeps this empty list and volume 10.
            double v = 10;
            switch (recipient)
            {
            case RECIPIENT.BECHER:
                selectionListe = BecherListe;
                v = VBecher;
                break;
            case RECIPIENT.BURETTE:
                selectionListe = BuretteListe;
                v = VBurette;
                break;
            }
            compileListe += v.ToString();
            compileListe += "#";
            for (int i = 0; i < selectionListe.Count; i++)
            {
                compileListe += selectionListe[i].Formule;
                compileListe += "#";
                // Only a concentration is stored per species, read through GetC with fixed
                // arguments; SetCompileListe reads each value back as a molar concentration.
                compileListe += selectionListe[i].GetC(0, 1.0).ToString();
                if(i<selectionListe.Count-1)
                    compileListe += "#";
            }
            return compileListe;
        }
        public void SetCompileListe(RECIPIENT recipient, string compileListe)
        {
            // Spaces are removed and dots turned into commas before parsing with the current
            // culture, so "10#F1#0.1" is read as "10#F1#0,1". The first token is the volume, then
            // tokens are taken in formula/value pairs with nb = (tokens - 1) / 2: five tokens give
            // two pairs, and a lone trailing token is ignored. An empty string yields one empty
            // token, on which double.Parse throws FormatException.
            compileListe = compileListe.Replace(" ", "");
            compileListe = compileListe.Replace(".", ",");
            string str = compileListe;
            SelectionListe selectionListe = new SelectionListe(recipient);
            string[] token = str.Split('#');

            double v = double.Parse(token[0]);
            int nb = (token.Count() - 1) / 2;
            for (int i = 0; i < nb; i++)
            {
                string formule = token[2 * i + 1];
                double c = double.Parse(token[2 * i + 2]);
                // Formulas that ChimSolDB does not resolve (negative id) are dropped without
                // error; every other species is re-created as a molar concentration, whatever unit
                // it had before.
                int id = ChimSolDB.GetComposeIDByFormule(formule);
                if (id >= 0)
                    selectionListe.Add(new Selection(id, UNITE.CONCENTRATION_MOLAIRE, c));
            }

            // The parsed volume goes both to the list's Volume and to VBecher or VBurette, which
            // keeps the two in step.
            switch (recipient)
            {
            case RECIPIENT.BECHER:
                BecherListe = new SelectionListe(selectionListe);
                BecherListe.Volume = v;
                VBecher = v;
                break;
            case RECIPIENT.BURETTE:
                BuretteListe = new SelectionListe(selectionListe);
                BuretteListe.Volume = v;
                VBurette = v;
                break;
            }
        }
        /// <summary>
        /// Décompose la liste des espèces dans le bécher et la burette à partir des deux chaines de caractères décrivant chacune des listes
        /// </summary>
        /// <param name="listeBecher">Composition du bécher sous forme de chaine de caractère</param>
        /// <param name="listeBurette">Composition de la burette sous forme de chaine de caractère</param>
        public void SetCompileListe(string listeBecher, string listeBurette)
        {
            // Constantes are rebuilt only after both lists have been replaced, because Initialise
            // reads both lists.
            SetCompileListe(RECIPIENT.BECHER, listeBecher);
            SetCompileListe(RECIPIENT.BURETTE, listeBurette);
            // on recrée la liste de constantes à utiliser
            Constantes.Initialise(BecherListe, BuretteListe, true);
        }
        /// <summary>
        /// Renvoie les chaines de caractères décrivant les résultats du dosage
        /// </summary>
        /// <param name="labelStr">Label des colonnes (abscisse et grandeurs calculées)</param>
        /// <param name="data">Données calculées</param>
        public void AfficheResultats(out StringCollection labelStr, out double[,] data)
        {
            // Builds a table with one row per result point. The columns are V, the default
            // grandeur, sigma unless the mode is REDOXSEUL, then, when concentrations are shown,
            // one column per species followed by one per precipitate. Example: with sigma, NbEsp 3
            // and two precipitates, the table has 3 + 3 + 2 = 8 columns, and labelStr lists the
            // headers in the same order.
            bool gIsSigma = (GrandeurSimulation2 != DOSAGE.REDOXSEUL);
            labelStr = new StringCollection();
            labelStr.Add(LabelAbscisse);
            labelStr.Add(DataPb.LabelDefaut);
            if(gIsSigma)
                labelStr.Add("sigma");
            int totalRow = Resultat.NbPt;
            int totalCol = gIsSigma ? 3 : 2;
            if (!CacheConcentration)
                totalCol += NbEsp + DataPb.PcptStrArray.Count;
            if (!CacheConcentration)
            {
                for (int i = 0; i < NbEsp; i++)
                {
                    string str = "[";
                    str += GetEspeceName(i);
                    str += "]";
                    labelStr.Add(str);
                }
                for (int i = 0; i < DataPb.PcptStrArray.Count; i++)
                {
                    string str = "n(";
                    str += DataPb.PcptStrArray[i];
                    str += ")";
                    labelStr.Add(str);
                }
            }
            // The table stays 0 by 0 only when NbPt is negative; with zero points a table with no
            // rows but the full width is created.
            data = new double[0, 0];
            if (totalRow >= 0)
            {
                data = new double[totalRow, totalCol];
                for (int j = 0; j < totalRow; j++)
                {
                    double v = Resultat.Get_V(j);
                    double d = Resultat.Get_Defaut(j);
                    data[j, 0] = v;
                    // For the concentration grandeur the stored default value is negated before it
                    // is shown.
                    data[j, 1] = DataPb.GrandeurDefaut == GRANDEUR.C ? -d : d;
                    if(gIsSigma)
                        data[j, 2] = Resultat.Get_gamma(j);
                    // k walks the output columns and k - jStart indexes the Resultat concentration
                    // series. The precipitate loop continues the same index, so precipitate i
                    // reads Get_C(NbEsp + i, j) multiplied by the total volume VBecher + v: 1e-3
                    // with 10 mL plus 5 mL added gives 0.015.
                    int k = gIsSigma ? 3 : 2;
                    int jStart = gIsSigma ? 3 : 2;
                    if (!CacheConcentration)
                    {
                        for (int i = 0; i < NbEsp; i++, k++)
                            data[j, k] = Resultat.Get_C(k - jStart, j);
                        double factor = VBecher + v;
                        for(int i = 0; i < DataPb.PcptStrArray.Count; i++,k++)
                            data[j, k] = Resultat.Get_C(k - jStart, j)*factor;
                    }
                }
            }
        }
        /// <summary>
        /// When the base preparation succeeds, the composition strings are rebuilt from the lists
        /// (they are what WriteXml writes) and the display flags are reset to 0; the method returns
        /// true even when the base returns false.
        /// </summary>
        public override bool PrepareToSave()
        {
            if (base.PrepareToSave())
            {
                CollectionBecherListe = GetCompileListe(RECIPIENT.BECHER);
                CollectionBuretteListe = GetCompileListe(RECIPIENT.BURETTE);
                CollectionAffichage = 0;
            }
            return true;
        }
        /// <summary>
        /// Effectue la simulation d'un paramètre demandé par l'utilisateur
        /// </summary>
        /// <param name="parameter">Grandeur que l'on veut tracer</param>
        /// <param name="especesListe">Liste des espèces sélectionnées</param>
        /// <param name="axe">Axe des ordonnées utilisé</param>
        private void traiteParameter(GRANDEUR parameter,List<DataCheck> especesListe, FLAG_AXE axe)
        {
            // Appends to Resultats.Series the curve or curves of one grandeur against added
            // volume. Cases that have both paths read ChimSolResult when useNasaqueux is set and
            // Resultat otherwise; PX, PC, LOGC, PCT and CONDUCTIVITE_CORRIGEE read Resultat only.
            // Only the species-based cases read especesListe, so PH, E, PX, the conductivity cases
            // and COLORIMETRIE accept null.
            switch (parameter)
            {
            // ordonnées
            case GRANDEUR.PH:
                // A pH curve gets a fixed 0 to 14 range on whichever y axis is targeted.
                if (axe == FLAG_AXE.YY)
                    Resultats.ImposeSurYY(0, 14);
                else
                    Resultats.ImposeSurY(0, 14);
                ADSerie pHSerie = new ADSerie()
                {
                    Name = DataPb.LabelDefaut,
                    FlagAxe = axe
                };
                // On this path points are read by column name from ChimSolResult.Data, so the "V"
                // and "pH" columns must both hold at least NbPt values.
                if (useNasaqueux)
                {
                    for (int i = 0; i < chimsolResult.NbPt; i++)
                        pHSerie.Add(chimsolResult.Data["V"][i], chimsolResult.Data["pH"][i]);
                }
                else
                {
                    for (int i = 0; i < Resultat.NbPt; i++)
                        pHSerie.Add(Resultat.Get_V(i), Resultat.Get_pH(i));
                }
                Resultats.Series.Add(pHSerie);
                break;
            case GRANDEUR.E:
                ADSerie ESerie = new ADSerie()
                {
                    Name = DataPb.LabelDefaut,
                    FlagAxe = axe
                };
                if (useNasaqueux)
                {
                    // Here the E column is optional; when it is absent, an empty series is still
                    // added under the default label.
                    if (chimsolResult.Data.ContainsKey("E"))
                    {
                        for (int i = 0; i < chimsolResult.NbPt; i++)
                            ESerie.Add(chimsolResult.Data["V"][i], chimsolResult.Data["E"][i]);
                    }
                }
                else
                {
                    for (int i = 0; i < Resultat.NbPt; i++)
                        ESerie.Add(Resultat.Get_V(i), Resultat.Get_E(i));
                }
                Resultats.Series.Add(ESerie);
                break;
            case GRANDEUR.N:
                // index advances for every entry, checked or not, so it always equals the entry's
                // position and selects the matching Resultat series. Amounts are scaled by 1000:
                // 2.5e-4 becomes 0.25.
                int index = 0;
                foreach (DataCheck dataCheck in especesListe)
                {
                    if (dataCheck.IsChecked)
                    {
                        string label = "n(" + dataCheck.Label + ")";
                        ADSerie serie = new ADSerie()
                        {
                            Name = label,
                            FlagAxe = axe
                        };
                        // On this path the check box label doubles as the column key in
                        // ChimSolResult.Data, so every checked label must exist there.
                        if (useNasaqueux)
                        {
                            for (int i = 0; i < chimsolResult.NbPt; i++)
                                serie.Add(chimsolResult.Data["V"][i], chimsolResult.Data[dataCheck.Label][i] * 1000.0);
                        }
                        else
                        {
                            for (int i = 0; i < Resultat.NbPt; i++)
                                serie.Add(Resultat.Get_V(i), 1000.0 * Resultat.Get_n(index, i));
                        }
                        Resultats.Series.Add(serie);
                    }
                    index++;

                }
                break;
            case GRANDEUR.C:
                int index6 = 0;
                foreach (DataCheck dataCheck in especesListe)
                {
                    if (dataCheck.IsChecked)
                    {
                        string label = "[" + dataCheck.Label + "]";
                        ADSerie serie = new ADSerie()
                        {
                            Name = label,
                            FlagAxe = axe
                        };
                        if (useNasaqueux)
                        {
                            for (int i = 0; i < chimsolResult.NbPt; i++)
                            {
                                // The ChimSolResult value is divided by the total volume VBecher +
                                // v and scaled by 1e6: 1e-3 with 10 mL plus 10 mL added gives 50,
                                // matching the mmol/L label, whereas the classic values are only
                                // multiplied by 1000.
                                double v = chimsolResult.Data["V"][i];
                                serie.Add(v, chimsolResult.Data[dataCheck.Label][i] * 1000000.0 / (VBecher + v));
                            }
                        }
                        else
                        {
                            for (int i = 0; i < Resultat.NbPt; i++)
                                serie.Add(Resultat.Get_V(i), 1000.0 * Resultat.Get_C(index6, i));
                        }
                        Resultats.Series.Add(serie);
                    }
                    index6++;
                }
                break;
            case GRANDEUR.PX:
                // The axis runs from minus the largest PX value, found by GetMaxByGrandeur, up to
                // 0, and each point is the negated pH, so pH 3 is drawn at -3.
                double maxY = 0.0;
                int indiceMax = 0;
                double minY = -Resultat.GetMaxByGrandeur(GRANDEUR.PX, ref indiceMax, false);
                if (axe == FLAG_AXE.YY)
                    Resultats.ImposeSurYY(minY, maxY);
                else
                    Resultats.ImposeSurY(minY, maxY);
                ADSerie logSerie = new ADSerie()
                {
                    Name = DataPb.LabelDefaut,
                    FlagAxe = axe
                };
                for (int i = 0; i < Resultat.NbPt; i++)
                    logSerie.Add(Resultat.Get_V(i), -Resultat.Get_pH(i));
                Resultats.Series.Add(logSerie);
                break;
            case GRANDEUR.PC:
            case GRANDEUR.LOGC:
                int index3 = 0;
                foreach (DataCheck dataCheck in especesListe)
                {
                    if (dataCheck.IsChecked)
                    {
                        string label = dataCheck.Label;
                        ADSerie serie = new ADSerie()
                        {
                            Name = label,
                            FlagAxe = axe
                        };
                        for (int i = 0; i < Resultat.NbPt; i++)
                        {
                            double c = Resultat.Get_C(index3, i);
                            // Non-positive concentrations are skipped because their logarithm is
                            // undefined; c = 1e-3 gives -3 for LOGC and 3 for PC.
                            if (c > 0.0)
                                serie.Add(Resultat.Get_V(i), parameter == GRANDEUR.LOGC ? Math.Log10(c) : -Math.Log10(c));
                        }
                        Resultats.Series.Add(serie);
                    }
                    index3++;
                }
                break;
            case GRANDEUR.PCT:
                if (axe == FLAG_AXE.YY)
                    Resultats.ImposeSurYY(0, 100);
                else
                    Resultats.ImposeSurY(0, 100);
                foreach (DataCheck dataCheck in especesListe)
                {
                    if (dataCheck.IsChecked)
                    {
                        // Each checked entry describes one family: its label holds the member
                        // names separated by '/', and its Info holds, as a List<int>, their
                        // indices in the Resultat amount series. The label needs at least as many
                        // names as there are indices.
                        string[] sp_tok = dataCheck.Label.Split('/');
                        List<int> indiceList = dataCheck.Info as List<int>;
                        List<PointCollection> pCollectionList = new List<PointCollection>();
                        foreach (int idc in indiceList)
                        {
                            PointCollection pcollection = new PointCollection();
                            for (int i = 0; i < Resultat.NbPt; i++)
                            {
                                pcollection.Add(new Point(Resultat.Get_V(i), Resultat.Get_n(idc, i)));
                            }

                            pCollectionList.Add(pcollection);
                        }
                        // At each point every member's share is 100 * n divided by the family's
                        // summed amounts: 3e-4 and 1e-4 give 75 % and 25 %. A point where every
                        // amount is zero gives 0/0, which is NaN in double arithmetic.
                        List<double> totalCollection = new List<double>();
                        for (int i = 0; i < Resultat.NbPt; i++)
                        {
                            double sum = 0;
                            foreach (PointCollection pcollection in pCollectionList)
                            {
                                sum += pcollection[i].Y;
                            }
                            totalCollection.Add(sum);
                        }
                        int j = 0;
                        foreach (PointCollection pcollection in pCollectionList)
                        {
                            ADSerie serie = new ADSerie()
                            {
                                Name = "%(" + sp_tok[j] + ")",
                                FlagAxe = axe
                            };
                            for (int i = 0; i < Resultat.NbPt; i++)
                            {
                                serie.Add(Resultat.Get_V(i), 100.0 * pcollection[i].Y / totalCollection[i]);
                            }
                            j++;
                            Resultats.Series.Add(serie);
                        }
                    }
                }
                break;
            case GRANDEUR.CONDUCTIVITE:
                string serieName = "Conductivité";
                ADSerie aSerieConductivite = new ADSerie()
                {
                    Name = serieName,
                    FlagAxe = axe
                };
                if (useNasaqueux)
                {
                    for (int i = 0; i < chimsolResult.NbPt; i++)
                        aSerieConductivite.Add(chimsolResult.Data["V"][i], chimsolResult.Data["conductivite"][i]);
                }
                else
                {
                    for (int i = 0; i < Resultat.NbPt; i++)
                        aSerieConductivite.Add(Resultat.Get_V(i), Resultat.Get_gamma(i));
                }
                Resultats.Series.Add(aSerieConductivite);
                break;
            case GRANDEUR.CONDUCTIVITE_CORRIGEE:
                string serieName2 = "Conductivité";
                ADSerie aSerieConductivite2 = new ADSerie()
                {
                    Name = serieName2,
                    FlagAxe = axe
                };
                // Corrected conductivity is read from Resultat only, through Get_gammaC with its
                // flag set to true.
                for (int i = 0; i < Resultat.NbPt; i++)
                    aSerieConductivite2.Add(Resultat.Get_V(i), Resultat.Get_gammaC(i, true));
                Resultats.Series.Add(aSerieConductivite2);
                break;
            case GRANDEUR.COLORIMETRIE:
                // Colour mode fixes x to the burette range and y to 0 to 10, hides the y axis and
                // adds a pH series flagged NONTRACE instead of a drawn line.
                Resultats.ImposeSurX(0, VBurette);
                if (axe == FLAG_AXE.YY)
                    Resultats.ImposeSurYY(0, 10);
                else
                    Resultats.ImposeSurY(0, 10);
                Resultats.TraceAxeY = false;
                ADSerie couleurSerie = new ADSerie()
                {
                    Name = "couleur",
                    FlagTrace = FLAG_TRACE.NONTRACE,
                    FlagAxe = axe
                };
                if (useNasaqueux)
                {
                    for (int i = 0; i < chimsolResult.NbPt; i++)
                        couleurSerie.Add(chimsolResult.Data["V"][i], chimsolResult.Data["pH"][i]);
                }
                else
                {
                    for (int i = 0; i < Resultat.NbPt; i++)
                        couleurSerie.Add(Resultat.Get_V(i), Resultat.Get_pH(i));
                }
                Resultats.Series.Add(couleurSerie);
                break;
            }
        }

        /// <summary>
        /// Effectue la simulation d'une fonction demandée par l'utilisateur
        /// </summary>
        /// <param name="parameter">Grandeur que l'on veut tracer</param>
        /// <param name="fonction">Expression de la fonction à tracer</param>
        /// <param name="especesListe">Liste des espèces utilisables dans la fonction</param>
        /// <param name="axe">Axe des ordonnées utilisé</param>
        private void traiteParameter(GRANDEUR parameter,string fonction,StringCollection especesListe, FLAG_AXE axe)
        {
            switch (parameter)
            {
            case GRANDEUR.PERSO:
                // Commas become dots before evaluation. Each call builds a new engine with V0 set
                // to the beaker volume; then, point by point, only the variables whose names occur
                // in the text are set: pH, G (conductivity), V, and C1, C2, ... for the species in
                // list order. Matching is by substring, so an expression using V0 also sets V.
                fonction = fonction.Replace(",", ".");
                calculateur = new CalcEngine.CalcEngine();
                calculateur.Variables["V0"] = VBecher;
                ADSerie functionSerie = new ADSerie()
                {
                    Name = "Fonction",
                    FlagAxe = axe
                };
                for (int i = 0; i < Resultat.NbPt; i++)
                {
                    if (fonction.Contains("pH"))
                        calculateur.Variables["pH"] = Resultat.Get_pH(i);
                    if (fonction.Contains("G"))
                        calculateur.Variables["G"] = Resultat.Get_gamma(i);
                    if (fonction.Contains("V"))
                        calculateur.Variables["V"] = Resultat.Get_V(i);
                    for (int j = 0; j < especesListe.Count; j++)
                    {
                        string fName = "C" + (j + 1).ToString();
                        if (fonction.Contains(fName))
                            calculateur.Variables[fName] = Resultat.Get_C(j, i);
                    }
                    // A point whose evaluation throws or gives a non-double is left out of the
                    // series instead of aborting the whole curve.
                    try
                    {
                        object obj = calculateur.Evaluate(fonction);
                        if (obj is double)
                            functionSerie.Add(Resultat.Get_V(i), (double)obj);
                    }
                    catch
                    {
                    }
                }
                Resultats.Series.Add(functionSerie);
                break;
            }
        }
        #region Analyseur
        /// <summary>
        /// Analyse le dosage
        /// </summary>
        /// <param name="fRedox">Vrai si le dosage est redox, dosage acide-base sinon</param>
        /// <param name="quantites">Quantités des espèces en retour</param>
        /// <param name="reactions">Réactions en retour</param>
        /// <returns>Statut retour</returns>
        public int Analyse(bool fRedox,ref List<QuantiteEspeceAq> quantites, ref List<ReactionAqEntry> reactions)
        {
            // Runs only the set-up half of the other solver path. TypeDosage is set from fRedox,
            // ConstantesNasa is rebuilt, and simulerNasa is called with onlyForInitialisation
            // true, which hands quantites and reactions by ref to NasaqueuxSolver.Initialise and
            // skips Titrage, so the returned status is 0.
            TypeDosage = fRedox ? TypeDosage.REDOX : TypeDosage.NOTREDOX;
            ConstantesNasa.Initialise(BecherListe, BuretteListe, true);
            return simulerNasa(VBecher, VBurette, BecherListe, BuretteListe, true,ref quantites, ref reactions,SelectionEspeceListe);
        }
        #endregion
        /// <summary>
        /// Effectue la simulation d'un dosage
        /// </summary>
        /// <returns>erreur</returns>
        public override Tuple<bool,string> Simuler()
        {
            // Runs a full simulation, then builds the default graph. The classic path maps REDOX
            // to REDOXSEUL and every other type to AUTOMATIQUE; both paths rebuild their constant
            // set from the current lists before solving.
            List<QuantiteEspeceAq> quantites = new List<QuantiteEspeceAq>();
            List<ReactionAqEntry> reactions = new List<ReactionAqEntry>();
            if (useNasaqueux)
            {
                ConstantesNasa.Initialise(BecherListe, BuretteListe, true);
                simulerNasa(VBecher, VBurette, BecherListe, BuretteListe, false,ref quantites, ref reactions,SelectionEspeceListe);
            }
            else
            {
                Constantes.Initialise(BecherListe, BuretteListe, true);
                simuler(TypeDosage == TypeDosage.REDOX ? DOSAGE.REDOXSEUL : DOSAGE.AUTOMATIQUE, VBecher, VBurette, BecherListe, BuretteListe, false);
            }
            BuretteListe.Volume = VBurette; // VBurette a pu changer durant la phase de calcul
            Resultats.Titre = TitreGraphe;
            // The series are cleared before the null check, so a failed run leaves an empty graph.
            Resultats.Series.Clear();
            if (Resultat == null)
            {
                return new Tuple<bool, string>(false, "Erreur dans les calculs");
            }
            // pH and E keep their own curves; any other default grandeur is drawn through the PX
            // case, while GrandeurY is recorded as LOGC with the default label.
            switch (DataPb.GrandeurDefaut)
            {
            case GRANDEUR.PH:
                // The three-argument overload is chosen for the null argument, and these cases
                // never read the species list.
                traiteParameter(GRANDEUR.PH,null,FLAG_AXE.Y);
                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.PH, "");
                break;
            case GRANDEUR.E:
                traiteParameter(GRANDEUR.E, null, FLAG_AXE.Y);
                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.E, "");
                break;
            default:
                traiteParameter(GRANDEUR.PX, null, FLAG_AXE.Y);
                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LOGC, DataPb.LabelDefaut);
                break;
            }
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.V, "");
            return new Tuple<bool, string>(true, "");
        }
        public Tuple<bool,string> Simuler(GRANDEUR grandeur, System.Collections.Generic.List<DataCheck> especesListe, FLAG_AXE axe)
        {
            // Redraws one axis. The axis is cleared and, for the main y axis, the imposed ranges
            // and the visible y axis are reset before traiteParameter, so any range it imposes
            // survives; for YY only its own imposed flag is reset.
            if (Resultat == null)
            {
                return new Tuple<bool, string>(false, "Erreur dans les calculs");
            }
            Resultats.Effacer(axe);
            if (axe == FLAG_AXE.Y)
            { 
                Resultats.ImposeX = Resultats.ImposeY = false;
                Resultats.TraceAxeY = true;
            }
            else
                Resultats.ImposeYY = false;
            traiteParameter(grandeur, especesListe, axe);
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.V, "");
            // The name stored with the grandeur is the species label only when exactly one entry
            // is checked; zero or several checked entries give an empty name.
            string fonctionName = "";
            int selectedCount = 0;
            foreach (DataCheck dataCheck in especesListe)
            {
                if (dataCheck.IsChecked)
                {
                    selectedCount++;
                    fonctionName = dataCheck.Label;
                }
            }
            if (selectedCount != 1)
                fonctionName = "";
            if (axe == FLAG_AXE.Y)
                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(grandeur, fonctionName);
            else
                Resultats.GrandeurYY = new Tuple<GRANDEUR, string>(grandeur, fonctionName);
            return new Tuple<bool, string>(true, "");
        }
        public Tuple<bool, string> Simuler(GRANDEUR grandeur, string fonction, string fonctionName, StringCollection especesListe, FLAG_AXE axe)
        {
            if (Resultat == null)
            {
                return new Tuple<bool, string>(false, "Erreur dans les calculs");
            }
            Resultats.Effacer(axe);
            // A user formula resets all three imposed ranges and shows the y axis, whichever axis
            // it targets.
            Resultats.ImposeX = Resultats.ImposeY = Resultats.ImposeYY = false;
            Resultats.TraceAxeY = true;
            traiteParameter(grandeur, fonction,especesListe, axe);
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.V, "");
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(grandeur, fonctionName);
            return new Tuple<bool, string>(true, "");
        }
        protected string labelGrandeur(GRANDEUR grandeur)
        {
            // Grandeurs outside the four handled cases get "?".
            string label = "?";
            switch (grandeur)
            {
                case GRANDEUR.PH:
                    label = "pH";
                    break;
                case GRANDEUR.CONDUCTIVITE:
                    label = "<[symbol]s/> (mS.m<[up]-1/>)";
                    break;
                case GRANDEUR.N:
                    label = "n (mmol)";
                    break;
                case GRANDEUR.C:
                    label = "C (mmol/L)";
                    break;
            }
            return label;
        }

        /// <summary>
        /// Donne au problème les constantes et pH, vo1 valeur initial du volume, les niveaux global et les pcptlists
        /// </summary>
        /// <param name="pileListe">Liste des protons échangés dans chaque demi-pile</param>
        /// <param name="lesConstantes">Liste des constantes de la pile</param>
        /// <param name="aV0">Volume maximum de la pile (en mL)</param>
        public void IPbPile(SelectionListe pileListe, Constantes lesConstantes, double aV0)
        {
            // Prepares DataPb for a cell rather than a titration and records its constant count
            // and volume in NbConst and VBecher.
            DataPb.InitialisePile(pileListe, lesConstantes, aV0);
            NbConst = DataPb.NbConst;
            VBecher = aV0;
        }
       
        /// <summary>
        /// Calcul de la Pile
        /// </summary>
        /// <param name="aResultat">Résultats</param>
        /// <returns>Statut actuel</returns>
        public int CalculPile(Resultat aResultat)
        {
            return -3;
        }

        /// <summary>
        /// Effectue la simulation d'un dosage
        /// </summary>
        /// <param name="typeDosage">Type de dosage (dosage acide base ou redox)</param>
        /// <param name="aV0">Volume initial de la solution dans le bécher (en mL)</param>
        /// <param name="aVmax">Volume maximal qu'il est possible d'ajouter au bécher (en mL)</param>
        /// <returns>statut</returns>
        private int simuler(DOSAGE typeDosage, double aV0, double aVmax, SelectionListe aBecherListe, SelectionListe aBuretteListe,bool onlyForInitialisation)
        {
            // Classic run in fixed order: store the volumes and lists, expand the beaker list to
            // aV0 and the burette list with 0, build DataPb for the mode, then read counts,
            // initial amounts and matrices from it for the solver. With onlyForInitialisation only
            // the set-up is done. Only the ACIDEBASE case and the REDOXSEUL case with FlagRedox
            // set the status; every other case returns 0.
            int retour = 0;

            GrandeurSimulation2 = typeDosage;
            this.VBecher = aV0;
            this.VBurette = aVmax;
            this.BecherListe = aBecherListe;
            this.BuretteListe = aBuretteListe;
            BecherListe.Expand(aV0);
            BuretteListe.Expand(0.0);
            switch (GrandeurSimulation2)
            {
                case DOSAGE.ACIDEBASE:
                    DataPb.InitialisePourAcide(BecherListe, BuretteListe, Constantes, VBecher);
                    break;
                case DOSAGE.REDOXSEUL:
                    DataPb.InitialisePourRedox(BecherListe, BuretteListe, Constantes, VBecher);
                    break;
                default:
                    // AUTOMATIQUE and any other mode use the general initialisation, which alone
                    // receives the imposed-pH flag.
                    DataPb.Initialise(BecherListe, BuretteListe, Constantes, VBecher, FlagImposePH);
                    break;
            }

            NbConst = DataPb.NbConst;
            int nbEspece_pb = DataPb.NbEspecePb;
            int nbCplx_pb = DataPb.NbCplxPb;
            int nbPcpt_pb = DataPb.NbPcptPb;
            double[] listeBecher_pb = DataPb.GetNbecher();
            // Beaker values are scaled by 1000 / VBecher before the solver runs: with VBecher 10,
            // 0.001 becomes 0.1. Burette values are passed unscaled.
            for (int i = 0; i < listeBecher_pb.Count(); i++)
                listeBecher_pb[i] *= 1000.0 / VBecher;
            double[] listeBurette_pb = DataPb.GetNburette();
            // MiseAJour receives the current resultat and volume before any solver call fills it.
            DataPb.MiseAJour(resultat, VBecher);
            double[] beta = DataPb.GetBeta();
            double[,] s = DataPb.GetS();
            double[] ks = DataPb.GetKs();
            double[,] sp = DataPb.GetSP();
            // In automatic mode GroupeEspecesListe gets one comma-terminated row of integer
            // coefficients per species (a unit row), per complex (column i of s) and per
            // precipitate (column i of sp). With three species the first rows are "1,0,0,",
            // "0,1,0," and "0,0,1,"; a complex whose s column is 1, 2, 0 adds "1,2,0,". The (int)
            // casts truncate any fractional coefficient.
            if (GrandeurSimulation2 == DOSAGE.AUTOMATIQUE)
            {
                DataPb.GroupeEspecesListe.Clear();
                for (int i = 0; i < nbEspece_pb; i++)
                {
                    string groupeEspeces = "";
                    for (int j = 0; j < nbEspece_pb; j++)
                    {
                        groupeEspeces += i == j ? "1" : "0";
                        groupeEspeces += ",";
                    }
                    DataPb.GroupeEspecesListe.Add(groupeEspeces);
                }
                for (int i = 0; i < nbCplx_pb; i++)
                {
                    string groupeEspeces = "";
                    for (int j = 0; j < nbEspece_pb; j++)
                    {
                        groupeEspeces += ((int)s[j,i]).ToString();
                        groupeEspeces += ",";
                    }
                    DataPb.GroupeEspecesListe.Add(groupeEspeces);
                }
                for (int i = 0; i < nbPcpt_pb; i++)
                {
                    string groupeEspeces = "";
                    for (int j = 0; j < nbEspece_pb; j++)
                    {
                        groupeEspeces += ((int)sp[j, i]).ToString();
                        groupeEspeces += ",";
                    }
                    DataPb.GroupeEspecesListe.Add(groupeEspeces);
                }
            }
            DOSAGE grandeur = DataPb.GrandeurDosage;
            if (!onlyForInitialisation)
            {
                switch (GrandeurSimulation2)
                {
                    case DOSAGE.ACIDEBASE:
                        PbAcide pbAcide = new PbAcide(nbEspece_pb);
                        pbAcide.Initialise(VBecher, VBurette, 0, listeBecher_pb, listeBurette_pb, DataPb.EspecePbListe);
                        retour = pbAcide.Calcul(ref resultat, this);
                        break;
                    case DOSAGE.REDOXSEUL:
                        // Without FlagRedox no redox calculation runs and the status stays 0.
                        if (DataPb.FlagRedox)
                        {
                            PbRedox pbRedox = new PbRedox();
                            pbRedox.Initialise(VBecher, listeBecher_pb, listeBurette_pb, beta, s, ks, sp, nbEspece_pb, nbCplx_pb, nbPcpt_pb,
                                DataPb.FlagAcide, FlagImposePH, PHImpose, (int)RESULTAT.E_de_V);
                            retour = pbRedox.Calcul(VBurette, ref resultat, this);
                        }
                        break;
                    default:
                        // The general solver runs only when there is at least one complex or
                        // precipitate; otherwise no calculation runs.
                        if (nbPcpt_pb > 0 || nbCplx_pb > 0)
                        {
                            PbCplxPcpt probleme = new PbCplxPcpt();
                            // Appel à l'initialisation du problème
                            probleme.Initialise(VBecher,listeBecher_pb, listeBurette_pb, beta, s, ks, sp, nbEspece_pb, nbCplx_pb, nbPcpt_pb, DataPb.FlagAcide, FlagImposePH, PHImpose, DataPb.IndiceDefaut);
                            List<double> spectre = new List<double>();
                            // Appel à la fonction de calcul
                            probleme.Calcul(VBurette, this, true,ref resultat,ref spectre, FlagImposePH, PHImpose);
                        }
                        break;
                }
            }
            return retour;
        }

        /// <summary>
        /// Effectue la simulation d'un dosage
        /// </summary>
        /// <param name="aV0">Volume initial de la solution dans le bécher (en mL)</param>
        /// <param name="aVmax">Volume maximal qu'il est possible d'ajouter au bécher (en mL)</param>
        /// <returns>statut</returns>
        private int simulerNasa(double aV0, double aVmax, SelectionListe aBecherListe, SelectionListe aBuretteListe,bool onlyForInitialisation, 
            ref List<QuantiteEspeceAq> quantites, ref List<ReactionAqEntry> reactions,
            List<DataCheck> selectionEspeceListe)
        {
            // Same set-up sequence as simuler, but always through DataPbNasa.Initialise and
            // ConstantesNasa, and the group rows are built on every run, not only in automatic
            // mode.
            int retour = 0;

            this.VBecher = aV0;
            this.VBurette = aVmax;
            this.BecherListe = aBecherListe;
            this.BuretteListe = aBuretteListe;
            BecherListe.Expand(aV0);
            BuretteListe.Expand(0.0);

            DataPbNasa.Initialise(BecherListe, BuretteListe, ConstantesNasa, VBecher, FlagImposePH);

            NbConst = DataPbNasa.NbConst;
            int nbEspece_pb = DataPbNasa.NbEspecePb;
            int nbCplx_pb = DataPbNasa.NbCplxPb;
            int nbPcpt_pb = DataPbNasa.NbPcptPb;
            double[] listeBecher_pb = DataPbNasa.GetNbecher();
            // The same 1000 / VBecher scaling as the classic path is applied to the beaker values
            // only.
            for (int i = 0; i < listeBecher_pb.Count(); i++)
                listeBecher_pb[i] *= 1000.0 / VBecher;
            double[] listeBurette_pb = DataPbNasa.GetNburette();
            DataPbNasa.MiseAJour(resultat, VBecher);
            double[,] s = DataPbNasa.GetS();
            double[,] sp = DataPbNasa.GetSP();
            DataPbNasa.GroupeEspecesListe.Clear();
            for (int i = 0; i < nbEspece_pb; i++)
            {
                string groupeEspeces = "";
                for (int j = 0; j < nbEspece_pb; j++)
                {
                    groupeEspeces += i == j ? "1" : "0";
                    groupeEspeces += ",";
                }
                DataPbNasa.GroupeEspecesListe.Add(groupeEspeces);
            }
            for (int i = 0; i < nbCplx_pb; i++)
            {
                string groupeEspeces = "";
                for (int j = 0; j < nbEspece_pb; j++)
                {
                    groupeEspeces += ((int)s[j,i]).ToString();
                    groupeEspeces += ",";
                }
                DataPbNasa.GroupeEspecesListe.Add(groupeEspeces);
            }
            for (int i = 0; i < nbPcpt_pb; i++)
            {
                string groupeEspeces = "";
                for (int j = 0; j < nbEspece_pb; j++)
                {
                    groupeEspeces += ((int)sp[j,i]).ToString();
                    groupeEspeces += ",";
                }
                DataPbNasa.GroupeEspecesListe.Add(groupeEspeces);
            }
            // Checked species labels are gathered only for a full run; for Analyse an empty
            // collection goes to the solver.
            StringCollection goodEspeces = new StringCollection();
            if (!onlyForInitialisation)
            {
                foreach (DataCheck dataCheck in selectionEspeceListe)
                {
                    if (dataCheck.IsChecked)
                        goodEspeces.Add(dataCheck.Label);
                }
            }
            
            // A new solver replaces nasa on each call. On a full run Titrage fills chimsolResult
            // by ref, and its success flag becomes status 1, failure 0.
            nasa = new NasaqueuxSolver();
            nasa.Initialise(TypeDosage,VBecher,listeBecher_pb, listeBurette_pb,DataPbNasa,ConstantesNasa, ref quantites, ref reactions, goodEspeces);

            if (!onlyForInitialisation)
            {
                retour = nasa.Titrage(VBurette, this, ref chimsolResult).Item1 ? 1 : 0;
            }
            return retour;
        }
        public string GetEspeceName(int indice)
        {
            // Out-of-range indices, including negative ones, give an empty string; the bound comes
            // from NbEsp while the name always comes from DataPb.EspeceListe.
            if (indice < 0 || indice >= NbEsp)
                return "";
            return DataPb.EspeceListe[indice];
        }

        /// <summary>
        /// Calcul de la distribution discrète des espèces dans la solution
        /// </summary>
        /// <param name="data">Liste des abscisses pour lesquelles on veut connaître la distribution des espèces (en mL)</param>
        /// <returns>Statut courant</returns>
        public int CalculDiscret(ref StringCollection data)
        {
            // Recomputes the general complex/precipitate problem into resultat from the current
            // DataPb, with beaker values scaled by 1000 / VBecher as in simuler; ACIDEBASE and
            // REDOXSEUL skip the computation. The given abscissas are only copied into
            // DataDiscret, data itself is left unchanged, and the status is always 0.
            int retour = 0;
            double[] listeBecher_pb = DataPb.GetNbecher();
            for (int i = 0; i < listeBecher_pb.Count(); i++)
                listeBecher_pb[i] *= 1000.0 / VBecher;
            double[] listeBurette_pb = DataPb.GetNburette();
            switch (GrandeurSimulation2)
            {
                case DOSAGE.ACIDEBASE:
                case DOSAGE.REDOXSEUL:
                    break;
                default:
                    int nbEspece_pb = DataPb.NbEspecePb;
                    int nbCplx_pb = DataPb.NbCplxPb;
                    int nbPcpt_pb = DataPb.NbPcptPb;
                    double[] beta = DataPb.GetBeta();
                    double[,] s = DataPb.GetS();
                    double[] ks = DataPb.GetKs();
                    double[,] sp = DataPb.GetSP();
                    PbCplxPcpt probleme = new PbCplxPcpt();
                    // Appel à l'initialisation du problème
                    probleme.Initialise(VBecher, listeBecher_pb, listeBurette_pb, beta, s, ks, sp, nbEspece_pb, nbCplx_pb, nbPcpt_pb, DataPb.FlagAcide, FlagImposePH, PHImpose, DataPb.IndiceDefaut);
                    List<double> spectre = new List<double>();
                    // Appel à la fonction de calcul
                    probleme.Calcul(VBurette, this, true,ref resultat,ref spectre, FlagImposePH, PHImpose);
                    break;
            }

            DataDiscret = new StringCollection();
            foreach (string s in data)
                DataDiscret.Add(s);
            return retour;
        }
        #endregion
        #region IXMLSerializable
        public void GetListes(out StringCollection especeListe, out StringCollection groupeEspecesListe, out StringCollection pcptListe)
        {
            // Starts from DataPb's lists; when the other path is active and a solver exists,
            // species and precipitate names are replaced from its quantities, while
            // groupeEspecesListe stays DataPb's.
            DataPb.GetListes(out especeListe, out groupeEspecesListe, out pcptListe);
            if (useNasaqueux && nasa!=null)
            {
                especeListe = new StringCollection();
                pcptListe = new StringCollection(); 
                foreach(QuantiteEspeceAq quantite in nasa.Quantites)
                {
                    // Dissolved quantities go to especeListe, solid and gaseous ones to pcptListe,
                    // and quantities in any other state are left out of both.
                    if (quantite.Etat == ETAT.SOLUTION)
                        especeListe.Add(quantite.Espece);
                    if(quantite.Etat == ETAT.SOLIDE || quantite.Etat == ETAT.GAZ)
                        pcptListe.Add(quantite.Espece);
                }
            }
        }
        public void GetListes(out StringCollection grandeurListe,out StringCollection variableListe,out StringCollection uniteListe,out List<GRANDEUR> typeListe,out List<double> valeurOrigine)
        {

            // Fills parallel lists (label, unit, type, starting value), entry for entry, in the
            // order that Substitue decodes: beaker initial concentrations unless hidden outside
            // professor mode, burette concentrations always, then, when not hidden, the constants
            // of the current mode. grandeurListe is returned empty.
            int totalNbEsp = NbEsp;
            grandeurListe = new StringCollection();
            variableListe = new StringCollection();
            uniteListe = new StringCollection();
            typeListe = new List<GRANDEUR>();
            valeurOrigine = new List<double>();
            if (!CacheConcentration || Global.Mode == MODE.PROF)
            {
                for (int i = 0; i < BecherListe.Count; i++)
                {
                    // The "]0" suffix marks initial beaker concentrations and "]t" marks titrant
                    // concentrations; both are read at GetC(i, 0).
                    variableListe.Add("[" + BecherListe.GetFormule(i) + "]0");
                    uniteListe.Add("mol/L");
                    typeListe.Add(GRANDEUR.C);
                    valeurOrigine.Add(BecherListe.GetC(i, 0));
                }
            }
            for (int i = 0; i < BuretteListe.Count; i++)
            {
                variableListe.Add("[" + BuretteListe.GetFormule(i) + "]t");
                uniteListe.Add("mol/L");
                typeListe.Add(GRANDEUR.C);
                valeurOrigine.Add(BuretteListe.GetC(i, 0));
            }
            if (!CacheConstante || Global.Mode == MODE.PROF)
            {
                switch (GrandeurSimulation2)
                {
                    case DOSAGE.AUTOMATIQUE:
                        // Each defined acid contributes nbH pKa entries from the most protonated
                        // pair down: with nbH 2 these are pKa(GetFormule(2)/GetFormule(1)) valued
                        // GetPKa(0), then pKa(GetFormule(1)/GetFormule(0)) valued GetPKa(1).
                        for (int n = 0; n < this.Constantes.NbConstantesAcide; n++)
                        {
                            int nbH;
                            bool isDefined;
                            string formule;
                            double pKa1, pKa2, pKa3, pKa4;
                            this.Constantes.GetConstanteAcide(n, out nbH, out formule, out pKa1, out pKa2, out pKa3, out pKa4, out isDefined);
                            if (isDefined)
                            {
                                Espece sp = this.Constantes.EspeceListe[n];
                                for (int j = 0; j < nbH; j++)
                                {
                                    string pKaString = "pKa(";
                                    pKaString += sp.GetFormule(nbH - j);
                                    pKaString += "/";
                                    pKaString += sp.GetFormule(nbH - j - 1);
                                    pKaString += ")";
                                    variableListe.Add(pKaString);
                                    uniteListe.Add("");
                                    typeListe.Add(GRANDEUR.K);
                                    valeurOrigine.Add(sp.GetPKa(j));
                                }
                            }
                        }
                        for (int n = 0; n < this.Constantes.NbConstantesCplx; n++)
                        {
                            Cplx cplx = this.Constantes.CplxListe[n];
                            // Only complex steps with a non-zero log beta and their auto flag set
                            // are listed, and only precipitates with a non-zero pKs and AutoPcpt;
                            // Substitue applies the same tests in automatic mode to count
                            // positions.
                            for (int j = 0; j < ChimSolUtil.NBCPLXMAX; j++)
                            {
                                if (cplx.GetLogBeta(j) != 0.0 && cplx.GetAutoCplx(j))
                                {
                                    string str = "log B(";
                                    str += cplx.GetFormuleCplx(j + 1);
                                    str += ")";
                                    variableListe.Add(str);
                                    uniteListe.Add("");
                                    typeListe.Add(GRANDEUR.K);
                                    valeurOrigine.Add(cplx.GetLogBeta(j));
                                }
                            }
                        }
                        for (int n = 0; n < this.Constantes.CplxListe.Count; n++)
                        {
                            Cplx cplx = this.Constantes.CplxListe[n];
                            if (cplx.PKs != 0.0 && cplx.AutoPcpt)
                            {
                                string pKaString = "pKs(";
                                pKaString += cplx.GetFormulePcpt();
                                pKaString += ")";
                                variableListe.Add(pKaString);
                                uniteListe.Add("");
                                typeListe.Add(GRANDEUR.K);
                                valeurOrigine.Add(cplx.PKs);
                            }
                        }
                        break;
                    case DOSAGE.ACIDEBASE:
                        // In acid-base mode the listing starts at the second entry of
                        // DataPb.EspecePbListe.
                        for (int n = 1; n < this.DataPb.EspecePbListe.Count; n++)
                        {
                            EspecePb sp = this.DataPb.EspecePbListe[n];
                            for (int j = 0; j < sp.NbH_max; j++)
                            {
                                string pKaString = "pKa(";
                                pKaString += sp.GetFormule(sp.NbH_max - j);
                                pKaString += "/";
                                pKaString += sp.GetFormule(sp.NbH_max - j - 1);
                                pKaString += ")";
                                variableListe.Add(pKaString);
                                uniteListe.Add("");
                                typeListe.Add(GRANDEUR.K);
                                valeurOrigine.Add(sp.GetPKa(j));
                            }
                        }
                        break;
                    case DOSAGE.REDOXSEUL:
                        // In redox mode each equation gives one standard potential, in volts.
                        for (int n = 0; n < this.DataPb.EquationRedoxListe.Count; n++)
                        {
                            string pKaString = "E(";
                            pKaString += this.DataPb.EquationRedoxListe[n].FormuleOx;
                            pKaString += "/";
                            pKaString += this.DataPb.EquationRedoxListe[n].FormuleRed;
                            pKaString += ")";
                            variableListe.Add(pKaString);
                            uniteListe.Add("V");
                            typeListe.Add(GRANDEUR.K);
                            valeurOrigine.Add(this.DataPb.EquationRedoxListe[n].E0);
                        }
                        break;
                }
            }
        }
        public void Substitue(int indiceVariable, double valeur)
        {
            // Writes one value back by its index in the second GetListes overload. Indices below
            // indice are beaker concentrations (none when hidden outside professor mode), the next
            // BuretteListe.Count are burette concentrations, and the rest count constants from 0.
            // Example: with 2 beaker and 1 burette species shown, 0 and 1 set the beaker, 2 sets
            // the burette, and 5 is constant number 2.
            int indiceMin = 0;
            int indice = indiceMin;
            if (!CacheConcentration || Global.Mode == MODE.PROF)
                indice +=  BecherListe.Count;
            int indiceMax = indice + BuretteListe.Count;
            if (indiceMin <= indiceVariable && indiceVariable < indice)
            {
                if (!CacheConcentration || Global.Mode == MODE.PROF)
                {
                    BecherListe.SetQuantite(indiceVariable, UNITE.CONCENTRATION_MOLAIRE, valeur);
                }
            }
            else if (indice <= indiceVariable && indiceVariable < indiceMax)
            {
                BuretteListe.SetQuantite(indiceVariable - indice, UNITE.CONCENTRATION_MOLAIRE, valeur);
            }
            else
            {
                if (!CacheConstante || Global.Mode == MODE.PROF)
                {
                    // A negative index reaches this branch with a negative i and matches no
                    // constant, so nothing changes.
                    int i = indiceVariable - indiceMax;
                    switch (GrandeurSimulation2)
                    {
                        case DOSAGE.AUTOMATIQUE:
                            // global counts every listable constant in enumeration order, starting
                            // at -1 so the first one becomes 0; the one that reaches i is
                            // overwritten.
                            int global = -1;
                            for (int n = 0; n < this.Constantes.NbConstantesAcide; n++)
                            {
                                int nbH;
                                bool isDefined;
                                string formule;
                                double pKa1, pKa2, pKa3, pKa4;
                                this.Constantes.GetConstanteAcide(n, out nbH, out formule, out pKa1, out pKa2, out pKa3, out pKa4, out isDefined);
                                if (isDefined)
                                {
                                    Espece sp = this.Constantes.EspeceListe[n];
                                    for (int j = 0; j < nbH; j++)
                                    {
                                        global++;
                                        if (global == i)
                                        {
                                            // The modified entry is assigned back into its list
                                            // position after SetPKa.
                                            sp.SetPKa(j, valeur);
                                            this.Constantes.EspeceListe[n] = sp;
                                        }
                                    }
                                }
                            }
                            for (int n = 0; n < this.Constantes.NbConstantesCplx; n++)
                            {
                                Cplx cplx = this.Constantes.CplxListe[n];
                                for (int j = 0; j < ChimSolUtil.NBCPLXMAX; j++)
                                {
                                    if (cplx.GetLogBeta(j) != 0.0 && cplx.GetAutoCplx(j))
                                    {
                                        global++;
                                        if (global == i)
                                        {
                                            cplx.SetLogBeta(j, valeur);
                                            this.Constantes.CplxListe[n] = cplx;
                                        }
                                    }
                                }
                            }
                            for (int n = 0; n < this.Constantes.CplxListe.Count; n++)
                            {
                                Cplx cplx = this.Constantes.CplxListe[n];
                                if (cplx.PKs != 0.0 && cplx.AutoPcpt)
                                {
                                    global++;
                                    if (global == i)
                                    {
                                        cplx.PKs = valeur;
                                    }
                                }
                            }
                            break;
                        case DOSAGE.ACIDEBASE:
                            // Acid-base mode counts every pKa of every EspecePbListe entry,
                            // starting from the first one.
                            int global2 = -1;
                            for (int n = 0; n < this.DataPb.EspecePbListe.Count; n++)
                            {
                                EspecePb sp = this.DataPb.EspecePbListe[n];
                                for (int j = 0; j < sp.NbH_max; j++)
                                {
                                    global2++;
                                    if (global2 == i)
                                    {
                                        sp.SetPKa(j, valeur);
                                        this.DataPb.EspecePbListe[n] = sp;
                                    }
                                }
                            }
                            break;
                        case DOSAGE.REDOXSEUL:
                            // Indices past the end of the equation list are ignored.
                            if (i < this.DataPb.EquationRedoxListe.Count)
                            {
                                this.DataPb.EquationRedoxListe[i].E0 = valeur;
                            }
                            break;
                    }
                }
            }
        }

		#endregion

        public void GetMinMax(out double minX, out double maxX, out double minY, out double maxY)
        {
            // Fixed default window of x from 0 to the burette volume and y from 0 to 14, whatever
            // was computed.
            minX = 0.0;
            maxX = VBurette;
            minY = 0.0;
            maxY = 14.0;
        }

        #region IXmlSerializable
        /// <summary>
        /// Écrit le dosage dans le fichier XML.
        /// </summary>
        /// <param name="writer">XmlWriter (non null)</param>
        public void WriteXml(XmlWriter writer)
        {
            // Writes only the exercise texts, the flags and the two composition strings as child
            // elements of the element XmlSerializer opened. The lists themselves are not written,
            // so PrepareToSave or Compile must refresh the strings before saving for them to match
            // the lists.
            writer.WriteComment("Dosage");
            writer.WriteElementString("Titre", this.Titre);
            writer.WriteElementString("Dossier", this.Dossier);
            writer.WriteElementString("Auteur", this.Auteur);
            writer.WriteElementString("Version", this.Version.ToString());
            writer.WriteElementString("Info", this.Info);
            writer.WriteElementString("EnonceExercice", this.EnonceExercice);
            writer.WriteElementString("ReponseExercice", this.ReponseExercice);
            writer.WriteElementString("Cache", this.Cache);
            writer.WriteElementString("TypeDosage", ((int)this.TypeDosage).ToString());
            writer.WriteElementString("CollectionBecherListe", CollectionBecherListe);
            writer.WriteElementString("CollectionBuretteListe", CollectionBuretteListe);
            writer.WriteElementString("CollectionAffichage", CollectionAffichage.ToString());
        }

        /// <summary>
        /// Lit le fichier XML.
        /// </summary>
        /// <param name="reader">XmlReader (non null)</param>
        public void ReadXml(XmlReader reader)
        {
            // Scans every node up to the end of the reader; for each element with a known name it
            // reads the next node and copies its text, so an empty element leaves the current
            // value. Version, TypeDosage and CollectionAffichage go through int.Parse, which
            // throws FormatException on non-numeric text. Titre and Dossier are tested before the
            // else-if chain that starts at Version; after a successful read the reader sits on a
            // text node, so the later tests in that pass do not match.
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "Titre")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.Titre = reader.Value;
                            }
                        }
                    }
                    if (reader.Name == "Dossier")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.Dossier = reader.Value;
                            }
                        }
                    }
                    if (reader.Name == "Version")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.Version = int.Parse(reader.Value);
                            }
                        }
                    }
                    else if (reader.Name == "Info")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.Info = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "EnonceExercice")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.EnonceExercice = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "ReponseExercice")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.ReponseExercice = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "Cache")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.Cache = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "TypeDosage")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                // TypeDosage is stored as its integer value, the same form
                                // WriteXml writes.
                                this.TypeDosage = (TypeDosage)int.Parse(reader.Value);
                            }
                        }
                    }
                    else if (reader.Name == "CollectionBecherListe")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                CollectionBecherListe = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "CollectionBuretteListe")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                CollectionBuretteListe = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "CollectionAffichage")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                CollectionAffichage = int.Parse(reader.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renvoie un XmlSchema par défaut.
        /// </summary>
        /// <returns>XMLSchema</returns>
        public XmlSchema GetSchema()
        {
            // Returning null is the usual IXmlSerializable answer; no schema is supplied.
            return null;
        }

        /// <summary>
        /// Sauve un dosage dans un fichier XML.
        /// </summary>
        /// <param name="dosage">Dosage à sauvegarder</param>
        /// <param name="fileName">Nom du fichier</param>
        /// <returns>Statut (vrai si tout va bien) et message d'erreur</returns>
        public static Tuple<bool,string> Save(Dosage dosage, string fileName)
        {
            bool statut = true;
            string error = "";
            try
            {
                // Serialises through WriteXml into a file that is created or truncated; I/O and
                // serialisation errors come back as false with the exception text, and success as
                // true with an empty string.
                XmlSerializer serializer = new XmlSerializer(typeof(Dosage));
                using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    serializer.Serialize(stream, dosage);
                }
            }
            catch (IOException ex)
            {
                // The full exception text, with its stack trace, is returned as the message.
                statut = false;
                error = ex.ToString();
            }
            catch (InvalidOperationException ex)
            {
                statut = false;
                error = ex.ToString();
            }
            return new Tuple<bool, string>(statut, error);
        }

        /// <summary>
        /// Charge un dosage à partir d'un fichier XML.
        /// </summary>
        /// <param name="fileName">Nom du fichier</param>
        /// <returns>Dosage chargé</returns>
        public static Tuple<Dosage, string> Load(string fileName)
        {
            Dosage dosage = null;
            string error = "";
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Dosage));
                // The reader prohibits DTD processing and has no XmlResolver, so no DTD is
                // processed and no external resource is fetched while reading.
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader xmlReader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    dosage = serializer.Deserialize(xmlReader) as Dosage;
                    dosage.Decompile();
                }
            }
            catch (IOException ex)
            {
                dosage = null;
                error = ex.ToString();
            }
            catch (InvalidOperationException ex)
            {
                dosage = null;
                error = ex.ToString();
            }
            catch (ArgumentNullException ex)
            {
                dosage = null;
                error = ex.ToString();
            }
            return new Tuple<Dosage, string>(dosage, error);
        }
		#endregion
	}
}
