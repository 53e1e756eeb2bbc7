/*
 * Code-behind for a quiz page that builds its choice rows in code rather than XAML. The
 * constructor gives two lists factory templates, and each choice row gets a tap gesture, a status
 * icon label and a content label. The icon label uses triggers that depend on the choice's
 * IsChecked and IsCorrectAnswer and on the exam element's IsValidating flag. The row's look
 * therefore changes between answering and validation without code-behind event handlers.
 */
namespace Evvotix.Views.Student
{
    using Xamarin.Forms;

    public partial class StudentActivityQuizPage : ContentPage
    {
        #region Methods

        #region Ctor(s)

        public StudentActivityQuizPage()
        {
            InitializeComponent();
            // DataTemplate with a factory calls the method once per rendered item, so no view is
            // shared between rows.
            bulletList.ItemTemplate = new DataTemplate(LoadChoiceMarkTemplate);
            choiceList.ItemTemplate = new DataTemplate(LoadChoiceItemTemplate);
        }

        #endregion

        #region Events

        #endregion

        #region Helper(s)

        /// <summary>
        /// Each row binds to one choice object as its BindingContext; ChoiceContent, IsChecked and
        /// IsCorrectAnswer are read from it.
        /// </summary>
        private View LoadChoiceItemTemplate()
        {
            var item = new StackLayout
            {
                Margin = new Thickness(10),
                Orientation = StackOrientation.Horizontal
            };
            item.StyleId = "Item";

            var tapGesture = new TapGestureRecognizer();
            // The gesture's own context is taken from choiceList, so the command resolves on the
            // list's context rather than on the choice.
            tapGesture.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: choiceList));
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectChoiceItemCommand"));
            // The parameter comes from the row, so the command receives the tapped choice object.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BindingContext", source: item));
            item.GestureRecognizers.Add(tapGesture);

            var radioLabel = new Label
            {
                Margin = new Thickness(5),
                FontFamily = "version2"
            };
            radioLabel.Style = (Style)FindResource("radioButton");
            radioLabel.Text = "\uEA56";
            radioLabel.TextColor = Color.FromRgb(78, 67, 109);

            // This trigger applies only while not validating, showing the checked state during
            // answering.
            var selectedTrigger = new MultiTrigger(typeof(Label));
            selectedTrigger.Conditions.Add(CreateCondition(new Binding("IsChecked"), "True"));
            selectedTrigger.Conditions.Add(CreateCondition(new Binding("BindingContext.IsValidating", source: exam), "False"));
            selectedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA54" });
            selectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Green });
            radioLabel.Triggers.Add(selectedTrigger);

            // While validating, checked and correct shows green, checked and wrong shows red, and
            // unchecked but correct shows green. An unchecked wrong choice matches no trigger and
            // keeps the base icon.
            radioLabel.Triggers.Add(CreateValidationTrigger("True", "True", "\uE90F", Color.Green));
            radioLabel.Triggers.Add(CreateValidationTrigger("True", "False", "\uEA0D", Color.Red));
            radioLabel.Triggers.Add(CreateValidationTrigger("False", "True", "\uE90F", Color.Green));
            item.Children.Add(radioLabel);

            var contentLabel = new Label
            {
                Margin = new Thickness(5),
                FontFamily = (string)FindResource("TTFFont"),
                FontSize = 18
            };
            contentLabel.SetBinding(Label.TextProperty, new Binding("ChoiceContent"));
            contentLabel.TextColor = Color.Black;
            item.Children.Add(contentLabel);

            return item;
        }

        private MultiTrigger CreateValidationTrigger(string isChecked, string isCorrectAnswer, string icon, Color color)
        {
            var trigger = new MultiTrigger(typeof(Label));
            trigger.Conditions.Add(CreateCondition(new Binding("IsChecked"), isChecked));
            trigger.Conditions.Add(CreateCondition(new Binding("IsCorrectAnswer"), isCorrectAnswer));
            trigger.Conditions.Add(CreateCondition(new Binding("BindingContext.IsValidating", source: exam), "True"));
            trigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = icon });
            trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = color });
            // The label is disabled and enlarged only while a validation trigger applies; when the
            // conditions stop holding, the setters revert.
            trigger.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
            trigger.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 34d });
            return trigger;
        }

        private static BindingCondition CreateCondition(BindingBase binding, object value)
        {
            return new BindingCondition { Binding = binding, Value = value };
        }

        /// <summary>
        /// Checks the page's own dictionary first, then falls back to the application-wide
        /// resources.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        #endregion

        #region Overrides

        #endregion

        #endregion
    }
}
