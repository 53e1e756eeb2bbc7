using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// The opposite of ObjectIsEmptyConveter: true for a loaded object, text with content or a
    /// list with items; false for null, empty text or an empty list.
    /// </summary>
    public class ObjectIsNotEmptyConveter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case null:
                    return false;
                case string text:
                    return text.Length > 0;
                case IEnumerable items:
                    return items.Cast<object>().Any();
                default:
                    return true;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
