/*
 * Builds the row template for a teacher list in code. Each row is a grid with a round avatar in
 * the first column and a white bordered card in the second, showing the teacher's name and
 * subject. Text is bound to each item's own properties. Tapping the row runs a command from the
 * list's binding context and passes the tapped item.
 */
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace Evvotix.Views.Parent
{
    public partial class ChildProfilePage : ContentPage
    {
        /// <summary>
        /// Looks in the page's own resources first, then falls back to the application dictionary.
        /// If neither has the key, the indexer throws, and the value is read again on every access.
        /// </summary>
        private Color BlackColor =>
            Resources.TryGetValue("blackColor", out var value)
                ? (Color)value
                : (Color)Application.Current.Resources["blackColor"];

        /// <summary>
        /// Each call creates a fresh control tree, so every row gets its own labels, image and
        /// gesture.
        /// </summary>
        private object LoadDataTemplate()
        {
            var tapGesture = new TapGestureRecognizer();
            // The binding source is teacherList, so the path resolves against the list's context
            // rather than the row item, which would not expose this command.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.TeacherNavigatingCommand", source: teacherList));
            // The "." path passes the row's item itself as the command argument.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

            var teacherNameLabel = new Label { FontSize = 14, TextColor = BlackColor };
            // These paths resolve against the item that the list sets as each row's
            // BindingContext.
            teacherNameLabel.SetBinding(Label.TextProperty, "TeacherName");

            var subjectNameLabel = new Label { FontSize = 11, TextColor = BlackColor };
            subjectNameLabel.SetBinding(Label.TextProperty, "SubjectName");

            var avatarImage = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            avatarImage.SetBinding(Image.SourceProperty, "AvatarImg");

            var card = new PancakeView
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.White,
                CornerRadius = 10,
                TranslationX = 25,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 130,
                Border = new Border
                {
                    Thickness = 1,
                    Color = Color.LightGray
                },
                Content = new StackLayout
                {
                    Margin = new Thickness(0, 5, 40, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Children =
                    {
                        teacherNameLabel,
                        subjectNameLabel
                    }
                }
            };
            // The avatar's StackLayout gets no column, so it stays in column 0. Both columns are
            // Auto and size to the 80-wide frame and the 130-wide card.
            Grid.SetColumn(card, 1);

            var grid = new Grid
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.Transparent,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    card,
                    new StackLayout
                    {
                        Padding = new Thickness(0),
                        Children =
                        {
                            new Frame
                            {
                                // CornerRadius is half of the 80 width and height, so with
                                // clipping the avatar is cut to a circle.
                                Padding = new Thickness(0),
                                BorderColor = Color.LightGray,
                                CornerRadius = 40,
                                HeightRequest = 80,
                                HorizontalOptions = LayoutOptions.Center,
                                IsClippedToBounds = true,
                                WidthRequest = 80,
                                Content = avatarImage
                            }
                        }
                    }
                }
            };
            // The tap is attached to the whole grid, so a touch on the avatar or the card fires
            // it.
            grid.GestureRecognizers.Add(tapGesture);

            return grid;
        }
    }
}
