/*
 * Builds a right-to-left subject page in code: shared label styles, a titlebar bound to the
 * current subject, a header with the subject image and points card, and a list of units.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using Evvotix.Controls.MainTitlebar;
using Evvotix.Converters;
using Xamarin.Forms.PancakeView;

namespace Evvotix.Views.Student
{
    public partial class SubjectIndexPage : global::Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Styles are built before the labels that use them. The list's item template is loaded by
        /// a ci instance that is given the template, the list, the main grid and the page.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();

            var gridSize = new OnIdiom<GridLength> { Phone = new GridLength(80), Tablet = new GridLength(90) };
            var progressConverter = new ProgressConverter();
            var imageConverter = new ImageStreamConverter();
            var whiteColor = Color.White;
            var blackColor = Color.Black;
            var backgroundColor = Color.FromHex("#F6F4FC");
            var accentColor = Color.FromHex("#00A6FF");
            var firstHeaderLabelSize = new OnIdiom<double> { Phone = 15d, Tablet = 22d };
            var secondHeaderLabelSize = new OnIdiom<double> { Phone = 13d, Tablet = 20d };
            var thirdHeaderLabelSize = new OnIdiom<double> { Phone = 14d, Tablet = 18d };
            var lessonNameLabelSize = new OnIdiom<double> { Phone = 12d, Tablet = 16d };
            var filterNameLabelSize = new OnIdiom<double> { Phone = 10d, Tablet = 12d };
            object ttfFont = Application.Current.Resources["TTFFont"];

            resources.Add("GridSize", gridSize);
            resources.Add("ProgressConverter", progressConverter);
            resources.Add("ImageConverter", imageConverter);
            resources.Add("WhiteColor", whiteColor);
            resources.Add("BlackColor", blackColor);
            resources.Add("BackgroundColor", backgroundColor);
            resources.Add("AccentColor", accentColor);
            resources.Add("firstHeaderLabelSize", firstHeaderLabelSize);
            resources.Add("secondHeaderLabelSize", secondHeaderLabelSize);
            resources.Add("thirdHeaderLabelSize", thirdHeaderLabelSize);
            resources.Add("lessonNameLabelSize", lessonNameLabelSize);
            resources.Add("filterNameLabelSize", filterNameLabelSize);

            var firstHeaderTextStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = whiteColor },
                    new Setter { Property = Label.FontFamilyProperty, Value = ttfFont },
                    new Setter { Property = Label.FontSizeProperty, Value = (double)firstHeaderLabelSize },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand }
                }
            };
            resources.Add("FirstHeaderTextStyle", firstHeaderTextStyle);

            var secondHeaderStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = whiteColor },
                    new Setter { Property = Label.FontFamilyProperty, Value = ttfFont },
                    new Setter { Property = Label.FontSizeProperty, Value = (double)secondHeaderLabelSize },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand }
                }
            };
            resources.Add("SecondHeaderStyle", secondHeaderStyle);

            var thirdHeaderStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = whiteColor },
                    new Setter { Property = Label.FontFamilyProperty, Value = ttfFont },
                    new Setter { Property = Label.FontSizeProperty, Value = (double)thirdHeaderLabelSize },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand }
                }
            };
            resources.Add("ThirdHeaderStyle", thirdHeaderStyle);

            var unitStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("LightNavigationBarColor") },
                    new Setter { Property = Label.FontFamilyProperty, Value = ttfFont },
                    new Setter { Property = Label.FontSizeProperty, Value = (double)firstHeaderLabelSize },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center }
                }
            };
            resources.Add("UnitStyle", unitStyle);

            var lessonStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                    new Setter { Property = Label.FontFamilyProperty, Value = ttfFont },
                    new Setter { Property = Label.FontSizeProperty, Value = (double)secondHeaderLabelSize },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center }
                }
            };
            resources.Add("LessonStyle", lessonStyle);

            var spanLessonStyle = new Style(typeof(Span))
            {
                Setters =
                {
                    new Setter { Property = Span.TextColorProperty, Value = Color.Black },
                    new Setter { Property = Span.FontFamilyProperty, Value = ttfFont },
                    new Setter { Property = Span.FontSizeProperty, Value = (double)secondHeaderLabelSize }
                }
            };
            resources.Add("spanLessonStyle", spanLessonStyle);

            var lessonNameStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#514972") },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap },
                    new Setter { Property = Label.FontFamilyProperty, Value = ttfFont },
                    new Setter { Property = Label.FontSizeProperty, Value = (double)lessonNameLabelSize },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand }
                }
            };
            resources.Add("LessonNameStyle", lessonNameStyle);

            var mainGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0d,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var collectionView = new CollectionView();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("subjindexpage", this);
            if (StyleId == null)
            {
                StyleId = "subjindexpage";
            }
            nameScope.RegisterName("subjectList", collectionView);
            if (collectionView.StyleId == null)
            {
                collectionView.StyleId = "subjectList";
            }
            subjindexpage = this;
            subjectList = collectionView;

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);
            Resources = resources;

            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Star) });

            var appFrame = new AppFrame();
            appFrame.SetBinding(AppFrame.TitleProperty, new Binding("BindingContext.CurrentSubject.SubjectName", source: this));
            Grid.SetRow(appFrame, 0);
            appFrame.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            appFrame.SetValue(AppFrame.ShowBackButtonProperty, true);
            appFrame.SetValue(AppFrame.ShowMainTitleOnlyProperty, true);
            mainGrid.Children.Add(appFrame);

            var headerGrid = new Grid
            {
                Margin = new Thickness(0d),
                Padding = new Thickness(10d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(headerGrid, 1);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var imageStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(imageStack, 0);
            Grid.SetColumn(imageStack, 0);

            var subjectImage = new CachedImage
            {
                HeightRequest = new OnIdiom<double> { Phone = 200d, Tablet = 270d },
                Aspect = Aspect.AspectFit,
                TranslationY = 0d,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            subjectImage.SetBinding(CachedImage.SourceProperty, new Binding("CurrentSubject.IconOfSlider", converter: imageConverter));
            imageStack.Children.Add(subjectImage);
            headerGrid.Children.Add(imageStack);

            var pointsCard = new Xamarin.Forms.PancakeView.PancakeView
            {
                BackgroundColor = Color.White,
                CornerRadius = new CornerRadius(10),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(pointsCard, 0);
            Grid.SetColumn(pointsCard, 0);

            var cardContent = new StackLayout { Margin = new Thickness(15d, 5d, 15d, 5d) };

            var totalTitleStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            var totalTitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Style = thirdHeaderStyle,
                Text = "مجموع الدرجات ",
                VerticalOptions = LayoutOptions.Center
            };
            totalTitleLabel.SetDynamicResource(Label.TextColorProperty, "LightNavigationBarColor");
            totalTitleStack.Children.Add(totalTitleLabel);
            cardContent.Children.Add(totalTitleStack);

            var pointsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var subjectPointsLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = thirdHeaderStyle
            };
            subjectPointsLabel.SetBinding(Label.TextProperty, new Binding("Subjects.SubjectPoints"));
            subjectPointsLabel.SetDynamicResource(Label.TextColorProperty, "LightNavigationBarColor");
            subjectPointsLabel.VerticalOptions = LayoutOptions.Center;
            pointsStack.Children.Add(subjectPointsLabel);

            var separatorLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = thirdHeaderStyle,
                Text = " \\ "
            };
            separatorLabel.SetDynamicResource(Label.TextColorProperty, "LightNavigationBarColor");
            separatorLabel.VerticalOptions = LayoutOptions.Center;
            pointsStack.Children.Add(separatorLabel);

            var studentPointsLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = thirdHeaderStyle
            };
            studentPointsLabel.SetBinding(Label.TextProperty, new Binding("Subjects.StudentPoints"));
            studentPointsLabel.SetDynamicResource(Label.TextColorProperty, "LightNavigationBarColor");
            studentPointsLabel.VerticalOptions = LayoutOptions.Center;
            pointsStack.Children.Add(studentPointsLabel);

            cardContent.Children.Add(pointsStack);
            pointsCard.Content = cardContent;
            headerGrid.Children.Add(pointsCard);
            mainGrid.Children.Add(headerGrid);

            Grid.SetRow(collectionView, 2);
            collectionView.Margin = new Thickness(12d, 0d);
            collectionView.BackgroundColor = Color.White;
            collectionView.SetBinding(VisualElement.FlowDirectionProperty, new Binding("Subjects.FlowDirection"));
            collectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Subjects.ListUnit"));

            var itemTemplate = new DataTemplate();
            var templateLoader = new ci
            {
                parentValues = new object[] { itemTemplate, collectionView, mainGrid, this },
                root = this
            };
            ((IDataTemplate)itemTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
            collectionView.ItemTemplate = itemTemplate;
            mainGrid.Children.Add(collectionView);

            Content = mainGrid;
        }
    }
}
