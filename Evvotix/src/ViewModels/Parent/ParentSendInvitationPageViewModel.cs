/*
 * Lets a parent look up a student by an identifier, check the profile that comes back, and send
 * that student an invitation. The search command first validates the nested
 * SendInvitationViewModel form. It then calls the student service, and on success it stores the
 * result in StudentProfile and sets Display. The invite command goes ahead only when
 * StudentProfile is set, so a search has to succeed first. A successful invitation records a
 * tracking event, shows a confirmation, navigates according to the stored role and resets the form
 * state. Service error codes appear through ValidationError, and exceptions from either command go
 * to the cloud log.
 */
using Acr.UserDialogs;
using FluentValidation;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Validator;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Parent
{
    public class ParentSendInvitationPageViewModel : ViewModelBase
    {
        protected ITrackEventsServices _trackEventsServices;
        private readonly IValidator _validator;
        /// <summary>
        /// Form state for the search input. It is replaced with a new instance after a successful
        /// invitation, which clears the entered identifier.
        /// </summary>
        private SendInvitationViewModel viewModel = new SendInvitationViewModel();
        private readonly IParentStudentService _studentService;
        private readonly INotificationService _notificationService;
        private User studentProfile;
        private bool display;
        private string studentId;
        private ICommand searchForKid;
        private DelegateCommand inviteRelatedKid;
        private readonly ICloudLogService _cloudlog;

        /// <summary>
        /// Set only by a successful search. It is cleared by a failed search or after an
        /// invitation, and Invite checks it for null before anything is sent.
        /// </summary>
        public User StudentProfile
        {
            get { return studentProfile; }
            set
            {
                if (Equals(studentProfile, value)) return;

                studentProfile = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only from a successful search until either a failed search or a completed
        /// invitation.
        /// </summary>
        public bool Display
        {
            get { return display; }
            set
            {
                if (display == value)
                {
                    return;
                }

                display = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The ordinal comparison means a change in letter case counts as a new value and raises a
        /// notification. ParentInviteKid uses this value as the kid id, while the search reads
        /// ViewModel.StudentId instead.
        /// </summary>
        public string StudentId
        {
            get { return studentId; }
            set
            {
                if (string.Equals(studentId, value, StringComparison.Ordinal))
                    return;

                studentId = value;
                RaisePropertyChanged();
            }
        }

        public SendInvitationViewModel ViewModel
        {
            get { return viewModel; }
            set
            {
                if (Equals(viewModel, value)) return;

                viewModel = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand InviteRelatedKidCommand
        {
            get => inviteRelatedKid;
            set
            {
                if (Equals(inviteRelatedKid, value)) return;

                inviteRelatedKid = value;
                OnPropertyChanged();
            }
        }

        public ICommand SearchForKidCommand
        {
            get => searchForKid;
            set
            {
                if (Equals(searchForKid, value)) return;

                searchForKid = value;
                OnPropertyChanged();
            }
        }

        public ParentSendInvitationPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService, ITrackEventsServices trackEventsServices,
            IUserDialogs pageDialog, IParentStudentService studentService,
            ISettingsService settingsService, INotificationService notificationService,
            IDialogService dialogService, ILoadingPageService lodingPageService, ICloudLogService cloudLogService) : base(
            navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            this._trackEventsServices = trackEventsServices;
            _validator = new KidInviteValidator();
            this._studentService = studentService;
            this._notificationService = notificationService;
            this._cloudlog = cloudLogService;

            // The search command is a Xamarin.Forms Command<string>, so the view can pass a
            // parameter. The invite command is a parameterless DelegateCommand.
            InviteRelatedKidCommand = new DelegateCommand(async () => { await Invite();});
            SearchForKidCommand = new Command<string>(async (emailOrId) => { await Search(emailOrId); });
        }
        private async Task Search(string _emailOrId)
        {
            try
            {
                // The command parameter is not read; the lookup uses ViewModel.StudentId. It runs
                // only when the form's validation passes, so an invalid entry makes no service
                // call.
                if (ViewModel.ValidateProperties())
                {
                    await RunSafe(SearchForKid(ViewModel.StudentId));
                }

            }

            catch (Exception ex)
            {
                // The first entry uses the full exception text as its key and the message as its
                // value. The second is a fixed entry naming the page and handler, so the log shows
                // which command failed.
                Dictionary<string, string> properties = new()
                {
                    { ex.ToString(),ex.Message},
                    {"Page : ","ParentSendInvitationPageViewModel Search"}
                };
                _cloudlog.LogError(ex, properties);
            }
        }

        private async Task Invite()
        {
            try
            {
                // With no earlier successful search there is no profile, and the tap does nothing.
                if (this.StudentProfile != null)
                {
                        await RunSafe(InviteKidToParent());    
                }
               
            }

            catch (Exception ex)
            {
                Dictionary<string, string> properties = new()
                {
                    { ex.ToString(),ex.Message},
                    {"Page : ","ParentSendInvitationPageViewModel Invite"}
                };
                _cloudlog.LogError(ex, properties);

            }
        }
        private async Task SearchForKid(string _emailOrId)
        {
            // Resetting ValidationError first clears any message left over from an earlier attempt
            // before the new result is applied.
            ValidationError = new ValidationErrorViewModel();

            var cts = new CancellationTokenSource();
            UserDTO response =
                await _studentService.SEARCHUSERKID(_emailOrId, cts.Token);

            // ErrorCode 0 means success: the profile is stored and Display becomes true. Any
            // nonzero code instead shows the server's code and message, hides the result and
            // clears the profile, so an earlier student cannot be invited by mistake.
            if (response.ErrorCode == 0)
            {
                StudentProfile = response.UserProfile;
                Display = true;
            }

            if (response.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(response.ErrorCode,
                    response.ErrorMessage,
                    true);
                Display = false;
                this.StudentProfile = null;
            }
        }

        private async Task InviteKidToParent()
        {
            var cts = new CancellationTokenSource();
            if (StudentProfile == null)
            {
                await this.DialogService.DisplayAlertAsync("انتظار القبول ", "تاكد من وجود طالب", "تم");
            }
            // The invitation targets the UserId from the last successful search. A null result
            // ends the method with no message and no state change.
            StudentProfileDTO inviteKid = await _studentService.INVITERELATIVESTUDENT(StudentProfile.UserId, cts.Token);
            if (inviteKid == null) return;

            if (inviteKid.errorCode == 0)
            {
                // The tracking event is recorded before the confirmation dialog, so it is logged
                // even if the user leaves during the dialog.
                TrackParentInviteStudent(inviteKid.userProfile);
                await this.DialogService.DisplayAlertAsync("انتظار القبول ", $"تم ارسال طلب اضافة الي {" "}{StudentProfile.FullName}{" "}. سيتم اضافته الي قائمة ابنائك فور موافقته", "حسنا");
                // RoleIdSetting is compared as a string. "1" goes to the student home tabs and "2"
                // to the parent home tabs through relative Prism URIs, and any other value stays
                // on this page.
                if (SettingsService.RoleIdSetting == "1")
                {
                    await NavigationService.NavigateAsync("NavigationPage/../StudentHomeTabPage");
                }
                if (SettingsService.RoleIdSetting == "2")
                {
                    await NavigationService.NavigateAsync("NavigationPage/../ParentHomeTabPage");
                }
                // State is reset after navigation, so coming back to this page starts with no
                // profile shown and an empty form.
                Display = false;
                this.StudentProfile = null;
                ViewModel = new SendInvitationViewModel();
            }

            // A nonzero errorCode keeps the found profile and the form as they are, and only shows
            // the server's code and message.
            if (inviteKid.errorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(inviteKid.errorCode,
                    inviteKid.errorMessage,
                    true);
            }

        }

        private void TrackParentInviteStudent(UserProfileDTO studentProfile)
        {
            // Sends the current user's id from settings together with the string forms of the
            // profile and of its role.
            _trackEventsServices.TrackParentInviteStudent(SettingsService.UserIdSetting, studentProfile.ToString(), studentProfile.userRole.ToString());
        }

        /// <summary>
        /// Invitation path through the notification service. The parent id comes from settings and
        /// the kid id from StudentId rather than from a searched profile.
        /// </summary>
        private async Task ParentInviteKid()
        {
            var cts = new CancellationTokenSource();

            global::Evvotix.DTO.Refit.LMS_ParentKidInvitation lMS_ParentKidInvitation = new global::Evvotix.DTO.Refit.LMS_ParentKidInvitation();
            lMS_ParentKidInvitation.ParentId = SettingsService.UserIdSetting;
            lMS_ParentKidInvitation.KidId = StudentId;
            ParentKidInvitationDTO inviteKid = await _notificationService.ParentKidInvitation(lMS_ParentKidInvitation, cts.Token);
            if (inviteKid == null) return;

            // Success only shows a confirmation; unlike InviteKidToParent, it neither navigates
            // nor resets any state.
            if (inviteKid.ErrorCode == 0)
            {
                await this.DialogService.DisplayAlertAsync("انتظار القبول ", "تم ارسال اضافة طلب اضافة", "تم");

            }

            if (inviteKid.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(inviteKid.ErrorCode,
                    inviteKid.ErrorMessage,
                    true);
            }

        }


    }
}
