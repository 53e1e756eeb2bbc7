using System;
using System.Globalization;
using Evvotix.DTO;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// True when a TPay reply's operationStatusCode says the PIN was refused: wrong
    /// (TPayErrorCodesEnum.wrong_pin_code) or expired (pin_code_expired). Other codes give false.
    /// </summary>
    public class InvalidPinCodeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int statusCode
                && (statusCode == (int)TPayErrorCodesEnum.wrong_pin_code || statusCode == (int)TPayErrorCodesEnum.pin_code_expired);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
