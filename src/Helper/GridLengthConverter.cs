/*
 * Turns a boxed int into a pixel-sized GridLength for row or column bindings, for example 120 into
 * 120 pixels; a null value yields the int 0.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IXDAZO.Helper
{
    public class GridLengthConverter : IValueConverter
    {
        public object Convert(
            object value, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return 0;
            }
            return new GridLength((int)value);
        }

        public object ConvertBack(
            object value, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hands the GridLength back unchanged.
            return ((GridLength)value);
        }
    }
}
