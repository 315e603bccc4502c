/*
 * Builds a potential diagram for one element, plotting E against pH, or against pX of a ligand. It
 * reads the element's species, redox equations and complexes from ChimSolDB, lets constants packed
 * in Info override them, and turns them into a list of DataDegre, one per oxidation degree, each
 * holding EspeceEpH species ordered along the horizontal axis. Simuler is the entry point:
 * initialise rebuilds the degrees, calculFrontieres places the limits inside each degree and the
 * redox boundaries between consecutive degrees, and traiteDismutation2 cuts these boundaries at
 * shared abscissae and merges those around a species with no domain, giving goodFrontieres.
 * connectToSimulation and the prepare methods then turn boundaries into ADResultats segments and
 * labels. The axis is pH when XID is "OH-" or "HO-" and pX of XID otherwise, and most steps branch
 * on that test, walking boundaries left to right for pH and right to left for pX.
 */
using JalteNex;
using Classification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Collections.Specialized;
using static DataBase.clsException;
using Simulation;

namespace ChimSol
{
    /// <summary>
    /// Each item is one oxidation degree, added in the order initialise reads EspeceListe;
    /// calculFrontieres2 pairs item i with item i + 1 as the lower and upper degree of a redox
    /// couple, so the order of the items decides which boundaries exist.
    /// </summary>
    public class PotpH:List<DataDegre>
    {
        //domaine
        PROBLEME FlagProbleme; //chrome
        /// <summary>
        /// Redox equations of the element, reloaded by initialise; calculFrontieres2 looks one up
        /// for each pair of consecutive degrees by their DOx values and ends the pass with false
        /// when none matches.
        /// </summary>
        EquationRedoxListe EquationRedoxListe;
        /// <summary>
        /// Species of the element as read from ChimSolDB; initialise walks it in order, and each
        /// entry yields at most one DataDegre, except chromate, which adds none.
        /// </summary>
        EspeceListe EspeceListe;
        /// <summary>
        /// Complexes between the element's species and the ligand XID, kept only for the species
        /// where ChimSolDB reports one.
        /// </summary>
        CplxListe CplxListe;
        /// <summary>
        /// Nernst factor in volts per decade, 0.06 from commonConstruct: a tenfold change of the
        /// concentration term shifts a boundary by 0.06 divided by the number of electrons
        /// exchanged.
        /// </summary>
        double RTsurF;
        /// <summary>
        /// Selects how C0 enters the Nernst correction in calculFrontieres2 and the fixed limit of
        /// degree 6 for Cr; the copy constructor carries it over.
        /// </summary>
        CONVENTION_EPH Convention;
        /// <summary>
        /// Number of named domains, which is the number of species that the initialisation stage of
        /// connectToSimulation found with at least one boundary.
        /// </summary>
        public int NbDomaine { get { return NomDomaine.Count; } }
        /// <summary>
        /// Formula of each species that has a boundary, in the order connectToSimulation meets
        /// them; GetNomDomaine reads it by position.
        /// </summary>
        StringCollection NomDomaine;
        /// <summary>
        /// Total concentration used in every log10(C0) term; the default 0.1 from commonConstruct
        /// gives log10(C0) = -1.
        /// </summary>
        public double C0 { get; private set; }
        public string Label { get; private set; } //symbole de l'element
        /// <summary>
        /// Key handed to ChimSolDB to fetch the species, the equations and the element symbol.
        /// </summary>
        public string RefRedoxID {get; private set; }
        /// <summary>
        /// Ligand on the horizontal axis: "OH-" or "HO-" selects a pH axis, any other value a pX
        /// axis for that ligand.
        /// </summary>
        public string XID { get; private set; }
        /// <summary>
        /// Colour of the final boundary series and of the labels that prepareLabel adds.
        /// </summary>
        public Color Couleur { get; set; }
        public List<int> ParticipeListe { get; private set; } //permet de renseigner sur les degré d'oxydation on participe
        /// <summary>
        /// Set by traiteDismutation when it finds a dismutation; CollecteResultats then writes two
        /// sections, before and after.
        /// </summary>
        public bool PossedeDismutation { get; private set; }
        /// <summary>
        /// Standard potentials read from Info section 1, keyed by the ID that
        /// ChimSolUtil.CalculRedoxID builds from the reduced and oxidised formulas; an entry takes
        /// the place of EquationRedox.E0.
        /// </summary>
        Dictionary<string, double> dicoE0;
        /// <summary>
        /// Four pKa values per acid formula from Info section 2; when a species' formula is
        /// present, its values replace Espece.GetPKa for every step of that acid.
        /// </summary>
        Dictionary<string, List<double>> dicoAcide;
        /// <summary>
        /// Seven constants per complex ID from Info section 3: index 0 is the exponent of the
        /// solubility constant and index j, from 1, the log beta of the complex with j ligands; a
        /// value of 0 or less suppresses that species.
        /// </summary>
        Dictionary<string, List<double>> dicoCplx;
        /// <summary>
        /// Boundaries after dismutation handling, rebuilt by traiteDismutation2; it stays null
        /// until that method first runs, which prepareLabel and prepareGoodSegments test before
        /// reading it.
        /// </summary>
        List<Frontiere> goodFrontieres;
        /// <summary>
        /// Packed settings that initialise splits on the DATA separator: participation flags, E0
        /// values, pKa values and complex constants, in that section order.
        /// </summary>
        public string Info { get; private set; }
        /// <summary>
        /// Creates an empty diagram with the defaults of commonConstruct and empty lists, on a pH
        /// axis.
        /// </summary>
        public PotpH(): base()
        {
            commonConstruct();
            EquationRedoxListe = new EquationRedoxListe();
            EspeceListe = new EspeceListe();
            CplxListe = new CplxListe();
            ParticipeListe = new List<int>();
            NomDomaine = new StringCollection();
        }
        /// <summary>
        /// Duplicates other: settings are copied, each DataDegre is rebuilt through its copy
        /// constructor and the lists are new objects rather than other's own. dicoE0, dicoAcide,
        /// dicoCplx and goodFrontieres are not carried over, so they stay null until the copy runs
        /// Simuler.
        /// </summary>
        public PotpH(PotpH other) : base()
        {
            commonConstruct();
            C0 = other.C0;
            RTsurF = other.RTsurF;
            Convention = other.Convention;
            RefRedoxID = other.RefRedoxID;
            XID = other.XID;
            FlagProbleme = other.FlagProbleme;
            Label = other.Label;
            Couleur = other.Couleur;
            foreach (DataDegre dd in other)
            {
                Add(new DataDegre(dd));
            }
            EquationRedoxListe = new EquationRedoxListe(other.EquationRedoxListe);
            EspeceListe = new EspeceListe(other.EspeceListe);
            CplxListe = new CplxListe(other.CplxListe);
            PossedeDismutation = other.PossedeDismutation;
            ParticipeListe = new List<int>(other.ParticipeListe);
            NomDomaine = new StringCollection();
            foreach (string nom  in other.NomDomaine)
            {
                NomDomaine.Add(nom);
            }
            Info = other.Info;

        }
        /// <summary>
        /// Builds a diagram for the element keyed by refredoxID, with ligand xID on the axis,
        /// concentration C and the packed settings info; species and boundaries are only created
        /// later by Simuler.
        /// </summary>
        public PotpH(string xID, string refredoxID, double C, string info) : base()
        {
            commonConstruct();
            OptionEpH options = new OptionEpH();
            EquationRedoxListe = new EquationRedoxListe();
            EspeceListe = new EspeceListe();
            CplxListe = new CplxListe();
            XID = xID;
            RefRedoxID = refredoxID; C0 = C;
            Info = info;
            NomDomaine = new StringCollection();
        }
        /// <summary>
        /// Sets the defaults shared by every constructor; it runs first so the values a constructor
        /// receives overwrite these defaults and not the reverse.
        /// </summary>
        void commonConstruct()
        {
            C0 = 1E-1; RefRedoxID = ""; XID = "OH-"; RTsurF = 0.06;
            FlagProbleme = PROBLEME.AUCUN; Label = ""; Couleur = Colors.White;
            PossedeDismutation = false;
            ParticipeListe = new List<int>();
            Info = "";
        }
        /// <summary>
        /// Returns the formula of domain indice, or an empty string for any index outside
        /// 0..NbDomaine - 1, such as -1 or NbDomaine itself.
        /// </summary>
        public string GetNomDomaine(int indice)
        {
            if (indice < 0 || indice >= NbDomaine) return "";
            return NomDomaine[indice];
        }
        /// <summary>
        /// Appends to data a heading line and then the boundary texts produced by
        /// FrontiereListe.CollecteResultats with pStr. With a dismutation it writes the boundaries
        /// before dismutation first and then, unless cacheDismutation hides them, a second heading
        /// and the boundaries after dismutation. Within each section a text already written is not
        /// written again.
        /// </summary>
        public void CollecteResultats(ref StringCollection data, string pStr, bool cacheDismutation)
        {
            //equation
            string strEquation = Label;
            // Without a dismutation the heading is just Label; with one, the suffix marks the
            // first of the two sections.
            if (PossedeDismutation) strEquation += " (avant dismutation)";
            strEquation += "[255, 18]";
            data.Add(strEquation);
            //tout ça pour eviter les redondances:
            StringCollection stringCollectionTemporaire = new StringCollection();

            // Only the upper lists of the degrees below the last one are read: each redox boundary
            // is stored as an upper boundary of a species in the lower degree, so the top degree
            // adds nothing.
            int j, k;
            if (PossedeDismutation)
            {
                for (j = 0; j < this.Count - 1; j++)
                {
                    for (k = 0; k < this[j].Count; k++)
                    {
                        StringCollection htemp = new StringCollection();
                        this[j][k].FrontiereListeHaut_avant.CollecteResultats(ref htemp, pStr);
                        for (int l = 0; l < htemp.Count; l++)
                        {
                            string str = htemp[l];
                            bool flag = true;
                            int m = 0;
                            // Linear scan of the texts kept so far: the first occurrence of a text
                            // keeps its place and later copies are dropped, at a cost that grows
                            // with the square of the number of lines.
                            while (m < stringCollectionTemporaire.Count)
                            {
                                if (str == stringCollectionTemporaire[m])
                                {
                                    flag = false;
                                }
                                m++;
                            }
                            if (flag) stringCollectionTemporaire.Add(str);
                        }
                    }
                }
                for (int i = 0; i < stringCollectionTemporaire.Count; i++)
                {
                    data.Add(stringCollectionTemporaire[i]);
                }
            }
            // The after section is written when it is not hidden, and always when there is no
            // dismutation, in which case it is the only section and no second heading is added.
            if (!cacheDismutation || !PossedeDismutation)
            {
                if (PossedeDismutation)
                {
                    // The first heading is reused with its suffix changed, so the second section
                    // reads as after dismutation.
                    strEquation = strEquation.Replace("avant", "après");
                    data.Add(strEquation);
                }
                // The buffer is emptied so a text already written before dismutation can appear
                // again in this section.
                stringCollectionTemporaire.Clear();
                for (j = 0; j < this.Count - 1; j++)
                {
                    for (k = 0; k < this[j].Count; k++)
                    {
                        StringCollection hcollect = new StringCollection();
                        // FrontiereListeHaut holds the boundaries as miseAJourFrontiere left them,
                        // and FrontiereListeHautDismutation the dismutation boundaries; both are
                        // checked against the same buffer, so a text present in both lists is
                        // written once.
                        this[j][k].FrontiereListeHaut.CollecteResultats(ref hcollect, pStr);
                        int l = 0;
                        while(l< hcollect.Count)
                        {
                            string str = hcollect[l];
                            bool flag = true;
                            int m = 0;
                            while (m < stringCollectionTemporaire.Count)
                            {
                                if (str == stringCollectionTemporaire[m])
                                {
                                    flag = false;
                                }
                                m++;
                            }
                            if (flag) stringCollectionTemporaire.Add(str);
                            l++;
                        }
                        // hcollect is reused for the second list and has to be emptied first,
                        // otherwise the texts of the first list would be tested twice.
                        hcollect.Clear();
                        this[j][k].FrontiereListeHautDismutation.CollecteResultats(ref hcollect, pStr);
                        l = 0;
                        while (l < hcollect.Count)
                        {
                            string str = hcollect[l];
                            bool flag = true;
                            int m = 0;
                            while (m < stringCollectionTemporaire.Count)
                            {
                                if (str == stringCollectionTemporaire[m])
                                {
                                    flag = false;
                                }
                                m++;
                            }
                            if (flag) stringCollectionTemporaire.Add(str);
                            l++;
                        }
                    }
                }
                for (int i = 0; i < stringCollectionTemporaire.Count; i++)
                {
                    data.Add(stringCollectionTemporaire[i]);
                }
            }
        }
        #region Simulation
        /// <summary>
        /// Rebuilds the diagram and fills resultats. initialise must run first, since every later
        /// step reads the degrees and boundaries it creates, and with autoX or autoY it widens the
        /// four ranges by reference so the caller sees the final axes. The result adds the counts
        /// of the steps: connectToSimulation gives 1 per call and the prepare methods give 0, so it
        /// is 3 here.
        /// </summary>
        public int Simuler(ref ADResultats resultats, bool afficheLabel, bool autoX, ref double minX, ref double maxX, bool autoY, ref double minY, ref double maxY)
        {
            string strA = this.Label;
            initialise(autoX, ref minX, ref maxX, autoY, ref minY, ref maxY);
            
            int nb = 0;
            // The initialisation stage refills NomDomaine from the lists after dismutation, and
            // the domaine stage walks the same lists.
            nb += connectToSimulation(ref resultats, ETAPE.initialisation, DIAGRAMME.APRES_DISMUTATION, minX, maxX, minY, maxY);
            nb += connectToSimulation(ref resultats, ETAPE.domaine, DIAGRAMME.APRES_DISMUTATION, minX, maxX, minY, maxY);
            // The frontiere stage walks the boundaries as they were before dismutation.
            nb += connectToSimulation(ref resultats, ETAPE.frontiere, DIAGRAMME.AVANT_DISMUTATION, minX, maxX, minY, maxY);
            // The series before dismutation go to SegmentsAvant and the final boundaries to
            // Segments, so both views reach the results.
            nb += prepareTempSegments(ref resultats);
            nb += prepareGoodSegments(ref resultats);
            // Labels are only computed on request, from the final boundaries.
            if (afficheLabel)
            {
                nb += prepareLabel(ref resultats, minX, maxX, minY, maxY);
            }
            return nb;
        }
        /// <summary>
        /// For each species, gathers the distinct endpoints of every final boundary that names it
        /// as upper or lower species, including the verticals and the HAUT and Bas edges added by
        /// traiteDismutation2, and adds a label in Couleur at their barycentre. A species that no
        /// boundary names gets no label. Returns 0.
        /// </summary>
        int prepareLabel(ref ADResultats resultats, double minX, double maxX, double minY, double maxY)
        {
            int nb = 0;
            if (goodFrontieres == null) return nb;
            foreach (DataDegre dd in this)
            {
                foreach (EspeceEpH eph in dd)
                {
                    PointCollection points = new PointCollection();
                    foreach (Frontiere f in goodFrontieres)
                    {
                        if (f.EspeceBas != eph.Formule && f.EspeceHaut != eph.Formule) continue;                         
                        Point p1 = new Point(f.PXDebut, f.EDebut);
                        Point p2 = new Point(f.PXFin, f.EFin);
                        // Contains compares exact coordinates, so a corner shared by two
                        // boundaries counts once and does not pull the barycentre towards itself.
                        if (!points.Contains(p1)) points.Add(p1);
                        if (!points.Contains(p2)) points.Add(p2);
                    }
                    if (points.Count > 0)
                    {
                        Point bary = Util.Barycentre(points);
                        Couleur = Couleur;
                        resultats.Labels.Add(new ADLabel(bary.X, bary.Y, eph.Formule, Couleur));
                    }
                }
            }
            return nb;
        }
        /// <summary>
        /// Adds one series named after the element and drawn in Couleur, with one segment per final
        /// boundary; nothing is added while goodFrontieres is null. Returns 0.
        /// </summary>
        int prepareGoodSegments(ref ADResultats resultats)
        {
            int nb = 0;
            if (goodFrontieres != null)
            {
                ADSegments segments = new ADSegments
                {
                    Name = Label, Couleur = Couleur
                };
                foreach (Frontiere frontiere in goodFrontieres)
                {
                    segments.Add(new ADSegment(frontiere.PXDebut, frontiere.EDebut, frontiere.PXFin, frontiere.EFin));
                }
                resultats.Segments.Add(segments);
            }
            return nb;
        }
        /// <summary>
        /// Adds to SegmentsAvant one series per pair of consecutive degrees, holding the upper
        /// boundaries before dismutation of every species of the lower degree. The name is Label
        /// followed by upper/lower DOx, so for Label X with degrees 2 then 3 it is "X 3/2"; the
        /// colour index is 2 for the first pair and grows by one per pair.
        /// </summary>
        int prepareTempSegments(ref ADResultats resultats)
        {
            int nb = 0;
            for (int indiceDD = 0; indiceDD < Count - 1; indiceDD++)
            {
                DataDegre dd = this[indiceDD];
                string strLabel = Label+ " " + this[indiceDD + 1].DOx.ToString() + "/" + dd.DOx.ToString();
                ADSegments segments = new ADSegments
                {
                    Name = strLabel,
                    Couleur = ColorUtil.DefaultCouleurTrait(indiceDD + 2)
                };
                foreach (EspeceEpH eph in dd)
                {
                    foreach(Frontiere frontiere in eph.FrontiereListeHaut_avant)
                    {
                        segments.Add(new ADSegment(frontiere.PXDebut, frontiere.EDebut, frontiere.PXFin, frontiere.EFin));
                    }
                }
                resultats.SegmentsAvant.Add(segments);
            }
            return nb;
        }
        /// <summary>
        /// Walks every species that has a lower or an upper list, in the version chosen by
        /// diagramme, and traces the outline of its domain, numbering domains through
        /// indiceDomaine. The initialisation stage clears NomDomaine first and records each traced
        /// species' formula; the domaine and frontiere stages push the outline points into a series
        /// built per degree; the label stage gathers them and adds a label at their barycentre,
        /// with plot corners for open sides. Returns 1 whatever the stage.
        /// </summary>
        int connectToSimulation(ref ADResultats resultats, ETAPE etape,DIAGRAMME diagramme, double minX, double maxX, double minY, double maxY )
        {
            int nb = 0;
            switch (etape)
            {
                case ETAPE.initialisation: NomDomaine.Clear(); break;
                case ETAPE.domaine:
                case ETAPE.frontiere:
                case ETAPE.label: break;
            }
            // indiceDomaine counts the traced species over all degrees, so the first one gets 0;
            // some branches bump it once more for the lower walk of the last species.
            int indiceDomaine = -1;
            for (int indiceDD = 0; indiceDD < Count; indiceDD++)
            {
                // Each degree gets its own series, with a colour index counting down from 10 for
                // the first degree.
                ADSegments segments = new ADSegments
                {
                    Name = Label,
                    Couleur = ColorUtil.DefaultCouleurTrait(10 - indiceDD)
                };
                DataDegre dd = this[indiceDD];
                for (int indiceEspece = 0; indiceEspece < dd.Count; indiceEspece++)
                {
                    PointCollection pts = new PointCollection(); 
                    EspeceEpH eph = dd[indiceEspece];
                    FrontiereListe FBas;
                    FrontiereListe FHaut;
                    if (diagramme == DIAGRAMME.AVANT_DISMUTATION)
                    {
                        FBas = new FrontiereListe(eph.FrontiereListeBas_avant);
                        FHaut = new FrontiereListe(eph.FrontiereListeHaut_avant);
                    }
                    else
                    {
                        FBas = new FrontiereListe(eph.FrontiereListeBas);
                        FHaut = new FrontiereListe(eph.FrontiereListeHaut);
                    }
                    // isFirst and isLast mark the first and last species of the degree along the
                    // axis. An empty list means no neighbouring degree bounds the species on that
                    // side, so its domain reaches the minY or maxY edge of the plot.
                    bool isFirst = (indiceEspece == 0),isLast = (indiceEspece == (dd.Count - 1)), emptyBas = FBas.Count <= 0, emptyHaut = FHaut.Count <= 0;
                    // A species with no boundary on either side has no domain to draw; it is
                    // skipped and takes no domain index.
                    if (!emptyBas || !emptyHaut)
                    {
                        indiceDomaine++;
                        //variable globale: marche pas avec le diagramme e,o
                        double trMinX = minX, trMaxX = maxX;
                        if (!emptyBas)
                        {
                            // On a pH axis the lists run left to right, so the first item holds
                            // the leftmost start and the last item the rightmost end; on a pX axis
                            // calculFrontieres2 appends boundaries from right to left, hence the
                            // swapped ends below.
                            if (XID == "OH-" || XID == "HO-")
                            {
                                if (FBas[0].PXDebut < trMinX) trMinX = FBas[0].PXDebut;
                                if (FBas[FBas.Count - 1].PXFin> trMaxX) trMaxX = FBas[FBas.Count - 1].PXFin;
                            }
                            else
                            {
                                if (FBas[0].PXFin > trMaxX) trMaxX = FBas[0].PXFin;
                                if (FBas[FBas.Count - 1].PXDebut < trMinX) trMinX = FBas[FBas.Count - 1].PXDebut;
                            }
                        }
                        if (!emptyHaut)
                        {
                            if (XID == "OH-" || XID == "HO-")
                            {
                                if (FHaut[0].PXDebut < trMinX) trMinX = FHaut[0].PXDebut;
                                if (FHaut[FHaut.Count - 1].PXFin > trMaxX) trMaxX = FHaut[FHaut.Count - 1].PXFin;
                            }
                            else
                            {
                                if (FHaut[0].PXFin > trMaxX) trMaxX = FHaut[0].PXFin;
                                if (FHaut[FHaut.Count - 1].PXDebut < trMinX) trMinX = FHaut[FHaut.Count - 1].PXDebut;
                            }
                        }
                        double pxmi;
                        // pH axis: the outline starts at the left end of the upper list, or of the
                        // lower list when the upper one is empty, and closes along the plot edge
                        // or along the opposite list.
                        if (XID == "OH-" || XID == "HO-")
                        {
                            //cas particulier: emptyBas = les frontieres des especes du bas sont vides, on s'initialise avec celles des espèces du haut
                            double x1;
                            // Only upper boundaries: the domain lies under them down to minY. A
                            // species that is not the first of its degree starts from minY, so the
                            // outline includes its left edge before climbing to the boundary.
                            if (emptyBas)
                            {
                                x1 = FHaut[0].PXDebut;
                                if (isFirst)
                                {
                                    double y1 = FHaut[0].EDebut;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                                else
                                {
                                    double y1 = minY;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                    y1 = FHaut[0].EDebut;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                                for (int k = 0; k < FHaut.Count; k++)
                                {
                                    x1 = FHaut[k].PXFin;
                                    double y1 = FHaut[k].EFin;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    {
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    }
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                                // Unless it is the last species, the outline drops back to minY at
                                // the right end, closing the region under the boundary.
                                if (!isLast)
                                {
                                    
                                        double y1 = minY;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                            }
                            //cas particulier:empty Haut
                            else if (emptyHaut)
                            {
                                // Only lower boundaries: the mirror case, with maxY as the free
                                // edge above the species and the drop going up instead of down.
                                x1= FBas[0].PXDebut;
                                if (isFirst)
                                {
                                    double y1 = FBas[0].EDebut;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                                else
                                {
                                    double y1 = maxY;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                    y1 = FBas[0].EDebut;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                                for (int k = 0; k < FBas.Count; k++)
                                {
                                    x1 = FBas[k].PXFin;
                                    double y1 = FBas[k].EFin;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                                if (!isLast)
                                {
                                    double y1 = maxY;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }

                            }
                            else
                            {
                                // Both lists present: the outline climbs the left edge from the
                                // lower to the upper boundary, follows the upper boundaries left
                                // to right, crosses the right edge and returns along the lower
                                // boundaries from right to left, which closes the polygon.
                                x1 = FHaut[0].PXDebut;
                                if (isFirst)
                                {
                                    double y1 = FHaut[0].EDebut;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                                else
                                {
                                    double y1 = FBas[0].EDebut;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                    y1 = FHaut[0].EDebut;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }

                                for (int k = 0; k < FHaut.Count; k++)
                                {
                                    x1 = FHaut[k].PXFin;
                                    double y1 = FHaut[k].EFin;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y1);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y1));
                                }
                                double y2 = FBas[FBas.Count - 1].EFin;
                                // The last species skips the right edge and moves the lower walk
                                // to the next domain index instead.
                                if (isLast)
                                    indiceDomaine++;
                                else
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y2);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y2));
                                // Walking the lower list from its last item back to the first
                                // brings the outline back to its starting side.
                                for (int k = FBas.Count - 1; k >= 0; k--)
                                {
                                    x1 = FBas[k].PXDebut;
                                    y2 = FBas[k].EDebut;
                                    if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                        segments.AddValeurs(indiceDomaine, x1, y2);
                                    else if (etape == ETAPE.label)
                                        pts.Add(new Point(x1, y2));
                                }
                            }
                        }
                        else if (emptyBas)
                        {
                            // pX axis, only upper boundaries: the list runs right to left, so
                            // FHaut[0].PXFin is the right end where the outline starts, and the
                            // walk follows each boundary's PXDebut leftwards.
                            double x1 = FHaut[0].PXFin;
                            if (isLast)
                            {
                                double y1 = FHaut[0].EFin;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            else
                            {
                                double y1 = minY;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                                y1 = FHaut[0].EFin;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            for (int k = 0; k < FHaut.Count; k++)
                            {
                                x1 = FHaut[k].PXDebut;
                                double y1 = FHaut[k].EDebut;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            // A species that is not the first of its degree drops to minY at the
                            // left end to close its region.
                            if (!isFirst)
                            {
                                double y1 = minY;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                        }
                        else if (emptyHaut)
                        {
                            // pX axis, only lower boundaries: the mirror case, with maxY as the
                            // free edge.
                            double x1 = FBas[0].PXFin;
                            if (isLast)
                            {
                                double y1 = FBas[0].EFin;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            else
                            {
                                double y1 = maxY;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                                y1 = FBas[0].EFin;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            for (int k = 0; k < FBas.Count; k++)
                            {
                                x1 = FBas[k].PXDebut;
                                double y1 = FBas[k].EDebut;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            if (!isFirst)
                            {
                                double y1 = maxY;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                        }
                        else
                        {
                            // pX axis with both lists: the upper boundaries are walked from right
                            // to left, then the lower ones in reverse list order, which is left to
                            // right, closing the polygon.
                            double x1 = FHaut[0].PXFin;
                            if (isLast)
                            {
                                double y1 = FHaut[0].EFin;
                                // The last species starts a new domain index before its first
                                // point.
                                indiceDomaine++;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            else
                            {
                                double y1 = FBas[0].EFin;
                                segments.AddValeurs(indiceDomaine, x1, y1);
                                y1 = FHaut[0].EFin;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            for (int k = 0; k < FHaut.Count; k++)
                            {
                                x1 = FHaut[k].PXDebut;
                                double y1 = FHaut[k].EDebut;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y1);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y1));
                            }
                            double y2 = FBas[FBas.Count - 1].EDebut;
                            if (isFirst)
                            {
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y2);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y2));
                            }
                            else
                            {
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y2);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y2));
                            }
                            for (int k = FBas.Count - 1; k >= 0; k--)
                            {
                                x1 = FBas[k].PXFin;
                                y2 = FBas[k].EFin;
                                if (etape == ETAPE.frontiere || etape == ETAPE.domaine)
                                    segments.AddValeurs(indiceDomaine, x1, y2);
                                else if (etape == ETAPE.label)
                                    pts.Add(new Point(x1, y2));
                            }

                        }
                        // pxmi is the middle of minX..maxX: trMinX never exceeds minX and trMaxX
                        // never falls below maxX, so the clamps give back minX and maxX.
                        pxmi = (Math.Max(trMinX, minX) + Math.Min(trMaxX, maxX)) / 2;
                        double emin, emax;
                        // GetMinMaxE gives the lower and upper E of the species' domain at pxmi;
                        // an open side is replaced by the plot edge just below.
                        eph.GetMinMaxE(pxmi, out emin, out emax);
                        if (emptyBas)
                            emin = minY;
                        else if (emptyHaut)
                            emax = maxY;
                        double ema = (Math.Max(emin, minY) + Math.Min(emax, maxY)) / 2;
                        switch (etape)
                        {
                            // Only this stage records names, so NomDomaine lists the species in
                            // tracing order and NbDomaine counts them.
                            case ETAPE.initialisation:
                                NomDomaine.Add(eph.Formule);
                                break;
                            case ETAPE.domaine:
                            case ETAPE.frontiere: break;
                            case ETAPE.label:
                            {
                                // For an open bottom or top, the plot corners on the side of the
                                // first or last species join the points, so the barycentre of an
                                // unbounded domain is drawn towards its open area.
                                if (emptyBas)
                                {
                                    if (isFirst) pts.Add(new Point(minX, minY));
                                    if (isLast) pts.Add(new Point(maxX, minY));
                                }
                                if (emptyHaut)
                                {
                                    if (isFirst) pts.Add(new Point(minX, maxY));
                                    if (isLast) pts.Add(new Point(maxX, maxY));
                                }
                                Point barycentre = Util.Barycentre(pts);
                                resultats.Labels.Add(new ADLabel(barycentre.X, barycentre.Y, eph.Formule));                                
                                break;
                            }
                        }
                        nb++;
                    }
                }
            }
            return 1;
        }
        #endregion
        #region calcul
        /// <summary>
        /// Reads the participation flag at indice and moves indice to the next slot. A species
        /// takes part unless its slot exists and holds 0 or less, so an empty ParticipeListe, as
        /// from an Info without flags, lets every species take part. Each call consumes one slot,
        /// so the calls must follow EspeceListe order exactly.
        /// </summary>
        bool participe(ref int indice)
        {
            bool flag = true;
            if (indice< ParticipeListe.Count && ParticipeListe[indice] <= 0)
            {
                flag = false;
            }
            indice++;
            return flag;
        }
        /// <summary>
        /// Rebuilds the degrees: reloads species, equations and complexes for RefRedoxID, decodes
        /// the sections of Info, creates the EspeceEpH of each participating species with its
        /// constant K and ligand count NbX, then calls calculFrontieres. Returns false only when
        /// calculFrontieres fails; with no species or no equation the list stays empty and true is
        /// returned.
        /// </summary>
        bool initialise(bool autoX, ref double minX, ref double maxX, bool autoY, ref double minY, ref double maxY)
        {
            bool flag = true;
            // Clear comes first because the species loop appends degrees with Add; degrees from an
            // earlier run would otherwise be paired with the new ones.
            Clear();
            string[] tableauChaine = StringUtil.DecompileString(Info, "DATA", true);
            EspeceListe = new EspeceListe(ChimSolDB.GetEspeceListeByRefRedoxID(RefRedoxID,1));
            EquationRedoxListe = ChimSolDB.EquationRedoxListeByRefRedoxID(RefRedoxID, true);
            CplxListe = new CplxListe();
            // A complex is kept only when ChimSolDB finds one between the species formula and XID.
            foreach (Espece espece in EspeceListe)
            {
                if (!string.IsNullOrEmpty(ChimSolDB.ExisteCplxByID(espece.Formule, XID, true)))
                    CplxListe.Add(ChimSolDB.GetCplxByID(espece.Formule, XID, true));
            }
            ParticipeListe = new List<int>();
            // Section 0 holds the flags separated by _. Reading it backwards, "1_0_1_1" gives
            // ParticipeListe 1, 1, 0, 1; any text other than "1" counts as 0.
            if (tableauChaine != null && tableauChaine.Count() > 0)
            {
               string[] tableauChaine0 = StringUtil.DecompileString(tableauChaine[0], "_", true);
                for (int i = tableauChaine0.Count() - 1; i >= 0; i--)
                {
                    //donnee dans le sens décroissant, on va normaliser
                    ParticipeListe.Add(tableauChaine0[i] == "1" ? 1 : 0);
                }
            }
            // The override tables are rebuilt on each call, so values from an earlier Info never
            // reach this run.
            dicoE0 = new Dictionary<string, double>();
            dicoAcide = new Dictionary<string, List<double>>();
            dicoCplx = new Dictionary<string, List<double>>();
            // The constants are read when Info holds three sections or more: the split drops the empty
            // complex section of a system without complexes. Otherwise they come from the database.
            if (tableauChaine != null && tableauChaine.Count() >= 3)
            {
                // Each E0 entry is a key and a value separated by a colon; double.Parse follows
                // the current culture, so the decimal separator in Info has to match it.
                string[] tableauChaine1 = StringUtil.DecompileString(tableauChaine[1], "_", true);
                foreach (string chaine in tableauChaine1)
                {
                    string[] tableauChaineResultat = StringUtil.DecompileString(chaine, ":", true);
                    dicoE0.Add(tableauChaineResultat[0], double.Parse(tableauChaineResultat[1]));
                }
                string[] tableauChaine2 = StringUtil.DecompileString(tableauChaine[2], "_", true);
                foreach (string chaine in tableauChaine2)
                {
                    string[] tableauChaineResultat = StringUtil.DecompileString(chaine, ":", true);                    
                    // Each acid entry is a formula followed by four pKa values; all four must be
                    // present for the parse to succeed.
                    dicoAcide.Add(tableauChaineResultat[0], new List<double>() { double.Parse(tableauChaineResultat[1]), double.Parse(tableauChaineResultat[2]),
                                                                                double.Parse(tableauChaineResultat[3]), double.Parse(tableauChaineResultat[4])});
                }
                // ElementAtOrDefault avoids an index error when Info has exactly three sections.
                string[] tableauChaine3 = StringUtil.DecompileString(tableauChaine.ElementAtOrDefault(3), "_", true);
                foreach (string chaine in tableauChaine3)
                {
                    string[] tableauChaineResultat = StringUtil.DecompileString(chaine, ":", true);
                    // Each complex entry is an ID followed by seven constants: index 0 for the
                    // solid and the rest as log beta by ligand count, as read in the species loop.
                    dicoCplx.Add(tableauChaineResultat[0], new List<double>() { double.Parse(tableauChaineResultat[1]), double.Parse(tableauChaineResultat[2]),
                                                                                double.Parse(tableauChaineResultat[3]), double.Parse(tableauChaineResultat[4]),
                                                                                 double.Parse(tableauChaineResultat[5]),double.Parse(tableauChaineResultat[6]),
                                                                                  double.Parse(tableauChaineResultat[7])});
                }
            }
            // NomDomaine is emptied so names from an earlier run do not remain before
            // connectToSimulation refills it.
            NomDomaine = new StringCollection();
            FlagProbleme = PROBLEME.AUCUN;
            Label = ChimSolDB.GetSymboleOfRefRedoxID(RefRedoxID);
            // Boundaries need both species and equations; the product is zero when either list is
            // empty.
            if (EspeceListe.Count * EquationRedoxListe.Count > 0)
            {
                EspeceEpH e = null;
                Cplx agrega;
                string symbole = ChimSolDB.GetSymboleOfRefRedoxID(RefRedoxID);
                // The flag makes calculFrontieres2 use a fixed limit inside degree 6 instead of
                // the one derived from the species constants.
                if (symbole == "Cr") FlagProbleme = PROBLEME.BICHROMATE;
                double pcpt;
                // indice walks ParticipeListe through participe, one slot per species, except
                // chromate, whose branch never calls participe.
                int indice = 0;
                //création des espèces= liste des espèces du potentiel
                for (int i = 0; i < EspeceListe.Count; i++)
                {
                    Espece espece = EspeceListe[i];
                    List<double> listeDouble1 = null;
                    bool En_memoire = dicoAcide.TryGetValue(espece.Formule, out listeDouble1);
                    List<double> listeDouble2 = null;
                    bool En_memoire2 = false;
                    // A degree is built for every species but added only when flag2 shows that at
                    // least one species entered it.
                    DataDegre dd = new DataDegre {DOx = espece.Degre};
                    bool flag2 = false;
                    // pH axis: species are written in terms of OH-. NbX counts OH- taken, negative
                    // for each H+ released, and K takes away 14 per H+, so the limits
                    // calculFrontieres2 derives from them are pOH values that it turns into pH.
                    if (XID == "OH-" || XID=="HO-" ) 
                    {
                        // The dichromate slot creates both the dichromate and the chromate species
                        // in one degree and uses a single participation slot for the pair.
                        if (espece.Formule == EpHUtil.ID_BICHROMATE)
                        {
                            if (participe(ref indice))
                            {
                                e = new EspeceEpH
                                {
                                    Etat = ETAT.SOLUTION,
                                    Formule = "(Cr2O7)2-",
                                    NbU = 2,
                                    NbX = -2,
                                    K = 3.333333333333334E+14
                                };
                                dd.Add(e);
                                e = new EspeceEpH
                                {
                                    Etat = ETAT.SOLUTION,
                                    Formule = "(CrO4)2-",
                                    NbU = 1,
                                    NbX = 0,
                                    K = 1.0
                                };
                                dd.Add(e);
                                flag2 = true;
                            }
                        }
                        else if (espece.Formule == EpHUtil.ID_CHROMATE)
                        {
                            // Chromate was already created with dichromate, so its own entry adds
                            // nothing and leaves no degree.
                            flag2 = false;
                        }
                        else if (espece.NbH_max > 0)
                        {//acide polyatomique
                            // Species are created from the fully protonated form, j = NbH_max,
                            // down to j = 0, so the degree lists them from acid to base along the
                            // pH axis; ID packs the degree and the proton count, degree 5 with 2 H
                            // giving 52.
                            if (participe(ref indice))
                            {
                                for (int j = espece.NbH_max; j >= 0; j--)
                                {
                                    e = new EspeceEpH
                                    {
                                        Etat = ETAT.SOLUTION,
                                        Formule = espece.GetFormule(j),
                                        ID = (int)(10 * espece.Degre + j),
                                        NbU = ClassificationUtil.GetNbSymboleInFormule(symbole, espece.GetFormule(j)),
                                        NbX = -j
                                    };
                                    double pKatotal = 0.0;
                                    // K sums the last j pKa values and subtracts 14 per H+. With
                                    // NbH_max = 2 and pKa 2.1 and 7.2: j = 2 gives 9.3 - 28 =
                                    // -18.7, j = 1 gives 7.2 - 14 = -6.8, j = 0 gives 0, and
                                    // calculFrontieres2 then places the limits at pH 2.1 and 7.2.
                                    for (int k = espece.NbH_max - j; k < espece.NbH_max; k++)
                                    {
                                        pKatotal += En_memoire ? listeDouble1[k] : espece.GetPKa(k);
                                    }
                                    //produit ionique
                                    pKatotal -= j * 14;
                                    //K a=1/K b
                                    e.K = Math.Pow(10, pKatotal);
                                    dd.Add(e);
                                    flag2 = true;
                                }
                            }
                        }
                        else
                        {//acide mono
                            // Otherwise the free species comes first with K = 1 and NbX = 0, as
                            // the reference of the degree; it keeps the database state, so it may
                            // be a solid, which changes the limit formula in calculFrontieres2.
                            if (participe(ref indice))
                            {
                                e = new EspeceEpH
                                {
                                    Etat = espece.Etat,
                                    Formule = espece.FormuleAcide,
                                    ID = (int)(10 * espece.Degre),
                                    NbU = ClassificationUtil.GetNbSymboleInFormule(symbole, espece.FormuleAcide),
                                    NbX =0,
                                    K =1,
                                };
                                dd.Add(e);
                                flag2 = true;
                                // A negative index from ExisteDataWithID means no OH- complex
                                // exists for the species, and the degree keeps the free species
                                // alone.
                                if (CplxListe.ExisteDataWithID(espece.Formule, "OH-", true)>=0)
                                {
                                    //base                                    
                                    agrega = CplxListe.GetCplxByID(espece.Formule, "OH-", true);
                                    En_memoire2 = dicoCplx.TryGetValue(agrega.CplxID, out listeDouble2);
                                    // pcpt is the ligand count of the precipitate: 3 ligands per
                                    // cation gives 3, so at j = 3 the solid takes the place of the
                                    // complex with 3 ligands. With no solubility constant pcpt is
                                    // -1, and an override of 0 or less sets it to 0; both lie
                                    // outside 1..NBCPLXMAX, so no solid is made.
                                    pcpt = agrega.PKs > 0 ? (agrega.CoeffLigandPcpt / agrega.CoeffCationPcpt) : -1;
                                    if (En_memoire2 && listeDouble2[0] <= 0) pcpt = 0;
                                    for (int j = 1; j <= ChimSolUtil.NBCPLXMAX; j++)
                                    {
                                        if (j == pcpt)
                                        {
                                            // The solid needs a positive solubility exponent, from
                                            // the override when one exists and from the database
                                            // otherwise; its K is 10 to that exponent and NbX its
                                            // ligand count.
                                            if (En_memoire2 && listeDouble2[0] > 0 || !En_memoire2 && agrega.PKs > 0)
                                            {
                                                e = new EspeceEpH
                                                {
                                                    Etat = ETAT.SOLIDE,
                                                    Formule = agrega.GetFormulePcpt(),
                                                    ID = (int)(10 * espece.Degre + 9),
                                                    NbU = agrega.CoeffCationPcpt,
                                                    NbX = agrega.CoeffLigandPcpt,
                                                };
                                                e.K = Math.Pow(10, (En_memoire2 ? listeDouble2[0] : agrega.PKs));
                                                dd.Add(e);
                                            }
                                        }
                                        else if ((En_memoire2 && listeDouble2[j] > 0) || (!En_memoire2 && (agrega.GetLogBeta(j - 1)) > 0))
                                        {
                                            // A complex is created only when its log beta is
                                            // positive, with K = 10^logbeta and NbX = j ligands.
                                            // The database index is j - 1 while the override index
                                            // is j, because index 0 of the override holds the
                                            // solid.
                                            e = new EspeceEpH
                                            {
                                                Etat = ETAT.SOLUTION,
                                                Formule = agrega.GetFormuleCplx(j),
                                                ID = (int)(10 * espece.Degre + j),
                                                NbU = 1,
                                                NbX = j
                                            };
                                            e.K = Math.Pow(10, (En_memoire2 ? listeDouble2[j] : agrega.GetLogBeta(j - 1)));
                                            dd.Add(e);
                                            flag2 = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // pX axis: complexes are created from the highest ligand count down to 1
                        // and the free species last, so the degree runs from the most complexed
                        // form at low pX, high ligand concentration, to the free form at high pX.
                        if (participe(ref indice))
                        {
                            if (CplxListe.ExisteDataWithID(espece.Formule, XID, false)>=0)
                            {
                                //base                                
                                agrega = CplxListe.GetCplxByID(espece.Formule, XID, false);
                                En_memoire2 = dicoCplx.TryGetValue(agrega.CplxID, out listeDouble2);
                                pcpt = agrega.PKs > 0 ? (agrega.CoeffLigandPcpt / agrega.CoeffCationPcpt) : -1;
                                // Here a non-positive solid override sets pcpt to -1 rather than
                                // 0; either way no j in 1..NBCPLXMAX matches it.
                                if (En_memoire2 && listeDouble2[0] <= 0) pcpt = -1;
                                for (int j = ChimSolUtil.NBCPLXMAX; j >= 1; j--)
                                {
                                    if (j == pcpt)
                                    {
                                        if (En_memoire2 && listeDouble2[0] > 0 || !En_memoire2 && agrega.PKs > 0)
                                        {
                                            e = new EspeceEpH
                                            {
                                                Etat =ETAT.SOLIDE,
                                                Formule = agrega.GetFormulePcpt(),
                                                ID = (int)(10 * espece.Degre + 9),
                                                NbU = agrega.CoeffCationPcpt,
                                                NbX = agrega.CoeffLigandPcpt,
                                            };
                                            e.K = Math.Pow(10, (En_memoire2 ? listeDouble2[0] : agrega.PKs));
                                            dd.Add(e);
                                        }
                                    }
                                    else if ((En_memoire2 && listeDouble2[j] > 0) || (!En_memoire2 && (agrega.GetLogBeta(j - 1)) > 0))
                                    {
                                        e = new EspeceEpH
                                        {
                                            Etat = ETAT.SOLUTION,
                                            Formule = agrega.GetFormuleCplx(j),
                                            ID = (int)(10 * espece.Degre + j),
                                            NbU = 1,
                                            NbX = j
                                        };
                                        e.K = Math.Pow(10, (En_memoire2 ? listeDouble2[j] : agrega.GetLogBeta(j - 1)));
                                        dd.Add(e);
                                    }
                                }
                            }
                            // The free species closes the degree with K = 1 and NbX = 0 and alone
                            // sets flag2, so on this axis every participating species adds its
                            // degree.
                            e = new EspeceEpH
                            {
                                Etat = espece.Etat,
                                Formule = espece.FormuleAcide,
                                ID = (int)(10 * espece.Degre),
                                NbU = ClassificationUtil.GetNbSymboleInFormule(symbole, espece.FormuleAcide),
                                NbX=0,
                                K=1,
                            };
                            dd.Add(e);
                            flag2 = true;
                        }                        
                    }
                    if (flag2) Add(dd);
                }
                //calcul des frontieres
                if (!calculFrontieres(autoX, ref minX, ref maxX, autoY, ref minY, ref maxY)) return false;/*existe une erreur*/
            }
            return flag;
        }
        /// <summary>
        /// Runs calculFrontieres2 until a pass succeeds, at most 10 times. A pass fails when a
        /// limit falls outside the X range, after minX or maxX has been widened by reference, so
        /// each retry works on a wider axis. Returns true when some pass succeeded; bPMPasBon holds
        /// that success.
        /// </summary>
        bool calculFrontieres(bool autoX, ref double minX, ref double maxX, bool autoY, ref double minY, ref double maxY)
        {
            bool bPMPasBon = false;
            // The loop body is empty: the increment clause both runs a pass and counts it, and the
            // condition stops at the first success or after the tenth pass.
            for (int bPMbcls = 0; !bPMPasBon && bPMbcls < 10; bPMPasBon = (calculFrontieres2(autoX, ref minX, ref maxX, autoY, ref minY, ref maxY)),bPMbcls++)
            { }
            
            return bPMPasBon;
            
        }
        /// <summary>
        /// One pass of boundary placement. It sets PXMin and PXMax of every species from the
        /// constants, removes on a pX axis the species that never predominate, builds the redox
        /// boundaries between each pair of consecutive degrees by walking their species along the
        /// axis, and ends with traiteDismutation2. Returns false when the X range had to be
        /// widened, when no equation links two degrees, or when dismutation handling fails or
        /// throws.
        /// </summary>
        bool calculFrontieres2(bool autoX, ref double minX, ref double maxX, bool autoY, ref double minY, ref double maxY)
        {
            bool flag = true;
            int i=0;
            double limitSup = 0.0;
            double limitInf;
            for (; i < Count; i++)
            {
                DataDegre dd = this[i];
                // The limits of each degree start from the left edge of the axis.
                limitInf = minX;
                // A single species covers the whole axis and no pair loop is needed.
                if (dd.Count == 1)
                {
                    dd[0].PXMin = minX; dd[0].PXMax = maxX;
                }
                // Degree 6 of Cr takes a limit from C0 alone, set between the two species created
                // for the dichromate slot. With ACTIVITE_EGAL_1, sqrt(3.0E-15) is about 5.48E-8,
                // whose log10 is about -7.26, so the limit is about 6.74.
                if (FlagProbleme == PROBLEME.BICHROMATE&& dd.DOx== 6)
                {
                    switch (Convention)
                    {
                        case CONVENTION_EPH.CONCENTRATION_ATOMIQUE:
                            limitSup = 14+(Math.Log10(Math.Sqrt(3.0E-15 / C0)));
                            break;
                        case CONVENTION_EPH.CONCENTRATION_MOLAIRE:
                            limitSup = 14+ (Math.Log10(Math.Sqrt(6.0E-15 / C0)));
                            break;
                        case CONVENTION_EPH.ACTIVITE_EGAL_1:
                            limitSup = 14+ (Math.Log10(Math.Sqrt(3.0E-15)));
                            break;
                    }
                    // The first species spans the axis up to limitSup and the second from limitSup
                    // to the right edge.
                    dd[0].PXMin = minX; dd[0].PXMax = limitSup;
                    dd[1].PXMin = limitSup; dd[1].PXMax = maxX;
                }
                else
                {
                    for (int j = 0; j < dd.Count - 1; j++)
                    {
                        EspeceEpH em = dd[j];
                        EspeceEpH ep = dd[j + 1];
                        if (em.Etat == (ETAT.SOLUTION) && ep.Etat == (ETAT.SOLUTION))
                        {
                            // Two dissolved species: the limit is where their constants balance,
                            // (log Km - log Kp) / (NbXm - NbXp). With log K = -6.8 and NbX = -1
                            // against log K = 0 and NbX = 0 this gives 6.8, which the pH
                            // conversion below turns into 7.2.
                            limitSup = (Math.Log10(em.K) - Math.Log10(ep.K)) / (em.NbX - ep.NbX);
                        }
                        else if (em.Etat == (ETAT.SOLUTION) & ep.Etat == (ETAT.SOLIDE))
                        {
                            // Dissolved then solid: log10(C0) enters with a minus sign, so C0 =
                            // 0.1 adds 1 to the numerator and the precipitate needs a larger value
                            // to appear.
                            limitSup = (Math.Log10(em.K) - Math.Log10(ep.K) - Math.Log10(C0)) / (em.NbX - ep.NbX);
                        }
                        else if (em.Etat == (ETAT.SOLIDE) & ep.Etat == (ETAT.SOLUTION))
                        {
                            // Solid then dissolved: log10(C0) is added, so C0 = 0.1 takes 1 away
                            // from the numerator.
                            limitSup = (Math.Log10(em.K) - Math.Log10(ep.K) + Math.Log10(C0)) / (em.NbX - ep.NbX);
                        }
                        // On a pH axis the constants give the limit as pOH; 14 - x converts it, so
                        // 6.8 becomes 7.2.
                        if (XID == "OH-" || XID == "HO-") limitSup = 14 - limitSup;
                        // Each boundary inside one degree has to lie to the right of the one
                        // before it. If it lies to the left, minX is pushed one unit below it and
                        // the pass is abandoned so that calculFrontieres can retry on the wider
                        // axis. In a pX diagram a boundary left of the previous one is kept: the
                        // species between them never predominates and is removed below.
                        if (limitSup < limitInf && (j == 0 || XID == "OH-" || XID == "HO-"))
                        {
                            minX = limitSup - 1;
                            return false;
                        }
                        else
                        {
                            // Species j spans from the previous limit to this one, and limitInf
                            // moves on so the next species starts exactly where this one ends.
                            dd[j].PXMin = limitInf;
                            dd[j].PXMax = limitSup;
                            limitInf = limitSup;
                            // With autoX every limit must stay at least one unit inside the axis;
                            // otherwise the edge is moved one unit past it and the pass is
                            // abandoned for calculFrontieres to retry. A limit at 13.5 with maxX =
                            // 14 sets maxX to 14.5.
                            if (autoX)
                            {
                                if (limitSup - 1 < minX)
                                {
                                    minX = limitSup - 1;
                                    return false;
                                }
                                else if (limitSup + 1 > maxX)
                                {
                                    maxX = limitSup + 1;
                                    return false;
                                }
                            }
                            // After the last pair the last species runs to the right edge.
                            if (j == dd.Count - 2)
                            {
                                dd[j + 1].PXMin = limitInf;
                                dd[j + 1].PXMax = maxX;
                            }
                        }
                    }
                }
            }
            //on elimine les espèces de pH négatif en partant du bas
            if (XID != "OH-" && XID!="HO-")
            {
                // Only the species strictly inside a degree are tested, j from 1 to Count - 2; the
                // first and last keep their ranges.
                i = 0;
                for (; i < Count; i++)
                {
                    DataDegre dd = this[i];
                    bool flag2 = false;
                    int j = 1;
                    while (!flag2)
                    {
                        if (j < dd.Count - 1)
                        {
                            EspeceEpH er = dd[j];
                            // A species whose range is reversed is dropped, and its neighbours get
                            // the limit computed directly between them. The scan restarts at j = 1
                            // since the new limit may reverse another species.
                            if (er.PXMin > er.PXMax)
                            {
                                EspeceEpH em = dd[j - 1];
                                EspeceEpH ep = dd[j + 1];
                                limitSup = 0.0;
                                if (em.Etat == (ETAT.SOLUTION) & ep.Etat == (ETAT.SOLUTION))
                                {
                                    limitSup = (Math.Log10(em.K) - Math.Log10(ep.K)) / (em.NbX - ep.NbX);
                                }
                                else if (em.Etat == (ETAT.SOLUTION) & ep.Etat == (ETAT.SOLIDE))
                                {
                                    limitSup = (Math.Log10(em.K) - Math.Log10(ep.K) - Math.Log10(C0)) / (em.NbX - ep.NbX);
                                }
                                else if (em.Etat == (ETAT.SOLIDE) & ep.Etat == (ETAT.SOLUTION))
                                {
                                    limitSup = (Math.Log10(em.K) - Math.Log10(ep.K) + Math.Log10(C0)) / (em.NbX - ep.NbX);
                                }
                                dd[j - 1].PXMax = limitSup;
                                dd[j + 1].PXMin = limitSup;
                                dd.RemoveAt(j);
                                j = 1;
                            }
                            else
                            {
                                j++;
                            }
                        }
                        else
                        {
                            flag2 = true;
                        }
                    }
                }
            }
            string strEquation = default(string);
            double nNern = default(double), ordonneeOri = default(double), pente = default(double), coeffH = default(double);
            double autre1 = default(double), autre2 = default(double), autre3 = default(double), coeffX = default(double);
            i = 0;
            // Builds the redox boundaries for each pair of consecutive degrees, ddm below and ddp
            // above.
            for (; i < Count - 1; i++)
            {
                DataDegre ddm = this[i];
                DataDegre ddp = this[i + 1];
                // j and k index the current species of each degree, l and m their final ones. The
                // last index is the rightmost species on both axes, so a pH walk starts at index 0
                // on the left and ends at the last index, while a pX walk starts at the last index
                // on the right and ends at 0.
                int j = XID == "OH-" || XID == "HO-" ? 0 : ddm.Count - 1;
                int k = XID == "OH-" || XID == "HO-" ? 0 : ddp.Count - 1;
                int l = XID == "OH-" || XID == "HO-" ? ddm.Count - 1 : 0;
                int m = XID == "OH-" || XID == "HO-" ? ddp.Count - 1 : 0;
                bool flag2 = false;
                int n = EquationRedoxListe.GetNumByDOx(ddp.DOx, ddm.DOx);
                // No equation linking the two DOx values ends the pass with false.
                if (n < 0) return false;
                EquationRedox equationRedox = EquationRedoxListe[n];
                // eem and eep are the species where the walk starts; their states decide which
                // concentration terms enter num.
                EspeceEpH eem = ddm[XID == "OH-" || XID == "HO-" ? 0 : ddm.Count - 1];
                EspeceEpH eep = ddp[XID == "OH-" || XID == "HO-" ? 0 : ddp.Count - 1];
                if (eem == null || eep == null) return false;
                double num = 1.0;
                double limitE0 = equationRedox.E0;
                // With autoY the E axis is widened so the equation's E0 keeps a margin of at least
                // 0.2; when it does not, the edge is set 0.5 beyond E0, so E0 = 0.77 with maxY =
                // 0.8 gives maxY = 1.27.
                if (autoY)
                {
                    if(limitE0 - 0.2 < minY ) minY = limitE0 - 0.5;
                    if (limitE0 + 0.2 > maxY) maxY = limitE0 + 0.5;
                }
                // num gathers the concentration terms of the Nernst law under the selected
                // convention. Only dissolved species (SOLUTION) contribute, since a
                // precipitate has unit activity.
                switch (Convention)
                {
                    case CONVENTION_EPH.CONCENTRATION_ATOMIQUE:
                        if (eep.Etat == (ETAT.SOLUTION) & eem.Etat == (ETAT.SOLUTION))
                        {
                            // Counting atoms, C0 is split between the two species and each term
                            // divides by the number NbU of element atoms in the species.
                            num *= Math.Pow(C0 / (2 * eep.NbU), (double)equationRedox.CoeffOx);
                            num /= Math.Pow(C0 / (2 * eem.NbU), (double)equationRedox.CoeffRed);
                        }
                        else if (eep.Etat == (ETAT.SOLUTION))
                        {
                            num *= Math.Pow(C0 / eep.NbU, (double)equationRedox.CoeffOx);
                        }
                        else if (eem.Etat == (ETAT.SOLUTION))
                        {
                            num /= Math.Pow(C0 / eem.NbU, (double)equationRedox.CoeffRed);
                        }
                        break;
                    case CONVENTION_EPH.CONCENTRATION_MOLAIRE:
                        if (eep.Etat == (ETAT.SOLUTION) & eem.Etat == (ETAT.SOLUTION))
                        {
                            // Molar convention with both dissolved: each side gets C0 / 2, so with
                            // equal coefficients the two terms cancel and num stays 1.
                            num *= Math.Pow(C0 / 2, (double)equationRedox.CoeffOx);
                            num /= Math.Pow(C0 / 2, (double)equationRedox.CoeffRed);
                        }
                        else if (eep.Etat == (ETAT.SOLUTION))
                        {
                            // Only one side dissolved: it gets all of C0, so CoeffOx = 1 and C0 =
                            // 0.1 give num = 0.1.
                            num *= Math.Pow(C0, (double)equationRedox.CoeffOx);
                        }
                        else if (eem.Etat == (ETAT.SOLUTION))
                        {
                            num /= Math.Pow(C0, (double)equationRedox.CoeffRed);
                        }
                        break;
                    case CONVENTION_EPH.ACTIVITE_EGAL_1:
                        num = 1.0;
                        break;
                }
                // limitInf is where the walk starts: minX on a pH axis, maxX on a pX axis.
                limitInf = XID == "OH-" || XID == "HO-" ? minX : maxX;
                double emax = 0.0;
                // An E0 from Info takes the place of the database value, and RTsurF * log10(num) /
                // n adds the concentration shift: num = 0.1 with n = 2 gives 0.06 * -1 / 2 =
                // -0.03.
                limitSup = dicoE0.TryGetValue(ChimSolUtil.CalculRedoxID(equationRedox.FormuleRed, equationRedox.FormuleOx, ""), out emax) ? emax : equationRedox.E0;
                limitSup += RTsurF * Math.Log10(num) / equationRedox.NNernst;
                double limitMax = 0.0;
                // flagPremier marks the first segment, which uses the equation's own H
                // coefficient; later segments take the electron count and slope from
                // AnalyseDemiCoupleRedox for the pair of species met at that point of the walk.
                bool flagPremier =true;
                while (!flag2)
                {
                    EspeceEpH eimpp = ddm[j];
                    EspeceEpH eipp = ddp[k];
                    //pente
                    double c, tryEtoile;
                    int pxde, pxfi;
                    if (flagPremier)
                    {
                        flagPremier = false;
                        strEquation = equationRedox.DemiEquation;
                        c = RTsurF * equationRedox.CoeffH / equationRedox.NNernst;
                        // limitSup becomes the potential at limitInf: the corrected E0 plus the
                        // slope c times the starting abscissa.
                        limitSup += c * limitInf;
                        nNern = equationRedox.NNernst;
                    }
                    else if (XID == "OH-" || XID == "HO-")
                    {
                        // pH axis: the call gives the electron count, H coefficient and
                        // half-equation of the new pair, and the slope is c = RTsurF * coeffH /
                        // nNern.
                        ClassificationUtil.AnalyseDemiCoupleRedox(eipp.Formule, eimpp.Formule, ChimSolDB.GetSymboleOfRefRedoxID(RefRedoxID), (ddp).DOx, (ddm).DOx, out ordonneeOri, out pente, out nNern, out coeffH, out autre1, out autre2, out autre3, out strEquation);
                        c = RTsurF * coeffH / nNern;
                    }
                    else
                    {
                        // pX axis: the ligand's reference formula is passed and the slope comes
                        // from its coefficient coeffX.
                        ClassificationUtil.AnalyseDemiCoupleRedox(eipp.Formule, eimpp.Formule, ChimSolDB.GetSymboleOfRefRedoxID(RefRedoxID), ChimSolDB.EspeceByID(XID).FormuleRef, (ddp).DOx, (ddm).DOx, out ordonneeOri, out pente, out nNern, out coeffX, out strEquation);
                        c = RTsurF * coeffX / nNern;
                    }
                    // EspeceHaut is the species of the upper degree and EspeceBas that of the
                    // lower degree on this stretch of the axis.
                    Frontiere f = new Frontiere
                    {
                        NEchange = (int)nNern, DemiCouple = strEquation, EspeceHaut = eipp.Formule, EspeceBas = eimpp.Formule, FlagVertical = false
                    };
                    if (XID == "OH-" || XID == "HO-")
                    {
                        // pH axis: the segment starts at the current point and runs to limitMax,
                        // the nearer PXMax of the two current species. The species whose range
                        // ends there moves to its next index, both when they end together, unless
                        // it is already at its last index.
                        f.PXDebut = limitInf; f.EDebut = limitSup;
                        pxde = j; pxfi = k;
                        if (eimpp.PXMax <= eipp.PXMax)
                        {
                            limitMax = eimpp.PXMax;
                            if (j < l)
                            {
                                //J’incrémente d’abord l’indice de la sous-courbe du haut
                                pxde = j + 1;
                            }
                        }
                        if (eipp.PXMax <= eimpp.PXMax)
                        {
                            limitMax = eipp.PXMax;
                            if (k < m)
                            {
                                pxfi = k + 1;
                            }
                        }
                        // The walk stops after the segment where both degrees are on their last
                        // species.
                        flag2 = (j == ddm.Count - 1 & k == ddp.Count - 1);
                        // tryEtoile is the potential at limitMax on the line of slope c through
                        // the start point; it becomes the start of the next segment.
                        tryEtoile = limitSup + (c * (limitMax - limitInf));
                        f.PXFin = limitMax; f.EFin = tryEtoile;
                    }
                    else
                    {
                        // pX axis: the same walk leftwards. The segment ends at the current point
                        // and starts at the larger PXMin of the two species, so each boundary
                        // keeps PXDebut <= PXFin while the lists receive them from right to left.
                        f.PXFin = limitInf; f.EFin = limitSup;
                        pxde = j; pxfi = k;
                        if (eimpp.PXMin >= eipp.PXMin)
                        {
                            limitMax = eimpp.PXMin;
                            if (j > l)
                            {
                                //on passe à l’espèce suivante dans le haut
                                pxde = j - 1;
                            }
                        }
                        if (eipp.PXMin >= eimpp.PXMin)
                        {
                            limitMax = eipp.PXMin;
                            if (k > m)
                            {
                                pxfi = k - 1;
                            }
                        }
                        // The walk stops after the segment where both degrees reach index 0.
                        flag2 = (j == 0 & k == 0);
                        tryEtoile = limitSup + (c * (limitMax - limitInf));
                        f.PXDebut = limitMax; f.EDebut = tryEtoile;                        
                    }
                    //normalement SEULEMENT le même nombre d’électrons échanges
                    eimpp.FrontiereListeHaut.Add(new Frontiere(f));
                    // The upper species receives its own copy as a lower boundary, matching the
                    // copy added to the lower species' upper list.
                    eipp.FrontiereListeBas.Add(new Frontiere(f));
                    // The lists before dismutation are set from these lists, which
                    // traiteDismutation2 and the drawing steps read under that name.
                    eimpp.FrontiereListeHaut_avant = eimpp.FrontiereListeHaut;
                    eipp.FrontiereListeBas_avant = eipp.FrontiereListeBas;
                    ddm[j] = eimpp;
                    ddp[k] = eipp;
                    j = pxde;
                    k = pxfi;
                    // The end of this segment is the start of the next, so the boundary between
                    // two degrees is one continuous broken line.
                    limitInf = limitMax;
                    limitSup = tryEtoile;
                }
                this[i] = ddm;
                this[i + 1] = ddp;
            }
            // Any exception raised during dismutation handling turns into a failed pass instead of
            // leaving this method.
            try
            {
                if (!traiteDismutation2(minX, maxX, minY, maxY )) return false;
            }
            catch
            {
                return false;
            }
            return flag;
        }
        /// <summary>
        /// Returns a new list in which each boundary of origine is split at the abscissae of
        /// verticales that fall inside it, pieces kept in the order of origine.
        /// </summary>
        FrontiereListe decoupeFrontiere(FrontiereListe origine, List<double> verticales)
        {
            FrontiereListe destination = new FrontiereListe();
            foreach (Frontiere f in origine)
            {
                foreach (var item in decoupeSegment(f, verticales))
                {
                    destination.Add(new Frontiere(item));
                }
            }
            return destination;
        }
        /// <summary>
        /// Splits one boundary at the cut abscissae, which must be sorted ascending; each piece's E
        /// is recomputed on the boundary's line from OrdonneeOrigine and Pente. With cuts 3 and 5
        /// inside 2..8 the pieces are 2..3, 3..5 and 5..8.
        /// </summary>
        List<Frontiere> decoupeSegment(Frontiere frontiere, List<double> verticales)
        {
            List<Frontiere> destination = new List<Frontiere>();
            // The ends are ordered so every piece runs from the smaller to the larger abscissa.
            double pxdeT = Math.Min(frontiere.PXDebut, frontiere.PXFin);
            double pxfiT = Math.Max(frontiere.PXDebut, frontiere.PXFin);
            foreach (double d in verticales)
            {
                if (MathUtil.Entre(d, pxdeT, pxfiT))
                {
                    Frontiere f = new Frontiere(frontiere);
                    f.PXDebut = pxdeT; f.PXFin = d;
                    f.EDebut = frontiere.OrdonneeOrigine + (frontiere.Pente * pxdeT);
                    f.EFin = frontiere.OrdonneeOrigine + (frontiere.Pente * d);
                    // A cut equal to the current start would give a zero-length piece, which is
                    // skipped.
                    if (f.PXFin == f.PXDebut) continue;
                    destination.Add(f);
                    pxdeT = d;
                }
            }
            // The part after the last cut is added only when it has length.
            if (pxdeT < pxfiT)
            {
                //dernier termen
                Frontiere f = new Frontiere(frontiere);
                f.PXDebut = pxdeT; f.PXFin = pxfiT;
                f.EDebut = frontiere.OrdonneeOrigine + (frontiere.Pente * pxdeT);
                f.EFin = frontiere.OrdonneeOrigine + (frontiere.Pente * pxfiT);
                destination.Add(f);
            }
            return destination;
        }
        /// <summary>
        /// Compares each pair of boundaries in one abscissa slice, f1 earlier in the list than f2.
        /// If f1 lies below f2 at both ends nothing changes; if it lies above at both ends the two
        /// are replaced by one boundary whose E is their NEchange-weighted mean; otherwise they
        /// cross and false is returned with the crossing abscissa. Returns true with 0 when no
        /// crossing is left.
        /// </summary>
        Tuple<bool, double> simplifieVerticalement2(ref List<Frontiere> origine)
        {
            int i = 0;
            bool flagRecommence = true;
            while(flagRecommence)
            {
                flagRecommence = false;
                for (; i < origine.Count - 1 && !flagRecommence; i++)
                {
                    Frontiere f1 = origine[i];
                    for (int j = i + 1; j < origine.Count && !flagRecommence; j++)
                    {
                        Frontiere f2 = origine[j];
                        if (f1.EDebut <= f2.EDebut && f1.EFin <= f2.EFin) continue;//rien à faire
                        if (f1.EDebut >= f2.EDebut && f1.EFin >= f2.EFin)
                        {
                            //on remplace:
                            Frontiere f3 = new Frontiere
                            {
                                FlagVertical = false,
                                PXDebut = f1.PXDebut, PXFin = f1.PXFin
                            };
                            double nech1 =  f1.NEchange, nech2 = f2.NEchange;
                            // With NEchange 1 at 0.5 and 2 at 0.8 the merged E is (0.5 + 1.6) / 3
                            // = 0.7.
                            f3.EDebut = ((nech1 * f1.EDebut) + (nech2 * f2.EDebut)) / (nech1 + nech2);
                            f3.EFin = ((nech1 * f1.EFin) + (nech2 * f2.EFin)) / (nech1 + nech2);
                            f3.EspeceBas = f1.EspeceBas; f3.EspeceHaut = f2.EspeceHaut;
                            origine.Insert(i, f3);
                            origine.Remove(f1); origine.Remove(f2);
                            flagRecommence = true;
                            break;
                        }
                        else //ya une intersection
                        {
                            // Solving b2 + a2 x = b1 + a1 x gives the abscissa where the two lines
                            // meet.
                            double intersection = (f2.OrdonneeOrigine - f1.OrdonneeOrigine) / (f1.Pente - f2.Pente);
                            return new Tuple<bool, double>(false, intersection);
                        }
                    }
                }
            }
            return new Tuple<bool, double>(true, 0);
        }
        /// <summary>
        /// Works on the boundaries of one abscissa slice. For each species it compares the boundary
        /// above it with the one below it: when the upper one is not above the lower one at both
        /// ends, within the tolerance, the species has no domain there and both are replaced by one
        /// boundary between the outer species. When they cross it returns false with the crossing
        /// abscissa, so the caller can cut the slice there. Returns true with 0 once every species
        /// is consistent.
        /// </summary>
        Tuple<bool, double> simplifieVerticalement(ref List<Frontiere> origine)
        {
            // Tolerance on E comparisons, so boundaries that only touch at an end are not taken as
            // crossing.
            const double DELTA_MV = 0.0001;
            //les verticales ont des répercussion sur les espèces du haut et du bas
            StringCollection sc = new StringCollection();
            // sc lists each species named by a boundary of the slice, once.
            foreach (Frontiere frontiere in origine)
            {
                if (!sc.Contains(frontiere.EspeceBas)) sc.Add(frontiere.EspeceBas);
                if (!sc.Contains(frontiere.EspeceHaut)) sc.Add(frontiere.EspeceHaut);
            }
            bool recommence = true;
            while(recommence)
            {
                recommence = false;
                for (int i = 0; i < sc.Count && !recommence; i++)
                {
                    string spn = sc[i];
                    for (int j = 0; j < origine.Count - 1 && !recommence; j++)
                    {
                        Frontiere f1 = origine[j];
                        for (int k = j + 1; k < origine.Count && !recommence; k++)
                        {
                            Frontiere f2 = origine[k];
                            // f1 is the upper boundary of spn and f2 its lower one; spn has a
                            // domain when f1 is at or above f2 at both ends.
                            if (f1.EspeceBas == spn && f2.EspeceHaut == spn)
                            {
                                if (f1.EDebut >= f2.EDebut - DELTA_MV && f1.EFin >= f2.EFin - DELTA_MV)
                                {
                                    //rien à faire
                                }
                                else if (f1.EDebut <= f2.EDebut + DELTA_MV && f1.EFin <= f2.EFin + DELTA_MV)
                                {
                                    //on remplace:
                                    Frontiere f3 = new Frontiere
                                    {
                                        FlagVertical = false,
                                        PXDebut = f1.PXDebut,
                                        PXFin = f1.PXFin
                                    };
                                    // f1 is below f2 at both ends, so spn vanishes: the new
                                    // boundary joins f2's lower species to f1's upper species,
                                    // with E weighted by NEchange and NEchange summed. NEchange 1
                                    // at 0.5 and 2 at 0.8 give E = 0.7 with NEchange 3.
                                    double nech = f1.NEchange, nech2 = f2.NEchange;
                                    f3.EDebut = ((nech * f1.EDebut) + (nech2 * f2.EDebut)) / (nech + nech2);
                                    f3.EFin = ((nech * f1.EFin) + (nech2 * f2.EFin)) / (nech + nech2);
                                    f3.EspeceBas = f2.EspeceBas;
                                    f3.EspeceHaut = f1.EspeceHaut;
                                    f3.NEchange = (int)(nech + nech2);
                                    // The merged boundary takes f1's slot, and the restart rescans
                                    // every species and pair, since a merge can expose a new
                                    // conflict.
                                    origine.Insert(j, f3);
                                    origine.Remove(f1);
                                    origine.Remove(f2);
                                    recommence = true;
                                }
                                else
                                {
                                    //intersection entre les deux (à priori dans l'intervalle)
                                    double intersection = (f1.OrdonneeOrigine - f2.OrdonneeOrigine) / (f2.Pente - f1.Pente);
                                    return new Tuple<bool, double>(false, intersection);
                                }
                            }                            
                            // The same test with the roles swapped: f1 is now spn's lower boundary
                            // and f2 its upper one, so a domain exists when f1 is at or below f2.
                            if (f1.EspeceHaut == spn && f2.EspeceBas == spn)
                            {
                                if (f1.EDebut <= f2.EDebut + DELTA_MV && f1.EFin <= f2.EFin + DELTA_MV)
                                {
                                    //rien à faire
                                }
                                else if (f1.EDebut >= f2.EDebut - DELTA_MV && f1.EFin >= f2.EFin - DELTA_MV)
                                {
                                    //on remplace:
                                    Frontiere f3 = new Frontiere
                                    {
                                        FlagVertical = false,
                                        PXDebut = f1.PXDebut,
                                        PXFin = f1.PXFin
                                    };
                                    // The merged boundary joins f1's lower species to f2's upper
                                    // species.
                                    double nech = f1.NEchange, nech2 = f2.NEchange;
                                    f3.EDebut = ((nech * f1.EDebut) + (nech2 * f2.EDebut)) / (nech + nech2);
                                    f3.EFin = ((nech * f1.EFin) + (nech2 * f2.EFin)) / (nech + nech2);
                                    f3.EspeceBas = f1.EspeceBas;
                                    f3.EspeceHaut = f2.EspeceHaut;
                                    f3.NEchange = (int)(nech + nech2);
                                    origine.Insert(j, f3);
                                    origine.Remove(f1);
                                    origine.Remove(f2);
                                    recommence = true;
                                    break;
                                }
                                else
                                {
                                    //intersection entre les deux (à priori dans l'intervalle)
                                    double intersection = (f1.OrdonneeOrigine - f2.OrdonneeOrigine) / (f2.Pente - f1.Pente);
                                    return new Tuple<bool, double>(false, intersection);
                                }
                            }
                        }
                    }
                }
            }
            return new Tuple<bool, double>(true, 0);
        }
        /// <summary>
        /// Builds goodFrontieres, the boundaries after dismutation. It takes every boundary end as
        /// a cut abscissa, splits all boundaries there and runs simplifieVerticalement on each
        /// slice between consecutive cuts; a crossing adds its abscissa as a new cut and starts
        /// over. Each species then gets its final lower and upper lists, vertical edges on the
        /// sides of its domain and horizontal edges at minY or maxY where a side is open. Returns
        /// false when the slice checks reach 100 in all.
        /// </summary>
        bool traiteDismutation2(double minX, double maxX, double minY, double maxY)
        {
            goodFrontieres = new List<Frontiere>();
            //0-initialise dans listeabscissedecoupure les abscisses des frontieres du haut
            if (Count == 1)
            {
                //un seul degre, ya que les frontieres du haut ou bas à recop     
                return true;
            }
            // The axis edges are always cuts; each end of a boundary before dismutation is added
            // once, found by exact comparison.
            List<double> listeabscissedecoupure = new List<double> { minX, maxX };
            foreach (DataDegre dd in this)
            {
                foreach (EspeceEpH eph in dd)
                {
                    foreach (Frontiere frontier in eph.FrontiereListeBas_avant)
                    {
                        if (!listeabscissedecoupure.Contains(frontier.PXDebut))
                        {
                            // The insertion order does not matter, since the list is sorted before
                            // each pass.
                            if (XID == "OH-" || XID == "HO-") listeabscissedecoupure.Add(frontier.PXDebut);
                            else listeabscissedecoupure.Insert(0, frontier.PXDebut);//normalisation
                        }
                        if (!listeabscissedecoupure.Contains(frontier.PXFin))
                        {
                            if (XID == "OH-" || XID == "HO-") listeabscissedecoupure.Add(frontier.PXFin);
                            else listeabscissedecoupure.Insert(0, frontier.PXFin);
                        }
                    }
                    foreach (Frontiere frontier in eph.FrontiereListeHaut_avant)
                    {
                        if (!listeabscissedecoupure.Contains(frontier.PXDebut))
                        {
                            if (XID == "OH-" || XID == "HO-") listeabscissedecoupure.Add(frontier.PXDebut);
                            else listeabscissedecoupure.Insert(0, frontier.PXDebut);
                        }
                        if (!listeabscissedecoupure.Contains(frontier.PXFin))
                        {
                            if (XID == "OH-" || XID == "HO-") listeabscissedecoupure.Add(frontier.PXFin);
                            else listeabscissedecoupure.Insert(0, frontier.PXFin);
                        }
                    }
                }
            }
            //tant qu’il reste une coupure intérieure
            bool flag = true;
            // compteur counts slice checks over all passes and caps the work at 100.
            int compteur = 0;
            while (flag && compteur<100)
            {
                flag = false;
                // Sorting places any new crossing cut so that slices always lie between
                // consecutive abscissae.
                listeabscissedecoupure.Sort();//synchro
                // goodFrontieres is rebuilt on each pass, since a new cut changes every slice.
                goodFrontieres.Clear();
                for (int indice = 0; indice < Count; indice++)
                {
                    foreach (EspeceEpH eph in this[indice])
                    {
                        // Every species' lists before dismutation are re-cut at the current
                        // abscissae; the pieces then have ends equal to cut values, which lets the
                        // exact comparisons below find them.
                        eph.FrontiereListeBasDismutation = decoupeFrontiere(eph.FrontiereListeBas_avant, listeabscissedecoupure);
                        eph.FrontiereListeHautDismutation = decoupeFrontiere(eph.FrontiereListeHaut_avant, listeabscissedecoupure);
                    }
                }
                for (int indicePX = 0; indicePX < listeabscissedecoupure.Count - 1 && !flag && compteur < 100; indicePX++)
                {
                    double pxdeb = listeabscissedecoupure[indicePX];
                    double pxfin = listeabscissedecoupure[indicePX + 1];
                    List<Frontiere> frontieres = new List<Frontiere>();
                    foreach (DataDegre dd in this)
                    {
                        foreach (EspeceEpH eph in dd)
                        {
                            foreach (Frontiere frontiere in eph.FrontiereListeBasDismutation)
                            {
                                // A piece belongs to the slice only when it spans exactly from
                                // pxdeb to pxfin.
                                if (frontiere.PXDebut == pxdeb && frontiere.PXFin == pxfin )
                                {
                                    // A boundary sits in the lists of both its species, so a pair
                                    // of lower and upper species already taken is not added again.
                                    bool d = false;
                                    foreach (Frontiere f in frontieres)
                                    {
                                        if (f.EspeceBas == frontiere.EspeceBas && f.EspeceHaut == frontiere.EspeceHaut)
                                        {
                                            d = true;
                                        }
                                    }
                                    if (!d) frontieres.Add(frontiere);
                                }                                
                            }
                            foreach (Frontiere frontiere in eph.FrontiereListeHautDismutation)
                            {
                                if (frontiere.PXDebut == pxdeb && frontiere.PXFin == pxfin)
                                {
                                    bool d = false;
                                    foreach (Frontiere f in frontieres)
                                    {
                                        if (f.EspeceBas == frontiere.EspeceBas && f.EspeceHaut == frontiere.EspeceHaut)
                                        {
                                            d = true;
                                        }
                                    }
                                    if (!d) frontieres.Add(frontiere);
                                }
                            }
                        }
                    }
                    // The slice list is changed in place by any merge.
                    Tuple<bool, double> intersect = simplifieVerticalement(ref frontieres);
                    compteur++;
                    // A clean slice adds copies of its boundaries to the result.
                    if (intersect.Item1)
                    {
                          foreach (Frontiere freti in frontieres)
                            {
                            goodFrontieres.Add(new Frontiere(freti));
                        }
                    }
                    else
                    {
                        //elimininé par les verticales
                        if (!listeabscissedecoupure.Contains(intersect.Item2)) listeabscissedecoupure.Add(intersect.Item2);
                        // A crossing ends the pass: the outer loop sorts the new cut in and starts
                        // again from the first slice.
                        flag = true;
                        continue;
                    }
                }
            }
            // Reaching the cap means the cuts did not settle, and the whole method reports
            // failure.
            if (compteur >= 100)
            {
                return false;
            }
            // Final step, per degree: each species rebuilds its lists from goodFrontieres and gets
            // the edges of its domain.
            foreach (DataDegre dd in this)
            {
                List<Frontiere> verticales = new List<Frontiere>();
                foreach (EspeceEpH eph in dd)
                {
                    // A boundary naming the species as EspeceHaut lies below it and goes to its
                    // lower list; one naming it as EspeceBas goes to its upper list.
                    eph.FrontiereListeBasDismutation.Clear();
                    eph.FrontiereListeHautDismutation.Clear();
                    foreach (Frontiere frontiere in goodFrontieres)
                    {
                        if (eph.Formule == frontiere.EspeceHaut)
                        {
                            eph.FrontiereListeBasDismutation.Add(frontiere);
                        }
                        if (eph.Formule == frontiere.EspeceBas)
                        {
                            eph.FrontiereListeHautDismutation.Add(frontiere);
                        }
                    }
                    // mX and max are the left and right ends of the domain; miY and mxY are the
                    // lower and upper E at the left end, miX and maX those at the right end. The
                    // upper list sets the ends when both lists exist, and an open side falls back
                    // to minY or maxY.
                    double mX = minX;
                    double max = maxX;
                    double miY = minY, miX = minY;
                    double mxY = maxY, maX = maxY;
                    bool laHe = true, labA = true;
                    if (eph.FrontiereListeBasDismutation.Count > 0)
                    {
                        mX = eph.FrontiereListeBasDismutation[0].PXDebut;
                        miY = eph.FrontiereListeBasDismutation[0].EDebut;
                        max = eph.FrontiereListeBasDismutation[eph.FrontiereListeBasDismutation.Count - 1].PXFin;
                        miX = eph.FrontiereListeBasDismutation[eph.FrontiereListeBasDismutation.Count - 1].EFin;
                        labA = false;
                    }
                    if (eph.FrontiereListeHautDismutation.Count > 0)
                    {
                        mX = eph.FrontiereListeHautDismutation[0].PXDebut;
                        mxY = eph.FrontiereListeHautDismutation[0].EDebut;
                        max = eph.FrontiereListeHautDismutation[eph.FrontiereListeHautDismutation.Count - 1].PXFin;
                        maX = eph.FrontiereListeHautDismutation[eph.FrontiereListeHautDismutation.Count - 1].EFin;
                        laHe = false;
                    }
                    
                    if (labA)
                    {
                        miY = minY; miX = minY;
                    }
                    if (laHe)
                    {
                        mxY = maxY; maX = maxY;
                    }
                    // Only a species with at least one boundary gets edges.
                    if (!(laHe & labA))
                    {
                        // A left vertical is added when the domain has height there, tagged GAUCHE
                        // on its upper side when it lies on the left axis edge.
                        if (miY < mxY)
                        {
                            Frontiere hi = new Frontiere
                            {
                                FlagVertical = true,
                                PXDebut = mX, EDebut = miY, PXFin= mX, EFin = mxY, EspeceBas = eph.Formule, EspeceHaut = mX == minX? "GAUCHE":""
                            };
                            verticales.Add(hi);
                        }
                        // Likewise on the right, tagged DROITE on its lower side when it lies on
                        // the right axis edge.
                        if (miX < maX)
                        {
                            Frontiere hi = new Frontiere
                            {
                                FlagVertical = true,
                                PXDebut = max, EDebut=miX, PXFin=max, EFin=maX, EspeceBas = max == maxX ? "DROITE" : "", EspeceHaut= eph.Formule 
                            };
                            verticales.Add(hi);
                        }
                        // An open top gets a horizontal edge along maxY tagged HAUT, and an open
                        // bottom one along minY tagged Bas; both keep the species name so
                        // prepareLabel can use their ends.
                        if (laHe)
                        {
                            Frontiere hi = new Frontiere
                            {
                                FlagVertical = false,
                                PXDebut = mX, EDebut = maxY, PXFin= max, EFin = maxY, EspeceHaut = "HAUT", EspeceBas = eph.Formule
                            };
                            goodFrontieres.Add(hi);
                        }
                        if (labA)
                        {
                            Frontiere hi = new Frontiere
                            {
                                FlagVertical = false,
                                PXDebut = mX, EDebut = minY, PXFin = max, EFin = minY, EspeceBas = "Bas", EspeceHaut = eph.Formule 
                            };
                            goodFrontieres.Add(hi);
                        }
                    }
                }
                // Empty names are filled in list order: an empty upper name takes the lower name
                // of the vertical before it, GAUCHE for the first, and an empty lower name becomes
                // DROITE. Verticals with the same name on both sides are left out.
                string domgauche = "GAUCHE", domdroit = "DROITE";
                foreach (Frontiere frontiere in verticales)
                {
                    if (frontiere.EspeceHaut == "") frontiere.EspeceHaut = domgauche;
                    if (frontiere.EspeceBas == "") frontiere.EspeceBas = domdroit;
                    domgauche = frontiere.EspeceBas;
                }
                foreach (Frontiere frontiere in verticales)
                {
                    if (frontiere.EspeceHaut != frontiere.EspeceBas) goodFrontieres.Add(new Frontiere(frontiere));
                }
            }
            return true;
        }
        /// <summary>
        /// Looks for dismutation of each middle degree among three consecutive degrees dd1, dd2 and
        /// dd3. It walks the species of dd1 and dd3 in step, compares the upper boundaries of dd1
        /// species with the lower boundaries of dd3 species over their common abscissae, and where
        /// the dd1 boundary lies above the dd3 one it records a direct boundary between them in the
        /// Dismutation lists. When one is found, miseAJourFrontiere rewrites the three degrees and
        /// PossedeDismutation is set.
        /// </summary>
        bool traiteDismutation(double minX, double maxX)
        {
            bool flag = true;
            string symbole = ChimSolDB.GetSymboleOfRefRedoxID(RefRedoxID);
            //pour l'instant on fait les dismutation pour le degré médians
            //les degrés au dessus possèdent une réaction thermodynamique possible des degrés
            //les degrés au dessous sont les réactions inverses
            double x = 0.0, y = 0.0;
            double ordonneeDC = 0.0, penteDC = 0.0, nNernDC = 0.0, coeffDC1 = 0.0, coeffDC2 = 0.0, coeffDC3 = 0.0, coeffDC4 = 0.0;
            string eq = default(string);
            // indice stops two before the end so dd3 always exists.
            for (int indice = 0; indice < Count-2; indice++)
            {                
                DataDegre dd1 = this[indice];
                DataDegre dd2 = this[indice + 1];
                DataDegre dd3 = this[indice + 2];
                bool trouve = false;
                int pm1 = 0, pm2 = 0;
                int pp1 = dd1.Count - 1;
                int taille2 = dd2.Count;
                int pp3 = dd3.Count - 1;
                bool flagFinParcours = false;
                // Outer walk over species: the one whose PXMax comes first moves on, both when
                // equal, and the walk ends when both degrees are on their last species.
                while (!flagFinParcours)
                {
                    EspeceEpH eph1 = dd1[pm1];
                    EspeceEpH eph3 = dd3[ pm2];
                    int index1=0, index2=0;
                    bool flagfin = false;
                    // Inner walk over the two boundary lists, advanced the same way by PXFin.
                    while (!flagfin)
                    {//Attention, on dismute donc ya une reaction entre eph1 et eph3, le reste est redondant
                        Frontiere f1 = eph1.FrontiereListeHaut[index1];
                        Frontiere f2 = eph3.FrontiereListeBas[index2];
                        int traite = 0;int nNern1=0, nNern2=0;
                        EspeceEpH eph22 = null;
                        double traiteDismu_debx = 0, traiteDismu_finx = 0, traiteDismu_debe = 0, traiteDismu_fine = 0;
                        double limitInf = 0, limitSup = 0;
                        if (XID == "OH-" || XID == "HO-")
                        {
                            // pH axis: the common stretch runs from the later start to the earlier
                            // end and exists only when limitInf < limitSup.
                            limitInf = f1.PXDebut > f2.PXDebut ? f1.PXDebut : f2.PXDebut;
                            limitSup = f1.PXFin < f2.PXFin ? f1.PXFin : f2.PXFin;
                            if (limitInf < limitSup)
                            {
                                // The dd2 species at the middle of the stretch fix the electron
                                // counts of the two steps through dd2: nNern1 down to dd1 and
                                // nNern2 up to dd3.
                                eph22 = dd2.GetEspeceWithValeur((limitInf+limitSup)/2,false);
                                nNern1 = ClassificationUtil.GetNNernst(eph22.Formule, eph1.Formule, symbole, dd2.DOx, dd1.DOx);
                                eph22 = dd2.GetEspeceWithValeur((limitInf + limitSup) / 2,true);
                                nNern2 = ClassificationUtil.GetNNernst(eph3.Formule, eph22.Formule, symbole, dd3.DOx, dd2.DOx);
                                // The weights use the NbU of the opposite species: the dd1
                                // boundary is weighted by nNern1 times eph3.NbU and the dd3
                                // boundary by nNern2 times eph1.NbU.
                                int nech1 = eph3.NbU;
                                int nech2 = eph1.NbU;
                                ClassificationUtil.GetNNernst(eph3.Formule, eph1.Formule, symbole, dd3.DOx, dd1.DOx);
                                double deby = f2.GetE(limitInf);
                                double finy = f2.GetE(limitSup);
                                double debEph1y = f1.GetE(limitInf);
                                double finEph1y = f1.GetE(limitSup);
                                double a2, b2, a3, b3;
                                f2.GetEquation(out a2, out b2);
                                f1.GetEquation(out a3, out b3);
                                // Case 3, f1 above f2 over the whole stretch: the new boundary
                                // runs across it at the weighted mean, so weights 1 and 2 with E
                                // of 0.5 and 0.8 give 0.7.
                                if (f1.GetE(limitInf) > f2.GetE(limitInf) & f1.GetE(limitSup) > f2.GetE(limitSup))
                                {//la frontiere du haut du degres precédents est au dessu de celle du bas du degré en cours
                                    traite = 3;
                                    traiteDismu_debx = limitInf;
                                    traiteDismu_finx = limitSup;
                                    traiteDismu_debe = (nNern1 * nech1 * debEph1y + nNern2 * nech2 * deby) / (nNern1 * nech1 + nNern2 * nech2);
                                    traiteDismu_fine = (nNern1 * nech1 * finEph1y + nNern2 * nech2 * finy) / (nNern1 * nech1 + nNern2 * nech2);
                                }
                                else if (f1.GetE(limitInf) < f2.GetE(limitInf) & f1.GetE(limitSup) > f2.GetE(limitSup))
                                {//la frontiere du haut du degres precédents est en dessous de celle du bas du bas du degré en cours au début du segment
                                    // Case 1, f1 below at the start and above at the end: the new
                                    // boundary starts at the crossing and ends at the weighted
                                    // mean.
                                    traite = 1;
                                    MathUtil.Intersection(a2, b2, a3, b3, out x, out y);
                                    traiteDismu_debx = x;
                                    traiteDismu_finx = limitSup;
                                    traiteDismu_debe = y;
                                    traiteDismu_fine = (nNern1 * nech1 * finEph1y + nNern2 * nech2 * finy) / (nNern1 * nech1 + nNern2 * nech2);
                                }
                                else if (f1.GetE(limitInf) > f2.GetE(limitInf) & f1.GetE(limitSup) < f2.GetE(limitSup))
                                {//les deux frontieres se croisent
                                    // Case 2, f1 above at the start and below at the end: it runs
                                    // from the weighted mean to the crossing. When f1 is below
                                    // over the whole stretch no boundary is made and dd2 keeps its
                                    // domain there.
                                    traite = 2;
                                    MathUtil.Intersection(a2, b2, a3, b3, out x, out y);
                                    traiteDismu_debx = limitInf;
                                    traiteDismu_finx = x;
                                    traiteDismu_debe = (nNern1 * nech1 * debEph1y + nNern2 * nech2 * deby) / (nNern1 * nech1 + nNern2 * nech2);
                                    traiteDismu_fine = y;
                                }
                            }
                            // The new boundary joins eph1 below to eph3 above and is stored as a
                            // copy in each one's Dismutation list.
                            if (traite > 0)
                            {
                                trouve = true;
                                double pente = (traiteDismu_fine - traiteDismu_debe) / (traiteDismu_finx - traiteDismu_debx);
                                Frontiere f = new Frontiere { FlagVertical =false,
                                    EDebut = traiteDismu_debe,
                                    EFin = traiteDismu_fine,
                                    PXDebut = traiteDismu_debx,
                                    PXFin = traiteDismu_finx,
                                    EspeceHaut =eph3.Formule, EspeceBas=eph1.Formule
                                };
                                ClassificationUtil.AnalyseDemiCoupleRedox(eph3.Formule, eph1.Formule, symbole, dd3.DOx, dd1.DOx, out ordonneeDC, out penteDC, out nNernDC, out coeffDC1, out coeffDC2, out coeffDC3, out coeffDC4, out eq);
                                f.DemiCouple = eq;
                                eph1.FrontiereListeHautDismutation.Add(new Frontiere( f));
                                eph3.FrontiereListeBasDismutation.Add(new Frontiere(f));
                                dd1[pm1] = eph1;
                                dd3[pm2] = eph3;
                                this[indice] = dd1;
                                this[indice + 2] = dd3;
                            }
                        }
                        else
                        {//OX-
                            // pX axis: the stretch runs from the larger start limitSup to the
                            // smaller end limitInf, so it exists when limitInf > limitSup; the
                            // boundary is written with its ends swapped so PXDebut holds the
                            // smaller abscissa.
                            limitInf = System.Math.Min(f1.PXFin,f2.PXFin);
                            limitSup = System.Math.Max(f1.PXDebut, f2.PXDebut);
                            if (limitInf > limitSup)
                            {
                                eph22 = dd2.GetEspeceWithValeur((limitInf + limitSup) / 2, false);
                                nNern1 = ClassificationUtil.GetNNernst(eph22.Formule, eph1.Formule, symbole, dd2.DOx, dd1.DOx);
                                eph22 = dd2.GetEspeceWithValeur((limitInf + limitSup) / 2, true);
                                nNern2 = ClassificationUtil.GetNNernst(eph3.Formule, eph22.Formule, symbole, dd3.DOx, dd2.DOx);
                                int nech1 = eph3.NbU;
                                int nech2 = eph1.NbU;
                                ClassificationUtil.GetNNernst(eph3.Formule, eph1.Formule, symbole, dd3.DOx, dd1.DOx);
                                double deby = f2.GetE(limitInf);
                                double finy = f2.GetE(limitSup);
                                double debEph1y = f1.GetE(limitInf);
                                double finEph1y = f1.GetE(limitSup);
                                double a2, b2, a3, b3;
                                f2.GetEquation(out a2, out b2);
                                f1.GetEquation(out a3, out b3);
                                if (f1.GetE(limitSup) > f2.GetE(limitSup) & f1.GetE(limitInf) > f2.GetE(limitInf))
                                {//la frontiere du haut du degres precédents est au dessu de celle du bas du degré en cours
                                    traite = 3;
                                    traiteDismu_debx = limitInf;
                                    traiteDismu_finx = limitSup;
                                    traiteDismu_debe = (nNern1 * nech1 * finEph1y + nNern2 * nech2 * finy) / (nNern1 * nech1 + nNern2 * nech2);
                                    traiteDismu_fine = (nNern1 * nech1 * debEph1y + nNern2 * nech2 * deby) / (nNern1 * nech1 + nNern2 * nech2);
                                }
                                else if (f1.GetE(limitSup) < f2.GetE(limitSup) & f1.GetE(limitInf) > f2.GetE(limitInf))
                                {//la frontiere du haut du degres precédents est en dessous de celle du bas du bas du degré en cours au début du segment
                                    traite = 1;
                                    MathUtil.Intersection(a2, b2, a3, b3, out x, out y);
                                    traiteDismu_debx = limitInf;
                                    traiteDismu_finx = x;
                                    traiteDismu_debe = (nNern1 * nech1 * finEph1y + nNern2 * nech2 * finy) / (nNern1 * nech1 + nNern2 * nech2);
                                    traiteDismu_fine = y;
                                }
                                else if (f1.GetE(limitSup) > f2.GetE(limitSup) & f1.GetE(limitInf) < f2.GetE(limitInf))
                                {//les deux frontieres se croisent
                                    traite = 2;
                                    MathUtil.Intersection(a2, b2, a3, b3, out x, out y);
                                    traiteDismu_debx = x;
                                    traiteDismu_finx = limitSup;
                                    traiteDismu_debe = y;
                                    traiteDismu_fine = (nNern1 * nech1 * debEph1y + nNern2 * nech2 * deby) / (nNern1 * nech1 + nNern2 * nech2);
                                }
                            }
                            if (traite > 0)
                            {
                                trouve = true;
                                double pente = (traiteDismu_fine - traiteDismu_debe) / (traiteDismu_finx - traiteDismu_debx);
                                Frontiere f = new Frontiere
                                {
                                    FlagVertical = false,
                                    EFin = traiteDismu_debe,
                                    EDebut = traiteDismu_fine,
                                    PXFin = traiteDismu_debx,
                                    PXDebut = traiteDismu_finx,
                                    EspeceHaut = eph3.Formule, EspeceBas = eph1.Formule
                                };
                                ClassificationUtil.AnalyseDemiCoupleRedox(eph3.Formule, eph1.Formule, symbole, dd3.DOx, dd1.DOx, out ordonneeDC, out penteDC, out nNernDC, out coeffDC1, out coeffDC2, out coeffDC3, out coeffDC4, out eq);
                                f.DemiCouple = eq;
                                eph1.FrontiereListeHautDismutation.Add(new Frontiere(f));
                                eph3.FrontiereListeBasDismutation.Add(new Frontiere(f));
                                dd1[pm1] = eph1;
                                dd3[pm2] = eph3;
                                this[indice] = dd1;
                                this[indice + 2] = dd3;
                            }
                        }
                        int suivant1 = index1, suivant2 = index2;
                        // An index moves when its boundary ends first, or when the other list is
                        // already on its last item, and never past its own last item; the pX test
                        // compares with >= instead.
                        if (XID == "OH-" || XID == "HO-")
                        {
                            if ((f1.PXFin <= f2.PXFin | index2 == eph3.FrontiereListeBas.Count - 1) && index1 < eph1.FrontiereListeHaut.Count - 1)
                            {
                                suivant1 = index1 + 1;
                            }
                            if ((f2.PXFin <= f1.PXFin | index1 == eph1.FrontiereListeHaut.Count - 1) && index2 < eph3.FrontiereListeBas.Count - 1)
                            {
                                suivant2 = index2 + 1;
                            }
                        }
                        else
                        {
                            if ((f1.PXFin >= f2.PXFin | index2 == eph3.FrontiereListeBas.Count - 1) && index1 < eph1.FrontiereListeHaut.Count - 1)
                            {
                                suivant1 = index1 + 1;
                            }
                            if ((f2.PXFin >= f1.PXFin | index1 == eph1.FrontiereListeHaut.Count - 1) && index2 < eph3.FrontiereListeBas.Count - 1)
                            {
                                suivant2 = index2 + 1;
                            }
                        }
                        // The walk ends after the step in which both indices are on their last
                        // items.
                        flagfin = (index1 == eph1.FrontiereListeHaut.Count - 1 & index2 == eph3.FrontiereListeBas.Count - 1);
                        index1 = suivant1;
                        index2 = suivant2;
                    }
                    int index11 = pm1, index22 = pm2;
                    if (eph1.PXMax<= eph3.PXMax && pm1< pp1)
                    {
                        index11 = pm1 + 1;
                    }
                    if (eph3.PXMax <= eph1.PXMax  && pm2 < pp3)
                    {
                        index22 = pm2 + 1;
                    }
                    flagFinParcours = (pm1==dd1.Count - 1 & pm2 == dd3.Count - 1);
                    pm1 = index11; pm2 = index22;
                }
                //application des changements de frontiere                
                if (trouve)
                {
                    // miseAJourFrontiere runs once per triple, after all its new boundaries are
                    // collected; a failure there stops the whole method with false.
                    if (!miseAJourFrontiere(indice, minX, maxX)) return false;
                    PossedeDismutation = true;
                }
            }
            return flag;
        }
        /// <summary>
        /// Merges the dismutation boundaries found for degree degre into the ordinary lists of
        /// degrees degre to degre + 2: the upper lists of degre and the lower lists of degre + 2
        /// take the Dismutation boundaries where they overlap, and the lists of degre + 1 lose
        /// their parts between pxMin and pxMax. New lists are filled through AddSupLimite on a pH
        /// axis and AddInfLimite on a pX axis, with a running limite passed by reference.
        /// </summary>
        bool miseAJourFrontiere(int degre, double minX, double maxX)
        {
            bool vrai = true;
            int i, j;
            EspeceEpH eph = null;
            // pxMin starts at minX and can only fall, pxMax starts at maxX and can only rise,
            // while the Dismutation boundaries of degree degre are scanned.
            double pxMin = minX;
            double pxMax = maxX;    
            #region recuperator pxMin et pxMax
            DataDegre dd = this[degre];
            for (i=0;i<dd.Count;i++)
            {
                eph = dd[i];
                for (j = 0; j < eph.FrontiereListeHautDismutation.Count; j++)
                {//si la copie du bas des degress au dessus marche bien que le haut des degrés du dessous 
                    // on prévoit peut être des bugs
                    Frontiere f = eph.FrontiereListeHautDismutation[j];
                    if (f.PXDebut < pxMin) pxMin = f.PXDebut;
                    if (f.PXFin > pxMax) pxMax = f.PXFin;
                }
            }
            // On a pX axis the two are swapped, so pxMin then holds the larger value.
            if (XID != "OH-" && XID != "HO-")
            {
                double c=pxMax;
                pxMax = pxMin;
                pxMin = c;
            }
            #endregion
            Frontiere fleche1 = null;Frontiere fleche2 = null, tampon=null;
            double limite=minX-2, limite2=limite;
            // Degrees degre, degre + 1 and degre + 2 are all indexed, so degre + 2 must be inside
            // this list.
            for (int h= degre; h <= degre + 2; h++)
            {
                DataDegre tableau2dDegresScat = this[h];
                if (XID == "OH-" || XID == "HO-")
                {
                    // On a pH axis the running limite restarts at minX for each degree.
                    limite = minX;
                    for (i = 0; i < tableau2dDegresScat.Count; i++)
                    {
                        
                        eph = tableau2dDegresScat[i];
                        FrontiereListe nouvelleFrontiereListe = new FrontiereListe();
                        FrontiereListe nouvelleFrontiereListe2 = new FrontiereListe();
                        // Lower degree: its upper boundaries and its upper Dismutation boundaries
                        // are walked in step by PXFin.
                        if (h == degre)
                        {
                            int pm1 = 0, pm2 = 0;  bool flagFinTraitement = false;
                            while (!flagFinTraitement)
                            {
                                fleche1 = eph.FrontiereListeHaut[pm1];
                                if (eph.FrontiereListeHautDismutation.Count == 0)
                                {
                                    nouvelleFrontiereListe.AddSupLimite(new Frontiere(fleche1),ref limite);
                                }
                                else
                                {
                                    fleche2 = eph.FrontiereListeHautDismutation[pm2];
                                    bool flag2 = fleche1.PXFin < fleche2.PXFin;
                                    // An ordinary boundary ending before the dismutation one
                                    // starts is kept whole.
                                    if (fleche1.PXFin <= fleche2.PXDebut)
                                    {
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(fleche1),ref limite);
                                    }
                                    else if (fleche1.PXDebut == fleche2.PXDebut)
                                    {
                                        // Both start together: the dismutation boundary is kept,
                                        // cut at the ordinary one's end when that comes first;
                                        // after the last dismutation boundary the rest of the
                                        // ordinary one resumes from limite.
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXFin = fleche1.PXFin;
                                            tampon.EFin = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXFin);
                                        }
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                        if (pm2 >= eph.FrontiereListeHautDismutation.Count - 1)
                                        {
                                            tampon = new Frontiere(fleche1);
                                            tampon.PXDebut = limite; tampon.EDebut = fleche1.GetE(limite);
                                            nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                        }
                                    }
                                    else if (fleche1.PXDebut < fleche2.PXDebut)
                                    {//entrant
                                        // The ordinary boundary runs up to the dismutation one's
                                        // start, then the dismutation boundary follows, cut at the
                                        // ordinary one's end when it is shorter.
                                        tampon = new Frontiere(fleche1);
                                        tampon.EFin = fleche2.EDebut; tampon.PXFin = fleche2.PXDebut;
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                        //sortant
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXFin = fleche1.PXFin;
                                            tampon.EFin = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXFin);
                                        }
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                    }
                                    else
                                    {
                                        // Otherwise the dismutation boundary replaces the ordinary
                                        // one over this stretch.
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXFin = fleche1.PXFin;
                                            tampon.EFin = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXFin);
                                        }
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                    }
                                }
                                // The walk ends when both indices reach their last items; with no
                                // Dismutation boundary only pm1 moves.
                                flagFinTraitement = (pm1 >= eph.FrontiereListeHaut.Count - 1 & pm2 >= eph.FrontiereListeHautDismutation.Count - 1);
                                if (fleche2 != null)
                                {
                                    if ((fleche1.PXFin <= fleche2.PXFin |
                                        pm2 >= eph.FrontiereListeHautDismutation.Count - 1) && pm1 < eph.FrontiereListeHaut.Count - 1)
                                    {
                                        pm1++;
                                    }
                                    if ((fleche2.PXFin <= fleche1.PXFin |
                                        pm1 >= eph.FrontiereListeHaut.Count - 1) && pm2 < eph.FrontiereListeHautDismutation.Count - 1)
                                    {
                                        pm2++;
                                    }
                                    
                                }
                                else
                                {
                                    pm1++;
                                }
                            }
                            // The merged list replaces the species' upper list.
                            eph.FrontiereListeHaut = nouvelleFrontiereListe;
                        }
                        else if (h == (degre + 2))
                        {
                            // Upper degree: the same merge applied to its lower list and its lower
                            // Dismutation list.
                            int pm1 = 0, pm2 = 0;  bool flagFinTraitement = false;
                            while (!flagFinTraitement)
                            {
                                fleche1 = eph.FrontiereListeBas[pm1];
                                if (eph.FrontiereListeBasDismutation.Count == 0)
                                {
                                    nouvelleFrontiereListe.AddSupLimite(new Frontiere(fleche1),ref limite);
                                }
                                else
                                {
                                    fleche2 = eph.FrontiereListeBasDismutation[pm2];
                                    bool flag2 = fleche1.PXFin < fleche2.PXFin;
                                    if (fleche1.PXFin <= fleche2.PXDebut)
                                    {
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(fleche1),ref limite);
                                    }
                                    else if (fleche1.PXDebut == fleche2.PXDebut)
                                    {
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXFin = fleche1.PXFin;
                                            tampon.EFin = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXFin);
                                        }
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                        if (pm2>= eph.FrontiereListeBasDismutation.Count - 1)
                                        {
                                            tampon = new Frontiere(fleche1);
                                            tampon.PXDebut = limite; tampon.EDebut = fleche1.GetE(limite);
                                            nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                        }
                                    }
                                    else if (fleche1.PXDebut< fleche2.PXDebut)
                                    {//entrant
                                        tampon = new Frontiere(fleche1);
                                        tampon.EFin = fleche2.EDebut; tampon.PXFin = fleche2.PXDebut;
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                        //sortant
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXFin = fleche1.PXFin;
                                            tampon.EFin = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXFin);
                                        }
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                    }
                                    else
                                    {
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXFin = fleche1.PXFin;
                                            tampon.EFin = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXFin);
                                        }
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                    }
                                }
                                flagFinTraitement = (pm1 >= eph.FrontiereListeBas.Count - 1 && pm2 >= eph.FrontiereListeBasDismutation.Count - 1);
                                if (fleche2 != null)
                                {
                                    if ((fleche1.PXFin <= fleche2.PXFin | pm2 >= eph.FrontiereListeBasDismutation.Count - 1) && pm1 < eph.FrontiereListeBas.Count - 1)
                                    {
                                        pm1++;
                                    }
                                    if ((fleche2.PXFin <= fleche1.PXFin | pm1 >= eph.FrontiereListeBas.Count - 1) && pm2 < eph.FrontiereListeBasDismutation.Count - 1)
                                    {
                                        pm2++;
                                    }                                    
                                }
                                else
                                {
                                    pm1++;
                                }
                            }
                            eph.FrontiereListeBas = nouvelleFrontiereListe;
                        }
                        else if (h == (degre + 1))
                        {
                            // Middle degree: the parts of its boundaries inside pxMin..pxMax are
                            // removed, since the dismutation boundary covers that stretch.
                            for(int pm1=0;pm1 < eph.FrontiereListeBas.Count; pm1++)
                            {
                                fleche1 = eph.FrontiereListeBas[pm1];
                                // A boundary entirely left of pxMin is kept whole.
                                if (fleche1.PXFin <= pxMin)
                                {
                                    nouvelleFrontiereListe.AddSupLimite(new Frontiere(fleche1),ref limite);
                                }
                                else if (fleche1.PXDebut <= pxMin)
                                {
                                    // A boundary starting left of pxMin is cut at pxMin; if it
                                    // also passes pxMax, its part right of pxMax is added as well.
                                    if (fleche1.PXFin <= pxMax)
                                    {//sortant
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXFin = pxMin;
                                        tampon.EFin = fleche1.GetE(pxMin);
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                    }
                                    else
                                    {
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXFin = pxMin;
                                        tampon.EFin = fleche1.GetE(pxMin);
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXDebut = pxMax;
                                        tampon.EDebut = fleche1.GetE(pxMax);
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                    }
                                }
                                else if (fleche1.PXDebut <= pxMax)
                                {
                                    // A boundary starting inside the stretch keeps only its part
                                    // past pxMax.
                                    if (!(fleche1.PXFin <= pxMax))
                                    {//entrant
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXDebut = pxMax;
                                        tampon.EDebut = fleche1.GetE(pxMax);
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite);
                                    }
                                }
                                else if(fleche1.PXDebut >= pxMax)
                                { nouvelleFrontiereListe.AddSupLimite(new Frontiere(fleche1),ref limite);
                                }
                            }
                            eph.FrontiereListeBas = nouvelleFrontiereListe;
                            // The upper list is clipped the same way, with its own running
                            // limite2.
                            for (int pm1 = 0; pm1 < eph.FrontiereListeHaut.Count; pm1++)
                            {
                                fleche1 = eph.FrontiereListeHaut[pm1];
                                if (fleche1.PXFin <= pxMin)
                                {
                                    nouvelleFrontiereListe2.AddSupLimite(new Frontiere(fleche1),ref limite2);
                                }
                                else if (fleche1.PXDebut <= pxMin)
                                {
                                    if (fleche1.PXFin <= pxMax)
                                    {//sortant
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXFin = pxMin;
                                        tampon.EFin = fleche1.GetE(pxMin);
                                        nouvelleFrontiereListe2.AddSupLimite(new Frontiere(tampon),ref limite2);
                                    }
                                    else
                                    {
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXFin = pxMin;
                                        tampon.EFin = fleche1.GetE(pxMin);
                                        nouvelleFrontiereListe.AddSupLimite(new Frontiere(tampon),ref limite2);
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXDebut = pxMax;
                                        tampon.EDebut = fleche1.GetE(pxMax);
                                        nouvelleFrontiereListe2.AddSupLimite(new Frontiere(tampon),ref limite2);
                                    }
                                }
                                else if (fleche1.PXDebut <= pxMax)
                                {
                                    if (!(fleche1.PXFin <= pxMax))
                                    {//entrant
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXDebut = pxMax;
                                        tampon.EDebut = fleche1.GetE(pxMax);
                                        nouvelleFrontiereListe2.AddSupLimite(new Frontiere(tampon),ref limite2);
                                    }
                                }
                                else if (fleche1.PXDebut >= pxMax)
                                {
                                    nouvelleFrontiereListe2.AddSupLimite(new Frontiere(fleche1),ref limite2);
                                }
                            }
                            eph.FrontiereListeHaut = nouvelleFrontiereListe2;
                        }
                        tableau2dDegresScat[i] = eph;
                        
                    }
                }
                else
                {
                    for (i = 0; i < tableau2dDegresScat.Count; i++)
                    {
                        // pX axis: limite restarts at minX and limite2 at maxX for every species.
                        limite = minX;limite2 = maxX;
                        eph = tableau2dDegresScat[i];
                        FrontiereListe nouvelleFrontiereListe = new FrontiereListe();
                        FrontiereListe nouvelleFrontiereListe2 = new FrontiereListe();
                        // Lower degree on a pX axis: the same merge through AddInfLimite,
                        // comparing starts where the pH branch compares ends.
                        if (h == degre)
                        {
                            int pm1 = 0, pm2 = 0;  bool flagFinTraitement = false;
                            while (!flagFinTraitement)
                            {
                                fleche1 = eph.FrontiereListeHaut[pm1];
                                if (eph.FrontiereListeHautDismutation.Count == 0)
                                {
                                    nouvelleFrontiereListe.AddSupLimite(new Frontiere(fleche1),ref limite);
                                }
                                else
                                {
                                    fleche2 = eph.FrontiereListeHautDismutation[pm2];
                                    bool flag2 = fleche1.PXDebut > fleche2.PXDebut;
                                    // A boundary that does not overlap the dismutation one is kept
                                    // whole.
                                    if (fleche1.PXFin <= fleche2.PXDebut | fleche1.PXDebut >= fleche2.PXFin)
                                    {
                                        
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(fleche1),ref limite);
                                    }
                                    else if (fleche1.PXFin == fleche2.PXFin)
                                    {
                                        // Both end together: the dismutation boundary is kept, cut
                                        // at the ordinary one's start when that is later; after
                                        // the last one the ordinary boundary resumes up to limite.
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXDebut = fleche1.PXDebut;
                                            tampon.EDebut = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXDebut);
                                        }
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                        if (pm2>= eph.FrontiereListeHautDismutation.Count - 1)
                                        {
                                            tampon = new Frontiere(fleche1);
                                            tampon.PXFin = limite; tampon.EFin = fleche1.GetE(limite);
                                            nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                        }
                                    }
                                    else if (fleche1.PXFin > fleche2.PXFin)
                                    {
                                        //sortant
                                        tampon = new Frontiere(fleche1);
                                        // The ordinary boundary keeps its part right of the
                                        // dismutation one, then the dismutation boundary follows.
                                        tampon.EDebut = fleche2.EFin; tampon.PXDebut = fleche2.PXFin;
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                        //entrant
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXDebut = fleche1.PXDebut;
                                            tampon.EDebut = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXDebut);
                                        }
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                    }
                                    else
                                    {
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXDebut = fleche1.PXDebut;
                                            tampon.EDebut = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXDebut);
                                        }
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                    }
                                }
                                flagFinTraitement = (pm1>= eph.FrontiereListeHaut.Count - 1 & pm2 >= eph.FrontiereListeHautDismutation.Count - 1);
                                if (fleche2 != null)
                                {
                                    if ((fleche1.PXDebut <= fleche2.PXDebut |
                                        pm2 >= eph.FrontiereListeHautDismutation.Count - 1) && pm1 < eph.FrontiereListeHaut.Count - 1)
                                    {
                                        pm1++;
                                    }
                                    if ((fleche2.PXDebut <= fleche1.PXDebut |
                                        pm1 >= eph.FrontiereListeHaut.Count - 1) && pm2 < eph.FrontiereListeHautDismutation.Count - 1)
                                    {
                                        pm2++;
                                    }
                                    
                                }
                                else
                                {
                                    pm1++;
                                }
                            }
                            eph.FrontiereListeHaut = nouvelleFrontiereListe;
                        }
                        else if (h == (degre + 2))
                        {
                            // Upper degree on a pX axis: the same merge on its lower lists.
                            int pm1 = 0, pm2 = 0; bool flagFinTraitement = false;
                            while (!flagFinTraitement)
                            {
                                fleche1 = eph.FrontiereListeBas[pm1];
                                if (eph.FrontiereListeBasDismutation.Count == 0)
                                {
                                    nouvelleFrontiereListe.AddInfLimite(new Frontiere(fleche1),ref limite);
                                }
                                else
                                {
                                    fleche2 = eph.FrontiereListeBasDismutation[pm2];
                                    bool flag2 = fleche1.PXDebut > fleche2.PXDebut;
                                    if (fleche1.PXFin <= fleche2.PXDebut | fleche1.PXDebut >= fleche2.PXFin)
                                    {
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(fleche1),ref limite);
                                    }
                                    else if (fleche1.PXFin == fleche2.PXFin)
                                    {
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXDebut = fleche1.PXFin;
                                            tampon.EDebut = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXDebut);
                                        }
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                        if (pm2>= eph.FrontiereListeBasDismutation.Count - 1)
                                        {
                                            tampon = new Frontiere(fleche1);
                                            tampon.PXFin = limite; tampon.EFin = fleche1.GetE(limite);
                                            nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                        }
                                    }
                                    else if (fleche1.PXFin > fleche2.PXFin)
                                    {//sortant
                                        tampon = new Frontiere(fleche1);
                                        tampon.EDebut = fleche2.EFin; tampon.PXDebut = fleche2.PXFin;
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                        //entrant
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXDebut = fleche1.PXDebut;
                                            tampon.EDebut = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXDebut);
                                        }
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                    }
                                    else
                                    {
                                        tampon = new Frontiere(fleche2);
                                        if (flag2)
                                        {
                                            tampon.PXDebut = fleche1.PXDebut;
                                            tampon.EDebut = fleche2.OrdonneeOrigine + (fleche2.Pente * tampon.PXDebut);
                                        }
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                    }
                                    
                                }
                                flagFinTraitement = (pm1 >= eph.FrontiereListeBas.Count - 1 && pm2 >= eph.FrontiereListeBasDismutation.Count - 1);
                                if (fleche2 != null)
                                {
                                    if ((fleche1.PXDebut <= fleche2.PXDebut | pm2 >= eph.FrontiereListeBasDismutation.Count - 1) && pm1 < eph.FrontiereListeBas.Count - 1)
                                    {
                                        pm1++;
                                    }
                                    if ((fleche2.PXDebut <= fleche1.PXDebut | pm1 >= eph.FrontiereListeBas.Count - 1) && pm2 < eph.FrontiereListeBasDismutation.Count - 1)
                                    {
                                        pm2++;
                                    }
                                    
                                }
                                else
                                {
                                    pm1++;
                                }
                            }
                            eph.FrontiereListeBas = nouvelleFrontiereListe;
                        }
                        else if (h == (degre + 1))
                        {
                            // Middle degree on a pX axis: boundaries outside the swapped pxMin and
                            // pxMax pair are kept, those across it are cut at its ends.
                            for (int pm1 = 0; pm1 < eph.FrontiereListeBas.Count; pm1++)
                            {
                                fleche1 = eph.FrontiereListeBas[pm1];
                                if (fleche1.PXFin <= pxMax | fleche1.PXDebut >= pxMin)
                                {
                                    nouvelleFrontiereListe.AddInfLimite(new Frontiere(fleche1),ref limite);
                                }
                                else if (fleche1.PXFin >= pxMin)
                                {
                                    if (fleche1.PXDebut >= pxMax)
                                    {
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXDebut = pxMin;
                                        tampon.EDebut = fleche1.GetE(pxMin);
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                    }
                                    else
                                    {
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXDebut = pxMin;
                                        tampon.EDebut = fleche1.GetE(pxMin);
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXFin = pxMax;
                                        tampon.EFin = fleche1.GetE(pxMax);
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                    }
                                    
                                }
                                else if (fleche1.PXFin >= pxMax)
                                {
                                    if (!(fleche1.PXDebut >= pxMax))
                                    {
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXFin = pxMax;
                                        tampon.EFin = fleche1.GetE(pxMax);
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite);
                                    }
                                }
                                else if (fleche1.PXFin <= pxMax)
                                {
                                    nouvelleFrontiereListe.AddInfLimite(new Frontiere(fleche1),ref limite);
                                }
                            }
                                eph.FrontiereListeBas = nouvelleFrontiereListe;
                            // The upper list is clipped the same way with limite2.
                            for (int pm1 = 0; pm1 < eph.FrontiereListeHaut.Count; pm1++)
                            {
                                fleche1 = eph.FrontiereListeHaut[pm1];
                                if (fleche1.PXFin <= pxMax | fleche1.PXDebut >= pxMin)
                                {
                                    nouvelleFrontiereListe2.AddInfLimite(new Frontiere(fleche1),ref limite2);
                                }
                                else if (fleche1.PXFin >= pxMin)
                                {
                                    if (fleche1.PXDebut >= pxMax)
                                    {
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXDebut = pxMin;
                                        tampon.EDebut = fleche1.GetE(pxMin);
                                        nouvelleFrontiereListe2.AddInfLimite(new Frontiere(tampon),ref limite2);
                                    }
                                    else
                                    {
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXDebut = pxMin;
                                        tampon.EDebut = fleche1.GetE(pxMin);
                                        nouvelleFrontiereListe.AddInfLimite(new Frontiere(tampon),ref limite2);
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXFin = pxMax;
                                        tampon.EFin = fleche1.GetE(pxMax);
                                        nouvelleFrontiereListe2.AddInfLimite(new Frontiere(tampon),ref limite2);
                                    }
                                    
                                }
                                else if (fleche1.PXFin >= pxMax)
                                {
                                    if (!(fleche1.PXDebut >= pxMax))
                                    {
                                        tampon = new Frontiere(fleche1);
                                        tampon.PXFin = pxMax;
                                        tampon.EFin = fleche1.GetE(pxMax);
                                        nouvelleFrontiereListe2.AddInfLimite(new Frontiere(tampon),ref limite2);
                                    }
                                }
                                else if (fleche1.PXFin <= pxMax)
                                {
                                    nouvelleFrontiereListe2.AddInfLimite(new Frontiere(fleche1),ref limite2);
                                }
                            }
                            eph.FrontiereListeHaut = nouvelleFrontiereListe2;
                        }
                        tableau2dDegresScat[i] = eph;
                    }
                }
                // The degree is written back once all its species have been rewritten.
                this[h] = tableau2dDegresScat;
            }
            return vrai;
        }
        #endregion
    }
}
