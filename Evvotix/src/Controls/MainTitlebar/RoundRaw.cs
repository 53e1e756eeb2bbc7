/*
 * Builds, in code, a rounded, tappable row: a round 40-point avatar, then a stack with a two-span
 * bold title over a gray second title, then optional subscription and delete labels. Almost
 * everything reaches the inner views through bindings whose source is the control itself. Only
 * SecondTitle also calls UpdateLook, which hides the second line when it is empty. Both taps go
 * through Run, which reads the command and its parameter at tap time and runs the command only
 * when the row is enabled and the command allows it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.Controls.MainTitlebar
{
    /// <summary>
    /// A rounded list row: avatar, Title with TitleSpan, and SecondTitle under them. A tap on the
    /// row runs TapCommand; the delete mark (ShowDeleteIcon) runs DeleteCommand. Each command gets
    /// its own parameter.
    /// </summary>
    public class RoundRaw : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(RoundRaw), string.Empty);

        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(RoundRaw), Color.Black);

        public static readonly BindableProperty TitleSpanProperty =
            BindableProperty.Create(nameof(TitleSpan), typeof(string), typeof(RoundRaw), string.Empty);

        public static readonly BindableProperty TitleSpanColorProperty =
            BindableProperty.Create(nameof(TitleSpanColor), typeof(Color), typeof(RoundRaw), Color.Black);

        public static readonly BindableProperty SecondTitleProperty =
            BindableProperty.Create(nameof(SecondTitle), typeof(string), typeof(RoundRaw), string.Empty,
                propertyChanged: OnLookChanged);

        /// <summary>
        /// There is no default, so IconSource starts as null and the avatar image is blank.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(RoundRaw));

        /// <summary>
        /// Defaults to true, so the 40 by 40 avatar frame takes up its space even while IconSource
        /// is null, unless ShowIconSource is set to false.
        /// </summary>
        public static readonly BindableProperty ShowIconSourceProperty =
            BindableProperty.Create(nameof(ShowIconSource), typeof(bool), typeof(RoundRaw), true);

        /// <summary>
        /// ShowSubscriptionIcon and ShowDeleteIcon are bound straight to the IsVisible of their
        /// labels.
        /// </summary>
        public static readonly BindableProperty ShowSubscriptionIconProperty =
            BindableProperty.Create(nameof(ShowSubscriptionIcon), typeof(bool), typeof(RoundRaw), false);

        public static readonly BindableProperty ShowDeleteIconProperty =
            BindableProperty.Create(nameof(ShowDeleteIcon), typeof(bool), typeof(RoundRaw), false);

        /// <summary>
        /// Each command and its parameter are read only when a tap happens, inside Run, so they can
        /// be set or rebound at any time.
        /// </summary>
        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(RoundRaw));

        public static readonly BindableProperty TapCommandParameterProperty =
            BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(RoundRaw));

        public static readonly BindableProperty DeleteCommandProperty =
            BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(RoundRaw));

        public static readonly BindableProperty DeleteCommandParameterProperty =
            BindableProperty.Create(nameof(DeleteCommandParameter), typeof(object), typeof(RoundRaw));

        /// <summary>
        /// -1 is the Xamarin.Forms value for no size request, so the row sizes itself until
        /// NewHeight or NewWidth is set.
        /// </summary>
        public static readonly BindableProperty NewHeightProperty =
            BindableProperty.Create(nameof(NewHeight), typeof(double), typeof(RoundRaw), -1d);

        public static readonly BindableProperty NewWidthProperty =
            BindableProperty.Create(nameof(NewWidth), typeof(double), typeof(RoundRaw), -1d);

        /// <summary>
        /// Applied to the titles stack, not to the control. StartAndExpand gives the titles the
        /// spare width and pushes the subscription and delete labels to the end of the row.
        /// </summary>
        public static readonly BindableProperty NewHorizontalOptionsProperty =
            BindableProperty.Create(nameof(NewHorizontalOptions), typeof(LayoutOptions), typeof(RoundRaw), LayoutOptions.StartAndExpand);

        /// <summary>
        /// Kept in a field because UpdateLook changes its visibility after construction.
        /// </summary>
        private readonly Label secondTitleLabel;

        public RoundRaw()
        {
            var avatar = new Image { Aspect = Aspect.AspectFill };
            // With source: this, the binding reads the control's own property whatever
            // BindingContext holds; every inner binding here does the same.
            avatar.SetBinding(Image.SourceProperty, new Binding(nameof(IconSource), source: this));

            // CornerRadius 20 on a 40 by 40 frame rounds it into a circle, and IsClippedToBounds
            // makes the AspectFill image follow that rounding.
            var avatarFrame = new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 20,
                HasShadow = false,
                IsClippedToBounds = true,
                BackgroundColor = Color.Transparent,
                HeightRequest = 40d,
                WidthRequest = 40d,
                VerticalOptions = LayoutOptions.Center,
                Content = avatar
            };
            avatarFrame.SetBinding(IsVisibleProperty, new Binding(nameof(ShowIconSource), source: this));

            var titleSpan = new Span();
            titleSpan.SetBinding(Span.TextProperty, new Binding(nameof(Title), source: this));
            titleSpan.SetBinding(Span.TextColorProperty, new Binding(nameof(TitleColor), source: this));
            var secondSpan = new Span();
            // The format puts a space before TitleSpan so it reads after Title. With an empty
            // TitleSpan, the span holds just that space.
            secondSpan.SetBinding(Span.TextProperty, new Binding(nameof(TitleSpan), stringFormat: " {0}", source: this));
            secondSpan.SetBinding(Span.TextColorProperty, new Binding(nameof(TitleSpanColor), source: this));

            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                FormattedText = new FormattedString { Spans = { titleSpan, secondSpan } }
            };

            // TailTruncation on both title labels keeps each to one line and cuts its end when the
            // row is narrow.
            secondTitleLabel = new Label
            {
                FontSize = 14d,
                TextColor = Color.Gray,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            secondTitleLabel.SetBinding(Label.TextProperty, new Binding(nameof(SecondTitle), source: this));

            // Zero spacing keeps the two lines tight, so a hidden second title leaves no gap.
            var titles = new StackLayout
            {
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Center,
                Children = { titleLabel, secondTitleLabel }
            };
            titles.SetBinding(HorizontalOptionsProperty, new Binding(nameof(NewHorizontalOptions), source: this));

            var subscriptionLabel = new Label
            {
                Text = "مشترك",
                FontSize = 12d,
                TextColor = Color.FromHex("#EF711A"),
                VerticalOptions = LayoutOptions.Center
            };
            subscriptionLabel.SetBinding(IsVisibleProperty, new Binding(nameof(ShowSubscriptionIcon), source: this));

            var deleteLabel = new Label
            {
                Text = "حذف",
                FontSize = 14d,
                TextColor = Color.Red,
                VerticalOptions = LayoutOptions.Center
            };
            deleteLabel.SetBinding(IsVisibleProperty, new Binding(nameof(ShowDeleteIcon), source: this));
            deleteLabel.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => Run(DeleteCommand, DeleteCommandParameter))
            });

            var rowFrame = new Frame
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromHex("#F4F4F4"),
                CornerRadius = 20,
                HasShadow = false,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10d,
                    Children = { avatarFrame, titles, subscriptionLabel, deleteLabel }
                }
            };
            rowFrame.SetBinding(HeightRequestProperty, new Binding(nameof(NewHeight), source: this));
            rowFrame.SetBinding(WidthRequestProperty, new Binding(nameof(NewWidth), source: this));
            // A tap on the row itself runs TapCommand with TapCommandParameter, under the same Run
            // check as the delete mark.
            rowFrame.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => Run(TapCommand, TapCommandParameter))
            });
            // Must run after secondTitleLabel is assigned. The default empty SecondTitle raises no
            // callback, so without this call the empty second line would stay visible.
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

        public Color TitleSpanColor
        {
            get => (Color)GetValue(TitleSpanColorProperty);
            set => SetValue(TitleSpanColorProperty, value);
        }

        public string SecondTitle
        {
            get => (string)GetValue(SecondTitleProperty);
            set => SetValue(SecondTitleProperty, value);
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public bool ShowIconSource
        {
            get => (bool)GetValue(ShowIconSourceProperty);
            set => SetValue(ShowIconSourceProperty, value);
        }

        public bool ShowSubscriptionIcon
        {
            get => (bool)GetValue(ShowSubscriptionIconProperty);
            set => SetValue(ShowSubscriptionIconProperty, value);
        }

        public bool ShowDeleteIcon
        {
            get => (bool)GetValue(ShowDeleteIconProperty);
            set => SetValue(ShowDeleteIconProperty, value);
        }

        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public object TapCommandParameter
        {
            get => GetValue(TapCommandParameterProperty);
            set => SetValue(TapCommandParameterProperty, value);
        }

        public ICommand DeleteCommand
        {
            get => (ICommand)GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        public object DeleteCommandParameter
        {
            get => GetValue(DeleteCommandParameterProperty);
            set => SetValue(DeleteCommandParameterProperty, value);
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
        /// Shared by both taps. Example: on a row with IsEnabled false nothing runs, and nothing
        /// runs either when CanExecute returns false for the parameter. CanExecute is checked on
        /// each tap, not tracked through CanExecuteChanged.
        /// </summary>
        private void Run(ICommand command, object parameter)
        {
            if (IsEnabled && command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }

        /// <summary>
        /// This is the change callback of SecondTitle only. The values passed in are ignored
        /// because UpdateLook reads the property itself.
        /// </summary>
        private static void OnLookChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((RoundRaw)bindable).UpdateLook();
        }

        private void UpdateLook()
        {
            // A null or empty value hides the line; a value of only spaces still counts as text
            // and keeps the line shown.
            secondTitleLabel.IsVisible = !string.IsNullOrEmpty(SecondTitle);
        }
    }
}
