/*
 * Wraps ArrayList in thin subclasses whose only addition is an indexer returning a specific
 * element type, so callers read items without casting. Every collection here follows the same
 * pattern: a bounds check that throws IndexOutOfRangeException, then a cast on read or a plain
 * store on write. Items are still added through the inherited untyped Add, so the element type is
 * enforced only when an item is read back through the typed indexer. groupe_CH3 is the one
 * exception: it holds five public integer fields and has no behavior.
 */
using System;
using System.Collections;

namespace Spectrosopie
{
    /// <summary>
    /// Collection of FONCTION items. The empty constructor leaves an empty list, and items are
    /// appended with the inherited Add.
    /// </summary>
    public class FonctionVector : ArrayList
    {

        public FonctionVector()
        {
        }
        /// <summary>
        /// This indexer hides ArrayList's object indexer rather than overriding it. Code holding
        /// the instance as an ArrayList or IList reaches the untyped base indexer instead and gets
        /// no cast.
        /// </summary>
        public FONCTION this[int index]
        {
            get
            {
                // The check raises IndexOutOfRangeException before ArrayList's own
                // ArgumentOutOfRangeException can be thrown. Index equal to Count is rejected as
                // well.
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                // The cast runs on every read, so an element of another type stored through
                // Add(object) makes this throw InvalidCastException.
                return (FONCTION)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                // Only replaces an existing slot. Because of the check above, the setter can never
                // grow the list, so new items need Add.
                base[index] = value;
            }
        }
    }

    /// <summary>
    /// Same checked, casting indexer as FonctionVector, typed for IN_CYCLE elements.
    /// </summary>
    public class FlagCycleVector : ArrayList
    {

        public FlagCycleVector()
        {
        }
        public IN_CYCLE this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (IN_CYCLE)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }

    /// <summary>
    /// Same pattern again, typed for IN_MULTIBOND elements.
    /// </summary>
    public class FlagInMultiBondVector : ArrayList
    {

        public FlagInMultiBondVector()
        {
        }
        public IN_MULTIBOND this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (IN_MULTIBOND)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }

    /// <summary>
    /// Plain data holder with five public integer fields and no methods; nothing in it checks or
    /// links the values.
    /// </summary>
    public class groupe_CH3
    {
        public groupe_CH3()
        {

        }
        /// <summary>
        /// All five fields start at 0, because the constructor assigns nothing.
        /// </summary>
        public int id_C;
        public int id_H1;
        public int id_H2;
        public int id_H3;
        public int id_C1;
    }

    /// <summary>
    /// Same checked, casting indexer, typed for Fonction_chlorureacide. The vectors from here to
    /// the end differ only in element type.
    /// </summary>
    public class Fonction_chlorureacide_vector : ArrayList
    {

        public Fonction_chlorureacide_vector()
        {
        }
        public Fonction_chlorureacide this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_chlorureacide)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of Fonction_anhydride items, with the same bounds check and cast on read.
    /// </summary>
    public class Fonction_anhydride_vector : ArrayList
    {

        public Fonction_anhydride_vector()
        {
        }
        public Fonction_anhydride this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_anhydride)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of Fonction_amideHH items, same pattern.
    /// </summary>
    public class Fonction_amideHH_vector : ArrayList
    {

        public Fonction_amideHH_vector()
        {
        }
        public Fonction_amideHH this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_amideHH)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of Fonction_amideCH items, same pattern.
    /// </summary>
    public class Fonction_amideCH_vector : ArrayList
    {

        public Fonction_amideCH_vector()
        {
        }
        public Fonction_amideCH this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_amideCH)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of Fonction_amideCC items, same pattern.
    /// </summary>
    public class Fonction_amideCC_vector : ArrayList
    {

        public Fonction_amideCC_vector()
        {
        }
        public Fonction_amideCC this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_amideCC)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of Fonction_acide items, same pattern.
    /// </summary>
    public class Fonction_acide_vector : ArrayList
    {

        public Fonction_acide_vector()
        {
        }
        public Fonction_acide this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_acide)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of Fonction_ester items, same pattern.
    /// </summary>
    public class Fonction_ester_vector : ArrayList
    {

        public Fonction_ester_vector()
        {
        }
        public Fonction_ester this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_ester)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of Fonction_aldehyde items, same pattern.
    /// </summary>
    public class Fonction_aldehyde_vector : ArrayList
    {

        public Fonction_aldehyde_vector()
        {
        }
        public Fonction_aldehyde this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_aldehyde)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
    /// <summary>
    /// Typed list of Fonction_cetone items, same pattern.
    /// </summary>
    public class Fonction_cetone_vector : ArrayList
    {

        public Fonction_cetone_vector()
        {
        }
        public Fonction_cetone this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_cetone)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }

    /// <summary>
    /// Typed list of Fonction_alcool1 items, same pattern.
    /// </summary>
    public class Fonction_alcool1_vector : ArrayList
    {

        public Fonction_alcool1_vector()
        {
        }
        public Fonction_alcool1 this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return (Fonction_alcool1)base[index];
            }
            set
            {
                if (index < 0 || index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }
                base[index] = value;
            }
        }
    }
}
