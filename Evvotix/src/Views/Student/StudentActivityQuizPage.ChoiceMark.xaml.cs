/*
 * Builds, in code, a centered horizontal row holding one icon-font label that marks a quiz choice.
 * The label's look is driven by triggers bound to the choice item's IsSelected, IsCorrectChoice,
 * IsAnswered and Validated properties, so the binding context must expose those names. The mark
 * shrinks to size 11 when selected, and once an answered choice is validated it turns green or
 * gray depending on whether it is correct.
 */
using Xamarin.Forms;

namespace Evvotix.Views.Student {
    public partial class StudentActivityQuizPage : ContentPage {

        private View LoadChoiceMarkTemplate() {
            var layout = new StackLayout {
                Margin = new Thickness(0d, 0d, 0d, 0d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };

            var mark = new Label {
                Padding = new Thickness(1d),
                FontFamily = "version2",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };

            object style;
            // Looks up "bulletButton" in the page resources first and falls back to the
            // application resources; if neither has it, style stays null and the label gets no
            // style.
            if (!Resources.TryGetValue("bulletButton", out style))
                Application.Current.Resources.TryGetValue("bulletButton", out style);
            mark.Style = (Style)style;
            mark.Text = "\uea56";
            mark.VerticalTextAlignment = TextAlignment.Center;

            var selectedTrigger = new MultiTrigger(typeof(Label));
            // A MultiTrigger applies its setters only while every condition holds, and the values
            // revert as soon as any condition stops holding.
            selectedTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsSelected"), Value = "True" });
            selectedTrigger.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 11d });
            mark.Triggers.Add(selectedTrigger);

            var correctTrigger = new MultiTrigger(typeof(Label));
            // Green appears only after the choice is answered and validated and IsCorrectChoice is
            // true; before validation the mark keeps the color from its style.
            correctTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsCorrectChoice"), Value = "True" });
            correctTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsAnswered"), Value = "True" });
            correctTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("Validated"), Value = "True" });
            correctTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uea56" });
            correctTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Green });
            mark.Triggers.Add(correctTrigger);

            var wrongTrigger = new MultiTrigger(typeof(Label));
            // Uses the same three conditions with IsCorrectChoice false, so at most one of the two
            // color triggers can match a given item.
            wrongTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsCorrectChoice"), Value = "False" });
            wrongTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsAnswered"), Value = "True" });
            wrongTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("Validated"), Value = "True" });
            wrongTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uea56" });
            wrongTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Gray });
            mark.Triggers.Add(wrongTrigger);

            // The row wraps the single mark so its CenterAndExpand options center it within
            // whatever hosts the template.
            layout.Children.Add(mark);
            return layout;
        }
    }
}
