/*
 * Builds a right-to-left report page entirely in code: a title bar row sits above a scrolling
 * stack of four collapsible sections. Each section has a white card header, and its content comes
 * from a template whose loader object is given the enclosing views. All headers share one
 * converter, so each icon shows its own expander's IsExpanded state. Two of the headers also show
 * a count bound to the page's view model.
 */
using Prism.Mvvm;
using Evvotix.Constant;
using Evvotix.Controls.MainTitlebar;
using Evvotix.Converters;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Evvotix.Views.Teacher
{
    public partial class TeacherActivityReportPage : ContentPage
    {
        public TeacherActivityReportPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var booleanConverter = new BooleanToTextIconConverter();
            Resources = new ResourceDictionary
            {
                { "BoolenConverter", booleanConverter },
                { "ImageConverter", new ImageStreamConverter() }
            };

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            ViewModelLocator.SetAutowireViewModel(this, true);
            BackgroundColor = new Color(0.9490196108818054, 0.9490196108818054, 0.9490196108818054, 1d);
            FlowDirection = FlowDirection.RightToLeft;

            acticityreport = this;

            var grid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var titleBar = new AppFrame();
            titleBar.SetValue(AppFrame.TitleProperty, "التقارير والمراجعات");
            Grid.SetRow(titleBar, 0);
            titleBar.SetValue(AppFrame.AvatarUrlProperty, "statisticschartCircle.png");
            titleBar.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            titleBar.SetValue(AppFrame.IsRoundAvatarProperty, true);
            titleBar.SetValue(AppFrame.ShowBackButtonProperty, true);
            titleBar.SetValue(AppFrame.ShowLogoutButtonProperty, false);
            titleBar.SetValue(AppFrame.ShowMainProfileProperty, true);
            grid.Children.Add(titleBar);

            var scrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(scrollView, 1);

            var contentStack = new StackLayout
            {
                Margin = new Thickness(15),
                BackgroundColor = Color.Transparent
            };

            subjectexpander = new Expander
            {
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            subjectexpander.Header = CreateExpanderHeader(subjectexpander, "عدد المواد الدراسية", "SubjectCount", booleanConverter);
            var subjectTemplate = new DataTemplate();
            ((IDataTemplate)subjectTemplate).LoadTemplate = new aq
            {
                parentValues = new object[] { subjectTemplate, subjectexpander, contentStack, scrollView, grid, this },
                root = this
            }.LoadDataTemplate;
            subjectexpander.ContentTemplate = subjectTemplate;
            contentStack.Children.Add(subjectexpander);

            classesexpander = new Expander
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            classesexpander.Header = CreateExpanderHeader(classesexpander, "عدد الفصول", "ClassCount", booleanConverter);
            var classesTemplate = new DataTemplate();
            ((IDataTemplate)classesTemplate).LoadTemplate = new at
            {
                parentValues = new object[] { classesTemplate, classesexpander, contentStack, scrollView, grid, this },
                root = this
            }.LoadDataTemplate;
            classesexpander.ContentTemplate = classesTemplate;
            contentStack.Children.Add(classesexpander);

            quizesexpander = new Expander
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            quizesexpander.Header = CreateExpanderHeader(quizesexpander, "الاختبارات", null, booleanConverter);
            var quizesTemplate = new DataTemplate();
            ((IDataTemplate)quizesTemplate).LoadTemplate = new aw
            {
                parentValues = new object[] { quizesTemplate, quizesexpander, contentStack, scrollView, grid, this },
                root = this
            }.LoadDataTemplate;
            quizesexpander.ContentTemplate = quizesTemplate;
            contentStack.Children.Add(quizesexpander);

            assignmentsexpander = new Expander
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            assignmentsexpander.Header = CreateExpanderHeader(assignmentsexpander, "الواجبات", null, booleanConverter);
            var assignmentsTemplate = new DataTemplate();
            ((IDataTemplate)assignmentsTemplate).LoadTemplate = new ax
            {
                parentValues = new object[] { assignmentsTemplate, assignmentsexpander, contentStack, scrollView, grid, this },
                root = this
            }.LoadDataTemplate;
            assignmentsexpander.ContentTemplate = assignmentsTemplate;
            contentStack.Children.Add(assignmentsexpander);

            scrollView.Content = contentStack;
            grid.Children.Add(scrollView);

            Content = grid;
        }

        /// <summary>
        /// Builds one section header card; when countPath is null, as for the last two sections,
        /// the card holds only the title and the expand icon.
        /// </summary>
        private static Frame CreateExpanderHeader(Expander expander, string title, string countPath, IValueConverter iconConverter)
        {
            // Both resource lookups cast directly, so a missing key or a wrong value type in the
            // application resources fails while the page is being constructed.
            var fontFamily = (string)Application.Current.Resources["TTFFont"];
            var headerColor = (Color)Application.Current.Resources["HeaderBackgroundColor"];

            var headerStack = new StackLayout
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            headerStack.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = fontFamily,
                FontSize = 22,
                HorizontalOptions = LayoutOptions.Center,
                Text = title,
                TextColor = headerColor
            });

            if (countPath != null)
            {
                var countLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = fontFamily,
                    FontSize = 22,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = headerColor
                };
                // This binding has no source, so it reads the given property from the inherited
                // binding context rather than from the expander.
                countLabel.SetBinding(Label.TextProperty, countPath);
                headerStack.Children.Add(countLabel);
            }

            // The label's BindingContext is the expander itself, so the IsExpanded binding below
            // follows that expander's state.
            var iconLabel = new Label
            {
                Margin = new Thickness(0),
                BindingContext = expander,
                FontFamily = "version2",
                FontSize = 35,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = headerColor,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            iconLabel.SetBinding(Label.TextProperty, new Binding("IsExpanded", converter: iconConverter));
            headerStack.Children.Add(iconLabel);

            return new Frame
            {
                Margin = new Thickness(10, 20, 10, 10),
                Padding = new Thickness(10),
                BackgroundColor = Color.White,
                CornerRadius = 10f,
                HasShadow = false,
                Content = headerStack
            };
        }
    }
}
