using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Lists the values of an enum, e.g. as a picker's items. The enum comes from the bound value
    /// (an enum Type, or one of its values) or else from the parameter; anything else gives null.
    /// </summary>
    public class EnumTypeToListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var enumType = value as Type ?? (value is Enum ? value.GetType() : parameter as Type);
            if (enumType == null || !enumType.IsEnum)
            {
                return null;
            }

            return Enum.GetValues(enumType).Cast<object>().ToList();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
