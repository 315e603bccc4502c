/*
 * Wraps HelixToolkit's RectangleVisual3D as a labelled plane. The default constructor gives a
 * semi-transparent green plane labelled "?". The other constructor places and sizes it from an
 * origin, a normal, a length direction, a length, a width and a solid colour.
 */
using HelixToolkit.Wpf;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace TelbeTra.Representation3D
{
    public class ADPlan : RectangleVisual3D
    {
        public string Label { get; set; }
        public ADPlan()
        {
            Label = "?";
            Fill = new SolidColorBrush(Color.FromArgb(80, 0, 255, 0));
        }
        public ADPlan(string label, Point3D pos, Vector3D normale, Vector3D direction, double longueur, double largeur, Color clr)
        {
            Label = label;
            Origin = pos;
            Normal = normale;
            LengthDirection = direction;
            Length = longueur;
            Width = largeur;
            Fill = new SolidColorBrush(clr);
        }
    }
}
