/*
 * Declares a page view model that adds no members of its own, so all of its state, commands and
 * display logic come from PageBaseGrapheViewModel.
 */
using JalteNex;
using Composants;
using GalaSoft.MvvmLight.Command;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using TelbeTra;
using CDK;


using EvroZa;

using Simulation;
using Thermo;
using ChimSol;
using HelixToolkit.Wpf;
using System.Windows;
using ChimPackPro.DataBase;
using PythonConsoleControl;
using System.Windows.Controls;
using DotNumerics.LinearAlgebra;
using WF = System.Windows.Forms;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using System.Windows.Threading;

namespace ChimPackPro.ViewModel
{
    public class PageCalculateurViewModel : PageBaseGrapheViewModel
    {
        /// <summary>
        /// Passes an empty string to the base constructor; the class body holds nothing else.
        /// </summary>
        public PageCalculateurViewModel()
            : base("")
        {
        }
    }
}
