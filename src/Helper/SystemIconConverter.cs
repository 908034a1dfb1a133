/*
 * Produces a WPF BitmapSource of a standard Windows icon chosen by the converter parameter; the
 * bound value is ignored.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace IXDAZO.Helper
{
    [ValueConversion(typeof(string), typeof(BitmapSource))]
    public class SystemIconConverter : IValueConverter
    {
        public object Convert(object value, Type type,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must be the name of a public static property of
            // System.Drawing.SystemIcons, such as Warning or Error; any other name makes
            // GetProperty return null and the call throws.
            Icon icon = typeof(SystemIcons).GetProperty(
                            parameter.ToString(), BindingFlags.Static
                            | BindingFlags.Public).GetValue(null, null) as Icon;
            // Int32Rect.Empty takes the whole icon, and empty size options keep the icon's own
            // pixel size.
            BitmapSource img =
                    Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            return img;
        }

        public object ConvertBack(object value, Type type,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

}
