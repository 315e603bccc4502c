namespace TelbeTra
{
    using System.Windows;
    using System.Windows.Media.Media3D;

    public class Overlay : DependencyObject
    {
        /// <summary>
        /// Attached property holding the 3D anchor point of an overlay element, so a 2D label can
        /// be placed over a point of the scene.
        /// </summary>
        public static readonly DependencyProperty Position3DProperty = DependencyProperty.RegisterAttached("Position3D", typeof(Point3D), typeof(Overlay));

        public static Point3D GetPosition3D(DependencyObject obj)
        {
            return (Point3D)obj.GetValue(Position3DProperty);
        }

        public static void SetPosition3D(DependencyObject obj, Point3D value)
        {
            obj.SetValue(Position3DProperty, value);
        }
    }
}
