/*
 * Extends Entry with four bindable properties: border colour, border thickness, corner radius and
 * inner padding. The class only stores and exposes them and leaves the drawing to whatever renders
 * the entry. Each one is a static BindableProperty with a wrapper over GetValue and SetValue, so
 * all four can be styled or bound from XAML.
 */
using Xamarin.Forms;

namespace Evvotix.Controls
{
    /// <summary>
    /// An Entry with a rounded border and inner padding; the platform renderer draws them.
    /// </summary>
    public class StandardEntry : Entry
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(StandardEntry), Color.Gray);

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(nameof(BorderThickness), typeof(int), typeof(StandardEntry), 1);

        /// <summary>
        /// A radius of 0 is the default, just as gray and a thickness of 1 are the defaults of the
        /// two properties above.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(StandardEntry), 0);

        /// <summary>
        /// default(Thickness) is zero on every side, so there is no inner padding until a value is
        /// set.
        /// </summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(StandardEntry), default(Thickness));

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public int BorderThickness
        {
            get => (int)GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        public int CornerRadius
        {
            get => (int)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }
    }
}
