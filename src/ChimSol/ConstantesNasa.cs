using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Schema;
using System.Xml.Serialization;
using JalteNex;
using CalcEngine;
using Simulation;

namespace ChimSol
{
    /// <summary>
    /// Collects the acid, complex, precipitate and redox constants that apply to a given mixture.
    /// Each species, complex pair or redox reference appears at most once, and the counts are set
    /// only at the end of Initialise.
    /// </summary>
    public class ConstantesNasa
    {
        // Acides
        public EspeceListe EspeceListe { get; set; }
        // Complexes
        public CplxListe CplxListe { get; set; }
        // Redox
        public EquationRedoxListe EquationRedoxListe { get; set; }

        // NbConstantes Acide
        public int NbConstantesAcide { get; set; }
        // NbConstantes précipités
        public int NbConstantesPcpt { get; set; }
        // NbConstantes de complexation
        public int NbConstantesCplx { get; set; }
        // NbConstantes d'équations'oxydoréduction
        public int NbConstantesRedox { get; set; }
        // flag indiquant si le tableau est initialisé
        public bool FlagInitialise { get; set; }
        // flag indiquant si le tableau est caché ou pas
        public bool Cache { get; set; }
        // flag indiquant si le tableau possède des acides
        public bool FlagAcide { get; set; }
        // flag indiquant si le tableau possède du H+
        public bool FlagH { get; set; }
        // flag indiquant si le tableau possède des équations redox
        public bool FlagRedox { get; set; }
 
        public ConstantesNasa()
        {
            // indice désignant si le tableau est caché ou pas
            Cache = false;
            // flag indiquant si le tableau est initialisé
            FlagInitialise = false;
            // nombre de constantes d'acides
            NbConstantesAcide = NbConstantesPcpt = NbConstantesCplx = NbConstantesRedox = 0;
            // flags initialisés à faux
            FlagAcide = FlagH = FlagRedox = false;
            // listes d'espèces dont on a extrait les données
            EspeceListe = new EspeceListe();
            // listes de complexes dont on a extrait les données
            CplxListe = new CplxListe();
            // liste des équations redox
            EquationRedoxListe = new EquationRedoxListe();
        }

        public ConstantesNasa(ConstantesNasa other)
        {
            this.Cache = other.Cache;
            this.FlagInitialise = other.FlagInitialise;
            this.NbConstantesAcide = other.NbConstantesAcide;
            this.NbConstantesPcpt = other.NbConstantesPcpt;
            this.NbConstantesCplx = other.NbConstantesCplx;
            this.NbConstantesRedox = other.NbConstantesRedox;
            this.FlagAcide = other.FlagAcide;
            this.FlagH = other.FlagH;
            this.FlagRedox = other.FlagRedox;
            // Each list is copied into a new list object, so clearing or adding to one
            // ConstantesNasa never affects the other.
            this.EspeceListe = new EspeceListe(other.EspeceListe);
            this.CplxListe = new CplxListe(other.CplxListe);
            this.EquationRedoxListe = new EquationRedoxListe(other.EquationRedoxListe);
        }

        public void Effacer()
        {
            // indice désignant si le tableau est caché ou pas
            Cache = false;
            // flag indiquant si le tableau est initialisé
            FlagInitialise = false;
            // nombre de constantes d'acides
            NbConstantesAcide = NbConstantesPcpt = NbConstantesCplx = NbConstantesRedox = 0;
            // espèces initialement absentes du tableau
            FlagAcide = FlagH = FlagRedox = false;
            // listes d'espèces dont on a extrait les données
            EspeceListe.Clear();
            CplxListe.Clear();
            EquationRedoxListe.Clear();
        }

        /// <summary>
        /// A beaker-only mixture: an empty burette list and no pairs between the two containers.
        /// </summary>
        public void Initialise(SelectionListe listeMelange)
        {
            // on crée une liste vide
            SelectionListe buretteListe = new SelectionListe();
            // on initialise les espèces à partie du mélange
            Initialise(listeMelange, buretteListe, false);
        }

        private void build_EspeceListe(SelectionListe recipient)
        {
            foreach (Selection selection in recipient)
            {
                Compose c = ChimSolDB.ComposeByID(selection.IDx);
                // on regarde s'il y a des espèces pouvant être acides
                for (int i = 0; i < c.NbEsp; i++)
                {
                    Espece esp = ChimSolDB.EspeceByID(c.GetEspeceID(i));
                    // Water only sets FlagH and is never added to the acid list. Any other species
                    // with at least one acidic H is added once, keyed by its Formule.
                    if (esp.IsHOH)
                    {
                        FlagH = true;
                    }
                    else if (esp.NbH_max > 0)
                    {
                        FlagAcide = true;
                        if (EspeceListe.ExisteDataWithID(esp.Formule) < 0)
                        {
                            // si donnée n'existe pas, on l'ajoute
                            EspeceListe.Add(esp);
                        }
                    }
                }
            }
        }

        private void build_cplxpcpt(SelectionListe recipient1, SelectionListe recipient2)
        {
            foreach (Selection s1 in recipient1)
            {
                Compose c1 = ChimSolDB.ComposeByID(s1.IDx);
                // on veut regarder tous les couples de réservoirs
                for (int i = 0; i < c1.NbEsp; i++)
                {
                    Espece esp1 = ChimSolDB.EspeceByID(c1.GetEspeceID(i));
                    // A conjugate acid is matched by "OH-" when IsH is set, and by "" otherwise.
                    // Complexes with hydroxide are therefore looked up by the ion and not by the
                    // species itself.
                    string especeID1 = (esp1.Nature == NATURE.ACIDECONJUGUE) ? 
                                       (esp1.IsH ? "OH-" : "") : esp1.Formule;
                    foreach (Selection s2 in recipient2)
                    {
                        Compose c2 = ChimSolDB.ComposeByID(s2.IDx);
                        for (int j = 0; j < c2.NbEsp; j++)
                        {
                            Espece esp2 = ChimSolDB.EspeceByID(c2.GetEspeceID(j));
                            string especeID2 = (esp2.Nature == NATURE.ACIDECONJUGUE) ?
                                               (esp2.IsH ? "OH-" : "") : esp2.Formule;

                            // A species is never paired with itself. The same list is passed twice
                            // to find pairs inside one container.
                            if (especeID1 != especeID2)
                            {
                                Cplx d = ChimSolDB.GetCplxByID(especeID1, especeID2, false);
                                // on veut si oui ou non le complexe est dans la base de données
                                if ((d != null) && (CplxListe.ExisteDataWithID(especeID1, especeID2, false) < 0))
                                {
                                    // si donnée n'existe pas, on l'ajoute
                                    CplxListe.Add(d);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void build_redox(SelectionListe recipient, ref List<string> idListe)
        {
            foreach (Selection selection in recipient)
            {
                Compose c = ChimSolDB.ComposeByID(selection.IDx);
                // on regarde s'il y a des espèces pouvant être oxydantes ou réductrices
                for (int i = 0; i < c.NbEsp; i++)
                {
                    Espece esp = ChimSolDB.EspeceByID(c.GetEspeceID(i));
                    string refRedoxID = esp.RefRedoxID;
                    // idListe is shared between the beaker and burette calls, so each redox
                    // reference brings its equations in only once.
                    if (!idListe.Contains(refRedoxID))
                    {
                        foreach (EquationRedox equaRedox in ChimSolDB.EquationRedoxListeByRefRedoxID(refRedoxID, true))
                        {
                            EquationRedoxListe.Add(equaRedox);
                        }
                        idListe.Add(refRedoxID);
                    }
                }
            }
        }

        public void Initialise(SelectionListe becherListe, SelectionListe buretteListe, bool unionListe)
        {
            // on efface toutes les données acides, complexes, précpités
            // oxydants, réducteurs
            Effacer();
            // on y ajoute les espèces acides du becher
            build_EspeceListe(becherListe);
            // on y ajoute les espèces acides
            build_EspeceListe(buretteListe);
            // on y ajoute les données des complexes, des précipités entre chaque réservoirs du becher
            build_cplxpcpt(becherListe, becherListe);
            // on y ajoute les données des complexes, des précipités entre chaque réservoirs de la burette
            build_cplxpcpt(buretteListe, buretteListe);
            // on y ajoute les complexes inter-réservoirs si nécessaire
            if (unionListe)
            {
                // Pairs between the two containers are added only when unionListe is true.
                build_cplxpcpt(becherListe, buretteListe);
            }
            // on peut avoir à la fois oxydants et réducteurs dans becher et burette
            // pour éviter le doublon, on a besoin d'une liste temporaire des refRedoxID
            List<string> refRedoxIDTmp = new List<string>();
            build_redox(becherListe, ref refRedoxIDTmp);
            build_redox(buretteListe, ref refRedoxIDTmp);

            // récupération du nombre total de constantes acide et complexe
            NbConstantesAcide = EspeceListe.Count;
            NbConstantesPcpt = CplxListe.NbConstantesPcpt;
            NbConstantesCplx = CplxListe.NbConstantesCplx;
            NbConstantesRedox = EquationRedoxListe.Count;
            FlagRedox = NbConstantesRedox > 0;

            // le tableau des constantes a été intialisé
            FlagInitialise = true;
        }

        // obtenir les constantes pour la ligne index (relative au dataGrid)
        public void GetConstanteAcide(int index, out int nbH_max, out string formuleAcide,
                                      out double pKa1, out double pKa2, out double pKa3, out double pKa4, out bool autoAcide)
        {
            // On va récupérer le bon élément dans la liste
            Espece acide = EspeceListe[index];
            nbH_max = acide.NbH_max;
            formuleAcide = acide.FormuleAcide;
            pKa1 = acide.PKa1;
            pKa2 = acide.PKa2;
            pKa3 = acide.PKa3;
            pKa4 = acide.PKa4;
            autoAcide = acide.AutoAcide;
        }

        // modifier les constantes pour la ligne index (relative au dataGrid)
        public void SetConstanteAcide(int index, int nbH_max, double pKa1, double pKa2, double pKa3, double pKa4, bool autoAcide)
        {
            // On va récupérer le bon élément dans la liste
            EspeceListe[index].NbH_max = nbH_max;
            EspeceListe[index].PKa1 = pKa1;
            EspeceListe[index].PKa2 = pKa2;
            EspeceListe[index].PKa3 = pKa3;
            EspeceListe[index].PKa4 = pKa4;
            EspeceListe[index].AutoAcide = autoAcide;
        }

        // indique si une espèce appartenant à un Compose participe ou pas à une reaction acide-base
        // est utilisée pour autoriser ou interdire l'usage du surnageant bécher ou burette
        public bool ParticipeAReactionAcide(string especeID)
        {
            bool retour = false;
            // Returns false when no acid was found, or when the species is missing or has
            // AutoAcide cleared.
            if (FlagAcide)
            {
                int ind = EspeceListe.ExisteDataWithID(especeID);
                if (ind >= 0)
                {
                    retour = EspeceListe[ind].AutoAcide;
                }
            }
            return retour;
        }

        // obtenir les constantes pour la ligne index (relative au dataGrid)
        public void GetConstantePcpt(int index, out string formulePcpt, out double pKs, out bool autoPcpt)
        {
            // On va récupérer le bon élément dans la liste
            CplxListe.GetConstantePcpt(index, out formulePcpt, out pKs, out autoPcpt);
        }

        // obtenir les constantes pour la ligne index (relative au dataGrid)
        public void GetConstanteCplx(int index, out string formuleCplx, out double logBeta1, out double logBeta2,
                                     out double logBeta3, out double logBeta4, out double logBeta5, out double logBeta6,
                                     out bool autoCplx1, out bool autoCplx2, out bool autoCplx3, out bool autoCplx4,
                                     out bool autoCplx5, out bool autoCplx6)
        {
            // On va récupérer le bon élément dans la liste
            CplxListe.GetConstanteCplx(index, out formuleCplx, out logBeta1, out logBeta2, out logBeta3, 
                                       out logBeta4, out logBeta5, out logBeta6,
                                       out autoCplx1, out autoCplx2, out autoCplx3, out autoCplx4,
                                       out autoCplx5, out autoCplx6);
        }

        // obtenir les constantes pour la ligne index (relative au dataGrid)
        public void GetConstanteRedox(int index, out string equationRedox, out double E0, out bool autoRedox)
        {
            // On va récupérer le bon élément dans la liste
            EquationRedoxListe.GetConstanteRedox(index, out equationRedox, out E0, out autoRedox);
        }

        // regarde si le tableau possède des acides
        public bool PossedeAcide()
        {
            // Water alone (FlagH) is enough to count as having acids, even if no AutoAcide species
            // exists.
            bool retour = FlagH;
            foreach (Espece esp in EspeceListe)
            {
                if (esp.AutoAcide)
                {
                    retour = true;
                }
            }
            return retour;
        }

        // regarde si la liste possède des complexes
        public bool PossedeCplx()
        {
            bool retour = false;
            foreach (Cplx c in CplxListe)
            {
                // A complex counts only when its constant is positive and it is enabled. Zero or
                // negative constants are ignored.
                if ((c.LogBeta1 > 0) && c.AutoCplx1) { return true; }
                if ((c.LogBeta2 > 0) && c.AutoCplx2) { return true; }
                if ((c.LogBeta3 > 0) && c.AutoCplx3) { return true; }
                if ((c.LogBeta4 > 0) && c.AutoCplx4) { return true; }
                if ((c.LogBeta5 > 0) && c.AutoCplx5) { return true; }
                if ((c.LogBeta6 > 0) && c.AutoCplx6) { return true; }
            }
            return retour;
        }

        // regarde si la liste possède des précipités
        public bool PossedePcpt()
        {
            bool retour = false;
            foreach (Cplx c in CplxListe)
            {
                // A precipitate counts only when PKs is positive and AutoPcpt is set.
                if ((c.PKs > 0) && c.AutoPcpt) { return true; }
            }
            return retour;
        }

        public int GetIndexOfPcpt(int numItem)
        {
            return CplxListe.GetIndexOfPcpt(numItem);
        }

        public int GetIndexOfCplx(int numItem)
        {
            return CplxListe.GetIndexOfCplx(numItem);
        }
    }
}
