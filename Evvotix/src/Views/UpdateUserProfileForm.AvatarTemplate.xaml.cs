/*
 * Builds the visual tree for one avatar item in code: a root StackLayout holding a one-row grid,
 * with a rounded gray frame showing an image bound to "img" and, in the same cell, an icon label
 * whose visibility follows the bound "Selected" value. The root carries a CommonStates visual
 * state group so that a "Selected" state paints it white. Sizes, margins and corner radii are
 * chosen per device idiom through ForIdiom. Every call to LoadDataTemplate returns a fresh tree,
 * and its bindings resolve against whatever binding context the host later assigns.
 */
namespace Evvotix.Views
{
    public partial class UpdateUserProfileForm : Xamarin.Forms.ContentPage
    {
        private sealed partial class af
        {
            internal object LoadDataTemplate()
            {
                var container = new Xamarin.Forms.StackLayout
                {
                    Margin = new Xamarin.Forms.Thickness(0),
                    VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand
                };

                // "Normal" has no setters, so leaving "Selected" returns the background to its
                // default; the white background only appears when something moves this root
                // element into the "Selected" state.
                var commonStates = new Xamarin.Forms.VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(new Xamarin.Forms.VisualState { Name = "Normal" });
                var selectedState = new Xamarin.Forms.VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Xamarin.Forms.Setter
                {
                    Property = Xamarin.Forms.VisualElement.BackgroundColorProperty,
                    Value = Xamarin.Forms.Color.White
                });
                commonStates.States.Add(selectedState);
                Xamarin.Forms.VisualStateManager.GetVisualStateGroups(container).Add(commonStates);

                // The single star row puts the frame and the icon label in the same cell, so the
                // label overlays the image instead of stacking below it.
                var grid = new Xamarin.Forms.Grid
                {
                    Margin = new Xamarin.Forms.Thickness(2),
                    RowDefinitions = new Xamarin.Forms.RowDefinitionCollection
                    {
                        new Xamarin.Forms.RowDefinition { Height = Xamarin.Forms.GridLength.Star }
                    }
                };

                // The corner radius is half the requested size (45 of 90, 60 of 120), which makes
                // the frame a circle on every idiom.
                var imageFrame = new Xamarin.Forms.PancakeView.PancakeView
                {
                    Margin = ForIdiom(new Xamarin.Forms.Thickness(0), new Xamarin.Forms.Thickness(15, 0), new Xamarin.Forms.Thickness(0)),
                    BackgroundColor = Xamarin.Forms.Color.Gray,
                    CornerRadius = ForIdiom(new Xamarin.Forms.CornerRadius(45), new Xamarin.Forms.CornerRadius(60), new Xamarin.Forms.CornerRadius(45)),
                    HeightRequest = ForIdiom(90d, 120d, 90d),
                    VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                    WidthRequest = ForIdiom(90d, 120d, 90d)
                };
                Xamarin.Forms.Grid.SetRow(imageFrame, 0);

                var image = new Xamarin.Forms.Image
                {
                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Center
                };
                // The path "img" is looked up on the item's binding context, and the centered
                // image is clipped by the frame's rounded shape.
                image.SetBinding(Xamarin.Forms.Image.SourceProperty, new Xamarin.Forms.Binding("img"));
                imageFrame.Content = image;
                grid.Children.Add(imageFrame);

                // The label starts hidden and is shown only by the trigger below; the right margin
                // (5 on phones, 35 on tablets) shifts the glyph within the cell, while other
                // idioms get a uniform 90.
                var selectedMark = new Xamarin.Forms.Label
                {
                    Margin = ForIdiom(new Xamarin.Forms.Thickness(0, 0, 5, 0), new Xamarin.Forms.Thickness(0, 0, 35, 0), new Xamarin.Forms.Thickness(90)),
                    FontFamily = "FontAwesomeSolid",
                    FontSize = 20,
                    IsVisible = false,
                    Text = "\uF058"
                };
                Xamarin.Forms.Grid.SetRow(selectedMark, 0);

                var shownTrigger = new Xamarin.Forms.DataTrigger(typeof(Xamarin.Forms.Label))
                {
                    Binding = new Xamarin.Forms.Binding("Selected"),
                    Value = "True"
                };
                shownTrigger.Setters.Add(new Xamarin.Forms.Setter
                {
                    Property = Xamarin.Forms.VisualElement.IsVisibleProperty,
                    Value = true
                });
                selectedMark.Triggers.Add(shownTrigger);

                // Together the two triggers set visibility for both "True" and "False"; any other
                // bound value leaves the label at its initial hidden state.
                var hiddenTrigger = new Xamarin.Forms.DataTrigger(typeof(Xamarin.Forms.Label))
                {
                    Binding = new Xamarin.Forms.Binding("Selected"),
                    Value = "False"
                };
                hiddenTrigger.Setters.Add(new Xamarin.Forms.Setter
                {
                    Property = Xamarin.Forms.VisualElement.IsVisibleProperty,
                    Value = false
                });
                selectedMark.Triggers.Add(hiddenTrigger);

                // The label is added after the frame, so it draws on top of the image.
                grid.Children.Add(selectedMark);
                container.Children.Add(grid);
                return container;
            }

            /// <summary>
            /// Reads Device.Idiom each time it is called, so the value reflects the current device
            /// when the template loads; for example, ForIdiom(90d, 120d, 90d) gives 120 on a
            /// tablet, and desktop, TV, watch or unknown idioms fall to the default branch and get
            /// the third value.
            /// </summary>
            private static T ForIdiom<T>(T phone, T tablet, T other)
            {
                switch (Xamarin.Forms.Device.Idiom)
                {
                    case Xamarin.Forms.TargetIdiom.Phone:
                        return phone;
                    case Xamarin.Forms.TargetIdiom.Tablet:
                        return tablet;
                    default:
                        return other;
                }
            }
        }
    }
}
