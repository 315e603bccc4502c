namespace Cinetique
{
    /// <summary>
    /// Outcome of checking a rate law; aucune means no error.
    /// </summary>
    public enum ERREUR_LOI_VITESSE
    {
        aucune,
        vide,
        syntaxe,
        especeNonTrouvee,
        // The editor tests the success code under this name.
        OK = aucune,
    }
}
