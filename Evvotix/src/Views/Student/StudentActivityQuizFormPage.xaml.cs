/*
 * Builds the row template for the quiz page's choice list in code, while bulletList uses
 * LoadDataTemplate. Each row is a two-column Grid, with a marker glyph in column 0 and the choice
 * content in column 1. Tapping a row runs SelectChoiceItemCommand from choiceList's binding
 * context and passes that row's choice item. Item conditions bind to the row's own choice, and
 * page conditions bind through quizPage to the page's view model. Together they switch the marker
 * between plain, selected, correct and wrong states as IsChecked, IsCorrectAnswer and
 * ValidatingMood change. QuestionType decides whether the content is shown as text or as an SVG
 * image.
 */
using FFImageLoading.Work;
using Newtonsoft.Json;
using Prism.Navigation;
using Evvotix.Constant;
using Evvotix.Controls.MainTitlebar;
using SlideOverKit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentActivityQuizFormPage : ContentPage
    {
        public StudentActivityQuizFormPage()
        {
            InitializeComponent();
            // The DataTemplate holds a factory, so CreateChoiceItem runs once for each item and
            // every row gets its own grid, gesture and triggers.
            BindableLayout.SetItemTemplate(choiceList, CreateChoiceItemTemplate());
            BindableLayout.SetItemTemplate(bulletList, new DataTemplate(LoadDataTemplate));
        }

        private DataTemplate CreateChoiceItemTemplate()
        {
            return new DataTemplate(CreateChoiceItem);
        }

        private View CreateChoiceItem()
        {
            var item = new Grid
            {
                Margin = new Thickness(0, 5, 0, 5),
                Padding = new Thickness(0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var tap = new TapGestureRecognizer();
            // The tap's BindingContext is rebound to choiceList's context. Without this, the
            // command path would resolve against the choice item that the row inherits, and not
            // against the list's view model.
            tap.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: choiceList));
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectChoiceItemCommand");
            // The command parameter is the grid's own BindingContext, which is the choice item
            // this row shows.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BindingContext", source: item));
            item.GestureRecognizers.Add(tap);

            var checkStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(checkStack, 0);

            var checkLabel = new Label
            {
                FontFamily = "version2",
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                Text = "\uEA56",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center
            };

            // The label starts with the base glyph. This trigger swaps in the selected glyph only
            // while the item is checked and the page is not validating, so it stops applying once
            // ValidatingMood becomes True.
            var selectedTrigger = new MultiTrigger(typeof(Label));
            selectedTrigger.Conditions.Add(ItemCondition("IsChecked", "True"));
            selectedTrigger.Conditions.Add(PageCondition("BindingContext.ValidatingMood", "False"));
            selectedTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uEA54" });
            checkLabel.Triggers.Add(selectedTrigger);

            // During validation, a correct choice turns green at scale 1.2 whether or not it was
            // checked. The next two triggers set the same values for the unchecked case and the
            // checked case.
            checkLabel.Triggers.Add(CreateAnswerTrigger("\uE90F", Color.Green, 1.2,
                PageCondition("BindingContext.ValidatingMood", "True"),
                ItemCondition("IsCorrectAnswer", "True")));

            checkLabel.Triggers.Add(CreateAnswerTrigger("\uE90F", Color.Green, 1.2,
                ItemCondition("IsChecked", "False"),
                PageCondition("BindingContext.ValidatingMood", "True"),
                ItemCondition("IsCorrectAnswer", "True")));

            checkLabel.Triggers.Add(CreateAnswerTrigger("\uE90F", Color.Green, 1.2,
                ItemCondition("IsChecked", "True"),
                PageCondition("BindingContext.ValidatingMood", "True"),
                ItemCondition("IsCorrectAnswer", "True")));

            // A checked choice that is not the correct answer turns red at normal scale. An
            // unchecked wrong choice matches no validation trigger, so it keeps the base glyph in
            // black.
            checkLabel.Triggers.Add(CreateAnswerTrigger("\uEA0D", Color.Red, 1d,
                ItemCondition("IsChecked", "True"),
                PageCondition("BindingContext.ValidatingMood", "True"),
                ItemCondition("IsCorrectAnswer", "False")));

            checkStack.Children.Add(checkLabel);
            item.Children.Add(checkStack);

            var contentStack = new StackLayout();
            Grid.SetColumn(contentStack, 1);

            // The label starts hidden, and only textTrigger shows it and gives it text.
            var choiceText = new Label
            {
                Margin = new Thickness(20, 0, 10, 0),
                IsVisible = false,
                LineHeight = 0.6,
                Style = (Style)FindResource("labelChoiceText"),
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center
            };

            // When QuestionType is "1", the label's Text is bound to ChoiceContent. That setter
            // binding resolves against the row's choice item.
            var textTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("BindingContext.CurrentQuestion.QuestionType", source: quizPage),
                Value = "1"
            };
            textTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = new Binding("ChoiceContent") });
            textTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            choiceText.Triggers.Add(textTrigger);

            // For LeftToRight the margin changes from (20,0,10,0) to (10,0,0,0). Any other
            // direction value keeps the base margin.
            var directionTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("BindingContext.CurrentLOItem.LOFlowDirection", source: quizPage),
                Value = "LeftToRight"
            };
            directionTrigger.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10, 0, 0, 0) });
            choiceText.Triggers.Add(directionTrigger);

            contentStack.Children.Add(choiceText);

            // The image starts hidden and is shown only for QuestionType "2". A type other than
            // "1" or "2" leaves both the text and the image hidden.
            var choiceImage = new FFImageLoading.Svg.Forms.SvgCachedImage
            {
                Margin = new Thickness(0),
                HeightRequest = 40,
                IsVisible = false,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 60
            };

            var imageTrigger = new DataTrigger(typeof(FFImageLoading.Svg.Forms.SvgCachedImage))
            {
                Binding = new Binding("BindingContext.CurrentQuestion.QuestionType", source: quizPage),
                Value = "2"
            };
            // ChoiceContent goes through the ImageConverter resource to become the image source.
            // The image loads at the highest priority and is retried up to 3 times.
            imageTrigger.Setters.Add(new Setter
            {
                Property = FFImageLoading.Forms.CachedImage.SourceProperty,
                Value = new Binding("ChoiceContent", converter: (IValueConverter)FindResource("ImageConverter"))
            });
            imageTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            imageTrigger.Setters.Add(new Setter { Property = FFImageLoading.Forms.CachedImage.AspectProperty, Value = Aspect.AspectFit });
            imageTrigger.Setters.Add(new Setter { Property = FFImageLoading.Forms.CachedImage.LoadingPriorityProperty, Value = LoadingPriority.Highest });
            imageTrigger.Setters.Add(new Setter { Property = FFImageLoading.Forms.CachedImage.RetryCountProperty, Value = 3 });
            choiceImage.Triggers.Add(imageTrigger);

            contentStack.Children.Add(choiceImage);
            item.Children.Add(contentStack);

            return item;
        }

        /// <summary>
        /// All the given conditions must hold at the same moment, and then text, colour and scale
        /// are applied together.
        /// </summary>
        private static MultiTrigger CreateAnswerTrigger(string text, Color textColor, double scale, params BindingCondition[] conditions)
        {
            var trigger = new MultiTrigger(typeof(Label));
            foreach (var condition in conditions)
                trigger.Conditions.Add(condition);
            trigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = text });
            trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = textColor });
            trigger.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = scale });
            return trigger;
        }

        private BindingCondition PageCondition(string path, object value)
        {
            // The binding source is quizPage, so a path such as BindingContext.ValidatingMood
            // reads the page's view model and not the row's.
            return new BindingCondition { Binding = new Binding(path, source: quizPage), Value = value };
        }

        private static BindingCondition ItemCondition(string path, object value)
        {
            // With no source set, the binding resolves against the row's inherited context, which
            // is the choice item.
            return new BindingCondition { Binding = new Binding(path), Value = value };
        }

        private object FindResource(string key)
        {
            // The page's own resources are checked first, and then the application-wide
            // dictionary. That indexer throws when the key is in neither dictionary.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
