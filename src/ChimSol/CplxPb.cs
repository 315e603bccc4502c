/*
 * Describes one complex species in a solution problem: the positions of the complex, its cation
 * and its ligand among all species, their stoichiometric coefficients, and the formation constant
 * kept as a linear Beta. CalculC applies the mass-action law to given free cation and ligand
 * concentrations and stores the result in C. C0 and Ct are accumulated separately through AddC0
 * and AddCt.
 */
using System;
using System.Collections.Concurrent;
using JalteNex;
using CalcEngine;


using System.Data.SqlClient;

namespace ChimSol
{
    public class CplxPb
    {
        // ------------------ Propriétés ----------------
        public double C0 { get; set; }       // concentration initiale de départ
        public double Ct { get; set; }       // concentration initiale de départ
        public double C { get; set; }        // concentration finale 
        public int Index { get;  set; }      // index parmi toutes les espèces
        public int IndexCation { get; set; } // index parmi toutes les espèces
        public int IndexLigand { get; set; } // index parmi toutes les espèces
        public int CoeffCation { get; set; }
        public int CoeffLigand { get; set; }
        public double Beta { get; set; }     // diagramme / concentration
        public double Gamma0 { get; set; }   // coefficient d'activité
        public string CationID { get; set; }
        public string LigandID { get; set; }
        // ------------------ Constructeurs  ------------
        public CplxPb() : base()
        {
            // The index fields start at -1 as not assigned, and Beta starts at 1, so LogBeta reads
            // 0 until SetData is called.
            this.C0 = this.Ct = this.C = 0;
            this.IndexCation = this.IndexLigand = this.Index = -1;
            this.CoeffLigand = this.CoeffCation = 0;
            this.Beta = 1;
            Gamma0 = 0;
            this.CationID = "";
            this.LigandID = "";
        }
        public CplxPb(CplxPb other) : base()
        {
            this.C0 = other.C0;
            this.Ct = other.Ct;
            this.C = other.C;
            this.Index = other.Index;
            this.IndexCation = other.IndexCation;
            this.IndexLigand = other.IndexLigand;
            this.CoeffCation = other.CoeffCation;
            this.CoeffLigand = other.CoeffLigand;
            this.Beta = other.Beta;
            this.Gamma0 = other.Gamma0;
            CationID = other.CationID;
            LigandID = other.LigandID;
        }
        /// <summary>
        /// Takes the constant as log10 and stores 10^logBeta; a logBeta of 3 gives a Beta of 1000.
        /// </summary>
        public void SetData(string cationID, string ligandID, int aIndexCation, int aIndexLigand, int aCoeffCation, int aCoeffLigand, double logBeta, double gamma=0)
        {
            CationID = cationID;
            LigandID = ligandID;
            this.IndexCation = aIndexCation;
            this.IndexLigand = aIndexLigand;
            this.CoeffCation = aCoeffCation;
            this.CoeffLigand = aCoeffLigand;
            this.Beta = Math.Pow(10, logBeta);
            Gamma0 = gamma;
        }
        public void GetData(out string cationID, out string ligandID, out int aIndexCation, out int aIndexLigand, out int aCoeffCation, out int aCoeffLigand, out double logBeta, out double gamma)
        {
            cationID = this.CationID;
            ligandID = this.LigandID;
            aIndexCation = this.IndexCation;
            aIndexLigand = this.IndexLigand;
            aCoeffCation = this.CoeffCation;
            aCoeffLigand = this.CoeffLigand;
            // Converts back to log10; a Beta of 0 gives negative infinity.
            logBeta = Math.Log10(this.Beta);
            gamma = Gamma0;
        }
        /// <summary>
        /// Mass-action law C = Beta·cation^CoeffCation·ligand^CoeffLigand, with the result both
        /// stored in C and returned. Example: Beta 1000, cation 0.01, ligand 0.1 and coefficients 1
        /// and 2 give 1000·0.01·0.01 = 0.1.
        /// </summary>
        public double CalculC(double concCation, double concLigand)
        {
            return this.C = this.Beta * Math.Pow(concCation, this.CoeffCation) * Math.Pow(concLigand, this.CoeffLigand);
        }
        public void AddC0(double valeur)
        {
            this.C0 += valeur;
        }
        public void AddCt(double valeur)
        {
            this.Ct += valeur;
        }
        /// <summary>
        /// A read-write view of Beta in log10. Setting it overwrites Beta, so only the linear value
        /// is stored.
        /// </summary>
        public double LogBeta
        {
            get { return Math.Log10(this.Beta); }
            set { this.Beta = Math.Pow(10, value); }
        }
    }
}
