using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// A fifth of the bound width, one column of the five prize tiers. A width not yet laid out
    /// gives -1, which leaves the size unset.
    /// </summary>
    public class FifthWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double width) || width <= 0)
            {
                return -1d;
            }

            return width / 5d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
