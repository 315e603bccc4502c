/*
 * Editor for a labelled quantity. Dependency properties hold the label, unit, numeric value, text,
 * format, watermark, alignment and spinner flag, and each CLR setter raises PropertyChanged after
 * writing its value. The inner layout uses the control itself as its data source. Setting Valeur
 * or Text also copies the value into ValeurE or TextE, so those two mirror the public inputs
 * unless they are written directly.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Xceed.Wpf.Toolkit;

namespace Composants
{
    /// <summary>
    /// Logique d'interaction pour ADGrandeurEditor.xaml
    /// </summary>
    public partial class ADGrandeurEditor : UserControl
    {
		public static DependencyProperty LabelProperty;

		public static DependencyProperty UniteProperty;
		public static DependencyProperty ValeurProperty ;
		public static DependencyProperty TextProperty ;
	
		public static DependencyProperty ValeurEProperty ;
		public static DependencyProperty TextEProperty ;
	
		public static DependencyProperty FormatProperty;

		public static DependencyProperty WatermarkProperty;

		public static DependencyProperty TextAlignmentProperty;

		public static DependencyProperty ShowSpinnerProperty;

		/// <summary>
		/// These properties are registered without metadata, so until the constructor runs the
		/// defaults are null for the strings, 0 for the doubles, false for ShowSpinner and Left for
		/// TextAlignment.
		/// </summary>
		static ADGrandeurEditor()
        {
			LabelProperty = System.Windows.DependencyProperty.Register("Label", typeof(string), typeof( ADGrandeurEditor));
			UniteProperty = System.Windows.DependencyProperty.Register("Unite", typeof(string), typeof( ADGrandeurEditor));
			ValeurProperty = System.Windows.DependencyProperty.Register("Valeur", typeof(double), typeof( ADGrandeurEditor));
			TextProperty = System.Windows.DependencyProperty.Register("Text", typeof(string), typeof( ADGrandeurEditor));

			ValeurEProperty = System.Windows.DependencyProperty.Register("ValeurE", typeof(double), typeof( ADGrandeurEditor));
			TextEProperty = System.Windows.DependencyProperty.Register("TextE", typeof(string), typeof( ADGrandeurEditor));

			FormatProperty = System.Windows.DependencyProperty.Register("Format", typeof(string), typeof( ADGrandeurEditor));
			WatermarkProperty = System.Windows.DependencyProperty.Register("Watermark", typeof(string), typeof( ADGrandeurEditor));

			TextAlignmentProperty = System.Windows.DependencyProperty.Register("TextAlignment", typeof(System.Windows.TextAlignment), typeof( ADGrandeurEditor));

			ShowSpinnerProperty = System.Windows.DependencyProperty.Register("ShowSpinner", typeof(bool), typeof( ADGrandeurEditor));

        }

        public ADGrandeurEditor()
        {
            InitializeComponent();
			// Only the inner LayoutRoot gets the control as DataContext. Bindings inside the XAML
			// resolve against these properties, while the control's own DataContext is still
			// inherited from its parent, so outside bindings on the control keep working.
			LayoutRoot.DataContext = this;
			
			Label = "";
			Unite = "";

			Valeur = 0.0;
			Format = "0.0";
			Text = "";
			Watermark = "";
			TextAlignment = TextAlignment.Center;
			ShowSpinner = false;
		}
        

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); RaisePropertyChangedEvent("Label");}
        }
		public string Unite
        {
            get { return (string)GetValue(UniteProperty); }
            set { SetValue(UniteProperty, value); RaisePropertyChangedEvent("Unite"); }
        }
        public double Valeur
        {
            get { return (double)GetValue(ValeurProperty); }
            set
            {
				SetValue(ValeurProperty, value);
				// The mirror works in one direction only: writing ValeurE never changes Valeur. A
				// binding or style that sets ValeurProperty directly bypasses this setter, so
				// ValeurE is not updated.
				ValeurE = value;
				RaisePropertyChangedEvent("Valeur");
            }
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                SetValue(TextProperty, value);
				// Same one-way mirror as Valeur, into TextE; a direct SetValue on TextProperty
				// skips it.
				TextE = value;
				RaisePropertyChangedEvent("Text");
			}
        }
        public double ValeurE
        {
            get { return (double)GetValue(ValeurEProperty); }
            set { SetValue(ValeurEProperty, value); RaisePropertyChangedEvent("ValeurE"); }
        }

        public string TextE
        {
            get { return (string)GetValue(TextEProperty); }
            set { SetValue(TextEProperty, value); RaisePropertyChangedEvent("TextE"); }
        }
		public string Format
		{
			get { return (string)GetValue(FormatProperty); }
			set { SetValue(FormatProperty, value); RaisePropertyChangedEvent("Format"); }
		}
		public string Watermark
		{
			get { return (string)GetValue(WatermarkProperty); }
			set { SetValue(WatermarkProperty, value); RaisePropertyChangedEvent("Watermark"); }
		}
		public TextAlignment TextAlignment
		{
			get { return (System.Windows.TextAlignment )GetValue(TextAlignmentProperty); }
			set { SetValue(TextAlignmentProperty, value); RaisePropertyChangedEvent("TextAlignment"); }
		}
		public bool ShowSpinner
		{
			get { return (bool)GetValue(ShowSpinnerProperty); }
			set { SetValue(ShowSpinnerProperty, value); RaisePropertyChangedEvent("ShowSpinner"); }
		}
		/// <summary>
		/// Returns without raising anything unless TypeDescriptor finds a property of that name on
		/// this instance and at least one handler is attached.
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
