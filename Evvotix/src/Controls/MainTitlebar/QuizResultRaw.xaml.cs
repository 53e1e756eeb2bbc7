/*
 * Builds a right-to-left result card whose views bind to the control's own properties.
 */
namespace Evvotix.Controls.MainTitlebar
{
    using Xamarin.Forms;
    using Xamarin.Forms.Shapes;
    using Xamarin.CommunityToolkit.Effects;
    using Evvotix.Converters;

    public partial class QuizResultRaw : Xamarin.Forms.StackLayout
    {
        /// <summary>
        /// Stacks the background shape, icon and content in the same grid cell.
        /// </summary>
        private void InitializeComponent()
        {
            var normalTextSize = new OnIdiom<double> { Phone = 20d, Tablet = 22d };
            var stringToBoolenConverter = new StringToBoolenConverter();
            var stringInverseToBoolenConverter = new StringInverseToBoolenConverter();
            var boolenConverter = new BoolenConverter();

            var resourceDictionary = new ResourceDictionary();
            resourceDictionary.Add("fontSize", normalTextSize);
            resourceDictionary.Add("StringToBoolenConverter", stringToBoolenConverter);
            resourceDictionary.Add("StringInverseToBoolenConverter", stringInverseToBoolenConverter);
            resourceDictionary.Add("BoolenConverter", boolenConverter);

            var iconImage = new Image();

            if (StyleId == null)
                StyleId = "quizResult";
            if (iconImage.StyleId == null)
                iconImage.StyleId = "iconimage";
            quizResult = this;
            iconimage = iconImage;

            Resources = resourceDictionary;
            FlowDirection = FlowDirection.RightToLeft;
            VerticalOptions = LayoutOptions.Start;

            // Outer grid: background shape with the icon and the content on top of it
            var rootGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var background = new Path
            {
                Aspect = Stretch.Fill,
                Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M267.3,60.9c-12.6,1.6-26.1,0.3-38.6,0c-5.2-0.1-10.4-0.3-15.7-0.4c-25.9-0.8-51.9-1.8-77.8-1.8  c-31.5,0.1-62.9,1.8-94.3,2c-5.3,0-10.7-0.1-15.9-1.3C11.7,56.2,3,45.6,0.7,34.9c-1.3-6.1-1-12.5,2.5-18.1c3.3-5.3,9.4-9.1,16-11.4  c18.1-6.3,39-5.5,58.2-5.2c51.2,1,102.5,1.1,153.7,0.7c8.8-0.1,17.6-0.1,26.5,0.1c8.1,0.2,16.4,0.1,23.7,3.2  c8.5,3.5,14.1,9.9,16.4,17.3c3.2,10.3,1.1,22.9-8,30.9c-2.3,2.1-5.2,3.8-8.3,5C276.9,59.3,272.1,60.3,267.3,60.9z"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Stroke = new SolidColorBrush(Color.White),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RenderTransform = new ScaleTransform { CenterX = 0, CenterY = 0, ScaleX = 1, ScaleY = 1 }
            };
            Grid.SetRow(background, 0);
            Grid.SetColumn(background, 0);
            background.SetBinding(Shape.FillProperty, new Binding("NewFill", source: this));
            background.SetBinding(VisualElement.HeightRequestProperty, new Binding("NewHeight", source: this));
            background.SetBinding(VisualElement.WidthRequestProperty, new Binding("NewWidth", source: this));
            rootGrid.Children.Add(background);

            // Icon
            var iconLayout = new StackLayout
            {
                Padding = new Thickness(0),
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(iconLayout, 0);
            Grid.SetColumn(iconLayout, 0);

            var iconFrame = new Frame
            {
                Margin = new Thickness(0, 0, -20, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                IsClippedToBounds = true
            };
            iconFrame.SetBinding(Frame.CornerRadiusProperty, new Binding("IconRadius", source: this));
            iconFrame.SetBinding(VisualElement.HeightRequestProperty, new Binding("IconSize", source: this));
            iconFrame.SetBinding(VisualElement.WidthRequestProperty, new Binding("IconSize", source: this));

            var curvedTrigger = new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("IsCurved", source: this),
                Value = "True"
            };
            curvedTrigger.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = new Binding("IconRadius", source: this) });
            iconFrame.Triggers.Add(curvedTrigger);

            var flatTrigger = new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("IsCurved", source: this),
                Value = "False"
            };
            flatTrigger.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 0f });
            flatTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            iconFrame.Triggers.Add(flatTrigger);

            iconImage.Aspect = Aspect.Fill;
            iconImage.HorizontalOptions = LayoutOptions.FillAndExpand;
            iconImage.VerticalOptions = LayoutOptions.FillAndExpand;
            iconImage.SetBinding(Image.SourceProperty, new Binding("ImageSource", source: this));
            iconFrame.Content = iconImage;

            iconLayout.Children.Add(iconFrame);
            rootGrid.Children.Add(iconLayout);

            // Content: titles and report area
            var contentGrid = new Grid
            {
                Margin = new Thickness(0),
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(contentGrid, 0);
            Grid.SetColumn(contentGrid, 0);
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            contentGrid.SetBinding(VisualElement.WidthRequestProperty, new Binding("NewWidth", source: this));

            var titleLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(titleLayout, 0);
            Grid.SetColumn(titleLayout, 1);
            titleLayout.SetBinding(View.HorizontalOptionsProperty, new Binding("NewHorizontalOptions", source: this));

            var titleLabel = new Label
            {
                Margin = new Thickness(30, 0, 0, 0),
                FlowDirection = FlowDirection.RightToLeft,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CairoFont",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalTextAlignment = TextAlignment.Center
            };
            titleLabel.SetBinding(Label.FontSizeProperty, new Binding("TitleFontSize", source: this));
            titleLabel.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding("TitleTextAlignment", source: this));
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
            titleLabel.SetBinding(Label.TextColorProperty, new Binding("TitleColor", source: this));
            titleLayout.Children.Add(titleLabel);

            var secondTitleLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            secondTitleLayout.SetBinding(View.HorizontalOptionsProperty, new Binding("NewHorizontalOptions", source: this));

            var secondTitleLabel = new Label
            {
                Margin = new Thickness(5, 0, 0, 0),
                FontFamily = "TTFFont-Ar",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalTextAlignment = TextAlignment.Center
            };
            secondTitleLabel.SetBinding(Label.FontSizeProperty, new Binding("SecondFontSize", source: this));
            secondTitleLabel.SetBinding(Label.HorizontalTextAlignmentProperty, new Binding("TitleTextAlignment", source: this));
            secondTitleLabel.SetBinding(Label.TextProperty, new Binding("SecondTitle", source: this));
            secondTitleLabel.SetBinding(Label.TextColorProperty, new Binding("SecondTitleColor", source: this));
            secondTitleLayout.Children.Add(secondTitleLabel);

            var secondTitleSpanLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 0),
                FontFamily = "TTFFont-Ar",
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            secondTitleSpanLabel.SetBinding(Label.TextProperty, new Binding("SecondTitleSpan", source: this));
            secondTitleSpanLabel.SetBinding(Label.TextColorProperty, new Binding("SecondTitleSpanColor", source: this));
            secondTitleLayout.Children.Add(secondTitleSpanLabel);

            titleLayout.Children.Add(secondTitleLayout);
            contentGrid.Children.Add(titleLayout);

            var reportLayout = new StackLayout
            {
                Margin = new Thickness(20, 0, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(reportLayout, 0);
            Grid.SetColumn(reportLayout, 2);
            reportLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowReportIcon", source: this));

            var iconLabel = new Label
            {
                Margin = new Thickness(10, 0, 0, 10),
                FontFamily = "version2",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start
            };
            iconLabel.SetBinding(Label.TextProperty, new Binding("IconFont", source: this));
            reportLayout.Children.Add(iconLabel);

            var labeltTextLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };
            labeltTextLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("LabeltText", converter: stringToBoolenConverter, source: this));
            labeltTextLabel.SetBinding(Label.TextProperty, new Binding("LabeltText", source: this));
            reportLayout.Children.Add(labeltTextLabel);

            var actionButton = new Xamarin.Forms.PancakeView.PancakeView
            {
                BackgroundColor = new Color(1d, 0.8196078538894653, 0.250980406999588, 1d),
                CornerRadius = new CornerRadius(10),
                HeightRequest = 25d,
                VerticalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 80d
            };
            actionButton.SetBinding(TouchEffect.CommandProperty, new Binding("ActionCommand", source: this));
            actionButton.SetBinding(TouchEffect.CommandParameterProperty, new Binding("ActionCommandParameter", source: this));

            var buttonLabel = new Label
            {
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)Application.Current.Resources["SubmitButtonsTextColor"]
            };
            buttonLabel.SetBinding(Label.TextProperty, new Binding("ButtonText", source: this));
            actionButton.Content = buttonLabel;

            reportLayout.Children.Add(actionButton);
            contentGrid.Children.Add(reportLayout);
            rootGrid.Children.Add(contentGrid);
            Children.Add(rootGrid);
        }
    }
}
