/*
 * Lists the signed-in teacher's subjects and routes the page's actions. OnAppearing rebuilds
 * UserProfile from stored settings and loads the list through GetSubjects. GetSubjects replaces
 * SubjectsList on success, or shows a retry popup that is handed RefreshCommand, which calls
 * GetSubjects again. The commands built in the constructor open the add-subject page, open a
 * subject's home page, ask to confirm a removal, or toggle a subject's IsRemoving flag. The
 * navigating commands clear CanNavigate while they run and are enabled only while it is true, so a
 * second tap cannot start another navigation mid-way.
 */
using System;
using System.Collections.ObjectModel;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;

namespace Evvotix.ViewModels.Teacher
{
    public class ViewSubjectsPageViewModel : ViewModelBase
    {
        bool _IsEmpty;
        bool _IsFull;
        int _SubjectListHeight;
        /// <summary>
        /// Starts empty, so the view binds to an empty list until GetSubjects swaps in a whole new
        /// collection.
        /// </summary>
        ObservableCollection<Subject> _subjects = new ObservableCollection<Subject>();
        UserProfileDTO _user = new UserProfileDTO();
        ITeacherServices _teacherServicesValue;
        /// <summary>
        /// Public property over the injected service; its setter raises a change notification only
        /// when a different instance is assigned.
        /// </summary>
        public ITeacherServices _teacherServices
        {
            get
            {
                return _teacherServicesValue;
            }
            set
            {
                if (object.Equals(_teacherServicesValue, value))
                    return;
                _teacherServicesValue = value;
                OnPropertyChanged(nameof(_teacherServices));
            }
        }


        public bool IsEmpty
        {
            get
            {
                return _IsEmpty;
            }
            set
            {
                if (_IsEmpty == value)
                    return;
                SetProperty(ref _IsEmpty, value, "IsEmpty");
            }
        }

        public bool IsFull
        {
            get
            {
                return _IsFull;
            }
            set
            {
                if (_IsFull == value)
                    return;
                SetProperty(ref _IsFull, value, "IsFull");
            }
        }

        public int SubjectListHeight
        {
            get
            {
                return _SubjectListHeight;
            }
            set
            {
                if (_SubjectListHeight == value)
                    return;
                SetProperty(ref _SubjectListHeight, value, "SubjectListHeight");
            }
        }

        /// <summary>
        /// ObservableCollection does not override Equals, so this check compares references.
        /// Assigning a new collection instance therefore always raises SubjectsList and makes the
        /// view rebind.
        /// </summary>
        public ObservableCollection<Subject> SubjectsList
        {
            get
            {
                return _subjects;
            }
            set
            {
                if (object.Equals(SubjectsList, value))
                    return;
                SetProperty(ref _subjects, value, "SubjectsList");
            }
        }

        public Evvotix.DTO.UserProfileDTO UserProfile
        {
            get
            {
                return _user;
            }
            set
            {
                if (object.Equals(_user, value))
                    return;
                SetProperty(ref _user, value, "UserProfile");
            }
        }
        ICommand showRemove;
        public ICommand ShowRemove
        {
            get
            {
                return showRemove;
            }
            set
            {
                if (object.Equals(showRemove, value))
                    return;
                showRemove = value;
                OnPropertyChanged(nameof(ShowRemove));
            }
        }
        DelegateCommand addSubjectsCommand;
        public DelegateCommand AddSubjectsCommand
        {
            get
            {
                return addSubjectsCommand;
            }
            set
            {
                if (object.Equals(addSubjectsCommand, value))
                    return;
                addSubjectsCommand = value;
                OnPropertyChanged(nameof(AddSubjectsCommand));
            }
        }
        DelegateCommand accountSettingCommand;
        public DelegateCommand AccountSettingCommand
        {
            get
            {
                return accountSettingCommand;
            }
            set
            {
                if (object.Equals(accountSettingCommand, value))
                    return;
                accountSettingCommand = value;
                OnPropertyChanged(nameof(AccountSettingCommand));
            }
        }
        DelegateCommand<Subject> removeSubjectCommand;
        public DelegateCommand<Subject> RemoveSubjectCommand
        {
            get
            {
                return removeSubjectCommand;
            }
            set
            {
                if (object.Equals(RemoveSubjectCommand, value))
                    return;
                removeSubjectCommand = value;
                OnPropertyChanged(nameof(RemoveSubjectCommand));
            }
        }
        DelegateCommand<Subject> selectedSubjectCommand;
        public DelegateCommand<Subject> SelectedSubjectCommand
        {
            get
            {
                return selectedSubjectCommand;
            }
            set
            {
                if (object.Equals(SelectedSubjectCommand, value))
                    return;
                selectedSubjectCommand = value;
                OnPropertyChanged(nameof(SelectedSubjectCommand));
            }
        }
        /// <summary>
        /// Builds every command up front; loading the subject list is left to OnAppearing.
        /// </summary>
        public ViewSubjectsPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs, ISettingsService settingsService, ITeacherServices teacherServices, Prism.Services.Dialogs.IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService,dialogService,lodingPageService)
        {
            _teacherServices = teacherServices;

            // ObservesCanExecute re-evaluates the command whenever CanNavigate changes. Setting
            // CanNavigate to false before the awaited navigation disables this command until
            // AddSubject returns. AddSubject catches its own exceptions, so CanNavigate is always
            // restored.
            AddSubjectsCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await AddSubject();
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            // Has no can-execute gate, so the remove flag can be toggled even while a navigation
            // is in progress.
            ShowRemove = new DelegateCommand<Models.Subject>((item) => ShowRemoveSubject(item));

            // Also ungated; RemoveSubject itself ignores a null subject.
            RemoveSubjectCommand = new DelegateCommand<Subject>(async (subj) => await RemoveSubject(subj));

            AccountSettingCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                CanNavigate = true;

            }).ObservesCanExecute(() => CanNavigate);

            // Same CanNavigate pattern as the add command, so a subject cannot be opened twice by
            // quick repeated taps.
            SelectedSubjectCommand = new DelegateCommand<Subject>(async (item) =>
            {
                CanNavigate = false;
                await OnLessonSelected(item);
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            
            // RefreshCommand shares the CanNavigate gate, so the popup's retry cannot run while
            // another command has navigation blocked.
            RefreshCommand = new DelegateCommand(async () => await RefereshHandler()).ObservesCanExecute(() => CanNavigate);


        }

        /// <summary>
        /// Asks for confirmation only for a non-null subject. The action sheet returns the label of
        /// the pressed button, and the switch matches it against the same two labels passed to the
        /// sheet.
        /// </summary>
        async Task RemoveSubject(Subject subj)
        {
            if(subj != null)
            {
                string buttonPressed = await DialogService.DisplayActionSheetAsync("هل أنت متأكد من حذف هذه المادة؟", "نعم", "لا");
                var tokenSource = new CancellationTokenSource();
                switch (buttonPressed)
                {
                    case "نعم":
                        break;
                    case "لا":
                        break;
                }
            }
        }
        /// <summary>
        /// Flips IsRemoving on the tapped Subject in place rather than replacing SubjectsList; a
        /// null item is ignored.
        /// </summary>
        void ShowRemoveSubject(Subject item)
        {
            if (item != null)
            {
                if (item.IsRemoving)
                {
                    item.IsRemoving = false;
                }
                else
                {
                    item.IsRemoving = true;
                }
            }
        }
        /// <summary>
        /// Handler for RefreshCommand; it wraps the same load that OnAppearing uses in RunSafe.
        /// </summary>
        async Task RefereshHandler()
        {
            await RunSafe(GetSubjects());
        }
        async Task GetSubjects()
        {
            // Any exception from the service call, or from building the collection, is swallowed
            // by the catch below. SubjectsList then keeps its previous contents and no popup is
            // shown.
            try
            {
                var result = await _teacherServices.GetTeacherSubjectsList(default);
                // A null Error is not treated as success; it falls through to the retry popup.
                if(result.Error?.ErrorCode == 0)
                {
                    // The ObservableCollection constructor copies the items of result.SubjectList
                    // into a new collection; a null list throws and falls to the catch.
                    SubjectsList = new System.Collections.ObjectModel.ObservableCollection<Subject>(result.SubjectList);
                }
                else if (result.Error != null)
                {
                    // A non-zero error code gets the same popup as a missing Error object.
                    // RefreshCommand is passed as the popup's declineCommand, which leads back to
                    // GetSubjects. The false argument pushes the popup without animation.
                    var _generalConfirmationPopup = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default, string.Empty, false, okText: "اعادة المحاولة", declineCommand: this.RefreshCommand);
                    await PopupNavigation.Instance.PushAsync(_generalConfirmationPopup, false);
                }
                else
                {
                    var _generalConfirmationPopup = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default, string.Empty, false, okText: "اعادة المحاولة", declineCommand: this.RefreshCommand);
                    await PopupNavigation.Instance.PushAsync(_generalConfirmationPopup, false);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// The whole Subject object is passed under the key "subject", so the receiving page must
        /// read that exact key. A null item navigates nowhere.
        /// </summary>
        async Task OnLessonSelected(Subject item)
        {
            if (item != null)
            {
                NavigationParameters param = new NavigationParameters();
                param.Add("subject", item);
                await NavigationService.NavigateAsync("TeacherSubjectHomePage", param);
            }
        }
        async Task AddSubject()
        {
            try
            {
                NavigationParameters navigationParams = new NavigationParameters();
                // The add page receives the current SubjectsList under the key
                // "OldSubjectListFromTeacher", and it must read that exact key.
                navigationParams.Add("OldSubjectListFromTeacher", SubjectsList);
                await NavigationService.NavigateAsync("TeacherAddingSubjectPage", navigationParams);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Each call rebuilds UserProfile from stored settings and then reloads the subject list.
        /// Role and year pass through Convert.ToInt32. If a conversion throws, the method stops
        /// before GetSubjects runs and the list is not refreshed.
        /// </summary>
        public override async void OnAppearing()
        {
            UserProfile = new UserProfileDTO
            {
                avatarImage = SettingsService.AvatarUrlSetting,
                fullName = SettingsService.UserNameSetting,
                userId = SettingsService.UserIdSetting,
                userRole = Convert.ToInt32(SettingsService.RoleIdSetting),
                studingYear = Convert.ToInt32(SettingsService.YearIdSetting)

            };

            // Runs after UserProfile is assigned, so the profile header is updated even when
            // loading the list fails.
            await RunSafe(GetSubjects());

        }
    }
}
