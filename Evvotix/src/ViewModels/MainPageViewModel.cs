/*
 * Passes its services straight to the shared base view model and sets the page title to "Main
 * Page". It adds no commands, state or lifecycle handling of its own.
 */
using Acr.UserDialogs;

using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;

using Evvotix.Services.Interfaces;





namespace Evvotix.ViewModels
{
    public class MainPageViewModel : ViewModelBase
    {
        public MainPageViewModel(INavigationService navigationService,
                                 IPageDialogService pageDialogService,
                                 IUserDialogs pageDialog,
                                 ISettingsService settingsService,
                                 IDialogService dialogService,
                                 ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            Title = "Main Page";
        }
    }
}
