/*
 * Builds the child profile page in code and binds its header, buttons, term picker and three
 * horizontal lists to the page's binding context.
 */
using Evvotix.Constant;
using Evvotix.Controls.Buttons;
using Evvotix.Controls.Forms;
using Evvotix.Controls.MainTitlebar;
using Evvotix.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Parent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChildProfilePage : ContentPage
    {
        /// <summary>
        /// The subscribe button starts hidden, and it only appears when a trigger matches the
        /// child's Subscribed value to the string "False".
        /// </summary>
        private void InitializeComponent()
        {
            childProfile = this;

            var pickerWidth = new OnIdiom<double> { Phone = 180d, Tablet = 200d };
            var pickerHeight = new OnIdiom<double> { Phone = 40d, Tablet = 40d };
            var yellowButtonHeight = new OnIdiom<double> { Phone = 55d, Tablet = 70d };
            var yellowButtonWidth = new OnIdiom<double> { Phone = 160d, Tablet = 200d };

            picker_ddl = new Style(typeof(PickerInputView));
            picker_ddl.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = (double)pickerWidth });
            picker_ddl.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = (double)pickerHeight });

            Resources = new ResourceDictionary
            {
                { "IndexConverter", new IndexValueConverter() },
                { "BoolenConverter", new BoolenConverter() },
                { "CollectionHasElementsConverter", new CollectionHasElementsConverter() },
                { "picker_widthsize", pickerWidth },
                { "picker_heightsize", pickerHeight },
                { "yellowbutton_heightsize", yellowButtonHeight },
                { "yellowbutton_widthsize", yellowButtonWidth }
            };
            Resources.Add(picker_ddl);

            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);

            var blackColor = (Color)Application.Current.Resources["blackColor"];
            var buttonTitleColor = Color.FromRgb(7, 72, 136);

            var scrollView = new ScrollView();
            var contentLayout = new StackLayout();

            var profileLayout = new StackLayout
            {
                Margin = new Thickness(0d),
                Padding = new Thickness(0d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Start
            };

            var appFrame = new AppFrame();
            appFrame.SetBinding(AppFrame.TitleProperty, new Binding("BindingContext.CurrentUser.FullName", source: this));
            appFrame.SetBinding(AppFrame.AvatarUrlProperty, new Binding("BindingContext.CurrentUser.AvatarImage", source: this));
            appFrame.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            appFrame.SetBinding(AppFrame.ChildAvatarUrlProperty, new Binding("BindingContext.CurrentChildUser.AvatarImage", source: this));
            appFrame.SetBinding(AppFrame.ChildStageProperty, new Binding("BindingContext.CurrentChildUser.GradeName", source: this));
            appFrame.SetBinding(AppFrame.ChildTitleProperty, new Binding("BindingContext.CurrentChildUser.FullName", source: this));
            appFrame.SetValue(AppFrame.ShowBackButtonProperty, true);
            appFrame.SetValue(AppFrame.ShowChildProfileProperty, true);
            appFrame.SetValue(AppFrame.ShowLogoutButtonProperty, false);
            appFrame.SetValue(AppFrame.ShowMainProfileProperty, true);
            appFrame.SetValue(AppFrame.ShowStatisticsIconProperty, true);
            appFrame.SetBinding(AppFrame.StatisticsCommandProperty, new Binding("BindingContext.StatisticsNavigationgCommand", source: this));
            profileLayout.Children.Add(appFrame);

            var buttonsLayout = new StackLayout
            {
                Margin = new Thickness(0d, 10d, 0d, 10d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 25d
            };

            var subscribeLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            var subscribeButton = new YellowButton
            {
                IsVisible = false,
                NewHeight = yellowButtonHeight,
                NewWidth = yellowButtonWidth
            };
            subscribeButton.SetValue(YellowButton.TitleProperty, "اشترك الان");
            subscribeButton.SetValue(YellowButton.ImageSourceProperty, ImageSource.FromFile("click.png"));
            subscribeButton.SetValue(YellowButton.TitleColorProperty, buttonTitleColor);
            var subscribeTap = new TapGestureRecognizer();
            subscribeTap.SetBinding(TapGestureRecognizer.CommandProperty, "SubscribeNavigationgCommand");
            subscribeButton.GestureRecognizers.Add(subscribeTap);

            var subscribedTrigger = new DataTrigger(typeof(YellowButton))
            {
                Binding = new Binding("BindingContext.CurrentChildUser.Subscribed", source: this),
                Value = "True"
            };
            subscribedTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            subscribeButton.Triggers.Add(subscribedTrigger);

            var notSubscribedTrigger = new DataTrigger(typeof(YellowButton))
            {
                Binding = new Binding("BindingContext.CurrentChildUser.Subscribed", source: this),
                Value = "False"
            };
            notSubscribedTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            subscribeButton.Triggers.Add(notSubscribedTrigger);

            subscribeLayout.Children.Add(subscribeButton);
            buttonsLayout.Children.Add(subscribeLayout);

            var studyLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            var studyButton = new YellowButton
            {
                NewHeight = yellowButtonHeight,
                NewWidth = yellowButtonWidth
            };
            studyButton.SetValue(YellowButton.TitleProperty, "ابدا المذاكرة");
            studyButton.SetValue(YellowButton.ImageSourceProperty, ImageSource.FromFile("paint.png"));
            studyButton.SetValue(YellowButton.ImageTranslateXProperty, 15d);
            studyButton.SetValue(YellowButton.ImageTranslateYProperty, -8d);
            studyButton.SetValue(YellowButton.TitleColorProperty, buttonTitleColor);
            var studyTap = new TapGestureRecognizer();
            studyTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChildSwitchAccountCommand");
            studyButton.GestureRecognizers.Add(studyTap);
            studyLayout.Children.Add(studyButton);
            buttonsLayout.Children.Add(studyLayout);

            profileLayout.Children.Add(buttonsLayout);

            var subjectsSection = new StackLayout
            {
                Margin = new Thickness(0d),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var termLayout = new StackLayout
            {
                Margin = new Thickness(0d, 0d, 15d, 0d),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var subjectsLabel = new Label
            {
                FontSize = 18d,
                Text = "المواد الدراسية",
                TextColor = blackColor,
                VerticalOptions = LayoutOptions.Center
            };
            termLayout.Children.Add(subjectsLabel);

            picker = new PickerInputView
            {
                DisplayMember = new Binding("TermName"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                NewHeight = pickerHeight,
                NewWidth = pickerWidth,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            picker.SetBinding(PickerInputView.IndexProperty, "CurrentTerm");
            picker.SetBinding(PickerInputView.PickerCommandProperty, "FilterTermCommand");
            picker.SetBinding(PickerInputView.PickerCommandParameterProperty, new Binding("SelectedItem", source: picker));
            picker.SetValue(PickerInputView.PlaceHolderTextProperty, "اختر الفصل الدراسي");
            picker.SetBinding(PickerInputView.SelectedItemProperty, "CurrentSelectedTerm");
            picker.SetBinding(PickerInputView.SrcProperty, "OnlineTerms");
            termLayout.Children.Add(picker);
            subjectsSection.Children.Add(termLayout);

            Subjects = new CollectionView
            {
                HeightRequest = 210d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal) { ItemSpacing = 3d },
                Header = new BoxView { HeightRequest = 1d, WidthRequest = 1d },
                Footer = new BoxView { HeightRequest = 1d, WidthRequest = 1d }
            };
            Subjects.SetBinding(ItemsView.ItemsSourceProperty, "FilteredSubjects", BindingMode.TwoWay);
            var subjectsTemplate = new SubjectsItemTemplate
            {
                parentValues = new object[] { Subjects, subjectsSection, profileLayout, contentLayout, scrollView, this },
                root = this
            };
            Subjects.ItemTemplate = new DataTemplate(subjectsTemplate.LoadDataTemplate);
            subjectsSection.Children.Add(Subjects);
            profileLayout.Children.Add(subjectsSection);

            var teachersSection = new StackLayout
            {
                Margin = new Thickness(0d),
                Orientation = StackOrientation.Vertical,
                Spacing = 0d,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var teachersLabel = new Label
            {
                Margin = new Thickness(0d, 0d, 20d, 0d),
                FontSize = 18d,
                Text = "المعلمين",
                TextColor = blackColor,
                VerticalOptions = LayoutOptions.Center
            };
            teachersSection.Children.Add(teachersLabel);

            teacherList = new CollectionView
            {
                Margin = new Thickness(0d, 0d, 15d, 0d),
                BackgroundColor = Color.Transparent,
                HeightRequest = 80d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal),
                VerticalOptions = LayoutOptions.Start,
                Header = new BoxView { HeightRequest = 1d, WidthRequest = 1d },
                Footer = new BoxView { HeightRequest = 1d, WidthRequest = 1d }
            };
            teacherList.SetBinding(ItemsView.ItemsSourceProperty, "TeacherList", BindingMode.TwoWay);
            var teachersTemplate = new TeachersItemTemplate
            {
                parentValues = new object[] { teacherList, teachersSection, profileLayout, contentLayout, scrollView, this },
                root = this
            };
            teacherList.ItemTemplate = new DataTemplate(teachersTemplate.LoadDataTemplate);
            teachersSection.Children.Add(teacherList);
            profileLayout.Children.Add(teachersSection);

            var classesSection = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var classesLabel = new Label
            {
                Margin = new Thickness(0d, 0d, 20d, 10d),
                FontSize = 18d,
                Text = "الفصول",
                TextColor = blackColor,
                VerticalOptions = LayoutOptions.Center
            };
            classesSection.Children.Add(classesLabel);

            classesList = new CollectionView
            {
                Margin = new Thickness(0d, 0d, 15d, 0d),
                HeightRequest = 100d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
                {
                    ItemSpacing = 5d,
                    SnapPointsAlignment = SnapPointsAlignment.Center
                },
                Header = new BoxView { HeightRequest = 1d, WidthRequest = 1d },
                Footer = new BoxView { HeightRequest = 1d, WidthRequest = 1d }
            };
            classesList.SetBinding(ItemsView.ItemsSourceProperty, "ClassList", BindingMode.TwoWay);
            var classesTemplate = new ClassesItemTemplate
            {
                parentValues = new object[] { classesList, classesSection, profileLayout, contentLayout, scrollView, this },
                root = this
            };
            classesList.ItemTemplate = new DataTemplate(classesTemplate.LoadDataTemplate);
            classesSection.Children.Add(classesList);
            profileLayout.Children.Add(classesSection);

            contentLayout.Children.Add(profileLayout);

            var removeLayout = new StackLayout
            {
                Margin = new Thickness(5d, 25d, 15d, 5d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            var removeButton = new SubmitButtonView
            {
                HeightRequest = 35d,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 110d
            };
            removeButton.SetBinding(SubmitButtonView.ActionCommandProperty, new Binding("BindingContext.RemoveStudentCommand", source: this));
            removeButton.SetValue(SubmitButtonView.ButtonFontSizeProperty, 24d);
            removeButton.SetValue(SubmitButtonView.ButtonHeightProperty, 35d);
            removeButton.SetValue(SubmitButtonView.ButtonTextProperty, "حذف الطالب");
            removeButton.SetValue(SubmitButtonView.ButtonWidthProperty, 170d);
            removeLayout.Children.Add(removeButton);
            contentLayout.Children.Add(removeLayout);

            scrollView.Content = contentLayout;
            Content = scrollView;
        }
    }
}
