using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Turns a progress fraction (0 to 1, points earned over points available) into the
    /// percentage shown as text. It returns a number, not text, because the bindings format it
    /// themselves ("{0:N1}%"). A missing value, NaN or infinity gives 0.
    /// </summary>
    public class StringProgressConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!double.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var fraction)
                || double.IsNaN(fraction) || double.IsInfinity(fraction))
            {
                return 0d;
            }

            return fraction * 100d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
