/*
 * Converts a bound string for display, replacing the RecordingNow_NoData resource text with
 * Invalid_Data_String and passing every other string, or null, through unchanged.
 */
using System;
using System.Windows.Data;
using IXDAZO.Model;

namespace IXDAZO.Helper
{
    public class CurrentHeaderRecStartTimeStrConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast accepts only a string or null; a value of any other type throws
            // InvalidCastException before the comparison.
            string str = (string)value;
            if (str != null && str == Properties.Resources.RecordingNow_NoData)
            {
                return Properties.Resources.Invalid_Data_String;
            }
            else
            {
                return str;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new NotImplementedException();
        }
    }
}
