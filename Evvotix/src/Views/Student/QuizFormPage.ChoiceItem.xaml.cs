/*
 * Builds in code the visual template for one quiz answer choice: a two-column grid with a status
 * glyph on the left and either text or an image on the right. Triggers decide which glyph, colour
 * and content appear. They bind against two contexts: the choice's own binding context (IsChecked,
 * IsCorrectAnswer, ChoiceContent) and the page's view model (ValidatingMood, CurrentQuestion,
 * CurrentLOItem). Tapping the grid passes the choice to the list's SelectChoiceItemCommand. When
 * and CreateAnswerTrigger build those triggers, and FindStyle looks up a named style in page
 * resources, then application resources.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Work;
using Evvotix.ViewModels.Student;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    public partial class QuizFormPage : ContentPage
    {

        /// <summary>
        /// Each call returns a new grid, so it works as a per-item factory. Bindings with no
        /// explicit source resolve against the choice object that later becomes the grid's binding
        /// context.
        /// </summary>
        private Grid CreateChoiceItem ()
        {
            var item = new Grid
            {
                StyleId = "Item",
                Margin = new Thickness (0, 5, 0, 5),
                Padding = new Thickness (0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var tap = new TapGestureRecognizer ();
            // The recognizer takes the list's binding context, not the item's. The command is
            // therefore looked up on the list's view model, while the parameter below still
            // carries the tapped choice.
            tap.SetBinding (BindableObject.BindingContextProperty, new Binding ("BindingContext", source: choiceList));
            tap.SetBinding (TapGestureRecognizer.CommandProperty, new Binding ("SelectChoiceItemCommand"));
            tap.SetBinding (TapGestureRecognizer.CommandParameterProperty, new Binding ("BindingContext", source: item));
            item.GestureRecognizers.Add (tap);

            var markerLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn (markerLayout, 0);

            var markerLabel = new Label
            {
                FontFamily = "version2",
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                Text = "\uEA56",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center
            };

            // A checked choice swaps the default glyph for the selected one, but only outside
            // validation. With a null source, IsChecked resolves on the choice itself;
            // ValidatingMood resolves on the page's view model.
            var selectedTrigger = new MultiTrigger (typeof (Label));
            selectedTrigger.Conditions.Add (When ("IsChecked", null, "True"));
            selectedTrigger.Conditions.Add (When ("BindingContext.ValidatingMood", this, "False"));
            selectedTrigger.Setters.Add (new Setter { Property = Label.TextProperty, Value = "\uEA54" });
            markerLabel.Triggers.Add (selectedTrigger);

            // During validation every correct choice gets the green glyph at scale 1.2, checked or
            // not. The next two triggers add an IsChecked condition to the same conditions and set
            // the same values.
            markerLabel.Triggers.Add (CreateAnswerTrigger ("\uE90F", Color.Green, 1.2,
                When ("BindingContext.ValidatingMood", this, "True"),
                When ("IsCorrectAnswer", null, "True")));

            markerLabel.Triggers.Add (CreateAnswerTrigger ("\uE90F", Color.Green, 1.2,
                When ("IsChecked", null, "False"),
                When ("BindingContext.ValidatingMood", this, "True"),
                When ("IsCorrectAnswer", null, "True")));

            markerLabel.Triggers.Add (CreateAnswerTrigger ("\uE90F", Color.Green, 1.2,
                When ("IsChecked", null, "True"),
                When ("BindingContext.ValidatingMood", this, "True"),
                When ("IsCorrectAnswer", null, "True")));

            // During validation a checked choice that is not the correct answer shows the red
            // glyph at normal scale. An unchecked wrong choice keeps the default glyph.
            markerLabel.Triggers.Add (CreateAnswerTrigger ("\uEA0D", Color.Red, 1,
                When ("IsChecked", null, "True"),
                When ("BindingContext.ValidatingMood", this, "True"),
                When ("IsCorrectAnswer", null, "False")));

            markerLayout.Children.Add (markerLabel);
            item.Children.Add (markerLayout);

            var contentLayout = new StackLayout ();
            Grid.SetColumn (contentLayout, 1);

            var textLabel = new Label
            {
                Margin = new Thickness (20, 0, 10, 0),
                IsVisible = false
            };
            // On other platforms the label keeps its default line height.
            if (Device.RuntimePlatform == Device.Android)
                textLabel.LineHeight = 0.6;
            else if (Device.RuntimePlatform == Device.iOS)
                textLabel.LineHeight = 1;
            textLabel.Style = FindStyle ("labelChoiceText");
            textLabel.TextColor = Color.Black;
            textLabel.VerticalOptions = LayoutOptions.Center;

            // The text label stays hidden unless the current question's type matches "1". Only
            // then does it show ChoiceContent as its text, so image questions show no text.
            var textTrigger = new DataTrigger (typeof (Label))
            {
                Binding = new Binding ("BindingContext.CurrentQuestion.QuestionType", source: this),
                Value = "1"
            };
            textTrigger.Setters.Add (new Setter { Property = Label.TextProperty, Value = new Binding ("ChoiceContent") });
            textTrigger.Setters.Add (new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            textLabel.Triggers.Add (textTrigger);

            // For left-to-right content the margin becomes 10 on the left only. Any other
            // direction keeps the margin set above: 20 left, 10 right.
            var directionTrigger = new DataTrigger (typeof (Label))
            {
                Binding = new Binding ("BindingContext.CurrentLOItem.LOFlowDirection", source: this),
                Value = "LeftToRight"
            };
            directionTrigger.Setters.Add (new Setter { Property = View.MarginProperty, Value = new Thickness (10, 0, 0, 0) });
            textLabel.Triggers.Add (directionTrigger);

            contentLayout.Children.Add (textLabel);

            var choiceImage = new SvgCachedImage
            {
                Margin = new Thickness (0),
                IsVisible = false,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40,
                WidthRequest = 70
            };

            // This mirrors the text trigger. For question type "2", ChoiceContent becomes the
            // image source, shown aspect-fit, loaded at highest priority and retried up to three
            // times. Other types leave both content views hidden.
            var imageTrigger = new DataTrigger (typeof (SvgCachedImage))
            {
                Binding = new Binding ("BindingContext.CurrentQuestion.QuestionType", source: this),
                Value = "2"
            };
            imageTrigger.Setters.Add (new Setter { Property = CachedImage.SourceProperty, Value = new Binding ("ChoiceContent") });
            imageTrigger.Setters.Add (new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            imageTrigger.Setters.Add (new Setter { Property = CachedImage.AspectProperty, Value = Aspect.AspectFit });
            imageTrigger.Setters.Add (new Setter { Property = CachedImage.LoadingPriorityProperty, Value = LoadingPriority.Highest });
            imageTrigger.Setters.Add (new Setter { Property = CachedImage.RetryCountProperty, Value = 3 });
            choiceImage.Triggers.Add (imageTrigger);

            contentLayout.Children.Add (choiceImage);
            item.Children.Add (contentLayout);

            return item;
        }

        /// <summary>
        /// With a null source the binding resolves against the target's own binding context. A
        /// non-null source, such as this page, anchors the path there instead.
        /// </summary>
        private static BindingCondition When (string path, object source, string value)
        {
            return new BindingCondition
            {
                Binding = new Binding (path, source: source),
                Value = value
            };
        }

        /// <summary>
        /// A MultiTrigger fires only while all of its conditions hold. It then sets the glyph, its
        /// colour and its scale together.
        /// </summary>
        private static MultiTrigger CreateAnswerTrigger (string glyph, Color color, double scale, params BindingCondition[] conditions)
        {
            var trigger = new MultiTrigger (typeof (Label));
            foreach (var condition in conditions)
                trigger.Conditions.Add (condition);
            trigger.Setters.Add (new Setter { Property = Label.TextProperty, Value = glyph });
            trigger.Setters.Add (new Setter { Property = Label.TextColorProperty, Value = color });
            trigger.Setters.Add (new Setter { Property = VisualElement.ScaleProperty, Value = scale });
            return trigger;
        }

        /// <summary>
        /// A page-level style wins over an application-wide one with the same key. The cast throws
        /// if the resource found is not a Style, and the application indexer throws if the key is
        /// missing there as well.
        /// </summary>
        private Style FindStyle (string key)
        {
            if (Resources.TryGetValue (key, out var value))
                return (Style)value;
            return (Style)Application.Current.Resources[key];
        }
    }
}
