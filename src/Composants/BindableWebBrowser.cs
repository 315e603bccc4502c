using System;
using System.Windows;
using System.Windows.Controls;

namespace Composants
{
    /// <summary>Navigateur web posé dans une page de dialogue</summary>
    public class BindableWebBrowser : ContentControl
    {
        /// <summary>
        /// Adresse affichée (liable) : une adresse absolue est ouverte, tout autre texte non vide est
        /// affiché comme page HTML.
        /// </summary>
        public static readonly DependencyProperty UrlProperty = DependencyProperty.Register(
            "Url", typeof(string), typeof(BindableWebBrowser), new PropertyMetadata(null, OnUrlChanged));

        public string Url { get { return (string)GetValue(UrlProperty); } set { SetValue(UrlProperty, value); } }

        public BindableWebBrowser()
        {
            Content = new WebBrowser();
        }

        private static void OnUrlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WebBrowser browser = (WebBrowser)((BindableWebBrowser)d).Content;
            string texte = e.NewValue as string;
            Uri uri;
            if (Uri.TryCreate(texte, UriKind.Absolute, out uri))
                browser.Navigate(uri);
            else if (!String.IsNullOrEmpty(texte))
                browser.NavigateToString(texte);
        }
    }
}
