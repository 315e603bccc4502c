namespace ChimPackPro
{
    /// <summary>
    /// Elément de liste déroulante.
    /// </summary>
    public class ComboBoxItemString
    {
        /// <summary>
        /// Indice de l'élément.
        /// </summary>
        public int ComboBoxItemIndice { get; set; }

        /// <summary>
        /// Libellé de l'élément.
        /// </summary>
        public string ComboBoxItemLabel { get; set; }

        /// <summary>
        /// Information associée.
        /// </summary>
        public object Info { get; set; }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ComboBoxItemString()
        {
        }
    }
}
