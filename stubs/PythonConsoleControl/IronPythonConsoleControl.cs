// Stand-in for the PythonConsoleControl library's console control (an outside WPF control, served
// by no registry): a read-only text of the session above an input line; Enter hands the line to an
// IronPython engine (PythonConsole) and shows what it prints.
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PythonConsoleControl
{
    public class IronPythonConsoleControl : UserControl
    {
        readonly PythonConsole console = new PythonConsole();
        readonly TextBox texte = new TextBox { IsReadOnly = true, FontFamily = new FontFamily("Consolas"), VerticalScrollBarVisibility = ScrollBarVisibility.Auto, TextWrapping = System.Windows.TextWrapping.Wrap };
        readonly TextBox ligne = new TextBox { FontFamily = new FontFamily("Consolas") };

        public IronPythonConsoleControl()
        {
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(ligne, Dock.Bottom);
            panel.Children.Add(ligne);
            panel.Children.Add(texte);
            Content = panel;
            ligne.KeyDown += ligne_KeyDown;
        }

        void ligne_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter) return;
            texte.AppendText(console.Prompt + ligne.Text + "\n");
            texte.AppendText(console.Execute(ligne.Text));
            ligne.Clear();
            texte.ScrollToEnd();
            e.Handled = true;
        }
    }
}
