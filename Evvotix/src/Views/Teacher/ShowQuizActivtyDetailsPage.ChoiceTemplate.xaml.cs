/*
 * Builds, in code, the item template for the quiz choice list. Each choice becomes a horizontal
 * row with a status glyph, a text label and an SVG image. Bindings without a source read the
 * choice item. Bindings sourced from the page read the page's BindingContext, so question type,
 * validation state and flow direction are shared by every row. Triggers pick which glyph, colour,
 * text or image a row shows, and taps are routed to a command on the list's context.
 * FindStaticResource supplies the font size and image converter while each row is built.
 */
using Evvotix.ViewModels.Teacher;
using System.Reactive.Disposables;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Work;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShowQuizActivtyDetailsPage : ContentPage
    {
        private DataTemplate CreateChoiceItemTemplate()
        {
            // The factory runs once per realized row, so every row gets its own views, triggers
            // and resource lookups.
            return new DataTemplate(() =>
            {
                var item = new StackLayout
                {
                    Margin = new Thickness(0, 5, 0, 5),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Center,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                // The recognizer's BindingContext is bound to choiceList's context rather than
                // inheriting the row's choice item. This lets SelectChoiceItemCommand resolve on
                // the list's context, while the parameter still carries the tapped choice through
                // the row's BindingContext.
                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: choiceList));
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectChoiceItemCommand"));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BindingContext", source: item));
                item.GestureRecognizers.Add(tapGesture);

                // The default glyph in black applies whenever neither trigger below matches, for
                // example before validation starts.
                var statusLabel = new Label
                {
                    FontFamily = "version2",
                    FontSize = 24,
                    HorizontalOptions = LayoutOptions.Center,
                    IsEnabled = false,
                    Text = "\uEA56",
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center
                };

                // Fires only when the page's ValidatingMood and the choice's IsCorrectAnswer are
                // both true. The choice is then drawn green and enlarged to 1.2.
                var correctTrigger = new MultiTrigger(typeof(Label));
                correctTrigger.Conditions.Add(new BindingCondition
                {
                    Binding = new Binding("BindingContext.ValidatingMood", source: this),
                    Value = "True"
                });
                correctTrigger.Conditions.Add(new BindingCondition
                {
                    Binding = new Binding("IsCorrectAnswer"),
                    Value = "True"
                });
                correctTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uE90F" });
                correctTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Green });
                correctTrigger.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1.2 });
                statusLabel.Triggers.Add(correctTrigger);

                // All four conditions must hold: the current question is answered, validation is
                // on, this choice is not correct and IsQuestionAnswered is true. Because
                // IsCorrectAnswer must be false here but true for correctTrigger, the two triggers
                // never match together.
                var wrongTrigger = new MultiTrigger(typeof(Label));
                wrongTrigger.Conditions.Add(new BindingCondition
                {
                    Binding = new Binding("BindingContext.CurrentQuestion.IsAnswered", source: this),
                    Value = "True"
                });
                wrongTrigger.Conditions.Add(new BindingCondition
                {
                    Binding = new Binding("BindingContext.ValidatingMood", source: this),
                    Value = "True"
                });
                wrongTrigger.Conditions.Add(new BindingCondition
                {
                    Binding = new Binding("IsCorrectAnswer"),
                    Value = "False"
                });
                wrongTrigger.Conditions.Add(new BindingCondition
                {
                    Binding = new Binding("IsQuestionAnswered"),
                    Value = "True"
                });
                wrongTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA0D" });
                wrongTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Red });
                // Scale is set back to 1 so a row shown as wrong is not left enlarged.
                wrongTrigger.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1d });
                statusLabel.Triggers.Add(wrongTrigger);

                item.Children.Add(statusLabel);

                // FontSize takes the OnIdiom resource converted to double, which yields the value
                // for the current device idiom.
                var choiceLabel = new Label
                {
                    Margin = new Thickness(0, 0, 10, 0),
                    FontSize = (OnIdiom<double>)FindStaticResource("labelSizeLessonName"),
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Start
                };

                // Text is bound only through this trigger, so for any QuestionType other than 1
                // the label stays empty.
                var textChoiceTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("BindingContext.CurrentQuestion.QuestionType", source: this),
                    Value = "1"
                };
                textChoiceTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = new Binding("ChoiceContent") });
                textChoiceTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
                choiceLabel.Triggers.Add(textChoiceTrigger);

                // With LeftToRight flow the 10-unit gap moves from the right margin to the left
                // one. With any other value the initial right margin stays.
                var flowDirectionTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("BindingContext.CurrentLOItem.LOFlowDirection", source: this),
                    Value = "LeftToRight"
                };
                flowDirectionTrigger.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10, 0, 0, 0) });
                choiceLabel.Triggers.Add(flowDirectionTrigger);

                item.Children.Add(choiceLabel);

                var choiceImage = new SvgCachedImage
                {
                    Margin = new Thickness(5),
                    BackgroundColor = Color.Green,
                    HeightRequest = 40,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                // The image gets a source only when QuestionType is 2. ChoiceContent is then
                // passed through the ImageConverter resource, fitted without cropping, loaded at
                // highest priority and retried up to 3 times.
                var imageChoiceTrigger = new DataTrigger(typeof(SvgCachedImage))
                {
                    Binding = new Binding("BindingContext.CurrentQuestion.QuestionType", source: this),
                    Value = "2"
                };
                imageChoiceTrigger.Setters.Add(new Setter
                {
                    Property = CachedImage.SourceProperty,
                    Value = new Binding("ChoiceContent", converter: (IValueConverter)FindStaticResource("ImageConverter"))
                });
                imageChoiceTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
                imageChoiceTrigger.Setters.Add(new Setter { Property = CachedImage.AspectProperty, Value = Aspect.AspectFit });
                imageChoiceTrigger.Setters.Add(new Setter { Property = CachedImage.LoadingPriorityProperty, Value = LoadingPriority.Highest });
                imageChoiceTrigger.Setters.Add(new Setter { Property = CachedImage.RetryCountProperty, Value = 3 });
                choiceImage.Triggers.Add(imageChoiceTrigger);

                item.Children.Add(choiceImage);

                return item;
            });
        }

        /// <summary>
        /// Page-level resources win over application resources with the same key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // If the page has no match, the key is read from the application dictionary, whose
            // indexer throws when the key is absent.
            return Application.Current.Resources[key];
        }
	}
}
