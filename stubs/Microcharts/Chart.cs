// Stands in for Microcharts' Chart, BarChart and their enums. Plain stand-in: a chart holds its
// entries and label settings so a text renderer can list them; nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;

namespace Microcharts
{
    /// <summary>The direction labels are written in.</summary>
    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>The mark drawn at each value.</summary>
    public enum PointMode
    {
        None,
        Circle,
        Square
    }

    public abstract class Chart
    {
        private IEnumerable<ChartEntry> entries = Enumerable.Empty<ChartEntry>();

        /// <summary>The values shown; never null.</summary>
        public IEnumerable<ChartEntry> Entries
        {
            get { return entries; }
            set { entries = value ?? Enumerable.Empty<ChartEntry>(); }
        }

        public Orientation LabelOrientation { get; set; } = Orientation.Horizontal;

        public Orientation ValueLabelOrientation { get; set; } = Orientation.Horizontal;

        public float LabelTextSize { get; set; } = 16;

        public SKColor LabelColor { get; set; } = SKColors.Gray;

        public bool IsAnimated { get; set; }
    }

    /// <summary>A chart with one bar per entry.</summary>
    public class BarChart : Chart
    {
        public PointMode PointMode { get; set; } = PointMode.None;
    }
}
