using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// True once the first picker of a form has a selection, so the pickers that depend on it can
    /// be enabled: a selected index counts from 0, any other non-null value is a selected item.
    /// </summary>
    public class FirstPickerSelected : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int index)
            {
                return index >= 0;
            }

            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
