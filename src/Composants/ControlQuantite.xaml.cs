/*
 * WPF user control that exposes a compound label, a concentration, a unit and a pair of
 * complementary visibility flags as dependency properties for its XAML to bind to. The constructor
 * seeds these values after InitializeComponent, and the CacheConcentration setter keeps
 * NotCacheConcentration as its negation.
 */
using System.Windows;
using System.Windows.Controls;

namespace Composants
{
    /// <summary>
    /// Interaction logic for ControlQuantite.xaml
    /// </summary>
    public partial class ControlQuantite : UserControl
    {

        public ControlQuantite()
        {
            InitializeComponent();
            // ConcentrationProperty has no default metadata, so without this line it would start
            // at 0; Unite also overrides its registered default of "?" here.
            Concentration = 0.01;
            Compose = "?";
            CacheConcentration = false;
            Unite = "mol/L";

        }

        public static readonly DependencyProperty ComposeProperty = DependencyProperty.Register("Compose", typeof(string), typeof(ControlQuantite), new PropertyMetadata("?"));
        public static readonly DependencyProperty ConcentrationProperty = DependencyProperty.Register("Concentration", typeof(double), typeof(ControlQuantite));
        public static readonly DependencyProperty CacheConcentrationProperty = DependencyProperty.Register("CacheConcentration", typeof(bool), typeof(ControlQuantite));
        /// <summary>
        /// It is registered with no metadata callbacks, so it changes only when set directly or
        /// through the CacheConcentration setter.
        /// </summary>
        public static readonly DependencyProperty NotCacheConcentrationProperty = DependencyProperty.Register("NotCacheConcentration", typeof(bool), typeof(ControlQuantite));
        public static readonly DependencyProperty UniteProperty = DependencyProperty.Register("Unite", typeof(string), typeof(ControlQuantite), new PropertyMetadata("?"));

        public string Compose
        {
            get { return (string)GetValue(ComposeProperty); }
            set { SetValue(ComposeProperty, value); }
        }
        
		public double Concentration
        {
            get { return (double)GetValue(ConcentrationProperty); }
            set { SetValue(ConcentrationProperty, value); }
        }

        public string Unite
        {
            get { return (string)GetValue(UniteProperty); }
            set { SetValue(UniteProperty, value); }
        }

        public bool NotCacheConcentration
        {
            get { return (bool)GetValue(NotCacheConcentrationProperty); }
            set { SetValue(NotCacheConcentrationProperty, value); }
        }

        public bool CacheConcentration
        {
            get { return (bool)GetValue(CacheConcentrationProperty); }
            // Only this CLR setter updates the negated flag; a binding or style that writes
            // CacheConcentrationProperty through the property system bypasses it, leaving
            // NotCacheConcentration unchanged.
            set
            {
                SetValue(CacheConcentrationProperty, value);
                SetValue(NotCacheConcentrationProperty, !value);
            }
        }

    }
}
