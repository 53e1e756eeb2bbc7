// Stands in for Xamarin.Forms.PancakeView.Border. Plain stand-in: the outline's colour and width.
namespace Xamarin.Forms.PancakeView
{
    public class Border
    {
        public Color Color { get; set; } = Color.Default;

        /// <summary>The outline's width.</summary>
        public int Thickness { get; set; }
    }
}
