namespace Evvotix.Views.Report;

using Xamarin.Forms;

/// <summary>
/// The named elements InitializeComponent sets, the fields its template loaders are given, and
/// the loader of the unit list (cm): one card per unit of the chosen subject, with its lessons and
/// their progress.
/// </summary>
public partial class StudentClassAnalyticsPage : ContentPage
{
    private StudentClassAnalyticsPage studentAnalytics;
    private CollectionView MyCollectionView;

    private sealed partial class cl
    {
        internal object[] parentValues;
        internal StudentClassAnalyticsPage root;
    }

    private sealed class cm
    {
        internal object[] parentValues;
        internal StudentClassAnalyticsPage root;

        /// <summary>
        /// A unit (Models.Unit): its name and title, then a row per lesson of ListLesson with the
        /// lesson's name and its progress as a percentage.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var unitName = new Label { Style = (Style)FindResource("UnitStyle") };
            unitName.SetBinding(Label.TextProperty, "DisplayName");

            var unitTitle = new Label { Style = (Style)FindResource("LessonStyle") };
            unitTitle.SetBinding(Label.TextProperty, "UnitTitle");

            var lessons = new StackLayout { Spacing = 4d };
            BindableLayout.SetItemTemplate(lessons, new DataTemplate(LoadLessonTemplate));
            lessons.SetBinding(BindableLayout.ItemsSourceProperty, "ListLesson");

            var card = new StackLayout
            {
                Margin = new Thickness(5d),
                Padding = new Thickness(10d),
                BackgroundColor = Color.White,
                FlowDirection = FlowDirection.RightToLeft,
                WidthRequest = 220d
            };
            card.Children.Add(unitName);
            card.Children.Add(unitTitle);
            card.Children.Add(lessons);
            return card;
        }

        private object LoadLessonTemplate()
        {
            var lessonName = new Label
            {
                Style = (Style)FindResource("LessonStyle"),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            lessonName.SetBinding(Label.TextProperty, "DisplayName");

            var progress = new Label
            {
                Style = (Style)FindResource("LessonStyle"),
                HorizontalOptions = LayoutOptions.End
            };
            progress.SetBinding(Label.TextProperty, new Binding("Progress", stringFormat: "{0:N0}%"));

            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            row.Children.Add(lessonName);
            row.Children.Add(progress);
            return row;
        }

        /// <summary>The page's resources first, then the application's; null when neither has the key.</summary>
        private object FindResource(string key)
        {
            if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                return applicationValue;
            return null;
        }
    }
}
