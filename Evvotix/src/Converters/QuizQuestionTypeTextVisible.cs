using System;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// True when a question's text should show: every QuestionType except 2, whose QuestionText
    /// holds a picture instead of words.
    /// </summary>
    public class QuizQuestionTypeTextVisible : IValueConverter
    {
        private const string ImageQuestionType = "2";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToString(value, CultureInfo.InvariantCulture) != ImageQuestionType;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
