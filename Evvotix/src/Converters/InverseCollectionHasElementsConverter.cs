using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// The opposite of CollectionHasElementsConverter: true when the bound list is null or empty,
    /// so the "nothing here" message shows.
    /// </summary>
    public class InverseCollectionHasElementsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is IEnumerable items && !(value is string) && items.Cast<object>().Any());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
