using System.Windows;
using System.Windows.Controls;


namespace ChimPackPro
{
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
}
