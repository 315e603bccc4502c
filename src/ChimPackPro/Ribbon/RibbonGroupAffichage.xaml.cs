using System.Windows.Controls.Ribbon;

namespace ChimPackPro.Ribbon
{
    /// <summary>
    /// Groupe "Affichage" des onglets à graphe (légende et calque du graphe de la page courante).
    /// </summary>
    public partial class RibbonGroupAffichage : RibbonGroup
    {
        public RibbonGroupAffichage()
        {
            InitializeComponent();
        }
    }
}
