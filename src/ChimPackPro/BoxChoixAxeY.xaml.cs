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
}
