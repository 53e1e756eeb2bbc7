/*
 * Drives the parent's home screen. It loads the parent's children when the page appears and offers
 * navigation to child details, an inquiry form, account settings and adding a student, as well as
 * removing a child and logging out. Removal takes two steps that share CurrentChild.
 * RemoveStudentHandler stores the chosen child and shows a confirmation popup wired to
 * ApplyDeleteCommand, then ApplyDelete asks the service to unlink that child and removes it from
 * ChildList on success. Each command built in the constructor observes CanNavigate, which its
 * handler clears while working and sets again afterwards.
 */
using Microsoft.AppCenter.Analytics;
using Plugin.FirebasePushNotification;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.Views.PopUps;
using Sharpnado.Tasks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Acr.UserDialogs;
namespace Evvotix.ViewModels.Parent
{
    public class PartentMainViewModel : BaseHomePageViewModel
    {
        private readonly IParentMainService _partentService;
        private readonly IParentStudentService _parentStudentService;
        private readonly IUserProfileService _userprofile;
        private ObservableCollection<Evvotix.Models.User> childList;
        private DelegateCommand<object> childDetailsCommand;
        private DelegateCommand<object> removeStudentCommand;
        private DelegateCommand applyDeleteCommand;
        private DelegateCommand registerRelatedKidCommand;
        private DelegateCommand logoutCommand;
        private DelegateCommand accountSettingCommand;
        private DelegateCommand askEvvotixCommand;
        private DelegateCommand switchAccountCommand;

        /// <summary>
        /// Replaced as a whole by each successful load and changed in place by a removal. It is
        /// also passed to the inquiry form as a navigation parameter.
        /// </summary>
        public ObservableCollection<Evvotix.Models.User> ChildList
        {
            get { return childList; }
            set
            {
                if (Equals(ChildList, value)) return;
            
                    childList = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<object> ChildDetailsCommand
        {
            get => childDetailsCommand;
            set
            {
                if (Equals(childDetailsCommand, value)) return;

                childDetailsCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<object> RemoveStudentCommand
        {
            get => removeStudentCommand;
            set
            {
                if (Equals(removeStudentCommand, value)) return;

                removeStudentCommand = value;
                OnPropertyChanged();
            }
        }


        public DelegateCommand ApplyDeleteCommand { get => applyDeleteCommand; set { if (Equals(applyDeleteCommand, value)) return; applyDeleteCommand = value; OnPropertyChanged(); } }
        public DelegateCommand RegisterRelatedKidCommand { get => registerRelatedKidCommand; set { if (Equals(registerRelatedKidCommand, value)) return; registerRelatedKidCommand = value; OnPropertyChanged(); } }
      
        /// <summary>
        /// Built anew on every read, and not gated by CanNavigate, unlike the commands created in
        /// the constructor.
        /// </summary>
        public DelegateCommand addCommand { get => new(async () => { await NavigationService.NavigateAsync("ParentAddingStudentPage"); }); }

        public DelegateCommand LogoutCommand
        {
            get => logoutCommand;
            set
            {
                if (Equals(logoutCommand, value)) return;

                logoutCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand AccountSettingCommand
        {
            get => accountSettingCommand;
            set
            {
                if (Equals(accountSettingCommand, value)) return;

                accountSettingCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand AskEvvotixCommand
        {
            get => askEvvotixCommand;
            set
            {
                if (Equals(askEvvotixCommand, value)) return;

                askEvvotixCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand ChildSwitchAccountCommand
        {
            get => switchAccountCommand;
            set
            {
                if (Equals(switchAccountCommand, value)) return;

                switchAccountCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Written by RemoveStudentHandler and read by ApplyDelete. The popup sits between the two
        /// calls, so this holds whichever child was last chosen for removal.
        /// </summary>
        public User CurrentChild { get => _currentChild; set { if (Equals(this._currentChild, value)) return; _currentChild = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Used only by logout; the other service calls create their own local token sources.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();
        private User _currentChild;
        private User parentUser;

        public PartentMainViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
            IUserDialogs pageDialog, IParentMainService partentService, ISettingsService settingsService, IUserProfileService userProfileService, IDialogService dialogService, ILoadingPageService lodingPageService, INotificationService notificationService,
            IParentStudentService parentStudentService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService, notificationService)
        {
            this._partentService = partentService;
            this._userprofile = userProfileService;
            _parentStudentService = parentStudentService;

            // Each command observes CanNavigate, so while one handler has it cleared, all of these
            // commands report they cannot execute.
            ChildDetailsCommand = new DelegateCommand<object>(async (item) => await ChildDetailsHandler(item)).ObservesCanExecute(() => this.CanNavigate);
            this.AskEvvotixCommand = new DelegateCommand(async () => await AskEvvotixHandler()).ObservesCanExecute(() => this.CanNavigate);
            RemoveStudentCommand = new DelegateCommand<object>(async (item) => await RemoveStudentHandler(item)).ObservesCanExecute(() => this.CanNavigate);
            ApplyDeleteCommand = new DelegateCommand(async () => await RunSafe(ApplyDelete())).ObservesCanExecute(() => this.CanNavigate);
            this.AccountSettingCommand = new DelegateCommand(async () => await AccountSettingPage()).ObservesCanExecute(() => this.CanNavigate);
            this.LogoutCommand = new DelegateCommand(async () => await LogoutCommandHandler()).ObservesCanExecute(() => this.CanNavigate);

        }

        private async Task AskEvvotixHandler()
        {
            CanNavigate = false;
            NavigationParameters parameters = new();
            parameters.Add("ChildList", ChildList);
            await NavigationService.NavigateAsync("AskEvvotixForm",parameters);
            CanNavigate = true;
        }

        private async Task ChildDetailsHandler(Object item)
        {
            CanNavigate = false;
          
          // The as cast yields null for any other type. The original item, not the cast result, is
          // what goes to ChildProfilePage under the key "Child".
          User user =    item as User;

            AddRelativeChildToParent(user);

            NavigationParameters parameters = new();
            parameters.Add("Child", item);
            // Pushed onto the current stack without modal navigation or animation.
            await NavigationService.NavigateAsync("ChildProfilePage", parameters, useModalNavigation: false, animated: false);
            CanNavigate = true;
        }

        private async Task RemoveStudentHandler(Object item)
        {
            try
            {
                CanNavigate = false;

                CurrentChild = item as User;

                // The popup gets ApplyDeleteCommand, so confirming runs the delete. CanNavigate is
                // set again as soon as the popup is shown, before the user answers.
                var popUp = new GeneralConfirmationPopup("هل تريد حذف الطالب ؟", global::Evvotix.Models.Enums.GeneralTextType.Default,
                "نعم", true, "لا", true,
                ApplyDeleteCommand
                );
                await PopupNavigation.Instance.PushAsync(popUp, false);

                CanNavigate = true;

            }
            catch (Exception)
            {

            }
        }

        private async Task ApplyDelete()
        {
            CanNavigate = false;
            var cts = new CancellationTokenSource();
            // The unlink request sends the parent's id along with the child's id and role. The
            // list changes only when the service reports ErrorCode 0; otherwise the child stays
            // visible.
            var RemoveStudent = await _parentStudentService.RemoveStudent(CurrentUser.UserId, CurrentChild.UserId, CurrentChild.UserRole, cts.Token);
            if (RemoveStudent.ErrorCode == 0)
            {
                RemoveChildFromList();

            }

            CanNavigate = true;
        }

        private void RemoveChildFromList()
        {
            // ObservableCollection raises a change notification on Remove, so the bound list
            // updates without a reload.
            if (ChildList.Contains(CurrentChild))
            {
                ChildList.Remove(CurrentChild);
            }
        }

        private async Task AccountSettingPage()
        {
            CanNavigate = false;
            await NavigationService.NavigateAsync("AccountSettingFormPage");
            CanNavigate = true;
        }

        /// <summary>
        /// Navigates to the student home tabs through a relative Prism URI; the item argument is
        /// not read.
        /// </summary>
        private async Task StartStudy(User item)
        {
            await NavigationService.NavigateAsync("NavigationPage/../StudentHomeTabPage");
        }

        private async Task LogoutCommandHandler()
        {
            try
            {
                CanNavigate = false;
                // Order matters: the server logout comes first, then the stored user settings are
                // removed, then a URI starting with "/" resets the navigation stack to the landing
                // page. If UserLogout throws, the catch only prints the message and enables the
                // commands again, so the settings and the page stay as they were.
                await _userprofile.UserLogout(CurrentUser.UserId, this.cts.Token);

                SettingsService.RemoveUserSetting();
                await NavigationService.NavigateAsync("/NavigationPage/LandingPage");
                CanNavigate = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                CanNavigate = true;
            }



        }
        public override void Initialize(INavigationParameters parameters)
        {
            // The refresh task starts when UpdateCurrentUserToken is called. TaskMonitor.Create
            // wraps it, so Initialize returns without awaiting it.
            TaskMonitor.Create(this.UpdateCurrentUserToken());
        }


        public User ParentUser { get => parentUser; set { if (Equals(this.parentUser, value)) return; parentUser = value; RaisePropertyChanged(); } }
       
            /// <summary>
            /// async void because it overrides a void method. After loading, ParentUser is rebuilt
            /// from CurrentUser's name and avatar only, as a new object each time the page appears.
            /// </summary>
            public override async void OnAppearing()
        {

            await RunSafe(this.LoadingParentData());
            ParentUser = new User()
            {
                FullName = CurrentUser.FullName,
                AvatarImage = CurrentUser.AvatarImage
            };

        }

        private async Task LoadingParentData()
        {
            try
            {
                var cts = new CancellationTokenSource();
                var childsResult = await this._partentService.FETCHPARENTSTUDENTS(CurrentUser.UserId, cts.Token);

                // A result with no Error object leaves ChildList unchanged. Only ErrorCode 0
                // replaces the list with ListStudent, and any other code keeps the previous list.
                if (childsResult.Error == null) return;

                if (childsResult.Error.ErrorCode == 0)
                {

                    this.ChildList = new ObservableCollection<User>(childsResult.ListStudent);
                }


            }

            catch (Exception e)
            {
                // A failed load is only printed to the console, and the list shown before stays in
                // place.
                Console.WriteLine(e.Message);
            }

        }
    }
}
