/*
 * Page titled "Tableur" passing false for both molecule and graph flags to PageBase, with its
 * content loaded by InitializeComponent.
 */
using System.Windows.Markup;
namespace ChimPackPro.View
{
    /// <summary>
    /// Logique d'interaction pour PageTableur.xaml
    /// </summary>
    public partial class PageTableur : PageBase
    {
        public PageTableur() : base("Tableur", flag_afficheMol: false, flag_afficheGraphe: false)
        {
            InitializeComponent();
        }
    }
}
