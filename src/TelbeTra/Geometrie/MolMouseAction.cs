/*
 * Bundles a MOUSEACTION, an IndiceGraphique and a MODE_MOL under an identifier that is fixed once
 * the object is constructed.
 */
using System;
namespace TelbeTra.Geometrie
{
    public class MolMouseAction
    {
        public MOUSEACTION Action
        {
            get;
            set;
        }
        public int IndiceGraphique
        {
            get;
            set;
        }
        public MODE_MOL ModeMol
        {
            get;
            set;
        }
        /// <summary>
        /// Only the constructor assigns this, while the other three properties stay writable by any
        /// caller.
        /// </summary>
        public string Identificateur
        {
            get;
            private set;
        }
        public MolMouseAction(string identificateur)
        {
            Identificateur = identificateur;
        }
    }
}
