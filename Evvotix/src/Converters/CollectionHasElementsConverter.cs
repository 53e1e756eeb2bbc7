using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// True when the bound list has at least one item; null, an empty list or a value that is not
    /// a list gives false. Used to show a list or enable a picker only when there is something in it.
    /// </summary>
    public class CollectionHasElementsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IEnumerable items && !(value is string) && items.Cast<object>().Any();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
