// Stand-in for the Xceed WPF toolkit's numeric up-down controls (no registry serves the toolkit):
// plain text boxes that hold a typed Value and raise ValueChanged.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public abstract class UpDownBase<T> : TextBox where T : struct, IComparable<T>
    {
        bool syncing;

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));

        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            "FormatString", typeof(string), typeof(UpDownBase<T>), new FrameworkPropertyMetadata("", OnFormatStringChanged));

        public static readonly DependencyProperty ShowButtonSpinnerProperty = DependencyProperty.Register(
            "ShowButtonSpinner", typeof(bool), typeof(UpDownBase<T>), new FrameworkPropertyMetadata(true));

        public T? Value { get => (T?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        /// <summary>
        /// Minimum and Maximum are plain properties here, while Xceed registers them as dependency
        /// properties, so a binding on them does not work with this stub.
        /// </summary>
        public T? Minimum { get; set; }
        public T? Maximum { get; set; }
        /// <summary>
        /// Increment and ShowButtonSpinner are only stored here, unlike Xceed, whose spinner
        /// buttons, arrow keys and mouse wheel step Value by Increment; in this stub only typed
        /// text or code changes Value.
        /// </summary>
        public T Increment { get; set; }
        public string FormatString { get => (string)GetValue(FormatStringProperty); set => SetValue(FormatStringProperty, value); }
        public bool ShowButtonSpinner { get => (bool)GetValue(ShowButtonSpinnerProperty); set => SetValue(ShowButtonSpinnerProperty, value); }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add => AddHandler(ValueChangedEvent, value);
            remove => RemoveHandler(ValueChangedEvent, value);
        }

        protected abstract bool TryParse(string text, out T value);
        protected abstract string Format(T value, string format);

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (UpDownBase<T>)d;
            if (!c.syncing)
            {
                c.syncing = true;
                c.Text = e.NewValue == null ? "" : c.Format((T)e.NewValue, c.FormatString);
                c.syncing = false;
            }
            c.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        static void OnFormatStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (UpDownBase<T>)d;
            if (c.Value.HasValue && !c.syncing)
            {
                c.syncing = true;
                c.Text = c.Format(c.Value.Value, c.FormatString);
                c.syncing = false;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing) return;
            syncing = true;
            if (TryParse(Text, out T v))
            {
                if (Minimum.HasValue && v.CompareTo(Minimum.Value) < 0) v = Minimum.Value;
                if (Maximum.HasValue && v.CompareTo(Maximum.Value) > 0) v = Maximum.Value;
                Value = v;
            }
            else if (string.IsNullOrWhiteSpace(Text)) Value = null;
            syncing = false;
        }
    }

    public class DoubleUpDown : UpDownBase<double>
    {
        public DoubleUpDown() { Increment = 1; }
        protected override bool TryParse(string text, out double value) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        protected override string Format(double value, string format) => value.ToString(format, CultureInfo.CurrentCulture);
    }

    public class IntegerUpDown : UpDownBase<int>
    {
        public IntegerUpDown() { Increment = 1; }
        protected override bool TryParse(string text, out int value) =>
            int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
        protected override string Format(int value, string format) => value.ToString(format, CultureInfo.CurrentCulture);
    }
}
