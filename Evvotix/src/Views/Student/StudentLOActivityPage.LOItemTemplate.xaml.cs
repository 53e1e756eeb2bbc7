/*
 * Builds the item template for the page's learning-object list in code. The constructor loads the
 * XAML, then gives the list a DataTemplate that calls CreateLOItemView once per row it shows, so
 * each row gets its own view tree. The view tree binds to the item for its name, thumbnail,
 * status, points and premium flag. It binds to the page's BindingContext through source: this for
 * the select command, the subscription state and the language. Fonts, styles, sizes and the image
 * converter come from FindResource, which checks page resources before application resources.
 */
using Evvotix.Controls;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentLOActivityPage : ContentPage
    {
        public StudentLOActivityPage()
        {

            // InitializeComponent has to run first: filterList and loList are created by the XAML
            // load and are null until it returns.
            InitializeComponent();
            filterList.ItemTemplate = CreateFilterItemTemplate();
            // The Func-based DataTemplate builds a fresh view each time a row is created, so no
            // controls are shared between rows.
            loList.ItemTemplate = new DataTemplate(CreateLOItemView);
        }

        /// <summary>
        /// Looks up a resource key in the page's own dictionary first, then in
        /// Application.Current's, and returns null if neither has it. Callers cast the result
        /// directly. For reference types such as string, Style or IValueConverter, a missing key
        /// gives null. For value types such as double or TextAlignment, unboxing null throws a
        /// NullReferenceException while the row is being built.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// Lays out one row as a rounded card. A two-column grid holds the thumbnail with a lock
        /// overlay in the auto-width column and the text details with a bottom separator in the
        /// star column. The thumbnail, name, status icon and points bind to the item. The tap
        /// command, lock condition and points caption bind to the page's view model.
        /// </summary>
        private View CreateLOItemView()
        {
            var card = new PancakeView
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                CornerRadius = new CornerRadius(10),
                HeightRequest = (double)FindResource("rowheight")
            };
            card.Triggers.Add(new DataTrigger(typeof(PancakeView)) { Binding = new Binding("Status"), Value = "2" });
            card.Triggers.Add(new DataTrigger(typeof(PancakeView)) { Binding = new Binding("Status"), Value = "1" });
            card.Triggers.Add(new DataTrigger(typeof(PancakeView)) { Binding = new Binding("Status"), Value = "0" });

            var itemGrid = new Grid
            {
                Margin = new Thickness(0, 2, 5, 2),
                Padding = new Thickness(0),
                ColumnSpacing = 0
            };
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Column 0 sizes to the thumbnail, and column 1 takes all remaining width.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var tapGesture = new TapGestureRecognizer();
            // With source: this, the path resolves against the page, not the row item, so the
            // command must live on the page's view model.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectLOItemCommand", source: this));
            // The "." path passes the row's own item as the command parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            itemGrid.GestureRecognizers.Add(tapGesture);

            var phoneImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                ErrorPlaceholder = ImageSource.FromFile("defaultError.png"),
                HeightRequest = 65,
                WidthRequest = 124
            };
            // The bound Thum value goes through the "ImageConverter" resource before becoming the
            // source; if it fails to load, the error placeholder is shown.
            phoneImage.SetBinding(CachedImage.SourceProperty, new Binding("Thum", converter: (IValueConverter)FindResource("ImageConverter")));

            var tabletImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                ErrorPlaceholder = ImageSource.FromFile("defaultError.png"),
                HeightRequest = 92,
                WidthRequest = 160
            };
            // Same binding as the phone image, at a larger size for tablets.
            tabletImage.SetBinding(CachedImage.SourceProperty, new Binding("Thum", converter: (IValueConverter)FindResource("ImageConverter")));

            var thumbnailFrame = new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 15f,
                HasShadow = false,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Content = new OnIdiom<View> { Phone = phoneImage, Tablet = tabletImage }
            };
            Grid.SetColumn(thumbnailFrame, 0);
            itemGrid.Children.Add(thumbnailFrame);

            var lockImage = new SvgCachedImage
            {
                Margin = new Thickness(5, 5, 0, 0),
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                IsVisible = false,
                Source = ImageSource.FromFile("lock.svg"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 25
            };
            // Shares column 0 with the thumbnail frame. It is added later, so it draws on top, and
            // its End/Start options pin it to the top-right corner of the thumbnail.
            Grid.SetColumn(lockImage, 0);
            // The lock becomes visible only while both conditions hold: the item's Premium is
            // "True" and the page's current subject has Subscribed "False". Otherwise IsVisible
            // stays false from the initializer.
            lockImage.Triggers.Add(new MultiTrigger(typeof(SvgCachedImage))
            {
                Conditions =
                {
                    new BindingCondition { Binding = new Binding("Premium"), Value = "True" },
                    new BindingCondition { Binding = new Binding("BindingContext.CurrentSubject.Subscribed", source: this), Value = "False" }
                },
                Setters =
                {
                    new Setter { Property = VisualElement.IsVisibleProperty, Value = true }
                }
            });
            itemGrid.Children.Add(lockImage);

            var detailsStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 10, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(detailsStack, 1);
            // This binding has no source, so CurrentSubject.FlowDirection is resolved on the row
            // item, not on the page.
            detailsStack.SetBinding(VisualElement.FlowDirectionProperty, new Binding("CurrentSubject.FlowDirection"));

            var detailsGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Rows split the height 2:1, so the header gets two thirds. For example, with 90 units
            // available, that is 60 for the name and status and 30 for the points.
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var headerStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(headerStack, 0);
            Grid.SetColumn(headerStack, 0);
            // The header spans both columns; only the points row uses the second, auto-width
            // column.
            Grid.SetColumnSpan(headerStack, 2);

            var nameStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 0
            };

            var nameLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 0),
                FontFamily = (string)FindResource("TTFFont"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = (TextAlignment)FindResource("textalignment"),
                LineBreakMode = LineBreakMode.TailTruncation,
                LineHeight = 0.7,
                MaxLines = 3,
                Style = (Style)FindResource("LessonNameStyle")
            };
            nameLabel.SetBinding(VisualElement.FlowDirectionProperty, new Binding("CurrentSubject.FlowDirection"));
            // The format puts a leading space before the name, so "Fractions" shows as "
            // Fractions". Long names wrap to at most three lines, and the third ends with an
            // ellipsis.
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name", stringFormat: " {0}"));
            nameStack.Children.Add(nameLabel);
            headerStack.Children.Add(nameStack);

            var statusStack = new StackLayout
            {
                Margin = new Thickness(3),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 20
            };

            // Shows the status as a glyph from the "version2" font; the text stays empty unless
            // one of the triggers below matches.
            var statusLabel = new Label
            {
                Margin = new Thickness(0),
                FontFamily = "version2",
                FontSize = (double)FindResource("indicatorFontSize"),
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // Each status value "2", "1" and "0" sets its own glyph and colour; "2" is drawn in
            // green, and "1" and "0" share one hex colour.
            statusLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Status"),
                Value = "2",
                Setters =
                {
                    new Setter { Property = Label.TextProperty, Value = "\uE90E" },
                    new Setter { Property = Label.TextColorProperty, Value = Color.Green }
                }
            });
            statusLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Status"),
                Value = "1",
                Setters =
                {
                    new Setter { Property = Label.TextProperty, Value = "\uE90C" },
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#4d426d") }
                }
            });
            statusLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Status"),
                Value = "0",
                Setters =
                {
                    new Setter { Property = Label.TextProperty, Value = "\uE90B" },
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#4d426d") }
                }
            });
            statusStack.Children.Add(statusLabel);
            headerStack.Children.Add(statusStack);
            detailsGrid.Children.Add(headerStack);

            var pointsStack = new StackLayout
            {
                Margin = new Thickness(2, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(pointsStack, 1);
            Grid.SetColumn(pointsStack, 1);
            // Hides the whole points line, caption and value, when LoPoints equals "0".
            pointsStack.Triggers.Add(new DataTrigger(typeof(StackLayout))
            {
                Binding = new Binding("LoPoints"),
                Value = "0",
                Setters =
                {
                    new Setter { Property = VisualElement.IsVisibleProperty, Value = false }
                }
            });

            var pointsCaptionLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindResource("LessonPointsStyle"),
                VerticalOptions = LayoutOptions.End
            };
            // The caption text depends on the page's current subject: the English caption when
            // IsEnglish is "True", the other caption when it is "False". If neither matches, the
            // caption stays empty.
            pointsCaptionLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("BindingContext.CurrentSubject.IsEnglish", source: this),
                Value = "True",
                Setters =
                {
                    new Setter { Property = Label.TextProperty, Value = "Number of points" }
                }
            });
            pointsCaptionLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("BindingContext.CurrentSubject.IsEnglish", source: this),
                Value = "False",
                Setters =
                {
                    new Setter { Property = Label.TextProperty, Value = "الدرجة: " }
                }
            });
            pointsStack.Children.Add(pointsCaptionLabel);

            // Sits right after the caption in the horizontal stack and shows the raw LoPoints
            // value.
            var pointsLabel = new Label
            {
                Margin = new Thickness(0, 0, 5, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("LessonPointsStyle")
            };
            pointsLabel.SetBinding(Label.TextProperty, new Binding("LoPoints"));
            pointsStack.Children.Add(pointsLabel);
            detailsGrid.Children.Add(pointsStack);

            detailsStack.Children.Add(detailsGrid);
            itemGrid.Children.Add(detailsStack);

            // Placed in column 1 with EndAndExpand, so it draws along the bottom of the details
            // area, under the text and not under the thumbnail.
            var separator = new BoxView
            {
                Margin = new Thickness(0, 0, 10, 0),
                HeightRequest = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Color = Color.LightGray
            };
            Grid.SetColumn(separator, 1);
            itemGrid.Children.Add(separator);

            // The grid becomes the card's content; the card is the view returned to the
            // DataTemplate for this row.
            card.Content = itemGrid;
            return card;
        }
    }
}
