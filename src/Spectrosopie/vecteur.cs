/*
 * Holds the data of a spectrum simulation: typed lists of structure groups, coupling tables
 * between hydrogen types, and multiplets that turn a chemical shift and its couplings into
 * weighted peaks. ModeleurRMN takes per-massif hydrogen counts, shifts and a coupling matrix. It
 * builds a TypeHVector with one TypeH per massif, then fills that vector's CouplageMatrix in both
 * directions. A Massif is given per-coupling neighbour counts and J values. CalculMassif splits
 * its shift into binomially weighted lines, and GetIntensite and max sample the summed peak
 * intensity. Groupements only owns one empty list per functional group and can clear them all
 * together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JalteNex;
using System.Windows;

namespace Spectrosopie
{
    #region Classes de Fonctions

    /// <summary>
    /// List of Fonction_alcool2 items built on ArrayList. Only the indexer is typed; Add, Insert
    /// and the other inherited members still take any object.
    /// </summary>
    public class Fonction_alcool2_vector : ArrayList
    {
        /// <summary>
        /// Hides the object indexer of ArrayList with a typed one. Code that holds the list as an
        /// ArrayList or IList still reaches the untyped base indexer.
        /// </summary>
        public Fonction_alcool2 this[int index]
        {
            get
            {
                // Rejects a negative index or one at or past Count with IndexOutOfRangeException,
                // not the ArgumentOutOfRangeException that ArrayList itself throws. Callers
                // catching the base exception will miss this one.
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                // The cast throws InvalidCastException if an object of another type was put in
                // through the inherited Add.
                return (Fonction_alcool2)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                // The setter only replaces an existing slot; growing the list still needs Add.
                base[index] = value;
            }
        }
    }

    /// <summary>
    /// Same bounds-checked, cast-on-read pattern as Fonction_alcool2_vector, for Fonction_alcool3
    /// items. Each list class below repeats it for its own item type.
    /// </summary>
    public class Fonction_alcool3_vector : ArrayList
    {
        public Fonction_alcool3 this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_alcool3)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_ether_vector : ArrayList
    {
        public Fonction_ether this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_ether)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_hemiacetal_vector : ArrayList
    {
        public Fonction_hemiacetal this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_hemiacetal)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_acetal_vector : ArrayList
    {
        public Fonction_acetal this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_acetal)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_fluoro_vector : ArrayList
    {
        public Fonction_fluoro this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_fluoro)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_chloro_vector : ArrayList
    {
        public Fonction_chloro this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_chloro)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_bromo_vector : ArrayList
    {
        public Fonction_bromo this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_bromo)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_iodo_vector : ArrayList
    {
        public Fonction_iodo this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_iodo)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_benzene_vector : ArrayList
    {
        public Fonction_benzene this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_benzene)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_cyclique_vector : ArrayList
    {
        public Fonction_cyclique this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_cyclique)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_ethylenique_vector : ArrayList
    {
        public Fonction_ethylenique this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_ethylenique)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_acetylenique_vector : ArrayList
    {
        public Fonction_acetylenique this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_acetylenique)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_amine1_vector : ArrayList
    {
        public Fonction_amine1 this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_amine1)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_amine2_vector : ArrayList
    {
        public Fonction_amine2 this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_amine2)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_amine3_vector : ArrayList
    {
        public Fonction_amine3 this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_amine3)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_amine4_vector : ArrayList
    {
        public Fonction_amine4 this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_amine4)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_nitrile_vector : ArrayList
    {
        public Fonction_nitrile this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_nitrile)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_imine_vector : ArrayList
    {
        public Fonction_imine this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_imine)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class Fonction_nitro_vector : ArrayList
    {
        public Fonction_nitro this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (Fonction_nitro)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }
    #endregion

    #region Classes de Groupes
    /// <summary>
    /// Typed list of groupe_C items, with the same bounds check and cast on read as the
    /// functional-group lists above.
    /// </summary>
    public class groupe_C_vector : ArrayList
    {
        public groupe_C this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (groupe_C)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class groupe_CH_vector : ArrayList
    {
        public groupe_CH this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (groupe_CH)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }

    public class groupe_CH2_vector : ArrayList
    {
        public groupe_CH2 this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (groupe_CH2)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of groupe_CH3 items; reading an element of another type throws
    /// InvalidCastException at the cast.
    /// </summary>
    public class groupe_CH3_vector : ArrayList
    {
        public groupe_CH3 this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (groupe_CH3)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }
    }
    #endregion

    /// <summary>
    /// Container with one list per functional group. The constructor creates every list, and
    /// effacer empties them without replacing the instances.
    /// </summary>
    public class Groupements
    {
        /// <summary>
        /// Each list property has a public setter. A list replaced with null makes effacer throw
        /// NullReferenceException when it reaches that list.
        /// </summary>
        public Fonction_chlorureacide_vector Fonction_chlorureacide_vector { get; set; }

        public Fonction_anhydride_vector Fonction_anhydride_vector { get; set; }

        public Fonction_amideHH_vector Fonction_amideHH_vector { get; set; }

        public Fonction_amideCH_vector Fonction_amideCH_vector { get; set; }

        public Fonction_amideCC_vector Fonction_amideCC_vector { get; set; }

        public Fonction_acide_vector Fonction_acide_vector { get; set; }

        public Fonction_ester_vector Fonction_ester_vector { get; set; }

        public Fonction_aldehyde_vector Fonction_aldehyde_vector { get; set; }

        public Fonction_cetone_vector Fonction_cetone_vector { get; set; }

        public Fonction_alcool1_vector Fonction_alcool1_vector { get; set; }

        public Fonction_alcool2_vector Fonction_alcool2_vector { get; set; }

        public Fonction_alcool3_vector Fonction_alcool3_vector { get; set; }

        public Fonction_ether_vector Fonction_ether_vector { get; set; }

        public Fonction_hemiacetal_vector Fonction_hemiacetal_vector { get; set; }

        public Fonction_acetal_vector Fonction_acetal_vector { get; set; }

        public Fonction_fluoro_vector Fonction_fluoro_vector { get; set; }

        public Fonction_chloro_vector Fonction_chloro_vector { get; set; }

        public Fonction_bromo_vector Fonction_bromo_vector { get; set; }

        public Fonction_iodo_vector Fonction_iodo_vector { get; set; }

        public Fonction_benzene_vector Fonction_benzene_vector { get; set; }

        public Fonction_cyclique_vector Fonction_cyclique_vector { get; set; }

        public Fonction_ethylenique_vector Fonction_ethylenique_vector { get; set; }

        public Fonction_acetylenique_vector Fonction_acetylenique_vector { get; set; }

        public Fonction_amine1_vector Fonction_amine1_vector { get; set; }

        public Fonction_amine2_vector Fonction_amine2_vector { get; set; }

        public Fonction_amine3_vector Fonction_amine3_vector { get; set; }

        public Fonction_amine4_vector Fonction_amine4_vector { get; set; }

        public Fonction_nitrile_vector Fonction_nitrile_vector { get; set; }

        public Fonction_imine_vector Fonction_imine_vector { get; set; }

        public Fonction_nitro_vector Fonction_nitro_vector { get; set; }

        /// <summary>
        /// Creates every list up front, so callers can Add to any of them without a null check.
        /// </summary>
        public Groupements()
        {
            Fonction_chlorureacide_vector = new Fonction_chlorureacide_vector();

            Fonction_anhydride_vector = new Fonction_anhydride_vector();

            Fonction_amideHH_vector = new Fonction_amideHH_vector();

            Fonction_amideCH_vector = new Fonction_amideCH_vector();

            Fonction_amideCC_vector = new Fonction_amideCC_vector();

            Fonction_acide_vector = new Fonction_acide_vector();

            Fonction_ester_vector = new Fonction_ester_vector();

            Fonction_aldehyde_vector = new Fonction_aldehyde_vector();

            Fonction_cetone_vector = new Fonction_cetone_vector();

            Fonction_alcool1_vector = new Fonction_alcool1_vector();

            Fonction_alcool2_vector = new Fonction_alcool2_vector();

            Fonction_alcool3_vector = new Fonction_alcool3_vector();

            Fonction_ether_vector = new Fonction_ether_vector();

            Fonction_hemiacetal_vector = new Fonction_hemiacetal_vector();

            Fonction_acetal_vector = new Fonction_acetal_vector();

            Fonction_fluoro_vector = new Fonction_fluoro_vector();

            Fonction_chloro_vector = new Fonction_chloro_vector();

            Fonction_bromo_vector = new Fonction_bromo_vector();

            Fonction_iodo_vector = new Fonction_iodo_vector();

            Fonction_benzene_vector = new Fonction_benzene_vector();

            Fonction_cyclique_vector = new Fonction_cyclique_vector();

            Fonction_ethylenique_vector = new Fonction_ethylenique_vector();

            Fonction_acetylenique_vector = new Fonction_acetylenique_vector();

            Fonction_amine1_vector = new Fonction_amine1_vector();

            Fonction_amine2_vector = new Fonction_amine2_vector();

            Fonction_amine3_vector = new Fonction_amine3_vector();

            Fonction_amine4_vector = new Fonction_amine4_vector();

            Fonction_nitrile_vector = new Fonction_nitrile_vector();

            Fonction_imine_vector = new Fonction_imine_vector();

            Fonction_nitro_vector = new Fonction_nitro_vector();
        }

        /// <summary>
        /// Clears each list in place, so other code holding a reference to one of these lists sees
        /// it empty afterwards.
        /// </summary>
        public void effacer()
        {
            Fonction_chlorureacide_vector.Clear();

            Fonction_anhydride_vector.Clear();

            Fonction_amideHH_vector.Clear();

            Fonction_amideCH_vector.Clear();

            Fonction_amideCC_vector.Clear();

            Fonction_acide_vector.Clear();

            Fonction_ester_vector.Clear();

            Fonction_aldehyde_vector.Clear();

            Fonction_cetone_vector.Clear();

            Fonction_alcool1_vector.Clear();

            Fonction_alcool2_vector.Clear();

            Fonction_alcool3_vector.Clear();

            Fonction_ether_vector.Clear();

            Fonction_hemiacetal_vector.Clear();

            Fonction_acetal_vector.Clear();

            Fonction_fluoro_vector.Clear();

            Fonction_chloro_vector.Clear();

            Fonction_bromo_vector.Clear();

            Fonction_iodo_vector.Clear();

            Fonction_benzene_vector.Clear();

            Fonction_cyclique_vector.Clear();

            Fonction_ethylenique_vector.Clear();

            Fonction_acetylenique_vector.Clear();

            Fonction_amine1_vector.Clear();

            Fonction_amine2_vector.Clear();

            Fonction_amine3_vector.Clear();

            Fonction_amine4_vector.Clear();

            Fonction_nitrile_vector.Clear();

            Fonction_imine_vector.Clear();

            Fonction_nitro_vector.Clear();
        }
    }

    /// <summary>
    /// One entry of a coupling table: the two hydrogen types, the number of hydrogens on the
    /// coupled side, and the coupling constant J. Only NbHcouple and J can be read back.
    /// </summary>
    public class Couplage
    {
        // Type d'hydrogène d'origine
        private int typeHorigine;
        // Type d'hydrogène qui se couple
        private int typeHcouple;
        // Nombre d'hydrogène qui se couple
        private int nbHcouple;
        // Constante de couplage
        private double j;

        /// <summary>
        /// Count of hydrogens on the partner side. TypeHVector.Couple stores the partner's count
        /// here, not the origin's.
        /// </summary>
        public int NbHcouple
        {
            get { return nbHcouple; }
            set { nbHcouple = value; }
        }
        public double J
        {
            get { return j; }
            set { j = value; }
        }

        /// <summary>
        /// Defaults of -1 types, zero hydrogens and J 0.0 are what CouplageMatrix holds for any
        /// pair never passed to Couple. So getJ on such a pair returns 0.0 instead of failing.
        /// </summary>
        public Couplage()
        {
            typeHorigine = -1;
            typeHcouple = -1;
            nbHcouple = 0;
            j = 0.0;
        }

        /// <summary>
        /// Stores the values as given, without checking; the parameter j shadows the field, hence
        /// this.j.
        /// </summary>
        public Couplage(int typeHOrgn, int typeH, int nbH, double j)
        {
            typeHorigine = typeHOrgn;
            typeHcouple = typeH;
            nbHcouple = nbH;
            this.j = j;
        }
    }

    /// <summary>
    /// Square table of Couplage indexed by [origin type, coupled type]. The table itself is not
    /// symmetric; TypeHVector.Couple writes both directions.
    /// </summary>
    public class CouplageMatrix
    {
        private Couplage[,] couplages;
        private int dim;

        public int Dim
        {
            get { return dim; }
        }

        /// <summary>
        /// Fills every cell with its own default Couplage, so no cell is null. With n = 0 the table
        /// is empty and every index throws.
        /// </summary>
        public CouplageMatrix(int n)
        {
            dim = n;
            couplages = new Couplage[n, n];
            for (int d = 0; d < n; d++)
                for (int i = 0; i < n; i++)
                    couplages[d, i] = new Couplage();
        }

        /// <summary>
        /// Both indices must lie in 0 to dim − 1, otherwise IndexOutOfRangeException. Assigning
        /// null is allowed and would make the get/set helpers below throw NullReferenceException.
        /// </summary>
        public Couplage this[int hA, int hB]
        {
            get
            {
                if (hA < 0 || hA >= dim || hB < 0 || hB >= dim)
                    throw new IndexOutOfRangeException();
                return couplages[hA, hB];
            }
            set
            {
                if (hA < 0 || hA >= dim || hB < 0 || hB >= dim)
                    throw new IndexOutOfRangeException();
                couplages[hA, hB] = value;
            }
        }

        /// <summary>
        /// Replaces the cell with a new Couplage rather than editing the old one, so a reference
        /// taken earlier from the indexer keeps the old values.
        /// </summary>
        public void Couple(int hOrgn, int hCouple, int nbHCouple, double J)
        {
            Couplage CP = new Couplage(hOrgn, hCouple, nbHCouple, J);
            this[hOrgn, hCouple] = CP;
        }

        public int getNbHCouple(int hOrgn, int hCouple)
        {
            return this[hOrgn, hCouple].NbHcouple;
        }

        /// <summary>
        /// Edits the Couplage already in the cell, so anyone holding that object sees the change,
        /// unlike Couple.
        /// </summary>
        public void setNbHCouple(int hOrgn, int hCouple, int nbH)
        {
            this[hOrgn, hCouple].NbHcouple = nbH;
        }

        public double getJ(int hOrgn, int hCouple)
        {
            return this[hOrgn, hCouple].J;
        }

        public void setJ(int hOrgn, int hCouple, double j)
        {
            this[hOrgn, hCouple].J = j;
        }


    }

    /// <summary>
    /// One group of equivalent hydrogens with a shared delta. ModeleurRMN puts one entry in
    /// hIDVector per hydrogen of the massif, each equal to the massif index.
    /// </summary>
    public class TypeH
    {
        // ID des Ha correspondant au type
        public List<int> hIDVector;

        // ID des Ha du squelette de l'atome voisin concerné

        public List<int> autreAtomeID;

        // Delta des Ha correspondant au type
        public double delta;

        // AtomID
        public int atomeID;

        // atomeZ
        public int atomeZ;

        // Complexite
        public int complexite;

        public int MorganNumberTotal { get; set; }
        public List<int> MorganNumberPlusIDCList { get; set; }

        /// <summary>
        /// Lists start empty, not null, so callers can Add directly. atomeID and atomeZ start at
        /// −1, and delta and complexite start at zero.
        /// </summary>
        public TypeH()
        {
            hIDVector = new List<int>();
            autreAtomeID = new List<int>();
            atomeID = -1;
            atomeZ = -1;
            delta = 0.0;
            complexite = 0;
            MorganNumberPlusIDCList = new List<int>();
            MorganNumberTotal = 0;

        }
    }

    /// <summary>
    /// List of TypeH entries that also owns the coupling table between them. Couplages is null
    /// until InitialiseCouplage is called.
    /// </summary>
    public class TypeHVector : ArrayList
    {
        private CouplageMatrix couplages;

        public CouplageMatrix Couplages
        {
            get { return couplages; }
            set { couplages = value; }
        }

        /// <summary>
        /// With no matrix, Couple does nothing and getJ returns 0.0, so InitialiseCouplage must run
        /// before couplings are added.
        /// </summary>
        public TypeHVector()
        {
            couplages = null;
        }

        public TypeH this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                return (TypeH)base[index];
            }
            set
            {
                if (index < 0 || index >= this.Count)
                    throw new IndexOutOfRangeException();
                base[index] = value;
            }
        }

        // Initialise la matrice de couplage en fonction du nombre de TypeH
        public void InitialiseCouplage(int n)
        {
            // Replaces any previous matrix, so couplings added before this call are lost. n should
            // match the number of TypeH entries that will be coupled.
            couplages = new CouplageMatrix(n);
        }

        /// <summary>
        /// Stores the coupling in both directions. Each cell records the other side's hydrogen
        /// count, so [hA,hB] holds nbHB and [hB,hA] holds nbHA. Example: hA=0 with 1 H and hB=1
        /// with 2 H at J 6 gives [0,1] = (2 H, 6) and [1,0] = (1 H, 6).
        /// </summary>
        public void Couple(int hA, int nbHA, int hB, int nbHB, double J)
        {
            if (couplages == null) return;
            // Indices outside the matrix throw IndexOutOfRangeException from the CouplageMatrix
            // indexer; only a missing matrix is skipped quietly.
            couplages.Couple(hA, hB, nbHB, J);
            couplages.Couple(hB, hA, nbHA, J);
        }

        /// <summary>
        /// Returns 0.0 both when no matrix exists and when the pair was never coupled.
        /// </summary>
        public double getJ(int hA, int hB)
        {
            if (couplages == null) return 0.0;
            return couplages.getJ(hA, hB);
        }

        /// <summary>
        /// Finds the first TypeH whose hIDVector contains hID and returns its index, or −1.
        /// selArray is cleared first and then receives every id of that TypeH. When nothing
        /// matches, selArray is left empty.
        /// </summary>
        public int GetSelectMassif(int hID, ref List<int> selArray)
        {
            int resultat = -1;
            selArray.Clear();
            // The resultat < 0 condition stops the outer loop at the first matching TypeH, so
            // later types holding the same id are never searched.
            for (int vecH = 0; vecH < this.Count && resultat < 0; vecH++)
            {
                TypeH typeH = this[vecH];
                for (int hID_i = 0; hID_i < typeH.hIDVector.Count; hID_i++)
                    if (typeH.hIDVector[hID_i] == hID)
                    {
                        resultat = vecH;
                        foreach (int hID_j in typeH.hIDVector)
                            selArray.Add(hID_j);
                    }
            }
            return resultat;
        }
    }

    /// <summary>
    /// A multiplet: its list elements are Pic objects made by CalculMassif. The fields hold the
    /// centre delta, the hydrogen count used as total weight, and parallel lists of neighbour
    /// counts and J values.
    /// </summary>
    public class Massif : ArrayList
    {
        private List<int> hIDArray;
        private List<int> nbHCoupleArray;
        private List<double> jCoupleArray;

        /// <summary>
        /// NbH is a double because it is used as the starting weight that CalculMassif splits
        /// across lines.
        /// </summary>
        public double NbH { get; set; }
        public double Delta { get; set; }
        public bool HEchangeable { get; set; }

        public List<int> HIdArray { get { return hIDArray; } set { hIDArray = value; } }

        public List<int> NbHCoupleArray { get { return nbHCoupleArray; } set { nbHCoupleArray = value; } }

        public List<double> JCoupleArray { get { return jCoupleArray; } set { jCoupleArray = value; } }

        public Massif()
            : this(0.0, 0.0, new List<int>(), new List<int>(), new List<double>(), false)
        { }

        /// <summary>
        /// Copies the scalar values but passes the same List instances, so the new Massif shares
        /// its id, count and J lists with the source. Any Pic items already in the source are not
        /// copied.
        /// </summary>
        public Massif(Massif massif)
            : this(massif.NbH, massif.Delta, massif.hIDArray, massif.nbHCoupleArray, massif.jCoupleArray, massif.HEchangeable)
        { }

        /// <summary>
        /// Keeps the given lists by reference. nbHCoupleArray and jCoupleArray must have matching
        /// lengths, because CalculMassif reads jCoupleArray at every index of nbHCoupleArray.
        /// </summary>
        public Massif(double nbH, double delta, List<int> hIDArray, List<int> nbHCoupleArray, List<double> jCoupleArray, bool hAcide = false)
        {
            NbH = nbH;
            Delta = delta;
            this.hIDArray = hIDArray;
            this.nbHCoupleArray = nbHCoupleArray;
            this.jCoupleArray = jCoupleArray;
            this.HEchangeable = hAcide;

        }

        /// <summary>
        /// Splits the central line once per coupling. Each step turns every current line into n + 1
        /// lines spaced J apart and centred on it, with binomial weights. Results are appended as
        /// Pic items without clearing the list first, so a second call adds a duplicate set.
        /// </summary>
        public void CalculMassif(double frequence)
        {

            List<double> liste = new List<double>();
            List<double> listeW = new List<double>();
            List<double> oldList = new List<double>();
            List<double> oldListW = new List<double>();

            // Valeurs de départ
            liste.Add(Delta);
            // The single starting line at Delta carries the full weight NbH, and later splits
            // share it out without changing the total.
            listeW.Add(NbH);

            // Each pass snapshots the current lines into oldList/oldListW and rebuilds
            // liste/listeW from them, so the splittings compound. A doublet split again gives a
            // doublet of doublets.
            for (int index = 0; index < nbHCoupleArray.Count; index++)
            {
                oldList.Clear();
                oldListW.Clear();

                foreach (double d in liste)
                    oldList.Add(d);
                foreach (double d in listeW)
                    oldListW.Add(d);

                liste.Clear();
                listeW.Clear();

                // Divides J by frequence to put the spacing on the same scale as Delta. Example: J
                // 7 with frequence 100 gives 0.07.
                double J = jCoupleArray[index] / frequence;
                int n = nbHCoupleArray[index];

                // Dénominateur
                double dC = 0.0;
                // Sums the coefficients of row n + 1, which is 2^n within the table of C. For n =
                // 2 that is 1 + 2 + 1 = 4, so the weights of one split add up to the parent
                // weight.
                for (int i = 0; i <= n; i++)
                    dC += C(i + 1, n + 1);

                // Traite chaque pic
                for (int index1 = 0; index1 < oldList.Count; index1++)
                {
                    // The first line sits n·J/2 below the parent so the n + 1 lines are symmetric
                    // around it. Example: parent 2.0, n = 2, J 0.07 gives 1.93, 2.00 and 2.07 with
                    // weights NbH × 1/4, 2/4 and 1/4.
                    double caD = oldList[index1] - J * n / 2.0;
                    for (int i = 0; i <= n; i++)
                    {
                        double d = caD + i * J;
                        double w = oldListW[index1] * C(i + 1, n + 1) / dC;
                        // When MathUtil.FindInListe returns an index for this delta within 0.001,
                        // the weight is added to that line instead of creating a new one. Lines
                        // from different parents that coincide thus merge, as in a triplet from
                        // two equal couplings.
                        int iPic = MathUtil.FindInListe(liste, d, 0.001);
                        if (iPic >= 0)
                            listeW[iPic] += w;
                        else
                        {
                            liste.Add(d);
                            listeW.Add(w);
                        }
                    }
                }
            }

            // Conversion
            for (int i = 0; i < liste.Count; i++)
                this.Add(new Pic(listeW[i], liste[i]));
        }

        /// <summary>
        /// Uses a default deltappm of 0.01.
        /// </summary>
        public double GetIntensite(double delta, PIC typePic, double coeffD2O)
        {
            return GetIntensite(delta, typePic, 0.01, coeffD2O);
        }

        /// <summary>
        /// Sums the intensity of every Pic at the given delta; an empty Massif gives 0.0.
        /// Exchangeable hydrogens are scaled by (1 − coeffD2O), so coeffD2O 1 removes them and 0
        /// leaves them whole.
        /// </summary>
        public double GetIntensite(double delta, PIC typePic, double deltappm, double coeffD2O)
        {
            double d = 0.0;
            for (int index = 0; index < Count; index++)
            {
                double d1 = ((Pic)this[index]).GetIntensite(delta, typePic, deltappm, HEchangeable);
                // HEchangeable is also passed into each Pic, and the D2O factor is applied here on
                // top of what the Pic returns.
                if (HEchangeable) d1 *= (1 - coeffD2O);
                d += d1;
            }
            return d;
        }

        //Determine le max de Pic dans Massif pour le PIC donné (à courbe donnée).
        /// <returns>point x,y</returns>
        public Point max(PIC pic, double coeffD2O)
        {
            // Starts from the value at Delta, so the centre wins unless a sampled point is
            // strictly higher.
            double d0 = GetIntensite(Delta, pic, coeffD2O);
            Point p = new Point(Delta, d0);
            // Samples Delta − 1.0 to Delta + 1.0 in steps of 0.01, about 201 points. The step is
            // added repeatedly, so sample positions drift slightly by floating-point rounding, and
            // a maximum between samples is not found exactly.
            for (double d = Delta - 1.0; d <= (Delta + 1.0); d += 0.01)
            {
                double d1 = GetIntensite(d, pic, coeffD2O);
                // Strict comparison keeps the first of equal maxima, scanning upward from Delta −
                // 1.0 after the centre.
                if (d1 > d0)
                {
                    d0 = d1;
                    p = new Point(d, d1);
                }
            }
            return p;
        }

        // Calcul des coeffs binomiaux
        private int C(int i, int n)
        {
            int r = 1;
            // C(i, n) is the i-th entry (1-based) of the row with n entries, i.e. binomial(n − 1,
            // i − 1). Example: C(3, 5) = 6. Any i or n not listed returns 1. So n = 1 or 2 gives
            // 1, and for n above 7, beyond six neighbours, every weight is 1.
            switch (n)
            {
                case 3: if (i == 2) r = 2; break;
                case 4: if (i == 2 || i == 3) r = 3; break;
                case 5: if (i == 2 || i == 4) r = 4; else if (i == 3) r = 6; break;
                case 6: if (i == 2 || i == 5) r = 5; else if (i == 3 || i == 4) r = 10; break;
                case 7: if (i == 2 || i == 6) r = 6; else if (i == 3 || i == 5) r = 15; else if (i == 4) r = 20; break;
            }
            return r;
        }

    }

    /// <summary>
    /// Turns a description of a spectrum as massifs into a TypeHVector. It holds the massif count,
    /// each massif's delta and hydrogen count, and a massif-by-massif coupling matrix. Every
    /// constructor sets these fields first, then creates TypeHVector and calls typeProtons before
    /// couplings, which both read them.
    /// </summary>
    public class ModeleurRMN
    {
        // Nb de massifs
        private int nbH;
        // deltaInMassif
        private double[] delta;
        // NHInMassif
        private int[] nH;
        // Couplages
        private Double[,] cpl;

        public TypeHVector TypeHVector { get; set; }

        // Spectre par défaut
        public ModeleurRMN()
        {
            // Three massifs of 1, 2 and 2 hydrogens at 2.0, 3.0 and 5.0. Massif 1 couples to
            // massif 0 with J 6 and to massif 2 with J 10; massifs 0 and 2 are not coupled.
            nbH = 3;
            delta = new double[] { 2.0, 3.0, 5.0 };
            nH = new int[] { 1, 2, 2 };
            cpl = new double[,] { { 0.0, 6.0, 0.0 }, { 6.0, 0.0, 10.0 }, { 0.0, 10.0, 0.0 } };
            TypeHVector = new TypeHVector();
            typeProtons();
            couplages();
        }

        public ModeleurRMN(int nbMassif, int[] nHInMassif, double[] deltaInMassif, double[,] matriceCouplage)
        {
            nbH = nbMassif;
            nH = new int[nbH];
            delta = new double[nbH];
            cpl = new double[nbH, nbH];
            // Copies the first nbMassif entries, so the caller may reuse its arrays afterwards.
            // The arrays must hold at least nbMassif entries and the matrix at least nbMassif ×
            // nbMassif, or IndexOutOfRangeException is thrown.
            for (int index = 0; index < nbH; index++)
            {
                nH[index] = nHInMassif[index];
                delta[index] = deltaInMassif[index];
                for (int index1 = 0; index1 < nbH; index1++)
                    cpl[index, index1] = matriceCouplage[index, index1];
            }
            TypeHVector = new TypeHVector();
            typeProtons();
            couplages();
        }

        // Spectre tabulé
        public ModeleurRMN(TabulatedRMNSpectrum table)
        {
            // Reads the same values from a TabulatedRMNSpectrum, whose Couplages is one flat list.
            nbH = table.NbMassif;
            nH = new int[nbH];
            delta = new double[nbH];
            cpl = new double[nbH, nbH];
            // The flat couplings are read row by row at index·nbH + index1. With 3 massifs, row 1
            // column 2 is entry 5.
            for (int index = 0; index < nbH; index++)
            {
                nH[index] = table.NbHInMassif[index];
                delta[index] = table.DeltaInMassif[index];
                for (int index1 = 0; index1 < nbH; index1++)
                    cpl[index, index1] = table.Couplages[index * nbH + index1];
            }
            TypeHVector = new TypeHVector();
            typeProtons();
            couplages();
        }

        // Spectre d'un benzène monosubstitué
        public ModeleurRMN(double d, int nbB, double JAB)
        {
            // Two massifs: one hydrogen at d and nbB hydrogens at the fixed delta 100.0, coupled
            // with JAB.
            nbH = 2;
            delta = new double[] { d, 100.0 };
            nH = new int[] { 1, nbB };
            cpl = new double[,] { { 0.0, JAB }, { JAB, 0.0 } };
            TypeHVector = new TypeHVector();
            typeProtons();
            couplages();
        }

        // Spectre d'un benzène disubstitué
        public ModeleurRMN(double d, int nbM, double JAM, int nbX, double JAX)
        {
            // Three massifs: one hydrogen at d, nbM at the fixed delta 100.0 and nbX at 110.0. The
            // first is coupled to each of the others, with JAM and JAX, and those two are not
            // coupled to each other.
            nbH = 3;
            delta = new double[] { d, 100.0, 110.0 };
            nH = new int[] { 1, nbM, nbX };
            cpl = new double[,] { { 0.0, JAM, JAX }, { JAM, 0.0, 0.0 }, { JAX, 0.0, 0.0 } };
            TypeHVector = new TypeHVector();
            typeProtons();
            couplages();
        }

        // TypeH
        protected void typeProtons()
        {
            // Creates one TypeH per massif in massif order, so TypeH index equals massif index,
            // which couplages relies on.
            for (int vecH = 0; vecH < nbH; vecH++)
            {
                TypeH typeH = new TypeH();
                typeH.delta = delta[vecH];
                // Adds the massif index once per hydrogen. With nH {1, 2, 2} the id lists are [0],
                // [1, 1] and [2, 2], so GetSelectMassif(1) returns type 1 with two ids.
                for (int vecH1 = 0; vecH1 < nH[vecH]; vecH1++)
                    typeH.hIDVector.Add(vecH);
                TypeHVector.Add(typeH);
            }
        }

        // Couplage
        protected void couplages()
        {
            // Must precede the Couple calls; without the matrix, TypeHVector.Couple skips every
            // coupling quietly.
            TypeHVector.InitialiseCouplage(nbH);
            // Reads only the upper triangle, index1 > index, and TypeHVector.Couple writes both
            // directions. Values below the diagonal are ignored, and zero or negative values add
            // no coupling.
            for (int index = 0; index < nbH; index++)
                for (int index1 = index + 1; index1 < nbH; index1++)
                    if (cpl[index, index1] > 0.0)
                    {
                        // Passes both hydrogen counts so each direction records the other side's
                        // count. In the default spectrum, cell [0,1] gets 2 hydrogens and cell
                        // [1,0] gets 1, both with J 6.
                        TypeHVector.Couple(index, nH[index], index1, nH[index1], cpl[index, index1]);
                    }
        }
    }
}
