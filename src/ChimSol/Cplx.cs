/*
 * Holds the stored equilibrium data for one cation–ligand pair: a precipitate solubility constant
 * (PKs) with its two stoichiometric coefficients, and six cumulative complexation constants
 * LogBeta1..LogBeta6, each with a matching AutoCplx flag. The copy constructors duplicate every
 * field and differ only in where the ID comes from: copied, given, or computed by
 * ChimSolUtil.CalculCplxID from a cation and a ligand ID. Index accessors map 0..5 onto the six
 * numbered properties so callers can loop over them. The formula builders turn the cation and
 * ligand formulas into display strings for the precipitate and for each complex.
 */
using System;
using System.Collections.Concurrent;
using JalteNex;
using CalcEngine;


using System.Data.SqlClient;
using System.Linq;
using Classification;

namespace ChimSol
{
    public class Cplx
    {
        // --------------- Propriétés ---------------------
        public string CplxID { get; set; }
        public string FormuleCation { get; set; }
        public string FormuleLigand { get; set; }
        public int CoeffCationPcpt { get; set; }
        public int CoeffLigandPcpt { get; set; }
        public double PKs { get; set; }
        public double LogBeta1 { get; set; }
        public double LogBeta2 { get; set; }
        public double LogBeta3 { get; set; }
        public double LogBeta4 { get; set; }
        public double LogBeta5 { get; set; }
        public double LogBeta6 { get; set; }
        public bool AutoPcpt { get; set; }
        public bool AutoCplx1 { get; set; }
        public bool AutoCplx2 { get; set; }
        public bool AutoCplx3 { get; set; }
        public bool AutoCplx4 { get; set; }
        public bool AutoCplx5 { get; set; }
        public bool AutoCplx6 { get; set; }
        // --------------- Constructeurs ------------------
        public Cplx()
        {
            // The default instance has no ID, empty formulas and every constant at zero, so
            // IsCplx, IsPcpt, AvecCplx and AvecPcpt all return false for it.
            this.CplxID = "";
            this.CoeffCationPcpt = 0;
            this.CoeffLigandPcpt = 0;
            this.PKs = 0;
            this.AutoPcpt = false;
            this.LogBeta1 = 0;
            this.LogBeta2 = 0;
            this.LogBeta3 = 0;
            this.LogBeta4 = 0;
            this.LogBeta5 = 0;
            this.LogBeta6 = 0;
            this.AutoCplx1 = false;
            this.AutoCplx2 = false;
            this.AutoCplx3 = false;
            this.AutoCplx4 = false;
            this.AutoCplx5 = false;
            this.AutoCplx6 = false;
            this.FormuleCation = "";
            this.FormuleLigand = "";
        }
        /// <summary>
        /// Field-by-field copy. Strings are immutable, so sharing them keeps the copy independent
        /// of other.
        /// </summary>
        public Cplx(Cplx other)
        {
            this.CplxID = other.CplxID;
            this.CoeffCationPcpt = other.CoeffCationPcpt;
            this.CoeffLigandPcpt = other.CoeffLigandPcpt;
            this.PKs = other.PKs;
            this.AutoPcpt = other.AutoPcpt;
            this.LogBeta1 = other.LogBeta1;
            this.LogBeta2 = other.LogBeta2;
            this.LogBeta3 = other.LogBeta3;
            this.LogBeta4 = other.LogBeta4;
            this.LogBeta5 = other.LogBeta5;
            this.LogBeta6 = other.LogBeta6;
            this.AutoCplx1 = other.AutoCplx1;
            this.AutoCplx2 = other.AutoCplx2;
            this.AutoCplx3 = other.AutoCplx3;
            this.AutoCplx4 = other.AutoCplx4;
            this.AutoCplx5 = other.AutoCplx5;
            this.AutoCplx6 = other.AutoCplx6;
            this.FormuleCation = other.FormuleCation;
            this.FormuleLigand = other.FormuleLigand;
        }
        /// <summary>
        /// Same copy, but the ID comes from the argument, so the same constants can be filed under
        /// another pair.
        /// </summary>
        public Cplx(Cplx other, string cplxID)
        {
            this.CplxID = cplxID;
            this.CoeffCationPcpt = other.CoeffCationPcpt;
            this.CoeffLigandPcpt = other.CoeffLigandPcpt;
            this.PKs = other.PKs;
            this.AutoPcpt = other.AutoPcpt;
            this.LogBeta1 = other.LogBeta1;
            this.LogBeta2 = other.LogBeta2;
            this.LogBeta3 = other.LogBeta3;
            this.LogBeta4 = other.LogBeta4;
            this.LogBeta5 = other.LogBeta5;
            this.LogBeta6 = other.LogBeta6;
            this.AutoCplx1 = other.AutoCplx1;
            this.AutoCplx2 = other.AutoCplx2;
            this.AutoCplx3 = other.AutoCplx3;
            this.AutoCplx4 = other.AutoCplx4;
            this.AutoCplx5 = other.AutoCplx5;
            this.AutoCplx6 = other.AutoCplx6;
            this.FormuleCation = other.FormuleCation;
            this.FormuleLigand = other.FormuleLigand;
        }
        /// <summary>
        /// The ID is rebuilt with ChimSolUtil.CalculCplxID, the same call
        /// CplxListe.ExisteDataWithID uses to search, so a copy made this way can be found again by
        /// its cation and ligand IDs.
        /// </summary>
        public Cplx(Cplx other, string cationID, string ligandID)
        {
            this.CplxID = ChimSolUtil.CalculCplxID(cationID, ligandID);
            this.CoeffCationPcpt = other.CoeffCationPcpt;
            this.CoeffLigandPcpt = other.CoeffLigandPcpt;
            this.PKs = other.PKs;
            this.AutoPcpt = other.AutoPcpt;
            this.LogBeta1 = other.LogBeta1;
            this.LogBeta2 = other.LogBeta2;
            this.LogBeta3 = other.LogBeta3;
            this.LogBeta4 = other.LogBeta4;
            this.LogBeta5 = other.LogBeta5;
            this.LogBeta6 = other.LogBeta6;
            this.AutoCplx1 = other.AutoCplx1;
            this.AutoCplx2 = other.AutoCplx2;
            this.AutoCplx3 = other.AutoCplx3;
            this.AutoCplx4 = other.AutoCplx4;
            this.AutoCplx5 = other.AutoCplx5;
            this.AutoCplx6 = other.AutoCplx6;
            this.FormuleCation = other.FormuleCation;
            this.FormuleLigand = other.FormuleLigand;
        }
        /// <summary>
        /// Parameter order differs from the property order: the two formulas come right after the
        /// ID, then the coefficients, PKs and its flag, the six log betas, and last the six flags.
        /// </summary>
        public Cplx(string id, string formuleCation, string formuleLigand, int coeffCationPcpt, int coeffLigandPcpt, double pKs, bool autoPcpt, double logBeta1, double logBeta2, double logBeta3,
           double logBeta4, double logBeta5, double logBeta6, bool autoCplx1, bool autoCplx2, bool autoCplx3, bool autoCplx4, bool autoCplx5, bool autoCplx6)
        {
            CplxID = id;
            this.CoeffCationPcpt = coeffCationPcpt;
            this.CoeffLigandPcpt = coeffLigandPcpt;
            PKs = pKs;
            AutoPcpt = autoPcpt;
            LogBeta1 = logBeta1;
            LogBeta2 = logBeta2;
            LogBeta3 = logBeta3;
            LogBeta4 = logBeta4;
            LogBeta5 = logBeta5;
            LogBeta6 = logBeta6;
            AutoCplx1 = autoCplx1;
            AutoCplx2 = autoCplx2;
            AutoCplx3 = autoCplx3;
            AutoCplx4 = autoCplx4;
            AutoCplx5 = autoCplx5;
            AutoCplx6 = autoCplx6;
            this.FormuleCation = formuleCation;
            this.FormuleLigand = formuleLigand;
        }
        /// <summary>
        /// Exact, case-sensitive comparison with the stored ID; nothing is recomputed from the
        /// cation and ligand.
        /// </summary>
        public bool IsGoodID(string id)
        {
            return (this.CplxID == id);
        }
        /// <summary>
        /// True if any log beta is non-zero, negative values included. AvecCplx accepts only
        /// positive ones; CplxListe uses this method to find complexes by position and AvecCplx to
        /// count them.
        /// </summary>
        public bool IsCplx()
        {
            return ((this.LogBeta1 != 0) || (this.LogBeta2 != 0) || (this.LogBeta3 != 0) || (this.LogBeta4 != 0) || (this.LogBeta5 != 0) || (this.LogBeta6 != 0));
        }
        /// <summary>
        /// Non-zero test, so a negative PKs counts here but not in AvecPcpt.
        /// </summary>
        public bool IsPcpt()
        {
            return (this.PKs != 0);
        }
        /// <summary>
        /// Builds the precipitate formula from the charge-stripped cation and ligand formulas. A
        /// coefficient above 1 wraps that part in parentheses followed by the count, while 0 or 1
        /// writes the part bare. With stripped formulas Fe and OH and coefficients 1 and 3, the
        /// result is Fe(OH)3(s).
        /// </summary>
        public string GetFormulePcpt()
        {
            string formuleC = this.FormuleCation;
            formuleC = Classification.ClassificationUtil.EnleverCharge(formuleC);
            string formuleL = this.FormuleLigand;
            formuleL = Classification.ClassificationUtil.EnleverCharge(formuleL);
            string formulePcpt = "";
            if (this.CoeffCationPcpt > 1) formulePcpt = formulePcpt + "(";
            formulePcpt = formulePcpt + formuleC;
            if (this.CoeffCationPcpt > 1)
            {
                formulePcpt = formulePcpt + ")";
                formulePcpt = formulePcpt + this.CoeffCationPcpt.ToString();
            }
            if (this.CoeffLigandPcpt > 1) formulePcpt = formulePcpt + "(";
            formulePcpt = formulePcpt + formuleL;
            if (this.CoeffLigandPcpt > 1)
            {
                formulePcpt = formulePcpt + ")";
                formulePcpt = formulePcpt + this.CoeffLigandPcpt.ToString();
            }
            formulePcpt = formulePcpt + "(s)";
            return formulePcpt;
        }
        /// <summary>
        /// With the default indice of -1, returns the generic label (cation)(ligand)n, which keeps
        /// the charges in the formulas. Otherwise indice is the number of ligands. The net charge
        /// is the cation charge plus indice times the ligand charge; if it is not zero, the whole
        /// formula is wrapped and followed by its magnitude and sign. Example: stripped Cu and Cl
        /// with charges 2 and -1 and indice 4 give charge -2 and (Cu(Cl)4)2-.
        /// </summary>
        public string GetFormuleCplx(int indice = -1)
        {
            string cplx = "";
            if (indice == -1)
            {
                cplx = "(";
                cplx = cplx + this.FormuleCation;
                cplx = cplx + ")(";
                cplx = cplx + this.FormuleLigand;
                cplx = cplx + ")";
                cplx = cplx + "n";
            }
            else
            {
                string formuleC = this.FormuleCation;
                formuleC = Classification.ClassificationUtil.EnleverCharge(formuleC);
                string formuleL = this.FormuleLigand;
                formuleL = ClassificationUtil.EnleverCharge(formuleL);
                int chargeC = ClassificationUtil.GetCharge(this.FormuleCation);
                int chargeL = ClassificationUtil.GetCharge(this.FormuleLigand);
                // indice is used here as the ligand count itself, so the first complex is indice 1
                // for this method, while GetLogBeta reads that constant at index 0.
                int charge = chargeC + (indice * chargeL);
                if (charge != 0) cplx = cplx + "(";
                cplx = cplx + formuleC;
                // Count() counts characters, so a one-character ligand gets no parentheses; its
                // count is still written after it when indice > 1.
                if (formuleL.Count() > 1) cplx = cplx + "(";
                cplx = cplx + formuleL;
                if (formuleL.Count() > 1)
                {
                    cplx = cplx + ")";
                    if (indice > 1) cplx = cplx + indice.ToString();
                }
                else if (indice > 1) cplx = cplx + indice.ToString();
                if (charge != 0)
                {
                    cplx = cplx + ")";
                    // A magnitude of 1 is shown by the sign alone, for example + rather than 1+.
                    if (Math.Abs(charge) != 1) cplx = cplx + Math.Abs(charge).ToString();
                    if (charge > 0) cplx = cplx + "+";
                    else cplx = cplx + "-";
                }
            }
            return cplx;
        }
        public bool AvecPcpt
        {
            // Only a strictly positive PKs counts here; CplxListe.NbConstantesPcpt relies on this
            // test.
            get { return (this.PKs > 0); }
        }
        public bool AvecCplx
        {
            // Only strictly positive log betas count; CplxListe.NbConstantesCplx relies on this
            // test.
            get { return ((this.LogBeta1 > 0) || (this.LogBeta2 > 0) || (this.LogBeta3 > 0) || (this.LogBeta4 > 0) || (LogBeta5 > 0) || (LogBeta6 > 0)); }
        }
        public void GetConstanteCplx(out string formuleCplx, out double logBeta1, out double logBeta2, out double logBeta3, out double logBeta4, out double logBeta5, out double logBeta6,
            out bool autoCplx1, out bool autoCplx2, out bool autoCplx3, out bool autoCplx4, out bool autoCplx5, out bool autoCplx6)
        {
            // Uses the generic label from the default indice -1, not a per-complex formula.
            formuleCplx = GetFormuleCplx();
            logBeta1 = this.LogBeta1;
            logBeta2 = this.LogBeta2;
            logBeta3 = this.LogBeta3;
            logBeta4 = this.LogBeta4;
            logBeta5 = this.LogBeta5;
            logBeta6 = this.LogBeta6;
            autoCplx1 = this.AutoCplx1;
            autoCplx2 = this.AutoCplx2;
            autoCplx3 = this.AutoCplx3;
            autoCplx4 = this.AutoCplx4;
            autoCplx5 = this.AutoCplx5;
            autoCplx6 = this.AutoCplx6;
        }
        public void GetConstantePcpt(out string formulePcpt, out double pKs, out bool autoPcpt)
        {
            formulePcpt = GetFormulePcpt();
            pKs = this.PKs;
            autoPcpt = this.AutoPcpt;
        }
        /// <summary>
        /// Index 0..5 maps to LogBeta1..LogBeta6. Any other index returns 0, the same value that
        /// means no constant.
        /// </summary>
        public double GetLogBeta(int indice)
        {
            double result = 0;
            switch (indice)
            {
                case 0:
                    result = this.LogBeta1;
                    break;
                case 1:
                    result = this.LogBeta2;
                    break;
                case 2:
                    result = this.LogBeta3;
                    break;
                case 3:
                    result = this.LogBeta4;
                    break;
                case 4:
                    result = this.LogBeta5;
                    break;
                case 5:
                    result = this.LogBeta6;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Index 0..5 maps to LogBeta1..LogBeta6. Other indices are ignored without error.
        /// </summary>
        public void SetLogBeta(int indice, double valeur)
        {
            switch (indice)
            {
                case 0:
                    this.LogBeta1 = valeur;
                    break;
                case 1:
                    this.LogBeta2 = valeur;
                    break;
                case 2:
                    this.LogBeta3 = valeur;
                    break;
                case 3:
                    this.LogBeta4 = valeur;
                    break;
                case 4:
                    this.LogBeta5 = valeur;
                    break;
                case 5:
                    this.LogBeta6 = valeur;
                    break;
            }
        }
        /// <summary>
        /// Same 0..5 mapping onto AutoCplx1..AutoCplx6; an index out of range returns false.
        /// </summary>
        public bool GetAutoCplx(int indice)
        {
            bool result = false;
            switch (indice)
            {
                case 0:
                    result = this.AutoCplx1;
                    break;
                case 1:
                    result = this.AutoCplx2;
                    break;
                case 2:
                    result = this.AutoCplx3;
                    break;
                case 3:
                    result = this.AutoCplx4;
                    break;
                case 4:
                    result = this.AutoCplx5;
                    break;
                case 5:
                    result = this.AutoCplx6;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Same mapping as SetLogBeta; any other index leaves every flag unchanged.
        /// </summary>
        public void SetAutoCplx(int indice, bool flag)
        {
            switch (indice)
            {
                case 0:
                    this.AutoCplx1 = flag;
                    break;
                case 1:
                    this.AutoCplx2 = flag;
                    break;
                case 2:
                    this.AutoCplx3 = flag;
                    break;
                case 3:
                    this.AutoCplx4 = flag;
                    break;
                case 4:
                    this.AutoCplx5 = flag;
                    break;
                case 5:
                    this.AutoCplx6 = flag;
                    break;
            }
        }
    }

}
