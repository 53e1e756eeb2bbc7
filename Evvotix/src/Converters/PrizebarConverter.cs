using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Places a student's points on the prizes bar: the points as a 0 to 1 fraction of the top
    /// prize tier, 5000 points unless the parameter gives another top. Values outside the bar are
    /// kept at its ends.
    /// </summary>
    public class PrizebarConverter : IValueConverter
    {
        private const double TopPrizePoints = 5000d;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!double.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var points)
                || double.IsNaN(points))
            {
                return 0d;
            }

            if (!double.TryParse(System.Convert.ToString(parameter, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var top)
                || top <= 0)
            {
                top = TopPrizePoints;
            }

            return Math.Min(Math.Max(points / top, 0d), 1d);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
