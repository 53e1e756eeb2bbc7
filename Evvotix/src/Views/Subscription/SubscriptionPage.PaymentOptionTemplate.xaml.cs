/*
 * Builds in code one row view for the payment option list: a horizontal stack holding a selection
 * icon and a bold statement label, both bound to the row's own binding context. Tapping the row
 * runs the list's SelectPaymentOptionCommand with the row's item as parameter. The icon colour
 * follows the item's IsSelected value through two data triggers. Style and font lookups go through
 * FindStaticResource, which checks the page's resources before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Subscription
{
    public partial class SubscriptionPage : ContentPage
    {
        private View CreatePaymentOptionItem()
        {
            var item = new StackLayout
            {
                StyleId = "Item",
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var tapGesture = new TapGestureRecognizer();
            // The gesture's binding context comes from paymentOptionList's BindingContext, so the
            // command binding on the next line resolves against the list's context rather than the
            // row's item.
            tapGesture.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: paymentOptionList));
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectPaymentOptionCommand"));
            // The parameter is the stack layout's BindingContext, which is the item this row
            // shows, so the command learns which option was tapped.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BindingContext", source: item));
            item.GestureRecognizers.Add(tapGesture);

            var selectionIcon = new Label
            {
                Margin = new Thickness(5),
                FontFamily = "version2",
                FontSize = 16,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindStaticResource("radioButton"),
                Text = "\uEA56"
            };
            selectionIcon.SetDynamicResource(Label.TextColorProperty, "infoColor");
            selectionIcon.VerticalOptions = LayoutOptions.Start;
            selectionIcon.VerticalTextAlignment = TextAlignment.Start;
            selectionIcon.WidthRequest = 25;

            // While IsSelected matches this value the icon keeps infoColor; the second trigger
            // below switches it to LightSecondaryColor for the other value.
            var selectedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsSelected"),
                Value = "True"
            };
            selectedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA56" });
            selectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("infoColor") });
            selectionIcon.Triggers.Add(selectedTrigger);

            var unselectedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsSelected"),
                Value = "False"
            };
            unselectedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA56" });
            unselectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("LightSecondaryColor") });
            selectionIcon.Triggers.Add(unselectedTrigger);

            item.Children.Add(selectionIcon);

            var statementLabel = new Label
            {
                Margin = new Thickness(0),
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)FindStaticResource("TTFFont"),
                FontSize = 16
            };
            // ProductStatement is read from the row's binding context, the same item passed as the
            // tap command's parameter.
            statementLabel.SetBinding(Label.TextProperty, new Binding("ProductStatement"));
            statementLabel.SetDynamicResource(Label.TextColorProperty, "LightSecondaryColor");
            statementLabel.VerticalOptions = LayoutOptions.Start;
            statementLabel.VerticalTextAlignment = TextAlignment.Start;

            item.Children.Add(statementLabel);

            return item;
        }

        private object FindStaticResource(string key)
        {
            // Page-level resources take precedence; if the page has no dictionary or lacks the
            // key, the application dictionary is used instead.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // The dictionary indexer throws if the key is absent here too.
            return Application.Current.Resources[key];
        }
    }
}
