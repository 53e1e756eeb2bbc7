namespace Evvotix.Views.Teacher
{
    using System;
    using System.Reflection;
    using FFImageLoading.Forms;
    using FFImageLoading.Svg.Forms;
    using Evvotix.Controls.Buttons;
    using Evvotix.Controls.MainTitlebar;
    using Evvotix.Converters;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.PancakeView;
    using Xamarin.Forms.Xaml;

    public partial class ShowQuizActivtyDetailsPage : ContentPage
    {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            var parentLayout = new Grid();
            var choiceLayout = new FlexLayout();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("quizPage", this);
            if (StyleId == null) StyleId = "quizPage";
            nameScope.RegisterName("ParentLayout", parentLayout);
            if (parentLayout.StyleId == null) parentLayout.StyleId = "ParentLayout";
            nameScope.RegisterName("choiceList", choiceLayout);
            if (choiceLayout.StyleId == null) choiceLayout.StyleId = "choiceList";
            quizPage = this;
            ParentLayout = parentLayout;
            choiceList = choiceLayout;

            var imageConverter = new ImageStreamConverter();
            Resources.Add("ImageConverter", imageConverter);
            Resources.Add("QuizQuestionTypeTextVisible", new QuizQuestionTypeTextVisible());
            Resources.Add("BoolenConverter", new BoolenConverter());
            Resources.Add("ProportionConverter", new ProportionConverter());

            var labelSizeLessonName = new OnIdiom<double> { Phone = 16d, Tablet = 20d };
            Resources.Add("labelSizeLessonName", labelSizeLessonName);

            var labelHeaderText = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = (double)labelSizeLessonName },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#4e436d") },
                }
            };
            Resources.Add("labelHeaderText", labelHeaderText);

            var resultStyle = new Style(typeof(Span))
            {
                Setters =
                {
                    new Setter { Property = Span.FontSizeProperty, Value = 20d },
                    new Setter { Property = Span.TextColorProperty, Value = new DynamicResource("infoColor") },
                }
            };
            Resources.Add("resultStyle", resultStyle);

            var labelHeaderQuestionCount = new Style(typeof(Span))
            {
                Setters =
                {
                    new Setter { Property = Span.FontSizeProperty, Value = (double)labelSizeLessonName },
                    new Setter { Property = Span.TextColorProperty, Value = Color.FromHex("#39458b") },
                }
            };
            Resources.Add("labelHeaderQuestionCount", labelHeaderQuestionCount);

            var labelQuestionText = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = (double)labelSizeLessonName },
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                }
            };
            Resources.Add("labelQuestionText", labelQuestionText);

            var radioButtonFont = new OnPlatform<string> { Android = "icomoon.ttf#icomoon", iOS = "icomoon" };
            Resources.Add("radioButtonFont", radioButtonFont);

            var bulletButton = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 8d },
                    new Setter { Property = Label.TextColorProperty, Value = Color.Gray },
                    new Setter { Property = Label.FontFamilyProperty, Value = (string)radioButtonFont },
                }
            };
            Resources.Add("bulletButton", bulletButton);

            var sheet = Xamarin.Forms.StyleSheets.StyleSheet.FromString("^contentpage {\n                \n            }\n            \n            #ImageFill{\n                background-color:yellow;\n                min-width:800;\n            }");
            Resources.Add(sheet);

            var rootLayout = new StackLayout();

            var appFrame = new AppFrame();
            appFrame.SetValue(AppFrame.TitleProperty, "منصة الطالب");
            Grid.SetRow(appFrame, 0);
            appFrame.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            appFrame.SetValue(AppFrame.ShowBackButtonProperty, true);
            appFrame.SetValue(AppFrame.ShowMainTitleOnlyProperty, true);
            rootLayout.Children.Add(appFrame);

            var resultLayout = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
            };
            var resultLabel = new Label { FontSize = 20d };
            var resultText = new FormattedString();
            resultText.Spans.Add(new Span { Style = resultStyle, Text = "نتيجة الاختبار" });
            resultText.Spans.Add(new Span { Text = " " });
            var studentDegreeSpan = new Span { Style = resultStyle };
            studentDegreeSpan.SetBinding(Span.TextProperty, new Binding("Quiz.StudentDegree", BindingMode.TwoWay));
            resultText.Spans.Add(studentDegreeSpan);
            resultText.Spans.Add(new Span { Text = " " });
            resultText.Spans.Add(new Span { Style = resultStyle, Text = "من" });
            resultText.Spans.Add(new Span { Text = " " });
            var quizDegreeSpan = new Span { Style = resultStyle };
            quizDegreeSpan.SetBinding(Span.TextProperty, new Binding("Quiz.QuizDegree", BindingMode.TwoWay));
            resultText.Spans.Add(quizDegreeSpan);
            resultLabel.FormattedText = resultText;
            resultLayout.Children.Add(resultLabel);
            rootLayout.Children.Add(resultLayout);

            ParentLayout.Margin = new Thickness(0, 30, 0, 0);
            ParentLayout.BackgroundColor = Color.FromHex("#EBEDFF");
            ParentLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
            ParentLayout.VerticalOptions = LayoutOptions.Start;

            var questionCountFrame = new PancakeView
            {
                Margin = new Thickness(0, -25, 0, 0),
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#FEF9C2"),
                CornerRadius = new CornerRadius(25),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Start,
            };
            Grid.SetRow(questionCountFrame, 0);
            var questionCountLayout = new StackLayout
            {
                Margin = new Thickness(50, 5, 50, 5),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
            };
            var questionCountLabel = new Label();
            var questionCountText = new FormattedString();
            questionCountText.Spans.Add(new Span { Style = labelHeaderQuestionCount, Text = "سؤال رقم" });
            questionCountText.Spans.Add(new Span { Text = " " });
            var questionIndexSpan = new Span { Style = labelHeaderQuestionCount };
            questionIndexSpan.SetBinding(Span.TextProperty, new Binding("CurrentQuestionIndex", BindingMode.TwoWay));
            questionCountText.Spans.Add(questionIndexSpan);
            questionCountText.Spans.Add(new Span { Text = " " });
            questionCountText.Spans.Add(new Span { Style = labelHeaderQuestionCount, Text = "من" });
            questionCountText.Spans.Add(new Span { Text = " " });
            var questionsCountSpan = new Span { Style = labelHeaderQuestionCount };
            questionsCountSpan.SetBinding(Span.TextProperty, new Binding("QuestionCollection.QuestionsCount", BindingMode.TwoWay));
            questionCountText.Spans.Add(questionsCountSpan);
            questionCountLabel.FormattedText = questionCountText;
            questionCountLayout.Children.Add(questionCountLabel);
            questionCountFrame.Content = questionCountLayout;
            ParentLayout.Children.Add(questionCountFrame);

            var questionLayout = new StackLayout { Margin = new Thickness(0, 30, 10, 30) };
            Grid.SetRow(questionLayout, 0);
            questionLayout.SetBinding(VisualElement.FlowDirectionProperty, "CurrentLOItem.LOFlowDirection");
            questionLayout.IsVisible = true;
            questionLayout.Orientation = StackOrientation.Horizontal;
            questionLayout.VerticalOptions = LayoutOptions.FillAndExpand;
            questionLayout.Triggers.Add(new DataTrigger(typeof(StackLayout))
            {
                Binding = new Binding("CurrentQuestion.QuestionType"),
                Value = "1",
                Setters = { new Setter { Property = VisualElement.HeightRequestProperty, Value = -1d } }
            });
            questionLayout.Triggers.Add(new DataTrigger(typeof(StackLayout))
            {
                Binding = new Binding("CurrentQuestion.QuestionType"),
                Value = "2",
            });

            var questionTextLabel = new Label
            {
                Padding = new Thickness(10),
                FontAttributes = FontAttributes.Bold,
                IsVisible = false,
                Style = labelQuestionText,
            };
            questionTextLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("CurrentQuestion.QuestionType"),
                Value = "1",
                Setters =
                {
                    new Setter { Property = VisualElement.IsVisibleProperty, Value = true },
                    new Setter { Property = Label.TextProperty, Value = new Binding("CurrentQuestion.QuestionText") },
                }
            });
            questionTextLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("CurrentQuestion.QuestionType"),
                Value = "2",
                Setters =
                {
                    new Setter { Property = VisualElement.IsVisibleProperty, Value = false },
                    new Setter { Property = Label.TextProperty, Value = "" },
                }
            });
            questionTextLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("LOFlowDirection"),
                Value = "LeftToRight",
                Setters = { new Setter { Property = Label.FontFamilyProperty, Value = "TTFFont" } }
            });
            questionLayout.Children.Add(questionTextLabel);

            var questionImage = new SvgCachedImage
            {
                Margin = new Thickness(0),
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };
            questionImage.Triggers.Add(new DataTrigger(typeof(SvgCachedImage))
            {
                Binding = new Binding("BindingContext.CurrentQuestion.QuestionType", source: this),
                Value = "2",
                Setters =
                {
                    new Setter { Property = CachedImage.SourceProperty, Value = new Binding("CurrentQuestion.QuestionText", converter: imageConverter) },
                    new Setter { Property = VisualElement.IsVisibleProperty, Value = true },
                    new Setter { Property = VisualElement.WidthRequestProperty, Value = 600d },
                }
            });
            questionImage.Triggers.Add(new DataTrigger(typeof(SvgCachedImage))
            {
                Binding = new Binding("BindingContext.CurrentQuestion.QuestionType", source: this),
                Value = "1",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } }
            });
            questionLayout.Children.Add(questionImage);
            ParentLayout.Children.Add(questionLayout);
            rootLayout.Children.Add(ParentLayout);

            var answerLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
            };
            var choicesGrid = new Grid();
            choicesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var choicesFrame = new PancakeView
            {
                Margin = new Thickness(10, 10, 40, 10),
                BackgroundColor = Color.FromHex("#D8D6D6"),
                CornerRadius = new CornerRadius(90, 0, 90, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(choicesFrame, 0);
            choicesFrame.Triggers.Add(new DataTrigger(typeof(PancakeView))
            {
                Binding = new Binding("CurrentLOItem.LOFlowDirection"),
                Value = "LeftToRight",
                Setters =
                {
                    new Setter { Property = PancakeView.CornerRadiusProperty, Value = new CornerRadius(0, 90, 0, 90) },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(40, 10, 10, 10) },
                }
            });
            choicesGrid.Children.Add(choicesFrame);

            Grid.SetRow(choiceList, 0);
            choiceList.Margin = new Thickness(10, 20, 27, 20);
            choiceList.AlignContent = FlexAlignContent.Start;
            choiceList.SetBinding(BindableLayout.ItemsSourceProperty, "CurrentQuestion.ListChoice");
            choiceList.Direction = FlexDirection.Column;
            choiceList.SetBinding(VisualElement.FlowDirectionProperty, "CurrentLOItem.LOFlowDirection");
            choiceList.HeightRequest = 150d;
            choiceList.JustifyContent = FlexJustify.Start;
            BindableLayout.SetItemTemplate(choiceList, CreateChoiceItemTemplate());
            choiceList.Triggers.Add(new DataTrigger(typeof(FlexLayout))
            {
                Binding = new Binding("CurrentLOItem.LOFlowDirection"),
                Value = "LeftToRight",
                Setters = { new Setter { Property = View.MarginProperty, Value = new Thickness(27, 10, 27, 10) } }
            });
            choicesGrid.Children.Add(choiceList);
            answerLayout.Children.Add(choicesGrid);

            var unansweredLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = false,
                VerticalOptions = LayoutOptions.Center,
            };
            unansweredLabel.Triggers.Add(new MultiTrigger(typeof(Label))
            {
                Conditions = { new BindingCondition { Binding = new Binding("CurrentQuestion.IsAnswered"), Value = "False" } },
                Setters =
                {
                    new Setter { Property = VisualElement.IsVisibleProperty, Value = true },
                    new Setter { Property = Label.TextColorProperty, Value = Color.Red },
                    new Setter { Property = Label.TextProperty, Value = "لم يتم الاجابة علي هذا السؤال" },
                }
            });
            answerLayout.Children.Add(unansweredLabel);
            rootLayout.Children.Add(answerLayout);

            var navigationGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.EndAndExpand,
            };
            navigationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            navigationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            var navigationLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(navigationLayout, 1);

            var previousButton = new SubmitButtonView();
            previousButton.SetBinding(SubmitButtonView.ActionCommandProperty, new Binding("BindingContext.ReviewPreviousQuestionCommand", source: this));
            previousButton.SetValue(SubmitButtonView.ButtonFontSizeProperty, 34d);
            previousButton.SetValue(SubmitButtonView.ButtonHeightProperty, 50d);
            previousButton.SetValue(SubmitButtonView.ButtonTextProperty, "السابق");
            previousButton.SetValue(SubmitButtonView.ButtonWidthProperty, 140d);
            previousButton.HeightRequest = 50d;
            previousButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            previousButton.IsVisible = true;
            previousButton.VerticalOptions = LayoutOptions.End;
            previousButton.WidthRequest = 140d;
            previousButton.Triggers.Add(new DataTrigger(typeof(SubmitButtonView))
            {
                Binding = new Binding("IsFirstIndex"),
                Value = "True",
                Setters =
                {
                    new Setter { Property = VisualElement.IsEnabledProperty, Value = false },
                    new Setter { Property = VisualElement.OpacityProperty, Value = 0.7 },
                }
            });
            navigationLayout.Children.Add(previousButton);

            var nextButton = new SubmitButtonView();
            nextButton.SetBinding(SubmitButtonView.ActionCommandProperty, new Binding("BindingContext.ReviewNextQuestionCommand", source: this));
            nextButton.SetValue(SubmitButtonView.ButtonFontSizeProperty, 34d);
            nextButton.SetValue(SubmitButtonView.ButtonHeightProperty, 50d);
            nextButton.SetValue(SubmitButtonView.ButtonTextProperty, "التالي");
            nextButton.SetValue(SubmitButtonView.ButtonWidthProperty, 140d);
            nextButton.HeightRequest = 50d;
            nextButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            nextButton.IsVisible = true;
            nextButton.VerticalOptions = LayoutOptions.End;
            nextButton.WidthRequest = 140d;
            nextButton.Triggers.Add(new DataTrigger(typeof(SubmitButtonView))
            {
                Binding = new Binding("IsLastIndex"),
                Value = "True",
                Setters =
                {
                    new Setter { Property = VisualElement.IsEnabledProperty, Value = false },
                    new Setter { Property = VisualElement.OpacityProperty, Value = 0.7 },
                }
            });
            navigationLayout.Children.Add(nextButton);
            navigationGrid.Children.Add(navigationLayout);
            rootLayout.Children.Add(navigationGrid);

            Content = rootLayout;
        }
    }
}
