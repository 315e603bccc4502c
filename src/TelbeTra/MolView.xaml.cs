/*
 * A WPF control showing a molecule in a Helix 3D viewport, with a canvas of text labels pinned to
 * 3D positions. It reacts to application-wide Messenger messages. A string command realigns the
 * camera, overlay messages add, remove or toggle labels, and graph messages resize or hide the
 * control within its parent Grid. Messages are routed to this view by comparing their identifier
 * with MolIdentifier. Each rendered frame, the labels are moved to where their 3D anchor projects
 * on screen. Copy and save produce a white-background image of either the viewport alone or the
 * whole control.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Windows.Markup;

using System.Windows.Threading;

using GalaSoft.MvvmLight.Messaging;

using HelixToolkit.Wpf;

using JalteNex;
using EvroZa;
namespace TelbeTra
{
    /// <summary>
    /// Logique d'interaction pour MolView.xaml
    /// </summary>
    public partial class MolView : UserControl, IComponentConnector
    {
        private bool forceCacheCopyright;
        public bool ForceCacheCopyright
        {
            get { return forceCacheCopyright; }
            set { forceCacheCopyright = value; }
        }
        public static DependencyProperty MolIdentifierProperty;

        static MolView()
        {
            // The default value is the literal text "MolIdentifier", so the identifier is non-null
            // until code assigns something else.
            MolIdentifierProperty = DependencyProperty.Register("MolIdentifier", typeof(string), typeof(MolView), new FrameworkPropertyMetadata("MolIdentifier"));
        }

        public string MolIdentifier
        {
            get { return (string)GetValue(MolIdentifierProperty); }
            // PropertyChanged is raised only when the value is set through this wrapper. Bindings
            // and direct SetValue calls change the dependency property without going through it.
            set { SetValue(MolIdentifierProperty, value); RaisePropertyChangedEvent("MolIdentifier"); }
        }

        public MolView()
        {
            InitializeComponent();

            Messenger.Default.Register<GenericMessage<string>>(this, parseMessage);

            Loaded += new RoutedEventHandler(MolView_Loaded);
            MouseRightButtonDown += new MouseButtonEventHandler(MolView_MouseRightButtonDown);

            // Hooks the per-frame rendering event so the overlay labels follow the camera.
            CompositionTarget.Rendering += new EventHandler(CompositionTargetRendering);

            Messenger.Default.Register<GenericMessage<OverlayMolMessage>>(this, parseOverlayMessage);
            Messenger.Default.Register<GenericMessage<GrapheMessage>>(this, traiteGrapheMessage);
        }

        private void MolView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Tells listeners which view was right-clicked by sending its MolIdentifier with the
            // message.
            Messenger.Default.Send(new GenericMessage<ViewMessage>(new ViewMessage(VIEW_MESSAGE.right_click_mol, MolIdentifier)));
        }

        private void MolView_Loaded(object sender, RoutedEventArgs e)
        {
            // The notice is visible only under the DEMO licence when ForceCacheCopyright is false.
            // In every other case it is collapsed.
            copyright.Visibility = Global.Licence == LICENCE.DEMO && !forceCacheCopyright ? Visibility.Visible : Visibility.Collapsed;
        }

        public HelixViewport3D View
        {
            get { return view; }
        }
        private void parseMessage(GenericMessage<string> parametre)
        {
            string message = parametre.Content;
            switch (message)
            {
                case "DoProjectionNewman": projectionNewman(); break;
            }
        }
        protected void traiteGrapheMessage(GenericMessage<GrapheMessage> parametre)
        {
            if (MolIdentifier == null) return;
            // Messages for another identifier are dropped unless their target is adapt. Only adapt
            // messages lead to any change in the branch below.
            if (parametre.Content.Identifier != MolIdentifier && parametre.Content.Cible != GRAPHE_CIBLE.adapt) return;
            if (parametre.Content.Cible == GRAPHE_CIBLE.adapt)
            {
                // The match is a substring test, so one adapt message can reach every view whose
                // identifier contains the given text.
                if (MolIdentifier.Contains(parametre.Content.Identifier))
                {
                    // The Tuple carries two layout codes: Item1 drives the top-right cell and the
                    // column span, and Item2 drives the bottom row and the row span. For example,
                    // (1, 2) makes the top-left view span two columns and one row, collapses the
                    // top-right view, and shows the bottom-row views.
                    Tuple<int, int> message = (Tuple<int, int>)parametre.Content.Info;
                    int numRow = Grid.GetRow(this);
                    switch (numRow)
                    {
                        case 0:
                            switch (Grid.GetColumn(this))
                            {
                                case 0:
                                    Grid.SetColumnSpan(this, (message.Item1 == 1 ? 2 : 1));
                                    Grid.SetRowSpan(this, message.Item2 == 1 ? 2 : 1);
                                    break;
                                case 1:
                                    Visibility = message.Item1 == 2 ? Visibility.Visible : Visibility.Collapsed;
                                    Grid.SetRowSpan(this, message.Item2 == 1 ? 2 : 1);
                                    break;
                            }
                            break;
                        case 1:
                            // Views in the second row only change visibility, never their spans,
                            // whatever their column.
                            Visibility = message.Item2 == 2 ? Visibility.Visible : Visibility.Collapsed;
                            break;
                    }
                }
            }
        }
        private void parseOverlayMessage(GenericMessage<OverlayMolMessage> parametre)
        {
            OVERLAY_TARGET action = parametre.Content.OverlayTarget;
            switch (action)
            {
                // Clear does not check ViewIdentifier, so every MolView that receives it loses all
                // its labels.
                case OVERLAY_TARGET.clear:
                    overlayMol.Children.Clear();
                    break;
                case OVERLAY_TARGET.add:
                    if (parametre.Content.ViewIdentifier != MolIdentifier) return;
                    // The label's Tag holds the integer identifier, which is how the remove and
                    // toggle branches find it later.
                    TextBlock text = new TextBlock()
                    {
                        Text = parametre.Content.Message,
                        FontWeight = FontWeights.Normal,
                        FontSize = parametre.Content.Identifier == 100 ? 12 : parametre.Content.Size,
                        Foreground = new SolidColorBrush(parametre.Content.FontColor),
                        Background = new SolidColorBrush(parametre.Content.BackColor),
                        Padding = new Thickness(4),
                        Tag = parametre.Content.Identifier,
                    };
                    Overlay.SetPosition3D(text, parametre.Content.Position);
                    overlayMol.Children.Add(text);
                    break;
                case OVERLAY_TARGET.remove:
                    if (parametre.Content.ViewIdentifier != MolIdentifier) return;
                    int ndx = 0, ndxDelete = -1;
                    // The whole list is scanned and the last matching index is kept, so at most
                    // one label is removed per message even if several share the identifier.
                    foreach (object obj in overlayMol.Children)
                    {
                        if (obj is TextBlock && (int)((TextBlock)obj).Tag == parametre.Content.Identifier) ndxDelete = ndx;
                        ndx++;
                    }
                    if (ndxDelete >= 0)
                    {
                        overlayMol.Children.RemoveAt(ndxDelete);
                        break;
                    }
                    break;
                // Acts as a toggle: an existing label with this identifier is removed and nothing
                // is added; otherwise a new label is created.
                case OVERLAY_TARGET.add_remove:
                    if (parametre.Content.ViewIdentifier != MolIdentifier) return;
                    int ndxA = 0, ndxDeleteA = -1;
                    foreach (object obj in overlayMol.Children)
                    {
                        if (obj is TextBlock && (int)((TextBlock)obj).Tag == parametre.Content.Identifier) ndxDeleteA = ndxA;
                        ndxA++;
                    }
                    if (ndxDeleteA >= 0)
                    {
                        overlayMol.Children.RemoveAt(ndxDeleteA);
                        break;
                    }
                    TextBlock textA = new TextBlock()
                    {
                        Text = parametre.Content.Message,
                        FontWeight = FontWeights.Normal,
                        FontSize = parametre.Content.Identifier == 100 ? 12 : parametre.Content.Size,
                        Foreground = new SolidColorBrush(parametre.Content.FontColor),
                        Background = new SolidColorBrush(parametre.Content.BackColor),
                        Padding = new Thickness(4),
                        Tag = parametre.Content.Identifier,
                    };
                    Overlay.SetPosition3D(textA, parametre.Content.Position);
                    overlayMol.Children.Add(textA);
                    break;
            }
        }

        private void projectionNewman()
        {
            Point3D _camera = view.Camera.Position;
            // Keeps the camera's distance from the origin and moves it onto the Z axis on the same
            // side. For example, a camera at (3, 0, -4) gives dist 5, negated to -5, so it moves
            // to (0, 0, -5) and looks along (0, 0, 5) toward the origin.
            double dist = Math.Sqrt(_camera.X * _camera.X + _camera.Y * _camera.Y + _camera.Z * _camera.Z);
            if (_camera.Z < 0) dist *= -1;
            view.Camera.Position = new Point3D(0, 0, dist);
            view.Camera.LookDirection = new Vector3D(0, 0, -dist);
            view.Camera.UpDirection = new Vector3D(0, 1, 0);
            view.InvalidateVisual();
            this.InvalidateVisual();
        }
        void CompositionTargetRendering(object sender, EventArgs e)
        {
            // The total transform maps a 3D point to 2D coordinates in the viewport. It is
            // recomputed every frame because the camera may have moved.
            Matrix3D _Matrix3D = Viewport3DHelper.GetTotalTransform(view.Viewport);

            foreach (FrameworkElement fe in overlayMol.Children)
            {
                // The cast to FrameworkElement holds because only TextBlocks are added to
                // overlayMol.
                Point3D _3DSpace = Overlay.GetPosition3D(fe);

                Point3D p = _Matrix3D.Transform(_3DSpace);
                // Subtracting half the element's size centres the label on the projected point
                // instead of placing its top-left corner there.
                Canvas.SetLeft(fe, p.X - fe.ActualWidth / 2);
                Canvas.SetTop(fe, p.Y - fe.ActualHeight / 2);

            }
        }

        public void CopyMol()
        {
            BitmapSource bitmap;

            // Without labels, only the viewport is rendered onto white and placed on the clipboard
            // in Bitmap format.
            if (overlayMol.Children.Count == 0)
            {
                bitmap = view.Viewport.RenderBitmap(Brushes.White, 1);
                DataObject data = new DataObject();
                data.SetData(DataFormats.Bitmap, bitmap);
                Clipboard.SetDataObject(data);
                return;
            }

            double lgMol = this.ActualWidth, hgMol = this.ActualHeight;
            Size size = this.RenderSize;

            // The size is truncated to whole pixels at 96 dpi. A white rectangle is rendered first
            // so that transparent areas of the control come out white.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96d, 96d, PixelFormats.Pbgra32);
            Rectangle background = new Rectangle();
            background.Width = this.RenderSize.Width;
            background.Height = this.RenderSize.Height;
            background.Fill = Brushes.White;
            // The rectangle is not in the visual tree, so it must be measured and arranged by
            // hand, or it would render with no size.
            background.Measure(size);
            background.Arrange(new Rect(size));

            rtb.Render(background);
            this.Measure(size);
            // Renders the whole control, labels included, over the white background already drawn
            // in the bitmap.
            rtb.Render(this);
            Clipboard.SetImage(rtb);
        }

        public void SaveBitmapMol(string fileName)
        {
            if (overlayMol.Children.Count == 0)
            {
                // Without labels, the viewport exports itself directly to the file.
                View.Viewport.Export(fileName);
                return;
            }

            // The viewport background is switched to white only for the export and restored
            // afterwards.
            Brush saveBackground = View.Background;
            View.Background = Brushes.White;

            // The grid (viewport and its overlay) is written in the file's format, at its displayed size.
            JalteNex.ChartUtilities.CopyFramewordElementToFile(gridBase, gridBase.ActualWidth, gridBase.ActualHeight, fileName, null);
            View.Background = saveBackground;
        }
        #region INotifyPropertyChanged Membres

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Interface INotifyPropertyChanged
        /// <summary>
        /// Lever l'évènement PropertyChanged
        /// </summary>
        /// <param name="PropertyName">Nom de la propriété qui a changé</param>
        protected void RaisePropertyChangedEvent(string PropertyName)
        {
            // si la classe ne possède pas de propriété ayant pour nom PropertyName on sort
            if (!ExistProperty(PropertyName))
                return;
            // si PropertyChanged n'est pas abonné on sort
            if (PropertyChanged == null)
                return;
            // on déclenche l'évènement
            PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }
        /// <summary>
        /// Vérifie si la propriété existe
        /// </summary>
        /// <param name="PropertyName">Nom de la propriété à vérifier</param>
        /// <returns>true si la propriété existe</returns>
        protected bool ExistProperty(string PropertyName)
        {
            // TypeDescriptor returns null for a name that does not match any property of this
            // instance, which is how unknown names are rejected.
            return TypeDescriptor.GetProperties(this)[PropertyName] != null;
        }
        #endregion
    }
}
