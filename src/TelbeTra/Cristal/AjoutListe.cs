using System.Collections.Generic;
using System.Windows.Media;

namespace TelbeTra.Cristal
{
    /// <summary>
    /// liste d'ajouts pour la visualisation des structures cristallines
    /// </summary>
    public class AjoutListe : List<Ajout>
    {
        /// <summary>
        /// nombre d'ajouts
        /// </summary>
        public int NbAjout { get { return Count; } }
        /// <summary>
        /// constructeur
        /// </summary>
        public AjoutListe()
        {
        }
        /// <summary>
        /// constructeur de recopie
        /// </summary>
        /// <param name="other"></param>
        public AjoutListe(AjoutListe other)
        {
            // A null other throws NullReferenceException here, since foreach cannot enumerate
            // null.
            foreach (Ajout a in other)
            {
                // Each entry is rebuilt through Ajout's copy constructor, so the new list holds
                // distinct Ajout objects rather than the same references as other.
                Add(new Ajout(a));
            }
        }
        /// <summary>
        /// vider la liste
        /// </summary>
        public void Effacer()
        {
            Clear();
        }
        /// <summary>
        /// modifier le symbole d'un ajout
        /// </summary>
        /// <param name="indice">position de l'ajout dans la liste</param>
        /// <param name="symbole">le nouveau symbole</param>
        public void SetSymbole(int indice, string symbole)
        {
            // Setters ignore an out-of-range index silently, so a wrong index leaves the list
            // unchanged and gives the caller no signal.
            if (indice >= 0 && indice < Count)
            {
                this[indice].Symbole = symbole;
            }
        }
        /// <summary>
        /// lire le symbole d'un ajout
        /// </summary>
        /// <param name="indice">position de l'ajout dans la liste</param>
        /// <returns>le symnole cherché</returns>
        public string GetSymbole(int indice)
        {
            if (indice < 0 || indice >= Count)
            {
                // The empty string doubles as the "no such entry" answer, so an entry with an
                // empty symbol reads the same as a bad index.
                return "";
            }
            return this[indice].Symbole;
        }
        /// <summary>
        /// modifier la couleur d'un ajout
        /// </summary>
        /// <param name="indice">position de l'ajout dans la liste</param>
        /// <param name="color">couleur en RGB</param>
        public void SetCouleur(int indice, Color color)
        {
            if (indice >= 0 && indice < Count)
            {
                this[indice].Couleur = color;
            }
        }
        /// <summary>
        /// lire la couleur d'un ajout
        /// </summary>
        /// <param name="indice">position de l'ajout dans la liste</param>
        /// <returns>un triplet RGB</returns>
        public Color GetCouleur(int indice)
        {
            if (indice < 0 || indice >= Count)
            {
                // Red is returned for a bad index, so callers cannot tell it apart from an entry
                // that really is red.
                return Colors.Red;
            }
            return this[indice].Couleur;
        }
        /// <summary>
        /// modifier le rayon d'un ajout
        /// </summary>
        /// <param name="indice">position de l'ajout dans la liste</param>
        /// <param name="rayon">le nouveau rayon (Angström)</param>
        public void SetRayon(int indice, double rayon)
        {
            if (indice >= 0 && indice < Count)
            {
                this[indice].Rayon = rayon;
            }
        }
        /// <summary>
        /// lire le rayon d'un ajout
        /// </summary>
        /// <param name="indice">position dans la liste</param>
        /// <returns>un rayon en Angströms</returns>
        public double GetRayon(int indice)
        {
            if (indice < 0 || indice >= Count)
            {
                // A bad index reads as radius 0, which is also a storable value.
                return 0;
            }
            return this[indice].Rayon;
        }
        /// <summary>
        /// modifier le nombre de fois d'ajout d'un atome
        /// </summary>
        /// <param name="indice">position de l'ajout dans la liste</param>
        /// <param name="nb">le nouveau nombre de fois</param>
        public void SetNbFois(int indice, int nb)
        {
            if (indice >= 0 && indice < Count)
            {
                this[indice].NbFois = nb;
            }
        }
        /// <summary>
        /// lire le nombre de foie d'ajout d'un atome
        /// </summary>
        /// <param name="indice">position de l'ajout</param>
        /// <returns>le nombre de fois (par défaut 0)</returns>
        public int GetNbFois(int indice)
        {
            if (indice < 0 || indice >= Count)
            {
                // A bad index reads as 0 repetitions, the same as an entry set to 0.
                return 0;
            }
            return this[indice].NbFois;
        }
        /// <summary>
        /// modifier les coordonnées de l'ajout
        /// </summary>
        /// <param name="indice">position de l'ajout dans la liste</param>
        /// <param name="item">atome courant dans l'ajout 0, 1 ou 2</param>
        /// <param name="x">position en x</param>
        /// <param name="y">position en y</param>
        /// <param name="z">positionen z</param>
        public void SetCoordonnees(int indice, int item, double x, double y, double z)
        {
            if (indice >= 0 && indice < Count)
            {
                    // Only indice is checked here; any check on item is left to
                    // Ajout.SetCoordonnees.
                    this[indice].SetCoordonnees(item, x, y, z);
            }
        }
        /// <summary>
        /// lire les coordonnées d'un ajout
        /// </summary>
        /// <param name="indice">position de l'ajout dans la liste</param>
        /// <param name="item">atome courant : 0, 1 ou 2</param>
        /// <param name="x">coordonnées en x</param>
        /// <param name="y">coordonnées en y</param>
        /// <param name="z">coordonnées en z</param>
        public void GetCoordonnees(int indice, int item, out double x, out double y, out double z)
        {
            if (indice >= 0 && indice < Count)
            {
                this[indice].GetCoordonnees(item, out x, out y, out z);
            }
            else
            {
                // Out parameters must be assigned on every path, so a bad index yields (0, 0, 0).
                x = y = z = 0;
            }
        }
    }
}
