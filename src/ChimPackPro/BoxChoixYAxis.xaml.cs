using System.Windows;
using System.Windows.Controls;


namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour BoxChoixAxeY.xaml
    /// </summary>
    public partial class BoxChoixAxeY : GroupBox
    {
        /// <summary>
        /// The comboBox field is null until InitializeComponent has run.
        /// </summary>
        public BoxChoixAxeY()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Logique d'interaction pour BoxChoixAxeYY.xaml
    /// </summary>
    public partial class BoxChoixAxeYY : GroupBox
    {
        /// <summary>
        /// Loads the XAML that creates comboBox; nothing may touch it earlier.
        /// </summary>
        public BoxChoixAxeYY()
        {
            InitializeComponent();
        }
    }


    /// <summary>
    /// Logique d'interaction pour BoxChoixPageThermoT.xaml
    /// </summary>
    public partial class BoxChoixPageThermoT : GroupBox
    {
        /// <summary>
        /// Loads xmin, xmax and the curve choices, which need the Composants assembly at run time.
        /// </summary>
        public BoxChoixPageThermoT()
        {
            InitializeComponent();
        }
    }


    /// <summary>
    /// Logique d'interaction pour BoxReglageUSB.xaml
    /// </summary>
    public partial class BoxReglageUSB : GroupBox
    {
        /// <summary>
        /// The comboBox is created by InitializeComponent; it starts empty.
        /// </summary>
        public BoxReglageUSB()
        {
            InitializeComponent();
        }
    }
}
