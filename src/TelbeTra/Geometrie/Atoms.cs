using System.Collections.Generic;

namespace TelbeTra.Geometrie
{
    /// <summary>
    /// desigme un ensemble d'atomes , pour en general une molecule
    /// </summary>
    public class Atoms : List<Atom>
    {

        //******************** attributs

        /// <summary>
        /// identificateur unique de la molecule
        /// </summary>
        public string Identificateur { get; set; }

        /// <summary>
        /// constructeur avec subvention d'un identificateur
        /// </summary>
        /// <param name="identificateur"></param>
        public Atoms(string identificateur)
        {
            // Collection of the atoms of one molecule. An atom's Idx is its own field and can
            // differ from its position in the list.
            this.Identificateur = identificateur;
        }

        /// <summary>
        /// constructeur de recopie
        /// </summary>
        /// <param name="other"></param>
        public Atoms(Atoms other)
        {
            this.Identificateur = other.Identificateur;

            // Every atom is copied, so the two collections share no Atom object.
            foreach (Atom a in other)
                this.Add(new Atom(a));
        }

        
        /// <summary>
        /// effacer les atomes
        /// </summary>
        public void effacer()
        {
            this.Clear();
        }

        /// <summary>
        /// indexer l'ensemble
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public new Atom this[int i]
        {
            // This hides the List indexer, so it applies only when the static type is Atoms. A get
            // outside 0..Count-1 throws IndexOutOfRangeException.
            get
            {
                if (i >= 0 && i < Count)
                    return base[i];
                else
                {
                    throw new System.IndexOutOfRangeException("indice hors limite");
                }
            }
            set
            {
                // A set with any out-of-range index, negative included, appends the value instead
                // of failing.
                if (i >= 0 && i < Count)
                {
                    base[i] = value;
                }
                else
                    Add(value);
            }
        }


        /// <summary>
        /// retourne le nb de carbone
        /// </summary>
        public int NbC
        {
            get
            {
                int nb_c = 0;
                foreach (Atom a in this)
                    if (a.isCarbone())
                        nb_c++;

                return nb_c;
            }
        }

        /// <summary>
        /// retourne le nombre d'hydrogène de la molecule
        /// </summary>
        public int NbH
        {
            get
            {
                int nb_h = 0;
                foreach (Atom a in this)
                    if (a.isHydrogene())
                        nb_h++;

                return nb_h;
            }
        }

        /// <summary>
        /// retourne le nombre d'oxygene de la molecule
        /// </summary>
        public int NbO
        {
            get
            {
                int nb_O = 0;
                foreach (Atom a in this)
                    if (a.isOxygene())
                        nb_O++;

                return nb_O;
            }
        }

        public int NbN
        {
            get
            {
                int nbN = 0;
                foreach (Atom a in this)
                    if (a.isAzote())
                        nbN++;

                return nbN;
            }
        }

        public int NbCl
        {
            get
            {
                int nbCl = 0;
                foreach (Atom a in this)
                    if (a.isChlore())
                        nbCl++;

                return nbCl;
            }
        }
        public int NbBr
        {
            get
            {
                int nbBr = 0;
                foreach (Atom a in this)
                    if (a.isBrome())
                        nbBr++;

                return nbBr;
            }
        }
        public int NbI
        {
            get
            {
                int nbI = 0;
                foreach (Atom a in this)
                    if (a.isIode())
                        nbI++;

                return nbI;
            }
        }

        /// <summary>
        /// ajout d'une atome
        /// </summary>
        /// <param name="nAt"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="charge"></param>
        public int addAtom(int nAt, double x, double y, double z, int charge = 0)
        {
            // The new atom gets Idx = Count, so Idx matches list position as long as atoms are
            // only appended here and removed with decremente = true. Returns that position.
            this.Add(new Atom(this.Identificateur, this.Count, nAt, x, y, z,charge));
            return this.Count - 1;
        }

        /// <summary>
        /// ajout d'une atome d'hydrogene
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public int addHydrogene(double x, double y, double z)
        {
            this.Add(new Atom(this.Identificateur, this.Count, 1, x, y, z,0));
            return this.Count - 1;
        }

        /// <summary>
        /// ajout d'une atome de carbone
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public int addCarbone(double x, double y, double z)
        {
            this.Add(new Atom(this.Identificateur, this.Count, 6, x, y, z,0));
            return this.Count - 1;
        }

        /// <summary>
        /// ajout d'une atome d'oxygène
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public int addOxygene(double x, double y, double z)
        {
            this.Add(new Atom(this.Identificateur, this.Count, 8, x, y, z,0));
            return this.Count - 1;
        }

        /// <summary>
        /// renvoie l'indice de l'atome dont l'index est passé en paramtre
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public int indiceOfIdx(int idx)
        {
            int indice = -1;

            // Linear search that stops at the first match. Returns -1 when no atom has that Idx.
            for (int i = 0; indice < 0 && i < this.Count; i++)
            {
                Atom atome = this[i];
                if (idx == atome.Idx)
                    indice = i;
            }

            return indice;
        }

        /// <summary>
        /// retourne l'atome idx (null si pas trouvé)
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public Atom atomWithIdx(int idx)
        {
            Atom atom = null;
            int indice = indiceOfIdx(idx);
            // Returns null rather than throwing when the Idx is absent.
            if (indice >= 0)
                atom = this[indice];

            return atom;
        }


        /// <summary>
        /// déselectionne tous les atomes de la molécule
        /// </summary>
        public void deselectAll()
        {
            foreach (Atom atome in this)
                atome.FSelect = false;
        }

        /// <summary>
        /// supprimer l'atome d'indice atomID de la molécule
        /// </summary>
        /// <param name="atomID"></param>
        /// <param name="decremente">faut-il decrementer les idx>atomID</param>
        public void removeAtom(int atomID, bool decremente = true)
        {
            // atomID is used both as the list position to remove and as the Idx threshold, so the
            // two must agree. Bond ends are not changed here; Bonds.decrementeAtomIdsSuperieurA
            // does that separately.
            this.RemoveAt(atomID);

            if (decremente)
            {
                foreach (Atom atom in this)
                    if (atom.Idx > atomID)
                        atom.Idx--;
            }
        }
        
        

    }
}
