using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// True when a lesson has been chosen: a lesson item that is not null, a lesson id above 0,
    /// or an id text that is not empty.
    /// </summary>
    public class SelectedLessonConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case null:
                    return false;
                case int lessonId:
                    return lessonId > 0;
                case string lessonText:
                    return !string.IsNullOrWhiteSpace(lessonText);
                default:
                    return true;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
