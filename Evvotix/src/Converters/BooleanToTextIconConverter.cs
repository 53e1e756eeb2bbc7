using System;
using System.Globalization;
using Evvotix.Constant;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Picks the "version2" font glyph for an expander header: chevron up while IsExpanded is
    /// true, chevron down otherwise.
    /// </summary>
    public class BooleanToTextIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isExpanded && isExpanded ? version2Fonts.Chevronup2 : version2Fonts.Chevrondown2;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
