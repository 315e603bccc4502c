// Stand-in for the Xceed WPF toolkit's WatermarkTextBox: a text box whose watermark shows as its tooltip.
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class WatermarkTextBox : TextBox
    {
        public object Watermark { get => ToolTip; set => ToolTip = value; }
    }
}
