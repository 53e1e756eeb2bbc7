// Stand-in for Xamarin.CommunityToolkit.Converters.InvertedBoolConverter.
// Real work: negates a bool both ways.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>
    /// Turns true into false and false into true; a value that is not a bool counts as false.
    /// </summary>
    public class InvertedBoolConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
