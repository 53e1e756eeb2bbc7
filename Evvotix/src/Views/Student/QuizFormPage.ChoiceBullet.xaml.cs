/*
 * Builds the answer-choice bullet for the quiz form in code: a centered horizontal StackLayout
 * holding one icon-font Label whose look is driven by three MultiTriggers bound to the inherited
 * BindingContext. The label's style comes from FindStaticStyle, which checks the page's own
 * Resources before the application-wide ones. The triggers read IsSelected, IsCorrectChoice and
 * Validated, so whatever object becomes the BindingContext must expose those properties for the
 * bullet to react.
 */
namespace Evvotix.Views.Student {
    using Xamarin.Forms;
    
    
    public partial class QuizFormPage : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// Each call returns a new, unshared view tree, so the result can be placed in a parent
        /// without detaching it from anywhere else.
        /// </summary>
        private global::Xamarin.Forms.View CreateChoiceBullet() {
            global::Xamarin.Forms.StackLayout HorizontalCnt = new global::Xamarin.Forms.StackLayout();
            HorizontalCnt.Margin = new global::Xamarin.Forms.Thickness(0, 0, 0, 0);
            HorizontalCnt.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            HorizontalCnt.Orientation = global::Xamarin.Forms.StackOrientation.Horizontal;
            HorizontalCnt.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;

            global::Xamarin.Forms.Label Lbl = new global::Xamarin.Forms.Label();
            Lbl.Margin = new global::Xamarin.Forms.Thickness(2);
            Lbl.Padding = new global::Xamarin.Forms.Thickness(0);
            Lbl.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
            Lbl.HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Center;
            // Resolved once here, not as a dynamic resource, so a later change to "bulletButton"
            // in a resource dictionary does not restyle bullets that were already created.
            Lbl.Style = FindStaticStyle("bulletButton");
            Lbl.Text = "\uea56";
            Lbl.VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Center;

            // Selected state: enlarges the glyph to 1.4 times its size. It changes only Scale, so
            // it can stack with the validation triggers below, which change Text and TextColor.
            global::Xamarin.Forms.MultiTrigger multiTrigger = new global::Xamarin.Forms.MultiTrigger(typeof(global::Xamarin.Forms.Label));
            global::Xamarin.Forms.BindingCondition bindingCondition = new global::Xamarin.Forms.BindingCondition();
            bindingCondition.Binding = new global::Xamarin.Forms.Binding("IsSelected");
            // The string is compared with the bound value, so a true boolean IsSelected is what
            // makes this condition hold.
            bindingCondition.Value = "True";
            global::Xamarin.Forms.Setter setter = new global::Xamarin.Forms.Setter();
            setter.Property = global::Xamarin.Forms.VisualElement.ScaleProperty;
            setter.Value = 1.4;
            multiTrigger.Conditions.Add(bindingCondition);
            multiTrigger.Setters.Add(setter);
            Lbl.Triggers.Add(multiTrigger);

            // Validated and correct: both conditions must hold together, so before validation the
            // bullet keeps its default glyph even for the right answer.
            global::Xamarin.Forms.MultiTrigger multiTrigger1 = new global::Xamarin.Forms.MultiTrigger(typeof(global::Xamarin.Forms.Label));
            global::Xamarin.Forms.BindingCondition bindingCondition1 = new global::Xamarin.Forms.BindingCondition();
            bindingCondition1.Binding = new global::Xamarin.Forms.Binding("IsCorrectChoice");
            bindingCondition1.Value = "True";
            global::Xamarin.Forms.BindingCondition bindingCondition2 = new global::Xamarin.Forms.BindingCondition();
            bindingCondition2.Binding = new global::Xamarin.Forms.Binding("Validated");
            bindingCondition2.Value = "True";
            global::Xamarin.Forms.Setter setter1 = new global::Xamarin.Forms.Setter();
            setter1.Property = global::Xamarin.Forms.Label.TextProperty;
            setter1.Value = "\ue916";
            global::Xamarin.Forms.Setter setter2 = new global::Xamarin.Forms.Setter();
            setter2.Property = global::Xamarin.Forms.Label.TextColorProperty;
            setter2.Value = global::Xamarin.Forms.Color.Green;
            multiTrigger1.Conditions.Add(bindingCondition1);
            multiTrigger1.Conditions.Add(bindingCondition2);
            multiTrigger1.Setters.Add(setter1);
            multiTrigger1.Setters.Add(setter2);
            Lbl.Triggers.Add(multiTrigger1);

            // Validated and not correct: the same glyph as the correct case but gray instead of
            // green. Because IsCorrectChoice cannot be both True and False, at most one of these
            // two triggers is active at a time.
            global::Xamarin.Forms.MultiTrigger multiTrigger2 = new global::Xamarin.Forms.MultiTrigger(typeof(global::Xamarin.Forms.Label));
            global::Xamarin.Forms.BindingCondition bindingCondition3 = new global::Xamarin.Forms.BindingCondition();
            bindingCondition3.Binding = new global::Xamarin.Forms.Binding("IsCorrectChoice");
            bindingCondition3.Value = "False";
            global::Xamarin.Forms.BindingCondition bindingCondition4 = new global::Xamarin.Forms.BindingCondition();
            bindingCondition4.Binding = new global::Xamarin.Forms.Binding("Validated");
            bindingCondition4.Value = "True";
            global::Xamarin.Forms.Setter setter3 = new global::Xamarin.Forms.Setter();
            setter3.Property = global::Xamarin.Forms.Label.TextProperty;
            setter3.Value = "\ue916";
            global::Xamarin.Forms.Setter setter4 = new global::Xamarin.Forms.Setter();
            setter4.Property = global::Xamarin.Forms.Label.TextColorProperty;
            setter4.Value = global::Xamarin.Forms.Color.Gray;
            multiTrigger2.Conditions.Add(bindingCondition3);
            multiTrigger2.Conditions.Add(bindingCondition4);
            multiTrigger2.Setters.Add(setter3);
            multiTrigger2.Setters.Add(setter4);
            Lbl.Triggers.Add(multiTrigger2);

            HorizontalCnt.Children.Add(Lbl);
            return HorizontalCnt;
        }

        /// <summary>
        /// Page Resources win over Application resources for the same key. If the key is in
        /// neither, the application dictionary's indexer throws, and a non-Style value makes the
        /// cast throw.
        /// </summary>
        private global::Xamarin.Forms.Style FindStaticStyle(string key) {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value)) {
                return (global::Xamarin.Forms.Style)value;
            }
            return (global::Xamarin.Forms.Style)global::Xamarin.Forms.Application.Current.Resources[key];
        }
    }
}
