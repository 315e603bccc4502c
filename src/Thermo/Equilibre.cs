/*
 * Models a thermodynamic equilibrium exercise around a Reaction and saves it as XML through
 * IXmlSerializable. Before writing, PrepareToSave flattens the reaction into three strings:
 * Contenu holds the balance equation, DataImposed holds temperature and pressure or volume, and
 * QuantitesStr holds initial amounts. After reading, CompleteLoad recompiles the equation and
 * parses those strings back, so it must run after every element has been read. Simuler and
 * SimulerFonction sample a quantity over an X range and fill Resultats with series. The GrandeurX,
 * GrandeurY and GrandeurYY descriptors record the axes that the last call plotted.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Classification;
using DataBase;
using JalteNex;
using Simulation;


namespace Thermo
{
    /// <summary>
    /// Selects how a stoichiometric coefficient is fixed; it is stored through
    /// SetCoeffStoechioImpose and read back through GetCoeffStoechioImpose.
    /// </summary>
    public enum COEFF { IMPOSE = 0, INITIAL = 1, SPECIFIE = 2, CONTENU = 3 };
    public class Equilibre : ExerciceSimulation, IXmlSerializable
    {
        /// <summary>
        /// Together with the next two fields, read and written only through SetCoeffStoechioImpose
        /// and GetCoeffStoechioImpose; Effacer resets them to IMPOSE, 0 and -1.
        /// </summary>
        private COEFF FlagCoeffStoechio;
        private int IndiceEspeceCoeffImpose;
        private int CoeffStoechioImpose;
        //------------------------------
        Tuple<GRANDEUR, TRAITEMENT, string, double, double> grandeurX;
        /// <summary>
        /// Y axis descriptor holding quantity, treatment and label; grandeurYY has the same shape
        /// and describes the secondary axis filled when a simulation targets an axis other than
        /// FLAG_AXE.Y.
        /// </summary>
        Tuple<GRANDEUR, TRAITEMENT, string> grandeurY;
        Tuple<GRANDEUR, TRAITEMENT, string> grandeurYY;

        //------------------------------
        #region Properties
        public Reaction Reaction { get; set; }
        public int Grandeur { get; set; }
        public string Contenu { get; set; }
        public string QuantitesStr { get; set; }
        public int Affichage { get; set; }
        public bool GoodInitialisation { get; set; }
        //-------------------------------------
        #endregion
        //-------------------------------------
        #region Constructors
        public Equilibre() : base()
        {
            Effacer();
        }
        public Equilibre(Equilibre other) : base(other)
        {
            Reaction = new Reaction(other.Reaction);
            TypeSimulation = SIMULATION.EQUILIBRE;
            GoodInitialisation = other.GoodInitialisation;
            FlagCoeffStoechio = other.FlagCoeffStoechio;
            CoeffStoechioImpose = other.CoeffStoechioImpose;
            Grandeur = other.Grandeur;
            Contenu = other.Contenu;
            QuantitesStr = other.QuantitesStr;
            Affichage = other.Affichage;
            GrandeurX = other.GrandeurX;
            GrandeurY = other.GrandeurY;
            GrandeurYY = other.GrandeurYY;
        }
        /// <summary>
        /// The base receives "AD" plus three empty strings; the axes default to ksi on X over 0 to
        /// 1 and ksi on Y, with no secondary axis (GRANDEUR.RIEN).
        /// </summary>
        public Equilibre(string titre, string dossier, int type, string contenu, int affichage) : base(titre, dossier, "AD", "", "", "")
        {
            Grandeur = type;
            Contenu = contenu;
            Affichage = affichage;
            GoodInitialisation = false;
            //-------------------------------
            Reaction = new Reaction();
            FlagCoeffStoechio = COEFF.IMPOSE;
            IndiceEspeceCoeffImpose = 0;
            CoeffStoechioImpose = -1;
            TypeSimulation = SIMULATION.EQUILIBRE;
            GoodInitialisation = false;

            //--------------------------------
            GrandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>(GRANDEUR.KSI, TRAITEMENT.AUCUN, "ksi", 0.0, 1.0);
            GrandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.KSI, TRAITEMENT.AUCUN, "Ksi");
            GrandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.RIEN, TRAITEMENT.AUCUN, "");
        }
        /// <summary>
        /// Returns the object to the same state as a freshly constructed instance: an empty
        /// Reaction, coefficient settings IMPOSE/0/-1 and default axes; base.Effacer runs first so
        /// these values are the last ones written.
        /// </summary>
        public override void Effacer()
        {
            base.Effacer();
            Reaction = new Reaction();
            FlagCoeffStoechio = COEFF.IMPOSE;
            IndiceEspeceCoeffImpose = 0;
            CoeffStoechioImpose = -1;
            TypeSimulation = SIMULATION.EQUILIBRE;
            GoodInitialisation = false;
            //--------------------------------
            GrandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>(GRANDEUR.KSI, TRAITEMENT.AUCUN, "ksi", 0.0, 1.0);
            GrandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.KSI, TRAITEMENT.AUCUN, "Ksi");
            GrandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.RIEN, TRAITEMENT.AUCUN, "");
        }
        /// <summary>
        /// Flattens the live Reaction into the three string properties written by WriteXml.
        /// Example: T0 = 298, FlagIsoP true and P0 = 1 give DataImposed "T=298#P=1", and species A
        /// with N0 2 and B with N0 0 give QuantitesStr "A=2#B=0". Numbers use the current culture's
        /// ToString, and CompleteLoad parses that same format. Always returns true.
        /// </summary>
        public override bool PrepareToSave()
        {
            bool res = true;
            Contenu = Reaction.EquationBilan;
            DataImposed = "";
            // Assigning here discards the empty string set just above; T always comes first,
            // followed by exactly one of P or V depending on FlagIsoP.
            DataImposed = "T=" + Reaction.T0.ToString();
            if (Reaction.FlagIsoP)
            {
                DataImposed += "#P=" + Reaction.P0.ToString();
            }
            else
            {
                DataImposed += "#V=" + Reaction.V0.ToString();
            }
            //-----------------------------------
            // compléter un string hors caractère spéciaux pour sauvegarder les
            // valeurs initiales des espèces
            QuantitesStr = "";
            foreach (EspeceReaction espR in Reaction)
            {
                // A '#' separator goes in front of every entry except the first, so the string has
                // no leading or trailing separator.
                QuantitesStr += (String.IsNullOrEmpty(QuantitesStr) ?
                                    "" : "#") + espR.Formule + "=" + espR.N0.ToString();
            }
            return res;
        }
        /// <summary>
        /// Rebuilds the Reaction from Contenu, then applies the saved conditions and initial
        /// amounts. It must run after DataImposed and QuantitesStr are set, and the equation must
        /// compile first because amounts are matched against the species it creates. If compilation
        /// fails, neither string is parsed and false is returned.
        /// </summary>
        public override bool CompleteLoad()
        {
            GoodInitialisation = Reaction.CompileEquationBilan(Contenu);
            if (GoodInitialisation)
            {
                if (!String.IsNullOrEmpty(DataImposed))
                {
                    // Each segment is "key=value". Keys other than T, P and V are ignored. A
                    // recognised key with no '=' leaves subname with one element, so reading
                    // subname[1] throws.
                    string[] endPart = DataImposed.Split('#');
                    foreach (string name in endPart)
                    {
                        string[] subname = name.Split('=');
                        switch (subname[0])
                        {
                            case "T":
                                // Periods are replaced with commas before Double.Parse with the
                                // current culture, so a value such as "298.15" is read as
                                // "298,15".
                                Reaction.T0 = Double.Parse(subname[1].Replace(".", ","));
                                break;
                            case "P":
                                // A P entry turns the reaction isobaric and a V entry turns it
                                // isochoric; if both appear, whichever comes later in the string
                                // decides FlagIsoP.
                                Reaction.FlagIsoP = true;
                                Reaction.P0 = Double.Parse(subname[1].Replace(".", ","));
                                break;
                            case "V":
                                Reaction.FlagIsoP = false;
                                Reaction.V0 = Double.Parse(subname[1].Replace(".", ","));
                                break;
                        }
                    }
                }
                if (!String.IsNullOrEmpty(QuantitesStr))
                {
                    string[] part = QuantitesStr.Split('#');
                    foreach (string nameN0 in part)
                    {
                        string[] quant = nameN0.Split('=');
                        // Every species whose Formule equals the key gets the amount. A key that
                        // matches no species is silently skipped, and species that are not listed
                        // keep the N0 that compilation gave them.
                        foreach (EspeceReaction espR in Reaction)
                        {
                            if (espR.Formule == quant[0])
                            {
                                espR.N0 = Double.Parse(quant[1].Replace(".", ","));
                            }
                        }
                    }
                }
            }
            return GoodInitialisation;
        }
        //-----------------------------------------
        public void SetCoeffStoechioImpose(
            COEFF flag = COEFF.IMPOSE, int espece = 0, int coeff = -1)
        {
            FlagCoeffStoechio = flag;
            IndiceEspeceCoeffImpose = espece;
            CoeffStoechioImpose = coeff;
        }
        public void GetCoeffStoechioImpose(
            out COEFF flag, out int espece, out int coeff)
        {
            flag = FlagCoeffStoechio;
            espece = IndiceEspeceCoeffImpose;
            coeff = CoeffStoechioImpose;
        }
        #endregion
        //-----------------------------------
        #region XY Proprerties
        public Tuple<GRANDEUR, TRAITEMENT, string, double, double> GrandeurX
        {
            get { return grandeurX; }
            // Copies the items into a new tuple instead of keeping the caller's reference; a null
            // value throws when its Item1 is read.
            set
            {
                grandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>
                    (value.Item1, value.Item2, value.Item3, value.Item4, value.Item5);
            }
        }
        public Tuple<GRANDEUR, TRAITEMENT, string> GrandeurY
        {
            get { return grandeurY; }
            set
            {
                grandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>
                    (value.Item1, value.Item2, value.Item3);
            }
        }
        public Tuple<GRANDEUR, TRAITEMENT, string> GrandeurYY
        {
            get { return grandeurYY; }
            set
            {
                grandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>
                    (value.Item1, value.Item2, value.Item3);
            }
        }
        #endregion
        //-------------------------------------
        #region Equilibre
        //-------------------------------------
        //-------------------------------------
        public bool IsHomogeneGaz(double T)
        {
            return this.Reaction.IsHomogeneGaz(T);
        }
        /// <summary>
        /// Sets the amount of inert gas on the reaction and always reports success.
        /// </summary>
        public bool SetEspeceNInerteGaz(double n)
        {
            Reaction.NInerteGaz = n;
            return true;
        }

        /// <summary>
        /// Forwards to Reaction.SetN0 and returns true whatever that call does with the index.
        /// </summary>
        public bool SetEspeceNInitial(int indice, double n)
        {
            this.Reaction.SetN0(indice, n);
            return true;
        }

        /// <summary>
        /// Samples grdrY against grdrX between minX and maxX and adds the series to Resultats on
        /// the requested axis. With reset, or with no previous results, a new ADResultats titled
        /// with the equation is created; otherwise only the requested axis is cleared, so a Y plot
        /// can keep its YY series and the reverse. The work runs on cloneReaction, built from
        /// Reaction through its copy constructor.
        /// </summary>
        public Tuple<bool, string> Simuler(
            bool reset,
            GRANDEUR grdrX, string especeXName, TRAITEMENT traitementX, double minX, double maxX,
            GRANDEUR grdrY, TRAITEMENT traitementY,
            FLAG_AXE axe)
        {
            bool bResult = true;
            Reaction cloneReaction = new Reaction(Reaction);
            if (reset || Resultats == null)
            { Resultats = new ADResultats(); Resultats.Titre = "Etude de l'équilibre : " + this.Reaction.EquationBilan; }
            else
            { Resultats.Effacer(axe); }
            // Only a call on the primary axis redefines X, so a later call on the secondary axis
            // reuses the X range that was already set.
            if (axe == FLAG_AXE.Y)
            {
                GrandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>
                    (grdrX, traitementX, especeXName, minX, maxX);
                GrandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>
                    (grdrY, traitementY, "");


                Resultats.GrandeurX = new Tuple<GRANDEUR, string>(grandeurX.Item1, grandeurX.Item3);
                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(grandeurY.Item1, grandeurY.Item3);
            }
            else
            {
                GrandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>(grdrY, traitementY, "");
                Resultats.GrandeurYY = new Tuple<GRANDEUR, string>(grandeurYY.Item1, grandeurYY.Item3);
            }
            // Precision levels 1 to 10 map to 10 through 5000 sample intervals; any other level
            // keeps 100.
            int precision = 100;
            switch (Precision)
            {
                case 1: precision = 10;
                    break;
                case 2: precision = 25;
                    break;
                case 3: precision = 50;
                    break;
                case 4: precision = 75;
                    break;
                case 5: precision = 100;
                    break;
                case 6: precision = 250;
                    break;
                case 7: precision = 500;
                    break;
                case 8: precision = 1000;
                    break;
                case 9: precision = 2000;
                    break;
                case 10: precision = 5000;
                    break;
            }
            // Example: minX 300, maxX 800 and Precision 3 give 50 intervals and a step of 10.
            // Swapping min and max gives the same step because of Math.Abs.
            double increment = Math.Abs((maxX - minX) / precision);
            // Equal bounds give a zero step and return false with an empty message, but Resultats
            // has already been created or cleared above. This check also applies to the species
            // branch, which does not use the step.
            if (increment == 0.0) return new Tuple<bool, string>(false, "");
                // With species on X, the result is a per-species chart built directly into the
                // resultats field by ref. Any Y other than mole fraction or amount adds no data
                // but still sets the grid-only X axis.
                if (grdrX == GRANDEUR.ESPECE)
                {
                    if (grdrY == GRANDEUR.FRACTIONMOLAIRE)
                    {
                        cloneReaction.GetFractionMolairedeEspece(ref resultats);
                        // Mole fractions lie between 0 and 1, so the Y scale is fixed to that
                        // range.
                        Resultats.ImposeSurY(0.0, 1.0);
                    }
                    else if (grdrY == GRANDEUR.N)
                        cloneReaction.GetNdeEspece(ref resultats);

                    Resultats.GrandeurAxeX = GRANDEUR_AXE_X.ONLYGRIDUNITE;
                }
                else
                {
                    // Any other X quantity gets a sweep from GetYdeX with the computed step. Each
                    // returned series is tagged with the target axis so that a later Effacer(axe)
                    // removes exactly these series. A null list adds nothing and still returns
                    // success.
                    List<ADSerie> set = cloneReaction.GetYdeX(
                        grdrX, grdrY, especeXName, minX, maxX,
                        increment, traitementX, traitementY);
                    if (set != null)
                        foreach (ADSerie adsrie in set)
                        {
                            adsrie.FlagAxe = axe;
                            Resultats.Series.Add(adsrie);
                        }
                }
            return new Tuple<bool, string>(bResult, "");
        }
        /// <summary>
        /// Same flow as Simuler, but Y is a formula string. The axis is recorded as
        /// GRANDEUR.PERSO with linear treatment.
        /// </summary>
        public Tuple<bool, string> SimulerFonction(
            bool reset, FLAG_AXE axe,
            GRANDEUR grdrX, string especeXName, TRAITEMENT traitementX, double minX, double maxX,
            string fonction)
        {

            Reaction cloneReaction = new Reaction(Reaction);

            if (reset || Resultats == null)
            { Resultats = new ADResultats(); Resultats.Titre = "Etude de l'équilibre : " + this.Reaction.EquationBilan; }
            else
            { Resultats.Effacer(axe); }
            if (axe == FLAG_AXE.Y)
            {
                GrandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>
                    (grdrX, traitementX, "", minX, maxX);
                GrandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>
                    (GRANDEUR.PERSO, TRAITEMENT.AUCUN, fonction);

                Resultats.GrandeurX = new Tuple<GRANDEUR, string>(grandeurX.Item1, grandeurX.Item3);
                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(grandeurY.Item1, grandeurY.Item3);
            }
            else
            {
                GrandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.PERSO, TRAITEMENT.AUCUN, fonction);
                Resultats.GrandeurYY = new Tuple<GRANDEUR, string>(grandeurYY.Item1, grandeurYY.Item3);
            }
            // Precision is forced to 5 before the switch, so every call samples 100 intervals, and
            // the changed value remains on the object for later Simuler calls.
            int precision = 100;
            Precision = 5;
            switch (Precision)
            {
                case 1: precision = 10;
                    break;
                case 2: precision = 25;
                    break;
                case 3: precision = 50;
                    break;
                case 4: precision = 75;
                    break;
                case 5: precision = 100;
                    break;
                case 6: precision = 250;
                    break;
                case 7: precision = 500;
                    break;
                case 8: precision = 1000;
                    break;
                case 9: precision = 2000;
                    break;
                case 10: precision = 5000;
                    break;
            }
            double increment = Math.Abs((maxX - minX) / precision);
            if (increment == 0.0) return new Tuple<bool, string>(false, "");
            ADSerie set = null;
            // Only temperature and amount are handled as X; any other quantity leaves set null and
            // returns success with no series added. The temperature branch calls Reaction itself,
            // whereas the amount branch uses the clone.
            switch (grdrX)
            {
                case GRANDEUR.TEMPERATUREK:
                    set = Reaction.GetFonctiondeT(minX, maxX, increment,
                        traitementX, fonction);
                    break;
                case GRANDEUR.N:
                    set = cloneReaction.GetFonctiondeN(
                        especeXName, minX, maxX, increment, fonction);
                    break;
            }
            if (set != null)
                Resultats.Series.Add(set);
            return new Tuple<bool, string>(true, "");
        }
        /// <summary>
        /// The parameterless override computes nothing and always reports success; actual sampling
        /// goes through the overloads above.
        /// </summary>
        public override Tuple<bool, string> Simuler()
        {
            return new Tuple<bool, string>(true, "");
        }
        //-------------------
        public bool FromCollection(string contenu)
        {
            return CompileEquilibre(contenu);
        }
        public void ToCollection(out string contenu)
        {
            contenu = this.Reaction.EquationBilan;
        }
        public bool CompileEquilibre(string reactionStr)
        {
            return this.Reaction.CompileEquationBilan(reactionStr);
        }
        /// <summary>
        /// Builds a new Reaction from an equation string, looking up each species in ThermoDB.
        /// Reaction is replaced before any check, so a compile error leaves it empty, and an
        /// unknown formula leaves it holding only the species added before that one. In both cases
        /// EquationBilan stays unset.
        /// </summary>
        public void TraiteReaction(string reactionStr)
        {
            string contenu = reactionStr;
            Reaction = new Reaction();
            StringCollection especes = new StringCollection();
            List<double> nus = new List<double>();
            List<JalteNex.ETAT> Etats = new List<JalteNex.ETAT>();

            ERREUR_EQUATION_REACTION err = EquationDeReaction.CompileEquationReaction(
                reactionStr, out especes, out nus, out Etats);
            if (err != ERREUR_EQUATION_REACTION.aucune) return;

            for (int i = 0; i < especes.Count; i++)
            {
                DataThermo speciedata = ThermoDB.GetDataThermoByFormule(especes[i]);
                if (speciedata == null) return;
                else
                {
                    EspeceReaction especeReaction = new EspeceReaction(speciedata);
                    especeReaction.Nu = nus[i];
                    // Species with a negative coefficient start with the opposite amount and the
                    // others start at zero; for example, Nu -2 gives N0 2, and Nu 2 gives N0 0.
                    especeReaction.N0 = nus[i] < 0 ? -nus[i] : 0.0;
                    Reaction.Add(especeReaction);
                }
            }
            Reaction.EquationBilan = contenu;
        }
        //------------------------------------
        #region For the XML serialization
        public void WriteXml(XmlWriter writer)
        {
            // Runs first so that Contenu, DataImposed and QuantitesStr match the current Reaction.
            // Only these strings and the descriptive fields are written; Resultats and the axis
            // descriptors are not written.
            PrepareToSave();
            writer.WriteComment("Equilibre thermodynamique");

            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Version", Version.ToString());
            // Optional strings are skipped when null or empty, and ReadXml then leaves the
            // matching property at whatever value it already held.
            if (!String.IsNullOrEmpty(Info))
                writer.WriteElementString("Info", Info);
            if (!String.IsNullOrEmpty(EnonceExercice))
                writer.WriteElementString("EnonceExercice", EnonceExercice);
            if (!String.IsNullOrEmpty(ReponseExercice))
                writer.WriteElementString("ReponseExercice", ReponseExercice);
            if (!String.IsNullOrEmpty(Cache))
                writer.WriteElementString("Cache", Cache);
            //----------------------------------
            writer.WriteElementString("Grandeur", Grandeur.ToString());
            if (!String.IsNullOrEmpty(Contenu))
                writer.WriteElementString("Contenu", Contenu);
            writer.WriteElementString("Affichage", Affichage.ToString());
            if (!String.IsNullOrEmpty(DataImposed))
                writer.WriteElementString("DataImposed", DataImposed);
            if (!String.IsNullOrEmpty(QuantitesStr))
                writer.WriteElementString("QuantitesStr", QuantitesStr);
        }
        /// <summary>
        /// Scans every node to the end of the reader and assigns known element names from the text
        /// node that immediately follows. For an empty element the following node is not text, so
        /// the property keeps its current value. Version, Grandeur and Affichage go through
        /// Int32.Parse, which throws on non-numeric text. Unknown elements are skipped.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "Titre")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                Titre = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "Dossier")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                Dossier = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "Version")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                Version = Int32.Parse(reader.Value);
                            }
                        }
                    }
                    else if (reader.Name == "Info")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                Info = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "EnonceExercice")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                EnonceExercice = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "ReponseExercice")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                ReponseExercice = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "Cache")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                Cache = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "Grandeur")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                Grandeur = Int32.Parse(reader.Value);
                            }
                        }
                    }
                    else if (reader.Name == "Contenu")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                Contenu = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "Affichage")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                Affichage = Int32.Parse(reader.Value);
                            }
                        }
                    }
                    else if (reader.Name == "DataImposed")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                DataImposed = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "QuantitesStr")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                QuantitesStr = reader.Value;
                            }
                        }
                    }
                }
            }
            // Recompiles the equation and applies the conditions and amounts once all the strings
            // have been collected; its success flag ends up in GoodInitialisation.
            CompleteLoad();
        }
        public XmlSchema GetSchema()
        {
            // IXmlSerializable implementations return null here; this class provides no schema.
            return null;
        }
        #endregion
        //-------------------------------------
        public static Tuple<bool, string> Save(Equilibre equilibre, string fileName)
        {
            bool res = true;
            string message = "";
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Equilibre));
                using (System.IO.Stream stream =
                    new FileStream(fileName, System.IO.FileMode.Create,
                    System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    serializer.Serialize(stream, equilibre);
                }
            }
            catch (System.IO.IOException e)
            {
                res = false;
                message = e.ToString();
            }
            catch (System.InvalidOperationException exc)
            {
                res = false;
                message = exc.ToString();
            }
            return new Tuple<bool, string>(res, message);
        }
        /// <summary>
        /// Reads an exercise from fileName; the instance passes through ReadXml, so it is already
        /// recompiled when returned. On an I/O, serializer or null-argument failure, the tuple
        /// holds null and the exception text, and a successful load comes with an empty message.
        /// </summary>
        public static Tuple<Equilibre, string> Load(string fileName)
        {
            Equilibre loaded = null;
            string message = "";
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Equilibre));
                using (Stream stream =
                    new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    loaded = (Equilibre)serializer.Deserialize(stream);
                }
            }
            catch (System.IO.IOException e)
            {
                loaded = null;
                message = e.ToString();
            }
            catch (System.InvalidOperationException exc)
            {
                loaded = null;
                message = exc.ToString();
            }
            catch (System.ArgumentNullException exc1)
            {
                loaded = null;
                message = exc1.ToString();
            }
            return new Tuple<Equilibre, string>(loaded, message);
        }
        #endregion
        //-------------------------------------
    }
}
