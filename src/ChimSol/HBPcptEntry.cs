/*
 * Holds one precipitate record read from the database: the IDx key, ligand, metal, precipitate
 * formula and pKs, filled by HBDB.RecupereHBPcptEntry.
 */
using System.Collections.Concurrent;
using JalteNex;
using CalcEngine;


using System.Data.SqlClient;

namespace ChimSol
{
    public class HBPcptEntry
    {
        public int IDx { get; set; }
        public string Ligand { get; set; }    // Formule du ligand
        public string Metal { get; set; }     // Métal    
        public string Formule { get; set; }   // Formule du précipité HB
        public double PKs { get; set; }       // pKs
        #region Constructeurs
        public HBPcptEntry() : base()
        {
            // An IDx of -1 marks an entry that was not loaded from a row.
            IDx = -1;
            Ligand = "";
            Metal = "";
            Formule = "";
            PKs = 0;
        }
        public HBPcptEntry(int idx, string ligand, string metal, string formule, double pks) : base()
        {
            IDx = idx;
            Ligand = ligand;
            Metal = metal;
            Formule = formule;
            PKs = pks;
        }
        /// <summary>
        /// Copies all five fields. Strings are immutable, so the copy is independent of other.
        /// </summary>
        public HBPcptEntry(HBPcptEntry other)
        {
            IDx = other.IDx;
            Ligand = other.Ligand;
            Metal = other.Metal;
            Formule = other.Formule;
            PKs = other.PKs;
        }
        #endregion
    }
}
