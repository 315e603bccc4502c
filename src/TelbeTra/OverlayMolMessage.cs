using GalaSoft.MvvmLight.Messaging;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace TelbeTra
{
    /// <summary>
    /// Message describing a text label placed at a 3D position on a view, sent through the
    /// messenger.
    /// </summary>
    public class OverlayMolMessage
    {
        public string ViewIdentifier { get; set; }
        public OVERLAY_TARGET OverlayTarget { get; set; }
        public int Identifier { get; set; }
        public Point3D Position { get; set; }
        public string Message { get; set; }
        public double Size { get; set; }
        public Color BackColor { get; set; }
        public Color FontColor { get; set; }
        public OverlayMolMessage()
        {
            Identifier = 0;
            Size = 14;
            BackColor = Colors.Transparent;
            FontColor = Colors.Black;
        }
    }
}
