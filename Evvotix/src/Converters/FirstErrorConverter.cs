using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Shows one validation message per field: the first string of an error list
    /// (ValidatableObject.Errors or a Validator[...] entry), or "" when there is none.
    /// </summary>
    public class FirstErrorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<string> errors)
            {
                return errors.FirstOrDefault() ?? string.Empty;
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
