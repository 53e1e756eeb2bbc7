/*
 * Builds the student home page in code, where the IsFull and IsEmpty bindings choose which content
 * area shows.
 */
using FFImageLoading.Forms;
using Prism.Mvvm;
using Evvotix.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Evvotix.Views.Student
{
    public partial class StudentHomePageRefac : ContentPage
    {
        private void InitializeComponent()
        {
            var titleColor = Color.FromHex("#4D426D");
            var ttfFont = (string)Application.Current.Resources["TTFFont"];

            page = this;
            ParentLayout = new ScrollView();
            flexContainer = new FlexLayout();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("page", this);
            if (StyleId == null)
                StyleId = "page";
            nameScope.RegisterName("ParentLayout", ParentLayout);
            if (ParentLayout.StyleId == null)
                ParentLayout.StyleId = "ParentLayout";
            nameScope.RegisterName("flexContainer", flexContainer);
            if (flexContainer.StyleId == null)
                flexContainer.StyleId = "flexContainer";

            // Resources
            var resources = new ResourceDictionary();
            Resources = resources;

            var lessonsHeight = new OnIdiom<GridLength> { Phone = new GridLength(140), Tablet = new GridLength(180) };
            var recentLessonsHeight = new OnIdiom<GridLength> { Phone = new GridLength(120), Tablet = new GridLength(140) };
            var titlesFont = new OnIdiom<double> { Phone = 15, Tablet = 20 };
            var headerFont = new OnIdiom<double> { Phone = 15, Tablet = 18 };
            var lessonsTitle = new OnIdiom<GridLength> { Phone = new GridLength(25), Tablet = new GridLength(40) };
            var loginFontSize = new OnIdiom<double> { Phone = 14, Tablet = 20 };
            var loginHeight = new OnIdiom<double> { Phone = 25, Tablet = 35 };

            resources.Add("GridSize", new OnIdiom<GridLength> { Phone = new GridLength(80), Tablet = new GridLength(90) });
            resources.Add("lessonsHeight", lessonsHeight);
            resources.Add("RecentlessonsHeight", recentLessonsHeight);
            resources.Add("SubjectsWidth", new OnIdiom<double> { Phone = 180, Tablet = 250 });
            resources.Add("SubjectsHeight", new OnIdiom<double> { Phone = 220, Tablet = 280 });
            resources.Add("iconheight", new OnIdiom<double> { Phone = 55, Tablet = 70 });
            resources.Add("smalliconheight", new OnIdiom<double> { Phone = 40, Tablet = 50 });
            resources.Add("titlesfont", titlesFont);
            resources.Add("headerfont", headerFont);
            resources.Add("contentfont", new OnIdiom<double> { Phone = 11, Tablet = 16 });
            resources.Add("LessonsTitle", lessonsTitle);
            resources.Add("loginFontSize", loginFontSize);
            resources.Add("loginHeight", loginHeight);
            resources.Add("ProgressConverter", new ProgressConverter());
            resources.Add("ProportionConverter", new ProportionConverter());

            var loginButton = new Style(typeof(Button));
            loginButton.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = (double)loginFontSize });
            loginButton.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = (double)loginHeight });
            loginButton.Setters.Add(new Setter { Property = Button.FontFamilyProperty, Value = ttfFont });
            loginButton.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.FromHex("#6E6E6E") });
            loginButton.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            loginButton.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            loginButton.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = Color.FromHex("#16699B") });
            loginButton.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 3 });
            loginButton.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.EndAndExpand });
            loginButton.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            resources.Add("loginButton", loginButton);

            // Page
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            BackgroundColor = Color.FromHex("#F2F2F2");
            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);
            Resources = resources;

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Star) });

            // Header
            var headerGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(5),
                BackgroundColor = (Color)Application.Current.Resources["HeaderBackgroundColor"],
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var profileLayout = new StackLayout
            {
                Padding = new Thickness(5, 5, 5, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 20
            };
            Grid.SetColumn(profileLayout, 0);

            var avatarImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            avatarImage.SetBinding(CachedImage.SourceProperty, new Binding("Currentuserprofile.AvatarImage"));
            var avatarTap = new TapGestureRecognizer();
            avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AccountSettingCommand"));
            avatarImage.GestureRecognizers.Add(avatarTap);
            profileLayout.Children.Add(avatarImage);

            var greetingLayout = new StackLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var welcomeLabel = new Label
            {
                Margin = new Thickness(0),
                FontFamily = ttfFont,
                FontSize = headerFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "مرحبًا",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Start
            };
            greetingLayout.Children.Add(welcomeLabel);

            var fullNameLabel = new Label
            {
                Margin = new Thickness(0),
                FontFamily = ttfFont,
                FontSize = headerFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            fullNameLabel.SetBinding(Label.TextProperty, new Binding("Currentuserprofile.FullName", BindingMode.OneWay));
            greetingLayout.Children.Add(fullNameLabel);

            var gradeNameLabel = new Label
            {
                Margin = new Thickness(0),
                FontFamily = ttfFont,
                FontSize = headerFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            gradeNameLabel.SetBinding(Label.TextProperty, new Binding("Currentuserprofile.GradeName", BindingMode.OneWay));
            greetingLayout.Children.Add(gradeNameLabel);

            profileLayout.Children.Add(greetingLayout);
            headerGrid.Children.Add(profileLayout);

            var actionsLayout = new StackLayout
            {
                Padding = new Thickness(5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(actionsLayout, 1);

            var statisticsButton = new ImageButton
            {
                Margin = new Thickness(10, 0, 0, 0),
                Padding = new Thickness(0),
                Aspect = Aspect.AspectFit,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End,
                Source = "statistics.png",
                VerticalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = new OnIdiom<double> { Phone = 40, Tablet = 60 },
                WidthRequest = new OnIdiom<double> { Phone = 40, Tablet = 60 }
            };
            statisticsButton.SetBinding(ImageButton.CommandProperty, new Binding("StatisticsCommand"));
            actionsLayout.Children.Add(statisticsButton);

            var logoutLayout = new StackLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.End,
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            var logoutButton = new Button
            {
                Style = loginButton,
                Text = "خروج"
            };
            logoutButton.SetBinding(Button.CommandProperty, new Binding("LogoutCommand"));
            logoutLayout.Children.Add(logoutButton);
            // Joy School: the home's JoySchoolCommand opens its account form.
            var joySchoolButton = new Button { Style = loginButton, Text = "جوي سكول" };
            joySchoolButton.SetBinding(Button.CommandProperty, new Binding("JoySchoolCommand"));
            logoutLayout.Children.Add(joySchoolButton);
            actionsLayout.Children.Add(logoutLayout);

            headerGrid.Children.Add(actionsLayout);
            rootGrid.Children.Add(headerGrid);

            // Content when the student has subjects
            Grid.SetRow(ParentLayout, 1);
            ParentLayout.Margin = new Thickness(0);
            ParentLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFull", BindingMode.OneWay));

            var contentGrid = new Grid
            {
                Padding = new Thickness(5),
                BackgroundColor = Color.FromHex("#E0E0E0"),
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = lessonsTitle });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = recentLessonsHeight });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = lessonsHeight });

            var recentLessonsTitle = new Label
            {
                Margin = new Thickness(0, 0, 10, 0),
                FontFamily = ttfFont,
                FontSize = titlesFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "دروسي الأخيرة",
                TextColor = titleColor,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(recentLessonsTitle, 0);
            contentGrid.Children.Add(recentLessonsTitle);

            var recentLessons = new CollectionView
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.Accent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(recentLessons, 1);
            recentLessons.SetBinding(ItemsView.ItemsSourceProperty, new Binding("RecentLessonsList", BindingMode.OneWay));

            var recentLessonTemplate = new DataTemplate();
            ((IDataTemplate)recentLessonTemplate).LoadTemplate = new DataTemplateLoader
            {
                parentValues = new object[] { recentLessonTemplate, recentLessons, contentGrid, ParentLayout, rootGrid, this },
                root = this
            }.LoadDataTemplate;
            recentLessons.ItemTemplate = recentLessonTemplate;

            recentLessons.EmptyView = new Label
            {
                Margin = new Thickness(0),
                FontFamily = ttfFont,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "لم تقم بأي نشاط مؤخراً",
                TextColor = titleColor,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            recentLessons.Footer = new BoxView { HeightRequest = 0, WidthRequest = 0 };
            recentLessons.Header = new BoxView { HeightRequest = 0, WidthRequest = 0 };
            contentGrid.Children.Add(recentLessons);

            var subjectsLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(subjectsLayout, 2);

            var subjectsHeader = new StackLayout
            {
                Margin = new Thickness(0, 0, 10, 5),
                Padding = new Thickness(3),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var subjectsTitle = new Label
            {
                Margin = new Thickness(0),
                FontAttributes = FontAttributes.Bold,
                FontFamily = ttfFont,
                FontSize = titlesFont,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "موادي الدراسية",
                TextColor = titleColor,
                VerticalTextAlignment = TextAlignment.Center
            };
            subjectsHeader.Children.Add(subjectsTitle);
            // The term switch (TermsViewModel.Selection "one" or "two") and the way to choose subjects.
            var termsLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 5 };
            RadioButtonGroup.SetGroupName(termsLayout, "StudentHomeTerms");
            termsLayout.SetBinding(RadioButtonGroup.SelectedValueProperty, new Binding("Terms.Selection", BindingMode.TwoWay));
            termsLayout.Children.Add(new RadioButton { Content = "ترم اول", Value = "one", FontFamily = ttfFont, TextColor = titleColor });
            termsLayout.Children.Add(new RadioButton { Content = "ترم تاني", Value = "two", FontFamily = ttfFont, TextColor = titleColor });
            subjectsHeader.Children.Add(termsLayout);
            var addSubjectsButton = new Button { Style = loginButton, Text = "إضافة مادة", HorizontalOptions = LayoutOptions.End };
            addSubjectsButton.SetBinding(Button.CommandProperty, new Binding("AddSubjectCommand"));
            subjectsHeader.Children.Add(addSubjectsButton);
            subjectsLayout.Children.Add(subjectsHeader);

            flexContainer.Margin = new Thickness(8, 0, 8, 0);
            flexContainer.AlignContent = FlexAlignContent.Start;
            flexContainer.AlignItems = FlexAlignItems.Start;
            flexContainer.BackgroundColor = Color.WhiteSmoke;
            flexContainer.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Subjects"));
            flexContainer.Direction = FlexDirection.RowReverse;
            flexContainer.HorizontalOptions = LayoutOptions.FillAndExpand;
            flexContainer.JustifyContent = FlexJustify.Start;
            flexContainer.Wrap = FlexWrap.Wrap;

            var subjectTemplate = new DataTemplate();
            ((IDataTemplate)subjectTemplate).LoadTemplate = LoadDataTemplate;
            BindableLayout.SetItemTemplate(flexContainer, subjectTemplate);
            subjectsLayout.Children.Add(flexContainer);
            contentGrid.Children.Add(subjectsLayout);

            var giftLayout = new StackLayout
            {
                Padding = new Thickness(0)
            };
            Grid.SetRow(giftLayout, 3);

            var giftTitle = new Label
            {
                Margin = new Thickness(0, 0, 10, 0),
                FontFamily = ttfFont,
                FontSize = titlesFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "هدية جديدة",
                TextColor = titleColor,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            giftLayout.Children.Add(giftTitle);

            var giftImage = new CachedImage
            {
                Margin = new Thickness(0, 0, 10, 0),
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Source = "prizes.png",
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            var giftTap = new TapGestureRecognizer();
            giftTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PrizeCommand"));
            giftImage.GestureRecognizers.Add(giftTap);
            giftLayout.Children.Add(giftImage);
            contentGrid.Children.Add(giftLayout);

            ParentLayout.Content = contentGrid;
            rootGrid.Children.Add(ParentLayout);

            // Content when the student has no subjects
            var emptyGrid = new Grid
            {
                Padding = new Thickness(10),
                BackgroundColor = Color.FromHex("#F2F2F2"),
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 15,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(emptyGrid, 1);
            emptyGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmpty", BindingMode.OneWay));
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.3, GridUnitType.Star) });
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var addSubjectLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            Grid.SetRow(addSubjectLayout, 0);

            var addSubjectButton = new ImageButton
            {
                Aspect = Aspect.AspectFit,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                Source = "add.png"
            };
            addSubjectButton.SetBinding(ImageButton.CommandProperty, new Binding("AddSubjectCommand"));
            addSubjectLayout.Children.Add(addSubjectButton);

            var addSubjectLabel = new Label
            {
                Margin = new Thickness(0),
                FontAttributes = FontAttributes.Bold,
                FontFamily = ttfFont,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                Text = "إضافة مادة",
                TextColor = titleColor,
                VerticalTextAlignment = TextAlignment.Center
            };
            addSubjectLayout.Children.Add(addSubjectLabel);
            emptyGrid.Children.Add(addSubjectLayout);

            var addSubjectHint = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontFamily = ttfFont,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "اضغط علي زر اضافة مواد لاختيار المواد الخاصة بك",
                TextColor = titleColor,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(addSubjectHint, 2);
            emptyGrid.Children.Add(addSubjectHint);

            rootGrid.Children.Add(emptyGrid);

            Content = rootGrid;
        }
    }
}
