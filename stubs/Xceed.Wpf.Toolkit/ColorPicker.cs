// Stand-in for the Xceed WPF toolkit's ColorPicker: a combo box of the named colours; choosing one sets
// SelectedColor and raises SelectedColorChanged.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    public class ColorPicker : ComboBox
    {
        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color?>), typeof(ColorPicker));

        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color?), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, (d, e) => ((ColorPicker)d).RaiseEvent(
                new RoutedPropertyChangedEventArgs<Color?>((Color?)e.OldValue, (Color?)e.NewValue, SelectedColorChangedEvent))));

        public event RoutedPropertyChangedEventHandler<Color?> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        public Color? SelectedColor { get => (Color?)GetValue(SelectedColorProperty); set => SetValue(SelectedColorProperty, value); }

        public ColorPicker()
        {
            // This stub offers only the static Colors names in a drop-down, unlike the Xceed
            // picker, which derives from Control and has a colour canvas and custom colour entry.
            foreach (PropertyInfo p in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
                Items.Add(new ComboBoxItem { Content = p.Name, Tag = p.GetValue(null), Background = new SolidColorBrush((Color)p.GetValue(null)) });
            SelectionChanged += (s, e) => { if (SelectedItem is ComboBoxItem item) SelectedColor = (Color)item.Tag; };
        }
    }
}
