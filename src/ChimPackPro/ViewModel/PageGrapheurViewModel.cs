/*
 * Graph view model that passes an empty string to the PageBaseGrapheViewModel constructor and adds
 * no members, so all its behaviour comes from that base.
 */
using EvroZa;
using System.Windows.Controls;
using TelbeTra;
using Microsoft.Win32;
using System.Windows.Threading;
using PythonConsoleControl;
using Microsoft.Scripting.Hosting;
using System.Windows.Controls.Ribbon;
using JalteNex;
namespace ChimPackPro.ViewModel
{
    public class PageGrapheurViewModel : PageBaseGrapheViewModel
    {
        public PageGrapheurViewModel() : base("")
        {


        }




    }
}
