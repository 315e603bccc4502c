namespace Classification
{
    /// <summary>
    /// Une ligne de la fiche d'un élément : libellé, valeur et unité, affichée telle quelle dans la liste.
    /// </summary>
    public class LigneInfoClassification
    {
        public string Libelle { get; private set; }
        public string Valeur { get; private set; }
        public string Unite { get; private set; }

        public LigneInfoClassification(string libelle, string valeur, string unite)
        {
            Libelle = libelle;
            Valeur = valeur;
            Unite = unite;
        }

        public override string ToString()
        {
            return Libelle + Valeur + (string.IsNullOrEmpty(Unite) ? "" : " " + Unite);
        }
    }
}
