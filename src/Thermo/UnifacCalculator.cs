/*
 * Computes liquid activity coefficients with the UNIFAC group-contribution model. In the standard
 * form only A terms are used; when modified is true, the combinatorial term uses r^0.75 and the
 * interaction parameter becomes A + B·T + C·T². Molecules are collected with Initialise, then
 * AddUnifacMol. Passing andFinalise true on the last one fixes nMolecule and loads R, Q and the
 * interaction tables from UnifacDB. Calcul(composition, T, …) or LVE(xB) then sets the
 * composition-dependent fractions, and calcul(T) derives ln γ (combinatorial plus residual) and
 * the excess enthalpy, Gibbs energy and entropy. Intermediate lists are indexed by molecule, by
 * position in groups, or by a group's position within one molecule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;

namespace Thermo
{
    public class UnifacCalculator
    {
        /// <summary>
        /// The order of this list fixes the molecule index i used by the composition, LnGamma and
        /// Pi.
        /// </summary>
        public List<UnifacMol> Systeme;
        /// <summary>
        /// Chooses both the parameter tables read from UnifacDB and the combinatorial and Psi
        /// formulas. It is fixed at construction.
        /// </summary>
        bool modified;

        #region Paramètres explicitables
        /// <summary>
        /// Rebuilt on each calcul, in Systeme order.
        /// </summary>
        public List<double> LnGamma;
        /// <summary>
        /// Partial pressures from the last Calcul. The list is left empty when withPtot is false.
        /// </summary>
        public List<double> Pi;
        /// <summary>
        /// When false, HExces stays 0, and SExces then equals -GExces / T.
        /// </summary>
        public bool hE_calculated;
        public double HExces { get; set; }
        public double GExces { get; set; }
        public double SExces { get; set; }
        #endregion

        #region Paramètres locaux
        private int nMolecule;
        /// <summary>
        /// RQk_i[i][k] uses k as the position within molecule i's own group list, not the global
        /// group index. Conversions go through groups.IndexOf.
        /// </summary>
        private List<List<RQk>> RQk_i; //Identifié par les groupes
        private List<double> x_i;
        private double TK;
        /// <summary>
        /// Distinct group names in first-seen order. A position m here indexes Q_m, X_m, Theta_m,
        /// A_nm/B_nm/C_nm, Psi_nm and ln_Gamma_k.
        /// </summary>
        private StringCollection groups; //Informations groupes
        /// <summary>
        /// Filled only in modified mode and aligned with groups.
        /// </summary>
        private List<int> groupsGroupIndex; //informations sous-groupes modifiés : Index du groupe principal
        private List<double> Q_m;
        private List<List<double>> A_nm;
        private List<List<double>> B_nm;
        private List<List<double>> C_nm;
        private List<double> r_i;
        private List<double> q_i;
        private List<double> Vprime_i;
        private List<double> V_i;
        private List<double> F_i;
        private List<double> X_m;
        private List<List<double>> X_m_ipur;
        private List<double> Theta_m;
        private List<List<double>> Theta_m_ipur;
        private List<List<double>> Psi_nm;
        private List<double> ln_Gamma_k;
        private List<List<double>> ln_Gamma_k_ipur;
        private List<double> TdsurdT_ln_Gamma_k;
        private List<List<double>> TdsurdT_ln_Gamma_k_ipur;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Both constructors set modified and hE_calculated to true by default. The expression new
        /// UnifacCalculator() binds to this parameterless one.
        /// </summary>
        public UnifacCalculator()
        {
            this.modified = true;
            this.hE_calculated = true;
        }

        public UnifacCalculator(bool modif = true)
        {
            this.modified = modif;
            this.hE_calculated = true;
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Must run before AddUnifacMol, because it creates Systeme. The list holds a copy made
        /// with UnifacMol's copy constructor, not the caller's instance.
        /// </summary>
        public void Initialise(UnifacMol unifacMol)
        {
            this.Systeme = new List<UnifacMol>();
            this.Systeme.Add(new UnifacMol(unifacMol));
        }
        /// <summary>
        /// Only a call with andFinalise true sets nMolecule and rebuilds the parameter tables.
        /// Example: Initialise(A) followed by AddUnifacMol(B, true) gives nMolecule = 2, while a
        /// later AddUnifacMol(C, false) is not counted until another finalising call.
        /// </summary>
        public void AddUnifacMol(UnifacMol unifacMol, bool andFinalise)
        {
            this.Systeme.Add(new UnifacMol(unifacMol));
            if (andFinalise)
            {
                this.nMolecule = this.Systeme.Count;
                this.initialisation();
            }
        }
        /// <summary>
        /// The composition is read in Systeme order and needs at least nMolecule entries. Each call
        /// rebuilds all composition-dependent fractions before computing.
        /// </summary>
        public void Calcul(List<double> composition, double T, bool withPtot)
        {
            this.TK = T;
            this.initialisation(composition);
            this.Calcul(T, withPtot);
        }
        /// <summary>
        /// Uses the composition set by the last initialisation. The return value is Σ
        /// x_i·γ_i·PSat_bar_i(T), which is 0 when withPtot is false.
        /// </summary>
        public double Calcul(double T, bool withPtot)
        {
            this.calcul(T);
            double ptot = 0.0;
            Pi = new List<double>();
            if (withPtot)
            {
                for (int i = 0; i < this.nMolecule; i++)
                {
                    double pi = (this.x_i[i] * Math.Exp(this.LnGamma[i])) * Systeme[i].PSat_bar(T);
                    ptot += pi;
                    this.Pi.Add(pi);
                }
            }

            return ptot;
        }

        /// <summary>
        /// Only for two components: index 0 gets 1 − xB and index 1 is B.
        /// </summary>
        public Tuple<double, double, double> LVE(double xB, double Ptot = 1.0)
        {
            this.initialisation(new List<double>() { 1.0 - xB, xB });
            return this.LVE(Ptot);
        }
        private Tuple<double, double, double> LVE(double Ptot = 1.0)
        {
            double xB = 0.0;
            double yB = 0.0;
            double T = 0.0;
            // The bubble temperature is searched between 250 and 500. Both ends are evaluated
            // first to test for a sign change of P − Ptot.
            double T1 = 250.0;
            double f1 = this.Calcul(T1, true) - Ptot;
            double T2 = 500.0;
            double f2 = this.Calcul(T2, true) - Ptot;
            // Each pass halves the bracket while the sign change holds. Starting from a width of
            // 250, it takes 15 halvings to reach 0.01 or less (250 / 2^15 ≈ 0.0076).
            while (((T2 - T1) > 0.01) && ((f1 * f2) < 0.0))
            {
                double TM = (T1 + T2) / 2.0;
                double fM = this.Calcul(TM, true) - Ptot;
                if ((f1 * fM) < 0.0)
                {
                    T2 = TM;
                    f2 = fM;
                }
                else
                {
                    T1 = TM;
                    f1 = fM;
                }
            }
            // With no sign change at the ends, the loop never runs and the width stays 250, so the
            // result is (0, 0, 0).
            if ((T2 - T1) <= 0.01)
            {
                T = (T2 + T1) / 2.0;
                // yB comes from the Pi of the last evaluated midpoint, which lies within the final
                // 0.01 bracket of the returned T.
                xB = x_i[1];
                yB = Pi[1] / Ptot;
            }
            return new Tuple<double, double, double>(xB, yB, T);
        }
        #endregion

        #region Méthodes locales
        private void initialisation()
        {
            #region Calcul R & Q pour chaque molécule
            // This loop runs over Systeme.Count while the later ones use nMolecule; the two are
            // equal right after a finalising AddUnifacMol.
            this.RQk_i = new List<List<RQk>>();
            for (int i = 0; i < this.Systeme.Count; i++)
            {
                this.Systeme[i].ParseGroups();
                List<RQk> Rqqk = new List<RQk>();
                for (int j = 0; j < this.Systeme[i].Groups.Count; j++)
                {
                    // A group absent from the database gets R = Q = 0, so it adds nothing to r_i
                    // or q_i.
                    Tuple<double, double> RQ = (this.modified) ? UnifacDB.ModifiedUnifacRQBySubGroup(this.Systeme[i].Groups[j]) : UnifacDB.UnifacRQByGroup(this.Systeme[i].Groups[j]);
                    RQk rq = new RQk(this.Systeme[i].Groups[j], this.Systeme[i].Multiplicite[j], RQ.Item1, RQ.Item2);
                    Rqqk.Add(rq);
                }
                this.RQk_i.Add(Rqqk);
            }
            #endregion

            #region Initialisation ri, qi
            this.r_i = new List<double>();
            this.q_i = new List<double>();
            for (int i = 0; i < this.nMolecule; i++)
            {
                // r_i = Σ ν·R and q_i = Σ ν·Q over the molecule's groups. For example, groups with
                // ν = 2, R = 0.5 and ν = 1, R = 1.0 give r_i = 2.0.
                this.initialisation_riqi(i);
            }
            #endregion

            #region Calcul FFi Groupes Principaux dans les molécules

            this.groups = new StringCollection();
            this.groupsGroupIndex = new List<int>();
            this.Q_m = new List<double>();
            for (int i = 0; i < this.nMolecule; i++)
            {
                for (int iRq = 0; iRq < this.RQk_i[i].Count; iRq++)
                {
                    string groupK = this.RQk_i[i][iRq].Group;
                    // Repeated groups are skipped, so each group has exactly one global position.
                    // Its Q_m is taken from the first molecule where it appears.
                    if (!groups.Contains(groupK))
                    {
                        groups.Add(groupK);
                        if (this.modified)
                        {
                            this.groupsGroupIndex.Add(UnifacDB.MainGroupIndexOfSubGroup(groupK));
                        }
                        Q_m.Add(this.RQk_i[i][iRq].Qk);
                    }
                }
            }

            #region Paramètres d'intéraction principaux (n, m) = n -> m
            this.A_nm = new List<List<double>>();
            this.B_nm = new List<List<double>>();
            this.C_nm = new List<List<double>>();
            // In modified mode, parameters are looked up by main group index, so subgroups of one
            // main group share them. In standard mode they are looked up by group names, and only
            // A can be non-zero because UnifacDB returns B = C = 0 there.
            if (this.modified)
            {
                foreach (int gI1 in this.groupsGroupIndex)
                {
                    List<double> Aij = new List<double>();
                    List<double> Bij = new List<double>();
                    List<double> Cij = new List<double>();
                    foreach (int gI2 in this.groupsGroupIndex)
                    {
                        Tuple<double, double, double> residus = UnifacDB.ModifiedUnifacResiduByGroupIndex(gI1, gI2);
                        Aij.Add(residus.Item1);
                        Bij.Add(residus.Item2);
                        Cij.Add(residus.Item3);
                    }
                    this.A_nm.Add(Aij);
                    this.B_nm.Add(Bij);
                    this.C_nm.Add(Cij);
                }
            }
            else
            {
                foreach (var s1 in this.groups)
                {
                    List<double> Aij = new List<double>();
                    List<double> Bij = new List<double>();
                    List<double> Cij = new List<double>();
                    foreach (var s2 in this.groups)
                    {
                        Tuple<double, double, double> residus = UnifacDB.UnifacResiduByGroups(s1, s2);
                        Aij.Add(residus.Item1);
                        Bij.Add(residus.Item2);
                        Cij.Add(residus.Item3);
                    }
                    this.A_nm.Add(Aij);
                    this.B_nm.Add(Bij);
                    this.C_nm.Add(Cij);
                }
            }
            #endregion
            #endregion
        }
        private void initialisation_riqi(int i)
        {
            double ri = 0.0;
            double qi = 0.0;
            for (int k = 0; k < this.RQk_i[i].Count; k++)
            {
                ri += this.RQk_i[i][k].nu * this.RQk_i[i][k].Rk;
                qi += this.RQk_i[i][k].nu * this.RQk_i[i][k].Qk;
            }
            this.r_i.Add(ri);
            this.q_i.Add(qi);
        }
        /// <summary>
        /// Initialise les paramètres physiques de l'état
        /// </summary>
        /// <param name="composition">Composition molaire</param>
        private void initialisation(List<double> composition)
        {
            // The composition is copied, so later changes to the caller's list do not alter this
            // state.
            this.x_i = new List<double>(composition);

            this.Vprime_i = new List<double>();
            this.V_i = new List<double>();
            this.F_i = new List<double>();
            for (int i = 0; i < this.nMolecule; i++)
            {
                // The three denominators Σ x_j r_j^0.75, Σ x_j r_j and Σ x_j q_j are the same for
                // every i. A composition summing to zero makes them zero and yields infinite or
                // NaN fractions.
                double denomi = 0.0;
                double deno_Vi = 0.0;
                double deno_Fi = 0.0;
                for (int j = 0; j < this.nMolecule; j++)
                {
                    denomi += this.x_i[j] * Math.Pow(this.r_i[j], 0.75);
                    deno_Vi += this.x_i[j] * this.r_i[j];
                    deno_Fi += this.x_i[j] * this.q_i[j];
                }
                Vprime_i.Add(Math.Pow(this.r_i[i], 0.75) / denomi);
                V_i.Add(this.r_i[i] / deno_Vi);
                F_i.Add(this.q_i[i] / deno_Fi);
            }

            // Xm = Somme_i(xi*nui_m)/Somme_k_j(xj*nuj_k)
            this.X_m = new List<double>();
            // Example: x = (0.5, 0.5), where molecule 1 has group A with ν = 2 and molecule 2 has
            // A (ν = 1) and B (ν = 1). The total is 0.5·2 + 0.5·2 = 2, so X_A = (1 + 0.5) / 2 =
            // 0.75 and X_B = 0.5 / 2 = 0.25.
            double Somme_xj_Som_nuj_k = 0.0;
            for (int i = 0; i < this.nMolecule; i++)
            {
                for (int k = 0; k < this.RQk_i[i].Count; k++)
                {
                    Somme_xj_Som_nuj_k += this.RQk_i[i][k].nu * this.x_i[i];
                }
            }
            foreach (string S1 in this.groups)
            {
                double Somme_i = 0.0;
                for (int i = 0; i < this.nMolecule; i++)
                {
                    for (int k = 0; k < this.RQk_i[i].Count; k++)
                    {
                        if (this.RQk_i[i][k].Group == S1)
                        {
                            Somme_i += this.x_i[i] * this.RQk_i[i][k].nu;
                        }
                    }
                }
                this.X_m.Add(Somme_i/ Somme_xj_Som_nuj_k);
            }

            // (pur) Xm_i = Somme_i(nui_m)/Somme_k(nui_k)
            this.X_m_ipur = new List<List<double>>();
            // These pure-molecule fractions are indexed by the group's position inside molecule i,
            // matching RQk_i[i].
            for (int i = 0; i < this.nMolecule; i++)
            {
                List<double> XmPur = new List<double>();
                double somme_nuk = 0.0;
                for (int k = 0; k < this.RQk_i[i].Count; k++)
                {
                    somme_nuk += this.RQk_i[i][k].nu;
                }
                for (int k = 0; k < this.RQk_i[i].Count; k++)
                {
                    XmPur.Add(this.RQk_i[i][k].nu / somme_nuk);
                }
                this.X_m_ipur.Add(XmPur);
            }

            // Theta_m = Qm*Xm/Somme_n(Qn*Xn)
            this.Theta_m = new List<double>();
            // Q-weighted group fractions over the global groups. Their sum over m is 1 whenever
            // som_Qn_Xn is non-zero.
            double som_Qn_Xn = 0.0;
            for (int n = 0; n < this.groups.Count; n++)
            {
                som_Qn_Xn += this.Q_m[n] * this.X_m[n];
            }
            for (int m = 0; m < this.groups.Count; m++)
            {
                this.Theta_m.Add(this.Q_m[m] * this.X_m[m] / som_Qn_Xn);
            }

            // (pur) Theta_m_i = Qm*Xm_i/Somme_n(Qn*Xn_i)
            this.Theta_m_ipur = new List<List<double>>();
            for (int i = 0; i < this.nMolecule; i++)
            {
                List<double> ThetaPur = new List<double>();
                double somQkXki = 0.0;
                for (int k = 0; k < this.RQk_i[i].Count; k++)
                {
                    somQkXki += this.RQk_i[i][k].Qk * this.X_m_ipur[i][k];
                }
                for (int n = 0; n < this.RQk_i[i].Count; n++)
                {
                    ThetaPur.Add(this.RQk_i[i][n].Qk * this.X_m_ipur[i][n] / somQkXki);
                }
                this.Theta_m_ipur.Add(ThetaPur);
            }
        }
        private void calcul(double T)
        {
            #region Calcul ln_Gamma
            #region Calcul Psi_nm(n,m) = Psi_nm[n][m]
            // = exp(-aij/T)
            this.Psi_nm = new List<List<double>>();
            // Every ordered pair is filled. The entries n→m and m→n read separate A, B and C
            // values.
            for (int n = 0; n < this.groups.Count; n++)
            {
                List<double> listPour_n = new List<double>();
                for (int m = 0; m < this.groups.Count; m++)
                {
                    listPour_n.Add(this.psi_nm(n, m, T));
                }
                this.Psi_nm.Add(listPour_n);
            }
            #endregion
            #region ln_Gamma_k
            this.ln_Gamma_k = new List<double>();
            // Mixture residual group terms over all global groups. Groups with zero Theta still
            // get a value, because their Theta only weights the sums.
            for (int k = 0; k < this.groups.Count; k++)
            {
                // ln_g_k = Qk*(1-ln(Somme_m(Thetam*Psi_mk))-Somme_m(Thetam*Psi_km/Somme_n(Thetan*Psi_nm)))
                double som_m_Thetam_Psi_mk = 0.0;
                for (int m = 0; m < this.groups.Count; m++)
                {
                    som_m_Thetam_Psi_mk += this.Theta_m[m] * Psi_nm[m][k];
                }
                double som_m = 0.0;
                for (int m = 0; m < this.groups.Count; m++)
                {
                    // Somme_m(Thetam*Psi_km/Somme_n(Thetan*Psi_nm)
                    double som_n = 0.0;
                    for (int n = 0; n < this.groups.Count; n++)
                    {
                        som_n += this.Theta_m[n] * this.Psi_nm[n][m];
                    }
                    som_m += this.Theta_m[m] * this.Psi_nm[k][m] / som_n;
                }
                double g_k = this.Q_m[k] * (1 - Math.Log(som_m_Thetam_Psi_mk) - som_m);
                this.ln_Gamma_k.Add(g_k);
            }
            #endregion

            #region ln_gamma_i_pur
            this.ln_Gamma_k_ipur = new List<List<double>>();
            for (int i = 0; i < this.nMolecule; i++)
            {
                List<double> g_k_ipur = new List<double>();
                for (int k = 0; k < this.RQk_i[i].Count; k++)
                {
                    // Positions inside the molecule are mapped to global positions so the shared
                    // Psi_nm matrix can be read for the pure-molecule terms.
                    int K = this.groups.IndexOf(this.RQk_i[i][k].Group);
                    double somme_m_TetamiPur_Psi_mk = 0.0;
                    double somme_m = 0.0;
                    for (int m = 0; m < this.RQk_i[i].Count; m++)
                    {
                        int M = this.groups.IndexOf(this.RQk_i[i][m].Group);
                        somme_m_TetamiPur_Psi_mk += this.Theta_m_ipur[i][m] * Psi_nm[M][K];
                        double somme_n = 0.0;
                        for (int n = 0; n < this.RQk_i[i].Count; n++)
                        {
                            int N = this.groups.IndexOf(this.RQk_i[i][n].Group);
                            somme_n += this.Theta_m_ipur[i][n] * Psi_nm[N][M];
                        }
                        somme_m += this.Theta_m_ipur[i][m] * Psi_nm[K][M] / somme_n;
                    }
                    g_k_ipur.Add(this.RQk_i[i][k].Qk * (1 - Math.Log(somme_m_TetamiPur_Psi_mk) - somme_m));
                }
                this.ln_Gamma_k_ipur.Add(g_k_ipur);
            }
            #endregion
            #endregion

            #region Calcul Hexces = RT²*Somme_i(xi*Somme_k(nuik*(TdsurdT(ln_Gam_k) - TdsurdT_kpur(ln_Gam_k))))
            this.HExces = 0.0;
            if (this.hE_calculated)
            {
                #region TdsurdT ln_Gamma_k
                // These temperature-derivative terms combine B, C and ln Psi. In standard mode B =
                // C = 0, so only the ln Psi parts remain.
                this.TdsurdT_ln_Gamma_k = new List<double>();
                for (int k = 0; k < this.groups.Count; k++)
                {
                    double som_m = 0.0;
                    for (int m = 0; m < this.groups.Count; m++)
                    {
                        som_m += this.Theta_m[m] * this.Psi_nm[m][k];
                    }
                    double som_n = 0.0;
                    for (int n = 0; n < this.groups.Count; n++)
                    {
                        double som_m2 = 0.0;
                        for (int m = 0; m < this.groups.Count; m++)
                        {
                            som_m2 += this.Theta_m[m] * this.Psi_nm[m][n];
                        }
                        // The inner sum gathers differences of the n-th column's parameters
                        // between group k and each group m, weighted by Theta_m·Psi_mn.
                        double 
                            sommme_m = 0.0;
                            for (int m = 0; m < this.groups.Count; m++)
                            {
                                double somme_sous_m = this.Theta_m[m] * this.Psi_nm[m][n];
                                somme_sous_m *= (this.B_nm[k][n] - this.B_nm[m][n] + Math.Log(Psi_nm[k][n] / Psi_nm[m][n]) + (this.C_nm[k][n] - this.C_nm[m][n]) * 2.0 * T);
                                sommme_m += somme_sous_m;
                            }
                        som_n += this.Theta_m[n] * ((this.B_nm[n][k] + Math.Log(Psi_nm[n][k]) + 2*C_nm[n][k]*T) * Psi_nm[n][k] / som_m + Psi_nm[k][n] * sommme_m / (som_m2*som_m2));
                    }
                    this.TdsurdT_ln_Gamma_k.Add(this.Q_m[k] * som_n);
                }
                #endregion
                #region pur TdsurdT ln_Gamma_k
                this.TdsurdT_ln_Gamma_k_ipur = new List<List<double>>();
                for (int i = 0; i < this.nMolecule; i++)
                {
                    List<double> uTdsurdT_ln_Gamma_k = new List<double>();
                    for (int k = 0; k < this.RQk_i[i].Count; k++)
                    {
                        // Same expression as the mixture loop above, restricted to the groups of
                        // molecule i and weighted by its pure Theta values.
                        int K = this.groups.IndexOf(this.RQk_i[i][k].Group);
                        double som_m = 0.0;
                        for (int m = 0; m < this.RQk_i[i].Count; m++)
                        {
                            int M = this.groups.IndexOf(this.RQk_i[i][m].Group);
                            som_m += this.Theta_m_ipur[i][m] * this.Psi_nm[M][K];
                        }
                        double som_n = 0.0;
                        for (int n = 0; n < this.RQk_i[i].Count; n++)
                        {
                            int N = this.groups.IndexOf(this.RQk_i[i][n].Group);
                            double som_m2 = 0.0;
                            for (int m = 0; m < this.RQk_i[i].Count; m++)
                            {
                                int M = this.groups.IndexOf(this.RQk_i[i][m].Group);
                                som_m2 += this.Theta_m_ipur[i][m] * this.Psi_nm[M][N];
                            }
                            double sommme_m = 0.0;
                            for (int m = 0; m < this.RQk_i[i].Count; m++)
                            {
                                int M = this.groups.IndexOf(this.RQk_i[i][m].Group);
                                double somme_sous_m = this.Theta_m_ipur[i][m] * this.Psi_nm[M][N];
                                somme_sous_m *= (this.B_nm[K][N] - this.B_nm[M][N] + Math.Log(Psi_nm[K][N] / Psi_nm[M][N]) + (this.C_nm[K][N] - this.C_nm[M][N]) * 2.0 * T);
                                sommme_m += somme_sous_m;
                            }
                            som_n += this.Theta_m_ipur[i][n] * ((this.B_nm[N][K] + Math.Log(Psi_nm[N][K]) + 2* C_nm[N][K]*T) * Psi_nm[N][K] / som_m + Psi_nm[K][N] * sommme_m / (som_m2*som_m2));
                        }
                        uTdsurdT_ln_Gamma_k.Add(this.RQk_i[i][k].Qk * som_n);
                    }
                    this.TdsurdT_ln_Gamma_k_ipur.Add(uTdsurdT_ln_Gamma_k);
                }
                #endregion
                #region Somme Hexces
                // Hexces = R * T² * Somme_m(xm * Somme_k((nuik * (TdsurdT(ln_Gam_k) - TdsurdT_kpur(ln_Gam_k)))
                double somme_m = 0.0;
                for (int m = 0; m < this.nMolecule; m++)
                {
                    double som_k = 0.0;
                    for (int k = 0; k < this.RQk_i[m].Count; k++)
                    {
                        int K = this.groups.IndexOf(this.RQk_i[m][k].Group);
                        // x_m is multiplied inside the group loop, so each group of molecule m
                        // contributes x_m·ν_mk times the mixture-minus-pure difference.
                        som_k += this.x_i[m] * this.RQk_i[m][k].nu * (this.TdsurdT_ln_Gamma_k[K] - this.TdsurdT_ln_Gamma_k_ipur[m][k]);
                    }
                    somme_m += som_k;
                }
                this.HExces = -ThermoUtil.R * T * somme_m;
                #endregion
            }
            #endregion

            #region Gamma_i
            // LnGamma = ln_Gamma_i = ln_Gamma_i_combinatorial + ln_Gamma_i_residual
            this.LnGamma = new List<double>();
            this.GExces = 0.0;
            for (int i = 0; i < this.nMolecule; i++)
            {
                double ln_Gamma_i = this.log_gamma_i(i);
                this.LnGamma.Add(ln_Gamma_i);
                // GExces accumulates Σ x_i·ln γ_i before being scaled by R·T. SExces therefore
                // depends on whether HExces was computed.
                this.GExces += this.x_i[i] * ln_Gamma_i;
            }
            this.GExces *= ThermoUtil.R * T; // G = R * T * Somme_i(x_i * log_gamma_i)
            this.SExces = (this.HExces - this.GExces) / T;
            #endregion
        }
        private double psi_nm(int n, int m, double T)
        {
            // In standard mode, A = 100 and T = 300 give Psi = exp(−1/3) ≈ 0.717. In modified mode
            // with B = 0.1 and C = 0, a = 100 + 0.1·300 = 130, so Psi = exp(−130/300) ≈ 0.648.
            double aij = this.A_nm[n][m];
            if (modified)
            {
                aij += (B_nm[n][m] + T * C_nm[n][m]) * T;
            }
            return Math.Exp(-aij / T);
        }
        /// <summary>
        /// Index du composé
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private double log_gamma_i(int i)
        {

            // Ln_gamma_i = 1 + ln( V_i/x_i ) - 5*Q_i*(1 - V_i/F_i + ln(V_i/F_i))) + Q_i(1 - ln(Somme_k(Theta_ik*Psi_ik)) - Somme_k(Thetaik * Psi_ki/Somme_m(Thetam * Psi_mk)))
            double gi_comb = this.log_gamma_i_combinatorial(i);
            // The residual part uses ln_Gamma_k and ln_Gamma_k_ipur, so calcul must have filled
            // them for the current T.
            double gi_resid = this.log_gamma_i_residual(i);
            return gi_comb + gi_resid;
        }

        /// <summary>
        /// Calcul du log_gamma_i combinatoire en fontion de l'index du composé i et de l'UNIFAC utilisé
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private double log_gamma_i_combinatorial(int i)
        {
            // Only the first two terms switch to V' in modified mode; the q_i term always uses V
            // and F. For a molecule at x = 1, V = V' = F = 1, so the result is 1 − 1 + 0 − 5·q·0 =
            // 0.
            double Vi = this.modified ? -this.Vprime_i[i] + Math.Log(Vprime_i[i]) : -this.V_i[i] + Math.Log(this.V_i[i]);
            return 1 + Vi - 5 * this.q_i[i] * (1 - this.V_i[i] / this.F_i[i] + Math.Log(this.V_i[i] / this.F_i[i]));
        }

        /// <summary>
        /// Calcul du log_gamma_i residuel en fontion de l'index du composé i
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private double log_gamma_i_residual(int i)
        {
            double log_gamma_r_i = 0.0;
            double log_gamma_rk_ipur = 0.0;
            for (int k = 0; k < this.RQk_i[i].Count; k++)
            {
                // Maps the molecule-local position k to the global position used by ln_Gamma_k.
                int l_gam_k = this.groups.IndexOf(this.RQk_i[i][k].Group);
                log_gamma_r_i += this.RQk_i[i][k].nu * this.ln_Gamma_k[l_gam_k];
                log_gamma_rk_ipur += this.RQk_i[i][k].nu * this.ln_Gamma_k_ipur[i][k];
            }
            // Each group's term is weighted by its count ν. For a molecule at x = 1 with distinct
            // groups, the mixture and pure Theta values coincide, so this difference is 0.
            return log_gamma_r_i - log_gamma_rk_ipur;
        }
        #endregion
    }
}
