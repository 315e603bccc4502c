/*
 * Declares a page view model with an empty body, so all its behaviour comes from
 * PageBaseGrapheViewModel.
 */
using EvroZa;
using JalteNex;
using Microsoft.Win32;
using ExtendedGrid;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;

namespace ChimPackPro.ViewModel
{
    public class PageMelangeViewModel : PageBaseGrapheViewModel
    {
        public PageMelangeViewModel() :
            base("")
        {
        }
    }
}
