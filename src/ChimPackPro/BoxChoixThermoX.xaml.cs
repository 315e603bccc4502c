using System.Windows;
using System.Windows.Controls;



namespace ChimPackPro
{
    public partial class BoxChoixPageThermoP : GroupBox
    {
        /// <summary>
        /// Loads radioP, the range boxes and the curve choices from the XAML.
        /// </summary>
        public BoxChoixPageThermoP()
        {
            InitializeComponent();
        }
    }


    public partial class BoxChoixPageThermoV : GroupBox
    {
        public BoxChoixPageThermoV()
        {
            InitializeComponent();
        }
    }

    public partial class BoxChoixPageThermoN : GroupBox
    {
        /// <summary>
        /// Also loads comboBox, which this panel alone adds beside the range boxes.
        /// </summary>
        public BoxChoixPageThermoN()
        {
            InitializeComponent();
        }
    }
}
