// Stand-in for the Xceed WPF toolkit's WatermarkTextBox: a text box whose watermark shows as its tooltip.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class WatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(
            "Watermark", typeof(object), typeof(WatermarkTextBox),
            new FrameworkPropertyMetadata(null, (d, e) => ((WatermarkTextBox)d).ToolTip = e.NewValue));

        public object Watermark { get => GetValue(WatermarkProperty); set => SetValue(WatermarkProperty, value); }
    }
}
