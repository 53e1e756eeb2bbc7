using System.Globalization;

namespace Evvotix.Extensions
{
    /// <summary>
    /// Text read as a number.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The number the text holds, or the fallback when it holds none (empty text included).
        /// </summary>
        public static double ParseDouble(this string value, double fallback)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : fallback;
        }
    }
}
