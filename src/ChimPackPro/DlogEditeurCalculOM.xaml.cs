/*
 * Code-behind for the dialog: it passes the incoming message to its view model, runs the view
 * model's load step once the window is shown, and closes with a true result on OK.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using JalteNex;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogEditeurCalculOM.xaml
    /// </summary>
    public partial class DlogEditeurCalculOM : System.Windows.Controls.Ribbon.RibbonWindow
    {
        #region Constructeur

        public DlogEditeurCalculOM(GenericMessage<DlogMessage> parametre)
        {
            InitializeComponent();
            // The DataContext comes from the XAML, so it only exists after InitializeComponent;
            // the parameter is skipped when none was set.
            if (this.DataContext != null)
                ((DlogBaseViewModel)this.DataContext).Parametre = parametre;
            this.Loaded += new RoutedEventHandler(DlogEditeurCalculOM_Loaded);
        }

        void DlogEditeurCalculOM_Loaded(object sender, RoutedEventArgs e)
        {
            ((DlogEditeurCalculOMViewModel)this.DataContext).OnLoaded();
        }

        #endregion Constructeur

        #region Méthodes évènementielles

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, which then returns
            // true.
            this.DialogResult = true;
        }

        #endregion Méthodes évènementielles
    }
}
