using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Hands a laid-out size on unchanged, so a background image takes its frame's height and
    /// width. A size not yet laid out (-1 or 0) gives -1, which leaves the request unset.
    /// </summary>
    public class MyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double size) || size <= 0)
            {
                return -1d;
            }

            return size;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
