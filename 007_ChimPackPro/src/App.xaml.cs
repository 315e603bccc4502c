using System.Windows;

namespace ChimPackPro
{
    /// <summary>
    /// The program's start: opens the databases, then shows the MainWindow (StartupUri).
    /// </summary>
    public partial class App : Application
    {
    }
}
