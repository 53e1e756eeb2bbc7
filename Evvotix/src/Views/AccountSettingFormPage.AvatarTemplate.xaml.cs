/*
 * Builds, in code, the visual tree for one avatar cell: a root stack holding a grid, where a
 * rounded image frame and a hidden check-mark label share the same single row. The image binds to
 * the item's "img" value, while two data triggers on "Selected" either show the check mark in
 * black or hide it. A "Selected" visual state on the root sets a dynamic background color. ByIdiom
 * picks margins and sizes for phone, tablet or any other idiom.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    public partial class AccountSettingFormPage : ContentPage
    {
        private sealed class AvatarItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var root = new StackLayout
                {
                    Margin = new Thickness(0),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                // The root's background changes only while the cell is in the "Selected" state of
                // this group. "Normal" has no setters, so moving back to it removes that
                // background again.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(new VisualState { Name = "Normal" });
                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = new DynamicResource("LightNavigationBarColor")
                });
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(root).Add(commonStates);

                var grid = new Grid { Margin = new Thickness(2) };
                // A single star row fills the grid, so the frame and the label both sit in row 0,
                // and the label, added later, draws over the frame.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                // On phone and on the default idiom, width and height are twice the corner radius
                // (70 and 35, 90 and 45), so the frame is drawn as a circle.
                var frame = new PancakeView
                {
                    Margin = ByIdiom(new Thickness(0), new Thickness(0), new Thickness(15, 0)),
                    BackgroundColor = Color.Gray,
                    CornerRadius = new CornerRadius(ByIdiom(45d, 35d, 60d)),
                    HeightRequest = ByIdiom(90d, 70d, 80d),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = ByIdiom(90d, 70d, 80d)
                };
                Grid.SetRow(frame, 0);

                var image = new Image { HorizontalOptions = LayoutOptions.Center };
                image.SetBinding(Image.SourceProperty, "img");
                frame.Content = image;
                grid.Children.Add(frame);

                // The label starts hidden, so the mark stays off until a trigger below matches the
                // item's "Selected" value.
                var checkMark = new Label
                {
                    Margin = ByIdiom(new Thickness(90), new Thickness(0, 0, 5, 0), new Thickness(0, 0, 15, 0)),
                    FontFamily = "version2",
                    FontSize = 20,
                    IsVisible = false,
                    Text = "\uE90F"
                };
                Grid.SetRow(checkMark, 0);

                // "True" shows the mark and turns it black, and the second trigger's "False" hides
                // it again.
                var selectedTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("Selected"),
                    Value = "True"
                };
                selectedTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
                selectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
                checkMark.Triggers.Add(selectedTrigger);

                var notSelectedTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("Selected"),
                    Value = "False"
                };
                notSelectedTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
                checkMark.Triggers.Add(notSelectedTrigger);

                grid.Children.Add(checkMark);
                root.Children.Add(grid);
                return root;
            }

            /// <summary>
            /// Returns phone for Phone, tablet for Tablet and defaultValue for every other idiom;
            /// for example, ByIdiom(90d, 70d, 80d) yields 70 on a phone.
            /// </summary>
            private static T ByIdiom<T>(T defaultValue, T phone, T tablet)
            {
                switch (Device.Idiom)
                {
                    case TargetIdiom.Phone:
                        return phone;
                    case TargetIdiom.Tablet:
                        return tablet;
                    default:
                        return defaultValue;
                }
            }
        }
    }
}
