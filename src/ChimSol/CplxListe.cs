/*
 * Keeps the list of Cplx records and answers lookups by cation and ligand ID, counts of entries
 * with precipitate or complexation constants, and reads of those constants by position. Lookups
 * rebuild the ID with ChimSolUtil.CalculCplxID and scan the whole list. GetCplxByID hands out a
 * copy, so editing it does not change the stored entry. The GetIndexOf methods turn the n-th
 * precipitate or complex into a list position, which can then be passed to GetConstantePcpt or
 * GetConstanteCplx.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using JalteNex;
using CalcEngine;


using System.Data.SqlClient;

namespace ChimSol
{
    public class CplxListe : List<Cplx>
    {
        // --------------- Constructeurs ------------------
        public CplxListe() : base()
        {
        }
        /// <summary>
        /// Deep copy: each entry is duplicated with the Cplx copy constructor.
        /// </summary>
        public CplxListe(CplxListe other) : base()
        {
            foreach (Cplx item in other)
            {
                this.Add(new Cplx(item));
            }
        }
        // ----------- Liste des données de complexation  ----
        public int ExisteDataWithID(string cationID, string anionID, bool cationFirst)
        {
            int result = -1;
            string cplxID = ChimSolUtil.CalculCplxID(cationID, anionID);
            string cplxPermID = cationFirst ? cplxID : ChimSolUtil.CalculCplxID(anionID, cationID);
            int index = 0;
            foreach (Cplx item in this)
            {
                if ((item.CplxID == cplxID) || (item.CplxID == cplxPermID))
                {
                    result = index;
                }
                index++;
            }
            return result;
        }
        /// <summary>
        /// Returns a copy, or null when no entry matches.
        /// </summary>
        public Cplx GetCplxByID(string cationID, string anionID, bool cationFirst)
        {
            int index = ExisteDataWithID(cationID, anionID, cationFirst);
            if (index < 0) return null;
            return new Cplx(this[index]);
        }
        /// <summary>
        /// The two counts use AvecPcpt and AvecCplx (strictly positive constants), while
        /// GetIndexOfPcpt and GetIndexOfCplx use IsPcpt and IsCplx (non-zero), so negative
        /// constants affect the counts and the positions differently.
        /// </summary>
        public int NbConstantesPcpt
        {
            get
            {
                int result = 0;
                foreach (Cplx item in this)
                {
                    if (item.AvecPcpt) result++;
                }
                return result;
            }
        }
        public int NbConstantesCplx
        {
            get
            {
                int result = 0;
                foreach (Cplx item in this)
                {
                    if (item.AvecCplx) result++;
                }
                return result;
            }
        }
        /// <summary>
        /// An index out of range yields an empty formula, zero pKs and a false flag rather than an
        /// exception.
        /// </summary>
        public void GetConstantePcpt(int index, out string formulePcpt, out double pKs, out bool autoPcpt)
        {
            formulePcpt = "";
            pKs = 0;
            autoPcpt = false;
            if ((index >= 0) && (index < this.Count))
            {
                Cplx cplx = this[index];
                cplx.GetConstantePcpt(out formulePcpt, out pKs, out autoPcpt);
            }
        }
        public void GetConstanteCplx(int index, out string formuleCplx, out double logBeta1, out double logBeta2, out double logBeta3, out double logBeta4, out double logBeta5, out double logBeta6,
            out bool autoCplx1, out bool autoCplx2, out bool autoCplx3, out bool autoCplx4, out bool autoCplx5, out bool autoCplx6)
        {
            formuleCplx = "";
            logBeta1 = logBeta2 = logBeta3 = logBeta4 = logBeta5 = logBeta6 = 0;
            autoCplx1 = autoCplx2 = autoCplx3 = autoCplx4 = autoCplx5 = autoCplx6 = false;
            if ((index >= 0) && (index < this.Count))
            {
                Cplx cplx = this[index];
                cplx.GetConstanteCplx(out formuleCplx, out logBeta1, out logBeta2, out logBeta3, out logBeta4, out logBeta5, out logBeta6, out autoCplx1, out autoCplx2, out autoCplx3, out autoCplx4, out autoCplx5, out autoCplx6);
            }
        }
        /// <summary>
        /// numItem is zero-based. The counter starts at -1 and rises at each entry whose IsPcpt is
        /// true, and the loop stops at the first k where it equals numItem. Example: with
        /// precipitates at positions 1 and 4, numItem 1 returns 4; asking beyond the last one
        /// returns -1.
        /// </summary>
        public int GetIndexOfPcpt(int numItem)
        {
            int nbOccurences = -1;
            int indexOccurence = -1;
            int k = 0;
            while ((indexOccurence < 0) && (k < this.Count))
            {
                if (this[k].IsPcpt())
                {
                    nbOccurences++;
                }
                if (nbOccurences == numItem)
                {
                    indexOccurence = k;
                }
                k++;
            }
            return indexOccurence;
        }
        /// <summary>
        /// Same search, counting entries whose IsCplx is true.
        /// </summary>
        public int GetIndexOfCplx(int numItem)
        {
            int nbOccurences = -1;
            int indexOccurence = -1;
            int k = 0;
            while ((indexOccurence < 0) && (k < this.Count))
            {
                if (this[k].IsCplx())
                {
                    nbOccurences++;
                }
                if (nbOccurences == numItem)
                {
                    indexOccurence = k;
                }
                k++;
            }
            return indexOccurence;
        }
    }
}
