/*
 * Builds distribution and solubility curves for a chemical system. The input is a compact text in
 * Data, and the curves are sampled in 200 steps over the abscissa range Min..Max. Simuler drives
 * the flow: FromCollection parses Data into ListeID and the Constantes table, whose rows match by
 * index. calculer then walks ListeID and, according to TypeRepartition, calls the acid, complex or
 * precipitate builder, and each curve becomes a series in the inherited Resultats. The pM cases
 * get the free ligand concentration from a bisection solver on a ligand mass balance. ListeID and
 * Constantes are rebuilt on every Simuler call, so only the settings, Data and the range go
 * through XML.
 */
using System.Linq;
using System;
using System.Windows;
using System.IO;
using System.Windows.Media;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using Classification;

using Simulation;
using DataBase;

//2.3.0-2018-05-20
namespace ChimSol
{
    /// <summary>
    /// The ordinate kind (GrandeurRepartition) and the system kind (TypeRepartition) together
    /// choose the curve formulas and the axis bounds. The class implements IXmlSerializable, so
    /// XmlSerializer calls WriteXml and ReadXml instead of reflecting over the public properties.
    /// </summary>
    public class Repartition: ExerciceSimulation, IXmlSerializable
    {
        /* Class Répartition - Hérite de Exercice Simulation
        
        Fonctions :
        Constructeur :
        
        string PID {get; set;} - Code ID de l'espèce modèle
        StringCollection ListeID {get; set;} - Liste des identifiants des espèces calculées dans la simulation
        double[,] Constantes - Tableau des constantes de tous les calculs
        bool CacheConstante
        
        Min - Valeur minimale de la simulation
        Max - Valeur maximale de la simulation
		SIMULATION TypeSimulation {get; set;} - Répartition
        REPARTITION TypeRepartition {get; set;} - Type de simulation de répartition : Acide, Complexe en Cation majoritaire, Complexe en Ligand majoritaire, Solubilité en Anion majoritaire, Solubilité en Cation majoritaire, Solubilité en Hydroxyde majoritaire, Redox

        string Data {get; set;}
        
        Methode void Effacer() 
        
        bool PossedePcpt
        bool FromCollection() : Crée l'esùèce, la liste des esùèces et les constantes à partir de la collection de formules lue à partir de la base de données ou sous la forme de StringCollection
        void SetMinMax(double min, double max) : Définit les valeurs de minimum et de maximum de la simulation
        
        private Tuple<GRANDEUR, string> grandeurX {get;}
        void GetMinMax(ref double min, ref double max) : Fournit le minimum et le maximum de la simulation
        void GetMinMax(out double minX, out double maxX, out double MinY, out double maxY) : Fournit le maximum et le minimum en absisses et en ordonnées
        Tuple<bool, string> Simuler() : Simulation de type "Réparition"
        Tuple<bool, string> Simuler(GRANDEUR grandeur) : Simulation de type "Réparition"
        Tuple<bool, string> Simuler(GRANDEUR grandeur, string fonction, string fonctionName, StringCollection especesListe, FLAG_AXE axe) : Simulation de type "Réparition"

        private void calculer() : Calcul de la courbe de répartition
        private PointCollection calculRepartitionAcide(int indice, int nbHMax, double min, double max, GRANDEUR typeOrdonnee, double c0, double pKa1, double pKa2, double pKa3, double pKa4) : Fournit la courbe de répartition d'un acide. Formule 11-10, 11-11, 11-13, 11-14 ou 11-15
        private double conservation_cplx_L(double L, double M, double c0, double B1, double B2, double B3, double B4, double B5, double B6) : Fournit la concentration en métal en équilibre. Formule 11-35
        private bool solve_dichotomie(Func<double, double, double, double, double, double, double, double, double, double> f, double[] parametre, double valeur, double x_min, double x_max, double delta_x, out double x_solution) : Solution par dichotomie, renvoie false si pas de solution.
        private PointCollection calculRepartitionCplx(int indice, double min, double max, GRANDEUR typeOrdonnee, double c0, double logB1, double logB2, double logB3, double logB4, double logB5, double logB6) : Fournit la courbe de répartition d'un complexe. Formule 11-23, 11-24 ou 11-33
        private PointCollection calculRepartitionPcpt(int nbM, int nbL, int indice, double min, double max, GRANDEUR typeOrdonnee, double c0, double pKs, double logB1, double logB2, double logB3, double logB4, double logB5, double logB6) : Fournit la courbe de répartition d'une solubilité
        
        void WriteXml(XmlWriter writer) : Écriture 
        void ReadXml(XmlReader reader : Lecture 
        
        XmlSchema GetSchema() : Nécessaire pour le format IXmlSerializable, mais non utilisée
        public static Tuple<bool, string> Save(Repartition repartition, string fileName) : Enregistement une simulation dans un fichier au format Xml. True et Texte Vide si OK
        public static Tuple<Repartition, string> Load(string fileName) : Chargement d'une simulation d'une simulation à parti d'un fichier au format Xml. La simulation et Texte Vide si OK
        */
        #region Propriétés
        private double[,] Constantes;

        /// <summary>
        /// Formula of the abscissa species. FromCollection sets it from AbscisseName, and for every
        /// non-acid type it replaces H+ with OH- before complexes are looked up.
        /// </summary>
        public string PID { get; set; }

        /// <summary>
        /// Holds one identifier per row of Constantes, in the same order: species identifiers for
        /// ACIDE and complex identifiers otherwise. calculer relies on this to fetch the matching
        /// database object by index i.
        /// </summary>
        public StringCollection ListeID { get; set; }

        /// <summary>
        /// Lower end of the abscissa range sampled by every curve builder. When Max is below Min
        /// the sampling loops never run and every curve is empty.
        /// </summary>
        public double Min { get; set; }

        public double Max { get; set; }
        /// <summary>
        /// Chooses the model and the meaning of x. x is the pH for ACIDE and PCPT_PH, the pL for
        /// CPLX_PL and PCPT_PL, and the pM for CPLX_PM and PCPT_PM, as read by the curve builders.
        /// </summary>
        public REPARTITION TypeRepartition { get; set; }
        /// <summary>
        /// Species are separated by '$' and fields within a species by '#'. The fields are the
        /// formula, the total concentration, then optional constants: pKa values for ACIDE,
        /// otherwise pKs followed by log beta values. Constants that are left out are taken from
        /// the database.
        /// </summary>
        public string Data{get;set;}
        public string AbscisseName{get;set;}
        /// <summary>
        /// Ordinate kind passed to every builder. PCT gives percentages and CONCENTRATION gives
        /// concentrations. C gives 1000 times the concentration, and LOGC and PC give its log10 and
        /// -log10. S, LOGS and PS give the solubility of precipitates.
        /// </summary>
        public GRANDEUR GrandeurRepartition {get;set;}

        /// <summary>
        /// Stored as the letter K inside the inherited Cache string, so it is saved along with
        /// Cache by WriteXml. Setting it to true adds the K only if it is absent. Setting it to
        /// false removes every K present.
        /// </summary>
        public bool CacheConstante
        {
            get { return Cache.Contains("K"); }
            set
            {
                if (value && !Cache.Contains("K")) Cache += "K";
                else if (!value) Cache = Cache.Replace("K", "");
            }
        }
        private StringCollection ResultatArray;
        #endregion
        #region Constructeurs
        /// <summary>
        /// XmlSerializer uses this constructor when loading. Effacer sets the acid, percentage, H+
        /// and 0..14 defaults, and ReadXml then overwrites whichever elements the file contains.
        /// </summary>
        public Repartition()
            :base()
		{
            Effacer();

        }
        //Constructeur
        public Repartition(string titre, string dossier, REPARTITION repartition, GRANDEUR grandeur, string abscisseName, string data)
			:base(titre, dossier, "AD", "", "", "")
		{
			// Effacer runs first so that the arguments below override its defaults. ListeID and
			// Constantes stay empty until FromCollection runs.
			Effacer();
            TypeRepartition = repartition;
            GrandeurRepartition = grandeur;
            AbscisseName = abscisseName;
            Data = data;
        }

		//Constructeur à partir d'une autre Simulation
		public Repartition(Repartition other)
			:base(other)
		{
            TypeSimulation = other.TypeSimulation;
			PID = other.PID;

            // ListeID is rebuilt item by item so the two objects do not share one collection.
            ListeID = new StringCollection();
            foreach (string id in other.ListeID)
            {
                ListeID.Add(id);
            }
            // This refers to the same array as other.Constantes. FromCollection allocates a new
            // array before filling it, so the next simulation of either object gives that object
            // its own table.
            Constantes = other.Constantes;

            Min = 0;
            Max = 14;

            AbscisseName = other.AbscisseName;
            Data = other.Data;

            TypeRepartition = other.TypeRepartition;
            GrandeurRepartition = other.GrandeurRepartition;
		}
        public override void Effacer()
        {
			// Resets every setting, including Cache, so CacheConstante reads false afterwards.
			TypeSimulation = SIMULATION.REPARTITION;
            TypeRepartition = REPARTITION.ACIDE;
            GrandeurRepartition = GRANDEUR.PCT;
			PID = "H+";
            ListeID = new StringCollection();
            Constantes = new double[0, 0];

            Min = 0;
            Max = 14;
            Cache = "";
        }
        #endregion
        #region Calcul
        /// <summary>
        /// True for the three precipitate types, whose curves include a solid phase and whose
        /// ordinates can be solubilities.
        /// </summary>
        public bool PossedePcpt
        {
            get
            {
                return (TypeRepartition == REPARTITION.PCPT_PH ||
                                TypeRepartition == REPARTITION.PCPT_PL ||
                                TypeRepartition == REPARTITION.PCPT_PM);
            }
        }
        /// <summary>
        /// Parses Data into ListeID and Constantes. It returns false only when Data is null or
        /// empty, and leaves both untouched in that case. Each '$' piece becomes one row, and field
        /// 1, the total concentration, goes into column 0 and must be present. For ACIDE, columns
        /// 1..4 hold pKa1..pKa4. Otherwise column 1 holds pKs and columns 2..7 hold log beta1..6.
        /// </summary>
        public bool FromCollection()
        {
           // "Ag+#1#58.27,Ag(OH2-#12.28#4.88#7.59,Ag(OH)3--#1.01#2.26#2.65$Hg2++#2#0,Hg(OH+#4.30#6.20#9.48,Hg(OH)3-#1.89#2.91#11#-23.81"

            if (string.IsNullOrEmpty(Data)) return false;

            // PID takes the database formula of AbscisseName. For non-acid types the loop below
            // may switch H+ to OH-, and every species, including the first, is looked up with the
            // switched value.
            Espece especeS = ChimSolDB.EspeceByFormule(AbscisseName);
            PID = especeS.Formule;
            
            string[] tableau ;
            // Dots are turned into commas before splitting, so decimal fields reach double.Parse
            // in comma form under the current culture.
            tableau=Data.Replace(".",",").Split('$');

            // Nb d'espèces
            int nbc = tableau.Count();
            
            // Vider la liste des espèce 
            ListeID.Clear();
            
            // Création du tableau de constantes
            Constantes = new double[nbc, 8];

            // Row i of Constantes, ListeID[i] and the i-th '$' piece stay aligned, and calculer
            // depends on this alignment.
            for (int i = 0; i < nbc; i++)        // Boucle sur nombre d'espèces
            {
                string[] constantes = tableau[i].Split('#');

                Espece especeC = ChimSolDB.EspeceByFormule(constantes[0]);
                string IDc = especeC.Formule;
                Constantes[i, 0] = double.Parse(constantes[1]);
                if (this.TypeRepartition == REPARTITION.ACIDE)
                {
                    this.ListeID.Add(IDc);
                    for (int j = 0; j < 4; j++)
                    {
                        // Data field j+2 holds the pKa in column j+1. For example, 'HA#0.1#4.75'
                        // sets pKa1 to 4.75 and takes the other three from especeC.GetPKa.
                        Constantes[i, j + 1] = (constantes.Count() > j + 2) ? double.Parse(constantes[j + 2]) : especeC.GetPKa(j);
                    }

                }
                else
                {
                    // For non-acid types the abscissa species H+ is replaced by OH-, so that
                    // hydroxide complexes and precipitates are looked up against the hydroxide
                    // ion, written OH- in the complex identifiers.
                    if (PID == "H+")
                    {
                        PID = "OH-";
                    }

                    // The complex is found from the species and the abscissa species. Its CplxID,
                    // not the species formula, goes into ListeID, and calculer later reads it back
                    // with CplxByCplxID.
                    Cplx cplxS = ChimSolDB.GetCplxByID(IDc, PID, false);

                    this.ListeID.Add(cplxS.CplxID);
                    // pKs is field 2 and log beta j+1 is field j+3. So 'M#0.01#15#2#4' gives pKs
                    // 15, log beta1 2 and log beta2 4, and uses database values for log beta3..6.
                    Constantes[i, 1] = (constantes.Count() > 2) ? double.Parse(constantes[2]) : cplxS.PKs;
                    for (int j = 0; j < 6; j++)
                    {
                        Constantes[i, j + 2] = (constantes.Count() > j + 3) ? double.Parse(constantes[j + 3]) : cplxS.GetLogBeta(j);
                    }
                }
            }

            return true;
        }
        public void SetMinMax(double min, double max)
        {
            this.Min = min;
            this.Max = max;
        }

        public void GetMinMax(ref double min, ref double max)
        {
            min = Min;
            max = Max;
        }

        /// <summary>
        /// Describes the x axis for the results. It is pH for ACIDE and PCPT_PH and E for REDOX.
        /// Otherwise it is PX, labelled with the database formula of PID. Any type not listed keeps
        /// the pH default with an empty label. Each read of this property queries the database
        /// again.
        /// </summary>
        private Tuple<GRANDEUR, string> grandeurX
        {
            get
            {
                GRANDEUR grandeurAbcisse = GRANDEUR.PH;
                string formuleAb = "";

                switch (TypeRepartition)
                {
                    case REPARTITION.ACIDE:
                    case REPARTITION.PCPT_PH:
                        grandeurAbcisse = GRANDEUR.PH;
                        break;
                    case REPARTITION.CPLX_PL:
                    case REPARTITION.CPLX_PM:
                        grandeurAbcisse = GRANDEUR.PX;
                        formuleAb = ChimSolDB.EspeceByID(PID).Formule;
                        break;
                    case REPARTITION.PCPT_PL:
                    case REPARTITION.PCPT_PM:
                        grandeurAbcisse = GRANDEUR.PX;
                        formuleAb = ChimSolDB.EspeceByID(PID).Formule;
                        break;
                    case REPARTITION.REDOX:
                        grandeurAbcisse = GRANDEUR.E;
                        break;
                }

                return new Tuple<GRANDEUR, string>(grandeurAbcisse, formuleAb);
            }
        }

        /// <summary>
        /// Uses the same grouping as grandeurX but returns PC for the ligand and metal types. It
        /// returns CONCENTRATION for any type not listed and does no database lookup.
        /// </summary>
        private GRANDEUR GrandeurAbscisse
        {
            get
            {
                GRANDEUR Abscisse=GRANDEUR.CONCENTRATION;

                switch (TypeRepartition)
                {
                    case REPARTITION.ACIDE:
                    case REPARTITION.PCPT_PH:
                        Abscisse= GRANDEUR.PH;
                        break;
                    case REPARTITION.CPLX_PL:
                    case REPARTITION.CPLX_PM:
                    case REPARTITION.PCPT_PL:
                    case REPARTITION.PCPT_PM:
                        Abscisse= GRANDEUR.PC;
                        break;
                    case REPARTITION.REDOX:
                        Abscisse= GRANDEUR.E;
                        break;
                }

                return Abscisse;
            }
        }

        /// <summary>
        /// Returns GrandeurRepartition itself for the listed kinds. CONCENTRATIONS, PX and any
        /// unlisted kind return the default C, and the label is always empty.
        /// </summary>
        private Tuple<GRANDEUR, string> grandeurY
        {
            get
            {
                GRANDEUR ordonee = GRANDEUR.C;

                switch (GrandeurRepartition)
                {
                    case GRANDEUR.CONCENTRATION:
                        ordonee = GRANDEUR.CONCENTRATION;
                        break;
                    case GRANDEUR.C:
                        ordonee = GRANDEUR.C;
                        //concentration massique max
                        break;
                    case GRANDEUR.PCT:
                        ordonee = GRANDEUR.PCT;
                        //0 .. 100
                        break;
                    case GRANDEUR.PC:
                        ordonee = GRANDEUR.PC;
                        break;
                    case GRANDEUR.S:
                        ordonee = GRANDEUR.S;
                        break;
                    case GRANDEUR.LOGC:
                        ordonee = GRANDEUR.LOGC;
                        break;
                    case GRANDEUR.LOGS:
                        ordonee = GRANDEUR.LOGS;
                        break;
                    case GRANDEUR.PS:
                        ordonee = GRANDEUR.PS;
                        break;
                    case GRANDEUR.CONCENTRATIONS:
                        break;
                    case GRANDEUR.PX:
                        break;
                }

                 return new Tuple<GRANDEUR, string>(ordonee, "");
            }
        }
        
        //Fournit le minimum et le maximum en abscisses et en ordonnées
        public void GetMinMax(out double minX, out double maxX, out double minY, out double maxY)
        {
            //Variables de sortie
            minX = Min;
            maxX = Max;
            minY = 0;
            maxY = 0;

            //Valeur des minimum et maximum
            double maximum = 0;
            // Constantes has 8 columns, so Length / 8 is the number of rows. With no rows the loop
            // is skipped and maximum stays 0.
            for (int i = 0; i < Constantes.Length / 8; i++)
            {
                // Maximum de la concentration totale
                if (Constantes[i, 0] > maximum)
                {
                    maximum = Constantes[i, 0];
                }
            }

            // The y bounds follow the largest total concentration. With a maximum of 0.01, PC and
            // PS run from -(log10 0.01 + 1) = 1 to 14, and LOGC and LOGS run from -14 to -1. Kinds
            // not listed keep 0 for both bounds.
            switch (GrandeurRepartition)
            {
                case GRANDEUR.PCT:
                    minY = 0;
                    maxY = 100;
                    break;
                case GRANDEUR.CONCENTRATION:
                case GRANDEUR.C:
                case GRANDEUR.S:
                    minY = 0;
                    maxY = maximum;
                    break;
                case GRANDEUR.PC:
                case GRANDEUR.PS:
                    minY = -(Math.Log10(maximum) + 1);
                    maxY = 14;
                    break;
                case GRANDEUR.LOGC:
                case GRANDEUR.LOGS:
                    minY = -14;
                    maxY = Math.Log10(maximum) + 1;
                    break;
                  
            }
        }

        /// <summary>
        /// Parsing comes first. When Data is empty the method returns false with a message, and the
        /// series from an earlier run remain, because the clear happens only after a successful
        /// parse. Otherwise calculer rebuilds the series, and the axes are described from the
        /// current TypeRepartition and GrandeurRepartition.
        /// </summary>
        public override Tuple<bool,string> Simuler()
        {
            if (!FromCollection())
            {
                return new Tuple<bool, string>(false, "Aucunes données pour la simulation");
            }

            Resultats.Series.Clear();

            calculer();

            Resultats.Titre = ClassificationUtil.RichText(Titre);
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(grandeurX.Item1, grandeurX.Item2);
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(grandeurY.Item1, grandeurY.Item2);
            return new Tuple<bool, string>(true, "");
        }

        /// <summary>
        /// Stores the new ordinate kind on the object before simulating, so later calls to
        /// Simuler() keep it.
        /// </summary>
        public Tuple<bool, string> Simuler(GRANDEUR grandeur)
        {
            GrandeurRepartition = grandeur;
            return Simuler();
        }

        public Tuple<bool, string> Simuler(GRANDEUR grandeur, string fonction, string fonctionName, StringCollection especesListe, FLAG_AXE axe)
        {
            return new Tuple<bool, string>(false,"");
        }

		//Calcul des courbes
        private void calculer()
        {
            double minX, maxX, minY, maxY;
            // Only the x bounds are used here, and each builder samples minX..maxX itself. Each
            // ListeID entry adds one or more series, so the number of series depends on which
            // constants are present.
            GetMinMax(out minX, out maxX, out minY, out maxY);

            for (int i = 0; i < ListeID.Count; i++)
            {
                switch (TypeRepartition)
                {
                    case REPARTITION.ACIDE:
                        Espece especeA = ChimSolDB.EspeceByID(ListeID[i]);
                        // An acid with NbH_max protons gives NbH_max + 1 curves, where j is the
                        // number of protons carried. A diprotic acid therefore gives three series.
                        for (int j = 0; j <= especeA.NbH_max; j++)
                        {
                            // Création de la série
                            ADSerie serieA = new ADSerie { Grandeur = GRANDEUR.PCT, Name = especeA.GetFormule(j) };
                            
                            // Calcul de la courbe
                            PointCollection courbe = calculRepartitionAcide(j, especeA.NbH_max, minX, maxX, GrandeurRepartition, Constantes[i, 0], Constantes[i, 1], Constantes[i, 2], Constantes[i, 3], Constantes[i, 4]);
                            
                            // Ajout de la courbe à la série
                            serieA.Add(courbe);
                            
                            // Ajout de la série aux résultats
                            Resultats.Series.Add(serieA);
                        }
                        break;

                    case REPARTITION.CPLX_PL:
                    case REPARTITION.CPLX_PM:
                        // ListeID holds complex identifiers here because FromCollection stored
                        // CplxID for every non-acid type.
                        Cplx cplxC = ChimSolDB.CplxByCplxID(ListeID[i]);

                        // Boucle sur les Maximums (Cation ou Ligand)
                        for (int j = 0; j <= 6; j++)
                        {
                            // j = 0 is the uncomplexed species and is always drawn. Complex j is
                            // drawn only when log beta j, stored in column j + 1, is positive.
                            // This matches calculRepartitionCplx, which sets Beta to 0 for a
                            // non-positive log beta.
                            if (j==0 ||Constantes[i, j + 1] > 0)
                            {
                                // Création de la série
                                ADSerie serieC = new ADSerie { Grandeur = GRANDEUR.PCT };
                                // Under CPLX_PL the abscissa is the ligand, so the free species at
                                // j = 0 is the cation. Under CPLX_PM it is the ligand.
                                serieC.Name = (j == 0) ? ((TypeRepartition == REPARTITION.CPLX_PL) ? cplxC.FormuleCation : cplxC.FormuleLigand) : cplxC.GetFormuleCplx(j);
                                
                                // Calcul de la courbe
                                PointCollection courbe = calculRepartitionCplx(j, minX, maxX, GrandeurRepartition, Constantes[i, 0], Constantes[i, 2], Constantes[i, 3], Constantes[i, 4], Constantes[i, 5], Constantes[i, 6], Constantes[i, 7]);
                                
                                // Ajout de la courbe à la série
                                serieC.Add(courbe);
                                
                                // Ajout de la série aux résultats
                                Resultats.Series.Add(serieC);
                            }
                        }
                        break;

                    case REPARTITION.PCPT_PL:
                    case REPARTITION.PCPT_PM:
                    case REPARTITION.PCPT_PH:

                        // Lecture de l'espèce
                        Cplx cplxP = ChimSolDB.CplxByCplxID(ListeID[i]);

                        // Conversion
                        int nbM = cplxP.CoeffCationPcpt;
                        // Stoichiometric coefficients of the solid. calculRepartitionPcpt uses
                        // them in the saturation test, comparing M^nbM times L^nbL with Ks.
                        int nbL = cplxP.CoeffLigandPcpt;
                        
                        // Solubility ordinates give a single curve per precipitate. It is built
                        // with index -1 and labelled s, log s or -log s of the cation. All other
                        // ordinates give one speciation curve per form.
                        if (GrandeurRepartition == GRANDEUR.S || GrandeurRepartition == GRANDEUR.LOGS|| GrandeurRepartition == GRANDEUR.PS)
                        {
                            string formule="";
                            switch (GrandeurRepartition)
                            {
                                case GRANDEUR.S:
                                    formule = "s(" + cplxP.FormuleCation + ")";
                                    break;
                                case GRANDEUR.PS:
                                    formule = "-log s(" + cplxP.FormuleCation + ")";
                                    break;
                                case GRANDEUR.LOGS:
                                    formule = "log s(" + cplxP.FormuleCation + ")";
                                    break;
                            }
                            //Calcul de la courbe de solubilité
                            ADSerie serie = new ADSerie { Grandeur = GrandeurRepartition, Name =  formule};
                            PointCollection courbe = calculRepartitionPcpt(nbM, nbL, -1, minX, maxX, GrandeurRepartition, Constantes[i, 0], Constantes[i, 1], Constantes[i, 2], Constantes[i, 3], Constantes[i, 4], Constantes[i, 5], Constantes[i, 6], Constantes[i, 7]);
                            serie.Add(courbe);
                            Resultats.Series.Add(serie);
                        }
                        else
                        {
                            //Calcul des courbes de spéciation
                            for (int j = -1; j <= 6; j++)
                            {
                                bool todoC;
                                if (j == -1)
                                {
                                    todoC = GrandeurRepartition != GRANDEUR.CONCENTRATION;      // Pas de courbe pour la solubilité si concentration
                                }
                                else if (j == 0)
                                {
                                    todoC = true;
                                }
                                else
                                {
                                    todoC = (Constantes[i, j + 1] > 0) ? true : false;
                                }

                                if (todoC)
                                {
                                    // Création de la série
                                    ADSerie serieC = new ADSerie { Grandeur = GrandeurRepartition};
                                    
                                    if (j == -1)
                                    {
                                        serieC.Name = cplxP.GetFormulePcpt();
                                    }
                                    else if (j == 0)
                                    {
                                        // The free species at j = 0 is the cation for PCPT_PL and
                                        // PCPT_PH and the ligand for PCPT_PM.
                                        switch (TypeRepartition)
                                        {
                                            case REPARTITION.PCPT_PL:
                                                serieC.Name = cplxP.FormuleCation;
                                                break;
                                            case REPARTITION.PCPT_PM:
                                                serieC.Name = cplxP.FormuleLigand;
                                                break;
                                            case REPARTITION.PCPT_PH:
                                                serieC.Name = cplxP.FormuleCation;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        serieC.Name = cplxP.GetFormuleCplx(j);
                                    }

                                    // Calcul de la courbe
                                    PointCollection courbe = calculRepartitionPcpt(nbM, nbL, j, minX, maxX, GrandeurRepartition, Constantes[i, 0], Constantes[i, 1], Constantes[i, 2], Constantes[i, 3], Constantes[i, 4], Constantes[i, 5], Constantes[i, 6], Constantes[i, 7]);
                                    
                                    // Ajout de la courbe à la série
                                    serieC.Add(courbe);
                                    
                                    // Ajout de la série aux résultats
                                    Resultats.Series.Add(serieC);
                                }
                            }
                        }
                        
                        break;
                }

            }
        }

        //Fournit la courbe de répartition de l'acide en fonction du pH - Formule 11-10, 11-11, 11-13, 11-14 ou 11-15
        private PointCollection calculRepartitionAcide(int indice, int nbHMax, double min, double max, GRANDEUR typeOrdonnee, double c0, double pKa1, double pKa2, double pKa3, double pKa4)
        {
            // Conversion
            double[] Beta = new Double[5];
            int i;

            //valeurs des Beta... calculées à partir des pKa
            Beta[0] = 1;
            for (i = 1; i < 5; i++)
                Beta[i] = 0;
            
            // Cumulative protonation constants are built from the last pKa downward, so Beta[j]
            // binds j protons to the fully deprotonated form. For nbHMax = 2, Beta[1] = 10^pKa2
            // and Beta[2] = 10^(pKa1 + pKa2). Any nbHMax outside 1..4 leaves every Beta except
            // Beta[0] at 0, so form 0 is at 100% and the others at 0%.
            switch (nbHMax)
            {
                case 1: Beta[1] = Math.Pow(10, pKa1); break;
                case 2:
                    Beta[1] = Math.Pow(10, pKa2);
                    Beta[2] = Math.Pow(10, pKa1 + pKa2);
                    break;
                case 3:
                    Beta[1] = Math.Pow(10, pKa3);
                    Beta[2] = Math.Pow(10, pKa2 + pKa3);
                    Beta[3] = Math.Pow(10, pKa1 + pKa2 + pKa3);
                    break;
                case 4:
                    Beta[1] = Math.Pow(10, pKa4);
                    Beta[2] = Math.Pow(10, pKa3 + pKa4);
                    Beta[3] = Math.Pow(10, pKa2 + pKa3 + pKa4);
                    Beta[4] = Math.Pow(10, pKa1 + pKa2 + pKa3 + pKa4);
                    break;
            }

            PointCollection courbe = new PointCollection();
            // 200 equal steps give about 201 points from min to max. Accumulated rounding can
            // leave out the exact max, and when max is below min the curve is empty.
            double deltax = (max - min) / 200;
            double x = min;

            //Boucle de calcul   
            while (x <= max)
            {
                //calcul de ch3o+ 
                double somme = (double)1;
                // x is the pH, so cH = 10^-pH. somme = 1 + sum of Beta[i]·cH^i is the denominator
                // shared by all forms.
                double cH = Math.Pow(10, -x);
                for (i = 1; i < 5; i++)
                    somme = somme + Beta[i] * Math.Pow(cH, i);

                // Percentage of the form that carries indice protons. For example, a single pKa of
                // 4.75 at pH 4.75 gives Beta[1]·cH = 1 and somme = 2, so both forms are at 50%.
                double ph = ((indice > 0) ? 100 * Beta[indice] * Math.Pow(cH, indice) : 100) / somme;
                double y = 0;
                // Converts the percentage to the requested ordinate. C is 1000 times the
                // concentration, because 10 · pct · c0 equals 1000 · (pct/100) · c0. A zero
                // percentage gives 0 on the log scales, and ordinate kinds not listed leave y at
                // 0.
                switch (typeOrdonnee)
                {
                    case GRANDEUR.PCT:
                        y = ph;
                        break;
                    case GRANDEUR.CONCENTRATION:
                        y = ph * c0 / 100;
                        break;
                    case GRANDEUR.LOGC:
                        y = ph > 0 ? Math.Log10(ph * c0 / 100) : 0;
                        break;
                    case GRANDEUR.PC:
                        y = ph > 0 ? -Math.Log10(ph * c0 / 100) : 0;
                        break;
                    case GRANDEUR.C:
                        y = 10 * ph * c0;
                        break;
                }

                courbe.Add(new Point(x, y));
                x += deltax;
            }
            return courbe;
        }

        //Fournit la concentration en métal en équilibre - Formule 11-35
        private double conservation_cplx_L(double L, double M, double c0, double B1, double B2, double B3, double B4, double B5, double B6)
        {
            // Ligand mass balance residual: total ligand c0, minus free ligand L, minus the ligand
            // held in complexes M·sum(i·Bi·L^i), written in nested form. It is c0 at L = 0 and
            // decreases as L grows for non-negative M and betas, reaching -M·sum(i·Bi·c0^i) at L =
            // c0. So [0, c0] brackets a single root.
            return c0 - L - M * L * (B1 + L * (2 * B2 + L * (3 * B3 + L * (4 * B4 + L * (5 * B5 + L * 6 * B6)))));
        }

        //Solution par dichotomie, renvoie false si pas de solution
        private bool solve_dichotomie(Func<double, double, double, double, double, double, double, double, double, double> f, double[] parametre, double valeur, double x_min, double x_max, double delta_x, out double x_solution)
        {
            // f is called with x and parametre[1..8], and parametre[0] is never read. A sign
            // change of f - valeur between x_min and x_max must bracket the root, unless an end
            // already lies within delta_x of zero. If neither holds, the method returns false and
            // x_solution stays 0.
            x_solution = 0;
            bool solution_trouvee = false;

            // Valeurs limites cherchées entre x_min et x_max
            double x1 = x_min;
            double x2 = x_max;
            double F1 = f(x1, parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], parametre[6], parametre[7], parametre[8]) - valeur;
            if (Math.Abs(F1) < delta_x)
            {
                solution_trouvee = true;
                x_solution = x1;
            }

            double F2 = f(x2, parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], parametre[6], parametre[7], parametre[8]) - valeur;
            // When both ends are within delta_x, x_max wins because it is tested last.
            if (Math.Abs(F2) < delta_x)
            {
                solution_trouvee = true;
                x_solution = x2;
            }

            //Méthode dichotomique : dichotomie des valeurs initiales
            while (F1 * F2 < 0 & !solution_trouvee)
            {
                //dichotomie du domaine
                double x = (x1 + x2) / 2;
                double F = f(x, parametre[1], parametre[2], parametre[3], parametre[4], parametre[5], parametre[6], parametre[7], parametre[8]) - valeur ;

                //changement du domaine de recherche
                if (F == 0)
                {
                    //solution exacte
                    solution_trouvee = true;
                    x_solution = x;
                }
                else if (F * F1 > 0)
                {
                    //solution entre F2 et F
                    F1 = F;
                    x1 = x;
                }
                else
                {
                    //solution entre F1 et F
                    F2 = F;
                    x2 = x;
                }

                //Vérification de la précision
                if (!(solution_trouvee) & Math.Abs(x1 - x2) < delta_x)
                {
                    // La précision à été atteinte
                    solution_trouvee = true;
                    x_solution = (x1 + x2) / 2;
                }

            }
            return solution_trouvee;
        }

        //Fournit la courbe de répartition du complexe en fonction du pCation ou pLigand - Formule 11-23, 11-24 ou 11-33
        private PointCollection calculRepartitionCplx(int indice, double min, double max, GRANDEUR typeOrdonnee, double c0, double logB1, double logB2, double logB3, double logB4, double logB5, double logB6)
        {
            // Conversion
            int i;

            //valeurs des Beta calculées à partir des log Beta
            double[] Beta = new Double[7];
            Beta[0] = (double)1;

            // A log beta of zero or below gives Beta 0, which removes that complex from every sum.
            // calculer skips drawing the same indices.
            Beta[1] = (logB1 > 0) ? Math.Pow(10, logB1) : 0;
            Beta[2] = (logB2 > 0) ? Math.Pow(10, logB2) : 0;
            Beta[3] = (logB3 > 0) ? Math.Pow(10, logB3) : 0;
            Beta[4] = (logB4 > 0) ? Math.Pow(10, logB4) : 0;
            Beta[5] = (logB5 > 0) ? Math.Pow(10, logB5) : 0;
            Beta[6] = (logB6 > 0) ? Math.Pow(10, logB6) : 0;

            PointCollection courbe = new PointCollection();

            double concentration = 0;
            // Like deltax in the acid builder, this gives 200 steps between min and max.
            double sizeX = (max - min) /200;
            double x;
            // TypeRepartition, not a parameter, selects the model here. Any type other than
            // CPLX_PL or CPLX_PM returns an empty curve.
            switch (TypeRepartition)
            {
                case REPARTITION.CPLX_PL:
                    x = min;
                    //Boucle de calcul
                    while (x <= max)
                    {
                        bool todoCK = true;
                        //calcul de ch3o+
                        double cC = Math.Pow(10, -x);
                        double somme = (double)1;

                        for (i = 1; i <= 6; i++)
                        {
                            somme += Beta[i] * Math.Pow(cC, (double)i);
                        }

                        // For example, with only log beta1 = 2, at pL = 2 we get Beta1·L = 1 and
                        // somme = 2, so the free cation and the first complex are each at 50%.
                        double cCplx = ((indice > 0) ? 100 * Beta[indice] * Math.Pow(cC, (double)(indice)) : 100) / somme;
                        double y = 0;
                        switch (typeOrdonnee)
                        {
                            case GRANDEUR.PCT:
                                y = cCplx;
                                break;
                            case GRANDEUR.CONCENTRATION:
                                y = cCplx * c0 / 100;
                                break;
                            case GRANDEUR.LOGC:
                                if (cCplx < 0)
                                {
                                    todoCK = false;
                                }
                                else
                                {
                                    y = cCplx * c0 / 100;
                                    y = Math.Log10(y);
                                }
                                break;
                            case GRANDEUR.PC:
                                if (cCplx < 0)
                                {
                                    todoCK = false;
                                }
                                else
                                {
                                    y = cCplx * c0 / 100;
                                    y = -Math.Log10(y);
                                }
                                break;
                            case GRANDEUR.C:
                                y = 10 * cCplx * c0;
                                break;
                            default:
                                break;
                        }

                        if (todoCK) courbe.Add(new Point(x, y));
                        x += sizeX;
                    }
                    break;
                case REPARTITION.CPLX_PM:
                    //Boucle de calcul
                    x = min;
                    while (x <= max)
                    {
                        bool todoCM = true;
                        //calcul de Lbre
                        double cC = Math.Pow(10, -x);
                        double[] parametres = new double[] { 0.0, cC, c0, Beta[1], Beta[2], Beta[3], Beta[4], Beta[5], Beta[6] };

                        double C_linf;
                        solve_dichotomie(conservation_cplx_L, parametres, 0.0, 0.0, c0, c0 / 1000000.0, out C_linf);
                        if (indice == 0)
                        {
                            switch (typeOrdonnee)
                            {
                                case GRANDEUR.PCT:
                                    concentration = 100 * C_linf / c0;
                                    break;
                                case GRANDEUR.CONCENTRATION:
                                    concentration = C_linf;
                                    break;
                                case GRANDEUR.LOGC:
                                    if (C_linf < 0)
                                    {
                                        todoCM = false;
                                    }
                                    else
                                    {
                                        concentration = Math.Log10(C_linf);
                                    }
                                    break;
                                case GRANDEUR.PC:
                                    if (C_linf < 0)
                                    {
                                        todoCM = false;
                                    }
                                    else
                                    {
                                        concentration = -Math.Log10(C_linf);
                                    }
                                    break;
                                case GRANDEUR.C:
                                    concentration = 1000 * C_linf;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // Concentration of complex indice, Beta·L^indice·M. Its percentage
                            // counts indice ligands per complex, so free ligand and all complexes
                            // add up to 100% of c0. For example, with only log beta1, M·Beta1 = 1
                            // and c0 = 0.02, the balance gives L = 0.01, so free ligand and the
                            // complex are each at 50%.
                            double M_lib = Beta[indice] * Math.Pow(C_linf, (double)indice) * cC;
                            switch (typeOrdonnee)
                            {
                                case GRANDEUR.PCT:
                                    concentration = 100 * M_lib * indice / c0;
                                    break;
                                case GRANDEUR.CONCENTRATION:
                                    concentration = M_lib;
                                    break;
                                case GRANDEUR.LOGC:
                                    if (M_lib < 0)
                                    {
                                        todoCM = false;
                                    }
                                    else
                                    {
                                        concentration = Math.Log10(M_lib);
                                    }
                                    break;
                                case GRANDEUR.PC:
                                    if (M_lib < 0)
                                    {
                                        todoCM = false;
                                    }
                                    else
                                    {
                                        concentration = -Math.Log10(M_lib);
                                    }
                                    break;
                                case GRANDEUR.C:
                                    concentration = 1000 * M_lib;
                                    break;
                                default:
                                    break;
                            }

                        }
                        // Points dropped for a negative value are left out rather than set to 0,
                        // so such a curve can have fewer points than the others.
                        if (todoCM) courbe.Add(new Point(x, concentration));
                        x += sizeX;
                    }
                    break;
                default:
                    break;
            }
            return courbe;
        }

        // Fournit la courbe de répartition du complexe en fonction du pCation ou pLigand
        //Formule 11-23, 11-24 ou 11-33
        private PointCollection calculRepartitionPcpt(int nbM, int nbL, int indice, double min, double max, GRANDEUR typeOrdonnee, double c0, double pKs, double logB1, double logB2, double logB3, double logB4, double logB5, double logB6)
        {
            PointCollection courbe = new PointCollection();
            int i;
            double cL;
            // Ks is computed from pKs. The saturation test compares the product M^nbM · L^nbL with
            // it.
            double cK_sat_n_L_m = Math.Pow(10, -pKs);
            double concentration = 0;

            //valeurs des Beta... calculées à partir des log Beta
            double[] Beta = new Double[7];
            Beta[0] = (double)1;

            Beta[1] = (logB1 > 0) ? Math.Pow(10, logB1) : 0;
            Beta[2] = (logB2 > 0) ? Math.Pow(10, logB2) : 0;
            Beta[3] = (logB3 > 0) ? Math.Pow(10, logB3) : 0;
            Beta[4] = (logB4 > 0) ? Math.Pow(10, logB4) : 0;
            Beta[5] = (logB5 > 0) ? Math.Pow(10, logB5) : 0;
            Beta[6] = (logB6 > 0) ? Math.Pow(10, logB6) : 0;

            //Vérification
            c0 = (c0 <= 0) ? 1 : c0;

            //Valeurs du graphique de la solubilité
            
            double sizeX = (max - min) / 200;
            double x;
            switch (TypeRepartition)
            {
                case REPARTITION.PCPT_PL:
                case REPARTITION.PCPT_PH:
                    x = min;
                    //Boucle de calcul
                    while (x <= max)
                    {
                        bool todoPK = true;
                        //calcul de ch3o+ 
                        double cC = (TypeRepartition == REPARTITION.PCPT_PL) ? Math.Pow(10, -x) : Math.Pow(10, x - 14);
                        double somme = (double)1;
                        for (i = 1; i <= 6; i++)
                            somme = somme + Beta[i] * Math.Pow(cC, (double)(i));
                        cL = c0 / somme;

                        // When the unsaturated product exceeds Ks, the solid forms. The free
                        // cation is then fixed by Ks, and C_tot_sat is the dissolved cation, free
                        // plus complexed. Example with nbM = 1, nbL = 2, pKs = 10, c0 = 0.01 and
                        // no complexes: at pH 11 the product 0.01·(1e-3)^2 = 1e-8 exceeds 1e-10.
                        // So cL = 1e-10/1e-6 = 1e-4, and the solid holds 0.0099, which is 99%.
                        if (Math.Pow(cL, (double)(nbM)) * Math.Pow(cC, (double)(nbL)) > cK_sat_n_L_m)        // On atteint le solide
                        {
                            cL = Math.Pow(cK_sat_n_L_m / Math.Pow(cC, (double)(nbL)), 1.0 / nbM);        //élevé \ (1/nbM)
                            double C_tot_sat = cL;
                            for (i = 1; i <= 6; i++)
                            {
                                C_tot_sat = C_tot_sat + Beta[i] * Math.Pow(cC, (double)(i)) * cL;
                            }
                            switch (typeOrdonnee)
                            {
                                case GRANDEUR.CONCENTRATION:
                                case GRANDEUR.C:
                                case GRANDEUR.LOGC:
                                case GRANDEUR.PC:
                                    // Index -1 is the solid, c0 minus what stays dissolved. Index
                                    // 0 is the free cation, and index j is the complex
                                    // Beta[j]·L^j·cL.
                                    if (indice == -1)
                                    {
                                        concentration = c0 - C_tot_sat;
                                    }
                                    else if (indice == 0)
                                    {
                                        concentration = cL;
                                    }
                                    else
                                    {
                                        concentration = Beta[indice] * Math.Pow(cC, (double)(indice)) * cL;
                                    }

                                    switch (typeOrdonnee)
                                    {
                                        case GRANDEUR.LOGC:
                                            if (concentration < 0)
                                            {
                                                todoPK = false;
                                            }
                                            else
                                            {
                                                concentration = Math.Log10(concentration);
                                            }
                                            break;
                                        case GRANDEUR.PC:
                                            if (concentration < 0)
                                            {
                                                todoPK = false;
                                            }
                                            else
                                            {
                                                concentration = -Math.Log10(concentration);
                                            }
                                            break;
                                        case GRANDEUR.C:
                                            concentration = 1000 * concentration;
                                            break;
                                    }
                                    break;
                                case GRANDEUR.PCT:
                                    if (indice == -1)
                                    {
                                        concentration = 100 * (c0 - C_tot_sat) / c0;
                                    }
                                    else if (indice == 0)
                                    {
                                        concentration = 100 * cL / c0;
                                    }
                                    else
                                    {
                                        concentration = 100 * Beta[indice] * Math.Pow(cC, (double)(indice)) * cL / c0;
                                    }
                                    break;
                                case GRANDEUR.S:
                                    concentration = C_tot_sat;
                                    break;
                                case GRANDEUR.LOGS:
                                    concentration = Math.Log10(C_tot_sat);
                                    break;
                                case GRANDEUR.PS:
                                    concentration = -Math.Log10(C_tot_sat);
                                    break;
                                default:
                                    break;
                            }

                        }
                        else
                        {
                            // Without a solid everything is dissolved. The precipitate is 0, the
                            // solubility ordinates report c0 itself, and the fractions are the
                            // same as in calculRepartitionCplx under CPLX_PL.
                            switch (typeOrdonnee)
                            {
                                case GRANDEUR.CONCENTRATION:
                                case GRANDEUR.C:
                                case GRANDEUR.LOGC:
                                case GRANDEUR.PC:
                                    if (indice == -1)
                                    {
                                        concentration = 0;
                                    }
                                    else if (indice == 0)
                                    {
                                        concentration = cL;
                                    }
                                    else
                                    {
                                        concentration = c0 * Beta[indice] * Math.Pow(cC, (double)(indice)) / somme;
                                    }
                                    switch (typeOrdonnee)
                                    {
                                        case GRANDEUR.LOGC:
                                            if (concentration < 0)
                                            {
                                                todoPK = false;
                                            }
                                            else
                                            {
                                                concentration = Math.Log10(concentration);
                                            }
                                            break;
                                        case GRANDEUR.PC:
                                            if (concentration < 0)
                                            {
                                                todoPK = false;
                                            }
                                            else
                                            {
                                                concentration = -Math.Log10(concentration);
                                            }
                                            break;
                                        case GRANDEUR.C:
                                            concentration = 1000 * concentration;
                                            break;
                                    }
                                    break;
                                case GRANDEUR.PCT:
                                    if (indice == -1)
                                    {
                                        concentration = 0;
                                    }
                                    else if (indice == 0)
                                    {
                                        concentration = 100 / somme;
                                    }
                                    else
                                    {
                                        concentration = 100 * Beta[indice] * Math.Pow(cC, (double)(indice)) / somme;
                                    }

                                    break;
                                case GRANDEUR.S:
                                    concentration = c0;
                                    break;
                                case GRANDEUR.LOGS:
                                    concentration = Math.Log10(c0);
                                    break;
                                case GRANDEUR.PS:
                                    concentration = -Math.Log10(c0);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Points dropped for a negative value are omitted, not plotted as 0.
                        if (todoPK) courbe.Add(new Point(x, concentration));
                        x += sizeX;
                    }
                    break;
                case REPARTITION.PCPT_PM:
                    x = min;
                    //Boucle de calcul
                    while (x <= max)
                    {
                        bool todoPM = true;
                        //calcul de Lbre
                        cL = Math.Pow(10, -x);
                        double[] parametres = new double[] { 0.0, cL, c0, Beta[1], Beta[2], Beta[3], Beta[4], Beta[5], Beta[6] };


                        double solution;
                        solve_dichotomie(conservation_cplx_L, parametres, 0.0, 0.0, c0, c0 / 1000000.0, out solution);
                        double C_lf = solution;
                        if (Math.Pow(cL, (double)(nbM)) * Math.Pow(C_lf, (double)(nbL)) > cK_sat_n_L_m)        // On atteint le solide
                        {
                            // When the solid forms, the free ligand is recomputed from Ks at the
                            // given free metal, L = (Ks / M^nbM)^(1/nbL). For example, with nbM =
                            // nbL = 1 and pKs = 8, pM = 4 gives L = 1e-8 / 1e-4 = 1e-4.
                            C_lf = Math.Pow(cK_sat_n_L_m / Math.Pow(cL, (double)(nbM)), 1.0 / nbL);        // élevé 1/nbL
                            double C_tot_sat = C_lf;
                            for (i = 1; i <= 6; i++)
                            {
                                C_tot_sat = C_tot_sat + Beta[i] * Math.Pow(C_lf, (double)(i)) * cL;
                            }
                            switch (typeOrdonnee)
                            {
                                case GRANDEUR.CONCENTRATION:
                                case GRANDEUR.C:
                                case GRANDEUR.LOGC:
                                case GRANDEUR.PC:
                                    if (indice == -1)
                                    {
                                        concentration = c0 - C_tot_sat;
                                    }
                                    else if (indice == 0)
                                    {
                                        concentration = C_lf;
                                    }
                                    else
                                    {
                                        concentration = Beta[indice] * Math.Pow(C_lf, (double)(indice)) * cL;
                                    }
                                    switch (typeOrdonnee)
                                    {
                                        case GRANDEUR.LOGC:
                                            if (concentration < 0)
                                            {
                                                todoPM = false;
                                            }
                                            else
                                            {
                                                concentration = Math.Log10(concentration);
                                            }
                                            break;
                                        case GRANDEUR.PC:
                                            if (concentration < 0)
                                            {
                                                todoPM = false;
                                            }
                                            else
                                            {
                                                concentration = -Math.Log10(concentration);
                                            }
                                            break;
                                        case GRANDEUR.C:
                                            concentration = 1000 * concentration;
                                            break;
                                    }
                                    break;
                                case GRANDEUR.PCT:
                                    if (indice == -1)
                                    {
                                        concentration = 100 * (c0 - C_tot_sat) / c0;
                                    }
                                    else if (indice == 0)
                                    {
                                        concentration = 100 * C_lf / c0;
                                    }
                                    else
                                    {
                                        // Complex percentages are weighted by indice, which counts
                                        // the ligand held in each complex, as in the CPLX_PM case.
                                        concentration = 100 * indice * Beta[indice] * Math.Pow(C_lf, (double)(indice)) * cL / c0;
                                    }
                                    break;
                                case GRANDEUR.S:
                                    concentration = C_tot_sat;
                                    break;
                                case GRANDEUR.LOGS:
                                    concentration = Math.Log10(C_tot_sat);
                                    break;
                                case GRANDEUR.PS:
                                    concentration = -Math.Log10(C_tot_sat);
                                    break;
                                default:
                                    break;
                            }

                        }
                        else
                        {
                            switch (typeOrdonnee)
                            {
                                case GRANDEUR.CONCENTRATION:
                                case GRANDEUR.C:
                                case GRANDEUR.LOGC:
                                case GRANDEUR.PC:
                                    if (indice == -1)
                                    {
                                        concentration = 0;
                                    }
                                    else if (indice == 0)
                                    {
                                        concentration = C_lf;
                                    }
                                    else 
                                    {
                                        concentration = Beta[indice] * Math.Pow(C_lf, (double)indice) * cL;
                                    }
                                    switch (typeOrdonnee)
                                    {
                                        case GRANDEUR.LOGC:
                                            if (concentration < 0)
                                            {
                                                todoPM = false;
                                            }
                                            else
                                            {
                                                concentration = Math.Log10(concentration);
                                            }
                                            break;
                                        case GRANDEUR.PC:
                                            if (concentration < 0)
                                            {
                                                todoPM = false;
                                            }
                                            else
                                            {
                                                concentration = -Math.Log10(concentration);
                                            }
                                            break;
                                        case GRANDEUR.C:
                                            concentration = 1000 * concentration;
                                            break;
                                    }
                                    break;
                                case GRANDEUR.PCT:
                                    if (indice == -1)
                                    {
                                        concentration = 0;
                                    }
                                    else if (indice == 0)
                                    {
                                        concentration = 100 * C_lf / c0;
                                    }
                                    else
                                    {
                                        concentration = 100 * indice * Beta[indice] * Math.Pow(C_lf, (double)(indice)) * cL / c0;
                                    }

                                    break;
                                case GRANDEUR.S:
                                    concentration = c0;
                                    break;
                                case GRANDEUR.LOGS:
                                    concentration = Math.Log10(c0);
                                    break;
                                case GRANDEUR.PS:
                                    concentration = -Math.Log10(c0);
                                    break;
                                default:
                                    break;
                            }

                        }
                        if (todoPM) courbe.Add(new Point(x, concentration));
                        x += sizeX;
                    }
                    break;
                default:
                    break;
            }
            return courbe;
        }

        #endregion
        #region Xml
        /// <summary>
        /// Writes one child element per saved setting. Enums are written as integers, and Min and
        /// Max use the current culture's number format. ListeID and Constantes are not written,
        /// because Simuler rebuilds them from Data, AbscisseName and TypeRepartition.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteComment("Répartition");
            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Version", Version.ToString());
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("ReponseExercice", ReponseExercice);

            writer.WriteElementString("Cache", Cache);

            writer.WriteElementString("TypeRepartition", ((int) TypeRepartition).ToString());
            writer.WriteElementString("GrandeurRepartition", ((int) GrandeurRepartition).ToString());
            writer.WriteElementString("AbscisseName", AbscisseName);
            writer.WriteElementString("Data", Data);
            writer.WriteElementString("Min", Min.ToString());
            writer.WriteElementString("Max", Max.ToString());

        }
        /// <summary>
        /// Reads every following node, matches non-empty elements by name and takes the text node
        /// right after each start tag. Element order does not matter. An empty or self-closing
        /// element, or one without text, leaves the value set by the constructor.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "Titre")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Titre = reader.Value;
                    }
                    if (reader.Name == "Dossier")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Dossier = reader.Value;
                    }
                    if (reader.Name == "Version")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Version = Int32.Parse(reader.Value);
                    }
                    else if (reader.Name == "Auteur")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Auteur = reader.Value;
                    }
                    else if (reader.Name == "Info")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Info = reader.Value;
                    }
                    else if (reader.Name == "EnonceExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) EnonceExercice = reader.Value;
                    }
                    else if (reader.Name == "ReponseExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) ReponseExercice = reader.Value;
                    }
                    else if (reader.Name == "Cache")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Cache = reader.Value;
                    }
                    else if (reader.Name == "TypeRepartition")
                    {
                        // The integer is cast straight to the enum, so a value outside the defined
                        // members is kept as it is.
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            TypeRepartition = (REPARTITION)Int32.Parse(reader.Value);
                    }
                    else if (reader.Name == "GrandeurRepartition")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            GrandeurRepartition = (GRANDEUR)Int32.Parse(reader.Value);
                    }
                    else if (reader.Name == "AbscisseName")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) AbscisseName = reader.Value;
                    }
                    else if (reader.Name == "Data")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Data = reader.Value;
                    }
                    else if (reader.Name == "Min")
                    {
                        // Min and Max are parsed with the current culture, which matches how
                        // WriteXml formats them.
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Min = Double.Parse(reader.Value);
                    }
                    else if (reader.Name == "Max")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text) Max = Double.Parse(reader.Value);
                    }
                   
                }
            }
        }
        public virtual XmlSchema GetSchema()
        {
            // this is the only method of IXmlSerializable
            // that needs not be implemented
            return null;
        }

        /// <summary>
        /// Serializes through WriteXml into a new or truncated file. IO and serialization errors
        /// become (false, exception text), while other exception types reach the caller.
        /// </summary>
        public static Tuple<bool, string> Save(Repartition repartition, string fileName)
        {
            bool ok = true;
            string erreur = "";

            try
            {

                // For an IXmlSerializable type, XmlSerializer writes the root element itself and
                // calls WriteXml for the content.
                XmlSerializer serializer = new XmlSerializer(typeof(Repartition));

                using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    serializer.Serialize(stream, repartition);
                }
            }
            catch (IOException e)
            {
                ok = false;
                erreur = e.ToString();
            }
            catch (InvalidOperationException e)
            {
                ok = false;
                erreur = e.ToString();
            }
            
            return new Tuple<bool, string>(ok, erreur);
        }
        /// <summary>
        /// Deserializes through the parameterless constructor and ReadXml. A missing file raises
        /// FileNotFoundException, an IOException, and gives (null, text). The loaded object has
        /// empty ListeID and Constantes until Simuler calls FromCollection.
        /// </summary>
        public static Tuple<Repartition, string> Load(string fileName)
        {
            Repartition repartition = null;
            string erreur = "";

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Repartition));

                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    repartition = (Repartition)serializer.Deserialize(stream);
                }
            }
            catch (IOException e)
            {
                repartition = null;
                erreur = e.ToString();
            }
            catch (InvalidOperationException e)
            {
                repartition = null;
                erreur = e.ToString();
            }
            catch (ArgumentNullException e)
            {
                repartition = null;
                erreur = e.ToString();
            }

            return new Tuple<Repartition, string>(repartition, erreur);
        }

        #endregion
    }
}
