/*
 * Models one chemical-equilibrium exercise: its species, reaction equations, initial amounts and
 * imposed T, P or V. It turns these into plotted series or bar charts. The setup lives as compact
 * text (DataImposed, EspecesStr, ReactionsStr, QuantitesStr), which CompleteLoad parses into
 * Especes, Reactions and Quantites and PrepareToSave writes back; ReadXml/WriteXml and the static
 * Load/Save move that text through XML. Simuler and SimulerFonction step an abscissa from min to
 * max, set T, P, V or one initial amount at each step, and call calculer, which feeds a Nasa
 * solver and copies final amounts into Quantites. The nasa object and lastUse persist between
 * calculer calls, so each sweep's first step must create the solver before later steps only update
 * it.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using JalteNex;
using Simulation;
using DotNumerics;
using DotNumerics.LinearAlgebra;
using CalcEngine;

// Gestion des équilibres dans une réaction chimique
namespace Thermo
{
    /// <summary>
    /// Holds one equilibrium setup in two forms: parsed lists (Especes, Reactions, Quantites) used
    /// for computing, and plain strings used for XML. CompleteLoad and PrepareToSave keep the two
    /// in step.
    /// </summary>
    public class Equilibres : ExerciceSimulation, IXmlSerializable
    {
        // type de la grandeur sur l'axe X
        // (4..5 Log, 50..51 inverse, ordre des premières grandeurs respecté)
        private Tuple<GRANDEUR, TRAITEMENT, string, double, double> grandeurX;

        // type de la grandeur surY
        private Tuple<GRANDEUR, TRAITEMENT, string> grandeurY;
        /// <summary>
        /// Second ordinate choice; it is only set when a sweep targets FLAG_AXE.YY, and the X
        /// choice made by an earlier Y sweep is kept alongside it.
        /// </summary>
        private Tuple<GRANDEUR, TRAITEMENT, string> grandeurYY;

        // liste des espèces de l'équilibre
        public StringCollection Especes;

        // liste des équations de réactions fournies par l'utilisateur
        public List<ReactionEntry> Reactions;

        // liste de tous les gaz acceptés dans l'état gazeux, au départ
        public List<QuantiteEspece> Quantites;

        // est-ce que l'affichage de Ksi est isolé ou cumulé ?
        // seulement pour l'équilibre de simple réaction
        public int Grandeur { get; set; }

        // equilibre à T imposé
        private bool isoT;

        // équilibre à P (et non V) imposé
        private bool isoP;

        // l'objet qui calcule les équilibres
        private Nasa nasa;

        // mémorise l'utilisation des espèces de fonction dans la dernière méthode de calcul
        private List<int> lastUse;


        // éléments en texte purs pour gestion XML
        public string EspecesStr { get; set; }
        /// <summary>
        /// Reactions separated by '$', each as "equation#K=value#H=value"; CompleteLoad parses it
        /// and PrepareToSave rebuilds it.
        /// </summary>
        public string ReactionsStr { get; set; }
        /// <summary>
        /// Entries separated by '#', each "species=n" or "species=min:max"; a range sets the
        /// starting amount N to the minimum.
        /// </summary>
        public string QuantitesStr { get; set; }

        // éléments graphique dédiés à l'affichage de l'équilibre en cours de calcul
        public int Affichage { get; set; }

        // indique si les plans SQL et paramètres des réactions ont été fournies
        public bool GoodInitialisation { get; set; }

        // ça va avec !
        public double T { get; set; }
        public double P { get; set; }
        public double V { get; set; }
        public double TMin { get; set; }
        public double PMin { get; set; }
        public double VMin { get; set; }
        public double TMax { get; set; }
        public double PMax { get; set; }
        public double VMax { get; set; }

        /// <summary>
        /// isoT alone stores the thermal condition; IsoH reads and writes the same field inverted.
        /// </summary>
        public bool IsoT { get {return isoT;}
                            set { isoT = value; }  }

        /// <summary>
        /// Setting IsoH to true clears IsoT, so the two can never both be true or both false.
        /// </summary>
        public bool IsoH { get { return !isoT; }
                           set {  isoT = !value; } }
        public bool IsoP { get {return isoP;}
                           set { isoP = value; }  }

        /// <summary>
        /// Mirror of IsoP on the shared isoP field: the system is either at fixed pressure or at
        /// fixed volume, never both.
        /// </summary>
        public bool IsoV { get { return !isoP; }
                           set { isoP = !value; } }

        


        // constructeurs bidon
        public Equilibres()
        {
            // Effacer fills every default, so a new instance starts with non-null lists and
            // default T, P and V.
            Effacer();
        }
        /// <summary>
        /// Copy constructor: scalars and strings are copied, Especes gets fresh string entries, and
        /// Reactions and Quantites get new lists.
        /// </summary>
        public Equilibres(Equilibres other) : base(other)
        {
            TypeSimulation = SIMULATION.EQUILIBRES;
            GoodInitialisation = other.GoodInitialisation;
            EspecesStr = other.EspecesStr;
            ReactionsStr = other.ReactionsStr;
            QuantitesStr = other.QuantitesStr;

            GrandeurX = other.GrandeurX;
            GrandeurY = other.GrandeurY;
            GrandeurYY = other.GrandeurYY;

            T = other.T;
            P = other.P;
            V = other.V;
            TMin = other.TMin;
            PMin = other.PMin;
            VMin = other.VMin;
            TMax = other.TMax;
            PMax = other.PMax;
            VMax = other.VMax;

            IsoT = other.IsoT;
            IsoP = other.IsoP;

            Especes = new StringCollection();
            foreach (string s in other.Especes)
                Especes.Add(s);

            Reactions = new List<ReactionEntry>(other.Reactions);
            // Quantites entries are objects, because their fields are assigned through the indexer
            // elsewhere, so the copy shares them: changing an amount in one instance changes it in
            // the other.
            Quantites = new List<QuantiteEspece>(other.Quantites);
            
        }




        /// <summary>
        /// Only stores the raw strings; Especes and Reactions start empty and CompleteLoad must run
        /// before the lists reflect espStr, reacStr and quantStr.
        /// </summary>
        public Equilibres(string titre, string dossier, string impose, 
                          string espStr, string reacStr, string quantStr) :
                          base(titre, dossier, "AD", "", "", "")
        {
            EspecesStr = espStr; // Traits and species line MUST be modified when new window
            ReactionsStr = reacStr;
            QuantitesStr = quantStr;
            // impose uses the DataImposed format read by CompleteLoad, e.g.
            // "T=300:800#P=1#USE=A,B".
            DataImposed = impose;
            
            GoodInitialisation = true; // for reaction equilibria (others are costless)

            Especes = new StringCollection();
            Reactions = new List<ReactionEntry>();
        }


        // retour à vide après un Effacer
        // attention, ne pas modifier le type d'équilibre ici, car utilisé par la fenêtre de sélection
        public override void Effacer()
        {
            // The base reset runs first, so the type and the defaults set below win over whatever
            // it assigns.
            base.Effacer();
            TypeSimulation = SIMULATION.EQUILIBRES;

            GoodInitialisation = false;

            // Default abscissa is LNKSI over 0 to 1, with matching LNKSI ordinate and no second
            // ordinate (RIEN).
            GrandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>(GRANDEUR.LNKSI, TRAITEMENT.AUCUN, "ksi", 0, 1);
            GrandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.LNKSI, TRAITEMENT.AUCUN, "Ksi");
            GrandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.RIEN, TRAITEMENT.AUCUN, "");

            EspecesStr = "";
            ReactionsStr = "";
            QuantitesStr = "";


            // Min equals max for T, P and V, which PrepareToSave writes as a single value rather
            // than a range.
            TMin = TMax = T = 500;
            PMin = PMax = P = 1.0;
            VMin = VMax = V = 10.0;

            // Both flags true means isothermal and isobaric, so IsoH and IsoV read false.
            IsoT = IsoP = true;

            Especes = new StringCollection();
            Reactions = new List<ReactionEntry>();
            Quantites = new List<QuantiteEspece>();
        }

        // après un chargement des données, lance les initialisations nécessaires
        public override bool CompleteLoad()
        {
            // Collects the species names listed after USE=; they are applied to Quantites only at
            // the end, once every species is known.
            StringCollection use = new StringCollection();
            if (!string.IsNullOrEmpty(DataImposed))
            {
                // Each '#' entry is "key=value" or "key=min:max". Example: "T=300:800" sets TMin
                // and T to 300 and TMax to 800, and "P=2" sets PMin, PMax and P to 2. Each of the
                // keys T, P, V and USE must be followed by '='.
                string[] imposed = DataImposed.Split('#');
                foreach (string s in imposed)
                {
                    string[] bare = s.Split('=');
                    switch (bare[0])
                    {
                        case "T":
                            IsoT = true;
                            if (bare[1].Contains(':'))
                            {
                                string[] bornes = bare[1].Split(':');
                                // The dot is turned into a comma before double.Parse, which uses
                                // the current culture; the value is then read with a comma as
                                // decimal separator.
                                TMin = T = double.Parse(bornes[0].Replace('.', ','));
                                TMax = double.Parse(bornes[1].Replace('.', ','));
                            }
                            else
                                TMax = TMin = T = double.Parse(bare[1].Replace('.', ','));
                            break;
                        case "P":
                            // IsoP and IsoV share the isoP field, so both assignments leave isoP
                            // true; for "V" they leave it false.
                            IsoP = true;
                            IsoV = false;
                            if (bare[1].Contains(':'))
                            {
                                string[] bornes = bare[1].Split(':');
                                PMin = P = double.Parse(bornes[0].Replace('.', ','));
                                PMax = double.Parse(bornes[1].Replace('.', ','));
                            }
                            else
                                PMax = PMin = P = double.Parse(bare[1].Replace('.', ','));
                            break;
                        case "V":
                            IsoV = true;
                            IsoP = false;
                            if (bare[1].Contains(':'))
                            {
                                string[] bornes = bare[1].Split(':');
                                VMin = V = double.Parse(bornes[0].Replace('.', ','));
                                VMax = double.Parse(bornes[1].Replace('.', ','));
                            }
                            else
                                VMax = VMin = V = double.Parse(bare[1].Replace('.', ','));
                            break;
                        // USE lists species names separated by commas, e.g. "USE=A,B" adds A and
                        // B.
                        case "USE":
                            string[] tocsv = bare[1].Split(',');
                            foreach (string ss in tocsv)
                                use.Add(ss);
                            break;
                        // Unknown keys are ignored without error.
                        default:
                            break;
                    }
                }
            }

            // Quantites is rebuilt from nothing, so amounts come only from the strings below and
            // earlier in-memory edits are dropped.
            Quantites = new List<QuantiteEspece>();
            // récupérer l'ensemble des espèces
            Especes = new StringCollection();
            if (!string.IsNullOrEmpty(EspecesStr))
            {
                // Spaces are removed and the stored string is overwritten, so later saves write
                // the compacted form. A repeated species name is added only once.
                EspecesStr = EspecesStr.Replace(" ", "");
                string[] tmpEspeces = EspecesStr.Split(';');
                foreach (string e in tmpEspeces)
                    if (!Especes.Contains(e))
                    {
                        Especes.Add(e);
                        // Thermo data is looked up at T, which the DataImposed parse above has
                        // already set; parsing species before DataImposed would query the previous
                        // T.
                        DataThermoNASA d = ThermoNASADB.GetDataThermoNASA(e, T);
                        // Amounts start at zero and are filled from QuantitesStr further down.
                        Quantites.Add(new QuantiteEspece
                        {
                            Espece = e,
                            Etat = d.GetEtat(),
                            Composition = d.Atomes,
                            N = 0,
                            NMin = 0,
                            NMax = 0,
                        });
                    }
            }

            // vérifier que les espèces chargées par les Traits sont bien identifiées
            Reactions = new List<ReactionEntry>();
            if (!string.IsNullOrEmpty(ReactionsStr))
            {
                // Example: "A=B#K=2.5#H=-100$B=C" gives two reactions, the first with K0 2.5 and
                // DrH0 -100 and the second with only its equation.
                string[] reacs = ReactionsStr.Split('$');
                foreach (string r in reacs)
                {
                    string[] bare = r.Split('#');
                    ReactionEntry re = new ReactionEntry { 
                        EquationReaction = bare[0]
                    };
                    // Validation at the current T fills EspeceListe and EtatListe, which the loop
                    // below reads to merge reaction species into Quantites.
                    re.Validation(T);
                    // ajouter toutes les espèces à la liste des quantités initiales
                    for(int i=0;i<re.EspeceListe.Count;i++)
                    {
                        // Linear search by name; a species already present from EspecesStr or from
                        // an earlier reaction is not added again, so each name appears once in
                        // Quantites.
                        int foundIndice = -1;
                        for (int j = 0; j < Quantites.Count && foundIndice < 0; j++)
                            if (Quantites[j].Espece == re.EspeceListe[i])
                                foundIndice = j;
                        if (foundIndice < 0)
                            Quantites.Add(new QuantiteEspece(re.EspeceListe[i], re.EtatListe[i], 0));
                    }

                    // The second and third fields may be K= or H= in either order; any other key
                    // leaves the reaction value as Validation left it.
                    if (bare.Count() >= 2)
                    {
                        string[] bareK = bare[1].Split('=');
                        switch (bareK[0])
                        {
                            case "K":
                                re.K0 = double.Parse(bareK[1].Replace('.', ','));
                                break;
                            case "H":
                                re.DrH0 = double.Parse(bareK[1].Replace('.', ','));
                                break;
                        }
                    }
                    if (bare.Count() >= 3)
                    {
                        string[] bareK = bare[2].Split('=');
                        switch (bareK[0])
                        {
                            case "K":
                                re.K0 = double.Parse(bareK[1].Replace('.', ','));
                                break;
                            case "H":
                                re.DrH0 = double.Parse(bareK[1].Replace('.', ','));
                                break;
                        }
                    }
                    Reactions.Add(re);
                }
            }

            // récupérer de quoi initialiser les quantités initiales
            if (!string.IsNullOrEmpty(QuantitesStr))
            {
                // Each entry updates only the first species with that name; names absent from
                // Quantites are ignored. Example: "A=0:5" sets N and NMin of A to 0 and NMax to 5.
                string[] qnts = QuantitesStr.Split('#');
                foreach (string q in qnts)
                {
                    string[] qnt = q.Split('=');
                    bool found = false;
                    for (int i = 0; i < Quantites.Count() && !found; i++)
                    {
                        if (Quantites[i].Espece == qnt[0])
                        {
                            found = true;
                            if (qnt[1].Contains(':'))
                            {
                                string[] minmax = qnt[1].Split(':');
                                Quantites[i].NMin = Quantites[i].N = double.Parse(minmax[0].Replace('.', ','));
                                Quantites[i].NMax = double.Parse(minmax[1].Replace('.', ','));
                            }
                            else
                            {
                                Quantites[i].NMax = Quantites[i].NMin = Quantites[i].N = double.Parse(qnt[1].Replace('.', ','));
                            }
                        }
                    }
                }
            }

            // Species named by USE= are forced present (ImposeUse, handed to nasa.imposeUse).
            foreach (QuantiteEspece q in Quantites)
                q.ImposeUse = use.Contains(q.Espece);

            // Always reports success; parse errors surface as exceptions instead.
            return true;
        }


        // pour prépraration de la structure avant sauvegarde
        public override bool PrepareToSave()
        {
            // Strings are rebuilt only when the base preparation succeeds, but true is returned
            // either way.
            if (base.PrepareToSave())
            {
                // Joins species names with ';', the separator CompleteLoad splits on.
                bool first = true;
                EspecesStr = "";
                foreach (string e in Especes)
                {
                    EspecesStr += first ? "" : ";";
                    EspecesStr += e;
                    first = false;
                }

                ReactionsStr = "";
                first = true;
                // Each reaction is written as "equation#K=K0#H=DrH0", the form CompleteLoad reads,
                // and reactions are separated by '$'.
                foreach (ReactionEntry r in Reactions)
                {
                    ReactionsStr += first ? "" : "$";
                    ReactionsStr += r.EquationReaction;
                    ReactionsStr += "#K=";
                    // K0 and DrH0 are written with the default culture formatting, which
                    // CompleteLoad reads back after turning dots into commas.
                    ReactionsStr += r.K0;
                    ReactionsStr += "#H=";
                    ReactionsStr += r.DrH0;
                    first = false;
                }

                QuantitesStr = "";
                first = true;
                foreach(QuantiteEspece q in Quantites)
                {
                    QuantitesStr += first ? "" : "#";
                    QuantitesStr += q.Espece + "=";
                    // A fixed amount is written as N alone; a range writes "min:max" and drops N,
                    // which loading then restores as NMin.
                    if (q.NMin == q.NMax)
                        QuantitesStr += q.N;
                    else
                        QuantitesStr += q.NMin + ":" + q.NMax;
                    first = false;
                }

                // Example: IsoT with T 500 and IsoP with P from 1 to 10 gives "T=500#P=1:10". T is
                // written only when IsoT holds, while exactly one of P or V is always written.
                DataImposed = "";
                if (IsoT)
                {
                    DataImposed += "T=";
                    if (TMin == TMax) 
                        DataImposed += T;
                    else 
                        DataImposed += TMin + ":" + TMax;
                }
                if (IsoP)
                {
                    // A '#' is needed only when T was written before; otherwise P or V starts the
                    // string.
                    DataImposed += string.IsNullOrEmpty(DataImposed) ? "" : "#";
                    DataImposed += "P=";
                    if (PMin == PMax)
                        DataImposed += P;
                    else
                        DataImposed += PMin + ":" + PMax;
                }
                else
                {
                    DataImposed += string.IsNullOrEmpty(DataImposed) ? "" : "#";
                    DataImposed += "V=";
                    if (VMin == VMax)
                        DataImposed += V;
                    else
                        DataImposed += VMin + ":" + VMax;
                }
                // réupérer la liste des espèces imposée comme fonction
                StringCollection use = new StringCollection();
                // Species flagged ImposeUse are gathered so that the load step can set the flag
                // back from the USE list.
                foreach (QuantiteEspece q in Quantites)
                    if (q.ImposeUse)
                        use.Add(q.Espece);
                if(use.Count>0)
                {
                    // Appends "#USE=" followed by the names separated by commas, matching the
                    // split in CompleteLoad.
                    DataImposed += "#USE=";
                    first = true;
                    foreach (string s in use)
                    {
                        DataImposed += (first ? "" : ",") + s;
                        first = false;
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Item4 and Item5 hold the abscissa minimum and maximum; the setter stores a fresh tuple
        /// built from the given items.
        /// </summary>
        public Tuple<GRANDEUR, TRAITEMENT, string, double, double> GrandeurX
        {
            get { return grandeurX; }
            set
            {
                grandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>( value.Item1, value.Item2, value.Item3, value.Item4, value.Item5 );
            }   
        }

        // type de la grandeur sur Y
        // ne pas modifier cette organisation pour préserver le programme de sélection
        public Tuple<GRANDEUR, TRAITEMENT, string> GrandeurY
        {
            get { return grandeurY; }
            set
            {
                grandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>( value.Item1, value.Item2, value.Item3 );
            }
        }

        public Tuple<GRANDEUR, TRAITEMENT, string> GrandeurYY
        {
            get
            { return grandeurYY; }
            set
            {
                grandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>( value.Item1, value.Item2, value.Item3 );
            }
        }

        // nombre d'espèces de l'équilibre
        public int NbEspeces
        {
            get
            {
                if (Quantites != null)
                    return Quantites.Count;
                else
                    return 0;
            }
        }


        // composition d'une espèce à une température donnée 
        public string GetFormule(int index, double T, bool withEtat)
        {
            // Only the upper bound is checked; past the end an empty name is returned. Only the
            // species name is returned, not a formula with its state.
            if (index >= Quantites.Count)
                return "";
            return Quantites[index].Espece;
        }

        // état d'une espèce JalteNex.ETAT
        public JalteNex.ETAT GetEtat(int index, double T)
        {
            // Past the end of Quantites the state is INCONNU.
            if (index >= Quantites.Count)
                return JalteNex.ETAT.INCONNU;
            return Quantites[index].Etat;
        }


        // quantité de l'espèce dans l'état initial
        public double GetN0(int index)
        {
            // N is the initial amount; past the end 0 is returned.
            if (index >= Quantites.Count)
                return 0;
            return Quantites[index].N;
        }

        // spécifie une nouvelle valeur de quantité initiale
        public bool SetN0(int index, double n0)
        {
            // An index past the end changes nothing, yet the call still returns true.
            if (index < Quantites.Count)
                Quantites[index].N = n0;
            return true;
        }



        // recalcul les grandeurs thermodynamiques pour une certaine température
        // on part de la valeur moyenne entre min et max
        public bool Recalcul(double newT)
        {
            // Sets T and refreshes each reaction's data at that temperature; sweeps call it at
            // every step on temperature and once at the start otherwise.
            T = newT;
            if (Reactions != null)
                foreach (ReactionEntry r in Reactions)
                    r.Recalcul(newT, true);

            return true;
        }

        // simulation de l'équilibre sur deux grandeurs
        // elle est effacée avant la nouvelle simulation
        public Tuple<bool, string> Simuler(bool reset, GRANDEUR grdrX, string especeXName, TRAITEMENT traitementX, double minX, double maxX,
                                           GRANDEUR grdrY, TRAITEMENT traitementY, FLAG_AXE axe)
        {
            // The result is (false, "") only when the step size is zero; otherwise it is (true,
            // "").
            bool success = true;

            // récupération de la nouvelle simulation
            if (reset || Resultats == null)
            {
                // A reset, or having no results yet, starts a fresh ADResultats; otherwise only
                // the series of the requested axis are cleared, so a Y plot and a YY plot can
                // share the same results.
                Resultats = new ADResultats();
                Resultats.Titre = "Etude des équilibres";
            }
            else
                Resultats.Effacer(axe);

            // A Y run records both the X and Y choices. A YY run changes only the second ordinate
            // and keeps the X already recorded.
            if (axe == FLAG_AXE.Y)
            {
                GrandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>(grdrX, traitementX, especeXName, minX, maxX);
                GrandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>(grdrY, traitementY, "");
                Resultats.GrandeurX = new Tuple<GRANDEUR, string>(grandeurX.Item1, grandeurX.Item3);
                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(grandeurY.Item1, grandeurY.Item3);
            }
            else
            {
                GrandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>(grdrY, traitementY, "");
                Resultats.GrandeurYY = new Tuple<GRANDEUR, string>(grandeurYY.Item1, grandeurYY.Item3);
            }

            // premier test de précision
            int precision = 100;
            // Precision is forced to 5 before the switch, so precision becomes 100 steps; with
            // minX 300 and maxX 1300, delta is 10.
            Precision = 5;
            switch (Precision)
            {
                case 1: precision = 10; break;
                case 2: precision = 25; break;
                case 3: precision = 50; break;
                case 4: precision = 75; break;
                case 5: precision = 100; break;
                case 6: precision = 250; break;
                case 7: precision = 500; break;
                case 8: precision = 1000; break;
                case 9: precision = 2000; break;
                case 10: precision = 5000; break;
                default: break;
            }
            // delta is zero when minX equals maxX; returning early avoids a sweep loop that would
            // never advance.
            double delta = Math.Abs((maxX - minX) / precision);
            if (delta == 0)
                return new Tuple<bool, string>(false, ""); // pas d'erreur sur cette sécurité anti-boucle infinie

            // Cas particulier de la recherche sur X de la fraction d'une espèce
            if (grdrX == GRANDEUR.ESPECE)
            {
                // For a species abscissa, a bar chart of the final state is drawn into resultats
                // instead of adding series.
                getYdeEspece(grdrY, ref resultats);
                Resultats.GrandeurAxeX = GRANDEUR_AXE_X.ONLYGRIDUNITE;
            }
            else
            {
                // getYdeX returns null when the abscissa species is not found, and then nothing is
                // added.
                List<ADSerie> res = getYdeX(grdrX, grdrY, especeXName, minX, maxX, delta, traitementX);
                if (res != null)
                {
                    foreach (ADSerie r in res)
                    {
                        r.FlagAxe = axe;
                        Resultats.Series.Add(r);
                    }
                }
            }

            return new Tuple<bool, string>(success, "");
        }

        /// <summary>
        /// The parameterless override computes nothing; sweeps go through the parameterised
        /// overloads.
        /// </summary>
        public override Tuple<bool, string> Simuler()
        {
            return new Tuple<bool, string>(true, "");
        }


        // simulation de l'évolution d'une fonction sur une grandeur
        // de la thermodynamique ou de l'échelle X
        public Tuple<bool, string> SimulerFonction(bool reset, 
                                                        FLAG_AXE axe, 
                                                        GRANDEUR grdrX, string especeXName, TRAITEMENT traitementX, double minX, double maxX,
                                                        string fonction)
        { 
            // récupération de la nouvelle simulation
            if (reset || Resultats == null)
            {
                // Same start as Simuler: a fresh result on reset, or clearing of only the targeted
                // axis.
                Resultats = new ADResultats();
                Resultats.Titre = "Etude des équilibres";
            }
            else
                Resultats.Effacer(axe);

            if (axe == FLAG_AXE.Y)
            {
                GrandeurX = new Tuple<GRANDEUR, TRAITEMENT, string, double, double>(grdrX, traitementX, "", minX, maxX);
                // The ordinate is stored as PERSO with the expression text as its label.
                GrandeurY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.PERSO, TRAITEMENT.AUCUN, fonction);
                Resultats.GrandeurX = new Tuple<GRANDEUR, string>(grandeurX.Item1, grandeurX.Item3);
                Resultats.GrandeurY = new Tuple<GRANDEUR, string>(grandeurY.Item1, grandeurY.Item3);
            }
            else
            {
                GrandeurYY = new Tuple<GRANDEUR, TRAITEMENT, string>(GRANDEUR.PERSO, TRAITEMENT.AUCUN, fonction);
                Resultats.GrandeurYY = new Tuple<GRANDEUR, string>(grandeurYY.Item1, grandeurYY.Item3);
            }


            // premier test de précision
            int precision = 100;
            // Precision is forced to 3, which gives 50 steps, half as many as Simuler; with 0 to
            // 100, delta is 2.
            Precision = 3;
            switch (Precision)
            {
                case 1: precision = 10; break;
                case 2: precision = 25; break;
                case 3: precision = 50; break;
                case 4: precision = 75; break;
                case 5: precision = 100; break;
                case 6: precision = 250; break;
                case 7: precision = 500; break;
                case 8: precision = 1000; break;
                case 9: precision = 2000; break;
                case 10: precision = 5000; break;
                default: break;
            }
            // A zero step leaves the results without new series and returns false.
            double delta = Math.Abs((maxX - minX) / precision);
            if (delta == 0)
                return new Tuple<bool, string>(false, ""); // pas d'erreur sur cette sécurité anti-boucle infinie

            // Cas particulier de la recherche sur X de la fraction d'une espèce
            if (grdrX == GRANDEUR.ESPECE)
            {
                Resultats.GrandeurAxeX = GRANDEUR_AXE_X.ONLYGRIDUNITE;
            }
            else
            {
                // getFonctiondeX returns null for an empty expression or an unknown abscissa
                // species.
                List<ADSerie> res = getFonctiondeX(grdrX, especeXName, minX, maxX, delta, traitementX, fonction);
                if (res != null)
                {
                    foreach (ADSerie r in res)
                    {
                        r.FlagAxe = axe;
                        Resultats.Series.Add(r);
                    }
                }
            }

            return new Tuple<bool, string>(true, "");
        }




        // classe faisant office d'interface entre l'équilibre et le calcul par moindres carrés
        private Tuple<bool, double, double, double, bool> calculer(bool firstPass, bool tChanged)
            // avant segmentation propre à un type de grandeur de x, calculer bloc une fois pour toutes
        {
            // Returns (success, final T, final P, final V, useChanged); the last flag drives the
            // step refinement in the sweeps.
            bool success = false;
            double tFinal = 0;
            double pFinal = 0;
            double vFinal = 0;
            bool useChanged = false;

            // The first pass creates a new solver; later passes reuse it and only refresh its
            // inputs.
            if (firstPass)
            {
                if (Especes != null && Especes.Count > 0)
                {
                    // avant l'appel à la classe de calcul, renseigner les inconnues initiales
                    nasa = new Nasa(true);
                    // Names, imposed-use flags and amounts are added in Quantites order, so index
                    // k in the solver results matches Quantites[k].
                    nasa.EspecesNames = new StringCollection();
                    nasa.imposeUse = new List<int>();
                    nasa.Quantites = new List<double>();
                    foreach(QuantiteEspece q in Quantites)
                    {
                        nasa.EspecesNames.Add(q.Espece);
                        nasa.imposeUse.Add(q.ImposeUse ? 1 : 0);
                        nasa.Quantites.Add(q.N);
                    }
                    nasa.isoP = isoP;
                    nasa.isoT = isoT;
                    // IsoV is !isoP, so the solver receives both forms of the same condition.
                    nasa.isoV = IsoV; // c'est nouveau 
                    nasa.T = T;
                    nasa.P = P;
                    nasa.V = V;
                }
                else
                if (Reactions != null && Reactions.Count > 0)
                {
                    // mise à jour, supression des espèces n'apparaissant pas dans les réactions
                    // mais conservation des valeurs des quantités initiales
                    nasa = new Nasa(Reactions, Quantites, T, P, V, isoP);
                }
            }
            else
                if (Especes != null && Especes.Count > 0)
                {
                    // Only amounts and conditions are refreshed; the names and imposeUse flags
                    // from the first pass stay in place.
                    nasa.Quantites = new List<double>();
                    foreach (QuantiteEspece q in Quantites)
                    {
                        nasa.Quantites.Add(q.N);
                    }
                    nasa.isoP = isoP;
                    nasa.isoT = isoT;
                    nasa.isoV = IsoV; // c'est nouveau 
                    nasa.T = T;
                    nasa.P = P;
                    nasa.V = V;
                }
                else if (Reactions != null && Reactions.Count > 0)
                    nasa.Update(Reactions, Quantites, T, P, V, isoP);

            // S'il y a eu création de l'objet, faire le calcul
            if (nasa != null)
            {
                try
                {
                    // Any exception from compute2 is treated as a failed point; the sweeps then
                    // skip this step.
                    success = nasa.compute2(firstPass, tChanged);
                }
                catch
                {
                    success = false;
                }

                if (success)
                {
                    // maj des quantités finales
                    for (int k = 0; k < Quantites.Count; k++)
                    {
                        // Final amounts are read from column 0 of nasa.n, row k matching
                        // Quantites[k].
                        double v = nasa.n[k, 0];
                        Quantites[k].NFinal = v;
                    }

                    // renvoi des températures calculées
                    tFinal = nasa.TFinal;
                    // Final T, P and V come from the solver, so a fixed-volume run still reports
                    // its pressure, and the reverse.
                    pFinal = nasa.PFinal;
                    vFinal = nasa.VFinal;


                    // useChanged becomes true when any solver use entry differs from the previous
                    // successful call with the same length; the first call, or a change of length,
                    // leaves it false.
                    List<int> newUse = new List<int>(nasa.use_res.ToArray());
                    if (lastUse != null && lastUse.Count == newUse.Count)
                        for(int i=0;i<newUse.Count;i++)
                            if (newUse[i] != lastUse[i])
                                useChanged = true;
                    // lastUse is updated only after a success, so a failed step is compared
                    // against the last good one.
                    lastUse = new List<int>(nasa.use_res.ToArray());
                }
            }
            // On failure T, P and V are returned as 0 and useChanged as false.
            return new Tuple<bool, double, double, double, bool> (success, tFinal, pFinal, vFinal, useChanged);
        }

        // calcul d'un camembert
        private void getYdeEspece(GRANDEUR surY, ref ADResultats resultats)
        {
            // calculer une première fois avec les valeurs initiales
            // mise à jour des valeurs thermodynamiques en fonction de la température de référence
            Recalcul(T);
            // The equilibrium is solved once at the current T as a fresh first pass; on failure
            // the chart is left untouched.
            if (!calculer(true, true).Item1)
                return;

           
            // nstot is the largest single amount, initial or final, not a total; it scales the Y
            // axis. ngtot sums final gas amounts. Example: A going from 2 to 1.5 and gas B ending
            // at 0.5 give nstot 2 and, if A is gas, ngtot 2.
            double nstot = 0;
            double ngtot = 0;
            foreach (QuantiteEspece q in Quantites)
            {
                if (q.N > nstot)
                    nstot = q.N;
                if (q.NFinal > nstot)
                    nstot = q.NFinal;

                if (q.Etat == ETAT.GAZ)
                    ngtot += q.NFinal;
            }

            // passer le graphe en secteurs
            resultats.Segments = new List<ADSegments>();
            resultats.Labels = new List<ADLabel>();
            Color couleurTrait = ColorUtil.DefaultCouleurTrait(0);
            ADSegments secteurs = new ADSegments() { Name = Titre, Couleur = couleurTrait};
            
            ADSerie reference = new ADSerie();
            int index = 0;
            // In the molar-fraction branch each bar height is NFinal divided by ngtot, the total
            // gas amount.
            if (surY == GRANDEUR.FRACTIONMOLAIRE)
                foreach(QuantiteEspece q in Quantites)
                {
                    string txt = q.Espece + " (";
                    if (q.NFinal == 0 && q.Etat!=ETAT.GAZ)
                        txt += "absent)";
                    else if(q.NFinal/ngtot<0.001)
                        txt += RichTextUtil.Grec("e") +")";
                    else
                        txt += Math.Round(q.NFinal/ngtot, 3) + ")";

                            // Species index maps to a bar from x = index to index + 1 at constant
                            // height.
                            secteurs.Add(new ADSegment(index, q.NFinal / ngtot, index+1, q.NFinal / ngtot));
                            // The label sits at the bar centre (index + 0.5), 0.02 above a final
                            // amount under 0.5 and 0.02 below otherwise.
                            resultats.Labels.Add(new ADLabel((2 * index + 1.0) / 2, 
                                                              q.NFinal < 0.5 ? q.NFinal+0.02 : q.NFinal-0.02, 
                                                              q.Espece +" ("+Math.Round(q.NFinal, 3)+")", 
                                                              couleurTrait));
                            index++;
                }
            else
                foreach (QuantiteEspece q in Quantites)
                {
                    // Label text: "absent" for a non-gas with zero final amount, epsilon under
                    // 0.001 mol, otherwise the amount rounded to 3 decimals.
                    string txt = q.Espece + " (";
                    if (q.NFinal == 0 && q.Etat != ETAT.GAZ)
                        txt += "absent)";
                    else if (q.NFinal < 0.001)
                        txt += RichTextUtil.Grec("e") + ")";
                    else
                        txt += Math.Round(q.NFinal, 3) + " mol)";

                    secteurs.Add(new ADSegment(index, q.NFinal, index + 1, q.NFinal));
                    // The label offset is nstot/20; with nstot 2 it sits 0.1 above an amount under
                    // 1 and 0.1 below otherwise.
                    resultats.Labels.Add(new ADLabel((2 * index + 1.0) / 2, q.NFinal / nstot < 0.5 ? q.NFinal + nstot / 20 : q.NFinal - nstot / 20, txt, couleurTrait));
                    index++;
                }
            resultats.Segments.Add(secteurs);

            // X spans one unit per species; Y goes to 10% above the largest amount so labels above
            // bars stay visible.
            resultats.ImposeSurX(0, Quantites.Count);
            resultats.ImposeSurY(0, 1.1 * nstot);
        }



        // Etude équilibre sur deux grandeurs avec réactions à stoechiométrie unique
        private List<ADSerie> getYdeX(GRANDEUR surX, GRANDEUR surY, string especeName, double min, double max, double delta, TRAITEMENT traitementX)
            // récupérer les bonnes valeurs grâce aux appels qsl
        {
            List<ADSerie> series = new List<ADSerie>();

            // With an amount on X, the abscissa species index is found by name, the last match
            // winning; without a match there is nothing to sweep and null is returned.
            int iespece = -1;
            if (surX == GRANDEUR.N)
            {
                // chercher l'espèce de la quantité sur abscisse
                for (int i = 0; i < Quantites.Count; i++)
                    if (Quantites[i].Espece == especeName)
                        iespece = i;
                if (iespece < 0)
                    return null;
            }

            // An amount on Y gives one series per species, in Quantites order, which the filling
            // loop below relies on; any other ordinate gives a single series.
            if (surY == GRANDEUR.N)
            {
                foreach (QuantiteEspece q in Quantites)
                    series.Add(new ADSerie { Name = q.Espece });

            }
            else
                series.Add(new ADSerie { Name = GrandeurUtil.GrandeurToString(surY) });

            // To add points around limits
            bool withMargin = false;
            // Starting at exactly 0 is moved up by delta/10, and withMargin changes the normal
            // step below.
            if (min == 0)
            {
                withMargin = true;
                min += delta/10;
            }


            // mécanisme d'apprentissage pour les pas après les descontes
            int markRankDicont = -1;
            double currentValueX = min;
            double translateMarginValueX = min;
            bool firstStage = true;
            
            // x runs from min to max inclusive, though the step varies with withMargin and the
            // fine-step mode.
            while (currentValueX <= max)
            {
                // mise à jour de la valeur de X puis recalcul de l'équilibre
                switch (surX)
                {
                    // On temperature every step recomputes reaction data; the other abscissas
                    // recompute it only on the first step at the current T.
                    case GRANDEUR.TEMPERATUREK:
                        Recalcul(currentValueX);
                        break;
                    case GRANDEUR.PRESSION:
                        P = currentValueX;
                        // Assigning the field directly makes the sweep isobaric; it clears IsoV
                        // through the shared field.
                        isoP = true;
                        if (firstStage)
                            Recalcul(T);
                        break;

                    case GRANDEUR.V:
                        V = currentValueX;
                        // Sweeping volume sets isoP false, so the solver works at fixed volume.
                        IsoV = true;
                        if (firstStage)
                            Recalcul(T);
                        break;

                    case GRANDEUR.N:
                        // The starting amount of the chosen species is overwritten in place and
                        // keeps the last swept value after the sweep.
                        Quantites[iespece].N = currentValueX;
                        if (firstStage)
                            Recalcul(T);
                        break;
                    case GRANDEUR.LNKSI:
                    case GRANDEUR.KSI:
                        break;
                }

                firstStage = false;
                // The solver is rebuilt only when x equals min; a backtrack clamped to min
                // therefore rebuilds it again.
                Tuple<bool, double, double, double, bool> oInit = calculer(currentValueX == min, false);

                // cas particulier Ln27avr
                if (markRankDicont < 0 && oInit.Item5 && currentValueX > translateMarginValueX + delta / 10) // reset instead of start
                {
                    translateMarginValueX = currentValueX;
                    markRankDicont = 0;
                    currentValueX -= delta;
                    if (currentValueX < min)
                        currentValueX = min;
                }
                else 
                {
                    // seul cas supplémentaire pour les équilibres : prise en compte des sorties de domaines de T,  P ou V
                    if (oInit.Item1)
                    {
                        // INVERSE plots 1/x and LN plots ln x; x equal to 0 for INVERSE, or x up
                        // to 0 for LN, gives no point.
                        double x = currentValueX;
                        bool isLogYY = true;
                        switch (traitementX)
                        {
                            case TRAITEMENT.INVERSE:
                                if (currentValueX == 0)
                                    isLogYY = false;
                                else
                                    x = 1.0 / currentValueX;
                                break;
                            case TRAITEMENT.LN:
                                if (currentValueX <= 0)
                                    isLogYY = false;
                                else
                                    x = Math.Log(currentValueX);
                                break;
                        }
                        if (isLogYY)
                            switch (surY)
                            {
                                case GRANDEUR.TEMPERATUREK:
                                    // T, P and V come from the solver result, and per-species
                                    // amounts from the NFinal values just copied.
                                    series[0].Add(x, oInit.Item2);
                                    break;
                                case GRANDEUR.PRESSION:
                                    series[0].Add(x, oInit.Item3);
                                    break;
                                case GRANDEUR.V:
                                    series[0].Add(x, oInit.Item4);
                                    break;
                                case GRANDEUR.N:
                                    for(int i=0;i<Quantites.Count;i++)
                                        series[i].Add(x, Quantites[i].NFinal);
                                    break;
                                // KSI and LNKSI ordinates add no point in this sweep.
                                case GRANDEUR.LNKSI:
                                case GRANDEUR.KSI:
                                    break;

                            }

                        // With withMargin, each successful point also takes delta/10 off x, so the
                        // normal net step becomes 0.9·delta: with delta 10, x goes 1, 10, 19.
                        if (withMargin)
                            currentValueX -= delta/10;
                    }
                }

                // acccélérateur
                if (markRankDicont >= 0)
                {
                    // The tenth fine step puts the counter back to -1, so normal steps of delta
                    // resume.
                    markRankDicont++;
                    if (markRankDicont == 10)
                        markRankDicont = -1;
                    currentValueX += delta/10;
                }
                else
                    currentValueX += delta;

            } // while domaine de X

            return series;
        }

        // calculer une série de Y en fonction d'une série en X
        // le point de départ, min et max, sont exprimés en ln
        private List<ADSerie> getFonctiondeX(GRANDEUR surX, string especeXName, double min, double max, double delta, TRAITEMENT traitementX, string fonction)
        // récupérer les bonnes valeurs grâce aux appels qsl
        {
            // An empty expression yields null; the caller then adds no series.
            if (string.IsNullOrEmpty(fonction))
                return null;

            List<ADSerie> series = new List<ADSerie>();

            int iespece = -1;
            if (surX == GRANDEUR.N)
            {
                // chercher l'espèce de la quantité sur abscisse
                for (int i = 0; i < Quantites.Count; i++)
                    if (Quantites[i].Espece == especeXName)
                        iespece = i;
                if (iespece < 0)
                    return null;
            }

            // Commas become dots, then '#' splits several expressions, each getting its own series
            // named after its text.
            fonction = fonction.Replace(",", ".");
            string[] fs = fonction.Split('#');
            foreach (string f in fs)
            {
                series.Add(new ADSerie { Name = f });
            }

            // A new evaluator is built for each sweep, with the gas constant R as a variable.
            calculateur = new CalcEngine.CalcEngine();
            calculateur.Variables["R"] = ThermoUtil.R;

            // To add points around limits
            bool withMargin = false;
            // Same start shift and margin rule as getYdeX: 0 becomes delta/10.
            if (min == 0)
            {
                withMargin = true;
                min += delta / 10;
            }


            // mécanisme d'apprentissage pour les pas après les descontes
            int markRankDicont = -1;
            // The stepping, backtracking and fine-step logic matches getYdeX, so changes must be
            // made in both loops.
            double currentValueX = min;
            double translateMarginValueX = min;
            bool firstStage = true;
            while (currentValueX <= max)
            {
                // mise à jour de la valeur de X puis recalcul de l'équilibre
                switch (surX)
                {
                    case GRANDEUR.TEMPERATUREK:
                        Recalcul(currentValueX);
                        break;
                    case GRANDEUR.PRESSION:
                        P = currentValueX;
                        isoP = true;
                        if (firstStage)
                            Recalcul(T);
                        break;

                    case GRANDEUR.V:
                        V = currentValueX;
                        IsoV = true;
                        if (firstStage)
                            Recalcul(T);
                        break;

                    case GRANDEUR.N:
                        Quantites[iespece].N = currentValueX;
                        if (firstStage)
                            Recalcul(T);
                        break;
                    case GRANDEUR.LNKSI:
                    case GRANDEUR.KSI:
                        break;
                }

                firstStage = false;
                // First pass only at min, as in getYdeX; a failed solve skips the point but the
                // sweep goes on.
                Tuple<bool, double, double, double, bool> oInit = calculer(currentValueX == min, false);


                // cas particulier Ln27avr
                if (markRankDicont < 0 && oInit.Item5 && currentValueX > translateMarginValueX + delta / 10) // reset instead of start
                {
                    translateMarginValueX = currentValueX;
                    markRankDicont = 0;
                    currentValueX -= delta;
                    if (currentValueX < min)
                        currentValueX = min;
                }
                else 
                {
                    // seul cas supplémentaire pour les équilibres : prise en compte des sorties de domaines de T,  P ou V
                    if (oInit.Item1)
                    {
                        double x = currentValueX;
                        bool isLogYY = true;
                        switch (traitementX)
                        {
                            case TRAITEMENT.INVERSE:
                                if (currentValueX == 0)
                                    isLogYY = false;
                                else
                                    x = 1.0 / currentValueX;
                                break;
                            case TRAITEMENT.LN:
                                if (currentValueX <= 0)
                                    isLogYY = false;
                                else
                                    x = Math.Log(currentValueX);
                                break;
                        }
                        if (isLogYY)
                        {
                            // T, P and V are the solver's final values for this step.
                            calculateur.Variables["T"] = oInit.Item2;
                            calculateur.Variables["P"] = oInit.Item3;
                            calculateur.Variables["V"] = oInit.Item4;
                            // calculer n et la pression totale
                            double ngtot = 0;
                            foreach (QuantiteEspece q in Quantites)
                            {
                                if (q.Etat == ETAT.GAZ)
                                    ngtot += q.NFinal;
                            }
                            for (int i = 0; i < Quantites.Count; i++)
                            {
                                // Variables are numbered from 1 in Quantites order, in upper and
                                // lower case. Example: a gas A first and a solid B second give N1,
                                // n1, P1 and p1 for A, and only N2 and n2 for B.
                                calculateur.Variables["N" + (i + 1)] = Quantites[i].NFinal;
                                calculateur.Variables["n" + (i + 1)] = Quantites[i].NFinal;
                                if (Quantites[i].Etat == ETAT.GAZ)
                                {
                                    // Partial pressure is n·R·T/V with the property T and the
                                    // solver's final volume.
                                    calculateur.Variables["P" + (i + 1)] = Quantites[i].NFinal * ThermoUtil.R * T / oInit.Item4;
                                    calculateur.Variables["p" + (i + 1)] = Quantites[i].NFinal * ThermoUtil.R * T / oInit.Item4;
                                }
                            }

                            // récupérer les variables globales, dont le X
                            // soulèver les exceptions possibles pour le moment 
                            // (comme les accès à une série de données expérimentales)
                            // POINT_DE_VERIFICATION à la place de EXCEL_SHEET
                            try
                            {
                                // An evaluation exception ends the remaining expressions for this
                                // x only. Only double results below 1.0e10 are added, so NaN,
                                // values of other types and very large values leave a gap.
                                int i = 0;
                                foreach (string f in fs)
                                {
                                    object y = calculateur.Evaluate(f);
                                    if ((y is double) && ((double)y != double.NaN) && ((Double)y < 1.0e10))
                                        series[i].Add(x, (double)y);
                                    i++;
                                }
                            }
                            catch
                            {
                            }
                        }

                        if (withMargin)
                            currentValueX -= delta / 10;
                    }
                }

                // acccélérateur
                if (markRankDicont >= 0)
                {
                    markRankDicont++;
                    if (markRankDicont == 10)
                        markRankDicont = -1;
                    currentValueX += delta / 10;
                }
                else
                    currentValueX += delta;


            } // while domaine de X

            return series;
        }




        // sauvegarder dans un fichier XML beaucoup plus propre et simple
        // pas de problèmes de dictionnaire comme avec la classe XMLSerializer 
        // mais prolème car la classe ISimulation implémente IXmlSerialiazble
        // par contre il faut penser à tout mettre dans PrepareToSave puisque
        // c'est méthode automatiquement appelée dans la classe parente
        public void WriteXml(XmlWriter writer)
        {
            // Rebuilds the text fields from the lists so the elements written below match the
            // current state.
            PrepareToSave(); // normalement appel null car c'est la méthode du package, mais réapelé au cas où

            writer.WriteComment("Equilibres thermodynamiques");

            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Version", Version.ToString());
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("ReponseExercice", ReponseExercice);
            writer.WriteElementString("Cache", Cache);

            // Empty strings are left out entirely; on reading, the missing element leaves the
            // property as it was.
            if (!string.IsNullOrEmpty(DataImposed))
                writer.WriteElementString("DataImposed", DataImposed);

            if (!string.IsNullOrEmpty(EspecesStr))
                writer.WriteElementString("EspecesStr", EspecesStr);

            if (!string.IsNullOrEmpty(ReactionsStr))
                writer.WriteElementString("ReactionsStr", ReactionsStr);

            if (!string.IsNullOrEmpty(QuantitesStr))
                writer.WriteElementString("QuantitesStr", QuantitesStr);

            // Numbers and booleans use the current culture's ToString, which ReadXml parses back
            // with the same culture. Ranges are saved only inside DataImposed.
            writer.WriteElementString("T", T.ToString());
            writer.WriteElementString("P", P.ToString());
            writer.WriteElementString("V", V.ToString());
            writer.WriteElementString("IsoT", IsoT.ToString());
            writer.WriteElementString("IsoP", IsoP.ToString());
        }



        // charger, et nonobstant la récupérer (static pour en faire un constructeur)
        public void ReadXml(XmlReader reader)
        {
            // Reads to the end of the reader, matching elements by name; an empty element is
            // skipped and leaves its property unchanged.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "Titre")
                    {
                        // The value is taken only when the next node is text; otherwise the
                        // element is ignored.
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            Titre = reader.Value;
                    }
                    else
                        if (reader.Name == "Dossier")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            Dossier = reader.Value;
                    }
                    else
                        if (reader.Name == "Auteur")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            Auteur = reader.Value;
                    }
                    else
                        if (reader.Name == "Version")
                    {
                        // Version must hold an integer, or int.Parse throws out of ReadXml.
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            Version = int.Parse(reader.Value);
                    }
                    else
                        if (reader.Name == "Info")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            Info = reader.Value;
                    }
                    else
                        if (reader.Name == "EnonceExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            EnonceExercice = reader.Value;
                    }
                    else
                        if (reader.Name == "ReponseExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            ReponseExercice = reader.Value;
                    }
                    else
                        if (reader.Name == "Cache")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                            Cache = reader.Value;
                    }
                    else
                        if (reader.Name == "DataImposed")
                    {
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                DataImposed = reader.Value;
                    }
                    else
                        if (reader.Name == "EspecesStr")
                    {
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                EspecesStr = reader.Value;
                    }
                    else
                        if (reader.Name == "ReactionsStr")
                    {
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                ReactionsStr = reader.Value;
                    }
                    else
                        if (reader.Name == "QuantitesStr")
                    {
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                QuantitesStr = reader.Value;
                    }
                    else
                        if (reader.Name == "T")
                    {
                        // T, P and V are parsed with the current culture, as WriteXml wrote them;
                        // CompleteLoad then overrides T, P and V from DataImposed when keys are
                        // present.
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                T = double.Parse(reader.Value);
                    }
                    else
                        if (reader.Name == "P")
                    {
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                P = double.Parse(reader.Value);
                    }
                    else
                        if (reader.Name == "V")
                    {
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                V = double.Parse(reader.Value);
                    }
                    else
                        if (reader.Name == "IsoT")
                    {
                        // The IsoT and IsoP values read here are overridden by CompleteLoad when
                        // DataImposed has T, P or V.
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                IsoT = Boolean.Parse(reader.Value);
                    }
                    else
                        if (reader.Name == "IsoP")
                    {
                        if (reader.Read())
                            if (reader.NodeType == XmlNodeType.Text)
                                IsoP = Boolean.Parse(reader.Value);
                    }

                }
            }

            // pour pouvoir tester aussi directement depuis ce formulaire
            CompleteLoad();

        } // ReadXml()

        // obligatoire mais renvoie null https://msdn.microsoft.com/fr-fr/library/system.xml.serialization.ixmlserializable.getschema(v=vs.110).aspx
        public XmlSchema GetSchema()
        {
            // The serializer gets no schema, so the element layout is defined only by WriteXml and
            // ReadXml.
            return null;
        }


        /// <summary>
        /// XmlSerializer calls this class's WriteXml because it implements IXmlSerializable.
        /// FileMode.Create replaces an existing file, and IO and serialization errors are returned
        /// as (false, message).
        /// </summary>
        public static Tuple<bool, string> Save(Equilibres equilibres, string fileName)
        {
            bool success = true;
            string errorMessage = "";

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Equilibres));
                // FileShare.None holds the file exclusively while it is being written.
                using (System.IO.Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    serializer.Serialize(stream, equilibres);
                }
            }
            catch (IOException ex)
            {
                success = false;
                errorMessage = ex.ToString();
            }
            catch (InvalidOperationException ex)
            {
                success = false;
                errorMessage = ex.ToString();
            }

            return new Tuple<bool, string>(success, errorMessage);
        }


        /// <summary>
        /// Returns (instance, "") on success and (null, message) on IO, serialization or
        /// null-argument errors; other exceptions propagate.
        /// </summary>
        public static Tuple<Equilibres, string> Load(string fileName)
        {
            Equilibres equilibres = null;
            string errorMessage = "";

            try
            {
                // une fois les erreurs traitées
                XmlSerializer serializer = new XmlSerializer(typeof(Equilibres));
                // Deserialize runs ReadXml, which already ends with CompleteLoad.
                using (System.IO.Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    equilibres = (Equilibres)serializer.Deserialize(stream);
            }
            catch (IOException ex)
            {
                equilibres = null;
                errorMessage = ex.ToString();
            }
            catch (InvalidOperationException ex)
            {
                equilibres = null;
                errorMessage = ex.ToString();
            }
            catch (ArgumentNullException ex)
            {
                equilibres = null;
                errorMessage = ex.ToString();
            }

            // pour pouvoir tester aussi directement depuis ce formulaire
            if (equilibres != null)
                equilibres.CompleteLoad();

            // CompleteLoad has run again just before, but it rebuilds Especes, Reactions and
            // Quantites from the strings rather than appending to them.
            return new Tuple<Equilibres, string>(equilibres, errorMessage);
        }
    }

}
