// Stand-in for HelixToolkit.Wpf's lights and visuals (a 3D renderer that no registry serves): plain ModelVisual3D built from WPF 3D primitives.
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    /// <summary>Ambient light and three directional lights.</summary>
    public class DefaultLights : ModelVisual3D
    {
        /// <summary>
        /// DefaultLights itself needs no comment; the notes below are on its neighbours.
        /// </summary>
        public DefaultLights()
        {
            var group = new Model3DGroup();
            group.Children.Add(new AmbientLight(Color.FromRgb(40, 40, 40)));
            group.Children.Add(new DirectionalLight(Color.FromRgb(180, 180, 180), new Vector3D(-1, -1, -1)));
            group.Children.Add(new DirectionalLight(Color.FromRgb(120, 120, 120), new Vector3D(1, -1, -0.1)));
            group.Children.Add(new DirectionalLight(Color.FromRgb(60, 60, 60), new Vector3D(0.1, 1, -1)));
            Content = group;
        }
    }

    /// <summary>A rectangle of given size in the plane through Origin normal to Normal.</summary>
    public class RectangleVisual3D : ModelVisual3D
    {
        private Point3D origin; private Vector3D normal = new Vector3D(0, 0, 1), lengthDirection = new Vector3D(1, 0, 0);
        private double length = 10, width = 10; private Brush fill = Brushes.Blue;
        /// <summary>
        /// Origin, Normal, LengthDirection, Length, Width and Fill are plain properties that
        /// rebuild the mesh on each set. In HelixToolkit they are dependency properties, so they
        /// can also be bound or styled.
        /// </summary>
        public Point3D Origin { get { return origin; } set { origin = value; build(); } }
        public Vector3D Normal { get { return normal; } set { normal = value; build(); } }
        public Vector3D LengthDirection { get { return lengthDirection; } set { lengthDirection = value; build(); } }
        public double Length { get { return length; } set { length = value; build(); } }
        public double Width { get { return width; } set { width = value; build(); } }
        public Brush Fill { get { return fill; } set { fill = value; build(); } }

        public RectangleVisual3D() { build(); }

        private void build()
        {
            var mb = new MeshBuilder();
            mb.AddRectangle(origin, normal, lengthDirection, length, width);
            var material = MaterialHelper.CreateMaterial(fill);
            Content = new GeometryModel3D(mb.ToMesh(), material) { BackMaterial = material };
        }
    }

    /// <summary>A text drawn on a rectangle at Position, along TextDirection and UpDirection.</summary>
    public class TextVisual3D : ModelVisual3D
    {
        public string Text { get; set; }
        public Point3D Position { get; set; }
        public Vector3D TextDirection { get; set; } = new Vector3D(1, 0, 0);
        public Vector3D UpDirection { get; set; } = new Vector3D(0, 0, 1);
        public bool IsDoubleSided { get; set; } = true;
        public Brush Background { get; set; }
        public Brush Foreground { get; set; } = Brushes.Black;
        public double FontSize { get; set; } = 12;
        public double Height { get; set; } = 1;

        public TextVisual3D()
        {
            // The rectangle is rebuilt when the visual enters a viewport, after the properties are set.
            Transform = Transform3D.Identity;
        }

        /// <summary>
        /// The text rectangle is built only when the visual parent changes, so properties set after
        /// the visual has joined a viewport show no change. HelixToolkit instead rebuilds the text
        /// whenever one of these properties changes.
        /// </summary>
        protected override void OnVisualParentChanged(System.Windows.DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            var tb = new TextBlock { Text = Text ?? "", FontSize = FontSize, Foreground = Foreground, Background = Background };
            tb.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            double h = Height, w = tb.DesiredSize.Height > 0 ? h * tb.DesiredSize.Width / tb.DesiredSize.Height : h;
            Vector3D normal = Vector3D.CrossProduct(TextDirection, UpDirection);
            var mb = new MeshBuilder();
            mb.AddRectangle(Position, normal, TextDirection, w, h);
            var material = new DiffuseMaterial(new VisualBrush(tb));
            Content = new GeometryModel3D(mb.ToMesh(), material) { BackMaterial = IsDoubleSided ? material : null };
        }
    }

    public static class Materials
    {
        public static readonly Material Black = MaterialHelper.CreateMaterial(Colors.Black);
        public static readonly Material Blue = MaterialHelper.CreateMaterial(Colors.Blue);
        public static readonly Material LightGray = MaterialHelper.CreateMaterial(Colors.LightGray);
        public static readonly Material Rainbow = MaterialHelper.CreateMaterial(new LinearGradientBrush(new GradientStopCollection {
            new GradientStop(Colors.Red, 0), new GradientStop(Colors.Yellow, 0.25), new GradientStop(Colors.Lime, 0.5),
            new GradientStop(Colors.Blue, 0.75), new GradientStop(Colors.Violet, 1) }, 0));
    }

    public static class MaterialHelper
    {
        public static Material CreateMaterial(Color color) { return CreateMaterial(new SolidColorBrush(color)); }

        public static Material CreateMaterial(Brush brush, double specularPower = 100, byte ambient = 255, bool freeze = true)
        {
            var group = new MaterialGroup();
            group.Children.Add(new DiffuseMaterial(brush) { AmbientColor = Color.FromRgb(ambient, ambient, ambient) });
            if (specularPower > 0) group.Children.Add(new SpecularMaterial(Brushes.White, specularPower));
            if (freeze) group.Freeze();
            return group;
        }

        public static Material CreateMaterial(Brush diffuse, Brush emissive, Brush specular, double opacity, double specularPower, bool freeze = true)
        {
            var group = new MaterialGroup();
            if (diffuse != null) { diffuse = diffuse.Clone(); diffuse.Opacity = opacity; group.Children.Add(new DiffuseMaterial(diffuse)); }
            if (emissive != null) group.Children.Add(new EmissiveMaterial(emissive));
            if (specular != null) group.Children.Add(new SpecularMaterial(specular, specularPower));
            if (freeze) group.Freeze();
            return group;
        }
    }
}
