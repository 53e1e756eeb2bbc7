/*
 * Builds the class-search page entirely in code. InitializeComponent lays out a title bar, a frame
 * holding three tab buttons, and three input sections above a results list, and it stores the tabs
 * and sections in fields. CreateTabButton, CreateSearchRow and CreateTemplateLayout build the
 * repeated pieces. Each search row's image button binds by path to a view-model command. Bindings
 * without an explicit source resolve against the BindingContext that ViewModelLocator auto-wires.
 * Styles, fonts and sizes all go through FindStaticResource, which prefers page resources over
 * application ones.
 */
namespace Evvotix.Views.TabTemplates {
    using System;
    using Prism.Mvvm;
    using Evvotix.Controls;
    using Evvotix.Controls.MainTitlebar;
    using Xamarin.Forms;
    using PancakeView = Xamarin.Forms.PancakeView.PancakeView;

    public partial class ClassSearchTabPage : Xamarin.Forms.ContentPage {

        /// <summary>
        /// Builds the page in code: title bar in row 0, the three search tabs in row 1, and the
        /// three input templates with the result list in the star-sized row 2.
        /// </summary>
        private void InitializeComponent() {
            classsearch = this;
            this.SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            this.SetValue(ViewModelLocator.AutowireViewModelProperty, (bool?)true);
            this.BackgroundColor = Color.White;
            NavigationPage.SetHasNavigationBar(this, false);

            var grid = new Grid {
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                },
            };

            var mainTitlebar = new AppFrame();
            mainTitlebar.SetValue(AppFrame.TitleProperty, "البحث عن فصل");
            Grid.SetRow(mainTitlebar, 0);
            mainTitlebar.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            mainTitlebar.SetValue(AppFrame.ShowBackButtonProperty, true);
            mainTitlebar.SetValue(AppFrame.ShowLogoutButtonProperty, false);
            mainTitlebar.SetValue(AppFrame.ShowMainProfileProperty, false);
            mainTitlebar.SetValue(AppFrame.ShowMainTitleOnlyProperty, true);
            mainTitlebar.SetValue(AppFrame.ShowSecondTitleProperty, false);
            grid.Children.Add(mainTitlebar);

            var filterFrame = new Frame {
                Margin = new Thickness(5, 5, 5, 5),
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                CornerRadius = 5F,
                HasShadow = false,
            };
            Grid.SetRow(filterFrame, 1);

            var tabsGrid = new Grid {
                Margin = new Thickness(5),
                Padding = new Thickness(5),
                BackgroundColor = Color.White,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                ColumnSpacing = 5,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            selahtab = CreateTabButton("نجم المدرسة", this.SelahFilterClicked);
            var selahTabView = new PancakeView {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                CornerRadius = new CornerRadius(0, 30, 0, 30),
                HeightRequest = 60,
                Content = selahtab,
            };
            Grid.SetColumn(selahTabView, 0);
            tabsGrid.Children.Add(selahTabView);

            nametab = CreateTabButton("إسم/رقم", this.NamePhoneFilterClicked);
            var nameTabView = new PancakeView {
                CornerRadius = new CornerRadius(0),
                HeightRequest = 60,
                Content = nametab,
            };
            Grid.SetColumn(nameTabView, 1);
            tabsGrid.Children.Add(nameTabView);

            codeapp = CreateTabButton("كود الفصل", this.CodeFilterClicked);
            var codeTabView = new PancakeView {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                CornerRadius = new CornerRadius(30, 0, 30, 0),
                HeightRequest = 60,
                Content = codeapp,
            };
            Grid.SetColumn(codeTabView, 2);
            tabsGrid.Children.Add(codeTabView);

            filterFrame.Content = tabsGrid;
            grid.Children.Add(filterFrame);

            var classesLayout = new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
            };
            Grid.SetRow(classesLayout, 2);

            var teacherpicker = new BorderlessPicker {
                Margin = new Thickness(5, 0, 5, 0),
                BackgroundColor = Color.Transparent,
                FontFamily = (string)FindStaticResource("TTFFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemDisplayBinding = new Binding("SubjectFullName"),
            };
            teacherpicker.SetBinding(Picker.ItemsSourceProperty, "SubjectsList", BindingMode.OneWay);
            teacherpicker.SetBinding(Picker.SelectedItemProperty, "SelectedSubject");
            templateone = CreateTemplateLayout("اختر المادة الدراسية", CreateSearchRow(teacherpicker, "SearchBySubjectCommand"));
            classesLayout.Children.Add(templateone);

            var teacherEntry = new BorderlessEntry {
                Margin = new Thickness(5, 0, 5, 0),
                BackgroundColor = Color.Transparent,
                FontFamily = (string)FindStaticResource("TTFFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            teacherEntry.SetBinding(Entry.TextProperty, "TeacherClassParamter");
            templatetwo = CreateTemplateLayout("إدخل اسم معلمك او رقم الموبايل", CreateSearchRow(teacherEntry, "SearchByTeacherCommand"));
            classesLayout.Children.Add(templatetwo);

            var classCodeEntry = new BorderlessEntry {
                Margin = new Thickness(5, 0, 5, 0),
                BackgroundColor = Color.Transparent,
                FontFamily = (string)FindStaticResource("TTFFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Keyboard = Keyboard.Numeric,
            };
            classCodeEntry.SetBinding(Entry.TextProperty, "ViewModel.ClassId");
            templatethree = CreateTemplateLayout("إدخل كود الفصل لإرسال طلب الإنضمام", CreateSearchRow(classCodeEntry, "SearchForClassCommand"));
            classesLayout.Children.Add(templatethree);

            var templateLoader = new ClassItemTemplate { root = this };
            var classResultTemplate = new DataTemplate(templateLoader.LoadDataTemplate);
            var classesShow = new CollectionView {
                Margin = new Thickness(10),
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                SelectionMode = SelectionMode.None,
                VerticalOptions = LayoutOptions.Start,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical) {
                    Span = 1,
                    VerticalItemSpacing = 10,
                },
            };
            classesShow.SetBinding(ItemsView.ItemsSourceProperty, "ClassSearchResult");
            templateLoader.parentValues = new object[] { classResultTemplate, classesShow, classesLayout, grid, this };
            classesShow.ItemTemplate = classResultTemplate;
            classesShow.Footer = new BoxView { HeightRequest = 0, WidthRequest = 0 };
            classesLayout.Children.Add(classesShow);

            grid.Children.Add(classesLayout);
            this.Content = grid;
        }

        private Button CreateTabButton(string text, EventHandler clicked) {
            var button = new Button {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                CornerRadius = 0,
            };
            // The handler is attached once when the button is built and never removed, so each tab
            // button keeps its page handler for its whole life.
            button.Clicked += clicked;
            // The cast throws if the resource under "tabbutton" is not a Style, and the lookup
            // throws if the key exists in neither dictionary.
            button.Style = (Style)FindStaticResource("tabbutton");
            button.Text = text;
            return button;
        }

        /// <summary>
        /// Stacks a bold caption above a search row. TablabelSize must hold a boxed double, because
        /// the unboxing cast throws on an int resource.
        /// </summary>
        private StackLayout CreateTemplateLayout(string caption, View searchRow) {
            var captionLabel = new Label {
                Margin = new Thickness(0, 0, 5, 0),
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)FindStaticResource("TTFFont"),
                FontSize = (double)FindStaticResource("TablabelSize"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = caption,
                TextColor = Color.Black,
            };
            return new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 10,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { captionLabel, searchRow },
            };
        }

        /// <summary>
        /// Wraps the input in a rounded frame with a black border and places the search image
        /// button beside it, in a row fixed at 50 units high.
        /// </summary>
        private StackLayout CreateSearchRow(View input, string commandPath) {
            var inputFrame = new Frame {
                Padding = new Thickness(5, 0, 5, 0),
                BackgroundColor = Color.White,
                BorderColor = Color.Black,
                CornerRadius = 25F,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = input,
            };
            var searchButton = new ImageButton {
                BackgroundColor = Color.Transparent,
                Source = ImageSource.FromFile("search.png"),
            };
            // The binding path is resolved against the page's BindingContext, so each row's button
            // runs the named command on the auto-wired view model.
            searchButton.SetBinding(ImageButton.CommandProperty, commandPath);
            return new StackLayout {
                Padding = new Thickness(10, 0, 10, 0),
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                Children = { inputFrame, searchButton },
            };
        }

        /// <summary>
        /// Looks in the page's own resources first, then in the application's. If neither holds the
        /// key, the application lookup throws, so every style, font and size key used here must
        /// exist in one of them.
        /// </summary>
        private object FindStaticResource(string key) {
            // The null check lets the lookup fall through to the application dictionary when the
            // page has no dictionary of its own.
            if (this.Resources != null && this.Resources.TryGetValue(key, out var value)) {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
