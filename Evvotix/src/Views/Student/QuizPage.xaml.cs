/*
 * Builds the quiz page's two list item templates in code. After the XAML loads, the bullet list
 * gets its template from CreateChoiceBulletTemplate, and the choice list gets the row template
 * built here. Each choice row is a horizontal stack holding a mark label, a text label and an SVG
 * image. The mark's look depends on the choice's IsChecked and IsCorrectAnswer, together with
 * IsValidating on the BindingContext of the element named exam. Whether a row shows text or an
 * image follows the current question's QuestionType from that same context, so every row of one
 * question uses the same mode. Tapping a row sends the choice to SelectChoiceItemCommand on the
 * choice list's binding context.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizPage : ContentPage
    {
        public QuizPage()
        {
            // This must run before the two assignments below. It loads the XAML that creates
            // bulletList, choiceList and exam, and fills any Resources declared there, which the
            // row template reads.
            InitializeComponent();
            bulletList.ItemTemplate = CreateChoiceBulletTemplate();
            // LoadDataTemplate returns its template typed as object, hence the cast. The
            // template's factory runs once for each row the list creates, so the resource lookups
            // and bindings inside it are resolved per row, not here.
            choiceList.ItemTemplate = (DataTemplate)LoadDataTemplate();
        }
        /// <summary>
        /// Builds a DataTemplate whose factory creates a fresh row tree each time it is invoked.
        /// Rows share only the references to exam and choiceList and the resource values they read.
        /// </summary>
        private object LoadDataTemplate()
        {
            var datatemplate = new DataTemplate(() =>
            {
                // Row root. It also carries the tap gesture, so a tap on the mark, the text or the
                // image selects the choice.
                var Item =
                   new StackLayout { Margin = 5, Padding = 0, Orientation = StackOrientation.Horizontal, Spacing = 5 };

                // Choice mark. Its base look, the radioButton style and color #4e4369, is what an
                // unpicked choice shows outside checking. The four MultiTriggers below change
                // color, size and margin for the other cases. The style comes from the page's
                // Resources, but the two size values come from the application's Resources.
                Item.Children.Add(
                    new Label
                    {
                        Margin = new Thickness(5),
                        Style = (Style)Resources["radioButton"],
                        Text = "\uEA56",
                        TextColor = Color.FromHex("#4e4369"),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontFamily = "version2",
                        Triggers =
                        {
                            new MultiTrigger(typeof(Label))
                            {
                                // A picked choice before checking starts is shown purple at
                                // checkedChoiceSize. IsValidating is read from exam's
                                // BindingContext, not from the choice, so one change of it
                                // restyles every row at the same time.
                                Conditions =
                                {
                                    new BindingCondition
                                    {
                                        Binding = new Binding("IsChecked"),
                                        Value = "True"
                                    },
                                    new BindingCondition
                                    {
                                        Binding = new Binding(
                                            "BindingContext.IsValidating",
                                            source: exam),
                                        Value = "False"
                                    }
                                },

                                Setters =
                                {
                                    new Setter
                                    {
                                        Property = Label.TextProperty,
                                        Value = "\uEA56"
                                    },
                                    new Setter
                                    {
                                        Property = Label.TextColorProperty,
                                        Value = Color.Purple
                                    },
                                    new Setter
                                    {
                                        Property = Label.FontSizeProperty,
                                        Value = Application.Current.Resources["checkedChoiceSize"]
                                    },
                                    new Setter
                                    {
                                        Property = View.MarginProperty,
                                        Value = new Thickness(5)
                                    }
                                },
                            },
                            new MultiTrigger(typeof(Label))
                            {
                                Conditions =
                                {
                                    new BindingCondition
                                    {
                                        // During checking, a choice that was picked and is correct
                                        // is shown green at rightChoiceSize.
                                        Binding = new Binding("IsChecked"),
                                        Value = "True"
                                    },
                                    new BindingCondition
                                    {
                                        Binding = new Binding("IsCorrectAnswer"),
                                        Value = "True"
                                    },
                                    new BindingCondition
                                    {
                                        Binding = new Binding(
                                            "BindingContext.IsValidating",
                                            source: exam),
                                        Value = "True"
                                    }
                                },

                                Setters =
                                {
                                    new Setter
                                    {
                                        // Disabling the mark here, and in the two triggers below,
                                        // locks the marks once checking starts (the view model
                                        // ignores a choice then as well). A choice
                                        // that is neither picked nor correct matches no trigger
                                        // during checking, so its mark is not disabled.
                                        Property = Label.TextProperty,
                                        Value = "\uEA56"
                                    },
                                    new Setter
                                    {
                                        Property = Label.TextColorProperty,
                                        Value = Color.Green
                                    },
                                    new Setter { Property = VisualElement.IsEnabledProperty, Value = false },
                                    new Setter
                                    {
                                        Property = Label.FontSizeProperty,
                                        Value = Application.Current.Resources["rightChoiceSize"]
                                    },
                                    new Setter
                                    {
                                        Property = View.MarginProperty,
                                        Value = new Thickness(5)
                                    }
                                },
                            },
                            new MultiTrigger(typeof(Label))
                            {
                                Conditions =
                                {
                                    new BindingCondition
                                    {
                                        // During checking, a picked but wrong choice is shown red.
                                        // With the next trigger, a wrong pick shows red while the
                                        // unpicked correct choice turns green. For example,
                                        // picking B when C is correct gives B red and C green.
                                        Binding = new Binding("IsChecked"),
                                        Value = "True"
                                    },
                                    new BindingCondition
                                    {
                                        Binding = new Binding("IsCorrectAnswer"),
                                        Value = "False"
                                    },
                                    new BindingCondition
                                    {
                                        Binding = new Binding(
                                            "BindingContext.IsValidating",
                                            source: exam),
                                        Value = "True"
                                    }
                                },

                                Setters =
                                {
                                    new Setter
                                    {
                                        Property = Label.TextProperty,
                                        Value = "\uEA56"
                                    },
                                    new Setter
                                    {
                                        Property = Label.TextColorProperty,
                                        Value = Color.Red
                                    },
                                    new Setter { Property = VisualElement.IsEnabledProperty, Value = false },
                                    new Setter
                                    {
                                        Property = Label.FontSizeProperty,
                                        Value = Application.Current.Resources["rightChoiceSize"]
                                    },
                                    new Setter
                                    {
                                        Property = View.MarginProperty,
                                        Value = new Thickness(5)
                                    }
                                },
                            },
                            new MultiTrigger(typeof(Label))
                            {
                                Conditions =
                                {
                                    new BindingCondition
                                    {
                                        // During checking, a correct choice the student did not
                                        // pick is shown green, so the right answer appears even
                                        // after a wrong pick. No two of the four condition sets
                                        // can match at once, because each pair differs in
                                        // IsChecked, IsCorrectAnswer or IsValidating.
                                        Binding = new Binding("IsChecked"),
                                        Value = "False"
                                    },
                                    new BindingCondition
                                    {
                                        Binding = new Binding("IsCorrectAnswer"),
                                        Value = "True"
                                    },
                                    new BindingCondition
                                    {
                                        Binding = new Binding(
                                            "BindingContext.IsValidating",
                                            source: exam),
                                        Value = "True"
                                    }
                                },

                                Setters =
                                {
                                    new Setter
                                    {
                                        Property = Label.TextProperty,
                                        Value = "\uEA56"
                                    },
                                    new Setter
                                    {
                                        Property = Label.TextColorProperty,
                                        Value = Color.Green
                                    },
                                    new Setter { Property = VisualElement.IsEnabledProperty, Value = false },
                                    new Setter
                                    {
                                        Property = Label.FontSizeProperty,
                                        Value = Application.Current.Resources["rightChoiceSize"]
                                    },
                                    new Setter
                                    {
                                        Property = View.MarginProperty,
                                        Value = new Thickness(5)
                                    }
                                },
                            }
                        }
                    });

                // Otherwise the gesture would inherit the row's choice as its BindingContext.
                // Rebinding it to choiceList's BindingContext makes the Command path below resolve
                // on the list's context instead of on the choice.
                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(
                    TapGestureRecognizer.BindingContextProperty,
                    new Binding("BindingContext", source: choiceList));
                // This is a path-only binding, resolved against the context set just above. If
                // that context has no SelectChoiceItemCommand, Command stays unset and a tap runs
                // nothing.
                tapGesture.SetBinding(
                    TapGestureRecognizer.CommandProperty,
                    "SelectChoiceItemCommand");
                // The row's own BindingContext, the choice item, is passed as the parameter, so
                // the command receives the choice that was tapped.
                tapGesture.SetBinding(
                    TapGestureRecognizer.CommandParameterProperty,
                    new Binding(
                        "BindingContext",
                        source: Item));
                Item.GestureRecognizers.Add(tapGesture);

                // Text form of the choice. Its Text is set only by the trigger, when the current
                // question's QuestionType equals "1"; for any other type the label has no text.
                // Font family and size are read from the page's Resources each time a row is
                // built.
                Item.Children.Add(new Label
                {
                    Margin = 0,
                    VerticalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    FontFamily = (string)Resources["TTFFontAr"],
                    FontSize = (double)Resources["labelSizeLessonName"],
                    Triggers =
                    {
                        new DataTrigger(typeof(Label))
                        {
                            // The binding source is exam's context rather than the choice, so the
                            // mode follows the current question. Changing CurrentQuestion or its
                            // QuestionType switches every row at once.
                            Binding=new Binding("BindingContext.CurrentQuestion.QuestionType",source:exam),
                            Value="1",
                            Setters=
                            {
                                new Setter{Property=Label.TextProperty,Value=new Binding("ChoiceContent")},
                                new Setter{Property=VisualElement.IsVisibleProperty,Value=(true)}
                            }
                        }
                    }
                });
                // Image form of the choice, the counterpart of the label above for QuestionType
                // "2". With any other type no Source is set, so nothing is loaded.
                Item.Children.Add(new SvgCachedImage
                {
                    Margin = 5,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Triggers =
                    {
                        new DataTrigger(typeof(SvgCachedImage))
                        {
                            // When the type is "2", ChoiceContent passes through the
                            // ImageConverter resource to become the image source. The image is
                            // scaled with AspectFit, loaded at highest priority and retried up to
                            // 3 times on failure.
                            Binding=new Binding("BindingContext.CurrentQuestion.QuestionType",source:exam),
                            Value="2",
                            Setters =
                            {
                                new Setter { Property = CachedImage.SourceProperty, Value = new Binding("ChoiceContent",converter:(IValueConverter)Resources["ImageConverter"])},
                                new Setter{Property=View.IsVisibleProperty,Value=(true)},
                                new Setter{Property=CachedImage.AspectProperty,Value=(Aspect.AspectFit)},
                                new Setter{Property=CachedImage.LoadingPriorityProperty,Value=(FFImageLoading.Work.LoadingPriority.Highest)},
                                new Setter{Property=CachedImage.RetryCountProperty,Value=(3)}
                            }
                        }
                    }
                });
                // Each row holds three children in this order: mark, text, image. For a given
                // QuestionType only one of the last two gets content, and for a type other than
                // "1" or "2" neither does.
                return Item;
            });
            return datatemplate;
        }
    }

}
