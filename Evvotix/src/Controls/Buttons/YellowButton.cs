/*
 * Builds a tappable-looking button from a rounded yellow Frame holding a row with a 30-unit
 * picture followed by a bold title. Each visual setting is a bindable property that the inner
 * Image, Label and Frame read through bindings whose source is this view, so the page's
 * BindingContext never reaches them directly. The view runs no command and keeps no state besides
 * these properties.
 */
using Xamarin.Forms;

namespace Evvotix.Controls.Buttons
{
    /// <summary>
    /// A yellow rounded button with a picture beside its Title. It has no command of its own: pages
    /// add a TapGestureRecognizer to it.
    /// </summary>
    public class YellowButton : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(YellowButton), string.Empty);

        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(YellowButton), Color.Black);

        /// <summary>
        /// With no default the source is null until set, and the image then shows nothing.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(YellowButton));

        /// <summary>
        /// Shifts the picture from its place, for pictures that should stick out of the button.
        /// </summary>
        public static readonly BindableProperty ImageTranslateXProperty =
            BindableProperty.Create(nameof(ImageTranslateX), typeof(double), typeof(YellowButton), 0d);

        public static readonly BindableProperty ImageTranslateYProperty =
            BindableProperty.Create(nameof(ImageTranslateY), typeof(double), typeof(YellowButton), 0d);

        /// <summary>
        /// NewHeight and NewWidth default to -1, which leaves the frame's size request unset so it
        /// fits the row.
        /// </summary>
        public static readonly BindableProperty NewHeightProperty =
            BindableProperty.Create(nameof(NewHeight), typeof(double), typeof(YellowButton), -1d);

        public static readonly BindableProperty NewWidthProperty =
            BindableProperty.Create(nameof(NewWidth), typeof(double), typeof(YellowButton), -1d);

        public YellowButton()
        {
            // The 30 by 30 request fixes the picture's size whatever image is bound, and AspectFit
            // scales the image inside that box without cropping.
            var picture = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 30d,
                WidthRequest = 30d,
                VerticalOptions = LayoutOptions.Center
            };
            picture.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));
            // Translation moves the picture after layout, so the title keeps its place and the
            // row's measured size stays the same.
            picture.SetBinding(TranslationXProperty, new Binding(nameof(ImageTranslateX), source: this));
            picture.SetBinding(TranslationYProperty, new Binding(nameof(ImageTranslateY), source: this));

            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            titleLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(TitleColor), source: this));

            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 5d,
                Children = { picture, titleLabel }
            };

            // The yellow here is written separately from SubmitButtonView's, so changing one
            // button's colour leaves the other's alone.
            var frame = new Frame
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromHex("#FFD140"),
                BorderColor = Color.FromHex("#FFD140"),
                CornerRadius = 15,
                HasShadow = false,
                Content = row
            };
            // Size requests go on the frame, not on the view, so they size the yellow shape
            // itself.
            frame.SetBinding(HeightRequestProperty, new Binding(nameof(NewHeight), source: this));
            frame.SetBinding(WidthRequestProperty, new Binding(nameof(NewWidth), source: this));

            Content = frame;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Color TitleColor
        {
            get => (Color)GetValue(TitleColorProperty);
            set => SetValue(TitleColorProperty, value);
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public double ImageTranslateX
        {
            get => (double)GetValue(ImageTranslateXProperty);
            set => SetValue(ImageTranslateXProperty, value);
        }

        public double ImageTranslateY
        {
            get => (double)GetValue(ImageTranslateYProperty);
            set => SetValue(ImageTranslateYProperty, value);
        }

        public double NewHeight
        {
            get => (double)GetValue(NewHeightProperty);
            set => SetValue(NewHeightProperty, value);
        }

        public double NewWidth
        {
            get => (double)GetValue(NewWidthProperty);
            set => SetValue(NewWidthProperty, value);
        }
    }
}
