// Stand-in for the Syncfusion PDF viewer (a paid renderer that can't be had): a plain control that names the loaded document.
using System.IO;
using System.Windows.Controls;

namespace Syncfusion.Windows.PdfViewer
{
    public class PdfViewerControl : ContentControl
    {
        public void Load(string path)
        {
            Content = new TextBlock { Text = Path.GetFileName(path) };
        }
    }
}
