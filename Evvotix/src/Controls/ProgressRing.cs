using Xamarin.Forms;

namespace Evvotix.Controls
{
    /// <summary>
    /// A ProgressBar that the platform renderer draws as a ring: RingBaseColor for the track and
    /// RingProgressColor for the done part, RingThickness wide. AnimationLength (milliseconds) is
    /// how long the renderer takes to fill the ring.
    /// </summary>
    public class ProgressRing : ProgressBar
    {
        public static readonly BindableProperty RingProgressColorProperty =
            BindableProperty.Create(nameof(RingProgressColor), typeof(Color), typeof(ProgressRing), Color.Blue);

        public static readonly BindableProperty RingBaseColorProperty =
            BindableProperty.Create(nameof(RingBaseColor), typeof(Color), typeof(ProgressRing), Color.LightGray);

        public static readonly BindableProperty RingThicknessProperty =
            BindableProperty.Create(nameof(RingThickness), typeof(double), typeof(ProgressRing), 5d);

        public static readonly BindableProperty AnimationLengthProperty =
            BindableProperty.Create(nameof(AnimationLength), typeof(uint), typeof(ProgressRing), 800u);

        public Color RingProgressColor
        {
            get => (Color)GetValue(RingProgressColorProperty);
            set => SetValue(RingProgressColorProperty, value);
        }

        public Color RingBaseColor
        {
            get => (Color)GetValue(RingBaseColorProperty);
            set => SetValue(RingBaseColorProperty, value);
        }

        public double RingThickness
        {
            get => (double)GetValue(RingThicknessProperty);
            set => SetValue(RingThicknessProperty, value);
        }

        public uint AnimationLength
        {
            get => (uint)GetValue(AnimationLengthProperty);
            set => SetValue(AnimationLengthProperty, value);
        }
    }
}
