/*
 * Holds a motif as a list of ElementMotif entries, plus a parallel collection of 3D points that
 * gives each entry's position by the same index. The Add and Insert methods write an element and
 * its point together, so the index of an entry and the index of its position stay matched. The
 * InMotif accessors check the element index, forward the call to that ElementMotif, and do nothing
 * or return a default when the index is out of range. The AddMotif overloads taking Color convert
 * each colour to integer channels and end in the nine-atom overload, which builds one ElementMotif
 * per call.
 */
using TelbeTra.Cristal;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace TelbeTra.Cristal
{
    public class Motif : List<ElementMotif>
    {
        public int NbMotif { get { return Count; } }
        /// <summary>
        /// Point i is the position of element i when entries are added through AddMotifAtomique,
        /// InsertDebutMotifAtomique or AddMotif; the SetCoordonnees methods change only this
        /// collection and never the element list.
        /// </summary>
        private Point3DCollection coordonnees;

        public Motif() : base()
        {
            coordonnees = new Point3DCollection();
        }

        /// <summary>
        /// Each element is rebuilt through ElementMotif's copy constructor and the points go into a
        /// new collection, so later changes to this motif's elements or positions do not touch the
        /// other motif.
        /// </summary>
        public Motif(Motif other) : base()
        {
            foreach (ElementMotif mot in other)
            {
                Add(new ElementMotif(mot));
            }
            coordonnees = new Point3DCollection(other.coordonnees);
        }

        /// <summary>
        /// Both collections are emptied together, so indices match again from zero for the next
        /// adds.
        /// </summary>
        public void Effacer()
        {
            Clear();
            coordonnees = new Point3DCollection();
        }

        /// <summary>
        /// An index that is negative or not below the point count appends instead of failing. For
        /// example, with 3 points, indice 7 adds a fourth point at index 3, not at 7.
        /// </summary>
        public void SetCoordonnees(int indice, double x, double y, double z)
        {
            if ((indice >= 0) && (indice < coordonnees.Count))
            {
                coordonnees[indice] = new Point3D(x, y, z);
            }
            else
            {
                coordonnees.Add(new Point3D(x, y, z));
            }
        }

        /// <summary>
        /// Builds a new Point3D from the components of p and follows the same replace-or-append
        /// rule as the overload above.
        /// </summary>
        public void SetCoordonnees(int indice, Point3D p)
        {
            if ((indice >= 0) && (indice < coordonnees.Count))
            {
                coordonnees[indice] = new Point3D(p.X, p.Y, p.Z);
            }
            else
            {
                coordonnees.Add(new Point3D(p.X, p.Y, p.Z));
            }
        }

        /// <summary>
        /// The vector's X, Y and Z are stored as a point position, with the same replace-or-append
        /// rule.
        /// </summary>
        public void SetCoordonnees(int indice, Vector3D v)
        {
            if ((indice >= 0) && (indice < coordonnees.Count))
            {
                coordonnees[indice] = new Point3D(v.X, v.Y, v.Z);
            }
            else
            {
                coordonnees.Add(new Point3D(v.X, v.Y, v.Z));
            }
        }

        /// <summary>
        /// An out-of-range index gives 0, 0, 0, so a missing entry cannot be told apart from a
        /// point at the origin.
        /// </summary>
        public void GetCoordonnees(int indice, out double x, out double y, out double z)
        {
            x = ((indice >= 0) && (indice < coordonnees.Count)) ? coordonnees[indice].X : 0.0;
            y = ((indice >= 0) && (indice < coordonnees.Count)) ? coordonnees[indice].Y : 0.0;
            z = ((indice >= 0) && (indice < coordonnees.Count)) ? coordonnees[indice].Z : 0.0;
        }

        public Point3D GetCoordonnees(int indice)
        {
            // default(Point3D) is (0, 0, 0), which is what an out-of-range index returns.
            Point3D pt = default(Point3D);
            if ((indice >= 0) && (indice < coordonnees.Count))
            {
                pt = coordonnees[indice];
            }
            return pt;
        }

        /// <summary>
        /// motif picks the element and nbAtome goes to that element; an out-of-range motif is
        /// ignored with no error.
        /// </summary>
        public void SetNbAtomeInMotif(int motif, int nbAtome)
        {
            if ((motif >= 0) && (motif < Count))
            {
                this[motif].SetNbAtome(nbAtome);
            }
        }

        /// <summary>
        /// indice is the atom position inside the chosen element, and the element handles its own
        /// range for it; this method only checks motif.
        /// </summary>
        public void SetSymboleInMotif(int motif, int indice, string symbole)
        {
            if ((motif >= 0) && (motif < Count))
            {
                this[motif].SetSymbole(indice, symbole);
            }
        }

        public void SetRayonInMotif(int motif, int indice, double rayon)
        {
            if ((motif >= 0) && (motif < Count))
            {
                this[motif].SetRayon(indice, rayon);
            }
        }

        public void SetCouleurInMotif(int motif, int indice, Color aCouleur)
        {
            if ((motif >= 0) && (motif < Count))
            {
                this[motif].SetCouleur(indice, aCouleur);
            }
        }

        public void SetCoordonneesInMotif(int motif, int indice, double x, double y, double z)
        {
            if ((motif >= 0) && (motif < Count))
            {
                this[motif].SetCoordonnees(indice, x, y, z);
            }
        }

        public void SetCoordonneesInMotif(int motif, int indice, Point3D p)
        {
            if ((motif >= 0) && (motif < Count))
            {
                this[motif].SetCoordonnees(indice, p);
            }
        }

        public void SetCoordonneesInMotif(int motif, int indice, Vector3D v)
        {
            if ((motif >= 0) && (motif < Count))
            {
                this[motif].SetCoordonnees(indice, v);
            }
        }

        public int GetNbAtomeInMotif(int motif)
        {
            // An out-of-range motif reads as an element with 0 atoms.
            return ((motif >= 0) && (motif < Count)) ? this[motif].NbAtome : 0;
        }

        public string GetSymboleInMotif(int motif, int indice)
        {
            // An out-of-range motif reads as an empty symbol.
            return ((motif >= 0) && (motif < Count)) ? this[motif].GetSymbole(indice) : "";
        }

        public double GetRayonInMotif(int motif, int indice)
        {
            return ((motif >= 0) && (motif < Count)) ? this[motif].GetRayon(indice) : 0;
        }

        public Color GetCouleurInMotif(int motif, int indice)
        {
            // An out-of-range motif returns Colors.White instead of the element's colour.
            return ((motif >= 0) && (motif < Count)) ? this[motif].GetCouleur(indice) : Colors.White;
        }

        public void GetCoordonneesInMotif(int motif, int indice, out double x, out double y, out double z)
        {
            // C# requires out parameters to be assigned on every path, so the else branch sets all
            // three to zero.
            if ((motif >= 0) && (motif < Count))
            {
                this[motif].GetCoordonnees(indice, out x, out y, out z);
            }
            else
            {
                x = y = z = 0.0;
            }
        }

        public Point3D GetCoordonneesInMotif(int motif, int indice)
        {
            Point3D pt = default(Point3D);
            if ((motif >= 0) && (motif < Count))
            {
                pt = this[motif].GetCoordonnees(indice);
            }
            return pt;
        }


        /// <summary>
        /// The element and its position are added in the same call, so the new point lands at the
        /// same index as the new element. The three integer channels are combined through
        /// JalteNex.Util.RGB before the element is built.
        /// </summary>
        public void AddMotifAtomique(string formule, int r, int g, int b, double rayon, double x, double y, double z)
        {
            ElementMotif mot = new ElementMotif(formule, JalteNex.Util.RGB(r, g, b), rayon);
            this.Add(mot);
            coordonnees.Add(new Point3D(x, y, z));
        }

        /// <summary>
        /// Inserting at 0 in both collections moves every existing element and point up by one
        /// index, so each element stays paired with its position.
        /// </summary>
        public void InsertDebutMotifAtomique(string formule, Color couleur, double rayon, double x, double y, double z)
        {
            ElementMotif mot = new ElementMotif(formule, couleur, rayon);
            this.Insert(0, mot);
            coordonnees.Insert(0, new Point3D(x, y, z));
        }

        public void AddMotifAtomique(string formule, Color couleur, double rayon, double x, double y, double z)
        {
            ElementMotif mot = new ElementMotif(formule, couleur, rayon);
            this.Add(mot);
            coordonnees.Add(new Point3D(x, y, z));
        }

        /// <summary>
        /// Only atom 0 of the chosen element gets the new symbol, colour and radius. The position
        /// is written directly at index motif, so it is overwritten rather than appended as
        /// SetCoordonnees would do.
        /// </summary>
        public void SetMotifAtomique(int motif, string symbole, Color couleur, double rayon, double x, double y, double z)
        {
            if ((motif >= 0) && (motif < Count))
            {
                SetSymboleInMotif(motif, 0, symbole);
                SetCouleurInMotif(motif, 0, couleur);
                SetRayonInMotif(motif, 0, rayon);
                coordonnees[motif] = new Point3D(x, y, z);
            }
        }

        /// <summary>
        /// x, y and z are the position of the whole element, while each atom slot has its own
        /// coordinates passed on to ElementMotif. Slots not supplied keep the defaults: an empty
        /// formula, colour 0, 0, 0 and radius 0. nbAtomeInMotif is passed through as given.
        /// </summary>
        public void AddMotif(double x, double y, double z, int nbAtomeInMotif, string formule1, int r1, int g1, int b1, double rayon1, double x1, double y1, double z1,
                                                                               string formule2 = "", int r2 = 0, int g2 = 0, int b2 = 0, double rayon2 = 0, double x2 = 0, double y2 = 0, double z2 = 0,
                                                                               string formule3 = "", int r3 = 0, int g3 = 0, int b3 = 0, double rayon3 = 0, double x3 = 0, double y3 = 0, double z3 = 0,
                                                                               string formule4 = "", int r4 = 0, int g4 = 0, int b4 = 0, double rayon4 = 0, double x4 = 0, double y4 = 0, double z4 = 0,
                                                                               string formule5 = "", int r5 = 0, int g5 = 0, int b5 = 0, double rayon5 = 0, double x5 = 0, double y5 = 0, double z5 = 0,
                                                                               string formule6 = "", int r6 = 0, int g6 = 0, int b6 = 0, double rayon6 = 0, double x6 = 0, double y6 = 0, double z6 = 0,
                                                                               string formule7 = "", int r7 = 0, int g7 = 0, int b7 = 0, double rayon7 = 0, double x7 = 0, double y7 = 0, double z7 = 0,
                                                                               string formule8 = "", int r8 = 0, int g8 = 0, int b8 = 0, double rayon8 = 0, double x8 = 0, double y8 = 0, double z8 = 0,
                                                                               string formule9 = "", int r9 = 0, int g9 = 0, int b9 = 0, double rayon9 = 0, double x9 = 0, double y9 = 0, double z9 = 0)
        {
            ElementMotif mot = new ElementMotif(nbAtomeInMotif, formule1, r1, g1, b1, rayon1, x1, y1, z1, formule2, r2, g2, b2, rayon2, x2, y2, z2,
                                                                               formule3, r3, g3, b3, rayon3, x3, y3, z3, formule4, r4, g4, b4, rayon4, x4, y4, z4,
                                                                               formule5, r5, g5, b5, rayon5, x5, y5, z5, formule6, r6, g6, b6, rayon6, x6, y6, z6,
                                                                               formule7, r7, g7, b7, rayon7, x7, y7, z7, formule8, r8, g8, b8, rayon8, x8, y8, z8,
                                                                               formule9, r9, g9, b9, rayon9, x9, y9, z9);
            this.Add(mot);
            coordonnees.Add(new Point3D(x, y, z));
        }

        /// <summary>
        /// Each Color is broken into its R, G and B bytes cast to int. Alpha is not passed on, and
        /// atoms 3 to 9 take the nine-atom overload's defaults.
        /// </summary>
        public void AddMotif(double x, double y, double z, int nbAtomeInMotif, string formule1, Color couleur1, double rayon1, double x1, double y1, double z1,
                                                                               string formule2, Color couleur2, double rayon2, double x2, double y2, double z2)
        {
            AddMotif(x, y, z, nbAtomeInMotif, formule1, (int)couleur1.R, (int)couleur1.G, (int)couleur1.B, rayon1, x1, y1, z1, formule2, (int)couleur2.R, (int)couleur2.G, (int)couleur2.B, rayon2, x2, y2, z2);
        }
        /// <summary>
        /// Uses the same channel conversion for three atoms; atoms 4 to 9 stay at the defaults.
        /// </summary>
        public void AddMotif(double x, double y, double z, int nbAtomeInMotif, string formule1, Color couleur1, double rayon1, double x1, double y1, double z1,
                                                                               string formule2, Color couleur2, double rayon2, double x2, double y2, double z2,
                                                                               string formule3, Color couleur3, double rayon3, double x3, double y3, double z3)
        {
            AddMotif(x, y, z, nbAtomeInMotif, formule1, (int)couleur1.R, (int)couleur1.G, (int)couleur1.B, rayon1, x1, y1, z1, formule2, (int)couleur2.R, (int)couleur2.G, (int)couleur2.B, rayon2, x2, y2, z2,
                                              formule3, (int)couleur3.R, (int)couleur3.G, (int)couleur3.B, rayon3, x3, y3, z3);
        }
        /// <summary>
        /// Uses the same conversion for four atoms; atoms 5 to 9 stay at the defaults.
        /// </summary>
        public void AddMotif(double x, double y, double z, int nbAtomeInMotif, string formule1, Color couleur1, double rayon1, double x1, double y1, double z1,
                                                                               string formule2, Color couleur2, double rayon2, double x2, double y2, double z2,
                                                                               string formule3, Color couleur3, double rayon3, double x3, double y3, double z3,
                                                                               string formule4, Color couleur4, double rayon4, double x4, double y4, double z4)
        {
            AddMotif(x, y, z, nbAtomeInMotif, formule1, (int)couleur1.R, (int)couleur1.G, (int)couleur1.B, rayon1, x1, y1, z1, formule2, (int)couleur2.R, (int)couleur2.G, (int)couleur2.B, rayon2, x2, y2, z2,
                                              formule3, (int)couleur3.R, (int)couleur3.G, (int)couleur3.B, rayon3, x3, y3, z3, formule4, (int)couleur4.R, (int)couleur4.G, (int)couleur4.B, rayon4, x4, y4, z4);
        }
    }
}
