/*
 * Molecule list used by the editor and by undo snapshots. It is a list of TelbeTra objects with a
 * checked, appending indexer, plus a separate count Nmol that append_mol and delete_mol change
 * together with the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvroZa;

namespace TelriTia
{
    public class TelbeTraArray : List<TelbeTra>
    {
        public TelbeTraArray(): base() {}

        public new TelbeTra this[int i]
        {
            get
            {
                if (i >= 0 && i < this.Count) { return base[i]; }
                throw new IndexOutOfRangeException("Indice hors limites");
            }
            set
            {
                if (i >= 0 && i < this.Count) { base[i] = value; }
                else { this.Add(value); }
            }
        }
    }
    
    public class TelbeTraList : TelbeTraArray
    {
        protected int Nmol;
        public int _Nmol { set { Nmol = value; } get { return Nmol; } }
        
        // constructeur
        public TelbeTraList() { Effacer(); }
        
        // pour Undo/Redo
        public TelbeTraList(TelbeTraList other)
        {
            // Each molecule is rebuilt through the TelbeTra constructor, so the new list holds new
            // TelbeTra objects rather than the ones in other.
            Effacer();
            for (int i = 0; i < other.Count ; i++)
                Add(new TelbeTra(other[i]));
            Nmol = other.Nmol;
        }
        
        public void Effacer()
        {
            Clear();
            Nmol = 0;
        }
        
        public void delete_mol(int n_mol)
        {
            // An out-of-range index changes neither the list nor Nmol.
            if (n_mol >= 0 && n_mol < Count)
            {
                RemoveAt(n_mol);
                Nmol--;
            }
        }
        
        public void append_mol(TelbeTra mol)
        {
            Nmol ++;
            Add(mol);
        }

        public void reset_mol_list()
        {
            // Calls destroy_mol on the first Nmol molecules but leaves them in the list and leaves
            // Nmol unchanged; if Nmol exceeds Count, the checked indexer throws.
            for (int i = 0; i < Nmol; i++) { this[i].destroy_mol(); }
        }
    }
}
