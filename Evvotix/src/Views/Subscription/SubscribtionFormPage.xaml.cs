/*
 * Builds the subscription page in code: resources, title bar, a bound offer list, phone and
 * operator inputs, payment buttons, and failure and already-subscribed panels. Data triggers on
 * FailToLoad, SubscribedAlready, TPayEnabled and FawryEnabled switch which parts show.
 */
using System;
using System.Reflection;

using Xamarin.Forms;

using Evvotix.Styles;
using Evvotix.Controls.Buttons;
using Evvotix.Converters;
using Evvotix.Controls.Forms;
using Prism.Mvvm;
using Evvotix.Controls.MainTitlebar;

namespace Evvotix.Views.Subscription {
    public partial class SubscribtionFormPage : ContentPage {
        private SubscribtionFormPage subscription;
        private ScrollView originalsubscribtion;
        /// <summary>
        /// Registered as "productOfferList" in the page's name scope, so each offer row can bind
        /// its tap command to this list's context.
        /// </summary>
        private StackLayout productOfferList;
        private PickerInputView pickerOperators;

        public SubscribtionFormPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the page in code.
        /// </summary>
        private void InitializeComponent() {
            var pageBackgroundColor = Color.FromHex("#F7F7F7");
            var primaryTextColor = Color.FromHex("#4d426d");
            var buttonBackgroundColor = Color.FromHex("#b3e3ef");

            subscription = this;

            // Page resources
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.MergedDictionaries.Add(new CustomControls());
            resources.Add("BoolenConverter", new BoolenConverter());
            resources.Add("EnumTypeToListConverter", new EnumTypeToListConverter());
            var firstErrorConverter = new FirstErrorConverter();
            resources.Add("FirstErrorConverter", firstErrorConverter);

            var buttonMargin = new OnIdiom<Thickness> { Phone = new Thickness(0), Tablet = new Thickness(0, 0, 0, 5) };
            resources.Add("buttonMargin", buttonMargin);
            var buttonFontSize = new OnIdiom<double> { Phone = 18d, Tablet = 26d };
            resources.Add("buttonFontSize", buttonFontSize);

            var defaultButton = new Style(typeof(Button));
            defaultButton.Setters.Add(new Setter { Property = View.MarginProperty, Value = (Thickness)buttonMargin });
            defaultButton.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = (double)buttonFontSize });
            defaultButton.Setters.Add(new Setter { Property = Button.FontFamilyProperty, Value = Resource<string>("TTFFont") });
            defaultButton.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            defaultButton.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = primaryTextColor });
            defaultButton.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = buttonBackgroundColor });
            defaultButton.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 40 });
            defaultButton.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            defaultButton.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            defaultButton.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 240d });
            resources.Add("defaultbutton", defaultButton);

            var radioChoiceSize = new OnIdiom<double> { Phone = 16d, Tablet = 24d };
            resources.Add("radioChoiceSize", radioChoiceSize);
            var radioButtonFont = new OnPlatform<string> { Android = "icomoon.ttf#icomoon", iOS = "icomoon" };
            resources.Add("radioButtonFont", radioButtonFont);

            var radioButton = new Style(typeof(Label));
            radioButton.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = (double)radioChoiceSize });
            radioButton.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            radioButton.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "version2" });
            resources.Add("radioButton", radioButton);

            // Page
            SetValue(ViewModelLocator.AutowireViewModelProperty, (bool?)true);
            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);

            var rootGrid = new Grid
            {
                BackgroundColor = pageBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });

            // Title bar
            var appFrame = new AppFrame
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.Transparent,
                TranslationY = -7d
            };
            Grid.SetRow(appFrame, 0);
            appFrame.SetBinding(AppFrame.BackCommandProperty, new Binding("BindingContext.BackCommand", source: this));
            appFrame.SetValue(AppFrame.BackgroundImageProperty, ImageSource.FromFile("subscribeB.svg"));
            appFrame.SetValue(AppFrame.ShowBackButtonProperty, true);
            appFrame.SetValue(AppFrame.ShowBackgroundImageProperty, true);
            appFrame.SetValue(AppFrame.ShowChildProfileProperty, false);
            appFrame.SetValue(AppFrame.ShowLogoutButtonProperty, false);
            appFrame.SetValue(AppFrame.ShowMainProfileProperty, false);
            rootGrid.Children.Add(appFrame);

            var scrollView = new ScrollView { Margin = new Thickness(0, 0, 0, 0) };
            Grid.SetRow(scrollView, 1);
            originalsubscribtion = scrollView;

            var contentGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                FlowDirection = FlowDirection.RightToLeft,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0d,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Subscription form
            var mainLayout = new StackLayout
            {
                Margin = new Thickness(0),
                BackgroundColor = pageBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 10d,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(mainLayout, 0);
            mainLayout.Triggers.Add(VisibilityTrigger(typeof(StackLayout), "FailToLoad", false, true));
            mainLayout.Triggers.Add(VisibilityTrigger(typeof(StackLayout), "FailToLoad", true, false));
            mainLayout.Triggers.Add(VisibilityTrigger(typeof(StackLayout), "SubscribedAlready", false, true));
            mainLayout.Triggers.Add(VisibilityTrigger(typeof(StackLayout), "SubscribedAlready", true, false));

            var promoCodeButton = new SubmitButtonView
            {
                HeightRequest = 50d,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 290d
            };
            promoCodeButton.SetBinding(SubmitButtonView.ActionCommandProperty, new Binding("BindingContext.FirePromoCodePopupCommand", source: this));
            promoCodeButton.SetValue(SubmitButtonView.ButtonFontSizeProperty, 25d);
            promoCodeButton.SetValue(SubmitButtonView.ButtonHeightProperty, 50d);
            promoCodeButton.SetValue(SubmitButtonView.ButtonTextProperty, "إستخدم البروموكود");
            promoCodeButton.SetValue(SubmitButtonView.ButtonWidthProperty, 290d);
            mainLayout.Children.Add(promoCodeButton);

            var offersFrame = new Frame
            {
                Margin = new Thickness(10, 0, 10, 0),
                Padding = new Thickness(10, 10, 0, 0),
                BackgroundColor = pageBackgroundColor,
                CornerRadius = 7f,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var offersLayout = new StackLayout
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0d
            };

            productOfferList = new StackLayout
            {
                Margin = new Thickness(0),
                Orientation = StackOrientation.Vertical,
                Spacing = 10d
            };
            // The offer template finds the list by its name, as the compiled XAML registered it.
            global::Xamarin.Forms.Internals.INameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("productOfferList", productOfferList);
            productOfferList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("ProductOfferViewModel.ProductOffers"));
            var productOfferTemplateLoader = new ProductOfferTemplateLoader { root = this };
            var productOfferTemplate = new DataTemplate(productOfferTemplateLoader.LoadDataTemplate);
            productOfferTemplateLoader.parentValues = new object[] { productOfferTemplate, productOfferList, offersLayout, offersFrame, mainLayout, contentGrid, scrollView, rootGrid, this };
            BindableLayout.SetItemTemplate(productOfferList, productOfferTemplate);
            offersLayout.Children.Add(productOfferList);

            var paymentOptionErrorLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 0),
                FontFamily = Resource<string>("TTFFont"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Red
            };
            paymentOptionErrorLabel.SetBinding(Label.TextProperty, new Binding("SubscriptionBaseViewModel.Errors[SelectedPaymentOption]", converter: firstErrorConverter));
            offersLayout.Children.Add(paymentOptionErrorLabel);

            offersFrame.Content = offersLayout;
            mainLayout.Children.Add(offersFrame);

            var formLayout = new StackLayout
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var inputsLayout = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 0),
                Padding = new Thickness(0),
                Spacing = 5d
            };

            var mobileNumberInput = new IputView
            {
                Margin = new Thickness(0, 0, 20, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            mobileNumberInput.SetValue(IputView.TitleProperty, "رقم التليفون");
            mobileNumberInput.SetBinding(IputView.ErrorsProperty, new Binding("ViewModel.MobileNumber.Errors", converter: firstErrorConverter));
            mobileNumberInput.SetValue(IputView.IsRequiredProperty, true);
            mobileNumberInput.SetBinding(IputView.IsValidProperty, new Binding("ViewModel.MobileNumber.IsValid"));
            mobileNumberInput.SetValue(IputView.KeyboardProperty, Keyboard.Numeric);
            mobileNumberInput.NewHeight = Resource<double>("customeinput_heightsize");
            mobileNumberInput.NewWidth = Resource<double>("customeinput_widthsize");
            mobileNumberInput.SetBinding(IputView.ValueProperty, new Binding("ViewModel.MobileNumber.Value"));
            inputsLayout.Children.Add(mobileNumberInput);

            pickerOperators = new PickerInputView
            {
                Margin = new Thickness(0, 20, 20, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            pickerOperators.SetValue(PickerInputView.TitleProperty, "اختار الشبكة");
            pickerOperators.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 0, 0, 0));
            pickerOperators.DisplayMember = new Binding("Brand");
            pickerOperators.SetBinding(PickerInputView.ErrorsProperty, new Binding("ViewModel.MobileOperator.Errors", converter: firstErrorConverter));
            pickerOperators.SetValue(PickerInputView.IsRequiredProperty, true);
            pickerOperators.NewHeight = Resource<double>("picker_heightsize");
            pickerOperators.NewWidth = Resource<double>("picker_widthsize");
            pickerOperators.SetBinding(PickerInputView.PickerCommandProperty, new Binding("SelectOperatorOptionCommand"));
            pickerOperators.SetBinding(PickerInputView.PickerCommandParameterProperty, new Binding("SelectedItem", source: pickerOperators));
            pickerOperators.SetValue(PickerInputView.PlaceHolderTextProperty, "اختار الشبكة");
            pickerOperators.SetBinding(PickerInputView.SelectedItemProperty, new Binding("MobileNetworkViewModel.SelectedOperatorItem"));
            pickerOperators.SetBinding(PickerInputView.SrcProperty, new Binding("MobileNetworkViewModel.MobileOperatorList"));
            inputsLayout.Children.Add(pickerOperators);

            formLayout.Children.Add(inputsLayout);

            // Payment options
            var paymentGrid = new Grid
            {
                Margin = new Thickness(0, 20, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var directBillingLayout = new StackLayout
            {
                Margin = new Thickness(0, 30, 0, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(directBillingLayout, 0);

            var directBillingButton = new SubmitButtonView
            {
                HeightRequest = 50d,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 290d
            };
            directBillingButton.SetBinding(SubmitButtonView.ActionCommandProperty, new Binding("BindingContext.DirectBillingBuyCommand", source: this));
            directBillingButton.SetValue(SubmitButtonView.ButtonFontSizeProperty, 28d);
            directBillingButton.SetValue(SubmitButtonView.ButtonHeightProperty, 50d);
            directBillingButton.SetValue(SubmitButtonView.ButtonTextProperty, "دفع الآن");
            directBillingButton.SetValue(SubmitButtonView.ButtonWidthProperty, 290d);
            directBillingButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("TPayEnabled"));
            directBillingLayout.Children.Add(directBillingButton);

            var directBillingStoppedLabel = new Label
            {
                Margin = new Thickness(5),
                FontAttributes = FontAttributes.Bold,
                FontFamily = Resource<string>("TTFFont"),
                FontSize = 16d,
                IsVisible = false,
                Text = "الخدمة متوقفة الان من المصدر",
                TextColor = Color.Red
            };
            directBillingStoppedLabel.Triggers.Add(VisibilityTrigger(typeof(Label), "TPayEnabled", true, false));
            directBillingStoppedLabel.Triggers.Add(VisibilityTrigger(typeof(Label), "TPayEnabled", false, true));
            directBillingLayout.Children.Add(directBillingStoppedLabel);

            paymentGrid.Children.Add(directBillingLayout);

            var fawryLayout = new StackLayout
            {
                Margin = new Thickness(0, 30, 0, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsVisible = true,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(fawryLayout, 1);

            var fawryButton = new SubmitButtonView
            {
                HeightRequest = 50d,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 290d
            };
            fawryButton.SetBinding(SubmitButtonView.ActionCommandProperty, new Binding("BindingContext.FawryCommand", source: this));
            fawryButton.SetValue(SubmitButtonView.ButtonFontSizeProperty, 28d);
            fawryButton.SetValue(SubmitButtonView.ButtonHeightProperty, 50d);
            fawryButton.SetValue(SubmitButtonView.ButtonTextProperty, "فوري");
            fawryButton.SetValue(SubmitButtonView.ButtonWidthProperty, 290d);
            fawryButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("FawryEnabled"));
            fawryLayout.Children.Add(fawryButton);

            var fawryStoppedLabel = new Label
            {
                Margin = new Thickness(5),
                FontAttributes = FontAttributes.Bold,
                FontFamily = Resource<string>("TTFFont"),
                FontSize = 16d,
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = false,
                Text = "خدمة فوري متوقفة الان من المصدر",
                TextColor = Color.Red
            };
            fawryStoppedLabel.Triggers.Add(VisibilityTrigger(typeof(Label), "FawryEnabled", false, true));
            fawryStoppedLabel.Triggers.Add(VisibilityTrigger(typeof(Label), "FawryEnabled", true, false));
            fawryLayout.Children.Add(fawryStoppedLabel);

            paymentGrid.Children.Add(fawryLayout);

            formLayout.Children.Add(paymentGrid);
            mainLayout.Children.Add(formLayout);
            contentGrid.Children.Add(mainLayout);

            // Load failure
            var failToLoadLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(failToLoadLayout, 1);
            failToLoadLayout.Triggers.Add(VisibilityTrigger(typeof(StackLayout), "FailToLoad", true, true));
            failToLoadLayout.Triggers.Add(VisibilityTrigger(typeof(StackLayout), "FailToLoad", false, false));

            failToLoadLayout.Children.Add(new Label
            {
                Margin = new Thickness(5),
                FontAttributes = FontAttributes.Bold,
                FontFamily = Resource<string>("TTFFont"),
                FontSize = 16d,
                Text = "حدث خطا في الاتصال الانترنت",
                TextColor = primaryTextColor
            });

            var reloadButton = new Button
            {
                BackgroundColor = buttonBackgroundColor,
                CornerRadius = 18,
                FontFamily = Resource<string>("TTFFont"),
                FontSize = 18d,
                Text = "اعادة المحاولة",
                TextColor = primaryTextColor
            };
            reloadButton.SetBinding(Button.CommandProperty, new Binding("ReloadDataCommand"));
            failToLoadLayout.Children.Add(reloadButton);

            contentGrid.Children.Add(failToLoadLayout);

            // Already subscribed
            var subscribedAlreadyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(subscribedAlreadyLayout, 1);
            subscribedAlreadyLayout.Triggers.Add(VisibilityTrigger(typeof(StackLayout), "SubscribedAlready", true, true));
            subscribedAlreadyLayout.Triggers.Add(VisibilityTrigger(typeof(StackLayout), "SubscribedAlready", false, false));

            subscribedAlreadyLayout.Children.Add(new Label
            {
                Margin = new Thickness(5),
                FontAttributes = FontAttributes.Bold,
                FontFamily = Resource<string>("TTFFont"),
                FontSize = 16d,
                Text = "انت بالفعل مشترك",
                TextColor = primaryTextColor
            });

            var backButton = new Button
            {
                BackgroundColor = buttonBackgroundColor,
                CornerRadius = 18,
                FontFamily = Resource<string>("TTFFont"),
                FontSize = 18d,
                Text = "عودة",
                TextColor = primaryTextColor
            };
            backButton.SetBinding(Button.CommandProperty, new Binding("BackCommand"));
            subscribedAlreadyLayout.Children.Add(backButton);

            contentGrid.Children.Add(subscribedAlreadyLayout);

            scrollView.Content = contentGrid;
            rootGrid.Children.Add(scrollView);
            Content = rootGrid;

            T Resource<T>(string key)
            {
                object value = null;
                if (!Resources.TryGetValue(key, out value) && Application.Current != null)
                    Application.Current.Resources.TryGetValue(key, out value);
                switch (value)
                {
                    case OnPlatform<T> onPlatform:
                        return onPlatform;
                    case OnIdiom<T> onIdiom:
                        return onIdiom;
                    default:
                        return (T)value;
                }
            }

            DataTrigger VisibilityTrigger(Type targetType, string path, bool value, bool isVisible)
            {
                var trigger = new DataTrigger(targetType) { Binding = new Binding(path), Value = value };
                trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = isVisible });
                return trigger;
            }
        }
    }
}
