/*
 * Builds the quiz-result page in code. A title bar and header bind to the view model's
 * QuizActivity, a picker of classes passes its selected item to SelectedClassChangedCommand, and a
 * Filters list is drawn by FilterItemTemplate. Page resources, merged with CustomControls, are
 * assigned before any FindStaticResource call reads them.
 */
using Prism.Mvvm;
using Evvotix.Controls.Forms;
using Evvotix.Controls.MainTitlebar;
using Evvotix.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeacherQuizResultPage : ContentPage
    {
        public TeacherQuizResultPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var pageResources = new ResourceDictionary();
            pageResources.MergedDictionaries.Add(new CustomControls());

            TeacherQuizResult = this;
            picker = new PickerInputView();

            Resources = pageResources;
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);

            var rootGrid = new Grid
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var titleBar = new AppFrame();
            titleBar.SetBinding(AppFrame.TitleProperty, new Binding("BindingContext.QuizActivity.Name", source: this));
            Grid.SetRow(titleBar, 0);
            titleBar.SetBinding(AppFrame.AccountCommandProperty, new Binding("BindingContext.AccountSettingCommand", source: this));
            titleBar.SetValue(AppFrame.AvatarUrlProperty, "examsdetailsCircle.png");
            titleBar.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            titleBar.SetBinding(AppFrame.ExitCommandProperty, new Binding("BindingContext.LogoutCommand", source: this));
            titleBar.SetValue(AppFrame.IsRoundAvatarProperty, true);
            titleBar.SetValue(AppFrame.ShowBackButtonProperty, true);
            titleBar.SetValue(AppFrame.ShowMainProfileProperty, true);
            rootGrid.Children.Add(titleBar);

            var contentLayout = new StackLayout
            {
                Margin = new Thickness(0, 40, 0, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(contentLayout, 1);

            var headerLayout = new StackLayout
            {
                Margin = new Thickness(0, 20, 20, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };
            Grid.SetColumn(headerLayout, 1);

            var quizTitleLabel = new Label
            {
                Margin = new Thickness(0),
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Center
            };
            var formattedTitle = new FormattedString();
            var sentSpan = new Span { Text = "تم ارسال " };
            sentSpan.SetDynamicResource(Span.TextColorProperty, "infoColor");
            formattedTitle.Spans.Add(sentSpan);
            var quizNameSpan = new Span();
            quizNameSpan.SetBinding(Span.TextProperty, "QuizActivity.Name");
            quizNameSpan.SetDynamicResource(Span.TextColorProperty, "infoColor");
            formattedTitle.Spans.Add(quizNameSpan);
            quizTitleLabel.FormattedText = formattedTitle;
            headerLayout.Children.Add(quizTitleLabel);

            var quizDateLabel = new Label
            {
                Margin = new Thickness(0, 0, 20, 0),
                FontFamily = "TTFFont-Ar",
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Center
            };
            quizDateLabel.SetBinding(Label.TextProperty, new Binding("QuizActivity.QuiztDate", stringFormat: "{0:yyyy-MM-dd}"));
            quizDateLabel.SetDynamicResource(Label.TextColorProperty, "infoColor");
            headerLayout.Children.Add(quizDateLabel);
            contentLayout.Children.Add(headerLayout);

            picker.Margin = new Thickness(0, 20, 20, 0);
            picker.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 0, 0, 0));
            picker.DisplayMember = new Binding("ClassName");
            picker.NewHeight = (double)FindStaticResource("picker_heightsize");
            picker.NewWidth = (double)FindStaticResource("picker_widthsize");
            picker.SetBinding(PickerInputView.PickerCommandProperty, "SelectedClassChangedCommand");
            picker.SetBinding(PickerInputView.PickerCommandParameterProperty, new Binding("SelectedItem", source: picker));
            picker.SetValue(PickerInputView.PlaceHolderTextProperty, "الفصول المشاركة");
            picker.SetValue(PickerInputView.PlaceholderProperty, "الفصول المشاركة");
            picker.SetBinding(PickerInputView.SelectedItemProperty, "FilterSelectedItem");
            picker.SetBinding(PickerInputView.SrcProperty, "ViewModel");
            contentLayout.Children.Add(picker);

            var classesView = new CollectionView
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = true
            };
            Grid.SetRow(classesView, 3);
            classesView.SetBinding(ItemsView.ItemsSourceProperty, "Filters");
            classesView.VerticalOptions = LayoutOptions.StartAndExpand;

            var itemTemplate = new DataTemplate();
            var filterItemTemplate = new FilterItemTemplate
            {
                parentValues = new object[] { itemTemplate, classesView, contentLayout, rootGrid, this },
                root = this
            };
            ((IDataTemplate)itemTemplate).LoadTemplate = filterItemTemplate.LoadDataTemplate;
            classesView.ItemTemplate = itemTemplate;

            var emptyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            var emptyLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontFamily = (string)FindStaticResource("TTFFont"),
                FontSize = 20,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            emptyLayout.Children.Add(emptyLabel);
            classesView.EmptyView = emptyLayout;
            classesView.Footer = new BoxView { HeightRequest = 0, WidthRequest = 0 };
            contentLayout.Children.Add(classesView);

            rootGrid.Children.Add(contentLayout);
            Content = rootGrid;
        }

        private object FindStaticResource(string key)
        {
            // Looks in the page's resources, including the merged CustomControls, before the
            // application's; these must already be assigned to Resources.
            if (Resources.TryGetValue(key, out var value))
                return value;
            // The application dictionary indexer throws when the key is absent there too.
            return Application.Current.Resources[key];
        }
    }
}
