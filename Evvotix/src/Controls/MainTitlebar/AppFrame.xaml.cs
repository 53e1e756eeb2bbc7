/*
 * Defines a reusable view that is its own BindingContext, so bindings in its markup can read the
 * bindable properties declared below: text, image URLs, visibility flags, colours, a background
 * image and commands. Apart from NewHeightRequest, each property wrapper reads through GetValue.
 * On assignment from code, each setter returns early when the new value equals the current one,
 * and otherwise calls SetValue and raises PropertyChanged. Taps on the account area go through
 * OnTap, which passes AccountCommand to the static Execute helper, so a missing or disabled
 * command is ignored. NewHeightRequest is computed from the current main page width on every read
 * rather than stored.
 */
using Plugin.DeviceOrientation;
using Plugin.DeviceOrientation.Abstractions;
using Prism.Commands;
using Prism.Unity.Ioc;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Evvotix.Controls.MainTitlebar
{
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)][DesignTimeVisible(true)]
	public partial class AppFrame : Xamarin.Forms.ContentView
	{
		/// <summary>
		/// Text properties here are registered with an empty-string default, so an unbound one
		/// reads back as that default rather than null until something assigns null to it.
		/// </summary>
		public static readonly Xamarin.Forms.BindableProperty AvatarUrlProperty =
			Xamarin.Forms.BindableProperty.Create("AvatarUrl", typeof(string), typeof(AppFrame), "");

		public static readonly Xamarin.Forms.BindableProperty IsRoundAvatarProperty =
			Xamarin.Forms.BindableProperty.Create("IsRoundAvatar", typeof(bool), typeof(AppFrame),default(bool));


		public static readonly Xamarin.Forms.BindableProperty TitleProperty =
			Xamarin.Forms.BindableProperty.Create("Title", typeof(string), typeof(AppFrame), "");

		public static readonly Xamarin.Forms.BindableProperty TitleSpanProperty =
			Xamarin.Forms.BindableProperty.Create("TitleSpan", typeof(string), typeof(AppFrame), "");

		public static readonly Xamarin.Forms.BindableProperty ShowMainTitleOnlyProperty =
			Xamarin.Forms.BindableProperty.Create("ShowMainTitleOnly", typeof(bool), typeof(AppFrame), false);

		/// <summary>
		/// Defaults to true, as do ShowNotification, ShowBackButton and ShowMenuButton. Every other
		/// bool property in this class starts false, so a page must switch those four off
		/// explicitly to hide them.
		/// </summary>
		public static readonly Xamarin.Forms.BindableProperty ShowMainProfileProperty =
			Xamarin.Forms.BindableProperty.Create("ShowMainProfile", typeof(bool), typeof(AppFrame), true);

		public static readonly Xamarin.Forms.BindableProperty SecondTitleProperty =
			Xamarin.Forms.BindableProperty.Create("SecondTitle", typeof(string), typeof(AppFrame), "");

		public static readonly Xamarin.Forms.BindableProperty ShowSecondTitleProperty =
			Xamarin.Forms.BindableProperty.Create("ShowSecondTitle", typeof(bool), typeof(AppFrame), false);

		public static readonly Xamarin.Forms.BindableProperty ShowChildProfileProperty =
			Xamarin.Forms.BindableProperty.Create("ShowChildProfile", typeof(bool), typeof(AppFrame), false);

		public static readonly Xamarin.Forms.BindableProperty ChildAvatarUrlProperty =
			Xamarin.Forms.BindableProperty.Create("ChildAvatarUrl", typeof(string), typeof(AppFrame), "");

		public static readonly Xamarin.Forms.BindableProperty ChildTitleProperty =
			Xamarin.Forms.BindableProperty.Create("ChildTitle", typeof(string), typeof(AppFrame), "");

		public static readonly Xamarin.Forms.BindableProperty ChildStageProperty =
			Xamarin.Forms.BindableProperty.Create("ChildStage", typeof(string), typeof(AppFrame), "");

		public static readonly Xamarin.Forms.BindableProperty NotificationIconSourceProperty =
			Xamarin.Forms.BindableProperty.Create("NotificationIconSource", typeof(string), typeof(AppFrame), "");

		public static readonly Xamarin.Forms.BindableProperty ShowNotificationProperty =
			Xamarin.Forms.BindableProperty.Create("ShowNotification", typeof(bool), typeof(AppFrame), true);

		public static readonly Xamarin.Forms.BindableProperty ShowLogoutButtonProperty =
			Xamarin.Forms.BindableProperty.Create("ShowLogoutButton", typeof(bool), typeof(AppFrame), false);

		public static readonly Xamarin.Forms.BindableProperty ShowBackButtonProperty =
			Xamarin.Forms.BindableProperty.Create("ShowBackButton", typeof(bool), typeof(AppFrame), true);

		public static readonly Xamarin.Forms.BindableProperty ShowPrizeIconProperty =
			Xamarin.Forms.BindableProperty.Create("ShowPrizeIcon", typeof(bool), typeof(AppFrame), false);

		public static readonly Xamarin.Forms.BindableProperty IsSubscribedProperty =
			Xamarin.Forms.BindableProperty.Create("IsSubscribed", typeof(bool), typeof(AppFrame), false);

		public static readonly Xamarin.Forms.BindableProperty ShowAvtarEditIconProperty =
			Xamarin.Forms.BindableProperty.Create("ShowAvtarEditIcon", typeof(bool), typeof(AppFrame), false);

		public static readonly Xamarin.Forms.BindableProperty ShowMenuButtonProperty =
			Xamarin.Forms.BindableProperty.Create("ShowMenuButton", typeof(bool), typeof(AppFrame), true);

		public static readonly Xamarin.Forms.BindableProperty AccountCommandProperty =
			Xamarin.Forms.BindableProperty.Create("AccountCommand", typeof(ICommand), typeof(AppFrame), null);

		/// <summary>
		/// Registered with the Prism DelegateCommand type rather than ICommand, so values given to
		/// this property must be DelegateCommand instances, unlike the other command properties,
		/// which accept any ICommand.
		/// </summary>
		public static readonly Xamarin.Forms.BindableProperty OpenMenuCommandProperty =
			Xamarin.Forms.BindableProperty.Create("OpenMenuCommand", typeof(DelegateCommand), typeof(AppFrame),
				default(DelegateCommand));

		public static readonly Xamarin.Forms.BindableProperty BackCommandProperty =
			Xamarin.Forms.BindableProperty.Create("BackCommand", typeof(ICommand), typeof(AppFrame),
				default(ICommand));

		public static readonly Xamarin.Forms.BindableProperty PrizeCommandProperty =
			Xamarin.Forms.BindableProperty.Create("PrizeCommand", typeof(ICommand), typeof(AppFrame),
				default(ICommand));

		public static readonly Xamarin.Forms.BindableProperty ExitCommandProperty =
			Xamarin.Forms.BindableProperty.Create("ExitCommand", typeof(ICommand), typeof(AppFrame),
				default(ICommand));

		public static readonly Xamarin.Forms.BindableProperty ShowStatisticsIconProperty =
			Xamarin.Forms.BindableProperty.Create("ShowStatisticsIcon", typeof(bool), typeof(AppFrame), false);

		public static readonly Xamarin.Forms.BindableProperty StatisticsCommandProperty =
			Xamarin.Forms.BindableProperty.Create("StatisticsCommand", typeof(ICommand), typeof(AppFrame),
				default(ICommand));

		public static readonly Xamarin.Forms.BindableProperty IsNewBackgroundProperty =
			Xamarin.Forms.BindableProperty.Create("IsNewBackground", typeof(bool), typeof(AppFrame), false);

		/// <summary>
		/// Uses nameof, so renaming the wrapper keeps the registered name in step. The properties
		/// registered with string literals must have their names kept in sync with their wrappers
		/// by hand, or bindings by name will not find them.
		/// </summary>
		public static readonly Xamarin.Forms.BindableProperty NewBackgroundProperty =
			Xamarin.Forms.BindableProperty.Create(nameof(NewBackground), typeof(Xamarin.Forms.Color), typeof(AppFrame),
				default(Xamarin.Forms.Color));

		public static readonly Xamarin.Forms.BindableProperty ShowBackgroundImageProperty =
			Xamarin.Forms.BindableProperty.Create("ShowBackgroundImage", typeof(bool), typeof(AppFrame), false);

		public static readonly Xamarin.Forms.BindableProperty BackgroundImageProperty =
			Xamarin.Forms.BindableProperty.Create(nameof(BackgroundImage), typeof(Xamarin.Forms.ImageSource), typeof(AppFrame),
				default(Xamarin.Forms.ImageSource));

		public static readonly Xamarin.Forms.BindableProperty NewHeightRequestProperty =
			Xamarin.Forms.BindableProperty.Create("NewHeightRequest", typeof(int), typeof(AppFrame), default(int));

		/// <summary>
		/// Like every wrapper here, this setter runs only when code assigns the property. XAML
		/// bindings and styles call SetValue on the bindable property directly, so neither the
		/// early return nor the extra notification applies to them.
		/// </summary>
		public string AvatarUrl
		{
			get =>
				(string) GetValue(AvatarUrlProperty);
			set
			{
				// Ordinal comparison matches exact characters only. Two nulls count as equal, so
				// assigning null when the value is already null does nothing.
				if (string.Equals(AvatarUrl, value, StringComparison.Ordinal))
					return;

				SetValue(AvatarUrlProperty, value);
				// SetValue already notifies listeners under the registered property name when the
				// value changes. This call raises PropertyChanged again, using the caller's member
				// name.
				OnPropertyChanged();
			}
		}

		public bool IsRoundAvatar
		{
			get =>
				(bool) GetValue(IsRoundAvatarProperty);
			set
			{
				if (IsRoundAvatar == value)
					return;

				SetValue(IsRoundAvatarProperty, value);
				OnPropertyChanged();
			}
		}

		public string Title
		{
			get =>
				(string) GetValue(TitleProperty);
			set
			{
				if (string.Equals(Title, value, StringComparison.Ordinal))
					return;

				SetValue(TitleProperty, value);
				OnPropertyChanged();
			}
		}

		public string TitleSpan
		{
			get =>
				(string) GetValue(TitleSpanProperty);
			set
			{
				if (string.Equals(TitleSpan, value, StringComparison.Ordinal))
					return;

				SetValue(TitleSpanProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowMainProfile
		{
			get =>
				(bool) GetValue(ShowMainProfileProperty);
			set
			{
				if (ShowMainProfile == value)
					return;

				SetValue(ShowMainProfileProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowMainTitleOnly
		{
			get =>
				(bool) GetValue(ShowMainTitleOnlyProperty);
			set
			{
				if (ShowMainTitleOnly == value)
					return;

				SetValue(ShowMainTitleOnlyProperty, value);
				OnPropertyChanged();
			}
		}

		public string SecondTitle
		{
			get =>
				(string) GetValue(SecondTitleProperty);
			set
			{
				if (string.Equals(SecondTitle, value, StringComparison.Ordinal))
					return;

				SetValue(SecondTitleProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowSecondTitle
		{
			get =>
				(bool) GetValue(ShowSecondTitleProperty);
			set
			{
				if (ShowSecondTitle == value)
					return;

				SetValue(ShowSecondTitleProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowChildProfile
		{
			get =>
				(bool) GetValue(ShowChildProfileProperty);
			set
			{
				if (ShowChildProfile == value)
					return;

				SetValue(ShowChildProfileProperty, value);
				OnPropertyChanged();
			}
		}

		public string ChildAvatarUrl
		{
			get =>
				(string) GetValue(ChildAvatarUrlProperty);
			set
			{
				if (string.Equals(ChildAvatarUrl, value, StringComparison.Ordinal))
					return;

				SetValue(ChildAvatarUrlProperty, value);
				OnPropertyChanged();
			}
		}

		public string ChildTitle
		{
			get =>
				(string) GetValue(ChildTitleProperty);
			set
			{
				if (string.Equals(ChildTitle, value, StringComparison.Ordinal))
					return;

				SetValue(ChildTitleProperty, value);
				OnPropertyChanged();
			}
		}

		public string ChildStage
		{
			get =>
				(string) GetValue(ChildStageProperty);
			set
			{
				if (string.Equals(ChildStage, value, StringComparison.Ordinal))
					return;

				SetValue(ChildStageProperty, value);
				OnPropertyChanged();
			}
		}

		public string NotificationIconSource
		{
			get =>
				(string) GetValue(NotificationIconSourceProperty);
			set
			{
				if (string.Equals(NotificationIconSource, value, StringComparison.Ordinal))
					return;

				SetValue(NotificationIconSourceProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowNotification
		{
			get =>
				(bool) GetValue(ShowNotificationProperty);
			set
			{
				if (ShowNotification == value)
					return;

				SetValue(ShowNotificationProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowLogoutButton
		{
			get =>
				(bool) GetValue(ShowLogoutButtonProperty);
			set
			{
				if (ShowLogoutButton == value)
					return;

				SetValue(ShowLogoutButtonProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowBackButton
		{
			get =>
				(bool) GetValue(ShowBackButtonProperty);
			set
			{
				if (ShowBackButton == value)
					return;

				SetValue(ShowBackButtonProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowPrizeIcon
		{
			get =>
				(bool) GetValue(ShowPrizeIconProperty);
			set
			{
				if (ShowPrizeIcon == value)
					return;

				SetValue(ShowPrizeIconProperty, value);
				OnPropertyChanged();
			}
		}

		public bool IsSubscribed
		{
			get =>
				(bool) GetValue(IsSubscribedProperty);
			set
			{
				if (IsSubscribed == value)
					return;

				SetValue(IsSubscribedProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowAvtarEditIcon
		{
			get =>
				(bool) GetValue(ShowAvtarEditIconProperty);
			set
			{
				if (ShowAvtarEditIcon == value)
					return;

				SetValue(ShowAvtarEditIconProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowMenuButton
		{
			get =>
				(bool) GetValue(ShowMenuButtonProperty);
			set
			{
				if (ShowMenuButton == value)
					return;

				SetValue(ShowMenuButtonProperty, value);
				OnPropertyChanged();
			}
		}

		public ICommand AccountCommand
		{
			get =>
				(ICommand) GetValue(AccountCommandProperty);
			set
			{
				// The static object.Equals treats two nulls as equal and otherwise defers to the
				// command's own Equals, which is reference equality unless the command type
				// overrides it.
				if (Equals(AccountCommand, value))
					return;

				SetValue(AccountCommandProperty, value);
				// Also notifies for OnTap, so anything bound to it reads it again and receives a
				// fresh Command. That Command looks up AccountCommand only when it runs, so even
				// an older instance uses the latest command.
				OnPropertyChanged(nameof(OnTap));
				OnPropertyChanged();
			}
		}

		public ICommand BackCommand
		{
			get => (ICommand) GetValue(BackCommandProperty);
			set
			{
				if (Equals(BackCommand, value))
					return;

				SetValue(BackCommandProperty, value);
				OnPropertyChanged();
			}
		}
		
		public ICommand PrizeCommand
		{
			get =>
				(ICommand) GetValue(PrizeCommandProperty);
			set
			{
				if (Equals(PrizeCommand, value))
					return;

				SetValue(PrizeCommandProperty, value);
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Getter and setter cast to DelegateCommand, matching the type this property was
		/// registered with.
		/// </summary>
		public DelegateCommand OpenMenuCommand
		{
			
			get =>
				(DelegateCommand) GetValue(OpenMenuCommandProperty);
			set
			{
				if (Equals(OpenMenuCommand, value))
					return;
				SetValue(OpenMenuCommandProperty, value);
				OnPropertyChanged();
			}
		}

		public ICommand ExitCommand
		{
			get => (ICommand) GetValue(ExitCommandProperty);
			set
			{
				if (Equals(ExitCommand, value))
					return;

				SetValue(ExitCommandProperty, value);
				OnPropertyChanged();
			}
		}

		public ICommand StatisticsCommand
		{
			get => (ICommand) GetValue(StatisticsCommandProperty);
			set
			{
				if (Equals(StatisticsCommand, value))
					return;

				SetValue(StatisticsCommandProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowStatisticsIcon
		{
			get => (bool) GetValue(ShowStatisticsIconProperty);
			set
			{
				if (ShowStatisticsIcon == value)
					return;

				SetValue(ShowStatisticsIconProperty, value);
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Static helper that runs a command with a null parameter, provided it exists and allows
		/// execution. A null command or a false CanExecute returns silently without raising
		/// anything. Commands that need a real parameter therefore see null in both CanExecute and
		/// Execute.
		/// </summary>
		public static void Execute(ICommand command)
		{
			if (command == null)
				return;

			// CanExecute is asked with the same null parameter that Execute then receives, so the
			// check and the call agree on their input.
			if (command.CanExecute(null))
				command.Execute(null);
		}

		/// <summary>
		/// Creates a new Command on every read. The Command has no canExecute delegate, so it
		/// always reports itself executable. Gating happens inside Execute at tap time, against
		/// whatever AccountCommand is set then.
		/// </summary>
		public Xamarin.Forms.Command OnTap => new Xamarin.Forms.Command(() => { Execute(AccountCommand); });

		public bool IsNewBackground
		{
			get => (bool) GetValue(IsNewBackgroundProperty);
			set
			{
				if (IsNewBackground == value)
					return;

				SetValue(IsNewBackgroundProperty, value);
				OnPropertyChanged();
			}
		}

		public Xamarin.Forms.Color NewBackground
		{
			get => (Xamarin.Forms.Color) GetValue(NewBackgroundProperty);
			set
			{
				// Color's equality operator compares values rather than instances, so assigning an
				// equal colour built separately returns early here.
				if (NewBackground == value)
					return;

				SetValue(NewBackgroundProperty, value);
				OnPropertyChanged();
			}
		}

		public bool ShowBackgroundImage
		{
			get => (bool) GetValue(ShowBackgroundImageProperty);
			set
			{
				if (ShowBackgroundImage == value)
					return;

				SetValue(ShowBackgroundImageProperty, value);
				OnPropertyChanged();
			}
		}

		public Xamarin.Forms.ImageSource BackgroundImage
		{
			get => (Xamarin.Forms.ImageSource) GetValue(BackgroundImageProperty);
			set
			{
				// Uses object.Equals, so whether two ImageSource objects count as the same depends
				// on the ImageSource type's own Equals.
				if (Equals(BackgroundImage, value))
					return;

				SetValue(BackgroundImageProperty, value);
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Read-only and computed on each access. Nothing is cached, so the result follows the main
		/// page width at the moment a binding or caller reads it.
		/// </summary>
		public int NewHeightRequest
		{
			get
			{
				// Divides the main page width by 1.66 and drops the fraction: for example, a width
				// of 400 gives 240.96, which becomes 240. Before layout, a Xamarin.Forms page
				// reports a width of -1, giving -0.60, which truncates to 0. An application with
				// no main page set makes this read throw.
				var heightRequest = (int)Math.Truncate(Xamarin.Forms.Application.Current.MainPage.Width / 1.66) ;
				return heightRequest;
			}
		}
		

		/// <summary>
		/// Maps a user-type string to an image source through a switch with three named cases and a
		/// default.
		/// </summary>
		private Xamarin.Forms.ImageSource BarIcon(string UserType)
		{
			// String cases match the exact text, so any other spelling or casing, and null, falls
			// through to the default branch.
			switch (UserType)
			{
				case "Student":
				{
					return  Xamarin.Forms.ImageSource.FromFile("");
				}
				case "Parent":
				{
					return Xamarin.Forms.ImageSource.FromFile("");
				}
				case "Teacher":
				{
					return Xamarin.Forms.ImageSource.FromFile("");
				}
				default:
				{
					return Xamarin.Forms.ImageSource.FromFile("");
				}
			}
		}

		/// <summary>
		/// Builds the view and makes it its own binding context.
		/// </summary>
		public AppFrame()
		{
			// Must run first so the elements declared in the markup exist before the binding
			// context is applied to them.
			InitializeComponent();
			// Because the context is set explicitly, it is not replaced by the context a parent
			// would otherwise pass down. The markup's bindings resolve against this instance's
			// properties. Bindings written on this control's own attributes from a page also
			// resolve against the control, unless they name another source.
			BindingContext = this;
		}
	}
}
