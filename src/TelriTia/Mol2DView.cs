using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using EvroZa;
using GalaSoft.MvvmLight.Messaging;

namespace TelriTia
{
    /// <summary>
    /// Vue de l'éditeur 2D : la toile ToolMol2DCanvas dessine le Mol2DViewModel du DataContext (ou, quand le
    /// DataContext est celui d'un dialogue, sa propriété Mol2DVM) ; la souris et le clavier passent au modèle,
    /// en coordonnées de la toile, comme dans CycleView ; le modèle demande le redessin par un GrapheMessage à
    /// son identifiant.
    /// </summary>
    public class Mol2DView : UserControl
    {
        private readonly ToolMol2DCanvas toolCalque = new ToolMol2DCanvas { Background = Brushes.White, Focusable = true };

        private Mol2DViewModel ViewModel { get { return toolCalque.DataContext as Mol2DViewModel; } }

        public Mol2DView()
        {
            Content = toolCalque;
            DataContextChanged += (s, e) =>
            {
                if (e.NewValue is Mol2DViewModel) BindingOperations.ClearBinding(toolCalque, DataContextProperty);
                else toolCalque.SetBinding(DataContextProperty, new Binding("Mol2DVM"));
            };
            toolCalque.MouseMove += (s, e) => { if (ViewModel != null) ViewModel.ProcessMouseMove(e.GetPosition(toolCalque), e); };
            toolCalque.MouseLeftButtonDown += (s, e) =>
            {
                if (ViewModel == null) return;
                ViewModel.ProcessMouseLeftButtonDown(e.GetPosition(toolCalque), e);
                toolCalque.Focus();
            };
            toolCalque.MouseLeftButtonUp += (s, e) => { if (ViewModel != null) ViewModel.ProcessMouseLeftButtonUp(e.GetPosition(toolCalque), e); };
            toolCalque.KeyUp += (s, e) => { if (ViewModel != null) ViewModel.OnKey(e); };
            Messenger.Default.Register<GenericMessage<GrapheMessage>>(this, m =>
            {
                if (ViewModel != null && m.Content.Identifier == ViewModel.GrapheIdentifier && m.Content.Cible == GRAPHE_CIBLE.simulationChanged)
                    toolCalque.InvalidateVisual();
            });
        }
    }
}
