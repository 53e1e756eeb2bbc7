// Stand-in for Xamarin.CommunityToolkit.Converters.BoolToObjectConverter.
// Real work: maps a bool to one of two objects and back.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>
    /// Gives <see cref="TrueObject"/> for true and <see cref="FalseObject"/> for anything else;
    /// back, a value equal to <see cref="TrueObject"/> gives true and any other value false.
    /// </summary>
    public class BoolToObjectConverter : ValueConverterExtension, IValueConverter
    {
        public object TrueObject { get; set; }

        public object FalseObject { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag && flag ? TrueObject : FalseObject;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, TrueObject);
        }
    }
}
