using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Inverts a bool. A value that is not a bool (no value yet) counts as false and gives true.
    /// </summary>
    public class InverterBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
