/*
 * Builds the student prize page's interface entirely in code. It registers converters and
 * idiom-dependent font sizes as page resources, turns on Prism view-model autowiring, and lays out
 * a right-to-left root grid with a title bar above a scrolling body. The body holds a five-column
 * row of prize tiers, a total-points label, a progress bar with a point badge at each end, and a
 * bindable prize list. StudentPoints, TotalPoints, Progress and ViewModel are read through
 * bindings, so those values appear only once the autowired view model is the binding context.
 */
using Prism.Mvvm;
using Evvotix.Controls;
using Evvotix.Controls.MainTitlebar;
using Evvotix.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Shapes;

namespace Evvotix.Views.Student
{
    
    
    /// <summary>
    /// PrizesPage
    /// </summary>
    public partial class PrizesPage : global::Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Builds the tree from the leaves upward and assigns Content last. The item template's
        /// loader is given the chain of containers from the list up to the page. The page and main
        /// container are registered in the name scope, and their fields are set to match.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Generated code.")]
        private void InitializeComponent() {
            FifthWidthConverter fifthWidthConverter = new global::Evvotix.Converters.FifthWidthConverter();
            ThirdWidthConverter thirdWidthConverter = new global::Evvotix.Converters.ThirdWidthConverter();
            PrizebarConverter prizebarConverter = new global::Evvotix.Converters.PrizebarConverter();
            ImageStreamConverter imageConverter = new global::Evvotix.Converters.ImageStreamConverter();
            StringProgressConverter stringProgressConverter = new global::Evvotix.Converters.StringProgressConverter();
            global::Xamarin.Forms.OnIdiom<double> nameFont = new global::Xamarin.Forms.OnIdiom<double> { Phone = 15d, Tablet = 20d };
            global::Xamarin.Forms.OnIdiom<double> progressFontSize = new global::Xamarin.Forms.OnIdiom<double> { Phone = 12d, Tablet = 18d };
            global::Xamarin.Forms.ResourceDictionary resources = new global::Xamarin.Forms.ResourceDictionary();
            resources.Add("FifthWidthConverter", fifthWidthConverter);
            resources.Add("ThirdWidthConverter", thirdWidthConverter);
            resources.Add("PrizebarConverter", prizebarConverter);
            resources.Add("ImageConverter", imageConverter);
            resources.Add("StringProgressConverter", stringProgressConverter);
            resources.Add("nameFont", nameFont);
            resources.Add("progressfontsize", progressFontSize);
            Resources = resources;

            ViewModelLocator.SetAutowireViewModel(this, true);
            FlowDirection = FlowDirection.RightToLeft;

            Grid rootGrid = new Grid
            {
                Margin = new Thickness(0d),
                Padding = new Thickness(0d),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0d,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            AppFrame appFrame = new AppFrame();
            appFrame.SetValue(AppFrame.TitleProperty, "بوابة المعرفة");
            Grid.SetRow(appFrame, 0);
            appFrame.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            appFrame.SetValue(AppFrame.ShowBackButtonProperty, true);
            appFrame.SetValue(AppFrame.ShowMainTitleOnlyProperty, true);
            rootGrid.Children.Add(appFrame);

            StackLayout mainContainer = new StackLayout();
            Grid.SetRow(mainContainer, 1);

            ScrollView scrollView = new ScrollView();
            StackLayout contentLayout = new StackLayout();

            Grid pointsGrid = new Grid
            {
                Margin = new Thickness(10d),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            StackLayout prizesLayout = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(prizesLayout, 0);

            Grid prizesGrid = new Grid
            {
                Padding = new Thickness(0d, 0d, 0d, 0d),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            prizesGrid.Children.Add(CreatePrizeColumn(0, 140d, "1000", Color.FromRgb(150, 40, 15), "prizeBronze.png", 50d));
            prizesGrid.Children.Add(CreatePrizeColumn(1, 160d, "2000", Color.FromRgb(120, 120, 120), "prizeSilver.png", 50d));
            prizesGrid.Children.Add(CreatePrizeColumn(2, 180d, "3000", Color.FromRgb(231, 140, 3), "prizeGold.png", 50d));
            prizesGrid.Children.Add(CreatePrizeColumn(3, 200d, "4000", Color.FromRgb(137, 125, 106), "prizePlatinum.png", 50d));
            prizesGrid.Children.Add(CreatePrizeColumn(4, 240d, "5000", Color.FromRgb(77, 153, 66), "prizeCube.png", 30d));
            prizesLayout.Children.Add(prizesGrid);
            pointsGrid.Children.Add(prizesLayout);

            StackLayout totalLayout = new StackLayout
            {
                Margin = new Thickness(0d, 0d, 30d, 0d),
                HorizontalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Vertical,
                TranslationY = 20d,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(totalLayout, 0);

            Label totalTitleLabel = new Label
            {
                FontSize = nameFont,
                HorizontalOptions = LayoutOptions.Center,
                Text = "مجموع النقاط"
            };
            totalTitleLabel.SetDynamicResource(Label.FontFamilyProperty, "TTFFont");
            totalTitleLabel.SetDynamicResource(Label.TextColorProperty, "LightNavigationBarColor");
            totalLayout.Children.Add(totalTitleLabel);

            Label studentPointsLabel = new Label
            {
                FontFamily = "TTFFont-Ar",
                FontSize = nameFont,
                HorizontalOptions = LayoutOptions.Center
            };
            studentPointsLabel.SetBinding(Label.TextProperty, "StudentPoints");
            studentPointsLabel.SetDynamicResource(Label.TextColorProperty, "LightNavigationBarColor");
            totalLayout.Children.Add(studentPointsLabel);
            pointsGrid.Children.Add(totalLayout);
            contentLayout.Children.Add(pointsGrid);

            StackLayout progressLayout = new StackLayout
            {
                Margin = new Thickness(0d),
                FlowDirection = FlowDirection.LeftToRight,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 5d
            };

            Grid progressGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(10d, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            Grid barGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(4d, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) }
                }
            };
            Grid.SetColumn(barGrid, 1);

            GradientProgressBar progressBar = new GradientProgressBar();
            Grid.SetColumn(progressBar, 0);
            Grid.SetColumnSpan(progressBar, 3);
            progressBar.SetValue(GradientProgressBar.AlternativeTextColorProperty, Color.FromRgb(4, 99, 225));
            progressBar.SetValue(GradientProgressBar.BarBackgroundColorProperty, Color.LightGray);
            progressBar.SetValue(GradientProgressBar.CornerRadiusProperty, 10f);
            progressBar.SetValue(VisualElement.FlowDirectionProperty, FlowDirection.RightToLeft);
            progressBar.SetValue(GradientProgressBar.FontSizeProperty, 10f);
            progressBar.SetValue(GradientProgressBar.GradientEndColorProperty, Color.FromRgb(255, 198, 55));
            progressBar.SetValue(GradientProgressBar.GradientStartColorProperty, Color.FromRgb(255, 198, 55));
            progressBar.SetValue(VisualElement.HeightRequestProperty, 15d);
            progressBar.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            progressBar.SetBinding(GradientProgressBar.PercentageProperty, "Progress");
            progressBar.SetValue(VisualElement.RotationProperty, 180d);
            progressBar.SetValue(VisualElement.ScaleYProperty, 0.4);
            progressBar.SetValue(GradientProgressBar.TextColorProperty, Color.White);
            barGrid.Children.Add(progressBar);
            barGrid.Children.Add(CreatePointsBadge(0, "TotalPoints"));
            barGrid.Children.Add(CreatePointsBadge(2, "StudentPoints"));

            progressGrid.Children.Add(barGrid);
            progressLayout.Children.Add(progressGrid);
            contentLayout.Children.Add(progressLayout);

            StackLayout prizesListLayout = new StackLayout { Margin = new Thickness(5d) };
            prizesListLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ViewModel");
            bp templateLoader = new bp { root = this };
            DataTemplate itemTemplate = new DataTemplate(templateLoader.LoadDataTemplate);
            templateLoader.parentValues = new object[] { itemTemplate, prizesListLayout, contentLayout, scrollView, mainContainer, rootGrid, this };
            BindableLayout.SetItemTemplate(prizesListLayout, itemTemplate);
            contentLayout.Children.Add(prizesListLayout);

            scrollView.Content = contentLayout;
            mainContainer.Children.Add(scrollView);
            rootGrid.Children.Add(mainContainer);

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("Prize", this);
            if (StyleId == null)
            {
                StyleId = "Prize";
            }
            nameScope.RegisterName("mainConatiner", mainContainer);
            if (mainContainer.StyleId == null)
            {
                mainContainer.StyleId = "mainConatiner";
            }
            Prize = this;
            mainConatiner = mainContainer;

            Content = rootGrid;
        }

        /// <summary>
        /// Builds one tier column with the image in the auto-sized top row and a grey rounded panel
        /// in the star row below. Heights rise from 140 at column 0 to 240 at column 4, so the
        /// panels step up like a podium.
        /// </summary>
        private static Grid CreatePrizeColumn(int column, double height, string points, Color textColor, string image, double imageTranslationY)
        {
            Grid columnGrid = new Grid
            {
                Padding = new OnIdiom<Thickness> { Phone = 10d, Tablet = 25d },
                VerticalOptions = LayoutOptions.EndAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            // The index picks one of the parent grid's five equal star columns.
            Grid.SetColumn(columnGrid, column);

            PancakeView pointsPanel = new PancakeView
            {
                BackgroundColor = Color.FromRgb(229, 229, 229),
                CornerRadius = new OnIdiom<CornerRadius> { Default = 45d, Phone = 35d, Tablet = 100d },
                HeightRequest = height,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Row 1 is the star row, so the panel takes the height left under the image.
            Grid.SetRow(pointsPanel, 1);

            // Anchored to the panel's bottom and lifted 20 units above its edge.
            StackLayout pointsLayout = new StackLayout
            {
                Margin = new Thickness(0d, 0d, 0d, 20d),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End
            };
            pointsLayout.Children.Add(new Label
            {
                FontFamily = "TTFFont-Ar",
                FontSize = 20d,
                HorizontalOptions = LayoutOptions.Center,
                Text = points,
                TextColor = textColor
            });
            pointsLayout.Children.Add(new Label
            {
                Text = "نقطة",
                TextColor = textColor
            });
            pointsPanel.Content = pointsLayout;
            columnGrid.Children.Add(pointsPanel);

            // TranslationY shifts the image down after layout, so it overlaps the panel top
            // without changing row heights. The last tier passes 30 instead of 50.
            Image prizeImage = new Image
            {
                Aspect = Aspect.AspectFill,
                Source = ImageSource.FromFile(image),
                TranslationY = imageTranslationY
            };
            Grid.SetRow(prizeImage, 0);
            columnGrid.Children.Add(prizeImage);

            return columnGrid;
        }

        /// <summary>
        /// Builds a round badge showing a bound point value above a fixed unit label. It is placed
        /// in column 0 or 2 of the bar grid, over an end of the progress bar that spans all three
        /// columns.
        /// </summary>
        private static Grid CreatePointsBadge(int column, string pointsPath)
        {
            Grid badgeGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetColumn(badgeGrid, column);

            Ellipse badge = new Ellipse
            {
                Fill = new SolidColorBrush(Color.FromHex("#f06b68")),
                HeightRequest = 45d,
                HorizontalOptions = LayoutOptions.Center,
                Stroke = new SolidColorBrush(Color.FromHex("#FFFF9900")),
                StrokeThickness = 2d,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 45d
            };
            // The circle, value and unit all share the Auto middle column, so they overlap. Top
            // margins of 5 and 17 stack the two labels inside the circle.
            Grid.SetColumn(badge, 1);
            badgeGrid.Children.Add(badge);

            Label pointsLabel = new Label
            {
                Margin = new Thickness(0d, 5d, 0d, 0d),
                FontFamily = "TTFFont-Ar",
                FontSize = 13d,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White
            };
            // The path resolves against the inherited binding context. For example, "TotalPoints"
            // fills the column 0 badge.
            pointsLabel.SetBinding(Label.TextProperty, pointsPath);
            Grid.SetColumn(pointsLabel, 1);
            badgeGrid.Children.Add(pointsLabel);

            Label unitLabel = new Label
            {
                Margin = new Thickness(0d, 17d, 0d, 0d),
                FontFamily = "TTFFont-Ar",
                FontSize = 11d,
                HorizontalOptions = LayoutOptions.Center,
                Text = "نقطة",
                TextColor = Color.White
            };
            Grid.SetColumn(unitLabel, 1);
            badgeGrid.Children.Add(unitLabel);

            return badgeGrid;
        }
    }
}
