/*
 * Builds chemical stability diagrams. For each system of species it finds, at every node of a grid
 * over two axes, the species with the lowest value of mu0 plus its gas terms. It then traces the
 * boundaries between these domains and the points where three domains meet. Simuler turns the two
 * axis choices into the gas list names and a TYPECALCUL. compute then runs, for each
 * ThermoPackEntryList, prepare, firstPassGrid, secondPassGrid, thirdPassGrid and complete in that
 * order, all sharing the private fields as working state; on temperature axes recalculT moves T
 * and re-runs prepare before each energy read. PrepareToSave and CompleteLoad turn ThermoListes
 * into the Reference and Especes strings and back, around the XML Save and Load.
 */
namespace Thermo
{
    using JalteNex;
    using DotNumerics.LinearAlgebra;
    using Matrix = DotNumerics.LinearAlgebra.Matrix;
    using Simulation;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// One diagram definition plus its computation state. The public read/write properties are what
    /// XmlSerializer writes. The private fields are working data, rebuilt by each Simuler run and
    /// overwritten for every system in ThermoListes.
    /// </summary>
    public class StabilityDiagram : ExerciceSimulation
    {
        /// <summary>
        /// Selects the family of grid, boundary and triple-point routines. Simuler derives it from
        /// the pair of axes and refuses to compute while it stays INCONNU.
        /// </summary>
        enum TYPECALCUL
        {
            INCONNU = 0,
            T_LnP = 1,  // constante de réaction : A + B = C     (ou A + B = C + D) : double parametre : pas besoin de Log dans la construction
            T_LnPsurP = 2,  // constante de réaction : A + n1.Q1 + n2.Q2 = B, avec (Q1 et Q2 de type reference) : un seul parametre: il y a un Log dans la construction
            LnP_LnP = 3 // constante de réaction : A + B = C + D : triple parametre : il y a deux Log dans la construction
        }
        /// <summary>
        /// The system being computed; its order fixes the species indices used in mu0, in the
        /// columns of nu and in the grid values.
        /// </summary>
        private ThermoPackEntryList thermoListe;
        /// <summary>
        /// Formulas of thermoListe in the same order; prepareDB_isoT sizes mu0 from its count.
        /// </summary>
        private StringCollection especesNames;
        /// <summary>
        /// Systeme of the current list, passed to Stoechiometrie so that every species is scaled
        /// per atom of this element.
        /// </summary>
        private string reference;
        /// <summary>
        /// Per-species count of the reference element, kept from the first NASA pass so later
        /// temperatures can rescale Mu0 without solving the matrix system again.
        /// </summary>
        private Matrix nuRef;
        /// <summary>
        /// True only while compute's first prepare runs. prepareNASA then does the full setup, and
        /// the calls made afterwards through recalculT take the short path.
        /// </summary>
        private bool firstPass;
        /// <summary>
        /// Set when the X axis is 1000/T; every place that turns an X value into a temperature then
        /// uses 1000/x instead of x.
        /// </summary>
        private bool flagInverseT;
        /// <summary>
        /// R·T at the last temperature passed to recalculT; read by the T_LnPsurP formulas.
        /// </summary>
        private double RT;
        /// <summary>
        /// Axis spacing between grid nodes, (Max - Min)/Nb, so the last node sits one step short of
        /// Max. With -40..10 and 50 steps the nodes are -40, -39, ..., 9.
        /// </summary>
        private double stepX;
        private double stepY;
        private TYPECALCUL typeCalcul;
        private bool flagNASA;
        private bool flagIsoT;    // nécessaire pour P = cte
        /// <summary>
        /// Gases whose potentials define the axes. The X-axis gas comes first when X is a pressure,
        /// then the Y-axis gas or gases, without repeats. Element 0 feeds mu0_abs and row 1 of nu;
        /// element 1 feeds mu0_ord and row 2.
        /// </summary>
        private StringCollection names;
        /// <summary>
        /// Reference species for the NASA path: thermoListe[0] followed by the gases of names.
        /// Their order is the row order of nu.
        /// </summary>
        private List<ThermoData> dataThermoRef;
        /// <summary>
        /// NASA records of thermoListe in list order; a species whose record is not found is left
        /// out.
        /// </summary>
        private List<ThermoData> dataThermoListe;
        /// <summary>
        /// Same roles as dataThermoRef and dataThermoListe for the DB path, which works with
        /// DataThermo and GetDeltaFG0.
        /// </summary>
        private List<DataThermo> dataThermoRef2;
        private List<DataThermo> dataThermoListe2;
        /// <summary>
        /// Reaction coefficients, one column per species and one row per reference species (row 0
        /// thermoListe[0], row 1 names[0], row 2 names[1]). Column i gives the amounts of the
        /// reference species that, added to one reference-element atom's worth of species i,
        /// balance every element.
        /// </summary>
        private Matrix nu;
        /// <summary>
        /// One value per species, the standard potential per atom of the reference element. These
        /// are raw Mu0 or GetDeltaFG0 values on temperature axes and are divided by R·T·ln10 in the
        /// two isothermal setups.
        /// </summary>
        private Matrix mu0;
        /// <summary>
        /// Standard potential of names[0], and in the next field of names[1], at the current
        /// temperature, in the same units as mu0.
        /// </summary>
        private double mu0_abs;
        private double mu0_ord;
        private double deltaFG0Ordonnee;    /// l'ordonnée peut varier avec T à cause de sa constante d'équilibrre
        /// <summary>
        /// Index of the most stable species at each node, addressed as [y index, x index]; -1 where
        /// no species has data for T.
        /// </summary>
        private int[,] grid;
        /// <summary>
        /// Boundary points found between neighbouring nodes: pair key, then x and y in axis units.
        /// </summary>
        private List<Tuple<int, double, double>> listePts;
        /// <summary>
        /// Points of listePts grouped by pair key, in the order of listeIndiceCourbes.
        /// </summary>
        private List<PointCollection> courbes;
        /// <summary>
        /// Series handed to Resultats. complete_T or complete_isoT fills it, and it keeps the
        /// series of all systems of one compute call.
        /// </summary>
        private List<ADSerie> goodCourbes;
        /// <summary>
        /// Pair keys, min + 100·max, in the order they were first found. This list and courbes
        /// share indices, which complete_T and complete_isoT rely on.
        /// </summary>
        private List<int> listeIndiceCourbes;
        /// <summary>
        /// Triple points: three species indices, then x and y in axis units.
        /// </summary>
        private List<Tuple<int, int, int, double, double>> pointsTriples;
        public string Reference { get; set; }   // nécessaire pour les points de référencce (indépendants des listeThermo existants)
        public string Especes { get; set; }     // identification des thermoListe existants
        public string Abscisse { get; set; }    // texte correspondant à la grandeur sur l'axe X
        public string Ordonnee { get; set; }    // texte correspondant à la grandeur sur l'axe Y
        public double MinX { get; set; }        // borne min sur l'axe X
        public double MaxX { get; set; }        // borne max sur l'axe X
        public int NbX { get; set; }            // nombre de pas sur l'axe X
        public double MinY { get; set; }        // borne min sur l'axe Y
        public double MaxY { get; set; }        // borne max sur l'axe Y
        public int NbY { get; set; }            // nombre de pas sur l'axe Y
        public double T { get; set; }           // valeur de la température pour les graphes à une température
        public STABILITY_X StabilityX { get; set; }    // grandeur en abscicsse
        public STABILITY_Y StabilityY { get; set; }    // grandeur en ordonnée
        /// <summary>
        /// One entry list per system; each yields its own set of domains, and all of them are drawn
        /// in the same diagram.
        /// </summary>
        public List<ThermoPackEntryList> ThermoListes { get; set; }
        /// <summary>
        /// Starts from the Effacer defaults.
        /// </summary>
        public StabilityDiagram() : base()
        {
            Effacer();
        }

        /// <summary>
        /// Copies the axis settings. The new ThermoListes list holds the same ThermoPackEntryList
        /// objects as other's, so changes made inside those lists show in both diagrams.
        /// </summary>
        public StabilityDiagram(StabilityDiagram other) : base(other)
        {
            T = other.T;
            MinX = other.MinX;
            MaxX = other.MaxX;
            NbX = other.NbX;
            MinY = other.MinY;
            MaxY = other.MaxY;
            NbY = other.NbY;
            Abscisse = other.Abscisse;
            Ordonnee = other.Ordonnee;
            StabilityX = other.StabilityX;
            StabilityY = other.StabilityY;
            ThermoListes = new List<ThermoPackEntryList>(other.ThermoListes);
        }

        /// <summary>
        /// Sets the axis kinds, bounds, temperature and serialized strings. NbX and NbY keep the
        /// Effacer value of 50, and ThermoListes stays empty until CompleteLoad rebuilds it from
        /// Reference and Especes.
        /// </summary>
        public StabilityDiagram(STABILITY_X stX, STABILITY_Y stY, double minx, double maxx, double miny, double maxy, double t, string reference, string abs, string ord, string especes) : base()
        {
            Effacer();
            StabilityX = stX;
            StabilityY = stY;
            MinX = minx;
            MaxX = maxx;
            MinY = miny;
            MaxY = maxy;
            T = t;
            Reference = reference;
            Abscisse = abs;
            Ordonnee = ord;
            Especes = especes;
        }

        /// <summary>
        /// Resets to defaults: T = 1000, both axes -40..10 in 50 steps, X as temperature and Y as
        /// RT ln P(O2), NASA data, and an empty ThermoListes.
        /// </summary>
        public override void Effacer()
        {
            base.Effacer();
            TypeSimulation = SIMULATION.STABILITY;
            T = 1000.0;
            MinX = -40;
            MaxX = +10;
            NbX = 50;
            MinY = -40;
            MaxY = +10;
            NbY = 50;
            flagIsoT = false;
            flagNASA = true;
            StabilityX = STABILITY_X.T;
            StabilityY = STABILITY_Y.RTlnPO2;
            ThermoListes = new List<ThermoPackEntryList>();
        }
        /// <summary>
        /// Rebuilds ThermoListes from the strings written by PrepareToSave. Reference holds one
        /// Systeme per system, followed by ':NASA' when NASA data are used, with systems separated
        /// by '$'. Especes holds each system's formulas joined by '#', also with systems separated
        /// by '$'. Returns false when the two strings name different numbers of systems.
        /// </summary>
        public override bool CompleteLoad()  // recharge l'objet récupéré du fichier par désérialisation
        {
            ThermoListes = new List<ThermoPackEntryList>();
            // Spaces are removed before splitting, so ' Fe : NASA $ Ni ' parses as 'Fe:NASA$Ni'.
            Reference = Reference.Replace(" ", "");
            string[] par = Reference.Split('$');
            Especes = Especes.Replace(" ", "");
            string[] esplist = Especes.Split('$');
            // An empty Especes still splits into one empty part, so it only matches a Reference
            // with a single system.
            if (par.Count() != esplist.Count())
            {
                return false;
            }
            int i = 0;
            foreach (string par1 in par)
            {
                string[] par2 = par1.Split(':');
                // Example: 'Fe:NASA' gives par2 = {Fe, NASA}, so NASA is true; 'Ni' alone gives
                // false. The flag and its negation are passed as the first two arguments of the
                // ThermoPack lookups below.
                bool NASA = (par2.Count() == 2 && par2[1].ToUpper() == "NASA");
                ThermoPackEntryList thList = null;
                // With no species stored, the system's species are found as the editor finds them
                // (ItemStability.UpdateDataBase): the system's element with the element of the
                // abscissa gas (O2 -> O, Cl2 -> Cl), at the diagram's temperature (-1: any).
                if (string.IsNullOrEmpty(Especes))
                {
                    thList = ThermoPack.GetDataThermoForStability(!NASA, NASA, false, par2[0], Abscisse.TrimEnd('2'), "", T);
                    thList.Systeme = par2[0];
                }
                else
                {
                    string[] especes = esplist[i].Split('#');
                    thList = new ThermoPackEntryList();
                    thList.Systeme = par2[0];
                    foreach (string esp in especes)
                    {
                        // A formula that is not found returns null and is dropped, so a system can
                        // come back with fewer species than were saved.
                        ThermoPackEntry entry = ThermoPack.GetDataThermoByName(!NASA, NASA, false, esp);
                        if (entry != null)
                        {
                            thList.Add(entry);
                        }
                    }
                }
                if (thList != null)
                {
                    ThermoListes.Add(thList);
                }
                i++;
            }
            // The base class completes its own fields once the lists exist.
            return base.CompleteLoad();
        }
        /// <summary>
        /// Writes ThermoListes into Reference and Especes. Example: systems Fe (NASA data) with Fe
        /// and FeO, and Ni with Ni and NiO, give Reference 'Fe:NASA$Ni' and Especes
        /// 'Fe#FeO$Ni#NiO'.
        /// </summary>
        public override bool PrepareToSave() // prépare l'objet à la sérialisation : il ne doit contenir que des données scalaires 
        {
            Reference = "";
            Especes = "";
            foreach (ThermoPackEntryList thList in ThermoListes)
            {
                Reference += (string.IsNullOrEmpty(Reference) ? "" : "$") + thList.Systeme;
                // The data base of a whole system is read from its first entry, so every list
                // needs at least one species here.
                if (thList[0].ThermoBase == THERMO_BASE.NASA)
                {
                    Reference += ":NASA";
                }
                string esp = "";
                foreach (ThermoPackEntry thE in thList)
                {
                    esp += (string.IsNullOrEmpty(esp) ? "" : "#") + thE.Formule;
                }
                Especes += (string.IsNullOrEmpty(Especes) ? "" : "$") + esp;
            }
            return base.PrepareToSave();
        }
        /// <summary>
        /// Stores the temperature only; nothing is recomputed until the next Simuler. On
        /// temperature axes recalculT overwrites T during that run.
        /// </summary>
        public bool Recalcul(double t)
        {
            T = t;
            return true;
        }
        /// <summary>
        /// Fills Resultats according to OrigineSimulation. Only the SIMULATION case computes the
        /// diagram; the other two pass on the stored construction actions or an image.
        /// </summary>
        public override Tuple<bool, string> Simuler()
        {
            Resultats = new ADResultats();
            Resultats.OrigineSimulation = OrigineSimulation;
            switch (OrigineSimulation)
            {
                case ORIGINE_SIMULATION.SIMULATION:
                    Resultats.Titre = "Domaines de stabilité";
                    // Reset at each run. flagIsoT stays true only when X is not a temperature, and
                    // names and typeCalcul are rebuilt from the axes below.
                    flagIsoT = true;
                    names = new StringCollection();
                    typeCalcul = TYPECALCUL.INCONNU;
                    flagInverseT = false;
                    // Bounds as entered. They are restored at the end because the 1000/T case
                    // replaces MinX and MaxX during the run.
                    double minx = MinX;
                    double maxx = MaxX;
                    switch (StabilityX)
                    {
                        case STABILITY_X.T:
                            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.TEMPERATUREK, "");
                            flagIsoT = false;
                            break;
                        case STABILITY_X.INVERSET:
                            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.INVERSETEMPERATUREK, "");
                            flagIsoT = false;
                            flagInverseT = true;
                            // The X bounds entered are temperatures and become 1000/T bounds,
                            // swapped so that Min stays below Max: 500..2000 gives MinX = 0.5 and
                            // MaxX = 2. The grid later turns each x back into T = 1000/x.
                            MinX = 1000.0 / maxx;
                            MaxX = 1000.0 / minx;
                            break;
                        case STABILITY_X.logPO2:
                            // A pressure on X puts its gas first in names, which ties it to
                            // mu0_abs and to row 1 of nu.
                            names.Add("O2");
                            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "O2");
                            break;
                        case STABILITY_X.logPSO2:
                            names.Add("SO2");
                            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "SO2");
                            break;
                        case STABILITY_X.logPCO:
                            names.Add("CO");
                            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "CO");
                            break;
                        case STABILITY_X.logPCO2:
                            names.Add("CO2");
                            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "CO2");
                            break;
                        case STABILITY_X.logPCl2:
                            names.Add("Cl2");
                            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "Cl2");
                            break;
                        case STABILITY_X.logPBr2:
                            names.Add("Br2");
                            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "Br2");
                            break;
                    }
                    // The Y choice adds its gas or gases to names and, together with the X choice,
                    // fixes typeCalcul. RT ln P needs a temperature X axis (T_LnP), log P needs a
                    // pressure X axis (LnP_LnP), and a pressure ratio needs a temperature X axis
                    // (T_LnPsurP).
                    switch (StabilityY)
                    {
                        case STABILITY_Y.RTlnPO2:
                            // With X as log P this case leaves typeCalcul at INCONNU, and the run
                            // is refused.
                            if (StabilityX == STABILITY_X.T || StabilityX == STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.T_LnP;
                            }
                            if (!names.Contains("O2"))
                            {
                                names.Add("O2");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.RTLnP, "O2");
                            break;
                        case STABILITY_Y.RTlnPCl2:
                            if (StabilityX == STABILITY_X.T || StabilityX == STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.T_LnP;
                            }
                            if (!names.Contains("Cl2"))
                            {
                                names.Add("Cl2");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.RTLnP, "Cl2");
                            break;
                        case STABILITY_Y.logPO2:
                            // Example: X = log P(O2) and Y = log P(SO2) give names {O2, SO2}. With
                            // the same gas on both axes names keeps one entry, and the isothermal
                            // prepare step then finds two reference species instead of three and
                            // fails.
                            if (StabilityX != STABILITY_X.T && StabilityX != STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.LnP_LnP;
                            }
                            if (!names.Contains("O2"))
                            {
                                names.Add("O2");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "O2");
                            break;
                        case STABILITY_Y.logPSO2:
                            if (StabilityX != STABILITY_X.T && StabilityX != STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.LnP_LnP;
                            }
                            if (!names.Contains("SO2"))
                            {
                                names.Add("SO2");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "SO2");
                            break;
                        case STABILITY_Y.logPCO:
                            if (StabilityX != STABILITY_X.T && StabilityX != STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.LnP_LnP;
                            }
                            if (!names.Contains("CO"))
                            {
                                names.Add("CO");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "CO");
                            break;
                        case STABILITY_Y.logPCO2:
                            if (StabilityX != STABILITY_X.T && StabilityX != STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.LnP_LnP;
                            }
                            if (!names.Contains("CO2"))
                            {
                                names.Add("CO2");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "CO2");
                            break;
                        case STABILITY_Y.logPCl2:
                            if (StabilityX != STABILITY_X.T && StabilityX != STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.LnP_LnP;
                            }
                            if (!names.Contains("Cl2"))
                            {
                                names.Add("Cl2");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "Cl2");
                            break;
                        case STABILITY_Y.logPBr2:
                            if (StabilityX != STABILITY_X.T && StabilityX != STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.LnP_LnP;
                            }
                            if (!names.Contains("Br2"))
                            {
                                names.Add("Br2");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LOGP, "Br2");
                            break;
                        case STABILITY_Y.lnPH2OsurPH2:
                            // With X as temperature, names is empty at this point, so the
                            // numerator gas becomes names[0] and mu0_abs, and the denominator
                            // becomes names[1] and mu0_ord. The Y value is ln of numerator over
                            // denominator. Example: lnPH2OsurPH2 gives names {H2O, H2}.
                            if (StabilityX == STABILITY_X.T || StabilityX == STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.T_LnPsurP;
                            }
                            if (!names.Contains("H2O"))
                            {
                                names.Add("H2O");
                            }
                            if (!names.Contains("H2"))
                            {
                                names.Add("H2");
                            }
                            // GrandeurY carries both gases joined by '#', numerator first.
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LNPSUR, "H2O#H2");
                            break;
                        case STABILITY_Y.lnPH2surPH2O:
                            if (StabilityX == STABILITY_X.T || StabilityX == STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.T_LnPsurP;
                            }
                            if (!names.Contains("H2"))
                            {
                                names.Add("H2");
                            }
                            if (!names.Contains("H2O"))
                            {
                                names.Add("H2O");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LNPSUR, "H2#H2O");
                            break;
                        case STABILITY_Y.lnPCO2surPCO:
                            if (StabilityX == STABILITY_X.T || StabilityX == STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.T_LnPsurP;
                            }
                            if (!names.Contains("CO2"))
                            {
                                names.Add("CO2");
                            }
                            if (!names.Contains("CO"))
                            {
                                names.Add("CO");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LNPSUR, "CO2#CO");
                            break;
                        case STABILITY_Y.lnPCOsurPCO2:
                            if (StabilityX == STABILITY_X.T || StabilityX == STABILITY_X.INVERSET)
                            {
                                typeCalcul = TYPECALCUL.T_LnPsurP;
                            }
                            if (!names.Contains("CO"))
                            {
                                names.Add("CO");
                            }
                            if (!names.Contains("CO2"))
                            {
                                names.Add("CO2");
                            }
                            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.LNPSUR, "CO#CO2");
                            break;
                    }
                    // Any pair of axes not listed above ends here without computing.
                    if (typeCalcul == TYPECALCUL.INCONNU)
                    {
                        return new Tuple<bool, string>(false, "Données non compatibles");
                    }
                    // compute's result is not checked. Systems that failed add no series, and the
                    // others are still shown.
                    compute();
                    if (goodCourbes != null)
                    {
                        foreach (ADSerie serie in goodCourbes)
                        {
                            Resultats.Series.Add(serie);
                        }
                    }
                    // Axis limits are imposed in the units of the run, so in the 1000/T case they
                    // are the inverted bounds.
                    Resultats.ImposeSurX(MinX, MaxX);
                    Resultats.ImposeSurY(MinY, MaxY);
                    MinX = minx;
                    MaxX = maxx;
                    break;
                case ORIGINE_SIMULATION.CONSTRUCTION:
                    // Construction mode copies the stored action strings into the results.
                    Resultats.ToolActions = new StringCollection();
                    foreach (string s in CompileConstruction)
                    {
                        Resultats.ToolActions.Add(s);
                    }
                    break;
                case ORIGINE_SIMULATION.IMAGE:
                    Resultats.Image = Image;
                    break;
            }
            return new Tuple<bool, string>(true, "");
        }
        /// <summary>
        /// Computes every system of ThermoListes. Returns true only if each one succeeds, and false
        /// when ThermoListes is null.
        /// </summary>
        private bool compute()
        {
            // Cleared once per run, so the series from all systems collect together.
            goodCourbes = new List<ADSerie>();
            if (ThermoListes == null)
            {
                return false;
            }
            bool flag = true;
            foreach (ThermoPackEntryList thList in ThermoListes)
            {
                // &= on bool evaluates its right side every time, so later systems are still
                // computed after one has failed.
                flag &= compute(thList);
            }
            return flag;
        }
        /// <summary>
        /// Computes one system; at least two species are needed for any boundary. Each step reads
        /// the working fields set by the step before it, so the order prepare, first pass, second
        /// pass, third pass, complete must be kept.
        /// </summary>
        private bool compute(ThermoPackEntryList thListe)
        {
            if (thListe.Count < 2)
            {
                return false;
            }
            thermoListe = new ThermoPackEntryList(thListe);
            // Systeme names the element by which Stoechiometrie scales every species in prepare.
            reference = thListe.Systeme;
            // il faut aussi une collection des ThermoPackEntry, ne serait-ce que pour l'affichage des léegendes
            especesNames = new StringCollection();
            foreach (ThermoPackEntry thook in thermoListe)
            {
                especesNames.Add(thook.Formule);
            }
            // The data base of the first species decides the path for the whole system.
            flagNASA = thermoListe[0].ThermoBase == THERMO_BASE.NASA;
            // firstPass is true only around this first prepare. prepareNASA therefore builds its
            // matrices once, and the prepare calls made later by recalculT only refresh
            // temperature-dependent values.
            firstPass = true;
            bool flag = prepare();
            firstPass = false;
            if (!flag)
            {
                return false;
            }
            if (!firstPassGrid())
            {
                return false;
            }
            if (!secondPassGrid())
            {
                return false;
            }
            if (!thirdPassGrid())
            {
                return false;
            }
            return complete();
        }
        /// <summary>
        /// Dispatches to the setup for the current case and data base; returns false for INCONNU.
        /// </summary>
        private bool prepare()
        {
            bool flag = false;
            switch (typeCalcul)
            {
                case TYPECALCUL.T_LnP:
                case TYPECALCUL.T_LnPsurP:
                    flag = flagNASA ? prepareNASA() : prepareDB();
                    break;
                case TYPECALCUL.LnP_LnP:
                    flag = flagNASA ? prepareNASA_isoT() : prepareDB_isoT();
                    break;
            }
            return flag;
        }
        /// <summary>
        /// NASA setup for temperature axes. On the first pass it fetches all records, solves for nu
        /// and stores nuRef. Afterwards it only recomputes mu0, mu0_abs and mu0_ord at the current
        /// T, reusing nu, which holds composition only and does not change with temperature.
        /// </summary>
        private bool prepareNASA()
        {
            int i;
            ThermoData db;
            // Recherche des espèces
            if (firstPass)
            {
                // A negative T is replaced by 1000 so that Mu0 can be evaluated. On temperature
                // axes recalculT sets the real value right after.
                if (T < 0)
                {
                    T = 1000.0;
                }
                dataThermoListe = new List<ThermoData>();
                mu0 = new Matrix(thermoListe.Count(), 1);
                i = 0;  // on utilise les thermoData pour hériter des StoechioJK sans passer par les méthodes génériques
                foreach (ThermoPackEntry entry in thermoListe)
                {
                    db = ThermoDataDB.GetThermoDataByIdx(entry.Idx);
                    if (db != null)
                    {
                        dataThermoListe.Add(db);
                        mu0[i++, 0] = db.Mu0(T);
                    }
                }
                // Recherche de la référence
                dataThermoRef = new List<ThermoData>();
                // The reference species are taken in nu's row order: thermoListe[0], then
                // names[0], then names[1].
                db = ThermoDataDB.GetThermoDataByIdx(thermoListe[0].Idx);
                if (db != null)
                {
                    dataThermoRef.Add(db);
                }
                if (names.Count >= 1)
                {
                    ThermoData db1 = ThermoDataDB.GetThermoDataByName(names[0]);
                    if (db1 != null)
                    {
                        mu0_abs = db1.Mu0(T);
                        dataThermoRef.Add(db1);
                    }

                }
                if (names.Count >= 2)
                {
                    ThermoData db2 = ThermoDataDB.GetThermoDataByName(names[1]);
                    if (db2 != null)
                    {
                        mu0_ord = db2.Mu0(T);
                        dataThermoRef.Add(db2);
                    }
                }
                // T_LnPsurP needs three reference species (the system's first species and the two
                // gases of the ratio), and T_LnP needs two. A gas absent from the data base makes
                // the count fall short, and the system is skipped.
                if (typeCalcul == TYPECALCUL.T_LnPsurP && dataThermoRef.Count != 3)
                {
                    return false;
                }
                if (typeCalcul == TYPECALCUL.T_LnP && dataThermoRef.Count != 2)
                {
                    return false;
                }
                //   résolution du système linéaire pour récupérer les quantités n1 et n2
                StringCollection elements = new StringCollection();
                // Elements of the reference species are collected in order of first appearance. A
                // is square, with one row per element and one column per reference species, so
                // there must be as many distinct elements as reference species.
                foreach (ThermoData thData in dataThermoRef)   // détermination de la liste des atomes
                {
                    foreach (string s in thData.GetSymbols())
                    {
                        if (!elements.Contains(s))
                        {
                            elements.Add(s);
                        }
                    }
                }
                // Example: Fe with O2 gives elements {Fe, O} and A = [[1, 0], [0, 2]], since Fe
                // has one Fe atom and O2 has two O atoms.
                Matrix A = new Matrix(elements.Count, elements.Count);
                for (int j = 0; j < elements.Count; j++)
                {
                    for (int k = 0; k < elements.Count; k++)
                    {
                        A[j, k] = dataThermoRef[k].Stoechiometrie(elements[j]);
                    }
                }
                // A zero determinant means the reference species cannot balance the others, for
                // instance when two of them have proportional compositions. The system is then
                // dropped.
                if (A.Determinant() == 0.0)
                {
                    return false;
                }
                Matrix Ainv = A.Inverse();
                Matrix B = new Matrix(elements.Count, dataThermoListe.Count);
                nuRef = new Matrix(dataThermoListe.Count, 1);
                // Each species is scaled per atom of the reference element: dv is its count of
                // that element, and both mu0 and its composition column in B are divided by it.
                // Example: Fe2O3 has dv = 2, so B gets (1, 1.5) for (Fe, O). Every species must
                // contain the reference element, since dv is a divisor.
                for (int j = 0; j < dataThermoListe.Count; j++)
                {
                    double dv = dataThermoListe[j].Stoechiometrie(reference);
                    nuRef[j, 0] = dv;
                    mu0[j, 0] = mu0[j, 0] / dv;
                    for (int l = 0; l < elements.Count; l++)
                    {
                        B[l, j] = dataThermoListe[j].Stoechiometrie(elements[l]) / dv;
                    }
                }
                // The first species' value is subtracted from all of them. A common shift leaves
                // unchanged which species has the smallest value and every difference used for
                // boundaries, and it puts species 0 at 0.
                double mu0val = mu0[0, 0];
                for (int k = 0; k < dataThermoListe.Count; k++)
                {
                    mu0[k, 0] -= mu0val;
                }
                // nu = -A⁻¹·B makes A·nu + B = 0, so each species with its column of reference
                // amounts is balanced. Example: FeO gives the B column (1, 1) and the nu column
                // (-1, -0.5), that is, FeO against one Fe plus half an O2.
                nu = -Ainv * B;
                deltaFG0Ordonnee = 0.0;
            }
            else
            {
                // At later temperatures the values are scaled by nuRef and shifted by species 0 in
                // the same way, using the stored records.
                for (i = 0; i < dataThermoListe.Count; i++)
                {
                    mu0[i, 0] = dataThermoListe[i].Mu0(T) / nuRef[i, 0];
                }
                double mu0val = mu0[0, 0];
                for (int k = 0; k < dataThermoListe.Count; k++)
                {
                    mu0[k, 0] -= mu0val;
                }
                if (dataThermoRef.Count > 1)
                {
                    mu0_abs = dataThermoRef[1].Mu0(T);
                }
                if (dataThermoRef.Count > 2)
                {
                    mu0_ord = dataThermoRef[2].Mu0(T);
                }
            }
            return true;
        }
        /// <summary>
        /// DB setup for temperature axes, built on DataThermo and GetDeltaFG0. Unlike prepareNASA
        /// it has no first-pass branch, so every recalculT call fetches the records and solves for
        /// nu again.
        /// </summary>
        private bool prepareDB()
        {

            dataThermoListe2 = new List<DataThermo>();
            mu0 = new Matrix(thermoListe.Count(), 1);
            int i = 0;
            foreach (ThermoPackEntry entry in thermoListe)
            {
                DataThermo db = ThermoDB.GetDataThermoByIdx(entry.Idx);
                if (db != null)
                {
                    dataThermoListe2.Add(db);
                    mu0[i++, 0] = db.GetDeltaFG0(T);
                }
            }
            // Recherche de la référence
            dataThermoRef2 = new List<DataThermo>();
            DataThermo db0 = ThermoDB.GetDataThermoByIdx(thermoListe[0].Idx);
            if (db0 != null)
            {
                dataThermoRef2.Add(db0);
            }
            if (names.Count >= 1)
            {
                DataThermo db1 = ThermoDB.GetDataThermoByFormule(names[0]);
                if (db1 != null)
                {
                    dataThermoRef2.Add(db1);
                    mu0_abs = db1.GetDeltaFG0(T);
                }
            }
            if (names.Count >= 2)
            {
                DataThermo db2 = ThermoDB.GetDataThermoByFormule(names[1]);
                if (db2 != null)
                {
                    mu0_ord = db2.GetDeltaFG0(T);
                    dataThermoRef2.Add(db2);
                }
            }
            // As in prepareNASA: T_LnPsurP needs the reference species plus both gases of the
            // ratio (3), T_LnP the reference species plus one gas (2).
            if (typeCalcul == TYPECALCUL.T_LnPsurP && dataThermoRef2.Count != 3)
            {
                return false;
            }
            if (typeCalcul == TYPECALCUL.T_LnP && dataThermoRef2.Count != 2)
            {
                return false;
            }
            // As in prepareNASA, A is square over the collected elements, so the number of
            // elements and the number of reference species must agree.
            StringCollection elements = new StringCollection();
            foreach (DataThermo thData in dataThermoRef2)   // détermination de la liste des atomes
            {
                foreach (string s in thData.GetSymbols())
                {
                    if (!elements.Contains(s))
                    {
                        elements.Add(s);
                    }
                }
            }
            Matrix A = new Matrix(elements.Count, elements.Count);
            for (int j = 0; j < elements.Count; j++)
            {
                for (int k = 0; k < elements.Count; k++)
                {
                    A[j, k] = dataThermoRef2[k].Stoechiometrie(elements[j]);
                }
            }
            if (A.Determinant() == 0.0)
            {
                return false;
            }
            Matrix Ainv = A.Inverse();
            Matrix B = new Matrix(elements.Count, dataThermoListe2.Count);
            // Scaling per atom of the reference element and the shift by species 0 follow
            // prepareNASA. No nuRef is kept, since this path rebuilds everything from the records
            // each time.
            for (i = 0; i < dataThermoListe2.Count; i++)
            {
                double dv = dataThermoListe2[i].Stoechiometrie(reference);
                mu0[i, 0] = mu0[i, 0] / dv;
                for (int j = 0; j < elements.Count; j++)
                {
                    B[j, i] = dataThermoListe2[i].Stoechiometrie(elements[j]) / dv;
                }
            }
            double mu0val = mu0[0, 0];
            for (int l = 0; l < dataThermoListe2.Count; l++)
            {
                mu0[l, 0] -= mu0val;
            }
            nu = -Ainv * B;
            return true;
        }
        /// <summary>
        /// NASA setup for the LnP_LnP case at the fixed temperature T. Potentials become
        /// Mu0SurRT/ln10, log10 units that add directly to the log10 P axis values. Exactly three
        /// reference species are required: thermoListe[0] and the two axis gases.
        /// </summary>
        private bool prepareNASA_isoT()
        {
            dataThermoListe = new List<ThermoData>();
            mu0 = new Matrix(thermoListe.Count(), 1);
            int i = 0;
            foreach (ThermoPackEntry entry in thermoListe)
            {
                ThermoData db = ThermoDataDB.GetThermoDataByIdx(entry.Idx);
                if (db != null)
                {
                    dataThermoListe.Add(db);
                    mu0[i++, 0] = db.Mu0SurRT(T) / Math.Log(10.0);
                }
            }
            // Recherche de la référence
            dataThermoRef = new List<ThermoData>();
            ThermoData db0 = ThermoDataDB.GetThermoDataByIdx(thermoListe[0].Idx);
            if (db0 != null)
            {
                dataThermoRef.Add(db0);
            }
            if (names.Count >= 1)
            {
                ThermoData db1 = ThermoDataDB.GetThermoDataByName(names[0]);
                if (db1 != null)
                {
                    mu0_abs = db1.Mu0SurRT(T) / Math.Log(10.0);
                    dataThermoRef.Add(db1);
                }
            }
            if (names.Count >= 2)
            {
                ThermoData db2 = ThermoDataDB.GetThermoDataByName(names[1]);
                if (db2 != null)
                {
                    mu0_ord = db2.Mu0SurRT(T) / Math.Log(10.0);
                    dataThermoRef.Add(db2);
                }
            }
            if (dataThermoRef.Count != 3)
            {
                return false;
            }
            StringCollection elements = new StringCollection();
            foreach (ThermoData thData in dataThermoRef)   // détermination de la liste des atomes
            {
                foreach (string s in thData.GetSymbols())
                {
                    if (!elements.Contains(s))
                    {
                        elements.Add(s);
                    }
                }
            }
            // A is fixed at 3×3 and uses the first three elements found, so the reference species
            // must bring at least three distinct elements. Example: Fe, O2 and SO2 give Fe, O and
            // S.
            Matrix A = new Matrix(3, 3);
            for (int j = 0; j < 3; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    A[j, k] = dataThermoRef[k].Stoechiometrie(elements[j]);
                }
            }
            if (A.Determinant() == 0.0)
            {
                return false;
            }
            Matrix Ainv = A.Inverse();
            Matrix B = new Matrix(3, dataThermoListe.Count);
            // Values are scaled per atom of the reference element as in prepareNASA; no shift by
            // species 0 is done here.
            for (i = 0; i < dataThermoListe.Count; i++)
            {
                double dv = dataThermoListe[i].Stoechiometrie(reference);
                mu0[i, 0] = mu0[i, 0] / dv;
                for (int j = 0; j < 3; j++)
                {
                    B[j, i] = dataThermoListe[i].Stoechiometrie(elements[j]) / dv;
                }
            }
            // Rows 1 and 2 of nu hold each species' amounts of the X-axis gas and of the Y-axis
            // gas, which especeStable_LogP_LogP weights with the two axis values.
            nu = -Ainv * B;
            deltaFG0Ordonnee = 0.0;
            return true;
        }
        /// <summary>
        /// DB counterpart of prepareNASA_isoT, with the same rules of three reference species and a
        /// 3×3 matrix.
        /// </summary>
        private bool prepareDB_isoT()
        {
            dataThermoListe2 = new List<DataThermo>();
            mu0 = new Matrix(especesNames.Count, 1);
            int i = 0;
            foreach (ThermoPackEntry entry in thermoListe)
            {
                DataThermo db = ThermoDB.GetDataThermoByIdx(entry.Idx);
                if (db != null)
                {
                    dataThermoListe2.Add(db);
                    // The DB values are turned into log10 units with R·T·ln10, as the gas terms
                    // below, so they add to the log10 P axis values (as in prepareNASA_isoT).
                    mu0[i++, 0] = db.GetDeltaFG0(T) / (ThermoUtil.R * T * Math.Log(10.0));
                }
            }
            // Recherche de la référence
            dataThermoRef2 = new List<DataThermo>();
            DataThermo db0 = ThermoDB.GetDataThermoByIdx(thermoListe[0].Idx);
            if (db0 != null)
            {
                dataThermoRef2.Add(db0);
            }
            if (names.Count >= 1)
            {
                DataThermo db1 = ThermoDB.GetDataThermoByFormule(names[0]);
                if (db1 != null)
                {
                    mu0_abs = db1.GetDeltaFG0(T) / (ThermoUtil.R * T * Math.Log(10.0));
                    dataThermoRef2.Add(db1);
                }
            }
            if (names.Count >= 2)
            {
                DataThermo db2 = ThermoDB.GetDataThermoByFormule(names[1]);
                if (db2 != null)
                {
                    mu0_ord = deltaFG0Ordonnee = db2.GetDeltaFG0(T) / (ThermoUtil.R * T * Math.Log(10.0));
                    dataThermoRef2.Add(db2);
                }
            }
            if (dataThermoRef2.Count != 3)
            {
                return false;
            }
            StringCollection elements = new StringCollection();
            foreach (DataThermo thData in dataThermoRef2)   // détermination de la liste des atomes
            {
                foreach (string s in thData.GetSymbols())
                {
                    if (!elements.Contains(s))
                    {
                        elements.Add(s);
                    }
                }
            }
            Matrix A = new Matrix(3, 3);
            for (int j = 0; j < 3; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    A[j, k] = dataThermoRef2[k].Stoechiometrie(elements[j]);
                }
            }
            if (A.Determinant() == 0.0)
            {
                return false;
            }
            Matrix Ainv = A.Inverse();
            Matrix B = new Matrix(3, dataThermoListe2.Count);
            for (i = 0; i < dataThermoListe2.Count; i++)
            {
                double dv = dataThermoListe2[i].Stoechiometrie(reference);
                mu0[i, 0] = mu0[i, 0] / dv;
                for (int j = 0; j < 3; j++)
                {
                    B[j, i] = dataThermoListe2[i].Stoechiometrie(elements[j]) / dv;
                }
            }
            nu = -Ainv * B;
            return true;
        }
        /// <summary>
        /// Moves the working temperature and refreshes everything that depends on it. Callers read
        /// mu0, mu0_abs, mu0_ord and RT only after this call, and T keeps the last value passed.
        /// Zero is replaced by 1.
        /// </summary>
        private void recalculT(double newT)
        {
            if (newT == 0)
            {
                newT = 1.0;
            }
            RT = ThermoUtil.R * newT;
            T = newT;
            prepare();
        }
        /// <summary>
        /// Fills grid with the most stable species at each node. Nodes lie at MinX + j·stepX and
        /// MinY + k·stepY with j &lt; NbX and k &lt; NbY. On temperature axes T is set once per
        /// column, before all of that column's y values.
        /// </summary>
        private bool firstPassGrid()
        {
            stepX = (MaxX - MinX) / NbX;
            stepY = (MaxY - MinY) / NbY;
            // grid is indexed [row = y index, column = x index].
            grid = new int[NbY, NbX];
            switch (typeCalcul)
            {
                case TYPECALCUL.LnP_LnP:
                    for (int j = 0; j < NbX; j++)
                    {
                        for (int k = 0; k < NbY; k++)
                        {
                            grid[k, j] = especeStable_LogP_LogP(MinX + j * stepX, MinY + k * stepY);
                        }
                    }
                    break;
                case TYPECALCUL.T_LnP:
                    for (int j = 0; j < NbX; j++)
                    {
                        // In the 1000/T case the axis value is inverted to a temperature, so x =
                        // 0.8 gives T = 1250.
                        recalculT((flagInverseT ? 1000.0 / (MinX + j * stepX) : MinX + j * stepX));
                        for (int k = 0; k < NbY; k++)
                        {
                            grid[k, j] = especeStable_T_LnP(MinY + k * stepY);
                        }
                    }
                    break;
                case TYPECALCUL.T_LnPsurP:
                    for (int j = 0; j < NbX; j++)
                    {
                        recalculT((flagInverseT ? 1000.0 / (MinX + j * stepX) : MinX + j * stepX));
                        for (int k = 0; k < NbY; k++)
                        {
                            grid[k, j] = especeStable_T_LnPsurP(MinY + k * stepY);
                        }
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Finds boundary points between neighbouring nodes of different species. Along each row it
        /// solves for x at that row's y; along each column it solves for y at that column's x.
        /// Pairs with a -1 node are skipped. The points are then grouped by species pair into
        /// courbes.
        /// </summary>
        private bool secondPassGrid()
        {
            listePts = new List<Tuple<int, double, double>>();
            listeIndiceCourbes = new List<int>();
            switch (typeCalcul)
            {
                case TYPECALCUL.LnP_LnP:
                    for (int j = 0; j < NbY; j++)
                    {
                        for (int k = 0; k < NbX - 1; k++)
                        {
                            if (grid[j, k] != grid[j, k + 1] && grid[j, k] >= 0 && grid[j, k + 1] >= 0)
                            {
                                // Solved exactly, since in this case the boundary is linear in
                                // both axes.
                                Tuple<int, double, double> t = findXEquilibre_LogP_LogP(grid[j, k], grid[j, k + 1], MinY + j * stepY);
                                if (t != null)
                                {
                                    listePts.Add(t);
                                }
                            }
                        }
                    }
                    for (int l = 0; l < NbX; l++)
                    {
                        for (int k = 0; k < NbY - 1; k++)
                        {
                            if (grid[k, l] != grid[k + 1, l] && grid[k, l] >= 0 && grid[k + 1, l] >= 0)
                            {
                                Tuple<int, double, double> t = findYEquilibre_LogP_LogP(grid[k, l], grid[k + 1, l], MinX + l * stepX);
                                if (t != null)
                                {
                                    listePts.Add(t);
                                }
                            }
                        }
                    }
                    break;
                case TYPECALCUL.T_LnPsurP:
                    for (int j = 0; j < NbY; j++)
                    {
                        for (int k = 0; k < NbX - 1; k++)
                        {
                            if (grid[j, k] != grid[j, k + 1] && grid[j, k] >= 0 && grid[j, k + 1] >= 0)
                            {
                                // The x crossing is searched between the two nodes' x values,
                                // because T enters the energies non-linearly.
                                Tuple<int, double, double> t = findXEquilibre_T_LnPsurP(grid[j, k], grid[j, k + 1], MinY + j * stepY, MinX + k * stepX, MinX + (k + 1) * stepX);
                                if (t != null)
                                {
                                    listePts.Add(t);
                                }
                            }
                        }
                    }
                    for (int l = 0; l < NbX; l++)
                    {
                        for (int k = 0; k < NbY - 1; k++)
                        {
                            if (grid[k, l] != grid[k + 1, l] && grid[k, l] >= 0 && grid[k + 1, l] >= 0)
                            {
                                Tuple<int, double, double> t = findYEquilibre_T_LnPsurP(grid[k, l], grid[k + 1, l], MinX + l * stepX);
                                if (t != null)
                                {
                                    listePts.Add(t);
                                }
                            }
                        }
                    }
                    break;
                case TYPECALCUL.T_LnP:
                    for (int j = 0; j < NbY; j++)
                    {
                        for (int k = 0; k < NbX - 1; k++)
                        {
                            if (grid[j, k] != grid[j, k + 1] && grid[j, k] >= 0 && grid[j, k + 1] >= 0)
                            {
                                Tuple<int, double, double> t = findXEquilibre_T_LnP(grid[j, k], grid[j, k + 1], MinY + j * stepY, MinX + k * stepX, MinX + (k + 1) * stepX);
                                if (t != null)
                                {
                                    listePts.Add(t);
                                }
                            }
                        }
                    }
                    for (int l = 0; l < NbX; l++)
                    {
                        for (int k = 0; k < NbY - 1; k++)
                        {
                            if (grid[k, l] != grid[k + 1, l] && grid[k, l] >= 0 && grid[k + 1, l] >= 0)
                            {
                                Tuple<int, double, double> t = findYEquilibre_T_LnP(grid[k, l], grid[k + 1, l], MinX + l * stepX);
                                if (t != null)
                                {
                                    listePts.Add(t);
                                }
                            }
                        }
                    }
                    break;
            }
            courbes = new List<PointCollection>();
            // Points keep their discovery order, row scan first and then column scan; complete_T
            // sorts them later.
            foreach (int idxCourbe in listeIndiceCourbes)
            {
                PointCollection points = new PointCollection();
                foreach (Tuple<int, double, double> pt in listePts)
                {
                    if (pt.Item1 == idxCourbe)
                    {
                        points.Add(new Point(pt.Item2, pt.Item3));
                    }
                }
                courbes.Add(points);
            }
            return true;
        }
        /// <summary>
        /// A cell whose four corners show exactly three distinct values holds a triple point where
        /// three domains meet. Cells with two or four values, or with a -1 node (no data), are ignored.
        /// </summary>
        private bool thirdPassGrid()
        {
            // Cleared for each system, like listePts.
            pointsTriples = new List<Tuple<int, int, int, double, double>>();
            switch (typeCalcul)
            {
                // LnP_LnP: the potentials are linear in both axes, so the two equations below meet
                // at an exact point.
                case TYPECALCUL.LnP_LnP:
                    for (int j = 0; j < NbY - 1; j++)
                    {
                        for (int k = 0; k < NbX - 1; k++)
                        {
                            // Corner values of the cell spanning rows j, j+1 and columns k, k+1,
                            // kept once each in the order lower-left, lower-right, upper-left,
                            // upper-right.
                            List<int> listIndex = new List<int>();
                            if (!listIndex.Contains(grid[j, k]))
                            {
                                listIndex.Add(grid[j, k]);
                            }
                            if (!listIndex.Contains(grid[j, k + 1]))
                            {
                                listIndex.Add(grid[j, k + 1]);
                            }
                            if (!listIndex.Contains(grid[j + 1, k]))
                            {
                                listIndex.Add(grid[j + 1, k]);
                            }
                            if (!listIndex.Contains(grid[j + 1, k + 1]))
                            {
                                listIndex.Add(grid[j + 1, k + 1]);
                            }
                            // The triple point is where species a equals b and a equals c, each
                            // equation of the form (nu1a - nu1b)·x + (nu2a - nu2b)·y = Gb - Ga,
                            // with G = mu0 + nu1·mu0_abs + nu2·mu0_ord. The solution is x and y
                            // directly.
                            if (listIndex.Count == 3)
                            {
                                // on calcule => 2 x 2
                                Matrix A = new Matrix(2, 2);
                                A[0, 0] = nu[1, listIndex[0]] - nu[1, listIndex[1]];
                                A[0, 1] = nu[2, listIndex[0]] - nu[2, listIndex[1]];
                                A[1, 0] = nu[1, listIndex[0]] - nu[1, listIndex[2]];
                                A[1, 1] = nu[2, listIndex[0]] - nu[2, listIndex[2]];
                                // The matrix is singular when the two boundaries are parallel; no
                                // point is then stored for this cell.
                                if (A.Determinant() != 0.0)
                                {
                                    Matrix B = new Matrix(2, 1);
                                    B[0, 0] = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * mu0_abs + nu[2, listIndex[1]] * mu0_ord - (mu0[listIndex[0], 0] + nu[1, listIndex[0]] * mu0_abs + nu[2, listIndex[0]] * mu0_ord);
                                    B[1, 0] = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * mu0_abs + nu[2, listIndex[2]] * mu0_ord - (mu0[listIndex[0], 0] + nu[1, listIndex[0]] * mu0_abs + nu[2, listIndex[0]] * mu0_ord);
                                    Matrix result = A.Inverse() * B;
                                    pointsTriples.Add(new Tuple<int, int, int, double, double>(listIndex[0], listIndex[1], listIndex[2], result[0, 0], result[1, 0]));
                                }
                            }
                        }
                    }
                    break;
                case TYPECALCUL.T_LnPsurP:
                    for (int j = 0; j < NbY - 1; j++)
                    {
                        for (int k = 0; k < NbX - 1; k++)
                        {
                            List<int> listIndex = new List<int>();
                            if (!listIndex.Contains(grid[j, k]))
                            {
                                listIndex.Add(grid[j, k]);
                            }
                            if (!listIndex.Contains(grid[j, k + 1]))
                            {
                                listIndex.Add(grid[j, k + 1]);
                            }
                            if (!listIndex.Contains(grid[j + 1, k]))
                            {
                                listIndex.Add(grid[j + 1, k]);
                            }
                            if (!listIndex.Contains(grid[j + 1, k + 1]))
                            {
                                listIndex.Add(grid[j + 1, k + 1]);
                            }
                            // On temperature axes the potentials are not linear in x. They are
                            // evaluated at the four corners and treated as linear within the cell,
                            // and the unknowns are the fractions u and v of the cell's width and
                            // height.
                            if (listIndex.Count == 3 && !listIndex.Contains(-1))
                            {
                                // on calcule => 2 x 2
                                double x0 = flagInverseT ? 1000.0 / (MinX + k * stepX) : MinX + k * stepX;
                                // x0 and x1 are temperatures, inverted in the 1000/T case, because
                                // recalculT takes temperatures.
                                double x1 = flagInverseT ? 1000.0 / (MinX + (k + 1) * stepX) : MinX + (k + 1) * stepX;
                                double y0 = MinY + j * stepY;
                                double y1 = MinY + (j + 1) * stepY;
                                // Pour x0
                                recalculT(x0);
                                // In valAB, A is the position in listIndex and B the y row (0 for
                                // y0, 1 for y1); the versions ending in p hold the same values at
                                // x1.
                                double val00 = mu0[listIndex[0], 0] + nu[1, listIndex[0]] * (mu0_abs - mu0_ord + RT * y0);
                                double val01 = mu0[listIndex[0], 0] + nu[1, listIndex[0]] * (mu0_abs - mu0_ord + RT * y1);
                                double val10 = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * ((mu0_abs) - (mu0_ord) + RT * y0);
                                double val11 = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * ((mu0_abs) - (mu0_ord) + RT * y1);
                                double val20 = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * (mu0_abs - mu0_ord + RT * y0);
                                double val21 = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * (mu0_abs - mu0_ord + RT * y1);
                                // Pour x1
                                recalculT(x1);
                                double val00p = mu0[listIndex[0], 0] + nu[1, listIndex[0]] * ((mu0_abs) - (mu0_ord) + RT * y0);
                                double val01p = mu0[listIndex[0], 0] + nu[1, listIndex[0]] * ((mu0_abs) - (mu0_ord) + RT * y1);
                                double val10p = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * ((mu0_abs) - (mu0_ord) + RT * y0);
                                double val11p = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * ((mu0_abs) - (mu0_ord) + RT * y1);
                                double val20p = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * ((mu0_abs) - (mu0_ord) + RT * y0);
                                double val21p = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * ((mu0_abs) - (mu0_ord) + RT * y1);
                                // dxA0 is species A's change across the cell in x, averaged over
                                // the two rows; dxA1 is its change across the cell in y, averaged
                                // over the two columns.
                                double dx00 = (val00p - val00 + val01p - val01) / 2.0;
                                double dx01 = (val01 - val00 + (val01p - val00p)) / 2.0;
                                double dx10 = (val10p - val10 + val11p - val11) / 2.0;
                                double dx11 = (val11 - val10 + (val11p - val10p)) / 2.0;
                                double dx20 = (val20p - val20 + val21p - val21) / 2.0;
                                double dx21 = (val21 - val20 + (val21p - val20p)) / 2.0;
                                // The rows state equal potentials of species 0 and 1, and of
                                // species 0 and 2: (dx00 - dx10)·u + (dx01 - dx11)·v = val10 -
                                // val00, and likewise with species 2. Example: dU = [[2, 0], [0,
                                // 4]] with c = (1, 2) gives u = v = 0.5, the cell centre.
                                Matrix dU = new Matrix(2, 2);
                                dU[0, 0] = dx00 - dx10;
                                dU[0, 1] = dx01 - dx11;
                                dU[1, 0] = dx00 - dx20;
                                dU[1, 1] = dx01 - dx21;
                                if (dU.Determinant() == 0.0)
                                {
                                    continue;
                                }
                                Matrix c = new Matrix(2, 1);
                                c[0, 0] = val10 - val00;
                                c[1, 0] = val20 - val00;
                                Matrix result = dU.Inverse() * c;
                                // The fractions are scaled by the steps and added to the cell's
                                // lower-left node in axis units; 1000.0 / x0 turns x0 back into a
                                // 1000/T value. T is left at x1 after each cell.
                                pointsTriples.Add(new Tuple<int, int, int, double, double>(listIndex[0], listIndex[1], listIndex[2], (flagInverseT ? 1000.0 / x0 : x0) + result[0, 0] * stepX, y0 + result[1, 0] * stepY));
                            }
                        }
                    }
                    break;
                case TYPECALCUL.T_LnP:
                    for (int j = 0; j < NbY - 1; j++)
                    {
                        for (int k = 0; k < NbX - 1; k++)
                        {
                            List<int> listIndex = new List<int>();
                            if (!listIndex.Contains(grid[j, k]))
                            {
                                listIndex.Add(grid[j, k]);
                            }
                            if (!listIndex.Contains(grid[j, k + 1]))
                            {
                                listIndex.Add(grid[j, k + 1]);
                            }
                            if (!listIndex.Contains(grid[j + 1, k]))
                            {
                                listIndex.Add(grid[j + 1, k]);
                            }
                            if (!listIndex.Contains(grid[j + 1, k + 1]))
                            {
                                listIndex.Add(grid[j + 1, k + 1]);
                            }
                            // Same method as the T_LnPsurP case, with the gas potential mu0_abs +
                            // 1000·y in place of the ratio term.
                            if (listIndex.Count == 3 && !listIndex.Contains(-1))
                            {
                                // on calcule => 2 x 2
                                double x0 = flagInverseT ? 1000.0 / (MinX + k * stepX) : MinX + k * stepX;
                                double x1 = flagInverseT ? 1000.0 / (MinX + (k + 1) * stepX) : MinX + (k + 1) * stepX;
                                double y0 = MinY + j * stepY;
                                double y1 = MinY + (j + 1) * stepY;
                                // Pour x0
                                recalculT(x0);
                                // The Y value is multiplied by 1000 before it is added to mu0_abs,
                                // so y is read at a thousandth of mu0's scale.
                                double val00 = mu0[listIndex[0], 0] + nu[1, listIndex[0]] * (mu0_abs + 1000.0 * y0);
                                double val01 = mu0[listIndex[0], 0] + nu[1, listIndex[0]] * (mu0_abs + 1000.0 * y1);
                                double val10 = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * ((mu0_abs + 1000.0 * y0));
                                double val11 = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * ((mu0_abs + 1000.0 * y1));
                                double val20 = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * (mu0_abs + 1000.0 * y0);
                                double val21 = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * (mu0_abs + 1000.0 * y1);
                                // Pour x1
                                recalculT(x1);
                                double val00p = mu0[listIndex[0], 0] + nu[1, listIndex[0]] * ((mu0_abs + 1000.0 * y0));
                                double val01p = mu0[listIndex[0], 0] + nu[1, listIndex[0]] * ((mu0_abs + 1000.0 * y1));
                                double val10p = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * ((mu0_abs) + 1000.0 * y0);
                                double val11p = mu0[listIndex[1], 0] + nu[1, listIndex[1]] * ((mu0_abs + 1000.0 * y1));
                                double val20p = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * ((mu0_abs + 1000.0 * y0));
                                double val21p = mu0[listIndex[2], 0] + nu[1, listIndex[2]] * ((mu0_abs) + 1000.0 * y1);
                                double dx00 = (val00p - val00 + val01p - val01) / 2.0;
                                double dx01 = (val01 - val00 + (val01p - val00p)) / 2.0;
                                double dx10 = (val10p - val10 + val11p - val11) / 2.0;
                                double dx11 = (val11 - val10 + (val11p - val10p)) / 2.0;
                                double dx20 = (val20p - val20 + val21p - val21) / 2.0;
                                double dx21 = (val21 - val20 + (val21p - val20p)) / 2.0;
                                Matrix dU = new Matrix(2, 2);
                                dU[0, 0] = dx00 - dx10;
                                dU[0, 1] = dx01 - dx11;
                                dU[1, 0] = dx00 - dx20;
                                dU[1, 1] = dx01 - dx21;
                                if (dU.Determinant() == 0.0)
                                {
                                    continue;
                                }
                                Matrix c = new Matrix(2, 1);
                                c[0, 0] = val10 - val00;
                                c[1, 0] = val20 - val00;
                                Matrix result = dU.Inverse() * c;
                                pointsTriples.Add(new Tuple<int, int, int, double, double>(listIndex[0], listIndex[1], listIndex[2], (flagInverseT ? 1000.0 / x0 : x0) + result[0, 0] * stepX, y0 + result[1, 0] * stepY));
                            }
                        }
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Dispatches to the curve and label builder for the current case.
        /// </summary>
        private bool complete()
        {
            bool flag = false;
            switch (typeCalcul)
            {
                case TYPECALCUL.T_LnP:
                case TYPECALCUL.T_LnPsurP:
                    flag = complete_T();
                    break;
                case TYPECALCUL.LnP_LnP:
                    flag = complete_isoT();
                    break;
            }
            return flag;
        }
        /// <summary>
        /// Returns a point's X, for use as a sort key.
        /// </summary>
        private double TriPoint(Point pt)
        {
            return pt.X;
        }
        /// <summary>
        /// Builds one series per species pair from the pair's boundary points plus every triple
        /// point that involves the pair, sorted so the line runs in x order. It then places one
        /// label per species at the mean position of its grid nodes.
        /// </summary>
        public bool complete_T()
        {
            int count1 = 0;
            foreach (PointCollection points in courbes)
            {
                int idxCourbe = listeIndiceCourbes[count1++];
                foreach (Tuple<int, int, int, double, double> pt in pointsTriples)
                {
                    // These are the three pair keys of a triple point, built with the same min +
                    // 100·max rule as the curves. Species 0, 2 and 5 give 200, 500 and 502.
                    int ind1 = Math.Min(pt.Item1, pt.Item2) + 100 * Math.Max(pt.Item1, pt.Item2);
                    int ind2 = Math.Min(pt.Item1, pt.Item3) + 100 * Math.Max(pt.Item1, pt.Item3);
                    int ind3 = Math.Min(pt.Item3, pt.Item2) + 100 * Math.Max(pt.Item3, pt.Item2);
                    if (idxCourbe == ind1 || idxCourbe == ind2 || idxCourbe == ind3)
                    {
                        points.Add(new Point(pt.Item4, pt.Item5));
                    }
                }
                // Sorted by X, with ties ordered by Y.
                PointCollection newPoints = new PointCollection(points.OrderBy(p => p.X).ThenBy(p => p.Y));
                goodCourbes.Add(new ADSerie(newPoints));
            }
            // A label goes at the mean column and row index of the species' nodes, turned into
            // axis values. Example: nodes at columns 10, 11, 12 and rows 4, 4, 5 give x = MinX +
            // 11·stepX and y = MinY + 4.33·stepY. A species that is never stable gets no label.
            for (int k = 0; k < thermoListe.Count(); k++)
            {
                double valeurMoyenneX = 0.0;
                double valeurMoyenneY = 0.0;
                int compt = 0;
                for (int ci = 0; ci < NbY; ci++)
                {
                    for (int cj = 0; cj < NbX; cj++)
                    {
                        if (grid[ci, cj] == k)
                        {
                            compt++;
                            valeurMoyenneX += cj;
                            valeurMoyenneY += ci;
                        }
                    }
                }
                if (compt > 0)
                {
                    valeurMoyenneX /= compt;
                    valeurMoyenneY /= compt;
                    resultats.Labels.Add(new ADLabel(MinX + valeurMoyenneX * stepX, MinY + valeurMoyenneY * stepY, thermoListe[k].Formule));
                }

            }
            return true;
        }
        /// <summary>
        /// Isothermal case: the boundaries are straight lines, so each series keeps only two
        /// points, p1 and p2. These come from the boundary points and the triple points on that
        /// pair and are drawn in red.
        /// </summary>
        private bool complete_isoT()
        {
            int count1 = 0;
            foreach (PointCollection points in courbes)
            {
                ADSerie serie = new ADSerie();
                serie.FlagColor = Colors.Red;
                // With fewer than two points, the missing ends start at (0, 0).
                Point p1 = points.Count >= 1 ? points[0] : new Point(0, 0);
                Point p2 = points.Count >= 2 ? points[1] : new Point(0, 0);
                for (int i = 2; i < points.Count(); i++)
                {
                    // Each further point goes to MathUtil.Extremites with p1 and p2 passed by
                    // reference; whatever p1 and p2 hold at the end become the series' end points.
                    MathUtil.Extremites(points[i], ref p1, ref p2);
                }
                // courbes and listeIndiceCourbes share indices, so count1 follows the loop.
                int idxCourbe = listeIndiceCourbes[count1++];
                foreach (Tuple<int, int, int, double, double> pp in pointsTriples)
                {
                    int ind1 = Math.Min(pp.Item1, pp.Item2) + 100 * Math.Max(pp.Item1, pp.Item2);
                    int ind2 = Math.Min(pp.Item1, pp.Item3) + 100 * Math.Max(pp.Item1, pp.Item3);
                    int ind3 = Math.Min(pp.Item3, pp.Item2) + 100 * Math.Max(pp.Item3, pp.Item2);
                    if (idxCourbe == ind1 || idxCourbe == ind2 || idxCourbe == ind3)
                    {
                        MathUtil.Extremites(new Point(pp.Item4, pp.Item5), ref p1, ref p2);
                    }

                }
                serie.Add(p1.X, p1.Y);
                serie.Add(p2.X, p2.Y);
                goodCourbes.Add(serie);
            }
            // Labels are placed as in complete_T.
            for (int k = 0; k < thermoListe.Count(); k++)
            {
                double valeurMoyenneX = 0.0;
                double valeurMoyenneY = 0.0;
                int compt = 0;
                for (int ci = 0; ci < NbY; ci++)
                {
                    for (int cj = 0; cj < NbX; cj++)
                    {
                        if (grid[ci, cj] == k)
                        {
                            compt++;
                            valeurMoyenneX += cj;
                            valeurMoyenneY += ci;
                        }
                    }
                }
                if (compt > 0)
                {
                    valeurMoyenneX /= compt;
                    valeurMoyenneY /= compt;
                    resultats.Labels.Add(new ADLabel(MinX + valeurMoyenneX * stepX, MinY + valeurMoyenneY * stepY, thermoListe[k].Formule));
                }

            }
            return true;
        }
        /// <summary>
        /// Boundary on one row. Equating the two species' values at fixed y gives (nu1b - nu1a)(x +
        /// mu0_abs) = mu0a - mu0b + (nu2a - nu2b)(y + mu0_ord). With equal X-gas amounts the
        /// difference does not depend on x, so no point is returned.
        /// </summary>
        private Tuple<int, double, double> findXEquilibre_LogP_LogP(int esp1, int esp2, double y)
        {
            if (nu[1, esp2] == nu[1, esp1])
            {
                return null;
            }
            double x = -mu0_abs + (mu0[esp1, 0] - mu0[esp2, 0] + (nu[2, esp1] - nu[2, esp2]) * (y + mu0_ord)) / (nu[1, esp2] - nu[1, esp1]);
            // Pair key: species 2 and 5 give 502 in either order. Keys stay distinct while species
            // indices are below 100.
            int idx = Math.Min(esp1, esp2) + 100 * Math.Max(esp1, esp2);
            // A key is registered on first use, and that order fixes the order of courbes.
            if (!listeIndiceCourbes.Contains(idx))
            {
                listeIndiceCourbes.Add(idx);
            }
            return new Tuple<int, double, double>(idx, x, y);
        }
        /// <summary>
        /// Same solve along a column, finding y at fixed x from the Y-gas amounts in row 2.
        /// </summary>
        private Tuple<int, double, double> findYEquilibre_LogP_LogP(int esp1, int esp2, double x)
        {
            if (nu[2, esp2] == nu[2, esp1])
            {
                return null;
            }
            double y = -mu0_ord + (mu0[esp1, 0] - mu0[esp2, 0] + (nu[1, esp1] - nu[1, esp2]) * (x + mu0_abs)) / (nu[2, esp2] - nu[2, esp1]);
            int idx = Math.Min(esp1, esp2) + 100 * Math.Max(esp1, esp2);
            if (!listeIndiceCourbes.Contains(idx))
            {
                listeIndiceCourbes.Add(idx);
            }
            return new Tuple<int, double, double>(idx, x, y);
        }
        /// <summary>
        /// Finds x between xmin and xmax where both species have the same value at fixed y, by
        /// false position. Each step takes the root of the chord through (xmin, fmin) and (xmax,
        /// fmax) and keeps the side whose ends still differ in sign. Every evaluation goes through
        /// recalculT, so T is left at the last x tried.
        /// </summary>
        private Tuple<int, double, double> findXEquilibre_T_LnPsurP(int esp1, int esp2, double y, double xmin, double xmax)
        {
            recalculT((flagInverseT ? 1000.0 / xmin : xmin));
            double v1min = mu0[esp1, 0] + nu[1, esp1] * (mu0_abs - mu0_ord + RT * y);
            double v2min = mu0[esp2, 0] + nu[1, esp2] * (mu0_abs - mu0_ord + RT * y);
            double fmin = v2min - v1min;
            recalculT((flagInverseT ? 1000.0 / xmax : xmax));
            double v1max = mu0[esp1, 0] + nu[1, esp1] * (mu0_abs - mu0_ord + RT * y);
            double v2max = mu0[esp2, 0] + nu[1, esp2] * (mu0_abs - mu0_ord + RT * y);
            double fmax = v2max - v1max;
            // The search stops once the bracket narrows to a twentieth of the starting node
            // spacing.
            double epsilon = Math.Abs((xmax - xmin) / 20.0);
            double x = 0;

            // With no sign change between the ends, the loop does not run and x keeps 0, which
            // MathUtil.Entre then tests against the bracket.
            while (xmax - xmin > epsilon && fmin * fmax < 0)
            {
                // (v2min - v1min)/(v1max - v2max - v1min + v2min) equals fmin/(fmin - fmax).
                // Example: fmin = -2 and fmax = 6 place x a quarter of the way from xmin.
                x = xmin + (xmax - xmin) * (v2min - v1min) / (v1max - v2max - v1min + v2min);
                recalculT((flagInverseT ? 1000.0 / x : x));
                double v1 = mu0[esp1, 0] + nu[1, esp1] * (mu0_abs - mu0_ord + RT * y);
                double v2 = mu0[esp2, 0] + nu[1, esp2] * (mu0_abs - mu0_ord + RT * y);
                double f = v2 - v1;
                if (f * fmin > 0)
                {
                    xmin = x;
                    fmin = f;
                }
                else
                {
                    xmax = x;
                    fmax = f;
                }
            }
            // A point is kept only if MathUtil.Entre accepts x against the final bracket;
            // otherwise null is returned and the pair gets no point here.
            if (!MathUtil.Entre(x, xmin, xmax))
            {
                return null;
            }
            int idx = Math.Min(esp1, esp2) + 100 * Math.Max(esp1, esp2);
            if (!listeIndiceCourbes.Contains(idx))
            {
                listeIndiceCourbes.Add(idx);
            }
            return new Tuple<int, double, double>(idx, x, y);
        }
        /// <summary>
        /// Boundary along a column at temperature x. Equating mu0a + nu1a·D with mu0b + nu1b·D,
        /// where D = mu0_abs - mu0_ord + RT·y, gives D; y then follows by taking away the constant
        /// part and dividing by RT.
        /// </summary>
        private Tuple<int, double, double> findYEquilibre_T_LnPsurP(int esp1, int esp2, double x)
        {
            recalculT((flagInverseT ? 1000.0 / x : x));
            if (nu[2, esp2] == nu[2, esp1])
            {
                return null;
            }
            double y = (mu0[esp1, 0] - mu0[esp2, 0] + (nu[1, esp1] - nu[1, esp2]) * (mu0_abs - mu0_ord)) / (nu[1, esp2] - nu[1, esp1]);
            y /= RT;
            int idx = Math.Min(esp1, esp2) + 100 * Math.Max(esp1, esp2);
            if (!listeIndiceCourbes.Contains(idx))
            {
                listeIndiceCourbes.Add(idx);
            }
            return new Tuple<int, double, double>(idx, x, y);
        }
        /// <summary>
        /// Same false-position search as findXEquilibre_T_LnPsurP, with the gas term mu0_abs +
        /// 1000·y. Here v2min and v2max already hold species b minus species a.
        /// </summary>
        private Tuple<int, double, double> findXEquilibre_T_LnP(int esp1, int esp2, double y, double xmin, double xmax)
        {
            recalculT((flagInverseT ? 1000.0 / xmin : xmin));
            double v1min = mu0[esp1, 0] + nu[1, esp1] * ((mu0_abs) + 1000.0 * y);
            double v2min = mu0[esp2, 0] + nu[1, esp2] * ((mu0_abs) + 1000.0 * y) - v1min;
            recalculT((flagInverseT ? 1000.0 / xmax : xmax));
            double v1max = mu0[esp1, 0] + nu[1, esp1] * ((mu0_abs) + 1000.0 * y);
            double v2max = mu0[esp2, 0] + nu[1, esp2] * ((mu0_abs) + 1000.0 * y) - v1max;
            // xPrec starts as NaN, which equals nothing, so the loop's x != xPrec test lets the
            // first step run.
            double x = 0.0, xPrec = double.NaN;
            double epsilon = Math.Abs((xmax - xmin) / 20.0);
            // When one end stays fixed the bracket may never come under epsilon, so the loop also
            // ends once x no longer moves.
            while (xmax - xmin > epsilon && v2min * v2max < 0 && x != xPrec)
            {
                xPrec = x;
                x = xmin + (xmax - xmin) * v2min / (v2min - v2max);
                recalculT((flagInverseT ? 1000.0 / x : x));
                double v1 = mu0[esp1, 0] + nu[1, esp1] * ((mu0_abs) + 1000.0 * y);
                double v2 = mu0[esp2, 0] + nu[1, esp2] * ((mu0_abs) + 1000.0 * y) - v1;
                if (v2 * v2min > 0)
                {
                    xmin = x;
                    v2min = v2;
                }
                else
                {
                    xmax = x;
                    v2max = v2;
                }
            }
            if (!MathUtil.Entre(x, xmin, xmax))
            {
                return null;
            }
            int idx = Math.Min(esp1, esp2) + 100 * Math.Max(esp1, esp2);
            if (!listeIndiceCourbes.Contains(idx))
            {
                listeIndiceCourbes.Add(idx);
            }
            return new Tuple<int, double, double>(idx, x, y);
        }
        /// <summary>
        /// Exact along a column: (nu1b - nu1a)(mu0_abs + 1000·y) = mu0a - mu0b. Example with
        /// thermoListe Fe, FeO and gas O2: Fe has nu1 = 0 and mu0 = 0, and FeO has nu1 = -0.5 and
        /// mu0 = m. This gives y = (2m - mu0_abs)/1000 in either order of the pair.
        /// </summary>
        private Tuple<int, double, double> findYEquilibre_T_LnP(int esp1, int esp2, double x)
        {
            recalculT((flagInverseT ? 1000.0 / x : x));
            double y = (mu0[esp1, 0] - mu0[esp2, 0] + (nu[1, esp1] - nu[1, esp2]) * mu0_abs) / (nu[1, esp2] - nu[1, esp1]);
            y /= 1000.0;
            int idx = Math.Min(esp1, esp2) + 100 * Math.Max(esp1, esp2);
            if (!listeIndiceCourbes.Contains(idx))
            {
                listeIndiceCourbes.Add(idx);
            }
            return new Tuple<int, double, double>(idx, x, y);
        }
        /// <summary>
        /// Most stable species at (x, y) in the isothermal case: the smallest mu0 + nu1·(x +
        /// mu0_abs) + nu2·(y + mu0_ord), all in log10 units. Species without data at T are skipped,
        /// and -1 is returned when none qualifies. The start value 1e10 lets any lower value win.
        /// </summary>
        private int especeStable_LogP_LogP(double x, double y)
        {
            int idx = -1;
            double deltaFG0min = 1.0e10;
            for (int i = 0; i < thermoListe.Count(); i++)
            {
                if (thermoListe[i].PossedeDataFor(T))
                {
                    double dval = mu0[i, 0] + nu[1, i] * (x + mu0_abs) + nu[2, i] * (y + mu0_ord);
                    // The comparison is strict, so a tie keeps the lower index.
                    if (dval < deltaFG0min)
                    {
                        idx = i;
                        deltaFG0min = dval;
                    }
                }
            }
            return idx;
        }
        /// <summary>
        /// Same rule with the ratio term: the first gas counted against the second, mu0_abs -
        /// mu0_ord + RT·y, weighted by the species' amount of the first gas.
        /// </summary>
        private int especeStable_T_LnPsurP(double y)
        {
            int idx = -1;
            double deltaFG0min = 1.0e10;
            for (int i = 0; i < thermoListe.Count(); i++)
            {
                if (thermoListe[i].PossedeDataFor(T))
                {
                    double dval = (mu0[i, 0] + nu[1, i] * ((mu0_abs) - (mu0_ord) + RT * y));
                    if (dval < deltaFG0min)
                    {
                        idx = i;
                        deltaFG0min = dval;
                    }
                }
            }
            return idx;
        }
        /// <summary>
        /// Same rule with the gas potential mu0_abs + 1000·y.
        /// </summary>
        private int especeStable_T_LnP(double y)
        {
            int idx = -1;
            double deltaFG0min = 1.0e10;
            for (int i = 0; i < thermoListe.Count(); i++)
            {
                if (thermoListe[i].PossedeDataFor(T))
                {
                    double dval = (mu0[i, 0] + nu[1, i] * (mu0_abs + 1000.0 * y));
                    if (dval < deltaFG0min)
                    {
                        idx = i;
                        deltaFG0min = dval;
                    }
                }
            }
            return idx;
        }
        /// <summary>
        /// Writes the object as XML, replacing any existing file; Reference and Especes describe
        /// the lists only if PrepareToSave ran first. IO errors and serialization errors, which
        /// XmlSerializer reports as InvalidOperationException, become (false, message). Other
        /// exception types propagate.
        /// </summary>
        public static Tuple<bool, string> Save(StabilityDiagram stabilityDiagram, string fileName)
        {
            bool ok = true;
            string errMsg = "";
            try
            {
                XmlSerializer formatter = new XmlSerializer(typeof(StabilityDiagram));
                using (Stream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    formatter.Serialize(fs, stabilityDiagram);
                }
            }
            catch (IOException e)
            {
                ok = false;
                errMsg = e.ToString();

            }
            catch (InvalidOperationException e2)
            {
                ok = false;
                errMsg = e2.ToString();
            }
            return new Tuple<bool, string>(ok, errMsg);
        }
        /// <summary>
        /// Reads a diagram written by Save; ThermoListes must still be rebuilt with CompleteLoad.
        /// Returns (null, message) on IO, deserialization or null-argument errors. Other exception
        /// types propagate.
        /// </summary>
        public static Tuple<StabilityDiagram, string> Load(string fileName)
        {
            StabilityDiagram stabilityDiagram = null;
            string errMsg = "";
            try
            {
                XmlSerializer formatter = new XmlSerializer(typeof(StabilityDiagram));
                using (Stream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are refused and no resolver is set, so the reader does not fetch
                    // external references named in the file.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(fs, settings))
                    {
                        stabilityDiagram = (StabilityDiagram)formatter.Deserialize(reader);
                    }
                }
            }
            catch (IOException e)
            {
                stabilityDiagram = null;
                errMsg = e.ToString();
            }
            catch (InvalidOperationException e2)
            {
                stabilityDiagram = null;
                errMsg = e2.ToString();
            }
            catch (ArgumentNullException e3)
            {
                stabilityDiagram = null;
                errMsg = e3.ToString();
            }
            return new Tuple<StabilityDiagram, string>(stabilityDiagram, errMsg);
        }
    }
}
