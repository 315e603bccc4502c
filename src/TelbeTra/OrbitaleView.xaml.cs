namespace TelbeTra
{
    using GalaSoft.MvvmLight.Messaging;
    using HelixToolkit.Wpf;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Media3D;

    public partial class OrbitaleView : UserControl
    {
        private bool forceCacheCopyright = false;
        public bool ForceCacheCopyright
        {
            get { return this.forceCacheCopyright; }
            set { this.forceCacheCopyright = value; }
        }

        public OrbitaleView()
        {
            this.InitializeComponent();
            // The messenger keeps this control as recipient; the 3D model change from the view
            // model only triggers a redraw here.
            Messenger.Default.Register<PropertyChangedMessage<ModelVisual3D>>(this, this.updateVisual);
            Messenger.Default.Register<GenericMessage<string>>(this, this.parseMessage);
            this.Loaded += OrbitaleView_Loaded;
        }

        private void OrbitaleView_Loaded(object sender, RoutedEventArgs e)
        {
            // The licence is checked at load time rather than in the constructor, so
            // ForceCacheCopyright set from XAML or code before loading is taken into account.
            this.copyright.Visibility = (JalteNex.Global.Licence == JalteNex.LICENCE.DEMO && !this.ForceCacheCopyright) ? Visibility.Visible : Visibility.Collapsed;
        }

        public HelixViewport3D View
        {
            get { return this.view; }
        }

        public void updateVisual(PropertyChangedMessage<ModelVisual3D> parametre)
        {
            if (parametre.Sender is OrbitaleViewModel)
            {
                // Toggling visibility to Hidden and back forces WPF to re-render the viewport
                // after its model changed; only messages sent by an OrbitaleViewModel do this.
                Visibility col = this.Visibility;
                this.Visibility = Visibility.Hidden;
                this.Visibility = col;
            }
        }

        private void parseMessage(GenericMessage<string> parametre)
        {
            string message = parametre.Content;
        }
    }
}
