// Stand-in for HelixToolkit.Wpf, a 3D renderer that no registry serves: a viewport control hosting a plain Viewport3D.
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public enum CameraRotationMode { Turntable, Turnball, Trackball }

    public class HelixViewport3D : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(HelixViewport3D),
            new PropertyMetadata(null, (d, e) => ((HelixViewport3D)d).itemsSourceChanged(e.OldValue as IEnumerable, e.NewValue as IEnumerable)));

        public Viewport3D Viewport { get; } = new Viewport3D();
        public Visual3DCollection Children => Viewport.Children;
        public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public ProjectionCamera Camera => (ProjectionCamera)Viewport.Camera;
        public bool ShowFrameRate { get; set; }
        public bool InfiniteSpin { get; set; }
        public bool IsHeadLightEnabled { get; set; }
        public bool ShowViewCube { get; set; }
        public string ViewCubeTopText { get; set; }
        public CameraRotationMode CameraRotationMode { get; set; }
        public MouseGesture RotateGesture { get; set; }

        public HelixViewport3D()
        {
            Viewport.Camera = new PerspectiveCamera(new Point3D(0, 0, 10), new Vector3D(0, 0, -10), new Vector3D(0, 1, 0), 45);
            Content = Viewport;
        }

        /// <summary>Copies the rendered scene to the clipboard.</summary>
        public void Copy() { Clipboard.SetImage(Viewport.RenderBitmap(Background ?? Brushes.White, 1)); }

        private void itemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            if (oldItems is INotifyCollectionChanged o) o.CollectionChanged -= itemsChanged;
            if (newItems is INotifyCollectionChanged n) n.CollectionChanged += itemsChanged;
            itemsChanged(null, null);
        }

        private void itemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Viewport.Children.Clear();
            if (ItemsSource == null) return;
            foreach (object item in ItemsSource)
                if (item is Visual3D v && VisualTreeHelper.GetParent(v) == null) Viewport.Children.Add(v);
        }
    }

    public static class Viewport3DHelper
    {
        /// <summary>
        /// World to screen transform of the viewport: camera view, projection, then the mapping of
        /// [-1,1]² onto the viewport's pixels.
        /// </summary>
        public static Matrix3D GetTotalTransform(Viewport3D viewport)
        {
            var cam = viewport.Camera as ProjectionCamera;
            double w = viewport.ActualWidth, h = viewport.ActualHeight;
            if (cam == null || w == 0 || h == 0) return Matrix3D.Identity;
            Vector3D zAxis = -cam.LookDirection; zAxis.Normalize();
            Vector3D xAxis = Vector3D.CrossProduct(cam.UpDirection, zAxis); xAxis.Normalize();
            Vector3D yAxis = Vector3D.CrossProduct(zAxis, xAxis);
            Vector3D p = (Vector3D)cam.Position;
            var view = new Matrix3D(xAxis.X, yAxis.X, zAxis.X, 0, xAxis.Y, yAxis.Y, zAxis.Y, 0, xAxis.Z, yAxis.Z, zAxis.Z, 0,
                -Vector3D.DotProduct(xAxis, p), -Vector3D.DotProduct(yAxis, p), -Vector3D.DotProduct(zAxis, p), 1);
            double aspect = w / h, zn = cam.NearPlaneDistance, zf = cam.FarPlaneDistance;
            if (double.IsInfinity(zf)) zf = 1e6;
            Matrix3D proj;
            if (cam is OrthographicCamera o)
                proj = new Matrix3D(2 / o.Width, 0, 0, 0, 0, 2 * aspect / o.Width, 0, 0, 0, 0, 1 / (zn - zf), 0, 0, 0, zn / (zn - zf), 1);
            else
            {
                double xs = 1 / System.Math.Tan(((PerspectiveCamera)cam).FieldOfView * System.Math.PI / 360), ys = aspect * xs;
                proj = new Matrix3D(xs, 0, 0, 0, 0, ys, 0, 0, 0, 0, zf / (zn - zf), -1, 0, 0, zn * zf / (zn - zf), 0);
            }
            var screen = new Matrix3D(w / 2, 0, 0, 0, 0, -h / 2, 0, 0, 0, 0, 1, 0, w / 2, h / 2, 0, 1);
            return view * proj * screen;
        }

        public static BitmapSource RenderBitmap(this Viewport3D viewport, Brush background, int m = 1)
        {
            int w = System.Math.Max(1, (int)(viewport.ActualWidth * m)), h = System.Math.Max(1, (int)(viewport.ActualHeight * m));
            var bmp = new RenderTargetBitmap(w, h, 96 * m, 96 * m, PixelFormats.Pbgra32);
            var rect = new System.Windows.Shapes.Rectangle { Width = w, Height = h, Fill = background };
            rect.Arrange(new Rect(0, 0, w, h));
            bmp.Render(rect);
            bmp.Render(viewport);
            return bmp;
        }

        /// <summary>Saves the rendered scene as an image in the format the file's extension names (gif, jpeg, tiff, else PNG).</summary>
        public static void Export(this Viewport3D viewport, string fileName)
        {
            BitmapEncoder encoder;
            switch (System.IO.Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".gif": encoder = new GifBitmapEncoder(); break;
                case ".jpg": case ".jpeg": encoder = new JpegBitmapEncoder(); break;
                case ".tif": case ".tiff": encoder = new TiffBitmapEncoder(); break;
                default: encoder = new PngBitmapEncoder(); break;
            }
            encoder.Frames.Add(BitmapFrame.Create(viewport.RenderBitmap(Brushes.White, 1)));
            using (var stream = System.IO.File.Create(fileName)) encoder.Save(stream);
        }
    }
}
