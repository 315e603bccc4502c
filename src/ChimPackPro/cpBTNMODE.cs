/*
 * Two enums: six button modes, from Fermer = 0 to EnregistrerFichier = 5, and three dialog
 * messages.
 */
namespace ChimPackPro
{
    public enum BTNMODE
    {
        Fermer,
        Valider,
        MofifierBibliotheque,
        AjouterBibliotheque,
        Supprimer,
        EnregistrerFichier,
    }

    public enum DlogMessage2
    {
        DlogAjouterMolBibliotheque,
        DlogAjouterMolFichier,
        DlogOuvrirMolFichier,
    }
}
