using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
namespace Composants
{
    public enum ADCelluleGrandeur
    {
        /// <summary>
        /// vide comes first, so a default-initialised ADCelluleGrandeur is vide.
        /// </summary>
        vide, numerique, texte
    }
    public enum ADCelluleSource
    {
        interne, user
    }

    /// <summary>
    /// Message d'une cellule de table (ADTable) : sa position, sa valeur et sa source. Le programme
    /// remplit une cellule par un message interne ; la table renvoie les saisies de l'utilisateur
    /// par un message user portant la valeur numérique.
    /// </summary>
    public class ADCelluleInfo
    {
        public string Identifier { get; set; }
        public ADCelluleSource Source { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
        public object Value { get; set; }
    }
}
