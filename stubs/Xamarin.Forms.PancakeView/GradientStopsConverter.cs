// Stands in for PancakeView's XAML parsing of BackgroundGradientStops. Real work: reads
// "offset, color" pairs (e.g. "0.5, #0045b4" or "0, Red, 1, Blue") into Forms gradient stops.
using System;
using System.Globalization;

namespace Xamarin.Forms.PancakeView
{
    public class GradientStopsConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var stops = new GradientStopCollection();
            if (string.IsNullOrWhiteSpace(value))
            {
                return stops;
            }

            string[] parts = value.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length % 2 != 0)
            {
                throw new InvalidOperationException($"Cannot convert \"{value}\" into gradient stops: expected offset, color pairs.");
            }

            var colorConverter = new ColorTypeConverter();
            for (int i = 0; i < parts.Length; i += 2)
            {
                float offset = float.Parse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                var color = (Color)colorConverter.ConvertFromInvariantString(parts[i + 1].Trim());
                stops.Add(new GradientStop(color, offset));
            }
            return stops;
        }
    }
}
