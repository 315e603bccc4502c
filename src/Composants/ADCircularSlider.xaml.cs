/*
 * Draws a circular slider: a track shape sized to the control, a thumb on its rim, and two lines
 * from the center, one to the thumb and one fixed toward the top. Pressing the mouse starts a drag
 * and captures the mouse. Each move while dragging turns the pointer's direction from the center
 * into an angle measured from the top, and maps that angle linearly onto Minimum..Maximum.
 * Releasing the button ends the drag. On resize, the thumb is placed again from the current Value.
 */
using System.Linq;
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Interop;


namespace Composants
{
    /// <summary>
    /// Logique d'interaction pour ADCircularSlider.xaml
    /// </summary>
    public partial class ADCircularSlider : UserControl
    {
        private Point curPt;
        /// <summary>
        /// True only between a mouse press on the control and the next release; OnMouseMove ignores
        /// the pointer at all other times.
        /// </summary>
        private bool valueModifying;
        private EventHandler valueChanged;
        public static DependencyProperty ValueProperty;

        public static DependencyProperty MaximumProperty;

        public static DependencyProperty MinimumProperty;

        static ADCircularSlider()
        {
            FrameworkPropertyMetadata metadataVal = new FrameworkPropertyMetadata(0.0);

            FrameworkPropertyMetadata metadataMin = new FrameworkPropertyMetadata(0.0);

            FrameworkPropertyMetadata metadataMax = new FrameworkPropertyMetadata(360.0);


            ValueProperty = System.Windows.DependencyProperty.Register("Value", typeof(double), typeof(ADCircularSlider), metadataVal);


            MinimumProperty = System.Windows.DependencyProperty.Register("Minimum", typeof(double), typeof(ADCircularSlider), metadataMin);


            MaximumProperty = System.Windows.DependencyProperty.Register("Maximum", typeof(double), typeof(ADCircularSlider), metadataMax);
        }
        public ADCircularSlider()
        {
            InitializeComponent();
            valueModifying = false;            
            this.SizeChanged += sliderCirculaire_SizeChanged;          
			// Minimum and Maximum are set before Value so that the setter clamps 180 against the
			// 0..360 range; with these values SizeChanged then puts the thumb below the center.
			Minimum = 0;
			Maximum = 360;
			Value = 180;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if( valueModifying )
            {
                Point mousePos = e.GetPosition(this);
                // Pointer offset from the control center; equiv is the unit vector pointing
                // straight up, since screen Y grows downward.
                Vector dir = new Vector(mousePos.X - this.Width/2, mousePos.Y - this.Height/2);
                Vector equiv = new Vector(0, -this.Height/2);
                equiv.Normalize();
                // A pointer exactly on the center gives a zero vector with no direction, so that
                // move is ignored.
                if (dir != new Vector())
                {
                    dir.Normalize();
                    if (!double.IsNaN(dir.X) && !double.IsNaN(dir.Y))
                    {
                        Thumb.Margin = new Thickness(dir.X * Track.RenderSize.Width, dir.Y * Track.RenderSize.Height, 0, 0);
                        ThumbFixe.Margin = new Thickness(equiv.X * Track.RenderSize.Width, equiv.Y * Track.RenderSize.Height, 0, 0);
                        RayonFixe.X1 = this.Width / 2;
                        RayonFixe.Y1 = this.Height / 2;
                        RayonFixe.X2 = Rayon.X1 + equiv.X * Track.RenderSize.Width/2;
                        RayonFixe.Y2 = Rayon.Y1 + equiv.Y * Track.RenderSize.Height/2;
                        Rayon.X1 = this.Width / 2;
                        Rayon.Y1 = this.Height / 2;
                        Rayon.X2 = Rayon.X1 + dir.X * Track.RenderSize.Width/2;
                        Rayon.Y2 = Rayon.Y1 + dir.Y * Track.RenderSize.Height/2;
                        // Signed angle in degrees from dir to equiv, in (-180, 180]; zero and
                        // negatives are wrapped into (180, 360]. With Minimum 0 and Maximum 100:
                        // pointer left of center gives dir (-1, 0), angle 90, Value 25; pointer
                        // right gives -90, wrapped to 270, Value 75; pointer straight up gives 0,
                        // wrapped to 360, so Value equals Maximum.
                        double angle = Vector.AngleBetween(dir, equiv);
                        angle = (angle > 0) ? angle : 360 + angle;
                        Value = ((Maximum - Minimum) / 360) * angle + Minimum;
                    }
                }
            }
        }

        private void This_MouseUp(object sender, MouseButtonEventArgs e)
        {
            valueModifying = false;
            this.ReleaseMouseCapture();
        }

        private void This_MouseDown(object sender, MouseButtonEventArgs e)
        {
            curPt = e.GetPosition(this);
            curPt.X -= this.Margin.Left + this.Width/2;
            curPt.Y -= this.Margin.Top + this.Height/2;
            valueModifying = true;
            // Capture keeps mouse-move and mouse-up events arriving here even when the pointer
            // leaves the control during a drag.
            this.CaptureMouse();
        }
        private void sliderCirculaire_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if( e.HeightChanged )
            {
                // The track takes 80% of each changed dimension; a zero size falls back to 1.
                Track.Height = (e.NewSize.Height > 0) ? 0.8*e.NewSize.Height:1;
            }
            if (e.WidthChanged)
            {
                Track.Width = (e.NewSize.Width > 0) ? 0.8 * e.NewSize.Width:1;
            }
            // Inverse of the OnMouseMove mapping, in radians. Value 180 in 0..360 gives π, so sin
            // is 0 and cos is -1. The margin becomes (0, Track.Height), which places the thumb
            // below the center.
            double angle = (Value - Minimum) * 360 / (Maximum - Minimum) * (Math.PI / 180);
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            Thumb.Height = 0.25 * (Math.Min(Track.Height, Track.Width));
            Thumb.Width = Thumb.Height;
            Thumb.Margin = new Thickness(-sin * Track.Width, -cos * Track.Height, 0, 0);
        }
        public Brush ThumbBrush
        {
            get{ return Thumb.Fill; }
            set{ Thumb.Fill = value; }
        }


        public Brush TrackBrush
        {
            get { return Track.Fill; }
            set { Track.Fill = value; }
        }
        public event EventHandler ValueChanged
        {
            add
            {
                valueChanged += value;
            }
            remove
            {
                valueChanged -= value;
            }
        }
        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }
            set
            {
                // Clamps to [Minimum, Maximum] and raises both notifications on every assignment,
                // even an unchanged one. Bindings and styles set ValueProperty through SetValue
                // directly, so they skip this clamping and both events.
                SetValue(ValueProperty, (value > Maximum) ? Maximum : ((value < Minimum) ? Minimum : value));
                RaisePropertyChangedEvent("Value");
                if (valueChanged != null)
                    valueChanged(this, EventArgs.Empty);
            }
        }

        public double Minimum
        {
            get
            {
                return (double)GetValue(MinimumProperty);
            }
            set
            {
                SetValue(MinimumProperty, value);
                RaisePropertyChangedEvent("Minimum");

            }
        }

        public double Maximum
        {
            get
            {
                return (double)GetValue(MaximumProperty);
            }
            set
            {
                SetValue(MaximumProperty, value);
                RaisePropertyChangedEvent("Maximum");

            }
        }
        /// <summary>
        /// Returns silently unless TypeDescriptor finds a property with this name on the instance
        /// and a handler is attached.
        /// </summary>
        protected void RaisePropertyChangedEvent(string PropertyName)
        {
            if (!ExistProperty(PropertyName))
                return;

            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        protected bool ExistProperty(string PropertyName)
        {
            return TypeDescriptor.GetProperties(this)[PropertyName] != null;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
