/*
 * Window for choosing where and under what name an IR spectrum is saved. Every value is forwarded
 * to the DlogCreateBibliothequeIRViewModel held in DataContext. Callers assign SpectreIR before
 * showing the dialog. After OK sets DialogResult, they read SpectreIR, EnregistreInCollection and
 * FileName back.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;

namespace ChimPackPro
{
  public partial class DlogCreateBibliothequeIR : Window
  {
    public DlogCreateBibliothequeIR(bool forBibliotheque)
    {
      // Each cast below assumes DataContext is a DlogCreateBibliothequeIRViewModel by this point;
      // otherwise `as` yields null and the access throws a NullReferenceException.
      InitializeComponent();
      (this.DataContext as DlogCreateBibliothequeIRViewModel).EnregistreInCollection = forBibliotheque;
      (this.DataContext as DlogCreateBibliothequeIRViewModel).ForExercice = false;
      this.Title = "Sauvegarde du spectre IR en cours";
      this.Loaded += new RoutedEventHandler(dlog_Loaded);
    }

    void dlog_Loaded(object sender, RoutedEventArgs e)
    {
      (this.DataContext as DlogCreateBibliothequeIRViewModel).OnLoaded();
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }
    public Spectrosopie.SpectreIREntryDB SpectreIR
    {
      get { return (this.DataContext as DlogCreateBibliothequeIRViewModel).SpectreIR; }
      set { (this.DataContext as DlogCreateBibliothequeIRViewModel).SpectreIR = value; }
    }
    public bool EnregistreInCollection
    {
      get
      { return (this.DataContext as DlogCreateBibliothequeIRViewModel).EnregistreInCollection; }
    }
    public string FileName
    {
      get
      { return (this.DataContext as DlogCreateBibliothequeIRViewModel).FileName; }
    }
    private void textBox1_GotFocus(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }
  }
}
