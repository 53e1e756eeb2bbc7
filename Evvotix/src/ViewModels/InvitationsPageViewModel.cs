/*
 * Drives the invitations screen. OnAppearing sends a "RemoveInvitationCounter" message and then
 * loads the user's invitations through the invitation service. A successful load rebuilds
 * InvitationList as InvitationsUI rows and resets the stored invitation count to zero.
 * AcceptCommand and RejectCommand pass codes 1 and 0 to InvitationAction, which posts the choice
 * for the tapped row. On success it sets that row's result text and flips its IsActionMade and
 * IsNew flags. Exceptions in both steps are caught and sent to the cloud log with a small
 * dictionary naming the page and step.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    public class InvitationsPageViewModel : ViewModelBase
    {
        // Handle to getting all the user invitations
        // Handle to perform action on specific invitation
        #region Injected Objects
        private ISettingsService settingsServiceField;
        public ISettingsService _settingsService
        {
            get => settingsServiceField;
            set
            {
                if (Equals(settingsServiceField, value))
                    return;
                settingsServiceField = value;
                OnPropertyChanged(nameof(_settingsService));
            }

        }
        private IInvitationService invitationServiceField;
        /// <summary>
        /// Private, unlike the other two service properties, and set only by the constructor.
        /// </summary>
        private IInvitationService _invitationservice
        {
            get => invitationServiceField;
            set
            {
                if (Equals(invitationServiceField, value))
                    return;
                invitationServiceField = value;
                OnPropertyChanged(nameof(_invitationservice));
            }
        }
        private ICloudLogService cloudLogField;

        public ICloudLogService _cloudlog
        {
            get => cloudLogField;
            set
            {
                if (Equals(cloudLogField, value))
                    return;
                cloudLogField = value;
                OnPropertyChanged(nameof(_cloudlog));
            }
        }
        #endregion
        #region EventCommands

        private DelegateCommand<object> acceptCommand;
        public DelegateCommand<object> AcceptCommand
        {
            get => acceptCommand;
            set
            {
                if (Equals(AcceptCommand, value))
                    return;
                acceptCommand = value;
                OnPropertyChanged(nameof(AcceptCommand));
            }
        }
        private DelegateCommand<object> rejectCommand;
        public DelegateCommand<object> RejectCommand
        {
            get => rejectCommand;
            set
            {
                if (Equals(RejectCommand, value))
                    return;
                rejectCommand = value;
                OnPropertyChanged(nameof(RejectCommand));
            }
        }
        #endregion
        #region Properties
        ObservableCollection<InvitationsUI> _invitationList = new ObservableCollection<InvitationsUI>();

        public ObservableCollection<InvitationsUI> InvitationList
        {
            get { return _invitationList; }
            set
            {
                if (Equals(InvitationList, value))
                    return;
                SetProperty(ref _invitationList, value);
            }
        }

        #endregion
        public InvitationsPageViewModel(INavigationService navitationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs,
            ISettingsService settingsService,
            IInvitationService invitationService, IDialogService dialogService, ILoadingPageService lodingPageService, ICloudLogService cloudLogService) : base(navitationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _settingsService = settingsService;
            _invitationservice = invitationService;
            _cloudlog = cloudLogService;
            // The command parameter is expected to be the InvitationsUI row of the tapped item;
            // InvitationAction casts it.
            AcceptCommand = new DelegateCommand<object>(async (obj) =>
            {
                await InvitationAction(1,obj);
            });
            RejectCommand = new DelegateCommand<object>(async (obj) =>
            {
                await InvitationAction(0,obj);
            });
        }
        private async Task LoadInvitations()
        {
            try
            {
                // This token source is never cancelled in this class, so the request is not cut
                // short from here.
                var cancelToken = new CancellationTokenSource();
                var result =
                    await _invitationservice.GetInvitationList(_settingsService.UserIdSetting, cancelToken.Token);
                // A null result or a non-zero ErrorCode leaves the current list and the stored
                // count untouched, and shows nothing.
                if (result != null)
                {
                    if (result.Error.ErrorCode == 0)
                    {
                        InitializeUI(result);
                    }
                }
            }
            catch (Exception ex)
            {
                // The key is the full exception text and the value is its message. The second
                // entry names the page and the step.
                var parameters = new Dictionary<string,string>();
                parameters.Add(ex.ToString(),ex.Message);
                parameters.Add("Page : ", "InvitationsPageViewModel Load Invitations");
                _cloudlog.LogError(ex, parameters);
            }

        }
        private void InitializeUI(InvitationDTO invitations)
        {
            // A new collection is assigned instead of clearing the old one, so the setter raises a
            // change notice and the view rebinds. Every row starts as new with no action made.
            InvitationList = new ObservableCollection<InvitationsUI>();
            foreach (var item in invitations.ListInvitation)
            {
                InvitationList.Add(new InvitationsUI()
                {
                    AvatarImage = item.AvatarImage,
                    Description = item.Description,
                    IsActionMade = false,
                    IsNew = true,
                    Name = item.Name,
                    InvitationId = item.InvitationId,
                    ReciverId = item.ReciverId,
                    ReciverName = item.ReciverName,
                    SenderId = item.SenderId,
                    SenderName = item.SenderName,
                    Status = item.Status
                });
            }
            // Reached only after the list was built from a successful result, so a failed load
            // keeps the previous count.
            _settingsService.InvitationCountSetting = 0;

        }
        private async Task InvitationAction(int action, object SelectedidObj)
        {
            var cancelToken = new CancellationTokenSource();
            // An as-cast: a parameter that is not an InvitationsUI gives null, and reading
            // InvitationId from it then throws inside the try and ends up in the log.
            var obj = SelectedidObj as InvitationsUI;
            try
            {
            var result = await _invitationservice.ActionOnInvitation(_settingsService.UserIdSetting, obj.InvitationId, action, cancelToken.Token);
            // On a null result or a non-zero error code the row keeps its buttons and nothing is shown.
            if (result != null && result.ErrorCode == 0)
            {
                // Code 0 sets the rejection text and code 1 sets the acceptance text; any other
                // code sets no text but still marks the row below.
                switch (action)
                {
                    case 0:
                       InvitationList.Where(a=>a.InvitationId== obj.InvitationId).FirstOrDefault().ActionMade = "تم رفض الدعوة";
                        break;
                    case 1:
                        InvitationList.Where(a => a.InvitationId == obj.InvitationId).FirstOrDefault().ActionMade = "تم قبول الدعوة";
                        break;
                    default:
                        break;
                }
                // The row is looked up by id in the current list rather than through obj, so it
                // still matches after InitializeUI has rebuilt the list. The first row with that
                // id is used. If no row matches, FirstOrDefault gives null and the access throws
                // into the catch.
                InvitationList.Where(a => a.InvitationId == obj.InvitationId).FirstOrDefault().IsActionMade = true;
                InvitationList.Where(a => a.InvitationId == obj.InvitationId).FirstOrDefault().IsNew = false;

            }
            }
            catch (Exception ex)
            {
                var parameters = new Dictionary<string,string>();
                parameters.Add(ex.ToString(),ex.Message);
                parameters.Add("Page : ", "InvitationsPageViewModel Invitation Action");
                _cloudlog.LogError(ex, parameters);
            }
        }
        /// <summary>
        /// async void override: the message goes out before the load starts. Subscribers are
        /// matched on this view-model type and the message text. The load task is passed to the
        /// base-class RunSafe.
        /// </summary>
        public async override void OnAppearing()
        {
            MessagingCenter.Send(this,"RemoveInvitationCounter");
            await RunSafe(LoadInvitations());      
        }

    }
}
