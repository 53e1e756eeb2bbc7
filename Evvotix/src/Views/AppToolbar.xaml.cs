/*
 * A reusable toolbar view that shows or hides the back button, menu, logo, user name and page
 * title defined in its XAML, and recolors its background and labels. Each bindable property has a
 * static change callback that casts the bindable object back to AppToolbar and copies the new
 * value onto named child elements. The CLR wrappers skip equal values before calling SetValue and
 * then raise OnPropertyChanged. The constructor sets the starting visibility once
 * InitializeComponent has created those elements. Back taps reach Label_Tapped, which runs the
 * bound BackButtonCommand or, if none is bound, the view model's BackCommand.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;
using Evvotix.ViewModels;


namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppToolbar : ContentView
    {
        #region Bindable Properties
        /// <summary>
        /// Defaults to false, so the back controls start hidden. The change callback runs only when
        /// the stored value really changes, so setting false explicitly never triggers it; the
        /// constructor handles the hidden starting state instead.
        /// </summary>
        public static readonly BindableProperty IsBackEnabledProperty =
            BindableProperty.Create(nameof(IsBackEnabled),
                typeof(bool),
                typeof(AppToolbar),
                false, BindingMode.TwoWay,
                propertyChanged: IsBackEnabledPropertyChanged);

        /// <summary>
        /// Visibility and IsEnabled move together for both the button and its container, so a
        /// hidden back control can't receive taps. Convert.ToBoolean turns a null newValue into
        /// false, which hides the controls.
        /// </summary>
        static void IsBackEnabledPropertyChanged(BindableObject bindable,
            object oldValue, object newValue)
        {
            AppToolbar control = (AppToolbar)bindable;
            control.backbtn.IsVisible = System.Convert.ToBoolean(newValue);
            control.backcontainer.IsVisible = System.Convert.ToBoolean(newValue);
            control.backbtn.IsEnabled = System.Convert.ToBoolean(newValue);
            control.backcontainer.IsEnabled = System.Convert.ToBoolean(newValue);
        }

        /// <summary>
        /// Returning early on an equal value avoids a redundant SetValue and a duplicate
        /// PropertyChanged notification. This early return applies only when the property is set
        /// through this wrapper, not through a binding.
        /// </summary>
        public bool IsBackEnabled
        {
            get => (bool)GetValue(IsBackEnabledProperty);
            set
            {
                if (IsBackEnabled == value)
                    return;
                SetValue(IsBackEnabledProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to white. The callback writes only to toolbarcontainer, so the background of
        /// the other child elements is not changed here.
        /// </summary>
        public static readonly BindableProperty ToolbarBackgroundColorProperty =
            BindableProperty.Create(nameof(ToolbarBackgroundColor),
                typeof(Color),
                typeof(AppToolbar),
                Color.White, BindingMode.TwoWay,
                propertyChanged: ToolbarBackgroundColorPropertyChanged);

        static void ToolbarBackgroundColorPropertyChanged(BindableObject bindable,
            object oldValue, object newValue)
        {
            AppToolbar control = (AppToolbar)bindable;
            control.toolbarcontainer.BackgroundColor = (Color)newValue;
        }

        public Color ToolbarTitleTextColor
        {
            get => (Color)GetValue(ToolbarTitleTextColorProperty);
            set
            {
                if (ToolbarTitleTextColor == value)
                    return;
                SetValue(ToolbarTitleTextColorProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ToolbarTitleTextColorProperty =
            BindableProperty.Create(nameof(ToolbarTitleTextColor),
                typeof(Color),
                typeof(AppToolbar),
                Color.FromHex("4d426d"), BindingMode.TwoWay,
                propertyChanged: ToolbarTitleTextColorPropertyChanged);

        /// <summary>
        /// A single chained assignment gives the same color to the back button, the logo text, the
        /// user name text and the page title label. By default all four show the hex color from the
        /// Create call, because callbacks fire only on a change.
        /// </summary>
        static void ToolbarTitleTextColorPropertyChanged(BindableObject bindable,
            object oldValue, object newValue)
        {
            AppToolbar control = (AppToolbar)bindable;
            control.backbtn.TextColor = control.logotext.TextColor = control.usernametext.TextColor = control.pagetitletxt.TextColor =  (Color)newValue;
        }

        public Color ToolbarBackgroundColor
        {
            get => (Color)GetValue(ToolbarBackgroundColorProperty);
            set
            {
                if (ToolbarBackgroundColor == value)
                    return;
                SetValue(ToolbarBackgroundColorProperty, value);
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Only logocontiner's visibility follows this property after construction. Its IsEnabled
        /// is set only in the constructor.
        /// </summary>
        public static readonly BindableProperty HasLogoProperty =
            BindableProperty.Create(nameof(HasLogo),
                typeof(bool),
                typeof(AppToolbar),
                false, BindingMode.TwoWay,
                propertyChanged: HasLogoPropertyChanged);

        static void HasLogoPropertyChanged(BindableObject bindable,
            object oldValue, object newValue)
        {
            AppToolbar control = (AppToolbar)bindable;
            control.logocontiner.IsVisible = System.Convert.ToBoolean(newValue);
        }

        public bool HasLogo
        {
            get => (bool)GetValue(HasLogoProperty);
            set
            {
                if (HasLogo == value)
                    return;
                SetValue(HasLogoProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Like HasLogo, this toggles only username.IsVisible at runtime, while the constructor
        /// also sets IsEnabled.
        /// </summary>
        public static readonly BindableProperty HasUserNameProperty =
            BindableProperty.Create(nameof(HasUserName),
                typeof(bool),
                typeof(AppToolbar),
                false, BindingMode.TwoWay,
                propertyChanged: HasUserNamePropertyChanged);

        static void HasUserNamePropertyChanged(BindableObject bindable,
            object oldValue, object newValue)
        {
            AppToolbar control = (AppToolbar)bindable;
            control.username.IsVisible = System.Convert.ToBoolean(newValue);
        }

        public bool HasUserName
        {
            get => (bool)GetValue(HasUserNameProperty);
            set
            {
                if (HasUserName == value)
                    return;
                SetValue(HasUserNameProperty, value);
                OnPropertyChanged();
            }
        }


        public static readonly BindableProperty HasPageTitleProperty =
            BindableProperty.Create(nameof(HasPageTitle),
                typeof(bool),
                typeof(AppToolbar),
                false, BindingMode.TwoWay,
                propertyChanged: HasPageTitlePropertyChanged);

        /// <summary>
        /// Shows or hides only the title container. The constructor hides the logo and user name
        /// when a title is shown, but this callback leaves them as they are.
        /// </summary>
        static void HasPageTitlePropertyChanged(BindableObject bindable,
            object oldValue, object newValue)
        {
            AppToolbar control = (AppToolbar)bindable;
            control.pagetitle.IsVisible = System.Convert.ToBoolean(newValue);
        }


        /// <summary>
        /// Defaults to string.Empty rather than null, so pagetitletxt starts with empty text.
        /// </summary>
        public static readonly BindableProperty PageTitleTextProperty =
            BindableProperty.Create(nameof(PageTitleText),
                typeof(string),
                typeof(AppToolbar),
                string.Empty, BindingMode.TwoWay,
                propertyChanged: PageTitleTextPropertyChanged);

        public string PageTitleText
        {
            get => (string)GetValue(PageTitleTextProperty);
            set
            {
                // Ordinal comparison treats "Home" and "home" as different, so a change in case
                // still updates the label.
                if (string.Equals(PageTitleText, value, StringComparison.Ordinal))
                    return;
                SetValue(PageTitleTextProperty, value);
                OnPropertyChanged();
            }
        }

        static void PageTitleTextPropertyChanged(BindableObject bindable,
            object oldValue, object newValue)
        {
            AppToolbar control = (AppToolbar)bindable;
            // Convert.ToString returns an empty string for a null value, so the label never
            // receives null.
            control.pagetitletxt.Text = System.Convert.ToString(newValue);
        }

        public bool HasPageTitle
        {
            get => (bool)GetValue(HasPageTitleProperty);
            set
            {
                if (HasPageTitle == value)
                    return;
                SetValue(HasPageTitleProperty, value);
                OnPropertyChanged();
            }
        }


        public static readonly BindableProperty IsMenuEnabledProperty =
            BindableProperty.Create(nameof(IsMenuEnabled),
                typeof(bool),
                typeof(AppToolbar),
                false, BindingMode.TwoWay,
                propertyChanged: IsMenuEnabledPropertyChanged);

        /// <summary>
        /// Visibility and IsEnabled follow together; the constructor also sets menu.IsEnabled to
        /// false, and showing the menu later re-enables it.
        /// </summary>
        static void IsMenuEnabledPropertyChanged(BindableObject bindable,
            object oldValue, object newValue)
        {
            AppToolbar control = (AppToolbar)bindable;
            control.menu.IsVisible = System.Convert.ToBoolean(newValue);
            control.menu.IsEnabled = System.Convert.ToBoolean(newValue);
        }

        public bool IsMenuEnabled
        {
            get => (bool)GetValue(IsMenuEnabledProperty);
            set
            {
                if (IsMenuEnabled == value)
                    return;
                SetValue(IsMenuEnabledProperty, value);
                OnPropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because the steps below use the named elements it
        /// creates. When a new instance is built, the properties still hold their defaults from
        /// Create, so these branches set up the first layout that the change callbacks would
        /// otherwise never apply.
        /// </summary>
        public AppToolbar()
        {
            InitializeComponent();



            if (IsBackEnabled == false)
            {
                backbtn.IsVisible = false;
                backbtn.IsEnabled = false;
                //back  image
                backcontainer.IsEnabled = false;
                backcontainer.IsVisible = false;
            }
            else
            {
                backbtn.IsVisible = true;
                backbtn.IsEnabled = true;
                //back  image
                backcontainer.IsEnabled = true;
                backcontainer.IsVisible = true;
            }

            if (IsMenuEnabled == false)
            {
                menu.IsVisible = false;
                menu.IsEnabled = false;
            }
            else
            {
                menu.IsVisible = true;
                menu.IsEnabled = true;
            }
            if (HasLogo == false)
            {
                logocontiner.IsVisible = false;
                logocontiner.IsEnabled = false;
            }
            else
            {
                logocontiner.IsVisible = true;
                logocontiner.IsEnabled = true;
            }

            if (HasUserName == false)
            {
                username.IsVisible = false;
                username.IsEnabled = false;
            }
            else
            {
                username.IsVisible = true;
                username.IsEnabled = true;
            }

            // The page title takes precedence. With HasPageTitle true, the logo and user name are
            // hidden even if their own flags are true, and the early return skips hiding the
            // title.
            if (HasPageTitle != false)
            {
                pagetitle.IsVisible = true;


                logocontiner.IsVisible = false;
                username.IsVisible = false;
                return;
            }

            // This step is reached only when no page title is wanted.
            pagetitle.IsVisible = false;
        }

        #region "Command Fields"

        /// <summary>
        /// Binds OneWay with a null default. A null value is what sends Label_Tapped to the view
        /// model's back command.
        /// </summary>
        public static readonly BindableProperty BackButtonCommandProperty =
            BindableProperty.Create(nameof(BackButtonCommand),
                typeof(ICommand),
                typeof(AppToolbar),
                default(ICommand),
                BindingMode.OneWay
                );


        public ICommand BackButtonCommand
        {
            get => (ICommand)GetValue(BackButtonCommandProperty);
            set
            {
                // Equals compares by reference unless the command type overrides it, so assigning
                // the same instance again does nothing.
                if (Equals(BackButtonCommand, value))
                    return;
                SetValue(BackButtonCommandProperty, value);
                // Raises a change for OnTap as well, because OnTap's getter wraps the current
                // BackButtonCommand. Bindings to OnTap then read it again and get a Command for
                // the new value.
                OnPropertyChanged(nameof(OnTap));
                OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Does nothing for a null command. It calls Execute only when CanExecute(null) returns
        /// true, and passes null as the parameter both times.
        /// </summary>
        public static void Execute(ICommand command)
        {
            if (command == null)
                return;
            if (command.CanExecute(null))
                command.Execute(null);
        }

        /// <summary>
        /// Builds a new Command on every read. The lambda reads BackButtonCommand when it runs, not
        /// when the Command is created.
        /// </summary>
        public Command OnTap
        {
            get
            {
                return new Command(
                () =>
                {
                    Execute(BackButtonCommand);
                });
            }
        }

        /// <summary>
        /// Requires BindingContext to be an AppToolbarViewModel when no BackButtonCommand is bound.
        /// The as-cast yields null for any other type, and the BackCommand access then throws a
        /// NullReferenceException. A bound command is run only when CanExecute(null) allows it.
        /// </summary>
        private void Label_Tapped(object sender, EventArgs e)
        {
            //no back command bound, so use the view model's back command
            if (BackButtonCommand == null)
            {
                (BindingContext as AppToolbarViewModel).BackCommand.Execute();
            }
            // else the command maybe back navigation or any custom navigation
            else if (BackButtonCommand.CanExecute(null))
                BackButtonCommand.Execute(null);

        }
    }
}
