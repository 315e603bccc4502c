using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Simulation;
using JalteNex;
using Classification;

namespace Thermo
{
    public class Binaire : ExerciceSimulation, IXmlSerializable
    {
        /// <summary>
        /// Upper bound on the points of one cooling curve. It sizes the per-curve buffers in
        /// CalculerRefroidissement.
        /// </summary>
        private const int kNbPtInRefroidissement_max = 5;
        public double ART; //!< lim(VE_m^E)
        #region miscibilité (pour le menu)
        String infoMiscibiliteA; //!< infos sur la phase gauche du diagramme de miscibilité
        String infoMiscibiliteB;//!< infos sur la phase droite du diagramme de miscibilité
        #endregion
        #region données et résultats du calcul
        private StringCollection FormuleC; //!< formules des composés définis
        private Point3DCollection MatriceC; //!< composés définis (x, T, L)
        private PointCollection MatriceEutectique; //!< eutectiques (x, T)
        private PointCollection Courbe1;
        private PointCollection Courbe2;
        private PointCollection Courbe3;
        private double[,] Construction;
        private bool FlagRefroidissement;
        private StringCollection RefroidissementListe;
        private double[,] CourbeRefroidissement;
        private bool FlagPressionPartielle;
        private PointCollection CourbePressionPartielleA;
        private PointCollection CourbePressionPartielleB;
        private List<Tuple<string, double, double>> labels;
        #endregion
        public BINAIRE_ISO FlagIso { get; set; }
        #region definition de l'exercice
        public BINAIRE GrandeurBinaire { get; set; } //! Type de graphique
        public BINAIRE_UNITE GrandeurAbscisse { get; set; } //!< Nature de l'abscisse de la série (molaire ou pondérale)
        public BINAIRE_AFFICHE FlagAffichage { get; set; } //!< Affichage de la série : diagramme ou icone
        public double TRef { get; set; } //! Température de référence (K)
        public double PRef { get; set; } //! Pression de référence (bar) 
        public String FormuleA { get; set; } //!< Formule du corps pur A
        public double MasseA { get; set; }//!< Masse molaire du corps pur A (mol/g)
        public double TA { get; set; }//!< Température  du corps pur A (K)
        public double PA { get; set; }//!< Pression vapeur du corps pur A (bar)
        public double LA { get; set; }//!< Chaleur latente du corps pur A (J/mol)
        public String FormuleB { get; set; } //!< Formule du corps pur B
        public double MasseB { get; set; }//!< Masse molaire du corps pur B (mol/g)
        public double TB { get; set; }//!< Température  du corps pur B (K)
        public double PB { get; set; }//!< Pression vapeur du corps pur B (bar)
        public double LB { get; set; }//!< Chaleur latente du corps pur B (J/mol)
        public double XAz { get; set; }///!< Fraction Molaire de B pour l'azeotrope)
        public double TAz { get; set; }//!< Température  de l'azeotrope (K)
        public double PAz { get; set; }//!< Pression de l'azeotrope (bar)
        public double MiscibiliteA { get; set; }//!< point haut de la fraction liquide dans Liquides Partiellement Miscibles (mol/g)
        
        public bool FlagGenerique { get; set; }
        #endregion

        #region FactSage
        public FactSageRec FactSageRec { get; set; }
        #endregion

        #region binaire au sens mathematique
        public List<Refroidissement> Refroidissements { get; set; }
        #endregion

        /// <summary>
        /// Tolerance for recognising special compositions (0, 1, azeotrope, compounds, eutectics)
        /// in cooling curves.
        /// </summary>
        private Double EPSILON = 1e-6;

        #region constructeur et destructeurs
        public Binaire()
            : base()
        {
            Effacer(true);
            TypeSimulation = SIMULATION.BINAIRE;
        }
        public Binaire(Binaire other)
            : base(other)
        {
            // Définition
            FlagIso = other.FlagIso;
            GrandeurBinaire = other.GrandeurBinaire;
            GrandeurAbscisse = other.GrandeurAbscisse;
            FlagAffichage = other.FlagAffichage;
            TRef = other.TRef;
            PRef = other.PRef;
            FormuleA = other.FormuleA;
            MasseA = other.MasseA;
            TA = other.TA;
            PA = other.PA;
            LA = other.LA;
            FormuleB = other.FormuleB;
            MasseB = other.MasseB;
            TB = other.TB;
            PB = other.PB;
            LB = other.LB;
            ART = other.ART;
            XAz = other.XAz;
            TAz = other.TAz;
            PAz = other.PAz;
            infoMiscibiliteA = other.infoMiscibiliteA;
            infoMiscibiliteB = other.infoMiscibiliteB;
            FormuleC = new StringCollection();
            foreach (string s in other.FormuleC)
                FormuleC.Add(s);
            MatriceC = new Point3DCollection(other.MatriceC);
            MatriceEutectique = new PointCollection(other.MatriceEutectique);
            Courbe1 = new PointCollection(other.Courbe1);
            Courbe2 = new PointCollection(other.Courbe2);
            Courbe3 = new PointCollection(other.Courbe3);
            // Construction and CourbeRefroidissement start empty and are rebuilt by the next
            // Simuler. The Refroidissements list is new, but it holds the same elements.
            Construction = new double[0, 4];
            // Refroidissement
            FlagRefroidissement = other.FlagRefroidissement;
            CourbeRefroidissement = new double[0, 5];
            RefroidissementListe = new StringCollection();
            foreach (String s in other.RefroidissementListe)
                RefroidissementListe.Add(s);
            // Pression partielle
            FlagPressionPartielle = other.FlagPressionPartielle;
            CourbePressionPartielleA = new PointCollection(other.CourbePressionPartielleA);
            CourbePressionPartielleB = new PointCollection(other.CourbePressionPartielleB);
            // Exercice
            TypeSimulation = SIMULATION.BINAIRE;
            InfoActivite = other.InfoActivite;
            InfoRefroidissement = other.InfoRefroidissement;
            FlagGenerique = other.FlagGenerique;
            // Record FactSage
            FactSageRec = new FactSageRec(other.FactSageRec);
            // Context
            Refroidissements = new List<Refroidissement>(other.Refroidissements);
        }
        #endregion

        #region Remise à zéro
        public void Effacer(bool tout)
        {
            // true resets the exercise definition as well. Computed results are reset in every
            // case.
            if (tout)
            {
                TypeSimulation = SIMULATION.BINAIRE;
                FlagIso = BINAIRE_ISO.P;
                GrandeurBinaire = BINAIRE.LG;
                GrandeurAbscisse = BINAIRE_UNITE.MOLAIRE;
                FlagAffichage = BINAIRE_AFFICHE.DIAGRAMME;
                TRef = 298.0;
                PRef = 1.0;
                FormuleA = "A";
                MasseA = 0.0;
                TA = 0.0;
                PA = 0.0;
                LA = 0.0;
                FormuleB = "B";
                MasseB = 0.0;
                TB = 0.0;
                PB = 0.0;
                LB = 0.0;
                ART = 0.0;
                XAz = 0.0;
                TAz = 0.0;
                PAz = 0.0;
                FormuleC = new StringCollection();
                infoMiscibiliteA = "";
                infoMiscibiliteB = "";
                FlagRefroidissement = false;
                MatriceC = new Point3DCollection();
                MatriceEutectique = new PointCollection();
                RefroidissementListe = new StringCollection();
                InfoActivite = "";
                InfoRefroidissement = "";
            }
            Courbe1 = new PointCollection();
            Courbe2 = new PointCollection();
            Courbe3 = new PointCollection();
            Construction = new double[0, 4];
            CourbeRefroidissement = new double[0, 0];
            FlagPressionPartielle = false;
            CourbePressionPartielleA = new PointCollection();
            CourbePressionPartielleB = new PointCollection();
            FactSageRec = new FactSageRec();
            Refroidissements = new List<Refroidissement>();
        }
        #endregion
        #region Constructeur avec paramètres

        public Binaire(string titre, string dossier, string auteur, string cache, BINAIRE typeBinaire, int typeIso, int uniteAbscisse, double ttRef, double pRef, string nom_A, double masse_A, double t_A, double p_A, double l_A, string nom_B,
            double masse_B, double t_B, double p_B, double l_B, double x_Az, double t_Az, double p_Az, int nbDef, String infoDefini, String infoEutectique, String infoMiscA, String infoMiscB, String infoRefroid, String infoActivite, int flagExo, String enonce)
            : base(titre, dossier, auteur, cache, enonce, "")
        {
            Effacer(true);

            this.GrandeurBinaire = typeBinaire;
            this.FlagIso = (BINAIRE_ISO)typeIso;
            this.GrandeurAbscisse = (BINAIRE_UNITE)uniteAbscisse;
            this.TRef = ttRef;
            this.PRef = pRef;

            SetCorpsPur(true, nom_A, masse_A, t_A, p_A, l_A);
            SetCorpsPur(false, nom_B, masse_B, t_B, p_B, l_B);

            SetAzeotrope(x_Az, t_Az, p_Az);

            this.InfoDefini = infoDefini;
            this.InfoEutectique = infoEutectique;
            this.InfoMiscibiliteA = infoMiscA;
            this.InfoMiscibiliteB = infoMiscB;
            this.InfoRefroidissement = infoRefroid;
            this.InfoActivite = infoActivite;
        }

        #endregion

        #region Constructeur avec binaire extérieur
        public Binaire(ORIGINE_SIMULATION origine, FORMAT_DATA format, string titre, string dossier, string auteur, string nomA, string nomB, BINAIRE_UNITE unite, string data)
            : base(titre, dossier, auteur, "", "", "")
        {
            Effacer(true);

            this.OrigineSimulation = origine;
            this.FormatData = format;
            this.FormuleA = nomA;
            this.FormuleB = nomB;
            this.GrandeurAbscisse = unite;
            this.Info = data;
        }
        #endregion

        #region Constructeur avec binaire FactSage
        public Binaire(FactSageRec fsRec)
        {
            Effacer(true);
        }
        #endregion

        #region Constructeur avec binaire FactSage
        /// <summary>
        /// Parses the FactSage text once here, then again inside PrepareFromFactSage(String) via
        /// Item3.
        /// </summary>
        public Binaire(String folderName, String fileName, String fsString)
        {
            Effacer(true);
            FactSageParser fsp = new FactSageParser();
            var fsRes = fsp.Parse(fsString);
            PrepareFromFactSage(fsRes.Item3);
            this.Dossier = "FactSage";
            this.Titre = fileName;
            this.SousDossier = folderName;
        }
        #endregion

        #region Constructeur avec corps purs UNIFAC
        public Binaire(string moleculeA, string moleculeB, bool unifacModified)
        {
            Effacer(true);
            this.OrigineSimulation = ORIGINE_SIMULATION.BDD_UNIFAC;
            this.GrandeurBinaire = unifacModified ? BINAIRE.UNIFACMODIFIED : BINAIRE.UNIFAC;
            this.FormuleA = moleculeA;
            this.FormuleB = moleculeB;
        }
        #endregion

        #region PrepareFromFactSage
        public void PrepareFromFactSage(String fsString)
        {
            FactSageParser fsp = new FactSageParser();
            var fsRes = fsp.Parse(fsString);
            this.PrepareFromFactSage(fsRes.Item3);
        }
        public void PrepareFromFactSage(FactSageRec fsRec)
        {
            this.OrigineSimulation = ORIGINE_SIMULATION.FICHIER;
            this.FormatData = FORMAT_DATA.FACTSAGE;
            // Record FactSage 
            this.FactSageRec = new FactSageRec(fsRec);
            this.Data = fsRec.Data;
            this.Biblio = fsRec.Origine;
            this.Info = fsRec.Titre;
            // The title "A - B" supplies both component names. Any other title falls back to "A"
            // and "B".
            if (fsRec.Titre.Contains(" - "))
            {
                this.FormuleA = StringUtil.GetField(fsRec.Titre, " - ", 0);
                this.FormuleB = StringUtil.GetField(fsRec.Titre, " - ", 1);
            }
            else
            {
                this.FormuleA = "A";
                this.FormuleB = "B";

            }
            // The abscissa is treated as mass fraction when the FactSage x-axis title mentions
            // "mass".
            this.GrandeurAbscisse = fsRec.XAxe.Contains("mass") ? BINAIRE_UNITE.MASSIQUE : BINAIRE_UNITE.MOLAIRE ;
        }
        #endregion

        #region accesseur et mutateurs
        public string InfoDefini
        {
            get
            {
                String res = "";
                for (int k = 0; k < NbComposeDefini; k++)
                {
                    res += FormuleC[k];
                    res += "#";
                    res += MatriceC[k].X.ToString();
                    res += "#";
                    res += (MatriceC[k].Y - ThermoUtil.TABSOLUE).ToString();
                    res += "#";
                    res += MatriceC[k].Z.ToString();
                    if (k < NbComposeDefini - 1)
                        res += "#";
                }
                return res;
            }
            set
            {
                // Temperatures are stored in kelvin but written in °C. The '.' to ',' swap makes
                // parsing depend on a comma-decimal culture. A trailing group with fewer than four
                // fields is ignored.
                value = value.Replace(".", ",");
                String[] sous = value.Split('#');
                this.FormuleC = new StringCollection();
                this.MatriceC = new Point3DCollection();
                // Each compound takes four '#' fields: formula, x, T in °C and latent heat.
                for (int k = 0; k < sous.Count() / 4; k++)
                {
                    this.FormuleC.Add(sous[4 * k]);
                    this.MatriceC.Add(new Point3D(
                        double.Parse(sous[4 * k + 1]),
                        double.Parse(sous[4 * k + 2]) + ThermoUtil.TABSOLUE,
                        double.Parse(sous[4 * k + 3])));
                }
            }
        }
        public string InfoEutectique
        {
            get
            {
                String res = "";
                for (int k = 0; k < MatriceEutectique.Count; k++)
                {
                    res += MatriceEutectique[k].X.ToString();
                    res += "#";
                    res += (MatriceEutectique[k].Y - ThermoUtil.TABSOLUE).ToString();
                    if (k < MatriceEutectique.Count - 1)
                        res += "#";
                }
                return res;
            }
            set
            {
                value = value.Replace(".", ",");
                String[] sous = value.Split('#');
                this.MatriceEutectique = new PointCollection();
                // Each eutectic takes two '#' fields: x and T in °C.
                for (int k = 0; k < sous.Count() / 2; k++)
                {
                    this.MatriceEutectique.Add(new Point(
                        double.Parse(sous[2 * k]), double.Parse(sous[2 * k + 1]) + ThermoUtil.TABSOLUE));
                }
            }
        }
        public String InfoMiscibiliteA
        {
            get { return infoMiscibiliteA; }
            set { infoMiscibiliteA = value; }
        }
        public String InfoMiscibiliteB
        {
            get { return infoMiscibiliteB; }
            set { infoMiscibiliteB = value; }
        }
        public String InfoActivite { get; set; }
        public String InfoRefroidissement { get; set; }
        public int NbComposeDefini {get { return MatriceC.Count; } }

        public bool IsLiquideGaz_isoT
        {
            get
            {
                bool res = false;
                if ((GrandeurBinaire == BINAIRE.LGI ||
                   GrandeurBinaire == BINAIRE.LG ||
                   GrandeurBinaire == BINAIRE.LGA ||
                   GrandeurBinaire == BINAIRE.LLG ||
                   GrandeurBinaire == BINAIRE.LPMG) &&
                   FlagIso == BINAIRE_ISO.T)
                {
                    res = true;
                }
                return res;
            }
        }
        public bool IsLiquideGaz_isoP
        {
            get
            {
                bool res = false;
                if ((GrandeurBinaire == BINAIRE.LGI ||
                   GrandeurBinaire == BINAIRE.LG ||
                   GrandeurBinaire == BINAIRE.LGA ||
                   GrandeurBinaire == BINAIRE.LLG ||
                   GrandeurBinaire == BINAIRE.LPMG) &&
                   FlagIso == BINAIRE_ISO.P)
                {
                    res = true;
                }
                return res;
            }
        }
        public bool IsSolideLiquide
        {
            get
            {
                bool res = false;
                if ((GrandeurBinaire == BINAIRE.SLI ||
                   GrandeurBinaire == BINAIRE.SL ||
                   GrandeurBinaire == BINAIRE.SLA ||
                   GrandeurBinaire == BINAIRE.SSL ||
                   GrandeurBinaire == BINAIRE.SPML ||
                   GrandeurBinaire == BINAIRE.SSLC ) &&
                   FlagIso == BINAIRE_ISO.T)
                {
                    res = true;
                }
                return res;
            }
        }
        public void SetCorpsPur(Boolean gauche, String nom, double masse, double t, double p, double L)
        {
            if (gauche)
            {
                FormuleA = nom;
                MasseA = masse;
                TA = t;
                PA = p;
                LA = L;
            }
            else
            {
                FormuleB = nom;
                MasseB = masse;
                TB = t;
                PB = p;
                LB = L;
            }
        }
        public void GetCorpsPur(Boolean gauche, out String nom, out double masse, out double t, out double p, out double L)
        {
            nom = gauche ? FormuleA : FormuleB;
            masse = gauche ? MasseA : MasseB;
            t = gauche ? TA : TB;
            p = gauche ? PA : PB;
            L = gauche ? LA : LB;
        }
        public void SetAzeotrope(double x, double t, double p)
        {
            // XAz is always stored as a molar fraction. A mass fraction input is converted first.
            XAz = (GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE) ? massique2molaire(x) : x;
            TAz = t;
            PAz = p;
        }
        public void GetAzeotrope(out double x, out double t, out double p)
        {
            x = (GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE) ? molaire2massique(XAz) : XAz;
            t = TAz;
            p = PAz;
        }
        public void SetAzeotrope_P(double x, double t)
        {
            XAz = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? massique2molaire(x) : x;
            TAz = t;
        }
        public void SetAzeotrope_T(double x, double p)
        {
            XAz = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? massique2molaire(x) : x;
            PAz = p;

        }
        private void GetAzeotrope_P(out double x, out double t)
        {
            x = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(XAz) : XAz;
            t = TAz;
        }
        public void GetAzeotrope_T(out double x, out double p)
        {
            x = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(XAz) : XAz;
            p = PAz;
        }
        public void SetHeteroAzeotrope(double x, double t)
        {
            SetAzeotrope_P(x, t);
        }
        public void GetHeteroAzeotrope(out double x, out double t)
        {
            GetAzeotrope_P(out x, out t);
        }
        private void SetEutectique(double x, double t)
        {
            SetHeteroAzeotrope(x, t);
        }
        private void GetEutectique(out double x, out double t)
        {
            GetHeteroAzeotrope(out x, out t);
        }
        private void SetComposeDefini(StringCollection formuleListe, Point3DCollection xTDefini, PointCollection xTEutectique)
        {
            FormuleC = new StringCollection();
            foreach (String s in formuleListe)
                FormuleC.Add(s);
            MatriceC = new Point3DCollection();
            foreach (Point3D p in xTDefini)
                MatriceC.Add(
                    new Point3D(((GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE) ? massique2molaire(p.X) : p.X),
                                p.Y + ThermoUtil.TABSOLUE, p.Z));
            MatriceEutectique = new PointCollection();
            foreach (Point p in xTEutectique)
                MatriceEutectique.Add(
                    new Point(((GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE) ? massique2molaire(p.X) : p.X),
                              p.Y + ThermoUtil.TABSOLUE));
        }
        private void GetComposeDefini(out StringCollection formuleListe, out Point3DCollection xTDefini, out PointCollection xTEutectique)
        {
            formuleListe = new StringCollection();
            foreach (String s in FormuleC)
                formuleListe.Add(s);
            xTDefini = new Point3DCollection();
            foreach (Point3D p in MatriceC)
                xTDefini.Add(new Point3D(((GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE) ? molaire2massique(p.X) : p.X), p.Y - ThermoUtil.TABSOLUE, p.Z));
            xTEutectique = new PointCollection();
            foreach (Point p in MatriceEutectique)
                xTEutectique.Add(
                    new Point(((GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE) ? molaire2massique(p.X) : p.X),
                              p.Y - ThermoUtil.TABSOLUE));
        }
        public void SetDefini(int nbDefini, string formuleC, string xC, string TC, string LC, string xE, string TE)
        {
            if (nbDefini > 0)
            {
                StringCollection formuleListe = new StringCollection();
                Point3DCollection xTDefini = new Point3DCollection();
                PointCollection xTEutectique = new PointCollection();

                xC = xC.Replace(".", ",");
                TC = TC.Replace(".", ",");
                LC = LC.Replace(".", ",");

                xE = xE.Replace(".", ",");
                TE = TE.Replace(".", ",");

                String[] sousFormuleC = formuleC.Split('#');
                String[] sousxC = xC.Split('#');
                String[] sousTC = TC.Split('#');
                String[] sousLC = LC.Split('#');
                String[] sousxE = xE.Split('#');
                String[] sousTE = TE.Split('#');
                // There is one more eutectic than there are compounds. xE and TE must hold
                // nbDefini + 1 fields, while the compound strings hold nbDefini.
                for (int k = 0; k <= nbDefini; k++)
                {
                    if (k < nbDefini)
                    {
                        formuleListe.Add(sousFormuleC[k]);
                        xTDefini.Add(new Point3D(
                            double.Parse(sousxC[k]),
                            double.Parse(sousTC[k]),
                            double.Parse(sousLC[k])));
                    }
                    xTEutectique.Add(new Point(
                        double.Parse(sousxE[k]),
                        double.Parse(sousTE[k])));
                }
                // SetComposeDefini converts x to molar fractions and the temperatures to kelvin.
                SetComposeDefini(formuleListe, xTDefini, xTEutectique);
            }
        }
        public void GetDefini(out int nbDefini, out string formuleC, out string xC, out string TC, out string LC, out string xE, out string TE)
        {
            nbDefini = NbComposeDefini;
            formuleC = "";
            xC = "";
            TC = "";
            LC = "";
            xE = "";
            TE = "";
            if (nbDefini == 0)
                return;
            // Same layout as SetDefini: nbDefini + 1 eutectics, with x values converted back to
            // the display unit.
            for (int k = 0; k <= nbDefini; k++)
            {
                double x = MatriceEutectique[k].X;
                if (GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE)
                    x = molaire2massique(x);
                xE += x.ToString();
                TE += (MatriceEutectique[k].Y - ThermoUtil.TABSOLUE).ToString();
                if (k < nbDefini)
                {
                    formuleC += FormuleC[k];
                    x = MatriceC[k].X;
                    if (GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE)
                        x = molaire2massique(x);
                    xC += x.ToString();
                    TC += (MatriceC[k].Y - ThermoUtil.TABSOLUE).ToString();
                    LC += MatriceC[k].Z.ToString();
                    xE += "#";
                    TE += "#";
                }
                if (k < nbDefini - 1)
                {
                    formuleC += "#";
                    xC += "#";
                    TC += "#";
                    LC += "#";
                }
            }
        }
        public void SetRefroidissement(bool flagRefroidissement, StringCollection xListe)
        {
            FlagRefroidissement = flagRefroidissement;
            RefroidissementListe = new StringCollection();
            foreach (String s in xListe)
                RefroidissementListe.Add(s);
        }
        public void GetRefroidissement(out bool flagRefroidissement, out StringCollection xListe)
        {
            flagRefroidissement = FlagRefroidissement;
            xListe = new StringCollection();
            foreach (String s in RefroidissementListe)
                xListe.Add(s);
        }
        public String GrandeurStr
        {
            get
            {
                string res = "";
                switch (GrandeurBinaire)
                {
                    case BINAIRE.LGI: res = "Binaire liquide - gaz dans le cas idéal"; break;
                    case BINAIRE.LG: res = "Binaire liquide - gaz"; break;
                    case BINAIRE.LGA: res = "Binaire liquide - gaz avec azéotrope"; break;
                    case BINAIRE.LLG: res = "Binaire liquide - liquide - gaz"; break;
                    case BINAIRE.LPMG: res = "Binaire liquides partiellement miscibles - gaz"; break;
                    case BINAIRE.SLI: res = "Binaire solide - liquide idéal"; break;
                    case BINAIRE.SL: res = "Binaire solide - liquide"; break;
                    case BINAIRE.SLA: res = "Binaire solide - liquide avec azéotrope"; break;
                    case BINAIRE.SSL: res = "Binaire solide - solide - liquide"; break;
                    case BINAIRE.SPML: res = "Binaire solides partiellement miscibles - liquide"; break;
                    case BINAIRE.SSLC: res = "Binaire solide - liquide avec composé(s) défini(s)"; break;
                }

                return res;
            }
        }

        public new bool CacheDomaine
        {
            get
            {
                return Cache.Contains("D");
            }
            set
            {
                if (value && !Cache.Contains("D")) Cache += "D";
                else if (!value) Cache = Cache.Replace("D", "");
            }
        }

        #endregion

        #region calcul du binaire et remplissage des attributs de resultats (courbes, construction, labels)
        // retourne le résultat
        public override Tuple<Boolean, string> Simuler()
        {
            Resultats.Titre = String.IsNullOrEmpty(Titre) ? "Binaire : " + FormuleA + "/" + FormuleB : ClassificationUtil.RichText(Titre);
            Resultats.GrandeurX = new Tuple<GRANDEUR, String>(GrandeurAbscisse == BINAIRE_UNITE.MOLAIRE ? GRANDEUR.FRACTIONMOLAIRE : GRANDEUR.FRACTIONMASSIQUE, FormuleB);
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.TEMPERATUREC, "");
            bool res = true;
            Resultats.OrigineSimulation = OrigineSimulation;
            switch (OrigineSimulation)
            {
                case ORIGINE_SIMULATION.BDD_UNIFAC:
                    {
                        Effacer(false);
                        switch (GrandeurBinaire)
                        {
                            case BINAIRE.UNIFACMODIFIED:
                            case BINAIRE.UNIFAC:
                                UnifacCalculator uca = new UnifacCalculator(GrandeurBinaire == BINAIRE.UNIFACMODIFIED);
                                UnifacMol uma = new UnifacMol(CorpsPurDB.CorpsPurByName(FormuleA));
                                UnifacMol umb = new UnifacMol(CorpsPurDB.CorpsPurByName(FormuleB));
                                uca.Initialise(uma);
                                uca.AddUnifacMol(umb, true);
                                // The curves are sampled at about 1000 compositions at 1 bar.
                                // Accumulated floating-point error may leave the end point x = 1
                                // out.
                                uca.Calcul(new List<double>() { 0.8, 0.2 }, 298.0, true);
                                List<double> xa = new List<double>();
                                List<double> xg = new List<double>();
                                List<double> tg = new List<double>();
                                for (double xtest = 0.0; xtest <= 1.0; xtest += 1e-3)
                                {
                                    Tuple<double, double, double> xx = uca.LVE(xtest, 1.0);
                                    xa.Add(xx.Item1); xg.Add(xx.Item2); tg.Add(xx.Item3);

                                }
                                Courbe1 = new PointCollection();
                                Courbe2 = new PointCollection();
                                for (int k = 0; k < xa.Count; k++)
                                {
                                    Courbe1.Add(new Point(xa[k], tg[k] - ThermoUtil.TABSOLUE));
                                    Courbe2.Add(new Point(xg[k], tg[k] - ThermoUtil.TABSOLUE));
                                }
                                break;
                            case BINAIRE.AZEOTROPEDATA:
                                Azeotrope azeotrope = AzeotropeDB.AzeotropeByNames(FormuleA, FormuleB);
                                if (azeotrope != null)
                                {
                                    TA = azeotrope.TEbA;
                                    TB = azeotrope.TEbB;
                                    // Fixed latent heats are used because the azeotrope record
                                    // supplies none.
                                    LA = 40000.0;
                                    LB = 40000.0;
                                    // The record stores the composition in percent.
                                    XAz = azeotrope.CompositionB / 100.0;
                                    TAz = azeotrope.TKelvin;
                                    if (azeotrope.AzeotropeType == AZEOTROPE_TYPE.HOMO)
                                    {
                                        labels = new List<Tuple<string, double, double>>();
                                        CalculerLiquideGazAzeotropeIsoP();
                                    }
                                }
                                break;
                        }
                        copieCourbesToResultats();
                    }
                    break;
                case ORIGINE_SIMULATION.SIMULATION:
                    res = Calculer();
                    if (FlagAffichage == BINAIRE_AFFICHE.CARRE)
                    {
                        if (Courbe1.Count > 0 && Courbe2.Count > 0)
                        {
                            PointCollection arrayXY = new PointCollection();
                            // Square diagram: Courbe1 and Courbe2 are paired by index, which
                            // assumes both were sampled at the same compositions.
                            for (int k = 0; k < Math.Min(Courbe1.Count, Courbe2.Count); k++)
                            {
                                arrayXY.Add(new Point(Courbe1[k].X, Courbe2[k].X));
                            }
                            ADSerie serieCarre = new ADSerie(arrayXY);
                            Resultats.Series.Clear();
                            Resultats.Series.Add(serieCarre);
                        }
                    }
                    else
                    {
                        copieCourbesToResultats();
                        var Tminmax = GetTMinMax();
                        Resultats.ImposeSurY(Tminmax.Item1, Tminmax.Item2);
                    }
                    break;
                case ORIGINE_SIMULATION.CONSTRUCTION:
                    Resultats.ToolActions = new StringCollection();
                    foreach (String s in CompileConstruction)
                        Resultats.ToolActions.Add(s);
                    break;
                case ORIGINE_SIMULATION.IMAGE:
                    Resultats.Image = this.Image;
                    break;
                case ORIGINE_SIMULATION.FICHIER:
                    {
                        switch (FormatData)
                        {
                            case FORMAT_DATA.FACTSAGE:
                                Resultats.Titre = this.FactSageRec.Titre;
                                double xmin = 10000.0;
                                double xmax = -10000.0;
                                double ymin = 10000.0;
                                double ymax = -10000.0;
                                foreach (PointCollection pc in FactSageRec.CourbesListe)
                                {
                                    ADSerie serie = new ADSerie();
                                    serie.FlagColor = Colors.Blue;
                                    foreach (Point p in pc)
                                    {
                                        if (p.X < xmin)
                                            xmin = p.X;
                                        if (p.X > xmax)
                                            xmax = p.X;

                                        if (p.Y < ymin)
                                            ymin = p.Y;
                                        if (p.Y > ymax)
                                            ymax = p.Y;
                                        serie.Add(p.X, p.Y);
                                    }
                                    Resultats.Series.Add(serie);
                                }
                                ADSegments aDSegments = new ADSegments();
                                for (int k = 0; k < FactSageRec.Construction.Count() / 2; k++)
                                {
                                    ADSegment adSegment = new ADSegment(FactSageRec.Construction[2 * k].X, FactSageRec.Construction[2 * k].Y, FactSageRec.Construction[2 * k + 1].X, FactSageRec.Construction[2 * k + 1].Y);
                                    aDSegments.Add(adSegment);
                                }
                                if (aDSegments.Count > 0)
                                    Resultats.Segments.Add(aDSegments);
                                foreach (Tuple<double, double, String> t in FactSageRec.Labels)
                                {
                                    // Braces are stripped from FactSage phase names before
                                    // display.
                                    String nomPhase = t.Item3.Replace("{", "");
                                    nomPhase = nomPhase.Replace("}", "");
                                    nomPhase = nomPhase.Replace("LIQUID", "Liquide");
                                    ADLabel adLabel = new ADLabel(t.Item1, t.Item2, nomPhase);
                                    if (t.Item2 < ymin)
                                        ymin = t.Item2;
                                    if (t.Item2 > ymax)
                                        ymax = t.Item2;
                                    Resultats.Labels.Add(adLabel);
                                }
                                Resultats.ImposeSurX(xmin, xmax);
                                double offset = 20.0;
                                // Axis padding grows with the temperature span: 20 up to 100, 50
                                // up to 500, then 100.
                                if (ymax - ymin > 500.0)
                                    offset = 100.0;
                                else if (ymax - ymin > 100.0)
                                    offset = 50.0;
                                Resultats.ImposeSurY(ymin - offset, ymax + offset);
                                break;
                            case FORMAT_DATA.AD_FACTSAGE:
                                {
                                    double tMin = 0;
                                    double tMax = 1000;
                                    // The first '#' field holds "tMin;tMax". Each later field is a
                                    // flat list of x;T pairs for one series.
                                    String[] sous = StringUtil.DecompileString(Info, "#", true);
                                    int cnt = 0;
                                    foreach (String s in sous)
                                    {
                                        String[] tsous = StringUtil.DecompileString(s, ";", true);
                                        if (cnt == 0)
                                        {
                                            tMin = double.Parse(tsous[0]);
                                            tMax = double.Parse(tsous[1]);
                                        }
                                        else
                                        {
                                            ADSerie serie = new ADSerie();
                                            for (int k = 0; k < tsous.Count() / 2; k++)
                                            {
                                                serie.Add(double.Parse(tsous[2 * k]), double.Parse(tsous[2 * k + 1]));
                                            }
                                            Resultats.Series.Add(serie);

                                        }
                                        cnt++;
                                    }
                                    Resultats.ImposeSurY(tMin, tMax);

                                }
                                break;
                        }

                    }
                    break;
            }
            return new Tuple<Boolean, String>(res, "");

        }
        private void copieCourbesToResultats()
        {
            double temperatureMinimum = 0.0;
            double temperatureMaximum = 0.0;
            if (Courbe1.Count > 0)
            {
                ADSerie courbe = new ADSerie();
                courbe.Add(Courbe1);
                Resultats.Series.Add(courbe);
            }
            if (Courbe2.Count > 0)
            {
                ADSerie courbe = new ADSerie();
                courbe.Add(Courbe2);
                Resultats.Series.Add(courbe);
            }
            if (Courbe3 != null && Courbe3.Count > 0)
            {
                ADSerie courbe = new ADSerie();
                courbe.Add(Courbe3);
                Resultats.Series.Add(courbe);
            }
            //  lecture de la Construction
            ADSegments serieSeg = new ADSegments();
            // Construction rows hold four values each.
            for (int k = 0; k < Construction.Length / 4; k++)
            {
                ADSegment serieSegDatum = new ADSegment(Construction[k, 0], Construction[k, 1], Construction[k, 2], Construction[k, 3]);
                serieSeg.Add(serieSegDatum);
            }
            if (serieSeg.Count > 0)
                Resultats.Segments.Add(serieSeg);
            // Temperature ends up as the lowest curve value and PhaseMinimum as the highest.
            double Temperature = 1.0E5;
            double PhaseMinimum = -1.0E5;
            foreach (Point pp in Courbe1) {
                if (pp.Y < Temperature)
                {
                    Temperature = pp.Y;
                }
                if (pp.Y > PhaseMinimum)
                {
                    PhaseMinimum = pp.Y;
                }
            }
            foreach (Point pp in Courbe2)
            {
                if (pp.Y < Temperature)
                {
                    Temperature = pp.Y;
                }
                if (pp.Y > PhaseMinimum)
                {
                    PhaseMinimum = pp.Y;
                }
            }
            if (Courbe3 != null)
            {
                foreach (Point pp in Courbe3)
                {
                    if (pp.Y < Temperature)
                    {
                        Temperature =  pp.Y;
                    }
                    if (pp.Y > PhaseMinimum)
                    {
                        PhaseMinimum = pp.Y;
                    }
                }
            }
            temperatureMinimum = PhaseMinimum - Temperature;
            temperatureMaximum = temperatureMinimum;
            // Padding is a quarter of the span below (at most 30) and an eighth above (at most
            // 10). Example: a span of 80 gives 20 below and 10 above.
            Resultats.OffsetBas = Math.Min( temperatureMinimum /4, 30);
            Resultats.OffsetHaut = Math.Min(temperatureMaximum/8, 10);
        }
        // conversions molaire2massique et massique2molaire
        private double molaire2massique(double x)
        {
            double xm = x;
            if (MasseA > 0 & MasseB > 0)
                xm = x * MasseB / ((1 - x) * MasseA + x * MasseB);
            return xm;

        }
        private double massique2molaire(double to)
        {
            double xm = to;
            if (MasseA > 0 & MasseB > 0)
                xm = to / MasseB / (to / MasseB + (1 - to) / MasseA);
            return xm;
        }
        // retourne le succès ou l'échec de la calculation
        private bool Calculer()
        {
            Boolean res = true;
            labels = new List<Tuple<string, double, double>>();
            // Effacer(false) clears only computed curves, so the exercise definition survives the
            // recalculation.
            if (GrandeurBinaire != BINAIRE.UNIFAC)
                Effacer(false);
            switch (GrandeurBinaire)
            {
                case BINAIRE.LGI:
                case BINAIRE.LG: res = FlagIso == BINAIRE_ISO.P ? CalculerLiquideGazIsoP() : CalculerLiquideGazIsoT(); break;
                case BINAIRE.LGA: res = FlagIso == BINAIRE_ISO.P ? CalculerLiquideGazAzeotropeIsoP() : CalculerLiquideGazAzeotropeIsoT(); break;
                case BINAIRE.LLG: res = CalculerLiquideLiquideGaz(); break;
                case BINAIRE.LPMG: res = CalculerLiquidesPartiellementMisciblesGaz(); break;
                case BINAIRE.SLI:
                case BINAIRE.SL: res = CalculerSolideLiquide(); break;
                case BINAIRE.SLA: res = CalculerSolideLiquideAzeotrope(); break;
                case BINAIRE.SSL: res = CalculerSolideSolideLiquide(); break;
                case BINAIRE.SPML: res = CalculerSolidesPartiellementMisciblesLiquide(); break;
                // The result of the defined-compound calculation is not kept, so res stays true
                // for SSLC.
                case BINAIRE.SSLC: CalculerSolideSolideLiquideDefini(); break;
            }
            foreach (var v in labels)
                Resultats.Labels.Add(new ADLabel(v.Item2, v.Item3, v.Item1, Colors.Black));
            // Cooling curves use the curves computed just above and must run after them.
            if (FlagRefroidissement)
                CalculerRefroidissement();
            return res;
        }
        private Boolean CalculerLiquideGazIsoT()
        {
            double pas = 0.01;
            Courbe1 = new PointCollection();
            Courbe2 = new PointCollection();
            CourbePressionPartielleA = new PointCollection();
            CourbePressionPartielleB = new PointCollection();
            for (double xx = 0.0; xx <= 1.0 + pas / 2.0; xx += pas)
            {
                // eqpartie
                double pB = PB * xx * Math.Exp(ART * (1 - xx) * (1 - xx) / (ThermoUtil.R * TRef));
                double pA = PA * (1 - xx) * Math.Exp(ART * xx * xx / (ThermoUtil.R * TRef));
                double pp = pA + pB;
                // courbes de pressions partielles
                CourbePressionPartielleA.Add(new Point(xx, pA));
                CourbePressionPartielleB.Add(new Point(xx, pB));
                // courbe 1
                Courbe1.Add(new Point(xx, pp));
                // courbe 2
                Courbe2.Add(new Point(pB / pp, pp));
            }
            FlagPressionPartielle = true;
            return true;
        }
        private Boolean CalculerLiquideGazAzeotropeIsoT()
        {
            return false;
        }
        // gibbs solide ou liquide
        private double gibbs(double T, double T0, double L0)
        {
            const double dCp = 0.0; // l'utilisateur n'a pas besoin de donner cette propriété
            // With dCp = 0 this reduces to L0·(1/T0 - 1/T)/R. It is zero at T = T0.
            return (L0 + dCp * T0) * (1 / T0 - 1 / T) / ThermoUtil.R - dCp / ThermoUtil.R * Math.Log(T / T0);
        }
        // equation à résoudre dans le cas des systèmes avec 2 corps purs
        private double f_biphase(double xB, double T, double _TA, double _LA, double _TB, double _LB, double A)
        {
            // The sum of the A and B terms equals 1 at equilibrium. A is the regular-solution
            // interaction term, and each gibbs factor is the ideal pure-component ratio.
            return (1 - xB) * Math.Exp(A * xB * xB / (ThermoUtil.R * T)) * Math.Exp(gibbs(T, _TA, _LA))
                + xB * Math.Exp(A * (1 - xB) * (1 - xB) / (ThermoUtil.R * T)) * Math.Exp(gibbs(T, _TB, _LB))
                - 1;
        }
        // équations communes aux systèmes 2 phases
        private Boolean CalculGeneral_2phases(Boolean withName, String nomHaut, String nomMilieu, String nomBas)
        {
            double pas = 0.001;
            Courbe1 = new PointCollection();
            Courbe2 = new PointCollection();
            double T = default(double);
            double xA;
            //  construction d'un vecteur paramètres
            for (double xx = 0.0; xx <= 1.0 + pas / 2.0; xx += pas)
            {
                double[] parametres = new double[] { xx, 0.0, TA, LA, TB, LB, ART };
                // The solver writes T for each composition. xx is the liquid fraction of B, and T
                // is the temperature at which f_biphase reaches zero.
                MathUtil.Solve_dichotomie7(f_biphase, parametres, 1, 0.0, 100.0, 2000.0, 0.1, out T);
                // xA is the fraction of B in the second phase, from the B equilibrium relation at
                // the solved T.
                xA = xx * Math.Exp(ART * (1 - xx) * (1 - xx) / (ThermoUtil.R * T)) * Math.Exp(gibbs(T, TB, LB));
                Courbe1.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xx) : xx, T - ThermoUtil.TABSOLUE));
                Courbe2.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xA) : xA, T - ThermoUtil.TABSOLUE));

            }
            if (withName)
            {
                var Tminmax = GetTMinMax();
                double T1 = GetT(0.5, Courbe2);
                double T2 = GetT(0.5, Courbe1);
                labels.Add(new Tuple<string, double, double>(nomHaut, 0.5, (Tminmax.Item2 + T1) / 2.0));
                labels.Add(new Tuple<string, double, double>(nomMilieu, 0.5, (Tminmax.Item1 + Tminmax.Item2) / 2.0));
                labels.Add(new Tuple<string, double, double>(nomBas, 0.5, (Tminmax.Item1 + T2) / 2.0));
            }
            return true;
        }
        private Boolean CalculGeneral_azeotrope(String nomHaut, String nomMilieu, String nomBas)
        {
            double ART1 = ART;
            double LA1 = LA;
            double LB1 = LB;
            double LT1 = LA + LB;
            // w sets how the fixed total LA + LB is split between the two components, so that the
            // curves pass through the azeotrope at XAz and TAz. XAz must lie strictly between 0
            // and 1 and TAz must differ from TA and TB, or this divides by zero. Example: with LA
            // + LB = 80000 and w = 1, LA = LB = 40000.
            double w = Math.Pow((1 - XAz) / XAz, 2) * (TA - TAz) * TB / ((TB - TAz) * TA);
            // LA = LT1 / (1 + w) and LB = w * LA keep LA + LB equal to LT1.
            LA = LT1 / (1 + w);
            LB = w * LA;
            // ART is chosen so that the B branch of f_biphase holds exactly at (XAz, TAz).
            ART = -ThermoUtil.R * TAz * gibbs(TAz, TB, LB) / Math.Pow(1 - XAz, 2);
            // The model is solved with the temporary ART, LA and LB. The three fields are restored
            // right after, so the object keeps its entered values.
            Boolean res = CalculGeneral_2phases(false, "", "", "");
            // raz
            ART = ART1;
            LA = LA1;
            LB = LB1;
            // Position des titres
            var Tminmax = GetTMinMax();
            double T1 = GetT(0.5, Courbe2);
            double T2 = GetT(0.5, Courbe1);
            labels.Add(new Tuple<string, double, double>(nomHaut, 0.5, (Tminmax.Item2 + T1) / 2.0));
            labels.Add(new Tuple<string, double, double>(nomBas, 0.5, (Tminmax.Item1 + T2) / 2.0));
            double Xplot = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(XAz) : XAz;
            Point pour1 = Util.Barycentre(new PointCollection() { new Point(Xplot / 2.0, GetT(Xplot / 2.0, Courbe1)), new Point(Xplot / 2.0, GetT(Xplot / 2.0, Courbe2)) });
            labels.Add(new Tuple<string, double, double>(nomMilieu, pour1.X, pour1.Y));
            Point pour2 = Util.Barycentre(new PointCollection() { new Point((1.0 + Xplot) / 2.0, GetT((1.0 + Xplot) / 2.0, Courbe1)), new Point((1.0 + Xplot) / 2.0, GetT((1.0 + Xplot) / 2.0, Courbe2)) });
            labels.Add(new Tuple<string, double, double>(nomMilieu, pour2.X, pour2.Y));
            return res;
        }

        private Boolean CalculGeneral_3phases(String nomHaut, String nomGauche, String nomDroit, String nomBas)
        {
            // LA and LB are recomputed so that each ideal liquidus passes through (XAz, TAz): ln(1
            // - XAz) = -LA/R·(1/TAz - 1/TA). These assignments stay in place after the method
            // returns.
            LA = -ThermoUtil.R * Math.Log(1 - XAz) / (1.0 / TAz - 1.0 / TA);
            LB = -ThermoUtil.R * Math.Log(XAz) / (1.0 / TAz - 1.0 / TB);
            var pas = 0.01;
            Courbe1 = new PointCollection();
            Courbe1.Add(new Point(0.0, TA - ThermoUtil.TABSOLUE));
            double T1, T2;
            // The interior runs from pas to 1 - pas, and the pure ends are added by hand, because
            // ln(0) at x = 0 or x = 1 would give an infinite temperature.
            for (double xx = pas; xx <= 1.0 - pas / 2.0; xx += pas)
            {
                T1 = 1.0 / (1.0 / TA - ThermoUtil.R * Math.Log(1.0 - xx) / LA);
                T2 = 1.0 / (1.0 / TB - ThermoUtil.R * Math.Log(xx) / LB);
                // The liquidus is the higher of the A branch and the B branch. They cross at the
                // eutectic or heteroazeotrope point.
                Courbe1.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xx) : xx,
                                                            (T1 > T2 ? T1 - ThermoUtil.TABSOLUE : T2 - ThermoUtil.TABSOLUE)));
            }
            Courbe1.Add(new Point(1.0, TB - ThermoUtil.TABSOLUE));
            //  construction d'un vecteur paramètres
            Construction = new double[1, 4];
            Construction[0, 0] = 0.0;
            Construction[0, 1] = TAz - ThermoUtil.TABSOLUE;
            Construction[0, 2] = 1.0;
            Construction[0, 3] = TAz - ThermoUtil.TABSOLUE;
            // Position des titres
            var Tminmax = GetTMinMax();
            T1 = GetT(0.5, Courbe1);
            double T2m = TAz - ThermoUtil.TABSOLUE;
            labels.Add(new Tuple<string, double, double>(nomHaut, 0.5, (T1 + Tminmax.Item2) / 2.0));
            labels.Add(new Tuple<string, double, double>(nomBas, 0.5, (T2m + Tminmax.Item1) / 2.0));
            Point pG = Util.Barycentre(new PointCollection() {
                    new Point(0,  TA - ThermoUtil.TABSOLUE),
                    new Point(0, TAz - ThermoUtil.TABSOLUE),
                    new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ?molaire2massique(XAz): XAz, TAz - ThermoUtil.TABSOLUE)
                });
            Point pD = Util.Barycentre(new PointCollection() {
                    new Point(1, TB - ThermoUtil.TABSOLUE),
                    new Point(1, TAz - ThermoUtil.TABSOLUE),
                    new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(XAz) : XAz, TAz - ThermoUtil.TABSOLUE)
                });
            labels.Add(new Tuple<string, double, double>(nomGauche, pG.X, pG.Y));
            labels.Add(new Tuple<string, double, double>(nomDroit, pD.X, pD.Y));
            return true;
        }
        private Boolean CalculGeneral_3phasesPM(String nomHaut, String nom1, String nom2, String nom3, String nom4, String nomBas)
        {
            LA = -ThermoUtil.R * Math.Log(1.0 - XAz) / (1.0 / TAz - 1.0 / TA);
            LB = -ThermoUtil.R * Math.Log(XAz) / (1.0 / TAz - 1.0 / TB);
            var pas = 0.01;
            Courbe1 = new PointCollection();
            Courbe1.Add(new Point(0.0, TA - ThermoUtil.TABSOLUE));
            double T1, T2;
            for (double xx = pas; xx <= 1.0 - pas / 2.0; xx += pas)
            {
                T1 = 1.0 / (1.0 / TA - ThermoUtil.R * Math.Log(1.0 - xx) / LA);
                T2 = 1.0 / (1.0 / TB - ThermoUtil.R * Math.Log(xx) / LB);
                Courbe1.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xx) : xx,
                                                            (T1 > T2 ? T1 - ThermoUtil.TABSOLUE : T2 - ThermoUtil.TABSOLUE)));
            }
            Courbe1.Add(new Point(1.0, TB - ThermoUtil.TABSOLUE));
            // Each InfoMiscibilite string starts with the solubility limit at TAz. It may be
            // followed by '#'-separated "T:x" pairs that give the measured solubility curve
            // directly. Without those pairs, a curve is generated below.
            String[] sousMa = InfoMiscibiliteA.Split('#');
            String[] sousMB = InfoMiscibiliteB.Split('#');
            // The '.' to ',' replacement makes double.Parse depend on a culture whose decimal
            // separator is a comma.
            double m_A = double.Parse(sousMa[0].Replace(".", ","));
            double m_B = double.Parse(sousMB[0].Replace(".", ","));
            double xmin = Math.Min(m_A, m_B);
            double xmax = Math.Max(m_A, m_B);
            //  construction d'un vecteur paramètres
            Construction = new double[1, 4];
            Construction[0, 0] = xmin;
            Construction[0, 1] = TAz - ThermoUtil.TABSOLUE;
            Construction[0, 2] = xmax;
            Construction[0, 3] = TAz - ThermoUtil.TABSOLUE;
            if (GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE)
            {
                xmin = massique2molaire(xmin);
                xmax = massique2molaire(xmax);
            }
            Courbe2 = new PointCollection();
            Courbe3 = new PointCollection();
            // L1 and L2 are latent heats fitted so that each partial liquidus ends at its
            // solubility limit at TAz.
            double L1 = -ThermoUtil.R * Math.Log(1.0 - xmin) / (1.0 / TAz - 1.0 / TA);
            double L2 = -ThermoUtil.R * Math.Log(xmax) / (1.0 / TAz - 1.0 / TB);
            Courbe2.Add(new Point(0.0, TA - ThermoUtil.TABSOLUE));
            Courbe3.Add(new Point(1.0, TB - ThermoUtil.TABSOLUE));
            for (double xx = pas; xx <= xmin - pas / 2.0; xx += pas)
            {
                T1 = 1.0 / (1.0 / TA - ThermoUtil.R * Math.Log(1.0 - xx) / L1);
                Courbe2.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xx) : xx,
                                                            (T1 - ThermoUtil.TABSOLUE)));
            }
            Courbe2.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xmin) : xmin,
                                                            (TAz - ThermoUtil.TABSOLUE)));
            for (double xx = 1.0 - pas; xx >= xmax + pas / 2.0; xx -= pas)
            {
                T2 = 1.0 / (1.0 / TB - ThermoUtil.R * Math.Log(xx) / L2);
                Courbe3.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xx) : xx,
                                                            (T2 - ThermoUtil.TABSOLUE)));
            }
            Courbe3.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xmax) : xmax,
                                                            (TAz - ThermoUtil.TABSOLUE)));
            double sens = -1;
            double T = TAz;
            //  construction de la solubilité
            if (sousMa.Count() > 1)
            {
                for (int k = 1; k < sousMa.Count(); k++)
                {
                    String[] sousC = sousMa[k].Split(':');
                    double TS = double.Parse(sousC[0].Replace(".", ","));
                    double xS = double.Parse(sousC[1].Replace(".", ","));
                    // The tabulated pairs are appended as given: TS is read first and xS second.
                    // They are used without unit conversion.
                    Courbe2.Add(new Point(xS, TS));
                }
            }
            else
            {
                // tracé de la courbe 2
                double xloop = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xmin) : xmin;
                // The generated curve drops 1 K per step for 20 steps below TAz. Each step shrinks
                // (Courbe2) or grows (Courbe3) the fraction by a relative amount set by exp((L1 +
                // L2)/20 · sens/(R T²)).
                while (T > TAz - 20.0)
                {
                    double dx = xloop * (1 - Math.Exp((L1 + L2) / 20.0 * sens / (ThermoUtil.R * T * T)));
                    xloop -= dx;
                    Courbe2.Add(new Point(xloop, T - ThermoUtil.TABSOLUE));
                    T += sens;
                }
            }
            T = TAz;
            //  construction de la solubilité
            if (sousMB.Count() > 1)
            {
                for (int k = 1; k < sousMB.Count(); k++)
                {
                    String[] sousC = sousMB[k].Split(':');
                    double TS = double.Parse(sousC[0].Replace(".", ","));
                    double xS = double.Parse(sousC[1].Replace(".", ","));
                    Courbe3.Add(new Point(xS, TS));
                }
            }
            else
            {
                // tracé de la courbe 3
                double xloop = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xmax) : xmax;
                while (T > TAz - 20.0)
                {
                    double dx = xloop * (1 - Math.Exp((L1 + L2) / 20.0 * sens / (ThermoUtil.R * T * T)));
                    xloop += dx;
                    Courbe3.Add(new Point(xloop, T - ThermoUtil.TABSOLUE));
                    T += sens;
                }
            }
            // Position des titres
            var Tminmax = GetTMinMax();
            T1 = GetT(0.5, Courbe1);
            double T2m = TAz - ThermoUtil.TABSOLUE;
            labels.Add(new Tuple<string, double, double>(nomHaut, 0.5, (T1 + Tminmax.Item2) / 2.0));
            // The lower label sits halfway between TAz and the higher of the two solubility curve
            // ends.
            labels.Add(new Tuple<string, double, double>(nomBas, 0.5, (T2m + Math.Max(Courbe2[Courbe2.Count - 1].Y, Courbe3[Courbe3.Count - 1].Y)) / 2.0));
            // labels des pointes
            PointCollection PU = new PointCollection() { new Point(0, TA - ThermoUtil.TABSOLUE) };
            PU.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xmin) : xmin, TAz - ThermoUtil.TABSOLUE));
            PU.Add(new Point(Courbe2[Courbe2.Count - 1].X, Courbe2[Courbe2.Count - 1].Y));
            PU.Add(new Point(0.0, Courbe2[Courbe2.Count - 1].Y));
            Point pUG = Util.Barycentre(PU);
            labels.Add(new Tuple<string, double, double>(nom1, pUG.X, pUG.Y));
            Point pMG = Util.Barycentre(new PointCollection() {
                new Point(0,  TA - ThermoUtil.TABSOLUE),
                new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xmin): xmin,  TAz - ThermoUtil.TABSOLUE),
                new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(XAz): XAz,  TAz - ThermoUtil.TABSOLUE)
                 });
            labels.Add(new Tuple<string, double, double>(nom2, pMG.X, pMG.Y));
            Point pMD = Util.Barycentre(new PointCollection() {
                    new Point(1, TB - ThermoUtil.TABSOLUE),
                    new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xmax): xmax, TAz - ThermoUtil.TABSOLUE),
                    new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(XAz) : XAz, TAz - ThermoUtil.TABSOLUE)
                });
            labels.Add(new Tuple<string, double, double>(nom3, pMD.X, pMD.Y));
            PointCollection PD = new PointCollection() { new Point(1, TB - ThermoUtil.TABSOLUE) };
            PD.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(xmax) : xmax, TAz - ThermoUtil.TABSOLUE));
            PD.Add(new Point(Courbe3[Courbe3.Count - 1].X, Courbe3[Courbe3.Count - 1].Y));
            PD.Add(new Point(1.0, Courbe3[Courbe3.Count - 1].Y));
            Point pDR = Util.Barycentre(PD);
            labels.Add(new Tuple<string, double, double>(nom4, pDR.X, pDR.Y));


            return true;
        }
        // Calcul proprement dits. chaque calcul doit définir l'attribut Construction de type double[,] avec un tableau 2D d'abscisse du début,
        // d'abscisse de fin, d'ordonnée du début, d'ordonnée de fin.
        private Boolean CalculerLiquideGazIsoP()
        {
            return CalculGeneral_2phases(true, "Gaz", "Liquide + Gaz", "Liquide");
        }
        private Boolean CalculerSolideLiquide()
        {
            return CalculGeneral_2phases(true, "Liquide", "Solide + Liquide", "Solide");
        }
        private Boolean CalculerLiquideGazAzeotropeIsoP()
        {
            return CalculGeneral_azeotrope("Gaz", "Liquide + Gaz", "Liquide");
        }
        private Boolean CalculerSolideLiquideAzeotrope()
        {
            return CalculGeneral_azeotrope("Liquide", "Solide + Liquide", "Solide");
        }
        private Boolean CalculerLiquideLiquideGaz()
        {
            return CalculGeneral_3phases("Gaz", FormuleA + "(l) + Gaz", FormuleB + "(l) + Gaz", FormuleA + "(l) + " + FormuleB + "(l)");
        }
        private Boolean CalculerSolideSolideLiquide()
        {
            return CalculGeneral_3phases("Liquide", FormuleA + "(s) + Liquide", FormuleB + "(s) + Liquide", FormuleA + "(s) + " + FormuleB + "(s)");
        }
        private Boolean CalculerSolideSolideLiquideDefini()
        {
            // Layout: node 0 is pure A, nodes 1..NC are the defined compounds and node NC + 1 is
            // pure B. Temperatures are in kelvin. MatriceC must be sorted by x. MatriceEutectique
            // must hold NC + 1 points, with eutectic k lying between node k and node k + 1.
            int NC = MatriceC.Count;
            double[] xx = new double[NC + 2];
            double[] TT = new double[NC + 2];
            xx[0] = 0.0; TT[0] = TA;
            for (int k = 0; k < NC; k++)
            {
                xx[1 + k] = MatriceC[k].X;
                TT[1 + k] = MatriceC[k].Y;
            }
            xx[1 + NC] = 1.0; TT[1 + NC] = TB;
            //  calcul de la liquidus 
            double pas = 0.01;
            double moitie = pas / 2.0;
            Courbe1 = new PointCollection();
            Courbe1.Add(new Point(0.0, TA - ThermoUtil.TABSOLUE));
            int loc = 0;
            for (double x = pas; x <= 1.0 - pas / 2.0; x += pas)
            {
                double T = -1.0;
                // For each step x, this loop either snaps x to a node temperature (within half a
                // step) or records the interval loc that contains x. loc keeps its value from
                // earlier steps when x matches no interval.
                for (int k = 0; k <= NC; k++)
                {
                    // a un point eutectique ?
                    if (Math.Abs(x - xx[k]) < moitie) { T = TT[k]; }
                    else if (Math.Abs(x - xx[k + 1]) < moitie) { T = TT[k + 1]; }
                    else if (x > xx[k] && x < xx[k + 1]) { loc = k; }
                }
                // le point n'est pas un composé défini ni un corps pur
                if (T < 0)
                {
                    // The fallback is chosen by interval. Inside interval loc, a point within half
                    // a step of eutectic loc takes the eutectic temperature. Points left of the
                    // eutectic use the branch rising to the left node, and points right of it use
                    // the branch rising to the right node.
                    if (Math.Abs(x - MatriceEutectique[loc].X) < moitie) { T = MatriceEutectique[loc].Y; }
                    else if (loc == 0)
                    {
                        // entre A et le premier eutectique
                        if (x < MatriceEutectique[loc].X)
                        {
                            // A est compris, on calcule en amont du point de plus basse température
                            var L = -ThermoUtil.R * Math.Log(1 - MatriceEutectique[loc].X) / (1.0 / MatriceEutectique[loc].Y - 1.0 / TA);
                            T = 1.0 / (1.0 / TA - ThermoUtil.R * Math.Log(1 - x) / L);
                        }
                        else
                        {
                            // A est absent , on calcule en aval du point de plus basse température
                            double ss = 1.0 * MatriceC[loc].X / (1.0 - MatriceC[loc].X);
                            double den = -ThermoUtil.R * (1.0 * Math.Log((1.0 - MatriceEutectique[loc].X) / (1.0 - MatriceC[loc].X))
                                                + ss * Math.Log(MatriceEutectique[loc].X / MatriceC[loc].X));
                            double L = den / (1.0 / MatriceEutectique[loc].Y - 1.0 / MatriceC[loc].Y);
                            T = 1.0 / (1.0 / MatriceC[loc].Y - 1.0 / 1.0 * ThermoUtil.R * (Math.Log((1.0 - x) / (1.0 - MatriceC[loc].X)) + ss * Math.Log(x / MatriceC[loc].X)) / L);
                        }
                    }
                    else if (loc == NC)
                    {
                        // entre dernier eutectique et B
                        if (x < MatriceEutectique[loc].X)
                        {
                            // B est absent
                            double ss = 1.0 * MatriceC[loc - 1].X / (1.0 - MatriceC[loc - 1].X);
                            double den = -ThermoUtil.R * (1.0 * Math.Log((1.0 - MatriceEutectique[loc].X) / (1.0 - MatriceC[loc - 1].X))
                                            + ss * Math.Log(MatriceEutectique[loc].X / MatriceC[loc - 1].X));
                            double L = den / (1.0 / MatriceEutectique[loc].Y - 1.0 / MatriceC[loc - 1].Y);
                            T = 1.0 / (1.0 / MatriceC[loc - 1].Y - ThermoUtil.R * (Math.Log((1.0 - x) / (1.0 - MatriceC[loc - 1].X)) + ss * Math.Log(x / MatriceC[loc - 1].X)) / L);
                        }
                        else
                        {
                            // B est compris
                            var L = -ThermoUtil.R * Math.Log(MatriceEutectique[loc].X) / (1.0 / MatriceEutectique[loc].Y - 1.0 / TB);
                            T = 1.0 / (1.0 / TB - ThermoUtil.R * Math.Log(x) / L);
                        }
                    }
                    else
                    {
                        // entre deux eutectiques
                        if (x < MatriceEutectique[loc].X)
                        {
                            double ss = 1.0 * MatriceC[loc - 1].X / (1.0 - MatriceC[loc - 1].X);
                            double den = -ThermoUtil.R * (1.0 * Math.Log((1.0 - MatriceEutectique[loc].X) / (1.0 - MatriceC[loc - 1].X))
                                            + ss * Math.Log(MatriceEutectique[loc].X / MatriceC[loc - 1].X));
                            double L = den / (1.0 / MatriceEutectique[loc].Y - 1.0 / MatriceC[loc - 1].Y);
                            T = 1.0 / (1.0 / MatriceC[loc - 1].Y - ThermoUtil.R * (Math.Log((1.0 - x) / (1.0 - MatriceC[loc - 1].X)) + ss * Math.Log(x / MatriceC[loc - 1].X)) / L);
                        }
                        else
                        {
                            double ss = 1.0 * MatriceC[loc].X / (1.0 - MatriceC[loc].X);
                            double den = -ThermoUtil.R * (1.0 * Math.Log((1.0 - MatriceEutectique[loc].X) / (1.0 - MatriceC[loc].X))
                                            + ss * Math.Log(MatriceEutectique[loc].X / MatriceC[loc].X));
                            double L = den / (1.0 / MatriceEutectique[loc].Y - 1.0 / MatriceC[loc].Y);
                            T = 1.0 / (1.0 / MatriceC[loc].Y - ThermoUtil.R * (Math.Log((1.0 - x) / (1.0 - MatriceC[loc].X)) + ss * Math.Log(x / MatriceC[loc].X)) / L);
                        }
                    }
                }
                Courbe1.Add(new Point(GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(x) : x, T - ThermoUtil.TABSOLUE));
            }
            Courbe1.Add(new Point(1.0, TB - ThermoUtil.TABSOLUE));
            // Mise en place de l'enveloppe
            double xd = 0.0;
            var Tminmax = GetTMinMax();
            double T1 = GetT(0.5, Courbe1);
            labels.Add(new Tuple<string, double, double>("Liquide", 0.5, (T1 + Tminmax.Item2) / 2.0));
            // There are 2·NC + 1 segments: for each compound, one eutectic horizontal line and one
            // vertical line for the compound, plus the final eutectic line up to x = 1.
            Construction = new double[2 * NC + 1, 4];
            for (int k = 0; k < NC; k++)
            {
                xd = k == 0 ? 0.0 : (GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(MatriceC[k - 1].X) : MatriceC[k - 1].X);
                Construction[2 * k, 0] = xd;
                Construction[2 * k, 1] = MatriceEutectique[k].Y - ThermoUtil.TABSOLUE;
                double nouveauX = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(MatriceC[k].X) : MatriceC[k].X;
                Construction[2 * k, 2] = nouveauX;
                Construction[2 * k, 3] = MatriceEutectique[k].Y - ThermoUtil.TABSOLUE;
                Construction[2 * k + 1, 0] = nouveauX;
                // -1 is a marker for "bottom of the chart". GetMinMax replaces it with the lower
                // axis limit, so GetMinMax must run before the segments are drawn.
                Construction[2 * k + 1, 1] = -1;
                Construction[2 * k + 1, 2] = nouveauX;
                Construction[2 * k + 1, 3] = MatriceC[k].Y - ThermoUtil.TABSOLUE;
                //  bloc des labels
                if (k == 0)
                {
                    String txt = NC == 1 ? FormuleA + "(s) + C" : FormuleA + "(s) + C1";
                    labels.Add(new Tuple<string, double, double>(txt, nouveauX / 2.0, (MatriceEutectique[k].Y - ThermoUtil.TABSOLUE + Tminmax.Item1) / 2.0));
                    PointCollection PP = new PointCollection() { new Point(0.0, TA - ThermoUtil.TABSOLUE) };
                    PP.Add(new Point(0.0, MatriceEutectique[k].Y - ThermoUtil.TABSOLUE));
                    PP.Add(new Point(MatriceEutectique[k].X / 2.0, MatriceEutectique[k].Y - ThermoUtil.TABSOLUE));
                    Point pP = Util.Barycentre(PP);
                    labels.Add(new Tuple<string, double, double>(FormuleA + "(s) + Liquide", pP.X, pP.Y));
                }
                else
                {
                    String txt = "C" + k.ToString() + " + C" + (k + 1).ToString();
                    labels.Add(new Tuple<string, double, double>(txt, (xd + nouveauX) / 2.0, (MatriceEutectique[k].Y - ThermoUtil.TABSOLUE + Tminmax.Item1) / 2.0));
                    PointCollection PP = new PointCollection();
                    PP.Add(new Point(xd, MatriceC[k - 1].Y - ThermoUtil.TABSOLUE));
                    PP.Add(new Point(xd, MatriceEutectique[k].Y - ThermoUtil.TABSOLUE));
                    PP.Add(new Point((xd + MatriceEutectique[k].X) / 2.0, MatriceEutectique[k].Y - ThermoUtil.TABSOLUE));
                    Point pP = Util.Barycentre(PP);
                    labels.Add(new Tuple<string, double, double>("C" + k.ToString() + " + Liquide", pP.X, pP.Y));
                }
                PointCollection PM = new PointCollection();
                PM.Add(new Point(nouveauX, MatriceC[k].Y - ThermoUtil.TABSOLUE));
                PM.Add(new Point(nouveauX, MatriceEutectique[k].Y - ThermoUtil.TABSOLUE));
                PM.Add(new Point((nouveauX + MatriceEutectique[k].X) / 2.0, MatriceEutectique[k].Y - ThermoUtil.TABSOLUE));
                Point pM = Util.Barycentre(PM);
                String str = NC == 1 ? "C" : "C" + (k + 1).ToString();
                labels.Add(new Tuple<string, double, double>(str + " + Liquide", pM.X, pM.Y));
            }
            // Le dernier en date
            xd = GrandeurAbscisse == BINAIRE_UNITE.MASSIQUE ? molaire2massique(MatriceC[NC - 1].X) : MatriceC[NC - 1].X;
            // labels des Eutectiques
            // première ligne
            Construction[2 * NC, 0] = xd;
            Construction[2 * NC, 1] = MatriceEutectique[NC].Y - ThermoUtil.TABSOLUE;
            Construction[2 * NC, 2] = 1.0;
            Construction[2 * NC, 3] = MatriceEutectique[NC].Y - ThermoUtil.TABSOLUE;
            String txtl = NC == 1 ? "C" : "C" + NC.ToString();
            labels.Add(new Tuple<string, double, double>(txtl + " + " + FormuleB + "(s)", (xd + 1.0) / 2.0, (MatriceEutectique[NC].Y - ThermoUtil.TABSOLUE + Tminmax.Item1) / 2.0));
            PointCollection PPl = new PointCollection();
            PPl.Add(new Point(xd, MatriceC[NC - 1].Y - ThermoUtil.TABSOLUE));
            PPl.Add(new Point(xd, MatriceEutectique[NC].Y - ThermoUtil.TABSOLUE));
            PPl.Add(new Point(MatriceEutectique[NC].X, MatriceEutectique[NC].Y - ThermoUtil.TABSOLUE));
            Point pPl = Util.Barycentre(PPl);
            String txten = NC == 1 ? "C" : "C" + NC.ToString();
            labels.Add(new Tuple<string, double, double>(txten + " + Liquide", pPl.X, pPl.Y));
            // deuxième ligne
            PointCollection PDl = new PointCollection() { new Point(1.0, TB - ThermoUtil.TABSOLUE) };
            PDl.Add(new Point(1.0, MatriceEutectique[NC].Y - ThermoUtil.TABSOLUE));
            PDl.Add(new Point(MatriceEutectique[NC].X, MatriceEutectique[NC].Y - ThermoUtil.TABSOLUE));
            Point pDl = Util.Barycentre(PDl);
            labels.Add(new Tuple<string, double, double>(FormuleB + "(s) + Liquide", pDl.X, pDl.Y));
            // les formules des composés définis
            for (int k = 0; k < NC; k++)
            {
                String txtdef = NC == 1 ? "C" : "C" + (k + 1).ToString();
                // Compound formula labels are placed 20 degrees above the lower axis limit, at the
                // compound's molar x.
                labels.Add(new Tuple<string, double, double>(txtdef + " = " + FormuleC[k], MatriceC[k].X, Tminmax.Item1 + 20));
            }
            return true;
        }

        private Boolean CalculerLiquidesPartiellementMisciblesGaz()
        {
            return CalculGeneral_3phasesPM("Gaz", "L1", "L1 + Gaz", "L2 + Gaz", "L2", "L1 + L2");
        }
        private Boolean CalculerSolidesPartiellementMisciblesLiquide()
        {
            return CalculGeneral_3phasesPM("Liquide", JalteNex.RichTextUtil.Grec("a"), JalteNex.RichTextUtil.Grec("a") + " + Liquide",
                                                      JalteNex.RichTextUtil.Grec("b") + " + Liquide", JalteNex.RichTextUtil.Grec("b"),
                                                      JalteNex.RichTextUtil.Grec("a") + " + " + JalteNex.RichTextUtil.Grec("b"));
        }
        // Min max pour le graphique puis
        // modification pour ne pas toucher aux axes
        private Tuple<double, double> GetTMinMax()
        {
            double xMin = 0.0;
            double xMax = 0.0;
            double yMin = 0.0;
            double yMax = 100.0;
            double tMinW = 0.0;
            double tMaxW = 0.0;
            GetMinMax(out xMin, out xMax, out yMin, out yMax, out tMinW, out tMaxW);
            return new Tuple<double, double>(yMin, yMax);
        }

        public void GetMinMax(out double xMin, out double xMax, out double yMin, out double yMax, out double temps_min, out double temps_max)
        {
            xMin = 0.0;
            xMax = 1.0;
            if (Courbe1.Count > 0 || Courbe2.Count > 0)
            {
                yMin = 1e10;
                yMax = -1e10;
                for (int k = 0; k < Courbe1.Count; k++)
                {
                    double y = Courbe1[k].Y;
                    if (y > yMax)
                        yMax = y;
                    if (y < yMin)
                        yMin = y;
                }
                for (int k = 0; k < Courbe2.Count; k++)
                {
                    double y = Courbe2[k].Y;
                    if (y > yMax)
                        yMax = y;
                    if (y < yMin)
                        yMin = y;
                }
                // Each side of the axis is widened by a quarter of the curve span. Example: curves
                // from 20 to 100 °C give an axis from 0 to 120.
                double dy = yMax - yMin;
                yMin -= dy / 4.0;
                yMax += dy / 4.0;
            }
            else
            {
                yMin = 0;
                yMax = 10;
            }
            for (int k = 0; k < Construction.Length / 4; k++)
            {
                // This replaces the -1 marker set by CalculerSolideSolideLiquideDefini with yMin.
                // Any other segment that really starts at -1 °C would also be moved.
                if (Construction[k, 1] == -1.0)
                    Construction[k, 1] = yMin;
            }

            temps_min = temps_max = 0.0;
            if (FlagRefroidissement)
            {
                for (int k = 0; k < CourbeRefroidissement.Length / 10; k++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        double val = CourbeRefroidissement[k, j];
                        if (val > temps_max)
                            temps_max = val;
                        if (val >= 0.0 && val < temps_min)
                            temps_min = val;
                    }
                }
            }

            // Partial pressure plots always start the vertical axis at zero.
            if (FlagPressionPartielle)
            yMin = 0;
        }
        #endregion

        #region refroidissement
        private Point increment_refroidissement_monophase(double ti, double Ti, double Tf, double c, double qPoint)
        {
            double dT = c * (Tf - Ti) / qPoint;
            return new Point(ti + dT, Tf);
        }
        private PointCollection increment_refroidissement_biphase(double ti, double x, double Ti, double Tf, double deltaT,
                                                double LA, double LB, ref double n1, double c1, ref double n2, double c2, double qPoint)
        {
            PointCollection res = new PointCollection();
            double T = Ti;
            int nbPoints = 100;
            // The deltaT argument is overwritten. The two-phase interval is always cut into 100
            // equal temperature steps.
            deltaT = (Tf - Ti) / nbPoints;
            double ancien_x1 = n1 * (1 - x);
            double ancien_x2 = n1 * x;
            for (int k = 1; k <= nbPoints; k++)
            {
                T += deltaT;
                // T is kept 1e-6 short of Tf, so the final state stays inside the two-phase
                // region, where GetMomentChimique still finds two phases.
                if (Ti > Tf && T <= Tf) // cas du refroidissement
                    T = Tf + 1e-6;
                if (Ti < Tf && T >= Tf) // cas du shéma inverse
                    T = Tf - 1e-6;
                //  eqpartie
                String formule1;
                String formule2;
                String phase1;
                String phase2;
                double mm;
                double newN;
                double newX1;
                double newX2;
                double epsilon = 0.0;
                double dH;
                bool flagMolaire;
                this.GetMomentChimique(x, T, n1 + n2, out newX1, out newX2, out newN, out mm, out flagMolaire,
                        out formule1, out formule2, out phase1, out phase2);
                // "moins" marks the phase that GetMomentChimique reports in newN. The other phase
                // takes mm.
                n1 = phase1 == "moins" ? newN : mm;
                n2 = phase2 == "moins" ? newN : mm;
                epsilon = phase1 == "moins" ? newX1 : newX2;
                double nouveau_x1 = n1 * (1 - epsilon);
                double nouveau_x2 = n1 * epsilon;
                double dh2 = Math.Abs(nouveau_x1 - ancien_x1);
                double dh3 = Math.Abs(nouveau_x2 - ancien_x2);
                ancien_x1 = nouveau_x1;
                ancien_x2 = nouveau_x2;
                // The time step is the sensible heat of both phases plus the latent heat of the A
                // and B amounts that changed phase, divided by the heat flow. The absolute value
                // makes the sign of qPoint irrelevant.
                dH = Math.Abs(((n1 * c1 + n2 * c2) * deltaT + (LA * dh2 + LB * dh3)) / qPoint);
                ti += dH;
                res.Add(new Point(ti, T));
            }

            return res;
        }
        private Point increment_refroidissement_plateau(double ti, double x, double Tp, double LA, double LB, double n1, double qPoint)
        {
            // Plateau length is the latent heat of the whole amount n1, split between A and B by
            // x, divided by the heat flow.
            double forLatente = n1 * (1.0 - x) * LA + n1 * x * LB;
            double dT = Math.Abs(forLatente / qPoint);
            return new Point(ti + dT, Tp);
        }
        public void SupprimerRefroidissements()
        {
            Refroidissements.Clear();
        }
        public void SupprimerRefroidissement(int indice)
        {
            // Index 0 is never removed by this method. Only SupprimerRefroidissements clears it.
            if (indice > 0 && indice < Refroidissements.Count())
                Refroidissements.RemoveAt(indice);
        }
        public void CalculerNewRefroidissement(double x, int courbe)
        {
            // CalculerNewRefroidissement replaces the curve at the given index. When the index is
            // past the end of the list, it appends instead.
            Refroidissement refr = new Refroidissement(x, calculerNewRefroidissement(courbe, x));
            if (courbe > Refroidissements.Count() - 1)
                Refroidissements.Add(refr);
            else
                Refroidissements[courbe] = refr;
        }
        private PointCollection calculerNewRefroidissement(int indice, double x)
        {
            PointCollection res = new PointCollection();
            Boolean ortho = false;
            double xmin, xmax, ymin, ymax, temps_min, temps_max;
            GetMinMax(out xmin, out xmax, out ymin, out ymax, out temps_min, out temps_max);
            // quelle est le sens vertical du graphe?
            double decr = ortho ? ymin : ymax;
            double incr = ortho ? ymax : ymin;
            double pente_monophase = decr > incr ? -0.1 : 0.1;
            double qPoints = ortho ? 100 : -100;
            // Latent heat used for this curve only: a local, so the diagram's LA is left unchanged.
            double LA = 20000.0;
            double Lh = ortho ? LA : -LA;
            double Lb = ortho ? LA : -LA;
            // Capacités calorifiques retenues pour ce calcul
            double c = 200;
            double cT = 200;
            double deltaT = 0.01;
            // décalage en temps de la courbe
            double tAccu = Math.Abs(LA * indice / qPoints);
            // température de départ
            double xi = decr;
            // capacité en mouvement
            double Cm = 1.0;
            double Ct = Cm; // biphase = quantité de matiere inchangée
            double Co = 0.0;
            List<double> plateaux = new List<double>() { 0.0, 1.0 };
            List<double> plateauxT = new List<double>() { TA - ThermoUtil.TABSOLUE, TB - ThermoUtil.TABSOLUE };
            switch (GrandeurBinaire)
            {
                case BINAIRE.LGA:
                case BINAIRE.LLG:
                case BINAIRE.SLA:
                case BINAIRE.SSL:
                    plateaux.Add(XAz);
                    plateauxT.Add(TAz - ThermoUtil.TABSOLUE);
                    break;
                case BINAIRE.SSLC:
                    for (int k = 0; k < MatriceC.Count; k++)
                    {
                        plateaux.Add(MatriceC[k].X);
                        plateauxT.Add(MatriceC[k].Y - ThermoUtil.TABSOLUE);
                    }
                    for (int k = 0; k < MatriceEutectique.Count; k++)
                    {
                        plateaux.Add(MatriceEutectique[k].X);
                        plateauxT.Add(MatriceEutectique[k].Y - ThermoUtil.TABSOLUE);
                    }
                    break;
            }
            res.Add(new Point(tAccu, xi));
            Boolean flg = false;
            for (int k = 0; k < plateaux.Count; k++)
            {
                // A composition within 0.01 of a pure component, an azeotrope, a compound or a
                // eutectic is treated as a single plateau.
                if (Math.Abs(x - plateaux[k]) < deltaT)
                {
                    flg = true;
                    Point pm = increment_refroidissement_monophase(tAccu, decr, plateauxT[k], Ct * cT, qPoints);
                    res.Add(new Point(pm.X, pm.Y));
                    tAccu = pm.X;
                    Point pp = increment_refroidissement_plateau(tAccu, x, plateauxT[k], Lh * Cm, Lb * Cm, Ct, qPoints);
                    res.Add(new Point(pp.X, pp.Y));
                    tAccu = pp.X;
                    Point pf = increment_refroidissement_monophase(tAccu, plateauxT[k], incr, Cm * c, qPoints);
                    res.Add(new Point(pf.X, pf.Y));
                }
            }
            if (!flg)
            {
                switch (GrandeurBinaire)
                {
                    case BINAIRE.LGI:
                    case BINAIRE.LG:
                    case BINAIRE.SLI:
                    case BINAIRE.SL:
                        double T1 = 0.0;
                        double T2 = 0.0;
                        FindYdeX(Courbe1, out T1, x);
                        FindYdeX(Courbe2, out T2, x);
                        // T1 est la température haute du plateau
                        double TH = ortho ? Math.Min(T1, T2) : Math.Max(T1, T2);
                        // T2 est la température basse du plateau
                        double TB = ortho ? Math.Max(T1, T2) : Math.Min(T1, T2);
                        //  monophasique 
                        Point pm1 = increment_refroidissement_monophase(tAccu, decr, TH, Ct * cT, qPoints);
                        res.Add(new Point(pm1.X, pm1.Y));
                        tAccu = pm1.X;
                        //  biphasique 
                        foreach (Point p in increment_refroidissement_biphase(tAccu, x, TH, TB, pente_monophase, Lh * Cm, Lb * Cm,
                                                                            ref Ct, cT, ref Co, c, qPoints))
                        {
                            res.Add(new Point(p.X, p.Y));
                        }
                        tAccu = res[res.Count - 1].X;
                        //  monophasique 
                        Point pm2 = increment_refroidissement_monophase(tAccu, TB, incr, Cm * c, qPoints);
                        res.Add(new Point(pm2.X, pm2.Y));
                        break;
                    case BINAIRE.LGA:
                    case BINAIRE.SLA:
                        T1 = 0.0;
                        T2 = 0.0;
                        FindYdeX(Courbe1, out T1, x);
                        FindYdeX(Courbe2, out T2, x);
                        TH = ortho ? Math.Min(T1, T2) : Math.Max(T1, T2);
                        // T2 est la température basse du plateau
                        TB = ortho ? Math.Max(T1, T2) : Math.Min(T1, T2);
                        //  monophasique 
                        Point pm3 = increment_refroidissement_monophase(tAccu, decr, TH, Ct * cT, qPoints);
                        res.Add(new Point(pm3.X, pm3.Y));
                        tAccu = pm3.X;
                        //  biphasique 
                        foreach (Point p in increment_refroidissement_biphase(tAccu, x, TH, TB, pente_monophase,
                                            Lh * Cm, Lb * Cm,
                                            ref Ct, cT, ref Co, c, qPoints))
                        {
                            res.Add(new Point(p.X, p.Y));
                        }
                        tAccu = res[res.Count - 1].X;
                        //  monophasique 
                        Point pm4 = increment_refroidissement_monophase(tAccu, TB, incr, Cm * c, qPoints);
                        res.Add(new Point(pm4.X, pm4.Y));
                        break;
                    case BINAIRE.LLG:
                    case BINAIRE.SSL:
                        T1 = 0.0;
                        T2 = TAz - ThermoUtil.TABSOLUE;
                        FindYdeX(Courbe1, out T1, x);
                        TH = ortho ? Math.Min(T1, T2) : Math.Max(T1, T2);
                        // T2 est la température basse du plateau
                        TB = ortho ? Math.Max(T1, T2) : Math.Min(T1, T2);
                        //  monophasique 
                        Point pm5 = increment_refroidissement_monophase(tAccu, decr, TH, Ct * cT, qPoints);
                        res.Add(new Point(pm5.X, pm5.Y));
                        tAccu = pm5.X;
                        //  biphasique 
                        foreach (Point p in increment_refroidissement_biphase(tAccu, x, TH, TB, pente_monophase,
                                            Lh * Cm, Lb * Cm,
                                            ref Ct, cT, ref Co, c, qPoints))
                        {
                            res.Add(new Point(p.X, p.Y));
                        }
                        tAccu = res[res.Count - 1].X;
                        //  plateau
                        Point pp6 = increment_refroidissement_plateau(tAccu, XAz, TAz - ThermoUtil.TABSOLUE, Lh * Cm, Lb * Cm, Ct, qPoints);
                        res.Add(new Point(pp6.X, pp6.Y));
                        tAccu = pp6.X;
                        //  monophasique 
                        Point pm6 = increment_refroidissement_monophase(tAccu, TB, incr, Cm * c, qPoints);
                        res.Add(new Point(pm6.X, pm6.Y));
                        break;
                    case BINAIRE.SSLC:
                        double Tp = 0.0;
                        // détection de l'eutectique graphique au droit de la simulation
                        if (x < MatriceEutectique[0].X)
                            Tp = MatriceEutectique[0].Y;
                        else if (x > MatriceEutectique[MatriceEutectique.Count - 1].X)
                            Tp = MatriceEutectique[MatriceEutectique.Count - 1].Y;
                        else
                        {
                            for (int k = 0; k < MatriceC.Count; k++)
                            {
                                if (MathUtil.Entre(x, MatriceEutectique[k].X, MatriceC[k].X))
                                    Tp = MatriceEutectique[k].Y;
                                else if (MathUtil.Entre(x, MatriceC[k].X, MatriceEutectique[k + 1].X))
                                    Tp = MatriceEutectique[k + 1].Y;
                            }
                        }
                        T1 = 0.0;
                        T2 = Tp - ThermoUtil.TABSOLUE;
                        FindYdeX(Courbe1, out T1, x);
                        TH = ortho ? Math.Min(T1, T2) : Math.Max(T1, T2);
                        // T2 est la température basse du plateau
                        TB = ortho ? Math.Max(T1, T2) : Math.Min(T1, T2);
                        //  monophasique 
                        Point pm7 = increment_refroidissement_monophase(tAccu, decr, TH, Ct * cT, qPoints);
                        res.Add(new Point(pm7.X, pm7.Y));
                        tAccu = pm7.X;
                        //  biphasique 
                        foreach (Point p in increment_refroidissement_biphase(tAccu, x, TH, TB, pente_monophase,
                                            Lh * Cm, Lb * Cm,
                                            ref Ct, cT, ref Co, c, qPoints))
                        {
                            res.Add(new Point(p.X, p.Y));
                        }
                        tAccu = res[res.Count - 1].X;
                        //  plateau
                        Point pp8 = increment_refroidissement_plateau(tAccu, XAz, T2, Lh * Cm, Lb * Cm, Ct, qPoints);
                        res.Add(new Point(pp8.X, pp8.Y));
                        tAccu = pp8.X;
                        //  monophasique 
                        Point pm8 = increment_refroidissement_monophase(tAccu, TB, incr, Cm * c, qPoints);
                        res.Add(new Point(pm8.X, pm8.Y));
                        break;
                }
            }
            return res;
        }
        public void CalculerRefroidissement()
        {
            Boolean ortho = false;
            int n = RefroidissementListe.Count;
            double[] compositions = new double[RefroidissementListe.Count];
            for (int k = 0; k < RefroidissementListe.Count; k++)
            {
                compositions[k] = double.Parse(RefroidissementListe[k]);
            }
            // allocation des séries de longueur 10
            CourbeRefroidissement = new double[n, 10];
            for (int k = 0; k < n; k++)
            {
                for (int j = 0; j < 10; j++)
                {
                    CourbeRefroidissement[k, j] = -1;
                }
            }
            // quelle est le sens vertical du graphe?
            double xmin, xmax, ymin, ymax, temps_min, temps_max;
            GetMinMax(out xmin, out xmax, out ymin, out ymax, out temps_min, out temps_max);
            double decr = ortho ? ymin : ymax;
            double incr = ortho ? ymax : ymin;
            double deltaT = 3.0;
            double sloop_plat = 1.5;
            double segment_temps = 50; // temps entre deux séries
            double temps_relatif_coll = 30; // durée d'un palier
            // allocation des points de calcul par simulation
            int n_calcul = 0;
            // At most five points per curve: the start, up to three breakpoints, and the final
            // temperature. The largest branch (LLG/SSL in the general case) fills all five slots.
            double[] pts = new double[kNbPtInRefroidissement_max];
            double[] tps = new double[kNbPtInRefroidissement_max];
            //
            for (int k = 0; k < n; k++)
            {
                n_calcul = 0;
                pts[0] = decr;
                tps[0] = deltaT;
                n_calcul++;
                // cas des corps purs
                double x = compositions[k];
                Boolean flgExtremite = false;
                // A pure component, an azeotrope, a defined compound or a eutectic composition
                // cools with a single plateau at its own temperature, so the general branches
                // below are skipped.
                if (Math.Abs(x) < EPSILON) //si x = 0
                {
                    flgExtremite = true;
                    pts[n_calcul] = TA - ThermoUtil.TABSOLUE;
                    tps[n_calcul] = 0.0;
                    n_calcul++;
                    pts[n_calcul] = TA - ThermoUtil.TABSOLUE;
                    tps[n_calcul] = deltaT;
                    n_calcul++;
                }
                if (Math.Abs(x - 1.0) < EPSILON) //si x = 1
                {
                    flgExtremite = true;
                    pts[n_calcul] = TB - ThermoUtil.TABSOLUE;
                    tps[n_calcul] = 0.0;
                    n_calcul++;
                    pts[n_calcul] = TB - ThermoUtil.TABSOLUE;
                    tps[n_calcul] = deltaT;
                    n_calcul++;
                }
                //  cas d'un binaire azeotropique
                switch (GrandeurBinaire)
                {
                    case BINAIRE.LGA:
                    case BINAIRE.LLG:
                    case BINAIRE.SLA:
                    case BINAIRE.SSL:
                        if (Math.Abs(x - XAz) < EPSILON)
                        {
                            flgExtremite = true;
                            pts[n_calcul] = TAz - ThermoUtil.TABSOLUE;
                            tps[n_calcul] = 0.0;
                            n_calcul++;
                            pts[n_calcul] = TAz - ThermoUtil.TABSOLUE;
                            tps[n_calcul] = deltaT;
                            n_calcul++;
                        }
                        break;
                    case BINAIRE.SSLC:
                        for (int m = 0; m < MatriceC.Count; m++)
                        {
                            if (Math.Abs(x - MatriceC[m].X) < EPSILON)
                            {
                                flgExtremite = true;
                                pts[n_calcul] = MatriceC[m].Y - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = 0.0;
                                n_calcul++;
                                pts[n_calcul] = MatriceC[m].Y - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = deltaT;
                                n_calcul++;
                            }
                        }
                        for (int m = 0; m < MatriceEutectique.Count; m++)
                        {
                            if (Math.Abs(x - MatriceEutectique[m].X) < EPSILON)
                            {
                                flgExtremite = true;
                                pts[n_calcul] = MatriceEutectique[m].Y - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = 0.0;
                                n_calcul++;
                                pts[n_calcul] = MatriceEutectique[m].Y - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = deltaT;
                                n_calcul++;
                            }
                        }
                        break;
                }
                //  cas des composés généraux
                if (!flgExtremite)
                {
                    if (ortho)
                    {
                        switch (GrandeurBinaire)
                        {
                            case BINAIRE.LG:
                            case BINAIRE.LGA:
                            case BINAIRE.SL:
                            case BINAIRE.SLA:
                                // plateau supérieur, en dessous de l'asym est liquidus
                                pts[n_calcul] = GetT(x, Courbe1);
                                tps[n_calcul] = sloop_plat;
                                n_calcul++;
                                // plateau inférieur, au dessus de l'asy est solidus
                                pts[n_calcul] = GetT(x, Courbe2);
                                tps[n_calcul] = deltaT;
                                n_calcul++;
                                break;
                            case BINAIRE.LLG:
                            case BINAIRE.SSL:
                                pts[n_calcul] = TAz;
                                tps[n_calcul] = 0.0;
                                n_calcul++;
                                // plateau supérieur, en dessous de l'asym est solidus
                                pts[n_calcul] = TAz;
                                tps[n_calcul] = sloop_plat;
                                n_calcul++;
                                // plateau inférieur, au dessus de l'asym est solidus
                                pts[n_calcul] = GetT(x, Courbe1);
                                tps[n_calcul] = deltaT;
                                n_calcul++;
                                break;
                            case BINAIRE.SSLC:
                                // indice selects the eutectic to the right of the last compound
                                // below x. x must not equal a compound's x exactly, or indice
                                // keeps its default 0.
                                int indice = 0;
                                if (x < MatriceC[0].X)
                                    indice = 0;
                                else if (x > MatriceC[MatriceC.Count - 1].X)
                                    indice = MatriceC.Count;
                                else
                                {
                                    for (int m = 1; m < MatriceC.Count; m++)
                                    {
                                        if (x > MatriceC[m - 1].X && x < MatriceC[m].X)
                                            indice = m;
                                    }
                                }

                                pts[n_calcul] = MatriceEutectique[indice].Y - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = 0.0;
                                n_calcul++;
                                // plateau supérieur, en dessous de l'asym est solidus
                                pts[n_calcul] = MatriceEutectique[indice].Y - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = sloop_plat;
                                n_calcul++;
                                // plateau inférieur, au dessus de l'asym est solidus
                                pts[n_calcul] = GetT(x, Courbe1);
                                tps[n_calcul] = deltaT;
                                n_calcul++;
                                break;
                        }
                    }
                    else
                    {
                        switch (GrandeurBinaire)
                        {
                            case BINAIRE.LG:
                            case BINAIRE.LGA:
                            case BINAIRE.SL:
                            case BINAIRE.SLA:
                                // plateau supérieur, en dessous de l'asym est liquidus
                                pts[n_calcul] = GetT(x, Courbe2);
                                tps[n_calcul] = sloop_plat;
                                n_calcul++;
                                // plateau inférieur, au dessus de l'asym est solidus
                                pts[n_calcul] = GetT(x, Courbe1);
                                tps[n_calcul] = deltaT;
                                n_calcul++;
                                break;
                            case BINAIRE.LLG:
                            case BINAIRE.SSL:
                                pts[n_calcul] = GetT(x, Courbe1);
                                tps[n_calcul] = sloop_plat;
                                n_calcul++;
                                // plateau supérieur, en dessous de l'asym est solidus
                                pts[n_calcul] = TAz - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = 0.0;
                                n_calcul++;
                                // plateau inférieur, au dessus de l'asym est solidus
                                pts[n_calcul] = TAz - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = deltaT;
                                n_calcul++;
                                break;
                            case BINAIRE.SSLC:
                                int indice = 0;
                                if (x < MatriceC[0].X)
                                    indice = 0;
                                else if (x > MatriceC[MatriceC.Count - 1].X)
                                    indice = MatriceC.Count;
                                else
                                {
                                    for (int m = 1; m < MatriceC.Count; m++)
                                    {
                                        if (x > MatriceC[m - 1].X && x < MatriceC[m].X)
                                            indice = m;
                                    }
                                }

                                pts[n_calcul] = GetT(x, Courbe1);
                                tps[n_calcul] = sloop_plat;
                                n_calcul++;
                                // plateau supérieur, en dessous de l'asym est solidus
                                pts[n_calcul] = MatriceEutectique[indice].Y - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = 0.0;
                                n_calcul++;
                                // plateau inférieur, au dessus de l'asym est solidus
                                pts[n_calcul] = MatriceEutectique[indice].Y - ThermoUtil.TABSOLUE;
                                tps[n_calcul] = deltaT;
                                n_calcul++;
                                break;
                        }

                    }
                }
                //  tout le monde
                pts[n_calcul] = incr; tps[n_calcul] = -1;
                // remplissage de la serie
                for (int i = 0; i <= n_calcul; i++)
                {
                    if (i == 0)
                    {
                        // Columns 0 to 4 of each row hold cumulative times and columns 5 to 9 hold
                        // the matching temperatures. Each series is shifted 50 time units after
                        // the one before. Columns left unfilled keep the value -1.
                        CourbeRefroidissement[k, 0] = k * segment_temps;
                        CourbeRefroidissement[k, 5] = pts[0];
                    }
                    else
                    {
                        // Elapsed time: a segment with a zero or negative rate is a plateau of
                        // fixed length 30. Otherwise the time is |ΔT| / rate. Example: going from
                        // 100 to 80 at rate 3 takes 6.67 time units.
                        CourbeRefroidissement[k, i] = CourbeRefroidissement[k, i - 1] + (tps[i - 1] <= 0 ? temps_relatif_coll : Math.Abs((pts[i] - pts[i - 1]) / tps[i - 1]));
                        CourbeRefroidissement[k, 5 + i] = pts[i];
                    }
                }
            }
        }
        #endregion

        #region méthodes utilitaires

        private double GetT(double x, PointCollection courbe)
        {
            bool flg = false;
            int k = 0;
            double T_ref;
            double T = 0.0;
            // Linear interpolation along a curve sorted by increasing x. It returns 0 when x lies
            // beyond the last point.
            while (k < courbe.Count && !flg)
            {
                T_ref = courbe[k].X;
                // Si x connu, T = valeur en accord
                if (Math.Abs(T_ref - x) < 1e-6)
                {
                    flg = true;
                    T = courbe[k].Y;
                }
                // sinon on rentre quand on passe T_ref. On calcule T dans le segment k-1,k
                else if ((T_ref - x) > 1e-6)
                {
                    flg = true;
                    T = MathUtil.GetYSurDroitePassantParPt1Pt2(x,
                                courbe[k - 1].X, courbe[k - 1].Y, courbe[k].X, courbe[k].Y);
                }
                k++;
            }
            return T;
        }

        private bool FindX1X2deY(out double x1, out double x2, double y, double xmin, double xmax)
        {
            x1 = x2 = 0;
            if (FindXdeY(Courbe1, out x1, y, xmin, xmax) && FindXdeY(Courbe2, out x2, y, xmin, xmax))
            {
                // x1 is always the smaller root on return.
                if (x1 > x2)
                    MathUtil.Permute(ref x1, ref x2);
                return true;
            }
            return false;
        }

        private bool FindYdeX(PointCollection m, out double y, double x)
        {
            y = 0;
            int ii = 0;
            bool flg = false;
            // Returns false and leaves y at 0 when x lies outside every segment.
            while (ii < m.Count - 1 && !flg)
            {
                if (MathUtil.Entre(x, m[ii].X, m[ii + 1].X))
                {
                    flg = true;
                    y = m[ii].Y + (m[ii + 1].Y - m[ii].Y) * (x - m[ii].X) / (m[ii + 1].X - m[ii].X);
                }
                ii++;
            }
            return flg;
        }

        private bool FindXdeY(PointCollection m, out double x, double y, double xmin, double xmax)
        {
            x = 0;
            int ii = 0;
            bool flg = false;
            double error = 0.0001;
            while (ii < m.Count - 1 && !flg)
            {
                // Only segments whose ends both lie in [xmin, xmax], widened by 1e-4 and clipped
                // to [0, 1], are searched. The first segment that brackets y within 1e-4 wins.
                if (MathUtil.Entre(m[ii].X, Math.Max(xmin - error, 0), Math.Min(xmax + error, 1.0)))
                {
                    if (MathUtil.Entre(m[ii + 1].X, Math.Max(xmin - error, 0), Math.Min(xmax + error, 1.0)))
                    {
                        if (MathUtil.Entre(y + error, m[ii].Y, m[ii + 1].Y))
                        {
                            flg = true;
                            x = m[ii].X + (m[ii + 1].X - m[ii].X) * (y - m[ii].Y) / (m[ii + 1].Y - m[ii].Y);
                        }
                        else if (MathUtil.Entre(y - error, m[ii].Y, m[ii + 1].Y))
                        {
                            flg = true;
                            x = m[ii].X + (m[ii + 1].X - m[ii].X) * (y - m[ii].Y) / (m[ii + 1].Y - m[ii].Y);

                        }
                    }
                }
                ii++;
            }
            return flg;
        }

        public bool GetLimitesMomentChimique(double x, double T, out double x1, out double x2)
        {
            String a, b, c, d;
            double e, g;
            bool i;
            return GetMomentChimique(x, T, 100, out x1, out x2, out e, out g, out i, out a, out b, out c, out d);

        }

        public bool GetMomentChimique(double x, double T, double n, out double x1, out double x2, out double n1, out double n2, out bool flagMolaire,
                                        out string formule1, out string formule2, out string phase1, out string phase2)
        {
            x1 = x2 = 0;
            Boolean flg = false;
            formule1 = FormuleA;
            formule2 = FormuleB;
            phase1 = "phase 1";
            phase2 = "phase 2";
            flagMolaire = GrandeurAbscisse == BINAIRE_UNITE.MOLAIRE;
            switch (GrandeurBinaire)
            {
                case BINAIRE.LGI:
                case BINAIRE.LG:
                case BINAIRE.SLI:
                case BINAIRE.SL:
                    if (FlagIso == BINAIRE_ISO.P && FindX1X2deY(out x1, out x2, T, 0.0, 1.0)
                        && MathUtil.Entre(x, x1, x2))
                    {
                        flg = true;
                        // "moins" marks the phase richer in the lower-boiling or lower-melting
                        // component.
                        phase1 = TA < TB ? "moins" : "plus";
                        phase2 = TA > TB ? "moins" : "plus";
                    }
                    break;
                case BINAIRE.LGA:
                case BINAIRE.SLA:
                    if (FlagIso == BINAIRE_ISO.P)
                    {
                        if (x < XAz)
                        {
                            if (FindX1X2deY(out x1, out x2, T, 0.0, XAz)
                                   && MathUtil.Entre(x, x1, x2))
                            {
                                flg = true;
                                phase1 = x1 < x2 ? "moins" : "plus";
                                phase2 = x1 < x2 ? "plus" : "moins";
                            }
                        }
                        else
                        {
                            if (FindX1X2deY(out x1, out x2, T, XAz, 1.0)
                                   && MathUtil.Entre(x, x1, x2))
                            {
                                flg = true;
                                phase2 = x1 < x2 ? "moins" : "plus";
                                phase1 = x1 < x2 ? "plus" : "moins";
                            }
                        }
                    }
                    break;
                case BINAIRE.LLG:
                case BINAIRE.SSL:
                    // T is in °C, like the curves, so TAz is converted before the comparison.
                    // Below TAz, both pure phases coexist across the whole range.
                    if (T > TAz - ThermoUtil.TABSOLUE)  // nuance
                    {
                        if (x < XAz)
                        {
                            if (FindXdeY(Courbe1, out x2, T, 0.0, XAz) && MathUtil.Entre(x, 0, x2))
                            {
                                flg = true;
                                phase1 = "plus";
                                phase2 = "moins";
                                x1 = 0;
                            }
                        }
                        else
                        {
                            if (FindXdeY(Courbe1, out x1, T, XAz, 1.0) && MathUtil.Entre(x, x1, 1.0))
                            {
                                flg = true;
                                phase1 = "moins";
                                phase2 = "plus";
                                x2 = 1.0;
                            }
                        }

                    }
                    else
                    {
                        x1 = 0.0;
                        phase1 = "plus";
                        x2 = 1.0;
                        phase2 = "plus";
                        flg = true;
                    }
                    break;
                case BINAIRE.SSLC:
                    // For each interval k between node k and node k + 1, the code tries the left
                    // liquidus branch, then the right one, then the two-solid region under
                    // eutectic k.
                    for (int k = 0; k <= NbComposeDefini; k++)
                    {
                        if (!flg)
                        {
                            double x_inf = k == 0 ? 0.0 : MatriceC[k - 1].X;
                            double x_sup = MatriceEutectique[k].X;
                            if (FindXdeY(Courbe1, out x2, T, x_inf, x_sup))
                            {
                                x1 = x_inf;
                                if (MathUtil.Entre(x, x1, x2))
                                {
                                    flg = true;
                                    phase1 = "plus";
                                    phase2 = "moins";
                                }
                            }
                            if (!flg)
                            {
                                x_inf = MatriceEutectique[k].X; x_sup = k == NbComposeDefini ? 1.0 : MatriceC[k].X;
                                {
                                    if (FindXdeY(Courbe1, out x1, T, x_inf, x_sup))
                                    {
                                        x2 = x_sup;
                                        if (MathUtil.Entre(x, x1, x2))
                                        {
                                            flg = true;
                                            phase1 = "moins";
                                            phase2 = "plus";
                                        }
                                    }
                                }
                            }
                        }
                        if (!flg)
                        {
                            x1 = k == 0 ? 0.0 : MatriceC[k - 1].X;
                            x2 = k == NbComposeDefini ? 1.0 : MatriceC[k].X;
                            // ici il vaut mieux une comparaison directe
                            if (T < MatriceEutectique[k].Y - UniteTemperatureUtil.T0 && MathUtil.Entre(x, x1, x2))
                            {
                                flg = true;
                                phase1 = k == 0 ? FormuleA + " (solide)" : FormuleC[k - 1] + " (solide)";
                                phase2 = k == NbComposeDefini ? FormuleB + " (solide)" : FormuleC[k] + " (solide)";
                            }
                        }
                    }
                    break;
            }



            n1 = n2 = 0;
            // n1 + n2 = n
            // n1 * x1 + n2 * x2 = n * x
            if (flg && x2 != x1)
            {
                // Lever rule from n1 + n2 = n and n1·x1 + n2·x2 = n·x. Example: n = 100, x1 = 0.2,
                // x2 = 0.6, x = 0.3 give n1 = 75 and n2 = 25. When x1 equals x2, both amounts stay
                // 0.
                n1 = n * (x2 - x) / (x2 - x1);
                n2 = n * (x1 - x) / (x1 - x2);
            }
            return flg;
        }
        #endregion

        #region gestion de l'interface IXMLSerializable
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteComment("Binaire");
            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("SousDossier", SousDossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Version", Version.ToString());
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("ReponseExercice", ReponseExercice);
            writer.WriteElementString("Cache", Cache);
            writer.WriteElementString("OrigineSimulation", ((int)OrigineSimulation).ToString());
            writer.WriteElementString("FormatData", ((int)FormatData).ToString());
            writer.WriteElementString("Biblio", Biblio);

            // If Data was never set, FactSage exercises save the raw record text, so they can be
            // re-parsed on load.
            if (Data == null && FormatData == FORMAT_DATA.FACTSAGE)
                Data = FactSageRec.Data;
            if (Data != null )
                writer.WriteElementString("Data", Data.ToString());

            writer.WriteElementString("GrandeurBinaire", ((int)GrandeurBinaire).ToString());
            writer.WriteElementString("FlagIso", ((int)FlagIso).ToString());
            writer.WriteElementString("GrandeurAbscisse", ((int)GrandeurAbscisse).ToString());
            // Numbers are written with the current culture. ReadXml parses them with the current
            // culture too, so files read back correctly only under the same culture.
            writer.WriteElementString("TRef", TRef.ToString());
            writer.WriteElementString("PRef", PRef.ToString());
            writer.WriteElementString("FormuleA", FormuleA);
            writer.WriteElementString("MasseA", MasseA.ToString());
            writer.WriteElementString("TA", TA.ToString());
            writer.WriteElementString("PA", PA.ToString());
            writer.WriteElementString("LA", LA.ToString());
            writer.WriteElementString("FormuleB", FormuleB);
            writer.WriteElementString("MasseB", MasseB.ToString());
            writer.WriteElementString("TB", TB.ToString());
            writer.WriteElementString("PB", PB.ToString());
            writer.WriteElementString("LB", LB.ToString());
            writer.WriteElementString("XAz", XAz.ToString());
            writer.WriteElementString("TAz", TAz.ToString());
            writer.WriteElementString("PAz", PAz.ToString());
            writer.WriteElementString("InfoMiscibiliteA", InfoMiscibiliteA);
            writer.WriteElementString("InfoMiscibiliteB", InfoMiscibiliteB);
            writer.WriteElementString("InfoActivite", InfoActivite);
            writer.WriteElementString("InfoDefini", InfoDefini);
            writer.WriteElementString("InfoEutectique", InfoEutectique);
            writer.WriteElementString("InfoRefroidissement", InfoRefroidissement);
            writer.WriteElementString("FlagGenerique", FlagGenerique.ToString() );
        }
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Elements are matched by name wherever they appear. Unknown elements are skipped.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement) continue;
                if (reader.Name == "Titre")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        this.Titre = reader.Value;
                }
                else if (reader.Name == "Dossier")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        this.Dossier = reader.Value;
                }
                else if (reader.Name == "SousDossier")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        this.SousDossier = reader.Value;
                }
                else if (reader.Name == "Auteur")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        this.Auteur = reader.Value;
                }
                else if (reader.Name == "Version")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        this.Version = int.Parse(reader.Value);
                }
                else if (reader.Name == "Info")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        Info = reader.Value;
                }
                else if (reader.Name == "EnonceExercice")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        EnonceExercice = reader.Value;
                }
                else if (reader.Name == "ReponseExercice")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        ReponseExercice = reader.Value;
                }
                else if (reader.Name == "Cache")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        Cache = reader.Value;
                }
                else if (reader.Name == "OrigineSimulation")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        OrigineSimulation = (ORIGINE_SIMULATION)int.Parse(reader.Value);
                }
                else if (reader.Name == "FormatData")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        FormatData = (FORMAT_DATA)int.Parse(reader.Value);
                }
                else if (reader.Name == "Biblio")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        Biblio = reader.Value;
                }
                else if (reader.Name == "Data")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        Data = reader.Value;
                }
                else if (reader.Name == "GrandeurBinaire")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            GrandeurBinaire = (BINAIRE)int.Parse(reader.Value);
                }
                else if (reader.Name == "FlagIso")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            FlagIso = (BINAIRE_ISO)int.Parse(reader.Value);
                }
                else if (reader.Name == "GrandeurAbscisse")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            GrandeurAbscisse = (BINAIRE_UNITE)int.Parse(reader.Value);
                }
                else if (reader.Name == "TRef")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            TRef = double.Parse(reader.Value);
                }
                else if (reader.Name == "PRef")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            PRef = double.Parse(reader.Value);
                }
                else if (reader.Name == "FormuleA")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            FormuleA = reader.Value;
                }
                else if (reader.Name == "MasseA")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            MasseA = double.Parse(reader.Value);
                }
                else if (reader.Name == "TA")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            TA = double.Parse(reader.Value);
                }
                else if (reader.Name == "PA")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            PA = double.Parse(reader.Value);
                }
                else if (reader.Name == "LA")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            LA = double.Parse(reader.Value);
                }
                else if (reader.Name == "FormuleB")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            FormuleB = reader.Value;
                }
                else if (reader.Name == "MasseB")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            MasseB = double.Parse(reader.Value);
                }
                else if (reader.Name == "TB")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            TB = double.Parse(reader.Value);
                }
                else if (reader.Name == "PB")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            PB = double.Parse(reader.Value);
                }
                else if (reader.Name == "LB")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            LB = double.Parse(reader.Value);
                }
                else if (reader.Name == "XAz")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            XAz = double.Parse(reader.Value);
                }
                else if (reader.Name == "TAz")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            TAz = double.Parse(reader.Value);
                }
                else if (reader.Name == "PAz")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            PAz = double.Parse(reader.Value);
                }
                else if (reader.Name == "InfoMiscibiliteA")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            InfoMiscibiliteA = reader.Value;
                }
                else if (reader.Name == "InfoMiscibiliteB")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            InfoMiscibiliteB = reader.Value;
                }
                else if (reader.Name == "InfoActivite")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            InfoActivite = reader.Value;
                }
                else if (reader.Name == "InfoDefini")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            InfoDefini = reader.Value;
                }
                else if (reader.Name == "InfoEutectique")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            InfoEutectique = reader.Value;
                }
                else if (reader.Name == "InfoRefroidissement")
                {
                    if (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            InfoRefroidissement = reader.Value;
                }
                else if (reader.Name == "FlagGenerique")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        FlagGenerique = Boolean.Parse(reader.Value);
                }

                // This re-parses the FactSage record after every element once FormatData and Data are
                // both set. An unparsable record leaves the previous FactSageRec in place.
                if (FormatData == FORMAT_DATA.FACTSAGE && Data != null)
                {
                    FactSageParser fsp = new FactSageParser();
                    var resultat = fsp.Parse(Data.ToString());
                    if (resultat.Item1)
                        FactSageRec = new FactSageRec(resultat.Item3);
                }
            }
        }
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        #endregion

        #region sauvegarde
        public static Tuple<bool, string> Save(Binaire binaire, string fileName)
        {
            bool res = true;
            string info = "";
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Binaire));
                // FileMode.Create replaces any existing file. IO and serializer errors are
                // returned as text instead of being thrown.
                using (Stream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    serializer.Serialize(fs, binaire);
                }
            }
            catch (IOException e)
            {
                res = false;
                info = e.ToString();
            }
            catch (InvalidOperationException e)
            {
                res = false;
                info = e.ToString();
            }
            return new Tuple<bool, string>(res, info);
        }
        public static Tuple<Binaire, string> Load(string fileName)
        {
            Binaire res = null;
            string info = "";
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Binaire));
                using (Stream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader xmlReader = XmlReader.Create(fs, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    res = ((Binaire)serializer.Deserialize(xmlReader));
                }
            }
            catch (IOException e)
            {
                res = null;
                info = e.ToString();
            }
            catch (InvalidOperationException e)
            {
                res = null;
                info = e.ToString();
            }
            catch (ArgumentNullException e)
            {
                res = null;
                info = e.ToString();
            }
            return new Tuple<Binaire, string>(res, info);
        }

        #endregion
    }
}
