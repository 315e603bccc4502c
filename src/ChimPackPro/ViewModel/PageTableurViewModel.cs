/*
 * Page view model that adds nothing to PageBaseGrapheViewModel, passing it an empty string.
 */
using JalteNex;
using GalaSoft.MvvmLight.Command;
using System.Windows;

namespace ChimPackPro.ViewModel
{
    public class PageTableurViewModel : PageBaseGrapheViewModel
    {
        public PageTableurViewModel() : base("")
        {
        }
    }
}
