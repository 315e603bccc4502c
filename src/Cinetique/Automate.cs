using System;
using System.Collections.Generic;
using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace Cinetique
{
    /// <summary>
    /// Automate cellulaire de cinétique : NbRow × NbCol cellules, chacune une molécule A, B ou C.
    /// A chaque pas chaque molécule réagit avec une probabilité fixe selon la modélisation, puis le
    /// réacteur renouvelle le contenu : rien (fermé), une fraction au hasard remplacée par du A frais
    /// (RPA), ou un décalage d'une colonne avec une colonne de A frais à l'entrée (piston).
    /// </summary>
    public class Automate
    {
        // probabilités de réaction par pas
        private const double pAB = 0.05;
        private const double pBA = 0.02;
        private const double pBC = 0.03;
        private const double pAC = 0.02;
        // fraction du RPA renouvelée par pas
        private const double pRenouvellement = 0.02;

        private Random hasard;

        public int NbRow { get; private set; }
        public int NbCol { get; private set; }
        public List<Cellule> Cellules { get; private set; }
        public MODELISATION Modelisation { get; set; }
        public REACTEUR Reacteur { get; set; }

        public Automate()
        {
            NbRow = 20;
            NbCol = 20;
            hasard = new Random();
            Cellules = new List<Cellule>();
            for (int i = 0; i < NbRow * NbCol; i++) Cellules.Add(new Cellule());
            Modelisation = MODELISATION.AdB;
            Reacteur = REACTEUR.BATCH;
            Reset();
        }

        /// <summary>
        /// Toutes les cellules redeviennent A.
        /// </summary>
        public void Reset()
        {
            foreach (Cellule c in Cellules) c.Espece = "A";
        }

        /// <summary>
        /// Un pas de l'automate ; rend les pourcentages de A, B et C dans le réacteur.
        /// </summary>
        public void Step(out double a, out double b, out double c)
        {
            foreach (Cellule cel in Cellules)
            {
                double r = hasard.NextDouble();
                switch (cel.Espece)
                {
                    case "A":
                        if (r < pAB) cel.Espece = "B";
                        else if (Modelisation == MODELISATION.AdBAdC && r < pAB + pAC) cel.Espece = "C";
                        break;
                    case "B":
                        if (Modelisation == MODELISATION.AeB && r < pBA) cel.Espece = "A";
                        else if (Modelisation == MODELISATION.AdBdC && r < pBC) cel.Espece = "C";
                        break;
                }
            }

            switch (Reacteur)
            {
                case REACTEUR.RPA:
                    foreach (Cellule cel in Cellules)
                        if (hasard.NextDouble() < pRenouvellement) cel.Espece = "A";
                    break;
                case REACTEUR.PISTON:
                    for (int i = 0; i < NbRow; i++)
                    {
                        for (int j = NbCol - 1; j > 0; j--) Cellules[i * NbCol + j].Espece = Cellules[i * NbCol + j - 1].Espece;
                        Cellules[i * NbCol].Espece = "A";
                    }
                    break;
            }

            int nA = 0, nB = 0, nC = 0;
            foreach (Cellule cel in Cellules)
            {
                if (cel.Espece == "A") nA++;
                else if (cel.Espece == "B") nB++;
                else nC++;
            }
            a = 100.0 * nA / Cellules.Count;
            b = 100.0 * nB / Cellules.Count;
            c = 100.0 * nC / Cellules.Count;
        }
    }

    /// <summary>
    /// Une cellule de l'automate ; Brush (lié par TableCellules) suit l'espèce, aux couleurs des
    /// courbes du graphe : A rouge, B bleu, C vert.
    /// </summary>
    public class Cellule : ObservableObject
    {
        private string espece = "A";
        public string Espece
        {
            get { return espece; }
            set
            {
                if (espece == value) return;
                espece = value;
                RaisePropertyChanged("Espece");
                RaisePropertyChanged("Brush");
            }
        }

        public Brush Color()
        {
            switch (espece)
            {
                case "B": return Brushes.Blue;
                case "C": return Brushes.Green;
                default: return Brushes.Red;
            }
        }

        public Brush Brush { get { return Color(); } }
    }
}
