/*
 * Builds the student home page: after the XAML loads, the constructor assigns item templates to a
 * recent-lesson list and a bindable flex layout, while a private method builds a skeleton
 * placeholder of two grey bars in a padded grid.
 */
using Evvotix.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentHomePage : ContentPage
    {
        public StudentHomePage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates recentLessonList from the XAML.
            recentLessonList.ItemTemplate = CreateRecentLessonTemplate();
            // The subject template receives the flex container and this page through parentValues,
            // and its LoadDataTemplate creates each item's view.
            BindableLayout.SetItemTemplate(flexContainer2, new DataTemplate(new SubjectItemTemplate { parentValues = new object[] { flexContainer2, this } }.LoadDataTemplate));
        }

        private object LoadDataTemplate()
        {
            var firstLine = new SkeletonView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("B2BEC3"),
                CornerRadius = new CornerRadiusTypeConverter().ConvertFromInvariantString("4") as CornerRadius? ?? new CornerRadius(),
                HeightRequest = 14
            };
            Grid.SetColumnSpan(firstLine, 5);

            var secondLine = new SkeletonView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("B2BEC3"),
                CornerRadius = new CornerRadiusTypeConverter().ConvertFromInvariantString("4") as CornerRadius? ?? new CornerRadius(),
                HeightRequest = 14
            };
            Grid.SetColumnSpan(secondLine, 4);
            // Row 1 puts the narrower second bar under the first, 10 units apart.
            Grid.SetRow(secondLine, 1);

            var layout = new Grid
            {
                RowSpacing = 10,
                Padding = new Thickness(25),
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    firstLine,
                    secondLine
                }
            };
            return layout;
        }
    }
}
