/*
 * Page with help keyword "Accueil" whose molecule and graph flags are both false.
 */
using System.Windows.Controls;

namespace ChimPackPro.View
{
    public partial class PageAccueil : PageBase
    {
        public PageAccueil(): base("Accueil",false,false)
        {
            InitializeComponent();
        }
    }
}
