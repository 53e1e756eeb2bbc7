/*
 * Runs the login page: it signs a user in with an email or mobile number and password, or through
 * Facebook, Google or Microsoft, and it also opens the forgotten-password and registration flows.
 * Every login command builds a BaseLoginModel subtype, checks it with IsValid, and passes the
 * resulting LMS_LoginUser to LoginApiCall. LoginApiCall posts it to the authentication service. On
 * success it walks a chain of navigation handlers to pick the next page; on failure it publishes
 * the server's error through ValidationError. Most commands are enabled only while CanNavigate is
 * true, and the navigation methods clear that flag while they run.
 */
using System;
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.ViewModels;
using System.Threading.Tasks;
using System.Threading;
using Evvotix.ViewModels.Data;
using Evvotix.ViewModels.Design;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Services;
using System.Net.Http;
using Prism.Services.Dialogs;
using Essential.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces;

namespace Evvotix.PagesViewModel
{
    /// <summary>
    /// CanNavigate, NavigationService, SettingsService, ValidationError and RunSafe are used here
    /// but not declared in this class, so they come from ViewModelBase.
    /// </summary>
    public class LoginFormPageViewModel : ViewModelBase
    {
        #region Fields

        private readonly IAuthenticationService2 _authService;
        private readonly INotificationService _notificationService;
       private readonly IPrefernceSetting _prefernceSetting;

       protected ICloudLogService _cloudLogService;

        /// <summary>
        /// Holds the login model of the latest attempt. Each login method replaces it before doing
        /// anything else, so the catch blocks read the identifier of that attempt.
        /// </summary>
        private BaseLoginModel _viewModel;

        #endregion Fields

        #region Properties

        /// <summary>
        /// These wrappers store into the backing fields declared near the end of the class. A
        /// setter returns early when Equals reports the same instance, so change notification fires
        /// only on a real change.
        /// </summary>
        private ITrackSubscriptionEvents _trackEvents
        {
            get => _trackEvents1; set
            {
                if (Equals(_trackEvents1, value))
                {
                    return;
                }

                _trackEvents1 = value;
                RaisePropertyChanged();
            }
        }

        public IFacebookService _facebookService
        {
            get => _facebookService1; set
            {
                if (Equals(_facebookService1, value))
                {
                    return;
                }

                _facebookService1 = value;
                RaisePropertyChanged();
            }
        }

        public IGoogleService _googleService
        {
            get => _googleService1; set
            {
                if (Equals(_googleService1, value))
                {
                    return;
                }

                _googleService1 = value;
                RaisePropertyChanged();
            }
        }

        public IMicrosoftAuthService _microsoftService
        {
            get => _microsoftService1; set
            {
                if (Equals(_microsoftService1, value))
                {
                    return;
                }

                _microsoftService1 = value;
                RaisePropertyChanged();
            }
        }

        public BaseLoginModel ViewModel
        {
            get => _viewModel; set
            {
                if (Equals(_viewModel, value))
                {
                    return;
                }

                _viewModel = value;
                RaisePropertyChanged();
            }
        }

        #endregion Properties

        #region Commands

        private DelegateCommand _loginCommand;
        private DelegateCommand _registerCommand;
        private DelegateCommand _forgetPasswordCommand;
        private DelegateCommand _onLoginWithFacebookCommand;
        private DelegateCommand _onLoginWithGoogleCommand;
        private DelegateCommand _onLoginWithMicrosoftCommand;
        /// <summary>
        /// Receives the chosen role as a string from the view's command parameter.
        /// </summary>
        private DelegateCommand<string> _roleCommand;

        public DelegateCommand LoginCommand { get => _loginCommand; set => SetProperty(ref _loginCommand, value); }
        public DelegateCommand RegisterCommand { get => _registerCommand; set => SetProperty(ref _registerCommand, value); }
        public DelegateCommand ForgetPasswordCommand { get => _forgetPasswordCommand; set => SetProperty(ref _forgetPasswordCommand, value); }
        public DelegateCommand OnLoginWithFacebookCommand { get => _onLoginWithFacebookCommand; set => SetProperty(ref _onLoginWithFacebookCommand, value); }
        public DelegateCommand OnLoginWithGoogleCommand { get => _onLoginWithGoogleCommand; set => SetProperty(ref _onLoginWithGoogleCommand, value); }
        public DelegateCommand OnLoginWithMicrosoftCommand { get => _onLoginWithMicrosoftCommand; set => SetProperty(ref _onLoginWithMicrosoftCommand, value); }
        public DelegateCommand<string> RoleCommand { get => _roleCommand; set => SetProperty(ref _roleCommand, value); }

        #endregion Commands

        #region Properties

        private string emailOrPhone;
        public string EmailOrMobile
        {
            get => emailOrPhone;
            set
            {
                if (string.Equals(emailOrPhone, value, StringComparison.Ordinal))
                {
                    return;
                }

                emailOrPhone = value.Trim();
                RaisePropertyChanged(nameof(EmailOrMobile));
            }
        }

        private string password;
        public string Password
        {
            get => password;
            set
            {
                if (string.Equals(password, value, StringComparison.Ordinal))
                {
                    return;
                }

                password = value;
                RaisePropertyChanged();
            }
        }

        // set if the role is set to display the choice form

        private bool _roleappearing;

        /// <summary>
        /// Set to true by RegisterCommand. SetProperty repeats the equality check, so the early
        /// return only skips that call.
        /// </summary>
        public bool Roleappearing
        {
            get { return _roleappearing; }
            set
            {
                if (_roleappearing == value)
                {
                    return;
                }

                SetProperty(ref _roleappearing, value);
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Stores the injected services and builds the commands. Every command except
        /// RegisterCommand observes CanNavigate, so they turn disabled whenever a navigation method
        /// clears that flag.
        /// </summary>
        public LoginFormPageViewModel(
           INavigationService navigationService,
           IPageDialogService pageDialogService,
           IUserDialogs pageDialog,
           IAuthenticationService2 authService,
           ISettingsService settingsService,
           INotificationService notificationService,
           IDialogService dialogService,
           ILoadingPageService lodingPageService,
           ICloudLogService cloudLogService,
           IFacebookService facebookService,
           IGoogleService googleService,
           IMicrosoftAuthService microsoftAuth,
                 IPrefernceSetting prefernceSetting,
                       ITrackSubscriptionEvents trackEvents)
           : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)

        {
            _authService = authService;
            _notificationService = notificationService;
            _prefernceSetting = prefernceSetting;

            _facebookService = facebookService;
            _googleService = googleService;
            _microsoftService = microsoftAuth;
            _trackEvents = trackEvents;
            _cloudLogService = cloudLogService;

            RegisterCommand = new DelegateCommand(() => Roleappearing = true);

            // Starts with an empty validation state; a failed server login later replaces it with
            // a filled-in one.
            ValidationError = new ValidationErrorViewModel();

            LoginCommand = new DelegateCommand(async () => await LocalLoginAsync())
                .ObservesCanExecute(() => CanNavigate);

            ForgetPasswordCommand = new DelegateCommand(async () => await ForgetPassword())
                .ObservesCanExecute(() => CanNavigate);

            OnLoginWithFacebookCommand = new DelegateCommand(async () => await FacebookLoginAsync())
                .ObservesCanExecute(() => CanNavigate);

            OnLoginWithGoogleCommand = new DelegateCommand(async () => await GoogleLoginAsync())
                .ObservesCanExecute(() => CanNavigate);

            OnLoginWithMicrosoftCommand = new DelegateCommand(async () => await MicrosoftLoginAsync())
                .ObservesCanExecute(() => CanNavigate);

            RoleCommand = new DelegateCommand<string>(async (role) => await SubmitRole(role))
                .ObservesCanExecute(() => CanNavigate);

        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Clears CanNavigate before navigating so the observing commands cannot start a second
        /// navigation, then restores it once NavigateAsync completes.
        /// </summary>
        async Task ForgetPassword()
        {
            CanNavigate = false;

            await NavigationService.NavigateAsync("ForgetPasswordPage");

            CanNavigate = true;
        }

        /// <summary>
        /// Social logins follow the same steps: build the provider model, await RegisterModel to
        /// collect the provider's data, then call the server only if IsValid passes. If validation
        /// fails, nothing else happens and no message is set here.
        /// </summary>
        async Task FacebookLoginAsync()
        {
            try
            {
                ViewModel = new FacebookModel(_facebookService);

                await ViewModel.RegisterModel();

                // LoginApiCall is invoked here and starts running at once; RunSafe receives the
                // task it returns.
                if (ViewModel.IsValid())
                    await RunSafe(LoginApiCall(ViewModel.GetValidLoggedInUserObject()));
            }
            catch (Exception ex)
            {
                // Any exception from the provider or the server call is logged to the cloud log.
                // The Facebook identifier read from the current model is attached under the key
                // shown.
                Dictionary<string, string> pr = new Dictionary<string, string>();
                pr.Add("Facebook : ", ViewModel.FacebookId.Value);
                _cloudLogService.LogError(ex, pr);


            }

        }

        async Task GoogleLoginAsync()
        {
            try
            {
                // Same flow as Facebook, except that a caught exception is logged with the Google
                // identifier.
                ViewModel = new GoogleModel(_googleService);

                await ViewModel.RegisterModel();

                if (ViewModel.IsValid())
                {
                    await RunSafe(LoginApiCall(ViewModel.GetValidLoggedInUserObject()));
                }

            }
            catch (Exception ex)
            {
                Dictionary<string, string> pr = new Dictionary<string, string>();
                pr.Add("GoogleLogin : ", ViewModel.GoogleId.Value);

                _cloudLogService.LogError(ex, pr);
            }

        }

        async Task MicrosoftLoginAsync()
        {
            try
            {
                // Initialize runs on every attempt, before the model is built from the service.
                _microsoftService.Initialize();
                ViewModel = new MicrosoftModel(_microsoftService);

                await ViewModel.RegisterModel();

                if (ViewModel.IsValid())
                    await RunSafe(LoginApiCall(ViewModel.GetValidLoggedInUserObject()));

            }
            catch (Exception ex)
            {
                Dictionary<string, string> pr = new Dictionary<string, string>();
                pr.Add("Microsoft : ", ViewModel.MicrosoftId.Value);

                _cloudLogService.LogError(ex, pr);

            }
        }

        async Task LocalLoginAsync()
        {
            try
            {
                // The local model is built straight from the bound EmailOrMobile and Password
                // values. Unlike the social flows, RegisterModel is not awaited first.
                ViewModel = new LocalLogin(EmailOrMobile, Password);

                if (ViewModel.IsValid())
                    await RunSafe(LoginApiCall(ViewModel.GetValidLoggedInUserObject()));


            }
            catch (Exception ex)
            {
                Dictionary<string, string> pr = new Dictionary<string, string>();
                pr.Add("Email : ", ViewModel.EmailOrPhone.Value);

                _cloudLogService.LogError(ex, pr);

            }
        }

        /// <summary>
        /// Only refreshes the user's token through the notification service.
        /// </summary>
        async Task ApplyLoginFlow(LMS_LoginUser model)
        {
            await _notificationService.UpdateUserToken();
        }

        /// <summary>
        /// Sends the login to the server and routes the result. A result of null does nothing,
        /// ErrorCode 0 is success, and any other code becomes a validation error. CanNavigate is
        /// set back to true first, so the commands are enabled again for the rest of the call.
        /// </summary>
        async Task LoginApiCall(LMS_LoginUser model)
        {
            CanNavigate = true;
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            LoginDTO _loginModel = await _authService.POSTLOGINUSER(model);

            // With no response, the method returns without navigating and leaves ValidationError
            // as it was.
            if (_loginModel == null)
            {
                return;
            }

            if (_loginModel.ErrorCode == 0)
            {
                // Mobile verification comes before the handler chain. It applies when the login
                // used a mobile number and the returned profile reports that number as
                // unconfirmed.
                if (!string.IsNullOrEmpty(model.MobileNumber) && !_loginModel.UserProfile.MobileNumberConfirmed)
                {
                    // The leading slash makes this an absolute navigation that replaces the stack.
                    // SendSMS true is passed with the profile to the verification page.
                    await NavigationService.NavigateAsync("/NavigationPage/VerificationMessagePage", new NavigationParameters { { "UserProfile", _loginModel.UserProfile }, { "SendSMS", true } });

                    return;
                }

                // Handlers are nested so each receives the next one as its first argument. The
                // innermost DeepLinkTrackHandler gets null there, ending the chain.
                // SettingsService and the preference setting go to SettingForLoggedUserHandler.
                BaseNavigationHandler baseNavigationHandler
                    = new BaseNavigationHandler(
                       new UserHomeNavigationHandler(
                       new EmailVerificationNavigationHandler(
                            new MobileVerificationNavigationHandler(
                              new SettingForLoggedUserHandler(new FetchCurrentUserHandler(
                            new SetUserThemeHandler(
                                 new DeepLinkTrackHandler(null, _trackEvents, _authService)))
                            , SettingsService, _prefernceSetting)))));

                // The destination page and its parameters are read only after handleNagigate has
                // run the chain over the returned profile.
                baseNavigationHandler.handleNagigate(_loginModel.UserProfile);
                string destinationPage = baseNavigationHandler.GetNavigationPage();
                var param = baseNavigationHandler.GetPageParams();

                // Navigation is absolute under NavigationPage, so the login page is removed from
                // the stack.
                await NavigationService.NavigateAsync($"/NavigationPage/{destinationPage}", param);
            }
            else
            {
                // A non-zero ErrorCode replaces the whole validation view model with one holding
                // the server's code and message, flagged true.
                ValidationError = new ValidationErrorViewModel(_loginModel.ErrorCode, _loginModel.ErrorMessage, true);
            }

        }

        /// <summary>
        /// Backing fields for the service properties defined near the top of the class.
        /// </summary>
        private ITrackSubscriptionEvents _trackEvents1;
        private IFacebookService _facebookService1;
        private IGoogleService _googleService1;
        private IMicrosoftAuthService _microsoftService1;

        /// <summary>
        /// A null or empty role is ignored and leaves CanNavigate unchanged. Otherwise the role is
        /// passed as "UserRole" to the registration page, with the commands disabled until the
        /// navigation completes.
        /// </summary>
        async Task SubmitRole(string role)
        {
            if (!string.IsNullOrEmpty(role))
            {
                CanNavigate = false;
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("UserRole", role);
                await NavigationService.NavigateAsync("RegisterationFormPage", parameters);

                CanNavigate = true;
            }



        }

        #endregion Methods
    }

}
