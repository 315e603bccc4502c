using System;
using JalteNex;

namespace ChimSol
{
    /// <summary>
    /// Une espèce de la table TableSaucesEspeces. Formule est la forme de base (ligand) d'une
    /// famille acide-base ; Formule1 à Formule4 portent 1 à 4 H+ de plus. PKa1 est le pKa de la
    /// forme la plus protonée (Formule de rang NbH_max), Gamma0 à Gamma4 les conductivités des
    /// formes 0 à 4.
    /// </summary>
    public class Espece
    {
        public double Masse { get; set; }
        public NATURE Nature { get; set; }
        public int Charge { get; set; }
        public ETAT Etat { get; set; }
        public bool PropRedox { get; set; }
        public bool Cache { get; set; }
        public int NbH_max { get; set; }
        public string Formule { get; set; }
        public string Formule1 { get; set; }
        public string Formule2 { get; set; }
        public string Formule3 { get; set; }
        public string Formule4 { get; set; }
        public double PKa1 { get; set; }
        public double PKa2 { get; set; }
        public double PKa3 { get; set; }
        public double PKa4 { get; set; }
        public double Gamma0 { get; set; }
        public double Gamma1 { get; set; }
        public double Gamma2 { get; set; }
        public double Gamma3 { get; set; }
        public double Gamma4 { get; set; }
        public PROBLEME Probleme { get; set; }
        public double Henry { get; set; }
        public int GazID { get; set; }
        public bool AutoAcide { get; set; }
        public double Degre { get; set; }
        public string RefRedoxID { get; set; }
        public int SpectreID { get; set; }

        // --------------- Constructeurs ------------------
        public Espece()
        {
            Masse = 0;
            Nature = NATURE.INERTE;
            Charge = 0;
            Etat = ChimSolUtil.EtatFromInt(0);
            PropRedox = false;
            Cache = false;
            NbH_max = 0;
            Formule = Formule1 = Formule2 = Formule3 = Formule4 = "";
            PKa1 = PKa2 = PKa3 = PKa4 = 0;
            Gamma0 = Gamma1 = Gamma2 = Gamma3 = Gamma4 = 0;
            Probleme = PROBLEME.AUCUN;
            Henry = 0;
            GazID = 0;
            AutoAcide = false;
            Degre = 0;
            RefRedoxID = "";
            SpectreID = -1;
        }
        public Espece(Espece other)
        {
            Masse = other.Masse;
            Nature = other.Nature;
            Charge = other.Charge;
            Etat = other.Etat;
            PropRedox = other.PropRedox;
            Cache = other.Cache;
            NbH_max = other.NbH_max;
            Formule = other.Formule;
            Formule1 = other.Formule1;
            Formule2 = other.Formule2;
            Formule3 = other.Formule3;
            Formule4 = other.Formule4;
            PKa1 = other.PKa1;
            PKa2 = other.PKa2;
            PKa3 = other.PKa3;
            PKa4 = other.PKa4;
            Gamma0 = other.Gamma0;
            Gamma1 = other.Gamma1;
            Gamma2 = other.Gamma2;
            Gamma3 = other.Gamma3;
            Gamma4 = other.Gamma4;
            Probleme = other.Probleme;
            Henry = other.Henry;
            GazID = other.GazID;
            AutoAcide = other.AutoAcide;
            Degre = other.Degre;
            RefRedoxID = other.RefRedoxID;
            SpectreID = other.SpectreID;
        }
        public Espece(string formule, NATURE nature, int charge, double masse,
            double gamma0, ETAT etat, bool propRedox, bool cache, int nbH_max,
            string formule1, string formule2, string formule3, string formule4,
            double pKa1, double pKa2, double pKa3, double pKa4,
            double gamma1, double gamma2, double gamma3, double gamma4,
            PROBLEME probleme, double henry, int gazID, bool autoAcide, double degre, string refRedoxID,
            int spectreID = -1)
        {
            Formule = formule;
            Nature = nature;
            Charge = charge;
            Masse = masse;
            Gamma0 = gamma0;
            Etat = etat;
            PropRedox = propRedox;
            Cache = cache;
            NbH_max = nbH_max;
            Formule1 = formule1;
            Formule2 = formule2;
            Formule3 = formule3;
            Formule4 = formule4;
            PKa1 = pKa1;
            PKa2 = pKa2;
            PKa3 = pKa3;
            PKa4 = pKa4;
            Gamma1 = gamma1;
            Gamma2 = gamma2;
            Gamma3 = gamma3;
            Gamma4 = gamma4;
            Probleme = probleme;
            Henry = henry;
            GazID = gazID;
            AutoAcide = autoAcide;
            Degre = degre;
            RefRedoxID = refRedoxID;
            SpectreID = spectreID;
        }

        /// <summary>
        /// Formule de référence : celle sous laquelle l'espèce est rangée dans la table.
        /// </summary>
        public string FormuleRef { get { return Formule; } }
        /// <summary>
        /// Forme la plus protonée (la forme acide) ; Formule pour une espèce sans H+ échangeable.
        /// </summary>
        public string FormuleAcide { get { return GetFormule(NbH_max); } }
        public bool IsH { get { return Formule == "H+"; } }
        /// <summary>
        /// Une espèce de l'eau : H+, OH- (ou HO-) ou H2O.
        /// </summary>
        public bool IsHOH { get { return IsH || Formule == "OH-" || Formule == "HO-" || Formule == "H2O"; } }

        /// <summary>
        /// indice = nombre de H+ portés en plus de la forme de base : 0 donne Formule, 4 donne
        /// Formule4 ; hors de 0..4, "".
        /// </summary>
        public string GetFormule(int indice)
        {
            string formule = "";
            switch (indice)
            {
                case 0:
                    formule = Formule;
                    break;
                case 1:
                    formule = Formule1;
                    break;
                case 2:
                    formule = Formule2;
                    break;
                case 3:
                    formule = Formule3;
                    break;
                case 4:
                    formule = Formule4;
                    break;
            }
            return formule;
        }
        /// <summary>
        /// Même indice que GetFormule ; hors de 0..4, 0.
        /// </summary>
        public double GetGamma(int indice)
        {
            double gamma = 0;
            switch (indice)
            {
                case 0:
                    gamma = Gamma0;
                    break;
                case 1:
                    gamma = Gamma1;
                    break;
                case 2:
                    gamma = Gamma2;
                    break;
                case 3:
                    gamma = Gamma3;
                    break;
                case 4:
                    gamma = Gamma4;
                    break;
            }
            return gamma;
        }
        /// <summary>
        /// indice de 0 à 3 : 0 donne PKa1 ; hors de 0..3, 0.
        /// </summary>
        public double GetPKa(int indice)
        {
            double pKa = 0;
            switch (indice)
            {
                case 0:
                    pKa = PKa1;
                    break;
                case 1:
                    pKa = PKa2;
                    break;
                case 2:
                    pKa = PKa3;
                    break;
                case 3:
                    pKa = PKa4;
                    break;
            }
            return pKa;
        }
        public void SetPKa(int indice, double valeur)
        {
            switch (indice)
            {
                case 0:
                    PKa1 = valeur;
                    break;
                case 1:
                    PKa2 = valeur;
                    break;
                case 2:
                    PKa3 = valeur;
                    break;
                case 3:
                    PKa4 = valeur;
                    break;
            }
        }
    }

    /// <summary>
    /// Liste d'espèces, repérées par leur formule.
    /// </summary>
    public class EspeceListe : System.Collections.Generic.List<Espece>
    {
        public EspeceListe() : base()
        {
        }
        /// <summary>
        /// Copie profonde : chaque espèce est recopiée.
        /// </summary>
        public EspeceListe(EspeceListe other) : base()
        {
            foreach (Espece item in other)
            {
                this.Add(new Espece(item));
            }
        }
        /// <summary>
        /// Index de l'espèce de formule formule, -1 si elle n'est pas dans la liste.
        /// </summary>
        public int ExisteDataWithID(string formule)
        {
            return this.FindIndex(e => e.Formule == formule);
        }
    }
}
