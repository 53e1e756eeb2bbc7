using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// True when there is nothing to show: null, empty text, or a list without items. Any other
    /// object (a loaded model) gives false.
    /// </summary>
    public class ObjectIsEmptyConveter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case null:
                    return true;
                case string text:
                    return text.Length == 0;
                case IEnumerable items:
                    return !items.Cast<object>().Any();
                default:
                    return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
