using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Sizes a class card from the list's width: two cards a row, each half the width less 10 for
    /// its margin of 5 on each side. A width not yet laid out gives -1, which leaves the size unset.
    /// </summary>
    public class ClassWidthProportionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double width) || width <= 0)
            {
                return -1d;
            }

            return Math.Max(width / 2d - 10d, 0d);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
