using System.Windows.Controls;

namespace Composants
{
    /// <summary>Navigateur web posé dans une page de dialogue</summary>
    public class BindableWebBrowser : ContentControl
    {
        public BindableWebBrowser()
        {
            Content = new WebBrowser();
        }
    }
}
