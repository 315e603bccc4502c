namespace EvroZa
{
    /// <summary>Types communs aux données des courbes</summary>
    public static class GrapheUtil
    {
        /// <summary>Grandeur portée par une série de données</summary>
        public enum GRANDEUR_DATA
        {
            DEFAUT
        }

        /// <summary>Traitement appliqué aux données au moment de l'affichage</summary>
        public enum TRAITEMENT
        {
            AUCUN
        }
    }

    /// <summary>
    /// Etat de la souris sur le graphe : l'action en cours, l'indice de l'objet visé (-1 : aucun)
    /// et l'indice de son point de contrôle.
    /// </summary>
    public struct GrapheAction
    {
        public ACTION action;
        public int indice;
        public int indiceControle;
    }

    /// <summary>Base des paramètres des éléments du graphe</summary>
    public class CommonParam
    {
    }
}
