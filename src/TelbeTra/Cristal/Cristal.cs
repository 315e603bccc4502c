/*
 * Builds and shows a crystal structure from an entry of the crystal table. The constructor parses
 * the motif and added-atom strings into Motif and Ajouts, picks the radius representation, then
 * calls InitialiseTrace. InitialiseTrace spreads every motif group over the lattice translations
 * and every added position over all drawn cells, turns reduced coordinates into pm with Cartesien,
 * and drops points within 1 pm of one already placed. Render draws the resulting atomes list.
 * Mouse handlers, selection properties and plane actions refer to atoms by their index in that
 * list, so the selection is cleared whenever the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using Simulation;
using TelbeTra.Geometrie;
using TelbeTra.Representation3D;

namespace TelbeTra.Cristal
{
    /// <summary>
    /// Structure cristalline construite à partir d'une entrée de la table des cristaux : maille
    /// (SystemeCristallin, longueurs en pm), réseau (STRUCTURE, qui donne les translations du réseau),
    /// motif (groupes d'atomes en coordonnées réduites) et ajouts (atomes placés directement dans la
    /// maille). InitialiseTrace place les atomes dans XMax × YMax × ZMax mailles ; Render les dessine
    /// (1 Å pour 100 pm). Les atomes se sélectionnent à la souris (distance, angle, plan).
    /// </summary>
    public class Cristal : ExerciceSimulation
    {
        /// <summary>
        /// With this factor, a 500 pm cell edge becomes 5 scene units. It scales positions, sphere
        /// radii and the size of the displayed plane alike.
        /// </summary>
        private const double ECHELLE = 0.01;   // pm -> unité de la scène
        /// <summary>
        /// This is a tolerance in reduced coordinates. reduit folds values within 0.001 below 1
        /// back to 0, and images accepts points up to 0.001 beyond the last cell face.
        /// </summary>
        private const double TOLERANCE = 1e-3;

        /// <summary>
        /// Un atome tracé : position (pm), symbole, rayon du motif (pm), couleur.
        /// </summary>
        private class AtomeTrace
        {
            /// <summary>
            /// Cartesian position in pm, including the motif group's pm offset.
            /// </summary>
            public Point3D Position;
            public string Symbole;
            /// <summary>
            /// Taken from numeroAtomique, so an unknown symbol gives 0.
            /// </summary>
            public int Z;
            /// <summary>
            /// Radius from the motif or added-atom string. rayon uses it for the ATOMIQUE
            /// representation on non-ions and for every other representation not handled there.
            /// </summary>
            public double RayonMotif;
            public Color Couleur;
            /// <summary>
            /// The colour given at construction. Reset copies it back into Couleur after the colour
            /// actions have changed it.
            /// </summary>
            public Color CouleurInitiale;
            public bool Visible = true;
            /// <summary>
            /// Set when the symbol ends in '+' or '-'.
            /// </summary>
            public bool Ion;
        }

        /// <summary>
        /// Sent in the click message so the page can tell which crystal the click came from.
        /// </summary>
        public string Identificateur { get; private set; }
        public string Nom { get; set; }
        public string NomUsuel { get; set; }
        public string Formule { get; set; }
        public SystemeCristallin Maille { get; private set; }
        public STRUCTURE Structure { get; private set; }
        public Motif Motif { get; private set; }
        public AjoutListe Ajouts { get; private set; }
        /// <summary>
        /// Number of cells drawn along each axis. images accepts points from 0 to XMax inclusive,
        /// so atoms on the far faces are placed too.
        /// </summary>
        public int XMax { get; set; }
        public int YMax { get; set; }
        public int ZMax { get; set; }
        /// <summary>
        /// Percentage applied to every drawn sphere radius: 100 keeps the radius from rayon and 50
        /// halves it.
        /// </summary>
        public double PourcentageRayon { get; set; }
        public REPRESENTATION_RAYON RepresentationRayon { get; private set; }
        /// <summary>
        /// FlagSiteCubique, FlagSiteOcta and FlagSiteTetra are read by sites each time Render runs.
        /// </summary>
        public bool FlagSiteCubique { get; set; }
        public bool FlagSiteOcta { get; set; }
        public bool FlagSiteTetra { get; set; }
        /// <summary>
        /// IndiceOver is the hovered atom and AtomClicked the last clicked one, both -1 for none.
        /// Where a single atom is needed, AtomClicked takes precedence over IndiceOver.
        /// </summary>
        public int IndiceOver { get; set; }
        public int AtomClicked { get; set; }

        /// <summary>
        /// Atom indices in this list are the ones passed to ADSphere in Render and handed back to
        /// the mouse handlers.
        /// </summary>
        private readonly List<AtomeTrace> atomes = new List<AtomeTrace>();
        /// <summary>
        /// Indices into atomes, kept in click order. DistanceSelection, AngleSelection and
        /// planSelection read the first entries in that order.
        /// </summary>
        private readonly List<int> selection = new List<int>();
        /// <summary>
        /// The density stored in the table. When it is positive, MasseVolumique returns it
        /// multiplied by 1000 instead of computing one.
        /// </summary>
        private double densite;
        /// <summary>
        /// A plane drawn by Render until InitialiseTrace or Reset sets it back to null.
        /// </summary>
        private PlanEmpilement planMaterialise;

        public Cristal(string identificateur) : base()
        {
            Identificateur = identificateur;
            Maille = new SystemeCristallin();
            Motif = new Motif();
            Ajouts = new AjoutListe();
            Nom = NomUsuel = Formule = "";
            XMax = YMax = ZMax = 1;
            PourcentageRayon = 100;
            // The value -1 marks that no atom is hovered or clicked.
            IndiceOver = AtomClicked = -1;
        }

        /// <summary>
        /// Motif : groupes séparés par '$', chacun "x,y,z,n" puis ses atomes "symbole,type,rayon,dx,dy,dz"
        /// séparés par '#' (décalages en pm). Ajout : groupes "symbole,type,rayon,n" puis n positions
        /// réduites "x,y,z" séparées par '#'.
        /// </summary>
        public Cristal(string identificateur, CristalEntryDB entry) : this(identificateur)
        {
            // With no entry, the crystal keeps its empty motif and InitialiseTrace is never
            // called, so atomes stays empty.
            if (entry == null) return;
            Titre = entry.Titre;
            Dossier = entry.Dossier;
            Nom = entry.Titre;
            NomUsuel = entry.Bac;
            Formule = entry.Formule;
            densite = entry.Densite;
            EnonceExercice = entry.EnonceExercice ?? "";
            ReponseExercice = entry.ReponseExercice ?? "";
            Structure = (STRUCTURE)entry.TypeStructure;
            Maille.SetDistances(entry.A, entry.B, entry.C);
            Maille.SetAngles(entry.Alpha, entry.Beta, entry.Gamma);
            // Records whether each motif atom and each added group has an ion symbol. A single ion
            // switches the whole crystal to the IONIQUE representation.
            var ionsMotif = new List<bool>();
            if (!string.IsNullOrEmpty(entry.Motif))
                foreach (string groupe in entry.Motif.Split('$'))
                {
                    // parties[0] holds the group centre in reduced coordinates. The atom count
                    // comes from the number of '#' parts, not from the fourth field.
                    string[] parties = groupe.Split('#');
                    double[] centre = nombres(parties[0]);
                    var mot = new ElementMotif();
                    mot.SetNbAtome(parties.Length - 1);
                    for (int i = 1; i < parties.Length; i++)
                    {
                        string[] champs = parties[i].Split(',');
                        // The first two fields, symbol and type, are skipped, so v holds the
                        // radius followed by the pm offsets. For example, "A+,t,100,50,0,0" gives
                        // radius 100, offset (50,0,0) and an ion flag.
                        double[] v = nombres(string.Join(",", champs.Skip(2)));
                        mot.SetSymbole(i - 1, champs[0]);
                        mot.SetCouleur(i - 1, AtomHelper.ColorByZ(numeroAtomique(champs[0])));
                        mot.SetRayon(i - 1, v[0]);
                        mot.SetCoordonnees(i - 1, v[1], v[2], v[3]);
                        ionsMotif.Add(estIon(champs[0]));
                    }
                    Motif.Add(mot);
                    // The centre is set on index Count - 1, which is the group just added, so Add
                    // must come first.
                    Motif.SetCoordonnees(Motif.Count - 1, centre[0], centre[1], centre[2]);
                }
            if (!string.IsNullOrEmpty(entry.Ajout))
                foreach (string groupe in entry.Ajout.Split('$'))
                {
                    string[] parties = groupe.Split('#');
                    string[] champs = parties[0].Split(',');
                    // NbFois is the number of positions listed after the header. The radius is the
                    // third header field.
                    var ajout = new Ajout() { Symbole = champs[0], Couleur = AtomHelper.ColorByZ(numeroAtomique(champs[0])), Rayon = nombres(champs[2])[0], NbFois = parties.Length - 1 };
                    for (int i = 1; i < parties.Length; i++)
                    {
                        double[] f = nombres(parties[i]);
                        ajout.Coordonnees.Add(new Point3D(f[0], f[1], f[2]));
                    }
                    Ajouts.Add(ajout);
                    // One ion flag per added group, whatever its number of positions.
                    ionsMotif.Add(estIon(champs[0]));
                }
            RepresentationRayon = ionsMotif.Any(b => b) ? REPRESENTATION_RAYON.IONIQUE : REPRESENTATION_RAYON.ATOMIQUE;
            // The atoms are placed only after Maille, Structure, Motif and Ajouts are all set,
            // because InitialiseTrace reads all four.
            InitialiseTrace();
        }

        // Les champs absents valent 0 (quatre nombres au moins sont rendus).
        private static double[] nombres(string texte)
        {
            // A field that fails to parse also stays 0, since TryParse writes 0 on failure. For
            // example, "1,x" gives [1, 0, 0, 0].
            var v = new double[Math.Max(4, texte.Split(',').Length)];
            string[] champs = texte.Split(',');
            for (int i = 0; i < champs.Length; i++)
                double.TryParse(champs[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]);
            return v;
        }

        private static string elementDe(string symbole)
        {
            // Keeps the leading letters only. For example, "Fe3+" gives "Fe", which is then looked
            // up in the symbol table.
            return new string(symbole.TakeWhile(char.IsLetter).ToArray());
        }

        private static bool estIon(string symbole)
        {
            return symbole.EndsWith("+") || symbole.EndsWith("-");
        }

        private static int numeroAtomique(string symbole)
        {
            // The index in TelriTia.TelbeTraUtil.symbol is used as Z. IndexOf returns -1 for a
            // symbol that is absent, and Math.Max turns that into 0.
            return Math.Max(0, Array.IndexOf(TelriTia.TelbeTraUtil.symbol, elementDe(symbole)));
        }

        #region réseau
        /// <summary>
        /// Translations (coordonnées réduites) du réseau de Bravais de la structure.
        /// </summary>
        private List<Vector3D> translations()
        {
            // The origin is always a node, and a structure not listed in the switch keeps it alone
            // as a primitive lattice.
            var t = new List<Vector3D> { new Vector3D(0, 0, 0) };
            switch (Structure)
            {
                // Adds the body centre, which gives two nodes per cell.
                case STRUCTURE.CUBIQUECENTRE:
                case STRUCTURE.QUADRATIQUECENTRE:
                case STRUCTURE.ORTHORHOMBIQUECENTRE:
                    t.Add(new Vector3D(0.5, 0.5, 0.5));
                    break;
                // Adds one face centre in the ab plane, which gives two nodes per cell.
                case STRUCTURE.CUBIQUEBASECENTREE:
                case STRUCTURE.ORTHORHOMBIQUEBASECENTREE:
                case STRUCTURE.MONOCLINIQUEBASECENTREE:
                    t.Add(new Vector3D(0.5, 0.5, 0));
                    break;
                // Adds the three face centres, which gives four nodes per cell. Every motif group
                // is repeated at each of them.
                case STRUCTURE.CUBIQUEFACESCENTREES:
                case STRUCTURE.ORTHORHOMBIQUEFACESCENTREES:
                case STRUCTURE.NACL:
                case STRUCTURE.BLENDE:
                case STRUCTURE.FLUORINE:
                case STRUCTURE.DIAMANT:
                case STRUCTURE.SPINELLE:
                case STRUCTURE.SPINELLE_INVERSE:
                    t.Add(new Vector3D(0.5, 0.5, 0));
                    t.Add(new Vector3D(0.5, 0, 0.5));
                    t.Add(new Vector3D(0, 0.5, 0.5));
                    break;
                case STRUCTURE.HEXAGONALCOMPACT:
                case STRUCTURE.HEXAGONALCOMPACTTRIPLE:
                case STRUCTURE.WURTZITE:
                    // maille à 60° : second site de l'empilement compact au centre d'un triangle
                    t.Add(new Vector3D(1.0 / 3, 1.0 / 3, 0.5));
                    break;
            }
            return t;
        }

        /// <summary>
        /// Position (pm) du point de coordonnées réduites f : a selon x, b dans le plan xy.
        /// </summary>
        public Point3D Cartesien(Vector3D f)
        {
            // Angles are read in degrees. a lies along x, b lies in the xy plane at gamma from a,
            // and c gets components cx = c·cos β, cy = c·(cos α − cos β·cos γ)/sin γ, and cz from
            // the remaining length.
            double a = Maille.A, b = Maille.B, c = Maille.C;
            double al = Maille.Alpha * Math.PI / 180, be = Maille.Beta * Math.PI / 180, ga = Maille.Gamma * Math.PI / 180;
            // cy falls to 0 when sin γ is near zero, which avoids a division by zero.
            double cx = c * Math.Cos(be), cy = Math.Abs(Math.Sin(ga)) < 1e-9 ? 0 : c * (Math.Cos(al) - Math.Cos(be) * Math.Cos(ga)) / Math.Sin(ga);
            // Math.Max keeps the square root defined when the angles are inconsistent. For a cube
            // with a = 400 and right angles, cx and cy are about 0 and cz is 400, so (0.5, 0.5,
            // 0.5) maps to (200, 200, 200).
            double cz = Math.Sqrt(Math.Max(0, c * c - cx * cx - cy * cy));
            return new Point3D(f.X * a + f.Y * b * Math.Cos(ga) + f.Z * cx, f.Y * b * Math.Sin(ga) + f.Z * cy, f.Z * cz);
        }

        private static double reduit(double x)
        {
            // Keeps the fractional part in [0, 1). For example, -0.25 gives 0.75, 1.0 gives 0, and
            // 0.9995 is folded to 0 below.
            x -= Math.Floor(x);
            return x > 1 - TOLERANCE ? 0 : x;
        }

        /// <summary>
        /// Images d'une position réduite dans les mailles tracées, faces et arêtes comprises.
        /// </summary>
        private IEnumerable<Vector3D> images(Vector3D f)
        {
            // After folding into the first cell, integer shifts from 0 to XMax, YMax and ZMax are
            // tried, and those still inside the drawn block are kept. With one cell, a corner
            // (0,0,0) yields 8 images, a face centre (0.5,0.5,0) yields 2, and the body centre
            // yields 1.
            f = new Vector3D(reduit(f.X), reduit(f.Y), reduit(f.Z));
            for (int i = 0; i <= XMax; i++)
                for (int j = 0; j <= YMax; j++)
                    for (int k = 0; k <= ZMax; k++)
                    {
                        Vector3D p = f + new Vector3D(i, j, k);
                        if (p.X <= XMax + TOLERANCE && p.Y <= YMax + TOLERANCE && p.Z <= ZMax + TOLERANCE) yield return p;
                    }
        }
        #endregion

        /// <summary>
        /// Place les atomes du motif (à chaque nœud du réseau) et des ajouts dans les mailles tracées.
        /// </summary>
        public void InitialiseTrace()
        {
            // The indices in selection, IndiceOver and AtomClicked point into atomes, so they are
            // reset together with it, before they can point at the wrong atoms.
            atomes.Clear();
            selection.Clear();
            IndiceOver = AtomClicked = -1;
            planMaterialise = null;
            var nœuds = translations();
            // Only the group centre plus the lattice translation is folded into the cells. The
            // atoms then keep their pm offsets around each image, so an offset can push an atom
            // outside the drawn block.
            for (int g = 0; g < Motif.Count; g++)
                foreach (Vector3D t in nœuds)
                    foreach (Vector3D p in images((Vector3D)Motif.GetCoordonnees(g) + t))
                    {
                        Point3D centre = Cartesien(p);
                        for (int i = 0; i < Motif[g].NbAtome; i++)
                            ajouteAtome(centre + (Vector3D)Motif[g].GetCoordonnees(i), Motif[g].GetSymbole(i), Motif[g].GetRayon(i), Motif[g].GetCouleur(i));
                    }
            // Added atoms are not combined with the lattice translations. Each listed position
            // appears only in its own images in every drawn cell.
            foreach (Ajout ajout in Ajouts)
                foreach (Point3D f in ajout.Coordonnees)
                    foreach (Vector3D p in images((Vector3D)f))
                        ajouteAtome(Cartesien(p), ajout.Symbole, ajout.Rayon, ajout.Couleur);
        }

        /// <summary>
        /// Motif groups are placed before added atoms, so at a shared point the first atom placed
        /// keeps its symbol, radius and colour. Each test scans the whole list.
        /// </summary>
        private void ajouteAtome(Point3D position, string symbole, double rayon, Color couleur)
        {
            // deux groupes peuvent donner le même point : il n'est tracé qu'une fois
            if (atomes.Any(a => (a.Position - position).Length < 1)) return;
            atomes.Add(new AtomeTrace { Position = position, Symbole = symbole, Z = numeroAtomique(symbole), RayonMotif = rayon, Couleur = couleur, CouleurInitiale = couleur, Ion = estIon(symbole) });
        }

        /// <summary>
        /// Rayon tracé (pm) selon la représentation : rayon du motif (atomique ou ionique), rayon de liaison
        /// ou rayon de van der Waals de l'élément.
        /// </summary>
        private double rayon(AtomeTrace a)
        {
            switch (RepresentationRayon)
            {
                // COVALENT and VDW use the element's radius from AtomHelper, multiplied by 1000 to
                // give the pm of the summary, and ignore the motif radius.
                case REPRESENTATION_RAYON.COVALENT: return 1000 * AtomHelper.RayonByZ(a.Z);
                case REPRESENTATION_RAYON.VDW: return 1000 * AtomHelper.RayonVdWByZ(a.Z);
                // In the ATOMIQUE representation, ions still take the AtomHelper radius and only
                // neutral symbols keep their motif radius.
                case REPRESENTATION_RAYON.ATOMIQUE: return a.Ion ? 1000 * AtomHelper.RayonByZ(a.Z) : a.RayonMotif;
                // IONIQUE and any other value fall here and use the radius from the string.
                default: return a.RayonMotif;
            }
        }

        public void ForceRayons(REPRESENTATION_RAYON representation)
        {
            // The new representation only shows up at the next Render. InitialiseTrace and Reset
            // leave it unchanged.
            RepresentationRayon = representation;
        }

        public void Render(MolViewModel vm)
        {
            // The view is emptied first, so each call replaces the whole scene.
            vm.Clear();
            var elements = new List<UIElement3D>();
            // arêtes des mailles
            for (int i = 0; i < XMax; i++)
                for (int j = 0; j < YMax; j++)
                    for (int k = 0; k < ZMax; k++)
                        for (int e = 0; e < 12; e++)
                        {
                            // The twelve edges of a cell are split into three groups of four: e /
                            // 4 picks the axis, and u and v set the edge's two other coordinates
                            // to 0 or 1. For example, e = 5 gives axis y with z = 1 and x = 0,
                            // which is the edge from (i, j, k+1) to (i, j+1, k+1).
                            int axe = e / 4, u = e % 2, v = (e / 2) % 2;
                            var d = new double[3]; d[(axe + 1) % 3] = u; d[(axe + 2) % 3] = v;
                            var p0 = new Vector3D(i + d[0], j + d[1], k + d[2]);
                            var p1 = p0 + new Vector3D(axe == 0 ? 1 : 0, axe == 1 ? 1 : 0, axe == 2 ? 1 : 0);
                            // Each cell draws all twelve of its edges, so edges shared by
                            // neighbouring cells are drawn twice.
                            elements.Add(new ADLiaison(null, -1, echelle(Cartesien(p0)), echelle(Cartesien(p1)), 0.01, Colors.Black));
                        }
            for (int i = 0; i < atomes.Count; i++)
            {
                AtomeTrace a = atomes[i];
                // Hidden atoms are skipped but keep their index, so the index i given to ADSphere
                // still matches atomes.
                if (!a.Visible) continue;
                Color couleur = selection.Contains(i) ? Colors.Yellow : a.Couleur;
                // For example, a 140 pm radius at 100 % gives a 1.4-unit sphere, and at 50 % gives
                // 0.7.
                elements.Add(new ADSphere(this, i, echelle(a.Position), ECHELLE * rayon(a) * PourcentageRayon / 100, couleur, 20, 10));
            }
            foreach (Point3D site in sites())
                elements.Add(new ADSphere(null, -1, echelle(site), 0.1, Colors.LightGray, 10, 5));
            vm.AddUIElement3D(elements);
            if (planMaterialise != null)
            {
                Point3D centre = echelle(planMaterialise.Atome);
                // The plane is a square twice the longest extent of the drawn block, drawn in
                // translucent blue around the plane's atom.
                double cote = ECHELLE * Math.Max(Maille.A * XMax, Math.Max(Maille.B * YMax, Maille.C * ZMax));
                vm.AffichePlan(new ADPlan("cristal", centre, planMaterialise.Normale, planMaterialise.Direction, 2 * cote, 2 * cote, Color.FromArgb(80, 0, 0, 255)));
            }
        }

        private static Point3D echelle(Point3D p) { return new Point3D(ECHELLE * p.X, ECHELLE * p.Y, ECHELLE * p.Z); }

        /// <summary>
        /// Sites demandés dans chaque maille (réseau cubique à faces centrées ou cubique) : cubique au
        /// centre, octaédriques au centre et au milieu des arêtes, tétraédriques aux centres des huit
        /// petits cubes.
        /// </summary>
        private IEnumerable<Point3D> sites()
        {
            var reduits = new List<Vector3D>();
            if (FlagSiteCubique) reduits.Add(new Vector3D(0.5, 0.5, 0.5));
            if (FlagSiteOcta)
            {
                // The body centre plus one edge midpoint per axis. images then spreads (0.5, 0, 0)
                // to the four x-edges of each cell, and likewise for y and z.
                reduits.Add(new Vector3D(0.5, 0.5, 0.5));
                for (int e = 0; e < 3; e++) reduits.Add(new Vector3D(e == 0 ? 0.5 : 0, e == 1 ? 0.5 : 0, e == 2 ? 0.5 : 0));
            }
            if (FlagSiteTetra)
                for (int s = 0; s < 8; s++) reduits.Add(new Vector3D((s & 1) == 0 ? 0.25 : 0.75, (s & 2) == 0 ? 0.25 : 0.75, (s & 4) == 0 ? 0.25 : 0.75));
            // Distinct removes the body centre that appears twice when both the cubic and
            // octahedral flags are set.
            return reduits.Distinct().SelectMany(f => images(f)).Select(p => Cartesien(p));
        }

        /// <summary>
        /// Affichage initial : tous les atomes visibles avec leur couleur, aucune sélection.
        /// </summary>
        public void Reset()
        {
            // Only display state is restored. The atom list, PourcentageRayon and
            // RepresentationRayon keep their values.
            foreach (AtomeTrace a in atomes) { a.Visible = true; a.Couleur = a.CouleurInitiale; }
            selection.Clear();
            IndiceOver = AtomClicked = -1;
            planMaterialise = null;
        }

        #region sélection
        public int NbSelection { get { return selection.Count; } }

        /// <summary>
        /// Symbol of the first atom clicked into the selection.
        /// </summary>
        public string FormuleSelection { get { return selection.Count > 0 ? atomes[selection[0]].Symbole : ""; } }

        /// <summary>Distance (pm) entre les deux premiers atomes sélectionnés.</summary>
        public double DistanceSelection
        {
            // The distance is a plain Euclidean one between positions in pm. It is 0 until two
            // atoms are selected.
            get { return selection.Count < 2 ? 0 : (atomes[selection[1]].Position - atomes[selection[0]].Position).Length; }
        }

        /// <summary>Angle (degrés) au deuxième atome sélectionné, entre le premier et le troisième.</summary>
        public double AngleSelection
        {
            get
            {
                if (selection.Count < 3) return 0;
                // The angle has its vertex at the second atom selected. For example, atoms at
                // (0,0,0), (400,0,0) and (400,400,0) give u = (-400,0,0) and v = (0,400,0), so the
                // result is 90.
                Vector3D u = atomes[selection[0]].Position - atomes[selection[1]].Position, v = atomes[selection[2]].Position - atomes[selection[1]].Position;
                return Vector3D.AngleBetween(u, v);
            }
        }

        /// <summary>
        /// Masse volumique (kg/m³) : celle de la table, sinon masse des atomes d'une maille sur son volume.
        /// </summary>
        public double MasseVolumique
        {
            get
            {
                if (densite > 0) return 1000 * densite;
                double masse = 0;
                // Each motif atom counts once per lattice node, so a one-atom motif in a
                // face-centred lattice counts four atoms. The boundary images drawn in atomes are
                // not counted.
                foreach (Vector3D t in translations())
                    for (int g = 0; g < Motif.Count; g++)
                        for (int i = 0; i < Motif[g].NbAtome; i++) masse += AtomHelper.MasseByZ(numeroAtomique(Motif[g].GetSymbole(i)));
                // Added atoms count once per listed position, with no lattice translations.
                foreach (Ajout ajout in Ajouts) masse += ajout.Coordonnees.Count * AtomHelper.MasseByZ(numeroAtomique(ajout.Symbole));
                double volume = Maille.Volume * 1e-36;   // pm³ -> m³
                // The mass sum is taken as g/mol, turned into kg by the factor 1e-3, and divided
                // by the Avogadro constant. A zero volume returns 0.
                return volume > 0 ? masse * 1e-3 / 6.02214076e23 / volume : 0;
            }
        }

        public void atomOver(int indice, bool over)
        {
            // When the pointer leaves an atom, the hover index is cleared whatever indice is
            // given.
            IndiceOver = over ? indice : -1;
        }

        public void atomCLicked(int indice)
        {
            if (indice < 0 || indice >= atomes.Count) return;
            // A click toggles the atom, so a second click deselects it and moves later atoms up in
            // the click order.
            if (selection.Contains(indice)) selection.Remove(indice);
            else selection.Add(indice);
            AtomClicked = indice;
            // la page redessine le cristal et affiche formule, distance ou angle de la sélection
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<EvroZa.FromGrapheMessage>(
                new EvroZa.FromGrapheMessage() { Identifier = Identificateur, Target = EvroZa.GRAPHE_TARGET.MOUSEMOVE }));
        }

        public void atomRightClicked(int indice)
        {
            // A right click only marks the target atom for ColorierAtome or EffacerAtome and
            // leaves the selection unchanged.
            AtomClicked = indice;
        }

        public Color ColorierAtome(Color couleur)
        {
            // When no atom is clicked or hovered, nothing is coloured but the colour is still
            // returned.
            int i = AtomClicked >= 0 ? AtomClicked : IndiceOver;
            if (i >= 0 && i < atomes.Count) atomes[i].Couleur = couleur;
            return couleur;
        }

        public void EffacerAtome()
        {
            int i = AtomClicked >= 0 ? AtomClicked : IndiceOver;
            if (i >= 0 && i < atomes.Count) atomes[i].Visible = false;
            // The hidden atom also leaves the selection. When i is -1, Remove finds nothing.
            selection.Remove(i);
        }

        public Color ColorierSelection(Color couleur)
        {
            // The colour stays on the atoms after the selection is emptied, until Reset restores
            // it.
            foreach (int i in selection) atomes[i].Couleur = couleur;
            selection.Clear();
            return couleur;
        }

        public void EffacerSelection()
        {
            foreach (int i in selection) atomes[i].Visible = false;
            selection.Clear();
        }

        public void SupprimerSelection()
        {
            // Clears the selection only: colours and visibility stay as they are.
            selection.Clear();
        }
        #endregion

        #region plans
        /// <summary>
        /// Plan des trois atomes sélectionnés, ou des deux sélectionnés et de celui que désigne la souris.
        /// </summary>
        private PlanEmpilement planSelection()
        {
            // Only the first three points are used. With exactly two atoms selected, the clicked
            // or hovered atom serves as the third, provided it is not already selected.
            var points = selection.Select(i => atomes[i].Position).ToList();
            int i3 = AtomClicked >= 0 ? AtomClicked : IndiceOver;
            if (points.Count == 2 && i3 >= 0 && !selection.Contains(i3)) points.Add(atomes[i3].Position);
            if (points.Count < 3) return null;
            var plan = new PlanEmpilement();
            plan.DefinirPlan(points[0], points[1], points[2]);
            // le plan est normalisé : la tolérance devient une distance (pm)
            double n = new Vector3D(plan.A, plan.B, plan.C).Length;
            // Three collinear atoms give a zero normal, so no plane is returned.
            if (n == 0) return null;
            plan.DefinirPlan(plan.A / n, plan.B / n, plan.C / n, plan.D / n);
            return plan;
        }

        private void surPlan(Action<AtomeTrace, int> action)
        {
            PlanEmpilement plan = planSelection();
            // Without a plane the method returns before clearing, so the selection is kept.
            if (plan == null) return;
            // Hidden atoms are tested too, so an atom hidden earlier can be recoloured by
            // ColorierPlan.
            foreach (AtomeTrace a in atomes) action(a, plan.SituerParRapportAuPlan(a.Position.X, a.Position.Y, a.Position.Z, 1.0));
            selection.Clear();
        }

        public Color ColorierPlan(Color couleur)
        {
            // A side value of 0 marks the atoms lying on the plane.
            surPlan((a, cote) => { if (cote == 0) a.Couleur = couleur; });
            return couleur;
        }

        public void EffacerPlan() { surPlan((a, cote) => { if (cote == 0) a.Visible = false; }); }

        /// <summary>
        /// Keeps the plane's atoms only, hiding those on both sides.
        /// </summary>
        public void IsolerPlan() { surPlan((a, cote) => { if (cote != 0) a.Visible = false; }); }

        /// <summary>Retire les atomes situés au-dessus du plan (du côté opposé à l'origine).</summary>
        public void ScalperPlan() { surPlan((a, cote) => { if (cote > 0) a.Visible = false; }); }

        public void MaterialiserPlan()
        {
            // With fewer than three usable points this sets null, which removes any plane shown
            // before.
            planMaterialise = planSelection();
            selection.Clear();
        }
        #endregion

        /// <summary>
        /// Lit un cristal enregistré (entrée de la table des cristaux en XML).
        /// </summary>
        public static Tuple<Cristal, string> Load(string fileName)
        {
            try
            {
                // The file is opened for reading, and other readers are allowed.
                using (Stream s = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var entry = (CristalEntryDB)new XmlSerializer(typeof(CristalEntryDB)).Deserialize(s);
                    // A crystal read from a file always gets the identifier "Cristal". An empty
                    // message means success.
                    return new Tuple<Cristal, string>(new Cristal("Cristal", entry), "");
                }
            }
            catch (Exception e)
            {
                // Any failure while opening, deserialising or building gives a null crystal and
                // the exception message.
                return new Tuple<Cristal, string>(null, e.Message);
            }
        }
    }
}
