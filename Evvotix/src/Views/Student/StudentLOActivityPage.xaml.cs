/*
 * Builds the item template for a filter list. Each item is a two-row grid with a thumbnail bound
 * to "Thum" above a label bound to "TypeLabel". Data triggers on "Selecetd" shrink and fade the
 * thumbnail when it is unselected. A "Selected" visual state turns the grid's background white.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Evvotix.Views.Student
{
    public partial class StudentLOActivityPage : ContentPage
    {
        /// <summary>
        /// The factory lambda runs once per item, so every item gets its own grid, triggers and
        /// state group.
        /// </summary>
        DataTemplate CreateFilterItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Margin = new Thickness(5d),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The star row gives the image whatever height the auto-sized label row leaves
                // over.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // The background turns white only while the grid is in the "Selected" state of the
                // "CommonStates" group.
                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(grid).Add(commonStates);

                // CacheType.None means FFImageLoading keeps no cached copy of these thumbnails.
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    CacheType = CacheType.None,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 60d
                };
                Grid.SetRow(image, 0);
                image.SetBinding(CachedImage.SourceProperty, "Thum");

                // When "Selecetd" matches "True", the image shows at full scale and full opacity.
                var selectedTrigger = new DataTrigger(typeof(CachedImage))
                {
                    Binding = new Binding("Selecetd"),
                    Value = "True"
                };
                selectedTrigger.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1d });
                selectedTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });
                image.Triggers.Add(selectedTrigger);

                // When "Selecetd" matches "False", a 60-wide image draws about 48 wide at 0.7
                // opacity. If the value matches neither trigger, the image keeps its defaults.
                var unselectedTrigger = new DataTrigger(typeof(CachedImage))
                {
                    Binding = new Binding("Selecetd"),
                    Value = "False"
                };
                unselectedTrigger.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 0.8 });
                unselectedTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.7 });
                image.Triggers.Add(unselectedTrigger);

                grid.Children.Add(image);

                var typeLabel = new Label
                {
                    Margin = new Thickness(0d, 0d, 0d, 0d),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetRow(typeLabel, 1);
                // Because the style is a dynamic resource, the label picks up changes to
                // "filterTypeStyle" at runtime.
                typeLabel.SetDynamicResource(VisualElement.StyleProperty, "filterTypeStyle");
                typeLabel.SetBinding(Label.TextProperty, "TypeLabel");

                grid.Children.Add(typeLabel);
                return grid;
            });
        }
    }
}
