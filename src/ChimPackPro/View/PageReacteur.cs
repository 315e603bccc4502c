/*
 * Builds a graph page titled "Réacteur" over the locator's PageReacteurViewModel and gives the
 * graph view that view model's GrapheIdentifier.
 */
using System.Windows;
using EvroZa;
using Microsoft.Win32;
using Microsoft.Scripting.Hosting;
using TelbeTra;
using System.Windows.Controls;
namespace ChimPackPro.View
{
    public class PageReacteur : PageBaseGrapheMol
    {
        public PageReacteur() : base(ChimPackPro.ViewModel.ViewModelLocator.PageReacteurViewModel, "Réacteur")
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageReacteurViewModel)(this.DataContext)).GrapheIdentifier;

        }
      }
}
