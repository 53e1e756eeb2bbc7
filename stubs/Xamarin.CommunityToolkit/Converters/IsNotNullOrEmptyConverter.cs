// Stand-in for Xamarin.CommunityToolkit.Converters.IsNotNullOrEmptyConverter.
// Real work: a one-way converter.
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>
    /// True when the value has content: false for null, for a string that is empty or white
    /// space, and for a collection with no items; true for anything else.
    /// </summary>
    public class IsNotNullOrEmptyConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case null:
                    return false;
                case string text:
                    return !string.IsNullOrWhiteSpace(text);
                case IEnumerable items:
                    return items.GetEnumerator().MoveNext();
                default:
                    return true;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("IsNotNullOrEmptyConverter converts one way only.");
        }
    }
}
