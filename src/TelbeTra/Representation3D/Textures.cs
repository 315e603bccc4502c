using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace TelbeTra.Representation3D
{
    /// <summary>
    /// Textures des descripteurs de stéréochimie : la lettre R, S, Z ou E sur un fond coloré, posée sur
    /// les sphères (atomes) et les cylindres (liaisons doubles).
    /// </summary>
    public static class Textures
    {
        public static readonly ImageBrush TextureR = texture("R", Colors.Orange);
        public static readonly ImageBrush TextureS = texture("S", Colors.LightSkyBlue);
        public static readonly ImageBrush TextureZ = texture("Z", Colors.LightGreen);
        public static readonly ImageBrush TextureE = texture("E", Colors.Pink);

        private static ImageBrush texture(string lettre, Color fond)
        {
            var texte = new FormattedText(lettre, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface("Arial"), 32, Brushes.Black, 1.0);
            var groupe = new DrawingGroup();
            groupe.Children.Add(new GeometryDrawing(new SolidColorBrush(fond), null, new RectangleGeometry(new Rect(0, 0, 64, 40))));
            for (int i = 0; i < 2; i++)
                groupe.Children.Add(new GeometryDrawing(Brushes.Black, null, texte.BuildGeometry(new Point(8 + 32 * i, 2))));
            var brush = new ImageBrush(new DrawingImage(groupe));
            brush.Freeze();
            return brush;
        }
    }
}
