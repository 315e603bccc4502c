using Simulation;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour BoxChoixPageQuantite.xaml
    /// </summary>
    public partial class BoxChoixPageQuantite : System.Windows.Controls.GroupBox
    {
        /// <summary>
        /// Named radio buttons exist only after InitializeComponent has loaded the XAML.
        /// </summary>
        public BoxChoixPageQuantite()
        {
            InitializeComponent();
        }
    }
}
