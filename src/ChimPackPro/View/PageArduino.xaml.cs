/*
 * Code-behind for the Arduino page: the constructor passes PageBase "Arduino" and two false flags,
 * then loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace ChimPackPro.View
{
    /// <summary>
    /// Logique d'interaction pour pageArduino.xaml
    /// </summary>
    public partial class PageArduino : PageBase
    {

        public PageArduino() : base("Arduino", false, false)
        {
            InitializeComponent();
        }


    }
}
