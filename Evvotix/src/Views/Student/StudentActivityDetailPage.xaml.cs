/*
 * Builds the student's activity detail page entirely in code, with no XAML. InitializeComponent
 * makes the page the source for the title bar's bindings, then lays out caption/value rows, a
 * horizontal list of classes and read-only start and end dates through the two helper methods, all
 * bound by path to the page's BindingContext. The quiz button starts with a default label. Three
 * MultiTriggers then give it its text, command or disabled state by testing the converted EndDate
 * and IsQuizAnswered against "True" and "False".
 */
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Evvotix.Controls.MainTitlebar;
using Evvotix.Converters;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentActivityDetailPage : ContentPage
    {
        /// <summary>
        /// Holds this page so bindings on the title bar can use it as their source and read
        /// BindingContext paths off the page itself.
        /// </summary>
        private StudentActivityDetailPage StudentActivityDetail;
        /// <summary>
        /// Filled in InitializeComponent, where its items come from ViewModel.ClassList and each
        /// one is drawn by LoadClassTemplate.
        /// </summary>
        private StackLayout classesList;

        /// <summary>
        /// Builds the page in code: the layout, the bindings and the quiz button's three trigger
        /// states. The resource keys must match what other lookups expect.
        /// </summary>
        private void InitializeComponent()
        {
            StudentActivityDetail = this;

            var rowHeight = new OnIdiom<GridLength> { Phone = GridLength.Auto, Tablet = GridLength.Auto };
            var quizEndComparisonConverter = new QuizEndComparisonConverter();
            Resources = new ResourceDictionary
            {
                { "RowHeight", rowHeight },
                { "BoolenConverter", new BoolenConverter() },
                { "QuizEndComparisonConverter", quizEndComparisonConverter }
            };
            NavigationPage.SetHasNavigationBar(this, false);

            var fontFamily = (string)Application.Current.Resources["TTFFont"];

            var pageGrid = new Grid
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var titleBar = new AppFrame();
            titleBar.SetBinding(AppFrame.TitleProperty, new Binding("BindingContext.ClassViewModel.ClassName", source: StudentActivityDetail));
            titleBar.SetBinding(AppFrame.AvatarUrlProperty, new Binding("BindingContext.ClassViewModel.AvatarImage", source: StudentActivityDetail));
            titleBar.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: StudentActivityDetail));
            titleBar.SetValue(AppFrame.ShowBackButtonProperty, true);
            titleBar.SetValue(AppFrame.ShowMainProfileProperty, true);
            titleBar.SetBinding(AppFrame.TitleSpanProperty, new Binding("BindingContext.CurrentUser.GradeName", source: StudentActivityDetail));
            pageGrid.Children.Add(titleBar, 0, 0);

            var detailGrid = new Grid
            {
                Margin = 0,
                Padding = new Thickness(10, 5, 10, 0),
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            for (int row = 0; row < 10; row++)
            {
                detailGrid.RowDefinitions.Add(new RowDefinition { Height = rowHeight });
            }

            detailGrid.Children.Add(CreateDetailRow(fontFamily, "العنوان", "QuizViewModel.ActivityName", new Thickness(0, 5), 0), 0, 1);
            detailGrid.Children.Add(CreateDetailRow(fontFamily, "تفاصيل", "QuizViewModel.Description", new Thickness(0, 5), 0), 0, 2);
            detailGrid.Children.Add(CreateDetailRow(fontFamily, "المادة", "QuizViewModel.SubjectName", new Thickness(0, 5), new Thickness(0, 5)), 0, 3);
            detailGrid.Children.Add(CreateDetailRow(fontFamily, "الدرس", "QuizViewModel.LessonName", 0, new Thickness(0, 5)), 0, 4);
            detailGrid.Children.Add(CreateDetailRow(fontFamily, "الفصل", "ClassViewModel.ClassName", 0, new Thickness(0, 5)), 0, 5);

            var classesGrid = new Grid { Margin = 0, Padding = 0 };
            classesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) });
            classesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
            classesList = new StackLayout
            {
                Margin = new Thickness(10, 0, 10, 0),
                Orientation = StackOrientation.Horizontal
            };
            classesList.SetBinding(BindableLayout.ItemsSourceProperty, "ViewModel.ClassList");
            BindableLayout.SetItemTemplate(classesList, new DataTemplate(LoadClassTemplate));
            classesGrid.Children.Add(classesList, 0, 0);
            Grid.SetColumnSpan(classesList, 3);
            detailGrid.Children.Add(new StackLayout { Margin = 0, Padding = 0, Spacing = 0, Children = { classesGrid } }, 0, 6);

            var datesGrid = new Grid { Margin = 0, Padding = 0 };
            datesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            datesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            datesGrid.Children.Add(CreateDateColumn(fontFamily, "بداية الاختبار", "QuizViewModel.StartDate"), 0, 0);
            datesGrid.Children.Add(CreateDateColumn(fontFamily, "نهاية الاختبار", "QuizViewModel.EndDate"), 1, 0);
            detailGrid.Children.Add(new StackLayout { Margin = 0, Padding = 0, Spacing = 0, Children = { datesGrid } }, 0, 7);

            var quizButton = new Button
            {
                Margin = new Thickness(0, 15, 0, 5),
                Padding = 0,
                BackgroundColor = Color.FromRgb(179, 227, 239),
                CornerRadius = 25,
                FontAttributes = FontAttributes.Bold,
                FontFamily = fontFamily,
                FontSize = 22,
                IsVisible = true,
                Text = "إنشاء الاختبار",
                TextColor = Color.FromRgb(77, 66, 109)
            };

            var startTrigger = new MultiTrigger(typeof(Button));
            startTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("QuizViewModel.EndDate", converter: quizEndComparisonConverter), Value = "True" });
            startTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("QuizViewModel.IsQuizAnswered"), Value = "False" });
            startTrigger.Setters.Add(new Setter { Property = Button.TextProperty, Value = "ابدأ الاختبار" });
            startTrigger.Setters.Add(new Setter { Property = Button.CommandProperty, Value = new Binding("StartQuizCommand") });
            quizButton.Triggers.Add(startTrigger);

            var answeredTrigger = new MultiTrigger(typeof(Button));
            answeredTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("QuizViewModel.EndDate", converter: quizEndComparisonConverter), Value = "True" });
            answeredTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("QuizViewModel.IsQuizAnswered"), Value = "True" });
            answeredTrigger.Setters.Add(new Setter { Property = Button.TextProperty, Value = "تم إجابة هذا الاختبار" });
            answeredTrigger.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
            quizButton.Triggers.Add(answeredTrigger);

            var closedTrigger = new MultiTrigger(typeof(Button));
            closedTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("QuizViewModel.EndDate", converter: quizEndComparisonConverter), Value = "False" });
            closedTrigger.Setters.Add(new Setter { Property = Button.TextProperty, Value = "تم غلق هذا الاختبار" });
            closedTrigger.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
            quizButton.Triggers.Add(closedTrigger);

            detailGrid.Children.Add(quizButton, 0, 10);

            var scrollView = new ScrollView { Content = new StackLayout { Children = { detailGrid } } };
            var contentStack = new StackLayout
            {
                Margin = new Thickness(0, 20, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { scrollView }
            };
            pageGrid.Children.Add(contentStack, 0, 1);

            Content = pageGrid;
        }

        /// <summary>
        /// Builds one caption/value row with the caption in a 1.5* column and the value in a 4*
        /// column, so the value gets 4/5.5 of the width.
        /// </summary>
        private StackLayout CreateDetailRow(string fontFamily, string caption, string valuePath, Thickness rowMargin, Thickness valueMargin)
        {
            var rowGrid = new Grid { Margin = 0, Padding = 0 };
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });

            // detailGrid is RightToLeft and these rows inherit that, so column 0, holding the
            // caption, appears on the right, and Start aligns the caption to the right edge.
            rowGrid.Children.Add(new Label
            {
                FontFamily = fontFamily,
                HorizontalOptions = LayoutOptions.Start,
                Text = caption,
                VerticalOptions = LayoutOptions.Center
            }, 0, 0);

            // The bound path is resolved against the page's BindingContext, so valuePath must be
            // relative to it, e.g. "QuizViewModel.ActivityName".
            var valueLabel = new Label { FontFamily = fontFamily };
            valueLabel.SetBinding(Label.TextProperty, valuePath);
            rowGrid.Children.Add(new Frame
            {
                Margin = valueMargin,
                Padding = 10,
                BackgroundColor = Color.FromRgb(228, 228, 228),
                CornerRadius = 5,
                HasShadow = false,
                Content = valueLabel
            }, 1, 0);

            // rowMargin spaces rows apart vertically, while valueMargin only offsets the grey
            // value frame.
            return new StackLayout { Margin = rowMargin, Padding = 0, Spacing = 0, Children = { rowGrid } };
        }

        /// <summary>
        /// Builds one date block: a caption beside a disabled date picker bound to datePath on the
        /// page's BindingContext, wrapped in a vertical stack that datesGrid places in one column.
        /// </summary>
        private StackLayout CreateDateColumn(string fontFamily, string caption, string datePath)
        {
            var captionLabel = new Label
            {
                FontFamily = fontFamily,
                Text = caption,
                VerticalTextAlignment = TextAlignment.Center
            };

            // Disabled so the dates are display-only; the student cannot change the quiz window
            // from here.
            var datePicker = new DatePicker
            {
                Format = "d/M/yyyy",
                IsEnabled = false,
                VerticalOptions = LayoutOptions.Center
            };
            // The picker shows the bound date as day/month/year without leading zeros, following
            // the "d/M/yyyy" format.
            datePicker.SetBinding(DatePicker.DateProperty, datePath);

            var dateLine = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children = { captionLabel, datePicker }
            };

            return new StackLayout { Orientation = StackOrientation.Vertical, Children = { dateLine } };
        }
    }

}
