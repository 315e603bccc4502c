using JalteNex;

namespace Cinetique
{
    /// <summary>
    /// Classe définissant une espèce réactionnelle.
    /// </summary>
    public class EspeceReaction
    {
        /// <summary>
        /// Nom de l'espèce réactionnelle
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Le nombre stoechiométrique singninant que si est ^positif, c'est un produit, s'il est négatif un réactif.
        /// </summary>
        public double NombreStoechiometrique { get; set; }

        /// <summary>
        /// La quantité initiale de l'espèce utilisée dans le mécanisme.
        /// </summary>
        public double QuantiteInitiale { get; set; }

        /// <summary>
        /// La quantité utilisée dans le mécanisme SAUF si c'est un catalyseur.
        /// </summary>
        public double Quantite { get; private set; }

        /// <summary>
        /// La grandeur molaire associée à une espèce.
        /// </summary>
        public double GrandeurMolaire { get; set; }

        /// <summary>
        /// L'état de l'espèce.
        /// </summary>
        public ETAT Etat { get; set; }

        /// <summary>
        /// Flag indiquant si l'espèce est bien le solvant.
        /// </summary>
        public bool IsSolvant { get; set; }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public EspeceReaction()
        {
            Name = "?";
            NombreStoechiometrique = 0;
            QuantiteInitiale = 0;
            GrandeurMolaire = 1;
            Etat = ETAT.SOLUTION;
            IsSolvant = false;
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="other">L'objet de type EspeceReaction à copier.</param>
        public EspeceReaction(EspeceReaction other)
        {
            Name = other.Name;
            NombreStoechiometrique = other.NombreStoechiometrique;
            QuantiteInitiale = other.QuantiteInitiale;
            GrandeurMolaire = other.GrandeurMolaire;
            Etat = other.Etat;
            IsSolvant = other.IsSolvant;
        }

        /// <summary>
        /// Permet de déterminer la concentration sur la base d'un avancement x
        /// </summary>
        /// <param name="x">La valeur de l'avancement.</param>
        /// <returns></returns>
        public double GetC(double x)
        {
            // The solvent keeps its initial quantity regardless of x, since
            // it is treated as constant.
            if (!IsSolvant)
            {
                // Amount at progress x: initial 1.0 and nu -2 at x 0.3 gives 0.4; the result may
                // go negative and is not clamped here.
                Quantite = QuantiteInitiale + NombreStoechiometrique * x;
            }
            else
            {
                Quantite = QuantiteInitiale;
            }
            return Quantite;
        }
    }
}
