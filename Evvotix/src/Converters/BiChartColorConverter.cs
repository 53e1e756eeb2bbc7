using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Gives each subject ring of the analytics list one of the two chart colours by its position:
    /// blue (#5B9BD5) for the 1st, 3rd, ... subject and orange (#ED7D31) for the 2nd, 4th, ....
    /// The parameter names the list as for IndexValueConverter; an item not found there is blue.
    /// </summary>
    public class BiChartColorConverter : IValueConverter
    {
        private static readonly Color FirstColor = Color.FromHex("#5B9BD5");
        private static readonly Color SecondColor = Color.FromHex("#ED7D31");

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var index = IndexValueConverter.IndexOf(value, parameter);

            return index % 2 == 1 ? SecondColor : FirstColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
