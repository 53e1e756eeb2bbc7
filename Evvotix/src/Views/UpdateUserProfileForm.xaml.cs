/*
 * Builds the profile-update page in code. It merges shared control styles and converters into the
 * page resources, then lays out a right-to-left header grid above a scrolling form. The form's
 * inputs, pickers and buttons bind to the view model that Prism autowires.
 */
using System;
using System.Collections.Generic;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Prism.Behaviors;
using Prism.Mvvm;
using Evvotix.Controls.Buttons;
using Evvotix.Controls.Forms;
using Evvotix.Controls.MainTitlebar;
using Evvotix.Converters;
using Evvotix.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateUserProfileForm : ContentPage
    {
        public UpdateUserProfileForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resources is assigned first because GetResource checks the page resources before the
        /// application resources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new CustomControls());
            resources.Add("FirstErrorConverter", new FirstErrorConverter());
            resources.Add("StringToBoolenConverter", new StringToBoolenConverter());
            Resources = resources;

            updateForm = this;
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            BackgroundColor = Color.White;
            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);

            var rootGrid = new Grid();
            var scrollView = new ScrollView { VerticalOptions = LayoutOptions.FillAndExpand };
            var contentLayout = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var formLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 20, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var avatarsLayout = new StackLayout
            {
                Margin = new Thickness(5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var genderSection = new StackLayout();
            var genderRow = new StackLayout
            {
                Margin = new Thickness(15, 0, 15, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.7, GridUnitType.Star) });

            var headerGrid = new Grid
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var backgroundImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                CacheType = CacheType.None,
                Source = "loginBG.png",
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(backgroundImage, 0);
            headerGrid.Children.Add(backgroundImage);

            var titleLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 5),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "تسجيل مستخدم جديد",
                TextColor = Color.White,
                TranslationY = -5,
                VerticalOptions = LayoutOptions.EndAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                WidthRequest = 260
            };
            Grid.SetRow(titleLabel, 0);
            headerGrid.Children.Add(titleLabel);
            rootGrid.Children.Add(headerGrid);

            var titleBar = new AppFrame();
            Grid.SetRow(titleBar, 0);
            titleBar.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            titleBar.SetBinding(AppFrame.ExitCommandProperty, new Binding("BindingContext.LogoutCommand", source: this));
            rootGrid.Children.Add(titleBar);

            Grid.SetRow(scrollView, 1);

            MyCollectionView = new CollectionView
            {
                Margin = new Thickness(5),
                BackgroundColor = Color.White,
                HeightRequest = ByIdiom(100, 130, 90),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                ItemsLayout = LinearItemsLayout.Horizontal
            };
            MyCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "AvatarViewModel.AvatarsList");
            MyCollectionView.SetBinding(SelectableItemsView.SelectedItemProperty, "AvatarViewModel.SelectedAvatar", BindingMode.TwoWay);
            MyCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "OnAvatarSelectedCommmand");
            MyCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: MyCollectionView));
            MyCollectionView.SelectionMode = SelectionMode.Single;

            var avatarTemplate = new DataTemplate();
            var avatarTemplateLoader = new af
            {
                parentValues = new object[] { avatarTemplate, MyCollectionView, avatarsLayout, formLayout, contentLayout, scrollView, rootGrid, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)avatarTemplate).LoadTemplate = avatarTemplateLoader.LoadDataTemplate;
            MyCollectionView.ItemTemplate = avatarTemplate;
            avatarsLayout.Children.Add(MyCollectionView);
            formLayout.Children.Add(avatarsLayout);

            var mobileInput = new IputView { HorizontalOptions = LayoutOptions.StartAndExpand };
            mobileInput.SetBinding(IputView.ErrorsProperty, new Binding("ViewModel.MobileNumber.Errors", converter: (IValueConverter)GetResource("FirstErrorConverter")));
            mobileInput.SetBinding(VisualElement.IsEnabledProperty, "IsMobileEnabled");
            mobileInput.SetBinding(IputView.IsValidProperty, "ViewModel.MobileNumber.IsValid");
            mobileInput.SetValue(IputView.KeyboardProperty, Keyboard.Numeric);
            mobileInput.NewHeight = (double)GetResource("customeinput_heightsize");
            mobileInput.NewWidth = (double)GetResource("customeinput_widthsize");
            mobileInput.SetValue(IputView.PlaceholderProperty, "رقم المحمول");
            mobileInput.SetBinding(IputView.ValueProperty, "ViewModel.MobileNumber.Value");
            var mobileDisabledTrigger = new DataTrigger(typeof(IputView))
            {
                Binding = new Binding("IsMobileEnabled"),
                Value = "False"
            };
            mobileDisabledTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 });
            mobileInput.Triggers.Add(mobileDisabledTrigger);
            formLayout.Children.Add(mobileInput);

            picker = new PickerInputView
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            picker.DisplayMember = new Binding("name");
            picker.SetBinding(PickerInputView.ErrorsProperty, new Binding("ViewModel.StudyingYear.Errors", converter: (IValueConverter)GetResource("FirstErrorConverter")));
            picker.HorizontalOptions = LayoutOptions.FillAndExpand;
            picker.NewHeight = (double)GetResource("picker_heightsize");
            picker.NewWidth = (double)GetResource("picker_widthsize");
            picker.SetBinding(PickerInputView.PickerCommandProperty, "SelectYOBCommand");
            picker.SetBinding(PickerInputView.PickerCommandParameterProperty, new Binding("SelectedItem", source: picker));
            picker.SetValue(PickerInputView.PlaceHolderTextProperty, "سنة الميلاد");
            picker.SetBinding(PickerInputView.SelectedItemProperty, "SupportedYearsViewModel.SelectedStudingYear");
            picker.SetBinding(PickerInputView.SrcProperty, "YOBViewModel.YearsOfBirthList");
            picker.VerticalOptions = LayoutOptions.CenterAndExpand;
            formLayout.Children.Add(picker);

            var locationLayout = new StackLayout
            {
                Margin = new Thickness(20, 20, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            var countryLayout = new StackLayout
            {
                FlowDirection = FlowDirection.RightToLeft,
                Orientation = StackOrientation.Horizontal
            };

            country = new CheckBox { Color = Color.Gray };
            var countryCheckedBehavior = new EventToCommandBehavior { EventName = "CheckedChanged" };
            countryCheckedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "OnCountryCheckedCommand");
            country.Behaviors.Add(countryCheckedBehavior);
            countryLayout.Children.Add(country);

            var countryLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)GetResource("TTFFont"),
                FontSize = 16,
                Text = "بلدي مصر",
                TextColor = Color.Gray,
                VerticalOptions = LayoutOptions.Center
            };
            countryLayout.Children.Add(countryLabel);
            locationLayout.Children.Add(countryLayout);

            pickerGonernorate = new PickerInputView
            {
                Margin = new Thickness(0, 0, 10, 0),
                Padding = new Thickness(0)
            };
            pickerGonernorate.DisplayMember = new Binding("Name");
            pickerGonernorate.SetBinding(PickerInputView.ErrorsProperty, new Binding("ViewModel.Governorate.Errors", converter: (IValueConverter)GetResource("FirstErrorConverter")));
            pickerGonernorate.IsVisible = false;
            pickerGonernorate.NewHeight = (double)GetResource("picker_heightsize");
            pickerGonernorate.NewWidth = ByIdiom(190, 360, 90);
            pickerGonernorate.SetBinding(PickerInputView.PickerCommandProperty, "SelectGovernorateCommand");
            pickerGonernorate.SetBinding(PickerInputView.PickerCommandParameterProperty, new Binding("SelectedItem", source: pickerGonernorate));
            pickerGonernorate.SetValue(PickerInputView.PlaceHolderTextProperty, "اختر المحافظة");
            pickerGonernorate.SetBinding(PickerInputView.SrcProperty, "GovernoratesViewModel.Governorates");
            pickerGonernorate.VerticalOptions = LayoutOptions.CenterAndExpand;

            var showGovernorateTrigger = new DataTrigger(typeof(PickerInputView))
            {
                Binding = new Binding("ViewModel.Country.Value"),
                Value = "1"
            };
            showGovernorateTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            pickerGonernorate.Triggers.Add(showGovernorateTrigger);

            var hideGovernorateTrigger = new DataTrigger(typeof(PickerInputView))
            {
                Binding = new Binding("ViewModel.Country.Value"),
                Value = "0"
            };
            hideGovernorateTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            pickerGonernorate.Triggers.Add(hideGovernorateTrigger);

            locationLayout.Children.Add(pickerGonernorate);
            formLayout.Children.Add(locationLayout);

            var genderTitleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                Text = "اختر النوع",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            genderRow.Children.Add(genderTitleLabel);

            genderList = new FlexLayout
            {
                Margin = new Thickness(0, 0, 20, 0),
                AlignContent = FlexAlignContent.SpaceEvenly,
                Direction = FlexDirection.RowReverse,
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                JustifyContent = FlexJustify.Start
            };
            genderList.SetBinding(BindableLayout.ItemsSourceProperty, "GendersViewModel.Genders");

            var genderTemplate = new DataTemplate();
            var genderTemplateLoader = new ag
            {
                parentValues = new object[] { genderTemplate, genderList, genderRow, genderSection, formLayout, contentLayout, scrollView, rootGrid, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)genderTemplate).LoadTemplate = genderTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(genderList, genderTemplate);
            genderRow.Children.Add(genderList);
            genderSection.Children.Add(genderRow);

            var genderErrorLabel = new Label();
            genderErrorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ViewModel.UserAccount.Gender.Errors", converter: new Xamarin.CommunityToolkit.Converters.IsNotNullOrEmptyConverter()));
            genderErrorLabel.Style = (Style)GetResource("input_error_label");
            genderErrorLabel.SetBinding(Label.TextProperty, new Binding("ViewModel.UserAccount.Gender.Errors", converter: (IValueConverter)GetResource("FirstErrorConverter")));
            genderSection.Children.Add(genderErrorLabel);

            formLayout.Children.Add(genderSection);
            contentLayout.Children.Add(formLayout);

            var buttonsLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

            var submitButton = new SubmitButtonView
            {
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            submitButton.SetBinding(SubmitButtonView.ActionCommandProperty, new Binding("BindingContext.OnUpdateProfileCommand", source: this));
            submitButton.SetValue(SubmitButtonView.ButtonFontSizeProperty, 35d);
            submitButton.SetValue(SubmitButtonView.ButtonHeightProperty, 60d);
            submitButton.SetValue(SubmitButtonView.ButtonTextProperty, "استكمال");
            submitButton.SetValue(SubmitButtonView.ButtonWidthProperty, 140d);
            buttonsLayout.Children.Add(submitButton);

            var skipButton = new SubmitButtonView
            {
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            skipButton.SetBinding(SubmitButtonView.ActionCommandProperty, new Binding("BindingContext.OnSkipUpdateCommand", source: this));
            skipButton.SetValue(SubmitButtonView.ButtonFontSizeProperty, 35d);
            skipButton.SetValue(SubmitButtonView.ButtonHeightProperty, 60d);
            skipButton.SetValue(SubmitButtonView.ButtonTextProperty, "لاحقًا");
            skipButton.SetValue(SubmitButtonView.ButtonWidthProperty, 140d);
            buttonsLayout.Children.Add(skipButton);

            contentLayout.Children.Add(buttonsLayout);

            var validationLayout = new StackLayout();
            var validationLabel = new Label
            {
                Margin = new Thickness(0, -10, 0, 0),
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)GetResource("TTFFont"),
                FontSize = (double)GetResource("valildationfontsize"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex("#D4145A"),
                VerticalOptions = LayoutOptions.Start
            };
            validationLabel.SetBinding(Label.TextProperty, "ValidationError.ErrorMessage");
            validationLayout.Children.Add(validationLabel);
            contentLayout.Children.Add(validationLayout);

            scrollView.Content = contentLayout;
            rootGrid.Children.Add(scrollView);

            Content = rootGrid;
        }

        /// <summary>
        /// For example, ByIdiom(100, 130, 90) returns 130 on a tablet and 90 on any non-phone,
        /// non-tablet idiom.
        /// </summary>
        private static double ByIdiom(double phone, double tablet, double defaultValue)
        {
            if (Device.Idiom == TargetIdiom.Phone)
                return phone;
            if (Device.Idiom == TargetIdiom.Tablet)
                return tablet;
            return defaultValue;
        }

        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            // A missing key stops page construction here.
            throw new KeyNotFoundException($"Resource '{key}' was not found.");
        }
    }
}
