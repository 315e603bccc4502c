using System.Windows.Media;

namespace JalteNex
{
    /// <summary>
    /// Couleurs par défaut des tracés
    /// </summary>
    public static class ColorUtil
    {
        /// <summary>
        /// Couleur du trait de rang indice ; la suite reprend au début après la dernière
        /// </summary>
        public static Color DefaultCouleurTrait(int indice)
        {
            Color[] couleurs = { Colors.Blue, Colors.Red, Colors.Green, Colors.DarkOrange, Colors.Purple,
                                 Colors.Brown, Colors.DarkCyan, Colors.Magenta, Colors.Olive, Colors.Navy };
            int n = couleurs.Length;
            return couleurs[((indice % n) + n) % n];
        }
    }
}
