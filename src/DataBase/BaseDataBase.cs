using System;

namespace DataBase
{
    /// <summary>
    /// Classe de manipulation de la base de données des représentations graphiques
    /// </summary>
    public static class BaseDataBase
    {
        #region Attributs

        //Proprétié générale sur la base de données
        public static string ConnectionString { get; set; }
        /// <summary>
        /// Derniere erreur de l'ensemble des éléments de la base de données
        /// </summary>
        public static DBERROR DbError { get; set; }
        /// <summary>
        /// Resultat de l'exception lors de la derniere erreur base de données
        /// </summary> 
        static Exception ExceptionError { get; set; }

        #endregion
    }
}
