/*
 * A list of bonds whose int indexer throws IndexOutOfRangeException on an out-of-range read but
 * appends on an out-of-range write.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace TelriTia
{
    // Classe permettant de définir des tableaux de liaisons
    public class ADBondArray:List<ADBond>
    {
        public ADBondArray():base()
        {
        }

        /// <summary>
        /// This indexer hides the base one, so it only runs through an ADBondArray-typed reference.
        /// </summary>
        public ADBond this[Int32 i]
        {
            get
            {
                if (i >= 0 && i < this.Count)
                    return base[i];
                else
                    throw new IndexOutOfRangeException("indice hors limite");
            }
            set
            {
                if (i >= 0 && i < this.Count)
                    base[i] = value;
                else
                    Add(value);
            }
        }


    }//Fin de la classe ADBondArray
}
