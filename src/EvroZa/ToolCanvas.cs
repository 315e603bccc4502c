using System.Windows.Controls;
using System.Windows.Media;
using GalaSoft.MvvmLight.Messaging;

namespace EvroZa
{
    /// <summary>
    /// Calque des outils du graphe : dessine les constructions validées puis celles en cours du
    /// modèle (DataContext) et porte les zones de texte des étiquettes.
    /// </summary>
    public class ToolCanvas : Canvas
    {
        public ToolCanvas()
        {
            // Un changement d'outil modifie les points de contrôle affichés
            Messenger.Default.Register<PropertyChangedMessage<TOOL>>(this, toolHasChanged);
        }

        private void toolHasChanged(PropertyChangedMessage<TOOL> parametre)
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            GrapheViewModel gvm = DataContext as GrapheViewModel;
            if (gvm == null)
                return;
            foreach (Constructions constructions in new[] { gvm.HardConstructions, gvm.Constructions })
            {
                // Les étiquettes s'affichent dans leur RichTextBox, que draw place et dimensionne
                foreach (Label label in constructions.Labels)
                    if (label.RTB != null && !Children.Contains(label.RTB))
                        Children.Add(label.RTB);
                constructions.draw(dc, gvm);
            }
        }
    }
}
