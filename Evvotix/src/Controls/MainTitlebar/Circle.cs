/*
 * Builds, in code, a rounded horizontal row that holds an optional clipped icon, a bold two-span
 * title and a check mark. Text, colors, sizes and the fill reach the inner views through bindings
 * whose source is the control itself, so they follow the properties with no extra code. The
 * properties that decide shape and visibility (ImageSource, IconRadius, IsCurved, IsSelected and
 * ShowSelection) go through OnLookChanged to UpdateLook instead. UpdateLook recomputes the icon
 * frame, the check mark and the row border from the current values.
 */
using Xamarin.Forms;

namespace Evvotix.Controls.MainTitlebar
{
    /// <summary>
    /// A rounded row with a round (IsCurved) or square icon and a title, optionally followed by
    /// TitleSpan. It has no command of its own: pages tap it through GestureRecognizers or
    /// TouchEffect. With ShowSelection, a selected row shows a check mark.
    /// </summary>
    public class Circle : ContentView
    {
        /// <summary>
        /// Used for both the check mark's text and the row border while selected, so the two always
        /// share one color.
        /// </summary>
        private static readonly Color SelectedColor = Color.FromHex("#EF711A");

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(Circle), string.Empty);

        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(Circle), Color.Black);

        public static readonly BindableProperty TitleSpanProperty =
            BindableProperty.Create(nameof(TitleSpan), typeof(string), typeof(Circle), string.Empty);

        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(Circle),
                propertyChanged: OnLookChanged);

        /// <summary>
        /// Bound to both HeightRequest and WidthRequest of iconFrame, so the icon frame is always
        /// square. A change to IconSize doesn't call UpdateLook, because the corner radius doesn't
        /// depend on it.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create(nameof(IconSize), typeof(double), typeof(Circle), 50d);

        /// <summary>
        /// The default of 25 is half the default IconSize of 50, so with IsCurved a default-sized
        /// icon is clipped to a full circle. The radius isn't scaled with IconSize: an IconSize of
        /// 80 with radius 25 gives a rounded square.
        /// </summary>
        public static readonly BindableProperty IconRadiusProperty =
            BindableProperty.Create(nameof(IconRadius), typeof(double), typeof(Circle), 25d,
                propertyChanged: OnLookChanged);

        /// <summary>
        /// True rounds the icon with IconRadius; false keeps it square.
        /// </summary>
        public static readonly BindableProperty IsCurvedProperty =
            BindableProperty.Create(nameof(IsCurved), typeof(bool), typeof(Circle), false,
                propertyChanged: OnLookChanged);

        /// <summary>
        /// On its own it changes nothing visible; UpdateLook shows the mark and the border only
        /// when ShowSelection is also true.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(Circle), false,
                propertyChanged: OnLookChanged);

        public static readonly BindableProperty ShowSelectionProperty =
            BindableProperty.Create(nameof(ShowSelection), typeof(bool), typeof(Circle), false,
                propertyChanged: OnLookChanged);

        /// <summary>
        /// Bound to rowFrame.Background, which takes a Brush rather than a color. The default brush
        /// is one instance held by the property, shared by every Circle that leaves NewFill unset.
        /// </summary>
        public static readonly BindableProperty NewFillProperty =
            BindableProperty.Create(nameof(NewFill), typeof(Brush), typeof(Circle), new SolidColorBrush(Color.FromHex("#F4F4F4")));

        /// <summary>
        /// -1 is the Xamarin.Forms value for no size request, so by default the row frame sizes
        /// itself to its content; NewWidth works the same way.
        /// </summary>
        public static readonly BindableProperty NewHeightProperty =
            BindableProperty.Create(nameof(NewHeight), typeof(double), typeof(Circle), -1d);

        public static readonly BindableProperty NewWidthProperty =
            BindableProperty.Create(nameof(NewWidth), typeof(double), typeof(Circle), -1d);

        /// <summary>
        /// Applied to the title label, not to the control. StartAndExpand lets the title take the
        /// row's spare width, which pushes the check mark to the far end.
        /// </summary>
        public static readonly BindableProperty NewHorizontalOptionsProperty =
            BindableProperty.Create(nameof(NewHorizontalOptions), typeof(LayoutOptions), typeof(Circle), LayoutOptions.StartAndExpand);

        private readonly Frame rowFrame;
        private readonly Frame iconFrame;
        private readonly Label checkLabel;

        public Circle()
        {
            var icon = new Image { Aspect = Aspect.AspectFill };
            // With source: this, the binding reads the control's own property and ignores
            // BindingContext, so a page's view model never replaces it. Every inner binding here
            // follows the same pattern.
            icon.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));

            // IsClippedToBounds makes the AspectFill image follow the frame's CornerRadius;
            // without it, the image corners would show past the rounding.
            iconFrame = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                IsClippedToBounds = true,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                Content = icon
            };
            iconFrame.SetBinding(HeightRequestProperty, new Binding(nameof(IconSize), source: this));
            iconFrame.SetBinding(WidthRequestProperty, new Binding(nameof(IconSize), source: this));

            var titleSpan = new Span();
            titleSpan.SetBinding(Span.TextProperty, new Binding(nameof(Title), source: this));
            titleSpan.SetBinding(Span.TextColorProperty, new Binding(nameof(TitleColor), source: this));
            var secondSpan = new Span { TextColor = Color.Black };
            // The format adds a leading space, so the label reads Title, then a space, then
            // TitleSpan. With an empty TitleSpan, the span still holds that single space.
            secondSpan.SetBinding(Span.TextProperty, new Binding(nameof(TitleSpan), stringFormat: " {0}", source: this));

            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = new FormattedString { Spans = { titleSpan, secondSpan } }
            };
            titleLabel.SetBinding(HorizontalOptionsProperty, new Binding(nameof(NewHorizontalOptions), source: this));

            checkLabel = new Label
            {
                Text = "✓",
                TextColor = SelectedColor,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };

            rowFrame = new Frame
            {
                Padding = new Thickness(10, 0),
                CornerRadius = 20,
                HasShadow = false,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10d,
                    Children = { iconFrame, titleLabel, checkLabel }
                }
            };
            rowFrame.SetBinding(BackgroundProperty, new Binding(nameof(NewFill), source: this));
            rowFrame.SetBinding(HeightRequestProperty, new Binding(nameof(NewHeight), source: this));
            rowFrame.SetBinding(WidthRequestProperty, new Binding(nameof(NewWidth), source: this));
            // Must run after iconFrame, checkLabel and rowFrame are assigned, since UpdateLook
            // uses all three. Default values raise no change callback, so without this call a
            // control left at its defaults would show the check mark and an empty icon frame.
            UpdateLook();

            Content = rowFrame;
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

        public string TitleSpan
        {
            get => (string)GetValue(TitleSpanProperty);
            set => SetValue(TitleSpanProperty, value);
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public double IconRadius
        {
            get => (double)GetValue(IconRadiusProperty);
            set => SetValue(IconRadiusProperty, value);
        }

        public bool IsCurved
        {
            get => (bool)GetValue(IsCurvedProperty);
            set => SetValue(IsCurvedProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        public bool ShowSelection
        {
            get => (bool)GetValue(ShowSelectionProperty);
            set => SetValue(ShowSelectionProperty, value);
        }

        public Brush NewFill
        {
            get => (Brush)GetValue(NewFillProperty);
            set => SetValue(NewFillProperty, value);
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

        public LayoutOptions NewHorizontalOptions
        {
            get => (LayoutOptions)GetValue(NewHorizontalOptionsProperty);
            set => SetValue(NewHorizontalOptionsProperty, value);
        }

        /// <summary>
        /// One change callback serves all five look properties. The old and new values are ignored
        /// because UpdateLook reads every property afresh.
        /// </summary>
        private static void OnLookChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((Circle)bindable).UpdateLook();
        }

        private void UpdateLook()
        {
            iconFrame.IsVisible = ImageSource != null;
            // Frame.CornerRadius is a float, hence the cast. With IsCurved false the radius is 0
            // and the icon stays square, whatever IconRadius holds.
            iconFrame.CornerRadius = IsCurved ? (float)IconRadius : 0f;

            // Example: ShowSelection false with IsSelected true gives false, so there is no mark
            // and the border is transparent. When both are true, the mark appears and the border
            // takes SelectedColor.
            var selected = ShowSelection && IsSelected;
            checkLabel.IsVisible = selected;
            rowFrame.BorderColor = selected ? SelectedColor : Color.Transparent;
        }
    }
}
