/*
 * Backs the sign-up form and registers a user by email, phone or social login. Initialize picks a
 * student, parent or teacher account model from the "UserRole" navigation parameter, and every
 * command then works on that model through ViewModel. Register trims the contact fields, validates
 * them and posts the account to the authentication service. On success it logs tracking events,
 * runs a chain of navigation handlers to pick the next page, and resets navigation to that page
 * with the new profile. Each command handler clears CanNavigate while it runs, which disables all
 * commands bound to it.
 */
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Views.PopUps;
using Acr.UserDialogs;
using Plugin.FirebaseAuth;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Models;
using Evvotix.ViewModels;
using Evvotix.ViewModels.Data;
using Evvotix.ViewModels.Design;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.PagesViewModel
{
    public class RegisterFormPageViewModel : ViewModels.ViewModelBase
    {
        #region Services

        /// <summary>
        /// Social login services are held behind the bindable underscore-named properties below, so
        /// the constructor's assignments raise change notifications.
        /// </summary>
        private IFacebookService _facebookAuthService;
        private IGoogleService _googleAuthService;
        private IMicrosoftAuthService _microsoftAuthService;
        private readonly IAuthenticationService2 _authService;
        private readonly IFirebaseAnalyticsService eventTracker;

        private readonly INotificationService _notificationService;

        private readonly IFirebaseAuth _firebaseAuth;

        #endregion Services

        #region Fields

        private DelegateCommand _OnLoginWithGoogleCommand;
        private DelegateCommand _OnLoginWithFacebookCommand;
        private DelegateCommand _OnLoginWithMicrosoftCommand;
        private DelegateCommand<object> _OnSupportedYearSelected;
        private DelegateCommand _PolicyPopupCommand;
        private DelegateCommand _CompleteRegisteration;
        private BaseAccount _viewModel;
        private SupportedYearViewModel _supportedYearsViewModel;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Setters ignore a value equal to the current one, so re-assigning the same service raises
        /// no notification; the other properties in this region follow the same rule.
        /// </summary>
        public IFacebookService _facebookService
        {
            get => _facebookAuthService; set
            {
                if (object.Equals(_facebookAuthService, value))
                    return;

                _facebookAuthService = value;
                OnPropertyChanged();
            }
        }

        public IGoogleService _googleService
        {
            get => _googleAuthService; set
            {
                if (object.Equals(_googleAuthService, value))
                    return;

                _googleAuthService = value;
                OnPropertyChanged();
            }
        }

        public IMicrosoftAuthService _microsoftService
        {
            get => _microsoftAuthService; set
            {
                if (object.Equals(_microsoftAuthService, value))
                    return;

                _microsoftAuthService = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand OnLoginWithGoogleCommand
        {
            get => _OnLoginWithGoogleCommand;
            set
            {
                if (Equals(_OnLoginWithGoogleCommand, value))
                    return;

                _OnLoginWithGoogleCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand OnLoginWithFacebookCommand
        {
            get => _OnLoginWithFacebookCommand;
            set
            {
                if (Equals(_OnLoginWithFacebookCommand, value))
                    return;

                _OnLoginWithFacebookCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand OnLoginWithMicrosoftCommand
        {
            get => _OnLoginWithMicrosoftCommand;
            set
            {
                if (Equals(_OnLoginWithMicrosoftCommand, value))
                    return;

                _OnLoginWithMicrosoftCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<object> OnSupportedYearSelected
        {
            get => _OnSupportedYearSelected;

            set
            {
                if (Equals(OnSupportedYearSelected, value))
                    return;

                _OnSupportedYearSelected = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand PolicyPopupCommand
        {
            get => _PolicyPopupCommand;

            set
            {
                if (Equals(_PolicyPopupCommand, value))
                    return;

                _PolicyPopupCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand CompleteRegisteration
        {
            get => _CompleteRegisteration;
            set
            {
                if (Equals(_CompleteRegisteration, value))
                    return;

                _CompleteRegisteration = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Account model picked by Initialize from the user role; it stays null until a recognised
        /// role arrives, and every login, year-selection and register handler dereferences it.
        /// </summary>
        public BaseAccount ViewModel
        {
            get => _viewModel;
            set
            {
                if (Equals(_viewModel, value))
                    return;

                _viewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created once in the constructor and never replaced afterwards by this class.
        /// </summary>
        public SupportedYearViewModel SupportedYearsViewModel
        {
            get => _supportedYearsViewModel;
            set
            {
                if (Equals(_supportedYearsViewModel, value))
                    return;

                _supportedYearsViewModel = value;
                OnPropertyChanged();
            }
        }

        #endregion Properties

        public RegisterFormPageViewModel(
                                        INavigationService navigationService,
                                        IPageDialogService pageDialogService,
                                        IUserDialogs pageDialog,
                                        ISettingsService settingsService,
                                        IDialogService dialogService,
                                        ILoadingPageService loadingdialogService,
                                        IFacebookService facebookService,
                                        IGoogleService googleService,
                                        IMicrosoftAuthService microsoftAuthService,
                                        INotificationService notificationService,
                                        IAuthenticationService2 authService) : base(
                                            navigationService, pageDialogService,
                                            pageDialog, settingsService, dialogService, loadingdialogService)
        {

            // The analytics tracker comes from the Xamarin.Forms DependencyService instead of the
            // constructor, and is later handed to the registered-event handler in the navigation
            // chain.
            eventTracker = DependencyService.Get<IFirebaseAnalyticsService>();

            _facebookService = facebookService;
            _googleService = googleService;
            _authService = authService;
            _microsoftService = microsoftAuthService;
           
            _notificationService = notificationService;

            // Every command observes CanNavigate, so while any handler has it set to false all of
            // these commands report that they cannot execute, which blocks double taps and
            // overlapping requests.
            OnLoginWithFacebookCommand = new DelegateCommand(async () => await FacebookLoginAsync()).ObservesCanExecute(() => CanNavigate);
            OnLoginWithGoogleCommand = new DelegateCommand(async () => await GoogleLoginAsync()).ObservesCanExecute(() => CanNavigate);
            OnLoginWithMicrosoftCommand = new DelegateCommand(async () => await MicrosoftLoginAsync()).ObservesCanExecute(() => CanNavigate);
            SupportedYearsViewModel = new SupportedYearViewModel();

            OnSupportedYearSelected = new DelegateCommand<object>(item => OnSupportedYearSelectedHandler(item)).ObservesCanExecute(() => CanNavigate);
            PolicyPopupCommand = new DelegateCommand(async () => await PolicyPopup()).ObservesCanExecute(() => CanNavigate);
            CompleteRegisteration = new DelegateCommand(async () => await Register()).ObservesCanExecute(() => CanNavigate);
            ValidationError = new ValidationErrorViewModel();

            // The Microsoft service is initialised here, before any command can run
            // MicrosoftLoginAsync.
            _microsoftService.Initialize();
        }

        #region ------------ Login ------------

        /// <summary>
        /// Each social login first clears social data left over from an earlier attempt, then lets
        /// the account model register through the chosen provider service.
        /// </summary>
        private async Task FacebookLoginAsync()
        {
            ViewModel.ClearPreviousSocialObjects();
            await ViewModel.FacebookRegsiter(_facebookService);
        }
        private async Task GoogleLoginAsync()
        {
            ViewModel.ClearPreviousSocialObjects();
            await ViewModel.GoogleRegister(_googleService);
        }
        private async Task MicrosoftLoginAsync()
        {
            ViewModel.ClearPreviousSocialObjects();
            await ViewModel.MicrosoftRegister(_microsoftService);
        }

        #endregion

        #region ----------- Supported Year Selection -------- 

        /// <summary>
        /// Copies the chosen year's id into the account's StudyingYear; a null item leaves the
        /// current value unchanged, and CanNavigate is cleared and restored around the assignment.
        /// </summary>
        private void OnSupportedYearSelectedHandler(object item)
        {
            CanNavigate = false;
            if (item != null)
            {
                // Items are expected to be SupportedYear instances taken from the year list.
                var supportedYear = item as SupportedYear;
                ViewModel.StudyingYear.Value = supportedYear.year_id;
            }
            CanNavigate = true;
        }

        #endregion

        #region ---------------- User Policy -------------------

        /// <summary>
        /// Shows the policy popup without animation; CanNavigate is restored once PushAsync
        /// returns.
        /// </summary>
        private async Task PolicyPopup()
        {
            CanNavigate = false;
            var popup = new PolicyPopup();
            await PopupNavigation.Instance.PushAsync(popup, false);
            CanNavigate = true;
        }

        #endregion

        #region ---------------- Register -------------------

        /// <summary>
        /// Trims the contact fields, validates the account and posts it only when IsValid succeeds;
        /// CanNavigate stays false for the whole call, including the request.
        /// </summary>
        private async Task Register()
        {
            CanNavigate = false;


            ViewModel.Email.Value = ViewModel.Email?.Value?.Trim();
            ViewModel.EmailOrPhone.Value = ViewModel.EmailOrPhone?.Value?.Trim();
            ViewModel.MobileNumber.Value = ViewModel.MobileNumber?.Value?.Trim();

            if (ViewModel.IsValid())
            {
                // PostRegisterCall is started here and RunSafe receives its task.
                await RunSafe(PostRegisterCall());
            }
            CanNavigate = true;
        }

        /// <summary>
        /// Handles three outcomes of the register request: a null result shows a generic error
        /// popup, ErrorCode 0 means success, and a positive ErrorCode shows that error; a negative
        /// ErrorCode matches no branch and does nothing.
        /// </summary>
        private async Task PostRegisterCall()
        {
            var result = await _authService.POSTREGISTERUSER(ViewModel.GetValidRegisteredUserObject());

            if (result == null)
            {
                var popup = new GeneralConfirmationPopup(LocalizeResources.Instance["UnKnownError"]);
                await PopupNavigation.Instance.PushAsync(popup, false);
                return;
            }
            else if (result.ErrorCode == 0)
            {
                // Year of study 1 to 6 logs a matching event, for example YOB 3 logs
                // "Student_Year_3"; any other value logs no year event.
                switch (result.UserProfile.YOB)
                {
                    case 1:
                        Services.Data.TrackEvents.KochavaServicesManager.Current.LogEvent("Student_Year_1");
                        break;
                    case 2:
                        Services.Data.TrackEvents.KochavaServicesManager.Current.LogEvent("Student_Year_2");
                        break;
                    case 3:
                        Services.Data.TrackEvents.KochavaServicesManager.Current.LogEvent("Student_Year_3");
                        break;
                    case 4:
                        Services.Data.TrackEvents.KochavaServicesManager.Current.LogEvent("Student_Year_4");
                        break;
                    case 5:
                        Services.Data.TrackEvents.KochavaServicesManager.Current.LogEvent("Student_Year_5");
                        break;
                    case 6:
                        Services.Data.TrackEvents.KochavaServicesManager.Current.LogEvent("Student_Year_6");
                        break;
                }

                Services.Data.TrackEvents.KochavaServicesManager.Current.LogEvent("Registration Complete");

                var userProfileModel = result.UserProfile;

                // The new profile travels under "UserFromRegisteredPage" to whichever page the
                // chain below selects.
                INavigationParameters navParam = new NavigationParameters();
                navParam.Add("UserFromRegisteredPage", userProfileModel);

                // Handlers are chained from the outside in, with the last one built with no
                // successor; handleNagigate runs the chain for this profile, and GetNavigationPage
                // must be read after it to get the chosen page name.
                var navigationHandler = new BaseNavigationHandler(new SecondRegisteredNavigationHandler(new TrackRegisteredEventshandler(null, eventTracker)));
                navigationHandler.handleNagigate(userProfileModel);

                var navPage = navigationHandler.GetNavigationPage();

                // The leading slash makes this an absolute Prism URI, so the navigation stack is
                // replaced; a page name P yields "/NavigationPage/P", and the registration pages
                // cannot be reached with back navigation.
                await NavigationService.NavigateAsync($"/NavigationPage/{navPage}", navParam);
            }
            else if (result.ErrorCode > 0)
            {
                // The error is stored on ValidationError for the form, and the popup shows the
                // description of the ErrorEnum member with the same numeric code.
                ValidationError = new ValidationErrorViewModel(result.ErrorCode, result.ErrorMessage, true);
                var popup = new GeneralConfirmationPopup(((ErrorEnum)result.ErrorCode).GetEnumDescription());
                await PopupNavigation.Instance.PushAsync(popup, false);
            }
        }



        #endregion

        /// <summary>
        /// Builds the account model from the integer "UserRole" parameter; when the key is absent
        /// or the value matches none of the three roles, ViewModel keeps its current value.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("UserRole"))
            {
                var userRole = parameters.GetValue<int>("UserRole");
                switch (userRole)
                {
                    case (int)Models.Enums.AppRole.STUDENT:
                        {
                            ViewModel = new StudentAccount();
                            break;
                        }
                    case (int)Models.Enums.AppRole.PARENT:
                        {
                            ViewModel = new ParentAccount();
                            break;
                        }
                    case (int)Models.Enums.AppRole.TEACHER:
                        {
                            ViewModel = new TeacherAccount();
                            break;
                        }
                }
            }
        }
    }
}
