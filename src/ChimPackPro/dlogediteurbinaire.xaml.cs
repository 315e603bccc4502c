/*
 * Code-behind for a ribbon dialog that edits a Binaire through the DlogEditeurBinaireViewModel
 * held in DataContext. Setting Binaire hands the object to the view model and calls Prepare to
 * fill the form. Reading it calls Finalise first, so the object returned carries the edits.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using Thermo;

namespace ChimPackPro {
  /// <summary>
  /// Logique d'interaction pour DlogEditeurBinaire.xaml
  /// </summary>
  public partial class DlogEditeurBinaire : RibbonWindow {

    public DlogEditeurBinaire() {
      InitializeComponent();
    }

    private void btnOK_Click(object sender, RoutedEventArgs e) {
      this.DialogResult = true;
    }

    public Binaire Binaire {
      get {
        (DataContext as DlogEditeurBinaireViewModel).Finalise();
        return (DataContext as DlogEditeurBinaireViewModel).Binaire;
      }
      set {
        (DataContext as DlogEditeurBinaireViewModel).Binaire = value;
        (DataContext as DlogEditeurBinaireViewModel).Prepare();
      }
    }

    /// <summary>
    /// Asks the view model for a context menu built for this click and opens it at once.
    /// </summary>
    private void onMouseRight(object sender, MouseButtonEventArgs e) {
      this.ContextMenu = (DataContext as DlogEditeurBinaireViewModel).OnMouseRightButtonDown(sender, e);
      this.ContextMenu.IsOpen = true;
    }
  }
}
