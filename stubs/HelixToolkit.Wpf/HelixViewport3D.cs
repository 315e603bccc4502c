// Stand-in for HelixToolkit.Wpf, a 3D renderer that no registry serves: a viewport control hosting a plain Viewport3D.
using System.Collections;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public class HelixViewport3D : ContentControl
    {
        public Viewport3D Viewport { get; } = new Viewport3D();
        public Visual3DCollection Children => Viewport.Children;
        public IEnumerable ItemsSource { get; set; }

        public HelixViewport3D() { Content = Viewport; }
    }
}
