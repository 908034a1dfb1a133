/*
 * Maps a SaveDataListModel to element visibility: Collapsed when its IsStopCrtData() returns true,
 * Visible otherwise, including for a null model. Only one-way binding is supported.
 */
using System;
using System.Windows.Data;
using System.Windows;
using IXDAZO.Model;

namespace IXDAZO.Helper
{
    public class CurrentSaveDataListConverter:IValueConverter
    {
        public object Convert(object value, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value of any other type throws InvalidCastException here, while null falls through
            // to Visible.
            SaveDataListModel model = (SaveDataListModel)value;
            if (model != null && model.IsStopCrtData())
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
