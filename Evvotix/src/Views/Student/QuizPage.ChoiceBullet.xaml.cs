/*
 * Builds the item template for quiz answer choices. Each item is a horizontal stack holding one
 * icon-font bullet label whose look follows bound properties of the item. Triggers enlarge the
 * bullet when the item is selected. Once the choice is answered and validated, they color it green
 * for the correct choice or gray otherwise. Styles come from a lookup that tries page resources
 * before application resources.
 */
using Evvotix.ViewModels;
using Evvotix.ViewModels.Student;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    public partial class QuizPage : ContentPage
    {
        private DataTemplate CreateChoiceBulletTemplate()
        {
            // The factory runs once for each realized item, so every item gets its own label and
            // trigger instances rather than sharing them.
            return new DataTemplate(() =>
            {
                var bullet = new Label
                {
                    Padding = new Thickness(1),
                    FontFamily = "version2",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = FindStyle("bulletButton"),
                    Text = "\uEA56",
                    VerticalTextAlignment = TextAlignment.Center
                };

                // These bindings set no source, so they read from each item's BindingContext,
                // which the template's host supplies.
                var selectedTrigger = new MultiTrigger(typeof(Label));
                selectedTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsSelected"), Value = "True" });
                selectedTrigger.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 11d });
                bullet.Triggers.Add(selectedTrigger);

                // The correct and wrong triggers differ only in IsCorrectChoice, so at most one
                // applies at a time. Both also need IsAnswered and Validated, so until then the
                // bullet keeps its base color.
                var correctTrigger = new MultiTrigger(typeof(Label));
                correctTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsCorrectChoice"), Value = "True" });
                correctTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsAnswered"), Value = "True" });
                correctTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("Validated"), Value = "True" });
                correctTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA56" });
                correctTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Green });
                bullet.Triggers.Add(correctTrigger);

                var wrongTrigger = new MultiTrigger(typeof(Label));
                wrongTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsCorrectChoice"), Value = "False" });
                wrongTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsAnswered"), Value = "True" });
                wrongTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("Validated"), Value = "True" });
                wrongTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA56" });
                wrongTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Gray });
                bullet.Triggers.Add(wrongTrigger);

                var container = new StackLayout
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center
                };
                container.Children.Add(bullet);
                return container;
            });
        }

        /// <summary>
        /// For the same key, page resources win over application resources. A value under the key
        /// that is not a Style yields null through the as cast instead of throwing.
        /// </summary>
        private Style FindStyle(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as Style;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            return null;
        }
    }
}
