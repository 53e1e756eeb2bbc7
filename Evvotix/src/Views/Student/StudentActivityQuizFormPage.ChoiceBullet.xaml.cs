/*
 * Builds in code a small view that shows one centered glyph label whose look follows properties of
 * the item it is bound to. Triggers enlarge the font when the item is selected. Once the item is
 * validated, they swap the glyph and tint it green or gray depending on whether it is the correct
 * choice. The label's base style is looked up by key, first in the page's resources and then in
 * the application's, and the lookup throws when neither has it.
 */
using System;
using Xamarin.Forms;

namespace Evvotix.Views.Student
{
    public partial class StudentActivityQuizFormPage : ContentPage
    {
        /// <summary>
        /// Each call returns a new view tree, so every bound item gets its own label and trigger
        /// instances.
        /// </summary>
        private object LoadDataTemplate ()
        {
            StackLayout templateRoot = new StackLayout ();
            templateRoot.Margin = new Thickness (0D, 0D, 0D, 0D);
            templateRoot.HorizontalOptions = LayoutOptions.CenterAndExpand;
            templateRoot.Orientation = StackOrientation.Vertical;
            templateRoot.VerticalOptions = LayoutOptions.Center;

            Label label = new Label ();
            label.Padding = new Thickness (1D);
            label.HorizontalOptions = LayoutOptions.CenterAndExpand;
            label.HorizontalTextAlignment = TextAlignment.Center;
            // Throws at creation time if "bulletButton" is in neither resource dictionary.
            label.Style = FindStaticStyle ("bulletButton");
            label.Text = "\uEA56";
            label.VerticalTextAlignment = TextAlignment.Center;

            // The bindings have no source, so they resolve against the BindingContext the label
            // inherits from its bound item.
            MultiTrigger selectedTrigger = new MultiTrigger (typeof (Label));
            selectedTrigger.Conditions.Add (new BindingCondition
            {
                Binding = new Binding ("IsSelected"),
                Value = "True"
            });
            selectedTrigger.Setters.Add (new Setter
            {
                Property = Label.FontSizeProperty,
                Value = 12D
            });
            label.Triggers.Add (selectedTrigger);

            // Both this trigger and the next require Validated, so before validation neither
            // applies and the label keeps its base glyph and styled color.
            MultiTrigger correctTrigger = new MultiTrigger (typeof (Label));
            correctTrigger.Conditions.Add (new BindingCondition
            {
                Binding = new Binding ("IsCorrectChoice"),
                Value = "True"
            });
            correctTrigger.Conditions.Add (new BindingCondition
            {
                Binding = new Binding ("Validated"),
                Value = "True"
            });
            correctTrigger.Setters.Add (new Setter
            {
                Property = Label.TextProperty,
                Value = "\uE916"
            });
            correctTrigger.Setters.Add (new Setter
            {
                Property = Label.TextColorProperty,
                Value = Color.Green
            });
            label.Triggers.Add (correctTrigger);

            // Differs from the trigger above only in IsCorrectChoice, so at most one of them
            // applies. Both set the same glyph, and only the color tells them apart.
            MultiTrigger wrongTrigger = new MultiTrigger (typeof (Label));
            wrongTrigger.Conditions.Add (new BindingCondition
            {
                Binding = new Binding ("IsCorrectChoice"),
                Value = "False"
            });
            wrongTrigger.Conditions.Add (new BindingCondition
            {
                Binding = new Binding ("Validated"),
                Value = "True"
            });
            wrongTrigger.Setters.Add (new Setter
            {
                Property = Label.TextProperty,
                Value = "\uE916"
            });
            wrongTrigger.Setters.Add (new Setter
            {
                Property = Label.TextColorProperty,
                Value = Color.Gray
            });
            label.Triggers.Add (wrongTrigger);

            templateRoot.Children.Add (label);
            return templateRoot;
        }

        private Style FindStaticStyle (string key)
        {
            // Page resources are checked first, so a page-level style with the same key wins over
            // the application's.
            if (Resources != null && Resources.TryGetValue (key, out object value))
                return (Style)value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
                return (Style)value;
            throw new InvalidOperationException ($"StaticResource not found for key {key}");
        }
    }
}
