// Stands in for Microcharts.ChartEntry. Plain stand-in: one value with its labels and colours.
using SkiaSharp;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float value)
        {
            Value = value;
        }

        public float Value { get; }

        /// <summary>The caption under the bar, e.g. a month.</summary>
        public string Label { get; set; }

        /// <summary>The value as text, shown on the bar.</summary>
        public string ValueLabel { get; set; }

        public SKColor Color { get; set; } = SKColors.Black;

        public SKColor TextColor { get; set; } = SKColors.Gray;
    }
}
