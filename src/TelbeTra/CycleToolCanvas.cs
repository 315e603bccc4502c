/*
 * A Canvas that redraws whenever a TOOL property-change message arrives through the default
 * Messenger. Its render pass reads the DataContext but draws only what the base Canvas draws.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using EvroZa;
using GalaSoft.MvvmLight.Messaging;


namespace TelbeTra
{
    public class CycleToolCanvas : Canvas
    {
        public bool Temp { get; set; }
        public CycleToolCanvas()
        {
            Messenger.Default.Register<PropertyChangedMessage<TOOL>>(this, toolHasChanged);
        }
        private void toolHasChanged(PropertyChangedMessage<TOOL> parametre)
        {
            this.InvalidateVisual();
        }
        protected override void OnRender(DrawingContext dc)
        {
            var vm = this.DataContext;
            base.OnRender(dc);
        }
    }
}
