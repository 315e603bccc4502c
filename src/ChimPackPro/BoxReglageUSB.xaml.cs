using System.Windows;
using System.Windows.Controls;


namespace ChimPackPro
{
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
