using Classification;
using GalaSoft.MvvmLight.Messaging;

using System.Windows;
using System.Windows.Controls;



namespace ChimPackPro.View
{
    /// <summary>
    /// Logique d'interaction pour pageGrapheur.xaml
    /// </summary>
    public partial class PageGrapheur : PageBase
    {

        public PageGrapheur() : base("Grapheur", false, false)
        {
            // Its XAML declares no content, so InitializeComponent adds no elements.
            InitializeComponent();
        }

    }
}
