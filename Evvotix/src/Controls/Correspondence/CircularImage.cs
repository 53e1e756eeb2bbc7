/*
 * Shows an ImageSource cropped to the Frame's own shape: the frame has no padding or shadow and
 * clips its content, and the inner Image uses AspectFill, so a picture of any shape covers the
 * whole frame and the overflow is cut off.
 */
using Xamarin.Forms;

namespace Evvotix.Controls.Correspondence
{
    /// <summary>
    /// A round picture: a Frame (BorderColor, CornerRadius) that clips Image to its shape.
    /// BorderThickness is for platform renderers that draw a wider border.
    /// </summary>
    public class CircularImage : Frame
    {
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(CircularImage));

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(nameof(BorderThickness), typeof(double), typeof(CircularImage), 1d);

        /// <summary>
        /// The callback runs only when the value changes, so the default true is applied by the
        /// constructor instead; setting false stops the clipping and the picture can spill past the
        /// rounded corners.
        /// </summary>
        public static readonly BindableProperty SetIsClippedToBoundsProperty =
            BindableProperty.Create(nameof(SetIsClippedToBounds), typeof(bool), typeof(CircularImage), true,
                propertyChanged: (bindable, oldValue, newValue) => ((CircularImage)bindable).IsClippedToBounds = (bool)newValue);

        public CircularImage()
        {
            Padding = new Thickness(0);
            HasShadow = false;
            IsClippedToBounds = true;

            var picture = new Xamarin.Forms.Image { Aspect = Aspect.AspectFill };
            // Bound with source: this, so the picture follows Image whatever the BindingContext
            // is.
            picture.SetBinding(Xamarin.Forms.Image.SourceProperty, new Binding(nameof(Image), source: this));
            Content = picture;
        }

        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public double BorderThickness
        {
            get => (double)GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        public bool SetIsClippedToBounds
        {
            get => (bool)GetValue(SetIsClippedToBoundsProperty);
            set => SetValue(SetIsClippedToBoundsProperty, value);
        }
    }
}
