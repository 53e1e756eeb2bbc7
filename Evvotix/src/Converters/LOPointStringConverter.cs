using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Shows a learning object's points as text: whole numbers without decimals, fractions with
    /// at most two places (12 gives "12", 7.5 gives "7.5"). A missing value gives "0".
    /// </summary>
    public class LOPointStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!double.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var points)
                || double.IsNaN(points) || double.IsInfinity(points))
            {
                return "0";
            }

            return points.ToString("0.##", CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
