using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Sizes one card of a wrapping list from the list's width: the width split into columns
    /// (the parameter, 3 when none is given), less 10 for the card's margin of 5 on each side.
    /// A width not yet laid out gives -1, which leaves the size unset.
    /// </summary>
    public class ProportionConverter : IValueConverter
    {
        private const double DefaultColumns = 3d;
        private const double CardMargin = 10d;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double width) || width <= 0)
            {
                return -1d;
            }

            if (!double.TryParse(System.Convert.ToString(parameter, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var columns)
                || columns < 1)
            {
                columns = DefaultColumns;
            }

            return Math.Max(width / columns - CardMargin, 0d);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
