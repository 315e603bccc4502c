/*
 * Builds a graph page titled "Cinétique" over the locator's PageCinetiqueViewModel and copies that
 * view model's GrapheIdentifier onto the graph view.
 */
using System.Windows;
using EvroZa;
using Microsoft.Win32;
using Microsoft.Scripting.Hosting;
using TelbeTra;
using System.Windows.Controls;
using ChimPackPro.ViewModel;
namespace ChimPackPro.View
{
    public class PageCinetique : PageBaseGrapheMol
    {
        public PageCinetique() : base(ChimPackPro.ViewModel.ViewModelLocator.PageCinetiqueViewModel, "Cinétique")
        {
            // The cast throws InvalidCastException if DataContext holds any other type.
            grapheView.GrapheIdentifier = ((ViewModel.PageCinetiqueViewModel)(this.DataContext)).GrapheIdentifier;
        }
    }
}
