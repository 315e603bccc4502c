/*
 * Code-behind for a ribbon window that edits a redox kinetics study. The EtudeCinRedox property is
 * the only way in and out: setting it hands the study to the view model and calls Prepare, and
 * reading it calls Finalise first. Right clicks show a context menu supplied by the view model.
 */
using System.Windows;
using System.Windows.Input;
using ChimSol;

namespace ChimPackPro
{
    public partial class DlogEditeurCinRedox : System.Windows.Controls.Ribbon.RibbonWindow
    {
        #region constructeur

        /// <summary>
        /// Constructeur de l'objet
        /// </summary>
        public DlogEditeurCinRedox()
        {
            InitializeComponent();
        }
        #endregion

        #region Methodes
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        #endregion

        #region bindings

        /// <summary>
        /// Obtient ou définit le paramètre EtudeCinRedox
        /// </summary>
        public EtudeCinRedox EtudeCinRedox
        {
            get 
            {
                ((DlogEditeurCinRedoxViewModel)DataContext).Finalise();
                return ((DlogEditeurCinRedoxViewModel)DataContext).EtudeCinRedox; 
            }
            set 
            {
                ((DlogEditeurCinRedoxViewModel)DataContext).Simulation = value;
                ((DlogEditeurCinRedoxViewModel)DataContext).Prepare();
            }
        }

        #endregion

        private void onMouseRight(object sender, MouseButtonEventArgs e)
        {

            // The view model builds a new menu on each right click, and it replaces the window's
            // context menu before being opened.
            ContextMenu = ((DlogEditeurCinRedoxViewModel)DataContext).OnMouseRightButtonDown(sender, e);
            ContextMenu.IsOpen = true;
        }
    }
}
