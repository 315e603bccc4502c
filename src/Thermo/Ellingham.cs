/*
 * Builds Ellingham-style diagrams for one element and its oxides or chlorides. Each species read
 * from ThermoDB is sorted by its oxidant-per-element ratio DO. Each pair of neighbours then gets a
 * boundary made of straight ΔrG0(T) segments, whose slope changes at the melting and boiling
 * points inside the chosen temperature range. Ellingham.Initialise loads and sorts the species,
 * then MiseAJour runs CalculDroites, TraiteDismutation and the per-species Simplifie in that
 * order, since each step reads lists the previous one wrote. TraiteDismutation finds the first
 * neighbouring triple whose two boundaries meet, cuts them at that temperature and adds a direct
 * boundary between the outer two species. Simuler turns the stored segments into plot segments and
 * labels, either from the untouched "_avant" copies or from the cut lists plus the new boundary.
 */
using System;
using System.Collections.Generic;
using DataBase;
using Classification;
using JalteNex;
using Simulation;

namespace Thermo
{
    /// <summary>
    /// Ordered segments forming one boundary between two species, plus the reaction that boundary
    /// describes. As GetFrontiereListe fills it, Bas is the species with the lower DO and Haut the
    /// one with the higher DO.
    /// </summary>
    public class DroiteEllinghamListe : List<DroiteEllingham>
    {
        /// <summary>
        /// Tolerance Simplifie uses to treat two ΔH, ΔS or endpoint temperature values as equal.
        /// </summary>
        private const double eps = 0.001d;
        /// <summary>
        /// Selects which oxidant (O2 or Cl2) Equation writes between the two sides.
        /// </summary>
        private ELLINGHAM EllinghamID;

        public string FormuleHaut { get; set; }
        public string FormuleBas { get; set; }
        /// <summary>
        /// Numeric stoichiometric coefficients from GetFrontiereListe; the Str forms come from
        /// MathUtil.Rationnel and are what Equation prints and compares with "1".
        /// </summary>
        public double NuHaut { get; set; }
        public double NuBas { get; set; }
        public string NuHautStr { get; set; }
        public string NuBasStr { get; set; }

        public DroiteEllinghamListe(ELLINGHAM id = ELLINGHAM.O2)
            : base()
        {
            this.EllinghamID = id;
            this.FormuleHaut = "";
            this.FormuleBas = "";
            this.NuHaut = 0.0;
            this.NuBas = 0.0;
            this.NuHautStr = "";
            this.NuBasStr = "";
        }
        /// <summary>
        /// Builds a new DroiteEllingham from each segment of other instead of adding the same
        /// objects, so edits to segment bounds on one list are not made through the other list's
        /// references.
        /// </summary>
        public DroiteEllinghamListe(DroiteEllinghamListe other)
            : base()
        {
            this.EllinghamID = other.EllinghamID;
            foreach (DroiteEllingham dr in other)
            {
                this.Add(new DroiteEllingham(dr));
            }
            this.FormuleHaut = other.FormuleHaut;
            this.FormuleBas = other.FormuleBas;
            this.NuHaut = other.NuHaut;
            this.NuBas = other.NuBas;
            this.NuHautStr = other.NuHautStr;
            this.NuBasStr = other.NuBasStr;
        }
        /// <summary>
        /// Writes the Bas side, then the oxidant, then "==", then the Haut side. A coefficient
        /// whose text is exactly "1" is left out. For an ID other than O2 or Cl2, no oxidant term
        /// and no "==" are written, so the two formulas run together.
        /// </summary>
        public string Equation
        {
            get
            {
                string str = "";
                if (this.NuBasStr != "1")
                {
                    str += NuBasStr;
                    str += " ";
                }
                str += this.FormuleBas;
                switch (this.EllinghamID)
                {
                    case ELLINGHAM.O2:
                        str += " + O2 == ";
                        break;
                    case ELLINGHAM.Cl2:
                        str += " + Cl2 == ";
                        break;
                }
                if (this.NuHautStr != "1")
                {
                    str += NuHautStr;
                    str += " ";
                }
                str += this.FormuleHaut;
                return str;
            }
        }

        /// <summary>
        /// Linear scan that stops at the first segment whose domain holds T, returning its ΔrG0 and
        /// index. When domains overlap, the earlier segment in list order wins. If no segment holds
        /// T, including on an empty list, it returns 0 with itemTrouve = -1, so callers must test
        /// the index, since 0 is also a possible ΔrG0.
        /// </summary>
        public double GetDeltaRG0(double T, out int itemTrouve)
        {
            double dr0 = 0.0;
            itemTrouve = -1;
            int i = 0;
            bool flagFind = false;
            while (i < this.Count && !flagFind)
            {
                DroiteEllingham dem = this[i];
                if (dem.IsTInDomaine(T))
                {
                    flagFind = true;
                    itemTrouve = i;
                    dr0 = dem.GetDeltaRG0(T);
                }
                ++i;
            }
            return dr0;
        }
        /// <summary>
        /// Merges segments lying on the same line that touch end to end. For example, [298,1000]
        /// and [1000,1500] with equal ΔH and ΔS become one segment [298,1500]. Exact duplicates are
        /// dropped. Each segment is compared only with those already kept, in one pass.
        /// </summary>
        public void Simplifie()
        {
            // The snapshot is needed because this list is cleared and rebuilt while the old
            // segments are walked.
            DroiteEllinghamListe tmp = new DroiteEllinghamListe(this);
            this.Clear();
            foreach (DroiteEllingham dr in tmp)
            {
                bool flagTrouve = false;
                double t1 = dr.TDebut;
                double t2 = dr.TFin;
                double hr = dr.DeltaRH0;
                double sr = dr.DeltaRS0;
                foreach (DroiteEllingham ds in this)
                {
                    double tso = ds.TDebut;
                    double tse = ds.TFin;
                    double hs = ds.DeltaRH0;
                    double ss = ds.DeltaRS0;
                    // Same line within eps for both ΔH and ΔS; only then are the temperature
                    // ranges compared.
                    if (Math.Abs(hs - hr) < eps && Math.Abs(ss - sr) < eps)
                    {
                        if (Math.Abs(tso - t1) < eps && Math.Abs(tse - t2) < eps)
                        {
                            // Same line and same range: dr is a duplicate and is not added.
                            flagTrouve = true;
                        }
                        else if (Math.Abs(tso - t2) < eps)
                        {
                            flagTrouve = true;
                            // The kept segment starts where dr ends, so it is stretched back to
                            // dr's start and absorbs dr.
                            ds.TDebut = t1;
                        }
                        else if (Math.Abs(tse - t1) < eps)
                        {
                            flagTrouve = true;
                            // The kept segment ends where dr starts, so it is stretched forward to
                            // dr's end.
                            ds.TFin = t2;
                        }
                    }
                }
                // No kept segment matched, so dr is added as a new copy.
                if (!flagTrouve)
                {
                    this.Add(new DroiteEllingham(dr));
                }
            }
        }
        /// <summary>
        /// Draws each segment whose TDebut is below TFin; other segments add nothing. ΔrG0 at both
        /// ends is divided by 1000 before plotting, matching the kJ axis range set in
        /// EllinghamListe.Effacer. Each drawn segment also gets two labels, the Haut formula above
        /// it and the Bas formula below it.
        /// </summary>
        public int Simuler(DIAGRAMME affichage, ref ADResultats resultats, ref ADSegments segments,
            double minT, double maxT)
        {
            int err = 0;
            foreach (var a in this)
            {
                if (a.TDebut < a.TFin)
                {
                    double x1 = a.GetDeltaRG0(a.TDebut) / 1000.0;
                    double x2 = a.GetDeltaRG0(a.TFin) / 1000.0;
                    segments.Add(new ADSegment(a.TDebut, x1, a.TFin, x2));
                    // Labels sit at 3/5 and 2/5 of the way along the segment: for TDebut = 300 and
                    // TFin = 800, the Haut label is at x = (900+1600)/5 = 500 and the Bas label at
                    // x = (600+2400)/5 = 600. They are offset +40 and −60 from the mean ordinate.
                    resultats.Labels.Add(new ADLabel((3.0 * a.TDebut + 2.0 * a.TFin) / 5.0, (x1 + x2) / 2.0 + 40.0, this.FormuleHaut)); 
                    resultats.Labels.Add(new ADLabel((2.0 * a.TDebut + 3.0 * a.TFin) / 5.0, (x1 + x2) / 2.0 - 60.0, this.FormuleBas));
                }
            }
            // No step here changes err, so the count returned is 0.
            return err;
        }
    }
    /// <summary>
    /// One species (the element itself, an oxide or a chloride) with its DataThermo, its
    /// composition counts and the boundary lists to its neighbours below and above in DO order.
    /// </summary>
    public class EspeceEllingham : DataThermo
    {
        private ELLINGHAM EllinghamID;

        /// <summary>
        /// Set by Ellingham.Initialise: NbU counts the element symbol in Formule, NbX counts O or
        /// Cl.
        /// </summary>
        public int NbU { get; set; }        // d'oxyde du métal
        public int NbX { get; set; }        // d'oxygène dans les oxydes
        /// <summary>
        /// Oxidant per element, scaled by 2, used as the ascending sort key. Fe2O3 gives 2·3/2 = 3
        /// and the bare metal gives 0. NbU = 0 makes this infinite, or NaN when NbX is also 0.
        /// </summary>
        public double DO
        {
            get
            {
                return 2.0 * this.NbX / this.NbU;
            }
        }
        /// <summary>
        /// Crossing temperature written on the middle species of the triple handled by
        /// TraiteDismutation; MiseAJour resets it to 0.
        /// </summary>
        public double TLimite { get; set; }
        /// <summary>
        /// TraiteDismutation sets this to 1 when VerifieDismutation returned a positive code and to
        /// −1 for −1 or −2; it stays 0 on species not in the handled triple.
        /// </summary>
        public int FlagDismutation { get; set; }        // -1 si avant, 1 si après

        /// <summary>
        /// Haut is the boundary to the next species up in DO, and Bas the boundary to the one
        /// below. After TraiteDismutation, the lists on the handled triple may be cut at TLimite.
        /// </summary>
        public DroiteEllinghamListe EllinghamListeHaut { get; set; }
        public DroiteEllinghamListe EllinghamListeBas { get; set; }
        /// <summary>
        /// Boundary between the outer two species of a dismutating triple, stored on all three; the
        /// outer two receive it here, the middle one in both lists.
        /// </summary>
        public DroiteEllinghamListe EllinghamListeHautDismutation { get; set; }
        public DroiteEllinghamListe EllinghamListeBasDismutation { get; set; }

        /// <summary>
        /// Copies written only by CalculDroites and not touched by TraiteDismutation, so Simuler
        /// can still draw the diagram before dismutation.
        /// </summary>
        public DroiteEllinghamListe EllinghamListeHaut_avant { get; set; }
        public DroiteEllinghamListe EllinghamListeBas_avant { get; set; }


        public EspeceEllingham(ELLINGHAM id = ELLINGHAM.O2) : base()
        {
            this.EllinghamID = id;
            this.NbU = 1;
            this.NbX = 0;
            this.TLimite = 0.0;
            this.FlagDismutation = 0;
            this.EllinghamListeHaut = new DroiteEllinghamListe(id);
            this.EllinghamListeBas = new DroiteEllinghamListe(id);
            this.EllinghamListeHautDismutation = new DroiteEllinghamListe(id);
            this.EllinghamListeBasDismutation = new DroiteEllinghamListe(id);
            this.EllinghamListeHaut_avant = new DroiteEllinghamListe(id);
            this.EllinghamListeBas_avant = new DroiteEllinghamListe(id);
        }
        /// <summary>
        /// Each of the six lists goes through the DroiteEllinghamListe copy constructor, so the new
        /// species owns its own lists.
        /// </summary>
        public EspeceEllingham(EspeceEllingham other) : base(other)
        {
            this.EllinghamID = other.EllinghamID;
            this.NbU = other.NbU;
            this.NbX = other.NbX;
            this.TLimite = other.TLimite;
            this.FlagDismutation = other.FlagDismutation;
            this.EllinghamListeHaut = new DroiteEllinghamListe(other.EllinghamListeHaut);
            this.EllinghamListeBas = new DroiteEllinghamListe(other.EllinghamListeBas);
            this.EllinghamListeHautDismutation = new DroiteEllinghamListe(other.EllinghamListeHautDismutation);
            this.EllinghamListeBasDismutation = new DroiteEllinghamListe(other.EllinghamListeBasDismutation);
            this.EllinghamListeHaut_avant = new DroiteEllinghamListe(other.EllinghamListeHaut_avant);
            this.EllinghamListeBas_avant = new DroiteEllinghamListe(other.EllinghamListeBas_avant);
        }
        /// <summary>
        /// NbU and NbX start at 1 and 0 here; Ellingham.Initialise overwrites them from the
        /// formula.
        /// </summary>
        public EspeceEllingham(ELLINGHAM id, DataThermo aData) : base(aData)
        {
            this.EllinghamID = id;
            this.NbU = 1;
            this.NbX = 0;
            this.TLimite = 0.0;
            this.FlagDismutation = 0;
            this.EllinghamListeHaut = new DroiteEllinghamListe(id);
            this.EllinghamListeBas = new DroiteEllinghamListe(id);
            this.EllinghamListeHautDismutation = new DroiteEllinghamListe(id);
            this.EllinghamListeBasDismutation = new DroiteEllinghamListe(id);
            this.EllinghamListeHaut_avant = new DroiteEllinghamListe(id);
            this.EllinghamListeBas_avant = new DroiteEllinghamListe(id);
        }

        /// <summary>
        /// Counts the transition temperatures that are nonzero, giving 0, 1 or 2.
        /// </summary>
        public int GetNbChangementPhase()
        {
            int nb = 0;
            if (this.Tfus != 0.0) nb++;
            if (this.Tvap != 0.0) nb++;
            return nb;
        }
        /// <summary>
        /// Merges segments in each of the six lists separately; the lists are not compared with one
        /// another.
        /// </summary>
        public void Simplifie()
        {
            this.EllinghamListeBas.Simplifie();
            this.EllinghamListeBas_avant.Simplifie();
            this.EllinghamListeBasDismutation.Simplifie();
            this.EllinghamListeHaut.Simplifie();
            this.EllinghamListeHaut_avant.Simplifie();
            this.EllinghamListeHautDismutation.Simplifie();
        }
    }
    /// <summary>
    /// All species of one element, kept sorted by DO, with the boundaries between neighbours.
    /// </summary>
    public class Ellingham : List<EspeceEllingham>
    {
        private ELLINGHAM EllinghamID;
        private int UID;                    // idx dans la DB thermo du symbole de l'atome
        public string Symbole { get; private set; }
        /// <summary>
        /// Range used by the last MiseAJour; Simuler recomputes when it is asked for a different
        /// one.
        /// </summary>
        private double TMin;
        private double TMax;
        private string Nom;
        private double G0Min;
        private double G0Max;
        /// <summary>
        /// Incremented for each segment examined while a dismutation is handled, so any value above
        /// 0 means a dismutating triple with at least one boundary segment was found.
        /// </summary>
        public int FlagPossedeDismutation { get; private set; }

        public Ellingham() : base()
        {
            this.EllinghamID = ELLINGHAM.O2;
            this.UID = -1;
            this.Symbole = "";
            this.Nom = "";
            // Default range of 298 to 3000 K, used until Initialise or MiseAJour replaces it.
            this.TMin = 298.0;
            this.TMax = 3000.0;
            this.FlagPossedeDismutation = 0;
        }

        /// <summary>
        /// Species are copied through EspeceEllingham's copy constructor, so the new diagram owns
        /// its boundary lists.
        /// </summary>
        public Ellingham(Ellingham other)
        {
            foreach (EspeceEllingham ee in other)
            {
                this.Add(new EspeceEllingham(ee));
            }
            this.EllinghamID = other.EllinghamID;
            this.UID = other.UID;                    // idx dans la DB thermo du symbole de l'atome
            this.Symbole = other.Symbole;
            this.Nom = other.Nom;
            this.TMin = other.TMin;
            this.TMax = other.TMax;
            this.FlagPossedeDismutation = other.FlagPossedeDismutation;
        }
        /// <summary>
        /// Clears the diagram and reloads every species of symbole for oxidant id. It sorts them by
        /// DO and computes boundaries and dismutation over [minT, maxT]. It reports through the out
        /// flag whether a dismutation was handled. minG0 and maxG0 are only stored.
        /// </summary>
        public void Initialise(ELLINGHAM id, string symbole, double minT, double maxT,
            double minG0, double maxG0, out bool flagPossedeDismutation)
        {
            this.Clear();
            this.FlagPossedeDismutation = 0;
            this.G0Min = minG0;
            this.G0Max = maxG0;
            this.EllinghamID = id;
            // UID comes from the element's own entry in ThermoDB, looked up by its formula.
            DataThermo dtAtome = ThermoDB.GetDataThermoByFormule(symbole);
            this.UID = dtAtome.IDx;
            this.Symbole = symbole;
            this.Nom = ClassificationDB.GetNomBySymbol(symbole);
            List<DataThermo> dataL = ThermoDB.GetDataThermoEllingham(id, symbole);
            foreach (DataThermo dt in dataL)
            {
                EspeceEllingham ee = new EspeceEllingham(id, dt);
                ee.NbU = ClassificationUtil.GetNbSymboleInFormule(this.Symbole, ee.Formule);
                // NbX counts O for O2 and Cl for Cl2; for any other ID it keeps the constructor
                // value 0.
                switch (this.EllinghamID)
                {
                    case ELLINGHAM.O2:
                        ee.NbX = ClassificationUtil.GetNbSymboleInFormule("O", ee.Formule);
                        break;
                    case ELLINGHAM.Cl2:
                        ee.NbX = ClassificationUtil.GetNbSymboleInFormule("Cl", ee.Formule);
                        break;
                }
                this.Add(ee);
            }
            // Sorting has to come before MiseAJour, because CalculDroites pairs species by
            // adjacent index.
            this.OrdonneEspeceEllingham();
            this.MiseAJour(minT, maxT);
            flagPossedeDismutation = this.FlagPossedeDismutation > 0;
        }
        /// <summary>
        /// Display title: the element name followed by the oxide or chloride phrase matching the
        /// oxidant; another ID leaves the name alone.
        /// </summary>
        public string LabelMetalOxyde
        {
            get
            {
                string str = this.Nom;
                switch (this.EllinghamID)
                {
                    case ELLINGHAM.O2:
                        str += " et ses oxydes";
                        break;
                    case ELLINGHAM.Cl2:
                        str += " et ses chlorures";
                        break;
                }
                return str;
            }
        }
        /// <summary>
        /// Adds one ADSegments group per adjacent species pair to resultats, recomputing everything
        /// first when the requested range differs from the stored one. The returned value is the
        /// sum of the counts returned by the list Simuler calls.
        /// </summary>
        public int Simuler(DIAGRAMME affichage, ref ADResultats resultats, double minT, double maxT)
        {
            int err = 0;
            if (minT != this.TMin || maxT != this.TMax)
            {
                this.MiseAJour(minT, maxT);
            }
            // Each group is drawn from the lower species' Haut lists, so the last species never
            // starts a group; with fewer than two species nothing is added.
            for (int i = 0; i < this.Count - 1; i++)
            {
                var segments = new ADSegments();
                segments.Name = this.Nom;
                // AVANT_DISMUTATION draws the "_avant" copies and APRES_DISMUTATION the cut lists;
                // for any other value the group is still added but stays empty.
                if (affichage != DIAGRAMME.AVANT_DISMUTATION)
                {
                    if (affichage == DIAGRAMME.APRES_DISMUTATION)
                    {
                        // The after view draws the cut boundary to the next species plus the outer
                        // boundary stored on this species by TraiteDismutation.
                        err += this[i].EllinghamListeHaut.Simuler(affichage, ref resultats, ref segments, minT, maxT);
                        err += this[i].EllinghamListeHautDismutation.Simuler(affichage, ref resultats, ref segments, minT, maxT);
                    }
                }
                else
                {
                    err += this[i].EllinghamListeHaut_avant.Simuler(affichage, ref resultats, ref segments, minT, maxT);
                }
                resultats.Segments.Add(segments);
            }
            return err;
        }
        /// <summary>
        /// Recomputes all boundaries for [minT, maxT]. Dismutation state is reset first, then
        /// CalculDroites, TraiteDismutation and Simplifie run in that order.
        /// </summary>
        public void MiseAJour(double minT, double maxT)
        {
            this.TMin = minT;
            this.TMax = maxT;
            this.FlagPossedeDismutation = 0;
            foreach (EspeceEllingham ee in this)
            {
                ee.TLimite = 0.0;
                ee.FlagDismutation = 0;
                ee.EllinghamListeHautDismutation.Clear();
                ee.EllinghamListeBasDismutation.Clear();
            }
            this.CalculDroites();
            this.TraiteDismutation();
            foreach (EspeceEllingham ee in this)
            {
                ee.Simplifie();
            }
        }

        /// <summary>
        /// Repeats passes that swap any later species with a smaller DO into an earlier slot, until
        /// a full pass makes no swap. The result is ascending DO. Swaps go through copy
        /// constructors, so each slot gets a new object.
        /// </summary>
        public void OrdonneEspeceEllingham()
        {
            bool flagTri = false;
            while (!flagTri)
            {
                flagTri = true;
                for (int i = 0; i < this.Count - 1; i++)
                {
                    double doi = this[i].DO;
                    for (int j = i + 1; j < this.Count; j++)
                    {
                        if (this[j].DO < doi)
                        {
                            flagTri = false;
                            EspeceEllingham tmp1 = new EspeceEllingham(this[i]);
                            EspeceEllingham tmp2 = new EspeceEllingham(this[j]);
                            this[j] = new EspeceEllingham(tmp1);
                            this[i] = new EspeceEllingham(tmp2);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Computes one boundary per adjacent pair and stores four copies of it. With three
        /// species, pairs (0,1) and (1,2) are filled, so species 0 gets only Haut lists and species
        /// 2 only Bas lists.
        /// </summary>
        public void CalculDroites()
        {
            for (int i = 0; i < this.Count - 1; i++)
            {
                DroiteEllinghamListe der = this.GetFrontiereListe(i, i + 1, this.TMin, this.TMax);
                this[i].EllinghamListeHaut = new DroiteEllinghamListe(der);
                this[i + 1].EllinghamListeBas = new DroiteEllinghamListe(der);
                this[i].EllinghamListeHaut_avant = new DroiteEllinghamListe(der);
                this[i + 1].EllinghamListeBas_avant = new DroiteEllinghamListe(der);
            }
        }
        /// <summary>
        /// Handles dismutation: for the first index i where the boundaries (i,i+1) and (i+1,i+2)
        /// meet, it keeps only part of each and adds a direct boundary (i,i+2).
        /// </summary>
        public void TraiteDismutation()
        {
            bool flagDone = false;
            // A triple is needed, so with fewer than three species the loop does not run.
            for (int i = 0; i < this.Count - 2; i++)
            {
                double Td;
                // Compares boundary (i,i+1) with boundary (i+1,i+2); both are read from the Haut
                // lists of species i and i+1.
                int err = this.VerifieDismutation(i, i + 1, out Td);

                // flagDone restricts the rewrite to the first triple found; later triples are
                // still checked, but their result is ignored.
                if (err != 0 && !flagDone)
                {
                    flagDone = true;
                    // Work is done on copies that replace all three species at the end.
                    EspeceEllingham tmp1 = new EspeceEllingham(this[i]);   // CaO
                    EspeceEllingham tmp2 = new EspeceEllingham(this[i + 1]);   // Ca
                    EspeceEllingham tmp3 = new EspeceEllingham(this[i + 2]);   // CaO2
                    tmp2.TLimite = Td;
                    tmp2.FlagDismutation = err > 0 ? 1 : -1;

                    tmp1.EllinghamListeHautDismutation.Clear();
                    for (int k = 0; k < tmp1.EllinghamListeHaut.Count; k++)
                    {
                        DroiteEllingham drH = tmp1.EllinghamListeHaut[k];
                        // Positive code: only the part of boundary (i,i+1) below Td is kept, and a
                        // segment straddling Td ends at Td.
                        if (err > 0)   // dismutation de l'espece BAS seulement
                        {
                            this.FlagPossedeDismutation++;
                            if (drH.TFin < Td)  // droitte qu'il ne faut pas dismuter
                            {
                                tmp1.EllinghamListeHautDismutation.Add(new DroiteEllingham(drH));
                            }
                            else if (drH.TDebut < Td) // droitte à couper
                            {
                                drH.TFin = Td;
                                tmp1.EllinghamListeHautDismutation.Add(new DroiteEllingham(drH));
                            }
                        }
                        else if (err == -2)   // cas particulier d'un metal non dismutant avec dismutation
                        {
                            // Code −2 keeps no segment, so boundary (i,i+1) becomes empty while
                            // the flag is still counted.
                            this.FlagPossedeDismutation++;
                        }
                        else   // dismutation de l'espece HAUT seulement
                        {
                            // Code −1: only the part above Td is kept, and a straddling segment
                            // starts at Td.
                            this.FlagPossedeDismutation++;
                            if (drH.TDebut > Td)  // droitte qu'il ne faut pas dismuter
                            {
                                tmp1.EllinghamListeHautDismutation.Add(new DroiteEllingham(drH));
                            }
                            else if (drH.TFin > Td) // droitte à couper
                            {
                                drH.TDebut = Td;
                                tmp1.EllinghamListeHautDismutation.Add(new DroiteEllingham(drH));
                            }
                        }
                    }
                    // Haut is rebuilt from the kept parts; HautDismutation is then reused to hold
                    // the new outer boundary.
                    tmp1.EllinghamListeHaut.Clear();
                    for (int k = 0; k < tmp1.EllinghamListeHautDismutation.Count; k++)
                    {
                        tmp1.EllinghamListeHaut.Add(new DroiteEllingham(tmp1.EllinghamListeHautDismutation[k]));
                    }

                    // The outer boundary covers [Td, TMax] for a positive code, [TMin, Td] for −1
                    // and [TMin, TMax] for −2. With Td = 1200 and a range of 298 to 2000, a
                    // positive code gives 1200 to 2000.
                    DroiteEllinghamListe der = this.GetFrontiereListe(i, i + 2,
                        err < 0 ? this.TMin : Td, err > 0 || err == -2 ? this.TMax : Td);
                    tmp1.EllinghamListeHautDismutation = new DroiteEllinghamListe(der);

                    // The middle species mirrors its neighbours: its Bas lists equal species i's
                    // Haut lists, and below its Haut lists equal species i+2's Bas lists.
                    tmp2.EllinghamListeBas = new DroiteEllinghamListe(tmp1.EllinghamListeHaut);
                    tmp2.EllinghamListeBasDismutation = new DroiteEllinghamListe(tmp1.EllinghamListeHautDismutation);

                    // Boundary (i+1,i+2), read from species i+2's Bas list, is filtered with the
                    // same rules as boundary (i,i+1).
                    tmp3.EllinghamListeBasDismutation.Clear();
                    for (int k = 0; k < tmp3.EllinghamListeBas.Count; k++)
                    {
                        DroiteEllingham drB = tmp3.EllinghamListeBas[k];
                        if (err > 0)   // dismutation de l'espece BAS seulement
                        {
                            this.FlagPossedeDismutation++;
                            if (drB.TFin < Td)  // droitte qu'il ne faut pas dismuter
                            {
                                tmp3.EllinghamListeBasDismutation.Add(new DroiteEllingham(drB));
                            }
                            else if (drB.TDebut < Td) // droitte à couper
                            {
                                drB.TFin = Td;
                                tmp3.EllinghamListeBasDismutation.Add(new DroiteEllingham(drB));
                            }
                        }
                        else if (err == -2)   // cas particulier d'un metal non dismutant avec dismutation
                        {
                            this.FlagPossedeDismutation++;
                        }
                        else   // dismutation de l'espece HAUT seulement
                        {
                            this.FlagPossedeDismutation++;
                            if (drB.TDebut > Td)  // droitte qu'il ne faut pas dismuter
                            {
                                tmp3.EllinghamListeBasDismutation.Add(new DroiteEllingham(drB));
                            }
                            else if (drB.TFin > Td) // droitte à couper
                            {
                                drB.TDebut = Td;
                                tmp3.EllinghamListeBasDismutation.Add(new DroiteEllingham(drB));
                            }
                        }
                    }
                    tmp3.EllinghamListeBas.Clear();
                    for (int k = 0; k < tmp3.EllinghamListeBasDismutation.Count; k++)
                    {
                        tmp3.EllinghamListeBas.Add(new DroiteEllingham(tmp3.EllinghamListeBasDismutation[k]));
                    }

                    tmp3.EllinghamListeBasDismutation = new DroiteEllinghamListe(der);

                    tmp2.EllinghamListeHaut = new DroiteEllinghamListe(tmp3.EllinghamListeBas);
                    tmp2.EllinghamListeHautDismutation = new DroiteEllinghamListe(tmp3.EllinghamListeBasDismutation);

                    // The three copies replace the originals in one step.
                    this[i] = tmp1;
                    this[i + 1] = tmp2;
                    this[i + 2] = tmp3;
                }
            }
        }

        /// <summary>
        /// Builds boundary (indice1, indice2) as segments over [Tmin, Tmax], with ΔH and ΔS updated
        /// at every melting or boiling point of either species inside that range.
        /// </summary>
        private DroiteEllinghamListe GetFrontiereListe(int indice1, int indice2, double Tmin, double Tmax)
        {
            DroiteEllinghamListe der = new DroiteEllinghamListe(this.EllinghamID);
            EspeceEllingham ee1 = this[indice1];   // ex. CaO
            EspeceEllingham ee2 = this[indice2];   // ex. Ca

            // Coefficients for one mole of oxidant, with the reactant negative. For Fe (NbU 1, NbX
            // 0) and Fe2O3 (NbU 2, NbX 3), the denominator is 0·2 − 3·1 = −3, so nu1 = −4/3 and
            // nu2 = 2/3. Two species with equal DO make the denominator 0 and the coefficients
            // infinite.
            double nu1 = 2.0 * ee2.NbU / (ee1.NbX * ee2.NbU - ee2.NbX * ee1.NbU);
            double nu2 = -2.0 * ee1.NbU / (ee1.NbX * ee2.NbU - ee2.NbX * ee1.NbU);
            der.FormuleBas = ee1.Formule;
            der.FormuleHaut = ee2.Formule;
            der.NuBas = nu1;
            der.NuHaut = nu2;
            der.NuBasStr = MathUtil.Rationnel(nu1);
            der.NuHautStr = MathUtil.Rationnel(nu2);

            // Reaction values are the coefficient-weighted sums for the two species, with one mole
            // of oxidant's S0 subtracted because it is consumed.
            double deltaH = nu2 * ee2.DeltaFH0 + nu1 * ee1.DeltaFH0;
            double deltaS = nu2 * ee2.S0 + nu1 * ee1.S0;
            switch (this.EllinghamID)
            {
                case ELLINGHAM.O2:
                    deltaS -= ThermoUtil.S0_02;
                    break;
                case ELLINGHAM.Cl2:
                    deltaS -= ThermoUtil.S0_Cl2;
                    break;
            }

            // Stands for "no transition"; it sorts after any real temperature and never passes the
            // dt[k] < Tmax test.
            const double sentinelle = 10000000000.0;
            // A transition outside [Tmin, Tmax], or equal to ThermoUtil.TEMPERATURE_MIN or
            // TEMPERATURE_MAX, is treated as absent.
            double Tf1 = ee1.Tfus < Tmin || ee1.Tfus > Tmax || ee1.Tfus == ThermoUtil.TEMPERATURE_MIN ||
                ee1.Tfus == ThermoUtil.TEMPERATURE_MAX ? sentinelle : ee1.Tfus;
            double Tf2 = ee2.Tfus < Tmin || ee2.Tfus > Tmax || ee2.Tfus == ThermoUtil.TEMPERATURE_MIN ||
                ee2.Tfus == ThermoUtil.TEMPERATURE_MAX ? sentinelle : ee2.Tfus;
            double Tv1 = ee1.Tvap < Tmin || ee1.Tvap > Tmax || ee1.Tvap == ThermoUtil.TEMPERATURE_MIN ||
                ee1.Tvap == ThermoUtil.TEMPERATURE_MAX ? sentinelle : ee1.Tvap;
            double Tv2 = ee2.Tvap < Tmin || ee2.Tvap > Tmax || ee2.Tvap == ThermoUtil.TEMPERATURE_MIN ||
                ee2.Tvap == ThermoUtil.TEMPERATURE_MAX ? sentinelle : ee2.Tvap;

            // dt holds the transitions in ascending order; dt[4] stays the sentinel, so it can
            // bound the segment started at dt[3].
            double[] dt = new double[5];        // 4 changements d'état mini et la borne supérieure
            for (int k = 0; k < dt.Length; k++) dt[k] = sentinelle;
            // Merges the two species' transitions by comparing melting points first, then placing
            // the boiling points around them.
            if (Tf1 < Tf2)
            {
                dt[0] = Tf1;
                if (Tf2 <= Tv1)
                {
                    dt[1] = Tf2;
                    if (Tv1 < Tv2)
                    {
                        dt[2] = Tv1;
                        dt[3] = Tv2;
                    }
                    else
                    {
                        dt[2] = Tv2;
                        dt[3] = Tv1;
                    }
                }
                else
                {
                    dt[1] = Tv1;
                    dt[2] = Tf2;
                    dt[3] = Tv2;
                }
            }
            else if (Tf1 > Tf2)
            {
                dt[0] = Tf2;
                if (Tf1 < Tv2)
                {
                    dt[1] = Tf1;
                    if (Tv2 < Tv1)
                    {
                        dt[2] = Tv2;
                        dt[3] = Tv1;
                    }
                    else
                    {
                        dt[2] = Tv1;
                        dt[3] = Tv2;
                    }
                }
                else
                {
                    dt[1] = Tv2;
                    dt[2] = Tf1;
                    dt[3] = Tv1;
                }
            }
            else if (Tv1 < Tv2)
            {
                // When the melting points are equal, including both absent, only the two boiling
                // points are placed.
                dt[0] = Tv1;
                dt[1] = Tv2;
            }
            else if (Tv1 >= Tv2)
            {
                dt[0] = Tv2;
                dt[1] = Tv1;
            }

            double ta = Tmin;
            double tb = dt[0] > Tmax ? Tmax : dt[0];
            // When dt[0] is not above Tmin, no segment is made before the first transition.
            if (Tmin < dt[0])
            {
                der.Add(new DroiteEllingham(ta, tb, deltaH, deltaS));
            }
            ta = tb;
            // Example: if ee1 melts at 1115 and boils at 1757, ee2 has no transition in range, and
            // the range is 298 to 2000, then dt is [1115, 1757, s, s, s]. That gives segments
            // 298–1115, 1115–1757 with ee1's fusion added, and 1757–2000 with its vaporisation
            // added.
            for (int k = 0; k < 4; k++)
            {
                if (dt[k] < Tmax)
                {
                    // The owner of a transition is found by exact equality with the stored values,
                    // which works because dt holds copies of them; the first matching branch wins.
                    if (dt[k] == ee1.Tfus)
                    {
                        deltaH = this.DeltaRH0ApresChangementEtat(deltaH, nu1, ee1.Lfus);
                        deltaS = this.DeltaRS0ApresChangementEtat(deltaS, nu1, ee1.Lfus, ee1.Tfus);
                    }
                    else if (dt[k] == ee1.Tvap)
                    {
                        deltaH = this.DeltaRH0ApresChangementEtat(deltaH, nu1, ee1.Lvap);
                        deltaS = this.DeltaRS0ApresChangementEtat(deltaS, nu1, ee1.Lvap, ee1.Tvap);
                    }
                    else if (dt[k] == ee2.Tfus)
                    {
                        deltaH = this.DeltaRH0ApresChangementEtat(deltaH, nu2, ee2.Lfus);
                        deltaS = this.DeltaRS0ApresChangementEtat(deltaS, nu2, ee2.Lfus, ee2.Tfus);
                    }
                    else if (dt[k] == ee2.Tvap)
                    {
                        deltaH = this.DeltaRH0ApresChangementEtat(deltaH, nu2, ee2.Lvap);
                        deltaS = this.DeltaRS0ApresChangementEtat(deltaS, nu2, ee2.Lvap, ee2.Tvap);
                    }
                    // Each segment runs to the next transition or to Tmax, whichever is lower.
                    tb = dt[k + 1] > Tmax ? Tmax : dt[k + 1];
                    der.Add(new DroiteEllingham(ta, tb, deltaH, deltaS));
                    ta = tb;
                }
            }
            return der;
        }

        /// <summary>
        /// Returns 1, −1 or −2 with the crossing temperature, or 0 when no decision was reached.
        /// Every pair of overlapping segments from the two boundaries is checked, and ΔrG0 is
        /// compared at both ends of the overlap. A pair where the itemBas boundary is below at both
        /// ends is passed over.
        /// </summary>
        public int VerifieDismutation(int itemBas, int itemHaut, out double TDismutation)
        {
            int err = 0;
            TDismutation = 0.0;
            int a = 0;
            bool flagFind = false;
            while (a < this[itemBas].EllinghamListeHaut.Count && !flagFind)
            {
                int b = 0;
                while (b < this[itemHaut].EllinghamListeHaut.Count && !flagFind)
                {
                    double aDeb = this[itemBas].EllinghamListeHaut[a].TDebut;
                    double aFin = this[itemBas].EllinghamListeHaut[a].TFin;
                    double bDeb = this[itemHaut].EllinghamListeHaut[b].TDebut;
                    double bFin = this[itemHaut].EllinghamListeHaut[b].TFin;

                    // Overlap of the two segments; a pair with an empty or single-point overlap is
                    // skipped.
                    double tInter1 = aDeb < bDeb ? bDeb : aDeb;
                    double tInter2 = aFin < bFin ? aFin : bFin;
                    if (tInter1 < tInter2)
                    {
                        double dr0a1 = this[itemBas].EllinghamListeHaut[a].GetDeltaRG0(tInter1);
                        double dr0a2 = this[itemBas].EllinghamListeHaut[a].GetDeltaRG0(tInter2);
                        double dr0b1 = this[itemHaut].EllinghamListeHaut[b].GetDeltaRG0(tInter1);
                        double dr0b2 = this[itemHaut].EllinghamListeHaut[b].GetDeltaRG0(tInter2);
                        // Below at the start but not at the end gives 1. Not below at the start
                        // but below at the end gives −1. Not below at either end gives −2.
                        if (dr0a1 < dr0b1)
                        {
                            if (!(dr0a2 < dr0b2))
                            {
                                flagFind = true;
                                err = 1;
                            }
                        }
                        else if (dr0a2 < dr0b2)
                        {
                            flagFind = true;
                            err = -1;
                        }
                        else
                        {
                            // cas ou l'espece la plus positive ne dismute pas. On conserve qd meme l'espece la moins positive
                            // dans le META_AVANT pour les equilibres avec les cristaux purs. Dans le META_APRES l'espece la moins
                            // positive n'est pas conservée
                            flagFind = true;
                            err = -2;
                        }
                        if (flagFind)
                        {
                            // Temperature at which ΔH − T·ΔS is equal for both segments, found
                            // from their ΔH and ΔS differences; for code −2 it can lie outside the
                            // overlap.
                            TDismutation = (this[itemHaut].EllinghamListeHaut[b].DeltaRH0 - 
                                            this[itemBas].EllinghamListeHaut[a].DeltaRH0) / 
                                            (this[itemHaut].EllinghamListeHaut[b].DeltaRS0 - 
                                            this[itemBas].EllinghamListeHaut[a].DeltaRS0);
                            this[itemBas].EllinghamListeHaut[a].GetDeltaRG0(TDismutation);
                        }
                    }
                    ++b;
                }
                ++a;
            }
            return err;
        }
        /// <summary>
        /// Adds the coefficient times the latent heat of the transition to ΔrH0.
        /// </summary>
        private double DeltaRH0ApresChangementEtat(double deltaRH0Avant, double nu, double deltaRH0ChangementEtat)
        {
            return deltaRH0Avant + nu * deltaRH0ChangementEtat;
        }

        /// <summary>
        /// Adds the coefficient times latent heat over transition temperature to ΔrS0; for example,
        /// nu = −2, L = 8540 and T = 1115 add about −15.3.
        /// </summary>
        private double DeltaRS0ApresChangementEtat(double deltaRS0Avant, double nu, double deltaRH0ChangementEtat, double TChangementEtat)
        {
            return deltaRS0Avant + nu * deltaRH0ChangementEtat / TChangementEtat;
        }
    }
    /// <summary>
    /// One diagram per element, sharing the oxidant ID and the plotting range in temperature and
    /// ΔrG0.
    /// </summary>
    public class EllinghamListe : List<Ellingham>
    {
        public ELLINGHAM EllinghamID { get; set; }

        public double TMin { get; set; }

        public double TMax { get; set; }

        public double DeltaRG0Min { get; set; }

        public double DeltaRG0Max { get; set; }

        public EllinghamListe() : base()
        {
            this.Effacer();
        }

        public EllinghamListe(EllinghamListe other) : base()
        {
            foreach (Ellingham e in other)
            {
                this.Add(new Ellingham(e));
            }
            this.EllinghamID = other.EllinghamID;
            this.TMin = other.TMin;
            this.TMax = other.TMax;
            this.DeltaRG0Min = other.DeltaRG0Min;
            this.DeltaRG0Max = other.DeltaRG0Max;
        }
        /// <summary>
        /// Restores the defaults (O2, 0 to 2000 K, −1000 to 100 kJ) and removes every diagram.
        /// </summary>
        public void Effacer()
        {
            this.EllinghamID = ELLINGHAM.O2;    // ellingham O2 par defaut
            this.TMin = 0.0;        // plage en temperature en K
            this.TMax = 2000.0;
            this.DeltaRG0Min = -1000.0;        // plage en ordonnée en kJ
            this.DeltaRG0Max = 100.0;
            this.Clear();
        }
        /// <summary>
        /// Sets the oxidant; with flagEffacer false the existing diagrams and range are kept.
        /// </summary>
        public void Initialise(bool flagEffacer = true, ELLINGHAM id = ELLINGHAM.O2)
        {
            if (flagEffacer) this.Effacer();
            this.EllinghamID = id;
        }
        /// <summary>
        /// Index of the first diagram whose Symbole equals symbole, or −1 when none does.
        /// </summary>
        public int ExisteEllinghamWithSymbole(string symbole)
        {
            int idx = -1;
            bool flagTrouve = false;
            int i = 0;
            while (i < this.Count && !flagTrouve)
            {
                if (this[i].Symbole == symbole)
                {
                    idx = i;
                    flagTrouve = true;
                }
                ++i;
            }
            return idx;
        }
        public void GetMinMax(out double minT, out double maxT,
            out double minG0, out double maxG0)
        {
            minT = this.TMin;
            maxT = this.TMax;
            minG0 = this.DeltaRG0Min;
            maxG0 = this.DeltaRG0Max;
        }
        /// <summary>
        /// Only stores the range; diagrams are not recomputed here.
        /// </summary>
        public void SetMinMax(double minT, double maxT,
            double minG0, double maxG0)
        {
            this.TMin = minT;
            this.TMax = maxT;
            this.DeltaRG0Min = minG0;
            this.DeltaRG0Max = maxG0;
        }
        /// <summary>
        /// With recalcul true, every diagram is recomputed over the new temperature range;
        /// otherwise each one recomputes only when its own Simuler receives a range different from
        /// the one it last used.
        /// </summary>
        public void SetMinMax(double minT, double maxT, bool recalcul)
        {
            this.TMin = minT;
            this.TMax = maxT;
            if (recalcul)
            {
                foreach(Ellingham e in this)
                {
                    e.MiseAJour(minT, maxT);
                }
            }
        }
        /// <summary>
        /// Fixed title, whatever the oxidant.
        /// </summary>
        public string TitreGraphe
        {
            get
            {
                return "Diagramme d'Ellingham";
            }
        }
    }
}
