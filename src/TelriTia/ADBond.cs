/*
 * Describes a bond as two atom numbers, an order and a BOND_POS placement.
 */
using System;


namespace TelriTia
{
    // Classe permettant de repérer les liaisons de la molécule
    public class ADBond
    {
        private Int32 a1;
        private Int32 a2;
        private Int32 order;
        private BOND_POS pos;

        public Int32 _a1
        {
            get { return a1; }
            set { a1 = value; }
        }

        public Int32 _a2
        {
            get { return a2; }
            set { a2 = value; }
        }

        public Int32 _order
        {
            get { return order; }
            set { order = value; }
        }

        public BOND_POS _pos
        {
            get { return pos; }
            set { pos = value; }
        }

        /// <summary>
        /// Effacer zeroes both atom numbers and the order and sets the placement to PLAN.
        /// </summary>
        public ADBond()
        {
            Effacer();
        }

        /// <summary>
        /// other must be non-null; all four fields are copied.
        /// </summary>
        public ADBond(ADBond other)
        {
            a1 = other.a1;
            a2 = other.a2;
            order = other.order;
            pos = other.pos;
        }
        public void Effacer()
        {
            a1 = a2 = order = 0;
            pos = BOND_POS.PLAN;
        }

        /// <summary>
        /// Returns true for every bond, whatever its atoms or current order; CanBeTriple does the
        /// same.
        /// </summary>
        public bool CanBeDouble()
        {
            return true;
        }

        public bool CanBeTriple()
        {
            return true;  
        }
    }
}
