/*
 * Builds a graph page titled "Mécanisme" over the locator's PageMecanismeViewModel and gives the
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
    public class PageMecanisme : PageBaseGrapheMol
    {
        public PageMecanisme() : base(ChimPackPro.ViewModel.ViewModelLocator.PageMecanismeViewModel, "Mécanisme")
        {
            grapheView.GrapheIdentifier = ((ViewModel.PageMecanismeViewModel)(this.DataContext)).GrapheIdentifier;

        }
    }
}
