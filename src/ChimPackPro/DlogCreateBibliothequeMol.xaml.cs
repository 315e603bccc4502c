/*
 * Window for adding a molecule to the library, with every value forwarded to the
 * DlogCreateBibliothequeMolViewModel held in DataContext. The constructor stores the collection
 * flag and clears ForExercice, and the Loaded event calls the view model's OnLoaded. Callers
 * assign Mol first and, once OK sets DialogResult, read Mol, EnregistreInCollection and FileName
 * back.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;
using TelbeTra;

namespace ChimPackPro
{
  public partial class DlogCreateBibliothequeMol : Window
  {
    public DlogCreateBibliothequeMol(bool forBibliotheque)
    {
      InitializeComponent();
      (this.DataContext as DlogCreateBibliothequeMolViewModel).EnregistreInCollection = forBibliotheque;
      (this.DataContext as DlogCreateBibliothequeMolViewModel).ForExercice = false;
      this.Title = "Ajout de la molécule en cours à la bibliothèque";
      this.Loaded += new RoutedEventHandler(dlog_Loaded);
    }

    void dlog_Loaded(object sender, RoutedEventArgs e)
    {
      (this.DataContext as DlogCreateBibliothequeMolViewModel).OnLoaded();
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }
    public Mol Mol
    {
      get 
      {
        // Reading returns a new Mol that the view model builds from the edited fields, not the
        // instance assigned through the setter.
        return (this.DataContext as DlogCreateBibliothequeMolViewModel).Mol; }
      set 
      { 
        (this.DataContext as DlogCreateBibliothequeMolViewModel).Mol = value; 
      }
    }
    public bool EnregistreInCollection
    {
      get
      { return (this.DataContext as DlogCreateBibliothequeMolViewModel).EnregistreInCollection; }
    }
    public string FileName
    {
      get
      { return (this.DataContext as DlogCreateBibliothequeMolViewModel).FileName; }
    }
    private void textBox1_GotFocus(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).SelectAll();
    }
  }
}
