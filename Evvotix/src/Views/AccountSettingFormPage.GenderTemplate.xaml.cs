/*
 * Builds a gender choice in code: a horizontal StackLayout holding one ImageButton whose image
 * comes from the item's ImageSource and whose scale follows its Selected value through two data
 * triggers. The command is read from the element named "accountSetting", so that element's binding
 * context must expose SelectGenderCommand.
 */
using Xamarin.Forms;

namespace Evvotix.Views
{
    public partial class AccountSettingFormPage : ContentPage
    {
        private object LoadGenderItemTemplate()
        {
            var item = new StackLayout
            {
                Margin = new Thickness(5.0),
                Padding = new Thickness(0.0),
                Orientation = StackOrientation.Horizontal,
                Spacing = 5.0
            };
            if (item.StyleId == null)
            {
                item.StyleId = "Item";
            }

            var imageButton = new ImageButton
            {
                Aspect = Aspect.AspectFit,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            imageButton.SetBinding(ImageButton.CommandProperty,
                new Binding("BindingContext.SelectGenderCommand", source: this.FindByName<Element>("accountSetting")));
            // The "." path passes the whole bound gender item to the command as its parameter.
            imageButton.SetBinding(ImageButton.CommandParameterProperty, new Binding("."));

            // The button is square in both cases: 120 by 120 on tablets and 90 by 90 elsewhere.
            imageButton.HeightRequest = Device.Idiom == TargetIdiom.Tablet ? 120.0 : 90.0;
            imageButton.SetBinding(ImageButton.SourceProperty, new Binding("ImageSource"));
            imageButton.WidthRequest = Device.Idiom == TargetIdiom.Tablet ? 120.0 : 90.0;

            // A selected item grows to 1.1 scale around an anchor just left of and above centre
            // (0.48, 0.48).
            var selectedTrigger = new DataTrigger(typeof(ImageButton))
            {
                Binding = new Binding("Selected"),
                Value = "True"
            };
            selectedTrigger.Setters.Add(new Setter { Property = VisualElement.AnchorXProperty, Value = 0.48 });
            selectedTrigger.Setters.Add(new Setter { Property = VisualElement.AnchorYProperty, Value = 0.48 });
            selectedTrigger.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1.1 });
            imageButton.Triggers.Add(selectedTrigger);

            // An unselected item shrinks to 0.8 scale, so the chosen one stands out.
            var unselectedTrigger = new DataTrigger(typeof(ImageButton))
            {
                Binding = new Binding("Selected"),
                Value = "False"
            };
            unselectedTrigger.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 0.8 });
            imageButton.Triggers.Add(unselectedTrigger);

            item.Children.Add(imageButton);
            return item;
        }
    }
}
