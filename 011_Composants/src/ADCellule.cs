using System.Windows;
using System.Windows.Controls;
using Util;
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
}
