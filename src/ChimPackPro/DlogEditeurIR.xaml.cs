/*
 * Ribbon window that wraps DlogEditeurIRViewModel. Assigning SpectreIR hands the spectrum over as
 * Simulation and calls Prepare. Reading it first calls Finalise, which writes the edited values
 * into the spectrum.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalteNex;
using TelbeTra;
using EvroZa;

namespace ChimPackPro
{
  public partial class DlogEditeurIR: System.Windows.Controls.Ribbon.RibbonWindow
  {
    public DlogEditeurIR()
    {
      InitializeComponent();
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }
    public Spectrosopie.SpectreIREntryDB SpectreIR
    {
      get 
      {
        (this.DataContext as DlogEditeurIRViewModel).Finalise();
        return (this.DataContext as DlogEditeurIRViewModel).SpectreIR;
      }
      set 
      {
        (this.DataContext as DlogEditeurIRViewModel).Simulation = value;
        (this.DataContext as DlogEditeurIRViewModel).Prepare();
      }
    }
    private void onMouseRight(object sender, MouseButtonEventArgs e)
    {
      // The context menu is rebuilt by the view model on each right click before it is opened.
      this.ContextMenu = (this.DataContext as DlogEditeurIRViewModel).OnMouseRightButtonDown(sender, e);


      this.ContextMenu.IsOpen = true;
    }

  }
}
