/*
 * Builds a tappable rounded field from code: a row with the placeholder text, a glyph label and a
 * picture, inside a frame whose tap gesture calls RunAction, and an error label below. IconFont
 * and IconImage share one callback that recomputes which icon elements are visible, and the
 * constructor calls the same method once because callbacks do not fire for default values. All
 * inner bindings use source: this, so the page's BindingContext does not reach them.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.Controls.Forms
{
    /// <summary>
    /// A button in the style of the form inputs: Placeholder text with an icon (a font glyph,
    /// IconFont, or a picture, IconImage), and the first validation error under it. A tap runs
    /// ActionCommand when the view is enabled.
    /// </summary>
    public class ImageButtonView : StackLayout
    {
        public static readonly BindableProperty ActionCommandProperty =
            BindableProperty.Create(nameof(ActionCommand), typeof(ICommand), typeof(ImageButtonView));

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ImageButtonView), string.Empty);

        public static readonly BindableProperty PlaceholderTextColorProperty =
            BindableProperty.Create(nameof(PlaceholderTextColor), typeof(Color), typeof(ImageButtonView), Color.Black);

        /// <summary>
        /// The default StartAndExpand pushes the placeholder to the left and the icons to the right
        /// end of the row.
        /// </summary>
        public static readonly BindableProperty PlaceholderHorizontalOptionProperty =
            BindableProperty.Create(nameof(PlaceholderHorizontalOption), typeof(LayoutOptions), typeof(ImageButtonView), LayoutOptions.StartAndExpand);

        /// <summary>
        /// A non-empty text shows the glyph label; both icons can be visible at once when both
        /// properties are set.
        /// </summary>
        public static readonly BindableProperty IconFontProperty =
            BindableProperty.Create(nameof(IconFont), typeof(string), typeof(ImageButtonView), string.Empty,
                propertyChanged: OnIconChanged);

        /// <summary>
        /// Any non-null source shows the picture; setting null hides it again.
        /// </summary>
        public static readonly BindableProperty IconImageProperty =
            BindableProperty.Create(nameof(IconImage), typeof(ImageSource), typeof(ImageButtonView),
                propertyChanged: OnIconChanged);

        /// <summary>
        /// The error label is hidden while the text is null or empty and shown otherwise; it starts
        /// hidden to match the empty default.
        /// </summary>
        public static readonly BindableProperty ErrorsProperty =
            BindableProperty.Create(nameof(Errors), typeof(string), typeof(ImageButtonView), string.Empty,
                propertyChanged: (bindable, oldValue, newValue) => ((ImageButtonView)bindable).errorLabel.IsVisible = !string.IsNullOrEmpty((string)newValue));

        /// <summary>
        /// -1 is the value Xamarin.Forms uses for no size request, so by default the frame sizes
        /// itself to its content.
        /// </summary>
        public static readonly BindableProperty NewHeightProperty =
            BindableProperty.Create(nameof(NewHeight), typeof(double), typeof(ImageButtonView), -1d);

        public static readonly BindableProperty NewWidthProperty =
            BindableProperty.Create(nameof(NewWidth), typeof(double), typeof(ImageButtonView), -1d);

        private readonly Label iconLabel;
        private readonly Image iconPicture;
        private readonly Label errorLabel;

        public ImageButtonView()
        {
            Spacing = 0d;

            // Text, colour and horizontal placement all come from this view's bindable properties.
            var placeholderLabel = new Label { VerticalOptions = LayoutOptions.Center };
            placeholderLabel.SetBinding(Label.TextProperty, new Binding(nameof(Placeholder), source: this));
            placeholderLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(PlaceholderTextColor), source: this));
            placeholderLabel.SetBinding(HorizontalOptionsProperty, new Binding(nameof(PlaceholderHorizontalOption), source: this));

            iconLabel = new Label
            {
                FontFamily = "FontAwesomeSolid",
                FontSize = 15d,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center
            };
            // The glyph label shows IconFont as its text, drawn in the label's icon font family.
            iconLabel.SetBinding(Label.TextProperty, new Binding(nameof(IconFont), source: this));

            iconPicture = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 25d,
                WidthRequest = 25d,
                VerticalOptions = LayoutOptions.Center
            };
            // A fixed 25 by 25 box with AspectFit, so any picture is scaled to fit without
            // cropping.
            iconPicture.SetBinding(Image.SourceProperty, new Binding(nameof(IconImage), source: this));

            var buttonFrame = new Frame
            {
                Padding = new Thickness(15, 0),
                BackgroundColor = Color.FromHex("#F4F4F4"),
                BorderColor = Color.FromHex("#CACACA"),
                CornerRadius = 20,
                HasShadow = false,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { placeholderLabel, iconLabel, iconPicture }
                }
            };
            buttonFrame.SetBinding(HeightRequestProperty, new Binding(nameof(NewHeight), source: this));
            buttonFrame.SetBinding(WidthRequestProperty, new Binding(nameof(NewWidth), source: this));
            // The tap command is created without a can-execute check of its own; all the checks
            // live in RunAction.
            buttonFrame.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(RunAction) });

            errorLabel = new Label
            {
                FontSize = 12d,
                TextColor = Color.Red,
                IsVisible = false
            };
            errorLabel.SetBinding(Label.TextProperty, new Binding(nameof(Errors), source: this));

            Children.Add(buttonFrame);
            Children.Add(errorLabel);
            // Needed because the icon callbacks never run for defaults; with both defaults the
            // label and the picture both start hidden.
            UpdateIcon();
        }

        public ICommand ActionCommand
        {
            get => (ICommand)GetValue(ActionCommandProperty);
            set => SetValue(ActionCommandProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public Color PlaceholderTextColor
        {
            get => (Color)GetValue(PlaceholderTextColorProperty);
            set => SetValue(PlaceholderTextColorProperty, value);
        }

        public LayoutOptions PlaceholderHorizontalOption
        {
            get => (LayoutOptions)GetValue(PlaceholderHorizontalOptionProperty);
            set => SetValue(PlaceholderHorizontalOptionProperty, value);
        }

        public string IconFont
        {
            get => (string)GetValue(IconFontProperty);
            set => SetValue(IconFontProperty, value);
        }

        public ImageSource IconImage
        {
            get => (ImageSource)GetValue(IconImageProperty);
            set => SetValue(IconImageProperty, value);
        }

        public string Errors
        {
            get => (string)GetValue(ErrorsProperty);
            set => SetValue(ErrorsProperty, value);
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

        /// <summary>
        /// Reads ActionCommand once into a local, so the null check and the calls use the same
        /// command; it runs only if the view is enabled, a command is set and CanExecute agrees,
        /// and the parameter is always null.
        /// </summary>
        private void RunAction()
        {
            var command = ActionCommand;
            if (IsEnabled && command != null && command.CanExecute(null))
                command.Execute(null);
        }

        /// <summary>
        /// Shared by IconFont and IconImage, so a change to either recomputes both visibilities.
        /// </summary>
        private static void OnIconChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ImageButtonView)bindable).UpdateIcon();
        }

        /// <summary>
        /// Visibility follows the current values alone: for example IconFont set and IconImage null
        /// shows only the glyph label.
        /// </summary>
        private void UpdateIcon()
        {
            iconLabel.IsVisible = !string.IsNullOrEmpty(IconFont);
            iconPicture.IsVisible = IconImage != null;
        }
    }
}
