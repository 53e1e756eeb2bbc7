/*
 * Builds a title bar view that exposes bindable commands and text values for the hosting page to
 * set, and sets up two of its named XAML elements from stored settings. The constructor calls
 * InitializeComponent first and then SetUpNavBar, which reads the Settings values once. After
 * that, changing those settings does not update the label or the notification badge. The bindable
 * properties only store and return values through GetValue and SetValue.
 */
using Newtonsoft.Json;
using Prism.Navigation;
using Evvotix.Constant;
using Evvotix.Core.Application.DTOs.Identity;
using Evvotix.Data.DB;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Controls.MainTitlebar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainTitlebarNavBar : ContentView
    {
        /// <summary>
        /// Every BindableProperty here is registered with a null default, so a command or text that
        /// is never set reads back as null.
        /// </summary>
        public static readonly BindableProperty SettingCommandProperty =
            BindableProperty.Create(nameof(SettingCommand), typeof(Command), typeof(MainTitlebarNavBar), null);

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(MainTitlebarNavBar), null);

        public static readonly BindableProperty NotificationCommandProperty =
                  BindableProperty.Create(nameof(NotificationCommand), typeof(Command), typeof(MainTitlebarNavBar), null);

        public Command NotificationCommand
        {
            get => (Command)GetValue(NotificationCommandProperty);
            set => SetValue(NotificationCommandProperty, value);
        }

        public static readonly BindableProperty SearchCommandProperty =
                  BindableProperty.Create(nameof(SearchCommand), typeof(Command), typeof(MainTitlebarNavBar), null);

        public Command SearchCommand
        {
            get => (Command)GetValue(SearchCommandProperty);
            set => SetValue(SearchCommandProperty, value);
        }

        public Command SettingCommand
        {
            get => (Command)GetValue(SettingCommandProperty);
            set => SetValue(SettingCommandProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty HamburgerCommandProperty =
           BindableProperty.Create(nameof(HamburgerCommand), typeof(Command), typeof(MainTitlebarNavBar), null);

        public Command HamburgerCommand
        {
            get => (Command)GetValue(HamburgerCommandProperty);
            set => SetValue(HamburgerCommandProperty, value);
        }

        public static readonly BindableProperty EmployeeNameProperty =
               BindableProperty.Create(nameof(EmployeeName), typeof(string), typeof(MainTitlebarNavBar), null);

        public string EmployeeName
        {
            get => (string)GetValue(EmployeeNameProperty);
            set => SetValue(EmployeeNameProperty, value);
        }

        public static readonly BindableProperty BusinessNameProperty =
              BindableProperty.Create(nameof(BusinessName), typeof(string), typeof(MainTitlebarNavBar), null);

        public string BusinessName
        {
            get => (string)GetValue(BusinessNameProperty);
            set => SetValue(BusinessNameProperty, value);
        }

        public static readonly BindableProperty SubNameProperty =
            BindableProperty.Create(nameof(SubName), typeof(string), typeof(MainTitlebarNavBar), null);

        public string SubName
        {
            get => (string)GetValue(SubNameProperty);
            set => SetValue(SubNameProperty, value);
        }

        public MainTitlebarNavBar()
        {
            // This has to run before SetUpNavBar, because that method uses
            // UnregisterBusinessNameLabel and NotificationValue, and those elements are created
            // here.
            InitializeComponent();

            SetUpNavBar();
        }

        void OnClicked(object sender, System.EventArgs e)
        {

        }


        private void SetUpNavBar()
        {
            // With no employee token the label stays hidden and nothing is parsed; otherwise the
            // label is shown and its text comes from the token.
            if (Settings.EmployeeToken == null)
                UnregisterBusinessNameLabel.IsVisible = false;
            else
            {
                UnregisterBusinessNameLabel.IsVisible = true;

                // The token is JSON for a RegisterationModel. JSON text of null deserializes to
                // null and selects the fixed fallback text below. Malformed JSON makes Json.NET
                // throw, and that exception leaves the constructor.
                var currentUser = JsonConvert.DeserializeObject<RegisterationModel>(Settings.EmployeeToken);
                if (currentUser != null)
                    UnregisterBusinessNameLabel.Text = currentUser.Email;
                else
                    UnregisterBusinessNameLabel.Text = "بدون اشتراك مع هذا الحساب";
            }

            // The badge is shown only when IsNotify is exactly true and Employee is not "-". For
            // example, IsNotify true with Employee "-" hides it, and any non-true IsNotify hides
            // it whatever Employee holds.
            if (Settings.IsNotify != true)
                NotificationValue.IsVisible = false;
            else
                if (Settings.Employee == "-")
                NotificationValue.IsVisible = false;
            else
                NotificationValue.IsVisible = true;
        }
    }
}
