/*
 * Models a reaction mechanism exercise: elementary steps with rate constants and initial
 * concentrations, kept as '#'-separated strings for storage and as Etapes for computing. The three
 * Set...SousFormeCompilee methods turn the strings into steps, and PrepareToSave turns the steps
 * back into strings. Simuler runs calcul, which builds the coefficient tables Nu and NuTotal,
 * picks a substep size and calls calculer. calculer integrates the mass-action rate laws with RK4
 * from the initial concentrations and samples rows into T and C, which Simuler turns into one
 * series per species. The current concentrations live in mC, which calculer, evalueC and GetC
 * share.
 */
using JalteNex;
using Classification;
using Simulation;
using System;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Cinetique
{
    /// <summary>
    /// Serialized through its own WriteXml and ReadXml, so only the elements those methods name
    /// reach the file; the result arrays start empty and are replaced on each simulation.
    /// </summary>
    public class Mecanisme : ExerciceSimulation, IXmlSerializable
    {
        /// <summary>
        /// Current concentration of each species, indexed like the Etapes species; reset to the
        /// initial values at the start of each calculer run and updated by evalueC after each
        /// accepted substep.
        /// </summary>
        private double[] mC;
        /// <summary>
        /// Sampled concentrations, one row per recorded time in T and one column per species; row 0
        /// holds the initial values.
        /// </summary>
        private double[,] C;
        /// <summary>
        /// Sample times, starting at 0 and advancing by the simulated time divided by the number of
        /// points.
        /// </summary>
        private double[] T;
        /// <summary>
        /// For each step and species, the coefficient of the species' first occurrence in that
        /// step; F raises concentrations to minus the negative entries, so these give the reaction
        /// orders.
        /// </summary>
        private double[,] Nu;
        /// <summary>
        /// For each step and species, the sum of every coefficient of that species in the step, the
        /// net change that F multiplies by the rate.
        /// </summary>
        private double[,] NuTotal;
        /// <summary>
        /// Working state vector handed to RK4, which replaces it with a new array.
        /// </summary>
        private double[] X;

        public EtapesMecanisme Etapes { get; set; }
        /// <summary>
        /// End time of the integration; the constructors that start empty set it to 10, and Load
        /// copies it from TMax.
        /// </summary>
        public double TempsSimulation { get; set; }
        public int NbEspece { get { return this.Etapes.NbEspece; } }
        /// <summary>
        /// Steps, constants and initial concentrations as '#'-separated strings, the form stored in
        /// files; TMax pairs with TempsSimulation the same way.
        /// </summary>
        public string Reactions { get; set; }
        public string Constantes { get; set; }
        public string Concentrations { get; set; }
        public double TMax { get; set; }

        /// <summary>
        /// Empty arrays let GetPts, the getters and Simuler's loops run before any simulation,
        /// yielding nothing or 0.
        /// </summary>
        public Mecanisme()
        {
            Etapes = new EtapesMecanisme();
            TempsSimulation = 10.0;
            mC = new double[0];
            C = new double[0, 0];
            T = new double[0];
            Nu = new double[0, 0];
            NuTotal = new double[0, 0];
            X = new double[0];
            TypeSimulation = SIMULATION.MECANISME;
        }

        /// <summary>
        /// The copy keeps the exercise fields, steps, strings, time and type but starts with empty
        /// result arrays, so results must be recomputed by simulating again.
        /// </summary>
        public Mecanisme(Mecanisme other) : base(other)
        {
            Etapes = new EtapesMecanisme(other.Etapes);
            TempsSimulation = other.TempsSimulation;
            mC = new double[0];
            C = new double[0, 0];
            T = new double[0];
            Nu = new double[0, 0];
            NuTotal = new double[0, 0];
            X = new double[0];
            TypeSimulation = other.TypeSimulation;
            Reactions = other.Reactions;
            Constantes = other.Constantes;
            Concentrations = other.Concentrations;
            TMax = other.TMax;
        }

        /// <summary>
        /// Only stores the strings and TMax: Etapes stays empty until the Set...SousFormeCompilee
        /// methods compile them, and TempsSimulation stays 10 until it is set from TMax.
        /// </summary>
        public Mecanisme(string titre,
            string dossier,
            string reactions,
            string constantes,
            string concentrations,
            double tmax) : base(titre, dossier, "AD", "","","")
        {
            Effacer();
            Reactions = reactions;
            Constantes = constantes;
            Concentrations = concentrations;
            TMax = tmax;
        }

        /// <summary>
        /// Resets the steps and the time, but not the strings, the result arrays or the exercise
        /// fields.
        /// </summary>
        public override void Effacer()
        {
            Etapes = new EtapesMecanisme();
            TempsSimulation = 10.0;
            TypeSimulation = SIMULATION.MECANISME;
        }

        /// <summary>
        /// Pairs each sample time with the chosen species' concentration; the species must be a
        /// column of the last run's C, and before any run T is empty, so the collection is empty.
        /// </summary>
        public PointCollection GetPts(int indiceEspece, out string name)
        {
            name = Etapes.GetEspece(indiceEspece);
            PointCollection pts = new PointCollection();
            for(int i = 0; i < T.Count(); i++)
            {
                pts.Add(new System.Windows.Point(T[i], C[i, indiceEspece]));
            }

            return pts;
        }

        /// <summary>
        /// Each '#'-separated piece is added as a step next to those already present, and the
        /// species table is built once all steps are in. Load calls this before the constants and
        /// concentrations, whose indices are step and species indices.
        /// </summary>
        public void SetReactionsSousFormeCompilee(string compileStr)
        {
            string[] strings = compileStr.Split('#');
            foreach(var str in strings)
            {
                Etapes.AddReaction(str, 1.0);
            }

            Etapes.ConstruireTableEspece();
        }

        public void SetConstantesSousFormeCompilee(string compileStr)
        {
            // Dots become commas before parsing, and any piece that does not parse gives 0.
            // Example: "0.5#x" parses "0,5" for step 0 and gives step 1 the value 0; an empty
            // string gives step 0 the value 0.
            compileStr = compileStr.Replace(".", ",");
            string[] strings = compileStr.Split('#');
            int index = 0;
            foreach (var str in strings)
            {
                double d = 0.0;
                if (!Double.TryParse(str, out d))
                {
                    d = 0.0;
                }

                Etapes.SetK(index++, d);
            }
        }

        public void SetConcentrationsSousFormeCompilee(string compileStr)
        {
            // Parsed the same way as the constants, the n-th piece going to the initial
            // concentration of species n.
            compileStr = compileStr.Replace(".", ",");
            string[] strings = compileStr.Split('#');
            int index = 0;
            foreach (var str in strings)
            {
                double d = 0.0;
                if (!Double.TryParse(str, out d))
                {
                    d = 0.0;
                }

                Etapes.SetC0(index++, d, false);
            }
        }

        /// <summary>
        /// Joins the steps' equations with '#', the reverse of SetReactionsSousFormeCompilee: two
        /// steps E1 and E2 give "E1#E2", and no step gives an empty string.
        /// </summary>
        private string GetReactionsSousFormeCompilee()
        {
            string compilee = "";
            int index = 0;
            foreach (EtapeMecanisme etape in Etapes)
            {
                compilee += etape.EquationReaction;
                // Every entry but the last is followed by '#'.
                if (index < Etapes.Count - 1)
                {
                    compilee += '#';
                }
                ++index;
            }
            return compilee;
        }

        /// <summary>
        /// Joins the rate constants as text in the current culture's format, in the same step order
        /// as the reactions string.
        /// </summary>
        private string GetConstantesSousFormeCompilee()
        {
            string compilee = "";
            int index = 0;
            foreach (EtapeMecanisme etape in Etapes)
            {
                compilee += etape.K;
                if (index < Etapes.Count - 1)
                {
                    compilee += '#';
                }
                ++index;
            }
            return compilee;
        }

        /// <summary>
        /// Joins the initial concentrations in species order; the count follows Etapes.C0, not the
        /// steps.
        /// </summary>
        private string GetConcentrationsSousFormeCompilee()
        {
            string compilee = "";
            int index = 0;
            foreach (double d in Etapes.C0)
            {
                compilee += d;
                if (index < Etapes.C0.Count - 1)
                {
                    compilee += '#';
                }
                ++index;
            }
            return compilee;
        }

        /// <summary>
        /// The strings that the database and the XML file store are rebuilt from the steps, their
        /// constants and the initial concentrations, and TMax from the simulated time.
        /// </summary>
        public override bool PrepareToSave()
        {
            Reactions = GetReactionsSousFormeCompilee();
            Constantes = GetConstantesSousFormeCompilee();
            Concentrations = GetConcentrationsSousFormeCompilee();
            TMax = TempsSimulation;
            return base.PrepareToSave();
        }

        /// <summary>
        /// Flag stored as the letter K inside the Cache string; setting it true adds the letter
        /// once, and setting it false removes every K and keeps the other letters.
        /// </summary>
        public bool CacheConstante
        {
            get
            {
                return Cache.Contains("K");
            }
            set
            {
                if (value && !Cache.Contains("K")) Cache += "K";
                else if (!value) Cache = Cache.Replace("K", "");
            }
        }

        /// <summary>
        /// Works like CacheConstante, with the letter M.
        /// </summary>
        public bool CacheMecanisme
        {
            get
            {
                return Cache.Contains("M");
            }
            set
            {
                if (value && !Cache.Contains("M")) Cache += "M";
                else if (!value) Cache = Cache.Replace("M", "");
            }
        }

        private void GetMinMax(GRANDEUR type, TRAITEMENT traitement, int indice, out double minT, out double maxT, out double minC, out double maxC)
        {
            minT = T[0];
            maxT = T[T.Count() - 1];

            minC = 1000.0;
            maxC = 0.0;
            foreach(var d in C) 
            {
                if(d < minC)
                {
                    minC = d;
                }

                if(d > maxC)
                {
                    maxC = d;
                }
            }

            if(traitement == TRAITEMENT.LOG)
            {
                minC = minC > 0.0 ? Math.Log(minC) : -10;
                maxC = maxC > 0.0 ? Math.Log(maxC) : 0;
            }
        }

        /// <summary>
        /// Latest accepted concentration of a species; returns 0 for an index outside mC, which is
        /// empty before any simulation.
        /// </summary>
        public double GetC(int indice)
        {
            if(indice < 0 || indice >= mC.Count()) 
            {
                return 0.0;
            }

            return mC[indice];
        }

        public double GetTSimulation(int indice)
        {
            if(indice < 0 || indice >= T.Count()) 
            {
                return 0.0;
            }

            return T[indice];
        }

        /// <summary>
        /// Returns 0 for any index outside the sampled rows or the species.
        /// </summary>
        public double GetCSimulation(int indice, int espece)
        {
            if (indice < 0 || indice >= T.Count() || espece < 0 || espece >= NbEspece)
            {
                return 0.0;
            }

            return C[indice, espece];
        }

        /// <summary>
        /// Results are rebuilt on every call. The series are filled from T and C whatever calcul
        /// returns, and calcul's flag goes back as Item1 with an empty message.
        /// </summary>
        public override Tuple<bool,string> Simuler()
        {
            Resultats = new ADResultats();
            bool b = calcul(TempsSimulation);

            // One series per species, with the sample time as x and concentration column i as y.
            for (int i = 0; i < NbEspece; ++i)
            {
                ADSerie s = new ADSerie { Name = Etapes.GetEspece(i) };
                PointCollection pts = new PointCollection();

                for(int j = 0; j < T.Count(); j++)
                {
                    pts.Add(new System.Windows.Point(T[j], C[j, i]));
                }

                s.Add(pts);
                Resultats.Series.Add(s);
            }

            Resultats.Titre = Titre;
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.TEMPS, "");
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.CONCENTRATIONS, "");
            Resultats.UniteTempsX = UNITE_TEMPS.arbitraire;

            return new Tuple<bool, string>(b, "");
        }

        /// <summary>
        /// Returns false without integrating when there is no step or species, when t is not
        /// positive, or when no rate constant is positive.
        /// </summary>
        private bool calcul(double t)
        {
            int espece = Etapes.NbEspece;
            int etapes = Etapes.Count;
            if (etapes == 0 || espece == 0 || t <= 0.0) { return false; }

            Nu = new double[etapes, espece];
            NuTotal = new double[etapes, espece];

            // Fills Nu and NuTotal by matching species names. Example: a step listing A with -1
            // and again with +1 gets Nu = -1 and NuTotal = 0, so A sets the order but does not
            // change.
            for (int e = 0; e < espece; ++e)
            {
                var name = Etapes.GetEspece(e);
                for (int et = 0; et < etapes; ++et)
                {
                    NuTotal[et, e] = 0.0;
                    bool bTrouve = false;
                    for (int em = 0; em < Etapes[et].NbEspece; ++em)
                    {
                        if (name == Etapes[et].GetEspece(em))
                        {
                            if (!bTrouve)
                            {
                                bTrouve = true;
                                Nu[et, e] = Etapes[et].GetNu(em);
                            }
                            NuTotal[et, e] += Etapes[et].GetNu(em);
                        }
                    }
                }
            }

            // maxK sums 1/k over the positive constants as a time scale. Example: k = 2 and k =
            // 0.5 give 0.5 + 2 = 2.5; zero or negative constants add nothing.
            mC = new double[espece];
            double maxK = 0.0;
            for(int st = 0; st < etapes; ++st)
            {
                double k = Etapes.GetK(st);
                maxK += k > 0.0 ? 1.0 / k : 0.0;
            }

            bool b = maxK > 0.0;
            if(b)
            {
                int nbPt;
                // Precision 1 to 10 sets the number of recorded points, and any other value gives
                // 100.
                switch(Precision)
                {
                    case 1:
                        nbPt = 20; break;
                    case 2:
                        nbPt = 50; break;
                    case 3:
                        nbPt = 100; break;
                    case 4:
                        nbPt = 150; break;
                    case 5:
                        nbPt = 200; break;
                    case 6:
                        nbPt = 500; break;
                    case 7:
                        nbPt = 1000; break;
                    case 8:
                        nbPt = 2000; break;
                    case 9:
                        nbPt = 5000; break;
                    case 10:
                        nbPt = 10000; break;
                    default:
                        nbPt = 100;  break;
                }

                // The substep is halved, and the substeps per point doubled, until the substep is
                // at most a tenth of maxK. Example: t = 10, 100 points, maxK = 0.5: delta 0.1
                // exceeds 0.05, so it becomes 0.05 with 2 substeps per point.
                double delta = t / nbPt;
                int ptPtParPt = 1;
                while(delta > maxK / 10.0)
                {
                    delta /= 2.0;
                    ptPtParPt *= 2;
                }

                int itMax = 5;
                int incrIt = 0;
                if(ptPtParPt == 0)
                {
                    ptPtParPt = 1;
                }
                // calculer is run again with twice the substeps each time its first item is true,
                // up to itMax doublings. Each run restarts from the initial concentrations and
                // replaces T and C, so the arrays of the last run are kept.
                while (calculer(t, nbPt, ptPtParPt).Item1 && incrIt < itMax)
                {
                    incrIt++;
                    ptPtParPt *= 2;
                }
            }

            return b;
        }

        /// <summary>
        /// Integrates from the initial concentrations over tmax in nbPt * ptParPt substeps of
        /// tmax/nbPt/ptParPt and records a row every ptParPt accepted substeps. Example: tmax 10,
        /// 100 points, 2 per point: 200 substeps of 0.05, with a row every 0.1.
        /// </summary>
        private Tuple<bool,int> calculer(double tmax, int nbPt, int ptParPt)
        {
            double delta = tmax / nbPt / ptParPt;

            T = new double[nbPt + 1];
            X = new double[NbEspece];
            C = new double[nbPt + 1, NbEspece];

            // Row 0 and mC both start at the initial concentrations.
            for(int i = 0; i < NbEspece; ++i)
            {
                mC[i] = Etapes.GetC0(i);
                C[0, i] = mC[i];
                X[i] = mC[i];
            }

            int iMax = nbPt / 10;
            int i1 = 0;
            int nbPtInterm = 0;
            int nbPtTot = 0;

            for (int i = 0; i < nbPt * ptParPt; ++i)
            {
                ++i1;
                if (i1 == iMax)
                {
                    i1 = 0;
                }

                // X points at mC and RK4 swaps in a fresh array, so mC changes only through
                // evalueC.
                X = mC;
                RK4(ref X, delta);

                // Stops at the first substep that gives a negative concentration and returns its
                // 1-based substep number; the rows not reached stay 0.
                bool bInvalid = evalueC(X);
                if(!bInvalid)
                {
                    ++nbPtInterm;
                    if (nbPtInterm == ptParPt)
                    {
                        ++nbPtTot;
                        // Each recorded time is the previous one plus ptParPt substeps, which is
                        // tmax/nbPt.
                        T[nbPtTot] = T[nbPtTot - 1] + (delta * ptParPt);
                        for(int j = 0; j < Etapes.NbEspece; ++j)
                        {
                            C[nbPtTot, j] = mC[j];
                        }

                        nbPtInterm = 0;
                    }
                }
                else
                {
                    return new Tuple<bool, int>(true, i + 1);
                }
            }

            return new Tuple<bool, int>(true, 0);
        }

        private void substitue(int indiceVariable, double valeur)
        {
            int indiceDebut = 0;
            int indiceFin = CacheMecanisme || CacheConstante ? -1 : indiceDebut + Etapes.Count - 1;
            int indiceC0Debut = indiceFin + 1;
            int indiceC0Fin = indiceC0Debut + NbEspece - 1;
            
            if (indiceVariable >= indiceDebut && indiceVariable <= indiceFin)
            {
                Etapes.SetK(indiceVariable - indiceDebut, valeur);
            }
            else if (indiceVariable >= indiceC0Debut && indiceVariable <= indiceC0Fin)
            {
                Etapes.SetC0(indiceVariable - indiceC0Debut, valeur, false);
            }
        }

        /// <summary>
        /// Classic fourth-order Runge-Kutta step: slopes at x, at x plus half k1, at x plus half k2
        /// and at x plus k3, weighted 1, 2, 2, 1 over 6. Each k already includes deltaT. The input
        /// array is left unchanged, and x receives a new one.
        /// </summary>
        private void RK4(ref double[] x, double deltaT)
        {
            double[] k1 = new double[x.Count()];
            double[] k2 = new double[x.Count()];
            double[] k3 = new double[x.Count()];
            double[] k4 = new double[x.Count()];
            double[] mPt = new double[x.Count()];

            for (int i = 0; i < x.Count(); ++i)
            {
                k1[i] = deltaT * F(x, i);
            }

            for (int i = 0; i < x.Count(); ++i)
            {
                mPt[i] = x[i] + 0.5 * k1[i];
            }

            for (int i = 0; i < x.Count(); ++i)
            {
                k2[i] = deltaT * F(mPt, i);
            }
            for (int i = 0; i < x.Count(); ++i)
            {
                mPt[i] = x[i] + 0.5 * k2[i];
            }

            for (int i = 0; i < x.Count(); ++i)
            {
                k3[i] = deltaT * F(mPt, i);
            }
            for (int i = 0; i < x.Count(); ++i)
            {
                mPt[i] = x[i] + k3[i];
            }

            for (int i = 0; i < x.Count(); ++i)
            {
                k4[i] = deltaT * F(mPt, i);
            }
            for (int i = 0; i < x.Count(); ++i)
            {
                mPt[i] = x[i] + (k1[i] + 2.0 * k2[i] + 2.0 * k3[i] + k4[i]) / 6.0;
            }

            x = mPt;
        }

        /// <summary>
        /// Mass-action rate of species indice: for each step where its net coefficient is nonzero,
        /// NuTotal times k times each concentration raised to minus its negative Nu. Example: A + B
        /// -&gt; C with k = 2, A = 0.5 and B = 0.4 gives -1 * 2 * 0.5 * 0.4 = -0.4 for A.
        /// </summary>
        private double F(double[] x, int indice)
        {
            double etat = 0.0;

            for (int e = 0; e < Etapes.Count; ++e)
            {
                if (NuTotal[e, indice] != 0.0)
                {
                    double valeur = NuTotal[e, indice] * Etapes.GetK(e);

                    for (int ic = 0; ic < x.Count(); ++ic)
                    {
                        double dValeurNu = Nu[e, ic];
                        if (dValeurNu < 0.0)
                        {
                            valeur *= Math.Pow(x[ic], -dValeurNu);
                        }
                    }
                    etat += valeur;
                }
            }

            return etat;
        }

        /// <summary>
        /// Copies the new state into mC except for species flagged as constant, which keep their
        /// initial value; a negative value among the copied ones makes the substep invalid.
        /// </summary>
        private bool evalueC(double[] x)
        {
            bool bInvalid = false;
            for(int i = 0; i < NbEspece; ++i)
            {
                if (!Etapes.GetFlagConcentrationConstante(i))
                {
                    mC[i] = x[i];
                    if (mC[i] < 0.0)
                    {
                        bInvalid = true;
                    }
                }
            }

            return bInvalid;
        }

        /// <summary>
        /// Writes the exercise fields and the three strings but not Etapes, so the steps reach the
        /// file only through the strings that PrepareToSave refreshes from them.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteComment("Mécanisme");
            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Version", Version.ToString());
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("ReponseExercice", ReponseExercice);
            writer.WriteElementString("Cache", Cache);
            writer.WriteElementString("Reactions", Reactions);
            writer.WriteElementString("Constantes", Constantes);
            writer.WriteElementString("Concentrations", Concentrations);
            writer.WriteElementString("TMax", TMax.ToString());
        }

        /// <summary>
        /// façon efficace standard stackoverflow de lire les fichiers xml
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // Each known, non-empty element takes its text from the next node; empty or unknown
            // elements leave the property as it is.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (reader.Name == "Titre")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            this.Titre = reader.Value;
                        }
                    }
                    else if (reader.Name == "Dossier")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            this.Dossier = reader.Value;
                        }
                    }
                    else if (reader.Name == "Version")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            // int.Parse throws on non-numeric text, and Deserialize passes such
                            // errors on as InvalidOperationException, which Load catches.
                            this.Version = int.Parse(reader.Value);
                        }
                    }
                    else if (reader.Name == "Info")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            this.Info = reader.Value;
                        }
                    }
                    else if (reader.Name == "EnonceExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            this.EnonceExercice = reader.Value;
                        }
                    }
                    else if (reader.Name == "ReponseExercice")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            this.ReponseExercice = reader.Value;
                        }
                    }
                    else if (reader.Name == "Cache")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            this.Cache = reader.Value;
                        }
                    }
                    else if (reader.Name == "Reactions")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.Reactions = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "Constantes")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.Constantes = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "Concentrations")
                    {
                        if (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                this.Concentrations = reader.Value;
                            }
                        }
                    }
                    else if (reader.Name == "TMax")
                    {
                        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                        {
                            this.TMax = double.Parse(reader.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No schema is supplied for IXmlSerializable.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// FileMode.Create creates the file or truncates it. I/O and serializer errors give false
        /// with the exception text, and any other exception propagates.
        /// </summary>
        public static Tuple<bool, string> Save(Mecanisme mecanisme, string fileName)
        {
            bool b = true;
            string sException = "";

            try
            {
                var ser = new XmlSerializer(typeof(Mecanisme));
                using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    ser.Serialize(stream, mecanisme);
                }
            }
            catch (System.IO.IOException ex)
            {
                b = false;
                sException = ex.ToString();
            }
            catch(InvalidOperationException ex) 
            {
                b = false;
                sException = ex.ToString();
            }

            return new Tuple<bool, string>(b, sException);
        }

        /// <summary>
        /// Returns the loaded object with an empty message, or null with the exception text on I/O,
        /// serializer or null-argument errors.
        /// </summary>
        public static Tuple<Mecanisme, string> Load(string fileName)
        {
            Mecanisme mecanisme = null;
            string sException = "";

            try
            {
                var ser = new XmlSerializer(typeof(Mecanisme));
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // DTDs are refused, and no resolver fetches external entities.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader xmlReader = XmlReader.Create(stream, settings))
                    {
                        mecanisme = (Mecanisme)ser.Deserialize(xmlReader);
                    }
                    // The steps are compiled from the strings read, as for a library entry.
                    if (!string.IsNullOrEmpty(mecanisme.Reactions))
                    {
                        mecanisme.SetReactionsSousFormeCompilee(mecanisme.Reactions);
                        // Missing constants or concentrations become an empty string, which parses
                        // as a single 0 for step 0 or species 0.
                        mecanisme.SetConstantesSousFormeCompilee(mecanisme.Constantes ?? "");
                        mecanisme.SetConcentrationsSousFormeCompilee(mecanisme.Concentrations ?? "");
                        // TempsSimulation is taken from TMax only when reactions were read;
                        // otherwise the steps stay empty and the time stays 10.
                        mecanisme.TempsSimulation = mecanisme.TMax;
                    }
                }
            }
            catch(IOException ex)
            {
                mecanisme = null;
                sException = ex.ToString();
            }
            catch(InvalidOperationException ex)
            {
                mecanisme = null;
                sException = ex.ToString();
            }
            catch(ArgumentNullException ex)
            {
                mecanisme = null;
                sException = ex.ToString();
            }

            return new Tuple<Mecanisme, string>(mecanisme, sException);
        }
    }
}
