using System.Collections.Generic;

namespace TelbeTra.Geometrie
{
    /// <summary>
    /// collection de liaisons
    /// </summary>
    public class Bonds : List<Bond>
    {
        ///******************* attributs
 
        //// identificateur unique de la molécule
        public string Identificateur { get; set; }
        /// <summary>
        /// Next bond Idx to hand out. It is separate from Count and only grows through addBond.
        /// </summary>
        private int idxCount = 0;

        /// <summary>
        /// constructeur avec identificateur
        /// </summary>
        /// <param name="identificateur"></param>
        public Bonds(string identificateur)
        {
            this.Identificateur = identificateur;

            // Bond numbering starts at 0 for a new collection.
            idxCount = 0;
        }

        /// <summary>
        /// constructeur de recopie
        /// </summary>
        /// <param name="other"></param>
        public Bonds(Bonds other)
        {
            this.Identificateur = other.Identificateur;
            // The counter is copied too, so bonds added to the copy continue the same numbering.
            this.idxCount = other.idxCount;

           foreach (Bond b in other)
                this.Add(new Bond(b));

        }


        /// <summary>
        /// methode d'indexation
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public new Bond this[int i]
        {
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
                if (i >= 0 && i < Count)
                {
                    base[i] = value;
                }
                else
                    Add(value);
            }
        }


        /// <summary>
        /// ajout d'un lien, en renvoyant l'indice du lien
        /// </summary>
        /// <param name="indice"></param>
        /// <param name="id1"></param>
        /// <param name="id2"></param>
        public int addBond(LIAISON indice, int id1, int id2)
        {
            // The bond gets the current counter value as its Idx, and the return value is that
            // Idx, not a list position.
            this.Add(new Bond(this.Identificateur, idxCount++, id1, id2, indice));

            return idxCount - 1;
        }

        /// <summary>
        /// ajout d'un lien, en renvoyant l'indice du lien
        /// </summary>
        /// <param name="id1"></param>
        /// <param name="dum1"></param>
        /// <param name="id2"></param>
        /// <param name="dum2"></param>
        public int addBond(int id1, bool dum1, int id2, bool dum2)
        {
            this.Add(new Bond(this.Identificateur, idxCount++, id1, dum1, id2, dum2));

            return idxCount - 1;
        }

        /// <summary>
        /// effacer les liaisons
        /// </summary>
        public void effacer()
        {
            Clear();
            // Resetting the counter makes the next bond Idx 0 again.
            this.idxCount = 0;
        }

        /// <summary>
        /// ajout d'une liaison simple
        /// </summary>
        /// <param name="id1"></param>
        /// <param name="id2"></param>
        public int addSingleBond(int id1, int id2)
        {
            return addBond(LIAISON.SIMPLE, id1, id2);
        }

        /// <summary>
        /// ajout d'une liaison double
        /// </summary>
        /// <param name="id1"></param>
        /// <param name="id2"></param>
        public int addDoubleBond(int id1, int id2)
        {
            return addBond(LIAISON.DOUBLE, id1, id2);
        }

        /// <summary>
        /// ajout d'une liaison triple
        /// </summary>
        /// <param name="id1"></param>
        /// <param name="id2"></param>
        public int addTripleBond(int id1, int id2)
        {
            return addBond(LIAISON.TRIPLE, id1, id2);
        }

        /// <summary>
        /// retourne la liste des atomes voisins d'un atome
        /// </summary>
        /// <param name="idxRef"></param>
        public List<int> atomIdsVoisinOfAtom(int idxRef)
        {
            List<int> lstIds = new List<int>();

            // One entry per bond touching idxRef. A bond from the atom to itself adds the atom
            // twice.
            foreach (Bond bond in this)
            {
                if (bond.Idx1 == idxRef)
                {
                    lstIds.Add(bond.Idx2);
                }
                if (bond.Idx2 == idxRef)
                {
                    lstIds.Add(bond.Idx1);
                }
            }

            return lstIds;
        }

        /// <summary>
        /// donne toutes les liaisons d'un atome
        /// </summary>
        /// <param name="atomID"></param>
        /// <returns></returns>
        public List<int> bondIdsOfAtom(int atomID)
        {
            // Returns bond Idx values, not list positions.
            List<int> lstIds = new List<int>();

            foreach (Bond bond in this)
            {
                if (bond.Idx1 == atomID)
                {
                    lstIds.Add(bond.Idx);
                }
                if (bond.Idx2 == atomID)
                {
                    lstIds.Add(bond.Idx);
                }
            }

            return lstIds;
        }
        /// <summary>
        /// suppriemr la liaison idx bondID
        /// </summary>
        /// <param name="bondID"></param>
        /// <param name="decremente">faut il decrementer les indices des liaisons</param>
        public void removeBond(int bondID, bool decremente = true)
        {
            // on remove la liaison
            this.RemoveAt(bondID);

            // et celles suivantes
            if (decremente)
            {
                // bondID serves both as the list position removed and as the Idx threshold, so the
                // two must agree.
                foreach (Bond bond in this)
                    if (bond.Idx > bondID)
                        bond.Idx--;

                this.idxCount--;
            }
        }

        /// <summary>
        /// pour tous les atomes d'idx supérieures, decremente les idx
        /// </summary>
        /// <param name="atomID"></param>
        public void decrementeAtomIdsSuperieurA(int atomID)
        {
            // Call this after an atom is removed so bond ends keep pointing at the shifted atom
            // Idx values.
            foreach (Bond bond in this)
            {
                if (bond.Idx1 > atomID)
                    bond.Idx1--;
                if (bond.Idx2 > atomID)
                    bond.Idx2--;
            }
        }

        /// <summary>
        /// indique si les deux atomes concernés sont connectés directement
        /// </summary>
        /// <param name="idx1"></param>
        /// <param name="idx2"></param>
        /// <returns></returns>
        public bool areBounded(int idx1, int idx2)
        {
            bool linked = false;

            foreach (Bond bond in this)
            {
                // The order of the two atoms does not matter.
                if ((bond.Idx1 == idx1 && bond.Idx2 == idx2) || (bond.Idx1 == idx2 && bond.Idx2 == idx1))
                    return true;
            }

            return linked;

        }

        /// <summary>
        /// fixe l'ordre de la liaison entre les 2 atomes
        /// </summary>
        /// <param name="idx1"></param>
        /// <param name="idx2"></param>
        /// <param name="bo"></param>
        public void SetMopacBondOrder(int idx1, int idx2, double bo)
        {
            // Sets the value on every bond linking the pair, in either direction. Nothing happens
            // if none exists.
            foreach (Bond bond in this)
            {
                if ((bond.Idx1 == idx1 && bond.Idx2 == idx2) || (bond.Idx1 == idx2 && bond.Idx2 == idx1))
                    bond.Indice = bo;
            }
        }

        /// <summary>
        /// indique le type de liaison entre les deux atomes concernés
        /// </summary>
        /// <param name="idx1"></param>
        /// <param name="idx2"></param>
        /// <returns></returns>
        public int IndiceLiaison(int idx1, int idx2)
        {
            int bondOrder = 0;

            foreach (Bond bond in this)
            {
                // If several bonds link the pair, the last one found wins. The result is 0 when
                // they are not bonded. Dummy bonds give their negative code.
                if ((bond.Idx1 == idx1 && bond.Idx2 == idx2) || (bond.Idx1 == idx2 && bond.Idx2 == idx1))
                    bondOrder = bond.BondOrder;
            }

            return bondOrder;
        }
        
        
        
    }
}
