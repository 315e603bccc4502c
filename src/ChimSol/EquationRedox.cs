using System;
using System.Collections.Generic;
using JalteNex;

namespace ChimSol
{
    /// <summary>
    /// Une demi-équation de la table TableSaucesEquationsRedox : le couple redox (RedoxEntry) avec
    /// son E°, ses coefficients et ses données de cinétique (courant d'échange, diffusion, Flade).
    /// </summary>
    public class EquationRedox : RedoxEntry
    {
        public int EquationRedoxID { get; set; }
        public string RefRedoxID { get; set; }
        public double E0 { get; set; }
        public string FormuleAutre { get; set; }
        public string DemiEquation { get; set; }
        /// <summary>
        /// Nombre d'électrons échangés : le N du couple.
        /// </summary>
        public int NNernst { get { return (int)N; } set { N = value; } }
        public double CoeffRed { get; set; }
        public double CoeffH2O { get; set; }
        public double CoeffH2 { get; set; }
        public double CoeffO2 { get; set; }
        public double CoeffAutre { get; set; }
        public bool AutoRedox { get; set; }
        public bool DataCinRedox { get; set; }
        public double LogJ0 { get; set; }
        public double EtaOx { get; set; }
        public double EtaRed { get; set; }
        public double CourantDiffusionOx { get; set; }
        public double CourantDiffusionRed { get; set; }
        public double CourantDiffusionAutre { get; set; }
        public double Alpha { get; set; }
        public double IntensiteFlade { get; set; }
        public double PotentielFlade { get; set; }
        public CINETIQUEREACTION CinetiqueReaction { get; set; }
        public ETAT EtatOx { get; set; }
        public ETAT EtatRed { get; set; }
        public ETAT EtatAutre { get; set; }

        // --------------- Constructeurs ------------------
        public EquationRedox() : base()
        {
            EquationRedoxID = 0;
            RefRedoxID = "";
            E0 = 0;
            FormuleAutre = "";
            DemiEquation = "";
            CoeffRed = 1;
            CoeffH2O = CoeffH2 = CoeffO2 = CoeffAutre = 0;
            AutoRedox = false;
            DataCinRedox = false;
            LogJ0 = -3;
            EtaOx = EtaRed = 0;
            CourantDiffusionOx = CourantDiffusionRed = CourantDiffusionAutre = 0;
            Alpha = 0.5;
            IntensiteFlade = PotentielFlade = 0;
            CinetiqueReaction = CINETIQUEREACTION.AUCUNE;
        }
        public EquationRedox(EquationRedox other) : base()
        {
            InitialiseWith(other);
        }
        /// <summary>
        /// Recopie toutes les données de other dans cette équation.
        /// </summary>
        public void InitialiseWith(EquationRedox other)
        {
            Symbole = other.Symbole;
            FormuleOx = other.FormuleOx;
            FormuleRed = other.FormuleRed;
            LogK0 = other.LogK0;
            N = other.N;
            CoeffH = other.CoeffH;
            IndexOx = other.IndexOx;
            CoeffOx = other.CoeffOx;
            Pcpt = other.Pcpt;
            EquationRedoxID = other.EquationRedoxID;
            RefRedoxID = other.RefRedoxID;
            E0 = other.E0;
            FormuleAutre = other.FormuleAutre;
            DemiEquation = other.DemiEquation;
            CoeffRed = other.CoeffRed;
            CoeffH2O = other.CoeffH2O;
            CoeffH2 = other.CoeffH2;
            CoeffO2 = other.CoeffO2;
            CoeffAutre = other.CoeffAutre;
            AutoRedox = other.AutoRedox;
            DataCinRedox = other.DataCinRedox;
            LogJ0 = other.LogJ0;
            EtaOx = other.EtaOx;
            EtaRed = other.EtaRed;
            CourantDiffusionOx = other.CourantDiffusionOx;
            CourantDiffusionRed = other.CourantDiffusionRed;
            CourantDiffusionAutre = other.CourantDiffusionAutre;
            Alpha = other.Alpha;
            IntensiteFlade = other.IntensiteFlade;
            PotentielFlade = other.PotentielFlade;
            CinetiqueReaction = other.CinetiqueReaction;
            EtatOx = other.EtatOx;
            EtatRed = other.EtatRed;
            EtatAutre = other.EtatAutre;
        }
        /// <summary>
        /// "Ox" + separateur + "Red", par exemple "Fe3+/Fe2+".
        /// </summary>
        public string OxRedString(string separateur)
        {
            return FormuleOx + separateur + FormuleRed;
        }
    }

    /// <summary>
    /// Liste de demi-équations redox.
    /// </summary>
    public class EquationRedoxListe : List<EquationRedox>
    {
        public EquationRedoxListe() : base()
        {
        }
        public EquationRedoxListe(EquationRedoxListe other) : base()
        {
            foreach (EquationRedox item in other)
            {
                this.Add(new EquationRedox(item));
            }
        }
        /// <summary>
        /// Les équations de la liste qui appartiennent au système redox refRedoxID.
        /// </summary>
        public EquationRedoxListe EquationRedoxListeByRefRedoxID(string refRedoxID)
        {
            EquationRedoxListe liste = new EquationRedoxListe();
            foreach (EquationRedox item in this)
            {
                if (item.RefRedoxID == refRedoxID)
                    liste.Add(item);
            }
            return liste;
        }
        /// <summary>
        /// Ligne index du tableau des constantes : la demi-équation, E° et son drapeau ; un index
        /// hors de la liste donne "", 0 et faux.
        /// </summary>
        public void GetConstanteRedox(int index, out string equationRedox, out double E0, out bool autoRedox)
        {
            equationRedox = "";
            E0 = 0;
            autoRedox = false;
            if ((index >= 0) && (index < this.Count))
            {
                equationRedox = this[index].DemiEquation;
                E0 = this[index].E0;
                autoRedox = this[index].AutoRedox;
            }
        }
        /// <summary>
        /// Index de l'équation dont l'oxydant a le degré dOx et le réducteur le degré dRed (degrés
        /// lus dans la table des espèces), -1 si aucune.
        /// </summary>
        public int GetNumByDOx(double dOx, double dRed)
        {
            for (int i = 0; i < this.Count; i++)
            {
                Espece ox = ChimSolDB.EspeceByID(this[i].FormuleOx);
                Espece red = ChimSolDB.EspeceByID(this[i].FormuleRed);
                if (ox != null && red != null && ox.Degre == dOx && red.Degre == dRed)
                    return i;
            }
            return -1;
        }
    }
}
