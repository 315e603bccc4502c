using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;


namespace ChimPackPro
{
    //C'est une DependencyProperty attachee qui va permettre a un element de l'overlay, de s'afficher
    //en un point donne de l'espace 3D
    //un Border par exemple
    //il faut lier la position 3D a une variable de type Point3D contenue dans l'objet donne a l'element que l'on veut afficher
    public class Overlay : DependencyObject
    {

        /// <summary>
        /// Registered without metadata, so an element with no value set reports the origin (0,0,0),
        /// and a change runs no callback here.
        /// </summary>
        public static readonly DependencyProperty Position3DProperty =
                DependencyProperty.RegisterAttached("Position3D", typeof(Point3D), typeof(Overlay));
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
