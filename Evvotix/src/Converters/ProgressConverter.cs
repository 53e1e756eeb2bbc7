using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Turns a progress percentage (0 to 100, as lessons report it) into the 0 to 1 fraction a
    /// progress bar takes, kept within 0 and 1. A missing value, NaN or infinity (no points to
    /// divide by) gives 0.
    /// </summary>
    public class ProgressConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!double.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var percent)
                || double.IsNaN(percent) || double.IsInfinity(percent))
            {
                return 0d;
            }

            return Math.Min(Math.Max(percent / 100d, 0d), 1d);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
