/*
 * Runs the screen where a signed-in user registers a student as their relative. The constructor
 * builds the form model, the two gender choices and the commands. The selection commands copy the
 * picked year, birth year and gender into ViewModel.UserAccount. RegisterKidCommand checks that
 * account and only then calls the student service, tracks the event, alerts the user and navigates
 * with the new profile. The commands read ViewModel.UserAccount when they run, so ViewModel must
 * be set first.
 */
using Acr.UserDialogs;
using Evvotix.Models;
using Evvotix.Resources;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Validator;
using FluentValidation;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Evvotix.DTO;
using Evvotix.Extensions;

namespace Evvotix.ViewModels.Parent
{
    public class ParentRegisterStudentViewModel : ViewModelBase
    {
        /// <summary>
        /// Receives the invite-student event once a registration succeeds.
        /// </summary>
        protected ITrackEventsServices _trackEventsServices;
        private readonly IParentStudentService _studentService;
        /// <summary>
        /// Set to a ParentKidRegisterValidator in the constructor; the register path calls
        /// UserAccount.IsValid() and does not read this field.
        /// </summary>
        private readonly IValidator _validator;

        private Data.AccountViewModel _viewModel;
        /// <summary>
        /// The three Select* commands build a new DelegateCommand on every get, so the setter
        /// raises their change notices to make bindings fetch commands tied to the new form model.
        /// </summary>
        public Data.AccountViewModel ViewModel { get => _viewModel; set { if (Equals(_viewModel, value)) { return; } _viewModel = value; OnPropertyChanged(nameof(SelectStudyingYearCommand)); OnPropertyChanged(nameof(SelectYOBCommand)); OnPropertyChanged(nameof(SelectedgenderCommand)); RaisePropertyChanged(); } }




        /// <summary>
        /// Holds exactly two entries, Id 1 and Id 2, built in the constructor; their Ids go
        /// straight into UserAccount.Gender.Value.
        /// </summary>
        private ObservableCollection<Gender> genders;
        public ObservableCollection<Gender> Genders
        {
            get => genders;
            set
            {
                if (Equals(Genders, value))
                {
                    return;
                }
                genders = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _registerKidCommand;
        public ICommand RegisterKidCommand
        {
            get => _registerKidCommand;
            set
            {
                if (Equals(_registerKidCommand, value))
                {
                    return;
                }
                _registerKidCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _getGenderCommand;
        public ICommand GetGenderCommand
        {
            get => _getGenderCommand;
            set
            {
                if (Equals(_getGenderCommand, value))
                {
                    return;
                }
                _getGenderCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// year_id is converted with Convert.ToInt32, so a value that is not numeric throws here.
        /// </summary>
        public DelegateCommand<SupportedYear> SelectStudyingYearCommand => new DelegateCommand<SupportedYear>(year =>
        {
            ViewModel.UserAccount.StudyingYear.Value = Convert.ToInt32(year.year_id);
        });

       public DelegateCommand<YearsOfBirth> SelectYOBCommand => new DelegateCommand<YearsOfBirth>(yob =>
        {
            ViewModel.UserAccount.YOB.Value = yob.id;
        });


        /// <summary>
        /// Gets the gender id as a string, for example "2", which becomes 2. Null or empty input is
        /// ignored, and any other non-numeric text makes Convert.ToInt32 throw.
        /// </summary>
        public DelegateCommand<string> SelectedgenderCommand => new DelegateCommand<string>(gender =>
        {

            if (!string.IsNullOrEmpty(gender))
            {
                ViewModel.UserAccount.Gender.Value = Convert.ToInt32(gender);

            }
        });
        private DelegateCommand<Gender> _selectGenderCommand;
        public DelegateCommand<Gender> SelectGenderCommand
        {
            get => _selectGenderCommand;
            set
            {
                if (Equals(SelectGenderCommand, value))
                {
                    return;
                }
                _selectGenderCommand = value;
                OnPropertyChanged();
            }
        }

        public ParentRegisterStudentViewModel(INavigationService navigationService
            , IPageDialogService pageDialogService
            , IUserDialogs pageDialog
            , ITrackEventsServices trackEventsServices
            , ISettingsService settingsService
            , IParentStudentService studentService
            , IDialogService dialogService
            , ILoadingPageService lodingPageService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
           
            _trackEventsServices = trackEventsServices;
            _validator = new ParentKidRegisterValidator();
            _studentService = studentService;
            // The form model is created before the commands are bound, because the selection
            // handlers dereference ViewModel.UserAccount.
            ViewModel = new Data.AccountViewModel();

            // Called right after creation so UserAccount is ready before any command reads it.
            ViewModel.CreateStudentRelative();
            Genders = new ObservableCollection<Gender>
            {
                new Gender{Id=1,Name="Male", ImageSource="male.png"},
                new Gender{Id=2, Name="Female" , ImageSource="female.png"}
                
            };

            // The async lambda is fire-and-forget from the caller's view, so a second tap can
            // start another registration while one is running.
            RegisterKidCommand = new Command(async () =>
            {
                await Reigster();
            });

            SelectGenderCommand = new DelegateCommand<Gender>((item) =>
            {
                SelectGenderHanlder(item);
            });
        }

        /// <summary>
        /// Keeps a single-choice state: only the entry equal to item is Selected and every other
        /// one is cleared. The chosen Id is then stored, for example Female gives 2. A null item
        /// changes nothing.
        /// </summary>
        private void SelectGenderHanlder(Gender item)
        {
            if (item != null)
            {
                foreach (var gender in Genders)
                {
                    if (gender == item)
                        gender.Selected = true;
                    else
                        gender.Selected = false;
                }
                ViewModel.UserAccount.Gender.Value = item.Id;

            }
        }

        private async Task Reigster()
        {
            // Registration is attempted only when the account passes validation; otherwise nothing
            // happens here.
            if (ViewModel.UserAccount.IsValid())
            {
                await RunSafe(RegisterKidToParent());
            }
        }

        private async Task RegisterKidToParent()
        {
            // This token source is never cancelled, so the request runs until the service returns.
            var cancellationTokenSource = new CancellationTokenSource();
            var regsiterKid = await _studentService.REGISTERRELATIVESTUDENT(CurrentUser.UserId
                , ViewModel.UserAccount.FullName.Value
                , ViewModel.UserAccount.StudyingYear.Value
                , ViewModel.UserAccount.YOB.Value
                , ViewModel.UserAccount.Gender.Value, cancellationTokenSource.Token);

            // A null reply ends the flow with no alert and no navigation.
            if (regsiterKid == null) return;
            // ErrorCode 0 means success; any other code shows the alert for an already existing
            // user.
            if (regsiterKid.ErrorCode ==0)
            {
                TrackParentInviteStudent(regsiterKid.UserProfile);
                await DialogService.DisplayAlertAsync("تم التسجيل بنجاح ", "تم اضافة طالب تابع ", "تم");

                NavigationParameters studentparms = new NavigationParameters();
                // The new student profile is passed under this key for the home tab page to read.
                studentparms.Add("StudentFromParentKid", regsiterKid.UserProfile);

                // Both role values "1" and "2" navigate to the same route; any other role value
                // leaves the user on this page after the alert.
                if (SettingsService.RoleIdSetting == "1")
                {
                    await NavigationService.NavigateAsync("NavigationPage/../ParentHomeTabPage", studentparms);

                }
                if(SettingsService.RoleIdSetting == "2")
                { 
                    await NavigationService.NavigateAsync("NavigationPage/../ParentHomeTabPage", studentparms);
                }
            }
            else
            {
                await DialogService.DisplayAlertAsync("خطأ في تسجيل المستخدم ", "موجود من قبل", "تم");
            }
        }

        /// <summary>
        /// Reports the current user's id from settings, the student profile's ToString() text and
        /// its role's ToString() text.
        /// </summary>
        private void TrackParentInviteStudent(Models.User studentProfile)
        {
            _trackEventsServices.TrackParentInviteStudent(SettingsService.UserIdSetting
                , studentProfile.ToString()
                , studentProfile.UserRole.ToString());
        }

    }
}
