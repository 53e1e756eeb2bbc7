/*
 * Builds the page in code: a numeric class-code entry with a search icon, a class card with a join
 * button shown through bindings, and sizes that vary between phone and tablet.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Prism.Mvvm;
using Evvotix.Controls;
using Evvotix.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentAddClassPage : ContentPage
    {
        private void InitializeComponent()
        {
            var myConverter = new MyConverter();
            var firstErrorConverter = new FirstErrorConverter();
            var intToStringConverter = new IntToStringConverter();
            var imageConverter = new ImageStreamConverter();

            var gridRowHeight = new OnIdiom<GridLength> { Phone = GridLength.Star, Tablet = GridLength.Auto };
            var gridSize = new OnIdiom<GridLength> { Phone = new GridLength(80), Tablet = new GridLength(90) };
            var controlMargin = new OnIdiom<Thickness> { Phone = new Thickness(0), Tablet = new Thickness(5) };
            var controlPadding = new OnIdiom<Thickness> { Phone = new Thickness(0), Tablet = new Thickness(10) };
            var textMessage = new OnIdiom<double> { Phone = 11, Tablet = 16 };

            Resources = new ResourceDictionary
            {
                { "MyConverter", myConverter },
                { "FirstErrorConverter", firstErrorConverter },
                { "IntToStringConverter", intToStringConverter },
                { "ImageConverter", imageConverter },
                { "GridRowHeight", gridRowHeight },
                { "GridSize", gridSize },
                { "ControlMargin", controlMargin },
                { "ControlPadding", controlPadding },
                { "TextMessage", textMessage }
            };

            SetValue(ViewModelLocator.AutowireViewModelProperty, (bool?)true);
            NavigationPage.SetHasNavigationBar(this, false);

            var rootGrid = new Grid
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var toolbar = new AppToolbar();
            toolbar.SetValue(AppToolbar.HasPageTitleProperty, true);
            toolbar.SetValue(AppToolbar.IsBackEnabledProperty, true);
            toolbar.SetValue(AppToolbar.PageTitleTextProperty, "اشتراك في فصل");
            Grid.SetRow(toolbar, 0);
            rootGrid.Children.Add(toolbar);

            var bodyLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(bodyLayout, 1);

            var headerGrid = new Grid
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(4, GridUnitType.Star) }
                }
            };
            AbsoluteLayout.SetLayoutBounds(headerGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(headerGrid, AbsoluteLayoutFlags.All);
            headerGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "HeaderBackgroundColor");

            var contentGrid = new Grid
            {
                Padding = new Thickness(15),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(contentGrid, 1);
            contentGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "HeaderBackgroundColor");

            var card = new Xamarin.Forms.PancakeView.PancakeView
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.FromRgb(247, 247, 247),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            card.SetValue(Xamarin.Forms.PancakeView.PancakeView.CornerRadiusProperty, new CornerRadius(10));

            var cardGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = gridRowHeight }
                }
            };

            var formOuterLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(formOuterLayout, 0);

            var formLayout = new StackLayout
            {
                Margin = new Thickness(10, 60, 10, 0),
                Orientation = StackOrientation.Vertical
            };

            var instructionsLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = textMessage,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "أدخل كود الفصل لإرسال طلب إضافة",
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            instructionsLabel.SetDynamicResource(Label.FontFamilyProperty, "TTFFont");
            formLayout.Children.Add(instructionsLabel);

            var searchLayout = new StackLayout
            {
                Margin = new Thickness(5),
                Orientation = StackOrientation.Horizontal
            };

            var searchIcon = new SvgCachedImage
            {
                Aspect = Aspect.AspectFit,
                BackgroundColor = Color.Transparent,
                HeightRequest = 30,
                WidthRequest = 70
            };
            searchIcon.SetValue(CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("search"));
            var searchTap = new TapGestureRecognizer();
            searchTap.SetBinding(TapGestureRecognizer.CommandProperty, "SearchForClassCommand");
            searchTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ViewModel.ClassId");
            searchIcon.GestureRecognizers.Add(searchTap);
            searchLayout.Children.Add(searchIcon);

            var classCodeEntry = new StandardEntry
            {
                Margin = controlMargin,
                BackgroundColor = Color.FromRgb(245, 245, 245),
                FlowDirection = FlowDirection.LeftToRight,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Keyboard = Keyboard.Numeric,
                Placeholder = "كود الفصل"
            };
            classCodeEntry.SetValue(StandardEntry.BorderColorProperty, Color.Gray);
            classCodeEntry.SetValue(StandardEntry.BorderThicknessProperty, 2);
            classCodeEntry.SetValue(StandardEntry.CornerRadiusProperty, 10);
            classCodeEntry.SetDynamicResource(Entry.FontFamilyProperty, "TTFFont");
            classCodeEntry.SetBinding(Entry.TextProperty, "ViewModel.ClassId");
            searchLayout.Children.Add(classCodeEntry);
            formLayout.Children.Add(searchLayout);

            var classCodeErrorLabel = new Label
            {
                Margin = new Thickness(25, -5, 25, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Red
            };
            classCodeErrorLabel.SetDynamicResource(Label.FontFamilyProperty, "TTFFont");
            classCodeErrorLabel.SetBinding(Label.TextProperty, new Binding("ViewModel.Errors[ClassId]", converter: firstErrorConverter));
            formLayout.Children.Add(classCodeErrorLabel);

            var resultLayout = new StackLayout
            {
                FlowDirection = FlowDirection.RightToLeft,
                VerticalOptions = LayoutOptions.Center
            };

            studentItem = new Frame
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.FromRgb(224, 224, 224),
                CornerRadius = 10f,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = false,
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            studentItem.SetBinding(VisualElement.IsVisibleProperty, "Display");

            var itemGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = gridSize },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var classGrid = new Grid
            {
                Margin = new Thickness(5),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(classGrid, 0);

            var classAvatar = new CachedImage
            {
                Margin = new Thickness(0),
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(classAvatar, 0);
            Grid.SetColumn(classAvatar, 0);
            classAvatar.SetBinding(CachedImage.SourceProperty, new Binding("OurClass.AvatarImg", converter: imageConverter));
            classGrid.Children.Add(classAvatar);

            var classInfoLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Orientation = StackOrientation.Vertical,
                Spacing = 2,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(classInfoLayout, 0);
            Grid.SetColumn(classInfoLayout, 1);
            Grid.SetColumnSpan(classInfoLayout, 2);

            var classNameLabel = new Label { FontSize = 18 };
            classNameLabel.SetDynamicResource(Label.FontFamilyProperty, "TTFFont");
            classNameLabel.SetBinding(Label.TextProperty, "OurClass.ClassName");
            classNameLabel.SetDynamicResource(Label.TextColorProperty, "HeaderBackgroundColor");
            classInfoLayout.Children.Add(classNameLabel);

            var teacherNameLabel = new Label { FontSize = 16 };
            teacherNameLabel.SetDynamicResource(Label.FontFamilyProperty, "TTFFont");
            teacherNameLabel.SetBinding(Label.TextProperty, "OurClass.TeacherName");
            teacherNameLabel.SetDynamicResource(Label.TextColorProperty, "HeaderBackgroundColor");
            classInfoLayout.Children.Add(teacherNameLabel);
            classGrid.Children.Add(classInfoLayout);

            var joinLayout = new StackLayout
            {
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(joinLayout, 0);
            Grid.SetColumn(joinLayout, 2);

            var joinButton = new Button
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.FromRgb(0, 171, 255),
                CornerRadius = 8,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "اشتراك",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            joinButton.SetBinding(Button.CommandProperty, "AskToJoinCommand");
            joinButton.SetDynamicResource(Button.FontFamilyProperty, "TTFFont");
            joinLayout.Children.Add(joinButton);
            classGrid.Children.Add(joinLayout);

            itemGrid.Children.Add(classGrid);
            studentItem.Content = itemGrid;
            resultLayout.Children.Add(studentItem);

            var validationErrorLabel = new Label
            {
                Margin = new Thickness(15, 0, 15, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromRgb(212, 20, 90)
            };
            validationErrorLabel.SetDynamicResource(Label.FontFamilyProperty, "TTFFont");
            validationErrorLabel.SetBinding(VisualElement.IsVisibleProperty, "ValidationError.IsError");
            validationErrorLabel.SetBinding(Label.TextProperty, "ValidationError.ErrorMessage");
            resultLayout.Children.Add(validationErrorLabel);

            formLayout.Children.Add(resultLayout);
            formOuterLayout.Children.Add(formLayout);
            cardGrid.Children.Add(formOuterLayout);

            var footerLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(footerLayout, 1);

            var footerAbsoluteLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var backgroundGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            AbsoluteLayout.SetLayoutBounds(backgroundGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(backgroundGrid, AbsoluteLayoutFlags.All);

            frame = new Frame
            {
                Margin = new Thickness(0, -30, 0, 0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                HasShadow = false
            };
            Grid.SetRow(frame, 0);
            Grid.SetRowSpan(frame, 2);
            Grid.SetColumn(frame, 1);

            var backgroundImage = new Image
            {
                Aspect = Aspect.AspectFit,
                Source = "backgroundImg.png",
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            backgroundImage.SetBinding(VisualElement.HeightRequestProperty, new Binding("Height", converter: myConverter, source: frame));
            backgroundImage.SetBinding(VisualElement.WidthRequestProperty, new Binding("Width", converter: myConverter, source: frame));
            frame.Content = backgroundImage;
            backgroundGrid.Children.Add(frame);
            footerAbsoluteLayout.Children.Add(backgroundGrid);

            var waveImage = new CachedImage { Aspect = Aspect.Fill };
            AbsoluteLayout.SetLayoutBounds(waveImage, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(waveImage, AbsoluteLayoutFlags.All);
            waveImage.SetValue(CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("wavey.png"));
            footerAbsoluteLayout.Children.Add(waveImage);

            footerLayout.Children.Add(footerAbsoluteLayout);
            cardGrid.Children.Add(footerLayout);
            card.Content = cardGrid;
            contentGrid.Children.Add(card);
            headerGrid.Children.Add(contentGrid);
            bodyLayout.Children.Add(headerGrid);

            var phoneStudyImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                CacheType = FFImageLoading.Cache.CacheType.Disk
            };
            AbsoluteLayout.SetLayoutBounds(phoneStudyImage, new Rectangle(0.5, 0, 200, 180));
            AbsoluteLayout.SetLayoutFlags(phoneStudyImage, AbsoluteLayoutFlags.XProportional);
            phoneStudyImage.SetValue(CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("study.png"));

            var tabletStudyImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                CacheType = FFImageLoading.Cache.CacheType.Disk
            };
            AbsoluteLayout.SetLayoutBounds(tabletStudyImage, new Rectangle(0.5, 20, 250, 220));
            AbsoluteLayout.SetLayoutFlags(tabletStudyImage, AbsoluteLayoutFlags.XProportional);
            tabletStudyImage.SetValue(CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("study.png"));

            var studyImage = new OnIdiom<View> { Phone = phoneStudyImage, Tablet = tabletStudyImage };
            bodyLayout.Children.Add((View)studyImage);

            rootGrid.Children.Add(bodyLayout);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("StudentAddClass", this);
            if (StyleId == null)
                StyleId = "StudentAddClass";
            nameScope.RegisterName("studentItem", studentItem);
            if (studentItem.StyleId == null)
                studentItem.StyleId = "studentItem";
            nameScope.RegisterName("frame", frame);
            if (frame.StyleId == null)
                frame.StyleId = "frame";
            StudentAddClass = this;

            Content = rootGrid;
        }
    }
}
