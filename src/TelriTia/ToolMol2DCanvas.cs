/*
 * Paints the canvas by handing its DrawingContext and Temp flag to the builder of its
 * Mol2DViewModel data context, and invalidates itself whenever the MVVM Light messenger broadcasts
 * a TOOL property change.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

using TelbeTra;
using EvroZa;
using GalaSoft.MvvmLight.Messaging;

namespace TelriTia
{
    public class ToolMol2DCanvas : Canvas
    {
        public bool Temp { get; set; }

        public ToolMol2DCanvas()
        {
            Messenger.Default.Register<PropertyChangedMessage<TOOL>>(this, toolHasChanged);
        }

        private void toolHasChanged(PropertyChangedMessage<TOOL> parametre)
        {
            this.InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            // If the DataContext is set to anything other than a Mol2DViewModel, the cast below
            // throws.
            if (DataContext != null)
            {
                ((Mol2DViewModel)DataContext).Mol2DBuilder.Draw(dc, Temp);
            }

            base.OnRender(dc);
        }
    }
}
