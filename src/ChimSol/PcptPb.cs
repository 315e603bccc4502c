/*
 * Holds the data for a precipitate formed from a cation and a ligand: stoichiometric coefficients,
 * species indices, the solubility product Ks and the amounts N0, Nt and N. Only Ks is stored, and
 * pKs is converted on the way in and out as Ks = 10^-pKs. Precipite compares the ion product with
 * Ks and records the outcome in FlagPrecipite. PcptPbListe wraps a list of these behind
 * index-checked accessors: for an out-of-range index its setters do nothing and its getters return
 * a default. Its copy constructor creates a new PcptPb for each element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ChimSol
{
    /// <summary>
    /// Représente un précipité formé d'un cation et d'un ligand.
    /// </summary>
    public class PcptPb
    {
        /// <summary>
        /// Three separate amounts. AddN0 and AddNt accumulate into the first two, while N is only
        /// ever set directly.
        /// </summary>
        public double N0 { get; set; }
        public double Nt { get; set; }
        public double N { get; set; }

        public bool FlagPrecipite { get; set; }
        public int Index { get; set; }
        public int IndexCation { get; set; }
        public int IndexLigand { get; set; }
        public int CoeffCation { get; set; }
        public int CoeffLigand { get; set; }
        public double Ks { get; set; }
        public string CationID { get; set; }
        public string LigandID { get; set; }
        /// <summary>
        /// The defaults give Ks 1 (pKs 0), zero coefficients and indices of -1, so no species is
        /// linked until SetData runs.
        /// </summary>
        public PcptPb()
        {
            N = Nt = N0 = 0.0;
            Index = IndexCation = IndexLigand = -1;
            CoeffLigand = CoeffCation = 0;
            Ks = 1.0;
            FlagPrecipite = false;
            CationID = LigandID = "";
        }
        /// <summary>
        /// Copies every field. The IDs are immutable strings, so assigning a new ID to one copy
        /// leaves the other unchanged.
        /// </summary>
        public PcptPb(PcptPb other)
        {
            N0 = other.N0;
            Nt = other.Nt;
            N = other.N;
            Index = other.Index;
            IndexCation = other.IndexCation;
            IndexLigand = other.IndexLigand;
            CoeffCation = other.CoeffCation;
            CoeffLigand = other.CoeffLigand;
            Ks = other.Ks;
            FlagPrecipite = other.FlagPrecipite;
            CationID = other.CationID;
            LigandID = other.LigandID;
        }
        /// <summary>
        /// pKs is converted at once, so pKs 5 stores Ks 1e-5. The coefficients become the exponents
        /// that Precipite uses.
        /// </summary>
        public void SetData(string cationID, string ligandID,
            int aIndexCation, int aIndexLigand, int aCoeffCation, int aCoeffLigand, double pKs)
        {
            CationID = cationID;
            LigandID = ligandID;
            IndexCation = aIndexCation;
            IndexLigand = aIndexLigand;
            CoeffCation = aCoeffCation;
            CoeffLigand = aCoeffLigand;
            Ks = Math.Pow(10, -pKs);
        }
        /// <summary>
        /// pKs is recomputed as -log10(Ks), so a value passed to SetData comes back equal up to
        /// floating-point rounding.
        /// </summary>
        public void GetData(
            out string cationID, out string ligandID, out int aIndexCation, out int aIndexLigand,
            out int aCoeffCation, out int aCoeffLigand, out double pKs)
        {
            cationID = CationID;
            ligandID = LigandID;
            aIndexCation = IndexCation;
            aIndexLigand = IndexLigand;
            aCoeffCation = CoeffCation;
            aCoeffLigand = CoeffLigand;
            pKs = -Math.Log10(Ks);
        }
        /// <summary>
        /// Precipitation is reported when Ks is at most cation^CoeffCation × ligand^CoeffLigand,
        /// and equality counts. Example: coefficients 1 and 2 with concentrations 0.01 and 0.01
        /// give a product of 1e-6, so with Ks 1e-5 the result is false. With the constructor
        /// defaults both powers are 1 and Ks is 1, so the test returns true.
        /// </summary>
        public bool Precipite(double concCation, double concLigand)
        {
            return FlagPrecipite = Ks <= Math.Pow(concCation, (double)CoeffCation) * Math.Pow(concLigand, (double)CoeffLigand);
        }
        public void AddN0(double valeur) { N0 += valeur; }
        public void AddNt(double valeur) { Nt += valeur; }
        /// <summary>
        /// Both reading and writing PKs go through Ks, so Ks stays the only stored value.
        /// </summary>
        public double PKs { get { return -Math.Log10(Ks); } set { Ks = Math.Pow(10, -value); } }
    }
    /// <summary>
    /// Lets callers address precipitates by position without handling out-of-range exceptions.
    /// </summary>
    public class PcptPbListe : List<PcptPb>
    {
        public PcptPbListe() : base() { }
        /// <summary>
        /// Every element is copied into a new object, so changing items in this list leaves the
        /// items of other untouched.
        /// </summary>
        public PcptPbListe(PcptPbListe other)
        {
            foreach(PcptPb pcpt in other)
            {
                this.Add(new PcptPb(pcpt));
            }
        }
        public void Effacer() { this.Clear(); }
        /// <summary>
        /// An out-of-range index is ignored, and the caller gets no signal.
        /// </summary>
        public void SetData(int index, string cationID, string ligandID,
            int aIndexCation, int aIndexLigand, int aCoeffCation, int aCoeffLigand, double pKs)
        {
            if ((index >= 0) && (index < this.Count))
            {
                this[index].SetData(cationID, ligandID, 
                    aIndexCation, aIndexLigand, aCoeffCation, aCoeffLigand, pKs);
            }
        }
        public void GetData(int index,
            out string cationID, out string ligandID, 
            out int aIndexCation, out int aIndexLigand, 
            out int aCoeffCation, out int aCoeffLigand, 
            out double pKs
            )
        {
            // The outputs are preset to empty IDs, indices of -1, zero coefficients and pKs 0, and
            // these are what the caller receives for an out-of-range index.
            cationID = "";
            ligandID = "";
            aIndexCation = aIndexLigand = -1;
            aCoeffCation = aCoeffLigand = 0;
            pKs = 0;
            if ((index >= 0) && (index < this.Count))
            {
                this[index].GetData(out cationID, out ligandID,
                    out aIndexCation, out aIndexLigand, out aCoeffCation, out aCoeffLigand, out pKs);
            }
        }
        public bool Precipite(int index, double concCation, double concLigand)
        {
            // An out-of-range index returns false and leaves every FlagPrecipite untouched.
            if ((index < 0) || (index >= this.Count)) { return false; }
            return this[index].Precipite(concCation, concLigand);
        }
        public double GetN0(int index)
        {
            if ((index < 0) || (index >= this.Count)) { return 0.0; }
            return this[index].N0;
        }
        public double GetNt(int index)
        {
            if ((index < 0) || (index >= this.Count)) { return 0.0; }
            return this[index].Nt;
        }
        public double GetN(int index)
        {
            if ((index < 0) || (index >= this.Count)) { return 0.0; }
            return this[index].N;
        }
        /// <summary>
        /// An out-of-range index returns 0 here and in GetIndexCation and GetIndexLigand, not the
        /// -1 that GetData reports, and 0 is also a valid position.
        /// </summary>
        public int GetIndex(int index)
        {
            if ((index < 0) || (index >= this.Count)) { return 0; }
            return this[index].Index;
        }
        public double GetKs(int index)
        {
            if ((index < 0) || (index >= this.Count)) { return 0.0; }
            return this[index].Ks;
        }
        /// <summary>
        /// An out-of-range index returns pKs 0, the same value a stored Ks of 1 would give.
        /// </summary>
        public double GetPKs(int index)
        {
            if ((index < 0) || (index >= this.Count)) { return 0.0; }
            return this[index].PKs;
        }
        public int GetIndexCation(int index)
        {
            if ((index < 0) || (index >= this.Count)) { return 0; }
            return this[index].IndexCation;
        }
        public int GetIndexLigand(int index)
        {
            if ((index < 0) || (index >= this.Count)) { return 0; }
            return this[index].IndexLigand;
        }
        /// <summary>
        /// This setter and all the setters below change nothing when the index is out of range.
        /// </summary>
        public void SetN0(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count)) { this[index].N0 = valeur; }
        }
        /// <summary>
        /// Adds to the existing N0 instead of replacing it, and AddNt below does the same for Nt.
        /// </summary>
        public void AddN0(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count)) { this[index].AddN0(valeur); }
        }
        public void SetNt(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count)) { this[index].Nt = valeur; }
        }
        public void AddNt(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count)) { this[index].AddNt(valeur); }
        }
        public void SetN(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count)) { this[index].N = valeur; }
        }
        public void SetIndex(int index, int valeur)
        {
            if ((index >= 0) && (index < this.Count)) { this[index].Index = valeur; }
        }
        /// <summary>
        /// SetPKs stores 10^-valeur through the PKs property, while SetKs stores the constant
        /// exactly as given.
        /// </summary>
        public void SetPKs(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count)) { this[index].PKs = valeur; }
        }
        public void SetKs(int index, double valeur)
        {
            if ((index >= 0) && (index < this.Count)) { this[index].Ks = valeur; }
        }
    }
}
