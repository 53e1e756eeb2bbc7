/*
 * Drives the registration form: the user either fills RegisterViewModel by hand or pre-fills it
 * through a Facebook or Google login, and then CompleteRegisteration validates it and posts it
 * through AuthService. When the error code is zero, the returned profile's role is sent to
 * analytics and the device token is updated. The app then moves to the profile update page with
 * the profile under "User", while positive error codes appear as ValidationError. The shared
 * CanNavigate flag disables the register and policy commands while their work runs. Initialize
 * sets the role from the navigation parameters before the form is used.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FluentValidation;
using MonkeyCache.FileStore;
using Plugin.Badge.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Resources.Strings;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.Validator;
using Evvotix.Views;
using Evvotix.Views.PopUps;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    public class RegisterationPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Taken from DependencyService rather than injected, and every use goes through ?. or a
        /// null check, so analytics events are skipped when no implementation is registered.
        /// </summary>
        readonly IFirebaseAnalyticsService eventTracker;
        readonly IAuthenticationService2 AuthService;
        private IFacebookService facebookService;
        public IFacebookService _facebookService
        {
            get => facebookService;
            set
            {
                if (object.Equals(facebookService, value))
                    return;
                facebookService = value;
                OnPropertyChanged();
            }
        }
        private IGoogleService googleService;
        public IGoogleService _googleService
        {
            get => googleService;
            set
            {
                if (object.Equals(googleService, value))
                    return;
                googleService = value;
                OnPropertyChanged();
            }
        }
        private INotificationService notificationService;
        public INotificationService _notificationService
        {
            get => notificationService;
            set
            {
                if (object.Equals(notificationService, value))
                    return;
                notificationService = value;
                OnPropertyChanged();
            }
        }
        private bool isSocialAccount;
        public bool IsSocialAccount
        {
            get
            {
                return isSocialAccount;
            }
            set
            {
                if (isSocialAccount == value)
                    return;
                isSocialAccount = value;
                RaisePropertyChanged();
            }
        }

        private RegisterViewModel viewModel = new RegisterViewModel();
        public RegisterViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
            set
            {
                if (object.Equals(viewModel, value))
                    return;
                viewModel = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Starts as RegisterValidator and is replaced by SocialMediaRegisterValidator once a
        /// Facebook or Google login completes.
        /// </summary>
        private IValidator validator;
        private IValidator _validator
        {
            get => validator;
            set
            {
                if (object.Equals(validator, value))
                    return;
                validator = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Expression-bodied, so each read of the property builds a new command; neither social
        /// command observes CanNavigate, so they stay enabled while other work runs.
        /// </summary>
        public DelegateCommand OnLoginWithFacebookCommand => new(async () => await FacebookLoginAsync());

        public DelegateCommand OnLoginWithGoogleCommand => new(async () => await GoogleLoginAsync());

        private DelegateCommand policyPopupCommand;
        public DelegateCommand PolicyPopupCommand
        {
            get => policyPopupCommand;
            set
            {
                if (object.Equals(policyPopupCommand, value))
                    return;
                policyPopupCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand completeRegisteration;
        public DelegateCommand CompleteRegisteration
        {
            get => completeRegisteration;
            set
            {
                if (object.Equals(completeRegisteration, value))
                    return;
                completeRegisteration = value;
                OnPropertyChanged();
            }
        }
        SocialMediaViewModel socialMedialViewModel;
        public SocialMediaViewModel SocialMedialViewModel
        {
            get => socialMedialViewModel;
            set
            {
                if (object.Equals(socialMedialViewModel, value))
                    return;
                socialMedialViewModel = value;
                OnPropertyChanged();
            }
        }
        private bool _IsStudent;
        /// <summary>
        /// Set by Initialize from the role passed in, and true only for UserRole.Student.
        /// </summary>
        public bool IsStudent
        {
            get { return _IsStudent; }
            set
            {
                if (_IsStudent == value) return;
                SetProperty(ref _IsStudent, value);
            }
        }

        public RegisterationPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            IAuthenticationService2 authService,
            ISettingsService settingsService,
            INotificationService notificationService,
            IDialogService dialogService,
            ILoadingPageService loadingPageService,
            IFacebookService facebookService,
            IGoogleService googleService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingPageService)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalyticsService>();
            // Policy acceptance starts ticked.
            ViewModel.AcceptPolicy = true;
            _notificationService = notificationService;
            AuthService = authService;
            _facebookService = facebookService;
            _googleService = googleService;
            _validator = new RegisterValidator();
            // Both commands observe CanNavigate, so they are disabled while Register or
            // PolicyPopup has lowered it.
            CompleteRegisteration = new DelegateCommand(
                async () => await Register())
                .ObservesCanExecute(() => CanNavigate);
            PolicyPopupCommand = new DelegateCommand(
                async () => await PolicyPopup())
                .ObservesCanExecute(() => CanNavigate);
        }

        /// <summary>
        /// The social flags are raised before the login is awaited and rolled back to false when
        /// the status is anything but Completed. On success the name is joined as first, space,
        /// last, so "Ann" and "Lee" give "Ann Lee". GoogleId is cleared so that only one provider
        /// id goes with the request.
        /// </summary>
        async Task FacebookLoginAsync()
        {
            ViewModel.IsSocialAccount = true;
            IsSocialAccount = true;
            var facebookResponse = await _facebookService.LoginUserAsync();
            if (facebookResponse.Status == Plugin.FacebookClient.FacebookActionStatus.Completed)
            {
                _validator = new SocialMediaRegisterValidator();
                IsSocialAccount = true;
                // A missing e-mail becomes an empty string here, while EmailOrPhone on the next
                // line receives the raw value, which may be null.
                ViewModel.Email = facebookResponse.Email == null ? "" : facebookResponse.Email;
                ViewModel.EmailOrPhone = facebookResponse.Email;
                ViewModel.FullName = $"{facebookResponse.FirstName} {facebookResponse.LastName}";
                ViewModel.FacebookId = facebookResponse.Id;
                ViewModel.IsSocialAccount = true;
                ViewModel.GoogleId = string.Empty;
            }
            else
            {
                ViewModel.IsSocialAccount = false;
                IsSocialAccount = false;
            }
        }

        /// <summary>
        /// Unlike the Facebook path, nothing changes when the status is not Completed, so earlier
        /// flags and fields stay as they were; on success FacebookId is cleared so only the Google
        /// id is sent.
        /// </summary>
        async Task GoogleLoginAsync()
        {
            var googletemp = await _googleService.LoginAsync();

            if (googletemp.Status == Plugin.GoogleClient.GoogleActionStatus.Completed)
            {
                _validator = new SocialMediaRegisterValidator();
                IsSocialAccount = true;
                ViewModel.Email = googletemp.Email;
                ViewModel.EmailOrPhone = googletemp.Email;
                ViewModel.FullName = googletemp.Name;
                ViewModel.GoogleId = googletemp.Id;
                ViewModel.FacebookId = string.Empty;
                ViewModel.IsSocialAccount = true;
            }
        }

        /// <summary>
        /// CanNavigate is lowered for the whole call and restored afterwards whether or not
        /// validation passed; when ValidateProperties returns false no request is sent.
        /// </summary>
        async Task Register()
        {
            CanNavigate = false;
            if (ViewModel.ValidateProperties())
            {
                await this.RunSafe(PostRegisterCall());
            }
            CanNavigate = true;

        }

        private async Task PostRegisterCall()
        {
            // Error codes are read as follows: 0 is success, and a positive code is shown through
            // ValidationError. A negative code matches neither branch and leaves the page as it
            // is.
            var model = await AuthService.POSTREGISTERUSER(ViewModel);
            if (model.ErrorCode == 0)
            {
                // Students are tracked by studying year, and parents and teachers by role; any
                // other role sends no event.
                if (model.UserProfile.UserRole == UserRole.Student)
                {
                    TrackStudentStudyingYear();
                }
                else if (model.UserProfile.UserRole == UserRole.Parent || model.UserProfile.UserRole == UserRole.Teacher)
                {
                    TrackUserProfile(model.UserProfile.UserRole);
                }
                NavigationParameters parms = new NavigationParameters();
                // UpdateUserProfileViewModel.Initialize reads this key and does nothing when it is
                // absent.
                parms.Add("User", model.UserProfile);
                // The device token is updated before leaving the page; if this call reports an
                // error, the user stays on this page and the error is shown.
                var result = await _notificationService.UpdateUserToken();
                if (result.ErrorCode == 0)
                    await NavigationService.NavigateAsync($"NavigationPage/../{nameof(UpdateUserProfile)}", parms);
                else
                    ValidationError = new ValidationErrorViewModel(result.ErrorCode, result.ErrorMessage);
            }
            if (model.ErrorCode > 0)
            {
                ValidationError = new ValidationErrorViewModel(model.ErrorCode, model.ErrorMessage);
            }
        }

        private void TrackStudentStudyingYear()
        {
            // A studying year that prints as 3 sends event "Year_3_Student" with parameter
            // "Year_3" and value "3".
            string studyingYear = ViewModel.StudingYear.ToString();

            eventTracker?.SendEvent($"Year_{studyingYear}_Student", $"Year_{studyingYear}", studyingYear);
        }

        private void TrackUserProfile(int userRole)
        {
            if (eventTracker != null && userRole == UserRole.Parent)
                eventTracker?.SendEvent("Parents");
            if (eventTracker != null && userRole == UserRole.Teacher)
                eventTracker?.SendEvent("Teachers");
        }

        /// <summary>
        /// CanNavigate is restored as soon as the popup has been pushed, not when it is closed, so
        /// both observing commands are disabled only while the push runs.
        /// </summary>
        private async Task PolicyPopup()
        {
            CanNavigate = false;
            var instance = new PolicyPopup();
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(instance, false);
            CanNavigate = true;
        }

        /// <summary>
        /// Left empty; setup happens in Initialize.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // The role arrives as a string: Convert.ToInt32 turns a null string into 0 and throws
            // FormatException for text that is not a number.
            ViewModel.UserRole = Convert.ToInt32(parameters.GetValue<string>("UserRole"));
            if (ViewModel.UserRole == UserRole.Student)
            {
                IsStudent = true;
            }
            else
            {
                IsStudent = false;
            }
        }

        /// <summary>
        /// When a popup is open, the top one is closed without being awaited and true is returned
        /// to consume the back press; otherwise false leaves the page's normal back navigation in
        /// place.
        /// </summary>
        public virtual bool OnBackButtonPressed()
        {
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
