using EvroZa;
using System.Windows.Controls;
using DiagramDesigner;
using DiagramDesigner.Helpers;
using TelbeTra;
using Microsoft.Win32;
using DiagramDesigner.Controls;
using System.Windows.Threading;
using PythonConsoleControl;
using Microsoft.Scripting.Hosting;
using System.Windows.Controls.Ribbon;
using RMNSimulator;
using EvroZaXLIB;
using JalteNex;
using ADCanvas;
using ADDiagramDesigner;
namespace ChimPackPro.ViewModel
{
    public class PageGrapheurViewModel : PageBaseGrapheViewModel
    {
        /// <summary>
        /// Empty identifier given to the base view model.
        /// </summary>
        public PageGrapheurViewModel() : base("")
        {


        }




    }
}
