/*
 * Ribbon window hosting the frontier-orbitals editor. Setting OrbitalesFrontieres hands the study
 * to the view model's Prepare, and reading it returns the view model's Finalise result. Each read
 * calls Finalise again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using GalaSoft.MvvmLight.Command;
using ChimPackPro.Ribbon;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogEditeurOrbitalesFrontieres.xaml
    /// </summary>
    public partial class DlogEditeurOrbitalesFrontieres : RibbonWindow
    {
        public DlogEditeurOrbitalesFrontieres()
        {
            InitializeComponent();
        }

        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        public Orbitales.OrbitalesFrontieres OrbitalesFrontieres
        {
            get { return ((DlogEditeurOrbitalesFrontieresViewModel)DataContext).Finalise(); }
            set { ((DlogEditeurOrbitalesFrontieresViewModel)DataContext).Prepare(value); }
        }
    }
}
