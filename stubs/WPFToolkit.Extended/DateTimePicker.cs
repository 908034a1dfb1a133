// Stand-in for the Extended WPF Toolkit's DateTimePicker, which can't be had here: only the member
// the program uses (Value). It is a text box that shows Value as a date and time and parses what the
// user types back into Value.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class DateTimePicker : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(DateTime?), typeof(DateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        private bool _parsing;

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateTimePicker picker = (DateTimePicker)d;
            if (!picker._parsing)
            {
                DateTime? value = (DateTime?)e.NewValue;
                picker.Text = value.HasValue ? value.Value.ToString("G") : string.Empty;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            DateTime value;
            if (DateTime.TryParse(Text, out value))
            {
                _parsing = true;
                Value = value;
                _parsing = false;
            }
        }
    }
}
