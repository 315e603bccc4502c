/*
 * Ribbon window for entering or viewing a UV spectrum, delegating to DlogEditeurUVViewModel as its
 * DataContext. Setting SpectreUV hands the entry to the view model's Simulation and calls Prepare.
 * Reading it first calls Finalise, so the title, type, molecule name and origin are written into
 * the entry before it is returned.
 */
using System.Windows;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;



using Simulation;
using TelbeTra;
using EvroZa;
using Spectrosopie;
using JalteNex;
namespace ChimPackPro
{
    /// <summary>
    /// Saisie des propriétés d'un spectre UV
    /// </summary>
    public partial class DlogEditeurUV : RibbonWindow
    {
        #region Constructeur

        public DlogEditeurUV()
        {
            InitializeComponent();

        }
        #endregion

        #region Méthodes callback
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true; 
        }

        #endregion

        #region Accesseurs publics

        public SpectreUVEntryDB SpectreUV
        {
            get
            {
                ((DlogEditeurUVViewModel)DataContext).Finalise ();
                return ((DlogEditeurUVViewModel)DataContext).SpectreUV;
            }
            set
            {
                ((DlogEditeurUVViewModel)DataContext).Simulation  = value ;
                ((DlogEditeurUVViewModel)DataContext).Prepare();
            }
        }
        #endregion

        private void onMouseRight(object sender, MouseButtonEventArgs e)
        {
            // The view model builds a new context menu on each right click; it is assigned and
            // then opened at once.
            this.ContextMenu = ((DlogEditeurUVViewModel)DataContext).OnMouseRightButtonDown(sender, e);
            this.ContextMenu.IsOpen = true;
        }

    }


}
