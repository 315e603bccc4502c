/*
 * Collects, from the compounds selected for the beaker and the burette, the acid-base species,
 * complex or precipitate pairs and redox equations whose constants a calculation needs, and
 * exposes them by index for reading and editing. Initialise(becher, burette, union) first clears
 * everything. It then fills EspeceListe, CplxListe and EquationRedoxListe from ChimSolDB lookups,
 * caches their counts and sets FlagInitialise. The Get/Set accessors and the Possede* queries only
 * read those lists, so they reflect the mixture as of the last Initialise call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ChimSol
{
    /// <summary>
    /// Classe qui regroupe toutes les constantes (Ka, Ks, Logbeta)
    /// </summary>
    public class Constantes
    {
        public EspeceListe EspeceListe { get; set; }
        public CplxListe CplxListe { get; set; }
        public EquationRedoxListe EquationRedoxListe { get; set; }

        /// <summary>
        /// Snapshot counts written at the end of Initialise; they are not refreshed if the lists
        /// are changed afterwards.
        /// </summary>
        public int NbConstantesAcide { get; set; }
        public int NbConstantesPcpt { get; set; }
        public int NbConstantesCplx { get; set; }
        public int NbConstantesRedox { get; set; }

        /// <summary>
        /// Set true only at the end of Initialise and reset by Effacer; Cache is only reset and
        /// copied in this class.
        /// </summary>
        public bool FlagInitialise { get; set; }
        public bool Cache { get; set; }

        /// <summary>
        /// FlagAcide is set when a species with at least one acidic hydrogen is found, and FlagH
        /// when water is among the species. FlagRedox is only reset and copied here, never set
        /// true.
        /// </summary>
        public bool FlagAcide { get; set; }
        public bool FlagH { get; set; }
        public bool FlagRedox { get; set; }


        /// <summary>
        /// Constructeur
        /// </summary>
        public Constantes()
        {
            Cache = false;
            FlagInitialise = false;
            NbConstantesAcide = NbConstantesPcpt = NbConstantesCplx = NbConstantesRedox = 0;
            FlagAcide = false;
            FlagH = false;
            FlagRedox = false;
            this.EspeceListe = new EspeceListe();
            this.CplxListe = new CplxListe();
            this.EquationRedoxListe = new EquationRedoxListe();
        }

        /// <summary>
        /// Copies every scalar and builds new list objects from the other instance's lists, so a
        /// later Effacer on the copy does not empty the source's lists.
        /// </summary>
        public Constantes(Constantes other)
        {
            Cache = other.Cache;
            FlagInitialise = other.FlagInitialise;
            NbConstantesAcide = other.NbConstantesAcide;
            NbConstantesPcpt = other.NbConstantesPcpt;
            NbConstantesCplx = other.NbConstantesCplx;
            NbConstantesRedox = other.NbConstantesRedox;
            FlagAcide = other.FlagAcide;
            FlagH = other.FlagH;
            FlagRedox = other.FlagRedox;
            this.EspeceListe = new EspeceListe(other.EspeceListe);
            this.CplxListe = new CplxListe(other.CplxListe);
            this.EquationRedoxListe = new EquationRedoxListe(other.EquationRedoxListe);
        }
        
        /// <summary>
        /// Effacer
        /// </summary>
        #region Effacer()
        public void Effacer()
        {
            // Restores the constructor state but clears the existing list objects instead of
            // replacing them, so any other holder of these list references also sees them empty.
            Cache = false;
            FlagInitialise = false;
            NbConstantesAcide = NbConstantesPcpt = NbConstantesCplx = NbConstantesRedox = 0;
            FlagAcide = false;
            FlagH = false;
            FlagRedox = false;
            this.EspeceListe.Clear();
            this.CplxListe.Clear();
            this.EquationRedoxListe.Clear();
        }
        #endregion

        /// <summary>
        /// Initialise
        /// </summary>
        public void Initialise(SelectionListe listeMelange)
        {
            // Passes an empty burette list and no union, so only the compounds of this single list
            // contribute species, complexes and redox equations.
            SelectionListe recipient2 = new SelectionListe();
            Initialise(listeMelange, recipient2, false);
        }

        /// <summary>
        /// Walks every species of every selected compound. Water only raises FlagH and is not
        /// stored. Species with no acidic hydrogen (NbH_max of 0) are skipped. Each acid species is
        /// added once, keyed by its Formule, because ExisteDataWithID returns a negative index when
        /// it is absent.
        /// </summary>
        private void build_EspeceListe(SelectionListe recipient)
        {
            foreach (Selection s in recipient)
            {
                Compose compose = ChimSolDB.ComposeByID(s.IDx);
                for (int i = 0; i < compose.NbEsp; i++)
                {
                    Espece espece = ChimSolDB.EspeceByID(compose.GetEspeceID(i));
                    if (espece.IsHOH)
                        this.FlagH = true;
                    else if (espece.NbH_max > 0)
                    {
                        FlagAcide = true;
                        if (this.EspeceListe.ExisteDataWithID(espece.Formule) < 0)
                            this.EspeceListe.Add(espece);
                    }
                }
            }
        }

        /// <summary>
        /// Tries every species of recipient1 against every species of recipient2. When both lists
        /// are the same list, each pair is queried in both orders, for example (A, B) and then (B,
        /// A).
        /// </summary>
        private void build_cplxpcpt(SelectionListe recipient1, SelectionListe recipient2)
        {
            foreach (Selection s1 in recipient1) //forme l'ensemble des complexes vis à vis des items de Composé
            {
                Compose c1 = ChimSolDB.ComposeByID(s1.IDx);
                string formule1;
                for (int i = 0; i < c1.NbEsp; i++)
                {
                    Espece e1 = ChimSolDB.EspeceByID(c1.GetEspeceID(i));

                    // A conjugate-base species is represented by "OH-" when IsH is true; otherwise
                    // its name is replaced by an empty string before the pair is looked up.
                    if (e1.Nature == NATURE.ACIDECONJUGUE)
                        formule1 = e1.IsH ? "OH-" : "";
                    else
                        formule1 = e1.Formule;

                    foreach (Selection s2 in recipient2)
                    {
                        Compose c2 = ChimSolDB.ComposeByID(s2.IDx);

                        string formule2;
                        for (int j = 0; j < c2.NbEsp; j++)
                        {
                            Espece e2 = ChimSolDB.EspeceByID(c2.GetEspeceID(j));
                            if (e2.Nature == NATURE.ACIDECONJUGUE)
                                formule2 = e2.IsH ? "OH-" : "";
                            else
                                formule2 = e2.Formule;

                            // A species is never paired with itself; only the two formulas, not
                            // the species objects, are compared.
                            if (formule1 != formule2) //il faut que les espèces donnant les complexes soient différentes
                            {
                                // Adds the database entry only when one exists for this ordered
                                // pair and the same (formule1, formule2) pair is not already in
                                // CplxListe.
                                Cplx cplx = ChimSolDB.GetCplxByID(formule1, formule2, false);
                                if (cplx != null && 
                                    this.CplxListe.ExisteDataWithID(formule1, formule2, false) < 0)
                                    this.CplxListe.Add(cplx); //on n'ajoute pas un complexe qui existe déjà
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// idListe is shared by the caller across the beaker and burette passes. This way the
        /// equations of a given RefRedoxID are loaded only once, even if that ID appears in both
        /// vessels or in several species.
        /// </summary>
        private void build_redox(SelectionListe recipient, ref List<string> idListe)
        {
            foreach (Selection s in recipient)
            {
                Compose compose = ChimSolDB.ComposeByID(s.IDx);
                for (int i = 0; i < compose.NbEsp; i++)
                {
                    string equationID = ChimSolDB.EspeceByID(compose.GetEspeceID(i)).RefRedoxID;
                    if (!idListe.Contains(equationID))
                    {
                        List<EquationRedox> EquationRedoxListe = ChimSolDB.EquationRedoxListeByRefRedoxID(equationID, true);
                        foreach (EquationRedox equationRedox in EquationRedoxListe)
                        {
                            this.EquationRedoxListe.Add(equationRedox);
                        }
                        // The ID is recorded even when the lookup returned no equations, so it is
                        // not queried again.
                        idListe.Add(equationID);
                    }
                }
            }
        }

        public void Initialise(SelectionListe becherListe, SelectionListe buretteListe, bool unionListe)
        {
            // Clearing first keeps repeated calls from piling up entries from a previous mixture.
            Effacer();
            build_EspeceListe(becherListe);
            build_EspeceListe(buretteListe);

            // Complexes are first formed within each vessel. Beaker–burette pairs are added only
            // when unionListe is true, and only in the beaker-then-burette argument order.
            build_cplxpcpt(becherListe, becherListe);
            build_cplxpcpt(buretteListe, buretteListe);
            if (unionListe)
            {
                build_cplxpcpt(becherListe, buretteListe);
            }
            // One list of already-loaded redox IDs serves both vessels, which removes duplicates
            // across them.
            List<string> idListe = new List<string>();
            build_redox(becherListe, ref idListe);
            build_redox(buretteListe, ref idListe);

            NbConstantesAcide = this.EspeceListe.Count;
            NbConstantesPcpt = this.CplxListe.NbConstantesPcpt;
            NbConstantesCplx = this.CplxListe.NbConstantesCplx;
            NbConstantesRedox = this.EquationRedoxListe.Count;
            
            FlagInitialise = true; //La constante est initialisée
        }

        #region Méthode GetConstante
        /// <summary>
        /// Reads by position in EspeceListe, so index must lie between 0 and NbConstantesAcide − 1.
        /// </summary>
        public void GetConstanteAcide(int index,
            out int nbH_max,
            out string formuleAcide,
            out double pKa1, out double pKa2, out double pKa3, out double pKa4,
            out bool autoAcide)
        {
            Espece espece = this.EspeceListe[index];
            nbH_max = espece.NbH_max;
            formuleAcide = espece.FormuleAcide;
            pKa1 = espece.PKa1;
            pKa2 = espece.PKa2; 
            pKa3 = espece.PKa3;
            pKa4 = espece.PKa4;
            autoAcide = espece.AutoAcide;
        }
        /// <summary>
        /// Writes into the species objects held in EspeceListe; FormuleAcide is not changed.
        /// </summary>
        public void SetConstanteAcide(int index,
            int nbH_max,
            double pKa1, double pKa2, double pKa3, double pKa4,
            bool autoAcide)
        {
            this.EspeceListe[index].NbH_max = nbH_max;
            this.EspeceListe[index].PKa1 = pKa1;
            this.EspeceListe[index].PKa2 = pKa2;
            this.EspeceListe[index].PKa3 = pKa3;
            this.EspeceListe[index].PKa4 = pKa4;
            this.EspeceListe[index].AutoAcide = autoAcide;
        }

        /// <summary>
        /// Returns false when no acid species was found during Initialise or when the ID is not in
        /// EspeceListe; otherwise it returns that species' AutoAcide flag.
        /// </summary>
        public bool ParticipeAReactionAcide(string especeID)
        {
            bool participe = false;
            if (this.FlagAcide)
            {
                int index = this.EspeceListe.ExisteDataWithID(especeID);
                if (index >= 0)
                    participe = this.EspeceListe[index].AutoAcide;
            }
            return participe;
        }

        /// <summary>
        /// Delegates to CplxListe, which resolves index among its precipitate constants.
        /// </summary>
        public void GetConstantePcpt(int index, 
            out string formulePcpt, out double pKs, out bool autoPcpt)
        {
            this.CplxListe.GetConstantePcpt(index, out formulePcpt, out pKs, out autoPcpt);
        }

        /// <summary>
        /// Delegates to CplxListe for the six stepwise logBeta values and their enable flags.
        /// </summary>
        public void GetConstanteCplx(int index, out string formuleCplx,
            out double logBeta1, out double logBeta2,  out double logBeta3,
            out double logBeta4, out double logBeta5,  out double logBeta6,
            out bool autoCplx1,  out bool autoCplx2,   out bool autoCplx3,
            out bool autoCplx4,  out bool autoCplx5,   out bool autoCplx6)
        {
            this.CplxListe.GetConstanteCplx(index, out formuleCplx, 
                out logBeta1, out logBeta2, out logBeta3, 
                out logBeta4, out logBeta5, out logBeta6, 
                out autoCplx1, out autoCplx2, out autoCplx3, 
                out autoCplx4, out autoCplx5, out autoCplx6);
        }

        /// <summary>
        /// Delegates to EquationRedoxListe for the equation text, its E0 and its enable flag.
        /// </summary>
        public void GetConstanteRedox(int index, out string equationRedox, out double E0, out bool autoRedox)
        {
            this.EquationRedoxListe.GetConstanteRedox(index, out equationRedox, out E0, out autoRedox);
        }
        #endregion

        /// <summary>
        /// True when water is present or any listed species has AutoAcide set. An empty list
        /// without water gives false.
        /// </summary>
        public bool PossedeAcide()
        {
            bool auto = this.FlagH;
            foreach (Espece espece in this.EspeceListe)
            {
                if (espece.AutoAcide)
                    auto = true;
            }
            return auto;
        }

        /// <summary>
        /// True as soon as any complex has one level with a positive logBeta that is also enabled.
        /// For example, LogBeta2 = 3.5 with AutoCplx2 true is enough, even if every other level is
        /// 0. Levels with logBeta ≤ 0 are ignored whatever their flag.
        /// </summary>
        public bool PossedeCplx()
        {
            bool auto = false;
            foreach (Cplx cplx in this.CplxListe)
            {
                if (cplx.LogBeta1 > 0 && cplx.AutoCplx1 == true)
                    auto = true;
                if (cplx.LogBeta2 > 0 && cplx.AutoCplx2 == true)
                    auto = true;
                if (cplx.LogBeta3 > 0 && cplx.AutoCplx3 == true)
                    auto = true;
                if (cplx.LogBeta4 > 0 && cplx.AutoCplx4 == true)
                    auto = true;
                if (cplx.LogBeta5 > 0 && cplx.AutoCplx5 == true)
                    auto = true;
                if (cplx.LogBeta6 > 0 && cplx.AutoCplx6 == true)
                    auto = true;
            }
            return auto;
        }

        /// <summary>
        /// A precipitate counts only if its pKs is strictly positive and AutoPcpt is true.
        /// </summary>
        public bool PossedePcpt()
        {
            bool auto = false;
            foreach (Cplx cplx in this.CplxListe)
            {
                if (cplx.PKs > 0 && cplx.AutoPcpt == true)
                    auto = true;
            }
            return auto;
        }

        /// <summary>
        /// Item-number-to-index mapping is done entirely by CplxListe.
        /// </summary>
        public int GetIndexOfPcpt(int numItem)
        {
            return this.CplxListe.GetIndexOfPcpt(numItem);
        }

        public int GetIndexOfCplx(int numItem)
        {
            return this.CplxListe.GetIndexOfCplx(numItem);
        }
    }
}
