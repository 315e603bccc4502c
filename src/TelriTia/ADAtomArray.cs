/*
 * A list of atoms whose int indexer throws IndexOutOfRangeException on an out-of-range read but
 * appends on an out-of-range write.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace TelriTia
{
    // Classe permettant de définir des tableaux d'atomes
    public class ADAtomArray:List<ADAtom>
    {
        public ADAtomArray():base()
        {
        }

        /// <summary>
        /// This indexer hides the base one, so only calls through an ADAtomArray-typed reference
        /// reach it.
        /// </summary>
        public ADAtom this[Int32 i]
        {
            get
            {
                if ( i >= 0 && i < this.Count )
                    return base[i];
                else
                    throw new IndexOutOfRangeException("indice hors limite");
            }
            set
            {
                if( i >= 0 && i < this.Count )
                    base[i]=value;
                else
                    Add(value);
            }
        }
    }
}
