/*
 * Drives the login screen: it collects credentials or a social-provider identity, sends one
 * LMS_LoginUser to IAuthenticationService2 and routes the user by the reply. Local, Facebook and
 * Google logins all end in LoginApiCall. That method sends the user to an email or mobile
 * verification page or to a role-specific home tab page, or it puts the server error into
 * ValidationError. Registration starts from role selection, whose commands pass the chosen role to
 * RegisterationPage. Most commands are gated by the base CanNavigate flag through
 * ObservesCanExecute, and handlers clear that flag around navigation so repeated taps are blocked.
 */
using Acr.UserDialogs;
using Plugin.FacebookClient;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Models.SocialMedia;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using UserRoles = Evvotix.Models.UserRole;

namespace Evvotix.ViewModels.Pages
{
    public class LoginPageViewModel : ViewModelBase
    {
        #region Fields

        private readonly FluentValidation.IValidator _validator;
        private LoginModel loginModel;
        private bool _ISRoleSelected;
        private bool _UserRoleVisiblity;
        private bool _roleappearing;
        private DelegateCommand submit;
        private DelegateCommand registerCommand;
        private DelegateCommand loginCommand;
        private DelegateCommand forgetPasswordCommand;
        private DelegateCommand<string> roleCommand;
        private DelegateCommand<UserTypeModel> onRegisterCommand;
        private IFacebookService facebookService;
        private IGoogleService googleService;
        #endregion
        #region Properties

        private readonly  IAuthenticationService2 AuthService;

        public INotificationService _notificationService;




        /// <summary>
        /// These start as instances rather than null, so bindings and the SelectedUserType setter
        /// can read them before any data is assigned.
        /// </summary>
        private UserTypeList _TypesList = new UserTypeList();
        private UserTypeModel selectedUserType = new UserTypeModel();
        /// <summary>
        /// Stays empty unless Initialize receives a "Source" navigation parameter.
        /// </summary>
        private string _CampinSource = string.Empty;
        public LoginModel LoginModel
        {
            get => loginModel;
            set
            {
                // Reassigning the same instance raises no change notification. The constructor and
                // FacebookLoginAsync always replace the whole model with a new instance.
                if (Equals(loginModel, value))
                {
                    return;
                }
                loginModel = value;
                RaisePropertyChanged(nameof(LoginModel));
            }
        }
     
        public UserTypeList TypesList
        {
            get => _TypesList;
            set
            {
                if (Equals(_TypesList, value))
                {
                    return;
                }
                SetProperty(ref _TypesList, value);
            }
        }
        public UserTypeModel SelectedUserType
        {
            get => selectedUserType;
            set
            {
                if (Equals(selectedUserType, value))
                {
                    return;
                }
                // The field is written before the loop so that the SelectedUserType reads below
                // see the new value.
                selectedUserType = value;

                // Marks only the entries whose usertype matches as toggled and clears the rest, so
                // a single role is highlighted. For example, choosing the second of three types
                // leaves toggledMode false, true, false. Setting null skips all of this and leaves
                // both the toggles and ISRoleSelected unchanged.
                if (SelectedUserType != null)
                {
                    foreach (var role in TypesList.UserTypes)
                    {
                        if (role.usertype == SelectedUserType.usertype)
                        {
                            role.toggledMode = true;
                        }
                        else
                        {
                            role.toggledMode = false;

                        }
                    }
                    ISRoleSelected = true;
                }

                RaisePropertyChanged(nameof(SelectedUserType));
            }
        }

        public bool ISRoleSelected
        {
            get => _ISRoleSelected;
            set
            {
                if (_ISRoleSelected == value)
                {
                    return;
                }

                _ISRoleSelected = value;
                RaisePropertyChanged(nameof(ISRoleSelected));
            }
        }
        public bool UserRoleVisiblity
        {
            get => _UserRoleVisiblity;
            set
            {
                if (_UserRoleVisiblity == value)
                {
                    return;
                }
                SetProperty(ref _UserRoleVisiblity, value);
            }
        }

        public bool Roleappearing
        {
            get => _roleappearing;
            set
            {
                if (_roleappearing == value)
                {
                    return;
                }
                SetProperty(ref _roleappearing, value);
            }
        }
        public string CampinSource
        {
            get => _CampinSource;
            set
            {
                if (string.Equals(_CampinSource, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _CampinSource, value);
            }
        }

        /// <summary>
        /// A new Command is built on every read, so each binding gets its own instance. A null
        /// parameter is ignored, and a non-null one goes through the SelectedUserType setter, which
        /// already sets ISRoleSelected.
        /// </summary>
        public ICommand RoleSelected
        {
            get => new Xamarin.Forms.Command<UserTypeModel>(
                 (userrole) =>
                 {
                     if (userrole != null)
                     {
                         this.SelectedUserType = userrole;

                         ISRoleSelected = true;

                     }
                 });
        }
        #endregion



        #region AskCommand
        /// <summary>
        /// Each command is assigned once in the constructor. The setters ignore the same instance
        /// and otherwise notify the view so it picks up the new command.
        /// </summary>
        public DelegateCommand Submit { get => submit; set { if (object.Equals(submit, value)) return; submit = value; OnPropertyChanged(); } }
        public DelegateCommand RegisterCommand { get => registerCommand; set { if (object.Equals(registerCommand, value)) return; registerCommand = value; OnPropertyChanged(); } }
        public DelegateCommand LoginCommand { get => loginCommand; set { if (object.Equals(loginCommand, value)) return; loginCommand = value; OnPropertyChanged(); } }
        public DelegateCommand ForgetPasswordCommand { get => forgetPasswordCommand; set { if (object.Equals(forgetPasswordCommand, value)) return; forgetPasswordCommand = value; OnPropertyChanged(); } }
        public DelegateCommand<string> RoleCommand { get => roleCommand; set { if (object.Equals(RoleCommand, value)) return; roleCommand = value; OnPropertyChanged(); } }  
        /// <summary>
        /// Both social commands are created anew on every read and have no ObservesCanExecute, so
        /// unlike the constructor's commands they stay enabled while CanNavigate is false.
        /// </summary>
        public DelegateCommand OnLoginWithFacebookCommand => new DelegateCommand(async () => await FacebookLoginAsync());
        public DelegateCommand OnLoginWithGoogleCommand => new DelegateCommand(async () => await GoogleLoginAsync());
        public DelegateCommand<UserTypeModel> OnRegisterCommand { get => onRegisterCommand; set { if (object.Equals(OnRegisterCommand, value)) return; onRegisterCommand = value; OnPropertyChanged(); } }


        #region
        /// <summary>
        /// Only makes the role list visible; it does not navigate.
        /// </summary>
        public DelegateCommand ShowUserRoleCommand => new DelegateCommand(() => ShowUserRoles());

        #endregion
         


        #endregion
        #region Services
        /// <summary>
        /// The constructor assigns the services through these setters, and the social login methods
        /// read them back through these properties, so a later replacement changes which instance
        /// they call.
        /// </summary>
        public IFacebookService _facebookService { get => facebookService; set { if (object.Equals(facebookService, value)) return; facebookService = value; OnPropertyChanged(); } }
        public IGoogleService _googleService { get => googleService; set { if (object.Equals(googleService, value)) return; googleService = value; OnPropertyChanged(); } }

        #endregion
        public LoginPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog,
            IAuthenticationService2 authService
            , ISettingsService settingsService, INotificationService notificationService                                                     
            , IDialogService dialogService, ILoadingPageService lodingPageService,
            ICloudLogService cloudLogService,
            IFacebookService facebookService,
            IGoogleService googleService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            AuthService = authService;

            _facebookService = facebookService;
            _googleService = googleService;

            // LoginModel starts empty for the view to bind to and for LocalLoginAsync to validate.
            // ValidationError starts empty and is replaced whenever a login or token call fails.
            _validator = new LoginValidator();
            LoginModel = new LoginModel();
            ValidationError = new ValidationErrorViewModel();
            _notificationService = notificationService;           

            // The role commands take the role from their command parameter: either a UserTypeModel
            // whose Role is passed on, or a plain string.
            OnRegisterCommand = new DelegateCommand<UserTypeModel>((UserTypeModel role) =>
            {
                Register(role);
            }).ObservesCanExecute(() => CanNavigate);

            RoleCommand = new DelegateCommand<string>(async (string role) =>
            {
                await SubmitRole(role);
            }).ObservesCanExecute(() => CanNavigate);

            // RegisterCommand only sets Roleappearing and, unlike its neighbours, is not tied to
            // CanNavigate.
            RegisterCommand = new DelegateCommand(() =>
            {
                Roleappearing = true;
            });

            LoginCommand = new DelegateCommand(async () =>
             {
                await LocalLoginAsync();
             }).ObservesCanExecute(() => CanNavigate);

            ForgetPasswordCommand = new DelegateCommand(async () =>
            {
                await ForgetPassword();
            }).ObservesCanExecute(() => CanNavigate);
        }
        #region Command Handlers       
        private async Task ForgetPassword()
        {
            // Clearing CanNavigate disables every observing command while the page opens, and the
            // flag is restored once NavigateAsync completes.
            CanNavigate = false;
            await NavigationService.NavigateAsync("ForgetPasswordPage");
            CanNavigate = true;
        }
        private async Task FacebookLoginAsync()
        {
            // Returns early when the provider gives no profile. Otherwise LoginModel is replaced
            // with a FacebookLogin built from the profile Id before the status is checked, so a
            // login that did not complete still changes LoginModel but sends nothing to the
            // server.
            var FbProfile = await _facebookService.LoginUserAsync();
            if (FbProfile == null) return;
            if (FbProfile != null)
            {
                LoginModel = new FacebookLogin(FbProfile.Id, null, null);

            }
            if (FbProfile.Status == FacebookActionStatus.Completed)
            {
                // Only FacebookId is filled in. With Email and MobileNumber empty, LoginApiCall
                // skips both verification branches and goes straight to the notification token
                // update.
                await RunSafe(LoginApiCall(new LMS_LoginUser
                {
                    Email = "",
                    MobileNumber = string.Empty,
                    PasswordHash = "",
                    GoogleId = "",
                    FacebookId = FbProfile.Id
                }));
            }
        }
        private async Task GoogleLoginAsync()
        {
            var google = await _googleService.LoginAsync();
            if (google == null) return;
            // Only a Completed status reaches the server, with GoogleId as the sole identifier;
            // any other status ends without a login call.
            if (google.Status == Plugin.GoogleClient.GoogleActionStatus.Completed)
            {
                await RunSafe(LoginApiCall(new LMS_LoginUser
                {
                    Email = "",
                    MobileNumber = string.Empty,
                    PasswordHash = "",
                    GoogleId = google.Id,
                    FacebookId = ""
                }));
            }
            if (google.Status == Plugin.GoogleClient.GoogleActionStatus.Canceled)
            {
                google = new GoogleUser();
            }
        }
        private async Task LocalLoginAsync()
        {
            // Validation runs on the bound model. When it fails, nothing is sent and CanNavigate
            // keeps its current value.
            if (loginModel.ValidateProperties())
            {
                // CanNavigate is cleared here, but LoginApiCall sets it back to true before it
                // awaits the server, so the commands are enabled again while the request runs.
                CanNavigate = false;
                LMS_LoginUser obj = new LMS_LoginUser
                {
                    Email = LoginModel.Email,
                    MobileNumber = LoginModel.MobileNumber,
                    PasswordHash = LoginModel.PasswordHash,
                    GoogleId = "",
                    FacebookId = ""
                };
                await RunSafe(LoginApiCall(obj));
            }

        }
        #endregion
        /// <summary>
        /// All three login paths end here, and ErrorCode 0 means success. An email login with an
        /// unconfirmed email goes to VerificationEmailPage, and a mobile-only login with an
        /// unconfirmed number goes to VerificationMessagePage. Only when neither applies is the
        /// push-notification token updated and the user sent home by role.
        /// </summary>
        private async Task LoginApiCall(LMS_LoginUser model)
        {
            CanNavigate = true;
            LoginDTO _loginModel = await AuthService.POSTLOGINUSER(model);

            #region logincallback
            if (_loginModel.ErrorCode == 0)
            {
                // The email check comes first. A request carrying both Email and MobileNumber
                // never reaches the mobile branch, because that branch requires Email to be empty.
                if (!string.IsNullOrEmpty(model.Email) && !_loginModel.UserProfile.EmailConfirmed)
                {
                    var param = new NavigationParameters();
                    // The whole profile is passed on to the email verification page under the
                    // ContentPageNames.UserProfile key.
                    param.Add(ContentPageNames.UserProfile, _loginModel.UserProfile);
                    await NavigationService.NavigateAsync("VerificationEmailPage", param);
                    return;
                }
                else if (string.IsNullOrEmpty(model.Email) && !string.IsNullOrEmpty(model.MobileNumber)
                    && !_loginModel.UserProfile.MobileNumberConfirmed)
                {
                    var param = new NavigationParameters();
                    param.Add("MobileNumber", _loginModel.UserProfile.MobileNumber);
                    param.Add("UserIdFromLoginPage", _loginModel.UserProfile.UserId);
                   
                    // The mobile number, the user id and a FromLoginPage marker entry are passed
                    // to the mobile verification page.
                    param.Add("FromLoginPage", "FromLoginPage");
                    await NavigationService.NavigateAsync("VerificationMessagePage", param);
                    return;
                }
                // Home navigation waits for the token update to succeed. If the update returns a
                // non-zero ErrorCode, the user stays on this page and sees that error instead.
                var res = await _notificationService.UpdateUserToken();
                if (res.ErrorCode == 0)
                {
                    // A role other than Student, Parent or Teacher matches no case, so the login
                    // then navigates nowhere. The leading slash makes each target an absolute
                    // navigation that replaces the stack, so going back does not return to the
                    // login page.
                    switch (_loginModel.UserProfile.UserRole)
                    {
                        case (int)UserRoles.Student:
                            {
                                // For a student, the active kid id is set to the user's own stored
                                // id before the home page opens.
                                SettingsService.ActiveKidIdSetting = SettingsService.UserIdSetting;
                                await NavigationService.NavigateAsync("/NavigationPage/StudentHomeTabPage");
                                break;
                            }

                        case (int)UserRoles.Parent:
                            {
                                await NavigationService.NavigateAsync("/NavigationPage/ParentHomeTabPage");
                                break;
                            }
                        case (int)UserRoles.Teacher:
                            {
                                await NavigationService.NavigateAsync("/NavigationPage/TeacherHomeTabPage");
                                break;
                            }
                    }

                }
                else
                {
                    ValidationError = new ValidationErrorViewModel(res.ErrorCode, res.ErrorMessage, true);
                }

            }
            #endregion
            // This check is separate from the success block, so any non-zero login ErrorCode is
            // shown through ValidationError with the server's message.
            if (_loginModel.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(_loginModel.ErrorCode, _loginModel.ErrorMessage, true);
            }
        }


        private async Task SubmitRegisteration() {

            if (SelectedUserType != null)
            {
                CanNavigate = false;
                Roleappearing = true;
                var param = new NavigationParameters();
                param.Add("UserRole", SelectedUserType.Role);

                await NavigationService.NavigateAsync("RegisterationPage", param);
                CanNavigate = true;
            }
        }
        /// <summary>
        /// A null or empty role does nothing. Otherwise the commands are disabled while
        /// RegisterationPage opens with the role string under the UserRole key.
        /// </summary>
        private async Task SubmitRole(string role)
        {
            if (!string.IsNullOrEmpty(role))
            {

                CanNavigate = false;
                var param = new NavigationParameters();
                param.Add("UserRole", role);

                await NavigationService.NavigateAsync("RegisterationPage", param);
                CanNavigate = true;
            }
        }
        private void ShowUserRoles() { UserRoleVisiblity = true; 
        }


        /// <summary>
        /// Only the Source parameter is read; without it, CampinSource keeps its empty default.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Source"))
            {
                CampinSource = parameters.GetValue<string>("Source");
            }

        }

        /// <summary>
        /// Sends the Role of the chosen UserTypeModel to RegisterationPage under the same UserRole
        /// key that SubmitRole uses.
        /// </summary>
        private void Register(UserTypeModel _role)
        {
            var param = new NavigationParameters();
            param.Add("UserRole", _role.Role);
            NavigationService.NavigateAsync("RegisterationPage", param);
        }





    }
}
