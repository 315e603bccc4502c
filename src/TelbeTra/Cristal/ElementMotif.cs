/*
 * Holds a group of up to nine atoms in four parallel fixed-size arrays indexed by slot, with
 * NbAtome marking how many leading slots are live. Every public getter and setter goes through ok,
 * so only slots below NbAtome can be read or written, and any other index gives neutral defaults.
 * Constructors fill the slots for a single atom, by copying another group, or from nine explicit
 * parameter groups.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace TelbeTra.Cristal
{
    /// <summary>
    /// Groupe d'atomes d'un motif (un ion, une molécule…) : au plus neuf atomes, chacun avec son symbole, sa
    /// couleur, son rayon et sa position relative au groupe. Un indice hors du groupe est ignoré en écriture et
    /// rend une valeur neutre en lecture.
    /// </summary>
    public class ElementMotif
    {
        public const int NB_ATOMES_MAX = 9;

        /// <summary>
        /// Parallel arrays in which slot i of each array describes the same atom; they are
        /// allocated once and never replaced, so the constructors fill them in place.
        /// </summary>
        private readonly string[] symboles = new string[NB_ATOMES_MAX];
        private readonly Color[] couleurs = new Color[NB_ATOMES_MAX];
        private readonly double[] rayons = new double[NB_ATOMES_MAX];
        private readonly Point3D[] coordonnees = new Point3D[NB_ATOMES_MAX];

        /// <summary>
        /// Count of live leading slots; SetNbAtome keeps it between 0 and NB_ATOMES_MAX, and slots
        /// at or above it keep their data but are hidden from the accessors.
        /// </summary>
        public int NbAtome { get; private set; }

        public ElementMotif()
        {
            // Unused slots start with an empty symbol and white, the same values the getters
            // return for an out-of-range index; radii stay 0 and coordinates stay at the origin.
            for (int i = 0; i < NB_ATOMES_MAX; i++) { symboles[i] = ""; couleurs[i] = Colors.White; }
        }

        /// <summary>Groupe d'un seul atome placé au centre du groupe.</summary>
        public ElementMotif(string formule, Color couleur, double rayon) : this()
        {
            // The single atom keeps the default coordinates, the origin, so it sits at the group
            // centre.
            NbAtome = 1;
            symboles[0] = formule;
            couleurs[0] = couleur;
            rayons[0] = rayon;
        }

        public ElementMotif(ElementMotif other) : this()
        {
            // Copies all nine slots, including hidden ones beyond NbAtome; Color and Point3D are
            // value types, so the copy shares no mutable data with other.
            NbAtome = other.NbAtome;
            other.symboles.CopyTo(symboles, 0);
            other.couleurs.CopyTo(couleurs, 0);
            other.rayons.CopyTo(rayons, 0);
            other.coordonnees.CopyTo(coordonnees, 0);
        }

        /// <summary>Les nbAtome premiers atomes donnés forment le groupe.</summary>
        public ElementMotif(int nbAtome, string formule1, int r1, int g1, int b1, double rayon1, double x1, double y1, double z1,
                                         string formule2, int r2, int g2, int b2, double rayon2, double x2, double y2, double z2,
                                         string formule3, int r3, int g3, int b3, double rayon3, double x3, double y3, double z3,
                                         string formule4, int r4, int g4, int b4, double rayon4, double x4, double y4, double z4,
                                         string formule5, int r5, int g5, int b5, double rayon5, double x5, double y5, double z5,
                                         string formule6, int r6, int g6, int b6, double rayon6, double x6, double y6, double z6,
                                         string formule7, int r7, int g7, int b7, double rayon7, double x7, double y7, double z7,
                                         string formule8, int r8, int g8, int b8, double rayon8, double x8, double y8, double z8,
                                         string formule9, int r9, int g9, int b9, double rayon9, double x9, double y9, double z9) : this()
        {
            // The count is clamped first, but all nine slots are filled afterwards, so atoms past
            // nbAtome are stored but stay hidden until the count is raised. Example: nbAtome 12
            // becomes 9 and -1 becomes 0.
            SetNbAtome(nbAtome);
            set(0, formule1, r1, g1, b1, rayon1, x1, y1, z1); set(1, formule2, r2, g2, b2, rayon2, x2, y2, z2);
            set(2, formule3, r3, g3, b3, rayon3, x3, y3, z3); set(3, formule4, r4, g4, b4, rayon4, x4, y4, z4);
            set(4, formule5, r5, g5, b5, rayon5, x5, y5, z5); set(5, formule6, r6, g6, b6, rayon6, x6, y6, z6);
            set(6, formule7, r7, g7, b7, rayon7, x7, y7, z7); set(7, formule8, r8, g8, b8, rayon8, x8, y8, z8);
            set(8, formule9, r9, g9, b9, rayon9, x9, y9, z9);
        }

        /// <summary>
        /// Writes one slot without the NbAtome check, so constructors can fill hidden slots; a null
        /// formula is stored as an empty string.
        /// </summary>
        private void set(int i, string formule, int r, int g, int b, double rayon, double x, double y, double z)
        {
            symboles[i] = formule ?? "";
            couleurs[i] = JalteNex.Util.RGB(r, g, b);
            rayons[i] = rayon;
            coordonnees[i] = new Point3D(x, y, z);
        }

        private bool ok(int i) { return i >= 0 && i < NbAtome; }

        /// <summary>
        /// Lowering the count hides slots without clearing them, and raising it again exposes their
        /// earlier values.
        /// </summary>
        public void SetNbAtome(int nbAtome) { NbAtome = System.Math.Max(0, System.Math.Min(NB_ATOMES_MAX, nbAtome)); }
        public void SetSymbole(int i, string symbole) { if (ok(i)) symboles[i] = symbole; }
        public void SetRayon(int i, double rayon) { if (ok(i)) rayons[i] = rayon; }
        public void SetCouleur(int i, Color couleur) { if (ok(i)) couleurs[i] = couleur; }
        public void SetCoordonnees(int i, double x, double y, double z) { if (ok(i)) coordonnees[i] = new Point3D(x, y, z); }
        public void SetCoordonnees(int i, Point3D p) { SetCoordonnees(i, p.X, p.Y, p.Z); }
        public void SetCoordonnees(int i, Vector3D v) { SetCoordonnees(i, v.X, v.Y, v.Z); }

        /// <summary>
        /// An out-of-range read returns the neutral value (empty string, 0, white or the origin)
        /// instead of throwing.
        /// </summary>
        public string GetSymbole(int i) { return ok(i) ? symboles[i] : ""; }
        public double GetRayon(int i) { return ok(i) ? rayons[i] : 0; }
        public Color GetCouleur(int i) { return ok(i) ? couleurs[i] : Colors.White; }
        public Point3D GetCoordonnees(int i) { return ok(i) ? coordonnees[i] : default(Point3D); }
        public void GetCoordonnees(int i, out double x, out double y, out double z)
        {
            Point3D p = GetCoordonnees(i);
            x = p.X; y = p.Y; z = p.Z;
        }
    }
}
