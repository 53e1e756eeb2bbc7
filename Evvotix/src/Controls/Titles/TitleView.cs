/*
 * Builds a tappable card from an icon, a bold title and a gray sub-title, and exposes every size,
 * text, alignment and placement setting as a bindable property. The constructor binds each inner
 * view to these properties with the TitleView itself as the binding source. The card therefore
 * follows later changes and never depends on the BindingContext a page hands down. A tap on the
 * card goes through RunTitleCommand, which looks up TitleCommand only at that moment, so the
 * command may be bound or replaced after construction.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.Controls.Titles
{
    /// <summary>
    /// A rounded card with an icon and a title, and an optional sub-title under the title. A tap on
    /// the card runs TitleCommand when the view is enabled.
    /// </summary>
    public class TitleView : ContentView
    {
        public static readonly BindableProperty TitleTextProperty =
            BindableProperty.Create(nameof(TitleText), typeof(string), typeof(TitleView), string.Empty);

        public static readonly BindableProperty TitleFontSizeProperty =
            BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(TitleView), 18d);

        public static readonly BindableProperty TitleTextAlignmentProperty =
            BindableProperty.Create(nameof(TitleTextAlignment), typeof(TextAlignment), typeof(TitleView), TextAlignment.Start);

        /// <summary>
        /// -1 is the HeightRequest value for no request, so the title label sizes to its text until
        /// a height is set. SubTitleHeight and TitleViewHeight use the same default for their
        /// views.
        /// </summary>
        public static readonly BindableProperty TitleHeightProperty =
            BindableProperty.Create(nameof(TitleHeight), typeof(double), typeof(TitleView), -1d);

        public static readonly BindableProperty TitleCommandProperty =
            BindableProperty.Create(nameof(TitleCommand), typeof(ICommand), typeof(TitleView));

        /// <summary>
        /// False by default, so the sub-title stays hidden even when SubTitleText is set; the two
        /// must be set together.
        /// </summary>
        public static readonly BindableProperty HasSubTitleProperty =
            BindableProperty.Create(nameof(HasSubTitle), typeof(bool), typeof(TitleView), false);

        public static readonly BindableProperty SubTitleTextProperty =
            BindableProperty.Create(nameof(SubTitleText), typeof(string), typeof(TitleView), string.Empty);

        public static readonly BindableProperty SubTitleFontSizeProperty =
            BindableProperty.Create(nameof(SubTitleFontSize), typeof(double), typeof(TitleView), 13d);

        public static readonly BindableProperty SubTitleHeightProperty =
            BindableProperty.Create(nameof(SubTitleHeight), typeof(double), typeof(TitleView), -1d);

        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(TitleView));

        /// <summary>
        /// Used for both the width and the height of the icon's frame, so the icon is always a
        /// square of this size.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create(nameof(IconSize), typeof(double), typeof(TitleView), 60d);

        /// <summary>
        /// Zero keeps square corners; larger values round the frame that clips the image.
        /// </summary>
        public static readonly BindableProperty IconCornerSizeProperty =
            BindableProperty.Create(nameof(IconCornerSize), typeof(double), typeof(TitleView), 0d);

        /// <summary>
        /// The card is a two-column grid, the icon in column 0. TitleColumn and GridSpan place the
        /// title block: column 0 with a span of 2 lays the title over the whole card.
        /// </summary>
        public static readonly BindableProperty TitleColumnProperty =
            BindableProperty.Create(nameof(TitleColumn), typeof(int), typeof(TitleView), 1);

        public static readonly BindableProperty GridSpanProperty =
            BindableProperty.Create(nameof(GridSpan), typeof(int), typeof(TitleView), 1);

        /// <summary>
        /// These are the horizontal and vertical options of the title block inside its grid cell,
        /// not of the text within the labels. Text alignment comes from TitleTextAlignment.
        /// </summary>
        public static readonly BindableProperty TitleLayoutAlignmentProperty =
            BindableProperty.Create(nameof(TitleLayoutAlignment), typeof(LayoutOptions), typeof(TitleView), LayoutOptions.FillAndExpand);

        public static readonly BindableProperty TitleVerticalLayoutProperty =
            BindableProperty.Create(nameof(TitleVerticalLayout), typeof(LayoutOptions), typeof(TitleView), LayoutOptions.CenterAndExpand);

        public static readonly BindableProperty TitleViewHeightProperty =
            BindableProperty.Create(nameof(TitleViewHeight), typeof(double), typeof(TitleView), -1d);

        public TitleView()
        {
            // AspectFill fills the square and may overflow it; the frame's IsClippedToBounds cuts
            // off whatever falls outside.
            var icon = new Image { Aspect = Aspect.AspectFill };
            icon.SetBinding(Image.SourceProperty, new Binding(nameof(IconSource), source: this));

            var iconFrame = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                IsClippedToBounds = true,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                Content = icon
            };
            // Both sizes come from the one IconSize value. For example, the default 60 gives a 60
            // by 60 icon, so the Auto column holding it is also 60 wide.
            iconFrame.SetBinding(HeightRequestProperty, new Binding(nameof(IconSize), source: this));
            iconFrame.SetBinding(WidthRequestProperty, new Binding(nameof(IconSize), source: this));
            iconFrame.SetBinding(Frame.CornerRadiusProperty, new Binding(nameof(IconCornerSize), source: this));

            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black,
                LineBreakMode = LineBreakMode.WordWrap
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(TitleText), source: this));
            titleLabel.SetBinding(Label.FontSizeProperty, new Binding(nameof(TitleFontSize), source: this));
            titleLabel.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding(nameof(TitleTextAlignment), source: this));
            titleLabel.SetBinding(HeightRequestProperty, new Binding(nameof(TitleHeight), source: this));

            var subTitleLabel = new Label { TextColor = Color.Gray };
            subTitleLabel.SetBinding(Label.TextProperty, new Binding(nameof(SubTitleText), source: this));
            subTitleLabel.SetBinding(Label.FontSizeProperty, new Binding(nameof(SubTitleFontSize), source: this));
            // TitleTextAlignment also drives the sub-title, so both lines share one alignment;
            // there is no separate sub-title alignment.
            subTitleLabel.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding(nameof(TitleTextAlignment), source: this));
            subTitleLabel.SetBinding(HeightRequestProperty, new Binding(nameof(SubTitleHeight), source: this));
            // When HasSubTitle is false the label is invisible, and the StackLayout lays out the
            // title alone with no gap for the missing line.
            subTitleLabel.SetBinding(IsVisibleProperty, new Binding(nameof(HasSubTitle), source: this));

            // Spacing of 2 keeps the sub-title close under the title.
            var titleBlock = new StackLayout
            {
                Spacing = 2d,
                Children = { titleLabel, subTitleLabel }
            };
            titleBlock.SetBinding(HorizontalOptionsProperty, new Binding(nameof(TitleLayoutAlignment), source: this));
            titleBlock.SetBinding(VerticalOptionsProperty, new Binding(nameof(TitleVerticalLayout), source: this));
            // The block's cell is set by these bindings rather than by Children.Add arguments.
            // With the defaults of 1 and 1 it sits in the Star column beside the icon.
            titleBlock.SetBinding(Grid.ColumnProperty, new Binding(nameof(TitleColumn), source: this));
            titleBlock.SetBinding(Grid.ColumnSpanProperty, new Binding(nameof(GridSpan), source: this));

            // Column 0 is Auto so it takes the icon's width; column 1 is Star so the title gets
            // all the width that is left, 10 units away.
            var cardGrid = new Grid
            {
                ColumnSpacing = 10d,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            cardGrid.Children.Add(iconFrame, 0, 0);
            // Added without a position, so the Grid.Column and ColumnSpan bindings set above
            // decide where it goes. Passing a column here would set Grid.Column directly and
            // replace the binding.
            cardGrid.Children.Add(titleBlock);

            var card = new Frame
            {
                Padding = new Thickness(10, 5),
                BackgroundColor = Color.FromHex("#F4F4F4"),
                CornerRadius = 15,
                HasShadow = false,
                Content = cardGrid
            };
            // TitleViewHeight fixes the height of the whole card; at the default of -1 the card
            // grows to fit the icon and the text.
            card.SetBinding(HeightRequestProperty, new Binding(nameof(TitleViewHeight), source: this));
            // The recognizer gets its own fixed Command that calls RunTitleCommand, not
            // TitleCommand itself. This way both the enabled check and the choice of command
            // happen at tap time.
            card.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(RunTitleCommand) });

            Content = card;
        }

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public double TitleFontSize
        {
            get => (double)GetValue(TitleFontSizeProperty);
            set => SetValue(TitleFontSizeProperty, value);
        }

        public TextAlignment TitleTextAlignment
        {
            get => (TextAlignment)GetValue(TitleTextAlignmentProperty);
            set => SetValue(TitleTextAlignmentProperty, value);
        }

        public double TitleHeight
        {
            get => (double)GetValue(TitleHeightProperty);
            set => SetValue(TitleHeightProperty, value);
        }

        public ICommand TitleCommand
        {
            get => (ICommand)GetValue(TitleCommandProperty);
            set => SetValue(TitleCommandProperty, value);
        }

        public bool HasSubTitle
        {
            get => (bool)GetValue(HasSubTitleProperty);
            set => SetValue(HasSubTitleProperty, value);
        }

        public string SubTitleText
        {
            get => (string)GetValue(SubTitleTextProperty);
            set => SetValue(SubTitleTextProperty, value);
        }

        public double SubTitleFontSize
        {
            get => (double)GetValue(SubTitleFontSizeProperty);
            set => SetValue(SubTitleFontSizeProperty, value);
        }

        public double SubTitleHeight
        {
            get => (double)GetValue(SubTitleHeightProperty);
            set => SetValue(SubTitleHeightProperty, value);
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public double IconCornerSize
        {
            get => (double)GetValue(IconCornerSizeProperty);
            set => SetValue(IconCornerSizeProperty, value);
        }

        public int TitleColumn
        {
            get => (int)GetValue(TitleColumnProperty);
            set => SetValue(TitleColumnProperty, value);
        }

        public int GridSpan
        {
            get => (int)GetValue(GridSpanProperty);
            set => SetValue(GridSpanProperty, value);
        }

        public LayoutOptions TitleLayoutAlignment
        {
            get => (LayoutOptions)GetValue(TitleLayoutAlignmentProperty);
            set => SetValue(TitleLayoutAlignmentProperty, value);
        }

        public LayoutOptions TitleVerticalLayout
        {
            get => (LayoutOptions)GetValue(TitleVerticalLayoutProperty);
            set => SetValue(TitleVerticalLayoutProperty, value);
        }

        public double TitleViewHeight
        {
            get => (double)GetValue(TitleViewHeightProperty);
            set => SetValue(TitleViewHeightProperty, value);
        }

        /// <summary>
        /// Runs the command only when the view is enabled, a command is set and CanExecute agrees.
        /// Both CanExecute and Execute get null, so the command receives no parameter. A null
        /// TitleCommand or a disabled view makes the tap do nothing.
        /// </summary>
        private void RunTitleCommand()
        {
            // Read once into a local so the null check and both calls use the same command.
            var command = TitleCommand;
            if (IsEnabled && command != null && command.CanExecute(null))
                command.Execute(null);
        }
    }
}
