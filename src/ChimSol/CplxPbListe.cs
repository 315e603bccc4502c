/*
 * Wraps a list of CplxPb and gives index-based get and set for each of their fields, so callers
 * can address complexes by position without touching the items. Every accessor checks the index
 * first. Getters return a neutral value and setters do nothing when the index is out of range, so
 * a bad index never throws here. The copy constructor makes an independent copy of each entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using JalteNex;
using CalcEngine;


using System.Data;
using System.Data.SqlClient;

namespace ChimSol
{
    public class CplxPbListe : List<CplxPb>
    {
        // ------------------ Constructeurs -----------------
        public CplxPbListe() : base()
        {
        }
        /// <summary>
        /// Each CplxPb is copied, so changing concentrations in the copy leaves the source list
        /// unchanged.
        /// </summary>
        public CplxPbListe(CplxPbListe other) : base()
        {
            foreach (CplxPb item in other)
            {
                this.Add(new CplxPb(item));
            }
        }
        public void Effacer()
        {
            this.Clear();
        }
        /// <summary>
        /// Unlike CplxPb.SetData, gamma has no default here. The item converts logBeta into a
        /// linear Beta.
        /// </summary>
        public void SetData(int index, string cationID, string ligandID, int aIndexCation, int aIndexLigand, int aCoeffCation, int aCoeffLigand, double logBeta, double gamma)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].SetData(cationID, ligandID, aIndexCation, aIndexLigand, aCoeffCation, aCoeffLigand, logBeta, gamma);
            }
        }
        /// <summary>
        /// Outputs are preset to empty IDs, indices of -1 and zeros, which is what the caller gets
        /// for an index out of range.
        /// </summary>
        public void GetData(int index, out string cationID, out string ligandID, out int aIndexCation, out int aIndexLigand, out int aCoeffCation, out int aCoeffLigand, out double logBeta, out double gamma)
        {
            cationID = "";
            ligandID = "";
            aIndexCation = aIndexLigand = -1;
            aCoeffCation = aCoeffLigand = 0;
            logBeta = 0;
            gamma = 0;
            if ((index >= 0) && (index < this.Count))
            {
                this[index].GetData(out cationID, out ligandID, out aIndexCation, out aIndexLigand, out aCoeffCation, out aCoeffLigand, out logBeta,out gamma);
            }
        }
        /// <summary>
        /// Delegates to CplxPb.CalculC, which also stores the value in that item's C. A bad index
        /// returns 0 and stores nothing.
        /// </summary>
        public double CalculC(int index, double concCation, double concLigand)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].CalculC(concCation, concLigand);
        }
        public double GetC0(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].C0;
        }
        public double GetCt(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].Ct;
        }
        public double GetC(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].C;
        }
        public double GetGamma(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].Gamma0;
        }
        /// <summary>
        /// Out of range gives 0, which is also a valid position, whereas GetData reports -1. Check
        /// the index first when 0 must be told apart.
        /// </summary>
        public int GetIndex(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].Index;
        }
        public double GetBeta(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].Beta;
        }
        /// <summary>
        /// Derived as the log10 of the stored Beta.
        /// </summary>
        public double GetLogBeta(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].LogBeta;
        }
        /// <summary>
        /// Out of range gives 0, as GetIndex does.
        /// </summary>
        public int GetIndexCation(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].IndexCation;
        }
        public int GetIndexLigand(int index)
        {
            if ((index < 0) || (index >= this.Count)) return 0;
            return this[index].IndexLigand;
        }
        public void SetC0(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].C0 = valeur;
            }
        }
        /// <summary>
        /// Adds to the current C0 instead of replacing it; SetC0 replaces it.
        /// </summary>
        public void AddC0(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].AddC0(valeur);
            }
        }
        public void SetCt(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].Ct = valeur;
            }
        }
        public void AddCt(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].AddCt(valeur);
            }
        }
        public void SetC(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].C = valeur;
            }
        }
        public void SetGamma(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].Gamma0 = valeur;
            }
        }
        public void SetIndex(int index, int valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].Index = valeur;
            }
        }
        /// <summary>
        /// Stores 10^valeur in Beta. SetBeta below takes the linear value directly.
        /// </summary>
        public void SetLogBeta(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].LogBeta = valeur;
            }
        }
        public void SetBeta(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].Beta = valeur;
            }
        }
    }
}
