/*
 * Provides a canvas that invalidates its rendering whenever a PropertyChangedMessage<TOOL> is sent
 * through the MVVM Light default messenger. Its drawing is left to the base Canvas.
 */
using System.Windows.Controls;
using System.Windows.Media; 
using System.Windows;

namespace EvroZa
{
    public class ToolMol2DCanvas : Canvas
    {
        public ToolMol2DCanvas() : base()
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.PropertyChangedMessage<TOOL>>(
                   this, toolHasChanged);
        }

        #region methodes appelées par messenger

        void toolHasChanged(GalaSoft.MvvmLight.Messaging.PropertyChangedMessage<TOOL> parametre)
        {
            // Schedules a new OnRender pass, so the canvas redraws after each tool change.
            InvalidateVisual();
        }
        #endregion

        protected override void OnRender(DrawingContext dc)
        {
            var viewmodel = DataContext;
            base.OnRender(dc);
        }
    }
}
