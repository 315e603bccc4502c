using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using JalteNex;
using Classification;
using Simulation;
using System.Windows;

namespace ChimSol
{
    /// <summary>
    /// gère un tableau de type Potentiel-pH
    /// le dessin de ce thype de tableau se fait dans un WpfCanvas surclassé en WpfCanvasEpH
    /// </summary>
    public class PotpHListe : List<PotpH>
    {
        /// <summary>
        /// indice de la formule au premier plan (-1 : aucune)
        /// </summary>
        private int IndicePremierPlan;

        public OptionEpH Option { get; set; }

        /// <summary>
        /// identifiant de l'espèce X du diagramme potentiel-pX (OH- ou HO- pour un diagramme potentiel-pH)
        /// </summary>
        public string XID { get; set; }

        /// <summary>
        /// symbole réellement évalué { pH/pX }
        /// </summary>
        public string XSymbole { get; set; }

        /// <summary>
        /// s'il on a tracé le diagramme de l'eau avec la première formule
        /// </summary>
        public bool FlagEau { get; set; }


        /// <summary>
        /// constructeur par défaut
        /// </summary>
        public PotpHListe()
        {
            this.XID = "OH-" ;
            this.XSymbole = "pH";
            this.FlagEau = false;
            this.IndicePremierPlan = -1;
            this.Option = new OptionEpH();
        }

        /// <summary>
        /// constructeur copie
        /// </summary>
        public PotpHListe(PotpHListe other)
        {
            this.Option = new OptionEpH(other.Option);
            this.XID = other.XID ;
            this.XSymbole = other.XSymbole;
            this.FlagEau = other.FlagEau;
            this.IndicePremierPlan = other.IndicePremierPlan;
            // The base list is already empty in a new instance; the formulas are then deep-copied
            // so that editing the copy never changes other.
            this.Clear();
            foreach(PotpH itemPotpH in other)
            {
                this.Add(new PotpH(itemPotpH));
            }
        }

        /// <summary>
        /// efface les données et les détermine par défaut
        /// </summary>
        public void Effacer()
        {
            this.XID = "OH-";
            this.XSymbole = "pH";
            this.FlagEau = false;
            this.IndicePremierPlan = -1;
            this.Clear();
        }

        /// <summary>
        /// retourne un titre pour le graphe
        /// </summary>
        public string GetTitreGraphe(bool cacheConcentration)
        {
            // Both "OH-" and "HO-" give a pH title; any other species shows p(XSymbole).
            string titre = "Diagramme potentiel-" +
                (this.XID == "OH-" || this.XID == "HO-" ? "pH" : ("p(" + this.XSymbole + ")")) + " : ";
            for (int i = 0; i < this.Count; i++)
            {
                PotpH potphListe = this[i];
                titre += potphListe.Label;
                if (!cacheConcentration)
                {
                    titre += " (C = ";
                    titre += potphListe.C0.ToString();
                    titre += " mol/L)";
                }
                // Items are separated by " ; " and the title ends with a period; on an empty list
                // the title ends at " : ".
                titre += (i == this.Count - 1) ? "." : " ; ";
            }
            return titre;
        }

        /// <summary>
        /// récupère l'index de l'espèce qui contient le point pH, E
        /// </summary>
        public int GetEspeceEpHIndice(double pH, double E, out int indice, out int degre, out int item)
        {
            int noStat = -1;
            bool continuer = false;
            // On an empty list the out parameters stay at 0 and -1 is returned, so callers must
            // test the return value before indexing with them.
            indice = degre = item = 0;
            if (this.Count > 0)
            {
                // Only the foreground formula is searched; an out-of-range IndicePremierPlan falls
                // back to the first formula rather than failing.
                indice = this.IndicePremierPlan >= 0 & this.IndicePremierPlan < this.Count ? this.IndicePremierPlan : 0;
                PotpH PotpHen = this[indice];
                degre = -1;
                // The search stops at the first species whose pH range and potential range both
                // contain the point, so on a shared boundary the earlier degree and item win.
                while (!continuer & degre < PotpHen.Count - 1)
                {
                    degre++;
                    DataDegre DataDegreen = PotpHen[degre];
                    item = -1;
                    while (!continuer & item < DataDegreen.Count - 1)
                    {
                        item++;
                        EspeceEpH espephen = DataDegreen[item];
                        // Both range limits are inclusive, so a point exactly on a vertical
                        // boundary belongs to the first species tested.
                        if (espephen.PXMin <= pH & espephen.PXMax >= pH)
                        {
                            double Emin, Emax;
                            espephen.GetMinMaxE(pH, out Emin, out Emax);
                            if (Emin <= E & Emax >= E)
                            {
                                continuer = true;
                                // The returned code packs the three indices as indice*100 +
                                // degre*10 + item, so it stays unambiguous only while degre and
                                // item stay below 10; the out parameters carry the unpacked
                                // values.
                                noStat = indice * 100 + degre * 10 + item;
                            }
                        }
                    }
                }
            }
            return noStat;
        }

        /// <summary>
        /// retourne la frontière la plus proche du point passé en paramètre
        /// </summary>
        public int FrontiereProchePoint(double pH, double E, out string frontiereStr)
        {
            // Returns -1 when the point lies in no domain or is not close enough to a boundary, 1
            // for a near boundary of type 1 or 2, and 2 for one of type 3 or 4.
            frontiereStr = "";                                       //initialisation du message
            int flag = -1;                                           //initialement aucun état
            int indice, degre, item;
            if (this.GetEspeceEpHIndice(pH, E, out indice, out degre, out item) >= 0)     //recherche l'index de l'espèce qui contient le point pH, E
            {
                int fr;
                double distanceMin = this[indice][degre][item].GetDistanceAFrontiere(pH, E, out frontiereStr, out fr);
                // Cases 1 and 2 use a strict 0.01 threshold and cases 3 and 4 an inclusive 0.1
                // threshold; any other value of fr leaves the flag at -1 even when the point lies
                // inside a domain.
                switch (fr)                                         //distance minimale en pH, ln(D)
                {
                    case 1:
                    case 2:
                        if (distanceMin < 0.01) flag = 1;           //à moins que 0.01 on change de flag
                        break;
                    case 3:
                    case 4:
                        if (distanceMin <= 0.1) flag = 2;           //sont considérées comme identique à 0.1 près
                        break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds the same systemID#concentration#Info text, items joined by "$", and the same type
        /// ("pH" or the X species) that FromCollection reads.
        /// </summary>
        public void GetDataForCollection(ref string typeStr, ref string contenuStr, out bool flagEau)
        {
            typeStr = (this.XID == "OH-" || this.XID == "HO-") ? "pH" : this.XID;
            flagEau = this.FlagEau;
            contenuStr = "";
            for (int i = 0; i < this.Count; i++)
            {
                PotpH potpH = this[i];
                contenuStr += potpH.RefRedoxID;
                contenuStr += "#";
                // C0 is formatted with the current culture, which matches FromCollection turning
                // dots into commas before parsing.
                contenuStr += potpH.C0.ToString();
                contenuStr += "#";
                contenuStr += potpH.Info;
                if (i < this.Count - 1) contenuStr += "$";
            }
        }

        /// <summary>
        /// retourne le domaine en chaîne
        /// </summary>
        public string GetDomaineByPosition(double pH, double E)
        {
            string strDomaine = "";
            int indice, degre, item;
            if (this.GetEspeceEpHIndice(pH, E, out indice, out degre, out item) >= 0)     //recherche l'index de l'espèce qui contient le point pH, E
            {
                EspeceEpH espephen = this[indice][degre][item];
                strDomaine = "Domaine de : ";
                strDomaine += espephen.Formule;
            }
            return strDomaine;
        }

        /// <summary>
        /// initialise le tableau potentiel-pH
        /// </summary>
        public void Initialise(bool flagEffacer, double RTsurF, string xID, bool flagEau)
        {
            // When flagEffacer is false, existing formulas are kept and only the options, XID,
            // XSymbole and FlagEau are overwritten.
            if (flagEffacer) this.Effacer();
            this.Option.RTsurF = RTsurF;
            this.XID = xID;
            // Any identifier other than "OH-" or "HO-" turns the diagram into a potential-pX
            // diagram.
            this.XSymbole = (xID == "OH-" || xID == "HO-" ? "pH" : "pX");
            this.FlagEau = flagEau;
        }

        /// <summary>
        /// construction du diagramme pour la simulation 
        /// </summary>
        public int Simuler(ref ADResultats resultats, bool afficheLabel, ref int indexColor, bool autoX, ref double minX, ref double maxX, bool autoY, ref double minY, ref double maxY)
        {
            int count = 0;                                          //nombre d'espèces évaluées
            foreach (PotpH potpHListe in this)
            {
                // indexColor is advanced once per formula and passed by reference, so the caller
                // keeps the next free colour for later traces.
                potpHListe.Couleur = ColorUtil.DefaultCouleurTrait(indexColor++);
                count += potpHListe.Simuler(ref resultats,
                    afficheLabel, autoX, ref minX, ref maxX, autoY, ref minY, ref maxY);
            }
            // The water diagram is drawn only for XID "OH-", not for "HO-", even though both give
            // a pH diagram elsewhere; it also relies on minX and maxX having been updated by the
            // per-formula simulations above.
            if (this.XID == "OH-" && this.FlagEau)
            {
                //diagramme de l'eau
                Color couleur = Colors.Black;
                ADSegments ADSegmentsListeHOH2 = new ADSegments() { Name = "H2O", Couleur = couleur };
                //droites d'équation : E = -RT/F X pH et E = 1.23 - RT/F X pH
                ADSegment segmentOH = new ADSegment(minX, -this.Option.RTsurF * minX, maxX, -this.Option.RTsurF * maxX);
                ADSegment segmentOH2 = new ADSegment(minX, 1.23 - this.Option.RTsurF * minX, maxX, 1.23 - this.Option.RTsurF * maxX);
                ADSegmentsListeHOH2.Add(segmentOH);
                ADSegmentsListeHOH2.Add(segmentOH2);
                resultats.Segments.Add(ADSegmentsListeHOH2);
                //des labels quand on ne cache pas les espèces
                if (afficheLabel)
                {
                    // Each label sits halfway between two bounds: the H2 label between minY and
                    // the lower line at minX, and the O2 label between maxY and the upper line at
                    // maxX.
                    resultats.Labels.Add(new ADLabel((minX + maxX) / 2, (minY - this.Option.RTsurF * minX) / 2, "H2", couleur));
                    resultats.Labels.Add(new ADLabel((minX + maxX) / 2, (1.23 - this.Option.RTsurF * minX - this.Option.RTsurF * maxX) / 2, "H2O", couleur));
                    resultats.Labels.Add(new ADLabel((minX + maxX) / 2, (maxY + 1.23 - this.Option.RTsurF * maxX) / 2, "O2", couleur));
                }
            }
            return count;
        }
    }
    public class DiagrammeEpH : ExerciceSimulation, IXmlSerializable
    {
        
        /// <summary>
        /// la colonne Potentiel-pH
        /// </summary>
        public PotpHListe PotpHListe { get; private set; }
        
        public string LabelX { get; set; }

        /// <summary>
        /// Potentiel-pH
        /// </summary>
        public string Grandeur { get; set; }

        /// <summary>
        /// contenu du tableau Potentiel pH
        /// </summary>
        public string Contenu { get; set; }

        /// <summary>
        /// à ce jour vaut 0 
        /// </summary>
        public int Affichage { get; set; }

        /// <summary>
        /// s'il faut tracer le diagramme de l'eau ou non avec la première formule
        /// </summary>
        public bool FlagEau { get; set; }
        
        public bool AutoX { get; set; }
        private double minX;
        public double MinX 
        {
            get { return this.minX; }
            set { this.minX = value; }
        }
        private double maxX;
        public double MaxX 
        {
            get { return this.maxX; }
            set { this.maxX = value; }
        }
        public bool AutoY { get; set; }
        private double minY;
        public double MinY
        {
            get { return this.minY; }
            set { this.minY = value; }
        }
        private double maxY;
        public double MaxY
        {
            get { return this.maxY; }
            set { this.maxY = value; }
        }

        /// <summary>
        /// indice de la couleur du premier tracé
        /// </summary>
        private int indexColor;

        public int IndexColor
        {
            get { return this.indexColor; }
            set { this.indexColor = value; }
        }

        public DiagrammeEpH()
            :base()
        {
            this.Effacer();
        }

        /// <summary>
        /// constructeur copie
        /// </summary>
        public DiagrammeEpH(DiagrammeEpH other)
            : base(other)
        {
            this.PotpHListe = new PotpHListe(other.PotpHListe);
            this.LabelX = other.LabelX;
            this.Grandeur = other.Grandeur;
            this.Contenu = other.Contenu;
            this.Affichage = other.Affichage;
            this.FlagEau = other.FlagEau;
            this.AutoX = other.AutoX;
            this.MinX = other.MinX;
            this.MaxX = other.MaxX;
            this.AutoY = other.AutoY;
            this.MinY = other.MinY;
            this.MaxY = other.MaxY;
            this.IndexColor = other.IndexColor;
        }

        /// <summary>
        /// constructeur avec les données de la collection
        /// </summary>
        public DiagrammeEpH(string titre, string dossier, string type, string contenu)
            : base(titre, dossier, "AD", "", "", "")
        {
            this.Effacer();
            this.Grandeur = type;
            this.Contenu = contenu;
            this.Affichage = 0;
        }

        /// <summary>
        /// efface les données
        /// </summary>
        public override void Effacer()
        {
            // The list is replaced, not cleared, so a PotpHListe shared with a copy is never
            // emptied through this object.
            this.PotpHListe = new PotpHListe();
            this.TypeSimulation = SIMULATION.EPH;
            this.PotpHListe.Effacer();
            this.FlagEau = false;
            this.AutoX = true;
            // Default window: pH from 0 to 14 and potential from -1.5 to 1.5 V, both in auto mode.
            this.MinX = 0;
            this.MaxX = 14;
            this.AutoY = true;
            this.MinY = -1.5;
            this.MaxY = 1.5;
            this.IndexColor = 0;            
        }

        /// <summary>
        /// s'il a de la dismutation
        /// </summary>
        public bool PossedeDismutation
        { 
            // Returns true as soon as any formula has a disproportionation; an empty list gives
            // false.
            get 
            {
                bool flag = false;
                foreach(PotpH potph in PotpHListe)
                {
                    if (potph.PossedeDismutation) flag = true;
                }
                return flag; 
            } 
        }

        /// <summary>
        /// pour cacher les concentration des espèces
        /// </summary>
        public bool CacheConcentration
        {
            get { return this.Cache.Contains("C"); }
            set
            {
                // Each hidden item is one letter in Cache (C, K, E, D, Q); the letter is added at
                // most once and removed with Replace when the flag is cleared.
                if (value && !this.Cache.Contains("C")) this.Cache += "C";            //on rajoute ses valeurs seulement si elles ne sont pas redondantes
                else if (!value) this.Cache = this.Cache.Replace("C", "");
            }
        }

        /// <summary>
        /// pour cacher les constantes des espèces
        /// </summary>
        public bool CacheConstante
        {
            get { return this.Cache.Contains("K"); }
            set
            {
                if (value && !this.Cache.Contains("K")) this.Cache += "K";            //on rajoute ses valeurs seulement si elles ne sont pas redondantes
                else if (!value) this.Cache = this.Cache.Replace("K", "");
            }
        }

        /// <summary>
        /// pour cacher les espèces
        /// </summary>
        public bool CacheEspeces
        {
            get { return this.Cache.Contains("E"); }
            set
            {
                if (value && !this.Cache.Contains("E")) this.Cache += "E";            //on rajoute ses valeurs seulement si elles ne sont pas redondantes
                else if (!value) this.Cache = this.Cache.Replace("E", "");
            }
        }

        /// <summary>
        /// pour cacher le diagramme limite
        /// </summary>
        public bool CacheDefinitif
        {
            get { return this.Cache.Contains("D"); }
            set
            {
                if (value && !this.Cache.Contains("D")) this.Cache += "D";            //on rajoute ses valeurs seulement si elles ne sont pas redondantes
                else if (!value) this.Cache = this.Cache.Replace("D", "");
            }
        }

        /// <summary>
        /// pour cacher l'équation de la droite
        /// </summary>
        public bool CacheEquation
        {
            get { return this.Cache.Contains("Q"); }
            set
            {
                if (value && !this.Cache.Contains("Q")) this.Cache += "Q";            //on rajoute ses valeurs seulement si elles ne sont pas redondantes
                else if (!value) this.Cache = this.Cache.Replace("Q", "");
            }
        }

        /// <summary>
        /// identifiant de l'espèce X du diagramme potentiel-pX (OH- ou HO- pour un diagramme potentiel-pH)
        /// </summary>
        public string XID
        {
            get
            {
                // Falls back to the pH defaults while no list exists.
                if (this.PotpHListe != null)
                {
                    return this.PotpHListe.XID;
                }
                return "OH-";
            }
        }

        /// <summary>
        /// symbole réellement évalué {pX,pH}
        /// </summary>
        public string XSymbole
        {
            get
            {
                if (this.PotpHListe != null)
                {
                    return this.PotpHListe.XSymbole;
                }
                return "pH";
            }
        }

        public bool IsEPH
        {
            get { return (this.XID == "OH-" || this.XID == "HO-"); }
        }

        /// <summary>
        /// lance la lecture de la collection
        /// </summary>
        public bool FromCollection()
        {
            return this.FromCollection(this.Grandeur, this.Contenu, FlagEau);
        }

        /// <summary>
        /// transforme une collection en diagramme
        /// éléments séparés par $, chacun de la forme ID du système#concentration#participation
        /// </summary>
        public bool FromCollection(string typeStr, string contenuStr, bool flagEau)
        {
            this.PotpHListe = new PotpHListe();
            this.PotpHListe.FlagEau = flagEau;
            // An empty type, or any type containing "pH", gives a pH diagram.
            if (string.IsNullOrEmpty(typeStr) || typeStr.Contains("pH"))
            {
                this.PotpHListe.XID = "OH-";
                this.PotpHListe.XSymbole = "pH";
            }
            else
            {
                //recherche de l'espèce X
                this.PotpHListe.XID = ChimSolDB.EspeceByFormule(typeStr, "").Formule;
                // XSymbole is the X species as typed, shown as p(...) in the title and X label.
                this.PotpHListe.XSymbole = typeStr;
            }
            // Returns false, leaving an empty list, when no X species could be resolved.
            if (string.IsNullOrEmpty(this.PotpHListe.XID)) return false;
            //découpe des points :
            contenuStr = contenuStr.Replace(".", ",");
            string[] substrPoints = StringUtil.DecompileString(contenuStr, "$", true);
            for (int j = 0, lenj = substrPoints.Count(); j < lenj; j++)
            {
                //découpe les points :
                string[] substrPoint = substrPoints[j].Split(new[] { '#' }, 3);
                //1ère partie les symboles
                string symbole = substrPoint[0];
                //2ième partie les concentrations
                double concentration = Double.Parse(substrPoint[1]);
                string refRedoxID = ChimSolDB.SystemeRedoxByID(symbole).EspeceRefID;
                // IDs with no known redox system are skipped silently, so the list can end up
                // shorter than the number of items.
                if (!String.IsNullOrEmpty(refRedoxID))
                {
                    //3ième participation et filiation redox
                    string participeStr = substrPoint.Count() > 2 ? substrPoint[2] : "";
                    PotpH potph = new PotpH(this.PotpHListe.XID, refRedoxID, concentration, participeStr);
                    this.PotpHListe.Add(potph);
                }
            }
            return true;
        }

        /// <summary>
        /// simule une colonne du tableau EpH
        /// </summary>
        public override Tuple<bool, string> Simuler()
        {
            this.Resultats = new ADResultats();
            this.Resultats.OrigineSimulation = this.OrigineSimulation;
            switch (this.OrigineSimulation)
            {
                case ORIGINE_SIMULATION.SIMULATION:
                    //transformation de la collection en exercice résolution
                    this.FromCollection(this.Grandeur, this.Contenu, FlagEau);
                    // FromCollection always assigns a new list, so this check never succeeds; a
                    // false return from FromCollection still leads to an empty diagram here.
                    if (this.PotpHListe == null)
                    {
                        return new Tuple<bool, string>(false, "Aucune équation de droite n'a pu être calculée");
                    }
                    //construction du diagramme potentiel-pH
                    this.PotpHListe.Simuler(ref this.resultats, !this.CacheEspeces, ref this.indexColor,
                        this.AutoX, ref this.minX, ref this.maxX,
                        this.AutoY, ref this.minY, ref this.maxY);

                    //affichage du diagramme potentiel-pH
                    this.Resultats.Titre = this.PotpHListe.GetTitreGraphe(false);    //titre du graphe
                    //affichage des axes
                    this.Resultats.GrandeurX = new Tuple<GRANDEUR, string>(this.PotpHListe.XID == "OH-" ? GRANDEUR.PH : GRANDEUR.PX,
                        this.PotpHListe.XID == "OH-" ? "" : this.PotpHListe.XSymbole);
                    this.Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.E, "");
                    // The stored limits are imposed after the simulation so that limits widened by
                    // the auto modes are the ones shown.
                    this.Resultats.ImposeSurX(this.MinX, this.MaxX);
                    this.Resultats.ImposeSurY(this.MinY, this.MaxY);
                    break;
                case ORIGINE_SIMULATION.CONSTRUCTION:
                    //transfert des actions dans le résultat
                    this.Resultats.ToolActions = new System.Collections.Specialized.StringCollection();
                    foreach (string str in this.CompileConstruction)
                    {
                        this.Resultats.ToolActions.Add(str);
                    }
                    break;
                case ORIGINE_SIMULATION.IMAGE:
                    //copie l'image
                    this.Resultats.Image = (System.Windows.Media.ImageSource)this.Image;
                    break;
            }
            return new Tuple<bool, string>(true, "");
        }
        /// <summary>
        /// compile les données avant la sérialisation
        /// </summary>
        public new void WriteXml(System.Xml.XmlWriter writer)
        {
            // PrepareToSave runs first so that Data and the other saved fields are up to date
            // before they are written.
            this.PrepareToSave();
            writer.WriteComment("Diagramme potentiel pH");
            writer.WriteElementString("Titre", this.Titre);
            writer.WriteElementString("Dossier", this.Dossier);
            writer.WriteElementString("Auteur", this.Auteur);
            writer.WriteElementString("Version", this.Version.ToString());
            writer.WriteElementString("Info", this.Info);
            writer.WriteElementString("EnonceExercice", this.EnonceExercice);
            writer.WriteElementString("ReponseExercice", this.ReponseExercice);
            writer.WriteElementString("Cache", this.Cache);
            // The origin is written before Data because ReadXml reads it first to decide how to
            // decode Data.
            writer.WriteElementString("OrigineSimulation", ((int)this.OrigineSimulation).ToString());
            // Text Data is written as is only for ToolRun; every other case casts Data to byte[],
            // so a string held in Data outside ToolRun would throw an invalid-cast exception. A
            // null Data (editor diagram, or <Data /> read back) is written empty.
            if (this.OrigineSimulation == ORIGINE_SIMULATION.CONSTRUCTION && this.Data != null && this.Data is string && !String.IsNullOrEmpty((string)this.Data))
            {
                writer.WriteElementString("Data", this.Data.ToString());
            }
            else
            {
                string dataStr = Util.ByteToString((byte[])this.Data ?? new byte[0]);  //sérialisation en string
                writer.WriteElementString("Data", dataStr);
            }
            writer.WriteElementString("Grandeur", this.Grandeur);
            writer.WriteElementString("Contenu", this.Contenu);
            writer.WriteElementString("Affichage", this.Affichage.ToString());
            writer.WriteElementString("FlagEau", this.FlagEau.ToString());
        }

        /// <summary>
        /// désérialise les données, prépare les valeurs et les droites
        /// </summary>
        public new void ReadXml(System.Xml.XmlReader reader)
        {
            // Elements are matched by name wherever they appear, and unknown elements are ignored;
            // Version, Affichage and FlagEau throw on text that does not parse.
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "Titre")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Titre = reader.Value;
                        }
                    }
                    else if (reader.Name == "Dossier")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Dossier = reader.Value;
                        }
                    }
                    else if (reader.Name == "Auteur")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Auteur = reader.Value;
                        }
                    }
                    else if (reader.Name == "Version")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Version = int.Parse(reader.Value);
                        }
                    }
                    else if (reader.Name == "Info")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Info = reader.Value;
                        }
                    }
                    else if (reader.Name == "EnonceExercice")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.EnonceExercice = reader.Value;
                        }
                    }
                    else if (reader.Name == "ReponseExercice")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.ReponseExercice = reader.Value;
                        }
                    }
                    else if (reader.Name == "Cache")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Cache = reader.Value;
                        }
                    }
                    else if (reader.Name == "OrigineSimulation")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.OrigineSimulation = (ORIGINE_SIMULATION)int.Parse(reader.Value);
                        }
                    }
                    else if (reader.Name == "Data")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            string strData = reader.Value;
                            // This relies on OrigineSimulation having been read earlier in the
                            // document; if Data came first, it would be decoded as bytes.
                            if (this.OrigineSimulation == ORIGINE_SIMULATION.CONSTRUCTION)
                            {
                                this.Data = strData;
                            }
                            else
                            {
                                this.Data = Util.StringToByte(strData);
                            }
                        }
                    }
                    else if (reader.Name == "Grandeur" && reader.Read())
                    {
                        if (reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Grandeur = reader.Value;
                        }
                    }
                    else if (reader.Name == "Contenu" && reader.Read())
                    {
                        if (reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Contenu = reader.Value;
                        }
                    }
                    else if (reader.Name == "Affichage" && reader.Read())
                    {
                        if (reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.Affichage = int.Parse(reader.Value);
                        }
                    }
                    else if (reader.Name == "FlagEau" && reader.Read())
                    {
                        if (reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            this.FlagEau = Boolean.Parse(reader.Value);
                        }
                    }
                }
            }
            //récupère les informations de la sérialisation
            this.CompleteLoad();
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        #region manipulation de fichiers

        /// <summary>
        /// sauvegarde un exercice au format XML
        /// </summary>
        public static Tuple<bool, string> Save(DiagrammeEpH diagramme, string fileName)
        {
            bool bIsExported = true;
            string strErrSave = "";
            try
            {
                System.Xml.Serialization.XmlSerializer xs;
                xs = new System.Xml.Serialization.XmlSerializer(typeof(DiagrammeEpH));
                // FileMode.Create overwrites an existing file, and FileShare.None blocks other
                // readers until the write ends.
                using (System.IO.Stream sw = new System.IO.FileStream(fileName,
                            System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    xs.Serialize(sw, diagramme);
                }
            }
            catch (System.IO.IOException ex)
            {
                bIsExported = false;
                strErrSave = ex.ToString();
            }
            catch (System.InvalidOperationException ex)
            {
                bIsExported = false;
                strErrSave = ex.ToString();
            }
            return new Tuple<bool, string>(bIsExported, strErrSave);
        }

        /// <summary>
        /// lit un fichier XML et retourne un exercice de simulation potentiel-pH
        /// </summary>
        public static Tuple<DiagrammeEpH, string> Load(string fileName)
        {
            DiagrammeEpH exercice = null;
            string strErrLoad = "";
            try
            {
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(DiagrammeEpH));
                using (System.IO.Stream sw = new System.IO.FileStream(fileName,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                using (System.Xml.XmlReader xr = System.Xml.XmlReader.Create(sw,
                    new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    exercice = (DiagrammeEpH)xs.Deserialize(xr);
                }
            }
            catch (System.IO.IOException ex)
            {
                exercice = null;
                strErrLoad = ex.ToString();
            }
            catch (System.InvalidOperationException ex)
            {
                exercice = null;
                strErrLoad = ex.ToString();
            }
            catch (System.ArgumentNullException ex)
            {
                exercice = null;
                strErrLoad = ex.ToString();
            }
            if (exercice != null)
            {
                exercice.CompleteLoad();
            }
            return new Tuple<DiagrammeEpH, string>(exercice, strErrLoad);
        }
        #endregion


    }
}
