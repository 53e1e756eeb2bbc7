/*
 * Gives home pages a refresh command that sends the current user's id to the notification
 * service's alternative token update; the result is only inspected, and a null result ends the
 * call early.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using System;
using System.Threading.Tasks;

namespace Evvotix.ViewModels
{
    public class BaseHomePageViewModel : ViewModelBase
    {
        private DelegateCommand _refreshCommand;
        public DelegateCommand RefreshCommand
        {
            get => _refreshCommand;
            set
            {
                if (Equals(_refreshCommand, value))
                    return;
                _refreshCommand = value;
                OnPropertyChanged(nameof(RefreshCommand));
            }
        }

        private readonly INotificationService _notificationService;

        public BaseHomePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService, INotificationService notificationService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _notificationService = notificationService;
            // The lambda is async, so executing the command returns before the token update has
            // finished.
            RefreshCommand = new DelegateCommand(async () => { await UpdateCurrentUserToken(); });
        }


        protected async Task UpdateCurrentUserToken()
        {
            // ConfigureAwait(false) lets the rest of the method resume off the UI thread; nothing
            // after this line touches bound properties.
            var res = await _notificationService.UpdateUserTokenAlternative(CurrentUser.UserId).ConfigureAwait(false);
            if (res == null)
                return;

            if(res.ErrorCode == 0)
            {
                var token = res.ErrorCode;
            }
        }
    }
}
